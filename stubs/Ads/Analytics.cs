// Stand-ins for analytics SDKs (not the real SDKs): Tenjin (attribution), Umeng (Umeng.Analytics).
// No network. Tenjin's deferred deep link arrives once, a couple of frames later, as for an organic
// install (no ad_network, no campaign_id).
using System.Collections.Generic;
using UnityEngine;

public class Tenjin
{
    public delegate void DeferredDeeplinkDelegate(Dictionary<string, string> deferredLinkData);

    static Tenjin instance;
    static Tenjin() { EngineHost.OnReset += () => instance = null; }

    public static Tenjin getInstance(string apiKey) { return instance ?? (instance = new Tenjin()); }

    public void Connect() { }

    public void GetDeeplink(DeferredDeeplinkDelegate deferredDeeplinkDelegate)
    {
        AdStandIn.Later(() => deferredDeeplinkDelegate(new Dictionary<string, string>()));
    }
}

namespace Umeng
{
    public static class Analytics
    {
        public static void Start() { }

        public static void Event(string eventId) { Debug.Log("Umeng event " + eventId); }
    }
}
