/*
 * Runs the soap stage. After ok, the soap follows the pointer within the topleft/bottomright
 * rectangle. Each entry of a "G"-tagged collider grows the six bubble objects and sets every drop
 * to zero scale. Once both bubble steps have hit their limits, further entries raise count, which
 * switches Update to sliding the soap right to sop_lastpos. It then calls
 * partical_collision.Instance.sign, hides pp and calls de_active on the pipe. Separately, after
 * Sai the box slides right to box_point, is swapped for the opened-box objects, and the wind is
 * told to start its drag phase.
 */
using UnityEngine;
using UnityEngine.UI;
public class sop : MonoBehaviour {
	public RectTransform topleft;
	public RectTransform bottomright;
	private GameObject draggedObject;
	public int force;
	public RectTransform initial_pos;
	private RaycastHit2D hit;
	bool isTarget;
    bool draggingItem=false;
    GameObject placeHolder;
    Vector2 touchOffset;
	/// <summary>
	/// Set by ok. While count is 0 the soap is draggable; after that it slides out.
	/// </summary>
	bool soapActive = false;
	/// <summary>
	/// Raised only by trigger entries after both bubble growth steps are zero; any nonzero value
	/// starts the exit slide.
	/// </summary>
	int count = 0;
	public RectTransform sop_lastpos;
	public pipe dee_active;
	bool boxStarted;
	public RectTransform box_point;
	public GameObject box;
	public GameObject front_box;
	public GameObject wind;
	public GameObject screw;
	public GameObject open_box;
	public GameObject soop;


	// Start is called before the first frame update
	void Start() {
		
    }
	

