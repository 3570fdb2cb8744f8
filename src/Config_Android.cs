/// <summary>
/// These are mutable statics, so any reassignment is seen by every later reader.
/// </summary>
public class Config_Android
{
    /// <summary>
    /// The appid in this query exists nowhere else in this class.
    /// </summary>
    public static string SERVER_URL = "http://console.adserver.example/advertise/advlist?appid=52";
    public static string BUGLY_ID = "YOUR_BUGLY_APP_ID";
  
    public static string SHARE_TEXT = "Enjoy Soccer Pop with your friend";

	public static string BANNER_ID_MOPUB = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public static string INTER_ID_MOPUB = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public static string REWARD_ID_MOPUB = "YOUR_MOPUB_REWARDED_AD_UNIT_ID";
    public static string UPLTV_INTER_ID = "tankr_inter";
    public static string UPLTV_REWARD_ID = "tankr_reward";
    public static string FB_NATIVE_ID = "";
}
