/*
 * Shows a smart-size banner ad at the bottom of the screen: Awake initializes the Mobile Ads SDK
 * with the app ID, Start creates and loads the banner, and OnDestroy releases it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManagerTest : MonoBehaviour
{
    private BannerView bannerView;
    private bool hasShownAdOneTime = false;

    // edit ID's in the field

    [SerializeField] private string appID = "YOUR_ADMOB_APP_ID";
    [SerializeField] private string bannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
    [SerializeField] private string regularAD = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    private string xiomi = "YOUR_TEST_DEVICE_ID";
    // Start is called before the first frame update
    void Start()
    {
        RequestBanner();
    }

    private void Awake()
    {
        MobileAds.Initialize(appID);
    }

    void OnDestroy()
    {
        // The null check covers a component destroyed before Start created the banner.
        bannerView?.Destroy();
    }

    void RequestBanner()
    {
        this.bannerView = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest adRequest = new AdRequest.Builder().Build();
        bannerView.LoadAd(adRequest);
    }
}
