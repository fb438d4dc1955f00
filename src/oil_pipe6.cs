/*
 * Moves a pipe piece that waits until _Start sets startt, which oil_pipe calls once its first
 * piece is seated. After that, each frame it slides until its x falls to stop_point and follows
 * the pointer once grabbed. When its trigger meets a collider tagged "Respawn" it moves onto
 * fix_point. Settling keeps the fix_point5 collider enabled and disables the collider of "pipe6".
 * When seated it disables fix_point5 and sets stop, which freezes Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe6 : MonoBehaviour
{
    public static oil_pipe6 instance;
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
    bool startt = false;
    bool stop = false; 
    private bool drage = true;
    void Start()
    {
        // Start publishes this component as the static instance that oil_pipe uses to call _Start;
        // the field is null before Start runs.
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        if(startt&&!stop){
            
        if(transform.position.x > stop_point.position.x){
            transform.Translate(3f*Time.deltaTime, 0, 0);
        }else if(drage){
            DragOrPickUp();
        }else if(transform.position != fix_point.position){
            // fix_point5 is enabled again on each settling frame. Because MoveTowards covers up to
            // 3 units per frame, a piece 4 units away settles in two frames.
            GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe6").GetComponent<Collider2D>().enabled = false;
        }else{
             // After stop is set, the outer condition fails, so later calls to _Start or Respawn
             // contacts no longer move this piece.
             stop = true;
            GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = false;
        }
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
            GameObject.Find("pipe6").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
            GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
        }else{
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition,0.5f);
            if(touches.Length > 0 && !isTarget){
                hit = touches[0];
                if(hit.transform == transform){
                    //脫離點
                    draggingItem = true;
                    placeHolder = new GameObject();
                    placeHolder.transform.position = hit.transform.position;
                    touchOffset = (Vector2)hit.transform.position - inputPosition;
                    // The clamp also runs at pickup, so "pipe6" is placed inside the box on the
                    // grab frame itself.
                    GameObject.Find("pipe6").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
                    GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
                }    
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D coll){
        if(coll.gameObject.tag == "Respawn"){
            drage = false;
        }
    }
    public void _Start(){
            startt = true;
    }
}
