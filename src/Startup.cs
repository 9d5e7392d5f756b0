/*
 * Resets the isSplash preference to 0 each time the game launches.
 */
using UnityEngine;

public class Startup {

    [RuntimeInitializeOnLoadMethod]
    static void OnRuntimeMethodLoad()
    { 
      Debug.Log ("Startong///");
      PlayerPrefs.SetInt ("isSplash", 0);
 	 }


    

}
