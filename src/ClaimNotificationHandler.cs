/*
 * Shows badge counts for claimable rewards, but only while the game is paused. Daily mission
 * entries count when their Image alpha is exactly 1, and quest entries count when their Button is
 * interactable. Each positive total is written into the first child Text of its badge, and that
 * badge is switched on. A zero total leaves the badge as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClaimNotificationHandler : MonoBehaviour
{ 
    /// <summary>
    /// Set in Awake, so the instance that woke most recently is the one other scripts reach to
    /// rerun the count.
    /// </summary>
    public static ClaimNotificationHandler _instance;

    public GameObject[] DailyMissionClaim, QuestClaim;
    public GameObject QuestBtnNotification, DailyMissionNotification;

    int countDailyMission, countQuestMission;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        checkClaimClearNo();
    }

    void Update()
    {
        
    }

    public void checkClaimClearNo()
    {
        if (GameController.gameState == GameController.GameState.PAUSE)
        {
            // Recounted from zero on each call.
            countDailyMission = 0;
            countQuestMission = 0;

            for (int i = 0; i < DailyMissionClaim.Length; i++)
            {
                if (DailyMissionClaim[i].gameObject.GetComponent<Image>().color.a == 1)
                {
                    countDailyMission++;
                }
            }

            if(countDailyMission > 0)
            {
                DailyMissionNotification.SetActive(true);
                DailyMissionNotification.transform.GetChild(0).GetComponent<Text>().text = countDailyMission.ToString();
            }


            for (int i = 0; i < QuestClaim.Length; i++)
            {
                if (QuestClaim[i].gameObject.GetComponent<Button>().interactable)
                {
                    countQuestMission++;
                }
            }

            if(countQuestMission > 0)
            {
                QuestBtnNotification.SetActive(true);
                QuestBtnNotification.transform.GetChild(0).GetComponent<Text>().text = countQuestMission.ToString();
            }
        }
    }
}
