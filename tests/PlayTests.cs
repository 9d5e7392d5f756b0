using System;
using System.Linq;
using UnityEngine;
using Xunit;

// A run started as the player starts it, with the few looks into the scene the checks need.
public abstract class RunTest : GameTest
{
    protected RunTest() => UnityEngine.Random.InitState(7);

    protected static GameController GC => GameController._instance;
    protected static SnakeMovement SM => GC.SM;
    protected static int Parts => SM.BodyParts.Count;
    protected static long Score => GameController.SCORE;
    protected static GameController.GameState State => GameController.gameState;

    // Launches and taps ArcadeBtn or EndlessBtn; the run is on after the loading second.
    protected void StartRun(string mode, Action inspector = null)
    {
        Launch();
        inspector?.Invoke();
        Do("wait 0.1", "tap " + mode + "Btn", "wait 1.1");
        Assert.Equal(GameController.GameState.GAME, State);
    }

    // The game's own object, dropped on the board `ahead` units above the head.
    protected static GameObject Put(GameObject prefab, float ahead = 1f, float x = float.NaN)
    {
        Vector3 head = SM.BodyParts[0].position;
        Vector3 pos = new Vector3(float.IsNaN(x) ? head.x : x, head.y + ahead, 0);
        return UnityEngine.Object.Instantiate(prefab, pos, Quaternion.identity, GC.BM.transform);
    }

    // A block of the given life as BlocksManager makes one.
    protected static AutoDestroy Block(long life, float ahead = 1f, float x = float.NaN)
    {
        AutoDestroy box = Put(GC.BM.BlockPrefab, ahead, x).GetComponent<AutoDestroy>();
        box.life = box.blockLife = box.blockLife1 = life;
        box.UpdateText();
        GC.BM.BodyParts.Add(box.transform);
        return box;
    }

    protected static void Grow(int parts)
    {
        for (int i = 0; i < parts; i++) SM.AddBodyPart();
    }

    // Runs frame by frame until the snake loses a part (a block hit), at most a second.
    protected void Hit()
    {
        int before = Parts;
        for (int i = 0; i < 60 && Parts == before && State == GameController.GameState.GAME; i++) Do("wait 0.02");
        Assert.NotEqual(before, Parts);
    }

    // Spends every part on a block stronger than the snake.
    protected void Die()
    {
        Block(40);
        Until(() => State == GameController.GameState.GAMEOVER);
    }

    protected int Count(string text) => Output.Split(new[] { text }, StringSplitOptions.None).Length - 1;

    protected void Until(Func<bool> done, float seconds = 3)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Do("wait 0.02");
        Assert.True(done());
    }
}

public class PlayTests : RunTest
{
    [Fact]
    public void ArcadeStartsAfterALoadingSecondWithTheChallengeAndItsPowers()
    {
        Seed(() => PlayerPrefs.SetInt("rank", 2));
        Launch();
        Do("wait 0.1", "tap ArcadeBtn", "wait 0.5");
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        Assert.Equal(GameController.GameState.MENU, State);
        Do("wait 0.6");
        Assert.Null(GameObject.Find("LoadingScreen"));
        Assert.Equal(GameController.GameState.GAME, State);
        Assert.Contains("Ad: native banner defaultNativeBanner removed", Output);
        Assert.NotNull(GameObject.Find("ChallengePanel"));
        Assert.Equal(4, Parts);
        // Rank 2 has reached the magnet's, speed's and score's milestones (openPowerAfterMilestone
        // 0, 1, 2); quest 7 adds the diamond.
        var expected = new[] { 1, 2, 3 }.Concat(MileStone._instance.getMissionNo.Where(n => n == 7).Select(n => 5));
        Assert.Equal(expected, GC.RandomList);
    }

    [Fact]
    public void SnakeClimbsFollowsATouchAndGrowsByTheFoodEaten()
    {
        // The Inspector's speed-up period (5 s) made short.
        StartRun("Endless", () => GameObject.Find("GameController").GetComponent<GameController>().timer = 0.5f);
        Assert.Null(GameObject.Find("ChallengePanel"));
        float y0 = SM.BodyParts[0].position.y, speed = SM.speed;
        Do("wait 0.5");
        Assert.InRange(SM.BodyParts[0].position.y - y0, 1.4f, 1.6f);
        Assert.Equal(speed + 0.1f, SM.speed, 3);
        // The first food row, ahead of the head: steer onto one of its dots.
        FoodBehavior food = GameObject.FindGameObjectsWithTag("Food").Select(f => f.GetComponent<FoodBehavior>()).OrderBy(f => f.transform.position.y).First();
        float screenX = 360 + food.transform.position.x * 128;
        Do("touch " + screenX, "wait 0.1");
        Assert.Equal(food.transform.position.x, SM.BodyParts[0].position.x, 3);
        Assert.Equal(food.foodAmount.ToString(), food.FoodAmountTextMesh.text);
        int grown = 4 + food.foodAmount;
        Until(() => food == null, 4);
        Assert.Equal(grown, Parts);
        Do("wait 0.1");
        Assert.Equal(grown.ToString(), SM.PartsAmountTextMesh.text);
    }

