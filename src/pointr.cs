/*
 * Swings the object by frame count: right at 1 unit/second while frame < 40, left through 80, then
 * restarts.
 */
using UnityEngine;

public class pointr : MonoBehaviour
{
	private bool active;

	private bool condition = true;

	private int frame;

	private void Start()
	{
	}

	private void Update()
	{
		if (frame < 40)
		{
			transform.Translate(1f * Time.deltaTime, 0f, 0f);
		}
		else if (frame >= 40 && frame <= 80)
		{
			transform.Translate(-1f * Time.deltaTime, 0f, 0f);
		}
		if (frame > 80)
		{
			frame = 0;
		}
		frame++;
	}
}
