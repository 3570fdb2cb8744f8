/*
 * Loads every config table once from the GameData text asset in Resources into the static
 * gameData, then serves rows through lookups that compare each table's string key column with the
 * value asked for. Init must run before any getter or tank setup, since gameData is null until
 * then and every lookup would throw. addTankEntityBasicData and replaceLevelStats combine a
 * level's LevelData row with the tank's skin row into the stat components of a tank entity,
 * parsing each string cell as they go. Most getters return null for a key with no row, while the
 * single-row getters read index 0 and throw on an empty table.
 */
using System;
using UnityEngine;

/// <summary>
/// Static config database: loads every table from Resources/GameData.json and looks rows up by
/// their key column.
/// </summary>
public static class MyInfoData
{
    /// <summary>Entity ID of the local player's tank.</summary>
    public static int ID = 1;
    /// <summary>Variant key of the blood, exp and magnet pickup tables.</summary>
    public static int num = 1;
    public static GameData gameData;

    public static void Init()
    {
        // Resources.Load gives null when no GameData text asset exists, so reading .text then
        // throws; a second call replaces gameData with a fresh parse.
        gameData = JsonUtility.FromJson<GameData>(Resources.Load<TextAsset>("GameData").text);
    }

    /// <summary>
    /// Adds the stat components of a new tank: LevelData row `level` times the multipliers of
    /// its skin (bag count added), as NoHealthSystem rebuilds them.
    /// </summary>
    public static void addTankEntityBasicData(GameEntity e, int level)
    {
        // The Level component holds level + 1 while the rows are read with level itself: for level
        // 0 the entity gets Level 1 and the stats of the LevelData row keyed "0".
        e.AddLevel(level + 1);
        // Extra speed 0, percent 1 and attack-speed buff 0 start the tank with no bonus; the
        // entity must already carry its tankSkinID, because replaceLevelStats reads it.
        replaceLevelStats(e, level, 0, 1, 0);
        // CurrentBagCount starts from the level row's BagCount alone, while BagCount in
        // replaceLevelStats also adds the skin's: a row of 2 and a skin of 1 give CurrentBagCount
        // 2 and BagCount 3.
        e.AddCurrentBagCount(int.Parse(getLevelData(level).BagCount));
        // The cannon shell every tank fires, as NoHealthSystem.rebuildAI sets it: with none a shell
        // hurts nobody and the tank shows no turret.
        e.ReplaceShellType(ShellTypeEnum.PaoDan);
    }

    /// <summary>
    /// Sets a tank's stats to the level's row times its skin (LevelUpSystem on a level change); the
    /// speed and attack-speed buffs given are kept beside them.
    /// </summary>
    public static void replaceLevelStats(GameEntity e, int level, float extraSpeed, float percent, float attackSpeedBuff)
    {
        // A level or skin id with no row gives null here, and the first Parse below then throws a
        // NullReferenceException; cells are parsed with the current culture, so the decimal
        // separator in the JSON has to match it.
        LogicData d = getLevelData(level);
        TankSkinConfigure s = getTankSkinConfigure(e.tankSkinID.tankSkinID);
        e.ReplaceExp(int.Parse(d.Exp));
        e.ReplaceHealth(float.Parse(d.Health) * float.Parse(s.Health));
        e.ReplaceAttack(float.Parse(d.Attack) * float.Parse(s.Attack));
        // Base move speed is row times skin, e.g. 5 × 1.2 = 6; the extra speed and percent passed
        // in are stored beside it unchanged, so a caller that passes the entity's current values
        // keeps them across a level change.
        e.ReplaceExtraSpeed(extraSpeed, float.Parse(d.MoveSpeed) * float.Parse(s.MoveSpeed), percent);
        // The same AttackSpeed product is stored here with the buff and again on its own in
        // AttackSpeed on the next line.
        e.ReplaceMoreAttackSpeed(float.Parse(d.AttackSpeed) * float.Parse(s.AttackSpeed), attackSpeedBuff);
        // The seconds between shots InputSystem reads; nothing else ever adds it.
        e.ReplaceAttackSpeed(float.Parse(d.AttackSpeed) * float.Parse(s.AttackSpeed));
        e.ReplaceShootRange(float.Parse(d.ShootRange) * float.Parse(s.ShootRange));
        e.ReplaceShellSpeed(float.Parse(d.ShellSpeed) * float.Parse(s.ShellSpeed));
        // BagCount is the only stat where the skin adds instead of multiplying: row 3 and skin 1
        // give 4.
        e.ReplaceBagCount(int.Parse(d.BagCount) + int.Parse(s.BagCount));
        e.ReplaceCrit(float.Parse(d.Crit) * float.Parse(s.Crit));
        e.ReplaceAttenuationCoefficient(float.Parse(d.AttenuationCoefficient) * float.Parse(s.AttenuationCoefficient));
        e.ReplaceAttackRange(float.Parse(d.AttackRange) * float.Parse(s.AttackRange));
        // Through and Elastic come from the level row alone; bool.Parse accepts only true or false
        // in any letter case, with surrounding whitespace, and throws FormatException on anything
        // else.
        e.ReplaceThrough(bool.Parse(d.Through));
        e.ReplaceElastic(bool.Parse(d.Elastic));
    }

