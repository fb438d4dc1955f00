/*
 * Button handler that shows an interstitial ad and then loads the scene named in start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class home_page : MonoBehaviour
{
    public string start;
    
    public void on_click()
    {
        InitAds.Instance.ShowInterstitial();
        SceneManager.LoadScene(start);
    }

}
