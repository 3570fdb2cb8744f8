using System;

/// <summary>
/// Holder of every config table as loaded from Resources/GameData.json: one array per table,
/// named after the table with a leading underscore. Every row field is a string, parsed by
/// the callers.
/// </summary>
[Serializable]
public class GameData
{
    public LogicData[] _LevelData;
    public TankSkinConfigure[] _TankSkinConfigure;
    public TankUpgradeConfig[] _TankUpgradeConfig;
    public AIInitConfigure[] _AIInitConfigure;
    public AIConfigure[] _AIConfigure;
    public AIType[] _AIType;
    public LockCDConfigure[] _LockCDConfigure;
    public ReLoadConfigure[] _ReLoadConfigure;
    public InvincibleConfigure[] _InvincibleConfigure;
    public ReviveBuffConfigure[] _ReviveBuffConfigure;
    public DeathExpConfigure[] _DeathExpConfigure;
    public GameOverKillBonusConfigure[] _GameOverKillBonusConfigure;
    public GameOverLevelBonusConfigure[] _GameOverLevelBonusConfigure;
    public MissileConfigure[] _MissileConfigure;
    public ShellConfigure[] _ShellConfigure;
    public ShootGunConfigure[] _ShootGunConfigure;
    public BloodConfigure[] _BloodConfigure;
    public MExpConfigure[] _MExpConfigure;
    public MagnetConfigure[] _MagnetConfigure;
    public PropsModleBrambles[] _PropsModleBrambles;
    public PropsModleGrass[] _PropsModleGrass;
    public PropsModleHealth[] _PropsModleHealth;
    public PropsModleMine[] _PropsModleMine;
    public PropsModleMoreAttack[] _PropsModleMoreAttack;
    public SpikeConfigure[] _SpikeConfigure;
    public XuliFireConfigure[] _XuliFireConfigure;
    public CameraConfigure[] _CameraConfigure;
    public BattleDistanceConfigure[] _BattleDistanceConfigure;
    public NameConfigure[] _NameConfigure;
    public SignAwardConfigure[] _SignAwardConfigure;
    public TextConfigure[] _TextConfigure;
    public TipsByOrder[] _TipsByOrder;
    public TipsByRandom[] _TipsByRandom;
    public TipsTime[] _TipsTime;
    public LevelExpSkillConfig[] _LevelExpSkillConfig;
    public LevelRankSkillConfig[] _LevelRankSkillConfig;
    public LevelRewardConfigure[] _LevelRewardConfigure;
    public AchievementConfigure[] _AchievementKillCountConfigure;
    public AchievementConfigure[] _AchievementGameCountConfigure;
    public AchievementConfigure[] _AchievementKillBestCountConfigure;
    public AchievementConfigure[] _AchievementAccLoginDayConfigure;
    public AchievementConfigure[] _AchievementUsedSkinCountConfigure;
    public AchievementConfigure[] _AchievementShootShellCountConfigure;
    public AchievementConfigure[] _AchievementReciveCoinCountConfigure;
}

/// <summary>Tank stats of one level (table LevelData); rows 1 and up add Exp to the level step.</summary>
[Serializable]
public class LogicData
{
    public string Level, Health, Attack, AttackSpeed, MoveSpeed, ShootRange, ShellSpeed, BagCount, Crit,
        AttenuationCoefficient, AttackRange, Elastic, Through, Exp;
}

/// <summary>Stat multipliers of a skin; BagCount is added.</summary>
[Serializable]
public class TankSkinConfigure
{
    public string ID, Health, Attack, AttackSpeed, MoveSpeed, ShootRange, ShellSpeed, Crit, AttenuationCoefficient,
        AttackRange, BagCount;
}

/// <summary>Cost of one upgrade level (0..9) of a base tank; consumeTime in seconds.</summary>
[Serializable]
public class TankUpgradeConfig
{
    public string TankId, Level, consumeCoin, consumeTime;
}

/// <summary>AI wave of a game mode for a player-level range.</summary>
[Serializable]
public class AIInitConfigure
{
    public string Mode, MinLevel, MaxLevel, aiConfig, aiUpdateConfig;
}

