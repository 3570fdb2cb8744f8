// Stand-in for the ironSource Unity SDK (IronSource, IronSourceEvents, IronSourceError,
// IronSourcePlacement; not the real SDK): no network. Rewarded video loads by itself, as the SDK
// does: a couple of frames after a handler joins onRewardedVideoAvailabilityChangedEvent, and again
// after each show, availability turns true (never while AdStandIn.NoFill). A shown video gives
// opened, availability false, started, ended, rewarded (unless AdStandIn.CloseEarly), closed.
// loadInterstitial gives ready (or load failed when AdStandIn.NoFill); a shown one opens and closes.
using System;
using UnityEngine;

public class IronSourceError
{
    readonly int code;
    readonly string description;
    public IronSourceError(int code, string description) { this.code = code; this.description = description; }
    public int getCode() { return code; }
    public string getDescription() { return description; }
    public override string ToString() { return code + " : " + description; }
}

public class IronSourcePlacement
{
    readonly string placementName, rewardName;
    readonly int rewardAmount;
    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName; this.rewardName = rewardName; this.rewardAmount = rewardAmount;
    }
    public string getRewardName() { return rewardName; }
    public int getRewardAmount() { return rewardAmount; }
    public override string ToString() { return placementName + " : " + rewardName + " : " + rewardAmount; }
}

public static class IronSourceEvents
{
    static IronSourceEvents() { AdStandIn.ClearEventsOnReset(typeof(IronSourceEvents)); }

    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent;

    static Action<bool> availabilityChanged;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent
    {
        add { availabilityChanged += value; AdStandIn.Later(IronSource.Agent.CheckRewardedAvailability); }
        remove { availabilityChanged -= value; }
    }

    static void Raise(Action a) { if (a != null) a(); }
    static void Raise<T>(Action<T> a, T arg) { if (a != null) a(arg); }

    internal static void InterstitialReady() { Raise(onInterstitialAdReadyEvent); }
    internal static void InterstitialLoadFailed(IronSourceError e) { Raise(onInterstitialAdLoadFailedEvent, e); }
    internal static void InterstitialShowFailed(IronSourceError e) { Raise(onInterstitialAdShowFailedEvent, e); }
    internal static void InterstitialShown()
    {
        // All three fire in one call a couple of frames after showInterstitial in this stub; in
        // the real SDK the closed event comes only when the user dismisses the ad.
        Raise(onInterstitialAdOpenedEvent);
        Raise(onInterstitialAdShowSucceededEvent);
        Raise(onInterstitialAdClosedEvent);
    }
    internal static void AvailabilityChanged(bool available) { Raise(availabilityChanged, available); }
    internal static void RewardedShowFailed(IronSourceError e) { Raise(onRewardedVideoAdShowFailedEvent, e); }
    internal static void RewardedShown(bool rewarded)
    {
        Raise(onRewardedVideoAdOpenedEvent);
        AvailabilityChanged(false);
        Raise(onRewardedVideoAdStartedEvent);
        Raise(onRewardedVideoAdEndedEvent);
        // The placement is always DefaultRewardedVideo with one Virtual Item here, while the real
        // SDK passes the placement and reward configured for the app.
        if (rewarded) Raise(onRewardedVideoAdRewardedEvent, new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item", 1));
        Raise(onRewardedVideoAdClosedEvent);
    }
}

public class IronSource
{
    static IronSource agent;
    static IronSource() { EngineHost.OnReset += () => agent = null; }
    public static IronSource Agent { get { return agent ?? (agent = new IronSource()); } }

    bool interstitialReady, rewardedAvailable;

    internal void CheckRewardedAvailability()
    {
        bool available = !AdStandIn.NoFill;
        if (available == rewardedAvailable) return;
        rewardedAvailable = available;
        IronSourceEvents.AvailabilityChanged(available);
    }

    public void loadInterstitial()
    {
        AdStandIn.Later(() =>
        {
            if (AdStandIn.NoFill) { IronSourceEvents.InterstitialLoadFailed(new IronSourceError(509, "No Fill")); return; }
            interstitialReady = true;
            IronSourceEvents.InterstitialReady();
        });
    }

    public bool isInterstitialReady() { return interstitialReady; }

    public void showInterstitial()
    {
        if (!interstitialReady) { IronSourceEvents.InterstitialShowFailed(new IronSourceError(509, "No ads to show")); return; }
        interstitialReady = false;
        AdStandIn.Later(IronSourceEvents.InterstitialShown);
    }

    public bool isRewardedVideoAvailable() { return rewardedAvailable; }

    public void showRewardedVideo()
    {
        if (!rewardedAvailable) { IronSourceEvents.RewardedShowFailed(new IronSourceError(509, "No ads to show")); return; }
        rewardedAvailable = false;
        AdStandIn.Later(() =>
        {
            IronSourceEvents.RewardedShown(!AdStandIn.CloseEarly);
            AdStandIn.Later(CheckRewardedAvailability);
        });
    }

    /// <summary>
    /// Empty in this stub; the real SDK uses this call to tell its native side that the app paused
    /// or resumed.
    /// </summary>
    public void onApplicationPause(bool isPaused) { }
}
