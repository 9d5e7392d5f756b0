/*
 * Runs a daily bonus on a 12-hour cycle stored in PlayerPrefs. Start checks a stored flag: at 1 it
 * hands control to the timed-reward components; otherwise it disables them and shows the popup,
 * notification and claim button with the ready texts. btnclick saves the claim time as six
 * separate ints, rebuilds Last from them and clears canReadyReward. TimerUpdate measures the gap
 * from Last to drive the notification and the two time labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonus : MonoBehaviour {

    public GameObject DailyBonusPopUp;
    public Button dailyBonusClaimBtn;
    public GameObject Notification;

    public Text RewardTime;
    public Text RewardTime1;
    TimeSpan TimeDiff;
    DateTime Last;

    bool isClaimed;
    bool isOpenClaim;

    void Start()
    {
        if (PlayerPrefs.GetInt("MyTest", 0) == 1)
        {

            GetComponent<NiobiumStudios.TimedRewards>().enabled = true;
            GetComponent<NiobiumStudios.TimedRewardsInterface>().enabled = true;
        } 
        else
        {
            Notification.SetActive(true);
            DailyBonusPopUp.SetActive(true);
            dailyBonusClaimBtn.gameObject.SetActive(true);
            RewardTime.text = "Claim Reward!";
            RewardTime1.text = "Reward Ready!";
            
            GetComponent<NiobiumStudios.TimedRewards>().enabled = false;
            GetComponent<NiobiumStudios.TimedRewardsInterface>().enabled = false;
        }
    }

    void Update()
    {
        
    }

    void TimerUpdate()
    {
        DateTime curTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

        // Until btnclick sets Last, it holds DateTime's default of year 1, so the gap is far
        // beyond 12 hours.
        TimeDiff = curTime.Subtract(Last);
        // TotalHours counts whole days too, so a gap of one day and two hours reads 26.
        // canReadyReward stops this firing again until btnclick clears it.
        if (TimeDiff.TotalHours >= 12 && PlayerPrefs.GetInt("canReadyReward", 0) == 0)
        {
            isClaimed = true;
            Notification.SetActive(true);
            PlayerPrefs.SetInt("canReadyReward", 1);
        }

        string time = string.Format("{0:D2}:{1:D2}:{2:D2}", Last.Hour, Last.Minute, Last.Second);
        // The countdown shows the time left of the 12 hours until the reward is ready.
        TimeSpan left = TimeSpan.FromHours(12) - TimeDiff;
        // For a gap of 9:30:00, left is 2:30:00 and the label reads 02:30:00; from 12 hours on,
        // left is zero or negative.
        if(left > TimeSpan.Zero)
            RewardTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", left.Hours, left.Minutes, left.Seconds);
        else
            RewardTime.text = "Reward Now!!!";

        // Elapsed time since the last claim, whole days counted in the hours.
        RewardTime1.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)TimeDiff.TotalHours, TimeDiff.Minutes, TimeDiff.Seconds);
    }

    public void getClaimDaily()
    {
        DailyBonusPopUp.SetActive(true);
    }

    public void btnclick()
    {
        // Clearing the flag lets TimerUpdate raise the notification once more after the next 12
        // hours pass.
        PlayerPrefs.SetInt("canReadyReward", 0);
        isClaimed = true;
        Notification.SetActive(false);
        dailyBonusClaimBtn.gameObject.SetActive(false);

        PlayerPrefs.SetInt("LastOpened_Day", DateTime.Now.Day);
        PlayerPrefs.SetInt("LastOpened_Month", DateTime.Now.Month);
        PlayerPrefs.SetInt("LastOpened_Year", DateTime.Now.Year);
        PlayerPrefs.SetInt("LastOpened_Hours", DateTime.Now.Hour);
        PlayerPrefs.SetInt("LastOpened_Minutes", DateTime.Now.Minute);
        PlayerPrefs.SetInt("LastOpened_Seconds", DateTime.Now.Second);

        // Each key was just written, so Last becomes the present local time cut to whole seconds,
        // which matches how TimerUpdate builds its current time.
        Last = new DateTime(PlayerPrefs.GetInt("LastOpened_Year", PlayerPrefs.GetInt("LastOpened_Year")), PlayerPrefs.GetInt("LastOpened_Month", PlayerPrefs.GetInt("LastOpened_Month")),
                                PlayerPrefs.GetInt("LastOpened_Day", PlayerPrefs.GetInt("LastOpened_Day")), PlayerPrefs.GetInt("LastOpened_Hours", PlayerPrefs.GetInt("LastOpened_Hours")),
                                PlayerPrefs.GetInt("LastOpened_Minutes", PlayerPrefs.GetInt("LastOpened_Minutes")), PlayerPrefs.GetInt("LastOpened_Seconds", PlayerPrefs.GetInt("LastOpened_Seconds")));

       
    }
}
