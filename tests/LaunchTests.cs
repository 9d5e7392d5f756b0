/*
 * At launch the splash shows a hint taken from its hintString and an interstitial at once. The
 * panel is still up at 5.6 seconds and gone by 6.1, and the native banner is removed with it.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void SplashShowsAHintAndAnAdThenHidesAndRemovesTheBanner()
    {
        Launch();
        Do("wait 0.1");
        Assert.Contains(TextOf("HintText"), GameObject.Find("SplashCanvas").GetComponent<SplashScreenLoading>().hintString);
        Assert.Contains("Ad: interstitial shown", Output);
        Do("wait 5.5");
        Assert.NotNull(GameObject.Find("SplashPanel"));
        Assert.DoesNotContain("Ad: native banner defaultNativeBanner removed", Output);
        Do("wait 0.5");
        Assert.Null(GameObject.Find("SplashPanel"));
        Assert.Contains("Ad: native banner defaultNativeBanner removed", Output);
    }
}
