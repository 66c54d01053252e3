// Stand-in for the Google Mobile Ads SDK (not served here): no server or real ads; it prints what a
// player would see. An ad with an empty unit ID fails to load.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Bottom }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("Mobile Ads initialized for app " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView(string adUnitId, AdSize adSize, AdPosition position)
    {
        public void LoadAd(AdRequest request) => Console.WriteLine($"Banner ad {adUnitId} ({adSize}, {position})");

        public void Destroy() => Console.WriteLine("Banner ad destroyed");
    }

    public class InterstitialAd(string adUnitId)
    {
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            if (adUnitId == "")
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "the ad unit ID is empty" });
        }

        public void Show()
        {
            if (adUnitId != "")
                Console.WriteLine("Interstitial ad " + adUnitId);
        }

        public void Destroy() => Console.WriteLine("Interstitial ad destroyed");
    }
}
