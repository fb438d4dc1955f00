/*
 * Moves a pipe piece that stays idle until _Start sets startt, which oil_pipe does once its own
 * piece is seated. After that, each frame it slides until its x reaches stop_point and then
 * follows the pointer once grabbed, with the point2 image shown. After a trigger contact with a
 * collider tagged "Respawn" it moves onto fix_point, disabling the collider of "pipe5". Once
 * seated it hides point2, disables the fix_point5 collider that dragging enabled, and sets stop so
 * that Update does nothing more.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe5 : MonoBehaviour
{
    public static oil_pipe5 instance;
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
        // instance stays null until this component's Start has run, so _Start can only be reached
        // through it after that point.
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        if(startt&&!stop){
            
        // The test is greater-than, so this piece starts to the right of stop_point. The slide
        // ends only if its local x axis points toward lower world x, since Translate moves along
        // local axes.
        if(transform.position.x > stop_point.position.x){
            transform.Translate(3f*Time.deltaTime, 0, 0);
        }else if(drage){
            DragOrPickUp();
            GameObject.Find("point2").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }else if(transform.position != fix_point.position){
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe5").GetComponent<Collider2D>().enabled = false;
        }else{
             GameObject.Find("point2").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
             // With stop set, the outer condition fails from the next frame on, so the piece no
             // longer moves, drags or changes any collider.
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
            GameObject.Find("pipe5").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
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
                    GameObject.Find("fix_point5").GetComponent<Collider2D>().enabled = true;
                    // The clamp is also applied on the grab frame, so "pipe5" is pulled inside the
                    // topleft/bottomright box before the pointer moves at all.
                    GameObject.Find("pipe5").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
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
