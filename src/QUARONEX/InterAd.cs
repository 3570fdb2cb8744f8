/*
 * Runs a waterfall of interstitial ads across three GoogleMobileAds slots, three AudienceNetwork
 * slots and AppLovin, and shows whichever is ready first. LoadInterAd starts the first AdMob
 * request and a chain of five-second coroutines. Each coroutine starts the next network if the
 * previous one is still loading. Each failure callback starts the next network at once. Per-slot
 * loading and loaded flags are shared by the loaders, callbacks, timers and ShowInterAd.
 * ShowInterAd clears a slot's loaded flag, and the slot's close callback then reloads that same
 * slot.
 */
using UnityEngine;
using System.Collections;
using System;

namespace QUARONEX
{
	/// <summary>
	/// Not a MonoBehaviour, so every coroutine here runs on AdMgr.Instance, and AppLovin state
	/// lives in that object's applovininterisloading and applovininterisloaded fields.
	/// </summary>
	public class InterAd
	{
		/// <summary>
		/// Passed to Register on every AudienceNetwork ad this class creates, so it must be
		/// assigned before any FB slot loads.
		/// </summary>
		public GameObject adGO;
		#region  FB Ad 
		/// <summary>
		/// Each LoadFbXAd call replaces its slot's instance with a new one and wires fresh
		/// callbacks onto it.
		/// </summary>
		AudienceNetwork.InterstitialAd fbInter_1;
		AudienceNetwork.InterstitialAd fbInter_2;
		AudienceNetwork.InterstitialAd fbInter_3;
		#endregion
		#region  Admob Ad
		GoogleMobileAds.Api.InterstitialAd admobInter_1;
		GoogleMobileAds.Api.InterstitialAd admobInter_2;
		GoogleMobileAds.Api.InterstitialAd admobInter_3;
		#endregion

		private string DebugTag = "InterAd ";

		/// <summary>
		/// The active IDs stay empty until Init copies the Android values in, so Init must run
		/// before LoadInterAd.
		/// </summary>
		private string FB_AD_1 = string.Empty;
		private string FB_AD_2 = string.Empty;
		private string FB_AD_3 = string.Empty;
		private string FB_AD_1_ANDROID = "YOUR_FB_PLACEMENT_ID_1_ANDROID";
		private string FB_AD_2_ANDROID = "YOUR_FB_PLACEMENT_ID_2_ANDROID";
		private string FB_AD_3_ANDROID = "YOUR_FB_PLACEMENT_ID_3_ANDROID";
		private string FB_AD_1_IOS = "YOUR_FB_PLACEMENT_ID_1_IOS";
		private string FB_AD_2_IOS = "YOUR_FB_PLACEMENT_ID_2_IOS";
		private string FB_AD_3_IOS = "YOUR_FB_PLACEMENT_ID_3_IOS";

		private string Admob_AD_1 = string.Empty;
		private string Admob_AD_2 = string.Empty;
		private string Admob_AD_3 = string.Empty;
		private string Admob_AD_1_ANDROID = "YOUR_ADMOB_AD_UNIT_ID_1_ANDROID";
		private string Admob_AD_2_ANDROID = "YOUR_ADMOB_AD_UNIT_ID_2_ANDROID";
		private string Admob_AD_3_ANDROID = "YOUR_ADMOB_AD_UNIT_ID_3_ANDROID";
		private string Admob_AD_1_IOS = "YOUR_ADMOB_AD_UNIT_ID_1_IOS";
		private string Admob_AD_2_IOS = "YOUR_ADMOB_AD_UNIT_ID_2_IOS";
		private string Admob_AD_3_IOS = "YOUR_ADMOB_AD_UNIT_ID_3_IOS";

