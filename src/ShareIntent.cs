using UnityEngine;

/// <summary>
/// Opens Android's share sheet with a plain-text message. This works only on Android, since it
/// calls the Java Intent API through JNI.
/// </summary>
public class ShareIntent
{
    public ShareIntent() { }
    /// <summary>
    /// The score is inserted as given, next to a Play Store link built from the app identifier.
    /// </summary>
    public static void ShareScore(string score)
    {
        // ACTION_SEND intent to open share panel
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "I got score "+ score +". Beat me at https://play.google.com/store/apps/details?id=" + Application.identifier+ "&hl=en");
 
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
 
        // The intent is started from Unity's current activity, because the share sheet needs a
        // running Activity to launch from.
        currentActivity.Call("startActivity", intentObject);
    }
    /// <summary>
    /// Same as ShareScore, but shares a download message that uses the product name.
    /// </summary>
    public static void shareApp()
    {
        // ACTION_SEND intent to open share panel
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Download " + Application.productName + " from https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
 
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
 
        currentActivity.Call("startActivity", intentObject);
    }
    
}
