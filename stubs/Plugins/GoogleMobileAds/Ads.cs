// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): ads are not rebuilt, each one
// only prints; a rewarded video, once loaded, plays through at once and pays its reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        string adUnitId;

        // AdPosition lives in the game's scripts, so any enum value is taken here.
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            // adSize and position are dropped here, though the plug-in uses them to place the
            // banner.
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Ad: banner " + adUnitId + " loaded");
        }

        public void Show()
        {
            Debug.Log("Ad: banner " + adUnitId + " shown");
        }

        public void Destroy()
        {
            Debug.Log("Ad: banner " + adUnitId + " destroyed");
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("Ad: interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }

    public class Reward : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Loads at once and raises OnAdLoaded before returning, and OnAdFailedToLoad never fires,
        /// while the plug-in loads later and can fail.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Opening, started, rewarded and closed all fire inside this call, whereas the plug-in
        /// raises them over time.
        /// </summary>
        public void Show()
        {
            Debug.Log("Ad: rewarded video shown");
            loaded = false;
            if (OnAdOpening != null)
                OnAdOpening(this, EventArgs.Empty);
            if (OnAdStarted != null)
                OnAdStarted(this, EventArgs.Empty);
            if (OnAdRewarded != null)
                OnAdRewarded(this, new Reward());
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }
    }
}
