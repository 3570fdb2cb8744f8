using UnityEngine;

/// <summary>Subscription (VIP, no interstitials) state, kept in PlayerPrefs.</summary>
public class SubscriptionCtrl
{
    private static SubscriptionCtrl _instance;

    /// <summary>True while the player is subscribed; no interstitials then.</summary>
    public static bool isSubcrib;

    public static SubscriptionCtrl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SubscriptionCtrl();
            }
            return _instance;
        }
    }

    /// <summary>Reads the saved state and announces a running subscription.</summary>
    public void Init()
    {
        isSubcrib = PlayerPrefs.GetInt("isSubcrib") == 1;
        if (isSubcrib)
        {
            GameEvent.eventSubcrib.Invoke(1);
        }
    }
}