    // Update is called once per frame
    void Update() {
		// Sai sets boxStarted and Saii clears boxEnabled; the box moves right at 3 units per second
		// until it passes box_point, then swaps in the next step's objects.
		if (boxStarted && boxEnabled)
		{
			if (box.transform.position.x <= box_point.position.x)
			{
				box.transform.Translate(3 * Time.deltaTime, 0, 0);
			}
			else
			{
				// The hidden box stays past box_point, so this branch repeats every frame. It
				// re-enables these objects and calls Drage_gg again until Saii clears boxEnabled.
				box.SetActive(false);
				front_box.SetActive(true);
				open_box.SetActive(true);
				screw.SetActive(true);
				wind.SetActive(true);
				// wind.SetActive(true) must run before this lookup, since GameObject.Find only
				// returns active objects.
				GameObject.Find("wind").GetComponent<wind>().Drage_gg();
			}
		}
		if (soapActive && count==0)
		{
			// pp is opaque only while the soap can be dragged.
			GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			DragOrPickUp();
		}
		else if (soapActive && count != 0)
		{
			
            // force is an int here, in units per second; the soap moves until its x reaches
            // sop_lastpos.
            if (GameObject.Find("sop").transform.position.x < sop_lastpos.position.x)
			{
				GameObject.Find("sop").transform.Translate(force * Time.deltaTime, 0, 0);

			}
			else if (GameObject.Find("sop").transform.position.x >= sop_lastpos.position.x)
			{
				// Runs once per exit because soapActive is cleared right after, which stops this
				// branch.
				partical_collision.Instance.sign();
				soapActive = false;
				GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
				// Hands control back to the pipe: clears its deactive state and makes it drop any
				// held drag.
				dee_active.de_active();


				

			}
				

		}
	}
	/// <summary>
	/// Bubble growth steps applied per trigger entry, shared by all six bubbles. fix caps y and gix
	/// caps x.
	/// </summary>
	float fx1 = 0.4f;
	float gx1 = 0.4f;
	float fix = 2f;
	float gix = 2f;
	float go = 0.2f;
	/// <summary>
	/// Private and cleared only by Saii, which stops the box branch in Update for good.
	/// </summary>
	bool boxEnabled = true;
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		
		if (coll.gameObject.tag == "G")
		{

			// Once either step is zero, this block is skipped. count rises only when both steps
			// are zero, so with just one axis at its limit, later entries change nothing.
			if (fx1 != 0 && gx1 != 0)
			{
			
			Invoke("wait", 2f);
			// The check comes before the add. A bubble at y 1.2 grows to 1.6, then 2.0. On the
			// third entry fx1 becomes 0, which also halts y growth for every bubble after it.
			if (GameObject.Find("bubble").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble").transform.localScale = new Vector3(GameObject.Find("bubble").transform.localScale.x + gx1, GameObject.Find("bubble").transform.localScale.y + fx1, GameObject.Find("bubble").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("bubble2").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble2").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble2").transform.localScale = new Vector3(GameObject.Find("bubble2").transform.localScale.x + gx1, GameObject.Find("bubble2").transform.localScale.y + fx1, GameObject.Find("bubble2").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("bubble3").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble3").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble3").transform.localScale = new Vector3(GameObject.Find("bubble3").transform.localScale.x + gx1, GameObject.Find("bubble3").transform.localScale.y + fx1, GameObject.Find("bubble3").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("bubble4").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble4").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble4").transform.localScale = new Vector3(GameObject.Find("bubble4").transform.localScale.x + gx1, GameObject.Find("bubble4").transform.localScale.y + fx1, GameObject.Find("bubble4").transform.localScale.z);
			Invoke("wait", 2f);
			if (GameObject.Find("bubble5").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble5").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble5").transform.localScale = new Vector3(GameObject.Find("bubble5").transform.localScale.x + gx1, GameObject.Find("bubble5").transform.localScale.y + fx1, GameObject.Find("bubble5").transform.localScale.z);
			 Invoke("wait", 2f);
			if (GameObject.Find("bubble6").transform.localScale.y >= fix)
			{
				fx1 = 0f;
			}
			if (GameObject.Find("bubble6").transform.localScale.x >= gix)
			{
				gx1 = 0f;
			}
			GameObject.Find("bubble6").transform.localScale = new Vector3(GameObject.Find("bubble6").transform.localScale.x + gx1, GameObject.Find("bubble6").transform.localScale.y + fx1, GameObject.Find("bubble6").transform.localScale.z);
			// Every qualifying entry sets all eight drops to zero scale, so the wind stage later
			// finds them already at 0.
			GameObject.Find("drop").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop2").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop3").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop4").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop5").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop6").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop7").transform.localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("drop8").transform.localScale = new Vector3(0f, 0f, 0f);
			}
			else if (fx1 == 0 && gx1 == 0)
			{
				count++;

			}

		}

	}

	UnityEngine.Vector2 CurrentTouchPosition { get { return Camera.main.ScreenToWorldPoint(Input.mousePosition); } }
	/// <summary>
	/// Uses the same hover pickup as the pipe, clamping the object named "sop". draggingItem is
	/// never cleared in this class, so once picked up the soap follows the pointer for as long as
	/// this branch runs.
	/// </summary>
	private void DragOrPickUp()
	{

		var inputPosition = CurrentTouchPosition;

        if (draggingItem)
        {
            transform.position = inputPosition + touchOffset;
            GameObject.Find("sop").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);

        }
        else
        {
            RaycastHit2D[] touchHits = Physics2D.RaycastAll(inputPosition, inputPosition, 0.5f);
            if (touchHits.Length > 0 && !isTarget)
            {
                // Only the first result is checked, so another collider listed first blocks the
                // pickup.
                hit = touchHits[0];
                if (hit.transform == transform)
                {
					draggingItem = true;
					draggedObject = hit.transform.gameObject;
                    placeHolder = new GameObject();
                    placeHolder.transform.position = draggedObject.transform.position;
                    touchOffset = (Vector2)hit.transform.position - inputPosition;

					// The car collider is enabled while dragging; the stage endings disable it
					// again.
					GameObject.Find("car").GetComponent<BoxCollider2D>().enabled=true;
					transform.localScale=new Vector3(1.2f,1.2f,1.2f);
				}

            }
        }
    }
	/// <summary>
	/// The pipe calls this every frame once the soap is past bjtpos.
	/// </summary>
	public void ok()
	{
		soapActive = true;
	}

	/// <summary>
	/// Empty body: the scheduled Invoke calls change no state.
	/// </summary>
	void wait()
	{

	}

	/// <summary>
	/// Called by the pipe when run_g was set; starts the box slide in Update.
	/// </summary>
	public void Sai()
	{
		boxStarted = true;
	}

	public void Saii()
	{
		boxEnabled = false;
	}

}
