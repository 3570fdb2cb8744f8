/// <summary>One Hw analytics event waiting to be sent.</summary>
public class AnalyitcData
{
    public string category;
    public string action;
    public string label;
    public HwAnalyticEventType eventType;

    /// <summary>
    /// Stores the four arguments as given. Nothing is checked, so a null or empty category, action
    /// or label is kept exactly as passed.
    /// </summary>
    public AnalyitcData(string category, string action, string label, HwAnalyticEventType eventType)
    {
        this.category = category;
        this.action = action;
        this.label = label;
        this.eventType = eventType;
    }
}
