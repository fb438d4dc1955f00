/*
 * Shows an interstitial ad, then loads the scene named by start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class re_play : MonoBehaviour
{

    public string start;


   public void on_click()
    {
        InitAds.Instance.ShowInterstitial();
        SceneManager.LoadScene(start);
    }
}
