/*
 * Moves one pipe piece in three phases each frame. It slides right until it passes stop_point,
 * follows the pointer once grabbed, and after its trigger meets a collider tagged "Respawn" it
 * moves onto fix_point. Dragging and settling keep the fix_point3 collider enabled, and settling
 * disables the collider of "pipe4". Once seated, fix_point3 is disabled on every later frame.
 */
using UnityEngine;

public class oil_pipe4 : MonoBehaviour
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
        
    }
    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < stop_point.position.x){
            transform.Translate(3f*Time.deltaTime, 0, 0);
        }else if(drage){
            DragOrPickUp();
        }else if(transform.position != fix_point.position){
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe4").GetComponent<Collider2D>().enabled = false;
        }else{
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
            // The clamp keeps "pipe4" within the box. x is held between topleft and bottomright,
            // and y between bottomright (lower) and topleft (upper).
            GameObject.Find("pipe4").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
        }else{
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition,0.5f);
            if(touches.Length > 0 && !isTarget){
                hit = touches[0];
                if(hit.transform == transform){
                    //脫離點
                    draggingItem = true;
                    // Each pickup creates a new empty GameObject at the piece's position,
                    // recording where the drag began.
                    placeHolder = new GameObject();
                    placeHolder.transform.position = hit.transform.position;
                    touchOffset = (Vector2)hit.transform.position - inputPosition;
                    GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
                }    
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D coll){
        // Any collider tagged "Respawn" ends the drag phase for good, since nothing sets drage
        // back to true. From the next frame the piece heads for fix_point.
        if(coll.gameObject.tag == "Respawn"){
            drage = false;
        }
    }
}
