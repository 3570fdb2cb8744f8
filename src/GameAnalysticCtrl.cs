using System;
using UnityEngine;

/// <summary>
/// Game-analytics wrapper. Every event is fire-and-forget: it is logged and handed to the in-house
/// Hw analytics (UserAttribute), which queues it until it can be sent.
/// </summary>
public class GameAnalysticCtrl : Singleton<GameAnalysticCtrl>
{
    /// <summary>Placement of the rewarded video being shown (0 revive, 1 interstitial switch, 2 free gems/trial tank, 4 native gems, 5 coin card, 6 gem card, 7 exp card).</summary>
    public int videoId;
    /// <summary>Placement of the interstitial (0 settlement, 1 time-limit end).</summary>
    public int interId;
    /// <summary>True until the first match ever has been entered.</summary>
    public bool isFirstEnterGame = PlayerPrefs.GetInt("GA_EnterGame") == 0;
    /// <summary>True once the player has revived in the current match.</summary>
    public bool isRevive;

    private int playTimes = PlayerPrefs.GetInt("GA_PlayTimes");
    private DateTime startGameTime = DateTime.Now;

    private GameAnalysticCtrl() { }

    public void SendGA(string category, string action, string label)
    {
        Debug.Log("GA " + category + " | " + action + " | " + label);
        UserAttribute._instance.LogEvent(HwAnalyticEventType.custom, category, action, label);
    }

    private int PlaySeconds()
    {
        return (int)(DateTime.Now - startGameTime).TotalSeconds;
    }

    public void AddPlayTimes()
    {
        playTimes++;
        SendGA("Game", "PlayTimes", playTimes.ToString());
    }

    /// <summary>A match starts: its play time counts from now and it has no revive yet.</summary>
    public void UpdateStartGameTime()
    {
        startGameTime = DateTime.Now;
        isRevive = false;
    }

    public void GA_EnterGame()
    {
        isFirstEnterGame = false;
        PlayerPrefs.SetInt("GA_EnterGame", 1);
        SendGA("Game", "EnterGame", "1");
    }

    public void GA_HomeBtn() { SendGA("Settlement", "HomeBtn", videoId.ToString()); }
    public void GA_RestartBtn() { SendGA("Settlement", "RestartBtn", videoId.ToString()); }
    public void GA_ReviveShow() { SendGA("Revive", "Show", GlobalPersistanceData.CurrentGameMode.ToString()); }
    public void GA_PlaychristmasModle() { SendGA("Game", "ChristmasModle", "1"); }
    public void GA_GameTime(string time) { SendGA("GameTime", time, playTimes.ToString()); }
    public void GA_SetBt(string button) { SendGA("Settings", button, "1"); }
    public void GA_SettlementScreen(string modeName) { SendGA("SettlementScreen", modeName, PlaySeconds().ToString()); }
    public void GA_ShareSettlement(int gem) { SendGA("Settlement", "Share", gem.ToString()); }
    public void GA_EndlseeTime(int kills) { SendGA("EndlessTime", PlaySeconds().ToString(), kills.ToString()); }
    public void GA_EndlessTimeRevive(int kills) { SendGA("EndlessTimeRevive", PlaySeconds().ToString(), kills.ToString()); }
    public void GA_TimeLimitTime(int kills) { SendGA("TimeLimitTime", PlaySeconds().ToString(), kills.ToString()); }
    public void GA_TimelimitTimeRevive(int kills) { SendGA("TimeLimitTimeRevive", PlaySeconds().ToString(), kills.ToString()); }
    public void GA_NoReviveWatchVedio(int kills) { SendGA("NoReviveWatchVedio", PlaySeconds().ToString(), kills.ToString()); }

    /// <summary>Save hook: keeps the play count.</summary>
    public void OnCloseGame()
    {
        PlayerPrefs.SetInt("GA_PlayTimes", playTimes);
    }
}
