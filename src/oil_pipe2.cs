/*
 * Moves one pipe piece in three phases each frame. It slides right until it reaches stop_point,
 * follows the pointer once grabbed, and after a trigger contact with a collider tagged "Respawn"
 * moves onto fix_point. Start makes the point1 to point5 images transparent. point1 is shown for
 * the whole drag phase and hidden again once the piece is seated. Dragging and settling enable the
 * fix_point3 collider, settling disables the collider of "pipe2", and seating disables fix_point3.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe2 : MonoBehaviour
{
    public RectTransform fix_point;
    public RectTransform stop_point;
    private RaycastHit2D hit;
    public bool isTarget = false;
    bool draggingItem = false;
    public GameObject target = null;
    private GameObject placeHolder = null;
    private Vector2 touchOffset;
    private GameObject draggedObject = null;
    public RectTransform topleft;
    public RectTransform bottomright;
    private bool drage = true;
     void Start()
    {
        // Only alpha changes here; a white tint leaves each image's own colours as they are.
        GameObject.Find("point1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("point2").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("point3").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("point4").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("point5").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < stop_point.position.x){
            transform.Translate(3f*Time.deltaTime, 0, 0);
        }else if(drage){
            DragOrPickUp();
            GameObject.Find("point1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }else if(transform.position != fix_point.position){
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe2").GetComponent<Collider2D>().enabled = false;
            
        }else{
            GameObject.Find("point1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
             GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = false;
        }
    }
    private Vector2 CurrentTouchPosition
    {
        get
        {
            Vector2 inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return inputPos;
        }
    }
    void DragOrPickUp(){
        var inputPosition = CurrentTouchPosition;
        if(draggingItem){
            transform.position = inputPosition + touchOffset;
            // The object named "pipe2" is kept inside the box. x is held between topleft and
            // bottomright, and y between bottomright (lower) and topleft (upper). With corners
            // (-5,3) and (5,-3), a target of (9,0) becomes (5,0).
            GameObject.Find("pipe2").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
        }else{
            // The ray starts at the pointer and runs 0.5 units. RaycastAll returns hits sorted by
            // distance, so touches[0] is the nearest collider.
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition,0.5f);
            if(touches.Length > 0 && !isTarget){
                hit = touches[0];
                if(hit.transform == transform){
                    //脫離點
                    draggingItem = true;
                    placeHolder = new GameObject();
                    placeHolder.transform.position = hit.transform.position;
                    touchOffset = (Vector2)hit.transform.position - inputPosition;
                    GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
                }    
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.tag == "Respawn"){
            drage = false;
        }
    }
}
