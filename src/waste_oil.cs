/*
 * Acts once after _Start sets startt. The next Update translates this object by 100 × deltaTime
 * along x, sets gravity to 1 on the Rigidbody2D of the object named waste_oil, and then destroys
 * this component so Update stops.
 */
using UnityEngine;

public class waste_oil : MonoBehaviour {

    public static waste_oil instance;
    bool startt;
    // Use this for initialization
    void Start()
    {
        instance = this;

    }

    // Update is called once per frame
    void Update()
    {
        if (startt)
        {
            this.transform.Translate(100 * Time.deltaTime, 0, 0);
            Invoke("wait", 0.5f);
            GameObject.Find("waste_oil").GetComponent<Rigidbody2D>().gravityScale = 1;
            Destroy(this);

        }
    }
    public void _Start()
    {
        startt = true;

    }
    void wait() {
    }
}
