using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void SplashShowsAHintAndAnAdThenHidesAndSignsIn()
    {
        Launch();
        Do("wait 0.1");
        Assert.Contains("Ad: interstitial shown", Output);
        Assert.Contains("signed in", Output);
        Do("wait 7");
        Assert.Contains("Loading complete", Output);
    }
}
