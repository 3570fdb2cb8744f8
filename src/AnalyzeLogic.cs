/// <summary>Settlement analytics, recorded through GameAnalysticCtrl.</summary>
public static class AnalyzeLogic
{
    public static void LogEvent(string category, string action, string label)
    {
        // Passes the three strings to SendGA on the shared GameAnalysticCtrl singleton without
        // changing them.
        Singleton<GameAnalysticCtrl>.Instance.SendGA(category, action, label);
    }
}
