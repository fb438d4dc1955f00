/*
 * Plays a car's drive across the last panel in two legs, with a timed stop between them. Start
 * puts the car and the TyresParent object under LastPanel and places them. Update then moves both
 * by -2 units per second along x, so they stay together. On the first leg it spins the wheels of
 * the tyre set chosen by TyresHandler.selectedTyre and turns on signs as the car passes them. At
 * stop1 it starts wait, which holds the wheels still for 6 seconds and then sets pauseOver,
 * letting Update run the second leg to stop2 and show home and replay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gari : MonoBehaviour {
    /// <summary>
    /// World x targets: the first leg ends once the car's x is no longer greater than stop1_pos's
    /// x, and the second leg ends the same way at stop2_pos.
    /// </summary>
    public RectTransform stop1_pos;
    public RectTransform stop2_pos;
    /// <summary>
    /// Only wait sets this, after its 6-second delay, and nothing clears it, so the second leg runs
    /// on every frame from then on.
    /// </summary>
    bool pauseOver;
    public GameObject boy_comrnt;
    public GameObject girl_comrnt;
    public GameObject girll;
    public GameObject signl;
    public GameObject signr;
    public GameObject signl1;
    public GameObject signr1;
    public GameObject signl2;
    public GameObject signr2;
    public GameObject home;
    public GameObject replay;
    /// <summary>
    /// Found by name in Start, which runs before the first Update. Update reads it every frame, so
    /// an object named carr must exist when the scene starts.
    /// </summary>
    GameObject car;
    bool wheelsTurning = true;

    void Start()

    {
        car = GameObject.Find("carr");
        //changing the parent of the car
        car.transform.parent = GameObject.Find("LastPanel").transform;
        // The tyres are a separate object from the car body, so both are reparented here and both
        // are translated by the same amount each frame in Update.
        GameObject.Find("TyresParent").transform.parent = GameObject.Find("LastPanel").transform;
        // These are local positions inside LastPanel, set after the reparent, so the numbers
        // depend on that panel's layout.
        car.transform.localPosition = new Vector3(1010, -183, 0);
        GameObject.Find("TyresParent").transform.localPosition = new Vector3(917, -4, 0);

    }


    void Update()
    {
        // First leg. At 2 units per second and 60 fps, each frame moves the car about 0.033 units.
        if (car.transform.position.x > stop1_pos.position.x)
        {
            car.transform.Translate(-2 * Time.deltaTime, 0, 0);
            GameObject.Find("TyresParent").transform.Translate(-2 * Time.deltaTime, 0, 0);
            // wheelsTurning is false during the pause, so the wheels don't spin while the car is
            // stopped.
            if (wheelsTurning)
            {
                // The tyre set is found by a name built from TyresHandler.selectedTyre; for
                // example, a value of 2 gives TyerSet_2. Both the Front and back children get
                // angular velocity 200 on every moving frame.
                GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("Front").GetComponent<Rigidbody2D>().angularVelocity = 200;
                GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("back").GetComponent<Rigidbody2D>().angularVelocity = 200;
            }

            // Each sign turns on once the car's x is at or left of the sign's x. It is then set
            // active again on every later frame of this leg.
            if (car.transform.position.x <= signl.transform.position.x)
            {
                signl.SetActive(true);
            }
            if (car.transform.position.x <= signr.transform.position.x)
            {
                signr.SetActive(true);
            }
            if (car.transform.position.x <= signl1.transform.position.x)
            {
                signl1.SetActive(true);
            }
            if (car.transform.position.x <= signr1.transform.position.x)
            {
                signr1.SetActive(true);
            }
            boy_comrnt.SetActive(true);
        }
        else if (!pauseOver)
        {
            girl_comrnt.SetActive(true);
            // Runs every frame while the car sits at stop1 until the pause is over, so several
            // wait coroutines start; the first to end lets the second leg begin.
            StartCoroutine("wait");
        }
        // pauseOver is set only after the pause, so the second leg can't start before it.
        if (pauseOver) {
            // Second leg. No angular velocity is set in this branch; the wheels keep the 200 that
            // wait set when it ended.
            if (car.transform.position.x > stop2_pos.position.x)
            {
                car.transform.Translate(-2 * Time.deltaTime, 0, 0);
                GameObject.Find("TyresParent").transform.Translate(-2 * Time.deltaTime, 0, 0);
                if (car.transform.position.x <= signl1.transform.position.x)
                {
                    signl1.SetActive(true);
                }
                if (car.transform.position.x <= signr1.transform.position.x)
                {
                    signr1.SetActive(true);
                }
                if (car.transform.position.x <= signl2.transform.position.x)
                {
                    signl2.SetActive(true);
                }
                if (car.transform.position.x <= signr2.transform.position.x)
                {
                    signr2.SetActive(true);
                }
            }
            else
            {
                // Reached once the car is at or past stop2. These objects are set active again on
                // every frame after that.
                home.SetActive(true);
                replay.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Zeroes both wheels' spin and clears wheelsTurning so the first leg's branch won't respin
    /// them. It then waits 6 seconds, restores the spin, sets pauseOver and hides the comment
    /// objects and girll.
    /// </summary>
    IEnumerator wait() {
        GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("Front").GetComponent<Rigidbody2D>().angularVelocity = 0;
        GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("back").GetComponent<Rigidbody2D>().angularVelocity = 0;
        wheelsTurning = false;
        yield return new WaitForSeconds(6f);
        GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("Front").GetComponent<Rigidbody2D>().angularVelocity = 200;
        GameObject.Find("TyerSet_" + TyresHandler.selectedTyre).transform.Find("back").GetComponent<Rigidbody2D>().angularVelocity = 200;
        // Each copy of this coroutine repeats these steps when its own 6 seconds end, writing the
        // same values.
        pauseOver = true;
        wheelsTurning = true;
        girl_comrnt.SetActive(false);
        girll.SetActive(false);
        boy_comrnt.SetActive(false);
    }
}
