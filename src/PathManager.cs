/// <summary>
/// Holds the resource paths and names used to load prefabs, sprites and sounds. Values are passed
/// as written: ParticalManger gives uicoin, uigem, upskill and upskill_1 to Resources.Load, and
/// GemPartical gives getgemsAudio to MasterAudio as a sound name. Some values carry a folder prefix
/// such as Prefab/ or UI/, and others are bare names. Static fields can be reassigned at run time.
/// The const entries, from coinBuffer5Img through the task region, are fixed at compile time.
/// </summary>
public class PathManager
{
    /// <summary>
    /// Has no initial value, so it stays null until something assigns it.
    /// </summary>
    public static string comment;
    public static string easytouch = "P_Novice_guide_Lead_frame_1";
    public static string downLan = "P_Novice_guide_Lead_frame_2";

    public static string arrow = "P_Novice_guide_Red_indicator_box";

    public static string eatBlood = "Prefab/P_Restore_HP";
    public static string eatExp = "Prefab/P_gain_experience";
    public static string fullBlood = "Prefab/P_Full_blood_upgrade";
    public static string stabbed = "Prefab/P_tank_stabbed_loop";
    public static string death = "Tank_Eeplosion";
    public static string upSkill = "Prefab/P_Upgrade_properties";
    public static string invincible = "Prefab/P_invincible";
    public static string magnet = "Magnet";
    /// <summary>
    /// uicoin and uigem feed ParticalManger types 0 and 1; upskill and upskill_1 feed types 2 and
    /// 3.
    /// </summary>
    public static string uigem = "P_zuanshi";
    public static string uicoin = "P_jinbi";
    public static string upskill = "p_tank_upgrade";
    public static string upskill_1 = "p_tank_upgrade_1";



    public static string shadow = "shadowImg";

    public static string ButtonClickbackAudio = "Audio/ButtonClickback";
    public static string eatexpAudio = "eatexp";
    /// <summary>
    /// Played through MasterAudio under this bare name, with no Audio/ prefix like the click and
    /// skin sounds.
    /// </summary>
    public static string getgemsAudio = "getgems";
    public static string  gethealthAudio = "gethealth";
    public static string skinbuttonAudio = "Audio/skinbutton";
    public static string levelupAudio = "Audio/levelup";
    public static string timmingAudio = "second";
	public static string goAudio = "go";

    public static string lablebkYellow = "UI/level/金色";
    public static string lablebkGre = "UI/level/灰色";
    public static string purpleBk = "UI/level/purple";
    public static string blue = "UI/level/blue";



    /// <summary>
    /// Being const, these and the entries through the task region can serve as switch case labels
    /// but cannot be changed at run time.
    /// </summary>
    public const string coinBuffer5Img = "UI/shop/coinCard5";
    public const string expBuffer5Img = "UI/shop/expCard5";
    public const string gemBuffer5Img = "UI/shop/gemCard5";

    public const string giftImg = "gameover/gift";

    public const string addMenueImg = "UI/add";
    public const string subMenueImg = "UI/sub";

    public const string oneCrown = "huangguan_jin";
    public const string twoCrown = "huangguan_yin";
    public const string threeCrown = "huangguan_tong";


    /// <summary>
    /// Page names hold non-ASCII text, so the string must match the asset name character for
    /// character.
    /// </summary>
    public const string TankUpgradePagePrePath = "坦克升级系统";
    public const string offlineRewardPrePath = "离线奖励界面";
    public const string OfflineScenesPagePath = "挂机场景界面";

    public const string taskTipPagePath = "taskTipPanel";

    public const string skillIconImg = "UI/skill";

    #region TaskIconImg

    public const string killTank = "UI/task/击杀坦克总数";
    public const string gameUPgrade = "UI/task/在游戏中升到xx级";
    public const string killModle = "UI/task/使用不同的皮肤游戏";
    public const string playTimes = "UI/task/游戏局数";
    public const string upgradeTimes = "UI/task/升级xx次";
    public const string attackTimes = "UI/task/一共发射炮弹";
    public const string watchVedioTimes = "UI/task/看x次视频";
    public const string demoPlayTimes = "UI/task/进行x次试玩";

    public const string choiceToggleImg = "UI/shopping/当前选项";
    public const string unChoiceToggleImg = "UI/shopping/未选项";

    public const string activeRewardBtImg = "UI/task/达成按钮";
    public const string unActiveRewardBtImg = "UI/task/未达成按钮";

    #endregion

    /// <summary>
    /// Entries from here on are static again and can be reassigned at run time.
    /// </summary>
    public static string rewardPanelPre = "RewardPanel";

    public static string gemPath = "UI/shop/钻石3";

    public static string coinPath = "UI/shop/金币奖励";

    public static string coinBufferImg = "UI/shop/coinCard";
    public static string expBufferImg = "UI/shop/expCard";
    public static string gemBufferImg = "UI/shop/gemCard";

    public static string gemPath1 = "UI/shop/钻石1";
    public static string coinPath1 = "UI/shop/金币1";
    public static string gemPath_Midle = "UI/shop/钻石2";
    public static string coinPath_Midle = "UI/shop/金币2";
    public static string gemPath_high = "UI/shop/钻石4";
    public static string coinPath_high = "UI/shop/金币4";
}
