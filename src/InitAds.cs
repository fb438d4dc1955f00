/*
 * Keeps one shared instance that initializes the Mobile Ads SDK on Start and preloads a single
 * interstitial, which other scripts show through Instance.ShowInterstitial.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class InitAds : MonoBehaviour {

    public static InitAds Instance;
    public string _AndriodID;
    InterstitialAd interstitial;
    private void Awake()
    {
        // The first instance to wake claims Instance; any later copy leaves it unchanged.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Start()
    {
        string appId = _AndriodID;
        MobileAds.Initialize(appId);
        RequestInterstitial();
    }
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(_AndriodID);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
