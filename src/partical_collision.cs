/*
 * Shrinks dust objects and grows kichar as particles hit this object, in two phases switched by
 * sign. In the first phase each OnParticleCollision call shrinks dust and dust4 to dust7 by fx and
 * gx, grows kichar by fxx and gxx, plays the water drop system, and calls inactive.in_active once
 * all four steps are zero. After sign sets On to false, each call instead shrinks dust2, dust3,
 * dust8 and six bubble objects, then stops the water and calls in_active and run_g on the pipe
 * once those steps are all zero.
 */
using UnityEngine;

public class partical_collision : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it refers to the most recently started instance.
    /// </summary>
    public static partical_collision Instance;
    public ParticleSystem water_drop;
    public pipe inactive;
    /// <summary>
    /// fx and gx are the y and x shrink steps shared by all five first-phase dust objects; once any
    /// of them reaches -0.01 on an axis, that axis stops shrinking for all of them.
    /// </summary>
    float fx = 0.02f;
    float gx = 0.02f;
    /// <summary>
    /// bubf and bubg are shared by the six bubble objects in the same way, with a threshold of
    /// zero.
    /// </summary>
    float bubf = 0.009f;
    float bubg =0.009f;
    /// <summary>
    /// xx is the x step and xxx the y step shared by dust2, dust3 and dust8; they stop at -0.0001.
    /// </summary>
    float xx = 0.02f;
    float xxx = 0.02f;
    /// <summary>
    /// Grow steps for kichar: fxx on y, gxx on x.
    /// </summary>
    float fxx = 0.033f;
    float gxx = 0.0099f;
    /// <summary>
    /// True for the first phase; only sign changes it, and nothing here sets it back.
    /// </summary>
    bool On = true;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Unity calls this for particle collisions involving this object, so progress advances per
    /// collision message rather than per frame.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        if (On == true)
        {
           
        
            Invoke("wait", 2f);
            // Each test comes before its subtraction, so a scale passes the threshold by up to one
            // step: a y scale of 0.04 goes to 0.02, about 0, about -0.02, and the next call sees
            // that value and zeroes fx.
            if (GameObject.Find("dust").transform.localScale.y <= -0.01f)
        {
            fx = 0f;
        }
        if (GameObject.Find("dust").transform.localScale.x <= -0.01f)
        {
            gx = 0f;
        }
        GameObject.Find("dust").transform.localScale = new Vector3(GameObject.Find("dust").transform.localScale.x - gx, GameObject.Find("dust").transform.localScale.y - fx, GameObject.Find("dust").transform.localScale.z);

        Invoke("wait", 2f);
            if (GameObject.Find("dust4").transform.localScale.y <= -0.01)
            {
                fx = 0f;
            }
            if (GameObject.Find("dust4").transform.localScale.x <= -0.01)
            {
                gx = 0f;
            }
            GameObject.Find("dust4").transform.localScale = new Vector3(GameObject.Find("dust4").transform.localScale.x - gx, GameObject.Find("dust4").transform.localScale.y - fx, GameObject.Find("dust4").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("dust5").transform.localScale.y <= -0.01)
            {
                fx = 0f;
            }
            if (GameObject.Find("dust5").transform.localScale.x <= -0.01)
            {
                gx = 0f;
            }
            GameObject.Find("dust5").transform.localScale = new Vector3(GameObject.Find("dust5").transform.localScale.x - gx, GameObject.Find("dust5").transform.localScale.y - fx, GameObject.Find("dust5").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("dust6").transform.localScale.y <= -0.01)
            {
                fx = 0f;
            }
            if (GameObject.Find("dust6").transform.localScale.x <= -0.01)
            {
                gx = 0f;
            }
            GameObject.Find("dust6").transform.localScale = new Vector3(GameObject.Find("dust6").transform.localScale.x - gx, GameObject.Find("dust6").transform.localScale.y - fx, GameObject.Find("dust6").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("dust7").transform.localScale.y <= -0.01)
            {
                fx = 0f;
            }
            if (GameObject.Find("dust7").transform.localScale.x <= -0.01)
            {
                gx = 0f;
            }
            GameObject.Find("dust7").transform.localScale = new Vector3(GameObject.Find("dust7").transform.localScale.x - gx, GameObject.Find("dust7").transform.localScale.y - fx, GameObject.Find("dust7").transform.localScale.z);

            // The water drop system is played again on every first-phase call.
            GameObject.Find("water drop").GetComponent<ParticleSystem>().Play();
            Invoke("wait", 2f);
            // kichar grows until y reaches 12.61 and x reaches 4; like the dust checks, the test
            // runs before the addition, so each axis may overshoot by one step.
            if (GameObject.Find("kichar").transform.localScale.y >= 12.61f)
            {
                fxx = 0f;
            }
            if (GameObject.Find("kichar").transform.localScale.x >= 4f)
            {
                gxx = 0f;
            }
            GameObject.Find("kichar").transform.localScale = new Vector3(GameObject.Find("kichar").transform.localScale.x + gxx, GameObject.Find("kichar").transform.localScale.y + fxx, GameObject.Find("kichar").transform.localScale.z);
            // in_active is called again on every later first-phase call, since the steps stay
            // zero.
            if (fx == 0f && gx == 0f && fxx == 0f && gxx == 0f)
            {
                inactive.in_active();
            }
        }
        else
        {
            // This test runs before the shrinking below, so the water stops on the call after the
            // last step reaches zero; until then each call replays it.
            if ((bubf == 0f) && (bubg == 0f) && (xx == 0f) && (xxx == 0f))
            {
                GameObject.Find("water drop").GetComponent<ParticleSystem>().Stop();
                inactive.in_active();

                inactive.run_g();
            }else
            {
                GameObject.Find("water drop").GetComponent<ParticleSystem>().Play();
            }
            Invoke("wait", 2f);
            if (GameObject.Find("dust2").transform.localScale.y <= -0.0001)
            {
                xxx = 0f;
            }
            if (GameObject.Find("dust2").transform.localScale.x <= -0.0001)
            {
                xx = 0f;
            }
            GameObject.Find("dust2").transform.localScale = new Vector3(GameObject.Find("dust2").transform.localScale.x - xx, GameObject.Find("dust2").transform.localScale.y - xxx, GameObject.Find("dust2").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("dust3").transform.localScale.y <= -0.0001)
            {
                xxx = 0f;
            }
            if (GameObject.Find("dust3").transform.localScale.x <= -0.0001)
            {
                xx = 0f;
            }
            GameObject.Find("dust3").transform.localScale = new Vector3(GameObject.Find("dust3").transform.localScale.x - xx, GameObject.Find("dust3").transform.localScale.y - xxx , GameObject.Find("dust3").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("dust8").transform.localScale.y <= -0.0001)
            {
                xxx = 0f;
            }
            if (GameObject.Find("dust8").transform.localScale.x <= -0.0001)
            {
                xx = 0f;
            }
            GameObject.Find("dust8").transform.localScale = new Vector3(GameObject.Find("dust8").transform.localScale.x - xx, GameObject.Find("dust8").transform.localScale.y - xxx, GameObject.Find("dust8").transform.localScale.z);




            // Bubbles stop at zero instead of a negative threshold; with bubf at 0.009, a y scale
            // of 0.02 goes 0.011, 0.002, -0.007, and the next call zeroes bubf.
            if (GameObject.Find("bubble").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble").transform.localScale = new Vector3(GameObject.Find("bubble").transform.localScale.x - bubg, GameObject.Find("bubble").transform.localScale.y - bubf, GameObject.Find("bubble").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("bubble2").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble2").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble2").transform.localScale = new Vector3(GameObject.Find("bubble2").transform.localScale.x - bubg, GameObject.Find("bubble2").transform.localScale.y - bubf, GameObject.Find("bubble2").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("bubble3").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble3").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble3").transform.localScale = new Vector3(GameObject.Find("bubble3").transform.localScale.x - bubg, GameObject.Find("bubble3").transform.localScale.y - bubf, GameObject.Find("bubble3").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("bubble4").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble4").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble4").transform.localScale = new Vector3(GameObject.Find("bubble4").transform.localScale.x - bubg, GameObject.Find("bubble4").transform.localScale.y - bubf, GameObject.Find("bubble4").transform.localScale.z);

            Invoke("wait", 2f);
            if (GameObject.Find("bubble5").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble5").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble5").transform.localScale = new Vector3(GameObject.Find("bubble5").transform.localScale.x - bubg, GameObject.Find("bubble5").transform.localScale.y - bubf, GameObject.Find("bubble5").transform.localScale.z);


            Invoke("wait", 2f);
            if (GameObject.Find("bubble6").transform.localScale.y <= 0f)
            {
                bubf = 0f;
            }
            if (GameObject.Find("bubble6").transform.localScale.x <= 0f)
            {
                bubg = 0f;
            }
            GameObject.Find("bubble6").transform.localScale = new Vector3(GameObject.Find("bubble6").transform.localScale.x - bubg, GameObject.Find("bubble6").transform.localScale.y - bubf, GameObject.Find("bubble6").transform.localScale.z);

        }
    }

    void wait()
    {

    }

    /// <summary>
    /// Switches OnParticleCollision to the second phase; the first-phase steps keep whatever values
    /// they had.
    /// </summary>
    public void sign()
    {
        On = false;
    }
}
