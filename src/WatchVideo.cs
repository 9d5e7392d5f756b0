/*
 * Runs a countdown on a watch-video button. 0.8 s after the button becomes active, timeToDisapear
 * starts falling and the button's fill and label follow it. Once the time drops below 5, the
 * button hides and the timer resets to baseValue. UIManager.ShowAd reads the remaining time
 * through _instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EasyMobile;

public class WatchVideo : MonoBehaviour {
	public GameObject watchVideoBtn;
	public float timeToDisapear;
	public float baseValue;
	public Text  remainingTime; 
    public static WatchVideo _instance;
    bool isRenew;
    int count;
    void Start () {
      _instance = this;
      baseValue =  timeToDisapear;
	}

	void Update () 
	{
		if(watchVideoBtn.activeSelf && count == 0 )
		{
			StartCoroutine (videoAdBtn ());
			count++;
		}
		if (isRenew) 
		{
			// Half of Time.deltaTime, so each displayed unit lasts two seconds.
			timeToDisapear -= Time.deltaTime / 2;
			// Maps the top half of the range onto fill 1 to 0: with baseValue 10, a time of 10
			// gives 1, 7.5 gives 0.5 and 5 gives 0, where the countdown stops.
			watchVideoBtn.GetComponent<Image> ().fillAmount = ( timeToDisapear - baseValue / 2)/(baseValue /2);
			remainingTime.text = ((int)timeToDisapear).ToString();
			if(timeToDisapear <5)
			{
				isRenew = false;
				watchVideoBtn.SetActive (false);
				// Clearing count lets Update start a new countdown the next time the button is
				// active.
				count = 0;
				timeToDisapear = baseValue;
			}
		}
	}

	void OnEnable(){ 
		watchVideoBtn.GetComponent<Image> ().fillAmount = 1;
		remainingTime.text = "10";
		// OnEnable runs before Start, so the first enable keeps the configured time as the base.
		if (baseValue == 0) baseValue = timeToDisapear;
		timeToDisapear = baseValue;
	}
 
 	IEnumerator videoAdBtn()
    	{
		yield return new  WaitForSeconds(0.8f);
		print("Start");
		isRenew = true;
   	}


	} 
