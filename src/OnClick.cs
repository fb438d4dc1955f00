/*
 * Drives a two-stage handle press on button clicks. The first click plays the button sound, swaps
 * stand1 for stand2, moves stand3 to point1 and hides the handle_p image for 0.2 s. Every later
 * click swaps stand2 for stand4, moves stand3 to point4 and calls pipe.Fix. Each click briefly
 * swaps the handle sprites through ReleaseHandle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



    public class OnClick : MonoBehaviour
    {
    
        public GameObject stand1;
        public GameObject stand2;
        public GameObject stand3;
        public GameObject stand4;
        public GameObject handle;
        public GameObject handle1;

        public GameObject tire1;
        public GameObject tire2;

        public RectTransform T1;
        public RectTransform T2;
        public pipe pipe;
        public Transform point4;
        public Transform point1;
        /// <summary>
        /// count only grows, so the first-click branch runs once; every click after that repeats
        /// the second branch, including another pipe.Fix call.
        /// </summary>
        int count = 0;
        int waterpump = 0;
        
        void Start()
    {
        // Start makes the four dent overlay images fully transparent; Screw makes them opaque
        // again when the tool is first dragged.
        GameObject.Find("dent0").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("dent022").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("dent03").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("dent04").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
    }
        
        void Update()
        {
            
        }    
        void ReleaseHandle()
    {
        handle.SetActive(true);        
        handle1.SetActive(false);
       

    }
    public void OnClk()
{
    GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            if (count==0)
        {
                handle.SetActive(false);
                handle1.SetActive(true);
                stand1.SetActive(false);
                stand2.SetActive(true);
                stand3.transform.position=point1.position;
                GameObject.Find("handle_p").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
                // ReleaseHandle swaps the two handle sprites back after 0.2 s, which gives the handle
                // a short press animation.
                Invoke("ReleaseHandle", 0.2f);
                StartCoroutine(wait());
        } else
        {

            
                handle.SetActive(false);
                handle1.SetActive(true);
                stand2.SetActive(false);
                stand4.SetActive(true);
                stand3.transform.position = point4.position;
                Invoke("ReleaseHandle", 0.2f);
                pipe.Fix();
                GameObject.Find("handle_p").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            
        }
        count++;
    }

    /// <summary>
    /// Restores handle_p to full opacity 0.2 s after the first click; the second branch has no such
    /// call, so handle_p stays hidden after it.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("handle_p").GetComponent<UnityEngine.UI.Image>().color = new Color(1f,1f,1f,1f);
    }

   
}
