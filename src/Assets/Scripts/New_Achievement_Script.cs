/*
 * Fills a scroll panel with one achievement row per database entry each time the object is
 * enabled, and keeps a badge showing how many rows are waiting to be claimed. OnEnable removes the
 * rows built last time, picks the row count from the stored selected state, and builds each row
 * from the string array that DatabaseUI.getAchievement returns. Rows that have reached their
 * target are shown either with a claim tab or, if already flagged as claimed, with a done marker.
 * The field dbRows carries the row count from OnEnable to the next OnEnable and to
 * updateNotification.
 */
using UnityEngine;
using UnityEngine.UI;

public class New_Achievement_Script : MonoBehaviour
{
    public GameObject dbms;                                     //reference databaseUI
    /// <summary>
    /// Fetched from dbms on the first OnEnable and reused after that.
    /// </summary>
    private DatabaseUI db;

    /// <summary>
    /// Number of claimable rows found during one OnEnable pass, shown on the badge.
    /// </summary>
    private int count;
    //getAchievement
    public GameObject achievementNotification;
    public GameObject achievement_panel;                        //achievement panel
    public GameObject achievementScreen;                        //achievement panel screen

    /// <summary>
    /// Localization term prefixes indexed by state number minus one, so the 14 entries cover states
    /// 1 to 14.
    /// </summary>
    string[] achievementsNames = { "FFAchieveMentCompleted",
                                   "SFAchieveMentCompleted",
                                   "CFAchieveMentCompleted",
                                   "BFAchieveMentCompleted",
                                   "PFAchieveMentCompleted",
                                   "IFAchieveMentCompleted",
                                   "UFAchieveMentCompleted",
                                   "SuFAchieveMentCompleted",
                                   "ChFAchieveMentCompleted",
                                   "TFAchieveMentCompleted",
                                   "SbFAchieveMentCompleted",
                                   "SnFAchieveMentCompleted",
                                   "BeFAchieveMentCompleted",
                                   "IcFAchieveMentCompleted"

    };

    /// <summary>
    /// Rows built by the last OnEnable; zero before the first one, so the first cleanup loop
    /// removes nothing.
    /// </summary>
    private int dbRows;                                         //rows of achievements

    private int shopNo;

