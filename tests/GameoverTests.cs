/*
 * Covers how a run ends and what follows. The score is saved and reported, a power in use is
 * charged, the board is cleared and an interstitial is shown. A continue is offered by video or
 * for 1500 gold, once a run. Every fourth end brings a rating prompt until the player rates. Each
 * test ends runs through RunTest's Die, which spends every part on a 40-life block.
 */
using UnityEngine;
using Xunit;

public class GameoverTests : RunTest
{
    [Fact]
    public void TheRunEndsWhenNoPartIsLeftSavingTheBestScoreAndChargingRunningPowers()
    {
        Seed(() => PlayerPrefs.SetInt("MagnetPowerCount", 2));
        StartRun("Arcade");
        Do("tap MagnetBtn", "wait 0.1");
        // Tapping the button puts the magnet in use (MagnetPower 1); the count only drops from 2
        // to 1 when the run ends, and it is not charged again afterwards.
        Assert.Equal(1, PlayerPrefs.GetInt("MagnetPower"));
        Block(1, 3f, 2f);       // a block elsewhere on the board
        int ads = Count("Ad: interstitial shown");
        Die();
        // Each of the four starting parts takes a point off the 40-life block before none is left,
        // so the score is 4.
        Assert.Equal(4, Score);
        Assert.Equal("4", TextOf("CurrentScore"));
        Assert.Equal("4", TextOf("HighScore"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("BESTSCORE_NEW"));
        long reported = -1;
        // The reported value is checked straight after the call, so the callback must run during
        // it.
        EasyMobile.GameServiceManager.LoadLocalUserScore("Sample Leaderboard", (n, s) => reported = s.value);
        Assert.Equal(4, reported);
        Assert.Equal(1, PlayerPrefs.GetInt("MagnetPowerCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("MagnetPower"));
        Do("wait 0.6");
        // Both the killing block and the life-1 block placed earlier are gone once the wait is
        // over.
        Assert.Empty(GameObject.FindGameObjectsWithTag("SimpleBox"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Food"));
        Assert.Equal(4, Parts);
        Assert.Equal(ads + 1, Count("Ad: interstitial shown"));
        Assert.Equal(1, PlayerPrefs.GetInt("MagnetPowerCount"));
    }

    [Fact]
    public void AVideoContinuesTheRunOnceWithItsLengthRestored()
    {
        StartRun("Endless");
        Die();
        Assert.NotNull(GameObject.Find("ContinueGoldBtn"));
        Do("wait 2");       // the countdown runs at half speed from 10
        Assert.Equal("9", TextOf("RemainingTime"));
        Do("tap WatchVideoBtn");
        Assert.Contains("Ad: rewarded video shown", Output);
        Assert.Equal(9, PlayerPrefs.GetInt("SnakeLength"));
        Do("wait 0.6");
        Assert.Equal(GameController.GameState.GAME, State);
        Assert.Null(GameObject.Find("GameOverCanvas"));
        Assert.Equal(4 + 5, Parts);        // the starting four and SnakeLength - 4
        Assert.Equal(4, Score);
        Assert.Contains("Ad: rewarded ad loaded", Output);

        Die();          // a run continues once: no second offer
        Assert.NotNull(GameObject.Find("GameOverCanvas"));
        Assert.Null(GameObject.Find("WatchVideoBtn"));
        Assert.Null(GameObject.Find("ContinueText"));
        Assert.Null(GameObject.Find("ContinueGoldBtn"));
        Do("tap RestartBtn", "wait 0.1");
        // The restart begins a new run at score 0, and with it the continue offers come back.
        Assert.Equal(0, Score);
        Die();          // the next run has its offers again
        Assert.NotNull(GameObject.Find("WatchVideoBtn"));
        Assert.NotNull(GameObject.Find("ContinueGoldBtn"));
    }

    [Fact]
    public void GoldContinuesFor1500OrShowsNotEnoughMoney()
    {
        Seed(() => PlayerPrefs.SetInt("TotalGold", 1499));
        StartRun("Arcade");
        Die();
        Do("tap ContinueGoldBtn", "wait 0.6");
        // 1499 is one short of the price: the popup opens, the state stays GAMEOVER and no gold is
        // taken.
        Assert.NotNull(GameObject.Find("NotEnoughMoneyPopup"));
        Assert.Equal(GameController.GameState.GAMEOVER, State);
        Assert.Equal(1499, PlayerPrefs.GetInt("TotalGold"));
        Do("tap NotEnoughOkBtn");
        // The gold is set directly while the game-over screen is up; the next tap reads the new
        // total, spends all 1500 and resumes with the score kept.
        PlayerPrefs.SetInt("TotalGold", 1500);      // a gold reward comes in
        Do("tap ContinueGoldBtn", "wait 0.6");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(GameController.GameState.GAME, State);
        Assert.Null(GameObject.Find("NotEnoughMoneyPopup"));
        Assert.Equal(4, Score);
    }

    [Fact]
    public void EveryFourthEndAsksForARatingUnlessRatedAndNotNowGoesOn()
    {
        StartRun("Endless");
        for (int end = 1; end <= 3; end++)
        {
            Die();
            Assert.Equal(end, PlayerPrefs.GetInt("counter"));
            Do("tap RestartBtn", "wait 0.1");
            Assert.Equal(GameController.GameState.GAME, State);
        }
        Die();
        Do("tap RestartBtn");
        // On the fourth end, the restart tap shows the rating prompt first and holds back the new
        // snake until the prompt is answered.
        Assert.NotNull(GameObject.Find("RateUsCanvas"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Snake"));
        Do("tap NotNowBtn", "wait 0.1");
        Assert.Null(GameObject.Find("RateUsCanvas"));
        Assert.Equal(GameController.GameState.GAME, State);      // and the restart went on
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Snake").Length);

        for (int end = 1; end <= 3; end++)
        {
            Die();
            Do("tap HomeBtn", "wait 0.1", "tap EndlessBtn", "wait 1.1");
        }
        Die();
        Do("tap HomeBtn");
        Assert.NotNull(GameObject.Find("RateUsCanvas"));
        Assert.Null(GameObject.Find("GameOverCanvas"));
        // Leaving by home on the fourth end also asks, and the count starts over at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("counter"));
        Do("tap RateNowBtn", "wait 0.3");
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.Equal(1, Count("OpenURL: https://play.google.com/store/apps/details?id="));
        Do("tap NotNowBtn", "wait 0.1");
        Assert.Null(GameObject.Find("RateUsCanvas"));
        Assert.Equal(GameController.GameState.MENU, State);

        Do("tap EndlessBtn", "wait 1.1");
        for (int end = 1; end <= 4; end++)      // rated: restart and home ask no more
        {
            Die();
            Do("tap RestartBtn", "wait 0.1");
            Assert.Null(GameObject.Find("RateUsCanvas"));
        }
        // Once rated, counter still goes from 0 to 4 over four ends, but neither restart nor home
        // asks.
        Assert.Equal(4, PlayerPrefs.GetInt("counter"));
        Do("tap PauseBtn", "tap HomeBtn", "wait 0.1");
        Assert.Null(GameObject.Find("RateUsCanvas"));
        Assert.Equal(GameController.GameState.MENU, State);
    }
}
