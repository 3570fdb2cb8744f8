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

    /// <summary>"击杀坦克总数" checks the total kills, "单局杀人数" the best kills in a round.</summary>
    public void ShowTip(string achievementName)
    {
        int level = achievementName == "击杀坦克总数" ? MyAchievementData.GetMyKillCountLevel() : MyAchievementData.GetMyKillBestValueLevel();
        bool shown = achievementName == "击杀坦克总数" ? level == 0 || MyAchievementData.Instance.MyKillCountTip[level - 1] : level == 0 || MyAchievementData.Instance.MyKillBestCountTip[level - 1];
        if (shown)
        {
            return;
        }
        if (achievementName == "击杀坦克总数")
        {
            MyAchievementData.SetMyKillCountTip(level - 1, true);
        }
        else
        {
            MyAchievementData.SetMyKillBestCountTip(level - 1, true);
        }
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
