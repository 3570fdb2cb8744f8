/*
 * Wraps the IronSource interstitial for one scene object. LoadAd asks the SDK to load, and the SDK
 * callbacks drive two flags, isLoading and isLoaded; these callbacks are subscribed in Awake and
 * removed in OnDestroy. The flags gate LoadAd so only one request is outstanding at a time. ShowAd
 * asks the SDK directly whether an ad is ready and does not look at the flags. When an ad closes,
 * both flags are cleared and InterAd_Ctrl.LoadInterAd is called through the reference that Start
 * fetches.
 */
using UnityEngine;

public class IronSource_Inter : MonoBehaviour
{
    public static IronSource_Inter Instance;
    private InterAd_Ctrl interAd;

    private void Awake()
    {
        // Only the first instance to wake becomes Instance; later ones keep their own event
        // subscriptions but are not reachable through it.
        if (Instance == null)
            Instance = this;

        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
    }
    void OnEnable()
    {
    }

    void OnDestroy()
    {
        IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent -= InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent -= InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent -= InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;

    }

    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        Debug.Log(DebugTag + "ironsource failed:error " + error);
        isLoading = false;
        isLoaded = false;

    }
    void InterstitialAdShowSucceededEvent()
    {
        Debug.Log(DebugTag + "ironsource show succeeded");
        isLoading = false;
        isLoaded = false;

    }

    void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        Debug.Log(DebugTag + "ironsource show failed");
        isLoading = false;
        isLoaded = false;
    }

    void InterstitialAdClickedEvent()
    {
    }

    void InterstitialAdClosedEvent()
    {
        Debug.Log(DebugTag + "ironsource cloesed");
        isLoading = false;
        isLoaded = false;

        interAd.LoadInterAd();

    }

    void InterstitialAdReadyEvent()
    {
        Debug.Log(DebugTag + "ironsource loaded");
        // Ready sets isLoaded but leaves isLoading as it was, so both guards in LoadAd stay raised
        // until a failure, show or close callback clears them.
        isLoaded = true;


    }

    void InterstitialAdOpenedEvent()
    {
    }

    void Start()
    {
        interAd = InterAd_Ctrl.Instance;
    }
    public bool isLoading;
    public bool isLoaded;
    private string DebugTag = "InterAd ironsource ";
    public void LoadAd()
    {
        // Example: two calls in a row. The first sets isLoading and starts a load, and the second
        // returns here without making another SDK request.
        if (isLoading || isLoaded)
        {
            return;
        }
        Debug.Log(DebugTag + " ironsource is loading");
        isLoading = true;
        IronSource.Agent.loadInterstitial();
    }

    public void ShowAd()
    {

        Debug.Log(DebugTag + " ironsource show");
        if (IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
        }
        else
        {
            Debug.Log(DebugTag + " ironsource show failed");
        }
    }
}
