/*
 * Wraps Vungle rewarded video. Init starts the SDK for one placement and attaches the handlers.
 * LoadAd may request an ad only after the SDK reports it has initialized, and ShowAd plays when
 * Vungle says the placement is available. The handlers update isLoading and isLoaded and translate
 * SDK outcomes into the C# events.
 */
using System;
using UnityEngine;

public class Vungle_Reward
{
    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;

    private string DebugTag = "RewardAd ";
    private string VungleAdsID = "YOUR_VUNGLE_APP_ID";
    public bool isLoading;
    public bool isLoaded;
    private bool isVungleCanLoad;

    public void Init(string VunglePlacementID)
    {
        Debug.Log(DebugTag + "vungle init");
       Vungle.init(VungleAdsID, new string[] {VunglePlacementID});
        initializeEventHandlers();

    }

    private void initializeEventHandlers()
    {
        // event signature: (string placementID)
        Vungle.onAdStartedEvent += (placementID) =>
        {
            Debug.Log("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
        };

        // event signature: (string placementID, AdFinishedEventArgs args)
        // refer to the AdFinishedEventArgs inner class for available fields you can reference
        Vungle.onAdFinishedEvent += (placementID, args) =>
        {
            Debug.Log("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);

            // Flags are cleared and the status change is raised before the outcome, so listeners
            // see isLoaded false when OnRewardedAd or OnRewardPlayFailed runs. A view stopped
            // early goes to OnRewardPlayFailed.
            isLoaded = false;
            isLoading = false;
            OnRewardAdStatusChange();
            if (args.IsCompletedView)
            {
                Debug.Log(DebugTag + "Vungle is 完成观看，奖励逻辑");
                OnRewardedAd();
            }
            else
            {
               
                OnRewardPlayFailed();
            }

        };

        // event signature:  (string placementID, bool isAdPlayable)
        Vungle.adPlayableEvent += (placementID, adPlayable) =>
        {
            Debug.Log("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
            if (adPlayable)
            {
                Debug.Log(DebugTag + "VungleAds Loaded");
                isLoaded = true;
                isLoading = false;
                OnRewardAdStatusChange();
            }
            else
            {
                // A false playable state clears both flags but, unlike the true case, raises no
                // status change.
                Debug.Log(DebugTag + "VungleAds Load failed");
                isLoaded = false;
                isLoading = false;
            }

        };

        // event signature: (string message)
        Vungle.onLogEvent += (log) =>
        {
            Debug.Log("Log: " + log);
        };

        // event signature: ()
        Vungle.onInitializeEvent += () =>
        {
            // LoadAd refuses to run until this flag is set, so loads requested before
            // initialization are dropped, not queued.
            isVungleCanLoad = true;
            Debug.Log(DebugTag + "VungleAds can Load"+isVungleCanLoad);
            Debug.Log("Vungle SDK initialized");
        };
    }

    public void LoadAd(string VunglePlacementID)
    {
        // Example: before onInitializeEvent, while a load is pending, or while an ad is ready,
        // this returns without any SDK call.
        if (isLoading || isLoaded || !isVungleCanLoad) {
            return;
        }
        Debug.Log(DebugTag + "Vungle is begin loading");
        Vungle.loadAd (VunglePlacementID);
        isLoading = true;
    }

    public void ShowAd(string VunglePlacementID)
    {
        Debug.Log(DebugTag + "Vungle is show");
        if (Vungle.isAdvertAvailable(VunglePlacementID))
        {
            Debug.Log(DebugTag + "Vungle is Showing");
            Vungle.playAd(VunglePlacementID);
            // isLoaded is cleared only when playback was started. If the placement isn't
            // available, nothing happens and no event is raised.
            isLoaded = false;
        }
    }
}
