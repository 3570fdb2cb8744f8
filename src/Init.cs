/*
 * Runs startup once and saves state when the app loses focus or quits. Awake sets the invariant
 * culture and initializes each data and manager singleton. Start then finishes the free-tank setup
 * and logs the launch analytics step. Start sets the static isInit flag last, so any later
 * instance skips both steps. Losing focus or quitting makes each manager save its state, and
 * regaining focus refreshes the offline-reward time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Init : MonoSingleton<Init>
{
    /// <summary>
    /// Static, so it outlives scene loads and new copies of this component.
    /// </summary>
    private static bool isInit = false;

    void Awake()
    {
        if (isInit) {
            return;
        }
        // The config data writes its numbers with a point, whatever the device's language.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        MyInfoData.Init();
        if (GameAnalysticCtrl.Instance != null) {
        }
        PlayerInfoSystem.Instance.Init();
        PlayerBufferCtrl.Instance.Init();
        UITweenTool.Instance.Init();
        SubscriptionCtrl.Instance.Init();
        UnityStoreKitMgr.Instance.Init();
        InterChangeToVedio.Instace.Init();
        RewardManager.Instance.Init();

        TankFreeManager.Instance.Init();
        TankUpgradeManager.Instance.Init();

        OfflineRewardMgr.Instance.Init();

        TaskMgr.Instance.Init();
    }
    private void Start()
    {
        if (isInit) {
            return;
        }
        // Runs in Start, after every Init call in Awake has finished.
        TankFreeManager.Instance.StartInit();


        FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("a");
        isInit = true;
    }

    void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            PlayerBufferCtrl.Instance.OnDestroy();
            InterChangeToVedio.Instace.OnCloseGame();
            GameAnalysticCtrl.Instance.OnCloseGame();
            TankFreeManager.Instance.OnCloseGame();
            OfflineRewardMgr.Instance.OnCloseGame();

            TankUpgradeManager.Instance.OnCloseGame();

            TaskMgr.Instance.OnCloseGame();
        }
        else {
            OfflineRewardMgr.Instance.RefleshOfflineTime();
        }
    }

    void OnApplicationQuit() {
        PlayerBufferCtrl.Instance.OnDestroy();
        InterChangeToVedio.Instace.OnCloseGame();
        GameAnalysticCtrl.Instance.OnCloseGame();
        TankFreeManager.Instance.OnCloseGame();
        TankUpgradeManager.Instance.OnCloseGame();
        OfflineRewardMgr.Instance.OnCloseGame();
        TaskMgr.Instance.OnCloseGame();
        Debug.Log("OnApplicationQuit");
    }
}
