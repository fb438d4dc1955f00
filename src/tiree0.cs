/*
 * Tyre button handler: shows t0 and hides the four new_t variants; on the object named Tyre_Object
 * it also stores 1 in selectedTyre.
 */
using UnityEngine;

public class tiree0 : MonoBehaviour
{
	public GameObject t0;

	public GameObject new_t1;

	public GameObject new_t2;

	public GameObject new_t3;

	public GameObject new_t4;

	public void _on_click()
	{
		if (gameObject.name == "Tyre_Object")
		{
			TyresHandler.selectedTyre = 1;
		}
		t0.SetActive(true);
		new_t1.SetActive(false);
		new_t2.SetActive(false);
		new_t3.SetActive(false);
		new_t4.SetActive(false);
	}
}
