/*
 * Restores UI and audio state from PlayerPrefs on Start, then requests two leaderboard scores
 * whose callbacks overwrite the saved best score and rank. A leaderboard rank above the stored one
 * triggers resetData, which clears the progress database and zeroes many counters. Power-up
 * buttons set per-mode PlayerPrefs flags and static bools that other scripts read. Update queues
 * one delayed interstitial per game over, latched by isGameoverAd.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using EasyMobile;

/// <summary>
/// Hub for audio toggles, power-up use, leaderboard sync, ads and store links. _instance is set in
/// Start, so another script's Awake cannot rely on it.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager _instance;
	public GameObject AdObject;

	/// <summary>
	/// This class only sets it to true; while it stays true, Update shows no further interstitial.
	/// </summary>
	public static bool isGameoverAd;

    public AudioSource audSrc,BgAudioSource;
    public  Button MusicBtn,SFXBtn, PauseMusicBtn,PauseSFXBtn, PauseMusicBtn1, PauseSFXBtn1;
	/// <summary>
	/// Static flags other scripts read to tell which power-up is active; the purchase methods here
	/// set them true and never set them false.
	/// </summary>
	public		static	bool	isMpower	,	isDpower	,	isSpower,isScorePower,isSpeedPower;
	
	/// <summary>
	/// Initializing in Awake comes before Start requests leaderboard scores; the IsInitialized
	/// check avoids a second Init when the scene loads again.
	/// </summary>
	void Awake(){
		if (!EasyMobile.GameServiceManager.IsInitialized ()) {
			EasyMobile.GameServiceManager.Init ();
		}
	}


    void Start () {
		_instance = this;
		// adOpenSnake2 sets AdOpen to 1, so from then on AdObject stays hidden; a missing AdObject
		// is skipped in both branches.
		if(PlayerPrefs.GetInt("AdOpen",0) == 1) {
			if (AdObject != null) {
				AdObject.SetActive (false);
			}
		} else {
			if (AdObject != null) {
				AdObject.SetActive(true);
			}
		}

		// Sound and SFX default to 1, so a fresh install starts with both on. Sound drives audSrc
		// and the On/Off sprites, and SFX drives BgAudioSource and the SFXOn/SFXOff sprites, all
		// loaded with Resources.Load.
		if (PlayerPrefs.GetInt("Sound", 1) ==1) {
			audSrc.enabled = true;
			MusicBtn.image.overrideSprite = Resources.Load <Sprite>("On");
			PauseMusicBtn.image.overrideSprite =  Resources.Load <Sprite>("On");
			PauseMusicBtn1.image.overrideSprite =  Resources.Load <Sprite>("On");
		}
		else
		{
			audSrc.enabled = false;
			MusicBtn.image.overrideSprite =  Resources.Load <Sprite>("Off");
			PauseMusicBtn.image.overrideSprite =  Resources.Load <Sprite>("Off");
			PauseMusicBtn1.image.overrideSprite =  Resources.Load <Sprite>("Off");
		}

		if (PlayerPrefs.GetInt("SFX", 1) ==1) {
			BgAudioSource.enabled = true;
			SFXBtn.image.overrideSprite = Resources.Load <Sprite>("SFXOn");
			PauseSFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOn");
			PauseSFXBtn1.image.overrideSprite =  Resources.Load <Sprite>("SFXOn");
		}
		else
		{
			BgAudioSource.enabled = false;
			SFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOff"); 
			PauseSFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOff");
			PauseSFXBtn1.image.overrideSprite =  Resources.Load <Sprite>("SFXOff");
		}

      // Results arrive through the two callbacks below, which write into GameController._instance
      // and MileStone._instance, so those must exist by then.
      EasyMobile.GameServiceManager.LoadLocalUserScore("Sample Leaderboard", OnLocalUserScoreLoaded);
		EasyMobile.GameServiceManager.LoadLocalUserScore("RankingLeaderboard", OnLocalUserScoreLoadedRank);
    }

    void OnLocalUserScoreLoaded(string leaderboardName, IScore score)
    {
        if (score != null)
		{     
			// The leaderboard value replaces the local best even when it is lower; it is stored as
			// a float and read back cast to long.
			PlayerPrefs.SetFloat ("BESTSCORE_NEW", score.value);

			Debug.Log("Your score is: " + score.value);
		    GameController.BESTSCORE = (long)PlayerPrefs.GetFloat ("BESTSCORE_NEW");
		    GameController._instance.BestScoreText.text = GameController.BESTSCORE + string.Empty;
		}
		else
		{
			Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);
		}
    }
	void OnLocalUserScoreLoadedRank(string leaderboardName, IScore score)
    {
        if (score != null)
		{      
			// Example: a stored rank of 2 and a leaderboard rank of 3 resets all progress before 3
			// is saved. An equal or lower leaderboard rank keeps progress but still overwrites the
			// stored rank.
			if (PlayerPrefs.GetInt("rank",0) < score.value) {
				resetData ();
			}
			PlayerPrefs.SetInt ("rank", (int)score.value);
			Debug.Log("Your score is: " + score.value);
		    // rank was just written, so both labels show score.value cast to int.
		    GameController._instance.HomeScreenRatingNo.text = PlayerPrefs.GetInt ("rank", (int)score.value).ToString(); 
		    MileStone._instance.rankText.text = PlayerPrefs.GetInt ("rank", (int)score.value).ToString();
		}
		else
		{
			Debug.Log("You don't have any score reported to leaderboard " + leaderboardName);
		}
    }


	public void resetData(){
		// The database step comes first: the loader screen is shown, completion values are cleared
		// and the data is reread. Then the challenge, score, diamond, playtime and mission
		// counters go to 0, as do the static score and the milestone timer.
		data._databaseInstance.DataLoaderScreen.SetActive (true);
		data._databaseInstance.openDB (); 
		data._databaseInstance.clearAllcheckCompleteValue ();
		data._databaseInstance.dataRead ();
		PlayerPrefs.SetInt ("ChallengeHitBox", 0);
		PlayerPrefs.SetInt("TotalScore",0);
		PlayerPrefs.SetInt ("ChallengeHitBox21", 0);
		PlayerPrefs.SetInt ("ChallengeHitBox31", 0);
		GameController.SCORE = 0;
		PlayerPrefs.SetInt("DestoyBoxNo",0);
		PlayerPrefs.SetInt ("Diamond", 0);
		MileStone._instance.timer = 0;
		PlayerPrefs.SetFloat ("playtime", 0);
		PlayerPrefs.SetInt ("MissionBombPowerNo", 0);
		PlayerPrefs.SetInt ("MissionMagneticPowerNo", 0);
		PlayerPrefs.SetInt ("MissionSpeedPowerNo", 0);
		PlayerPrefs.SetInt ("MissionScorePowerNo", 0); 
		PlayerPrefs.SetInt ("ButtonClaimClick", 0);

	}

	// Update is called once per frame
	void Update () 
	{
		// Polled each frame; isGameoverAd is set in the same frame the coroutine starts, so only
		// one interstitial is queued per game over.
		if(GameController.gameState == GameController.GameState.GAMEOVER && !isGameoverAd)
		{
			StartCoroutine (showfullAd ());
			isGameoverAd = true;
		}
	}
	IEnumerator showfullAd()
    	{
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the ad would wait until
		// time resumes.
		yield return new  WaitForSeconds(0.7f);
		AdManager.ShowInterstitialAd();
   	    }

	public void RateUs()
	{ 
		// Rate is saved at once, and the store page for the running app's identifier opens 0.2 s
		// later.
		PlayerPrefs.SetInt ("Rate", 1);
		StartCoroutine (Rateus ());
	}

	IEnumerator Rateus()
	{ 
		yield return new  WaitForSeconds(0.2f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
	}

	public void adOpenSnake2()
	{
		// Because AdOpen is now 1, Start hides AdObject on every later launch.
		PlayerPrefs.SetInt("AdOpen", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snakeblocks&hl=en");
	}

	public void ShareUs()
	{
		StartCoroutine (Shareus ());
	}

	IEnumerator Shareus()
	{
		yield return new  WaitForSeconds(0.2f);
		ShareIntent.shareApp ();
	}

	public		void	purchaseMagnetPower()
	{
		if(GameController._instance.gameType ==  GameController.GameType.Arcade)
		{
			// Needs a stored use and the power not already active; this method does not lower the
			// count. Arcade uses plain keys, and every other game type uses the _Endless keys.
			if(PlayerPrefs.GetInt("MagnetPowerCount",0)>0 && PlayerPrefs.GetInt("MagnetPower",0)!=1)
			{
				isMpower = true;
				PlayerPrefs.SetInt("MagnetPower",1);
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("MagnetPowerCount_Endless",0)>0 && PlayerPrefs.GetInt("MagnetPower_Endless",0)!=1)
			{
				isMpower = true;
				PlayerPrefs.SetInt("MagnetPower_Endless",1);
		     }
	   }
	}
	
	public		void	purchaseDestroyerPower()
	{
		if(GameController._instance.gameType ==  GameController.GameType.Arcade)
		{
			// Sets isSpower, not isDpower, which belongs to purchaseDPower.
			if(PlayerPrefs.GetInt("DestroyerPowerCount",0)>0 && PlayerPrefs.GetInt("DestroyerPower",0)!=1)
			{
				PlayerPrefs.SetInt("DestroyerPower",1);
				isSpower = true;
			}
	    }
	    else
	    {
			if(PlayerPrefs.GetInt("DestroyerPowerCount_Endless",0)>0  && PlayerPrefs.GetInt("DestroyerPower_Endless",0)!=1)
			{
				PlayerPrefs.SetInt("DestroyerPower_Endless",1);
				isSpower = true;
			}
		}
	}
		public		void	purchase2xScorePower()
	{
		if(GameController._instance.gameType ==  GameController.GameType.Arcade)
		{
			// Needs a stored use and marks the power active. As with the magnet, GameController
			// spends the use when the power ends; for example, 3 uses become 2.
			if(PlayerPrefs.GetInt("2xScorePowerNo",0)>0 && PlayerPrefs.GetInt("2xScorePowerCount",0)!=1)
			{
				PlayerPrefs.SetInt("2xScorePowerCount",1);
				isScorePower = true;
			}
	    }
	    else
	    {
			if(PlayerPrefs.GetInt("2xScorePowerNo_Endless",0)>0 && PlayerPrefs.GetInt("2xScorePowerCount_Endless",0)!=1)
			{
				PlayerPrefs.SetInt("2xScorePowerCount_Endless",1);
				isScorePower = true;
			}
		}
	}
		public		void	purchase2xSpeedPower()
	{
		if(GameController._instance.gameType ==  GameController.GameType.Arcade)
		{
			// Here the "No" key holds the uses and the "Count" key is the active flag, the reverse
			// of the magnet and destroyer key names.
			if(PlayerPrefs.GetInt("2xSpeedPowerNo",0)>0 && PlayerPrefs.GetInt("2xSpeedPowerCount",0)!=1)
			{
				PlayerPrefs.SetInt("2xSpeedPowerCount",1);
				isSpeedPower = true;
			}
	    }
	    else
	    {
			if(PlayerPrefs.GetInt("2xSpeedPowerNo_Endless",0)>0 && PlayerPrefs.GetInt("2xSpeedPowerCount_Endless",0)!=1)
			{
				PlayerPrefs.SetInt("2xSpeedPowerCount_Endless",1);
				isSpeedPower = true;
			}
		}
	}
	
	public		void	purchaseDPower()
	{
		if(GameController._instance.gameType ==  GameController.GameType.Arcade)
		{
			// Unlike the other powers, this one spends a use at once, for example DPowerCount 3
			// becomes 2. There is no already-active check, so each tap with uses left spends one.
			if(PlayerPrefs.GetInt("DPowerCount",0)>0)
			{
				PlayerPrefs.SetInt("DPowerCount",PlayerPrefs.GetInt("DPowerCount",0)-1);
				PlayerPrefs.SetInt("Dpower",1);
				// The power sound plays only while the Sound preference is 1, which is its
				// default.
				if(PlayerPrefs.GetInt("Sound",1)==1)
				{
					powerSoundManager._instance.playSound();
				}
				isDpower = true;
			}
	    }
	    else
	    {
			if(PlayerPrefs.GetInt("DPowerCount_Endless",0)>0)
			{
				PlayerPrefs.SetInt("DPowerCount_Endless",PlayerPrefs.GetInt("DPowerCount_Endless",0)-1);
				PlayerPrefs.SetInt("Dpower_Endless",1);
				if(PlayerPrefs.GetInt("Sound",1)==1)
				{
					powerSoundManager._instance.playSound();
				}
				isDpower = true;
			}
		}
	}

	/// <summary>
	/// Flips "Sound" between 0 and 1 together with audSrc and the three music-button sprites.
	/// </summary>
	public void soundMute()
	{
		// Any nonzero value counts as on, so after the next toggle the stored value is 0 or 1.
		if(PlayerPrefs.GetInt("Sound", 1)!=0)
		{			 
			PlayerPrefs.SetInt("Sound", 0);
			audSrc.enabled = false;
			MusicBtn.image.overrideSprite =  Resources.Load <Sprite>("Off");
			PauseMusicBtn.image.overrideSprite =  Resources.Load <Sprite>("Off");
		    PauseMusicBtn1.image.overrideSprite =  Resources.Load <Sprite>("Off");
		}
		else
		{
			MusicBtn.image.overrideSprite = Resources.Load <Sprite>("On");
			PauseMusicBtn.image.overrideSprite =  Resources.Load <Sprite>("On");
		    PauseMusicBtn1.image.overrideSprite =  Resources.Load <Sprite>("On");
			audSrc.enabled = true;
			PlayerPrefs.SetInt("Sound", 1);
		}
	}

	/// <summary>
	/// Mirrors soundMute for the SFX key, BgAudioSource and the SFXOn/SFXOff sprites.
	/// </summary>
	public void SFXMute()
	{
		if(PlayerPrefs.GetInt("SFX", 1)!=0)
		{
			BgAudioSource.enabled = false;
			SFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOff"); 
			PauseSFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOff");
		    PauseSFXBtn1.image.overrideSprite =  Resources.Load <Sprite>("SFXOff");
			PlayerPrefs.SetInt("SFX", 0);
		}
		else
		{
			SFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOn");
			PauseSFXBtn.image.overrideSprite =  Resources.Load <Sprite>("SFXOn");
		    PauseSFXBtn1.image.overrideSprite =  Resources.Load <Sprite>("SFXOn");
			BgAudioSource.enabled = true;
			PlayerPrefs.SetInt("SFX", 1);
		}
	}

	public void LeaderBoard()
	{ 
		Debug.Log("Leaderboard");
		// When services are not ready, a tap only starts initialization, and a later tap opens the
		// leaderboard UI.
		if (GameServiceManager.IsInitialized ()) {
			GameServiceManager.ShowLeaderboardUI ();
		} else {
			EasyMobile.GameServiceManager.Init();  
		}
	}

	public void ShowAd(){
		print ("Show Add.."+(int)WatchVideo._instance.timeToDisapear);
		// Saves the countdown's remaining time, truncated, as SnakeLength before resetting the
		// button's fill and label; for example, timeToDisapear 8.6 stores 8.
		PlayerPrefs.DeleteKey ("SnakeLength");
		PlayerPrefs.SetInt ("SnakeLength", (int)WatchVideo._instance.timeToDisapear); 
		WatchVideo._instance.watchVideoBtn.GetComponent<Image> ().fillAmount = 1;
		WatchVideo._instance.remainingTime.text = "10";
		// When no rewarded ad is ready, SnakeLength is still saved and the countdown UI still
		// reset, but no ad plays.
		if(AdManager.IsRewardedAdReady()) {
			AdManager.ShowRewardedAd ();
    		}
	}
	public void Achievement()
	{
		// When services are not ready, a tap only starts initialization, as in LeaderBoard.
		if (GameServiceManager.IsInitialized ()) {
			GameServiceManager.ShowAchievementsUI ();
		} else {
			EasyMobile.GameServiceManager.Init();
		}
	}
}
