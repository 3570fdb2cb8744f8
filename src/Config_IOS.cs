/// <summary>
/// Same field names as Config_Android.
/// </summary>
public class Config_IOS
{
	 public static string SERVER_HOST = "127.0.0.1";
	 public static string SERVER_URL = "http://" + SERVER_HOST + "/advertise/advlist?appid=77";
    public static string BUGLY_ID = "YOUR_BUGLY_APP_ID";
    public static string SHARE_TEXT = "Enjoy Tankr.io with your friend";
	public static string BANNER_ID_MOPUB = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public static string INTER_ID_MOPUB = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public static string REWARD_ID_MOPUB = "YOUR_MOPUB_REWARDED_AD_UNIT_ID";
    public static string UPLTV_INTER_ID = "tankr_inter";
    public static string UPLTV_REWARD_ID = "tankr_reward";
    public static string FB_NATIVE_ID = "YOUR_FACEBOOK_NATIVE_PLACEMENT_ID";
    /// <summary>
    /// The appid in SERVER_URL is written out literally, so changing APP_ID does not update
    /// SERVER_URL.
    /// </summary>
    public static string APP_ID = "77";
    public static string APP_KEY = "YOUR_HW_APP_KEY";
}
