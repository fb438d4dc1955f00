using UnityEngine;
using UnityEngine.SceneManagement;

public class Next_scene : MonoBehaviour
{

    public string next_scene;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void On_click()
    {
        // The ad is requested first and the scene load follows at once, with no wait for the ad to
        // close.
        InitAds.Instance.ShowInterstitial();
        SceneManager.LoadScene(next_scene);
    }
}
