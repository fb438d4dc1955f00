// Stand-in for the Google Mobile Ads Unity plugin (see README.md): no ad network is reached. An
// interstitial loads when it has an ad unit id, and says on the console what happens to it.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            Console.WriteLine(loaded ? $"Interstitial loaded: {adUnitId}" : "Interstitial failed to load: no ad unit id");
        }

        public bool IsLoaded() => loaded;

        // A shown ad is used up until the next LoadAd.
        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine($"Interstitial shown: {adUnitId}");
            }
        }
    }
}
