/*
 * Button handler that sends the pad panel back to its start.
 */
using UnityEngine;

public class left_side : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ob_clk()
	{
		pad.instance._back_start();
	}
}
