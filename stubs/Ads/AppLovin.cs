// Stand-in for the AppLovin Unity plugin (AppLovin; not the real SDK): no network. Events go, as the
// plugin's do, as a message "onAppLovinEventReceived" to the GameObject named in
// SetUnityAdListener, a couple of frames after the call: LOADEDINTER / LOADINTERFAILED,
// LOADEDREWARDED / LOADREWARDEDFAILED (failed when AdStandIn.NoFill), HIDDENINTER, and for a shown
// rewarded ad REWARDAPPROVEDINFO (unless AdStandIn.CloseEarly) before HIDDENREWARDED.
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static bool interLoaded, rewardedLoaded;

    static AppLovin() { EngineHost.OnReset += () => { listener = null; interLoaded = rewardedLoaded = false; }; }

    static void Send(string ev)
    {
        AdStandIn.Later(() =>
        {
            var go = listener == null ? null : GameObject.Find(listener);
            if (go != null) go.SendMessage("onAppLovinEventReceived", ev);
        });
    }

    public static void InitializeSdk() { }

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void PreloadInterstitial(string zoneId)
    {
        interLoaded = !AdStandIn.NoFill;
        Send(interLoaded ? "LOADEDINTER" : "LOADINTERFAILED");
    }

    public static void ShowInterstitial()
    {
        if (!interLoaded) return;
        interLoaded = false;
        Send("HIDDENINTER");
    }

    public static void ShowInterstitialForZoneId(string zoneId) { ShowInterstitial(); }

    public static void LoadRewardedInterstitial(string zoneId)
    {
        rewardedLoaded = !AdStandIn.NoFill;
        Send(rewardedLoaded ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }

    public static void ShowRewardedInterstitialForZoneId(string zoneId)
    {
        if (!rewardedLoaded) return;
        rewardedLoaded = false;
        if (!AdStandIn.CloseEarly) Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }
}
