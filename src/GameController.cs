/*
 * Runs one Unity scene as a small state machine of menu, play and game over, switching canvas
 * groups and Time.timeScale between them. Each frame, Update reads power counts and active-power
 * flags from PlayerPrefs, with a separate key set ending in "_Endless" for Endless mode. It counts
 * down each active power's timer, mirrors that onto a slider's fill amount, keeps the score texts
 * current and slowly raises speed. The flags that start a power are raised outside this class;
 * here they are only consumed, and counts are decremented when a timer runs out or the run ends.
 * SetGameover clears the playfield and offers one continue per run, by rewarded video or gold; a
 * continue goes through startGame, which re-enters play from a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using EasyMobile;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    #region VARIABLES

    /// <summary>
    /// Pausing here sets Time.timeScale to 0 and leaves gameState at GAME, so the Escape handling
    /// and the power timers in Update branch only on MENU, GAME and GAMEOVER.
    /// </summary>
    public enum GameState
    {
        MENU,
        GAME,
        GAMEOVER,
        PAUSE
    }

    /// <summary>
    /// Picks which PlayerPrefs keys the power logic reads and writes: Arcade uses the plain names,
    /// Endless the same names with "_Endless" appended.
    /// </summary>
    public enum GameType
    {
        Arcade,
        Endless
    }

    /// <summary>
    /// Being static, this outlasts a scene reload. The checks in Start therefore see the state left
    /// by the previous scene until SetMenu resets it to MENU.
    /// </summary>
    public static GameState gameState;
    public GameType gameType;

    [Header("Managers")]

    public SnakeMovement SM;
    public BlocksManager BM;
    public FoodManager FM;

    [Header("Canvas Groups")]

    public CanvasGroup MENU_CG;
    public CanvasGroup GAME_CG;
    public CanvasGroup GAMEOVER_CG;
    public GameObject ShopPopUp;

    public GameObject LoadingScreen;


    [Header("Gameover")]

    public GameObject gameoverCanvas;

    public Text HighScore, CurrentScore;

    public GameObject VideoButton;
    public GameObject videoline;
    public GameObject CointButton;
    public GameObject continuetext;

    [Header("Score Management")]
    public Text ScoreText, MenuScoreText, BestScoreText;
    /// <summary>
    /// Static, so other scripts can add to it directly. Update copies it into both score texts
    /// every frame, and SetGame, SetGame1 and Start put it back to zero.
    /// </summary>
    public static long SCORE;
    /// <summary>
    /// Loaded from the float pref BESTSCORE_NEW in Start, raised live in Update whenever SCORE
    /// passes it, and written back to that pref in SetGameover.
    /// </summary>
    public static long BESTSCORE;

    public GameObject watchBtn;

    [Header("Some Bool")]
    private bool speedAdded;

    public GameObject RateUSCanvas;

    #endregion

    /// <summary>
    /// Set by gotoHome, so that notNowClickRating, called from the rating prompt, knows to carry on
    /// to the home reload instead of restarting a run.
    /// </summary>
    private bool isClickedOnHome;
    public GameObject milestonPopUp;
    public GameObject dailyMissionPopUp;
    /// <summary>
    /// Assigned in Start, not Awake. Reads of it from other Awake methods would find it unset.
    /// </summary>
    public static GameController _instance;
    public Text Dpower;
    public Text MPower;
    public Text SpeedPower;
    public Text scorePower;
    public Transform TargetDaimondAnim;
    public Text CoinNo;
    public Text DiamondNo;
    public Text HomeScreenRatingNo;


    #region SelctionController

    [HideInInspector]
    public List<int> RandomList;
    public GameObject GameChallenge;

    #endregion


    #region PowerEffect

    public bool isReward;

    /// <summary>
    /// Countdown seconds for the timed powers. Update subtracts Time.deltaTime from them and puts
    /// them back to the matching original value when they drop below zero, and at each new run.
    /// </summary>
    public float setMagnetTimer;
    public float setDestroyerTime;
    public float set2xSpeedTime;
    public float set2xScoreTime;
    /// <summary>
    /// Copies of the inspector durations, taken once in Start before any countdown, so a timer can
    /// be restored and a fill ratio of remaining over total worked out.
    /// </summary>
    float originalMagnetTimer;
    float originalDestroyerTime;
    float original2xSpeedTime;
    float original2xScoreTime;
    #endregion

    #region POWERS

    public GameObject MagnetPowerSliderImge;

    public GameObject ShieldPowerSliderImge;

    public GameObject ScorePowerSliderImge;
    public GameObject DistroyerPowerSliderImge;
    #endregion

    #region PAUSE
    [Header("Pause")]
    public GameObject PuasePopUp_Endless;
    public GameObject PuasePopUp_Arcade;
    public GameObject PauseScreen;

    public Text missionIntro1;
    public Text missionIntro2;
    public Image filler1_1;
    public Image filler1_2;
    public Image filler2_1;
    public Image filler2_2;
    public Text missionInfo1_1Text;
    public Text missionInfo1_2Text;
    public Text missionInfo2_1Text;
    public Text missionInfo2_2Text;
    #endregion

    #region HANDLE FREEZE ERROR
    /// <summary>
    /// Seconds left of the rematch window opened by gettingReward. Update clears isReMatch once
    /// this drops below zero and re-arms it to 15.
    /// </summary>
    private float reMatchTime;
    public ParticleSystem smoke;
    #endregion
    public GameObject quitPopupObject;

    /// <summary>
    /// Raised by gettingReward and consumed by the next Update, which loads a rewarded ad if none
    /// is ready.
    /// </summary>
    private bool requestReward;
    public bool isReMatch;

    /// <summary>
    /// Interval in seconds between the small speed increases in Update. oriTimer keeps the
    /// inspector value so the countdown can restart.
    /// </summary>
    public float timer;
    private float oriTimer;
    /// <summary>
    /// Makes sure the +3 speed from the 2x speed power is added once per activation and taken off
    /// once on expiry, even though its block runs every frame.
    /// </summary>
    private bool isSpeedPower;

    void Awake()
    {
    }

    /// <summary>
    /// Handles a loaded leaderboard score by storing its value in BESTSCORE_NEW, which Start reads
    /// as the best score. A null score only logs and leaves the stored best unchanged.
    /// </summary>
    private void OnLocalUserScoreLoaded(string leaderboardName, IScore score)
    {
        if (score != null)
        {
            PlayerPrefs.SetFloat("BESTSCORE_NEW", score.value);
            Debug.Log("Your score is: " + score.value);
        }
        else
        {
            Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);

        }
    }
    void OnEnable()
    {
        if (gameState == GameState.MENU)
        {

        }
    }

    #region START
    /// <summary>
    /// Reads the inspector values before anything else changes them. Clears the per-run
    /// active-power flags of the current mode, fills the power count texts, and then drops the
    /// scene into the menu with SCORE at zero.
    /// </summary>
    private void Start()
    {
        _instance = this;
        HomeScreenRatingNo.text = PlayerPrefs.GetInt("rank", 0).ToString();

        // Keeps the inspector interval so that Update can restart the speed countdown from it.
        oriTimer = timer;
        gameoverCount1 = 0;
        reMatchTime = 15;
        // Only the active flags and the per-run counters are deleted, so a power still flagged
        // from an earlier scene will not run again. The owned counts such as DPowerCount are kept,
        // and a deleted key reads back as the default 0.
        if (_instance.gameType == GameType.Arcade)
        {
            PlayerPrefs.DeleteKey("DestroyerPower");
            PlayerPrefs.DeleteKey("MagnetPower");
            PlayerPrefs.DeleteKey("Dpower");
            PlayerPrefs.DeleteKey("2xSpeedPowerCount");
            PlayerPrefs.DeleteKey("2xScorePowerCount");
            Dpower.text = PlayerPrefs.GetInt("DPowerCount", 0).ToString();
            MPower.text = PlayerPrefs.GetInt("MagnetPowerCount", 0).ToString();
            SpeedPower.text = PlayerPrefs.GetInt("2xSpeedPowerNo", 0).ToString();
            scorePower.text = PlayerPrefs.GetInt("2xScorePowerNo", 0).ToString();

        }
        else
        {
            PlayerPrefs.DeleteKey("DestroyerPower_Endless");
            PlayerPrefs.DeleteKey("MagnetPower_Endless");
            PlayerPrefs.DeleteKey("Dpower_Endless");
            PlayerPrefs.DeleteKey("2xSpeedPowerCount_Endless");
            PlayerPrefs.DeleteKey("2xScorePowerCount_Endless");
            Dpower.text = PlayerPrefs.GetInt("DPowerCount_Endless", 0).ToString();
            MPower.text = PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0).ToString();
            SpeedPower.text = PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0).ToString();
            scorePower.text = PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0).ToString();
        }
        MagnetPowerSliderImge.SetActive(false);
        ShieldPowerSliderImge.SetActive(false);
        ScorePowerSliderImge.SetActive(false);
        DistroyerPowerSliderImge.SetActive(false);

        #region CHECKING AFTER GAME OVER 
        // These checks read gameState before SetMenu below sets it to MENU, so they act only when
        // the previous scene ended in GAME. In that case a slider whose count is 0 is shown full
        // and its button made unclickable.
        if (_instance.gameType == GameType.Arcade)
        {
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("MagnetPowerCount", 0) == 0)
            {
                MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("2xSpeedPowerNo", 0) == 0)
            {
                ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("2xScorePowerNo", 0) == 0)
            {
                ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("DPowerCount", 0) == 0)
            {
                DistroyerPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0) == 0)
            {
                MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0) == 0)
            {
                ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0) == 0)
            {
                ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
            }
            if (gameState == GameState.GAME && PlayerPrefs.GetInt("DPowerCount_Endless", 0) == 0)
            {
                DistroyerPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
        }
        #endregion

        // Must run before any countdown so that the originals hold the full durations. SetGame and
        // SetGame1 restore the live timers from these.
        originalMagnetTimer = setMagnetTimer;
        originalDestroyerTime = setDestroyerTime;
        original2xSpeedTime = set2xSpeedTime;
        original2xScoreTime = set2xScoreTime;

        SetMenu();

        SCORE = 0;
        speedAdded = false;

        // PlayerPrefs.GetFloat returns 0 when the key is missing, so a first launch starts with a
        // best score of 0. The cast drops any fraction.
        BESTSCORE = (long)PlayerPrefs.GetFloat("BESTSCORE_NEW");

        BestScoreText.text = BESTSCORE + string.Empty;

        if (gameType == GameType.Arcade)
        {
            PuasePopUp_Arcade.SetActive(false);
        }
        else
        {
            PuasePopUp_Endless.SetActive(false);
        }
    }

    #endregion

    #region PAUSE CONTROLLER

    /// <summary>
    /// Undoes gamePause: time runs again and whichever pause popup matches the mode is hidden.
    /// </summary>
    public void GameResume()
    {
        Time.timeScale = 1;
        if (gameType == GameType.Arcade)
        {
            PuasePopUp_Arcade.SetActive(false);
        }
        else
        {
            PuasePopUp_Endless.SetActive(false);
        }
    }

    /// <summary>
    /// Every fifth end of a session, the rating prompt is shown once before going home, unless the
    /// player has already rated ("Rate" == 1). The counter then resets so the prompt comes round
    /// again. isClickedOnHome lets "Not now" return here.
    /// </summary>
    public void gotoHome()
    {
        isClickedOnHome = true;
        // counter is raised once per game over in SetGameover and reset to 0 when the prompt shows
        // or the app quits. A value of 4 here means four game overs since the last reset.
        if (PlayerPrefs.GetInt("counter", 0) == 4 && PlayerPrefs.GetInt("Rate", 0) != 1)
        {
            gameoverCanvas.SetActive(false);
            for (int x = 0; x < SM.BodyParts.Count; x++)
            {
                SM.BodyParts[x].gameObject.SetActive(false);
            }
            RateUSCanvas.SetActive(true);

            PlayerPrefs.SetInt("counter", 0);

        }
        else
        {
            Time.timeScale = 1;
            // Reloads the current scene. Start runs again, while static fields such as gameState,
            // SCORE and BESTSCORE keep their values across the reload.
            Application.LoadLevel(Application.loadedLevel);
        }

    }
    /// <summary>
    /// Shows the mode's pause popup and freezes time. Before that it calls DailyMission's Start
    /// directly and hides PauseScreen if it is open.
    /// </summary>
    public void gamePause()
    {
        DailyMission._instance.Start();

        if (PauseScreen.activeSelf)
        {
            PauseScreen.SetActive(false);
        }
        // SFX defaults to 1 when unset. The UIManager AudioSource is enabled in both branches and
        // then either played or stopped, so with effects off it stays enabled but silent.
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            UIManager._instance.gameObject.GetComponent<AudioSource>().enabled = true;
            UIManager._instance.gameObject.GetComponent<AudioSource>().Play();

        }
        else
        {
            UIManager._instance.gameObject.GetComponent<AudioSource>().enabled = true;
            UIManager._instance.gameObject.GetComponent<AudioSource>().Stop();

        }
        if (gameType == GameType.Arcade)
        {
            PuasePopUp_Arcade.SetActive(true);
        }
        else
        {
            PuasePopUp_Endless.SetActive(true);
        }

        // With timeScale at 0, Update keeps running but Time.deltaTime is 0, so the power
        // countdowns and the speed timer stand still until GameResume sets it back to 1.
        Time.timeScale = 0;
    }
    public void quiteYesBtn()
    {
        StartCoroutine(LoadingScreenOpen("Quit"));
    }
    #endregion

    #region UPDATE

    void Update()
    {
        // Escape is handled by state. In the menu it closes the first open popup in the order
        // shop, insufficient money, milestones, daily missions, and opens the quit popup only when
        // none of those is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameState == GameState.MENU)
            {
                if (ShopPopUp.activeSelf)
                {
                    ShopPopUp.SetActive(false);
                    data._databaseInstance.CheckMilestoneClaimClearNo();
                }
                else if (MileStone._instance.InsufficientMoney.activeSelf)
                {
                    MileStone._instance.InsufficientMoney.SetActive(false);
                }
                else if (milestonPopUp.activeSelf)
                {
                    data._databaseInstance.CheckMilestoneClaimClearNo();
                    milestonPopUp.SetActive(false);
                }
                else if (dailyMissionPopUp.activeSelf)
                {
                    DailyMission._instance.CheckDailyMissionClearNo();
                    dailyMissionPopUp.SetActive(false);
                }
                else
                {
                    quitPopupObject.SetActive(true);
                }
            }
            else if (gameState == GameState.GAME)
            {
                // Same result as gamePause for the popup and time scale, but without the audio
                // handling or hiding PauseScreen.
                DailyMission._instance.Start();
                if (gameType == GameType.Arcade)
                {
                    PuasePopUp_Arcade.SetActive(true);
                }
                else
                {
                    PuasePopUp_Endless.SetActive(true);
                }
                Time.timeScale = 0;
            }
            else if (gameState == GameState.GAMEOVER)
            {
                // While the rating prompt is up, Escape does nothing, so the prompt must be
                // answered through its buttons.
                if (!RateUSCanvas.activeSelf)
                {
                    removeNativeAd();
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }
        // Gold and diamond texts are refreshed from PlayerPrefs every frame, so a spend or reward
        // stored elsewhere shows up within one frame.
        CoinNo.text = PlayerPrefs.GetInt("TotalGold", 0).ToString();
        DiamondNo.text = PlayerPrefs.GetInt("TotalDiamond", 0).ToString();
        // For example, with reMatchTime at 15, the window closes after 15 seconds of scaled time
        // following a continue.
        if (isReMatch)
        {
            reMatchTime = reMatchTime - Time.deltaTime;
            if (reMatchTime < 0)
            {
                isReMatch = false;
                reMatchTime = 15;
            }
        }
        if (requestReward)
        {
            requestReward = false;
            if (!AdManager.IsRewardedAdReady())
            {
                AdManager.LoadRewardedAd();
            }
        }

        #region POWER 
        // For the current mode, each power's count text and button are refreshed every frame. A
        // count of 0 fills the slider and disables its button; a positive count activates the
        // slider and enables it. Only the destroyer slider is hidden outright when its count is 0.
        if (_instance.gameType == GameType.Arcade)
        {
            MPower.text = PlayerPrefs.GetInt("MagnetPowerCount", 0).ToString();
            Dpower.text = PlayerPrefs.GetInt("DPowerCount", 0).ToString();
            SpeedPower.text = PlayerPrefs.GetInt("2xSpeedPowerNo", 0).ToString();
            scorePower.text = PlayerPrefs.GetInt("2xScorePowerNo", 0).ToString();

            if (PlayerPrefs.GetInt("MagnetPowerCount", 0) == 0)
            {
                MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                MagnetPowerSliderImge.SetActive(true);
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2xScorePowerNo", 0) == 0)
            {
                ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ScorePowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                ScorePowerSliderImge.SetActive(true);
                ScorePowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;

            }
            if (PlayerPrefs.GetInt("2xSpeedPowerNo", 0) == 0)
            {
                ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                ShieldPowerSliderImge.SetActive(true);
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("DPowerCount", 0) == 0)
            {
                DistroyerPowerSliderImge.SetActive(false);
                DistroyerPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                DistroyerPowerSliderImge.SetActive(true);
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }


            // Timed powers run only during play. A power runs when both its PlayerPrefs flag is 1
            // and the matching UIManager static is true, and expiry clears the static so the block
            // stops.
            if (gameState == GameState.GAME)
            {

                // Fill is remaining over total. For example, with an original of 10 s and 2.5 s
                // gone, setMagnetTimer is 7.5 and the fill is 0.75. Below zero, the flag is
                // cleared, the owned count drops by one and the magnet mission tally rises by one.
                if (PlayerPrefs.GetInt("MagnetPower", 0) == 1 && UIManager.isMpower)
                {
                    MagnetPowerSliderImge.SetActive(true);
                    setMagnetTimer -= Time.deltaTime;
                    MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    MagnetPowerSliderImge.GetComponent<Image>().fillAmount = setMagnetTimer / originalMagnetTimer;

                    if (setMagnetTimer < 0)
                    {
                        UIManager.isMpower = false;
                        setMagnetTimer = originalMagnetTimer;

                        PlayerPrefs.SetInt("MagnetPower", 0);
                        PlayerPrefs.SetInt("MagnetPowerCount", PlayerPrefs.GetInt("MagnetPowerCount", 0) - 1);
                        MagnetPowerSliderImge.SetActive(false);
                        MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;

                        PlayerPrefs.SetInt("MissionMagneticPowerNo", PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) + 1);
                    }
                }

                // Shares the slider image named ShieldPowerSliderImge with the 2x speed power.
                // While it runs, the first child of the first child of SM's transform is kept
                // active, and it is switched off on expiry.
                if (PlayerPrefs.GetInt("DestroyerPower", 0) == 1 && UIManager.isSpower)
                {
                    ShieldPowerSliderImge.SetActive(true);
                    setDestroyerTime -= Time.deltaTime;
                    SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    ShieldPowerSliderImge.GetComponent<Image>().fillAmount = setDestroyerTime / originalDestroyerTime;

                    if (setDestroyerTime < 0)
                    {
                        UIManager.isSpower = false;

                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                        ShieldPowerSliderImge.SetActive(false);
                        ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;

                        PlayerPrefs.SetInt("DestroyerPowerCount", PlayerPrefs.GetInt("DestroyerPowerCount", 0) - 1);
                        PlayerPrefs.SetInt("MissionDestroyerPower", PlayerPrefs.GetInt("MissionDestroyerPower", 0) + 1);

                        setDestroyerTime = originalDestroyerTime;

                    }
                }

                // A one-shot effect: isDpower is cleared first so it fires on a single frame.
                // Every "Box" replays its smoke. A "SimpleBox" closer than 5 units to BodyParts[0]
                // plays smoke, adds its AutoDestroy.life to SCORE and has that life set to 0. For
                // example, a box with life 12 at distance 3 adds 12, while one at exactly 5 adds
                // nothing.
                if (PlayerPrefs.GetInt("Dpower", 0) == 1 && UIManager.isDpower)
                {
                    UIManager.isDpower = false;
                    PlayerPrefs.SetInt("MissionBombPowerNo", PlayerPrefs.GetInt("MissionBombPowerNo", 0) + 1);
                    GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
                    GameObject[] simpleBoxes = GameObject.FindGameObjectsWithTag("SimpleBox");
                    foreach (GameObject _boxes in boxes)
                    {

                        _boxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Stop();
                        _boxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Play();

                    }
                    foreach (GameObject _simpleBoxes in simpleBoxes)
                    {
                        if (Vector3.Distance(SM.BodyParts[0].transform.position, _simpleBoxes.transform.position) < 5)
                        {
                            _simpleBoxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Play();
                            SCORE += _simpleBoxes.GetComponent<AutoDestroy>().life;

                            _simpleBoxes.GetComponent<AutoDestroy>().life = 0;

                        }
                    }
                }

                // Speed is raised by 3 once, guarded by isSpeedPower, and lowered by 3 on expiry.
                // Increases from the speed timer in the meantime are kept. For example, 4.0
                // becomes 7.0, gains 0.2 during the power, then ends at 4.2.
                if (PlayerPrefs.GetInt("2xSpeedPowerCount", 0) == 1 && UIManager.isSpeedPower)
                {
                    set2xSpeedTime -= Time.deltaTime;

                    if (!isSpeedPower)
                    {
                        isSpeedPower = true;
                        SM.speed = (SM.speed) + 3;
                    }
                    if (SM.transform != null)
                    {
                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    }
                    ShieldPowerSliderImge.SetActive(true);
                    ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    ShieldPowerSliderImge.GetComponent<Image>().fillAmount = set2xSpeedTime / original2xSpeedTime;
                    if (set2xSpeedTime < 0)
                    {
                        UIManager.isSpeedPower = false;

                        PlayerPrefs.SetInt("2xSpeedPowerCount", 0);
                        isSpeedPower = false;
                        SM.speed = (SM.speed) - 3;
                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                        ShieldPowerSliderImge.SetActive(false);
                        ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                        set2xSpeedTime = original2xSpeedTime;
                        PlayerPrefs.SetInt("2xSpeedPowerNo", PlayerPrefs.GetInt("2xSpeedPowerNo", 0) - 1);

                        PlayerPrefs.SetInt("MissionSpeedPowerNo", PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) + 1);
                    }
                }

                // Only the countdown, slider and counts are handled here; no score is scaled in
                // this block. On expiry the per-run flag is cleared, the owned count drops by one
                // and the score mission tally rises by one.
                if (PlayerPrefs.GetInt("2xScorePowerCount", 0) == 1 && UIManager.isScorePower)
                {
                    ScorePowerSliderImge.SetActive(true);
                    set2xScoreTime -= Time.deltaTime;

                    ScorePowerSliderImge.GetComponent<Image>().fillAmount = set2xScoreTime / original2xScoreTime;
                    if (set2xScoreTime < 0)
                    {
                        UIManager.isScorePower = false;

                        PlayerPrefs.SetInt("2xScorePowerCount", 0);
                        ScorePowerSliderImge.SetActive(false);
                        ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
                        set2xScoreTime = original2xScoreTime;
                        PlayerPrefs.SetInt("2xScorePowerNo", PlayerPrefs.GetInt("2xScorePowerNo", 0) - 1);
                        PlayerPrefs.SetInt("MissionScorePowerNo", PlayerPrefs.GetInt("MissionScorePowerNo", 0) + 1);
                    }
                }
            }
        }
        else
        {
            // Mirrors the Arcade block with the "_Endless" keys. Availability uses <= 0, and no
            // Mission* tallies are incremented in this branch.
            MPower.text = PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0).ToString();
            Dpower.text = PlayerPrefs.GetInt("DPowerCount_Endless", 0).ToString();
            SpeedPower.text = PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0).ToString();
            scorePower.text = PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0).ToString();


            if (PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0) <= 0)
            {
                MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                MagnetPowerSliderImge.SetActive(true);
                MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0) <= 0)
            {
                ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ScorePowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                print("......True....." + PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0));
                ScorePowerSliderImge.SetActive(true);
                ScorePowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;

            }
            if (PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0) <= 0)
            {
                ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                ShieldPowerSliderImge.SetActive(true);
                ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("DPowerCount_Endless", 0) <= 0)
            {
                DistroyerPowerSliderImge.SetActive(false);
                DistroyerPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = false;
            }
            else
            {
                DistroyerPowerSliderImge.SetActive(true);
                DistroyerPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
            }


            if (gameState == GameState.GAME)
            {

                if (PlayerPrefs.GetInt("MagnetPower_Endless", 0) == 1 && UIManager.isMpower)
                {
                    MagnetPowerSliderImge.SetActive(true);
                    setMagnetTimer -= Time.deltaTime;
                    MagnetPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    MagnetPowerSliderImge.GetComponent<Image>().fillAmount = setMagnetTimer / originalMagnetTimer;

                    if (setMagnetTimer < 0)
                    {
                        UIManager.isMpower = false;
                        setMagnetTimer = originalMagnetTimer;

                        PlayerPrefs.SetInt("MagnetPower_Endless", 0);
                        PlayerPrefs.SetInt("MagnetPowerCount_Endless", PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0) - 1);
                        MagnetPowerSliderImge.SetActive(false);
                        MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                    }
                }

                if (PlayerPrefs.GetInt("DestroyerPower_Endless", 0) == 1 && UIManager.isSpower)
                {
                    ShieldPowerSliderImge.SetActive(true);
                    setDestroyerTime -= Time.deltaTime;
                    SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    ShieldPowerSliderImge.GetComponent<Image>().fillAmount = setDestroyerTime / originalDestroyerTime;

                    if (setDestroyerTime < 0)
                    {
                        UIManager.isSpower = false;

                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                        ShieldPowerSliderImge.SetActive(false);
                        ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;

                        PlayerPrefs.SetInt("DestroyerPowerCount_Endless", PlayerPrefs.GetInt("DestroyerPowerCount_Endless", 0) - 1);
                        setDestroyerTime = originalDestroyerTime;
                    }
                }

                // Same area clear as the Arcade version, with the same 5-unit radius and score
                // gain, but the bomb mission tally is not touched.
                if (PlayerPrefs.GetInt("Dpower_Endless", 0) == 1 && UIManager.isDpower)
                {
                    UIManager.isDpower = false;

                    GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
                    GameObject[] simpleBoxes = GameObject.FindGameObjectsWithTag("SimpleBox");
                    foreach (GameObject _boxes in boxes)
                    {

                        _boxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Stop();
                        _boxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Play();

                    }
                    foreach (GameObject _simpleBoxes in simpleBoxes)
                    {
                        if (Vector3.Distance(SM.BodyParts[0].transform.position, _simpleBoxes.transform.position) < 5)
                        {
                            _simpleBoxes.gameObject.transform.Find("smoke").gameObject.GetComponent<ParticleSystem>().Play();
                            SCORE += _simpleBoxes.GetComponent<AutoDestroy>().life;

                            _simpleBoxes.GetComponent<AutoDestroy>().life = 0;


                        }
                    }
                }

                if (PlayerPrefs.GetInt("2xSpeedPowerCount_Endless", 0) == 1 && UIManager.isSpeedPower)
                {
                    set2xSpeedTime -= Time.deltaTime;

                    if (!isSpeedPower)
                    {
                        isSpeedPower = true;
                        SM.speed = (SM.speed) + 3;
                    }
                    if (SM.transform != null)
                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    ShieldPowerSliderImge.SetActive(true);
                    ShieldPowerSliderImge.transform.GetChild(0).GetComponent<Button>().interactable = true;
                    ShieldPowerSliderImge.GetComponent<Image>().fillAmount = set2xSpeedTime / original2xSpeedTime;
                    if (set2xSpeedTime < 0)
                    {
                        UIManager.isSpeedPower = false;

                        PlayerPrefs.SetInt("2xSpeedPowerCount_Endless", 0);
                        isSpeedPower = false;
                        SM.speed = (SM.speed) - 3;
                        SM.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                        ShieldPowerSliderImge.SetActive(false);
                        ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
                        set2xSpeedTime = original2xSpeedTime;
                        PlayerPrefs.SetInt("2xSpeedPowerNo_Endless", PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0) - 1);
                    }
                }

                if (PlayerPrefs.GetInt("2xScorePowerCount_Endless", 0) == 1 && UIManager.isScorePower)
                {
                    ScorePowerSliderImge.SetActive(true);
                    set2xScoreTime -= Time.deltaTime;

                    ScorePowerSliderImge.GetComponent<Image>().fillAmount = set2xScoreTime / original2xScoreTime;
                    if (set2xScoreTime < 0)
                    {
                        UIManager.isScorePower = false;

                        PlayerPrefs.SetInt("2xScorePowerCount_Endless", 0);
                        ScorePowerSliderImge.SetActive(false);
                        ScorePowerSliderImge.GetComponent<Image>().fillAmount = 1;
                        set2xScoreTime = original2xScoreTime;
                        PlayerPrefs.SetInt("2xScorePowerNo_Endless", PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0) - 1);
                    }
                }
            }
        }
        #endregion

        #region GAMEOVER CONTROLLERS
        // IsReadyAd is a static flag on AdManager that is consumed here once. Each time it is
        // consumed counts as one continue in gameoverCount1, the same counter the gold continue
        // raises, and the run resumes through startGame.
        if (AdManager.IsReadyAd)
        {
            AdManager.IsReadyAd = false;
            gameoverCount1++;
            startGame();
        }


        #endregion;

        #region UPDATE  SCORE
        ScoreText.text = SCORE + string.Empty;
        MenuScoreText.text = SCORE + string.Empty;

        // The best score is raised live, so BestScoreText and the game over HighScore text already
        // include the current run.
        if (SCORE > BESTSCORE)
        {
            BESTSCORE = SCORE;
            checkAchievement(SCORE);
        }

        BestScoreText.text = BESTSCORE + string.Empty;
        #endregion

        #region SIGMENT SPEED INCREMENT CONTROLLER

        // Every oriTimer seconds of play, speed rises by 0.1 and the countdown restarts. For
        // example, with timer at 5, speed goes from 3 to 3.1 after 5 s and to 3.2 after 10 s,
        // until SetGameover puts it back to 3.
        if (gameState == GameState.GAME)
        {
            timer -= Time.deltaTime;
            if (gameState == GameState.GAME && timer <= 0)
            {
                timer = oriTimer;
                SM.speed = (SM.speed) + 0.1f;
                speedAdded = true;
            }
        }
        #endregion
    }
    #endregion


    /// <summary>
    /// Resumes a run after a continue. After 0.5 s of scaled time it re-enters GAME, re-activates
    /// the first initialAmount children of SM's transform and shows the game UI. It then adds body
    /// parts for x from 1 up to SnakeLength minus 3: a SnakeLength of 10 adds 6, and the default of
    /// 2 adds none.
    /// </summary>
    IEnumerator gettingReward()
    {
        yield return new WaitForSeconds(0.5f);
        gameState = GameState.GAME;
        for (int x = 0; x < SM.initialAmount; x++)
        {
            SM.transform.GetChild(x).gameObject.SetActive(true);
        }
        EnableCG(GAME_CG);
        DisableCG(MENU_CG);
        gameoverCanvas.SetActive(false);

        for (int x = 1; x < PlayerPrefs.GetInt("SnakeLength", 2) - 3; x++)
        {
            SM.AddBodyPart();
        }
        // Opens the 15-second rematch window and asks the next Update to preload another rewarded
        // ad.
        isReMatch = true;
        requestReward = true;
    }

    /// <summary>
    /// Shared entry for both continue routes, the rewarded-ad flag in Update and continoueGameGold.
    /// Each route raises gameoverCount1 before calling this.
    /// </summary>
    public void startGame()
    {
        Debug.Log("Start New Game...");
        StartCoroutine(gettingReward());
    }

    #region SET MENU
    /// <summary>
    /// Leaves the game over canvas and the game group hidden and the menu group active. Start calls
    /// it on every scene load.
    /// </summary>
    public void SetMenu()
    {
        gameState = GameState.MENU;
        EnableCG(MENU_CG);
        DisableCG(GAME_CG);

        gameoverCanvas.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Removes the native banner registered under "defaultNativeBanner" through the Admob plugin.
    /// It is called before play starts and when Escape reloads from game over.
    /// </summary>
    public void removeNativeAd()
    {
        admob.Admob.Instance().removeNativeBanner("defaultNativeBanner");
    }
    #region LOADING
    /// <summary>
    /// Shows the loading screen at once; the coroutine then hides it after one second and starts
    /// play.
    /// </summary>
    public void StartLoading()
    {
        LoadingScreen.SetActive(true);
        StartCoroutine(LoadingScreenOpen("Gameplay"));

    }
    /// <summary>
    /// Branches on the string given: "Gameplay" waits 1 s, then removes the native ad and calls
    /// SetGame. "Quit" shows the loading screen, shows an interstitial, changes the loading text
    /// and quits. Any other string does nothing.
    /// </summary>
    IEnumerator LoadingScreenOpen(string Info)
    {
        if (Info == "Gameplay")
        {
            yield return new WaitForSeconds(1f);
            LoadingScreen.SetActive(false);
            removeNativeAd();
            SetGame();
        }
        else if (Info == "Quit")
        {
            quitPopupObject.SetActive(false);
            LoadingScreen.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            AdManager.ShowInterstitialAd();
            yield return new WaitForSeconds(0.3f);
            // Rewrites the Text found on the first child of the loading screen's first child just
            // before the app quits.
            LoadingScreen.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Text>().text = "Thank You";
            yield return new WaitForSeconds(0.7f);
            Application.Quit();
        }
    }
    #endregion



    #region GAME SETUP

    /// <summary>
    /// Starts a fresh run from the menu. It hides all power sliders, closes the shop in Arcade,
    /// calls SM.setGame, restores every power timer, enters GAME with zero score and clears
    /// UIManager.isGameoverAd. Apart from the shop check, both branches do the same steps.
    /// </summary>
    public void SetGame()
    {

        MagnetPowerSliderImge.SetActive(false);
        ShieldPowerSliderImge.SetActive(false);
        ScorePowerSliderImge.SetActive(false);
        DistroyerPowerSliderImge.SetActive(false);
        if (gameType == GameType.Arcade)
        {
            if (ShopPopUp.activeSelf)
            {
                ShopPopUp.SetActive(false);

            }
            SM.setGame();
            setMagnetTimer = originalMagnetTimer;
            setDestroyerTime = originalDestroyerTime;
            set2xSpeedTime = original2xSpeedTime;
            set2xScoreTime = original2xScoreTime;

            gameState = GameState.GAME;
            EnableCG(GAME_CG);
            DisableCG(MENU_CG);
            gameoverCanvas.SetActive(false);
            SCORE = 0;
            UIManager.isGameoverAd = false;
        }
        else
        {
            MagnetPowerSliderImge.SetActive(false);
            ShieldPowerSliderImge.SetActive(false);
            ScorePowerSliderImge.SetActive(false);
            DistroyerPowerSliderImge.SetActive(false);

            SM.setGame();
            setMagnetTimer = originalMagnetTimer;
            setDestroyerTime = originalDestroyerTime;
            set2xSpeedTime = original2xSpeedTime;
            set2xScoreTime = original2xScoreTime;

            gameState = GameState.GAME;
            EnableCG(GAME_CG);
            DisableCG(MENU_CG);
            gameoverCanvas.SetActive(false);
            SCORE = 0;
            UIManager.isGameoverAd = false;
        }

    }
    #endregion

    /// <summary>
    /// "Arcade" builds RandomList from powers whose unlock milestone the current rank has
    /// reached, plus entry 5 for each mission with number 7, so duplicates are possible. Any other
    /// string selects Endless.
    /// </summary>
    public void setGameType(string type)
    {
        if (type == "Arcade")
        {
            gameType = GameType.Arcade;
            GameChallenge.SetActive(true);
            RandomList = new List<int>();

            // Indices 0 to 3 of openPowerAfterMilestone are read, so it must hold at least four
            // entries. For example, with rank 5 and thresholds of 0, 3, 6 and 10, RandomList
            // becomes 1, 2 before any mission entries are added.
            if (PlayerPrefs.GetInt("rank", 0) >= FM.openPowerAfterMilestone[0])
            {
                RandomList.Add(1);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= FM.openPowerAfterMilestone[1])
            {
                RandomList.Add(2);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= FM.openPowerAfterMilestone[2])
            {
                RandomList.Add(3);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= FM.openPowerAfterMilestone[3])
            {
                RandomList.Add(4);
            }
            for (int x = 0; x < MileStone._instance.getMissionNo.Length; x++)
            {
                if (MileStone._instance.getMissionNo[x] == 7)
                {
                    RandomList.Add(5);
                }
            }
        }
        else
        {
            gameType = GameType.Endless;
            GameChallenge.SetActive(false);
            // Endless mode sets the static FoodManager.powerNo to 4 instead of building
            // RandomList.
            FoodManager.powerNo = 4;
        }
    }


    #region SET GAMEOVER

    /// <summary>
    /// Called from the rating prompt's "Not now": after a home request it calls gotoHome again,
    /// otherwise it restarts the run.
    /// </summary>
    public void notNowClickRating()
    {
        if (isClickedOnHome)
        {
            gotoHome();
        }
        else
        {
            SetGame1();

        }
    }
    /// <summary>
    /// Restarts play straight after game over without reloading the scene. When the rating cycle is
    /// due it shows the prompt and resets counter instead, and the prompt's "Not now" leads back
    /// here. Otherwise it shows the body parts again, restores timers, resets the watch-video
    /// display to 10 and full fill, clears the FoodManager spawn flags, and starts with zero score
    /// and speed 3.
    /// </summary>
    public void SetGame1()
    {
        print("Over..." + PlayerPrefs.GetInt("counter", 0));
        if (PlayerPrefs.GetInt("counter", 0) == 4 && PlayerPrefs.GetInt("Rate", 0) != 1)
        {
            gameoverCanvas.SetActive(false);
            for (int x = 0; x < SM.BodyParts.Count; x++)
            {
                SM.BodyParts[x].gameObject.SetActive(false);
            }
            RateUSCanvas.SetActive(true);
            PlayerPrefs.SetInt("counter", 0);
        }
        else
        {
            if (RateUSCanvas.activeSelf)
            {
                RateUSCanvas.SetActive(false);
            }
            for (int x = 0; x < SM.BodyParts.Count; x++)
            {
                SM.BodyParts[x].gameObject.SetActive(true);
            }
            setMagnetTimer = originalMagnetTimer;
            setDestroyerTime = originalDestroyerTime;
            set2xSpeedTime = original2xSpeedTime;
            set2xScoreTime = original2xScoreTime;
            SM.gameObject.SetActive(true);
            WatchVideo._instance.watchVideoBtn.GetComponent<Image>().fillAmount = 1;
            WatchVideo._instance.remainingTime.text = "10";
            FoodManager.isSpawnPower = false;
            FoodManager.generate = false;
            FoodManager.isSpawnMagnet = false;
            FoodManager.generateMagnet = false;
            FoodManager.isSpawnShield = false;
            FoodManager.generateMagnet = false;
            FoodManager.isSantaPowerOn = false;

            gameState = GameState.GAME;
            EnableCG(GAME_CG);
            DisableCG(MENU_CG);
            gameoverCanvas.SetActive(false);

            SCORE = 0;
            SM.speed = 3;
            UIManager.isGameoverAd = false;
        }
    }

    /// <summary>
    /// Ends a run. It sets timeScale to 1 so the later WaitForSeconds coroutines advance, and
    /// raises counter for the rating cycle. A power still active at death costs one owned count,
    /// and then every per-run flag of the current mode is cleared.
    /// </summary>
    public void SetGameover()
    {
        gameState = GameState.GAMEOVER;
        Time.timeScale = 1;

        PlayerPrefs.SetInt("counter", PlayerPrefs.GetInt("counter", 0) + 1);
        HighScore.text = BESTSCORE.ToString();
        CurrentScore.text = SCORE.ToString();
        if (_instance.gameType == GameType.Arcade)
        {
            if (PlayerPrefs.GetInt("DestroyerPower", 0) == 1)
                PlayerPrefs.SetInt("DestroyerPowerCount", PlayerPrefs.GetInt("DestroyerPowerCount", 0) - 1);
            if (PlayerPrefs.GetInt("MagnetPower", 0) == 1)
                PlayerPrefs.SetInt("MagnetPowerCount", PlayerPrefs.GetInt("MagnetPowerCount", 0) - 1);
            if (PlayerPrefs.GetInt("2xSpeedPowerCount", 0) == 1)
                PlayerPrefs.SetInt("2xSpeedPowerNo", PlayerPrefs.GetInt("2xSpeedPowerNo", 0) - 1);
            if (PlayerPrefs.GetInt("2xScorePowerCount", 0) == 1)
                PlayerPrefs.SetInt("2xScorePowerNo", PlayerPrefs.GetInt("2xScorePowerNo", 0) - 1);
            PlayerPrefs.SetInt("DestroyerPower", 0);
            PlayerPrefs.SetInt("MagnetPower", 0);
            PlayerPrefs.SetInt("Dpower", 0);
            PlayerPrefs.SetInt("2xSpeedPowerCount", 0);
            PlayerPrefs.SetInt("2xScorePowerCount", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("DestroyerPower_Endless", 0) == 1)
                PlayerPrefs.SetInt("DestroyerPowerCount_Endless", PlayerPrefs.GetInt("DestroyerPowerCount_Endless", 0) - 1);
            if (PlayerPrefs.GetInt("MagnetPower_Endless", 0) == 1)
                PlayerPrefs.SetInt("MagnetPowerCount_Endless", PlayerPrefs.GetInt("MagnetPowerCount_Endless", 0) - 1);
            if (PlayerPrefs.GetInt("2xSpeedPowerCount_Endless", 0) == 1)
                PlayerPrefs.SetInt("2xSpeedPowerNo_Endless", PlayerPrefs.GetInt("2xSpeedPowerNo_Endless", 0) - 1);
            if (PlayerPrefs.GetInt("2xScorePowerCount_Endless", 0) == 1)
                PlayerPrefs.SetInt("2xScorePowerNo_Endless", PlayerPrefs.GetInt("2xScorePowerNo_Endless", 0) - 1);
            PlayerPrefs.SetInt("DestroyerPower_Endless", 0);
            PlayerPrefs.SetInt("MagnetPower_Endless", 0);
            PlayerPrefs.SetInt("Dpower_Endless", 0);
            PlayerPrefs.SetInt("2xSpeedPowerCount_Endless", 0);
            PlayerPrefs.SetInt("2xScorePowerCount_Endless", 0);
        }
        ShieldPowerSliderImge.GetComponent<Image>().fillAmount = 1;
        MagnetPowerSliderImge.GetComponent<Image>().fillAmount = 1;
        DistroyerPowerSliderImge.GetComponent<Image>().fillAmount = 1;

        isSpeedPower = false;

        DisableCG(GAME_CG);
        // gameoverCount1 counts continues taken in this run. At 0, gold and, if an ad is ready,
        // video continues are offered. At 1, the run has already been continued once, so every
        // continue control is hidden and the count goes back to 0. Higher values skip the block
        // and leave the buttons as they were.
        if (gameoverCount1 <= 1)
        {
            if (AdManager.IsRewardedAdReady())
            {
                VideoButton.SetActive(true);
            }
            else
            {
                VideoButton.SetActive(false);
            }
            if (gameoverCount1 == 1)
            {
                gameoverCount1 = 0;
                VideoButton.SetActive(false);
                continuetext.SetActive(false);
                videoline.SetActive(false);
                CointButton.SetActive(false);
            }
            else
            {
                // A run not yet continued offers the gold continue again.
                continuetext.SetActive(true);
                videoline.SetActive(true);
                CointButton.SetActive(true);
            }
        }
        gameoverCanvas.SetActive(true);



        #region INITIALS DEACTIVATE 

        // Clears everything tagged as playfield objects. Destroy takes effect at the end of the
        // frame, so the calls to SM.SpawnBodyParts and BM below run while these objects still
        // exist.
        GameObject[] Snake = GameObject.FindGameObjectsWithTag("Snake");
        foreach (GameObject _snake in Snake)
        {
            Destroy(_snake);
        }
        GameObject[] simpleBoxes = GameObject.FindGameObjectsWithTag("SimpleBox");
        foreach (GameObject _simpleBox in simpleBoxes)
        {
            Destroy(_simpleBox);
        }
        GameObject[] bars = GameObject.FindGameObjectsWithTag("Bar");
        foreach (GameObject _bars in bars)
        {
            Destroy(_bars);
        }
        GameObject[] foods = GameObject.FindGameObjectsWithTag("Food");
        foreach (GameObject _foods in foods)
        {
            Destroy(_foods);
        }
        GameObject[] Scores = GameObject.FindGameObjectsWithTag("Score");
        foreach (GameObject _Scores in Scores)
        {
            Destroy(_Scores);
        }
        GameObject[] Dpowers = GameObject.FindGameObjectsWithTag("Dpower");
        foreach (GameObject _Dpowers in Dpowers)
        {
            Destroy(_Dpowers);
        }
        GameObject[] Spowers = GameObject.FindGameObjectsWithTag("Spower");
        foreach (GameObject _Dpowers in Spowers)
        {
            Destroy(_Dpowers);
        }
        GameObject[] Speeds = GameObject.FindGameObjectsWithTag("Speed");
        foreach (GameObject _Speeds in Speeds)
        {
            Destroy(_Speeds);
        }
        GameObject[] Mpower = GameObject.FindGameObjectsWithTag("Mpower");
        foreach (GameObject _Mpower in Mpower)
        {
            Destroy(_Mpower);
        }
        #endregion
        SM.SpawnBodyParts();
        BM.SetPreviousSnakePosAfterGameover();

        speedAdded = false;

        // Speed goes back to 3 here; any extra from the 2x speed power or the timed increases is
        // dropped.
        SM.speed = 3f;
        // The best score is stored first and then reported to the leaderboard as an int, so any
        // fraction is dropped. No callback is passed.
        PlayerPrefs.SetFloat("BESTSCORE_NEW", BESTSCORE);
        EasyMobile.GameServiceManager.ReportScore((int)PlayerPrefs.GetFloat("BESTSCORE_NEW"), "Sample Leaderboard", null);
        // The interstitial is delayed by 0.5 s, which runs because timeScale was set to 1 above.
        StartCoroutine(showfullAd());
        PlayerPrefs.SetInt("notLoad", 1);
        // Forces a garbage collection right after the mass Destroy calls, while the game over
        // screen is showing.
        System.GC.Collect();
    }

    /// <summary>
    /// The number of continues in the current run. It is raised by both continue routes and reset
    /// by SetGameover when a second game over hides the continue offer.
    /// </summary>
    public int gameoverCount1;
    public int toShowRewardAd;

    IEnumerator showfullAd()
    {
        yield return new WaitForSeconds(0.5f);
        AdManager.ShowInterstitialAd();
    }
    #endregion;

    #region CHANGING CG STATE

    /// <summary>
    /// Sets alpha, raycast blocking and interactable together, so the group is both visible and
    /// able to take input.
    /// </summary>
    public void EnableCG(CanvasGroup cg)
    {
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        cg.interactable = true;
    }

    /// <summary>
    /// The reverse of EnableCG: the group becomes invisible, and with raycasts not blocked, clicks
    /// pass through to whatever lies beneath.
    /// </summary>
    public void DisableCG(CanvasGroup cg)
    {
        cg.alpha = 0;
        cg.interactable = false;
        cg.blocksRaycasts = false;
    }
    #endregion

    #region CHECK FOR ACHIEVEMENT

    void checkAchievement(float score)
    {
    }
    #endregion

    /// <summary>
    /// Resetting counter means the rating cycle counts game overs per app session only; the
    /// database connection is closed as well.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("counter", 0);
        data._databaseInstance.closeDB();
    }

    #region CONTINUE GAME     
    /// <summary>
    /// A continue costs 1500 gold. For example, 2000 becomes 500 and the run resumes; exactly 1500
    /// is allowed and leaves 0; 1200 only opens the insufficient-money popup.
    /// </summary>
    public void continoueGameGold()
    {
        if (PlayerPrefs.GetInt("TotalGold", 0) - 1500 >= 0)
        {
            PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold", 0) - 1500);
            gameoverCount1++;
            startGame();
        }
        else
        {
            MileStone._instance.InsufficientMoney.SetActive(true);
        }
    }
    #endregion
}
