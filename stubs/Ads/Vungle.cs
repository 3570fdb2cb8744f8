// Stand-in for the Vungle Unity SDK (Vungle, AdFinishedEventArgs; not the real SDK): no network.
// onInitializeEvent fires a couple of frames after init (so handlers attached after init hear it);
// loadAd is ignored until then, and later gives adPlayableEvent(id, true) (false when
// AdStandIn.NoFill). playAd of a loaded ad gives onAdStartedEvent, then onAdFinishedEvent with
// IsCompletedView true (false when AdStandIn.CloseEarly).
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs : EventArgs
{
    public bool WasCallToActionClicked { get; set; }
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    static bool initialized;
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string> onLogEvent;
    public static event Action onInitializeEvent;

    static Vungle()
    {
        AdStandIn.ClearEventsOnReset(typeof(Vungle));
        UnityEngine.EngineHost.OnReset += () => { initialized = false; loaded.Clear(); };
    }

    public static void init(string appId, string[] placements)
    {
        AdStandIn.Later(() =>
        {
            initialized = true;
            if (onInitializeEvent != null) onInitializeEvent();
        });
    }

    public static void loadAd(string placementId)
    {
        if (!initialized) { if (onLogEvent != null) onLogEvent("loadAd before init: ignored"); return; }
        AdStandIn.Later(() =>
        {
            bool playable = !AdStandIn.NoFill;
            if (playable) loaded.Add(placementId);
            if (adPlayableEvent != null) adPlayableEvent(placementId, playable);
        });
    }

    public static bool isAdvertAvailable(string placementId) { return loaded.Contains(placementId); }

    public static void playAd(string placementId)
    {
        if (!loaded.Remove(placementId)) return;
        AdStandIn.Later(() =>
        {
            if (onAdStartedEvent != null) onAdStartedEvent(placementId);
            if (onAdFinishedEvent != null) onAdFinishedEvent(placementId, new AdFinishedEventArgs { IsCompletedView = !AdStandIn.CloseEarly });
        });
    }
}
