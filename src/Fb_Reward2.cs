/*
 * Keeps a second Audience Network rewarded-video slot with its own instance, flags and events.
 * LoadAd creates a new ad object for the given id, sets callbacks for load, failure, completion
 * and close, and requests the ad. ShowAd plays the ad object from the last LoadAd. The close
 * callback reads the completion flag to choose between reward and failure, and after either one it
 * raises OnRewardAdClosed.
 */
using System;
using UnityEngine;
public class Fb_Reward2 : MonoBehaviour
{
    public static Fb_Reward2 Instance;//单例
    AudienceNetwork.RewardedVideoAd FB_RewardAd;
    public bool isLoading;
    public bool isLoaded;
    public bool isPlaySuccess;
    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;
    String DebugTag = "FbRewardAd2 ";


    private void Awake()
    {
        // The first instance to wake claims Instance; any later one is left out of it.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {

    }
    public void LoadAd(String AdId)
    {
        // Skips the call while loading or while an ad is ready, so a pending load is never
        // restarted with a new object.
        if (isLoaded || isLoading)
        {
            return;
        }
        Debug.Log(DebugTag + "fb is loading");
        isLoading = true;
        FB_RewardAd = new AudienceNetwork.RewardedVideoAd(AdId);
        FB_RewardAd.Register(gameObject);
        FB_RewardAd.RewardedVideoAdDidLoad = delegate ()
        {
            Debug.Log(DebugTag + "fb is loaded");
            isLoaded = true;
            isLoading = false;
            OnRewardAdStatusChange();
        };
        FB_RewardAd.RewardedVideoAdDidFailWithError = delegate (string error)
        {
            // Resetting both flags after an error lets the next LoadAd build a fresh ad, and the
            // status event tells listeners about it.
            isLoaded = false;
            isLoading = false;
            Debug.Log(DebugTag + "fb is failed " + error);
            OnRewardAdStatusChange();
        };
        // Clears isLoaded so LoadAd can run again. The outcome depends on isPlaySuccess, which
        // RewardedVideoAdComplete sets and a rewarded close clears. OnRewardAdClosed fires after either outcome.
        FB_RewardAd.RewardedVideoAdDidClose = delegate ()
        {
            isLoaded = false;
            Debug.Log(DebugTag + "Ad is closed");
            if (isPlaySuccess)
            {
                isPlaySuccess = false;
                OnRewardedAd();
            }
            else
            {
                OnRewardPlayFailed();
            }
            OnRewardAdClosed();
        };
        FB_RewardAd.RewardedVideoAdComplete = delegate ()
        {
            Debug.Log(DebugTag + "Ad is playSuccess");
            isPlaySuccess = true;
        };
        FB_RewardAd.LoadAd();
    }
    public void ShowAd()
    {
        // Uses whatever FB_RewardAd the last LoadAd created; before any LoadAd it has no ad
        // assigned, and isLoaded is not checked.
        Debug.Log(DebugTag + "FB show");
        FB_RewardAd.Show();
    }
}
