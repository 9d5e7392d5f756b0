/*
 * Shows a random loading hint and, on the first run recorded in PlayerPrefs, an interstitial ad
 * and a six-second wait before hiding the first child and the native banner. Later runs hide them
 * at once. Either way it then starts game services if the device has a connection.
 */
using EasyMobile;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreenLoading : MonoBehaviour
{
    public static SplashScreenLoading _instance;
    public string[] hintString;
    public Text InfoText;


    public void Awake()
    {
        _instance = this;
        // The int overload of Random.Range excludes its upper bound, so any entry can be picked,
        // but hintString needs at least one.
        InfoText.text = hintString[Random.Range (0, hintString.Length)];
    }
    // Start is called before the first frame update
    public IEnumerator Start()
    {
        if (PlayerPrefs.GetInt("isSplash", 0) == 0) {
            // The flag is stored before the ad, so every later run takes the else branch.
            PlayerPrefs.SetInt("isSplash",1);
          

            AdManager.ShowInterstitialAd();
         
            yield return new WaitForSeconds(5);
          
            yield return new WaitForSeconds(1);


            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            admob.Admob.Instance().removeNativeBanner("defaultNativeBanner");
            Debug.Log("Loading complete");
        }
        else {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            admob.Admob.Instance().removeNativeBanner("defaultNativeBanner");
        }
       

        if (Application.internetReachability != NetworkReachability.NotReachable) {
            if (!GameServiceManager.IsInitialized()) GameServiceManager.Init();
        }


    }
}
