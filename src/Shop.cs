using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A shop item: on click it spends gold and/or diamonds and adds one to the power stored under
/// powerName.
/// </summary>
public class Shop : MonoBehaviour , IPointerClickHandler
{
    public int price;
    public int Diamondprice;
    public string powerName;
    public Text noOfPower;
    public GameObject LockImg;
    public int no;

    public GameObject Hand;
    // Start is called before the first frame update
    void Start()
    {
        // The item unlocks once the saved rank reaches no. The lock image is never shown again
        // from here.
        if (PlayerPrefs.GetInt("rank", 0) >= no)
        {
            LockImg.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so the count stays current after purchases or in-game use.
        noOfPower.text = PlayerPrefs.GetInt(powerName, 0).ToString();   
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData data)
    {
        if(Hand!=null)
        {
            // Hides the tutorial hand on the first shop click while tutorial "Tut2" is unfinished.
            if (PlayerPrefs.GetString("Tut2", "0") == "0" && Hand.activeSelf)
            {
                Hand.SetActive(false);
            }
        }
        // Both currencies must cover their prices; a price of 0 in one currency only needs a
        // non-negative balance in it.
        if (PlayerPrefs.GetInt("TotalGold", 0) - price >= 0 && PlayerPrefs.GetInt("TotalDiamond", 0) - Diamondprice >= 0)
        {
            PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold", 0) - price);
            PlayerPrefs.SetInt("TotalDiamond", PlayerPrefs.GetInt("TotalDiamond", 0) - Diamondprice);
            PlayerPrefs.SetInt(powerName, PlayerPrefs.GetInt(powerName, 0) + 1);
        }
        else
        {
            MileStone._instance.InsufficientMoney.SetActive(true);
        }
    }
}
