using UnityEngine;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Loads a bottom smart banner and an interstitial on Start; the rewarded video loads and shows on
/// demand, and a completed one sets GameController._instance.isReward.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	private BannerView bannerView;
	private InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime = 0.0f;
    static string outputMessage = string.Empty;

    public string bannerId;
    public string rewardId;
    public string interstialId;

    public static string OutputMessage
	{
		set { outputMessage = value; }
	}


    void Start()
    {
        // RewardBasedVideoAd.Instance is shared across the plugin, so a second copy of this
        // component would attach every handler twice.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        // bannerId and interstialId must be set in the inspector before Start, as both ads are
        // requested here.
        RequestBanner();
        RequestInterstitial();
    }

    void Update()
    {
        // Moving average of frame time: each frame moves a tenth toward the latest value, so 0.02
        // followed by a 0.03 frame gives 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
    }

    // The shared RewardBasedVideoAd outlives this component, so its handlers are detached here,
    // and the banner requested in Start goes with it.
    void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        bannerView.Destroy();
    }

    public void showBanner()
    {
        // bannerView is created in Start, so calling this earlier throws.
        bannerView.Show();
    }



private void RequestBanner()
    {

        // bannerId - The unit code for the ad. (Register in Admob)
        string adUnitId = bannerId;
        // AdSize - The AdSize for the banner. This ad size appears on smart devices which support Smart Banner format.Admob provides the other standard sizes to chose from.
        // AdPosition- The screen position to which the banner would be anchored The default values supported by AdPosition (TopOfScreen and BottomOfScreen). You can also pass 
        // a custom position in the pixel data types.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(createAdRequest());
    }

    private void RequestInterstitial()
    {

        // this is your unit code
        string adUnitId = interstialId;

        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(createAdRequest());

    }

    // Returns a default ad request.
    private AdRequest createAdRequest()
    {
        // Plain request with no targeting or test devices.
        return new AdRequest.Builder().Build();
    }

    public void RequestRewardBasedVideo()
    {

        // unit code of the rewarded ad code.
        string adUnitId = rewardId;
        // Loading must finish before ShowRewardBasedVideo will show anything, so request ahead of
        // time.
        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
        print("Requesting for Video...");
    }

    public void ShowInterstitial()
    {
        // Before loading finishes this does nothing; there is no queueing or retry.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {

        }
    }

    public void ShowRewardBasedVideo()
    {
        // Same rule as the interstitial: nothing happens until the video has loaded.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // GameController._instance must exist when this event fires; the flag is the only thing a
        // completed video changes.
        GameController._instance.isReward = true;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }
}
