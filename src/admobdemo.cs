/*
 * When the component starts, it sets up three levels of AdMob interstitials and one rewarded
 * video, and loads each right away. The show methods show an ad if it is ready. Otherwise they
 * request a reload and hand off to the next level on the InterstitialAdTest or RewardedVideoAdTest
 * component. Level 3 interstitials have no handoff.
 */
using UnityEngine;

using admob;

public class admobdemo : MonoBehaviour {

	private InterstitialAdTest fbInter;
	private RewardedVideoAdTest fbVideo;

// AdMob ADs

	admob.Admob admobInterstitialLv1;
	admob.Admob admobInterstitialLv2;
	admob.Admob admobInterstitialLv3;
	admob.Admob admobVideoLv1;


	void Start () {

		// Both components must be on this transform, because ShowInterLv1, ShowInterLv2 and
		// ShowAedioAds call them with no null check.
		fbInter = transform.GetComponent<InterstitialAdTest>();
        fbVideo = transform.GetComponent<RewardedVideoAdTest>();

        Debug.Log("start unity demo-------------");

		
		// The show methods use these fields without checking them, so they rely on these init
		// calls having run in Start.
		initAdmobInterstitialLv1();
		initAdmobInterstitialLv2();
		initAdmobInterstitialLv3();
		
		initAdmodVideoLv1();

	}
	

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
	        Debug.Log(KeyCode.Escape+"-----------------");
	    }
	}

	//Interstitial
	public void initAdmobInterstitialLv1() { 
		admobInterstitialLv1 = admob.Admob.Instance();
        // All three levels pass the same first id to initAdmob, and only the second id differs per
        // level.
        admobInterstitialLv1.initAdmob("ca-app-pub-3940256099942544/2934735716", "YOUR_ADMOB_INTERSTITIAL_LV1_ID");
        admobInterstitialLv1.setGender(AdmobGender.MALE);
        Debug.Log("admob inited -------------");
        admobInterstitialLv1.loadInterstitial();
	}

		//Interstitial
	public void initAdmobInterstitialLv2() { 
		admobInterstitialLv2 = admob.Admob.Instance();
        admobInterstitialLv2.initAdmob("ca-app-pub-3940256099942544/2934735716", "YOUR_ADMOB_INTERSTITIAL_LV2_ID");
        admobInterstitialLv2.setGender(AdmobGender.MALE);
        Debug.Log("admob inited -------------");
        admobInterstitialLv2.loadInterstitial();
	}

		//Interstitial
	public void initAdmobInterstitialLv3() { 
		admobInterstitialLv3 = admob.Admob.Instance();
        admobInterstitialLv3.initAdmob("ca-app-pub-3940256099942544/2934735716", "YOUR_ADMOB_INTERSTITIAL_LV3_ID");
        admobInterstitialLv3.setGender(AdmobGender.MALE);
        Debug.Log("admob inited -------------");
        admobInterstitialLv3.loadInterstitial();
	}
	/*
	* 激励视频分level，因为不支持status
	*
	*/
	public void initAdmodVideoLv1() {
		 admobVideoLv1 = admob.Admob.Instance();
		 admobVideoLv1.loadRewardedVideo("YOUR_ADMOB_REWARDED_LV1_ID");
         admobVideoLv1.rewardedVideoEventHandler += onRewardedVideoEventLv1;
    }

    /// <summary>
    /// A reload is requested after a failed load and after the video closes, so a new video is on
    /// its way once one fails or is used. The reward event only reaches the log line.
    /// </summary>
    private void onRewardedVideoEventLv1(string eventName, string msg) {
    	if (eventName == AdmobEvent.onAdFailedToLoad) {
    		admobVideoLv1.loadRewardedVideo("YOUR_ADMOB_REWARDED_LV1_ID");
    	}
    	if (eventName == AdmobEvent.onAdClosed) {
    		admobVideoLv1.loadRewardedVideo("YOUR_ADMOB_REWARDED_LV1_ID");
    	}
    	if (eventName == AdmobEvent.onRewarded) {
    	}
        Debug.Log("handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
    }

	//adView1:interstitial:lv1

	public void ShowInterLv1() {
        // Example: if level 1 isn't ready, it reloads level 1 and calls fbInter's
        // ShowInterstitialLv2, not this class's ShowInterLv2.
        if (admobInterstitialLv1.isInterstitialReady()) {
        	admobInterstitialLv1.showInterstitial();
        } else {
        	admobInterstitialLv1.loadInterstitial();
        	fbInter.ShowInterstitialLv2();
        }
	}

	public void ShowInterLv2() {
        if (admobInterstitialLv2.isInterstitialReady()) {
        	admobInterstitialLv2.showInterstitial();
        } else {
        	admobInterstitialLv2.loadInterstitial();
        	fbInter.ShowInterstitialLv3();
        }
	}
	public void ShowInterLv3() {
        if (admobInterstitialLv3.isInterstitialReady()) {
        	admobInterstitialLv3.showInterstitial();
        }else {
        	// At this last level a missing ad only starts a reload, and nothing is shown for this
        	// request.
        	admobInterstitialLv3.loadInterstitial();
        }
	}
/*
 * 展示激励视频
 *
 * 分level
 */
	public void ShowAedioAds() {
		// If the video isn't ready, it reloads the level 1 video and calls fbVideo's
		// ShowRewardedVideoLv2 instead.
		if (admobVideoLv1.isRewardedVideoReady()) {
          	admobVideoLv1.showRewardedVideo();
        } else {
          	admobVideoLv1.loadRewardedVideo("YOUR_ADMOB_REWARDED_LV1_ID");
        	fbVideo.ShowRewardedVideoLv2();
        } 
	}
}
