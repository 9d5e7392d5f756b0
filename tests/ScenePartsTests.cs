using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The small scene parts (ColorChooser, CanvasButtonController, demo, tryToDestroy,
// DiamondMovingAnim, bgMovement, ClaimNotificationHandler).
public class ScenePartsTests : GameTest
{
    static float Y(string name) => GameObject.Find(name).transform.position.y;
    static string MeshText(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    [Fact]
    public void SmallScenePartsDoTheirJobs()
    {
        Random.InitState(1);
        Launch();
        Do("wait 0.1", "tap ColorChooser", "tap Button_StartEffect");
        Assert.Contains("Colour chosen: RGBA(1.000, 0.600, 0.200, 1.000)", Output);
        Assert.Contains("Fork particle: test effect", Output);
        // demo signs in at its Start, after UIManager's Awake did.
        Assert.Equal(2, Regex.Matches(Output, "Game services: signed in as the local player").Count);
        // bgMovement's first frames leave both images on the second background.
        Assert.Equal("bg2", GameObject.Find("BG1").GetComponent<Image>().sprite.name);
        Assert.Equal("bg2", GameObject.Find("BG2").GetComponent<Image>().sprite.name);

        // A diamond's coin core in the head's way: its coins fly to the diamond counter, then go.
        Do("tap EndlessBtn", "wait 1.5");
        Transform head = GameObject.Find("Snake").transform.GetChild(0);
        Object.Instantiate(GameObject.Find("FoodManager").GetComponent<FoodManager>().santaPower, head.position + new Vector3(0, 1, 0), Quaternion.identity);
        long score = GameController.SCORE;
        Do("wait 0.3");
        DiamondMovingAnim coin = EngineHost.SceneObjects.Select(g => g.GetComponent<DiamondMovingAnim>()).Single(c => c != null);
        Assert.True(GameController.SCORE > score);
        Assert.Equal("+ " + (GameController.SCORE - score), coin.GetComponent<TextMesh>().text);
        Vector3 target = GameObject.Find("DiamondTarget").transform.position;
        float distance = (coin.transform.position - target).magnitude;
        Do("wait 0.1");
        Assert.True((coin.transform.position - target).magnitude < distance);
        Do("wait 0.5");
        Assert.True(coin == null);

        // tryToDestroy's label copies the parts count as it changes; the background follows the
        // head up (half a screen below it).
        for (int i = 0; i < 40 && MeshText("Parts Amount Text") == "4"; i++) Do("wait 0.25");
        Assert.Equal(GameController.GameState.GAME, GameController.gameState);
        Assert.NotEqual("4", MeshText("Parts Amount Text"));
        Assert.Equal(MeshText("Parts Amount Text"), MeshText("PartsLabelCopy"));
        float headY = GameObject.Find("Snake").transform.GetChild(0).position.y;
        Assert.InRange(Y("Background"), 2.5f - headY - 1, 2.5f - headY + 1);
    }

    // The badges are counted only while paused (a state nothing in this game enters): at a launch
    // the quest claim buttons are still interactable before their cards have read the database,
    // and counting them would badge fourteen quests.
    [Fact]
    public void NoClaimBadgeAtALaunchOutsidePause()
    {
        Launch();
        Do("wait 0.1");
        Assert.Null(GameObject.Find("QuestBadge"));
        Assert.Null(GameObject.Find("DailyMissionBadge"));
    }
}
