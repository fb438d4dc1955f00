/*
 * Drives one drag-to-fit tool through fixed phases, chosen each frame in Update by boolean flags
 * that, once cleared, are never set again. The tool slides right to stop_point and follows the
 * pointer until its trigger meets a GameController-tagged collider. It then jumps to limit_point,
 * waits three seconds and shows fit_tiree, creeps to exceed_point, waits and shows fit_tiree2.
 * Finally it returns to return_pos while starting the pad panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class gas : MonoBehaviour
{
	public RectTransform exceed_point;

	public RectTransform limit_point;

	public static gas instance;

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

	private bool drage = true;

	private bool limitPhase = true;

	private bool _start = true;

	private bool exceedPhase = true;

	private bool set = true;

	private bool sliding = true;

	public RectTransform return_pos;

	public GameObject fit_tiree;

	public GameObject fit_tiree2;

	private bool startt;

	private int count;

	private int count_count;

	private bool stop;

	private bool end;

	private void Start()
	{
		GameObject.Find("pin").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
	}

	private void Update()
	{
		if (_start)
		{
			// Slide phase at 2 units per second; sliding is cleared when dragging starts, so sliding
			// never resumes afterwards.
			if (transform.position.x < stop_point.position.x && sliding)
			{
				transform.Translate(2f * Time.deltaTime, 0f, 0f);
			}
			else if (drage)
			{
				sliding = false;
				DragOrPickUp();
			}
			else if (transform.position != limit_point.position && limitPhase)
			{
				// A 3-unit step per frame usually reaches limit_point at once; disabling both
				// colliders stops further trigger contacts.
				transform.position = Vector3.MoveTowards(transform.position, limit_point.position, 3f);
				GameObject.Find("gas").GetComponent<Collider2D>().enabled = false;
				GameObject.Find("tiree").GetComponent<Collider2D>().enabled = false;
			}
			else if (transform.position == limit_point.position && limitPhase)
			{
				GameObject.Find("pin").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				StartCoroutine("wait");
			}
			else
			{
				limitPhase = false;
				if (transform.position != exceed_point.position && exceedPhase)
				{
					// Fixed 0.033-unit step per frame, not scaled by deltaTime: a 0.33-unit gap
					// takes ten frames.
					transform.position = Vector3.MoveTowards(transform.position, exceed_point.position, 0.033f);
				}
				else if (transform.position == exceed_point.position && exceedPhase)
				{
					StartCoroutine("wait1");
				}
				else
				{
					exceedPhase = false;
					if (transform.position != return_pos.position)
					{
						// Each frame still away from return_pos calls pad._start, which only sets
						// a flag, so the panel is started once in effect.
						transform.position = Vector3.MoveTowards(transform.position, return_pos.position, 1f);
						pad.instance._start();
					}
				}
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
			// Clamps the object named gas into the topleft–bottomright box: with topleft (-2, 3)
			// and bottomright (2, -1), a position (5, 0) becomes (2, 0).
			GameObject.Find("gas").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);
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
					// Keeps the grab point under the pointer: a hit at (1, 1) clicked at (0.8,
					// 1.2) gives offset (0.2, -0.2).
					touchOffset = (Vector2)hit.transform.position - currentTouchPosition;
					GameObject.Find("tiree").GetComponent<Collider2D>().enabled = true;
					GameObject.Find("gas").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);
				}
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		// Touching the GameController target ends the drag phase for good.
		if (coll.gameObject.tag == "GameController")
		{
			drage = false;
		}
	}

	private IEnumerator wait()
	{
		yield return new WaitForSeconds(3f);
		fit_tiree.SetActive(true);
		limitPhase = false;
	}

	private IEnumerator wait1()
	{
		yield return new WaitForSeconds(3f);
		fit_tiree2.SetActive(true);
		exceedPhase = false;
	}
}
