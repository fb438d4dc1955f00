/*
 * On click, shows an interstitial, keeps the root above carr alive through the load, then loads
 * next_scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class last_sc : MonoBehaviour
{
	public string next_scene;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void On_click()
	{
		InitAds.Instance.ShowInterstitial();
		Object.DontDestroyOnLoad(GameObject.Find("carr").transform.root.gameObject);
		SceneManager.LoadScene(next_scene);
	}
}
