/*
 * Swings the object by frame count: right at 1 unit/second while falsy < 40, left through 80, then
 * restarts.
 */
using UnityEngine;

public class pointr : MonoBehaviour
{
	private bool active;

	private bool condition = true;

	private int falsy;

	private void Start()
	{
	}

	private void Update()
	{
		if (falsy < 40)
		{
			transform.Translate(1f * Time.deltaTime, 0f, 0f);
		}
		else if (falsy >= 40 && falsy <= 80)
		{
			transform.Translate(-1f * Time.deltaTime, 0f, 0f);
		}
		if (falsy > 80)
		{
			falsy = 0;
		}
		falsy++;
	}
}
