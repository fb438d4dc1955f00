/*
 * Static chosen-tyre number; tyre buttons store 1 to 5, default 0.
 */
using UnityEngine;

public class TyresHandler : MonoBehaviour
{
	public static int selectedTyre;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
