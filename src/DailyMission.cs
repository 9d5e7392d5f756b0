/*
 * Runs two daily missions for the game's menus. Once per calendar day it draws two mission
 * numbers, picks numeric targets for each, and saves everything in PlayerPrefs so progress
 * survives restarts. Start runs dayCheck first, which may redraw, then the first-launch draw, then
 * reloads the targets and repaints both slots through infoPrint, both here and in GameController's
 * panel. A take-challenge button raises a slot's active flag, and Update polls live game values
 * and PlayerPrefs counters each frame until a target is met. Each "missionN" key moves from 0
 * (reset) to 1 (assigned) to N (done), and CheckDailyMissionClearNo counts finished but unrewarded
 * slots for a notification badge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission numbers run from 2 to 10. Number 10 is the score mission, handled by mission1(),
/// isMission1Activate and the key "mission10". Numbers 2 to 9 use the method, flag and key with
/// their own number. Awake stores this component in _instance.
/// </summary>
public class DailyMission : MonoBehaviour {
	/// <summary>
	/// Description labels for slot 1 and slot 2 in this menu. generateMission and infoPrint write
	/// the same text to GameController's missionIntro1 and missionIntro2, so the two menus show
	/// matching wording.
	/// </summary>
	public Text misssion1Intro , mission2Intro ;
	/// <summary>
	/// dayCheck makes both take-challenge buttons non-interactable and hides them on a new day, and
	/// each click handler makes its own button non-interactable after the one allowed take.
	/// </summary>
	public Button TakeChallengeBtn1;
	/// <summary>
	/// The claimed-reward images are hidden in the first-time setup and have their Image disabled
	/// on a day change, and each click handler deactivates its own.
	/// </summary>
	public Image ClaimedBonusRewardBtn1;
	public Button TakeChallengeBtn2;
	public Image ClaimedBonusRewardBtn2;
	/// <summary>
	/// Supplies openPowerAfterMilestone. Indexes 0 to 3 are read when sizing the mission pool, so
	/// the array needs at least four entries.
	/// </summary>
	public FoodManager FM;
	/// <summary>
	/// Progress bar containers. The bar that fills is the Image on each container's first child,
	/// and its fillAmount is progress divided by target. Slot 1 uses filler1_1, plus filler1_2 only
	/// for mission 9, and slot 2 does the same with filler2_x.
	/// </summary>
	public Image filler1_1, filler1_2, filler2_1 ,filler2_2 ;
	/// <summary>
	/// Labels that read "progress/target" next to the matching fillers. Mission 4 leaves them empty
	/// because it has no running count.
	/// </summary>
	public Text MissionInfo1_1Text,MissionInfo1_2Text,MissionInfo2_1Text,MissionInfo2_2Text;

	/// <summary>
	/// Targets for the current missions. generateMission draws each one and writes it to its
	/// PlayerPrefs key, and Start reads the keys back. The field and the key therefore agree until
	/// the next draw or ResetKey. Update compares live values against these fields.
	/// </summary>
	private int score;
	private int snakeLength;
	/// <summary>
	/// Mission 4 window. maxScore is drawn from 55 to 69 and minScore from 30 to 49, so minScore is
	/// always below maxScore and the window is never empty.
	/// </summary>
	private int minScore;
	private int maxScore;
	/// <summary>
	/// Counts of power activations needed for missions 5 to 8, each drawn from 10 to 29.
	/// </summary>
	private int noBombPower;
	private int noMagnetPower;
	private int noSpeedPower;
	private int noScorePower;
	/// <summary>
	/// Mission 9 pair of life values and hit counts. Lives are drawn from 30 to 59 and hits from 20
	/// to 39, each independently, so MinBlockLife can equal or exceed MaxBlockLife.
	/// </summary>
	private int MinBlockLife;
	private int MaxBlockLife;
	private int MaxNoOfHitBlock;
	private int MinNoOfHitBlock;
	[HideInInspector]
	private int blockLife;
	[HideInInspector]

	private int noOfHitBlock;
	/// <summary>
	/// Active flags. A take-challenge button raises them, and Start restores them when "missionN"
	/// holds 1. Update clears each one when its mission completes, so the completion write happens
	/// once.
	/// </summary>
	private bool isMission1Activate;
	[HideInInspector]
	public bool isMission2Activate;
	[HideInInspector]
	public bool isMission3Activate;
	[HideInInspector]
	public bool isMission4Activate;
	[HideInInspector]
	public bool isMission5Activate;
	[HideInInspector]
	public bool isMission6Activate;
	[HideInInspector]
	public bool isMission7Activate;
	[HideInInspector]
	public bool isMission8Activate;
	[HideInInspector]
	public bool isMission9Activate;

	/// <summary>
	/// Set to this component in Awake.
	/// </summary>
	public static  DailyMission _instance;
	 /// <summary>
	 /// Used only when PlayDate is first written. It keeps date, hours, minutes and UTC offset, in
	 /// a form DateTime.Parse reads back in dayCheck.
	 /// </summary>
	 private string worldClockFMT = "yyyy-MM-dd'T'HH:mmzzz";

	public GameObject EarningMoneyTextObject;
	/// <summary>
	/// Mission numbers of slot 1 and slot 2. The array must already hold at least two elements from
	/// the Inspector, because Awake writes indexes 0 and 1. ResetKey clears keys for the numbers
	/// still held here before generateMission replaces them.
	/// </summary>
	public int[]  MySelectmMissionNo;
	/// <summary>
	/// Number of slots whose mission is finished but not yet rewarded, recounted from zero on each
	/// CheckDailyMissionClearNo call.
	/// </summary>
	private int missionCompleteNo;
	/// <summary>
	/// Badge that CheckDailyMissionClearNo shows with the count of unrewarded finished missions, or
	/// hides when the count is zero.
	/// </summary>
	public GameObject DailyMissionNotification;

	/// <summary>
	/// First-launch draw. It mirrors the day-change draw in dayCheck but skips ResetKey, since no
	/// earlier missions exist. DayChange and DayChange1 are set to 1 so each slot's take-challenge
	/// handler accepts one click.
	/// </summary>
	void setFirstTimeMission() {
		ClaimedBonusRewardBtn2.gameObject.SetActive(false);
		ClaimedBonusRewardBtn1.gameObject.SetActive(false);
		PlayerPrefs.SetInt("DayChange",1);
		PlayerPrefs.SetInt("DayChange1",1);

		int max = 4 ; 
		// Each milestone the rank has reached widens the pool. The checks run in order, so the
		// highest milestone reached decides max, and a rank below them all keeps max at 4.
		if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[0]) {
			max = 5;
		}
		if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[1]) {
			max = 6;
		}
		if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[2]) {
			max = 7;
		}
		if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[3]) {
			max = 10;
		}

		// Random.Range with int arguments excludes the upper bound. max 4 yields 2 or 3, max 7
		// yields 2 to 6, and max 10 yields 2 to 9.
		int choosenMission1 = UnityEngine.Random.Range(2,max);

		// Saved before generateMission so button1Click, Start and the next Awake can map slot 1
		// back to its mission number.
		PlayerPrefs.SetInt("ChoosenMission", choosenMission1);

		generateMission(choosenMission1 , 1);

		int   choosenMission2 = UnityEngine.Random.Range(2,max);

		// Equal draws are separated by stepping the second number up, or down when it is 10.
		// Example with max 4: both draw 3, so the second becomes 4, which lies outside the draw
		// range but is still a mission generateMission handles.
		if(choosenMission2 == choosenMission1) {
			if(choosenMission2 == 10) {
				choosenMission2--;
			}
			else choosenMission2++;
		}

		// Slot 2's number, read back by button2Click, Start and Awake.
		PlayerPrefs.SetInt("ChoosenMission1", choosenMission2);

		generateMission(choosenMission2 , 2);
	}

	/// <summary>
	/// Runs before Start, so MySelectmMissionNo holds the previous session's slot numbers when
	/// dayCheck calls ResetKey. On a fresh install both keys default to 0.
	/// </summary>
	void Awake(){
		_instance = this;
		MySelectmMissionNo[0] = PlayerPrefs.GetInt("ChoosenMission",0);
		MySelectmMissionNo[1] = PlayerPrefs.GetInt("ChoosenMission1",0);

	} 

	public void Start()
	{
		// dayCheck must run first. On a new day it clears the old keys and draws new missions, and
		// the loads below then read the fresh targets instead of the old ones.
		dayCheck();

		// FirstTime 0 means no missions have been drawn yet. On that launch dayCheck has just
		// stored today's PlayDate and found 0 days between, so it drew nothing and this branch
		// draws instead. FirstTime is then set so later launches rely on dayCheck alone.
		if (PlayerPrefs.GetInt("FirstTime", 0) == 0)
		{

			setFirstTimeMission();

			PlayerPrefs.SetInt("FirstTime", 1);
		}

		 // Reload every target from PlayerPrefs. Keys for missions not assigned today hold 0,
		 // either because ResetKey cleared them or because they were never written.
		 score = PlayerPrefs.GetInt("MissionScore",0);
		 blockLife = PlayerPrefs.GetInt("MissionBlockLife",0);
		 noOfHitBlock = PlayerPrefs.GetInt("MissionHit",0);
		 snakeLength = PlayerPrefs.GetInt("missionSnakeLength",0);
		 maxScore = PlayerPrefs.GetInt("missionMaxScore",0);
		 minScore = PlayerPrefs.GetInt("missionMinScore",0);
		 noMagnetPower = PlayerPrefs.GetInt("missionMagnetNo",0);
		 noBombPower = PlayerPrefs.GetInt("missionBombNo",0);
		noScorePower = PlayerPrefs.GetInt("missionScoreNo",0);
		noSpeedPower = PlayerPrefs.GetInt("missionSpeedNo",0);
		 MinBlockLife = PlayerPrefs.GetInt("MissionBlockLifeMin",0);
		MaxBlockLife = PlayerPrefs.GetInt("MissionBlockLifeMax",0);
		 MinNoOfHitBlock = PlayerPrefs.GetInt("MissionHit1",0);
		 MaxNoOfHitBlock = PlayerPrefs.GetInt("MissionHit2",0);
			
		// Repaint both slots in both menus from the fields just loaded, without drawing new
		// targets.
		infoPrint( PlayerPrefs.GetInt("ChoosenMission",0) , 1);
		infoPrint( PlayerPrefs.GetInt("ChoosenMission1",0) , 2);

		// Value 1 means assigned and not yet complete. 0 after a reset, or the mission number
		// after completion, leaves the flag false. Because generateMission writes 1 on assignment,
		// a slot's mission is tracked after a restart even if its button was never clicked that
		// session. The score mission reads "mission10".
		if (PlayerPrefs.GetInt("mission10") == 1)
		{
			isMission1Activate = true;
		}
		else
		{
			isMission1Activate = false;
		}
		if (PlayerPrefs.GetInt("mission2") == 1)
		{
			isMission2Activate = true;
		}
		else
		{
			isMission2Activate = false;
		}
		if (PlayerPrefs.GetInt("mission3") == 1)
		{
			isMission3Activate = true;
		}
		else
		{
			isMission3Activate = false;
		}
		if (PlayerPrefs.GetInt("mission4") == 1)
		{
			isMission4Activate = true;
		}
		else
		{
			isMission4Activate = false;
		}
		if (PlayerPrefs.GetInt("mission5") == 1)
		{
			isMission5Activate = true;
		}
		else
		{
			isMission5Activate = false;
		}
		if (PlayerPrefs.GetInt("mission6") == 1)
		{
			isMission6Activate = true;
		}
		else
		{
			isMission6Activate = false;
		}
		if (PlayerPrefs.GetInt("mission7") == 1)
		{
			isMission7Activate = true;
		}
		else
		{
			isMission7Activate = false;
		}
		if (PlayerPrefs.GetInt("mission8") == 1)
		{
			isMission8Activate = true;
		}
		else
		{
			isMission8Activate = false;
		}
		if (PlayerPrefs.GetInt("mission9") == 1)
		{
			isMission9Activate = true;
		}
		else
		{
			isMission9Activate = false;
		}
		// Recount the badge now that the slot numbers and their keys are settled.
		CheckDailyMissionClearNo();
	}
	/// <summary>
	/// Polls every frame. Each check runs only while its flag is set and clears the flag on
	/// success, so the completion keys are written once. Writing the mission number into "missionN"
	/// marks it done for CheckDailyMissionClearNo, and "clickBtnN" is set to the same number.
	/// Missions 2 and 9 have no check here.
	/// </summary>
	void Update()
	{
		// The score mission passes as soon as the static GameController.SCORE reaches the target
		// during a run, with no need to end the run. Example: target 120, and the frame the score
		// becomes 120 completes it.
		if (isMission1Activate == true && GameController.SCORE >= score)
		{
			isMission1Activate = false;
			PlayerPrefs.SetInt("mission10", 10);
			PlayerPrefs.SetInt("clickBtn10", 10);
		}
		// The length mission counts entries in the body-part list of GameController's SM. Example:
		// target 72 completes on the first frame the list holds 72 or more parts.
		if (isMission3Activate == true && GameController._instance.SM.BodyParts.Count >= snakeLength)
		{
			isMission3Activate = false;
			PlayerPrefs.SetInt("mission3", 3);
			PlayerPrefs.SetInt("clickBtn3", 3);
		}
		// The die-in-window mission is judged only while the game state is GAMEOVER, so a score
		// passing through the window mid-run does not count. Example with window 35 to 60: dying
		// at 48 completes it, but dying at 61 does not, and the flag stays set for the next run.
		if (isMission4Activate == true && GameController.gameState == GameController.GameState.GAMEOVER && GameController.SCORE >= minScore && GameController.SCORE <= maxScore)
		{
			isMission4Activate = false;
			PlayerPrefs.SetInt("mission4", 4);
			PlayerPrefs.SetInt("clickBtn4", 4);
		}
		// The counter completes the mission once it reaches the target. It is reset to 0 on
		// completion so that the next assigned magnet mission starts counting from zero.
		if (isMission5Activate == true && PlayerPrefs.GetInt("Magnetmission", 0) >= noMagnetPower)
		{
			isMission5Activate = false;
			PlayerPrefs.SetInt("mission5", 5);
			PlayerPrefs.SetInt("Magnetmission", 0);
			PlayerPrefs.SetInt("clickBtn5", 5);
		}
		// Same rule and counter reset as the magnet mission, applied to the speed counter.
		if (isMission6Activate == true && PlayerPrefs.GetInt("Speedmission", 0) >= noSpeedPower)
		{
			isMission6Activate = false;
			PlayerPrefs.SetInt("mission6", 6);
			PlayerPrefs.SetInt("Speedmission", 0);
			PlayerPrefs.SetInt("clickBtn6", 6);
		}
		// Same rule and counter reset, applied to the score-power counter.
		if (isMission7Activate == true && PlayerPrefs.GetInt("Scoremission", 0) >= noScorePower)
		{
			isMission7Activate = false;
			PlayerPrefs.SetInt("mission7", 7);
			PlayerPrefs.SetInt("Scoremission", 0);
			PlayerPrefs.SetInt("clickBtn7", 7);
		}
		// Same rule and counter reset, applied to the bomb counter.
		if (isMission8Activate == true && PlayerPrefs.GetInt("Bombmission", 0) >= noBombPower)
		{
			isMission8Activate = false;
			print("Mission Bomb Complete");
			PlayerPrefs.SetInt("mission8", 8);
			PlayerPrefs.SetInt("clickBtn8", 8);
			PlayerPrefs.SetInt("Bombmission", 0);
		}
	}
	/// <summary>
	/// Starts a new mission day when the calendar date has moved forward since the stored PlayDate.
	/// It resets the old keys, draws two missions and stores today's date.
	/// </summary>
	public void dayCheck()
	{
		// No stored date means first launch. Today is stored at once, so the comparison below
		// gives 0 days and this method draws nothing on that launch.
		if (PlayerPrefs.GetString("PlayDate", String.Empty) == String.Empty)

		{
			PlayerPrefs.SetString("PlayDate", DateTime.Now.ToString(worldClockFMT));
		}
		var playDateString = PlayerPrefs.GetString("PlayDate", DateTime.Now.ToString(worldClockFMT));

		// .Date drops the time, so only calendar days count. A last play at 23:50 and a check at
		// 00:10 the next day give 1 day and a reset, while 00:10 and 23:50 on the same day give 0.
		DateTime playDate = DateTime.Parse(playDateString).Date;

		DateTime currentDate = DateTime.Now.Date;

		int daysInBetween = (currentDate.Subtract(playDate).Days);

		// Any forward step of one day or more triggers the reset. A clock set back gives a
		// negative difference and keeps the current missions.
		if (daysInBetween >= 1)
		{

			print("Change Dare..");
			// ResetKey runs before the new draw, so the keys it clears through MySelectmMissionNo
			// are those of the previous day's missions.
			ResetKey();

			// Hands each slot one take-challenge click for the new day. The click handlers consume
			// these tokens.
			PlayerPrefs.SetInt("DayChange", 1);
			PlayerPrefs.SetInt("DayChange1", 1);

			// Both take-challenge buttons are made non-interactable and hidden, and both
			// claimed-reward images are disabled, so the panel starts the day with neither control
			// showing.
			TakeChallengeBtn1.interactable = false;
			TakeChallengeBtn2.interactable = false;
			TakeChallengeBtn1.gameObject.SetActive(false);
			TakeChallengeBtn2.gameObject.SetActive(false);
			ClaimedBonusRewardBtn2.GetComponent<Image>().enabled = false;
			ClaimedBonusRewardBtn1.GetComponent<Image>().enabled = false;
			TakeChallengeBtn1.gameObject.SetActive(false);
			TakeChallengeBtn2.gameObject.SetActive(false);

			// Same pool rule as setFirstTimeMission: 4 by default, widened by each milestone the
			// rank has reached.
			int max = 4 ; 
			if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[0]) {
				max = 5;
			}
			if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[1]) {
				max = 6;
			}
			if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[2]) {
				max = 7;
			}
			if(PlayerPrefs.GetInt("rank",0) >= FM.openPowerAfterMilestone[3]) {
				max = 10;
			}

			// Same draw as setFirstTimeMission. Random.Range(2, max) excludes max, so with max 5
			// it yields 2 to 4.
			int choosenMission1 = UnityEngine.Random.Range(2,max);

			PlayerPrefs.SetInt("ChoosenMission", choosenMission1); //randomly generate Number for choosing daily mission
			generateMission(choosenMission1,1);

			int choosenMission2 = UnityEngine.Random.Range(2,max);

			// Same separation as the first-time draw. If both numbers are 6, the second becomes 7.
			if(choosenMission2 == choosenMission1) {
				if(choosenMission2 == 10) {
					choosenMission2--;
				}
				else choosenMission2++;
			}

			PlayerPrefs.SetInt("ChoosenMission1", choosenMission2);
			generateMission(choosenMission2 , 2);	
			// Stores today's date at midnight, converted with the current culture's default
			// format. DateTime.Parse reads it on the next dayCheck, and only its date part is
			// used.
			string newDate = Convert.ToString(currentDate);
			PlayerPrefs.SetString("PlayDate", newDate);
		}
	}
	/// <summary>
	/// Activates the score mission, number 10. Update then watches GameController.SCORE against
	/// score.
	/// </summary>
	void mission1()
	{
		isMission1Activate = true;
	}
	/// <summary>
	/// mission2 to mission9 each set only the flag of their own number. button1Click and
	/// button2Click choose among them by the saved mission number, and Update does the tracking.
	/// </summary>
	void mission2()
	{
		isMission2Activate = true;
	}
	void mission3()
	{
		isMission3Activate = true;
	}
	void mission4()
	{
		isMission4Activate = true;
	}
	void mission5()
	{
		isMission5Activate = true;
	}
	void mission6()
	{
		isMission6Activate = true;
	}
	void mission7()
	{
		isMission7Activate = true;
	}
	void mission8()
	{
		isMission8Activate = true;
	}
    void mission9()
    {
        isMission9Activate = true;
    }
    /// <summary>
    /// This picks random targets for mission missionNo and saves them to PlayerPrefs. It marks
    /// "mission{missionNo}" = 1 (assigned), then fills slot no (1 or 2) in both this menu and
    /// GameController's in-game panel.
    /// </summary>
    void generateMission(int missionNo , int no) {

		// Slot 1 writes misssion1Intro, filler1_x and MissionInfo1_xText here, and missionIntro1,
		// filler1_x and missionInfo1_xText on GameController._instance. The slot 2 branch below
		// repeats every mission with the 2 fields. A missionNo outside 2 to 10 matches no branch
		// and changes nothing but MySelectmMissionNo.
		if(no == 1) {


			// Recorded so ResetKey can clear this mission's key at the next day change, and so
			// CheckDailyMissionClearNo can test it.
			MySelectmMissionNo[0] = missionNo;

			if (missionNo == 10)
			{ //Gain score x points {{score}}/{{max}}
				// The target tracks the best score once that is high enough. BESTSCORE 200 gives
				// 150, which is above 30, so the target lies between 150 and 250. BESTSCORE 60
				// gives 10, so the fallback draws 30 to 99.
				if(GameController.BESTSCORE-50 > 30) {
					score = (int)UnityEngine.Random.Range(GameController.BESTSCORE - 50, GameController.BESTSCORE + 50);
				}
				else {
					score = UnityEngine.Random.Range(30,100);
				}
				PlayerPrefs.SetInt("MissionScore", score);
				// Marks the score mission assigned under "mission10". Update replaces the 1 with
				// 10 on completion.
				PlayerPrefs.SetInt("mission10", 1);
				misssion1Intro.text = ("Get " + score +  "...").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				// Progress is the live score over the saved target. A score of 45 against 90 fills
				// half the bar, and scores above the target give a ratio over 1, which
				// Image.fillAmount clamps to a full bar.
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				MissionInfo1_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();

				// The in-game panel gets the same text, bar and label, so both menus agree after a
				// draw.
				GameController._instance.missionIntro1.text = ("Get " + score +  "...").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				GameController._instance.missionInfo1_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();
			}
			else if (missionNo == 2)
			{ //Destroy blocks with  life ≥ {{studded}} by hitting with head {{crush}} times. {{toCrushBlock}}/{{crushedBlock}} 
				// The harder range unlocks only when BESTSCORE/5 exceeds 80. Example: BESTSCORE
				// 500 gives 100 - 50 = 50, so blockLife is 15 to 49 and hits are 25 to 39.
				// BESTSCORE 300 gives 10, so blockLife is 15 to 29 and hits are 10 to 19.
				if(GameController.BESTSCORE/5-50 > 30) {
					blockLife = UnityEngine.Random.Range(15, (int)(GameController.BESTSCORE/5)-50);
					noOfHitBlock = UnityEngine.Random.Range(25, 40);
				}
				else {
					blockLife = UnityEngine.Random.Range(15, 30);
					noOfHitBlock = UnityEngine.Random.Range(10, 20);
				}
				PlayerPrefs.SetInt("MissionBlockLife", blockLife);
				PlayerPrefs.SetInt("MissionHit", noOfHitBlock);
				PlayerPrefs.SetInt("mission2", 1);
				misssion1Intro.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				// Progress comes from the "MissionHitBox" counter. This class only reads it and
				// never writes or resets it.
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();

				GameController._instance.missionIntro1.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
			}
			else if (missionNo == 3)
			{ //Get snake length ≥ {{length}} in signle game run. {{currentLength}}/{{length}}
				// Snake length target from 50 to 99 body parts, compared in Update against the
				// live body-part count.
				snakeLength = UnityEngine.Random.Range(50, 100);
				PlayerPrefs.SetInt("missionSnakeLength", snakeLength);
				PlayerPrefs.SetInt("mission3", 1);
				misssion1Intro.text = ("Get Snack Length >= " + snakeLength + "In Single Run").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				MissionInfo1_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();

				GameController._instance.missionIntro1.text = ("Get Snack Length >= " + snakeLength + "In Single Run").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				GameController._instance.missionInfo1_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();
			}
			else if (missionNo == 4)
			{ //Die in score s such that  {{lowerScore}} ≤ s ≤ {{upperScore}}
				// The two bounds use separate ranges, 55 to 69 and 30 to 49, so the window always
				// has minScore below maxScore.
				maxScore = UnityEngine.Random.Range(55, 70);
				minScore = UnityEngine.Random.Range(30, 50);
				PlayerPrefs.SetInt("missionMaxScore", maxScore);
				PlayerPrefs.SetInt("missionMinScore", minScore);
				PlayerPrefs.SetInt("mission4", 1);
				misssion1Intro.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				// This mission has no running count, so the bar is emptied and the progress label
				// blanked in both menus.
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				MissionInfo1_1Text.text = String.Empty;

				GameController._instance.missionIntro1.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				GameController._instance.missionInfo1_1Text.text = String.Empty;
			}
			else if (missionNo == 5)
			{ //Activate x no of magnet powers  {{magnet}}/{{no of magnet}} 
				// Magnet count target from 10 to 29. The "Magnetmission" counter is not cleared
				// here. Update sets it back to 0 only when a magnet mission completes, so a count
				// left from earlier play starts the new bar above zero.
				noMagnetPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionMagnetNo", noMagnetPower);
				PlayerPrefs.SetInt("mission5", 1);
				misssion1Intro.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();
			}
			else if (missionNo == 6)
			{ //Activate x no ofspeed stone powers//{{speedStone}}/{{no of speed stone}} 
				// Speed count target from 10 to 29, tracked against "Speedmission". That counter
				// is likewise cleared only on completion in Update.
				noSpeedPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionSpeedNo", noSpeedPower);
				PlayerPrefs.SetInt("mission6", 1);
				misssion1Intro.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();
			}
			else if (missionNo == 7)
			{ //Activate x no of score stone power {{scoreStone}}/{{noofscorestone}} 
				// Score-power count target from 10 to 29, tracked against "Scoremission". That
				// counter is also cleared only on completion.
				noScorePower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionScoreNo", noScorePower);
				PlayerPrefs.SetInt("mission7", 1);
				misssion1Intro.text = ("collect " + noScorePower + "no of Score Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noScorePower + "no of Score Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();
			}
			else if (missionNo == 8)
			{ //Activate x no of bomb powers {{bomb}}/{{no of bombs}}  
				// Bomb count target from 10 to 29, tracked against "Bombmission". Update clears
				// that counter when the bomb mission completes.
				noBombPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionBombNo", noBombPower);
				PlayerPrefs.SetInt("mission8", 1);
				misssion1Intro.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();
			}
			else if (missionNo == 9)
			{  //Hit boxes with life {{min}} {{minCrush}} times {{toCrushBox}}/{{crushedBox}} and hit boxes with life {{max}} {{maxCrush}} times {{toCrushBox}}/{{crushedBox2}}
				// Two independent hit goals. Each bar divides its own counter, "ChallengeHitBox2"
				// or "ChallengeHitBox3", by its own target, "MissionHit1" or "MissionHit2". This
				// class only reads those counters. Example: 10 of 25 hits fills the first bar to
				// 0.4.
				MinBlockLife = UnityEngine.Random.Range(30, 60);
				MaxBlockLife = UnityEngine.Random.Range(30, 60);
				MinNoOfHitBlock = UnityEngine.Random.Range(20, 40);
				MaxNoOfHitBlock = UnityEngine.Random.Range(20, 40);

				PlayerPrefs.SetInt("MissionBlockLifeMin", MinBlockLife);
				PlayerPrefs.SetInt("MissionBlockLifeMax", MaxBlockLife);
				PlayerPrefs.SetInt("MissionHit1", MinNoOfHitBlock);
				PlayerPrefs.SetInt("MissionHit2", MaxNoOfHitBlock);
				PlayerPrefs.SetInt("mission9", 1);

				misssion1Intro.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				filler1_1.gameObject.SetActive(true);
				// Only mission 9 shows the second bar. Every other branch hides it, so switching
				// away from mission 9 removes it.
				filler1_2.gameObject.SetActive(true);

				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", 0);


				filler1_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				MissionInfo1_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();


				GameController._instance.missionIntro1.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(true);


				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", 0);


				GameController._instance.filler1_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				GameController._instance.missionInfo1_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();
			}
		}
		else if( no == 2) {
			// Slot 2 repeats the slot 1 draws, with the same ranges and PlayerPrefs keys, but
			// writes mission2Intro, filler2_x, MissionInfo2_xText and the GameController fields
			// ending in 2. If both slots held the same number they would share one target key,
			// which the duplicate step in the draw avoids.
			MySelectmMissionNo[1] = missionNo;
			if (missionNo == 10)
			{ //Gain score x points {{score}}/{{max}}
				// Same best-score rule as slot 1. BESTSCORE 200 gives a target between 150 and
				// 250.
				if(GameController.BESTSCORE-50 > 30) {
					score = (int)UnityEngine.Random.Range(GameController.BESTSCORE - 50, GameController.BESTSCORE + 50);
				}
				else {
					score = UnityEngine.Random.Range(30,100);
				}
				PlayerPrefs.SetInt("MissionScore", score);
				PlayerPrefs.SetInt("mission10", 1);
				mission2Intro.text = ("Get " + score +  "...").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);

				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				MissionInfo2_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();

				GameController._instance.missionIntro2.text = ("Get " + score +  "...").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				GameController._instance.missionInfo2_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();
			}
			else if (missionNo == 2)
			{ //Hit boxes with life ≥ {{studded}} by hitting with head {{crush}} times. {{toCrushBlock}}/{{crushedBlock}} 
				// Same thresholds as slot 1. BESTSCORE 500 gives blockLife 15 to 49 and 25 to 39
				// hits.
				if(GameController.BESTSCORE/5-50 > 30) {
					blockLife = UnityEngine.Random.Range(15, (int)(GameController.BESTSCORE/5)-50);
					noOfHitBlock = UnityEngine.Random.Range(25, 40);
				}
				else {
					blockLife = UnityEngine.Random.Range(15, 30);
					noOfHitBlock = UnityEngine.Random.Range(10, 20);
				}
				PlayerPrefs.SetInt("MissionBlockLife", blockLife);
				PlayerPrefs.SetInt("MissionHit", noOfHitBlock);
				PlayerPrefs.SetInt("mission2", 1);
				mission2Intro.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
				GameController._instance.missionIntro2.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
			}
			else if (missionNo == 3)
			{ //Get snake length ≥ {{length}} in signle game run. {{currentLength}}/{{length}}
				snakeLength = UnityEngine.Random.Range(50, 100);
				PlayerPrefs.SetInt("missionSnakeLength", snakeLength);
				PlayerPrefs.SetInt("mission3", 1);
				// The slot 2 description omits the "In Single Run" suffix that slot 1 uses. The
				// target and bar work the same way.
				mission2Intro.text = ("Get Snack Length >= " + snakeLength).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				MissionInfo2_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();

				GameController._instance.missionIntro2.text = ("Get Snack Length >= " + snakeLength).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				GameController._instance.missionInfo2_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();
			}
			else if (missionNo == 4)
			{ //Die in score s such that  {{lowerScore}} ≤ s ≤ {{upperScore}}
				maxScore = UnityEngine.Random.Range(55, 70);
				minScore = UnityEngine.Random.Range(30, 50);
				PlayerPrefs.SetInt("missionMaxScore", maxScore);
				PlayerPrefs.SetInt("missionMinScore", minScore);
				PlayerPrefs.SetInt("mission4", 1);
				// Same window rule as slot 1, with an empty bar and a blank label because this
				// mission has no running count.
				mission2Intro.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				MissionInfo2_1Text.text = String.Empty;

				GameController._instance.missionIntro2.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				GameController._instance.missionInfo2_1Text.text = String.Empty;

			}
			else if (missionNo == 5)
			{ //Activate x no of magnet powers  {{magnet}}/{{no of magnet}} 
				// Same magnet target as slot 1, and the same "Magnetmission" counter feeds the
				// bar.
				noMagnetPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionMagnetNo", noMagnetPower);
				PlayerPrefs.SetInt("mission5", 1);
				mission2Intro.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", 0).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", 0).ToString();
			}
			else if (missionNo == 6)
			{ //Activate x no ofspeed stone powers//{{speedStone}}/{{no of speed stone}} 
				noSpeedPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionSpeedNo", noSpeedPower);
				PlayerPrefs.SetInt("mission6", 1);
				mission2Intro.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();
			}
			else if (missionNo == 7)
			{ //Activate x no of score stone power {{scoreStone}}/{{noofscorestone}} 
				noScorePower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionScoreNo", noScorePower);
				PlayerPrefs.SetInt("mission7", 1);
				mission2Intro.text = ("collect " + noScorePower + "no of Score Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noScorePower + "no of Score Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();
			}
			else if (missionNo == 8)
			{ //Activate x no of bomb powers {{bomb}}/{{no of bombs}}  
				noBombPower = UnityEngine.Random.Range(10, 30);
				PlayerPrefs.SetInt("missionBombNo", noBombPower);
				PlayerPrefs.SetInt("mission8", 1);
				mission2Intro.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();
			}
			else if (missionNo == 9)
			{  //hit boxes with life {{min}} {{minCrush}} times {{toCrushBox}}/{{crushedBox}} and hit boxes with life {{max}} {{maxCrush}} times {{toCrushBox}}/{{crushedBox2}}
				// Same mission 9 draws as slot 1, with both slot 2 bars shown and each fed by its
				// own ChallengeHitBox counter.
				MinBlockLife = UnityEngine.Random.Range(30, 60);
				MaxBlockLife = UnityEngine.Random.Range(30, 60);
				MinNoOfHitBlock = UnityEngine.Random.Range(20, 40);
				MaxNoOfHitBlock = UnityEngine.Random.Range(20, 40);

				PlayerPrefs.SetInt("MissionBlockLifeMin", MinBlockLife);
				PlayerPrefs.SetInt("MissionBlockLifeMax", MaxBlockLife);
				PlayerPrefs.SetInt("MissionHit1", MinNoOfHitBlock);
				PlayerPrefs.SetInt("MissionHit2", MaxNoOfHitBlock);
				PlayerPrefs.SetInt("mission9", 1);

				mission2Intro.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(true);

				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", 0);


				filler2_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				MissionInfo2_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();


				GameController._instance.missionIntro2.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(true);


				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", 0);


				GameController._instance.filler2_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				GameController._instance.missionInfo2_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();
			}
		}
	}

	/// <summary>
	/// Refreshes slot no's texts and bars for mission missionNo from the fields loaded in Start,
	/// without drawing new targets. Both menus are updated.
	/// </summary>
	void infoPrint(int missionNo, int no  ) {

		// The branches mirror generateMission's, but the targets come from the fields Start loaded
		// and no PlayerPrefs key is written, so calling this repeatedly only redraws the UI. A
		// missionNo outside 2 to 10, such as 0 before any draw, matches no branch and leaves both
		// menus untouched.
		if(no == 1) {
			if (missionNo == 10)
			{ //Gain score x points {{score}}/{{max}}
				// Uses the score field loaded from "MissionScore", so the text matches the saved
				// target rather than a new draw.
				misssion1Intro.text = ("Get " + score +  "...").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				MissionInfo1_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();

				GameController._instance.missionIntro1.text = ("Get " + score +  "...").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				GameController._instance.missionInfo1_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();
			}
			else if (missionNo == 2)
			{ //Destroy blocks with  life ≥ {{studded}} by hitting with head {{crush}} times. {{toCrushBlock}}/{{crushedBlock}} 
				// Texts use the noOfHitBlock and blockLife loaded from "MissionHit" and
				// "MissionBlockLife". The bar still reads the live "MissionHitBox" counter.
				misssion1Intro.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);

				MissionInfo1_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();

				GameController._instance.missionIntro1.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
			}
			else if (missionNo == 3)
			{ //Get snake length ≥ {{length}} in signle game run. {{currentLength}}/{{length}}
				// Shows the saved length target. The bar uses the live body-part count, so during
				// a run it grows as the snake does.
				misssion1Intro.text = ("Get Snack Length >= " + snakeLength).ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				MissionInfo1_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();

				GameController._instance.missionIntro1.text = ("Get Snack Length >= " + snakeLength).ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				GameController._instance.missionInfo1_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();
			}
			else if (missionNo == 4)
			{ //Die in score s such that  {{lowerScore}} ≤ s ≤ {{upperScore}}

				// The window comes from the loaded minScore and maxScore. The bar stays empty
				// because completion is judged only at game over.
				misssion1Intro.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);

				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				MissionInfo1_1Text.text = String.Empty;

				GameController._instance.missionIntro1.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				GameController._instance.missionInfo1_1Text.text = String.Empty;
			}
			else if (missionNo == 5)
			{ //Activate x no of magnet powers  {{magnet}}/{{no of magnet}} 
				// The magnet text uses the loaded target, while the bar and label read the
				// "Magnetmission" counter, so they show progress gathered since the last
				// completion.
				misssion1Intro.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();
			}
			else if (missionNo == 6)
			{ //Activate x no ofspeed stone powers//{{speedStone}}/{{no of speed stone}} 
				// Speed mission redraw, fed by "Speedmission" against "missionSpeedNo".
				misssion1Intro.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();
			}
			else if (missionNo == 7)
			{ //Activate x no of score stone power {{scoreStone}}/{{noofscorestone}} 
				// Score-power mission redraw, fed by "Scoremission" against "missionScoreNo".
				misssion1Intro.text = ("collect " + noScorePower + "no of Score Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noScorePower + "no of Score Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();
			}
			else if (missionNo == 8)
			{ //Activate x no of bomb powers {{bomb}}/{{no of bombs}}  
				// Bomb mission redraw, fed by "Bombmission" against "missionBombNo".
				misssion1Intro.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(false);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();

				GameController._instance.missionIntro1.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(false);
				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();
			}
			else if (missionNo == 9)
			{  //Hit boxes with life {{min}} {{minCrush}} times {{toCrushBox}}/{{crushedBox}} and hit boxes with life {{max}} {{maxCrush}} times {{toCrushBox}}/{{crushedBox2}}
				// Both mission 9 bars are shown. Each divides its ChallengeHitBox counter by its
				// saved hit target, using the score field as the PlayerPrefs fallback for the
				// target.
				misssion1Intro.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				filler1_1.gameObject.SetActive(true);
				filler1_2.gameObject.SetActive(true);
				filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", score);


				filler1_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
	fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) /	(float)PlayerPrefs.GetInt("MissionHit2", score);
				MissionInfo1_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				MissionInfo1_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();


				GameController._instance.missionIntro1.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				GameController._instance.filler1_1.gameObject.SetActive(true);
				GameController._instance.filler1_2.gameObject.SetActive(true);


				GameController._instance.filler1_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", score);


				GameController._instance.filler1_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
	fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", score);
				GameController._instance.missionInfo1_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				GameController._instance.missionInfo1_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();
			}

		}
		else if( no == 2) {
			// Slot 2 redraw, the same as the slot 1 branch but writing the slot 2 fields here and
			// on GameController.
			if (missionNo == 10)
			{ //Gain score x points {{score}}/{{max}}
				mission2Intro.text = ("Get " + score +  "...").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);

				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				MissionInfo2_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();

				GameController._instance.missionIntro2.text = ("Get " + score +  "...").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController.SCORE
					/ (float)(PlayerPrefs.GetInt("MissionScore", 0));

				GameController._instance.missionInfo2_1Text.text = GameController.SCORE.ToString() + "/" + PlayerPrefs.GetInt("MissionScore", score).ToString();
			}
			else if (missionNo == 2)
			{ //Destroy blocks with  life ≥ {{studded}} by hitting with head {{crush}} times. {{toCrushBlock}}/{{crushedBlock}} 
				mission2Intro.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
				GameController._instance.missionIntro2.text = ("hit " + noOfHitBlock + " has box life " + blockLife).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("MissionHitBox", 0) / (float)PlayerPrefs.GetInt("MissionHit", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("MissionHitBox", 0).ToString() + "/" + PlayerPrefs.GetInt("MissionHit", score).ToString();
			}
			else if (missionNo == 3)
			{ //Get snake length ≥ {{length}} in signle game run. {{currentLength}}/{{length}}
				// The slot 2 length text omits the "In Single Run" suffix, matching
				// generateMission's slot 2 wording.
				mission2Intro.text = ("Get Snack Length >= " + snakeLength).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				MissionInfo2_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();

				GameController._instance.missionIntro2.text = ("Get Snack Length >= " + snakeLength).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)GameController._instance.SM.BodyParts.Count / (float)PlayerPrefs.GetInt("missionSnakeLength", 0);
				GameController._instance.missionInfo2_1Text.text = GameController._instance.SM.BodyParts.Count.ToString() + "/" + PlayerPrefs.GetInt("missionSnakeLength", score).ToString();

			}
			else if (missionNo == 4)
			{ //Die in score s such that  {{lowerScore}} ≤ s ≤ {{upperScore}}
				mission2Intro.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				MissionInfo2_1Text.text = String.Empty;

				GameController._instance.missionIntro2.text = ("die between " + minScore + " and " + maxScore + " Score").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 0;
				GameController._instance.missionInfo2_1Text.text = String.Empty;
			}
			else if (missionNo == 5)
			{ //Activate x no of magnet powers  {{magnet}}/{{no of magnet}} 
				mission2Intro.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noMagnetPower + "no of Magnet Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Magnetmission", 0) / (float)PlayerPrefs.GetInt("missionMagnetNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Magnetmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionMagnetNo", score).ToString();
			}
			else if (missionNo == 6)
			{ //Activate x no ofspeed stone powers//{{speedStone}}/{{no of speed stone}} 
				mission2Intro.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noSpeedPower + "no of Speed Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Speedmission", 0) / (float)PlayerPrefs.GetInt("missionSpeedNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Speedmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionSpeedNo", score).ToString();
			}
			else if (missionNo == 7)
			{ //Activate x no of score stone power {{scoreStone}}/{{noofscorestone}} 
				mission2Intro.text = ("collect " + noScorePower + "no of Score Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noScorePower + "no of Score Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Scoremission", 0) / (float)PlayerPrefs.GetInt("missionScoreNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Scoremission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionScoreNo", score).ToString();
			}
			else if (missionNo == 8)
			{ //Activate x no of bomb powers {{bomb}}/{{no of bombs}}  
				mission2Intro.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(false);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();

				GameController._instance.missionIntro2.text = ("collect " + noBombPower + "no of Bomb Power").ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(false);
				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = (float)PlayerPrefs.GetInt("Bombmission", 0) / (float)PlayerPrefs.GetInt("missionBombNo", 0);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("Bombmission", 0).ToString() + "/" + PlayerPrefs.GetInt("missionBombNo", score).ToString();
			}
			else if (missionNo == 9)
			{  //hit boxes with life {{min}} {{minCrush}} times {{toCrushBox}}/{{crushedBox}} and hit boxes with life {{max}} {{maxCrush}} times {{toCrushBox}}/{{crushedBox2}}
				// Mission 9 redraw for slot 2, with both slot 2 bars active and each fed by its
				// own counter.
				mission2Intro.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				filler2_1.gameObject.SetActive(true);
				filler2_2.gameObject.SetActive(true);
				filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", score);


				filler2_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", score);		
				
				MissionInfo2_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				MissionInfo2_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();


				GameController._instance.missionIntro2.text = ("hit " + MinNoOfHitBlock + " has box life " + MinBlockLife + " and hit " + MaxNoOfHitBlock + " has box life " + MaxBlockLife).ToString();
				GameController._instance.filler2_1.gameObject.SetActive(true);
				GameController._instance.filler2_2.gameObject.SetActive(true);


				GameController._instance.filler2_1.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
					fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox2", 0) / (float)PlayerPrefs.GetInt("MissionHit1", score);


				GameController._instance.filler2_2.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().
	fillAmount = (float)PlayerPrefs.GetInt("ChallengeHitBox3", 0) / (float)PlayerPrefs.GetInt("MissionHit2", score);
				GameController._instance.missionInfo2_1Text.text = PlayerPrefs.GetInt("ChallengeHitBox2", 0).ToString() + "/" +
					PlayerPrefs.GetInt("MissionHit1", 0).ToString();
				GameController._instance.missionInfo2_2Text.text = PlayerPrefs.GetInt("ChallengeHitBox3", 0).ToString() + "/" +
				PlayerPrefs.GetInt("MissionHit2", 0).ToString();
			}
		}
	}
	/// <summary>
	/// Take-challenge handler for slot 1. DayChange works as a once-per-day token: a draw sets it
	/// to 1 and this handler sets it to 0, so later clicks on the same day do nothing until
	/// dayCheck starts a new day.
	/// </summary>
	public void button1Click()
	{
		if (PlayerPrefs.GetInt("DayChange", 0) == 1)
		{
			// BtnClick1 is set to 1 here and cleared to 0 by ResetKey on the next day change.
			PlayerPrefs.SetInt("BtnClick1", 1);
			TakeChallengeBtn1.interactable = false;
			ClaimedBonusRewardBtn1.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DayChange", 0);
			// Maps slot 1's saved number to its activator. 10 goes to mission1(), 2 to 9 go to the
			// method of the same number, and any other value, such as 0 before any draw, activates
			// nothing while still using up the day's token.
			int mission = PlayerPrefs.GetInt("ChoosenMission", 0);
			if (mission == 10)
			{
				mission1();
			}
			else if (mission == 2)
			{
				mission2();
			}
			else if (mission == 3)
			{
				mission3();
			}
			else if (mission == 4)
			{
				mission4();
			}
			else if (mission == 5)
			{
				mission5();
			}
			else if (mission == 6)
			{
				mission6();
			}
			else if (mission == 7)
			{
				mission7();
			}
			else if (mission == 8)
			{
				mission8();
			}
			else if (mission == 9)
			{
				mission9();
			}

		}
	}
	/// <summary>
	/// Take-challenge handler for slot 2, with the same logic as button1Click but using the
	/// DayChange1 token, the BtnClick2 key and the slot 2 number from "ChoosenMission1".
	/// </summary>
	public void button2Click()
	{
		if (PlayerPrefs.GetInt("DayChange1", 0) == 1)
		{
			PlayerPrefs.SetInt("BtnClick2", 1);
			TakeChallengeBtn2.interactable = false;
			ClaimedBonusRewardBtn2.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DayChange1", 0);
			// The same mapping as slot 1. Because the duplicate step in the draw keeps the two
			// slot numbers different, the two handlers raise different flags.
			int mission = PlayerPrefs.GetInt("ChoosenMission1", 0);
			if (mission == 10)
			{
				mission1();
			}
			else if (mission == 2)
			{
				mission2();
			}
			else if (mission == 3)
			{
				mission3();
			}
			else if (mission == 4)
			{
				mission4();
			}
			else if (mission == 5)
			{
				mission5();
			}
			else if (mission == 6)
			{
				mission6();
			}
			else if (mission == 7)
			{
				mission7();
			}
			else if (mission == 8)
			{
				mission8();
			}
			else if (mission == 9)
			{
				mission9();
			}

		}

	}
	/// <summary>
	/// Sets every mission target, both chosen numbers, each "missionN" key from 2 to 10, and the
	/// per-slot click and reward flags to 0. PlayDate, the DayChange tokens and the progress
	/// counters such as "Magnetmission" or "ChallengeHitBox2" are not touched here. dayCheck sets
	/// the tokens right after this call.
	/// </summary>
	public void ResetKey()
	{

		PlayerPrefs.SetInt("MissionScore", 0);
		PlayerPrefs.SetInt("MissionBlockLife", 0);
		PlayerPrefs.SetInt("MissionHit", 0);
		PlayerPrefs.SetInt("missionSnakeLength", 0);
		PlayerPrefs.SetInt("missionMaxScore", 0);
		PlayerPrefs.SetInt("missionMinScore", 0);
		PlayerPrefs.SetInt("missionMagnetNo", 0);
		PlayerPrefs.SetInt("missionBombNo", 0);
		PlayerPrefs.SetInt("missionScoreNo", 0);
		PlayerPrefs.SetInt("missionSpeedNo", 0);
		PlayerPrefs.SetInt("MissionBlockLifeMin", 0);
		PlayerPrefs.SetInt("MissionBlockLifeMax", 0);
		PlayerPrefs.SetInt("MissionHit1", 0);
		PlayerPrefs.SetInt("MissionHit2", 0);
		PlayerPrefs.SetInt("ChoosenMission", 0);
		PlayerPrefs.SetInt("clickBtn", 0);
		PlayerPrefs.SetInt("ChoosenMission1", 0);
		PlayerPrefs.SetInt("clickBtn1", 0);
		// Zeroing these returns every mission to the reset state, so neither Start nor
		// CheckDailyMissionClearNo treats an old mission as assigned or done.
		PlayerPrefs.SetInt("mission2", 0);
		PlayerPrefs.SetInt("mission3", 0);
		PlayerPrefs.SetInt("mission4", 0);
		PlayerPrefs.SetInt("mission5", 0);
		PlayerPrefs.SetInt("mission6", 0);
		PlayerPrefs.SetInt("mission7", 0);
		PlayerPrefs.SetInt("mission8", 0);
		PlayerPrefs.SetInt("mission9", 0);
		PlayerPrefs.SetInt("mission10", 0);
		PlayerPrefs.GetInt("Reward1",0);
		PlayerPrefs.GetInt("Reward2",0);
		// Also clears the keys built from the slot numbers still in MySelectmMissionNo, which are
		// the previous day's missions when dayCheck calls this.
		PlayerPrefs.SetInt("mission" + MySelectmMissionNo[0].ToString() , 0);
		PlayerPrefs.SetInt("mission" + MySelectmMissionNo[1].ToString() , 0);
		PlayerPrefs.SetInt("BtnClick2" , 0);
		PlayerPrefs.SetInt("BtnClick1" , 0);
		// Clearing the reward flags lets CheckDailyMissionClearNo count both slots again once
		// today's missions finish.
		PlayerPrefs.SetInt("Rewarded1" , 0);
		PlayerPrefs.SetInt("Rewarded2" , 0);
    }

	/// <summary>
	/// Counts slots whose mission is finished but not yet rewarded and shows or hides the badge to
	/// match.
	/// </summary>
	public void CheckDailyMissionClearNo(){
		missionCompleteNo = 0;
		for(int i = 0;i<MySelectmMissionNo.Length;i++){
			// A slot counts when its "missionN" key holds its own number N, the done state Update
			// writes, and its reward flag, matched by position as "Rewarded1" or "Rewarded2", is
			// not 1. Example: slots [5, 3] with "mission5" = 5, "Rewarded1" = 0 and "mission3" = 1
			// give a count of 1.
			if(PlayerPrefs.GetInt("mission"+MySelectmMissionNo[i].ToString(),0) == MySelectmMissionNo[i] && PlayerPrefs.GetInt("Rewarded"+(i+1),0)!=1){
				missionCompleteNo ++;
			}
		}
		// A count of 1 or 2 shows the badge with the number in its first child's Text. A count of
		// 0 hides it.
		if (missionCompleteNo > 0) {
			DailyMissionNotification.SetActive (true);
			DailyMissionNotification.transform.GetChild (0).GetComponent<Text> ().text = missionCompleteNo.ToString ();
		} else {
			DailyMissionNotification.SetActive (false);
		}
	}
}
