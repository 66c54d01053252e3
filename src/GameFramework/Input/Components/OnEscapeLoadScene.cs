/*
 * When Escape is pressed, shows an interstitial ad and then asks GameManager to load a configured
 * scene. Awake starts the ads SDK and requests one interstitial, which Update shows and OnDestroy
 * releases.
 */
using GameFramework.GameStructure;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GameFramework.Input.Components
{
	[AddComponentMenu("Game Framework/Input/OnEscapeLoadScene")]
	[HelpURL("http://www.flipwebapps.com/game-framework/input/")]
	public class OnEscapeLoadScene : MonoBehaviour
	{
		/// <summary>
		/// Passed unchanged to GameManager.LoadSceneWithTransitions on every Escape press.
		/// </summary>
		[Tooltip("Name of the Scene to load")]
		public string SceneName;

        ////////// [google AD -- Interstitial]
        private InterstitialAd interstitial;

        [SerializeField]
        private string appID = "YOUR_ADMOB_APP_ID";
        [SerializeField]
        private string regularAD = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        private string xiomi = "YOUR_TEST_DEVICE_ID";
        ////////// [/google AD]


        private void Awake()
        {
            // Initialization runs before the first ad request below, so keep it ahead of
            // RequestRegularAD.
            MobileAds.Initialize(appID); // https://developers.google.com/admob/unity/start

            RequestRegularAD();
        }

        void OnDestroy()
        {
            // Frees the interstitial that Awake creates, so it depends on Awake having run first.
            interstitial.Destroy();
        }

        // Update is called once per frame
        void Update()
		{
			// GetKeyDown is true only in the frame the key goes down, so holding Escape runs this
			// once.
			if (!UnityEngine.Input.GetKeyDown(KeyCode.Escape))
                return;

            interstitial.Show();

            GameManager.LoadSceneWithTransitions(SceneName);
		}

        ////////// [Admob]
        void RequestRegularAD()
        {
            // Built from the regularAD unit id; this happens once, from Awake.
            interstitial = new InterstitialAd(regularAD);
            
            AdRequest request = new AdRequest.Builder()
                .Build();

            // Attached before LoadAd so that a failure during this load is reported.
            interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            interstitial.LoadAd(request);
        }

        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // Only failures are logged; a successful load raises nothing here.
            print("Interstitial failed to load: " + args.Message);
        }
    }
    ////////// [/google AD]

}
