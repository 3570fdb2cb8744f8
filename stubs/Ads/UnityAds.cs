// Stand-in for Unity Ads, the old static API (UnityEngine.Advertisements; not the real SDK): no
// network. A couple of frames after Initialize every placement is ready (never while
// AdStandIn.NoFill); Show calls resultCallback once, Finished (Skipped when AdStandIn.CloseEarly,
// Failed when not ready), and the placement is ready again a little later.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        static readonly HashSet<string> shown = new HashSet<string>();

        static Advertisement() { EngineHost.OnReset += () => { initialized = false; shown.Clear(); }; }

        public static void Initialize(string gameId) { AdStandIn.Later(() => initialized = true); }

        public static bool IsReady(string placementId) { return initialized && !AdStandIn.NoFill && !shown.Contains(placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            var result = !IsReady(placementId) ? ShowResult.Failed : AdStandIn.CloseEarly ? ShowResult.Skipped : ShowResult.Finished;
            if (result != ShowResult.Failed) shown.Add(placementId);
            AdStandIn.Later(() =>
            {
                if (options != null && options.resultCallback != null) options.resultCallback(result);
                AdStandIn.Later(() => shown.Remove(placementId));
            });
        }
    }
}
