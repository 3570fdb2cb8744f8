/// <summary>
/// These are mutable statics, so any reassignment is seen by every later reader.
/// </summary>
public class Config_Android
{
    /// <summary>
    /// Host of the ad-config server; a setting, pointing at this machine.
    /// </summary>
    public static string SERVER_HOST = "127.0.0.1";
    /// <summary>
    /// The appid in this query is APP_ID.
    /// </summary>
    public static string SERVER_URL = "http://" + SERVER_HOST + "/advertise/advlist?appid=52";
    public static string BUGLY_ID = "YOUR_BUGLY_APP_ID";
  
    public static string SHARE_TEXT = "Enjoy Soccer Pop with your friend";

	public static string BANNER_ID_MOPUB = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public static string INTER_ID_MOPUB = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public static string REWARD_ID_MOPUB = "YOUR_MOPUB_REWARDED_AD_UNIT_ID";
    public static string UPLTV_INTER_ID = "tankr_inter";
    public static string UPLTV_REWARD_ID = "tankr_reward";
    public static string FB_NATIVE_ID = "";
    public static string APP_ID = "52";
    public static string APP_KEY = "YOUR_HW_APP_KEY";
}
