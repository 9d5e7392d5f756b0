/*
 * Defines ad-network choices and an upload parameter struct. AdNetwork, InterstitialAdNetwork and
 * RewardedAdNetwork list the same six members in the same order, so their integer values match.
 */
using UnityEngine;

namespace EasyMobile
{
    public struct GiphyUploadParams
    {
        public string localImagePath;
        public string sourceImageUrl;
        public string tags;
        public string sourcePostUrl;
        public bool isHidden;
    }

    public enum AdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }

    public enum InterstitialAdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }

    public enum RewardedAdNetwork
    {
        None,
        AdColony,
        AdMob,
        Chartboost,
        Heyzap,
        UnityAds
    }

    /// <summary>
    /// Explicit values line up with AdNetwork, where AdMob is 2 and Heyzap is 4.
    /// </summary>
    public enum BannerAdNetwork
    {
        None = 0,

        AdMob = 2,

        Heyzap = 4,
    }
}