		/// <summary>
		/// A loading flag stays true from request until its load or fail callback. The loader uses
		/// it to refuse a duplicate request, and the timers use it to decide whether to fall back.
		/// </summary>
		private bool isAdmobOneLoading;
		private bool isAdmobTwoLoading;
		private bool isAdmobThreeLoading;
		private bool isFbOneLoading;
		private bool isFbTwoLoading;
		private bool isFbThreeLoading;

		/// <summary>
		/// Set only by the load callbacks and cleared just before the ad is shown, so a true value
		/// means the ad is ready and not yet used.
		/// </summary>
		private bool isAdmobOneLoaded;
		private bool isAdmobTwoLoaded;
		private bool isAdmobThreeLoaded;
		private bool isFbOneLoaded;
		private bool isFbTwoLoaded;
		private bool isFbThreeLoaded;

		private bool IsNoAd = false;
		/// <summary>
		/// Always selects the Android IDs; nothing here reads the iOS fields.
		/// </summary>
		public void Init()
		{
			FB_AD_1 = FB_AD_1_ANDROID;
			FB_AD_2 = FB_AD_2_ANDROID;
			FB_AD_3 = FB_AD_3_ANDROID;
			Admob_AD_1 = Admob_AD_1_ANDROID;
			Admob_AD_2 = Admob_AD_2_ANDROID;
			Admob_AD_3 = Admob_AD_3_ANDROID;
			Debug.Log(DebugTag + "init");
		}


		public void LoadInterAd()
		{
			// PlayerPrefs returns 0 for a missing key, so ads are only suppressed once NoAds is 5
			// or RmInterAds is 2.
			if (PlayerPrefs.GetInt("NoAds") == 5 || PlayerPrefs.GetInt("RmInterAds") == 2)
			{
				Debug.Log(DebugTag + "load no ad");
				return;
			}
			// If any network already holds a ready ad, no new waterfall starts, which prevents a
			// second timer chain running beside the first.
			if (isAdmobOneLoaded || isAdmobTwoLoaded || isAdmobThreeLoaded || isFbOneLoaded || isFbTwoLoaded || isFbThreeLoaded
				|| AdMgr.Instance.applovininterisloaded)
			{
				Debug.Log(DebugTag + "anyone success then return");
				return;
			}
			LoadAdmobOneAd();
			// The timer starts even if LoadAdmobOneAd returned early because slot one was already
			// loading.
			AdMgr.Instance.StartCoroutine(AdmobOneTimeOut());
		}

		/// <summary>
		/// The timers hand off in this order: AdMob one, FB one at 5 s, AdMob two at 10 s, FB two
		/// at 15 s, AppLovin at 20 s, FB three at 25 s, AdMob three at 30 s. Each step fires only
		/// if the previous request is still pending.
		/// </summary>
		IEnumerator AdmobOneTimeOut()
		{
			yield return new WaitForSeconds(5f);
			// When slot one has already loaded or failed, the timer skips FB one, because the fail
			// callback has already started it. The chain continues either way.
			if (isAdmobOneLoading)
			{
				Debug.Log(DebugTag + "isadmoboneLoading then load Fbone");
				LoadFbOneAd();
			}
			AdMgr.Instance.StartCoroutine(FbOneTimeOut());
		}

		IEnumerator FbOneTimeOut()
		{
			yield return new WaitForSeconds(5f);
			if (isFbOneLoading)
			{
				Debug.Log(DebugTag + "isFbOneLoading then load admobtwo");
				LoadAdmobTwoAd();
			}
			AdMgr.Instance.StartCoroutine(AdmobTwoTimeOut());
		}
		IEnumerator AdmobTwoTimeOut()
		{
			yield return new WaitForSeconds(5f);
			if (isAdmobTwoLoading)
			{
				Debug.Log(DebugTag + "isadmobtwoLoading then load FBtwo");
				LoadFbTwoAd();
			}
			AdMgr.Instance.StartCoroutine(FbTwoTimeOut());
		}

