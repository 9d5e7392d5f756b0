using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyTests : GameTest
{
    const string DateFormat = "yyyy-MM-dd'T'HH:mmzzz";

    static Image Slot(int no) => GameObject.Find("DailyClaim" + no).GetComponent<Image>();

    // Today's missions, already picked: slot 1 a score of 1, slot 2 a snake of 90 parts.
    void SeedTodaysMissions(Action more = null)
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetString("PlayDate", DateTime.Now.ToString(DateFormat));
            PlayerPrefs.SetInt("ChoosenMission", 10);
            PlayerPrefs.SetInt("MissionScore", 1);
            PlayerPrefs.SetInt("mission10", 1);
            PlayerPrefs.SetInt("ChoosenMission1", 3);
            PlayerPrefs.SetInt("missionSnakeLength", 90);
            PlayerPrefs.SetInt("mission3", 1);
            PlayerPrefs.SetInt("DayChange", 1);
            PlayerPrefs.SetInt("DayChange1", 1);
            more?.Invoke();
        });
    }

    // Take today's score challenge, reach it in a run, and claim 50 gold for it once; the
    // badge counts the mission while it waits to be claimed.
    [Fact]
    public void TakeCompleteAndClaimADailyMission()
    {
        SeedTodaysMissions(() => PlayerPrefs.SetInt("TotalGold", 10));
        UnityEngine.Random.InitState(5);     // the first row has a block in the snake's column
        Launch();
        Do("wait 0.1", "tap DailyMissionBtn");
        Assert.Equal("Get 1...", TextOf("Mission1Intro"));
        Assert.Equal("0/1", TextOf("Mission1Bar1Text"));
        Assert.Equal("Get Snack Length >= 90", TextOf("Mission2Intro"));
        Assert.False(Active("DailyMissionBadge"));
        Do("tap TakeChallenge1");
        Assert.False(GameObject.Find("TakeChallenge1").GetComponent<Button>().interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("BtnClick1"));
        Assert.Equal(0, PlayerPrefs.GetInt("DayChange"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission10"));

        // A run until the first block gives a score.
        Do("tap DailyMissionCloseBtn", "tap ArcadeBtn", "wait 1.1");
        for (int i = 0; i < 40 && GameController.SCORE == 0; i++) Do("wait 0.5");
        Do("wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("mission10"));
        Do("tap PauseBtn", "tap HomeBtn", "wait 0.1");
        Assert.Equal("1", TextOf("DailyMissionBadgeCount"));
        Do("tap DailyMissionBtn", "wait 0.1");
        Assert.False(Active("TakeChallenge1"));
        Assert.True(Active("TakeChallenge2"));
        Assert.Equal(1f, Slot(1).color.a);
        Assert.Equal("1/1", TextOf("Mission1Bar1Text"));

        Do("tap DailyClaim1");
        Assert.Equal(60, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal("+50 ", TextOf("EarningText"));
        Assert.True(Active("DailyClaimed1"));
        Do("tap DailyClaim1", "tap DailyMissionCloseBtn");
        Assert.Equal(60, PlayerPrefs.GetInt("TotalGold"));
        Assert.False(Active("DailyMissionBadge"));
        Do("quit");
        Launch();       // nor at the next launch
        Do("wait 0.1", "tap DailyMissionBtn", "wait 0.1", "tap DailyClaim1");
        Assert.True(Active("DailyClaimed1"));
        Assert.Equal(60, PlayerPrefs.GetInt("TotalGold"));
    }

    // The first launch picks two different missions from the rank's pool (rank 0: 2 to 4
    // drawn, a repeat moved up by one), shows them in the menu and the pause panel, and opens
    // both take-challenge latches.
    [Fact]
    public void FirstLaunchPicksTwoDifferentMissions()
    {
        UnityEngine.Random.InitState(10);     // both draws are 4
        Launch();
        Do("wait 0.1");
        Assert.Equal(4, PlayerPrefs.GetInt("ChoosenMission"));
        Assert.Equal(5, PlayerPrefs.GetInt("ChoosenMission1"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission4"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission5"));
        Assert.Equal(1, PlayerPrefs.GetInt("DayChange"));
        Assert.Equal(1, PlayerPrefs.GetInt("DayChange1"));
        Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("PlayDate", "")).Date);
        int min = PlayerPrefs.GetInt("missionMinScore"), max = PlayerPrefs.GetInt("missionMaxScore");
        Assert.InRange(min, 30, 49);
        Assert.InRange(max, 55, 69);
        Do("tap DailyMissionBtn", "wait 0.1");
        Assert.Equal("die between " + min + " and " + max + " Score", TextOf("Mission1Intro"));
        Assert.Equal("collect " + PlayerPrefs.GetInt("missionMagnetNo") + "no of Magnet Power", TextOf("Mission2Intro"));
        Assert.Equal(TextOf("Mission2Intro"), GameController._instance.missionIntro2.text);
        Assert.True(Active("TakeChallenge1"));
        Assert.True(Active("TakeChallenge2"));
    }

    // On a new day yesterday's missions, progress and claims are cleared and two new
    // missions are picked, from the whole pool at a rank past the last power milestone.
    [Fact]
    public void ANewDayResetsTheMissions()
    {
        SeedTodaysMissions(() =>
        {
            PlayerPrefs.SetInt("rank", 4);
            PlayerPrefs.SetString("PlayDate", DateTime.Now.AddDays(-1).ToString(DateFormat));
            PlayerPrefs.SetInt("mission10", 10);     // slot 1 done and claimed
            PlayerPrefs.SetInt("Rewarded1", 1);
            PlayerPrefs.SetInt("BtnClick1", 1);
            PlayerPrefs.SetInt("mission3", 3);       // slot 2 done, not claimed
            PlayerPrefs.SetInt("DayChange", 0);
            PlayerPrefs.SetInt("DayChange1", 0);
        });
        UnityEngine.Random.InitState(4);     // the draws are 9 and 7
        Launch();
        Do("wait 0.1");
        Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("PlayDate", "")).Date);
        int first = PlayerPrefs.GetInt("ChoosenMission"), second = PlayerPrefs.GetInt("ChoosenMission1");
        Assert.Equal(9, first);
        Assert.Equal(7, second);
        Assert.Equal(1, PlayerPrefs.GetInt("mission" + first));
        Assert.Equal(1, PlayerPrefs.GetInt("mission" + second));
        Assert.Equal(0, PlayerPrefs.GetInt("mission10"));
        Assert.Equal(0, PlayerPrefs.GetInt("MissionScore"));
        foreach (string key in new[] { "Rewarded1", "BtnClick1", "Rewarded2" })
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(1, PlayerPrefs.GetInt("DayChange"));
        Assert.Equal(1, PlayerPrefs.GetInt("DayChange1"));
        Assert.False(Active("DailyMissionBadge"));
        Do("tap DailyMissionBtn", "wait 0.1", "tap DailyClaim2");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGold"));
    }

    // The completion checks: a power mission completes when its count reaches or passes the goal
    // and starts its count over; a die-in-range mission waits for a game over; the badge counts done
    // missions not yet rewarded.
    [Fact]
    public void CompletionChecksAndTheBadgeCount()
    {
        SeedTodaysMissions(() =>
        {
            PlayerPrefs.SetInt("ChoosenMission", 5);
            PlayerPrefs.SetInt("missionMagnetNo", 12);
            PlayerPrefs.SetInt("Magnetmission", 13);
            PlayerPrefs.SetInt("mission5", 1);
            PlayerPrefs.SetInt("ChoosenMission1", 6);     // done and rewarded
            PlayerPrefs.SetInt("mission6", 6);
            PlayerPrefs.SetInt("Rewarded2", 1);
            PlayerPrefs.SetInt("missionMinScore", 0);
            PlayerPrefs.SetInt("missionMaxScore", 60);
            PlayerPrefs.SetInt("mission4", 1);
        });
        Launch();
        Do("wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("mission5"));
        Assert.Equal(0, PlayerPrefs.GetInt("Magnetmission"));
        Assert.Equal(1, PlayerPrefs.GetInt("mission4"));     // a score of 0 in the menu
        Do("tap DailyMissionBtn", "wait 0.1", "tap DailyMissionCloseBtn");
        Assert.Equal("1", TextOf("DailyMissionBadgeCount"));
    }

    // The daily bonus popup opens at launch with its badge, ready to claim; the claim
    // hides the badge and the button and saves the claim time; the menu button opens it again.
    [Fact]
    public void DailyBonusPopupAndClaim()
    {
        Launch();
        Do("wait 0.1");
        Assert.True(Active("DailyBonusPopup"));
        Assert.True(Active("DailyBonusBadge"));
        Assert.Equal("Claim Reward!", TextOf("RewardTime"));
        Assert.Equal("Reward Ready!", TextOf("RewardTime1"));
        DateTime before = DateTime.Now;
        Do("tap DailyBonusClaimBtn");
        Assert.False(Active("DailyBonusBadge"));
        Assert.False(Active("DailyBonusClaimBtn"));
        var claimed = new DateTime(PlayerPrefs.GetInt("LastOpened_Year"), PlayerPrefs.GetInt("LastOpened_Month"), PlayerPrefs.GetInt("LastOpened_Day"),
            PlayerPrefs.GetInt("LastOpened_Hours"), PlayerPrefs.GetInt("LastOpened_Minutes"), PlayerPrefs.GetInt("LastOpened_Seconds"));
        Assert.InRange(claimed, before.AddSeconds(-1), DateTime.Now);
        Do("tap DailyBonusCloseBtn");
        Assert.False(Active("DailyBonusPopup"));
        Do("tap DailyBonusBtn");
        Assert.True(Active("DailyBonusPopup"));
    }
}
