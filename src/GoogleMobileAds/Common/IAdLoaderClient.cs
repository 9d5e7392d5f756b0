using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Native-ad loader bridge. Outcomes arrive only through these events, so subscribe before
    /// calling LoadAd.
    /// </summary>
    public interface IAdLoaderClient
    {
        #region Events

        // Called when an native ad request has successfully loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        // Called when an native ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        #endregion

        #region API

        // Loads an ad with the AdLoader.
        void LoadAd(AdRequest request);

        #endregion
    }
}
