/*
 * Tracks three sets of data: each owned tank's upgrade level, the start time of each upgrade in
 * progress, and the tanks whose finished upgrade still has an animation to play. Init loads all
 * three from ES2, and OnCloseGame saves them. Completion arrives through
 * GameEvent.eventTankUpgradeSuccess, raised by MonoCtl's countdown and by RefleshTankUpgrade.
 * UpgradeEvent then clears the in-progress entry, queues the animation and raises the level. After
 * each change, and on every coin change, SetIsShowPoint recomputes the reactive red-dot flag. Init
 * must run first, since it creates the collections and the flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UniRx;

/// <summary>
/// 坦克升级相关,保存升级相关信息
/// </summary>
public class TankUpgradeManager : Singleton<TankUpgradeManager> {

    private TankUpgradeManager() { }

    /// <summary>
    /// Static red-dot flag: true when some owned tank's current-level cost is affordable or an
    /// upgrade animation is pending. It is null until Init runs.
    /// </summary>
    public static ReactiveProperty<bool> isShowPoint;

    /// <summary>
    /// 坦克对应的等级
    /// </summary>
    public Dictionary<int, int> dicTankLevel;

    /// <summary>
    /// 坦克升级信息
    /// </summary>
    public Dictionary<int, DateTime> dicTankUpgradeInfo;

    /// <summary>
    /// 升级坦克动画
    /// </summary>
    public List<int> tankUpgradeAniLis;

    /// <summary>
    /// ES2 save keys. Changing them orphans data saved under the old keys, and a fresh default is
    /// loaded.
    /// </summary>
    private string dicTankLevel_key = "TankUpgradeManager_dicTankLevel";
    private string dicTankUpgradeInfo_key = "TankUpgradeManager_dicTankUpgradeInfo";
    private string tankUpgradeAniLis_key = "TankUpgradeManager_tankUpgradeAniLis";

    /// <summary>
    /// 初始化(Awake中)
    /// </summary>
    public void Init()
    {
        isShowPoint = new ReactiveProperty<bool>();

        if (ES2.Exists(dicTankLevel_key)) {
            dicTankLevel = ES2.LoadDictionary<int, int>(dicTankLevel_key);
        } else {
            dicTankLevel = new Dictionary<int, int>();
            // A new save owns only tank 1 at level 0, which also indexes the first entry of its
            // config list.
            dicTankLevel.Add(1, 0); // 初始保存短小坦克1阶
        }

        if (ES2.Exists(tankUpgradeAniLis_key)) {
            tankUpgradeAniLis = ES2.LoadList<int>(tankUpgradeAniLis_key);
        } else {
            tankUpgradeAniLis = new List<int>();
        }

        if (ES2.Exists(dicTankUpgradeInfo_key)) {
            dicTankUpgradeInfo = ES2.LoadDictionary<int, DateTime>(dicTankUpgradeInfo_key);
        } else {
            dicTankUpgradeInfo = new Dictionary<int, DateTime>();
        }
        GameEvent.eventTankUpgradeSuccess.AddListener(UpgradeEvent);

        GlobalPersistanceData.Instance.MyCoin.Subscribe((coin) => { SetIsShowPoint(); });

        SetIsShowPoint();
    }

    public TankUpgradeConfig GetTankUpgradeConfig(int tankId)
    {
        // Variant ids above 1000 are reduced by integer division to the base id that levels are
        // stored under, e.g. 3002 becomes 3.
        if (tankId > 1000) {
            tankId /= 1000;
        }

        if (dicTankLevel.ContainsKey(tankId) == false) {
            return null;
        }

        // The stored level indexes the tank's config list. An unowned tank returns null rather
        // than a config.
        return MyInfoData.getTankUpgradeConfig(tankId)[dicTankLevel[tankId]];
    }


    public void UpgradeEvent(int tankId, TankUpgradeState tankUpgradeState)
    {
        // RefleshTankUpgrade also raises Upgrading states through this event; they are ignored
        // here and change no data.
        if (tankUpgradeState != TankUpgradeState.UpgradeSuccess) {
            return;
        }

        if (tankId > 1000)
        {
            tankId /= 1000;
        }

        // Clearing the start time ends the in-progress upgrade, so RefleshTankUpgrade will not
        // fire for it again.
        dicTankUpgradeInfo.Remove(tankId);
        if (tankUpgradeAniLis.Contains(tankId) == false) {
            tankUpgradeAniLis.Add(tankId);
        }
        if (dicTankLevel.ContainsKey(tankId)) {
            // Level 9 is the cap: a success at level 8 gives 9, and later successes only log and
            // leave 9. An unknown tank is added at level 0.
            if (dicTankLevel[tankId] >= 9) {
                Debug.LogError("已经升级到顶了");
                SetIsShowPoint();
                return;
            }
            dicTankLevel[tankId] += 1;
        } else {
            dicTankLevel.Add(tankId, 0);
        }
        SetIsShowPoint();
    }

    /// <summary>
    /// Re-derives the state of each upgrade in progress from its saved start time. Example:
    /// consumeTime "600" and a start 700 s ago give -100 and a success; a start 200 s ago gives 400
    /// and Upgrading.
    /// </summary>
    public void RefleshTankUpgrade()
    {
        if (dicTankUpgradeInfo == null) {
            return;
        }
        // Iterates a copy because a success event reaches UpgradeEvent, which removes the entry
        // from dicTankUpgradeInfo mid-loop.
        Dictionary<int, DateTime> copyOfDicTankUpgradeInfo = new Dictionary<int, DateTime>(dicTankUpgradeInfo);
        foreach (var item in copyOfDicTankUpgradeInfo)
        {
            TankUpgradeConfig tankUpgradeConfig = MyInfoData.getTankUpgradeConfig(item.Key)[dicTankLevel[item.Key]];
            int remainTime = int.Parse(tankUpgradeConfig.consumeTime) - (int)Singleton<TjTools>.Instance.GetSeconds(dicTankUpgradeInfo[item.Key], System.DateTime.Now);
            if (remainTime <= 0) {
                GameEvent.eventTankUpgradeSuccess.Invoke(item.Key, TankUpgradeState.UpgradeSuccess);
            } else {
                GameEvent.eventTankUpgradeSuccess.Invoke(item.Key, TankUpgradeState.Upgrading);
            }
        }
        SetIsShowPoint();
    }

    public void OnCloseGame()
    {
        // Each collection is saved only if present, so calling this before Init writes nothing.
        if (dicTankLevel != null) {
            ES2.Save(dicTankLevel, dicTankLevel_key);
        }

        if (dicTankUpgradeInfo != null) {
            ES2.Save(dicTankUpgradeInfo, dicTankUpgradeInfo_key);
        }

        if (tankUpgradeAniLis != null) {
            ES2.Save(tankUpgradeAniLis, tankUpgradeAniLis_key);
        }
    }


    public void IsMoneyEnough()
    {
    }

   /// <summary>
   /// consumeCoin is a string parsed as an int for each owned tank, and the loop stops at the first
   /// affordable one. Example: with 500 coins, a tank whose current-level cost is "300" sets the
   /// flag.
   /// </summary>
   public void SetIsShowPoint()
    {
        var isShow = false;
        foreach (var item in dicTankLevel) {
            var tankUpgradeConfig = MyInfoData.getTankUpgradeConfig(item.Key)[item.Value];
            if (GlobalPersistanceData.GetCoinCount() >= int.Parse(tankUpgradeConfig.consumeCoin)) {
                isShow = true;
                break;
            }
        }
        // A pending upgrade animation shows the dot whatever the coin count.
        if (tankUpgradeAniLis.Count > 0) {
            isShow = true;
        }
        isShowPoint.Value = isShow;
    }
}
