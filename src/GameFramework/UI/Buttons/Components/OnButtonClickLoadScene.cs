/*
 * Shows an AdMob interstitial and then loads a scene when the attached button is clicked. Awake
 * initializes the Mobile Ads SDK and starts loading one interstitial, OnClick shows that ad and
 * asks GameManager for the scene change, and OnDestroy releases the ad object.
 */
namespace GameFramework.UI.Buttons.Components
{
    using UnityEngine;
    using UnityEngine.UI;
    using GameFramework.GameStructure;
    using GoogleMobileAds.Api;
    /// <summary>
    /// Component to load a scene when a button is clicked.
    /// </summary>
    [RequireComponent(typeof(Button))]
	[AddComponentMenu("Game Framework/UI/Buttons/OnButtonClickLoadScene")]
    [HelpURL("http://www.flipwebapps.com/unity-assets/game-framework/ui/")]
    public class OnButtonClickLoadScene : GameFramework.UI.Buttons.Components.AbstractClasses.OnButtonClick {

        /// <summary>The name of the scene to load when the button is clicked.</summary>
        [Tooltip("The name of the scene to load when the button is clicked.")]
        public string SceneName;
        private InterstitialAd interstitial;
        [SerializeField]
        private string appID = "YOUR_ADMOB_APP_ID";
        [SerializeField]
        private string regularAD = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        private string xiomi = "YOUR_APP_KEY";

        private void Awake()
        {
            // The SDK is initialized before the first ad request is made.
            MobileAds.Initialize(appID);
            // This is the only request, so one ad is loaded for each component lifetime.
            RequestRegularAD();
        }
        void OnDestroy()
        {
            interstitial.Destroy();
        }
        /// <summary>
        /// Click the button and we load the scene.
        /// </summary>
        public override void OnClick()
        {
        	interstitial.Show();
			// The scene load is requested straight after Show, without waiting for the ad to
			// close.
			GameManager.LoadSceneWithTransitions(SceneName);
        }
        private void RequestRegularAD()
        {
            interstitial = new InterstitialAd(regularAD);
            AdRequest request = new AdRequest.Builder().Build();
            // The handler is subscribed before LoadAd so a load failure reaches it.
            interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            interstitial.LoadAd(request);
        }
        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // Writes the failure reason to the Unity console.
            MonoBehaviour.print("Interstitial failed to load: " + args.Message);
        }
    }

}
