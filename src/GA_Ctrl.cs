/// <summary>Screen and button analytics, recorded through GameAnalysticCtrl.</summary>
public static class GA_Ctrl
{
    /// <summary>
    /// Every event goes under the fixed category "GA_Ctrl". The label is turned into text with
    /// ToString, so a bool becomes "True" or "False" and an int becomes its digits. Every caller in
    /// this class passes a boxed int or bool, never null.
    /// </summary>
    static void Send(string action, object label)
    {
        Singleton<GameAnalysticCtrl>.Instance.SendGA("GA_Ctrl", action, label.ToString());
    }

    public static void GameRank(int rank) { Send("GameRank", rank); }
    /// <summary>
    /// The minute is folded into the action name. For minute 3 at level 7 the action is
    /// "MyTankDied_3" and the label is "7".
    /// </summary>
    public static void MyTankDied(int minute, int level) { Send("MyTankDied_" + minute, level); }
    public static void ScreenReviveClick() { Send("ScreenReviveClick", 1); }
    public static void ScreenContinueclick() { Send("ScreenContinueclick", 1); }
    public static void ScreenReviveloaded(bool videoReady) { Send("ScreenReviveloaded", videoReady); }
    public static void SettlementScreeneviveloaded(bool videoReady) { Send("SettlementScreeneviveloaded", videoReady); }
    public static void Settlementcontinue() { Send("Settlementcontinue", 1); }
    public static void SettlementDoubleCoinClick() { Send("SettlementDoubleCoinClick", 1); }
    public static void ShareCount(bool shared) { Send("ShareCount", shared); }
    public static void clickset() { Send("clickset", 1); }
    public static void interAdsShow(bool shown) { Send("interAdsShow", shown); }
}
