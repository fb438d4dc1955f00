/*
 * Button handler that sends the pad1 panel back to its start.
 */
using UnityEngine;

public class left2_side : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ob_clk()
	{
		pad1.instance._back_start();
	}
}