    /// <summary>Null when the level has no row.</summary>
    public static LogicData getLevelData(int i) { return Array.Find(gameData._LevelData, r => r.Level == i.ToString()); }
    /// <summary>
    /// The skin id is compared as an exact, case-sensitive string; no match gives null.
    /// </summary>
    public static TankSkinConfigure getTankSkinConfigure(string skinId) { return Array.Find(gameData._TankSkinConfigure, r => r.ID == skinId); }
    /// <summary>The upgrade levels 0..9 of a base tank id, indexed by level.</summary>
    public static TankUpgradeConfig[] getTankUpgradeConfig(int baseTankId)
    {
        // Ids are compared as strings, so a TankId cell of "01" never matches base tank id 1; no
        // row gives an empty array.
        TankUpgradeConfig[] rows = Array.FindAll(gameData._TankUpgradeConfig, r => r.TankId == baseTankId.ToString());
        // Level cells are compared as numbers, so "10" sorts after "9", and a non-numeric Level
        // throws; FindAll returned a new array, so sorting leaves the table's order alone.
        Array.Sort(rows, (a, b) => int.Parse(a.Level).CompareTo(int.Parse(b.Level)));
        return rows;
    }
    public static AIInitConfigure getAIInitConfigure(string mode, int playerLevel)
    {
        // Returns the first row of the mode whose inclusive MinLevel..MaxLevel range holds
        // playerLevel: with ranges 1-5 and 5-10, level 5 gets the 1-5 row, and a level in no range
        // gives null. Rows of other modes are skipped before their levels are parsed.
        return Array.Find(gameData._AIInitConfigure, r => r.Mode == mode && int.Parse(r.MinLevel) <= playerLevel && playerLevel <= int.Parse(r.MaxLevel));
    }
    public static AIConfigure getAIConfigure(string key) { return Array.Find(gameData._AIConfigure, r => r.ID == key); }
    /// <summary>
    /// The eight getters below are aliases: each returns the same AIType row for the same id.
    /// </summary>
    public static AIType getAIInfoConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIAreaConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIFollowAttackConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIFindBlood(string aiType) { return getAIType(aiType); }
    public static AIType getAIEscapeConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIDelayedLockTimeConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIHurtConfigure(string aiType) { return getAIType(aiType); }
    public static AIType getAIBattleConfigure(string aiType) { return getAIType(aiType); }
    static AIType getAIType(string aiType) { return Array.Find(gameData._AIType, r => r.ID == aiType); }
    public static LockCDConfigure getLockCDConfigure(int id) { return Array.Find(gameData._LockCDConfigure, r => r.ID == id.ToString()); }
    public static ReLoadConfigure getReLoadConfigure(int id) { return Array.Find(gameData._ReLoadConfigure, r => r.ID == id.ToString()); }
    /// <summary>
    /// Single-row tables, as also read by the getters below that index [0], always give row 0 and
    /// throw IndexOutOfRangeException when the table is empty.
    /// </summary>
    public static InvincibleConfigure getInvincibleConfigure() { return gameData._InvincibleConfigure[0]; }
    public static ReviveBuffConfigure getReviveBuffConfigure(string id) { return Array.Find(gameData._ReviveBuffConfigure, r => r.ID == id); }
    public static DeathExpConfigure getDeathExpConfigure(int victimLevel) { return Array.Find(gameData._DeathExpConfigure, r => r.Level == victimLevel.ToString()); }
    /// <summary>The last row whose KillCount is reached.</summary>
    public static GameOverKillBonusConfigure getGameOverKillBonusConfigure(int killCount)
    {
        // Gives the highest reached tier only when rows are stored in ascending KillCount order:
        // with rows 0, 5 and 10, seven kills give the 5 row; kills below the first row give null.
        return Array.FindLast(gameData._GameOverKillBonusConfigure, r => int.Parse(r.KillCount) <= killCount);
    }
    public static GameOverLevelBonusConfigure getGameOverLevelBonusConfigure() { return gameData._GameOverLevelBonusConfigure[0]; }
    public static MissileConfigure getMissileConfigure(int id) { return Array.Find(gameData._MissileConfigure, r => r.ID == id.ToString()); }
    public static ShellConfigure getShellConfigure(int id) { return Array.Find(gameData._ShellConfigure, r => r.ID == id.ToString()); }
    public static ShootGunConfigure getShootGunConfigure(int id) { return Array.Find(gameData._ShootGunConfigure, r => r.ID == id.ToString()); }
    public static BloodConfigure getBloodConfigure(string id) { return Array.Find(gameData._BloodConfigure, r => r.ID == id); }
    public static MExpConfigure getMExpConfigure(string id) { return Array.Find(gameData._MExpConfigure, r => r.ID == id); }
    public static MagnetConfigure getMagnetConfigure(string id) { return Array.Find(gameData._MagnetConfigure, r => r.ID == id); }
    public static PropsModleBrambles getPropsModleBrambles(string id) { return Array.Find(gameData._PropsModleBrambles, r => r.ID == id); }
    public static PropsModleGrass getPropsModleGrass(string id) { return Array.Find(gameData._PropsModleGrass, r => r.ID == id); }
    public static PropsModleHealth getPropsModleHealth(string id) { return Array.Find(gameData._PropsModleHealth, r => r.ID == id); }
    public static PropsModleMine getPropsModleMine(string id) { return Array.Find(gameData._PropsModleMine, r => r.ID == id); }
    public static PropsModleMoreAttack getPropsModleMoreAttack(string id) { return Array.Find(gameData._PropsModleMoreAttack, r => r.ID == id); }
    public static SpikeConfigure getSpikeConfigure() { return gameData._SpikeConfigure[0]; }
    public static XuliFireConfigure getXuliFireConfigure(int level) { return Array.Find(gameData._XuliFireConfigure, r => r.Level == level.ToString()); }
    public static CameraConfigure getCameraConfigure() { return gameData._CameraConfigure[0]; }
    public static BattleDistanceConfigure getBattleDistance() { return gameData._BattleDistanceConfigure[0]; }
    /// <summary>A random name row.</summary>
    public static NameConfigure getNameConfigure() { return gameData._NameConfigure[UnityEngine.Random.Range(0, gameData._NameConfigure.Length)]; }
    public static SignAwardConfigure getSignAwardConfigure(int day) { return Array.Find(gameData._SignAwardConfigure, r => r.Day == day.ToString()); }
    /// <summary>Null when the id has no row.</summary>
    public static TextConfigure getTextConfigure(string id) { return Array.Find(gameData._TextConfigure, r => r.ID == id); }
    public static TipsByOrder getTipsByOrder(string id) { return Array.Find(gameData._TipsByOrder, r => r.ID == id); }
    public static int getTipsByOrderCount() { return gameData._TipsByOrder.Length; }
    /// <summary>
    /// Uniform pick as in getNameConfigure, with the same throw on an empty table.
    /// </summary>
    public static TipsByRandom getTipsByRandom() { return gameData._TipsByRandom[UnityEngine.Random.Range(0, gameData._TipsByRandom.Length)]; }
    /// <summary>
    /// The time cell of the first TipsTime row, returned as the raw string.
    /// </summary>
    public static string getTipsTime() { return gameData._TipsTime[0].time; }
    /// <summary>
    /// These three return the table arrays themselves, so a caller that writes into them changes
    /// what every later lookup sees.
    /// </summary>
    public static LevelExpSkillConfig[] getLevelExpSkillConfig() { return gameData._LevelExpSkillConfig; }
    public static LevelRankSkillConfig[] getLevelRankSkillConfig() { return gameData._LevelRankSkillConfig; }
    public static LevelRewardConfigure[] getLevelRewardConfigure() { return gameData._LevelRewardConfigure; }
}
