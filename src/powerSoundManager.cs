using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a looping sound while the 2x speed power is active, and one-shot bomb sounds through the
/// same AudioSource.
/// </summary>
public class powerSoundManager : MonoBehaviour
{
    public AudioClip bombSound;
    public AudioClip speedPowerSound;

    public static powerSoundManager _instance;
    bool isPlay;

    // Start is called before the first frame update
    void Start()
    {
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.gameState == GameController.GameState.GAME && PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            // isPlay keeps the speed loop from restarting every frame while the power stays
            // active.
            if(PlayerPrefs.GetInt("2xSpeedPowerCount", 0) == 1 && !isPlay)
            {
                GetComponent<AudioSource>().Stop();   //play speed sound
                GetComponent<AudioSource>().loop = false;
                GetComponent<AudioSource>().clip = speedPowerSound;
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
                isPlay = true;
            }
            else if (PlayerPrefs.GetInt("2xSpeedPowerCount", 0) == 0 && PlayerPrefs.GetInt("DPowerCount", 0)==0 && isPlay)
            {
                StartCoroutine(stopAudio1(0.01f));
            }
        }
        if(GameController.gameState == GameController.GameState.GAMEOVER)
        {
            // Starts a new stop coroutine on every frame of GAMEOVER. Each one just stops the
            // source again.
            StartCoroutine(stopAudio1(0.01f));
        }
    }
    /// <summary>
    /// Interrupts any speed loop. isPlay is left unchanged, so the loop won't restart on its own
    /// until it is cleared.
    /// </summary>
    public void playSound()
    {
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().clip = bombSound;
            GetComponent<AudioSource>().Play();
    }
    IEnumerator stopAudio1(float t)
    {
        yield return new WaitForSeconds(t);

        isPlay = false;

        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Stop();
    }
}