    [Fact]
    public void ABarStopsTheHeadAtItsSide()
    {
        StartRun("Endless");
        float x = SM.BodyParts[0].position.x;
        Put(GC.BM.BarPrefab, 0f, x + 1);
        Do("touch " + (360 + (x + 2) * 128), "wait 0.1");
        Assert.Equal(x + 1 - 0.05f - SM.distanceBetweenParts / 2, SM.BodyParts[0].position.x, 3);
    }

    [Fact]
    public void ABlockTouchingTheBodyNotTheHeadIsLetThrough()
    {
        StartRun("Endless");
        AutoDestroy box = Block(5, -1.5f);      // beside the tail
        Do("wait 0.02");
        Assert.True(box.dontMove);
        Assert.Equal(4, Parts);
        Assert.Equal(5, box.life);
    }

    [Fact]
    public void BlocksTakeAPartAPointAndVanishAtZeroWhileTheSmileyAndBackgroundReact()
    {
        StartRun("Endless");
        Camera cam = Camera.main;
        Color earlier = cam.backgroundColor;
        SpriteRenderer face = SM.BodyParts[0].Find("Smily").GetComponent<SpriteRenderer>();
        AutoDestroy far = Block(4, 3f);
        Do("wait 0.02");
        Assert.Equal("sad", face.sprite.name);       // life 4 against 4 parts
        UnityEngine.Object.Destroy(far.gameObject);
        AutoDestroy box = Block(2);
        Do("wait 0.02");
        Assert.Equal("happy", face.sprite.name);
        Hit();
        Assert.Equal(3, Parts);
        Assert.Equal(1, Score);
        Assert.Equal(1, box.life);
        Assert.Equal("1", box.LifeTextMesh.text);
        Hit();
        Do("wait 0.02");
        Assert.True(box == null);
        Assert.Equal(2, Parts);
        Assert.Equal(1, PlayerPrefs.GetInt("DestoyBoxNo"));
        Assert.Equal("2", TextOf("ScoreText"));
        Assert.Equal("2", TextOf("BestScoreText"));
        Assert.NotEqual(earlier, cam.backgroundColor);      // the background keeps tinting
    }

    [Fact]
    public void PauseFreezesTheRunResumeGoesOnAndHomeReloadsTheMenu()
    {
        StartRun("Arcade");
        Do("tap PauseBtn");
        Assert.NotNull(GameObject.Find("PausePopupArcade"));
        float y = SM.BodyParts[0].position.y;
        Do("wait 0.5");
        Assert.Equal(y, SM.BodyParts[0].position.y);
        Do("tap ResumeBtn", "wait 0.5");
        Assert.Null(GameObject.Find("PausePopupArcade"));
        Assert.True(SM.BodyParts[0].position.y > y + 1);
        Do("key Escape");
        Assert.NotNull(GameObject.Find("PausePopupArcade"));
        Assert.Equal(0, Time.timeScale);
        GameController before = GC;
        Do("tap HomeBtn", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(before, GC);
        Assert.Equal(GameController.GameState.MENU, State);
        Assert.Null(GameObject.Find("PausePopupArcade"));
        Assert.NotNull(GameObject.Find("ArcadeBtn"));
    }

    // Grows the snake to `parts`, then lets it hit the block `hits` times: the points scored, the
    // parts spent and the life left.
    (long score, int parts, long life) Hits(AutoDestroy box, int hits, int parts)
    {
        Grow(parts - Parts);
        long score = Score;
        for (int i = 0; i < hits; i++) Hit();
        return (Score - score, parts - Parts, box.life);
    }

    // The tiers are written once for each mode.
    [Fact]
    public void StrongBlocksGoInChunksAfterTenSingleHitsInEndless() => Tiers("Endless");

    [Fact]
    public void StrongBlocksGoInChunksAfterTenSingleHitsInArcade() => Tiers("Arcade");

    void Tiers(string mode)
    {
        StartRun(mode);
        // 50 to 99: ten hits of one, then 10 a hit, for fewer parts when the snake is short;
        // under 10 left, the rest at once, a part a point.
        AutoDestroy box = Block(65);
        Assert.Equal((10L, 10, 55L), Hits(box, 10, 14));
        Assert.Equal((10L, 10, 45L), Hits(box, 1, 21));
        Assert.Equal((10L, 3, 35L), Hits(box, 1, 4));
        Hits(box, 1, 4);
        Assert.Equal((10L, 3, 15L), Hits(box, 1, 4));
        Hits(box, 1, 4);
        Assert.Equal(5f, PlayerPrefs.GetFloat("currentValue"));
        Assert.Equal((5L, 5, 0L), Hits(box, 1, 8));
        Do("wait 0.02");
        Assert.True(box == null);
        // 100 to 149 (by the starting life): 15 a hit.
        box = Block(120);
        Assert.Equal((10L, 10, 110L), Hits(box, 10, 14));
        Assert.Equal((15L, 3, 95L), Hits(box, 1, 4));
        UnityEngine.Object.Destroy(box.gameObject);
        // 150 and up: 25 a hit.
        box = Block(200);
        Assert.Equal((10L, 10, 190L), Hits(box, 10, 14));
        Assert.Equal((25L, 3, 165L), Hits(box, 1, 4));
        Assert.Equal("165", box.LifeTextMesh.text);
    }
}
