/*
 * Builds a grid of 40 level buttons under `parent` each time the panel is enabled, unlocks and
 * decorates them from saved progress, and sends the chosen level to scene 1. OnEnable starts Init,
 * which waits a frame, gets components from `dbms`, creates every button locked, marks gift icons,
 * and then calls Init2 to unlock buttons up to the main level and show their stars. OnDisable
 * destroys the buttons so the next enable builds them again. Level choices go through
 * loadLevel(string), which either stores the level and loads scene 1 or, above 40, shows the
 * `gameCompleted` panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Data;
using UnityEngine.UI;

public class Level_Panel_Script : MonoBehaviour {

	public GameObject dbms;
	ConnectDB db;
	DatabaseUI dbUI;
	private int levelUnlocked;
	private int tmp;
	public GameObject levelScreen;
	public GameObject gameCompleted;
	public int colaPreparationTim;
	public GameObject parent;
	public AudioClip buttonPress;
	AudioSource audio1;
	IDataReader dr;
	public Notification notificationScript;

	void OnDisable()
	{
		for (int i = 0; i < parent.transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount does not shrink during
			// this loop and every child is reached by index.
			Destroy(parent.transform.GetChild(i).gameObject);
		}
	}

	void OnEnable()
	{
		StartCoroutine(Init()); 
	}

    IEnumerator Init()
    {
        // Delays the rest of setup by one frame after OnEnable.
        yield return 0;

        dbUI = dbms.GetComponent<DatabaseUI>();
        db = dbms.GetComponent<ConnectDB>();
        audio1 = gameObject.GetComponent<AudioSource>();
        for (int i = 0; i < 40; i++)
        {
            // Each button starts locked, with its Button disabled, the Image on child 1 shown and
            // its number text hidden. Init2 reverses this for unlocked levels.
            GameObject create = Instantiate(Resources.Load("LevelNoButton")) as GameObject;
            create.transform.localPosition = parent.transform.position;
			create.transform.SetParent(parent.transform);
            create.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            create.GetComponent<Button>().enabled = false;
            create.transform.GetChild(1).GetComponent<Image>().enabled = true;



            // The listener reads the label text when clicked, so it gets the renumbered value
            // written below rather than the prefab's value.
            create.transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                levelClick(((create.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text)));
				Offers.instance.coinDiamondButtons.SetActive (false);
			});

			string someString = create.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text;
			// The prefab label holds a base number and i is added to it. If the prefab shows 1,
			// the buttons read 1 through 40.
			int myInt = int.Parse(someString);
			create.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text =(myInt+ i).ToString();


			create.transform.GetChild (1).transform.GetChild(0).gameObject.GetComponent<Text>().enabled = false;

			int tmp1 = i + 1;
			// Gift icons appear only on levels with no stars. Every fifth level gets the coin
			// sprite, and every tenth level passes both checks, so for level 10 the diamond sprite
			// replaces the coin.
			if (tmp1 % 5 == 0 && dbUI.getStar(i+1) == 0) {
				parent.transform.GetChild (i).transform.GetChild (2).gameObject.GetComponent<Image> ().sprite =  AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("lb-gift-coin");
				parent.transform.GetChild (i).transform.GetChild (2).gameObject.SetActive(true);
			}
			if (tmp1 % 10 == 0 && dbUI.getStar(i+1) == 0) {
				parent.transform.GetChild (i).transform.GetChild (2).gameObject.GetComponent<Image> ().sprite =  AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("lb-gift-diamond");
				parent.transform.GetChild (i).transform.GetChild (2).gameObject.SetActive(true);
			}
		}
        audio1.volume = dbUI.getSound();
        Init2();

    }

	/// <summary>
	/// Opens the player's main level through loadLevel(string), which shows the completed panel
	/// instead when the level is above 40.
	/// </summary>
	public void unlockedLevel()
	{
		Offers.instance.coinDiamondButtons.SetActive (false);
		loadLevel(dbUI.getMainLevel().ToString());
		if(dbUI.getMainLevel()>40)
		{
			tmp = 40;
		}
		else
		{
			tmp = dbUI.getMainLevel();
			StartCoroutine(loadLevel()); 
		}		
	}

	public void levelClick(string num)
	{
		audio1.PlayOneShot(buttonPress);
		loadLevel(num);
	}

    void Init2()
    {
        // Caps the count at 40, so a main level of 41 or more unlocks every button.
        if (dbUI.getMainLevel() > 40)
        {
            tmp = 40;
        } else
        {
            tmp = dbUI.getMainLevel();
        }

		for(int i = 0; i<tmp; i++)
		{
				parent.transform.GetChild(i).GetComponent<Button>().enabled = true;
				parent.transform.GetChild(i).transform.GetChild(1).GetComponent<Image>().enabled = false;
				parent.transform.GetChild(i).transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().enabled = true;

				// Only the last unlocked button, the highest reachable level, gets the "lb-02"
				// sprite.
				if (i == tmp -1) {
					parent.transform.GetChild(i).gameObject.GetComponent<Image>().sprite =  AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("lb-02");	
				}
		}

        for (int i = 0; i < tmp; i++)
        {
            // Star data is 1-based, hence i + 1. Star images are children 0–2 of child 0, and a
            // level with 0 stars shows none.
            switch (dbUI.getStar(i + 1))
            {
                case 1:
					parent.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
                    break;

                case 2:
					parent.transform.GetChild(i).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
					parent.transform.GetChild(i).transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
					parent.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<Image>().sprite =  AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("lb-02");
                    break;

                case 3:
					parent.transform.GetChild(i).transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
					parent.transform.GetChild(i).transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
					parent.transform.GetChild(i).transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
					parent.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<Image>().sprite =  AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("lb-02");
                    break;
            }

        }

    }

	/// <summary>
	/// Lets a UI event fire the same listener as a direct click.
	/// </summary>
	public void levelButton(Button button)
	{
		button.onClick.Invoke ();
	}

	/// <summary>
	/// Reads Level_Unlocked from Main_Table, and the last row read wins. If db is null or no rows
	/// come back, levelUnlocked keeps its earlier value (0 at first) and that value is still copied
	/// to dbUI.mainLevel.
	/// </summary>
	public void afterLevelComplete() {
		if (db != null)
		{
			dr = db.fetchFromDatabase ("'Main_Table'", new []{ "Level_Unlocked" }, null);
			while (dr.Read ()) {
				levelUnlocked = dr.GetInt32 (0);
			}
			dr.Close ();
			dr = null;
		}
		if(dbUI != null)
		{
			dbUI.mainLevel = levelUnlocked;
		}
	}
		
	public void loadLevel(string level)
	{
		// This local shadows the tmp field. int.Parse throws on non-numeric text.
		int tmp = int.Parse(level);

		if (tmp <= 40){
			dbUI.setLevel (tmp, dbUI.getLevelNo());
			StartCoroutine (loadLevel()); 
		}
		else if (tmp > 40) {
			gameCompleted.SetActive (true);
			int stateSelected = PlayerPrefs.GetInt ("StateSelected");
			
			// States 1–13 show the congratulation text and state 14 shows the stay-tuned text.
			// Setting the Localize Term keeps the localized text in step, and any other state
			// leaves the text unchanged.
			if (stateSelected == 1 || stateSelected == 2 || stateSelected == 3 || stateSelected == 4 || stateSelected == 5 || stateSelected == 6 || stateSelected == 7 || stateSelected == 8
				|| stateSelected == 9 || stateSelected == 10 || stateSelected == 11 || stateSelected == 12 || stateSelected == 13) {
				
				gameCompleted.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = "Congratulations !";
				gameCompleted.transform.GetChild (0).transform.GetChild (0).GetComponent<I2.Loc.Localize> ().Term = "Congratulations !";
			
			} else if (stateSelected == 14) {
			
				gameCompleted.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = "Next Level is on the Way..\nStay Tuned!";
				gameCompleted.transform.GetChild (0).transform.GetChild (0).GetComponent<I2.Loc.Localize> ().Term = "Stay Tuned";
			}

		}
			
	}

	public void hidePanel(GameObject hide)
	{
		hide.SetActive(false);
	}

	public void showPanel(GameObject show)
	{
		show.SetActive(true);
	}

    public void playButton()
    {
        // Starts the main level directly, without the above-40 check that loadLevel(string) makes.
        dbUI.setLevel(dbUI.getMainLevel(), dbUI.getLevelNo());
        StartCoroutine(loadLevel());
    }

    /// <summary>
    /// Waits at least until the next frame, stops every coroutine on this component, shows the
    /// loading canvas and loads build index 1.
    /// </summary>
    IEnumerator loadLevel()
    {
        yield return new WaitForSeconds(0);
        StopAllCoroutines();
		Offers.instance.loadingCanvas.SetActive (true);
        SceneManager.LoadScene(1);
    }

}
