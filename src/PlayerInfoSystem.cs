using UnityEngine;
using UniRx;

/// <summary>
/// Player profile: total exp and the level it gives, name and avatar. The level step starts at
/// 100 and grows by each LevelData Exp, as the tank levels do in a match.
/// </summary>
public class PlayerInfoSystem : Singleton<PlayerInfoSystem>
{
    private PlayerInfoSystem() { }

    public static ReactiveProperty<int> playerExp = new ReactiveProperty<int>(0);
    public static ReactiveProperty<int> playerLevel = new ReactiveProperty<int>(1);
    /// <summary>The level before the last exp gain.</summary>
    public static int lastLevel = 1;
    /// <summary>Resources path of the avatar sprite.</summary>
    public static ReactiveProperty<string> MyHeadSp = new ReactiveProperty<string>("Head/head1");
    /// <summary>Saved player name; null when none was set.</summary>
    public static string MyName;

    /// <summary>Exp every settlement gives on top of the kill and rank tiers.</summary>
    public int baseExp = 10;

    public void Init()
    {
        if (ES2.Exists("MyName"))
        {
            MyName = ES2.Load<string>("MyName");
        }
        playerExp.Value = ES2.Exists("playerExp") ? ES2.Load<int>("playerExp") : 0;
        playerLevel.Value = GetLevel(playerExp.Value);
        lastLevel = playerLevel.Value;
    }

    /// <summary>Stores the new total exp and raises eventUpgrade when the level goes up.</summary>
    public static void SetplayerExp(int exp)
    {
        lastLevel = playerLevel.Value;
        ES2.Save(exp, "playerExp");
        playerExp.Value = exp;
        int level = GetLevel(exp);
        playerLevel.Value = level;
        if (level > lastLevel)
        {
            GameEvent.eventUpgrade.Invoke(level);
        }
    }

    static int GetLevel(int exp)
    {
        int level = 1;
        int step = 100;
        for (int i = 1; i < 30; i++)
        {
            step += int.Parse(MyInfoData.getLevelData(i).Exp);
            if (exp < step)
            {
                break;
            }
            exp -= step;
            level++;
        }
        return level;
    }
}
