using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-match achievement toast: shows the achievement's name when a new tier of it is reached.
/// </summary>
public class AchievementGameCtrl : MonoBehaviour
{
    public static AchievementGameCtrl instance;

    public GameObject tip;
    public Text tipTxt;

    void Awake()
    {
        instance = this;
        tip.SetActive(false);
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// "击杀坦克总数" checks the total kills, "游戏局数" the games, "使用不同的皮肤游戏" the skins
    /// used, any other name the best kills in a round.
    /// </summary>
    public void ShowTip(string achievementName)
    {
        int level;
        List<bool> tips;
        Action<int, bool> setTip;
        switch (achievementName)
        {
            case "击杀坦克总数": level = MyAchievementData.GetMyKillCountLevel(); tips = MyAchievementData.Instance.MyKillCountTip; setTip = MyAchievementData.SetMyKillCountTip; break;
            case "游戏局数": level = MyAchievementData.GetMyGameCountLevel(); tips = MyAchievementData.Instance.MyGameCountTip; setTip = MyAchievementData.SetMyGameCountTip; break;
            case "使用不同的皮肤游戏": level = MyAchievementData.GetMyUseSkinCountLevel(); tips = MyAchievementData.Instance.MyUsedSkinCountTip; setTip = MyAchievementData.SetMyUsedSkinCountTip; break;
            default: level = MyAchievementData.GetMyKillBestValueLevel(); tips = MyAchievementData.Instance.MyKillBestCountTip; setTip = MyAchievementData.SetMyKillBestCountTip; break;
        }
        if (level == 0 || tips[level - 1])
        {
            return;
        }
        setTip(level - 1, true);
        tipTxt.text = achievementName;
        tip.SetActive(true);
        CancelInvoke("Hide");
        Invoke("Hide", 2f);
    }

    void Hide()
    {
        tip.SetActive(false);
    }
}
