/*
 * Manages rewarded video ads from several networks (Facebook Audience Network, AdMob, AppLovin,
 * Unity Ads and Vungle) behind one load, show and check interface. Init must run first: it sets
 * the ad identifiers, starts Unity Ads and Vungle, and subscribes the AdMob and Vungle handlers.
 * LoadRewardVideoAd then asks each network to load. Each network's own guard flags stop a
 * duplicate request. SDK callbacks flip those flags and raise OnRewardAdStatusChange, and
 * ShowRewardVideoAd plays the first ready network in a fixed order. Each network reports a
 * finished view through its own OnRewardedAd event, so callers subscribe to the ones they care
 * about.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using AudienceNetwork;

namespace QUARONEX
{
    public class RewardVideoAd
    {
        /// <summary>
        /// Each Facebook rewarded ad object is registered with this GameObject when it is created
        /// in LoadFBOneAd and LoadFBTwoAd, so it must be assigned before LoadRewardVideoAd runs.
        /// </summary>
        public GameObject adGO;

        // 广告是否在加载
        private bool isFbOneLoading = false;
        /// <summary>
        /// Each network keeps a loading and loaded pair: loading blocks a second request while one
        /// is pending, and loaded blocks a new request until a close, failure or finish callback
        /// clears it.
        /// </summary>
        private bool isFbTwoLoading = false;
        private bool isAdmobOneLoading = false;

        // 广告是否加载成功
        private bool isFbOneLoaded = false;
        private bool isFbTwoLoaded = false;
        private bool isAdmobOneLoaded = false;

        // 广告是否播放成功
        public bool isAdmobOnePlaySuccess = false;

        // 是否购买后，删除所有的广告
        private bool IsNoAd = false;

        // Unity加载完成激励广告
        private bool unityadisloaded = false;

        //vungle的广告加载状况
        private bool isVungleLoading = false;
        private bool isVungleLoaded = false;
        /// <summary>
        /// Stays false until Vungle's initialize event fires, and until then LoadVungleRewardAd
        /// refuses to request an ad.
        /// </summary>
        private bool isVungleCanLoad = false;
        private string DebugTag = "RewardVideoAd ";


        private AudienceNetwork.RewardedVideoAd FB_RewardVideoAd_1;
        private AudienceNetwork.RewardedVideoAd FB_RewardVideoAd_2;
        private GoogleMobileAds.Api.RewardBasedVideoAd Admob_RewardVideoAd_1;

        /// <summary>
        /// Only FB_AD_2 and Admob_AD_1 are filled by Init (with the Android constants); the loaders
        /// pass these fields, not the platform constants, to the SDKs.
        /// </summary>
        private string FB_AD_1 = string.Empty;
        private string FB_AD_2 = string.Empty;
        private string FB_AD_1_ANDROID = "YOUR_FB_REWARDED_PLACEMENT_ID_1_ANDROID";
        private string FB_AD_2_ANDROID = "YOUR_FB_REWARDED_PLACEMENT_ID_2_ANDROID";
        private string FB_AD_2_IOS = "YOUR_FB_REWARDED_PLACEMENT_ID_2_IOS";
        private string Admob_AD_1 = string.Empty;
        private string Admob_AD_1_ANDROID = "YOUR_ADMOB_REWARDED_UNIT_ID_ANDROID";
        private string Admob_AD_1_IOS = "YOUR_ADMOB_REWARDED_UNIT_ID_IOS";
        private string Unityiosid = string.Empty;
        private string Unityadandroidid = "YOUR_UNITY_ADS_GAME_ID_ANDROID";



        /// <summary>
        /// Reward events by source: OnRewardedAd for either Facebook ad completing, OnRewardedAd2
        /// for an AdMob close after a reward, OnRewardedAd3 for AppLovin, OnRewardedAd4 for a
        /// finished Unity ad and OnRewardedAd5 for a completed Vungle view.
        /// </summary>
        public event Action OnRewardedAd;
        public event Action OnRewardedAd2;
        public event Action OnRewardedAd3;
        public event Action OnRewardedAd4;
        public event Action OnRewardedAd5;
        //广告状态变化回调
        public event Action OnRewardAdStatusChange;
        /// <summary>
        /// Raised only from the AdMob close handler, when the ad closed without a reward callback
        /// first.
        /// </summary>
        public event Action onRewardPlayFailed;


        /// <summary>
        /// Subscribes the AdMob handlers and the Vungle event lambdas. Calling it again would add
        /// every handler a second time, so one reward would raise its event twice.
        /// </summary>
        public void Init()
        {
            Debug.Log(DebugTag + "unityadsinit");
            FB_AD_2 = FB_AD_2_ANDROID;
            Admob_AD_1 = Admob_AD_1_ANDROID;
            //unity初始化
            Advertisement.Initialize(Unityadandroidid);
            Debug.Log(DebugTag + "init");

            InitAdmobOne();

            Vungle.init(VungleAdsID, new string[] { VunglePlacementID });
            Debug.Log(DebugTag + "vungle init");
            initializeEventHandlers();
        }

        public void LoadVungleRewardAd()
        {
            // One guard covers three cases: a request already pending, an ad already waiting to be
            // shown, or the SDK not yet initialized. The log text is the same for all three.
            if (isVungleLoading || isVungleLoaded || !isVungleCanLoad)
            {
                Debug.Log(DebugTag + "Vungle is loading");
                return;
            }

            Debug.Log(DebugTag + "Vungle is begin loading");
            Vungle.loadAd(VunglePlacementID);
            // The flag is cleared by adPlayableEvent when the ad becomes playable, or by the
            // finished event.
            isVungleLoading = true;
        }

        public void ShowVungleRewardAd()
        {
            Debug.Log(DebugTag + "Vungle is play");

            // If Vungle reports no playable ad, this method does nothing and raises no event. The
            // caller gets neither a reward nor a failure callback.
            if (Vungle.isAdvertAvailable(VunglePlacementID))
            {
                Debug.Log(DebugTag + "Vungle is playing");
                Vungle.playAd(VunglePlacementID);
            }
        }

        string VungleAdsID = "YOUR_VUNGLE_APP_ID";
        string VunglePlacementID = "YOUR_VUNGLE_PLACEMENT_ID";
        /// <summary>
        /// Hooks the Vungle SDK events that drive the Vungle flags; without these handlers
        /// isVungleCanLoad never becomes true and Vungle is never loaded.
        /// </summary>
        void initializeEventHandlers()
        {
            Vungle.onAdStartedEvent += (placementID) =>
            {
                // Called before playing an ad 
                Debug.Log("Ad " + placementID + " is starting!  Pause your game  animation or sound here." );
            };

            //isCompletedView 是否已观看完
            Vungle.onAdFinishedEvent += (placementID, args) =>
            {
                Debug.Log("Ad finished - placementID " + placementID
                   + ", was call to action clicked:" + args.WasCallToActionClicked
                   + ", is completed view:" + args.IsCompletedView);
                // Called after playing an ad

                isVungleLoaded = false;
                // Both flags are cleared whether or not the view was completed, so the next
                // LoadRewardVideoAd requests a fresh Vungle ad. Listeners see the status change
                // before the reward event.
                isVungleLoading = false;
                OnRewardAdStatusChange?.Invoke();


                // A skipped or partial view gives no reward and raises no failure event.
                if (args.IsCompletedView)
                {
                    Debug.Log(DebugTag + "Vungle is 完成观看，奖励逻辑");
                    OnRewardedAd5?.Invoke();
                }
            };

            Vungle.adPlayableEvent += (placementID, adPlayable) =>
            {
                Debug.Log("Ad's playable state has been changed! placementID "
                  + placementID + ". Now: " + adPlayable);
                // Only a change to playable is handled. A change to not playable leaves
                // isVungleLoaded as it was.
                if (adPlayable)
                {
                    Debug.Log(DebugTag + "VungleAds Loaded");
                    isVungleLoaded = true;
                    isVungleLoading = false;
                    OnRewardAdStatusChange?.Invoke();
                }
            };

            Vungle.onLogEvent += (log) =>
            {
                Debug.Log("Log: " + log);
            };

            Vungle.onInitializeEvent += () =>
            {
                // This is the only place that opens the load gate checked in LoadVungleRewardAd.
                isVungleCanLoad = true;
                Debug.Log(DebugTag + "VungleAds can Load" + isVungleCanLoad);
                Debug.Log("Vungle SDK initialized");
            };
        }


        public void loadUnityAd()
        {
            // No request is sent here: Unity Ads loads on its own after Initialize. This only
            // polls readiness of the "rewardedVideo" placement and latches the flag, so the flag
            // turns true only after a load call made once the placement is ready.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Debug.Log(DebugTag + " unityadisloaded");
                unityadisloaded = true;
            }
        }

        public void showUnityads()
        {
            // If the flag was never latched, nothing is shown and no callback follows.
            if (unityadisloaded)
            {
                Debug.Log(DebugTag + " unityadisloaded");

                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResult;

                Advertisement.Show("rewardedVideo", options);
            }
        }

        // 激励视频广告回调
        public void HandleShowResult(ShowResult result)
        {
            // Every outcome clears unityadisloaded, so loadUnityAd must poll again before the next
            // show. Only Finished grants the reward.
            switch (result)
            {
                case ShowResult.Finished://The ad was successfully shown.(成功观看广告)
                    Debug.Log(DebugTag + "The ad was successfully shown.");

                    OnRewardedAd4?.Invoke();

                    unityadisloaded = false;
                    break;

                case ShowResult.Skipped://The ad was skipped before reaching the end.（广告被跳过）
                    Debug.Log(DebugTag + "The ad was skipped before reaching the end.");
                    unityadisloaded = false;
                    break;

                case ShowResult.Failed://The ad failed to be shown.（观看广告过程中失败）
                    Debug.Log(DebugTag + "The ad failed to be shown.");
                    unityadisloaded = false;
                    break;
            }
        }

        #region APPLovin广告回调
        /// <summary>
        /// 奖励视频广告被关闭的回调    播放成功
        /// </summary>
        public void OnRewardAdPlaySuccess()
        {
            // Raises the AppLovin reward event. Nothing in this class calls this method, so the
            // AppLovin side must call it when the ad is closed after a successful play.
            if (OnRewardedAd3 != null)
            {
                OnRewardedAd3();
            }
        }

        #endregion
        /// <summary>
        /// 奖励广告加载
        /// </summary>
        public void LoadRewardVideoAd()
        {
            Debug.Log(DebugTag + "rewardVideo load");
            // When IsNoAd is true, no network is asked to load, and ShowRewardVideoAd returns
            // early in the same way.
            if (IsNoAd)
            {
                return;
            }

            // The order of these calls does not matter: each loader checks its own flags and
            // returns early if busy or already loaded.
            LoadFBOneAd();

            LoadFBTwoAd();

            LoadAdmobOneAd();

            LoadAppLovinAd();

            loadUnityAd();

            LoadVungleRewardAd();
        }
        /// <summary>
        /// 展示奖励广告
        /// </summary>
        public void ShowRewardVideoAd()
        {
            if (IsNoAd)
            {
                Debug.Log(DebugTag + "show no ad");
                return;
            }
            // Fixed priority: Facebook ad two, then AppLovin, AdMob, Vungle, and Unity as the last
            // resort. For example, with AdMob and Vungle both loaded, only AdMob plays and Vungle
            // stays loaded for the next call. Facebook ad one is never shown from here.
            if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + " fb two show");
                FB_RewardVideoAd_2.Show();
            }
            else if (AdMgr.Instance.applovinrwisloaded)
            {
                // The shared flag is cleared before showing, so a second call during playback
                // falls through to the next network.
                AdMgr.Instance.applovinrwisloaded = false;
                AppLovin.ShowRewardedInterstitial();
                Debug.Log(DebugTag + " AppLovin reward show");
            }
            else if (isAdmobOneLoaded)
            {
                Debug.Log(DebugTag + " admob one show");
                Admob_RewardVideoAd_1.Show();
            }
            else if (isVungleLoaded)
            {
                Debug.Log(DebugTag + " Vungle show");
                ShowVungleRewardAd();
            }
            else
            {
                // Reached when no other network is ready. If Unity has no latched ad either, the
                // call ends silently.
                showUnityads();
            }
        }
        /// <summary>
        /// 当任意激励视频加载完成后isRewardVideoAdLoaded == true
        /// </summary>
        public bool IsRewardVideoAdLoaded()
        {
            // True if any network has an ad, Facebook ad one included, even though
            // ShowRewardVideoAd never plays that one.
            return (isFbOneLoaded || isFbTwoLoaded || isAdmobOneLoaded || AdMgr.Instance.applovinrwisloaded||unityadisloaded || isVungleLoaded);
        }


        #region Admob
        /// <summary>
        /// 初始化admob激励广告1
        /// </summary>
        private void InitAdmobOne()
        {
            // The AdMob rewarded ad is a shared singleton instance, so these four handlers are
            // attached once here rather than on each load.
            Admob_RewardVideoAd_1 = RewardBasedVideoAd.Instance;

            Admob_RewardVideoAd_1.OnAdLoaded += HandleRewardBasedVideoLoadedOne;
            Admob_RewardVideoAd_1.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoadone;
            Admob_RewardVideoAd_1.OnAdClosed += HandleRewardBasedVideoClosed;
            Admob_RewardVideoAd_1.OnAdRewarded += HandleRewardBasedVideoToSuccessone;
        }


        /// <summary>
        /// 监听admob广告加载1的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleRewardBasedVideoLoadedOne(object sender, EventArgs args)
        {
            Debug.Log(DebugTag + "admob one load success");

            // Marks the ad as ready for ShowRewardVideoAd and ends the pending request so a later
            // load is not blocked.
            isAdmobOneLoaded = true;
            isAdmobOneLoading = false;
            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }
        }

        private void HandleRewardBasedVideoFailedToLoadone(object sender, AdFailedToLoadEventArgs args)
        {
            Debug.Log(DebugTag + "admob one load failed:" + args.Message);

            isAdmobOneLoaded = false;
            // Clearing loading after a failure lets the next LoadRewardVideoAd retry AdMob.
            isAdmobOneLoading = false;
            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }
        }

        private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
        {
            // Closing consumes the ad, so the next load requests a new one.
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }
            // This relies on the SDK raising OnAdRewarded before OnAdClosed: the reward handler
            // sets the flag and this close handler reads it.
            if (isAdmobOnePlaySuccess)
            {
                // Reset here so a later close without a reward reports failure and not a stale
                // success.
                isAdmobOnePlaySuccess = false;
                Debug.Log(DebugTag + "admob one closed fuhuo");
                if (OnRewardedAd2 != null)
                {
                    OnRewardedAd2();
                }
            }
            else
            {
                Debug.Log(DebugTag + "admob one closed bufuhuo");
                if (onRewardPlayFailed != null)
                {
                    onRewardPlayFailed();
                }
            }

        }

        /// <summary>
        /// The reward is not given here. The flag is only stored, and the close handler then raises
        /// OnRewardedAd2.
        /// </summary>
        private void HandleRewardBasedVideoToSuccessone(object sender, Reward args)
        {
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            isAdmobOnePlaySuccess = true;
            Debug.Log(DebugTag + "admob one play success");
        }


        private  AdRequest getAdmobRequest()
        {
            // A default request with no targeting or test-device options set.
            AdRequest.Builder adRequestBuilder = new AdRequest.Builder();

            return adRequestBuilder.Build();
        }

        #endregion
        #region Max 广告


        private void LoadAppLovinAd()
        {
            // The AppLovin flags live on the shared AdMgr instance, not on this class. They are
            // also read by ShowRewardVideoAd and IsRewardVideoAdLoaded.
            if (AdMgr.Instance.applovinrwisloaded)
            {
                return;
            }

            if (AdMgr.Instance.applovinrwisloading)
            {
                return;
            }
            // The loading flag is set before the request. This class never clears it, so it must
            // be reset elsewhere for a second AppLovin load to happen.
            AdMgr.Instance.applovinrwisloading = true;
            Debug.Log(DebugTag + "AppLovin reward load");

            AppLovin.LoadRewardedInterstitial();
        }


        private void LoadAdmobOneAd()
        {
            if (isAdmobOneLoaded)
            {
                return;
            }
            if (isAdmobOneLoading)
            {
                return;
            }
            // The flag is set before LoadAd so a repeated call is refused while the request is
            // pending; the loaded and failed handlers clear it.
            isAdmobOneLoading = true;

            Debug.Log(DebugTag + "admob one load");

            Admob_RewardVideoAd_1.LoadAd(getAdmobRequest(), Admob_AD_1);
        }


        private void LoadFBOneAd()
        {
            if (isFbOneLoading)
            {
                Debug.Log(DebugTag + "fbone is loading");
                return;
            }

            if (isFbOneLoaded)
            {
                Debug.Log(DebugTag + "fbone is loaded not show");
                return;
            }

            isFbOneLoading = true;
            Debug.Log(DebugTag + "fbone is load");

            // A new ad object is built on each permitted load and its callbacks are set before
            // LoadAd, so no load result can arrive before a handler is attached.
            FB_RewardVideoAd_1 = new RewardedVideoAd(FB_AD_1);
            FB_RewardVideoAd_1.Register(this.adGO);

            FB_RewardVideoAd_1.RewardedVideoAdDidLoad = delegate ()
            {
                Debug.Log(DebugTag + "fbone is loaded");
                isFbOneLoaded = true;
                isFbOneLoading = false;
                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_1.RewardedVideoAdDidFailWithError = delegate (String error)
            {
                Debug.Log(DebugTag + "fbone is failed:" + error);
                isFbOneLoaded = false;
                isFbOneLoading = false;
                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };


            // Only logs. isFbOneLoaded is reset only by the error callback, so after it is set,
            // this loader returns early on later calls.
            FB_RewardVideoAd_1.RewardedVideoAdDidClose = delegate ()
            {
                Debug.Log(DebugTag + "Ad is playFial");
            };

            // The reward is raised on completion, not on close, and no flag changes here.
            FB_RewardVideoAd_1.RewardedVideoAdComplete = delegate ()
            {
                Debug.Log(DebugTag + "Ad is playSuccess");
                if (OnRewardedAd != null)
                {
                    OnRewardedAd();
                }
            };

            FB_RewardVideoAd_1.LoadAd();

        }

        private void LoadFBTwoAd()
        {
            // The same guards as LoadFBOneAd, checked in the reverse order; the result is the
            // same.
            if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + "fbtwo is loaded not show");
                return;
            }

            if (isFbTwoLoading)
            {
                Debug.Log(DebugTag + "fbtwo is loading");
                return;
            }
            isFbTwoLoading = true;
            Debug.Log(DebugTag + "fbtwo is load");

            FB_RewardVideoAd_2 = new RewardedVideoAd(FB_AD_2);
            FB_RewardVideoAd_2.Register(this.adGO);

            FB_RewardVideoAd_2.RewardedVideoAdDidLoad = delegate ()
            {
                Debug.Log(DebugTag + "fbtwo is loaded");
                isFbTwoLoaded = true;
                isFbTwoLoading = false;
                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_2.RewardedVideoAdDidFailWithError = delegate (String error)
            {
                isFbTwoLoaded = false;
                isFbTwoLoading = false;
                Debug.Log(DebugTag + "fbtwo is failed");
                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };


            FB_RewardVideoAd_2.RewardedVideoAdDidClose = delegate ()
            {
                // Clearing the loaded flag on close lets the next LoadFBTwoAd create and load a
                // new ad object. isFbTwoLoading is already false from the load callback.
                isFbTwoLoaded = false;
                Debug.Log(DebugTag + "Ad is playFial");
            };

            FB_RewardVideoAd_2.RewardedVideoAdComplete = delegate ()
            {
                Debug.Log(DebugTag + "Ad is playSuccess");
                if (OnRewardedAd != null)
                {
                    OnRewardedAd();
                }
            };

            FB_RewardVideoAd_2.LoadAd();
        }
        #endregion
    }
}
