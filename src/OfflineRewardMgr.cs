using System;
using UnityEngine;

/// <summary>Offline (idle) reward timer: how long the game was closed or in the background.</summary>
public class OfflineRewardMgr
{
    private static OfflineRewardMgr _instance;

    /// <summary>Seconds between the last save and the last start or return to the game.</summary>
    public int offlineSeconds;

    private DateTime lastCloseTime;

    public static OfflineRewardMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new OfflineRewardMgr();
            }
            return _instance;
        }
    }

    public void Init()
    {
        lastCloseTime = ES2.Exists("offlineCloseTime") ? ES2.Load<DateTime>("offlineCloseTime") : DateTime.Now;
        RefleshOfflineTime();
    }

    /// <summary>Save hook: the game closes or goes to the background now.</summary>
    public void OnCloseGame()
    {
        lastCloseTime = DateTime.Now;
        ES2.Save(lastCloseTime, "offlineCloseTime");
    }

    public void RefleshOfflineTime()
    {
        offlineSeconds = Math.Max(0, (int)(DateTime.Now - lastCloseTime).TotalSeconds);
        Debug.Log("OfflineRewardMgr offline seconds: " + offlineSeconds);
    }
}
