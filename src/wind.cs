/*
 * Runs the wind stage. After Drage_gg, the wind object follows the pointer. While it overlaps a
 * "G"-tagged collider, it shrinks the drop objects by 0.2 per physics step. When a drop can shrink
 * no further, dragging ends and the wind slides back toward wind_pos. Once it is there, it hands
 * over to the "scrow" Screw component and switches colliders so that only the screw's stays
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class wind : MonoBehaviour
{
	GameObject draggedObject;
	private RaycastHit2D hit;
	public bool isTarget;
    bool draggingItem=false;
    GameObject placeHolder;
    Vector2 touchOffset;

	public RectTransform wind_pos;  
	/// <summary>
	/// drage is set by Drage_gg to allow dragging. back is set when a drop cannot shrink further
	/// and takes priority over drage in Update.
	/// </summary>
	bool drage;
	bool back;
	
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (back)
		{
            // Finished once the wind is at or below and left of wind_pos. Because back stays set,
            // this hand-off repeats every frame, calling Drage_g and resetting the colliders each
            // time.
            if(GameObject.Find("wind").transform.position.x<=wind_pos.position.x&& GameObject.Find("wind").transform.position.y <= wind_pos.position.y)
            {
				GameObject.Find("scrow").GetComponent<Screw>().Drage_g();
                // Disabling its own collider ends the overlaps that drive OnTriggerStay2D.
                GameObject.Find("wind").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("scrow").GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
				GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				// MoveTowards with a step of up to 5 units per frame, not scaled by time: 12 units
				// away takes three frames (5, 5, 2).
				this.transform.position = Vector3.MoveTowards(this.transform.position, wind_pos.position, 5);
			}
			

		}
		else if (drage)
		{
			GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			DragOrPickUp();
		}
	}

	public GameObject windy;
	Vector2 CurrentTouchPosition { get { return Camera.main.ScreenToWorldPoint(Input.mousePosition); } }

	/// <summary>
	/// Follows the pointer without clamping, unlike the pipe and soap. As there, no button is read,
	/// and draggingItem is never cleared in this class.
	/// </summary>
	private void DragOrPickUp()
	{
		var inputPosition = CurrentTouchPosition;

		if (draggingItem)
		{
			transform.position = inputPosition + touchOffset;
		}
		else
		{
			RaycastHit2D[] touchHits = Physics2D.RaycastAll(inputPosition, inputPosition, 0.5f);
			if (touchHits.Length > 0 && !isTarget)
			{
				hit = touchHits[0];
				if (hit.transform == transform)
				{
					draggingItem = true;
					draggedObject = hit.transform.gameObject;
					placeHolder = new GameObject();
					placeHolder.transform.position = draggedObject.transform.position;
					touchOffset = (Vector2)hit.transform.position - inputPosition;

					// The car collider is enabled during the drag; the hand-off in Update disables
					// it.
					GameObject.Find("car").GetComponent<BoxCollider2D>().enabled=true;
				}

				

			}
		}
	}

	public bool bubbt;

	public void Drage_gg()
	{
		drage = true;
	}

	/// <summary>
	/// Called on every physics step while the overlap lasts, whether or not the wind is being
	/// dragged.
	/// </summary>
	public void OnTriggerStay2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "G")
		{
			// x restarts at 0.2 on each call but is shared down the list: once any drop is at or
			// below 0 on either axis, it and all later drops stop shrinking for this call.
			float x = 0.2f;

			Invoke("wait", 2f);
			// The check comes before the subtraction, so a drop at 0.1 goes to -0.1, and only the
			// following call sees it at or below 0.
			if (GameObject.Find("drop").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop").transform.localScale = new Vector3(GameObject.Find("drop").transform.localScale.x - x, GameObject.Find("drop").transform.localScale.y - x, GameObject.Find("drop").transform.localScale.z);
			Invoke("wait", 2f);
			if (GameObject.Find("drop2").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop2").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop2").transform.localScale = new Vector3(GameObject.Find("drop2").transform.localScale.x - x, GameObject.Find("drop2").transform.localScale.y - x, GameObject.Find("drop2").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("drop3").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop3").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop3").transform.localScale = new Vector3(GameObject.Find("drop3").transform.localScale.x - x, GameObject.Find("drop3").transform.localScale.y - x, GameObject.Find("drop3").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("drop4").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop4").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop4").transform.localScale = new Vector3(GameObject.Find("drop4").transform.localScale.x - x, GameObject.Find("drop4").transform.localScale.y - x, GameObject.Find("drop4").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("drop5").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop5").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop5").transform.localScale = new Vector3(GameObject.Find("drop5").transform.localScale.x - x, GameObject.Find("drop5").transform.localScale.y - x, GameObject.Find("drop5").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("drop6").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop6").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop6").transform.localScale = new Vector3(GameObject.Find("drop6").transform.localScale.x - x, GameObject.Find("drop6").transform.localScale.y - x, GameObject.Find("drop6").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("drop7").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop7").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop7").transform.localScale = new Vector3(GameObject.Find("drop7").transform.localScale.x - x, GameObject.Find("drop7").transform.localScale.y - x, GameObject.Find("drop7").transform.localScale.z);
			Invoke("wait", 2f);
			if (GameObject.Find("drop8").transform.localScale.y <= 0)
			{
				x = 0f;
			}
			if (GameObject.Find("drop8").transform.localScale.x <= 0)
			{
				x = 0f;
			}
			GameObject.Find("drop8").transform.localScale = new Vector3(GameObject.Find("drop8").transform.localScale.x - x, GameObject.Find("drop8").transform.localScale.y - x, GameObject.Find("drop8").transform.localScale.z);

			// x is 0 only if some drop was already at or below 0. Drops zeroed by the soap end the
			// drag on the first call.
			if (x == 0)
			{
				back = true;
				drage = false;
			}

		}

	}
	
	/// <summary>
	/// Empty body: the scheduled Invoke calls change no state.
	/// </summary>
	void wait()
	{

	}
}
