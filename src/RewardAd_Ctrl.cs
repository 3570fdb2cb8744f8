/*
 * Routes rewarded-video ad work across several ad networks, each picked by a type string. adArr
 * holds ordered (type, id) pairs. Init connects AdMgr's four reward callbacks to each network
 * once. LoadRewardAd starts a coroutine on AdMgr that loads entries one at a time until one
 * reports loaded. ShowRewardAd shows the first loaded entry in list order. The admob, vungle and
 * unity entries are objects that Init creates, so LoadAd, isLoaded and ShowAd for those types need
 * Init to have run for the same type first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardAd_Ctrl {


    /// <summary>
    /// Ordered list of (ad type, ad id) pairs; list order sets the priority for both loading and
    /// showing. A key must match one of the case strings below, because any other key is skipped by
    /// every switch and always counts as not loaded.
    /// </summary>
    public List<KeyValuePair<string, string>> adArr;

    //ADs
    private Admob_Reward1 admob_1Ad;
    /// <summary>
    /// The three admob slots share the Admob_Reward1 class, but each gets its own object in Init,
    /// so each slot is loaded, queried and shown through its own instance.
    /// </summary>
    private Admob_Reward1 admob_2Ad;
    private Admob_Reward1 admob_3Ad;

    private Vungle_Reward vungle_Ad;

    private Unity_Reward unity_Ad;

    //bool
    private bool Fb_1Init, Fb_2Init, Fb_3Init;
    /// <summary>
    /// These flags make Init run at most once per type; without them a repeated Init would add the
    /// same AdMgr handlers again, and each event would reach AdMgr more than once.
    /// </summary>
    private bool Admob_1Init, Admob_2Init, Admob_3Init;
    private bool Applovin_1Init;
    private bool Vungle_1Init;
    private bool Unity_1Init;
    private bool IronSource1_Init;

    //第 x个广告位初始化
    public void Init() {

        // Initializes every configured entry in list order; an entry whose type appears twice is
        // only set up the first time, because of the per-type flags.
        for (int i = 0; i < adArr.Count; i++) {
            Init(adArr[i].Key, adArr[i].Value);
        }

    }

    //初始化不同的广告
    public void Init(string AdType, string AdId) {

        // Each case subscribes AdMgr's reward, status, play-failed and closed handlers to the
        // network's events; an unrecognized AdType matches no case and does nothing.
        switch (AdType) {
            case "facebook_1":

                if (!Fb_1Init) {

                    Debug.Log("RE_FB1 初始化");
                    Fb_1Init = true;

                    // The facebook, applovin and ironsource entries use shared Instance objects,
                    // so nothing is created or initialized here and only the handlers are
                    // attached.
                    Fb_Reward1.Instance.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    Fb_Reward1.Instance.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    Fb_Reward1.Instance.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    Fb_Reward1.Instance.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                }

                break;
            case "facebook_2":

                if (!Fb_2Init) {

                    Debug.Log("RE_FB2 初始化");
                    Fb_2Init = true;

                    Fb_Reward2.Instance.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    Fb_Reward2.Instance.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    Fb_Reward2.Instance.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    Fb_Reward2.Instance.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                }

                break;

            case "facebook_3":

                if (!Fb_3Init) {

                    Debug.Log("RE_FB3 初始化");
                    Fb_3Init = true;

                    Fb_Reward3.Instance.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    Fb_Reward3.Instance.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    Fb_Reward3.Instance.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    Fb_Reward3.Instance.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                }

                break;

            case "admob_1":

                if (!Admob_1Init) {

                    Debug.Log("RE_ADMOB1 初始化");
                    Admob_1Init = true;

                    // The handlers are attached before Init is called, so any event the ad raises
                    // during Init already reaches AdMgr.
                    admob_1Ad = new Admob_Reward1();

                    admob_1Ad.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    admob_1Ad.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    admob_1Ad.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    admob_1Ad.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                    admob_1Ad.Init();

                }

                break;

            case "admob_2":

                if (!Admob_2Init) {

                    Debug.Log("RE_ADMOB2 初始化");
                    Admob_2Init = true;

                    admob_2Ad = new Admob_Reward1();

                    admob_2Ad.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    admob_2Ad.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    admob_2Ad.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    admob_2Ad.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                    admob_2Ad.Init();

                }

                break;

            case "admob_3":

                if (!Admob_3Init) {

                    Debug.Log("RE_ADMOB3 初始化");
                    Admob_3Init = true;

                    admob_3Ad = new Admob_Reward1();

                    admob_3Ad.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    admob_3Ad.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    admob_3Ad.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    admob_3Ad.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                    admob_3Ad.Init();

                }

                break;


            case "applovin":

                if (!Applovin_1Init) {
                    Debug.Log("RE_APPLOVIN初始化");
                    Applovin_1Init = true;

                    Applpvin_Ads.Instance.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    Applpvin_Ads.Instance.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    Applpvin_Ads.Instance.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    Applpvin_Ads.Instance.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;
                }
                break;


            case "vungle":

                if (!Vungle_1Init) {

                    Debug.Log("RE_VUNGLE初始化");
                    Vungle_1Init = true;

                    vungle_Ad = new Vungle_Reward();

                    vungle_Ad.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    vungle_Ad.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    vungle_Ad.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    vungle_Ad.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                    // Unlike admob and unity, vungle receives the id at init time; only the id
                    // passed on the first Init for "vungle" is used here, since later calls are
                    // blocked by the flag.
                    vungle_Ad.Init(AdId);

                }

                break;

            case "unity":

                if (!Unity_1Init) {

                    Debug.Log("RE_UNITY初始化，id:"+AdId);
                    Unity_1Init = true;

                    unity_Ad = new Unity_Reward();

                    unity_Ad.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    unity_Ad.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    unity_Ad.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    unity_Ad.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                    unity_Ad.Init();
                }

                break;
            case "ironsource":
                if (!IronSource1_Init)
                {
                    Debug.Log("ironsource 初始化");
                    IronSource1_Init = true;

                    IronSource_Reward.Instance.OnRewardedAd += AdMgr.Instance.OnRewardedAd;
                    IronSource_Reward.Instance.OnRewardAdStatusChange += AdMgr.Instance.OnRewardAdStatusChange;
                    IronSource_Reward.Instance.OnRewardPlayFailed += AdMgr.Instance.OnRewardPlayFailed;
                    IronSource_Reward.Instance.OnRewardAdClosed += AdMgr.Instance.OnRewardAdClosed;

                }
                break;
        }

    }

    //2.0 load ad
    public void LoadAd(string AdType, string AdId) {

        // Asks one network to fetch an ad. The admob, vungle and unity cases use objects created
        // by Init. The applovin and ironsource calls take no id, so AdId is unused for them.
        switch (AdType) {
            case "facebook_1":

                Fb_Reward1.Instance.LoadAd(AdId);

                break;
            case "facebook_2":

                Fb_Reward2.Instance.LoadAd(AdId);

                break;

            case "facebook_3":

                Fb_Reward3.Instance.LoadAd(AdId);

                break;

            case "admob_1":

                admob_1Ad.LoadAd(AdId);

                break;

            case "admob_2":

                admob_2Ad.LoadAd(AdId);

                break;
            case "admob_3":

                admob_3Ad.LoadAd(AdId);

                break;
            case "applovin":

                Applpvin_Ads.Instance.LoadRewardAd();

                break;

            case "vungle":

                vungle_Ad.LoadAd(AdId);

                break;

            case "unity":

                unity_Ad.LoadAd(AdId);

                break;
            case "ironsource":

                IronSource_Reward.Instance.LoadAd();
                break;
        }
    }

    //判断是否加载完毕
    public bool isLoaded(string AdType) {

        // Reports whether the network for AdType has an ad ready; returns false for any type not
        // listed.
        switch (AdType) {
            case "facebook_1":

                return Fb_Reward1.Instance.isLoaded;

            case "facebook_2":

                return Fb_Reward2.Instance.isLoaded;

            case "facebook_3":

                return Fb_Reward3.Instance.isLoaded;

            case "admob_1":

                Debug.Log(admob_1Ad.isLoaded);
                return admob_1Ad.isLoaded;

            case "admob_2":

                Debug.Log(admob_2Ad.isLoaded);
                return admob_2Ad.isLoaded;
            case "admob_3":

                Debug.Log(admob_3Ad.isLoaded);
                return admob_3Ad.isLoaded;
            case "applovin":

                return Applpvin_Ads.Instance.IsRewardLoaded;

            case "vungle":

                return vungle_Ad.isLoaded;

            case "unity":

                return unity_Ad.isLoaded;
            case "ironsource":
                return IronSource_Reward.Instance.isLoaded;
        }
        return false;
    }

    //展示广告
    public void ShowAd(string AdType, string AdId) {

        // Most networks show without an id; vungle and unity receive AdId again at show time.
        switch (AdType) {
            case "facebook_1":

                Fb_Reward1.Instance.ShowAd();

                break;
            case "facebook_2":

                Fb_Reward2.Instance.ShowAd();

                break;

            case "facebook_3":

                Fb_Reward3.Instance.ShowAd();

                break;

            case "admob_1":

                admob_1Ad.ShowAd();

                break;

            case "admob_2":

                admob_2Ad.ShowAd();

                break;
            case "admob_3":

                admob_3Ad.ShowAd();

                break;
            case "applovin":

                Applpvin_Ads.Instance.ShowRewardAd();

                break;

            case "vungle":

                vungle_Ad.ShowAd(AdId);

                break;

            case "unity":

                unity_Ad.ShowAd(AdId);

                break;
            case "ironsource":

                IronSource_Reward.Instance.ShowAd();
                break;
        }

    }

    //激励视频 有几个广告依次加载
    public void LoadRewardAd() {

        // The loop runs as a coroutine on AdMgr because this class is not a MonoBehaviour and
        // cannot start one itself; each call starts a separate loop.
        AdMgr.Instance.StartCoroutine(AdsTimeOut());

    }

    //激励视频 展示第一个加载完毕的广告
    public void ShowRewardAd() {

        // Walks adArr in priority order and shows only the first entry reporting loaded; if none
        // is loaded, nothing is shown and nothing is recorded.
        for (int i = 0; i < adArr.Count; i++) {

            Debug.Log(adArr[i].Key + isLoaded(adArr[i].Key));

            if (isLoaded(adArr[i].Key)) {

                Debug.Log(adArr[i].Key + isLoaded(adArr[i].Key));

                // The show time is recorded on AdMgr before the ad is displayed.
                AdMgr.Instance.setLastShowAdTime();

                ShowAd(adArr[i].Key, adArr[i].Value);

                break;
            }

        }
    }

    /// <summary>
    /// Loads entries round-robin with a 5-second wait each, ending as soon as the entry just loaded
    /// reports ready. With entries A, B, C: load A, wait, check A; if not ready, load B, and so on.
    /// After C the index wraps to A and the cycle repeats indefinitely until a check succeeds. An
    /// empty adArr ends the coroutine immediately.
    /// </summary>
    IEnumerator AdsTimeOut() {

        Debug.Log("Reward Ads 循环加载");

        for (int i = 0; i < adArr.Count; i++) {

            Debug.Log("Reward Ads:" + adArr[i].Key + " value:" + adArr[i].Value);

            Debug.Log("TimeTime load reward ad：" + Time.time + " key:" + adArr[i].Key);

            LoadAd(adArr[i].Key, adArr[i].Value);

            // The wait gives the network time to finish its fetch before isLoaded is checked; a
            // load that completes later is only noticed if that same entry is checked again on a
            // later pass.
            yield return new WaitForSeconds(5);

            Debug.Log("TimeTime load reward ad after 3s：" + Time.time + " key:" + adArr[i].Key);

            // Only the entry loaded on this step is checked, not earlier entries that may have
            // finished loading meanwhile.
            if (isLoaded(adArr[i].Key)) {

                Debug.Log("Reward Ads yield break");

                yield break;
            }

            // Setting i to -1 makes the loop's i++ bring it back to 0, so the walk restarts at the
            // first entry instead of ending.
            if (i == adArr.Count - 1) {
                i = -1;
            }
        }
    }

    //是否有激励视频
    public bool IsRewardVideoAdLoaded() {

        // True when any configured entry reports loaded. This is the same test ShowRewardAd uses
        // to choose, so a true result means ShowRewardAd would find an ad to show at that moment.
        for (int i = 0; i < adArr.Count; i++) {

            if (isLoaded(adArr[i].Key)) {
                return true;
            }

        }

        return false;
    }


}
