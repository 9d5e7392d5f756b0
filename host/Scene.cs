// The start: the game's one scene, made in code as the Unity Inspector would lay it out: the
// managers, the UI the scripts read (arrays, children, badges), the Inspector values, the prefabs
// (assets made with EngineHost.CreatePrefab) and every button bound to the handler it serves.
// Art and sounds are blank placeholders. Tests call the same Build.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EasyMobile.Demo;
using NiobiumStudios;

/// <summary>
/// Builds the game's only scene in code: the managers and world objects, the prefabs, the menu,
/// game, game-over and overlay canvases, and then every Inspector reference and value. Build works
/// in three passes. It creates objects and prefabs, then the canvases with their buttons bound to
/// components made earlier, then the field assignments, which only read locals that already exist.
/// The helpers at the end fix each widget's child order (Bar, Badge, Gauge, ClaimSlot). InfoText
/// and the scripts that walk children by index depend on that order. Art and sounds are loaded by
/// name through Resources.Load.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // ---------------- Managers ----------------
        // Awake, Start and Update run in creation order. The snake comes first, so that a run ends
        // (SetGameover, in its Update) before GameController's Update reads a snake with no parts;
        // its Start reads no other script. Then GameController: its _instance, set in its Start, is
        // read by the Start of DailyMission and of the snake parts, and by UIManager's score
        // callbacks. MileStone, data and DailyMission set theirs in Awake.
        GameObject snake = Obj("Snake", null);
        snake.tag = "SnakeManager";
        snake.transform.position = new Vector3(0, -3, 0);
        AudioSource snakeAudio = snake.AddComponent<AudioSource>();
        snakeAudio.playOnAwake = false;
        SnakeMovement sm = snake.AddComponent<SnakeMovement>();
        GameObject cameraObj = Obj("Main Camera", null);
        cameraObj.tag = "MainCamera";
        cameraObj.transform.position = new Vector3(0, 0, -10);
        // The orthographic size is half the view height, so the camera shows y from -5 to 5. The
        // snake at y -3 sits in the lower part of the screen, and the diamond target at y 4 sits
        // near the top.
        cameraObj.AddComponent<Camera>().orthographicSize = 5;
        bgColorGradient gradient = cameraObj.AddComponent<bgColorGradient>();

        // gc, mc, db, ms, ui and dm are kept as locals because the buttons below bind to their
        // methods and the Inspector section fills their fields.
        GameController gc = Obj("GameController", null).AddComponent<GameController>();
        MissionChallenge mc = Obj("MissionChallenge", null).AddComponent<MissionChallenge>();
        data db = Obj("Database", null).AddComponent<data>();
        MileStone ms = Obj("MileStone", null).AddComponent<MileStone>();
        GameObject uiObj = Obj("UIManager", null);
        uiObj.AddComponent<AudioSource>();      // the click gamePause plays
        UIManager ui = uiObj.AddComponent<UIManager>();
        DailyMission dm = Obj("DailyMission", null).AddComponent<DailyMission>();

        BlocksManager bm = Obj("BlocksManager", null).AddComponent<BlocksManager>();
        FoodManager fm = Obj("FoodManager", null).AddComponent<FoodManager>();

        GameObject powerSound = Obj("PowerSound", null);
        powerSound.AddComponent<AudioSource>().playOnAwake = false;
        powerSoundManager psm = powerSound.AddComponent<powerSoundManager>();
        GameObject bonusObj = Obj("DailyBonus", null);
        bonusObj.AddComponent<TimedRewards>();
        bonusObj.AddComponent<TimedRewardsInterface>();
        DailyBonus bonus = bonusObj.AddComponent<DailyBonus>();
        Tutorial tut = Obj("Tutorial", null).AddComponent<Tutorial>();
        ClaimNotificationHandler claims = Obj("ClaimNotification", null).AddComponent<ClaimNotificationHandler>();
        Obj("GameServices", null).AddComponent<demo>();
        Obj("NativeBanner", null).AddComponent<admobdemo>().adPosition = admobdemo.adPositionEnum.BOTTOM_CENTER;
        GameObject adsObj = Obj("GoogleAds", null);
        // The three ad unit ids of this script are set at the end of Build.
        GoogleMobileAdsDemoScript ads = adsObj.AddComponent<GoogleMobileAdsDemoScript>();
        adsObj.AddComponent<GoogleMobileAdsDemoHandler>();

        AudioSource music = Obj("Music", null).AddComponent<AudioSource>();
        music.loop = true;
        music.clip = Sound("music");
        AudioSource sfx = Obj("SFX", null).AddComponent<AudioSource>();
        sfx.loop = true;
        sfx.clip = Sound("ambience");

        // The snake's world parts: its count label (moved onto the head by the parts), its particle.
        GameObject partsText = Obj("Parts Amount Text", null);
        // With the snake at (0, -3, 0), the label starts at (0, -2.5, 0).
        partsText.transform.position = snake.transform.position + new Vector3(0, 0.5f, 0);
        TextMesh partsLabel = partsText.AddComponent<TextMesh>();
        // The particle system becomes sm.SnakeParticle, and the diamond target below becomes
        // gc.TargetDaimondAnim.
        ParticleSystem snakeParticle = Obj("SnakeParticle", null).AddComponent<ParticleSystem>();
        GameObject diamondTarget = Obj("DiamondTarget", null);
        diamondTarget.transform.position = new Vector3(2, 4, 0);

        // ---------------- Prefabs ----------------
        GameObject santaEffect = EngineHost.CreatePrefab("SantaEffect");
        santaEffect.AddComponent<ParticleSystem>();
        GameObject coinEffect = EngineHost.CreatePrefab("CoinEffect");
        coinEffect.AddComponent<TextMesh>();
        // The coin effect carries its own coin clip on an AudioSource, next to the TextMesh and
        // DiamondMovingAnim.
        coinEffect.AddComponent<AudioSource>().clip = Sound("coin");
        coinEffect.AddComponent<DiamondMovingAnim>();

        GameObject part = Prefab("SnakePart", "Snake");
        part.AddComponent<CircleCollider2D>().radius = 0.15f;   // under half of distanceBetweenParts
        // Gravity scale 0 keeps the physics step from pulling parts downward. The Rigidbody2D also
        // lets their colliders take part in 2D contacts.
        part.AddComponent<Rigidbody2D>().gravityScale = 0;
        // The hit box's sound and effect fields are filled right here on the prefab, so every
        // spawned part copies them.
        HitBoxBehavior hitBox = part.AddComponent<HitBoxBehavior>();
        hitBox.food = Sound("food");
        hitBox.block = Sound("block");
        hitBox.DiamondPowerSound = Sound("diamond");
        hitBox.SantaSpecialEffect = santaEffect;
        hitBox.SantaSpecialEffectCoin = coinEffect;
        // Shield is created first and inactive so it is child 0. Smily, made next, is child 1.
        Obj("Shield", part.transform, false).AddComponent<SpriteRenderer>().sprite = Art("shield");   // child 0
        GameObject face = Obj("Smily", part.transform);
        face.AddComponent<SpriteRenderer>();
        SmilyChanger smily = face.AddComponent<SmilyChanger>();
        smily.happySmily = Art("happy");
        smily.sadSmily = Art("sad");

        // The Block prefab's collider, 1.1 by 1.1, is slightly wider than one unit. Its children
        // are smoke (child 0) and LifeText (child 1).
        GameObject block = Prefab("Block", "SimpleBox");
        block.AddComponent<BoxCollider2D>().size = new Vector2(1.1f, 1.1f);
        AutoDestroy autoDestroy = block.AddComponent<AutoDestroy>();
        Obj("smoke", block.transform).AddComponent<ParticleSystem>();
        autoDestroy.LifeTextMesh = Obj("LifeText", block.transform).AddComponent<TextMesh>();
        // Five colours with lifePerColor 5 go to AutoDestroy. The shown code does not say how they
        // map onto a block's life.
        autoDestroy.BoxColors = new[] { new Color(1f, 0.85f, 0.2f), new Color(0.5f, 0.85f, 0.3f), new Color(0.2f, 0.7f, 0.9f), new Color(0.6f, 0.4f, 0.9f), new Color(0.95f, 0.3f, 0.4f) };
        autoDestroy.lifePerColor = 5;

        // A thin 0.1 by 4 collider, with a selfDestroyer component.
        GameObject bar = Prefab("Bar", "Bar");
        bar.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 4f);
        bar.AddComponent<selfDestroyer>();

        GameObject food = Pickup("Food", "Food");
        // The food's amount label is a child TextMesh, handed straight to FoodBehavior.
        food.AddComponent<FoodBehavior>().FoodAmountTextMesh = Obj("FoodAmount", food.transform).AddComponent<TextMesh>();

        // The diamond counts diamonds; its "santa" core gives the coins that fly to the diamond
        // counter (HitBoxBehavior's santa branch, the only maker of DiamondMovingAnim).
        GameObject diamond = Pickup("Diamond", "Diamond");
        GameObject coins = Obj("DiamondCoins", diamond.transform);
        // The tag sits on the child, not the diamond, so the santa branch fires for the child
        // collider.
        coins.tag = "santa";
        CircleCollider2D coinsCollider = coins.AddComponent<CircleCollider2D>();
        coinsCollider.isTrigger = true;
        coinsCollider.radius = 0.25f;      // as the diamond's, so both are picked up in one frame

        // ---------------- Canvases ----------------
        // Menu: header, mode buttons, popups.
        GameObject menu = Obj("MenuCanvas", null);
        // menuCG becomes gc.MENU_CG. The host's tap walks CanvasGroups up the parents, so this
        // group's blocksRaycasts and interactable govern every menu button below it.
        CanvasGroup menuCG = menu.AddComponent<CanvasGroup>();
        Transform m = menu.transform;
        Text coinNo = Label("CoinNo", m, "0");
        Text diamondNo = Label("DiamondNo", m, "0");
        Text rankNo = Label("RankNo", m, "0");
        Text bestScore = Label("BestScoreText", m, "0");
        Text menuScore = Label("MenuScoreText", m, "0");
        GameObject headerHider = Img("HeaderHider", m, false).gameObject;
        GameObject homeHand = Img("HomeHand", m, false).gameObject;

        // The popups start inactive. Their children are active, but they are not active in the
        // hierarchy, so a find by name does not reach them until the popup is shown.
        GameObject shopPopup = Img("ShopPopup", m, false).gameObject;
        GameObject questPopup = Img("QuestPopup", m, false).gameObject;
        GameObject dailyPopup = Img("DailyMissionPopup", m, false).gameObject;
        GameObject bonusPopup = Img("DailyBonusPopup", m, false).gameObject;
        GameObject quitPopup = Img("QuitPopup", m, false).gameObject;

        Btn("ArcadeBtn", m, () => gc.setGameType("Arcade"), gc.StartLoading);
        Btn("EndlessBtn", m, () => gc.setGameType("Endless"), gc.StartLoading);
        Btn("ShopBtn", m, () => shopPopup.SetActive(true));
        // Only the badge is kept, since the button itself needs no later reference. The same badge
        // becomes db's and claims' QuestBtnNotification.
        GameObject questBadge = Badge("QuestBadge", Btn("QuestBtn", m, () => questPopup.SetActive(true)).transform);
        GameObject dailyBadge = Badge("DailyMissionBadge", Btn("DailyMissionBtn", m, () => dailyPopup.SetActive(true)).transform);
        // This badge is a plain image, not a Badge, so it has no count child. It becomes
        // bonus.Notification.
        GameObject bonusBadge = Img("DailyBonusBadge", Btn("DailyBonusBtn", m, bonus.getClaimDaily).transform, false).gameObject;
        Button musicBtn = Btn("MusicBtn", m, ui.soundMute);
        Button sfxBtn = Btn("SFXBtn", m, ui.SFXMute);
        Btn("LeaderboardBtn", m, ui.LeaderBoard);
        Btn("AchievementsBtn", m, ui.Achievement);
        Btn("RateBtn", m, ui.RateUs);
        Btn("ShareBtn", m, ui.ShareUs);
        // The "more game" button becomes ui.AdObject.
        GameObject moreGame = Btn("MoreGameBtn", m, ui.adOpenSnake2).gameObject;

        // Snake colour: a strip of seven swatches slid by Next and Back.
        SnackSelection colours = Obj("ColourSelect", m).AddComponent<SnackSelection>();
        Transform strip = Img("ColourStrip", colours.transform).transform;
        colours.countyFlagPanel = strip;
        // imgSetSize must be set before the swatch loop, because each swatch's x position is read
        // from it.
        colours.imgSetSize = 200;
        colours.NextBtn = Btn("NextBtn", colours.transform, colours.Next);
        colours.BackBtn = Btn("BackBtn", colours.transform, colours.Back);
        Color[] snakeColors = { new Color(1f, 0.85f, 0.1f), new Color(0.3f, 0.9f, 0.3f), new Color(0.2f, 0.8f, 1f), new Color(1f, 0.4f, 0.8f), new Color(1f, 0.35f, 0.2f), new Color(0.5f, 0.5f, 1f), Color.white };
        for (int i = 0; i < snakeColors.Length; i++)
        {
            Image swatch = Img("Colour" + i, strip);
            swatch.color = snakeColors[i];
            swatch.transform.localPosition = new Vector3(i * colours.imgSetSize, 0, 0);
        }
        Obj("ColorChooser", m).AddComponent<ColorChooser>().GetComponent<Image>().color = new Color(1f, 0.6f, 0.2f);

        Label("QuitText", quitPopup.transform, "Do you want to quit?");
        Btn("QuitYesBtn", quitPopup.transform, gc.quiteYesBtn);
        // No only hides the popup. Yes goes to the game controller's quit handler.
        Btn("QuitNoBtn", quitPopup.transform, () => quitPopup.SetActive(false));

        // Shop: one item per power, unlocked at the rank of FoodManager.openPowerAfterMilestone.
        Transform sp = shopPopup.transform;
        Label("ShopTitle", sp, "Shop");
        Text shopGold = Label("ShopGold", sp, "0");
        Text shopDiamond = Label("ShopDiamond", sp, "0");
        GameObject shopTutTitle = Label("ShopTutTitle", sp, "New power unlocked!", false).gameObject;
        GameObject shopTutContent = Label("ShopTutContent", sp, "Tap it to buy one.", false).gameObject;
        GameObject shopTutHand = Img("ShopTutHand", sp, false).gameObject;
        // These four arrays are parallel and must stay in step with fm.openPowerAfterMilestone.
        // For example, index 3 is Bomb, key "DPowerCount", 250 gold, 2 diamonds, unlocked at rank
        // 3.
        string[] itemNames = { "Magnet", "Speed", "Score", "Bomb" };
        string[] powerKeys = { "MagnetPowerCount", "2xSpeedPowerNo", "2xScorePowerNo", "DPowerCount" };
        int[] goldPrices = { 100, 150, 200, 250 };
        int[] diamondPrices = { 0, 0, 1, 2 };
        GameObject[] locks = new GameObject[itemNames.Length];
        for (int i = 0; i < itemNames.Length; i++)
        {
            GameObject itemObj = Img("Shop" + itemNames[i], sp).gameObject;
            Shop item = itemObj.AddComponent<Shop>();
            item.powerName = powerKeys[i];
            item.price = goldPrices[i];
            item.Diamondprice = diamondPrices[i];
            // item.no is the item's index in the arrays above.
            item.no = i;
            item.Hand = shopTutHand;
            item.noOfPower = Label("Shop" + itemNames[i] + "Count", itemObj.transform, "0");
            // The price label is built from the arrays. For index 1 it reads "150 gold 0
            // diamonds".
            Label("Shop" + itemNames[i] + "Price", itemObj.transform, goldPrices[i] + " gold " + diamondPrices[i] + " diamonds");
            // Each lock is stored both on its item and in locks, which becomes
            // tut.ShopScreenLockPower.
            item.LockImg = locks[i] = Img("Shop" + itemNames[i] + "Lock", itemObj.transform).gameObject;
        }
        // shopStart and shopClose are kept for the tutorial's start-button and disable-button
        // fields.
        Button shopStart = Btn("ShopStartBtn", sp, () => gc.setGameType("Arcade"), gc.StartLoading);
        Img("ShopStartHand", shopStart.transform, false);
        Button shopClose = Btn("ShopCloseBtn", sp, () => shopPopup.SetActive(false));

        // Quests: the rank bar and fourteen cards, one per milestone of MileStone's missionNo.
        Transform qp = questPopup.transform;
        Label("QuestTitle", qp, "Quests");
        Text rankText = Label("RankText", qp, "0");
        Image rankBar = Img("RankBar", qp);
        ParticleSystem rankParticle = Obj("RankUpParticle", qp).AddComponent<ParticleSystem>();
        GameObject questTutHeader = Label("QuestTutHeader", qp, "Complete quests to rank up", false).gameObject;
        GameObject swipeHint = Label("SwipeHint", qp, "Swipe to see your quests", false).gameObject;
        GameObject questContent = Obj("QuestContent", qp);
        milestoneClaimBtn[] cards = new milestoneClaimBtn[14];
        GameObject[] questClaims = new GameObject[14];
        for (int i = 0; i < cards.Length; i++)
        {
            // Names count from 1. Card index 0 is QuestCard1, with bars QuestBar1a and QuestBar1b
            // and fills Quest1Fill1 and Quest1Fill2.
            string n = (i + 1).ToString();
            GameObject cardObj = Img("QuestCard" + n, questContent.transform).gameObject;
            milestoneClaimBtn card = cards[i] = cardObj.AddComponent<milestoneClaimBtn>();
            card.rewardCoin = 60;
            card.MissionIntroText = Label("QuestIntro" + n, cardObj.transform);
            card.slider1 = Obj("QuestBar" + n + "a", cardObj.transform);
            card.filler = Img("Quest" + n + "Fill1", card.slider1.transform);
            card.fillerText = Label("Quest" + n + "Progress1", card.slider1.transform);
            card.slider2 = Obj("QuestBar" + n + "b", cardObj.transform);
            card.filler2 = Img("Quest" + n + "Fill2", card.slider2.transform);
            card.fillerText2 = Label("Quest" + n + "Progress2", card.slider2.transform);
            // The claim button is stored twice: on the card and in questClaims.
            card.rewardBtn = questClaims[i] = Btn("QuestClaim" + n, cardObj.transform, card.getRewardBtn).gameObject;
            card.claimedBtn = Img("QuestClaimed" + n, cardObj.transform, false).gameObject;
            card.missionCompleteImg = Img("QuestDone" + n, cardObj.transform, false).gameObject;
        }
        // The listeners run in order: tutorial step "1", hide the quests, show the shop.
        Button questStart = Btn("QuestStartBtn", qp, () => tut.ClickTut("1"), () => questPopup.SetActive(false), () => shopPopup.SetActive(true));
        Img("QuestStartHand", questStart.transform, false);
        // The database check runs before the popup hides. questClose is also the tutorial's only
        // MilestoneScreenDisableBtn.
        Button questClose = Btn("QuestCloseBtn", qp, db.CheckMilestoneClaimClearNo, () => questPopup.SetActive(false));

        // Daily missions: two slots, each with its take-challenge button and claim slot.
        Transform dp = dailyPopup.transform;
        Label("DailyTitle", dp, "Daily Missions");
        dm.misssion1Intro = Label("Mission1Intro", dp);
        dm.filler1_1 = Bar("Mission1Bar1", dp);
        dm.filler1_2 = Bar("Mission1Bar2", dp);
        dm.TakeChallengeBtn1 = Btn("TakeChallenge1", dp, dm.button1Click);
        // The slot gets its mission's take-challenge button, so that button must be built first.
        dm.ClaimedBonusRewardBtn1 = ClaimSlot(1, dp, dm.TakeChallengeBtn1);
        dm.mission2Intro = Label("Mission2Intro", dp);
        dm.filler2_1 = Bar("Mission2Bar1", dp);
        dm.filler2_2 = Bar("Mission2Bar2", dp);
        dm.TakeChallengeBtn2 = Btn("TakeChallenge2", dp, dm.button2Click);
        dm.ClaimedBonusRewardBtn2 = ClaimSlot(2, dp, dm.TakeChallengeBtn2);
        // As with quests, the clear-number check runs before the popup hides.
        Btn("DailyMissionCloseBtn", dp, dm.CheckDailyMissionClearNo, () => dailyPopup.SetActive(false));

        // Daily bonus.
        Transform bp = bonusPopup.transform;
        Label("DailyBonusTitle", bp, "Daily Bonus");
        bonus.RewardTime = Label("RewardTime", bp);
        bonus.RewardTime1 = Label("RewardTime1", bp);
        // The claim button calls bonus.btnclick, while the menu's DailyBonusBtn calls
        // getClaimDaily.
        bonus.dailyBonusClaimBtn = Btn("DailyBonusClaimBtn", bp, bonus.btnclick);
        Btn("DailyBonusCloseBtn", bp, () => bonusPopup.SetActive(false));

        // Game: score, pause, the Arcade challenge panel, the four power gauges, pause popups.
        GameObject game = Obj("GameCanvas", null);
        // gameCG becomes gc.GAME_CG, which gates the gauges and pause button the same way menuCG
        // gates the menu.
        CanvasGroup gameCG = game.AddComponent<CanvasGroup>();
        Transform g = game.transform;
        Text scoreText = Label("ScoreText", g, "0");
        // The pause button calls gc.gamePause.
        Btn("PauseBtn", g, gc.gamePause);
        // The challenge panel starts active and becomes gc.GameChallenge.
        GameObject challenge = Obj("ChallengePanel", g);
        Label("ChallengeText", challenge.transform, "Challenge");
        // The out argument writes each stock-count label straight into gc's field. The gauge is
        // named from the power, e.g. MagnetGauge, MagnetBtn, MagnetCount.
        GameObject magnetGauge = Gauge("Magnet", g, ui.purchaseMagnetPower, out gc.MPower);
        GameObject speedGauge = Gauge("Speed", g, ui.purchase2xSpeedPower, out gc.SpeedPower);
        GameObject scoreGauge = Gauge("Score", g, ui.purchase2xScorePower, out gc.scorePower);
        GameObject bombGauge = Gauge("Bomb", g, ui.purchaseDPower, out gc.Dpower);
        // The pause screen and power tutorial start hidden. The tutorial's OK runs step "2" and
        // then hides it.
        GameObject pauseScreen = Img("PauseScreen", g, false).gameObject;
        GameObject powerTut = Img("PowerTutorial", g, false).gameObject;
        Label("PowerTutorialText", powerTut.transform, "Tap a power to use it");
        Btn("PowerTutorialOkBtn", powerTut.transform, () => tut.ClickTut("2"), () => powerTut.SetActive(false));

        GameObject pauseArcade = Img("PausePopupArcade", g, false).gameObject;
        Label("PausedText", pauseArcade.transform, "Paused");
        Btn("ResumeBtn", pauseArcade.transform, gc.GameResume);
        Btn("HomeBtn", pauseArcade.transform, gc.gotoHome);
        Button pauseMusic = Btn("PauseMusicBtn", pauseArcade.transform, ui.soundMute);
        Button pauseSfx = Btn("PauseSFXBtn", pauseArcade.transform, ui.SFXMute);
        gc.missionIntro1 = Label("PauseMission1Intro", pauseArcade.transform);
        gc.filler1_1 = Bar("PauseMission1Bar1", pauseArcade.transform);
        gc.filler1_2 = Bar("PauseMission1Bar2", pauseArcade.transform);
        gc.missionIntro2 = Label("PauseMission2Intro", pauseArcade.transform);
        gc.filler2_1 = Bar("PauseMission2Bar1", pauseArcade.transform);
        gc.filler2_2 = Bar("PauseMission2Bar2", pauseArcade.transform);

        // The Endless popup repeats PausedText, ResumeBtn, HomeBtn and the sound buttons by name,
        // so a tap by name depends on which copy is active.
        GameObject pauseEndless = Img("PausePopupEndless", g, false).gameObject;
        Label("PausedText", pauseEndless.transform, "Paused");
        Btn("ResumeBtn", pauseEndless.transform, gc.GameResume);
        Btn("HomeBtn", pauseEndless.transform, gc.gotoHome);
        // These second sound buttons become ui.PauseMusicBtn1 and ui.PauseSFXBtn1.
        Button pauseMusic1 = Btn("PauseMusicBtn", pauseEndless.transform, ui.soundMute);
        Button pauseSfx1 = Btn("PauseSFXBtn", pauseEndless.transform, ui.SFXMute);

        // Game over: scores, the watch-video countdown, continue for gold, restart, home, share.
        GameObject over = Obj("GameOverCanvas", null, false);
        CanvasGroup overCG = over.AddComponent<CanvasGroup>();
        WatchVideo watch = over.AddComponent<WatchVideo>();
        Transform o = over.transform;
        Label("GameOverTitle", o, "Game Over");
        Text highScore = Label("HighScore", o, "0");
        Text currentScore = Label("CurrentScore", o, "0");
        // The video button is stored in three places: watch.watchVideoBtn, gc.VideoButton and
        // gc.watchBtn.
        GameObject videoBtn = Btn("WatchVideoBtn", o, ui.ShowAd).gameObject;
        watch.watchVideoBtn = videoBtn;
        // The starting text "10" matches timeToDisapear 10.
        watch.remainingTime = Label("RemainingTime", videoBtn.transform, "10");
        watch.timeToDisapear = 10;
        GameObject videoLine = Img("VideoLine", o).gameObject;
        GameObject continueText = Label("ContinueText", o, "Continue?").gameObject;
        GameObject goldBtn = Btn("ContinueGoldBtn", o, gc.continoueGameGold).gameObject;
        // This text is set here only as a label on the continue button.
        Label("ContinueGoldPrice", goldBtn.transform, "1500");
        Btn("RestartBtn", o, gc.SetGame1);
        Btn("HomeBtn", o, gc.gotoHome);
        // ShareIntent is a plain class, so its share-score call is bound here as code.
        Btn("ShareScoreBtn", o, () => ShareIntent.ShareScore(GameController.SCORE.ToString()));

        // The rate-us and not-enough-money popups are top-level and start hidden.
        GameObject rateUs = Img("RateUsCanvas", null, false).gameObject;
        Label("RateText", rateUs.transform, "Enjoying the game? Rate us!");
        Btn("RateNowBtn", rateUs.transform, ui.RateUs);
        Btn("NotNowBtn", rateUs.transform, gc.notNowClickRating);

        GameObject notEnough = Img("NotEnoughMoneyPopup", null, false).gameObject;
        Label("NotEnoughMoneyText", notEnough.transform, "Not enough money");
        Btn("NotEnoughOkBtn", notEnough.transform, () => notEnough.SetActive(false));

        // Overlays: loading (child 0, its child 0 the text), quest-complete banner, earned-gold
        // popup (child 1 the text), database loader, splash (child 0 the panel).
        GameObject loading = Img("LoadingScreen", null, false).gameObject;
        Label("LoadingText", Img("LoadingPanel", loading.transform).transform, "Loading...");
        GameObject questBanner = Img("QuestCompleteBanner", null, false).gameObject;
        // Both Animators start disabled, so nothing animates until a script enables them.
        questBanner.AddComponent<Animator>().enabled = false;
        Label("QuestCompleteText", questBanner.transform);
        GameObject earning = Obj("EarningMoney", null, false);
        earning.AddComponent<Animator>().enabled = false;
        Img("EarningCoin", earning.transform);
        Label("EarningText", earning.transform);
        GameObject dataLoader = Img("DataLoader", null, false).gameObject;

        SplashScreenLoading splash = Obj("SplashCanvas", null).AddComponent<SplashScreenLoading>();
        splash.InfoText = Label("HintText", Img("SplashPanel", splash.transform).transform);
        // Five hints go to the splash script, which shows them in InfoText.
        splash.hintString = new[]
        {
            "Eat the numbered dots to grow longer.",
            "A block takes one part of the snake for each point of its life.",
            "Look for the smiley: it frowns at a block you cannot break.",
            "Use powers from the gauges when the going gets hard.",
            "Finish quests to raise your rank and unlock powers."
        };

        GameObject effects = Obj("EffectCanvas", null);
        effects.AddComponent<CanvasButtonController>();
        // No calls are passed, so this button's onClick starts empty.
        Btn("Button_StartEffect", effects.transform);

        // The ad plug-in demo's buttons.
        Transform adp = Obj("AdDemoPanel", null).transform;
        Btn("BannerBtn", adp, ads.showBanner);
        Btn("InterstitialBtn", adp, ads.ShowInterstitial);
        Btn("LoadVideoBtn", adp, ads.RequestRewardBasedVideo);
        // The log reads GameController._instance.isReward at click time, after
        // ShowRewardBasedVideo has returned.
        Btn("ShowVideoBtn", adp, ads.ShowRewardBasedVideo, () => Debug.Log("isReward: " + GameController._instance.isReward));

        bgMovement background = Obj("Background", null).AddComponent<bgMovement>();
        // The background gets the snake's transform and two sprites, shown through the two child
        // images.
        background.SnakeContainer = snake.transform;
        background.bg = new[] { Art("bg1"), Art("bg2") };
        background.i1 = Img("BG1", background.transform);
        background.i2 = Img("BG2", background.transform);

        GameObject partsCopy = Obj("PartsLabelCopy", null);
        partsCopy.AddComponent<TextMesh>();
        // tryToDestroy gets the snake script directly.
        partsCopy.AddComponent<tryToDestroy>().SM = sm;

        // ---------------- Inspector values ----------------
        gradient.color1 = new Color(0.16f, 0.2f, 0.35f);
        gradient.color2 = new Color(0.3f, 0.15f, 0.35f);
        gradient.color3 = new Color(0.1f, 0.3f, 0.3f);
        gradient.color4 = new Color(0.35f, 0.2f, 0.15f);
        gradient.duration = 2;
        gradient.timer = 60;

        // Arcade is the default until a mode button calls setGameType.
        gc.gameType = GameController.GameType.Arcade;
        gc.SM = sm;
        gc.BM = bm;
        gc.FM = fm;
        gc.MENU_CG = menuCG;
        gc.GAME_CG = gameCG;
        gc.GAMEOVER_CG = overCG;
        gc.ShopPopUp = shopPopup;
        gc.LoadingScreen = loading;
        gc.gameoverCanvas = over;
        gc.HighScore = highScore;
        gc.CurrentScore = currentScore;
        gc.VideoButton = videoBtn;
        gc.videoline = videoLine;
        gc.CointButton = goldBtn;
        gc.continuetext = continueText;
        gc.ScoreText = scoreText;
        gc.MenuScoreText = menuScore;
        gc.BestScoreText = bestScore;
        gc.watchBtn = videoBtn;
        gc.RateUSCanvas = rateUs;
        gc.milestonPopUp = questPopup;
        gc.dailyMissionPopUp = dailyPopup;
        gc.TargetDaimondAnim = diamondTarget.transform;
        gc.CoinNo = coinNo;
        gc.DiamondNo = diamondNo;
        gc.HomeScreenRatingNo = rankNo;
        gc.GameChallenge = challenge;
        gc.RandomList = new System.Collections.Generic.List<int>();   // serialized, so never null
        // All four power timers are 10.
        gc.setMagnetTimer = 10;
        gc.setDestroyerTime = 10;
        gc.set2xSpeedTime = 10;
        gc.set2xScoreTime = 10;
        gc.MagnetPowerSliderImge = magnetGauge;
        gc.ShieldPowerSliderImge = speedGauge;
        gc.ScorePowerSliderImge = scoreGauge;
        gc.DistroyerPowerSliderImge = bombGauge;
        gc.PuasePopUp_Endless = pauseEndless;
        gc.PuasePopUp_Arcade = pauseArcade;
        gc.PauseScreen = pauseScreen;
        gc.missionInfo1_1Text = InfoText(gc.filler1_1);
        gc.missionInfo1_2Text = InfoText(gc.filler1_2);
        gc.missionInfo2_1Text = InfoText(gc.filler2_1);
        gc.missionInfo2_2Text = InfoText(gc.filler2_2);
        // This root-level "smoke" is a separate object from each block's smoke child.
        gc.smoke = Obj("smoke", null).AddComponent<ParticleSystem>();
        gc.quitPopupObject = quitPopup;
        gc.timer = 5;       // the snake speeds up by 0.1 every 5 seconds

        // ui's references are the audio sources and sound buttons made above. The two pairs of
        // pause buttons come from the two pause popups.
        ui.AdObject = moreGame;
        ui.audSrc = music;
        ui.BgAudioSource = sfx;
        ui.MusicBtn = musicBtn;
        ui.SFXBtn = sfxBtn;
        ui.PauseMusicBtn = pauseMusic;
        ui.PauseSFXBtn = pauseSfx;
        ui.PauseMusicBtn1 = pauseMusic1;
        ui.PauseSFXBtn1 = pauseSfx1;

        // Three int arrays of 24 are preallocated for the database script.
        db.DatabaseData = new int[24];
        db.checkComplete = new int[24];
        db.claimeBtnDetails = new int[24];
        db.MC = mc;
        db.DataLoaderScreen = dataLoader;
        db.QuestBtnNotification = questBadge;

        ms.SM = sm;
        ms.shopPopUp = shopPopup;
        ms.InsufficientMoney = notEnough;
        ms.milestoneGameobject = questBanner;
        // The clip is made in code, with a name and a length of 2 seconds.
        ms.milestoneAnimClip = new AnimationClip { name = "QuestComplete", length = 2f };
        ms.rankingSlider = rankBar;
        ms.rankText = rankText;
        ms.startParticle = rankParticle;
        ms.myMissionData = db;
        ms.missionChallengeData = mc;
        ms.noOfGold = shopGold;
        ms.noOfDiamond = shopDiamond;
        // 14 entries, one per quest card.
        ms.getMissionNo = new int[14];
        ms.milestoneClaimButtons = cards;

        dm.FM = fm;
        dm.MissionInfo1_1Text = InfoText(dm.filler1_1);
        dm.MissionInfo1_2Text = InfoText(dm.filler1_2);
        dm.MissionInfo2_1Text = InfoText(dm.filler2_1);
        dm.MissionInfo2_2Text = InfoText(dm.filler2_2);
        dm.EarningMoneyTextObject = earning;
        // Two entries, one per daily mission slot.
        dm.MySelectmMissionNo = new int[2];
        dm.DailyMissionNotification = dailyBadge;

        sm.BodyPrefab = part;
        sm.PartsAmountTextMesh = partsLabel;
        sm.SnakeParticle = snakeParticle;
        sm.As = snakeAudio;
        // Each snakeN takes the colour of swatch N, so the strip and the snake agree by index.
        sm.snake0 = snakeColors[0];
        sm.snake1 = snakeColors[1];
        sm.snake2 = snakeColors[2];
        sm.snake3 = snakeColors[3];
        sm.snake4 = snakeColors[4];
        sm.snake5 = snakeColors[5];
        sm.snake6 = snakeColors[6];

        bm.BlockPrefab = block;
        bm.BarPrefab = bar;

        fm.FoodPrefab = food;
        fm.appearanceFrequency = 97;        // one slot in three gets food
        fm.timeBetweenFoodSpawn = 2;
        // Each power pickup prefab is made here as a trigger with its own tag.
        fm.PowerPrefab = Pickup("Bomb", "Dpower");
        fm.MPowerPrefab = Pickup("Magnet", "Mpower");
        fm.SPowerPrefab = Pickup("ShieldPower", "Spower");
        fm.xSpeed = Pickup("2xSpeed", "Speed");
        fm.xScore = Pickup("2xScore", "Score");
        // The diamond prefab, with its santa child, is handed over as the santa power.
        fm.santaPower = diamond;
        fm.timeToSpawnDPower = 10;
        // Magnet from rank 0, 2x speed from 1, 2x score from 2, bomb from 3 (the shop's locks).
        fm.openPowerAfterMilestone = new[] { 0, 1, 2, 3 };
        fm.blockManager = bm;

        // The bomb and speed clips go to the power sound manager on the PowerSound object.
        psm.bombSound = Sound("bomb");
        psm.speedPowerSound = Sound("speed");

        bonus.DailyBonusPopUp = bonusPopup;
        bonus.Notification = bonusBadge;

        tut.HeaderHiderObject = headerHider;
        // A one-element array holding the quest close button, which the tutorial is given.
        tut.MilestoneScreenDisableBtn = new[] { questClose };
        tut.HomeScreenHand = homeHand;
        tut.MilestoneScreenListMove = swipeHint;
        tut.MilestonePopUp = questPopup;
        tut.MilestoneScreenStartBtn = questStart;
        tut.MilestoneScreenContent = questContent;
        tut.MilestoneScreenHeader = questTutHeader;
        tut.ShopPopUp = shopPopup;
        tut.shopPopupStartBtn = shopStart.gameObject;
        tut.shopScreenTitle = shopTutTitle;
        tut.shopScreenContent = shopTutContent;
        tut.shopScreenLockOpenHand = shopTutHand;
        // Likewise, a one-element array holding the shop close button.
        tut.ShopScreenDisableBtn = new[] { shopClose };
        tut.ShopScreenLockPower = locks;
        tut.GamePlayScreenTut = powerTut;

        // The claim handler takes the slot GameObjects, not the Image components DailyMission
        // holds.
        claims.DailyMissionClaim = new[] { dm.ClaimedBonusRewardBtn1.gameObject, dm.ClaimedBonusRewardBtn2.gameObject };
        claims.QuestClaim = questClaims;
        claims.QuestBtnNotification = questBadge;
        claims.DailyMissionNotification = dailyBadge;

        ads.bannerId = "ca-app-pub-0000000000000000/1000000001";
        ads.interstialId = "ca-app-pub-0000000000000000/1000000002";
        ads.rewardId = "ca-app-pub-0000000000000000/1000000003";
    }

    // ---------------- Helpers ----------------

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        // Obj is the base of every helper. It names, parents and optionally deactivates a new
        // object.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // With worldPositionStays false, the child keeps its local position, so later
            // localPosition values are relative to the parent.
            go.transform.SetParent(parent, false);
        }
        if (!active)
        {
            // Deactivation happens after parenting, so children added later are inactive in the
            // hierarchy until this object is activated.
            go.SetActive(false);
        }
        return go;
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, Transform parent, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        // Each image loads a sprite named after its own object, e.g. "ShopMagnet". Resources.Load
        // returns null when no asset has that name.
        image.sprite = Art(name);
        return image;
    }

    // A button bound, like the Inspector's OnClick list, to each call in turn.
    static Button Btn(string name, Transform parent, params UnityAction[] calls)
    {
        // The Image comes first so the button has a graphic. With no calls passed, onClick stays
        // empty.
        Button button = Img(name, parent).gameObject.AddComponent<Button>();
        foreach (UnityAction call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    // A notification badge: hidden, its child 0 the count.
    static GameObject Badge(string name, Transform parent)
    {
        // The badge starts hidden, with its count label as child 0 starting at "0".
        GameObject badge = Img(name, parent, false).gameObject;
        Label(name + "Count", badge.transform, "0");
        return badge;
    }

    // A progress bar: child 0 the filling image, child 1 the "done/goal" text.
    static Image Bar(string name, Transform parent)
    {
        // Creation order sets child order: the fill is child 0 and the text is child 1, which
        // InfoText relies on.
        Image bar = Img(name, parent);
        Img(name + "Fill", bar.transform);
        Label(name + "Text", bar.transform, "0/0");
        return bar;
    }

    /// <summary>
    /// It throws if the bar has fewer than two children, so it only suits objects made by Bar.
    /// </summary>
    static Text InfoText(Image bar) => bar.transform.GetChild(1).GetComponent<Text>();

    // A power gauge: the filling image, its child 0 the button that starts the power from stock,
    // with the stock count on it.
    static GameObject Gauge(string power, Transform parent, UnityAction use, out Text count)
    {
        // The button is the gauge's child 0 and the count is the button's child, so the stock
        // count sits on the button.
        GameObject gauge = Img(power + "Gauge", parent).gameObject;
        Button button = Btn(power + "Btn", gauge.transform, use);
        count = Label(power + "Count", button.transform, "0");
        return gauge;
    }

    // A daily-mission claim slot: its image lights up (alpha 1) when the mission is done.
    static Image ClaimSlot(int no, Transform parent, Button takeChallenge)
    {
        Image slot = Img("DailyClaim" + no, parent);
        // Alpha 0.6 is the dimmed state, and the Image starts disabled.
        slot.color = new Color(1, 1, 1, 0.6f);
        slot.enabled = false;
        DailyChallengeClaim claim = slot.gameObject.AddComponent<DailyChallengeClaim>();
        // claim.no is the slot number, 1 or 2, which matches the name suffix.
        claim.no = no;
        claim.TakeChallengeBtn1 = takeChallenge;
        // The claimed image is a hidden child of the slot.
        claim.ClaimedRewardImg = Img("DailyClaimed" + no, slot.transform, false).gameObject;
        return slot;
    }

    static GameObject Prefab(string name, string tag)
    {
        // Prefabs are made with EngineHost.CreatePrefab, and each gets a SpriteRenderer loading
        // art of the same name.
        GameObject prefab = EngineHost.CreatePrefab(name);
        prefab.tag = tag;
        prefab.AddComponent<SpriteRenderer>().sprite = Art(name);
        return prefab;
    }

    // A pickup the head goes through: a trigger.
    static GameObject Pickup(string name, string tag)
    {
        GameObject pickup = Prefab(name, tag);
        CircleCollider2D collider = pickup.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = 0.25f;
        return pickup;
    }

    /// <summary>
    /// Both loaders look up an asset by name and return null when none exists.
    /// </summary>
    static Sprite Art(string name) => Resources.Load<Sprite>(name);

    static AudioClip Sound(string name) => Resources.Load<AudioClip>(name);
}
