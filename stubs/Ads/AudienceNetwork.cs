// Stand-in for the Facebook Audience Network Unity SDK (AudienceNetwork; not the real SDK): no
// network. After LoadAd, the DidLoad callback (or DidFailWithError "No fill" when AdStandIn.NoFill)
// follows a couple of frames later; Show of a loaded ad gives RewardedVideoAdComplete (unless
// AdStandIn.CloseEarly) and then the DidClose callback.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class RewardedVideoAd
    {
        readonly string placementId;
        bool loaded;

        public Action RewardedVideoAdDidLoad { get; set; }
        public Action<string> RewardedVideoAdDidFailWithError { get; set; }
        public Action RewardedVideoAdDidClose { get; set; }
        public Action RewardedVideoAdComplete { get; set; }

        public RewardedVideoAd(string placementId) { this.placementId = placementId; }

        /// <summary>Ties the ad to a GameObject (may be null here).</summary>
        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            AdStandIn.Later(() =>
            {
                if (AdStandIn.NoFill) { if (RewardedVideoAdDidFailWithError != null) RewardedVideoAdDidFailWithError("No fill"); return; }
                loaded = true;
                if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad();
            });
        }

        public bool Show()
        {
            if (!loaded) { Debug.Log("RewardedVideoAd " + placementId + ": no ad loaded to show"); return false; }
            loaded = false;
            AdStandIn.Later(() =>
            {
                if (!AdStandIn.CloseEarly && RewardedVideoAdComplete != null) RewardedVideoAdComplete();
                if (RewardedVideoAdDidClose != null) RewardedVideoAdDidClose();
            });
            return true;
        }
    }

    public class InterstitialAd
    {
        readonly string placementId;
        bool loaded;

        public Action InterstitialAdDidLoad { get; set; }
        public Action<string> InterstitialAdDidFailWithError { get; set; }
        public Action InterstitialAdDidClose { get; set; }

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            AdStandIn.Later(() =>
            {
                if (AdStandIn.NoFill) { if (InterstitialAdDidFailWithError != null) InterstitialAdDidFailWithError("No fill"); return; }
                loaded = true;
                if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
            });
        }

        public bool Show()
        {
            if (!loaded) { Debug.Log("InterstitialAd " + placementId + ": no ad loaded to show"); return false; }
            loaded = false;
            AdStandIn.Later(() => { if (InterstitialAdDidClose != null) InterstitialAdDidClose(); });
            return true;
        }
    }
}
