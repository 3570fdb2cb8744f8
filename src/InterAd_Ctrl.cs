/// <summary>
/// The interstitial controller the ad wrappers reach: the QUARONEX.InterAd waterfall (AdMob, Audience
/// Network, AppLovin) under the name and singleton they call. AdMgr owns it and runs its coroutines.
/// </summary>
public class InterAd_Ctrl : QUARONEX.InterAd
{
    public static InterAd_Ctrl Instance
    {
        get { return AdMgr.Instance.interAd; }
    }
}
