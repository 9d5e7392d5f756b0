/*
 * Checks the menu after a launch. Saved prefs appear on the menu's texts, and the music and sound
 * toggles are written to Sound and SFX and read back on the next launch. Escape closes popups one
 * at a time before it offers to quit, and quitting shows an interstitial and a Thank You screen
 * before the host records the quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : RunTest
{
    /// <summary>
    /// A toggle's state shows as the name of its image's override sprite.
    /// </summary>
    static string Sprite(string button) => GameObject.Find(button).GetComponent<Image>().overrideSprite.name;

    [Fact]
    public void MenuShowsTheSavedProgressAndTheSoundTogglesSurviveARestart()
    {
        Seed(() =>
        {
            PlayerPrefs.SetFloat("BESTSCORE_NEW", 321);
            PlayerPrefs.SetInt("rank", 2);
            PlayerPrefs.SetInt("TotalGold", 1250);
            PlayerPrefs.SetInt("TotalDiamond", 7);
            PlayerPrefs.SetInt("MagnetPowerCount", 3);
            PlayerPrefs.SetInt("2xSpeedPowerNo", 1);
            PlayerPrefs.SetInt("2xScorePowerNo", 4);
            PlayerPrefs.SetInt("DPowerCount", 2);
        });
        Launch();
        Do("wait 0.1");
        Assert.Equal(GameController.GameState.MENU, State);
        Assert.Equal("321", TextOf("BestScoreText"));
        Assert.Equal("2", TextOf("RankNo"));
        Assert.Equal("1250", TextOf("CoinNo"));
        Assert.Equal("7", TextOf("DiamondNo"));
        Assert.Equal("3", TextOf("MagnetCount"));
        Assert.Equal("1", TextOf("SpeedCount"));
        Assert.Equal("4", TextOf("ScoreCount"));
        Assert.Equal("2", TextOf("BombCount"));
        // With no Sound or SFX pref seeded, both toggles start on.
        Assert.Equal("On", Sprite("MusicBtn"));
        Assert.Equal("SFXOn", Sprite("SFXBtn"));

        // Each tap sets its pref to 0, swaps the sprite and disables the matching AudioSource.
        Do("tap MusicBtn", "tap SFXBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.Equal("Off", Sprite("MusicBtn"));
        Assert.Equal("SFXOff", Sprite("SFXBtn"));
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("SFX").GetComponent<AudioSource>().enabled);
        Do("quit");

        // The second launch takes the toggles from prefs alone, so both stay off and the best
        // score stays.
        Launch();
        Do("wait 0.1");
        Assert.Equal("Off", Sprite("MusicBtn"));
        Assert.Equal("SFXOff", Sprite("SFXBtn"));
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("SFX").GetComponent<AudioSource>().enabled);
        Assert.Equal("321", TextOf("BestScoreText"));

        Do("tap MusicBtn", "tap SFXBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
        Assert.Equal("On", Sprite("MusicBtn"));
        Assert.Equal("SFXOn", Sprite("SFXBtn"));
        Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().enabled);
        Assert.True(GameObject.Find("SFX").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void EscapeClosesTheTopPopupThenAsksToQuitAndQuitSaysThankYou()
    {
        Launch();
        Do("wait 0.1", "tap ShopBtn", "tap ShopMagnet");      // 100 gold: not enough
        Assert.NotNull(GameObject.Find("NotEnoughMoneyPopup"));
        // Escape closes the shop first, then the not-enough popup, then the quest; only once none
        // is left open does it open the quit popup.
        Do("tap QuestBtn", "key Escape");
        Assert.Null(GameObject.Find("ShopPopup"));
        Assert.NotNull(GameObject.Find("NotEnoughMoneyPopup"));
        Do("key Escape");
        Assert.Null(GameObject.Find("NotEnoughMoneyPopup"));
        Do("key Escape");
        Assert.Null(GameObject.Find("QuestPopup"));
        Assert.Null(GameObject.Find("QuitPopup"));
        Do("key Escape");
        Assert.NotNull(GameObject.Find("QuitPopup"));
        // No closes the quit popup, and Escape opens it again before Yes is tapped.
        Do("tap QuitNoBtn", "key Escape", "tap QuitYesBtn");
        Assert.Null(GameObject.Find("QuitPopup"));
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        // Within 0.4 s of Yes one more interstitial is shown; the text reads Thank You by 0.8 s,
        // and the quit is only recorded between 0.8 and 1.6 s.
        int ads = Count("Ad: interstitial shown");
        Do("wait 0.4");
        Assert.Equal(ads + 1, Count("Ad: interstitial shown"));
        Do("wait 0.4");
        Assert.Equal("Thank You", TextOf("LoadingText"));
        Assert.False(EngineHost.Quitted);
        Do("wait 0.8");
        Assert.True(EngineHost.Quitted);
    }
}