/// <summary>Number of tanks of each AI type in a wave.</summary>
[Serializable]
public class AIConfigure
{
    public string ID, AI_1, AI_2, AI_3, AI_4, AI_5, AI_6, AI_7, AI_8, AI_9, AI_10, AI_11, AI_12, AI_13, AI_14, AI_15,
        AI_16, AI_17, AI_18, AI_19, AI_20, AI_21, AI_22, AI_23, AI_24, AI_25, AI_26, AI_27, AI_28, AI_29, AI_30;
}

/// <summary>Behaviour of one AI type "AI_1".."AI_30"; times in seconds.</summary>
[Serializable]
public class AIType
{
    public string ID, tankPrefab, findExp, useSkill, Radius, time, health, distance, dLockTime, dEscapeTime,
        dFollowTime, value, X, Y;
}

[Serializable]
public class LockCDConfigure { public string ID, lockCD; }

[Serializable]
public class ReLoadConfigure { public string ID, time; }

[Serializable]
public class InvincibleConfigure { public string time; }

[Serializable]
public class ReviveBuffConfigure { public string ID, holdOnTime, attackBuff, critBuff; }

/// <summary>Exp the killer gains for a victim of this level.</summary>
[Serializable]
public class DeathExpConfigure { public string Level, Exp; }

/// <summary>Coins per kill from this kill count up.</summary>
[Serializable]
public class GameOverKillBonusConfigure { public string KillCount, coin; }

/// <summary>Coins per tank level at the end of a match.</summary>
[Serializable]
public class GameOverLevelBonusConfigure { public string a; }

[Serializable]
public class MissileConfigure { public string ID, lHurtPrecent, sHurtPercent; }

[Serializable]
public class ShellConfigure { public string ID, HurtPercent; }

[Serializable]
public class ShootGunConfigure { public string ID, HurtPercent; }

[Serializable]
public class BloodConfigure { public string ID, maxCount, AddBlood; }

[Serializable]
public class MExpConfigure { public string ID, maxCount, AddExp; }

[Serializable]
public class MagnetConfigure { public string ID, maxCount, range, time; }

[Serializable]
public class PropsModleBrambles { public string ID, MaxCount, HoldOnTime, X, Z; }

[Serializable]
public class PropsModleGrass { public string ID, MaxCount, HoldOnTime; }

[Serializable]
public class PropsModleHealth { public string ID, MaxCount, AddHealth; }

[Serializable]
public class PropsModleMine { public string ID, MaxCount, Count, HoldOnTime, r, hurt; }

[Serializable]
public class PropsModleMoreAttack { public string ID, MaxCount, HoldOnTime, AttackSpeed; }

/// <summary>Spikes stay up holdOnTime seconds and down time seconds.</summary>
[Serializable]
public class SpikeConfigure { public string holdOnTime, time, hurt; }

/// <summary>Charge time of the charged shot at a tank level.</summary>
[Serializable]
public class XuliFireConfigure { public string Level, time; }

[Serializable]
public class CameraConfigure { public string minValue; }

[Serializable]
public class BattleDistanceConfigure { public string Distance; }

[Serializable]
public class NameConfigure { public string RangeName, Country; }

/// <summary>Sign-in reward of a day; AwardType 金币 coin, 宝石 gem, 皮肤 tank skin.</summary>
[Serializable]
public class SignAwardConfigure { public string Day, AwardType, AwardNum; }

/// <summary>A text in every language, one column per Language value.</summary>
[Serializable]
public class TextConfigure
{
    public string ID, CNSimple, CNTrad, English, Japanese, German, Swedish, Danish, Thai, Korean, Arabic, French,
        Portuguese, Russian;
}

/// <summary>Loading tip shown for the game count ID; content is a text id, style "1".."7".</summary>
[Serializable]
public class TipsByOrder { public string ID, content, sprite, style; }

[Serializable]
public class TipsByRandom { public string content, sprite, style; }

[Serializable]
public class TipsTime { public string time; }

[Serializable]
public class LevelExpSkillConfig { public string killCount, expCount; }

[Serializable]
public class LevelRankSkillConfig { public string rank, expCount; }

/// <summary>Player level reward; rewardType is a RewardGood number.</summary>
[Serializable]
public class LevelRewardConfigure { public string levelId, rewardGem, rewardCoin, isAuto, rewardType, rewardValue; }

/// <summary>Target of one achievement tier.</summary>
[Serializable]
public class AchievementConfigure { public string Target; }
