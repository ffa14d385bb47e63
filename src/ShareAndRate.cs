/*
 * On Android, opens the system share sheet with a plain-text subject and body; it also opens store
 * pages for review and rating through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShareAndRate : MonoBehaviour
{
    public static string shareURL = "https://play.google.com/store/apps/details?id=com.obdano.mergedblocks";
    public string subject = "Subject text";
    public string body = "Actual text (Link)";
    //// Android
    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }
    IEnumerator ShareAndroidText()
    {
        // Waits for the end of the frame, then builds an ACTION_SEND intent; the Java setters
        // return the Intent itself, hence the AndroidJavaObject return type on each Call.
        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // The chooser is started from the Unity player's current activity, so the user picks the
        // receiving app.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

	//IOS
	public void OniOSTextSharingClick()
	{
	}

    public void OnRevew()
    {
        Application.OpenURL(shareURL);
    }

    /// <summary>
    /// Uses the market URI scheme, which the store app handles, rather than the web link that
    /// OnRevew opens.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("market://details?id=YOUR_ID");
    }
}
