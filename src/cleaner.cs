/*
 * Drives the cleaner tool once _Start is called. It slides right to stop_point and follows the
 * pointer, with the point4 hint shown, until its trigger meets a GameController-tagged collider.
 * It then jumps to limit_point and rocks between limit_point and exceed_point. After eight strokes
 * it starts waste_oil, returns to return_pos, and on arrival starts pertol_pipe once. Other
 * scripts start it through static instance, so Start must run before that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class cleaner : MonoBehaviour
{
	public RectTransform exceed_point;

	public RectTransform limit_point;

	public static cleaner instance;

	public RectTransform fix_point;

	public RectTransform stop_point;

	private RaycastHit2D hit;

	public bool isTarget;

	private bool draggingItem;

	public GameObject target;

	private GameObject placeHolder;

	private Vector2 touchOffset;

	private GameObject draggedObject;

	public RectTransform topleft;

	public RectTransform bottomright;

	private bool startt;

	private int count;

	private int count_count;

	private bool stop;

	private bool end;

	public RectTransform return_pos;

	private bool drage = true;

	private bool snapping = true;

	private void Start()
	{
		instance = this;
	}

	private void Update()
	{
		if (startt && !stop)
		{
			if (transform.position.x < stop_point.position.x)
			{
				transform.Translate(2f * Time.deltaTime, 0f, 0f);
			}
			else if (drage)
			{
				DragOrPickUp();
				GameObject.Find("point4").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			}
			else if (transform.position != limit_point.position && snapping)
			{
				// A 3-unit step lands on limit_point almost at once; switching off both colliders
				// ends trigger contacts.
				transform.position = Vector3.MoveTowards(transform.position, limit_point.position, 3f);
				GameObject.Find("cleaner").GetComponent<Collider2D>().enabled = false;
				GameObject.Find("limit_point").GetComponent<Collider2D>().enabled = false;
			}
			else
			{
				snapping = false;
				GameObject.Find("point4").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				// Stroke cycle: count 0–7 steps 0.033 toward exceed_point (up to 0.264 units),
				// count 8–14 steps back toward limit_point, and at 15 count resets and count_count
				// rises by one.
				if (transform.position != exceed_point.position && count < 8)
				{
					transform.position = Vector3.MoveTowards(transform.position, exceed_point.position, 0.033f);
					count++;
					// Checked only on an outward step, so the hand-off happens on the first frame
					// of the ninth stroke, after count_count reaches 8.
					if (count_count >= 8)
					{
						waste_oil.instance._Start();
						stop = true;
					}
				}
				else
				{
					if (transform.position != limit_point.position)
					{
						transform.position = Vector3.MoveTowards(transform.position, limit_point.position, 0.033f);
						count++;
					}
					if (count >= 15)
					{
						count_count++;
						count = 0;
					}
				}
			}
		}
		// Separate from the block above, so the return starts on the same frame stop is set; end
		// makes pertol_pipe start only once.
		if (!end && stop)
		{
			if (transform.position != return_pos.position)
			{
				transform.position = Vector3.MoveTowards(transform.position, return_pos.position, 0.04f);
			}
			else
			{
				end = true;
				pertol_pipe.instance._Start();
			}
		}
	}

	private Vector2 CurrentTouchPosition => Camera.main.ScreenToWorldPoint(Input.mousePosition);

	private void DragOrPickUp()
	{
		Vector2 currentTouchPosition = CurrentTouchPosition;
		if (draggingItem)
		{
			transform.position = currentTouchPosition + touchOffset;
			GameObject.Find("cleaner").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);
		}
		else
		{
			RaycastHit2D[] touches = Physics2D.RaycastAll(currentTouchPosition, currentTouchPosition, 0.5f);
			if (touches.Length > 0 && !isTarget)
			{
				hit = touches[0];
				if (hit.transform == transform)
				{
					draggingItem = true;
					placeHolder = new GameObject();
					placeHolder.transform.position = hit.transform.position;
					touchOffset = (Vector2)hit.transform.position - currentTouchPosition;
					// Enables the limit_point collider for the drag; it is disabled again once the
					// tool snaps to limit_point.
					GameObject.Find("limit_point").GetComponent<Collider2D>().enabled = true;
					GameObject.Find("cleaner").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);
				}
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "GameController")
		{
			drage = false;
		}
	}

	public void _Start()
	{
		startt = true;
	}
}
