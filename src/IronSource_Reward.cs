/*
 * Relays IronSource rewarded-video callbacks to the game as four C# events and keeps isLoading and
 * isLoaded in step with the SDK's availability reports. Subscriptions are added in Start and
 * removed in OnDestroy. LoadAd only marks a load as pending; the flags change again only when
 * RewardedVideoAvailabilityChangedEvent arrives. ShowAd checks availability with the SDK itself. A
 * failed show is reported both as a play failure and as a close, so a listener on OnRewardAdClosed
 * hears it either way.
 */
using System;
using UnityEngine;

public class IronSource_Reward : MonoBehaviour
{
    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;
    public static IronSource_Reward Instance;
    void Awake()
    {
        Debug.Log("Banner admob banner1 Awake");
        // Instance keeps the first component that wakes; OnDestroy still unsubscribes each
        // component's own handlers.
        if (Instance == null)
            Instance = this;

    }


    void OnDestroy()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent -= RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent -= RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent -= RewardedVideoAdShowFailedEvent;
        IronSourceEvents.onRewardedVideoAdClickedEvent -= RewardedVideoAdClickedEvent;
    }

    void RewardedVideoAdOpenedEvent()
    {
        Debug.Log(DebugTag + "RewardedVideoAdOpenedEvent");
    }
    void RewardedVideoAdClosedEvent()
    {
        Debug.Log(DebugTag + "RewardedVideoAdClosedEvent");
        OnRewardAdClosed();
    }

    void RewardedVideoAvailabilityChangedEvent(bool canShowAd)
    {
        Debug.Log(DebugTag + "RewardedVideoAvailabilityChangedEvent, value = " + canShowAd);
        // Both branches raise OnRewardAdStatusChange, so listeners read isLoaded to tell which way
        // it went: true means loaded, and false means neither loaded nor loading.
        if (canShowAd)
        {

            isLoading = false;
            isLoaded = true;
            OnRewardAdStatusChange();
        }
        else
        {

            isLoading = false;
            isLoaded = false;
            OnRewardAdStatusChange();
        }

    }
    void RewardedVideoAdStartedEvent()
    {
        Debug.Log(DebugTag + "RewardedVideoAdStartedEvent");
    }
    void RewardedVideoAdEndedEvent()
    {
        Debug.Log(DebugTag + "RewardedVideoAdEndedEvent");
    }
    /// <summary>
    /// Raises OnRewardedAd only; RewardedVideoAdClosedEvent raises OnRewardAdClosed once for the view.
    /// </summary>
    void RewardedVideoAdRewardedEvent(IronSourcePlacement ssp)
    {
        Debug.Log(DebugTag + "RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName());
        OnRewardedAd();
    }
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        Debug.Log(DebugTag + "RewardedVideoAdShowFailedEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
        // OnRewardPlayFailed comes first, then OnRewardAdClosed, so a close listener runs after
        // the failure has been reported.
        OnRewardPlayFailed();
        OnRewardAdClosed();
    }
    void RewardedVideoAdClickedEvent(IronSourcePlacement ssp)
    {
        Debug.Log(DebugTag + "RewardedVideoAdClickedEvent, name = " + ssp.getRewardName());
    }

    void Start()
    {
        // Registration to IronSource events
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
        IronSourceEvents.onRewardedVideoAdClickedEvent += RewardedVideoAdClickedEvent;
    }

    private string DebugTag = "Rewarded ironsource ";
    public bool isLoading;
    public bool isLoaded;

    public void LoadAd()
    {
        // No SDK load call follows. isLoading stays true until an availability callback resets it,
        // and until then repeated calls return here.
        if (isLoading || isLoaded)
        {
            return;
        }
        Debug.Log(DebugTag + " ironsource is loading");
        isLoading = true;
    }

    public void ShowAd()
    {

        Debug.Log(DebugTag + " ironsource show");
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();
        }
        else
        {
            Debug.Log(DebugTag + " ironsource show failed");
        }
    }

    /// <summary>
    /// Passes Unity's pause state on to the IronSource agent each time the app pauses or resumes.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }
}
