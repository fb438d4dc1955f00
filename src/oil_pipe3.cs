/*
 * Moves one pipe piece in three phases each frame. It slides right to stop_point, follows the
 * pointer once grabbed, and after its trigger meets a collider tagged "Respawn" it moves onto
 * fix_point. While being dragged it keeps the fix_point3 collider enabled. While settling it only
 * disables the collider of "pipe3", and once seated it disables fix_point3.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe3 : MonoBehaviour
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
            // Moves 3 units per second along the local x axis, which is 0.05 units per frame at 60
            // fps.
            transform.Translate(3f*Time.deltaTime, 0, 0);
        }else if(drage){
            DragOrPickUp();
        }else if(transform.position != fix_point.position){
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe3").GetComponent<Collider2D>().enabled = false;
            
        }else{
            // This runs on every frame after arrival and keeps fix_point3 off after dragging
            // turned it on.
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
            // Once grabbed, the piece follows the pointer every frame without a button check,
            // because nothing here clears draggingItem. Only the Respawn contact ends this phase.
            transform.position = inputPosition + touchOffset;
            GameObject.Find("pipe3").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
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
