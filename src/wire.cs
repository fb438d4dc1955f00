/*
 * Moves a wire in, lets the player drag it, and fixes it in place. oil_pipe8 starts it through
 * instance._Start. It translates along local x at 3 units per second while its x is below
 * stop_point's, then runs DragOrPickUp with point3 shown until a trigger tagged G clears drage. It
 * then snaps to fix_point with the collider of the object named wire turned off. Finally it hides
 * point3, turns off fix_wire's collider and sets stop.
 */
using UnityEngine;
using UnityEngine.UI;
public class wire : MonoBehaviour {

    public static wire instance;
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
    /// startt comes from _Start. stop ends all Update work after the final branch. drage is cleared
    /// by the G trigger.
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
            // This check is the reverse of oil_pipe8's: the wire moves while its x is below
            // stop_point's, not above it.
            if (this.transform.position.x < stop_point.position.x)
            {
                this.transform.Translate(3 * Time.deltaTime, 0, 0);

            }
            else if (drage)
            {
                DragOrPickUp();
                // point3 is set to full alpha on every drag frame, after the drag step runs.
                GameObject.Find("point3").GetComponent<Image>().color = new Color(1, 1, 1, 1);

            }
            else if (this.transform.position != fix_point.position)
            {
                // MoveTowards moves at most 3 world units per frame, so a gap of 5 takes two
                // frames.
                this.transform.position = Vector3.MoveTowards(this.transform.position, fix_point.position, 3);
                GameObject.Find("wire").GetComponent<Collider2D>().enabled = false;
            }
            else
            {
                // Runs once, when the position equals fix_point exactly, because setting stop
                // stops Update from entering this block again.
                stop = true;
                GameObject.Find("point3").GetComponent<Image>().color = new Color(1, 1, 1, 0);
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

        var inputPos = CurrentTouchPosition;

            if (draggingItem)
            {
                this.transform.position = inputPos + touchOffset;
                // The clamp is applied to the object found as wire. It keeps x between topleft and
                // bottomright and y between bottomright and topleft.
                GameObject.Find("wire").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);
            }
            else
            {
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
                        // fix_wire's collider is turned on at pickup and off again in the final
                        // branch of Update.
                        GameObject.Find("fix_wire").GetComponent<Collider2D>().enabled = true;
                        GameObject.Find("wire").transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, topleft.position.x, bottomright.position.x), Mathf.Clamp(this.transform.position.y, bottomright.position.y, topleft.position.y), this.transform.position.z);

                    }
                }
            }
        
    }
    public void OnTriggerEnter2D(Collider2D coll)
    {
        // A collider tagged G ends dragging, and the next Update starts the snap.
        if (coll.gameObject.tag == "G")
        {
            drage = false;
        }
    }
    public void _Start()
    {
        startt = true;

    }
}
