using System.IO;
using EasyMobile;
using UnityEngine;
using Xunit;

// The leaderboard and achievements buttons, and the scores the game service hands back
// at start (UIManager's two LoadLocalUserScore callbacks).
public class ServiceTests : GameTest
{
    [Fact]
    public void BestScoreComesBackFromTheServiceOnAReinstallAndTheButtonsShowIt()
    {
        Random.InitState(1);
        Launch();
        Do("wait 0.1", "tap EndlessBtn", "wait 1.2");
        for (int s = 0; s < 30 && GameController.gameState != GameController.GameState.GAMEOVER; s++) Do("wait 1");
        Assert.Equal(GameController.GameState.GAMEOVER, GameController.gameState);
        // The best score as the game over saved and reported it.
        long best = (long)PlayerPrefs.GetFloat("BESTSCORE_NEW");
        Assert.True(best > 0);

        // The same player on a fresh install (an empty data folder), in the same process, so the
        // in-memory game service still holds what the run reported.
        Program.Launch(Path.Combine(DataDir, "reinstall"), "11");
        Do("wait 0.1");
        Assert.Equal(best.ToString(), TextOf("BestScoreText"));
        Assert.Equal(best, (long)PlayerPrefs.GetFloat("BESTSCORE_NEW"));
        Assert.Contains("Your score is: " + best, Output);

        Do("tap LeaderboardBtn", "tap AchievementsBtn");
        Assert.Contains("Game services: leaderboards", Output);
        Assert.Contains("Sample Leaderboard: " + best, Output);
        Assert.Contains("Game services: achievements", Output);
    }

    // A rank loaded above the stored one wipes quest progress (prefs and the database's
    // checkComplete/claimBtn) and is stored; an equal one (the edge of "lower or equal") keeps it.
    [Fact]
    public void LoadedRankAboveTheStoredOneResetsProgressAnEqualOneKeepsIt()
    {
        GameServiceManager.ReportScore(2, "RankingLeaderboard", null);
        Seed(() =>
        {
            PlayerPrefs.SetInt("rank", 1);
            PlayerPrefs.SetInt("TotalScore", 40);
            PlayerPrefs.SetInt("DestoyBoxNo", 5);
        });
        DatabaseTests.Install(DataDir);
        DatabaseTests.Sql(DataDir, "UPDATE MissionDetails SET checkComplete = 1, claimBtn = 2 WHERE id = 3");
        Launch();
        Do("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("rank"));
        Assert.Equal("2", TextOf("RankNo"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("DestoyBoxNo"));
        Assert.Equal(0L, DatabaseTests.Scalar(DataDir, "SELECT checkComplete + claimBtn FROM MissionDetails WHERE id = 3"));

        // The same rank again, with progress made since: it stays.
        Seed(() =>
        {
            PlayerPrefs.SetInt("rank", 2);
            PlayerPrefs.SetInt("TotalScore", 40);
            PlayerPrefs.SetInt("DestoyBoxNo", 5);
        });
        DatabaseTests.Sql(DataDir, "UPDATE MissionDetails SET checkComplete = 1, claimBtn = 2 WHERE id = 3");
        Launch();
        Do("wait 0.1");
        Assert.Equal("2", TextOf("RankNo"));
        Assert.Equal(40, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("DestoyBoxNo"));
        Assert.Equal(2L, DatabaseTests.Scalar(DataDir, "SELECT claimBtn FROM MissionDetails WHERE id = 3"));
    }
}
