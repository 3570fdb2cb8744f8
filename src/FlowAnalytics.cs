/// <summary>Funnel steps of a session ("a" start, "ga" ad watched, "m" menu, ...), recorded through GameAnalysticCtrl.</summary>
public class FlowAnalytics
{
    private static FlowAnalytics _instance;

    public static FlowAnalytics Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FlowAnalytics();
            }
            return _instance;
        }
    }

    public void GA_EVENT_GAME_FLOW(string step)
    {
        Singleton<GameAnalysticCtrl>.Instance.SendGA("GameFlow", step, "1");
    }
}
