// Stand-in for Easy Mobile's AdManager (ad plug-in): ads are not rebuilt, each one only prints.
using UnityEngine;

namespace EasyMobile
{
    public static class AdManager
    {
        // Raised as a rewarded video ends; GameController consumes it to continue the run.
        public static bool IsReadyAd;

        static bool rewardedAdLoaded = true;

        public static void ShowInterstitialAd()
        {
            Debug.Log("Ad: interstitial shown");
        }

        public static bool IsRewardedAdReady()
        {
            return rewardedAdLoaded;
        }

        public static void LoadRewardedAd()
        {
            rewardedAdLoaded = true;
            Debug.Log("Ad: rewarded ad loaded");
        }

        public static void ShowRewardedAd()
        {
            if (!rewardedAdLoaded)
                return;
            Debug.Log("Ad: rewarded video shown");
            rewardedAdLoaded = false;
            IsReadyAd = true;
        }
    }
}
