/*
 * Connects the Tenjin SDK at scene start, then requests the deferred deeplink and sends its ad
 * network and campaign id to analytics as install events.
 */
using System.Collections.Generic;
using UnityEngine;

public class TenJinsdk : MonoBehaviour
{
    void Start()
    {
        Tenjin.getInstance("YOUR_TENJIN_API_KEY").Connect();

        // Requested after Connect; the delegate receives the deeplink parameters.
        Tenjin.getInstance("YOUR_TENJIN_API_KEY").GetDeeplink(new Tenjin.DeferredDeeplinkDelegate(this.DeferredDeeplinkCallback));
    }

    public void DeferredDeeplinkCallback(Dictionary<string, string> data)
    {
        // Each key is checked separately, so zero, one or two events are sent.
        if (data.ContainsKey("ad_network"))
        {
            Debug.Log("InstallChannel: " + data["ad_network"]);
            Singleton<GameAnalysticCtrl>.Instance.SendGA("InstallChannel", data["ad_network"], "1");
        }
        if (data.ContainsKey("campaign_id"))
        {
            Debug.Log("InstallCampaign: " + data["campaign_id"]);
            Singleton<GameAnalysticCtrl>.Instance.SendGA("InstallCampaign", data["campaign_id"], "1");
        }
    }
}