		IEnumerator FbTwoTimeOut()
		{
			yield return new WaitForSeconds(5f);
			if (isFbTwoLoading)
			{
				Debug.Log(DebugTag + "isFbTWOLoading then load applovin");
				loadapplovinads();
			}
			AdMgr.Instance.StartCoroutine(ApplovinTimeOut());
		}

		IEnumerator ApplovinTimeOut()
		{
			yield return new WaitForSeconds(5f);
			// This check reads AdMgr's shared flag, because AppLovin loading is tracked outside
			// this class.
			if (AdMgr.Instance.applovininterisloading)
			{
				LoadFbThreeAd();
				Debug.Log(DebugTag + "isaapplovinLoading then load fbthree");
			}
			AdMgr.Instance.StartCoroutine(FbThreeTimeOut());
		}

		/// <summary>
		/// This is the last link in the chain, so it starts no further coroutine.
		/// </summary>
		IEnumerator FbThreeTimeOut()
		{
			yield return new WaitForSeconds(5f);
			if (isFbThreeLoading)
			{
				Debug.Log(DebugTag + "isFbthreeLoading then load admobthree");
				LoadAdmobThreeAd();
			}
		}


		/// <summary>
		/// This method only sets the loading flag true. This class never sets applovininterisloaded
		/// to true, so that flag and the clearing of the loading flag are set outside it.
		/// </summary>
		void loadapplovinads()
		{
			if (AdMgr.Instance.applovininterisloading || AdMgr.Instance.applovininterisloaded)
			{
				return;
			}
			AdMgr.Instance.applovininterisloading = true;
			AppLovin.PreloadInterstitial(null);
		}

		/// <summary>
		/// A value of 2 is sticky; any other value becomes 1 after an interstitial is shown.
		/// </summary>
		public void CanShowMainRmAds()
		{
			if (PlayerPrefs.GetInt("ShowRmAds") == 2)
			{
				return;
			}
			PlayerPrefs.SetInt("ShowRmAds", 1);
		}

