using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One mission card on the milestone screen: shows progress bars for its mission, and on claim adds
/// to the rank bar, possibly raising the rank and resetting all mission progress.
/// </summary>
public class milestoneClaimBtn : MonoBehaviour, IPointerClickHandler
{
    public int milestoneNo;

    public int rewardCoin;
    public float ranking;

    public GameObject slider1;
    public GameObject slider2;

    public Image filler;
    public Text fillerText;

    public Image filler2;
    public Text fillerText2;

    public GameObject rewardBtn;
    public GameObject claimedBtn;
    public GameObject missionCompleteImg;

    public Text MissionIntroText;

    public int claimIndex;

    /// <summary>
    /// Rank-bar gain per mission, indexed by milestoneNo - 1, so milestoneNo must be 1 to 14. The
    /// values are added to the stored "ranking" fraction, which caps at 1.
    /// </summary>
    float[] missionRankingNo = { 0.1f, 0.1f, 0.3f, 0.2f, 0.2f, 0.3f, 0.3f, 0.2f, 0.3f, 0.3f, 0.3f, 0.3f, 0.3f, 0.3f };
    float rankingValue;
    // Start is called before the first frame update

    bool isRankingSliderMove;
    float timer;
    bool isChangeMission;
    float prevRankingSliderVal;
    void Start()
    {
        // Reads the array with milestoneNo - 1; a milestoneNo of 0 or above 14 throws here before
        // anything else runs.
        ranking = missionRankingNo[milestoneNo - 1];
        // The loader screen stays up until updateInfoText hides it half a second later.
        data._databaseInstance.DataLoaderScreen.SetActive(true);
        rewardBtn.SetActive(true);
        // The claim button is visible but disabled until the stored claim state is read in
        // updateInfoText.
        rewardBtn.GetComponent<Button>().interactable = false;
        missionCompleteImg.SetActive(false);
        claimedBtn.SetActive(false);



        if (milestoneNo == 1)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            // Progress is stored count over target, cast to float so the division isn't integer.
            // If the target is still 0 the float result is infinity, or NaN for 0/0.
            filler.fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox", 0) / MissionChallenge._instance.Mission1milestoneBrickNo;
            fillerText.text = PlayerPrefs.GetInt("ChallengeHitBox", 0).ToString() + "/" + MissionChallenge._instance.Mission1milestoneBrickNo;
            // claimIndex is this card's index into claimeBtnDetails, and the state read in
            // updateInfoText comes from it. The indices are not contiguous (0, 2, 3, 7 ... 22), so each card must
            // keep its own value.
            claimIndex = 0;
        }
        if (milestoneNo == 2)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            filler.fillAmount = (float)PlayerPrefs.GetInt("TotalScore", 0) / MissionChallenge._instance.Mission2Score;
            fillerText.text = PlayerPrefs.GetInt("TotalScore", 0).ToString() + "/" + MissionChallenge._instance.Mission2Score;
            claimIndex = 2;
        }
        if (milestoneNo == 3)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox21", 0) / MissionChallenge._instance.Mission3MinmilestoneBrickNo;
            fillerText.text = PlayerPrefs.GetInt("ChallengeHitBox21", 0).ToString() + "/" + MissionChallenge._instance.Mission3MinmilestoneBrickNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox31", 0) / MissionChallenge._instance.Mission3MaxmilestoneScoreLife;
            fillerText2.text = PlayerPrefs.GetInt("ChallengeHitBox31", 0).ToString() + "/" + MissionChallenge._instance.Mission3MaxmilestoneScoreLife;
            claimIndex = 3;
        }
        if (milestoneNo == 4)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            // Missions 4 and 5 read live in-game values instead of PlayerPrefs, so they show the
            // current run rather than a saved total.
            filler.fillAmount = (float)GameController.SCORE / MissionChallenge._instance.Mission4Score;
            fillerText.text = (float)GameController.SCORE + "/" + MissionChallenge._instance.Mission4Score;
            claimIndex = 7;
        }
        if (milestoneNo == 5)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            filler.fillAmount = (float)GameController._instance.SM.BodyParts.Count / MissionChallenge._instance.Mission5SnackLength;
            fillerText.text = (float)GameController._instance.SM.BodyParts.Count + "/" + MissionChallenge._instance.Mission5SnackLength;
            claimIndex = 8;
        }
        if (milestoneNo == 6)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            filler.fillAmount = (float)PlayerPrefs.GetInt("DestoyBoxNo", 0) / MissionChallenge._instance.Mission6DestroyBlockNo;
            fillerText.text = PlayerPrefs.GetInt("DestoyBoxNo", 0).ToString() + "/" + MissionChallenge._instance.Mission6DestroyBlockNo;
            claimIndex = 9;
        }
        if (milestoneNo == 7)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            filler.fillAmount = (float)PlayerPrefs.GetInt("Diamond", 0) / MissionChallenge._instance.Mission7DiamondNo;
            fillerText.text = PlayerPrefs.GetInt("Diamond", 0).ToString() + "/" + MissionChallenge._instance.Mission7DiamondNo;
            claimIndex = 10;
        }
        if (milestoneNo == 8)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            // State 2 means the mission is complete, so the bar is pinned full instead of showing
            // stored playtime, which may have run past the target.
            if (data._databaseInstance.claimeBtnDetails[11] == 2)
            {
                filler.fillAmount = 1;
                fillerText.text = MissionChallenge._instance.Mission8gameTimer + "/" + MissionChallenge._instance.Mission8gameTimer;
            }
            else
            {
                filler.fillAmount = PlayerPrefs.GetFloat("playtime") / MissionChallenge._instance.Mission8gameTimer;
                // Playtime is stored in fractional seconds and rounded up for display, so 12.1
                // shows as 13.
                fillerText.text = (int)Math.Ceiling(PlayerPrefs.GetFloat("playtime")) + "/" + MissionChallenge._instance.Mission8gameTimer;
            }

            claimIndex = 11;
        }
        if (milestoneNo == 9)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionBombPowerNo", 0) / MissionChallenge._instance.Mission9BombNo;
            fillerText.text = PlayerPrefs.GetInt("MissionBombPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission9BombNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) / MissionChallenge._instance.Mission9MagnetNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionMagneticPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission9MagnetNo;
            claimIndex = 12;
        }
        if (milestoneNo == 10)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionBombPowerNo", 0) / MissionChallenge._instance.Mission10BombNo;
            fillerText.text = PlayerPrefs.GetInt("MissionBombPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission10BombNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) / MissionChallenge._instance.Mission10SpeedNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionSpeedPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission10SpeedNo;
            claimIndex = 14;
        }
        if (milestoneNo == 11)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionBombPowerNo", 0) / MissionChallenge._instance.Mission11BombNo;
            fillerText.text = PlayerPrefs.GetInt("MissionBombPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission11BombNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionScorePowerNo", 0) / MissionChallenge._instance.Mission11ScoreNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionScorePowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission11ScoreNo;
            claimIndex = 16;
        }
        if (milestoneNo == 12)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) / MissionChallenge._instance.Mission12SpeedNo;
            fillerText.text = PlayerPrefs.GetInt("MissionSpeedPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission12SpeedNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionScorePowerNo", 0) / MissionChallenge._instance.Mission12ScoreNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionScorePowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission12ScoreNo;
            claimIndex = 18;
        }
        if (milestoneNo == 13)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionSpeedPowerNo", 0) / MissionChallenge._instance.Mission13SpeedNo;
            fillerText.text = PlayerPrefs.GetInt("MissionSpeedPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission13SpeedNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) / MissionChallenge._instance.Mission13MagneticNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionMagneticPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission13MagneticNo;
            claimIndex = 20;
        }
        if (milestoneNo == 14)
        {
            slider1.SetActive(true);
            slider2.SetActive(true);
            filler.fillAmount = (float)PlayerPrefs.GetInt("MissionScorePowerNo", 0) / MissionChallenge._instance.Mission14ScoreNo;
            fillerText.text = PlayerPrefs.GetInt("MissionScorePowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission14ScoreNo;

            filler2.fillAmount = (float)PlayerPrefs.GetInt("MissionMagneticPowerNo", 0) / MissionChallenge._instance.Mission14MagneticNo;
            fillerText2.text = PlayerPrefs.GetInt("MissionMagneticPowerNo", 0).ToString() + "/" + MissionChallenge._instance.Mission14MagneticNo;
            claimIndex = 22;
        }

        StartCoroutine(updateInfoText(milestoneNo));


        if (data.isSet)
        {
            data.isSet = false;
        }

    }

    IEnumerator updateInfoText(int no)
    {
        // The half-second wait gives the database time to load claimeBtnDetails before its states
        // are read.
        yield return new WaitForSeconds(0.5f);
        UpdateMilestoneInfoText(milestoneNo);
        // Claim states: 0 means in progress, 2 means complete and claimable, 3 means already
        // claimed. Any other value leaves the buttons as Start set them.
        if (data._databaseInstance.claimeBtnDetails[claimIndex] == 0)
        {
            rewardBtn.GetComponent<Button>().interactable = false;
            claimedBtn.SetActive(false);
            missionCompleteImg.SetActive(false);
        }

        if (data._databaseInstance.claimeBtnDetails[claimIndex] == 2)
        {
            rewardBtn.SetActive(true);
            rewardBtn.GetComponent<Button>().interactable = true;
            claimedBtn.SetActive(false);
            missionCompleteImg.SetActive(true);
        }
        if (data._databaseInstance.claimeBtnDetails[claimIndex] == 3)
        {
            rewardBtn.GetComponent<Button>().interactable = false;
            claimedBtn.SetActive(true);
            missionCompleteImg.SetActive(true);
        }

        data._databaseInstance.DataLoaderScreen.SetActive(false);
    }
    public void getRewardBtn()
    {

        // The button is disabled first so that a second tap can't award the claim twice.
        rewardBtn.GetComponent<Button>().interactable = false;
        // Counts claims made since the last rank-up; it is compared against activeCardMission
        // below.
        PlayerPrefs.SetInt("ButtonClaimClick", PlayerPrefs.GetInt("ButtonClaimClick") + 1);
        claimedBtn.SetActive(true);
        missionCompleteImg.SetActive(true);



        // Adds this card's gain to the rank bar and caps it at 1. For example, 0.9 + 0.3 gives
        // 1.2, which is clamped to 1.
        rankingValue = PlayerPrefs.GetFloat("ranking", 0f) + ranking;
        if (rankingValue >= 1)
        {
            rankingValue = 1;
        }

        PlayerPrefs.SetFloat("ranking", rankingValue);
        MileStone._instance.rankingSlider.fillAmount = rankingValue;
        PlayerPrefs.SetFloat("RankiFill", rankingValue);

        // Updates the in-memory state and the database together. The database call takes
        // claimIndex + 1, so its numbering starts at 1.
        data._databaseInstance.claimeBtnDetails[claimIndex] = 3;
        data._databaseInstance.changeClaimBtnValue(claimIndex + 1, 3);


        DailyMission._instance.EarningMoneyTextObject.SetActive(true);
        DailyMission._instance.EarningMoneyTextObject.GetComponent<Animator>().enabled = true;
        // The stored gold and the popup both use the card's rewardCoin.
        PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold", 0) + rewardCoin);
        DailyMission._instance.EarningMoneyTextObject.transform.GetChild(1).GetComponent<Text>().text = "+" + rewardCoin.ToString();
        StartCoroutine(stopAnim());

        // The rank goes up when the bar fills, or when the number of claims equals the number of
        // active cards.
        if (rankingValue>=1 || PlayerPrefs.GetInt("ButtonClaimClick") == MileStone._instance.activeCardMission)
        {
            PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank", 0) + 1);
            MileStone._instance.rankText.text = PlayerPrefs.GetInt("rank", 0).ToString();
            GameController._instance.HomeScreenRatingNo.text = PlayerPrefs.GetInt("rank", 0).ToString();
            MileStone._instance.startParticle.Play();
            rankingValue = 0;
            PlayerPrefs.SetFloat("ranking", rankingValue);
            PlayerPrefs.SetFloat("RankiFill", rankingValue);
            MileStone._instance.rankingSlider.fillAmount = 0;

            // Achievements are unlocked cumulatively: reaching rank 3 requests rank1, rank2 and
            // rank3 again. Passing null means no result callback.
            EasyMobile.GameServiceManager.ReportScore(PlayerPrefs.GetInt("rank", 0), "RankingLeaderboard", null);
            if (PlayerPrefs.GetInt("rank", 0) >= 1)
            {
                EasyMobile.GameServiceManager.UnlockAchievement("rank1", null);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= 2)
            {
                EasyMobile.GameServiceManager.UnlockAchievement("rank2", null);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= 3)
            {
                EasyMobile.GameServiceManager.UnlockAchievement("rank3", null);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= 4)
            {
                EasyMobile.GameServiceManager.UnlockAchievement("rank4", null);
            }
            if (PlayerPrefs.GetInt("rank", 0) >= 5)
            {
                EasyMobile.GameServiceManager.UnlockAchievement("rank5", null);
            }

            // After a rank-up, every mission's progress goes back to zero for the next round.
            resetData();
        }
    }


    public IEnumerator stopAnim()
    {
        // Hides the earnings popup after one play of the milestone animation clip.
        yield return new WaitForSeconds(MileStone._instance.milestoneAnimClip.length);
        DailyMission._instance.EarningMoneyTextObject.SetActive(false);
        DailyMission._instance.EarningMoneyTextObject.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Clears the completion flags in the database, reloads them, and zeroes every PlayerPrefs
    /// progress counter the cards read.
    /// </summary>
    public void resetData()
    {
        data._databaseInstance.DataLoaderScreen.SetActive(true);
        //setting database to default..
        data._databaseInstance.openDB();
        data._databaseInstance.clearAllcheckCompleteValue();
        data._databaseInstance.dataRead();

        claimedBtn.SetActive(false);
        missionCompleteImg.SetActive(false);

        PlayerPrefs.SetInt("ChallengeHitBox", 0);
        PlayerPrefs.SetInt("TotalScore", 0);
        PlayerPrefs.SetInt("ChallengeHitBox21", 0);
        PlayerPrefs.SetInt("ChallengeHitBox31", 0);
        GameController.SCORE = 0;
        PlayerPrefs.SetInt("DestoyBoxNo", 0);
        PlayerPrefs.SetInt("Diamond", 0);
        MileStone._instance.timer = 0;
        // This writes this card's own timer field, which is never assigned, not the MileStone
        // timer zeroed on the line above.
        PlayerPrefs.SetFloat("playtime", timer);
        PlayerPrefs.SetInt("MissionBombPowerNo", 0);
        PlayerPrefs.SetInt("MissionMagneticPowerNo", 0);
        PlayerPrefs.SetInt("MissionSpeedPowerNo", 0);
        PlayerPrefs.SetInt("MissionScorePowerNo", 0);
        PlayerPrefs.SetInt("ButtonClaimClick", 0);

        StartCoroutine(waitingUpdateData());
    }
    IEnumerator waitingUpdateData()
    {
        // Waits for the database read to set data.isSet back to false, then rebuilds the cards.
        yield return new WaitWhile(() => data.isSet);
        MileStone._instance.Refresh();
        data.isSet = false;
    }
    /// <summary>
    /// Re-runs Start so the card redraws from current data.
    /// </summary>
    public void Reset()
    {
        Start();
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData data)
    {
    }


    void UpdateMilestoneInfoText(int mission)
    {
        if (mission == 1)
        {
            MissionIntroText.text = "Break " + MissionChallenge._instance.Mission1milestoneBrickNo + " Block Of Life " + MissionChallenge._instance.Mission1milestoneScoreLife+".";
        }
        if (mission == 2)
        {
            MissionIntroText.text = "Make Total Score " + MissionChallenge._instance.Mission2Score+" Or More.";
        }
        if (mission == 3)
        {
            MissionIntroText.text = "Break " + MissionChallenge._instance.Mission3MinmilestoneBrickNo + " Block Of Life " + MissionChallenge._instance.Mission3MinmilestoneScoreLife + " Break " + MissionChallenge._instance.Mission3MaxmilestoneBrickNo + " Block Of Life " + MissionChallenge._instance.Mission3MaxmilestoneScoreLife+".";
        }
        if (mission == 4)
        {
            MissionIntroText.text = "Make " + MissionChallenge._instance.Mission4Score+" Or More Score in Single Run.";
        }
        if (mission == 5)
        {
            MissionIntroText.text = "Make Snack Dot " + MissionChallenge._instance.Mission5SnackLength+" Or More.";
        }
        if (mission == 6)
        {
            MissionIntroText.text = "Destroy Total " + MissionChallenge._instance.Mission6DestroyBlockNo+" Or More blocks.";
        }
        if (mission == 7)
        {
            MissionIntroText.text = "Collect Total " + MissionChallenge._instance.Mission7DiamondNo+" Or More Diamonds.";
        }
        if (mission == 8)
        {
            MissionIntroText.text = "Play Total " + MissionChallenge._instance.Mission8gameTimer+" Secs.";
        }
        if (mission == 9)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission9BombNo + "Or More bomb Powers && Collect " + MissionChallenge._instance.Mission9MagnetNo + " Or More Magnet Powers.";
        }
        if (mission == 10)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission10BombNo + " Or More bomb Powers && Collect " + MissionChallenge._instance.Mission10SpeedNo + " Or More Speed Powers.";
        }
        if (mission == 11)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission11BombNo + " Or More bomb Powers && Collect " + MissionChallenge._instance.Mission11ScoreNo + " Or More Score Powers.";
        }
        if (mission == 12)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission12SpeedNo + " Or More Speed Powers && Collect " + MissionChallenge._instance.Mission12ScoreNo + " Score Powers.";
        }
        if (mission == 13)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission13SpeedNo + " Or More Speed Powers && Collect " + MissionChallenge._instance.Mission13MagneticNo + " Or More Magnet Powers.";
        }
        if (mission == 14)
        {
            MissionIntroText.text = "Collect " + MissionChallenge._instance.Mission14ScoreNo + " Or More Score Powers && Collect " + MissionChallenge._instance.Mission14MagneticNo + " Or More Magnet Powers.";
        }
    }
}
