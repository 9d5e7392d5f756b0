/*
 * Drives one daily-challenge reward slot whose own Image acts as the claim button, with its state
 * kept in PlayerPrefs keys that end in the slot number. Start reads those keys once and picks a
 * look: dimmed after a claim, or bright and clickable when the selected mission is complete but
 * unpaid. In both completed cases it also forces that slot's two progress bars to full. A click on
 * a bright, enabled slot pays 50 gold and records the claim so later Starts show it as claimed. It
 * then starts a coroutine that hides the earnings popup after the milestone clip's length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DailyChallengeClaim : MonoBehaviour, IPointerClickHandler
{
    public Button TakeChallengeBtn1;
    public GameObject ClaimedRewardImg;
    /// <summary>
    /// One-based slot index: it suffixes every PlayerPrefs key and picks MySelectmMissionNo[no -
    /// 1], so 0 would index out of range; only 1 and 2 get their progress bars updated.
    /// </summary>
    public int no;


   void Start()
    {
        // Reward is set when the slot is claimed, so a paid slot starts dimmed; the branches below
        // may still overwrite the alpha.
        if(PlayerPrefs.GetInt("Reward" + no,0)==1)
        {
            Color color = gameObject.GetComponent<Image>().color;
            color.a = 0.6f;
            gameObject.GetComponent<Image>().color = color;
        }
        // BtnClick is only read here; when it is 1, the take-challenge button and claimed marker
        // are hidden and the slot Image is shown.
        if(PlayerPrefs.GetInt("BtnClick"+no,0)==1)
        {
            ClaimedRewardImg.SetActive(false);
            TakeChallengeBtn1.gameObject.SetActive(false);
            gameObject.GetComponent<Image>().enabled = true;
        }

        // A mission counts as complete when its stored value equals its own number, e.g. key
        // "mission7" holding 7. Here it is complete but Rewarded is not 1, so the slot turns
        // bright (alpha 1), the only state OnPointerClick accepts. DailyMission._instance must
        // already be set when Start runs.
        if (PlayerPrefs.GetInt("mission"+DailyMission._instance.MySelectmMissionNo[no-1].ToString(), 0) == DailyMission._instance.MySelectmMissionNo[no-1] && PlayerPrefs.GetInt("Rewarded" + no) != 1)
        {
            ClaimedRewardImg.SetActive(false);
            TakeChallengeBtn1.gameObject.SetActive(false);
            gameObject.GetComponent<Image>().enabled = true;

            Color color = gameObject.GetComponent<Image>().color;
            color.a =1f;
            gameObject.GetComponent<Image>().color = color;

            // Slots 1 and 2 each own a pair of progress fillers on DailyMission; any other slot
            // number skips the bar update.
            if (no==1)
            {
                string value = DailyMission._instance.filler1_1.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                string[] output = value.Split('/');
                
                // Only a numerator of exactly "0" is rewritten to the denominator, so "0/5"
                // becomes "5/5" while "3/5" is left as is; the label must contain a '/' for
                // output[1] to exist.
                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler1_1.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                value = DailyMission._instance.filler1_2.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                output = value.Split('/');
                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler1_2.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                // Child 0 of each filler is the bar Image and child 1 its label; fillAmount 1
                // shows the bar full whatever the label said.
                DailyMission._instance.filler1_1.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                DailyMission._instance.filler1_2.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
             }
            else if (no == 2)
            {
                string value = DailyMission._instance.filler2_1.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                string[] output = value.Split('/');

                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler2_1.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                value = DailyMission._instance.filler2_2.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                output = value.Split('/');
                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler2_2.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                DailyMission._instance.filler2_1.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                DailyMission._instance.filler2_2.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
        }
        // Completed and already paid: the button is hidden and the claimed marker shown, with the
        // same bar fill as above so progress still reads as full.
        if (PlayerPrefs.GetInt("mission" + DailyMission._instance.MySelectmMissionNo[no-1].ToString(), 0) == DailyMission._instance.MySelectmMissionNo[no - 1] && PlayerPrefs.GetInt("Rewarded" + no) == 1)
        {
            TakeChallengeBtn1.gameObject.SetActive(false);
            gameObject.GetComponent<Image>().enabled = true;

            // Dimmed like a claimed slot, so a tap can't claim it again.
            Color color = gameObject.GetComponent<Image>().color;
            color.a = 0.6f;
            gameObject.GetComponent<Image>().color = color;
            
            ClaimedRewardImg.SetActive(true);

            if (no == 1)
            {
                string value = DailyMission._instance.filler1_1.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                string[] output = value.Split('/');

                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler1_1.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                value = DailyMission._instance.filler1_2.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                output = value.Split('/');
                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler1_2.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                DailyMission._instance.filler1_1.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                DailyMission._instance.filler1_2.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
            else if (no == 2)
            {
                string value = DailyMission._instance.filler2_1.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                string[] output = value.Split('/');

                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler2_1.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                value = DailyMission._instance.filler2_2.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                output = value.Split('/');
                if (output[0].Trim() == "0")
                {
                    DailyMission._instance.filler2_2.transform.GetChild(1).gameObject.GetComponent<Text>().text = output[1] + "/" + output[1];
                }

                DailyMission._instance.filler2_1.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
                DailyMission._instance.filler2_2.transform.GetChild(0).gameObject.GetComponent<Image>().fillAmount = 1f;
            }
        }

   }

    public void OnPointerClick(PointerEventData data)
    {
        Color color = gameObject.GetComponent<Image>().color;
        print("........" + color.a);
        // The exact alpha check guards the claim: Start sets 1 only for a completed, unpaid slot,
        // and this branch drops it to 0.6 at once, so a second tap does nothing.
        if (color.a==1f && gameObject.GetComponent<Image>().isActiveAndEnabled)
        {
           color.a = 0.6f;
           gameObject.GetComponent<Image>().color = color;
           ClaimedRewardImg.SetActive(true);
           DailyMission._instance.EarningMoneyTextObject.SetActive(true);
           DailyMission._instance.EarningMoneyTextObject.GetComponent<Animator>().enabled = true;
           // Reads the current gold with a default of 0 and adds 50, e.g. 120 becomes 170; the
           // popup label below shows the same amount.
           PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold", 0) + 50);
            DailyMission._instance.EarningMoneyTextObject.transform.GetChild(1).GetComponent<Text>().text = "+" + 50 + " ";
            // Both flags are written: Reward dims the slot on the next Start, and Rewarded sends
            // it to the already-paid branch instead of the claimable one.
            PlayerPrefs.SetInt("Reward" + no, 1);
            PlayerPrefs.SetInt("Rewarded" + no, 1);
            StartCoroutine(stopAnim());
            
        }

    }
    public IEnumerator stopAnim()
    {
        // Waits one length of the milestone clip in scaled seconds, then hides the popup and turns
        // off its Animator, which the next claim enables again.
        yield return new WaitForSeconds(MileStone._instance.milestoneAnimClip.length);
        DailyMission._instance.EarningMoneyTextObject.SetActive(false);
        DailyMission._instance.EarningMoneyTextObject.GetComponent<Animator>().enabled = false;
    }
}
