using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : GameTest
{
    // checkComplete and claimBtn of row id, as two digits.
    long Row(int id) => DatabaseTests.Scalar(DataDir, "SELECT checkComplete * 10 + claimBtn FROM MissionDetails WHERE id = ?", id);

    // The quest screen reads the rank's goals (column data1 at rank 0) and shows a card
    // for each quest that has one, with its saved progress; nothing is claimable yet.
    [Fact]
    public void CardsShowTheRanksGoalsAndProgress()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("TotalScore", 7);
            PlayerPrefs.SetInt("DestoyBoxNo", 3);
            PlayerPrefs.SetFloat("playtime", 12.1f);
        });
        Launch();
        Do("wait 0.1", "tap QuestBtn", "wait 0.6");
        Assert.Equal("0", TextOf("RankText"));
        Assert.Equal("Make Total Score 25 Or More.", TextOf("QuestIntro1"));
        Assert.Equal("7/25", TextOf("Quest1Progress1"));
        Assert.Equal("Make 10 Or More Score in Single Run.", TextOf("QuestIntro2"));
        Assert.Equal("Make Snack Dot 10 Or More.", TextOf("QuestIntro3"));
        Assert.Equal("4/10", TextOf("Quest3Progress1"));     // the snake's parts
        Assert.Equal("Destroy Total 5 Or More blocks.", TextOf("QuestIntro4"));
        Assert.Equal("3/5", TextOf("Quest4Progress1"));
        Assert.Equal("Collect Total 1 Or More Diamonds.", TextOf("QuestIntro5"));
        Assert.Equal("Play Total 60 Secs.", TextOf("QuestIntro6"));
        Assert.Equal("13/60", TextOf("Quest6Progress1"));     // seconds rounded up
        Assert.False(Active("QuestCard7"));
        Assert.False(Active("QuestBar1b"));
        for (int i = 1; i <= 6; i++)
        {
            Assert.False(Clickable("QuestClaim" + i));
            Assert.False(Active("QuestDone" + i));
        }
        Assert.False(Active("DataLoader"));
        Assert.False(Active("QuestBadge"));
    }

    // The goals column follows the rank and stops at data20; two-goal quests show both bars.
    [Fact]
    public void HighRanksReadTheLastGoalColumn()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("rank", 25);
            PlayerPrefs.SetInt("MissionBombPowerNo", 2);
        });
        Launch();
        Do("wait 0.1", "tap QuestBtn", "wait 0.6");
        Assert.Equal("Make Total Score 500 Or More.", TextOf("QuestIntro1"));
        Assert.True(Active("QuestCard12"));
        Assert.False(Active("QuestCard13"));
        Assert.Equal("Collect 7Or More bomb Powers && Collect 7 Or More Magnet Powers.", TextOf("QuestIntro7"));
        Assert.Equal("2/7", TextOf("Quest7Progress1"));
        Assert.Equal("0/7", TextOf("Quest7Progress2"));
    }

    // A quest completes in play: the banner, the database row marked complete and
    // claimable, and the quest badge counting it back on the menu. Play time counts only in a run.
    [Fact]
    public void QuestCompletesInPlayAndTheBadgeCountsIt()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetFloat("playtime", 59.5f);     // quest 8: play 60 seconds
        });
        Launch();
        Do("wait 1");
        Assert.False(Active("QuestCompleteBanner"));
        Assert.Equal(0L, Row(12));
        Do("tap EndlessBtn", "wait 1.6");
        Assert.True(Active("QuestCompleteBanner"));
        Assert.Equal("QUEST COMPLETE", TextOf("QuestCompleteText"));
        Assert.Equal(12L, Row(12));
        Do("wait 2");
        Assert.False(Active("QuestCompleteBanner"));
        Do("tap PauseBtn", "tap HomeBtn", "wait 0.1");
        Assert.Equal("1", TextOf("QuestBadgeCount"));
    }

    // Claiming a completed quest gives the card's 60 gold, shown as earned, and its share of
    // the rank bar, once.
    [Fact]
    public void ClaimingGivesGoldAndFillsTheRankBar()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("TotalGold", 40);
            PlayerPrefs.SetInt("TotalScore", 25);     // quest 2 is done, seen in the menu
        });
        Launch();
        Do("wait 0.1", "tap QuestBtn", "wait 0.6");
        Assert.Equal(12L, Row(3));
        Assert.True(Active("QuestDone1"));
        Do("tap QuestClaim1", "wait 0.1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal("+60", TextOf("EarningText"));
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("ranking"), 3);
        Assert.Equal(0.1f, GameObject.Find("RankBar").GetComponent<Image>().fillAmount, 3);
        Assert.True(Active("QuestClaimed1"));
        Assert.Equal(13L, Row(3));
        Assert.Equal(0, PlayerPrefs.GetInt("rank"));
        Do("tap QuestClaim1", "wait 2.1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalGold"));
        Assert.False(Active("EarningMoney"));
    }

    // A claim that fills the rank bar raises the rank, reports it to the leaderboard,
    // unlocks the rank achievements up to it and starts every quest over on the next column.
    [Fact]
    public void FillingTheRankBarRanksUpAndResetsProgress()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("rank", 1);
            PlayerPrefs.SetFloat("ranking", 0.95f);
            PlayerPrefs.SetInt("TotalScore", 60);     // quest 2 at rank 1: 50
            PlayerPrefs.SetInt("DestoyBoxNo", 4);
            PlayerPrefs.SetInt("Diamond", 1);          // quest 7 at rank 1: 2
            PlayerPrefs.SetFloat("playtime", 30);
            PlayerPrefs.SetInt("MissionBombPowerNo", 1);
        });
        Launch();
        Do("wait 0.1", "tap QuestBtn", "wait 0.6", "tap QuestClaim1", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("rank"));
        Assert.Equal("2", TextOf("RankText"));
        Assert.Equal("2", TextOf("RankNo"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("ranking"));
        Assert.Equal(0f, GameObject.Find("RankBar").GetComponent<Image>().fillAmount);
        Assert.Equal(60, PlayerPrefs.GetInt("TotalGold"));
        Assert.Contains("achievement unlocked: rank2", Output);
        Assert.DoesNotContain("achievement unlocked: rank3", Output);
        foreach (string key in new[] { "TotalScore", "DestoyBoxNo", "Diamond", "MissionBombPowerNo", "ButtonClaimClick" })
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(0f, PlayerPrefs.GetFloat("playtime"));
        Assert.Equal(0L, DatabaseTests.Scalar(DataDir, "SELECT count(*) FROM MissionDetails WHERE checkComplete <> 0 OR claimBtn <> 0"));
        // The cards start over on rank 2's goals.
        Assert.Equal("Make Total Score 75 Or More.", TextOf("QuestIntro1"));
        Assert.Equal("0/75", TextOf("Quest1Progress1"));
        Assert.False(Clickable("QuestClaim1"));
        Assert.False(Active("QuestClaimed1"));
        Assert.Equal(Enumerable.Range(1, 14).Count(i => Active("QuestCard" + i)), MileStone._instance.activeCardMission);
        Do("tap LeaderboardBtn");
        Assert.Contains("RankingLeaderboard: 2", Output);
    }

    // The rank also rises when the claims since the last rank-up reach the number of cards, with
    // the bar far from full.
    [Fact]
    public void ClaimingEveryCardRanksUp()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("ButtonClaimClick", 5);     // five of the six rank-0 cards
            PlayerPrefs.SetInt("TotalScore", 25);
        });
        Launch();
        Do("wait 0.1", "tap QuestBtn", "wait 0.6", "tap QuestClaim1", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("rank"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("ranking"));
        Assert.Contains("achievement unlocked: rank1", Output);
    }
}
