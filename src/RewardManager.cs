using System;
using UnityEngine;

/// <summary>Grants a reward and reports it; onClose runs when the reward popup is done.</summary>
public class RewardManager : MonoSingleton<RewardManager>
{
    public void Init()
    {
        Debug.Log("RewardManager Init");
    }

    /// <summary>count is the amount, or the tank id for a tank skin.</summary>
    public void ShowReward(RewardType type, RewardGood good, int count, Action onClose = null)
    {
        Debug.Log("RewardManager " + type + ": " + good + " x" + count);
        switch (good)
        {
            case RewardGood.coin:
                GlobalPersistanceData.AddCoin(count);
                break;
            case RewardGood.gem:
                GlobalPersistanceData.AddGem(count);
                break;
            case RewardGood.tankSkin:
                // 0: owned, no longer a trial candidate (1) or a trial in use (2).
                GlobalPersistanceData.setTankFree(count, 0);
                break;
            case RewardGood.coinBufferfive:
                Singleton<PlayerBufferCtrl>.Instance.AddCoinBufffer(PlayerBufferCtrl.fivetimes, count);
                break;
            case RewardGood.expBufferfive:
                Singleton<PlayerBufferCtrl>.Instance.AddExpBuffer(PlayerBufferCtrl.fivetimes, count);
                break;
            case RewardGood.gemBufferfive:
                Singleton<PlayerBufferCtrl>.Instance.AddGemBufffer(PlayerBufferCtrl.fivetimes, count);
                break;
        }
        if (onClose != null)
        {
            onClose();
        }
    }
}
