using UnityEngine;
using UnityEngine.SceneManagement;

public class next_scen : MonoBehaviour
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
    public void On_click(){
        // The ad call returns before the interstitial is shown, so loading the scene does not wait
        // for it to close.
        InitAds.Instance.ShowInterstitial();
        SceneManager.LoadScene(next_scene);
    }
}
