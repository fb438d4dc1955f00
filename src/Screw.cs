/*
 * Lets the player drag a tool over four dent sprites to clear them, then plays a finishing
 * sequence. Drage_g arms dragging, and Update then calls DragOrPickUp each frame, which picks the
 * tool up when the cursor ray hits it and afterwards keeps it under the cursor. While objects
 * tagged dentt to dentt4 stay in the tool's trigger, OnTriggerStay2D changes the matching dent's
 * scale and zeroes per-axis steps; once all eight steps are zero it sets move. Update then slides
 * the tool to screw_pos, hides the scene props, shows box, notifies pipe and sop, and activates
 * Next_scene.
 */
using UnityEngine;

public class Screw : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it refers to the most recently started Screw.
    /// </summary>
    public static Screw instance;

    public RectTransform box_point;

    public RectTransform screw_pos;

    public bool bubbt;

    private GameObject draggedObject;

    private RaycastHit2D hit;

    public bool isTarget = false;

    private bool draggingItem = false;

    private GameObject placeHolder;

    public GameObject scrrew;

    /// <summary>
    /// Offset from cursor to tool at pick-up time, added on every drag frame so the tool keeps its
    /// grab point.
    /// </summary>
    private Vector2 touchOffset;
    private bool drage = false;
    private bool move = false;

    private bool box_back = false;
    public GameObject box;

    public GameObject Next_scene;

    /// <summary>
    /// Per-axis scale steps for the four dents. A step set to zero marks that axis finished, and
    /// the test at the end of OnTriggerStay2D needs all eight at exactly zero to end the dent
    /// phase.
    /// </summary>
    float dentStepY = 0.02f;
    float dentStepX = 0.02f;
    float dent2StepY = 0.02f;
    float dent2StepX = 0.02f;
    float dent3StepY = 0.02f;
    float dent3StepX = 0.02f;
    float dent4StepY = 0.02f;
    float dent4StepX = 0.02f;
    bool enable = true;
    /// <summary>
    /// Cleared when all dents are done, which stops the Update drag path for good.
    /// </summary>
    bool dentsLeft = true;
    bool firstDrag = true;
    bool showDents = false;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(drage == true && dentsLeft == true)
        {
            DragOrPickUp();
            // firstDrag stops the dent overlays from being set opaque again on later frames; they are
            // only hidden one by one as each dent is cleared.
            if (firstDrag == true)
            {
                firstDrag = false;
                showDents=true;
            }
        }
        if(showDents==true)
        {
            showDents = false;
            GameObject.Find("dent0").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("dent022").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("dent03").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("dent04").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        
        if (move == true)
        {
            // MoveTowards moves at most 2 units per frame and returns the target exactly once it
            // is within that distance, so the equality test below is reached.
            transform.position = Vector3.MoveTowards(transform.position, screw_pos.position, 2f);
            
            
            if (transform.position == screw_pos.position)
            {
                // move is cleared first so this block runs once; GameObject.Find returns only
                // active objects, so a second pass would not find the props hidden here.
                move = false;
                GameObject.Find("front_box").SetActive(false);
                GameObject.Find("open_box").SetActive(false);
                GameObject.Find("scrow").SetActive(false);
                GameObject.Find("wind").SetActive(false);
                box.SetActive(true);
                Invoke("wait", 1f);
                GameObject.Find("pipe").GetComponent<pipe>().end();
                GameObject.Find("sop").GetComponent<sop>().Saii();
                GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = false;
                Next_scene.SetActive(true);

                
            }
        }
    }

    /// <summary>
    /// ScreenToWorldPoint returns a Vector3; the implicit conversion to Vector2 drops z.
    /// </summary>
    private Vector2 CurrentTouchPosition
    {
        get
        {
            
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void DragOrPickUp()
    {
       
            var inputPosition = CurrentTouchPosition;

            // draggingItem is never cleared in this class, so after the first pick-up the tool
            // follows the cursor on every frame until dentsLeft turns false.
            if (draggingItem)
            {
                transform.position = inputPosition + touchOffset;
                GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = true;
            }
            
        else
        {
            // isTarget is never set to true in this class, so a hit on this tool under the cursor
            // starts a drag.
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition, 0.5f);
            if (touches.Length > 0)
            {
                if (isTarget == false)
                {
                    // The first ray hit must be this tool, and touchOffset keeps it from snapping
                    // to the cursor.
                    hit = touches[0];
                    if (hit.transform == transform)
                    {
                        draggingItem = true;
                        draggedObject = hit.transform.gameObject;
                        placeHolder = new GameObject();
                        placeHolder.transform.position = draggedObject.transform.position;
                        touchOffset = (Vector2)hit.transform.position - inputPosition;
                        GameObject.Find("car").GetComponent<BoxCollider2D>().enabled = true;
                        // The dent colliders are switched on only once the tool is picked up, and
                        // switched off again when all eight steps reach zero.
                        GameObject.Find("dent").GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("dent2").GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("dent3").GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("dent4").GetComponent<BoxCollider2D>().enabled = true;

                    }
                }

            }
        }
    }

    /// <summary>
    /// Arms dragging; until it is called, Update never runs the drag logic.
    /// </summary>
    public void Drage_g()
    {
        drage = true;
    }
   

    /// <summary>
    /// Runs on each physics step while another collider stays in the tool's trigger, so a dent's
    /// scale changes by one step per step of contact, not once per entry.
    /// </summary>
    public void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "dentt")
        {
            Invoke("wait", 2f);
           

            // The check comes before the subtraction, so the scale goes one step past zero: from
            // 0.05 it goes 0.03, 0.01, -0.01, and the next contact sees -0.01, zeroes the step,
            // and dent0 is hidden once both axes are done.
            if (GameObject.Find("dent").transform.localScale.y <= 0f)
            {
                dentStepY = 0f;
            }
            if (GameObject.Find("dent").transform.localScale.x <= 0f)
            {
                dentStepX = 0f;
            }
            GameObject.Find("dent").transform.localScale = new Vector3(GameObject.Find("dent").transform.localScale.x - dentStepX, GameObject.Find("dent").transform.localScale.y - dentStepY, GameObject.Find("dent").transform.localScale.z);
            if (dentStepY <= 0f && dentStepX <= 0f)
            {
                GameObject.Find("dent0").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        if (coll.gameObject.tag == "dentt2")
        {
            Invoke("wait", 2f);
            // dent2 to dent4 use the opposite test: an axis step is zeroed once that scale is at
            // or above zero, otherwise the scale grows by 0.02 per contact, and the matching
            // overlay is hidden once both steps are zero.
            if (GameObject.Find("dent2").transform.localScale.y >= 0f)
            {
                dent2StepY = 0f;
            }
            if (GameObject.Find("dent2").transform.localScale.x >= 0f)
            {
                dent2StepX = 0f;
            }
            GameObject.Find("dent2").transform.localScale = new Vector3(GameObject.Find("dent2").transform.localScale.x + dent2StepX, GameObject.Find("dent2").transform.localScale.y + dent2StepY, GameObject.Find("dent2").transform.localScale.z);
            if (dent2StepY <= 0f && dent2StepX <= 0f)
            {
                GameObject.Find("dent022").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        if (coll.gameObject.tag == "dentt3")
        {
            Invoke("wait", 2f);
            if (GameObject.Find("dent3").transform.localScale.y >= 0f)
            {
                dent3StepY = 0f;
            }
            if (GameObject.Find("dent3").transform.localScale.x >= 0f)
            {
                dent3StepX = 0f;
            }
            GameObject.Find("dent3").transform.localScale = new Vector3(GameObject.Find("dent3").transform.localScale.x + dent3StepX, GameObject.Find("dent3").transform.localScale.y + dent3StepY, GameObject.Find("dent3").transform.localScale.z);
            if (dent3StepY <= 0f && dent3StepX <= 0f)
            {
                GameObject.Find("dent03").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        if (coll.gameObject.tag == "dentt4")
        {
            Invoke("wait", 2f);
            if (GameObject.Find("dent4").transform.localScale.y >= 0f)
            {
                dent4StepY = 0f;
            }
            if (GameObject.Find("dent4").transform.localScale.x >= 0f)
            {
                dent4StepX = 0f;
            }
            GameObject.Find("dent4").transform.localScale = new Vector3(GameObject.Find("dent4").transform.localScale.x + dent4StepX, GameObject.Find("dent4").transform.localScale.y + dent4StepY, GameObject.Find("dent4").transform.localScale.z);
            if (dent4StepY <= 0f && dent4StepX <= 0f)
            {
                GameObject.Find("dent04").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);

            }
        }

        // Exact float comparison works here because each step only ever holds 0.02 or an assigned
        // 0f.
        if ((dentStepY == 0) && (dentStepX == 0) && (dent2StepY == 0) && (dent2StepX == 0) && (dent3StepY == 0) && (dent3StepX == 0) && (dent4StepY == 0) && (dent4StepX == 0))
        {

            GameObject.Find("dent").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("dent2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("dent3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("dent4").GetComponent<BoxCollider2D>().enabled = false;
            enable = false;
            dentsLeft = false;
            // move hands control to the Update slide toward screw_pos, while dentsLeft stops the
            // drag.
            move = true;
        }
    }

    void wait()
    {
        
    }

  
}
