/*
 * Second sliding tyre picker with the same five-item scrolling as pad. pad calls _start when it
 * finishes returning; this panel slides right to stop_pos, and left2_side's _back_start sends it
 * back to initial_pos, where next_screen is activated. The upper button steps the row toward t0,
 * the lower toward t4; each button does nothing once the row is at its end.
 */
using UnityEngine;
using UnityEngine.UI;

public class pad1 : MonoBehaviour
{
	public static pad1 instance;

	private bool _started;

	private bool _back;

	public GameObject t0;

	public GameObject t1;

	public GameObject t2;

	public GameObject t3;

	public GameObject t4;

	public GameObject next_screen;

	public RectTransform stop_pos;

	public RectTransform initial_pos;

	public Button uperButton;

	public Button lowerButton;

	private int Count1;

	private int Count;

	private bool slidingIn = true;

	private bool upperEnabled = true;

	private bool lowerEnabled = true;

	private void Start()
	{
		// Other scripts reach the panel only through instance, so it must be set here before pad
		// or left2_side call it.
		instance = this;
		uperButton.GetComponent<Button>().onClick.AddListener(TaskOnClick);
		lowerButton.GetComponent<Button>().onClick.AddListener(TaskOnClick1);
	}

	private void Update()
	{
		if (_started)
		{
			if (transform.position.x < stop_pos.position.x && slidingIn)
			{
				transform.Translate(2f * Time.deltaTime, 0f, 0f);
			}
			if (_back)
			{
				// Clearing slidingIn stops the rightward slide for good once the return begins.
				slidingIn = false;
				if (transform.position.x > initial_pos.position.x)
				{
					transform.Translate(-2f * Time.deltaTime, 0f, 0f);
				}
				else
				{
					next_screen.SetActive(true);
				}
			}
		}
	}

	public void _start()
	{
		_started = true;
	}

	public void _back_start()
	{
		_back = true;
	}

	/// <summary>
	/// Upper button. From rest: t0 appears, t1 and t2 shift into t2's and t3's slots, t3 hides;
	/// upperEnabled stays cleared so another press does nothing until the lower button steps back.
	/// </summary>
	private void TaskOnClick()
	{
		if (Count1 == 0 && upperEnabled)
		{
			Count = 1;
			t0.SetActive(true);
			t1.transform.position = t2.transform.position;
			t2.transform.position = t3.transform.position;
			t3.SetActive(false);
			upperEnabled = false;
		}
		else if (Count1 == 1)
		{
			Count1 = 2;
			Count = 0;
			t1.SetActive(true);
			t2.transform.position = t3.transform.position;
			t3.transform.position = t4.transform.position;
			t4.SetActive(false);
			lowerEnabled = true;
		}
		else if (Count1 == 2 && upperEnabled)
		{
			Count = 1;
			Vector3 position = t2.transform.position;
			t0.SetActive(true);
			t2.transform.position = t3.transform.position;
			t1.transform.position = position;
			t3.SetActive(false);
			upperEnabled = false;
		}
	}

	private void TaskOnClick1()
	{
		if (Count == 0 && lowerEnabled)
		{
			Count1 = 1;
			Vector3 position = t2.transform.position;
			t2.transform.position = t1.transform.position;
			t3.transform.position = position;
			t1.SetActive(false);
			t4.SetActive(true);
			lowerEnabled = false;
		}
		else if (Count == 1)
		{
			Count = 2;
			Count1 = 0;
			Vector3 position = t1.transform.position;
			t1.transform.position = t0.transform.position;
			t2.transform.position = position;
			t0.SetActive(false);
			t3.SetActive(true);
			upperEnabled = true;
		}
		else if (Count == 2 && lowerEnabled)
		{
			Count1 = 1;
			Vector3 position = t1.transform.position;
			t3.transform.position = t2.transform.position;
			t2.transform.position = position;
			t1.SetActive(false);
			t4.SetActive(true);
			lowerEnabled = false;
		}
	}
}
