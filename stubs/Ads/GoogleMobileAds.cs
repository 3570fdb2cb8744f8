// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api; not the real SDK): no
// network. After LoadAd, OnAdLoaded (or OnAdFailedToLoad "No fill" when AdStandIn.NoFill) follows a
// couple of frames later; Show of a loaded ad gives OnAdRewarded (rewarded video, unless
// AdStandIn.CloseEarly) and then OnAdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        static RewardBasedVideoAd() { EngineHost.OnReset += () => instance = null; }
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdStandIn.Later(() =>
            {
                if (AdStandIn.NoFill) { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" }); return; }
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!loaded) { Debug.Log("RewardBasedVideoAd: no ad loaded to show"); return; }
            loaded = false;
            AdStandIn.Later(() =>
            {
                // The reward is always type "reward" with amount 1 in this stub, whereas the real
                // SDK reports the reward type and amount set for the ad unit.
                if (!AdStandIn.CloseEarly && OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            AdStandIn.Later(() =>
            {
                if (AdStandIn.NoFill) { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" }); return; }
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!loaded) { Debug.Log("InterstitialAd " + adUnitId + ": no ad loaded to show"); return; }
            loaded = false;
            AdStandIn.Later(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
        }
    }
}
