/*
 * Wraps AppLovin interstitial and rewarded ads behind one scene instance, tracking each ad type
 * with a loading/loaded flag pair and turning the SDK's string callbacks into C# events. Start
 * initializes the SDK and registers this GameObject's name as the listener, so event strings
 * arrive at onAppLovinEventReceived, which matches substrings and updates the flags. The load
 * methods do nothing while a load is pending or an ad is ready, and the show methods clear the
 * loaded flag before showing. Whether a rewarded view pays out is decided when the ad closes, from
 * whether an approval event arrived first.
 */
using System;
using UnityEngine;
public class Applpvin_Ads : MonoBehaviour
{
    public static Applpvin_Ads Instance;//单例
    /// <summary>
    /// reward
    /// </summary>
    public bool IsRewardLoading;
    public bool IsRewardLoaded;
    public event Action OnRewardedAd;
    public event Action OnRewardAdStatusChange;
    public event Action OnRewardPlayFailed;
    public event Action OnRewardAdClosed;

    /// <summary>
    /// inter
    /// </summary>
    public bool IsInterLoading;
    public bool IsInterLoaded;

    /// <summary>
    /// Set by the reward-approved event and read and cleared when the rewarded ad is hidden, so it
    /// carries the result of one view across two SDK callbacks.
    /// </summary>
    private bool isPlaySuccess;
    private InterAd_Ctrl interAd;
    private String DebugTag = "Applovin";
    void Awake()
    {
        // Only the first instance becomes Instance; a later copy keeps running but cannot be
        // reached through it.
        if (Instance != null)
        {
            return;
        }
        Instance = this;
    }
    void Start()
    {
        //初始化
        AppLovin.InitializeSdk();
        interAd = InterAd_Ctrl.Instance;
        Debug.Log("ApplovinInit初始化");     
        // The listener is passed as this GameObject's name, so the event strings are delivered to
        // onAppLovinEventReceived on this object.
        AppLovin.SetUnityAdListener(gameObject.name);
    }
    /// <summary>
    /// Each check is a separate if on a substring, so a string that contains several markers runs
    /// every matching branch in turn.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log(DebugTag + "reward play success");
            isPlaySuccess = true;
        }
        if (ev.Contains("LOADEDREWARDED"))
        {
            Debug.Log(DebugTag + "load reward success");
            IsRewardLoaded = true;
            IsRewardLoading = false;
            OnRewardAdStatusChange();
        }
        // Clears both flags so a later LoadRewardAd can retry, but, unlike a successful load,
        // raises no status event.
        if (ev.Contains("LOADREWARDEDFAILED"))
        {
            IsRewardLoaded = false;
            IsRewardLoading = false;
            Debug.Log(DebugTag + "load reward failed");
        }
        if (ev.Contains("HIDDENREWARDED"))
        {
            OnRewardAdStatusChange();
            // A close with no approval before it, for example an ad closed midway, goes to
            // OnRewardPlayFailed instead of OnRewardedAd.
            if (isPlaySuccess)
            {
                isPlaySuccess = false;
                OnRewardedAd();
            }
            else
            {
                OnRewardPlayFailed();
                Debug.Log("中途关闭");
            }
            Debug.Log(DebugTag + "reward close");
        }
        if (ev.Contains("LOADEDINTER"))
        {
            IsInterLoading = false;
            IsInterLoaded = true;
            Debug.Log(DebugTag + "load inter success");
        }
        if (ev.Contains("LOADINTERFAILED"))
        {
            IsInterLoading = false;
            IsInterLoaded = false;
            Debug.Log(DebugTag + "load inter failed");
        }
        if (ev.Contains("HIDDENINTER"))
        {
            // The next interstitial load goes through InterAd_Ctrl, which is fetched in Start, so
            // this branch relies on Start having run.
            interAd.LoadInterAd();
            Debug.Log(DebugTag + "inter close");
        }
    }
    public void LoadInterAd()
    {
        if (IsInterLoading || IsInterLoaded)
            return;
        Debug.Log(DebugTag + "load inter ad");
        AppLovin.PreloadInterstitial("YOUR_APPLOVIN_INTER_ZONE_ID");
        IsInterLoading = true;
    }
    public void ShowInterAd()
    {
        // The flag is cleared before showing, so LoadInterAd's gate lets the next preload through
        // once the ad is hidden.
        IsInterLoaded = false;
        Debug.Log(DebugTag + "Inter show");
        AppLovin.ShowInterstitialForZoneId("YOUR_APPLOVIN_INTER_ZONE_ID");
    }
    public void LoadRewardAd()
    {
        if (IsRewardLoading || IsRewardLoaded)
            return;
        Debug.Log(DebugTag + "load reward ad");
        AppLovin.LoadRewardedInterstitial("YOUR_APPLOVIN_REWARD_ZONE_ID");
        IsRewardLoading = true;
    }
    public void ShowRewardAd()
    {
        IsRewardLoaded = false;
        Debug.Log(DebugTag + "reward show");
        AppLovin.ShowRewardedInterstitialForZoneId("YOUR_APPLOVIN_REWARD_ZONE_ID");
    }
}
