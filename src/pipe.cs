/*
 * Drives the pipe stage of a drag sequence. Until in_active is called, the pipe slides in once Fix
 * is called, then follows the pointer inside a clamped rectangle while playing the "parani1"
 * particles. After in_active, it grows the drop objects frame by frame and slides back to
 * initial_pos. It then pushes "sop" right past bjtpos, requesting an interstitial on each of those
 * frames, and finally calls Sop.ok every frame to hand control to the soap. run_g makes the return
 * trip call Sop.Sai and stop this logic; end starts moving "Box" toward poss. Scene objects are
 * looked up by name each frame, so those names must exist and be active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class pipe : MonoBehaviour {
	public Rigidbody2D rigid;
	public float force;
	public RectTransform topleft;
	public RectTransform bottomright;
	public GameObject kichar;
	public RectTransform bjtpos;
	bool flage=true;
	public RectTransform initial_pos;
	public bool fix;
	private GameObject draggedObject;
	public ParticleSystem particalsystem;
	bool truu;
	float distance = 10;
	public RectTransform box_point;
	public GameObject pip;
	public sop Sop;
	bool deactive;
	/// <summary>
	/// Cleared once the return trip finds stop set; run is private and nothing here sets it back,
	/// so afterwards Update only does the box_back move.
	/// </summary>
	bool run = true;
	/// <summary>
	/// Lets the car collider be disabled only on the first frame the soap is past bjtpos; de_active
	/// re-arms it.
	/// </summary>
	bool car_dis = true;
	/// <summary>
	/// Per-frame growth steps shared by all eight drop objects; in_active resets both to 0.8.
	/// </summary>
	float fx1 = 0.8f;
	float gx1 = 0.8f;


	// Start is called before the first frame update
	void Start()
	{
		

		// The pp image starts fully transparent; it is made opaque only while the pipe can be
		// dragged.
		GameObject.Find("pp").GetComponent<Image>().color =  new Color (1f, 1f, 1f, 0f);
	}

	// Update is called once per frame
	void Update()
	{
		if (run)
		{
			if (deactive)
			{
				GameObject.Find("parani1").GetComponent<ParticleSystem>().Stop();
				Invoke("wait", 2f);
				// The limit check comes before the add, and the steps are shared. A drop growing
				// from y 0 by 0.8 per frame reaches 47.2 on frame 59. The next frame sets fx1 to
				// 0, which also stops y growth for every drop after it, until in_active runs.
				// Growth is per frame, not scaled by time.
				if (GameObject.Find("drop5").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop5").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop5").transform.localScale = new Vector3(GameObject.Find("drop5").transform.localScale.x + gx1, GameObject.Find("drop5").transform.localScale.y + fx1, GameObject.Find("drop5").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop").transform.localScale = new Vector3(GameObject.Find("drop").transform.localScale.x + gx1, GameObject.Find("drop").transform.localScale.y + fx1, GameObject.Find("drop").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop2").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop2").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop2").transform.localScale = new Vector3(GameObject.Find("drop2").transform.localScale.x + gx1, GameObject.Find("drop2").transform.localScale.y + fx1, GameObject.Find("drop2").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop3").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop3").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop3").transform.localScale = new Vector3(GameObject.Find("drop3").transform.localScale.x + gx1, GameObject.Find("drop3").transform.localScale.y + fx1, GameObject.Find("drop3").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop4").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop4").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop4").transform.localScale = new Vector3(GameObject.Find("drop4").transform.localScale.x + gx1, GameObject.Find("drop4").transform.localScale.y + fx1, GameObject.Find("drop4").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop6").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop6").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop6").transform.localScale = new Vector3(GameObject.Find("drop6").transform.localScale.x + gx1, GameObject.Find("drop6").transform.localScale.y + fx1, GameObject.Find("drop6").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop7").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop7").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop7").transform.localScale = new Vector3(GameObject.Find("drop7").transform.localScale.x + gx1, GameObject.Find("drop7").transform.localScale.y + fx1, GameObject.Find("drop7").transform.localScale.z);
				Invoke("wait", 2f);
				if (GameObject.Find("drop8").transform.localScale.y >= 47)
				{
					fx1 = 0f;
				}
				if (GameObject.Find("drop8").transform.localScale.x >= 24)
				{
					gx1 = 0f;
				}
				GameObject.Find("drop8").transform.localScale = new Vector3(GameObject.Find("drop8").transform.localScale.x + gx1, GameObject.Find("drop8").transform.localScale.y + fx1, GameObject.Find("drop8").transform.localScale.z);
				GameObject.Find("water drop").GetComponent<ParticleSystem>().Stop();
				// Return trip: while right of initial_pos, the pipe moves by force per second and
				// keeps pp hidden.
				if (this.transform.position.x > initial_pos.position.x)
				{
					this.transform.Translate(force * Time.deltaTime, 0, 0);
					GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0);
				}
				else
				{
					// When run_g has set stop, run is cleared and the soap box is started, but the
					// rest of this frame still runs.
					if (stop)
					{
						run = false;
						Sop.Sai();
					}
					// The soap slides right at force per second until past bjtpos.
					// ShowInterstitial is called on every one of those frames and does nothing
					// while no ad is loaded.
					if (GameObject.Find("sop").transform.position.x <= bjtpos.position.x)
					{
						GameObject.Find("sop").transform.Translate(force * Time.deltaTime, 0, 0);
						InitAds.Instance.ShowInterstitial();
						
					}
					else
					{
						if (car_dis)
						{
							GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = false;

						}
						car_dis = false;
						// From here Sop.ok is called on every frame, keeping the soap's stage
						// active.
						Sop.ok();

					}
				}
			}
			else
			{
				// Slide-in: once Fix has run, the pipe moves by -force per second while at or left
				// of bjtpos. Without Fix it stays where it is.
				if (this.transform.position.x <= bjtpos.position.x && fix == true)
				{
					this.transform.Translate(0 - force * Time.deltaTime, 0, 0);
				}
				else if (this.transform.position.x > bjtpos.position.x)
				{
					// de_active sets dragging. Clearing both flags here drops any drag still held
					// from earlier, so the next pickup needs a fresh raycast hit.
					if (dragging)
					{
						draggingItem = false;
						dragging = false;
					}

					GameObject.Find("pp").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
					DragOrPickUp();
				}

			}
		}
		
		// Independent of run: after end, "Box" moves toward poss by at most 0.2 units per frame,
		// not scaled by time.
		if (box_back)
		{
			GameObject.Find("Box").transform.position = Vector3.MoveTowards(GameObject.Find("Box").transform.position, poss.position, 0.2f);
 			
		}
		
	}
	public RectTransform poss;
	public void Fix()
	{
		fix = true;

	}

	bool box_back;


    bool dragging;
    public bool isTarget;
    private RaycastHit2D hit;
    bool draggingItem = false;
    public GameObject target;
    GameObject placeHolder;
    Vector2 touchOffset;
    Vector2 CurrentTouchPosition { get { return Camera.main.ScreenToWorldPoint(Input.mousePosition); } }

    /// <summary>
    /// No button or touch state is read. Pickup starts on the first frame the pointer lies over
    /// this pipe's collider, and the drag lasts until Update clears draggingItem.
    /// </summary>
    private void DragOrPickUp()
    {
        var inputPosition = CurrentTouchPosition;

        if (draggingItem)
        {
            transform.position = inputPosition + touchOffset;
            GameObject.Find("parani1").GetComponent<ParticleSystem>().Play();
            // Clamps x between topleft.x and bottomright.x and y between bottomright.y and
            // topleft.y. With topleft (-5,3), bottomright (5,-3) and a position of (7,1), "pipe"
            // ends at (5,1).
            GameObject.Find("pipe").transform.position = new Vector3(Mathf.Clamp(transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(transform.position.y, bottomright.position.y, topleft.position.y), transform.position.z);
           

        }
        else
        {
            RaycastHit2D[] touchHits = Physics2D.RaycastAll(inputPosition, inputPosition, 0.5f);
            // While isTarget is true, pickup never starts.
            if (touchHits.Length > 0 && !isTarget)
            {
                // Only a first hit on this pipe starts the drag.
                hit = touchHits[0];
                if (hit.transform == this.transform)
                {
                    {
                        draggingItem = true;
                        placeHolder = new GameObject();
                        placeHolder.transform.position = hit.transform.position;
                        // Storing the offset between object and pointer keeps the pipe from
                        // jumping its centre onto the pointer.
                        touchOffset = (Vector2)hit.transform.position - inputPosition;
						transform.localScale=new Vector3(1.2f,1.2f,1.2f);
						GameObject.Find("car").GetComponent<BoxCollider2D>().enabled=true;

                        GameObject.Find("parani1").GetComponent<ParticleSystem>().Play();
                    }

                }

            }
        }
    }

    /// <summary>
    /// Empty body: the Invoke calls that schedule this two seconds later change no state and do not
    /// delay the lines after them.
    /// </summary>
    void wait()
    {

    }

	/// <summary>
	/// Restores both growth steps to 0.8 before starting the grow-and-return sequence in Update.
	/// </summary>
	public void in_active()
	{
		fx1 = 0.8f;
		gx1 = 0.8f;
		deactive = true;
	}
	/// <summary>
	/// Ends that sequence, re-arms the one-time car collider disable, and makes Update release any
	/// held drag.
	/// </summary>
	public void de_active()
	{
		deactive = false;
		car_dis = true;
		dragging = true;
	}
	bool stop;

	public void run_g()
	{
		stop = true;		
	}



	public void end()
	{
		box_back = true;

	}

}