    // Use this for initialization
    void OnEnable()
    {
        count = 0;
        achievementNotification.SetActive(false);   //set the notification text

        //get DBMS script component if not present
        if (db == null)
            db = dbms.GetComponent<DatabaseUI>();

        //destroy previous achivements immediately
        for (int i = 0; i < dbRows; i++)
            Destroy(achievement_panel.transform.GetChild(i).gameObject);

        // Any value other than 1 to 14 leaves dbRows at whatever it held from the previous enable.
        int shopNo = PlayerPrefs.GetInt("StateSelected");

        //set rows of achievements based on states
        if (shopNo == 1 || shopNo == 3 || shopNo == 4 || shopNo == 5 || shopNo == 6 ||
            shopNo == 7 || shopNo == 8 || shopNo == 9 || shopNo == 10 || shopNo == 11 ||
            shopNo == 12 || shopNo == 13 || shopNo == 14
            )
            dbRows = 10;
        else if (shopNo == 2)
            dbRows = 14;

        //add achievement items to a generic layout group
        for (int j = 1; j <= dbRows; j++)
        {
            GameObject achievement_menu;
            // Each row is a fresh copy of the Resources prefab "Achievement".
            achievement_menu = Instantiate(Resources.Load("Achievement")) as GameObject;
            // Passing false keeps the prefab's local transform, so the panel's layout places the
            // row.
            achievement_menu.transform.SetParent(achievement_panel.transform, false);     //add anchievement to achievement panel

            // Row ids are 1-based; index 2 is progress and index 1 is the target, so progress 3 of
            // target 10 gives the text "3/10" and a fill of 0.3, the float cast stopping integer
            // division from giving 0. A non-numeric entry makes int.Parse throw.
            string[] achievementContent = db.getAchievement(j);

            // Every row starts with the inactive sprite and only completed branches swap it.
            achievement_menu.gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("a-inactive");
            //assign header
            achievement_menu.transform.GetChild(0).gameObject.GetComponent<Text>().text = achievementContent[4];
            // The header text doubles as its own localization term until a completed branch
            // replaces it.
            achievement_menu.transform.GetChild(0).gameObject.GetComponent<I2.Loc.Localize>().Term = achievementContent[4].ToString();
            //assign status bar
            achievement_menu.transform.GetChild(1).gameObject.transform.GetChild(1).GetComponent<Text>().text = achievementContent[2] + "/" + achievementContent[1];
            //assign description
            achievement_menu.transform.GetChild(1).gameObject.transform.GetChild(2).GetComponent<Text>().text = achievementContent[3];
            //assign status bar fill
            achievement_menu.transform.GetChild(1).gameObject.transform.GetChild(4).gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount = ((float)int.Parse(achievementContent[2]) / int.Parse(achievementContent[1]));
            //if achievement done then show reward and claim tab
            if (int.Parse(achievementContent[2]) >= int.Parse(achievementContent[1]) && int.Parse(achievementContent[0]) == 0)
            {
                // Progress at or past target with flag 0 marks a claimable row: the progress group
                // is hidden and the claim tab shown.
                count = count + 1;
                achievement_menu.transform.GetChild(0).GetComponent<Text>().color = new Color(0.369f, 0.071f, 0.024f);
                achievement_menu.transform.GetChild(1).gameObject.SetActive(false);
                achievement_menu.transform.GetChild(2).gameObject.SetActive(true);

                achievement_menu.gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("a-active");
                achievement_menu.transform.GetChild(0).gameObject.GetComponent<Text>().text = achievementContent[5];
                // For state 2 and row 3 the term becomes "SFAchieveMentCompleted3".
                achievement_menu.transform.GetChild(0).gameObject.GetComponent<I2.Loc.Localize>().Term = achievementsNames[shopNo - 1] + j.ToString();

                achievement_menu.transform.GetChild(2).transform.GetChild(0).gameObject.GetComponent<Text>().text = achievementContent[3];                         //assign earned description
                achievement_menu.transform.GetChild(2).transform.GetChild(1).gameObject.GetComponent<Text>().text = achievementContent[6];                         //assign earned description
            }
            else if (int.Parse(achievementContent[0]) == 1)
            {
                // Flag 1 takes this branch whatever the progress; it shows child 3 instead of the
                // claim tab and is not counted.
                achievement_menu.transform.GetChild(0).GetComponent<Text>().color = new Color(0.369f, 0.071f, 0.024f);
                achievement_menu.transform.GetChild(1).gameObject.SetActive(false);

                achievement_menu.transform.GetChild(0).gameObject.GetComponent<Text>().text = achievementContent[5];
                achievement_menu.transform.GetChild(0).gameObject.GetComponent<I2.Loc.Localize>().Term = achievementsNames[shopNo - 1] + j.ToString();
                achievement_menu.gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("a-active");


                achievement_menu.transform.GetChild(3).gameObject.SetActive(true);
            }
        }

        // The badge text is the claimable count, for example "2" when two rows qualify.
        if (count > 0)
        {
            achievementNotification.SetActive(true);
            achievementNotification.transform.GetChild(0).GetComponent<Text>().text = count.ToString();
        }
        else
        {
            achievementNotification.SetActive(false);
        }
    }

    /// <summary>
    /// Recounts claimable rows from the visible claim tabs instead of the database, assuming the
    /// panel's first dbRows children are achievement rows.
    /// </summary>
    public void updateNotification()
    {
        int count = 0;

        for (int i = 0; i < dbRows; i++)
        {
            // activeInHierarchy is false when the panel or any parent is inactive, so a hidden
            // panel counts zero.
            if (achievement_panel.transform.GetChild(i).transform.GetChild(2).gameObject.activeInHierarchy)
            {
                count++;
            }
        }

        // The badge shows one less than the active claim tabs: three tabs show "2", and one tab
        // hides the badge.
        if (count > 1)
        {
            achievementNotification.SetActive(true);   //set the notification text
            achievementNotification.transform.GetChild(0).GetComponent<Text>().text = (count - 1).ToString();
        }
        else
        {
            achievementNotification.SetActive(false);
        }
    }

    // panel management functions

    // Hide panel
    public void hidePanel(GameObject hide)
    {
        // Acts on the object passed in, so one component can hide any panel.
        hide.SetActive(false);              // hide the panel
    }

    // show the panel
    public void showPanel(GameObject show)
    {
        // Counterpart of hidePanel for whatever object is passed in.
        show.SetActive(true);               // show
    }
}
