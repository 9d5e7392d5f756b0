/*
 * Runs a horizontal picker of seven items, indices 0 to 6, by sliding a panel one imgSetSize step
 * per index and saving the chosen index under "ColorCount" in PlayerPrefs. Start restores the
 * saved index by placing the panel at once. Next and Back change count, save it and raise a
 * direction flag. Update then animates the panel toward x = -count * imgSetSize and enables or
 * disables the buttons. The three share count and the two flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnackSelection : MonoBehaviour
{
    /// <summary>
    /// These flags are set by Next or Back, and Update clears each one when the panel settles on
    /// the target for count.
    /// </summary>
    private bool isMoving;
    private bool isMovingBack;
    public Transform countyFlagPanel;

    public Button NextBtn;
    public Button BackBtn;
    /// <summary>
    /// This is the selected index, from 0 to 6, and the number of steps in the panel target x =
    /// -count * imgSetSize.
    /// </summary>
    private int count;
    /// <summary>
    /// This is the width of one step, in the panel's local units.
    /// </summary>
    public float imgSetSize;
    private int value;
    // Start is called before the first frame update
    void Start()
    {
        NextBtn.interactable = true;
        BackBtn.interactable = true;

        // Restores the saved index by jumping straight to its position, with no slide; with
        // imgSetSize 200 and a saved 3 the panel starts at x = -600. Start casts imgSetSize to
        // int, while Update uses the float value. Any saved value outside 1 to 6 falls back to
        // index 0.
        if (PlayerPrefs.GetInt("ColorCount", 0) == 1) {
            count = 1;
            value = -(int)imgSetSize;
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value , 0);
        }
        else if (PlayerPrefs.GetInt("ColorCount", 0) == 2) {
            count = 2;
            value = -((int)imgSetSize * 2);
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);
        }
        else if (PlayerPrefs.GetInt("ColorCount", 0) == 3) {
            count = 3;
            value = -((int)imgSetSize * 3);
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);

        }
        else if (PlayerPrefs.GetInt("ColorCount", 0) == 4) {
            count = 4;
            value = -((int)imgSetSize * 4);
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);
        }
        else if (PlayerPrefs.GetInt("ColorCount", 0) == 5) {
            count = 5;
            value = -((int)imgSetSize * 5);
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);
        }
        else if (PlayerPrefs.GetInt("ColorCount", 0) == 6) {
            count = 6;
            value = -((int)imgSetSize * 6);
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);
        }
        else {
            count = 0;
            value = 0;
            countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(value, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the buttons in step with the ends of the range: index 0 disables Back and index 6
        // disables Next.
        if (count == 0) {
            BackBtn.interactable = false;
            NextBtn.interactable = true;
        }
        else if (count == 6) {
            BackBtn.interactable = true;
            NextBtn.interactable = false;
        }
        else {
            BackBtn.interactable = true;
            NextBtn.interactable = true;
        }



        // Slides left 500 units a second until the panel reaches or passes the target for the new
        // count, then rests on the target.
        if (isMoving) {
            if (countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition.x > -(count * imgSetSize)) {
                Vector3 CurrentPOS = countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition;
                CurrentPOS.x = CurrentPOS.x - 500 * Time.deltaTime;
                countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(CurrentPOS.x, 0, 0);
            }
            else if (countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition.x <= -(count * imgSetSize)) {
                countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(-(count * imgSetSize), 0, 0);
                isMoving = false;
            }
        }

        // Mirrors the forward slide: it moves right 500 units a second and snaps onto the target
        // on the first frame that reaches or passes it.
        if (isMovingBack) {
            if (countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition.x < -(count * imgSetSize)) {
                Vector3 CurrentPOS = countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition;
                CurrentPOS.x = CurrentPOS.x + 500 * Time.deltaTime;
                countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(CurrentPOS.x, 0);
            }
            else if (countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition.x >= -(count * imgSetSize)) {
                countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(-(count * imgSetSize), 0);
                isMovingBack = false;
            }
        }
    }
    public void Next() {
        // Count changes and is saved at once, so Update's target moves before the slide starts,
        // and a restart shows the new item even if the slide never finished.
        if (count < 6) {
            count += 1;
            isMoving = true;
            PlayerPrefs.SetInt("ColorCount", count);
        }
    }

    public void Back() {
        // This check is on the panel lying left of zero, not on count; at index 0, Update
        // disabling Back is what stops presses.
        if (countyFlagPanel.gameObject.GetComponent<RectTransform>().transform.localPosition.x < 0) {
            count -= 1;
            isMovingBack = true;
            PlayerPrefs.SetInt("ColorCount", count);
        }
    }
}
