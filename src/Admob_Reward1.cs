/*
 * Wraps the Google Mobile Ads rewarded video in load and show calls, and turns its callbacks into
 * four events. Init must run first: it fetches the plugin's shared rewarded-video object and
 * attaches the handlers that LoadAd and ShowAd rely on. The isLoading and isLoaded flags gate
 * LoadAd, and each load result or close raises OnRewardAdStatusChange. The reward callback only
 * sets isPlaySuccess, and the close handler reads it to raise either OnRewardedAd or
 * OnRewardPlayFailed.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
public class Admob_Reward1
{
    private RewardBasedVideoAd Admob_RewardAd;
    public bool isLoading = false;//是否正在加载
    public bool isLoaded = false;//是否已经加载完毕
    /// <summary>
    /// Set by the reward callback and cleared when the close handler consumes it, so one reward
    /// yields one OnRewardedAd.
    /// </summary>
    public bool isPlaySuccess = false;//是否成功播放

    private string DebugTag = "RewardAd ";


    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;
    public void Init()
    {
        Admob_RewardAd = RewardBasedVideoAd.Instance;
        Admob_RewardAd.OnAdLoaded += HandleRewardBasedVideoLoadedOne;
        Admob_RewardAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoadone;
        Admob_RewardAd.OnAdClosed += HandleRewardBasedVideoClosed;
        Admob_RewardAd.OnAdRewarded += HandleRewardBasedVideoToSuccessone;
    }
    #region O D
    private void HandleRewardBasedVideoLoadedOne(object sender, EventArgs args)
    {
        Debug.Log(DebugTag + "admob one load success");
        isLoaded = true;
        isLoading = false;
        OnRewardAdStatusChange();
    }
    private void HandleRewardBasedVideoFailedToLoadone(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(DebugTag + "admob one load failed:" + args.Message);
        isLoaded = false;
        isLoading = false;
        OnRewardAdStatusChange();
    }
    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Clearing isLoaded lets the next LoadAd call through, because a shown ad cannot be shown
        // again.
        isLoaded = false;//关闭后未加载
        isLoading = false;
        OnRewardAdStatusChange();
        // The reward is reported only at close, so listeners act after the ad has left the screen.
        if (isPlaySuccess)
        {
            isPlaySuccess = false;
            Debug.Log(DebugTag + "admob one closed fuhuo");
            OnRewardedAd();
        }
        else
        {
            Debug.Log(DebugTag + "admob one closed bufuhuo");
            //没有播放完广告
            OnRewardPlayFailed();
        }
    }
    private void HandleRewardBasedVideoToSuccessone(object sender, Reward args)
    {
        isPlaySuccess = true;
        Debug.Log(DebugTag + "admob one play success");

    }
    #endregion
    private AdRequest getAdmobRequest()
    {
        AdRequest.Builder request = new AdRequest.Builder();
        return request.Build();
    }
    public void LoadAd(string AdId)
    {
        // Example: after a successful load isLoaded is true, so repeated calls return here until
        // the ad is closed.
        if (isLoaded || isLoading) return;
        isLoading = true;
        Debug.Log(DebugTag + "admob  load");
        // Create an empty ad request.
        Admob_RewardAd.LoadAd(getAdmobRequest(), AdId);
    }
    /// <summary>
    /// 展示广告
    /// </summary>
    public void ShowAd()
    {
        Debug.Log(DebugTag + "Admob show");
        // Nothing here checks isLoaded; callers decide whether an ad is ready.
        this.Admob_RewardAd.Show();
    }
}
