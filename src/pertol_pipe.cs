/*
 * Moves a fuel nozzle into place, lets the player drag it to the tank, then pulls it back. After
 * _Start, it translates along local x at -2 units per second while its x is greater than
 * stop_point's. It is dragged until a trigger tagged check clears drage, then snaps to fix_point
 * and shows open_petrol. After 100 frames there, it moves back until its x reaches
 * petrol_initial's. Then it hides open_petrol and shows next_scen.
 */
using UnityEngine;
using UnityEngine.UI;
public class pertol_pipe : MonoBehaviour {

	public static pertol_pipe instance;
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
    bool startt;
    /// <summary>
    /// Counts frames spent at the fuel point, one per Update. At 60 fps the 100-frame wait lasts
    /// about 1.7 seconds, and it lasts longer at lower frame rates.
    /// </summary>
    int count;
    public GameObject next_scen;
    public GameObject open_petrol;
    bool drage=true;
    /// <summary>
    /// Cleared the first time the final branch runs, so the snap never runs again even though the
    /// position leaves fix_point on the way back.
    /// </summary>
    bool snapping=true;
	public RectTransform petrol_initial;
	// Use this for initialization
	void Start () {
        instance = this;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(startt){
            if (this.transform.position.x > stop_point.position.x)
            {
                this.transform.Translate(-2 * Time.deltaTime, 0, 0);

            }
            else if (drage)
            {
                // These run on every drag frame: point5 gets full alpha, and both this collider
                // and close_petrol's are turned on.
                GameObject.Find("point5").GetComponent<Image>().color = new Color(1, 1, 1, 1);
                GameObject.Find("close_petrol").GetComponent<Collider2D>().enabled = true;
                this.GetComponent<Collider2D>().enabled = true;
                DragOrPickUp();
            }
            else if (this.transform.position != fix_point.position && snapping)
            {
                // MoveTowards moves at most 3 world units per frame toward fix_point. Both
                // colliders are turned off so the nozzle can't be picked up again.
                this.transform.position = Vector3.MoveTowards(this.transform.position, fix_point.position, 3);
                open_petrol.SetActive(true);
                this.GetComponent<Collider2D>().enabled = false;
                GameObject.Find("close_petrol").GetComponent<Collider2D>().enabled = false;
            }
            else
            {
                snapping = false;
                // Alpha 0 hides the point5 marker.
                GameObject.Find("point5").GetComponent<Image>().color = new Color(1, 1, 1, 0);
                if (count >= 100)
                {
                    // Return trip: the nozzle moves by 1 per second along local x and -2 per
                    // second along local y until its x is no longer below petrol_initial's x.
                    if (this.transform.position.x < petrol_initial.position.x)
                    {
                        this.transform.Translate(1 * Time.deltaTime, -2 * Time.deltaTime, 0);
                        open_petrol.SetActive(false);
                    }
                    else {
                        // Shown again on every frame once the nozzle is back.
                        next_scen.SetActive(true);
                    }
                }
                else {
                    count++;
                }

            }
    }
	}
	Vector2 CurrentTouchPosition
	{
		get
		{
			Vector2 inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			return inputPos;
		}
	}
	void DragOrPickUp()
	{
        
            var inputPos = CurrentTouchPosition;

            if (draggingItem)
            {
                this.transform.position = inputPos + touchOffset;

                // The clamp is written straight to this object's position, not to an object found
                // by name.
                this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
            }
            else
            {
                // A ray from inputPos, with inputPos as its direction and length 0.5, finds
                // colliders on that segment.
                RaycastHit2D[] touches = Physics2D.RaycastAll(inputPos, inputPos, 0.5f);

                if (touches.Length > 0 && !isTarget)
                {
                    hit = touches[0];
                    if (hit.transform == this.transform)
                    {
                        draggingItem = true;
                        placeHolder = new GameObject();
                        placeHolder.transform.position = hit.transform.position;
                        touchOffset = (Vector2)hit.transform.position - inputPos;
                        GameObject.Find("close_petrol").GetComponent<Collider2D>().enabled = true;
                         this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);

                }
            }
        }
		}

	public void OnTriggerEnter2D(Collider2D call) {
		// A collider tagged check ends dragging, and the next Update begins the snap.
		if (call.gameObject.tag == "check") {
			drage = false;
		}
	}
	public void _Start() {
		startt = true;
	}
}
