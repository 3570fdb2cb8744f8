using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Central ad manager: holds the ad tuning values and counters, builds RewardAd_Ctrl over the
/// networks, hands rewarded-video results to IAP_Ad, and hosts coroutines for the plain ad classes.
/// </summary>
public class AdMgr : MonoBehaviour
{
    static AdMgr _instance;

    /// <summary>Endless big-revive thresholds: kills, level or tasks reaching one offers it.</summary>
    public static int Bigrevivekill = 3, Bigrevivelevel = 5, Bigrevivetask = 1;
    /// <summary>The same thresholds for the settlement screen's revive button.</summary>
    public static int settlementrevivekill = 3, settlementrevivelevel = 5, settlementrevivetask = 1;
    /// <summary>Revives allowed per round.</summary>
    public static int reviveCount = 1;
    /// <summary>Player level from which the lock/upgrade animation shows.</summary>
    public static int lockLevel = 3;
    /// <summary>Minutes since first entry and since the last video before an interstitial may become a video.</summary>
    public static int lastVedioWatchDis = 3;
    /// <summary>Daily cap on interstitials turned into videos.</summary>
    public static int interChangeToVedioTimes = 3;
    /// <summary>0: no interstitial on the very first game over.</summary>
    public static int isShowInterOnFirstEnd = 0;
    /// <summary>Seconds that must pass after any ad (or the first entry) before an interstitial.</summary>
    public static int interShowDis = 30;
    public static AdChannel adChannel = AdChannel.admob;

    public bool isNoInterAd;
    public int interCout;
    public bool applovininterisloaded, applovininterisloading, applovinrwisloaded, applovinrwisloading;
    /// <summary>The interstitial waterfall, reached as InterAd_Ctrl.Instance.</summary>
    public InterAd_Ctrl interAd;

    private RewardAd_Ctrl rewardAd;
    private int gameCount;
    private float lastShowAdTime = float.MinValue;

    public static AdMgr Instance
    {
        get
        {
            // Rebuilt when missing or destroyed, and kept across scene loads.
            if (!_instance)
            {
                new GameObject("AdMgr").AddComponent<AdMgr>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        interAd = new InterAd_Ctrl();
        interAd.Init();
        // A new manager has no video loaded yet.
        IAP_Ad.SetIsVideoADPlayable(false);
        isNoInterAd = PlayerPrefs.GetInt("NoAds") == 5 || PlayerPrefs.GetInt("RmInterAds") == 2;
        gameCount = PlayerPrefs.GetInt("AdMgr_gameCount");
        // The wrappers that live on a scene object are added here when the scene has none.
        // Applpvin_Ads shares this object, so AppLovin's messages reach onAppLovinEventReceived below too.
        if (Fb_Reward1.Instance == null) gameObject.AddComponent<Fb_Reward1>();
        if (Applpvin_Ads.Instance == null) gameObject.AddComponent<Applpvin_Ads>();
        if (IronSource_Reward.Instance == null) gameObject.AddComponent<IronSource_Reward>();
        // One key per network, in show priority. admob_2/3 would wrap the SDK's one
        // RewardBasedVideoAd again and report each of its rewards more than once, so only admob_1 is listed.
        rewardAd = new RewardAd_Ctrl();
        rewardAd.adArr = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("admob_1", "YOUR_ADMOB_REWARD_ID_1"),
            new KeyValuePair<string, string>("facebook_1", "YOUR_FB_REWARD_PLACEMENT_1"),
            new KeyValuePair<string, string>("unity", "rewardedVideo"),
            new KeyValuePair<string, string>("vungle", "YOUR_VUNGLE_PLACEMENT_ID"),
            new KeyValuePair<string, string>("applovin", ""),
            new KeyValuePair<string, string>("ironsource", ""),
        };
        rewardAd.Init();
    }

    void Start()
    {
        rewardAd.LoadRewardAd();
        interAd.LoadInterAd();
    }

    /// <summary>Current Unix time in seconds.</summary>
    public static long GetSecondsByCurrentTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Frequency gate: interstitials are off after "remove ads", and one shows only when
    /// interShowDis seconds have passed since the last ad shown or the first entry.
    /// </summary>
    public bool CanShowInsert()
    {
        return !isNoInterAd && Time.realtimeSinceStartup - lastShowAdTime >= interShowDis;
    }

    public void ShowInterstitial()
    {
        setLastShowAdTime();
        interCout = 0;
        interAd.ShowInterAd();
    }

    public void setGameCount()
    {
        gameCount++;
        PlayerPrefs.SetInt("AdMgr_gameCount", gameCount);
    }

    public void setLastShowAdTime()
    {
        lastShowAdTime = Time.realtimeSinceStartup;
    }

    /// <summary>Shows the first loaded rewarded video in adArr order.</summary>
    public void ShowRewardAd()
    {
        rewardAd.ShowRewardAd();
    }

    public void OnRewardedAd()
    {
        Debug.Log("AdMgr reward video " + Singleton<GameAnalysticCtrl>.Instance.videoId + " rewarded");
        InterChangeToVedio.Instace.todayWatchVedio++;
        InterChangeToVedio.Instace.lastPlayVedioTime = DateTime.Now;
        OnRewardAdStatusChange();
        IAP_Ad.OnAdResult(true);
        rewardAd.LoadRewardAd();
    }

    public void OnRewardAdStatusChange()
    {
        IAP_Ad.SetIsVideoADPlayable(rewardAd.IsRewardVideoAdLoaded());
    }

    public void OnRewardPlayFailed()
    {
        Debug.Log("AdMgr reward video not finished");
        OnRewardAdStatusChange();
        IAP_Ad.OnAdResult(false);
        rewardAd.LoadRewardAd();
    }

    public void OnRewardAdClosed()
    {
        OnRewardAdStatusChange();
    }

    /// <summary>AppLovin's messages: the shared AppLovin state QUARONEX.InterAd reads.</summary>
    void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("LOADEDINTER")) { applovininterisloaded = true; applovininterisloading = false; }
        if (ev.Contains("LOADINTERFAILED")) { applovininterisloaded = false; applovininterisloading = false; }
        if (ev.Contains("HIDDENINTER")) applovininterisloaded = false;
        if (ev.Contains("LOADEDREWARDED")) { applovinrwisloaded = true; applovinrwisloading = false; }
        if (ev.Contains("LOADREWARDEDFAILED") || ev.Contains("HIDDENREWARDED")) { applovinrwisloaded = false; applovinrwisloading = false; }
    }
}
