/*
 * Saves the MyImage texture as a PNG in the app's persistent data folder, then opens the Android
 * share chooser with that image and text built from the public string fields. OnShareTextWithImage
 * starts the SaveAndShare coroutine. That coroutine waits for the frame to end, writes the file,
 * and builds an ACTION_SEND intent through Unity's Java bridge. It then turns the file into a
 * content URI via FileProvider and launches the chooser from Unity's current activity.
 */
using System.IO;
using System.Collections;
using UnityEngine;

public class GeneralSharing : MonoBehaviour
{
    //Files texture2d using for share with other apps in UnityEngine
    public Texture2D MyImage;

    //Text Description sharing with other apps
    public string shareText = "Have you ever dreamt of becoming a chef?\n";
	public string gameLink ="Download the game on play store at \nhttps://play.google.com/store/apps/details?id=com.jaltedex.cookinggame&hl=en";

	public string subject = "Cooking fest is an addictive, time management game";
	public string title = "Cooking Fest";
    private void ScreenshotSaved()
    {
    }

    IEnumerator SaveAndShare()
    {

        // Encoding runs only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();

        byte[] bytes = MyImage.EncodeToPNG();

        // The file name is fixed, so each share overwrites the previous image.
        string path = Application.persistentDataPath + "/MyImage.png";
        File.WriteAllBytes(path, bytes);

		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "image/*");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		// The title extra is the title immediately followed by the subject, with no separator.
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), title + subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), shareText + gameLink);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        string authority = "com.jaltedex.cookinggame.fileprovider";
        AndroidJavaObject fileObj = new AndroidJavaObject("java.io.File", path);

        AndroidJavaClass fileObject = new AndroidJavaClass("android.support.v4.content.FileProvider");
        // getUriForFile turns the file into a content URI under the given authority, which must
        // match a provider declared for the app so other apps can read the file.
        AndroidJavaObject uriObject = fileObject.CallStatic<AndroidJavaObject>("getUriForFile", currentActivity, authority, fileObj);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);

    }

    public void OnShareTextWithImage()
    {
        Debug.Log("Media Share");
        StartCoroutine(SaveAndShare());
    }
}
