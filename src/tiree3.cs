/*
 * Tyre button handler: shows new_t3 and hides t0 and the other new_t variants; on the object named
 * Tyre_Object it also stores 4 in selectedTyre.
 */
using UnityEngine;

public class tiree3 : MonoBehaviour
{
	public GameObject t0;

	public GameObject new_t1;

	public GameObject new_t2;

	public GameObject new_t3;

	public GameObject new_t4;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void on_clk()
	{
		if (gameObject.name == "Tyre_Object")
		{
			TyresHandler.selectedTyre = 4;
		}
		new_t3.SetActive(true);
		t0.SetActive(false);
		new_t1.SetActive(false);
		new_t2.SetActive(false);
		new_t4.SetActive(false);
	}
}
