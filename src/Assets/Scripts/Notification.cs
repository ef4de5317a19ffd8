/*
 * Runs a daily-reward streak driven by local notifications. On wake it hooks the notification
 * manager's click and receive events and initializes the manager. It then clears the app badge
 * and, while notifications are on (CFNotificationStatus 0), schedules a one-day reminder and a
 * repeating reminder. State lives in PlayerPrefs: CFOldServerDateTime marks the last reward,
 * CFCurrentServerDateTime the latest check, CFDaysCount the streak from 0 to 7, and CFTotalCoins
 * the balance. A notification tap, or a resume on scene 0 with badge 1, reloads scene 0 and then
 * runs getServerDateTime. That method compares the two stored times to advance the streak, restart
 * it at day 1, or do nothing, and rebuilds the rewards panel from CFDaysCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using System.Threading;
using UTNotifications;
using GoogleMobileAds.Api.Mediation.AppLovin;

public class Notification : MonoBehaviour {

    /// <summary>
    /// Set by the first instance's Awake only; later instances leave it pointing at the first.
    /// </summary>
    public static Notification instance;
    private GameObject dailyRewardsPanel;
    /// <summary>
    /// Static flags shared across scene loads: panelActiveStatus blocks getServerDateTime while the
    /// panel is shown, sceneChanging stops scene 0 being loaded twice, notificationClicked gates
    /// the reward branch, and showNotificationPanel is raised when notifications arrive outside
    /// scene 0.
    /// </summary>
    public static bool panelActiveStatus, showNotificationPanel, sceneChanging, notificationClicked;
    public bool exceptionCatched;
    private Coroutine sceneChanger;
    private int exceptionCount;
    /// <summary>
    /// 86400 seconds is 24 hours; it is the delay of the one-shot reminder, the repeat interval,
    /// and is also read by NotificationToggle.
    /// </summary>
    public static int schedulingSeconds = 86400;
    private Thread th;

    protected const int LocalNotificationId = 1;
    /// <summary>
    /// The one-shot reminder, the repeating reminder and NotificationToggle's reminder all use this
    /// same ID.
    /// </summary>
    protected const int ScheduledNotificationId = 2;
    private static InitDelegate pp;
    private string title = "Cooking Fest";
    private string title2 = "🍔 Cooking Fest";
    private string bonusText = "Collect your daily rewards!!!";
    private string bonusText2 = "Cook and serve delicious food 🥘";
    private string profileName = "cooking_profile";
    
    //===============================================================================

    void Awake()
    {
        if(instance == null){
			instance = this;	
        }
        th = new Thread(InitializeInNewThread);
        th.Start();
        AppLovin.Initialize();
    }

    private void InitializeInNewThread(){
        StartCoroutine(InitializingNotification());  
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Only on resume (pauseStatus false): reports an app activation to the Facebook SDK,
        // initializing it first if needed, then treats badge 1 on scene 0 as a notification tap.
        if(!pauseStatus)
        {
            if(FB.IsInitialized){
                FB.ActivateApp();
            }else{
                FB.Init(() => 
                {
                    FB.ActivateApp();
                });
            }
            // The scheduled notifications pass badge number 1 as their last argument, so a badge
            // of exactly 1 is handled as "opened from a notification".
            if(UTNotifications.Manager.Instance.GetBadge() == 1)
            {
                if(SceneManager.GetActiveScene().buildIndex == 0)
                {
                    UTNotifications.Manager.Instance.SetBadge(0);
                    OnNotificationClickedAction();
                }
            }           
        }
    }    

    IEnumerator InitializingNotification()
    {
        // After 0.5 s AssetPanelRef.instance is read directly, so it must exist by then.
        yield return new WaitForSeconds(0.5f);
        if(AssetPanelRef.instance.dailyRewardsPanel != null)
            dailyRewardsPanel = AssetPanelRef.instance.dailyRewardsPanel;

        // A count of 0, which is also the default for a missing key, resets all seven day slots.
        if(PlayerPrefs.GetInt("CFDaysCount") == 0)
            ResetRewardPanel(0);

        Manager notificationsManager = Manager.Instance;
        // The handlers are attached before Initialize runs.
        notificationsManager.OnNotificationClicked += OnNotificationClicked;
        notificationsManager.OnNotificationsReceived += OnNotificationsReceived;
            
        Initialize();
    }

    protected void Initialize()
    {
        // With badge 1 the launch is handled as a click and nothing is scheduled. Otherwise the
        // badge is cleared, and on successful initialization with notifications on, the reward
        // check runs and all pending notifications are replaced.
        bool initialized = Manager.Instance.Initialize(true, 0, false);
        if(Manager.Instance.GetBadge() == 1)
        {
            Manager.Instance.SetBadge(0);
            OnNotificationClickedAction();
        }else{
            Manager.Instance.SetBadge(0);
            if (initialized)
            {
                getServerDateTime();

                if(PlayerPrefs.GetInt("CFNotificationStatus") == 0)
                {
                CreateScheduledNotifications();
                // The repeating reminder first fires after 7200 s (2 hours), then every
                // schedulingSeconds.
                Manager.Instance.ScheduleNotificationRepeating(7200, schedulingSeconds, title2, bonusText2, ScheduledNotificationId, null, profileName, 1);
                }
            }
        }
    }
    
    /// <summary>
    /// Reads only the device clock. On first run it seeds both stored times with now and the streak
    /// with 0. It returns the stored current time until a whole day has passed since it, then
    /// returns now. Example: stored 10:00, now 09:00 next day gives Days 0 and returns the stored
    /// value; at 10:00 it returns now, so the stored time advances only in steps of a day or more.
    /// </summary>
    public string GetNetworkTime(int n)
    {    
        if(PlayerPrefs.GetString("CFOldServerDateTime") == string.Empty)
        {
            PlayerPrefs.SetString("CFCurrentServerDateTime", DateTime.Now.ToString());
            PlayerPrefs.SetString("CFOldServerDateTime", PlayerPrefs.GetString("CFCurrentServerDateTime"));
            PlayerPrefs.SetInt("CFDaysCount", 0);
        }

        DateTime ServerTime = Convert.ToDateTime(PlayerPrefs.GetString("CFCurrentServerDateTime"));
        // Round-tripping Now through ToString drops fractional seconds, matching the precision of
        // the stored strings.
        DateTime presentTime = Convert.ToDateTime(DateTime.Now.ToString());

        TimeSpan diffDate = presentTime.Subtract(ServerTime);
        print(ServerTime + " ================== " + diffDate.Minutes + " ***************** " + presentTime);

        if(diffDate.Days < 1)
        {
            return PlayerPrefs.GetString("CFCurrentServerDateTime");
        }else{
            return DateTime.Now.ToString();
        }
        
    }

    private void CreateLocalNotification()
    {
    }

    /// <summary>
    /// Cancels every pending notification, moves the last-reward marker to the current check time,
    /// and schedules one reminder 24 hours out. It clears notificationClicked so the reward branch
    /// won't run again until the next tap.
    /// </summary>
    public void CreateScheduledNotifications()
    {     
        notificationClicked = false;
        
        Manager.Instance.CancelAllNotifications();       

        PlayerPrefs.SetString("CFOldServerDateTime", PlayerPrefs.GetString("CFCurrentServerDateTime"));
        Manager.Instance.ScheduleNotification(schedulingSeconds, title, bonusText, ScheduledNotificationId, null, profileName, 1);                       
        print("Creating ScheduledNotifications ^^^^^^^^^^^^^^^^^^^^^^ ");
    }
        
    protected void OnNotificationClicked(ReceivedNotification notification)
    {
        OnNotificationClickedAction();
    }

    /// <summary>
    /// Reloads scene 0 once (guarded by sceneChanging) and restores normal time scale, clears the
    /// badge, then starts LoadingUIScene and keeps its handle.
    /// </summary>
    public void OnNotificationClickedAction(){
        notificationClicked = true;
        if(SceneManager.GetActiveScene().buildIndex != 0 && !sceneChanging){
            sceneChanging = true;            
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
        }
        if(UTNotifications.Manager.Instance.GetBadge() >= 1)
        {
            UTNotifications.Manager.Instance.SetBadge(0);
        }
        sceneChanger = StartCoroutine(LoadingUIScene());
    }

    IEnumerator LoadingUIScene(){
        // StartCoroutine runs this body before its return value is assigned, so sceneChanger still
        // holds the previous call's coroutine, and that one is stopped.
        if(sceneChanger != null)
            StopCoroutine(sceneChanger);
        yield return new WaitForSeconds(0.5f);
        // After the wait, the scene guard is released and panelActiveStatus is cleared so
        // getServerDateTime is not blocked.
        sceneChanging = false;
        if(dailyRewardsPanel == null){
            dailyRewardsPanel = AssetPanelRef.instance.dailyRewardsPanel;
        }        
            
        panelActiveStatus = false;
        getServerDateTime();
    }

    protected void OnNotificationsReceived(IList<ReceivedNotification> receivedNotifications)
    {
        // On scene 0 this follows the tap path but does not set notificationClicked, so the reward
        // branch runs only if a tap already set it. Elsewhere it only raises
        // showNotificationPanel.
        if(SceneManager.GetActiveScene().buildIndex == 0)
        {
            print("cancelling ScheduledNotificationId notification ----------------------- ");
            if(UTNotifications.Manager.Instance.GetBadge() == 1)
            {
                UTNotifications.Manager.Instance.SetBadge(0);
            }
            sceneChanger = StartCoroutine(LoadingUIScene());
        }else{
            showNotificationPanel = true;
        }
    }
       
    public void getServerDateTime(){
        // Runs only while no panel is shown and notifications are on. The first run just seeds the
        // times. Later runs need connectivity and a preceding tap, then compare the last reward
        // time with the refreshed check time.
        if(!panelActiveStatus && PlayerPrefs.GetInt("CFNotificationStatus") == 0){
            if(PlayerPrefs.GetString("CFOldServerDateTime") == string.Empty)
            {
                PlayerPrefs.SetString("CFCurrentServerDateTime", DateTime.Now.ToString());
                PlayerPrefs.SetString("CFOldServerDateTime", PlayerPrefs.GetString("CFCurrentServerDateTime"));
                PlayerPrefs.SetInt("CFDaysCount", 0);
            }else if(InternetStatus() && notificationClicked){
                PlayerPrefs.SetString("CFCurrentServerDateTime", GetNetworkTime(0));  
                DateTime ServerTime = Convert.ToDateTime(PlayerPrefs.GetString("CFOldServerDateTime"));
                DateTime presentTime = Convert.ToDateTime(PlayerPrefs.GetString("CFCurrentServerDateTime"));
                TimeSpan diffDate = presentTime.Subtract(ServerTime);
                print(ServerTime + " Time difference *************** " + diffDate.Minutes + " === " + presentTime);
                // Example: last reward Monday 20:00 and check Tuesday 21:00 gives Days 1, so the
                // streak advances. A check on Wednesday 21:00 gives Days 2, so the streak restarts
                // at day 1. Under a day, nothing happens.
                if(diffDate.Days >= 1 && diffDate.Days < 2)
                {                
                    PlayerPrefs.SetInt("CFDaysCount", (PlayerPrefs.GetInt("CFDaysCount") + 1));
                    // Rescheduling sets the last-reward marker to this check, so the next day is
                    // measured from now.
                    CreateScheduledNotifications();
                    // Coins by streak day are 200, 300, 400, 500, 600, 700 and 1000 on day 7; any
                    // other count grants nothing.
                    switch (PlayerPrefs.GetInt("CFDaysCount"))
                    {
                        case 1:
                            // Acts because the count is now 1, clearing the previous cycle's slots
                            // before they are marked.
                            ResetRewardPanel(1);
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 200));
                            break;
                        case 2:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 300));
                            break;
                        case 3:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 400));
                            break;
                        case 4:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 500));
                            break;
                        case 5:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 600));
                            break;
                        case 6:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 700));
                            break;
                        case 7:
                            PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 1000));
                            break;
                    }
                    // Without a panel on AssetPanelRef, the previously cached panel is used.
                    if(AssetPanelRef.instance.dailyRewardsPanel != null){
                        dailyRewardsPanel = AssetPanelRef.instance.dailyRewardsPanel;
                    }            
                    dailyRewardsPanel.SetActive(true);
                    panelActiveStatus = true;
                    // Slot n is child n of the panel's first child. Slots up to the streak are
                    // switched to the reverse of ResetRewardPanel's state, and the slot after the
                    // streak gets its child 4 shown. On day 7 the count is reset to 0 at n == 7,
                    // so no next-slot marker shows and the next cycle starts at day 1.
                    for(int n=1;n<=7;n++)
                    {
                        if(n <= PlayerPrefs.GetInt("CFDaysCount"))
                        {
                            Transform obj = dailyRewardsPanel.transform.GetChild(0).GetChild(n);
                            obj.GetChild(1).gameObject.SetActive(true);
                            obj.GetChild(1).GetChild(2).gameObject.SetActive(false);
                            obj.GetChild(1).GetChild(3).gameObject.SetActive(true);
                            obj.GetChild(0).gameObject.SetActive(false);
                        }
                        if(n == 7 && PlayerPrefs.GetInt("CFDaysCount") == 7)
                        {
                            PlayerPrefs.SetInt("CFDaysCount", 0);
                        }            
                        if(n == (PlayerPrefs.GetInt("CFDaysCount") + 1))
                        {
                            dailyRewardsPanel.transform.GetChild(0).GetChild(n).GetChild(0).GetChild(4).gameObject.SetActive(true);
                        }
                    }
                }else if(diffDate.Days >= 2){
                    PlayerPrefs.SetInt("CFDaysCount", 1);
                    showDay1Notification();
                }
            }
        }
    }
    
    /// <summary>
    /// Restarts the streak at day 1 with 200 coins. Although it first sets the marker to now,
    /// CreateScheduledNotifications then overwrites it with the current check time.
    /// </summary>
    void showDay1Notification()
    {
        PlayerPrefs.SetString("CFOldServerDateTime", DateTime.Now.ToString());
        PlayerPrefs.SetInt("CFTotalCoins", (PlayerPrefs.GetInt("CFTotalCoins") + 200));
        if(AssetPanelRef.instance.dailyRewardsPanel != null){
            dailyRewardsPanel = AssetPanelRef.instance.dailyRewardsPanel;
        }        
        CreateScheduledNotifications();
        PlayerPrefs.SetInt("CFDaysCount", 1);
        ResetRewardPanel(1);
        for(int n=1;n<=7;n++)
        {
            if(n <= PlayerPrefs.GetInt("CFDaysCount"))
            {
                Transform obj = dailyRewardsPanel.transform.GetChild(0).GetChild(n);
                obj.GetChild(1).gameObject.SetActive(true);
                obj.GetChild(1).GetChild(2).gameObject.SetActive(false);
                obj.GetChild(1).GetChild(3).gameObject.SetActive(true);
                obj.GetChild(0).gameObject.SetActive(false);
            }
            if(n == 7 && PlayerPrefs.GetInt("CFDaysCount") == 7)
            {
                PlayerPrefs.SetInt("CFDaysCount", 0);
            }            
            if(n == (PlayerPrefs.GetInt("CFDaysCount") + 1))
            {
                dailyRewardsPanel.transform.GetChild(0).GetChild(n).GetChild(0).GetChild(4).gameObject.SetActive(true);
            }
        }
            
        dailyRewardsPanel.SetActive(true);
        panelActiveStatus = true;
    }

    /// <summary>
    /// Shows an Android toast through a Java plugin class and needs that class at runtime; length
    /// is passed through unchanged.
    /// </summary>
    public void makeToast(string toast, int length)
    {
        using (AndroidJavaObject jo = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
        {
            jo.Call("makeToast", toast, length);
        }
    }

    /// <summary>
    /// Zeroes the streak, reschedules, hides the panel, and resets the slots; ResetRewardPanel(0)
    /// acts because the count was just set to 0.
    /// </summary>
    private void RescheduleNotification()
    {
        PlayerPrefs.SetInt("CFDaysCount", 0);
        PlayerPrefs.SetString("CFOldServerDateTime", PlayerPrefs.GetString("CFCurrentServerDateTime"));
        CreateScheduledNotifications();
        dailyRewardsPanel.SetActive(false);                
        ResetRewardPanel(0);
    }

    public void ResetRewardPanel(int num)
    {
        // Does nothing unless the stored count equals num, so callers reset only in the expected
        // state. It returns all seven slots to their initial state with the next-day marker
        // hidden.
        if(PlayerPrefs.GetInt("CFDaysCount") == num){
            if(AssetPanelRef.instance.dailyRewardsPanel != null){
                dailyRewardsPanel = AssetPanelRef.instance.dailyRewardsPanel;
            }
            for(int n=1;n<=7;n++)
            {                
                Transform obj = dailyRewardsPanel.transform.GetChild(0).GetChild(n);
                obj.GetChild(1).gameObject.SetActive(false);
                obj.GetChild(1).GetChild(2).gameObject.SetActive(true);
                obj.GetChild(1).GetChild(3).gameObject.SetActive(false);
                obj.GetChild(0).gameObject.SetActive(true);
                obj.GetChild(0).GetChild(4).gameObject.SetActive(false);
            }
        }
    }

    public static bool InternetStatus()
    {
        // Any reachability other than NotReachable counts as online; no server is contacted.
        if(Application.internetReachability == NetworkReachability.NotReachable)
            return false;
        else
            return true;
    }
}
