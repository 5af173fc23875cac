/*
 * Opens the Android share sheet with a plain-text intent built through JNI calls. The subject,
 * title and text extras come from the Android arguments, and the text ends with gurl plus the
 * app's Application.identifier.
 */
using UnityEngine;
 
public class ShareScript : MonoBehaviour {
 
	//Share
    public static void Share(string androidSubject, string androidTitle,string androidContent,string iosSubject,string iosContent)
    {
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), androidSubject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), androidTitle);
		// Example: content "Try this" gives "Try this : " followed by gurl and the package
		// identifier.
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), androidContent + " : " + gurl + Application.identifier);
		 
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		// Wrapping the intent in a chooser titled "Share Via" makes Android list every app that
		// accepts a plain-text send.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);
    }
     
	public static string gurl = "https://play.google.com/store/apps/details?id=";
	public static string iosurl = CommonPluginConfig.iosUrl;
}
