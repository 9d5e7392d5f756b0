/*
 * Tests the power-ups of a run: pickups, the power buttons and their gauges, the bomb, how the 2x
 * powers change a block hit, and Endless mode's separate PlayerPrefs keys. Each test seeds
 * PlayerPrefs, starts a run, drives it through Do commands and waits, then checks PlayerPrefs
 * keys, UI text, gauge fill amounts and the power sound. Timers shortens GameController's
 * durations at run start so powers end inside a test. Take waits for a placed pickup to be
 * collected, and HitOnce reduces a single block hit to score gained, parts spent and life left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerTests : RunTest
{
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// The null-conditional turns a gauge GameObject.Find cannot see (an inactive gauge) into null,
    /// which is how the gauge-hidden check asserts.
    /// </summary>
    static Image Gauge(string name) => GameObject.Find(name + "Gauge")?.GetComponent<Image>();
    static AudioSource PowerSound => GameObject.Find("PowerSound").GetComponent<AudioSource>();

    // The Inspector's power durations, made short.
    static void Timers(float magnet, float score, float speed)
    {
        // Passed to StartRun as its setup step, so the shortened durations are in place before any
        // power starts.
        GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
        gc.setMagnetTimer = magnet;
        gc.set2xScoreTime = score;
        gc.set2xSpeedTime = speed;
    }

    void Take(GameObject pickup)
    {
        GameObject taken = Put(pickup);
        // A collected pickup is destroyed, and Unity's == reports a destroyed object as null, so
        // this waits, with a limit of 1, for the pickup to be taken.
        Until(() => taken == null, 1);
    }

    [Fact]
    public void PickupsAddStockAndStartTheirPower()
    {
        StartRun("Arcade");
        FoodManager fm = GameObject.Find("FoodManager").GetComponent<FoodManager>();
        Take(fm.MPowerPrefab);
        Assert.Equal(1, Pref("MagnetPowerCount"));
        Assert.Equal(1, Pref("MagnetPower"));
        // Food within two units of the head is pulled in; food further off stays.
        GameObject near = Put(fm.FoodPrefab, 1.9f, 0.5f), far = Put(fm.FoodPrefab, 2.3f, 0.5f);
        // Positions are taken before the magnet's frames run, so any pull shows as a change.
        Vector3 nearAt = near.transform.position, farAt = far.transform.position;
        Do("wait 0.02");
        Assert.True(near.transform.position.x < nearAt.x && near.transform.position.y < nearAt.y);
        Assert.Equal(farAt, far.transform.position);

        Take(fm.xScore);
        Assert.Equal(1, Pref("2xScorePowerNo"));     // the stock it brought is spent as it ends
        Assert.Equal(1, Pref("2xScorePowerCount"));

        Take(fm.xSpeed);
        Assert.Equal(1, Pref("2xSpeedPowerNo"));
        Assert.Equal(1, Pref("2xSpeedPowerCount"));
        Do("wait 0.02");
        // The run speed is 3, as the gauge test shows after 2x speed ends, so 2x speed makes it 6.
        Assert.Equal(6, SM.speed);
        Assert.Equal("speed", PowerSound.clip.name);
        Assert.True(PowerSound.isPlaying && PowerSound.loop);

        Take(fm.PowerPrefab);
        Do("wait 0.02");
        // The bomb pickup fires at once: its stock stays 0, the Dpower flag is set, and the
        // mission counter counts the use.
        Assert.Equal(0, Pref("DPowerCount"));
        Assert.Equal(1, Pref("Dpower"));
        Assert.Equal(1, Pref("MissionBombPowerNo"));
        Assert.Equal("bomb", PowerSound.clip.name);

        // The score is taken before the diamond pickup so its bonus can be measured alone.
        long score = Score;
        Take(fm.SPowerPrefab);
        Assert.Equal(1, Pref("DestroyerPowerCount"));
        Assert.Equal(1, Pref("DestroyerPower"));      // the shield starts beside the running 2x speed

        Take(fm.santaPower);
        Assert.Equal(1, Pref("Diamond"));
        Assert.Equal(1, Pref("TotalDiamond"));
        Assert.InRange(Score - score, 10, 99);
        Do("wait 0.02");
        Assert.Equal("1", TextOf("DiamondNo"));
    }

    [Fact]
    public void GaugesStartFromStockCountDownAndTakeTheStockOnce()
    {
        Seed(() =>
        {
            PlayerPrefs.SetInt("MagnetPowerCount", 2);
            PlayerPrefs.SetInt("2xScorePowerNo", 2);
            PlayerPrefs.SetInt("2xSpeedPowerNo", 1);
        });
        StartRun("Arcade", () => Timers(1, 1, 1));
        Assert.Equal("2", TextOf("MagnetCount"));
        Do("tap MagnetBtn", "tap ScoreBtn", "tap SpeedBtn");
        Do("tap MagnetBtn", "tap ScoreBtn", "tap SpeedBtn");      // no second start while on
        Assert.Equal(2, Pref("MagnetPowerCount"));     // each power takes its stock at the end
        Assert.Equal(2, Pref("2xScorePowerNo"));
        Assert.Equal(1, Pref("2xSpeedPowerNo"));
        // Each duration is 1, so after 0.5 the gauges, counting down from full, sit near half.
        Do("wait 0.5");
        Assert.InRange(Gauge("Magnet").fillAmount, 0.45f, 0.55f);
        Assert.InRange(Gauge("Score").fillAmount, 0.45f, 0.55f);
        Assert.InRange(Gauge("Speed").fillAmount, 0.45f, 0.55f);
        Assert.Equal(6, SM.speed);
        Do("tap PauseBtn", "wait 1", "tap ResumeBtn");      // paused, the gauges wait
        Assert.InRange(Gauge("Magnet").fillAmount, 0.45f, 0.55f);
        // About 1.1 of unpaused time has passed, past the 1 of each power, so all three have
        // ended.
        Do("wait 0.6");
        // Magnet stock falls 2 to 1 and 2x speed falls 1 to 0, so the speed gauge hides while the
        // magnet gauge refills to 1.
        Assert.Equal(1, Pref("MagnetPowerCount"));
        Assert.Equal(0, Pref("MagnetPower"));
        Assert.Equal(1, Pref("MissionMagneticPowerNo"));
        Assert.Equal(0, Pref("2xScorePowerCount"));
        Assert.Equal(1, Pref("2xScorePowerNo"));
        Assert.Equal(0, Pref("2xSpeedPowerCount"));
        Assert.Equal(0, Pref("2xSpeedPowerNo"));
        Assert.Equal(3, SM.speed);
        Assert.Equal(1, Gauge("Magnet").fillAmount);
        Assert.Null(Gauge("Speed"));            // hidden with no stock left
        Do("wait 1.2");
        Assert.Equal(1, Pref("MagnetPowerCount"));
        Assert.Equal("1", TextOf("MagnetCount"));
        Assert.Equal("1", TextOf("ScoreCount"));
    }

    [Fact]
    public void TheBombClearsBlocksWithinFiveUnitsIntoTheScore()
    {
        Seed(() => PlayerPrefs.SetInt("DPowerCount", 2));
        StartRun("Arcade");
        // Blocks sit 3, 4 and 6 units away, so the five-unit bomb takes the first two and scores
        // their lives, 3 + 7 = 10.
        AutoDestroy near = Block(3, 3f), side = Block(7, 4f, 1.2f), far = Block(9, 6f, -1.2f);
        Do("tap BombBtn", "wait 0.05");
        Assert.Equal(10, Score);
        Assert.True(near == null && side == null);
        // The far block keeps all of its 9 life.
        Assert.Equal(9, far.life);
        Assert.Equal(1, Pref("DPowerCount"));
        Assert.Equal("bomb", PowerSound.clip.name);
        Assert.True(PowerSound.isPlaying);
        Do("wait 0.4", "tap BombBtn", "wait 0.05");        // each tap is another bomb
        Assert.True(far == null);
        // The second bomb adds the far block's 9, for 10 + 9 = 19.
        Assert.Equal(19, Score);
        Assert.Equal(0, Pref("DPowerCount"));
        Assert.Equal(2, Pref("MissionBombPowerNo"));
    }

    // One hit on a fresh block right ahead: what it scored, the parts it took, the life left.
    (long score, int parts, long life) HitOnce(long life)
    {
        long score = Score;
        int parts = Parts;
        AutoDestroy box = Block(life);
        Hit();
        long left = box.life;
        // The block is removed so the next HitOnce meets only its own fresh block.
        UnityEngine.Object.Destroy(box.gameObject);
        return (Score - score, parts - Parts, left);
    }

    [Fact]
    public void TwoXPowersChangeWhatABlockHitScores()
    {
        Seed(() =>
        {
            PlayerPrefs.SetInt("2xScorePowerNo", 1);
            PlayerPrefs.SetInt("2xSpeedPowerNo", 1);
        });
        // 2x score lasts 1 and 2x speed lasts 3, so score ends first while speed is still running.
        StartRun("Arcade", () => Timers(10, 1, 3));
        // Extra parts keep the snake alive through the three hits.
        Grow(6);
        Do("tap ScoreBtn");
        Assert.Equal((2L, 1, 2L), HitOnce(3));       // 2x score: two points a life
        Do("tap SpeedBtn");
        Assert.Equal((14L, 1, 0L), HitOnce(7));      // both: the whole life twice, for one part
        // This waits until only 2x speed remains on.
        Until(() => Pref("2xScorePowerCount") == 0);
        Assert.Equal((5L, 1, 0L), HitOnce(5));       // 2x speed: the whole life, for one part
    }

    [Fact]
    public void EndlessKeepsItsOwnStocksAndFlags()
    {
        Seed(() =>
        {
            PlayerPrefs.SetInt("MagnetPowerCount", 5);
            PlayerPrefs.SetInt("2xScorePowerNo", 5);
            PlayerPrefs.SetInt("MagnetPowerCount_Endless", 1);
            PlayerPrefs.SetInt("2xScorePowerNo_Endless", 1);
        });
        StartRun("Endless", () => Timers(10, 1, 1));
        // The counts show the Endless stocks of 1, not the Arcade stocks of 5.
        Assert.Equal("1", TextOf("MagnetCount"));
        Assert.Equal("1", TextOf("ScoreCount"));
        Do("tap MagnetBtn", "tap ScoreBtn");
        Assert.Equal(1, Pref("MagnetPower_Endless"));
        Assert.Equal(1, Pref("2xScorePowerNo_Endless"));
        Assert.Equal(1, Pref("2xScorePowerCount_Endless"));
        Grow(2);
        Assert.Equal((2L, 1, 2L), HitOnce(3));
        Until(() => Pref("2xScorePowerCount_Endless") == 0);
        Assert.Equal(0, Pref("2xScorePowerNo_Endless"));      // spent as it ends
        Take(GameObject.Find("FoodManager").GetComponent<FoodManager>().MPowerPrefab);
        // The pickup adds to the Endless stock: 1 + 1 = 2.
        Assert.Equal(2, Pref("MagnetPowerCount_Endless"));
        Die();
        Assert.Equal(1, Pref("MagnetPowerCount_Endless"));      // charged for the magnet still on
        Assert.Equal(0, Pref("MagnetPower_Endless"));
        Assert.Equal(0, Pref("2xScorePowerCount_Endless"));
        // The Arcade stocks and flags stay as seeded throughout the Endless run.
        Assert.Equal(5, Pref("MagnetPowerCount"));
        Assert.Equal(5, Pref("2xScorePowerNo"));
        Assert.Equal(0, Pref("MagnetPower") + Pref("2xScorePowerCount"));
    }
}
