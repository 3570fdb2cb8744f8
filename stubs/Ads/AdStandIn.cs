// Stand-in for the ad SDKs (not the real libraries): switches shared by the stand-ins in this folder,
// for tests, and their frame-delayed callbacks: SDK callbacks arrive two frames after the call, on the frame
// loop (EngineHost.FrameTick), as a real SDK's arrive a little later on the main thread.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class AdStandIn
{
    static bool noFill;
    /// <summary>Every ad load fails with "No fill" (and IronSource reports no ad): set by the host's
    /// `nofill on`, and always while the device is offline, as no SDK loads an ad then.</summary>
    public static bool NoFill
    {
        get => noFill || Application.internetReachability == NetworkReachability.NotReachable;
        set => noFill = value;
    }
    /// <summary>Set by the host's `closeearly on`: the viewer closes each shown ad before its end, so no reward is given.</summary>
    public static bool CloseEarly;

    class Pending { public int frames; public Action action; }
    static readonly List<Pending> pending = new List<Pending>();
    static readonly List<Type> withEvents = new List<Type>();

    /// <summary>Runs action on the second frame tick from now.</summary>
    internal static void Later(Action action)
    {
        EngineHost.FrameTick -= Tick;
        EngineHost.FrameTick += Tick;
        EngineHost.OnReset -= Reset;
        EngineHost.OnReset += Reset;
        pending.Add(new Pending { frames = 2, action = action });
    }

    /// <summary>Static events of this SDK class are cleared on EngineHost.OnReset.</summary>
    internal static void ClearEventsOnReset(Type type)
    {
        EngineHost.OnReset -= Reset;
        EngineHost.OnReset += Reset;
        if (!withEvents.Contains(type)) withEvents.Add(type);
    }

    static void Reset()
    {
        NoFill = CloseEarly = false;
        pending.Clear();
        foreach (var t in withEvents)
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
    }

    static void Tick()
    {
        foreach (var p in pending.ToArray())
        {
            if (--p.frames > 0) continue;
            pending.Remove(p);
            try { p.action(); }
            catch (Exception e) { Debug.LogError("Ad SDK callback: " + e); }
        }
    }
}
