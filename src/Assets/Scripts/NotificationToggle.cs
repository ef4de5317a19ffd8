/*
 * Backs the notification on/off button, stored as CFNotificationStatus (0 on, 1 off). Start shows
 * the matching sprite from the UI asset bundle, and ChangeNotificationStatus flips the value.
 * Turning off cancels every pending notification. Turning on refreshes the stored check time from
 * the device clock and zeroes the streak after a long enough gap. It then schedules one 24-hour
 * reminder with the same ID, title and text that Notification uses.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UTNotifications;

public class NotificationToggle : MonoBehaviour {

    private Image notificationStatus;
    protected const int ScheduledNotificationId = 2;
    private string title = "Cooking Fest";
    
    private string bonusText = "Collect your daily rewards!!!";
    private string profileName = "cooking_profile";

    void Start () 
    {
        // The icon is the Image on the first child.
        notificationStatus = transform.GetChild(0).GetComponent<Image>();

        if(PlayerPrefs.GetInt("CFNotificationStatus") == 0)
        notificationStatus.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("s-on");
        else
        notificationStatus.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("s-off");
    }

    public void ChangeNotificationStatus()
    {
        if(PlayerPrefs.GetInt("CFNotificationStatus") == 0)
        {
            notificationStatus.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("s-off");
            PlayerPrefs.SetInt("CFNotificationStatus", 1);
            Manager.Instance.CancelAllNotifications();
        }else{
            notificationStatus.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("s-on");
            PlayerPrefs.SetInt("CFNotificationStatus", 0);
            CreateScheduledNotifications();
        }
    }

    public void CreateScheduledNotifications()
    {   
        
        PlayerPrefs.SetString("CFCurrentServerDateTime", GetNetworkTime());
        DateTime ServerTime = Convert.ToDateTime(PlayerPrefs.GetString("CFOldServerDateTime"));
        DateTime presentTime = Convert.ToDateTime(PlayerPrefs.GetString("CFCurrentServerDateTime"));

        TimeSpan diffDate = presentTime.Subtract(ServerTime);
        // Only a gap of three or more whole days zeroes CFDaysCount; 2 days 23 hours has Days 2
        // and keeps the streak. Unlike Notification's version, nothing is cancelled and the
        // last-reward marker is not moved.
        if(diffDate.Days <= 2){                
        }else{
            PlayerPrefs.SetInt("CFDaysCount", 0);  
        }            
        
        Manager.Instance.ScheduleNotification(Notification.schedulingSeconds, title, bonusText, ScheduledNotificationId, null, profileName, 1);                
    }
    
    /// <summary>
    /// Uses the same device-clock rule as Notification.GetNetworkTime: the stored time is returned
    /// until a whole day has passed since it.
    /// </summary>
    public string GetNetworkTime()
    {        
        if(PlayerPrefs.GetString("CFOldServerDateTime") == string.Empty)
        {
            PlayerPrefs.SetString("CFCurrentServerDateTime", DateTime.Now.ToString());
            PlayerPrefs.SetString("CFOldServerDateTime", PlayerPrefs.GetString("CFCurrentServerDateTime"));
            PlayerPrefs.SetInt("CFDaysCount", 0);
        }

        DateTime ServerTime = Convert.ToDateTime(PlayerPrefs.GetString("CFCurrentServerDateTime"));
        DateTime presentTime = Convert.ToDateTime(DateTime.Now.ToString());
        
        TimeSpan diffDate = presentTime.Subtract(ServerTime);
        if(diffDate.Days < 1)
        {
            return PlayerPrefs.GetString("CFCurrentServerDateTime");
        }else{
            return DateTime.Now.ToString();
        }
    }

    public static bool InternetStatus()
    {
        // Any reachability other than NotReachable counts as online.
        if(Application.internetReachability == NetworkReachability.NotReachable)
            return false;
        else
            return true;
    }
}
