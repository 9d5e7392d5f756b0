/*
 * Drives two first-run tutorials gated by PlayerPrefs strings. "Tut1" covers the home and
 * milestone screens, and "Tut2" covers the shop. Start disables buttons and shows hint objects for
 * each tutorial still at "0". Update then watches for the player's action and unlocks the next
 * step. The fields count, shopActiveCount and shopCount act as one-shot latches, so each unlock
 * runs once per scene load.
 */
using UnityEngine;
using UnityEngine.UI;


public class Tutorial : MonoBehaviour
{
	[Header("For HomeScreen Tutorial")]
	public GameObject HeaderHiderObject;
	public Button[]MilestoneScreenDisableBtn;
	public GameObject HomeScreenHand;

	[Header("For Milestone Tutorial")]
	public GameObject MilestoneScreenListMove;
	public GameObject MilestonePopUp;
	public Button MilestoneScreenStartBtn; 
	public GameObject MilestoneScreenContent,MilestoneScreenHeader;
	int count;

	[Header("For Shop Tutorial")]
	public GameObject ShopPopUp;
	public GameObject shopPopupStartBtn;
	public GameObject shopScreenTitle, shopScreenContent,shopScreenLockOpenHand;
	public Button[]ShopScreenDisableBtn;
	public GameObject[] ShopScreenLockPower;
	int shopCount;
	int shopActiveCount;

	[Header("For Gameplay Power Tutorial")]
	public GameObject GamePlayScreenTut;

	// Use this for initialization
	void Start () 
	{ 
		if (PlayerPrefs.GetString ("Tut1", "0") == "0") 
		{
			HeaderHiderObject.SetActive (true);
			HomeScreenHand.SetActive (true);
			MilestoneScreenListMove.SetActive (true);
			MilestoneScreenStartBtn.interactable = false;
			MilestoneScreenContent.SetActive (false);
			MilestoneScreenHeader.SetActive(true);
			for (int i = 0; i < MilestoneScreenDisableBtn.Length; i++) {
				MilestoneScreenDisableBtn [i].interactable = false;
			}
		} 


		// "rank" defaults to 0, so a fresh install skips the shop tutorial until the saved rank is
		// exactly 1.
		if (PlayerPrefs.GetString("Tut2","0") == "0" && PlayerPrefs.GetInt("rank",0) == 1) 
		{
			shopScreenTitle.SetActive (true);
			shopScreenContent.SetActive (true);
			shopScreenLockOpenHand.SetActive (false);
			shopPopupStartBtn.GetComponent<Button> ().interactable = false;
			for (int i = 0; i < ShopScreenDisableBtn.Length; i++) {
				ShopScreenDisableBtn [i].interactable = false;
			}
		}
	}

  
	
	// Update is called once per frame
	void Update () 
	{

		if ( PlayerPrefs.GetString ("Tut1", "0") == "0" && MilestonePopUp.activeSelf && Input.touchCount > 0) 
		{ 
			// Only the first finger's drag counts; once it moves, the milestone list hint is
			// hidden and the start button and content are unlocked.
			if (Input.GetTouch (0).phase == TouchPhase.Moved && count == 0) 
			{
				count = 1;
				MilestoneScreenListMove.SetActive (false);
				MilestoneScreenStartBtn.interactable = true;
				MilestoneScreenStartBtn.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			    MilestoneScreenContent.SetActive (true);
		    }
		}


		if (PlayerPrefs.GetString ("Tut2", "0") == "0" && PlayerPrefs.GetInt ("rank", 0) == 1) 
		{
			// The first frame the shop popup is open, the lock-open hand is shown and the start
			// button is kept non-interactable.
			if (ShopPopUp.activeSelf && shopActiveCount == 0) 
			{
				shopScreenLockOpenHand.SetActive (true);
				shopPopupStartBtn.GetComponent<Button> ().interactable = false;
				shopPopupStartBtn.SetActive (true);
				shopActiveCount++;
			}
			// Fires once the lock-open hand has been hidden while the popup is still open,
			// enabling the start button and showing the gameplay power tutorial.
			if (ShopPopUp.activeSelf && !shopScreenLockOpenHand.activeSelf && shopCount == 0) 
			{
				shopCount = 1; 
				shopPopupStartBtn.SetActive (true);
				shopPopupStartBtn.GetComponent<Button> ().interactable = true;
				shopPopupStartBtn.transform.GetChild (0).gameObject.SetActive (true);
				GamePlayScreenTut.SetActive (true);
			} 
		}
	}

	public void ClickTut(string no)
	{ 
		// For example, ClickTut("2") stores "2" under "Tut2"; any value other than "0" ends that
		// tutorial on the next Start and Update.
		PlayerPrefs.SetString ("Tut" + no, no);
	}
}
