/*
 * Moves one draggable pipe piece in three phases each frame. It slides right until it passes
 * stop_point, follows the pointer once grabbed, and after its trigger touches a collider tagged
 * "Respawn" it moves onto fix_point. Dragging keeps the fix_point3 collider enabled, and settling
 * turns off the collider of the object named "pipe". When the piece is seated it disables
 * fix_point3 and calls _Start on the oil_pipe5 to oil_pipe8 instances, which lets those pieces
 * begin.
 */
using UnityEngine;
using UnityEngine.UI;

public class oil_pipe : MonoBehaviour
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
    public oil_pipe5 pipe5;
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
            // The step is capped at 3 units per frame and is not scaled by Time.deltaTime, so a
            // piece 5 units away arrives in two frames (3 units, then 2).
            transform.position = Vector3.MoveTowards(transform.position,fix_point.position,3f);
            GameObject.Find("pipe").GetComponent<Collider2D>().enabled = false;
        }else{
             GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = false;
             // This branch runs again on every frame after seating, so _Start is called
             // repeatedly. On oil_pipe5 to oil_pipe7 it only sets startt to true, so repeated
             // calls change nothing more.
             oil_pipe5.instance._Start();
            oil_pipe6.instance._Start();
            oil_pipe7.instance._Start();
            oil_pipe8.instance._Start();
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
            GameObject.Find("pipe").transform.position = new Vector3(Mathf.Clamp(transform.position.x,topleft.position.x,bottomright.position.x),Mathf.Clamp(transform.position.y,bottomright.position.y,topleft.position.y),transform.position.z);
            GameObject.Find("fix_point3").GetComponent<Collider2D>().enabled = true;
        }else{
            RaycastHit2D[] touches = Physics2D.RaycastAll(inputPosition, inputPosition,0.5f);
            // The drag starts only when the first hit is this piece.
            if(touches.Length > 0 && !isTarget){
                hit = touches[0];
                if(hit.transform == transform){
                    //脫離點
                    draggingItem = true;
                    placeHolder = new GameObject();
                    placeHolder.transform.position = hit.transform.position;
                    // touchOffset keeps the grab point. With the piece at (2,1) and the pointer at
                    // (2.5,0.5) the offset is (-0.5,0.5), so a pointer at (3,0.5) puts the piece
                    // at (2.5,1).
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
