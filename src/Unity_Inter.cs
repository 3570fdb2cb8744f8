/*
 * Tracks whether a Unity Ads interstitial placement is ready and shows it. LoadAd only polls
 * Advertisement.IsReady and caches the answer in isLoaded; it does not request a load.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Unity_Inter
{
    public bool isLoaded;
    private string DebugTag = "InterAd ";
    public void LoadAd(string AdId)
    {
        if (isLoaded)
        {
            return;
        }
        if (Advertisement.IsReady(AdId))
        {
            Debug.Log(DebugTag + " unityadisloaded");
            isLoaded = true;

        }
        else
        {
            isLoaded = false;
        }
    }

    public void ShowAd(string AdId)
    {
        // isLoaded is cleared before showing, so a LoadAd during or after playback polls the SDK
        // again.
        isLoaded = false;
        Debug.Log(DebugTag + " unityadisShow");
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(AdId, options);
    }
    public void HandleShowResult(ShowResult result)
    {
        // Finished, skipped and failed are treated alike: isLoaded is reset and
        // InterAd_Ctrl.Instance.LoadInterAd is called.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log(DebugTag + "The ad was successfully shown.");
               
                isLoaded = false;
           
                InterAd_Ctrl.Instance.LoadInterAd();
                break;
            case ShowResult.Skipped:

                Debug.Log(DebugTag + "The ad was skipped before reaching the end.");
            
                isLoaded = false;
           
                InterAd_Ctrl.Instance.LoadInterAd();
                break;
            case ShowResult.Failed:
                Debug.Log(DebugTag + "The ad failed to be shown.");
         
                isLoaded = false;
                
                InterAd_Ctrl.Instance.LoadInterAd();
                break;
        }
    }
}
