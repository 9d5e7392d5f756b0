/*
 * While the game state is GAME, counts timer down and tints the camera background according to
 * which 15-second band the timer is in, ping-ponging between two colours over duration seconds.
 * Below zero the timer restarts from its starting value; at 60 or above no band matches and the
 * colour is left alone.
 */
using UnityEngine;

public class bgColorGradient : MonoBehaviour
{

    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;
    public float duration;
    public float timer;
    private float originalTime;
    // Use this for initialization
    void Start()
    {
        // Keeps the inspector start value for the reset below zero.
        originalTime = timer;

    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.gameState == GameController.GameState.GAME)
        {
            // Subtracts the frame time, so the timer falls 1 per second at any frame rate.
            timer -= Time.deltaTime;
            if (timer < 15)
            {
                // With duration 2 and Time.time 3, PingPong gives 1, so t is 0.5 and the colour
                // sits halfway between the pair.
                float t = Mathf.PingPong(Time.time, duration) / duration;
                GetComponent<Camera>().backgroundColor = Color.Lerp(color1, color2, t);

            }
            else if (timer < 30)
            {
                float t = Mathf.PingPong(Time.time, duration) / duration;
                GetComponent<Camera>().backgroundColor = Color.Lerp(color2, color3, t);
            }
            else if (timer < 45)
            {
                float t = Mathf.PingPong(Time.time, duration) / duration;
                GetComponent<Camera>().backgroundColor = Color.Lerp(color3, color4, t);
            }
            else if (timer < 60)
            {
                float t = Mathf.PingPong(Time.time, duration) / duration;
                GetComponent<Camera>().backgroundColor = Color.Lerp(color4, color1, t);
            }
            if (timer < 0)
            {
                timer = originalTime;
            }
        }
    }
}
