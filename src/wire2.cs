using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The second wire: oil_pipe8 starts it through instance._Start, and it follows the same slide,
/// drag, snap and stop steps as the other wire scripts. It shows no point marker. It turns
/// fix_wire's collider on during both the drag and the snap and turns it off when done. fix_wire is
/// found by name in all four wire scripts, so each of them switches the same collider.
/// </summary>
public class wire2 : MonoBehaviour {
    public static wire2 instance;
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
    /// <summary>
    /// startt comes from _Start. stop is set once the wire sits exactly on fix_point. drage is
    /// cleared by the G trigger.
    /// </summary>
    bool startt;
    bool stop;
    bool drage=true;
    // Use this for initialization
    void Start()
    {
        instance = this;

    }

    // Update is called once per frame
    void Update()
    {

        if (startt && !stop)
        {
            // The wire slides along local x at 3 units per second while its world x is below
            // stop_point's x.
            if (this.transform.position.x < stop_point.position.x)
            {
                this.transform.Translate(3 * Time.deltaTime, 0, 0);

            }
            else if (drage)
            {
                DragOrPickUp();
            }
            else if (this.transform.position != fix_point.position)
            {
                // Turned on every snap frame, while this wire's own collider is turned off so it
                // can't be grabbed again.
                GameObject.Find("fix_wire").GetComponent<Collider2D>().enabled = true;
                // MoveTowards moves at most 3 world units per frame; a gap of 2 is closed in one
                // frame.
                this.transform.position = Vector3.MoveTowards(this.transform.position, fix_point.position, 3);
                GameObject.Find("wire2").GetComponent<Collider2D>().enabled = false;
            }
            else
            {
                // After this, Update skips the whole block, so fix_wire's collider stays off
                // unless another wire turns it back on.
                stop = true;
                GameObject.Find("fix_wire").GetComponent<Collider2D>().enabled = false;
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

        // Pointer position in world space, as a Vector2.
        var inputPos = CurrentTouchPosition;

            if (draggingItem)
            {
                this.transform.position = inputPos + touchOffset;
                // The clamp is applied to the object found as wire2. It keeps x between topleft
                // and bottomright and y between bottomright and topleft; for example, y 7 with
                // bounds 1 to 4 becomes 4.
                GameObject.Find("wire2").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
                GameObject.Find("fix_wire").GetComponent<Collider2D>().enabled = true;
            }
            else
            {
                // Raycast from inputPos with inputPos as its direction and length 0.5. Only the
                // first hit is checked against this wire.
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
                        GameObject.Find("fix_wire").GetComponent<Collider2D>().enabled = true;
                        GameObject.Find("wire2").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
                }
            }
        }
		}


	/// <summary>
	/// A collider tagged G ends dragging, and the next Update starts the snap.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "G") {
			drage = false;
		}
	}
	public void _Start() {
		startt = true;
	}
}
