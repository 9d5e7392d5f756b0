/*
 * Drives the milestone (quest) screen and checks quest completion while the game runs. On start it
 * restores the saved playtime and fills the rank, gold and diamond labels from PlayerPrefs. It
 * then shows one claim button for each milestone whose database entry is nonzero. Each frame,
 * Update checks every quest whose checkComplete slot is still 0 and whose target in
 * missionChallengeData is nonzero. A met quest shows the "QUEST COMPLETE" banner, hides it again
 * through stopAnim after the clip length, and writes its completed and claim state into
 * myMissionData. Refresh reruns Start and then resets the assigned claim buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MileStone : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so if several instances exist, the one that woke last is the one other code
    /// reaches through it.
    /// </summary>
    public static MileStone _instance;
    public SnakeMovement SM;

    private bool milestone1;
    private bool milestone2;
    public GameObject shopPopUp,InsufficientMoney;

    public GameObject milestoneGameobject;
    public AnimationClip milestoneAnimClip;

    public Image rankingSlider;
    public Text rankText;
    public ParticleSystem startParticle;
    /// <summary>
    /// checkComplete slots read 0 while a quest is open and are set to 1 once Update has seen it
    /// met, which stops further checks.
    /// </summary>
    public data myMissionData;

    public MissionChallenge missionChallengeData;

    public Text noOfGold;
    public Text noOfDiamond;

    /// <summary>
    /// Indices into data._databaseInstance.DatabaseData; an entry's position here plus one is its
    /// milestone number, so the value 7 at position 3 belongs to milestone 4.
    /// </summary>
    int[] missionNo = new int [] {0,2,3,7,8,9,10,11,12,14,16,18,20,22};
    /// <summary>
    /// Filled by setValueOnStart with milestone numbers packed from slot 0; slots past the unlocked
    /// count are not written there, and only a slot holding 0 hides its button.
    /// </summary>
    public int[] getMissionNo;
    /// <summary>
    /// Must be at least as long as getMissionNo, because setValueOnStart indexes both with the same
    /// counters.
    /// </summary>
    public milestoneClaimBtn[] milestoneClaimButtons;
    [HideInInspector]
    public int activeCardMission;

    [HideInInspector]
    public float timer = 0;

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Restoring the saved value makes Mission8 count playtime across sessions instead of
        // starting from zero each launch.
        timer = PlayerPrefs.GetFloat("playtime", 0);
        setValueOnStart();

        // Counts buttons left active by setValueOnStart, from zero on each call through Refresh.
        activeCardMission = 0;
        for (int i = 0; i < milestoneClaimButtons.Length; i++)
        {
            if (milestoneClaimButtons[i].gameObject.activeSelf)
            {
                activeCardMission++;
            }
        }


    }

    public void setValueOnStart()
    {
        // Values come straight from PlayerPrefs, so with no saved data the slider is empty and
        // every label shows 0.
        rankingSlider.fillAmount = PlayerPrefs.GetFloat("ranking", 0);
        rankText.text = PlayerPrefs.GetInt("rank", 0).ToString();

        noOfGold.text = PlayerPrefs.GetInt("TotalGold", 0).ToString();
        noOfDiamond.text = PlayerPrefs.GetInt("TotalDiamond", 0).ToString();


        // j counts unlocked milestones and packs them to the front of getMissionNo and
        // milestoneClaimButtons. milestoneNo is the 1-based milestone number, advanced for every
        // entry whether unlocked or not.
        int j = 0;
        // Example: if DatabaseData[0] and DatabaseData[3] are nonzero and DatabaseData[2] is 0,
        // then getMissionNo[0] is 1 and getMissionNo[1] is 3, and milestone 2 is skipped.
        int milestoneNo = 1;
        for (int i = 0; i < missionNo.Length; i++)
        {
            if (data._databaseInstance.DatabaseData[missionNo[i]] != 0)
            {
                getMissionNo[j] = milestoneNo;
                milestoneClaimButtons[j].milestoneNo = milestoneNo;
                j++;
            }
            milestoneNo++;
        }

        // Each button is first enabled, so one hidden on an earlier call comes back once its slot
        // holds a milestone number.
        for (int i = 0; i < getMissionNo.Length; i++)
        {
            milestoneClaimButtons[i].gameObject.SetActive(true);
            if (getMissionNo[i] == 0)
                milestoneClaimButtons[i].gameObject.SetActive(false);
        }
    }

    void SetText()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // While the shop is open the currency labels are re-read every frame, so purchases show
        // without another call to setValueOnStart.
        if (shopPopUp.activeSelf)
        {
            noOfGold.text = PlayerPrefs.GetInt("TotalGold", 0).ToString();
            noOfDiamond.text = PlayerPrefs.GetInt("TotalDiamond", 0).ToString();
        }
        // A target of 0 keeps its quest from being checked at all, and a slot already set to 1
        // stops the check for good.
        if (myMissionData.checkComplete[2] == 0 && missionChallengeData.Mission2Score != 0)
        {
            Mission2();
        }

        if (myMissionData.checkComplete[7] == 0 && missionChallengeData.Mission4Score != 0)
        {
            Mission4();
        }


        if (myMissionData.checkComplete[8] == 0 && missionChallengeData.Mission5SnackLength != 0)
        {
            Mission5();
        }

        if (myMissionData.checkComplete[9] == 0 && missionChallengeData.Mission6DestroyBlockNo != 0)
        {
            Mission6();
        }

        if (myMissionData.checkComplete[10] == 0 && missionChallengeData.Mission7DiamondNo != 0)
        {
            Mission7();
        }

        if (myMissionData.checkComplete[11] == 0 && missionChallengeData.Mission8gameTimer != 0)
        {
            Mission8();
        }

        // Quests with two counters need both targets nonzero before they are checked.
        if (myMissionData.checkComplete[12] == 0 && missionChallengeData.Mission9MagnetNo != 0 && missionChallengeData.Mission9BombNo != 0)
        {
            Mission9();
        }
        if (myMissionData.checkComplete[14] == 0 && missionChallengeData.Mission10SpeedNo != 0 && missionChallengeData.Mission10BombNo != 0)
        {
            Mission10();
        }

        if (myMissionData.checkComplete[16] == 0 && missionChallengeData.Mission11ScoreNo != 0 && missionChallengeData.Mission11BombNo != 0)
        {
            Mission11();
        }
        if (myMissionData.checkComplete[18] == 0 && missionChallengeData.Mission12ScoreNo != 0 && missionChallengeData.Mission12SpeedNo != 0)
        {
            Mission12();
        }
        if (myMissionData.checkComplete[20] == 0 && missionChallengeData.Mission13SpeedNo != 0 && missionChallengeData.Mission13MagneticNo != 0)
        {
            Mission13();
        }
        if (myMissionData.checkComplete[22] == 0 && missionChallengeData.Mission14ScoreNo != 0 && missionChallengeData.Mission14MagneticNo != 0)
        {
            Mission14();
        }
    }

    void Mission1()
    {
    }

    void Mission2()
    {
        // Compares the stored lifetime TotalScore; Mission4 compares the live GameController.SCORE
        // instead.
        if (PlayerPrefs.GetInt("TotalScore", 0) >= missionChallengeData.Mission2Score)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            // Each quest writes checkComplete and claimeBtnDetails at its slot k, then calls the
            // data methods with k + 1 (here 2 and 3).
            myMissionData.checkComplete[2] = 1;
            myMissionData.changeValueMissionComplete(3);
            myMissionData.claimeBtnDetails[2] = 2;
            myMissionData.changeClaimBtnValue(3, 2);
        }
    }

    void Mission3()
    {
    }

    void Mission4()
    {


        // Uses the current run's score, so the quest can only complete during the run that reaches
        // the target.
        if (GameController.SCORE >= missionChallengeData.Mission4Score)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[7] = 1;
            myMissionData.changeValueMissionComplete(8);
            myMissionData.claimeBtnDetails[7] = 2;
            myMissionData.changeClaimBtnValue(8, 2);
        }


    }

    void Mission5()
    {
        // Measured as the number of body parts the snake has at the moment of the check.
        if (GameController._instance.SM.BodyParts.Count >= missionChallengeData.Mission5SnackLength)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[8] = 1;
            myMissionData.changeValueMissionComplete(9);
            myMissionData.claimeBtnDetails[8] = 2;
            myMissionData.changeClaimBtnValue(9, 2);
        }
    }

    void Mission6()
    {
        // Reads a stored counter under the key exactly as written, so anything that increments it
        // must use the same key.
        if (PlayerPrefs.GetInt("DestoyBoxNo", 0) >= missionChallengeData.Mission6DestroyBlockNo)
        {

             milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[9] = 1;
            myMissionData.changeValueMissionComplete(10);
            myMissionData.claimeBtnDetails[9] = 2;
            myMissionData.changeClaimBtnValue(10, 2);
        }
    }
    void Mission7()
    {
        // Compares the saved "Diamond" count, not the "TotalDiamond" value shown in the label.
        if (PlayerPrefs.GetInt("Diamond", 0) >= missionChallengeData.Mission7DiamondNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[10] = 1;
            myMissionData.changeValueMissionComplete(11);
            myMissionData.claimeBtnDetails[10] = 2;
            myMissionData.changeClaimBtnValue(11, 2);
        }
    }
    void Mission8()
    {
        // Time accrues only in the GAME state and only while this quest is open and has a nonzero
        // target, because Update calls Mission8 only then.
        if (GameController.gameState == GameController.GameState.GAME)
        {
            timer += Time.deltaTime;
            // Saved every frame so that a quit mid-run keeps the accumulated time that Start reads
            // back.
            PlayerPrefs.SetFloat("playtime", timer);
            // Example: with a target of 300 and frames of 0.02 seconds, the quest completes after
            // about 15000 frames of play, possibly spread over several sessions.
            if (timer >= missionChallengeData.Mission8gameTimer)
            {
                milestoneGameobject.SetActive(true);
                milestoneGameobject.GetComponent<Animator>().enabled = true;
                StartCoroutine(stopAnim());
                milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

                myMissionData.checkComplete[11] = 1;
                myMissionData.changeValueMissionComplete(12);
                myMissionData.claimeBtnDetails[11] = 2;
                myMissionData.changeClaimBtnValue(12, 2);
            }
        }
    }
    void Mission9()
    {
        // Both power-up counters must reach their targets in the same check; meeting one alone
        // leaves the quest open.
        if (PlayerPrefs.GetInt("MissionBombPowerNo", 0) >= missionChallengeData.Mission9BombNo && PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) >= missionChallengeData.Mission9MagnetNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[12] = 1;
            myMissionData.changeValueMissionComplete(13);
            myMissionData.claimeBtnDetails[12] = 2;
            // Quests from here on also mark the next claim slot (k + 1) with 2, which the earlier
            // quests do not.
            myMissionData.claimeBtnDetails[13] = 2;
            myMissionData.changeClaimBtnValue(13, 2);
        }
    }
    void Mission10()
    {
        if (PlayerPrefs.GetInt("MissionBombPowerNo", 0) >= missionChallengeData.Mission10BombNo && PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) >= missionChallengeData.Mission10SpeedNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[14] = 1;
            myMissionData.changeValueMissionComplete(15);

            myMissionData.claimeBtnDetails[14] = 2;
            myMissionData.claimeBtnDetails[15] = 2;
            myMissionData.changeClaimBtnValue(15, 2);
        }
    }
    void Mission11()
    {
        if (PlayerPrefs.GetInt("MissionBombPowerNo", 0) >= missionChallengeData.Mission11BombNo && PlayerPrefs.GetInt("MissionScorePowerNo", 0) >= missionChallengeData.Mission11ScoreNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[16] = 1;
            myMissionData.changeValueMissionComplete(17);
            myMissionData.claimeBtnDetails[16] = 2;
            myMissionData.claimeBtnDetails[17] = 2;
            myMissionData.changeClaimBtnValue(17, 2);
        }
    }
    void Mission12()
    {
        if (PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) >= missionChallengeData.Mission12SpeedNo && PlayerPrefs.GetInt("MissionScorePowerNo", 0) >= missionChallengeData.Mission12ScoreNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[18] = 1;
            myMissionData.changeValueMissionComplete(19);

            myMissionData.claimeBtnDetails[18] = 2;
            myMissionData.claimeBtnDetails[19] = 2;
            myMissionData.changeClaimBtnValue(19, 2);
        }
    }
    void Mission13()
    {
        if (PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) >= missionChallengeData.Mission13SpeedNo && PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) >= missionChallengeData.Mission13MagneticNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[20] = 1;
            myMissionData.changeValueMissionComplete(21);
            myMissionData.claimeBtnDetails[20] = 2;
            myMissionData.claimeBtnDetails[21] = 2;
            myMissionData.changeClaimBtnValue(21, 2);
        }
    }
    void Mission14()
    {
        if (PlayerPrefs.GetInt("MissionScorePowerNo", 0) >= missionChallengeData.Mission14ScoreNo && PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) >= missionChallengeData.Mission14MagneticNo)
        {
            milestoneGameobject.SetActive(true);
            milestoneGameobject.GetComponent<Animator>().enabled = true;
            StartCoroutine(stopAnim());
            milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";

            myMissionData.checkComplete[22] = 1;
            myMissionData.changeValueMissionComplete(23);
            myMissionData.claimeBtnDetails[22] = 2;
            myMissionData.claimeBtnDetails[23] = 2;
            myMissionData.changeClaimBtnValue(23, 2);
        }
    }

    /// <summary>
    /// Shows the same banner as a completed quest but changes no quest data, so callers must record
    /// completion themselves.
    /// </summary>
    public void startAnimMilestone()
    {
        milestoneGameobject.SetActive(true);
        milestoneGameobject.GetComponent<Animator>().enabled = true;
        StartCoroutine(stopAnim());
        milestoneGameobject.transform.GetChild(0).GetComponent<Text>().text = "QUEST COMPLETE";
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so while Time.timeScale is 0 the banner stays visible.
    /// If two quests complete together, two coroutines run and the first to finish hides the
    /// banner.
    /// </summary>
    public IEnumerator stopAnim()
    {
        yield return new WaitForSeconds(milestoneAnimClip.length);
        milestoneGameobject.SetActive(false);
        milestoneGameobject.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Calling Start re-reads playtime, rebuilds the buttons and recounts activeCardMission.
    /// Afterwards only buttons holding a positive milestone number are reset, and those were either
    /// assigned here or earlier.
    /// </summary>
    public void Refresh()
    {
        Start();
        for (int i = 0; i < milestoneClaimButtons.Length; i++)
        {
            if (milestoneClaimButtons[i].milestoneNo > 0)
            {
                milestoneClaimButtons[i].Reset();
            }
        }
    }
}
