using UnityEngine;

/// <summary>
/// Bobs the object up and down as a hint to the player.
/// </summary>
public class pointer_script : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{

	}
	bool active;
	int frame = 0;

	bool condition = true;

	// Update is called once per frame
	void Update()
	{
		// The count goes from 0 up to 81 frames; it moves up for frames 0 to 39 and down for 40 to
		// 80, so the cycle depends on frame rate.
		if (frame < 40)
		{
			transform.Translate(0, 1 * Time.deltaTime, 0);
		}
		else if (frame >= 40 && frame <= 80)
		{
			transform.Translate(0, -1 * Time.deltaTime, 0);
		}
		if (frame > 80)
		{
			frame = 0;
		}
		frame++;
	}
}
