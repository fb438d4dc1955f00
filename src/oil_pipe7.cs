/*
 * Moves a pipe piece that stays idle until _Start sets startt, which oil_pipe calls after seating
 * its own piece. From then on, each frame it slides until its x reaches stop_point and follows the
 * pointer once grabbed. After its trigger touches a collider tagged "Respawn" it moves onto
 * fix_point, keeping the fix_point5 collider enabled and disabling the collider of "pipe7". Once
 * seated it disables fix_point5 and sets stop, so Update no longer does any work.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe7 : MonoBehaviour
{
    public static oil_pipe7 instance;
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
        // oil_pipe reads this static field to call _Start. It is only assigned here, so it is null
        // until this Start has run.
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
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            // fix_point5 stays enabled through every settling frame and is switched off only in
            // the seated branch below.
            GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
            GameObject.Find("pipe7").GetComponent<Collider2D>().enabled = false;
        }else{
             // Setting stop makes the outer check false, so the seated branch runs once and then
             // the piece stays put.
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
            // "pipe7" is clamped inside the box: x between topleft and bottomright, and y between
            // bottomright (lower) and topleft (upper).
            GameObject.Find("pipe7").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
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
                    // The clamp is also applied when the piece is picked up, so it starts inside
                    // the box on the grab frame.
                    GameObject.Find("pipe7").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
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
