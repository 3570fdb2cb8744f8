/*
 * Wraps a Unity Ads rewarded placement. Init starts the SDK, LoadAd polls readiness into isLoaded,
 * and ShowAd plays the ad with HandleShowResult as its callback; results are reported through the
 * C# events.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
public class Unity_Reward
{
    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;
    private string DebugTag = "RewardAd ";
    private string GameIDAndroid = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
    private string GameIDIos = "YOUR_UNITY_ADS_GAME_ID_IOS";
    public bool isLoaded;

    public void Init()
    {
        Advertisement.Initialize(GameIDAndroid);
    }

    public void LoadAd(string AdId)
    {
        // Once isLoaded is true this returns early, so OnRewardAdStatusChange fires once per
        // transition to ready, not on every poll.
        if (isLoaded)
        {
            return;
        }
        if (Advertisement.IsReady(AdId))
        {
            Debug.Log(DebugTag + " unityadisloaded");
            isLoaded = true;
            OnRewardAdStatusChange();
        }
        else
        {
            isLoaded = false;
        }
    }

    public void ShowAd(string AdId)
    {
        // Cleared before the show starts, so isLoaded reads false for the whole playback.
        isLoaded = false;
        Debug.Log(DebugTag + " unityadisShow");
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(AdId, options);
    }
    public void HandleShowResult(ShowResult result)
    {
        // Every outcome raises OnRewardAdStatusChange first, since isLoaded is now false. Finished
        // then raises OnRewardedAd, while Skipped and Failed both raise OnRewardPlayFailed, so a
        // skipped view earns no reward.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log(DebugTag + "The ad was successfully shown.");
                isLoaded = false;
                OnRewardAdStatusChange();
                OnRewardedAd();
                break;
            case ShowResult.Skipped:

                Debug.Log(DebugTag + "The ad was skipped before reaching the end.");
                isLoaded = false;
                OnRewardAdStatusChange();
                OnRewardPlayFailed();
                break;
            case ShowResult.Failed:
                Debug.Log(DebugTag + "The ad failed to be shown.");
                isLoaded = false;
                OnRewardAdStatusChange();
                OnRewardPlayFailed();
                break;
        }
    }
}
