/// <summary>Rate-the-app guide.</summary>
public static class RateGuid
{
    /// <summary>True while the guide is on screen.</summary>
    public static bool IsRateGuidShow;
}