		/// <summary>
		/// Shows at most one ad per call, in the same priority as the load waterfall. It reports
		/// true to GA_Ctrl when an ad is shown and false when none is ready.
		/// </summary>
		public void ShowInterAd()
		{
			if (PlayerPrefs.GetInt("NoAds") == 5 || PlayerPrefs.GetInt("RmInterAds") == 2)
			{
				Debug.Log(DebugTag + "show no ad");
				return;
			}
			if (isAdmobOneLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " admob one show");
				admobInter_1.Show();
				isAdmobOneLoaded = false;
			}
			else if (isFbOneLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " fb one show");
				fbInter_1.Show();
				isFbOneLoaded = false;
			}
			else if (isAdmobTwoLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " admob two show");
				admobInter_2.Show();
				isAdmobTwoLoaded = false;
			}
			else if (isFbTwoLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " fb two show");
				fbInter_2.Show();
				isFbTwoLoaded = false;
			}
			else if (AdMgr.Instance.applovininterisloaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				// The AppLovin flag is cleared before the call to show, whereas the other slots
				// clear their flag after it.
				AdMgr.Instance.applovininterisloaded = false;
				AppLovin.ShowInterstitial();
				Debug.Log(DebugTag + " AppLovin show");
			}
			else if (isFbThreeLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " fb three show");
				fbInter_3.Show();
				isFbThreeLoaded = false;
			}
			else if (isAdmobThreeLoaded)
			{
				CanShowMainRmAds();
				GA_Ctrl.interAdsShow(true);
				Debug.Log(DebugTag + " admob three show");
				admobInter_3.Show();
				isAdmobThreeLoaded = false;
			}
			else
			{
				// When nothing is ready, this branch only reports false; it does not start a new
				// load.
				GA_Ctrl.interAdsShow(false);
			}

		}
		/// <summary>
		/// Builds a bare request with no extra parameters, shared by all three AdMob slots.
		/// </summary>
		GoogleMobileAds.Api.AdRequest getAdmobRequest()
		{
			GoogleMobileAds.Api.AdRequest.Builder AdRequestBuilder = new GoogleMobileAds.Api.AdRequest.Builder();
			return AdRequestBuilder.Build();
		}

		/// <summary>
		/// Every fresh request creates a new ad object and attaches handlers to it. The two guards
		/// keep a pending or unshown slot from being replaced.
		/// </summary>
		void LoadAdmobOneAd()
		{
			if (isAdmobOneLoading)
			{
				Debug.Log(DebugTag + " admob one is loading"); return;
			}
			if (isAdmobOneLoaded)
			{
				Debug.Log(DebugTag + " admob one loaded not show"); return;
			}
			isAdmobOneLoading = true;
			Debug.Log(DebugTag + "InitAdmobOne");

			admobInter_1 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_1);

			admobInter_1.OnAdLoaded += InterstitialOnOnAdLoadedOne;
			admobInter_1.OnAdClosed += InterstitialOnOnAdCloseOne;
			admobInter_1.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadOne;

			Debug.Log(DebugTag + "admob one Load");
			admobInter_1.LoadAd(getAdmobRequest());
		}
		void LoadAdmobTwoAd()
		{
			if (isAdmobTwoLoading)
			{
				Debug.Log(DebugTag + " admob two is loading"); return;
			}
			if (isAdmobTwoLoaded)
			{
				Debug.Log(DebugTag + " admob two loaded not show"); return;
			}
			isAdmobTwoLoading = true;
			Debug.Log(DebugTag + "InitAdmobTwo");

			admobInter_2 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_2);

			admobInter_2.OnAdLoaded += InterstitialOnOnAdLoadedTwo;
			admobInter_2.OnAdClosed += InterstitialOnOnAdCloseTwo;
			admobInter_2.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadTwo;

			Debug.Log(DebugTag + "admob two Load");
			admobInter_2.LoadAd(getAdmobRequest());
		}


		void LoadAdmobThreeAd()
		{
			if (isAdmobThreeLoading)
			{
				Debug.Log(DebugTag + " admob three is loading"); return;
			}
			if (isAdmobThreeLoaded)
			{
				Debug.Log(DebugTag + " admob three loaded not show"); return;
			}
			isAdmobThreeLoading = true;
			Debug.Log(DebugTag + "InitAdmobThree");

			admobInter_3 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_3);

			admobInter_3.OnAdLoaded += InterstitialOnOnAdLoadedThree;
			admobInter_3.OnAdClosed += InterstitialOnOnAdCloseThree;
			admobInter_3.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadThree;

			Debug.Log(DebugTag + "admob three Load");
			admobInter_3.LoadAd(getAdmobRequest());
		}

		/// <summary>
		/// A failure moves to FB one at once instead of waiting for the timer. If the timer also
		/// fires, LoadFbOneAd's loading guard turns the second call into a no-op.
		/// </summary>
		void InterstitialOnOnAdFailedToLoadOne(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs adFailedToLoadEventArgs)
		{
			isAdmobOneLoaded = false;
			isAdmobOneLoading = false;
			Debug.Log(DebugTag + "admob one fail:" + adFailedToLoadEventArgs.Message);
			LoadFbOneAd();
			Debug.Log(DebugTag + "admob one ad failed then load Fbone");
		}
		void InterstitialOnOnAdLoadedOne(object sender, EventArgs eventArgs)
		{
			isAdmobOneLoaded = true;
			isAdmobOneLoading = false;
			Debug.Log(DebugTag + "admob one success");
		}
		/// <summary>
		/// Reloading on close keeps slot one refilled after each show, independent of LoadInterAd.
		/// </summary>
		void InterstitialOnOnAdCloseOne(object sender, EventArgs eventArgs)
		{
			isAdmobOneLoaded = false;
			isAdmobOneLoading = false;
			Debug.Log(DebugTag + "admob one closed");
			LoadAdmobOneAd();
		}

		void InterstitialOnOnAdFailedToLoadTwo(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs adFailedToLoadEventArgs)
		{
			isAdmobTwoLoaded = false;
			isAdmobTwoLoading = false;
			Debug.Log(DebugTag + "admob two fail:" + adFailedToLoadEventArgs.Message);
			LoadFbTwoAd();
			Debug.Log(DebugTag + "admob two ad failed then load Fbtwo");
		}
		void InterstitialOnOnAdLoadedTwo(object sender, EventArgs eventArgs)
		{
			isAdmobTwoLoaded = true;
			isAdmobTwoLoading = false;

			Debug.Log(DebugTag + "admob two success");
		}
		void InterstitialOnOnAdCloseTwo(object sender, EventArgs eventArgs)
		{
			isAdmobTwoLoaded = false;
			isAdmobTwoLoading = false;
			Debug.Log(DebugTag + "admob two closed");
			LoadAdmobTwoAd();
		}

		/// <summary>
		/// AdMob three is the end of the waterfall, so its failure starts nothing else.
		/// </summary>
		void InterstitialOnOnAdFailedToLoadThree(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs adFailedToLoadEventArgs)
		{
			isAdmobThreeLoaded = false;
			isAdmobThreeLoading = false;
			Debug.Log(DebugTag + "admob three fail:" + adFailedToLoadEventArgs.Message);
		}
		void InterstitialOnOnAdLoadedThree(object sender, EventArgs eventArgs)
		{
			isAdmobThreeLoaded = true;
			isAdmobThreeLoading = false;

			Debug.Log(DebugTag + "admob three success");
		}
		void InterstitialOnOnAdCloseThree(object sender, EventArgs eventArgs)
		{
			isAdmobThreeLoaded = false;
			isAdmobThreeLoading = false;
			Debug.Log(DebugTag + "admob three closed");
			LoadAdmobThreeAd();
		}
		void LoadFbOneAd()
		{
			if (isFbOneLoading)
			{
				Debug.Log(DebugTag + " fb one is loading"); return;
			}
			if (isFbOneLoaded)
			{
				Debug.Log(DebugTag + " fb one loaded not show"); return;
			}
			isFbOneLoading = true;

			fbInter_1 = new AudienceNetwork.InterstitialAd(FB_AD_1);
			// Registers the ad with adGO before its callbacks are set and the load begins.
			fbInter_1.Register(adGO);

			// Set delegates to get notified on results.
			fbInter_1.InterstitialAdDidLoad = (() =>
			{
				Debug.Log(DebugTag + "FB one ad loaded.");
				isFbOneLoaded = true;
				isFbOneLoading = false;
			});
			fbInter_1.InterstitialAdDidFailWithError = ((string error) =>
			{
				Debug.Log(DebugTag + "FB onw ad failed to load with error: " + error);
				isFbOneLoaded = false;
				isFbOneLoading = false;
				// On a no-fill error, the slot is marked as loading again for 600 seconds. For
				// example, after a no-fill, a LoadFbOneAd call 5 minutes later returns early, and
				// only after 10 minutes can slot one request again.
				if (error.ToLower().Contains("no fill"))
				{
					Debug.Log(DebugTag + "FB one ad failed with no fill");
					isFbOneLoading = true;
					AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbOneLoading = false));

				}
				//load admobTwo
				LoadAdmobTwoAd();
				Debug.Log(DebugTag + "FB onw ad failed then load admobtwo");
			});
			// ShowInterAd has already cleared isFbOneLoaded, so the reload here passes the loaded
			// guard.
			fbInter_1.InterstitialAdDidClose = (() =>
			{
				Debug.Log(DebugTag + "FB one ad closed.");
				LoadFbOneAd();
			});

			// Initiate the request to load the ad.
			Debug.Log(DebugTag + "FB one Load");
			fbInter_1.LoadAd();
		}

		/// <summary>
		/// Runs on AdMgr.Instance and invokes the callback exactly once after 600 seconds of scaled
		/// game time.
		/// </summary>
		IEnumerator FbDelay600SRequest(Action resetLoading)
		{
			yield return new WaitForSeconds(600f);
			resetLoading();
		}
		void LoadFbTwoAd()
		{
			if (isFbTwoLoading)
			{
				Debug.Log(DebugTag + " fb two is loading"); return;
			}
			if (isFbTwoLoaded)
			{
				Debug.Log(DebugTag + " fb two loaded not show"); return;
			}
			isFbTwoLoading = true;
			fbInter_2 = new AudienceNetwork.InterstitialAd(FB_AD_2);
			fbInter_2.Register(adGO);

			// Set delegates to get notified on results.
			fbInter_2.InterstitialAdDidLoad = (() =>
			{
				Debug.Log(DebugTag + "FB two ad loaded.");
				isFbTwoLoaded = true;
				isFbTwoLoading = false;
			});
			fbInter_2.InterstitialAdDidFailWithError = ((string error) =>
			{
				Debug.Log(DebugTag + "FB two ad failed to load with error: " + error);
				isFbTwoLoaded = false;
				isFbTwoLoading = false;
				if (error.ToLower().Contains("no fill"))
				{
					Debug.Log(DebugTag + "FB two ad failed with no fill");
					isFbTwoLoading = true;
					AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbTwoLoading = false));

				}
				// FB two's failure hands off to AppLovin; loadapplovinads ignores the call if
				// AppLovin is already pending or ready.
				loadapplovinads(); // load applovinads
				Debug.Log(DebugTag + "FB two ad failed then load applovin");
			});
			fbInter_2.InterstitialAdDidClose = (() =>
			{
				Debug.Log(DebugTag + "FB two ad closed.");
				LoadFbTwoAd();
			});

			// Initiate the request to load the ad.
			Debug.Log(DebugTag + "FB two Load");
			fbInter_2.LoadAd();
		}


		/// <summary>
		/// Reached from ApplovinTimeOut when AppLovin is still loading after five seconds. It uses
		/// the same no-fill hold as the other FB slots.
		/// </summary>
		public void LoadFbThreeAd()
		{
			if (isFbThreeLoading)
			{
				Debug.Log(DebugTag + " fb three is loading"); return;
			}
			if (isFbThreeLoaded)
			{
				Debug.Log(DebugTag + " fb three loaded not show"); return;
			}
			isFbThreeLoading = true;
			fbInter_3 = new AudienceNetwork.InterstitialAd(FB_AD_3);
			fbInter_3.Register(adGO);

			// Set delegates to get notified on results.
			fbInter_3.InterstitialAdDidLoad = (() =>
			{
				Debug.Log(DebugTag + "FB three ad loaded.");

				isFbThreeLoaded = true;
				isFbThreeLoading = false;
			});
			fbInter_3.InterstitialAdDidFailWithError = ((string error) =>
			{
				Debug.Log(DebugTag + "FB three ad failed to load with error: " + error);
				isFbThreeLoaded = false;
				isFbThreeLoading = false;
				if (error.ToLower().Contains("no fill"))
				{
					Debug.Log(DebugTag + "FB three ad failed with no fill");
					isFbThreeLoading = true;
					AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbThreeLoading = false));

				}
				// FB three's failure falls back to AdMob three, the last network in the waterfall.
				LoadAdmobThreeAd();
				Debug.Log(DebugTag + "FB three ad failed then load admobthree");
			});
			fbInter_3.InterstitialAdDidClose = (() =>
			{
				Debug.Log(DebugTag + "FB three ad closed.");
				// Reloads FB three after it closes; its loaded flag was already cleared by
				// ShowInterAd.
				LoadFbThreeAd();
			});

			// Initiate the request to load the ad.
			Debug.Log(DebugTag + "FB three Load");
			fbInter_3.LoadAd();
		}

	}
}
