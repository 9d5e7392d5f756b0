using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Rate us, share the app, the other game's link, sharing a score; and the ad components:
// admobdemo, GoogleMobileAdsDemoScript, GoogleMobileAdsDemoHandler.
public class ShareAdTests : GameTest
{
    static string StoreLink(string id) => "https://play.google.com/store/apps/details?id=" + id + "&hl=en";

    [Fact]
    public void RateShareTheOtherGameAndShareTheScore()
    {
        Random.InitState(1);
        Launch();
        Do("wait 0.1", "tap RateBtn", "tap ShareBtn", "tap MoreGameBtn", "wait 0.3");
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.Contains("OpenURL: " + StoreLink(Application.identifier), Output);
        Assert.Contains("startActivity: action ACTION_SEND, type text/plain, extras: EXTRA_TEXT = Download "
            + Application.productName + " from " + StoreLink(Application.identifier), Output);
        Assert.Contains("OpenURL: " + StoreLink("com.example.snakeblocks"), Output);
        Assert.Equal(1, PlayerPrefs.GetInt("AdOpen"));

        Do("tap EndlessBtn", "wait 1.2");
        for (int s = 0; s < 30 && GameController.gameState != GameController.GameState.GAMEOVER; s++) Do("wait 1");
        Do("wait 0.5", "tap ShareScoreBtn");
        Assert.Contains("EXTRA_TEXT = I got score " + GameController.SCORE + ". Beat me at " + StoreLink(Application.identifier), Output);

        // Once the other game's link has been opened, its button stays hidden.
        Do("quit");
        Launch();
        Do("wait 0.1");
        Assert.Null(GameObject.Find("MoreGameBtn"));
    }

    [Fact]
    public void BannersInterstitialRewardedVideoAndPurchaseCheck()
    {
        Launch();
        Do("wait 0.1");
        // admobdemo: its native banner at the Inspector's anchor, BOTTOM_CENTER.
        Assert.Contains("Ad: native banner defaultNativeBanner shown (320x132, position " + admob.NativeAdPosition.BOTTOM_CENTER + ")", Output);
        Assert.Contains("Ad: banner ca-app-pub-0000000000000000/1000000001 loaded", Output);

        Do("tap BannerBtn", "tap InterstitialBtn", "tap InterstitialBtn", "tap ShowVideoBtn");
        Assert.Contains("Ad: banner ca-app-pub-0000000000000000/1000000001 shown", Output);
        // The interstitial loaded at Start shows once; nothing loads another.
        Assert.Single(Regex.Matches(Output, Regex.Escape("Ad: interstitial ca-app-pub-0000000000000000/1000000002 shown")));
        // No video before one is requested.
        Assert.DoesNotContain("Ad: rewarded video shown", Output);
        Assert.False(GameController._instance.isReward);

        Do("tap LoadVideoBtn", "tap ShowVideoBtn");
        Assert.Contains("Requesting for Video...", Output);
        Assert.Contains("Ad: rewarded video shown", Output);
        Assert.True(GameController._instance.isReward);

        // Nothing in the game asks for a purchase check; only this test's own calls do.
        GoogleMobileAdsDemoHandler purchases = GameObject.Find("GoogleAds").GetComponent<GoogleMobileAdsDemoHandler>();
        Assert.True(purchases.IsValidPurchase("android.test.purchased"));
        Assert.False(purchases.IsValidPurchase("android.test.canceled"));
    }
}
