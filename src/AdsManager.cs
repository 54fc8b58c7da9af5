/*
 * A persistent singleton component that loads an AdMob bottom banner and interstitial, sets up
 * AdBuddiz, Chartboost and Unity Ads, and shows interstitials from these networks in rotation.
 * Update counts a cooldown and calls ShowInterstitial once each time MApplication.instance enters
 * pause. ShowInterstitial tries the networks in a fixed order, marks each one as tried, and stops
 * at the first that has an ad ready, so the next call picks up where the last one stopped. Close
 * and dismiss callbacks from every network quit the app when exitAds is set. Inside the editor the
 * component turns itself off.
 */
using System;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class AdsManager : MonoBehaviour
{
		public bool showAds = true;
		//the ids you have created for banners and interstitial
		public string AdbuddizID, BannerAndroidID, InterstitialAndroidID, UnityAdsId;

		[HideInInspector]
		public string BannerIosID, InterstitialIosID;

		[HideInInspector]
		public bool exitAds;//show ad when user want to exit
		[HideInInspector]
		public bool firstScreenAds;
		[HideInInspector]
		public bool showInterstitialOnTimer;

		BannerView bannerView;//admob banner
		InterstitialAd interstitial;//admob interstitial

		/// <summary>
		/// delay starts equal to maxDelay, so the first ShowInterstitial call is not blocked by the
		/// cooldown.
		/// </summary>
		float delay = 2, maxDelay = 2;//wait 2 seconds before display interstitial

		[HideInInspector]
		bool interstitialShownInPause = false; // To not flood interstitials when app is in pause

		[HideInInspector]
		public float interstitialTime;//interstitial cooldown

		float timer = 0;

		bool chartboostInterShown;
		bool admobInterShown;
		bool unityadsInterShown;
		bool adbuddizInterShown;


	public static AdsManager Instance { get; set; }

	private void Awake()
	{
		//check if instance already exists
		if (Instance == null)
		{
			//Sets this to not be destroyed when reloading scene
			DontDestroyOnLoad(gameObject);

			//if not, set instance to this
			Instance = this;

			//no ads inside the editor
			if (Application.isEditor)
			{
				showAds = false;
				enabled = false;
			}
		}
		//If instance already exists, remove this component
		else
			Destroy(this);
	}


		// Use this for initialization
		void Start ()
		{
				RequestAdMobBanner ();
				RequestAdmobInter ();

				//init AdBuddiz
				AdBuddizBinding.SetLogLevel (AdBuddizBinding.ABLogLevel.Info);
				AdBuddizBinding.SetAndroidPublisherKey (AdbuddizID);
				// OnEnable has already added this handler before Start runs, so removing it first
				// leaves exactly one subscription.
				AdBuddizManager.didHideAd -= DidHideAd;
				AdBuddizManager.didHideAd += DidHideAd;
				AdBuddizBinding.CacheAds ();
				//Init Chartboost
				Chartboost.didDismissInterstitial -= didChartboost;
				Chartboost.didCloseInterstitial -= didChartboost;
				Chartboost.didDismissInterstitial += didChartboost;
				Chartboost.didCloseInterstitial += didChartboost;

                //Init Unity Interstitials
                Advertisement.Initialize(UnityAdsId, false);
    }

		public void ShowInterstitial ()
		{
				if (!showAds)
						return;
				// delay is reset at the next step even when no network has an ad ready. For
				// example, a call at time t resets it to 0, and Update must then add about 2
				// seconds of deltaTime before another call gets past this check.
				if (delay < maxDelay)
						return;

	

				delay = 0;

				// A network is marked as tried before its readiness check. A later call skips it
				// even if it had no ad, and moves on to the next network.
				if (!chartboostInterShown) {
						chartboostInterShown = true;
						if (Chartboost.hasInterstitial (CBLocation.Default)) {
								Chartboost.showInterstitial (CBLocation.Default);
								return;
						} else {
								// With nothing cached, this asks Chartboost to load an ad for a
								// later call, and control falls through to Unity Ads.
								Chartboost.cacheInterstitial (CBLocation.Default);
						}
				}

				if (!unityadsInterShown) {
						unityadsInterShown = true;
						if (Advertisement.isReady ()) {
								Advertisement.Show ();
								return;
						}
				}

				if (!adbuddizInterShown) {
						adbuddizInterShown = true;
						if (AdBuddizBinding.IsReadyToShowAd ()) {
								AdBuddizBinding.ShowAd ();
								return;
						}
				}

				if (!admobInterShown) {
						admobInterShown = true;
						// A new AdMob interstitial is requested in both branches. If the ad was
						// not loaded, the old one is destroyed before it is replaced.
						if (interstitial.IsLoaded ()) {
								interstitial.Show ();
								RequestAdmobInter ();
						} else {
								interstitial.Destroy ();
								RequestAdmobInter ();
						}
				}
				// These flags reset only once a call reaches the AdMob step, whether or not AdMob
				// showed anything, so the next call starts again at Chartboost.
				chartboostInterShown = false;
				admobInterShown = false;
				unityadsInterShown = false;
				adbuddizInterShown = false;
		}

		void Update ()
		{
				if (!showAds)
						return;
				if (delay < maxDelay)
						delay += Time.deltaTime;
				// This fires only on the change into pause. The flag stays set until the pause
				// ends, so a long pause produces one attempt.
				if (MApplication.instance.pause && !interstitialShownInPause) {
						interstitialShownInPause = true;
						ShowInterstitial ();
				}
				if (!MApplication.instance.pause)
						interstitialShownInPause = false;
		}


		private void RequestAdMobBanner ()
		{
				bannerView = new BannerView (BannerAndroidID, AdSize.Banner, AdPosition.Bottom);
				bannerView.LoadAd (createAdRequest ());
		}

		private void RequestAdmobInter ()
		{
				interstitial = new InterstitialAd (InterstitialAndroidID);
				interstitial.AdClosed += HandleInterstitialClosed;
				interstitial.LoadAd (createAdRequest ());
		}

		private AdRequest createAdRequest ()
		{
				return new AdRequest.Builder ()
                .Build ();
		}

		void OnEnable ()
		{
				Chartboost.didDismissInterstitial += didChartboost;
				Chartboost.didCloseInterstitial += didChartboost;

				AdBuddizManager.didHideAd += DidHideAd;
		}

		void OnDisable ()
		{
				AdBuddizManager.didHideAd -= DidHideAd;
				Chartboost.didDismissInterstitial -= didChartboost;
				Chartboost.didCloseInterstitial -= didChartboost;
		}


		//if the user want to exit and the interstitial was closed exit app
		public void HandleInterstitialClosed (object sender, EventArgs args)
		{
				((InterstitialAd) sender).Destroy ();
				// The instance is destroyed through sender because the interstitial field may
				// already hold the replacement requested when this ad was shown.
				if (exitAds) {
						Application.Quit ();
				}
		}

		private void DidHideAd ()
		{
				if (exitAds) {
						Application.Quit ();
				}
		}

		/// <summary>
		/// Chartboost's dismiss and close events both arrive here, so either one quits the app when
		/// exitAds is set.
		/// </summary>
		void didChartboost (CBLocation location)
		{
				if (exitAds) {
						Application.Quit ();
				}
		}

		void BannerAdLoaded (String message)
		{
				bannerView.Destroy ();
		}

		void InterstitialAdDismissed (String message)
		{
				if (exitAds) {
						Application.Quit ();
				}
		}

		void InterstitialAdCollapsed (String message)
		{
				if (exitAds) {
						Application.Quit ();
				}
		}
}
