using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Free-trial ("demo") tanks: a video lends a locked tank for one round, after which its purchase
/// is offered. Each tank is lent once; the player's own tank comes back when the trial ends.
/// </summary>
public class TankFreeManager : Singleton<TankFreeManager>
{
    /// <summary>What buying the trial tank grants besides the tank.</summary>
    public class DemoTankInfo
    {
        public int rewardCoinCount;
        public int rewardGemCount;
    }

    /// <summary>Raised when the trial tank's purchase is paid.</summary>
    public static Action tanFreeBuySuccessEvent;

    /// <summary>True while a trial round is being played.</summary>
    public bool isFreePlay;
    /// <summary>True once the purchase offer has been shown; startTiming is when.</summary>
    public bool isShowStart;
    public DateTime startTiming;
    public int demoTankId;

    private bool isShowMain = true;
    private int ownTankId;
    private List<int> triedTanks = new List<int>();
    private DemoTankInfo demoInfo = new DemoTankInfo { rewardCoinCount = 2000, rewardGemCount = 100 };
    private Text priceTxt;

    private TankFreeManager() { }

    public void Init()
    {
        TjTools tools = Singleton<TjTools>.Instance;
        triedTanks = ES2.Exists("demoTriedTanks") ? ES2.LoadList<int>("demoTriedTanks") : new List<int>();
        isFreePlay = tools.LoadES2<bool>("demoIsFreePlay");
        demoTankId = tools.LoadES2<int>("demoTankId");
        ownTankId = tools.LoadES2<int>("demoOwnTankId");
        isShowMain = tools.LoadES2<bool>("demoIsShowMain", true);
    }

    /// <summary>A trial cut off by closing the game ends now.</summary>
    public void StartInit()
    {
        if (isFreePlay)
        {
            isFreePlay = false;
            MarkCurrentFreeTank();
        }
    }

    public void OnCloseGame()
    {
        ES2.Save(triedTanks, "demoTriedTanks");
        ES2.Save(isFreePlay, "demoIsFreePlay");
        ES2.Save(demoTankId, "demoTankId");
        ES2.Save(ownTankId, "demoOwnTankId");
        ES2.Save(isShowMain, "demoIsShowMain");
    }

    /// <summary>The trial round was played with the lent tank.</summary>
    public bool IsFreePlayFinish()
    {
        return GlobalPersistanceData.MyCurrentTankID.Value == demoTankId;
    }

    /// <summary>A tank not yet lent.</summary>
    public bool isFreeTank(int tankId)
    {
        return !triedTanks.Contains(tankId);
    }

    /// <summary>Lends tankId for the next round, remembering the player's own tank.</summary>
    public void UpdateCurrentDemoTankInfo(int tankId)
    {
        if (!isFreePlay)
        {
            ownTankId = GlobalPersistanceData.MyCurrentTankID.Value;
        }
        demoTankId = tankId;
        isFreePlay = true;
    }

    /// <summary>Ends the trial: the tank counts as lent, goes back to the offer and the player's own tank is selected again.</summary>
    public void MarkCurrentFreeTank()
    {
        if (!triedTanks.Contains(demoTankId))
        {
            triedTanks.Add(demoTankId);
        }
        if (GlobalPersistanceData.getTankFree(demoTankId).free.Value == 2)
        {
            GlobalPersistanceData.setTankFree(demoTankId, 1);
        }
        if (ownTankId != 0 && GlobalPersistanceData.MyCurrentTankID.Value == demoTankId)
        {
            GlobalPersistanceData.SetMyCurrentTankID(ownTankId);
        }
    }

    /// <summary>Whether the main menu still shows the trial-tank offer.</summary>
    public void SetIsShowMain(bool show)
    {
        isShowMain = show;
    }

    public DemoTankInfo GetCurrentDemoInfo()
    {
        return demoInfo;
    }

    public string GetCurrentDemoGoodId()
    {
        return "demotank_" + demoTankId;
    }

    /// <summary>The trial tank's price as "unit amount": the store's local price when LocalMoney has it.</summary>
    public Text GetCurrentPriceTxt()
    {
        if (!priceTxt)
        {
            priceTxt = new GameObject("demoPriceTxt").AddComponent<Text>();
        }
        LocalMoneyInfo info = LocalMoney.instance ? LocalMoney.instance.GetLocalInfo(GetCurrentDemoGoodId()) : null;
        priceTxt.text = info != null ? info.currency + " " + info.amount : "$ 4.99";
        return priceTxt;
    }
}
