/*
 * Waits three seconds after Start, then loads the scene named main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashSript : MonoBehaviour
{
	private void Start()
	{
		Invoke("LoadMainMenu", 3f);
	}

	private void LoadMainMenu()
	{
		SceneManager.LoadScene("main");
	}

	private void Update()
	{
	}
}
