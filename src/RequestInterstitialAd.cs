/*
 * GameOver prints a message and shows the shared interstitial through InitAds.Instance, if it has
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;
public class RequestInterstitialAd : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
   public void GameOver()
    {
        print("callllll");
        InitAds.Instance.ShowInterstitial();
    }
}
