using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ColourTutorialTests : GameTest
{
    static float StripX => GameObject.Find("ColourStrip").transform.localPosition.x;

    // Next and Back slide the colour strip and save the colour at once, the buttons stop
    // at the ends, the saved colour is restored at launch, and the snake and its food take it.
    [Fact]
    public void NextAndBackChooseTheSnakesColour()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("ColorCount", 5);
        });
        UnityEngine.Random.InitState(1);
        Launch();
        Do("wait 0.1");
        Assert.Equal(-1000f, StripX);         // colour 5 of 0..6, 200 apart
        Do("tap NextBtn", "wait 0.1");
        Assert.Equal(6, PlayerPrefs.GetInt("ColorCount"));
        Do("tap NextBtn");
        Assert.Contains("NextBtn is not clickable", Output);
        Do("tap BackBtn", "tap BackBtn");
        Assert.Equal(4, PlayerPrefs.GetInt("ColorCount"));
        Do("wait 1");
        Assert.Equal(-800f, StripX, 0);

        Do("tap ArcadeBtn", "wait 3.5");
        Color chosen = GameObject.Find("Colour4").GetComponent<Image>().color;
        GameObject[] parts = GameObject.FindGameObjectsWithTag("Snake");
        Assert.NotEmpty(parts);
        Assert.All(parts, p => Assert.Equal(chosen, p.GetComponent<SpriteRenderer>().color));
        // Food put in the run (the latest row, highest up) takes it too.
        GameObject food = GameObject.FindGameObjectsWithTag("Food").OrderBy(f => f.transform.position.y).Last();
        Assert.Equal(chosen, food.GetComponent<SpriteRenderer>().color);
    }

    // The first run hides the quest list behind a swipe hint and locks the quest screen
    // until the list is swiped; its start button ends the step (ClickTut "1") and opens the shop.
    [Fact]
    public void FirstRunLeadsThroughTheQuestScreen()
    {
        Launch();
        Do("wait 0.1");
        Assert.True(Active("HomeHand"));
        Assert.True(Active("HeaderHider"));
        Do("tap QuestBtn", "wait 0.1");
        Assert.True(Active("SwipeHint"));
        Assert.False(Active("QuestContent"));
        Assert.False(Clickable("QuestStartBtn"));
        Assert.False(Clickable("QuestCloseBtn"));
        Do("touch 300", "wait 0.1", "release", "wait 0.1");
        Assert.False(Active("SwipeHint"));
        Assert.True(Active("QuestContent"));
        Assert.True(Active("QuestStartHand"));
        Do("tap QuestStartBtn", "wait 0.1");
        Assert.Equal("1", PlayerPrefs.GetString("Tut1", ""));
        Assert.False(Active("QuestPopup"));
        Assert.True(Active("ShopPopup"));
    }

    // At rank 1 the shop shows the new power with a hand and holds its start button until
    // a power is tapped; the run then explains the power gauges, whose OK ends the step ("2").
    [Fact]
    public void AtRankOneTheShopStepLeadsToThePowers()
    {
        Seed(() =>
        {
            PlayerPrefs.SetString("Tut1", "1");
            PlayerPrefs.SetInt("rank", 1);
            PlayerPrefs.SetInt("TotalGold", 150);
        });
        Launch();
        Do("tap ShopBtn", "wait 0.1");
        Assert.True(Active("ShopTutTitle"));
        Assert.True(Active("ShopTutHand"));
        Assert.False(Clickable("ShopStartBtn"));
        Assert.False(Clickable("ShopCloseBtn"));
        Do("tap ShopSpeed", "wait 0.1");
        Assert.False(Active("ShopTutHand"));
        Assert.True(Clickable("ShopStartBtn"));
        Assert.True(Active("ShopStartHand"));
        Do("tap ShopStartBtn", "wait 1.1");
        Assert.Equal(GameController.GameState.GAME, GameController.gameState);
        Assert.True(Active("PowerTutorial"));
        Do("tap PowerTutorialOkBtn");
        Assert.Equal("2", PlayerPrefs.GetString("Tut2", ""));
        Assert.False(Active("PowerTutorial"));
    }
}
