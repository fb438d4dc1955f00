/*
 * Moves a pipe into place and then starts the four wire scripts. After _Start, Update translates
 * the pipe along local x at 3 units per second while its world x is greater than stop_point's. It
 * then hands the pipe to DragOrPickUp until a trigger tagged Respawn clears drage. After that it
 * snaps the pipe to fix_point. Once the pipe sits exactly there, it sets stop and calls _Start on
 * each wire singleton.
 */
using UnityEngine;

public class oil_pipe8 : MonoBehaviour {

	/// <summary>
	/// Start assigns this so other scripts can reach the pipe through instance. It holds whichever
	/// instance ran Start last.
	/// </summary>
	public static oil_pipe8 instance;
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
    /// _Start sets startt. stop ends all Update work once the pipe is fixed. drage is cleared by
    /// the Respawn trigger and ends the drag phase.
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
    void Update() {

        if (startt && !stop){
            if (this.transform.position.x > stop_point.position.x)
            {
                this.transform.Translate(3 * Time.deltaTime, 0, 0);

            }
            else if (drage)
            {
                DragOrPickUp();
            }
            else if (this.transform.position != fix_point.position)
            {
                // MoveTowards moves at most 3 world units per call. If fix_point is within 3
                // units, the pipe lands on it this frame; otherwise later frames close the gap.
                this.transform.position = Vector3.MoveTowards(this.transform.position, fix_point.position, 3);
                GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
                GameObject.Find("pipe8").GetComponent<Collider2D>().enabled = false;
            }
            else
            {
                // Reached only when the position equals fix_point exactly. Setting stop here means
                // the four wires are started once.
                stop = true;
                GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = false;
                wire.instance._Start();
                wire2.instance._Start();
                wire3.instance._Start();
                wire4.instance._Start();
            }
        }
       

    }
    Vector2 CurrentTouchPosition
    {
        get
        {
            // The mouse position is converted to world space, and the Vector3 result is narrowed
            // to a Vector2, dropping z.
            Vector2 inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return inputPos;
        }
    }

    void DragOrPickUp()
    {
       
            var inputPos = CurrentTouchPosition;

            // Once the pipe is picked up, it follows the pointer on every later drag frame.
            // Nothing in this class clears draggingItem.
            if (draggingItem)
            {
                // touchOffset keeps the grab point fixed. For example, with the pointer at x 5.2
                // and the pipe centre at 5.0, the offset is -0.2, so the centre stays 0.2 left of
                // the pointer.
                this.transform.position = inputPos + touchOffset;

                // The clamp is applied to the object found as pipe8. It keeps x between topleft
                // and bottomright and y between bottomright and topleft; for example, x 9 with
                // bounds 2 to 8 becomes 8.
                GameObject.Find("pipe8").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
                GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;

            }
            else
            {
                // The ray starts at inputPos, uses inputPos as its direction and has length 0.5,
                // so it reports colliders along that short segment.
                RaycastHit2D[] touches = Physics2D.RaycastAll(inputPos, inputPos, 0.5f);

                if (touches.Length > 0 && !isTarget)
                {
                    // Only the first hit counts, and only when it is this pipe.
                    hit = touches[0];
                    if (hit.transform == this.transform)
                    {
                        draggingItem = true;
                        placeHolder = new GameObject();
                        placeHolder.transform.position = hit.transform.position;
                        touchOffset = (Vector2)hit.transform.position - inputPos;
                        GameObject.Find("pipe8").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
                        GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
                    }
                }
            }
        
    }
    public void OnTriggerEnter2D(Collider2D coll)
    {
        // Touching a collider tagged Respawn ends dragging, and the next Update starts the snap to
        // fix_point.
        if (coll.gameObject.tag == "Respawn")
        {
            drage = false;
        }
    }
    public void _Start() {
		startt = true;
	}
}
