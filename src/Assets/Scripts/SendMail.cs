/*
 * Opens feedback and rating links. EmailUs builds a mailto address with an escaped subject and a
 * body that carries device and game version details. GiveStar opens the store page, and both
 * methods set CFRateUs to 1.
 */
using UnityEngine;

public class SendMail : MonoBehaviour
{
    private string PackageName = "com.jaltedex.cookinggame";
    private string email = "feedback@cookinggame.example";

    public void EmailUs()
    {
        PlayerPrefs.SetInt("CFRateUs", 1);

        string OSVersion = SystemInfo.operatingSystem;
        string[] SplitOS = OSVersion.Split('/');

        string deviceModel = SystemInfo.deviceModel;
        // Brand and model are the first two space-separated words of the device model; a model
        // with no space makes index 1 throw.
        string[] SplitDeviceModel = deviceModel.Split(' ');

        string subject = MyEscapeURL(Application.productName);
        string body = MyEscapeURL("Please Enter your message here" + "\n\n\n\n" +
                                    "________________________________\n\n" +
                                    "Game Name: " + Application.productName + "\n" +
                                    "________________________________\n\n" +
                                    "Device details:" + "\n\n" +
                                    "Brand: " + SplitDeviceModel[0] + "\n\n" +
                                    "Model: " + SplitDeviceModel[1] + "\n\n" +
                                    "Android Version: " + SplitOS[0] + "\n\n" +
                                    "Game Version: " + Application.version + "\n\n" +
                                    "________________________________\n\n");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    private string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into '+', which mail apps show literally, so they become %20;
        // literal plus signs are already %2B and stay as they are.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void GiveStar()
    {
        PlayerPrefs.SetInt("CFRateUs", 1);
        Application.OpenURL("market://details?id=" + PackageName);
    }

    public void HidePanel()
    {
        gameObject.SetActive(false);
    }
}
