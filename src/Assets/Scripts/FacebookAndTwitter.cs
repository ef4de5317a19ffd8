/*
 * Opens a social page in its native Android app when that app's package is installed, and
 * otherwise in a web browser. Each public handler first calls checkPackageAppIsPresent, which
 * reads the installed-package list through Unity's Java bridge. It then passes either an
 * app-scheme address or a web address to Application.OpenURL. The bridge calls need an Android
 * player with a current activity.
 */
using UnityEngine;

public class FacebookAndTwitter : MonoBehaviour
{

    public void Twitter()
    {
        // The check runs on every tap, so each call scans the whole installed-package list again.
        if (checkPackageAppIsPresent("com.twitter.android"))
        {
            Application.OpenURL("twitter://user?user_id=YOUR_TWITTER_USER_ID");
        }
        else
        {
            Application.OpenURL("http://www.studio-games.example/go/twitter_games");
        }
    }

    public void FacebookLike()
    {
        if (checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/YOUR_FACEBOOK_PAGE_ID");
        }
        else
        {
            Application.OpenURL("http://www.studio-games.example/go/studiogames");
        }

    }

    private void StartPackage(string package)
    {
        // Android Function Calling From Unity
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = unityActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", package);
        unityActivity.Call("startActivity", intent);
    }

    /// <summary>
    /// Returns true at the first entry whose packageName compares equal to the argument, and false
    /// when the list is empty or holds no match.
    /// </summary>
    private bool checkPackageAppIsPresent(string package)
    {

        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = unityActivity.Call<AndroidJavaObject>("getPackageManager");
        // Flag 0 requests the plain package list with no extra details, which is enough to read
        // packageName.
        AndroidJavaObject list = packageManager.Call<AndroidJavaObject>("getInstalledPackages", new object[] { 0 });
        int count = list.Call<int>("size");
        for (int i = 0; i < count; i++)
        {
            AndroidJavaObject application = list.Call<AndroidJavaObject>("get", i);
            string packageNew = application.Get<string>("packageName");

            if (packageNew.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
}
