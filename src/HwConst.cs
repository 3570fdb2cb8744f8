/// <summary>Settings of the in-house (Hw) analytics backend.</summary>
public static class HwConst
{
    /// <summary>Where events are posted; a setting, pointing at this machine.</summary>
    public static string BaseAnalyticsUrl = "http://127.0.0.1/hwanalytics/event";
    /// <summary>Category of the session-length event (label = seconds).</summary>
    public static string usertime = "usertime";
    /// <summary>Category of the launch event.</summary>
    public static string lanuchkey = "lanuch";
}
