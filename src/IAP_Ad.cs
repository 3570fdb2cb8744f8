using System;
using UniRx;
using UnityEngine;

/// <summary>
/// Static facade for rewarded video, interstitials and purchases. A video is shown through
/// AdMgr; its reward or failure comes back through OnAdResult to the pending callback.
/// </summary>
public static class IAP_Ad
{
    /// <summary>True while some rewarded video is loaded; AdMgr keeps it in step.</summary>
    public static ReactiveProperty<bool> IsVideoADPlayable = new ReactiveProperty<bool>(false);

    public static bool IsFirstDiedNewuser;
    public static string IsFirstDiedNewuserKey = "IsFirstDiedNewuser";

    private static AdCallback pendingCallback;
    private static Action pendingFinish;

    public static void SetIsVideoADPlayable(bool playable)
    {
        IsVideoADPlayable.Value = playable;
    }

    /// <summary>Every placement slot plays the same loaded videos.</summary>
    public static bool GetIsVideoADPlayable(int slot)
    {
        return IsVideoADPlayable.Value;
    }

    public static void ShowAD(AdCallback callback)
    {
        ShowAD(callback, null);
    }

    /// <summary>
    /// Plays a rewarded video; on reward the callback grants its good, then onFinish runs. With no
    /// video ready, eventNoadOnPlaying hands the listener this same request to retry.
    /// </summary>
    public static void ShowAD(AdCallback callback, Action onFinish)
    {
        if (!IsVideoADPlayable.Value)
        {
            GameEvent.eventNoadOnPlaying.Invoke(() => ShowAD(callback, onFinish));
            return;
        }
        pendingCallback = callback;
        pendingFinish = onFinish;
        AdMgr.Instance.ShowRewardAd();
    }

    /// <summary>Called by AdMgr when the shown video ends, rewarded or not.</summary>
    public static void OnAdResult(bool rewarded)
    {
        AdCallback callback = pendingCallback;
        Action finish = pendingFinish;
        pendingCallback = null;
        pendingFinish = null;
        if (callback == null)
        {
            return;
        }
        if (rewarded)
        {
            callback.OnReward();
            if (finish != null) finish();
        }
        else
        {
            callback.OnFail();
        }
    }

    /// <summary>An interstitial, or a video in its place, as InterChangeToVedio decides.</summary>
    public static void ShowInterAd()
    {
        InterChangeToVedio.Instace.ShowInter();
    }

    /// <summary>Buys a good from the store; OnBuyResult takes the store's answer.</summary>
    public static void RequestBuy(string productId)
    {
        Debug.Log("IAP RequestBuy " + productId);
        ZALNERIO.IAPCtrl.BuyProduct(productId, paid => OnBuyResult(productId, paid));
    }

    /// <summary>
    /// The store's answer to a purchase. Only a paid answer grants the good: the trial-tank good
    /// raises TankFreeManager.tanFreeBuySuccessEvent.
    /// </summary>
    public static void OnBuyResult(string productId, bool paid)
    {
        Debug.Log("IAP " + productId + (paid ? " paid" : " not paid"));
        if (!paid)
        {
            return;
        }
        GameEvent.eventLocalMoneySuccess.Invoke();
        if (productId == Singleton<TankFreeManager>.Instance.GetCurrentDemoGoodId() && TankFreeManager.tanFreeBuySuccessEvent != null)
        {
            TankFreeManager.tanFreeBuySuccessEvent();
        }
    }

    /// <summary>What a rewarded video grants.</summary>
    public class AdCallback
    {
        public virtual void OnReward() { }
        public virtual void OnFail() { }
    }

    /// <summary>Revives the player through GameCtrl's game-over handler.</summary>
    public class AdCallbackRevive : AdCallback
    {
        private ReviveType reviveType;

        public AdCallbackRevive(ReviveType reviveType)
        {
            this.reviveType = reviveType;
        }

        public override void OnReward()
        {
            Debug.Log("AdCallbackRevive " + reviveType);
            Singleton<GameAnalysticCtrl>.Instance.isRevive = true;
            // Counted against AdMgr.reviveCount, which the game-over screen checks before offering one.
            GameOverUIController.reviveTimes++;
            GameEvent.evtGameOver.Invoke(GameOverOperationType.revive);
            // The game-over screen hid the HUD; its revive buttons leave showing it to this callback.
            GameCanvasGroupCtrl.instance.Show();
        }
    }

    /// <summary>Adds gemCount gems, records the placement tag, then runs onReward.</summary>
    public class AdCallbackGem : AdCallback
    {
        private int gemCount;
        private string tag;
        private Action onReward;

        public AdCallbackGem(int gemCount, string tag, Action onReward)
        {
            this.gemCount = gemCount;
            this.tag = tag;
            this.onReward = onReward;
        }

        public override void OnReward()
        {
            Singleton<GameAnalysticCtrl>.Instance.SendGA("VideoGem", tag, gemCount.ToString());
            if (gemCount > 0) GlobalPersistanceData.AddGem(gemCount);
            if (onReward != null) onReward();
        }
    }

    /// <summary>Adds one five-times charge of the good's buffer card, then runs onReward.</summary>
    public class AdCallBackBuffer : AdCallback
    {
        private RewardGood good;
        private Action onReward;

        public AdCallBackBuffer(RewardGood good, Action onReward)
        {
            this.good = good;
            this.onReward = onReward;
        }

        public override void OnReward()
        {
            switch (good)
            {
                case RewardGood.coinBufferfive:
                    Singleton<PlayerBufferCtrl>.Instance.AddCoinBufffer(PlayerBufferCtrl.fivetimes, 1);
                    break;
                case RewardGood.expBufferfive:
                    Singleton<PlayerBufferCtrl>.Instance.AddExpBuffer(PlayerBufferCtrl.fivetimes, 1);
                    break;
                case RewardGood.gemBufferfive:
                    Singleton<PlayerBufferCtrl>.Instance.AddGemBufffer(PlayerBufferCtrl.fivetimes, 1);
                    break;
            }
            if (onReward != null) onReward();
        }
    }

    /// <summary>Runs onReward when the video is watched, onFail when it is not.</summary>
    public class AdCallBackCommon : AdCallback
    {
        private Action onReward;
        private Action onFail;

        public AdCallBackCommon(Action onReward) : this(onReward, null) { }

        public AdCallBackCommon(Action onReward, Action onFail)
        {
            this.onReward = onReward;
            this.onFail = onFail;
        }

        public override void OnReward()
        {
            if (onReward != null) onReward();
        }

        public override void OnFail()
        {
            if (onFail != null) onFail();
        }
    }

    /// <summary>Credits the kill coins once more, doubling them.</summary>
    public class AdCallbackDoubleCoin : AdCallback
    {
        private int coins;

        public AdCallbackDoubleCoin(int coins)
        {
            this.coins = coins;
        }

        public override void OnReward()
        {
            GlobalPersistanceData.AddCoin(coins);
        }
    }
}
