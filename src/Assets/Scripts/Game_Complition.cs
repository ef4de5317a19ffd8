/*
 * Runs the end-of-level results screen for a restaurant level. Awake reads the level's target
 * coins, level number and customer count from the per-restaurant database component chosen by the
 * active scene's build index. It then grades the run into 0 to 3 stars from the Earnings and Tips
 * values in PlayerPrefs, and adds milestone coin and diamond bonuses. Start credits the coins,
 * saves or improves the level's Score_Table row through ConnectDB, and fills the upgrade panel. A
 * chain of coroutines shows the stars and counts up the numbers, and button handlers reload the
 * gameplay scene or go back to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Facebook.Unity;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_Complition : MonoBehaviour
{

	/// <summary>
	/// Set in Awake to the most recently woken instance so other scripts can reach this screen
	/// without a reference.
	/// </summary>
	public static Game_Complition instance;
	public GameObject blankStar1;
	public GameObject blankStar2;
	public GameObject blankStar3;

	int count2;
	int count3;
	int count4;

	public Text coinsCount;
	public Text diamondCount;
	public Text earnings;
	public Text tips;
	public GameObject earningImage;
	public GameObject tipsImage;

	/// <summary>
	/// Milestone bonus amounts stored in Awake, shown later by the bonus pop-up callbacks; both
	/// stay 0 on levels without a milestone.
	/// </summary>
	int coin;
	int diamond;

	public bool completed;

	/// <summary>
	/// Best or current values for the level; finalView fills them from this run, then Db overwrites
	/// them with the stored row when one exists.
	/// </summary>
	int maxCountBalance;
	int maxCountEarnedNow;
	int maxCountEarnings;
	int maxCountTips;
	int maxLostCount;
	int maxServedCount;
	int maxStarCount;

	Animator animcoin;
	Animator animdiamond;
	Animator anim1;
	Animator anim2;

	public GameObject dbms;
	DatabaseManagement dbff;
	DBSeaFood dbsf;
	DBChinese dbcf;
	DBBarbecue dbbf;
	DBPizza dbpf;
	DBIndian dbif;
	DBUSA dbuf;
	DBSushi dbsuf;
	DBChocolate dbchf;
	DBTribal dbtf;
	DBSalad dbsaf;
	DBSnow dbsnf;
	DBBeach dbbef;
	DBIceCream dbicf;

	DatabaseUI dbui;

	ConnectDB db;
	public GameObject canvas;

	/// <summary>
	/// Star grade from 0 (below target) to 3 (at least double the target), worked out in Awake from
	/// Earnings plus Tips.
	/// </summary>
	int stars;
	/// <summary>
	/// Only Update changes these two; localSortingLayer holds the last value Update accepted while
	/// time ran at normal speed.
	/// </summary>
	int particleSortingOrder;
	public GameObject gameController;
	int no_Of_Customer_Served;
	int no_Of_Customer_Lost;
	/// <summary>
	/// Earnings plus Tips plus any milestone coin bonus for this run, added to CFTotalCoins in
	/// GameComplete.
	/// </summary>
	int totalCoins;
	int totalDiamonds;
	int bonusCoin;
	int bonusDiamond;

	/// <summary>
	/// Table name passed to every ConnectDB call below.
	/// </summary>
	private string SCORE_TABLE = "Score_Table";

	/// <summary>
	/// Member names double as column names: ToString on a member gives the exact column text used
	/// in queries and reader lookups.
	/// </summary>
	private enum Score_Table
	{
		Level_No,
		Total_Coins,
		Earned_Now,
		Tips,
		Served,
		Lost,
		Stars
	}

	int tmpTotalCoin;
	public GameObject starPanel;
	public Text levelStatusText;
	public GameObject bonusCoins;
	public GameObject bonusDiamonds;
	public GameObject bonusImage;
	public GameObject popUpBonusCoin;
	public GameObject popUpBonusDiamond;

	public AudioClip gameCompletedSound;
	public AudioClip gameOverBlast;
	public AudioClip gameFailedSound;
	public AudioClip coinSound;
	AudioSource audio1;

	[HideInInspector]
	public GameObject gameOverParticles;
	public Button menu;
	public Button gameOverHomeBtn;
	public Button resume;

	int localSortingLayer;

	IDataReader reader;
	MainUIScript mainUi;
	int index;

	MainGameController maingameCtlr;

	Text popupCoinBonusText;
	Text popupDiamondBonusText0;
	Text popupDiamondBonusText1;
	Text bonusCoinText;
	Text bonusDiamondText;

	/// <summary>
	/// Level data copied from the scene's database component in Awake: target coins, level number,
	/// customer count, unlocked level and main level.
	/// </summary>
	int targetCoin;

	int dimnd;

	int ln;
	int customerNum;
	int unlockdNum;
	int mainLevl;

	public GameObject CompletedPanel;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Awake adds one on each failure and resets
	/// it to 0 on each completed level.
	/// </summary>
	static int failedCount;

	public GameObject rateUsPanel;

	public GameObject freeDiamondsButton;
	public GameObject freeDiamondsPanel;

	public GameObject coinsDoubler;

	//Upgrades
	public Text UpgradeCoinsText;
	public Text UpgradeDiamondText;
	public Text UpgradeItemName;
	public Text UpgradeMeText;
	public Image UpgradeItemImage;
	public Button upgradeButton;
	public GameObject NewGameOverUpdatePanel;
	public GameObject UpgradeHelp;

	[HideInInspector]
	public string oneTimeOfferProductId;
	string[] kitchenUpgradeTips = new string[]
	{
		"Upgrade Machines...!! That lets you cook faster and serve more customers.",
		"Upgrade food items to get more money from customers and clear levels easily.",
		"Missed target...??? upgrade you kitchen to achieve best score.",
		"Try to serve more instant food by upgrading instant food machines.",
		"Serve more beverages by upgrading beverage machines."
	};

	/// <summary>
	/// Indexed by build index minus 2, so scene 2 maps to "Fast Food" and scene 15 to "IceCream";
	/// the order must match the scene order.
	/// </summary>
	string[] ShopTitle = new string[]
	{
		"Fast Food",
		"Seafood",
		"Chinese",
		"Barbeque",
		"Pizza",
		"Indian",
		"USA",
		"Sushi",
		"Chocolate",
		"Tribal",
		"Salad",
		"Snow",
		"Beach",
		"IceCream"
	};

	int sceneIndex;

	void Awake()
	{

		instance = this;
		mainUi = canvas.GetComponent<MainUIScript> ();
		audio1 = GetComponent<AudioSource> ();
		dbui = dbms.GetComponent<DatabaseUI> ();
		db = dbms.GetComponent<ConnectDB> ();
		// Sound volume and the diamond balance come from PlayerPrefs before any grading, so the
		// bonus diamonds below are added to the stored balance.
		audio1.volume = PlayerPrefs.GetFloat ("CFSound");
		dimnd = PlayerPrefs.GetInt("CFTotalDiamonds");
		// Assumes the particle object is the second child of this object's parent; a changed
		// hierarchy would pick the wrong object.
		gameOverParticles = transform.parent.GetChild(1).gameObject;
		sceneIndex = SceneManager.GetActiveScene().buildIndex;

		// Rewires the no-ads button when one exists in the scene, clearing old listeners so
		// repeated scene loads don't stack purchase calls.
		if(GameObject.FindGameObjectWithTag("NoAds") != null)
		{
			Offers.instance.noAdsButton = GameObject.FindGameObjectWithTag("NoAds").GetComponent<Button>();
			Offers.instance.noAdsButton.onClick.RemoveAllListeners();
			Offers.instance.noAdsButton.onClick.AddListener(()=>
				{
					InApp_NoAds.instance.NoAds();
				});
		}

		if(PlayerPrefs.GetInt("CookingFestNoAds") == 1 && Offers.instance.noAdsButton != null)
		{
			Offers.instance.noAdsButton.gameObject.SetActive(false);
		}

		// Old listeners are cleared first, then one of four cases is chosen from which
		// free-diamond sources Offers reports as available.
		freeDiamondsButton.GetComponent<Button>().onClick.RemoveAllListeners();
		if(Offers.instance.surveyDiamondsAvailable && Offers.instance.fyberOfferWallGemsAvailable)
		{
			freeDiamondsButton.GetComponent<Button>().onClick.AddListener(()=>
				{
					freeDiamondsPanel.SetActive(true);
				});
		}
		else if(Offers.instance.surveyDiamondsAvailable && !Offers.instance.fyberOfferWallGemsAvailable)
		{
			// Only surveys are available, so the panel opens with its second entry hidden, leaving
			// just the available source's entry.
			freeDiamondsButton.GetComponent<Button>().onClick.AddListener(()=>
				{
					freeDiamondsPanel.SetActive(true);
					freeDiamondsPanel.transform.GetChild(0).GetChild(1).GetChild(1).gameObject.SetActive(false);
				});
		}
		else if(!Offers.instance.surveyDiamondsAvailable && Offers.instance.fyberOfferWallGemsAvailable)
		{
			// Only the offer wall is available, so the first entry is hidden instead.
			freeDiamondsButton.GetComponent<Button>().onClick.AddListener(()=>
				{
					freeDiamondsPanel.SetActive(true);
					freeDiamondsPanel.transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
				});
		}
		else
		{
			// With neither source available, the button is hidden rather than left with no
			// listener.
			freeDiamondsButton.SetActive(false);
		}

		// Each case reads the same values from the database component of the scene's restaurant;
		// build indices outside 2 to 15 leave these fields at 0.
		index = SceneManager.GetActiveScene().buildIndex;
		switch (index) {
		case 2:
			dbff = dbms.GetComponent<DatabaseManagement> ();
			targetCoin = dbff.getTargetCoins ();
			ln = dbff.getLevelNo ();
			customerNum = dbff.getCustomers ();
			unlockdNum = dbff.getLevelUnlocked ();
			mainLevl = dbff.getMainLevel ();
			break;
		case 3:
			dbsf = dbms.GetComponent<DBSeaFood> ();
			targetCoin = dbsf.getTargetCoins ();
			ln = dbsf.getLevelNo ();
			customerNum = dbsf.getCustomers ();
			unlockdNum = dbsf.getLevelUnlocked ();

			// These cases fill mainLevl from getLevelUnlocked; only the scene 2 case calls
			// getMainLevel.
			mainLevl = dbsf.getLevelUnlocked();
			break;
		case 4:
			dbcf = dbms.GetComponent<DBChinese> ();
			targetCoin = dbcf.getTargetCoins ();
			ln = dbcf.getLevelNo ();
			customerNum = dbcf.getCustomers ();
			unlockdNum = dbcf.getLevelUnlocked ();

			mainLevl = dbcf.getLevelUnlocked();
			break;
		case 5:
			dbbf = dbms.GetComponent<DBBarbecue> ();
			targetCoin = dbbf.getTargetCoins ();
			ln = dbbf.getLevelNo ();
			customerNum = dbbf.getCustomers ();
			unlockdNum = dbbf.getLevelUnlocked ();

			mainLevl = dbbf.getLevelUnlocked();
			break;
		case 6:
			dbpf = dbms.GetComponent<DBPizza> ();
			targetCoin = dbpf.getTargetCoins ();
			ln = dbpf.getLevelNo ();
			customerNum = dbpf.getCustomers ();
			unlockdNum = dbpf.getLevelUnlocked ();

			mainLevl = dbpf.getLevelUnlocked();
			break;
		case 7:
			dbif = dbms.GetComponent<DBIndian> ();
			targetCoin = dbif.getTargetCoins ();
			ln = dbif.getLevelNo ();
			customerNum = dbif.getCustomers ();
			unlockdNum = dbif.getLevelUnlocked ();

			mainLevl = dbif.getLevelUnlocked();
			break;
		case 8:
			dbuf = dbms.GetComponent<DBUSA> ();
			targetCoin = dbuf.getTargetCoins ();
			ln = dbuf.getLevelNo ();
			customerNum = dbuf.getCustomers ();
			unlockdNum = dbuf.getLevelUnlocked ();

			mainLevl = dbuf.getLevelUnlocked();
			break;
		case 9:
			dbsuf = dbms.GetComponent<DBSushi> ();
			targetCoin = dbsuf.getTargetCoins ();
			ln = dbsuf.getLevelNo ();
			customerNum = dbsuf.getCustomers ();
			unlockdNum = dbsuf.getLevelUnlocked ();

			mainLevl = dbsuf.getLevelUnlocked();
			break;
		case 10:
			dbchf = dbms.GetComponent<DBChocolate> ();
			targetCoin = dbchf.getTargetCoins ();
			ln = dbchf.getLevelNo ();
			customerNum = dbchf.getCustomers ();
			unlockdNum = dbchf.getLevelUnlocked ();

			mainLevl = dbchf.getLevelUnlocked();
			break;
		case 11:
			dbtf = dbms.GetComponent<DBTribal> ();
			targetCoin = dbtf.getTargetCoins ();
			ln = dbtf.getLevelNo ();
			customerNum = dbtf.getCustomers ();
			unlockdNum = dbtf.getLevelUnlocked ();

			mainLevl = dbtf.getLevelUnlocked();
			break;
		case 12:
			dbsaf = dbms.GetComponent<DBSalad> ();
			targetCoin = dbsaf.getTargetCoins ();
			ln = dbsaf.getLevelNo ();
			customerNum = dbsaf.getCustomers ();
			unlockdNum = dbsaf.getLevelUnlocked ();

			mainLevl = dbsaf.getLevelUnlocked();
			break;
		case 13:
			dbsnf = dbms.GetComponent<DBSnow> ();
			targetCoin = dbsnf.getTargetCoins ();
			ln = dbsnf.getLevelNo ();
			customerNum = dbsnf.getCustomers ();
			unlockdNum = dbsnf.getLevelUnlocked ();

			mainLevl = dbsnf.getLevelUnlocked();
			break;
		case 14:
			dbbef = dbms.GetComponent<DBBeach> ();
			targetCoin = dbbef.getTargetCoins ();
			ln = dbbef.getLevelNo ();
			customerNum = dbbef.getCustomers ();
			unlockdNum = dbbef.getLevelUnlocked ();

			mainLevl = dbbef.getLevelUnlocked();
			break;
		case 15:
			dbicf = dbms.GetComponent<DBIceCream> ();
			targetCoin = dbicf.getTargetCoins ();
			ln = dbicf.getLevelNo ();
			customerNum = dbicf.getCustomers ();
			unlockdNum = dbicf.getLevelUnlocked ();

			mainLevl = dbicf.getLevelUnlocked();
			break;
		}
		localSortingLayer = particleSortingOrder;

		// The run's coin total starts as Earnings plus Tips; milestone bonuses are added below.
		totalCoins = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
		totalDiamonds = dimnd;

		maingameCtlr = gameController.GetComponent<MainGameController> ();

		no_Of_Customer_Served = maingameCtlr.no_Of_Customer_Served;
		// Lost customers are derived, not counted: for example, 20 customers with 17 served gives
		// 3 lost.
		no_Of_Customer_Lost = customerNum - no_Of_Customer_Served;

		// Fixed child paths inside the pop-up prefabs; the hierarchy must keep these positions or
		// GetComponent returns null here.
		popupCoinBonusText = popUpBonusCoin.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();
		popupDiamondBonusText0 = popUpBonusDiamond.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();
		popupDiamondBonusText1 = popUpBonusDiamond.transform.GetChild(0).transform.GetChild(1).transform.GetChild(1).GetComponent<Text>();

		bonusCoinText = bonusCoins.transform.GetChild (0).GetComponent<Text> ();

		animcoin = popUpBonusCoin.GetComponent<Animator>();
		animdiamond = popUpBonusDiamond.GetComponent<Animator>();

		bonusDiamondText = bonusDiamonds.transform.GetChild (0).GetComponent<Text> ();

		// The four checks run in order, and each later match raises stars. With targetCoin 100: 90
		// fails with 0 stars, 120 gives 1, 150 (100 + 100/2f) gives 2, and 200 gives 3. The
		// division is float, so a target of 101 needs 151.5 for two stars.
		if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") < targetCoin)
		{
			levelStatusText.text = "Level "+ln+" Failed";
			failedCount++;
			// The Localize term is set to the same text so localisation doesn't replace the
			// message with a stale term.
			levelStatusText.gameObject.GetComponent<Localize>().Term = "Level "+ln+" Failed";
			audio1.PlayOneShot (gameFailedSound);
			stars = 0;
		}
		if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoin)
		{
			gameOverParticles.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("CFSound");
			gameOverParticles.SetActive(true);
			levelStatusText.text = "Level "+ln+" Completed!";
			levelStatusText.gameObject.GetComponent<Localize>().Term = "Level "+ln+" Completed!";
			failedCount = 0;

			CompletedPanel.SetActive(true);
			audio1.PlayOneShot (gameCompletedSound);
			stars = 1;
		}
		if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoin + targetCoin / 2f)
		{
			levelStatusText.text = "Level "+ln+" Completed!";
			levelStatusText.gameObject.GetComponent<Localize>().Term  = "Level "+ln+" Completed!";
			stars = 2;
		}
		if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoin * 2f)
		{
			levelStatusText.text = "Level "+ln+" Completed!";
			levelStatusText.gameObject.GetComponent<Localize>().Term = "Level "+ln+" Completed!";
			stars = 3;
		}
		// Coin bonus at every fifth level, only when the level played equals the unlocked level
		// and the run earned at least one star. For example, level 15 adds 300 coins and shows the
		// coin pop-up; levels at multiples of 10 show the diamond pop-up instead.
		for(int i = 5; i<=40; i+=5) 
		{
			if(ln == i && unlockdNum == i && stars != 0)
			{
				totalCoins += 20*i;
				bonusCoin += 20*i;
				bonusImage.SetActive (false);
				if(i == 5 || i == 15 || i == 25 || i == 35)
				{
					popUpBonusCoin.SetActive(true);
					popupCoinBonusText.text = (20*i).ToString();

				}
				else if(i == 10 || i == 20 || i == 30 || i == 40)
				{
					popUpBonusDiamond.SetActive(true);
					popupDiamondBonusText0.text = (20*i).ToString();
				}

				coin = 20*i;
			}
		}

		// The rate-us panel opens on passed runs of levels 8, 16, 24, 32 and 40 when the level
		// played equals the unlocked level.
		for(int i = 1; i<=40; i++) 
		{
			if(ln == i && unlockdNum == i && stars != 0)
			{
				if(i == 8 || i == 16 || i == 24 || i == 32 || i == 40)
				{
					rateUsPanel.SetActive(true);
				}
			}
		}

		// Diamond bonus at levels 10, 20, 30 and 40 (2, 3, 4 and 5 diamonds). The diamonds are
		// only added with at least one star, but CFTotalDiamonds is written back in both cases; on
		// a failed run it just stores the unchanged balance.
		for(int i = 10; i<=40; i+=10)
		{
			int dimondsEarned = 0;
			if(ln == i && unlockdNum == i)
			{
				if(i == 10)
				{
					dimondsEarned = 2;
				}
				else if(i == 20)
				{
					dimondsEarned = 3;
				}
				else if(i == 30)
				{
					dimondsEarned = 4;
				}
				else if(i == 40)
				{
					dimondsEarned = 5;
				}
				if(stars != 0)
				{
				totalDiamonds += dimondsEarned;
				bonusDiamond += dimondsEarned;
				popupDiamondBonusText1.text = dimondsEarned.ToString();
				diamondCount.text = dimondsEarned.ToString();
				diamond = dimondsEarned;
				}
				PlayerPrefs.SetInt("CFTotalDiamonds",totalDiamonds);
			}
		}

		// Turns the main UI script off and on again a moment later.
		StartCoroutine (RefreshingMainUI ());
	}
	void Start()
	{
		// The menu button starts disabled with dimmed label text.
		menu.interactable = false;
		menu.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color(0.780f,0.627f,0.549f,0.392f);
		// Turns off the gameplay controller so the level stops running behind the results screen.
		gameController.SetActive (false);

		// A zero or negative result resets the stored Tips and Coins keys to 0.
		if (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") <= 0) {
			PlayerPrefs.SetInt ("Tips", 0);
			PlayerPrefs.SetInt ("Coins", 0);
		}
		if (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") >= targetCoin) {
			int unlockLevel = ln;
			unlockLevel++;

			// Clearing the main level moves the stored main level on by one; replaying an earlier
			// level leaves it unchanged.
			if (ln == mainLevl) {
				dbui.setMainLevel(mainLevl+1);
			}
		}

		anim1 = earningImage.GetComponent<Animator> ();
		anim2 = tipsImage.GetComponent<Animator> ();


		anim1.enabled = false;
		anim2.enabled = false;

		// When the ad system exists but no interstitial is ready, or there is none, the
		// celebration sound is switched off after a delay. When the ad system is absent, nothing
		// is scheduled.
		if (Ads.adsInstance != null)
		{
			if (Ads.adsInstance.interstitial != null)
			{
				if (!Ads.adsInstance.interstitial.IsLoaded())
				{
					StartCoroutine(DisableGameOverParticlesSound());
				}
			}
			else
			{
				StartCoroutine(DisableGameOverParticlesSound());
			}   
		}

		// The order matters. GameComplete credits coins and starts the animations, Db then records
		// scores, and ReadUpgradeStatus must run before the PlayerPrefs upgrade keys below are
		// read.
		GameComplete ();

		Db();
		StartCoroutine (ShowOffers ());

		if(sceneIndex == 2)
		{
			dbff.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 3)
		{
			dbsf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 4)
		{
			dbcf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 5)
		{
			dbbf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 6)
		{
			dbpf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 7)
		{
			dbif.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 8)
		{
			dbuf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 9)
		{
			dbsuf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 10)
		{
			dbchf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 11)
		{
			dbtf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 12)
		{
			dbsaf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 13)
		{
			dbsnf.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 14)
		{
			dbbef.ReadUpgradeStatus(ln,unlockdNum,false);
		}
		else if(sceneIndex == 15)
		{
			dbicf.ReadUpgradeStatus(ln,unlockdNum,false);
		}

		// A non-empty stored item name means an upgrade is pending. Its sprite is loaded from the
		// bundle whose index is build index minus 2, matching ShopTitle.
		if(PlayerPrefs.GetString("CFUpgradeItemImageName") != string.Empty)
		{
			UpgradeItemImage.sprite = AssetBundleManager.bundleManagerInstance.bundle[sceneIndex - 2].LoadAsset<Sprite>(PlayerPrefs.GetString("CFUpgradeItemImageName"));
			UpgradeItemName.text = PlayerPrefs.GetString("CFUpgradeItemFullName");
			UpgradeItemName.GetComponent<Localize>().Term = UpgradeItemName.text.ToString();
			UpgradeCoinsText.text = PlayerPrefs.GetInt("CFUpgradeItemNeededCoins").ToString();
			UpgradeDiamondText.text = PlayerPrefs.GetInt("CFUpgradeItemNeededDiamonds").ToString();

			// When both balances cover the cost, the button's second child is shown. The help
			// overlay appears only in scene 2, only until CFUpgradeHelp is 1, and only when no
			// bonus or rate-us pop-up is open.
			if(PlayerPrefs.GetInt("CFTotalCoins") >= PlayerPrefs.GetInt("CFUpgradeItemNeededCoins")
				&& PlayerPrefs.GetInt("CFTotalDiamonds") >= PlayerPrefs.GetInt("CFUpgradeItemNeededDiamonds"))
			{
				if(SceneManager.GetActiveScene().buildIndex == 2 && PlayerPrefs.GetInt("CFUpgradeHelp") != 1
					&& !popUpBonusCoin.activeInHierarchy && !popUpBonusDiamond.activeInHierarchy && !rateUsPanel.activeInHierarchy)
				{
					UpgradeHelp.SetActive(true);
				}
				upgradeButton.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			}
		}
		else
		{
			// With no pending upgrade the panel shows a done state with zero costs and a disabled
			// button.
			UpgradeItemImage.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("l-done");
			UpgradeMeText.text = "Upgraded";
			UpgradeMeText.GetComponent<Localize>().Term = UpgradeMeText.text.ToString();
			UpgradeCoinsText.text = 0.ToString();
			UpgradeDiamondText.text = 0.ToString();
			upgradeButton.interactable = false;
			upgradeButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			upgradeButton.gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Tracks pause state. For example, at timeScale 0 the value becomes 0; when time returns to 1
	/// and 0 differs from the last accepted value, it becomes 1 and is recorded. Speeds other than
	/// 0 and 1 change nothing.
	/// </summary>
	void Update()
	{
		if(Time.timeScale == 0)
		{
			particleSortingOrder = 0;
		}
		else if (Time.timeScale == 1 && particleSortingOrder != localSortingLayer) {
			particleSortingOrder = 1;
			localSortingLayer = particleSortingOrder;
		}
	}
	/// <summary>
	/// Shows the coin bonus badge with the amount stored in Awake.
	/// </summary>
	public void bonusPopUpCoinGoingBack()
	{
		bonusCoins.SetActive (true);
		bonusCoinText.text = coin.ToString ();
	}
	/// <summary>
	/// The diamond milestone also carries a coin bonus, so both badges are shown here.
	/// </summary>
	public void bonusPopUpDiamondGoingBack()
	{
		bonusCoins.SetActive (true);
		bonusCoinText.text = coin.ToString ();
		bonusDiamonds.SetActive (true);
		bonusDiamondText.text = diamond.ToString ();
	}
	/// <summary>
	/// Adds totalCoins to the stored CFTotalCoins. With the doubler active, it adds Earnings plus
	/// Tips plus bonus a second time. For example, 150 earned and a 200 bonus gives 350, or 700
	/// with the doubler.
	/// </summary>
	public void GameComplete ()
	{
		PlayerPrefs.SetInt ("CFTotalCoins", totalCoins + PlayerPrefs.GetInt ("CFTotalCoins"));
		if(MainGameController.coinsDoubler)
		{
			PlayerPrefs.SetInt("CFTotalCoins",PlayerPrefs.GetInt("CFTotalCoins") + (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin)));
		}
		// Seeds the max fields with this run's values before Db compares them with the stored row.
		finalView (totalCoins, PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + bonusCoin, PlayerPrefs.GetInt ("Earnings"), PlayerPrefs.GetInt ("Tips"), no_Of_Customer_Lost, no_Of_Customer_Served);
		StartCoroutine (ActivateStars ());
		StartCoroutine (IncreaseCountEarnings ());
	}
	/// <summary>
	/// Flips the mute state of the particle object's audio source; calling it twice restores the
	/// original state.
	/// </summary>
	public void SetBackgroundMusicOnGoogleAds()
	{
		AudioSource source = gameOverParticles.GetComponent<AudioSource>();
		if (source.mute == true)
		{
			source.mute = false;
		}
		else
		{ 
			source.mute = true;
		}
	}
	public void HideGameOverParticles()
	{
		StartCoroutine(DisableGameOverParticlesSound());
	}
	/// <summary>
	/// After 5 seconds, if the particles are still active, their audio mute is flipped and the
	/// object is turned off. If something else already turned them off, nothing happens.
	/// </summary>
	public IEnumerator DisableGameOverParticlesSound()
	{
		yield return new WaitForSeconds(5);
		print("***************************************");
		if (gameOverParticles.activeInHierarchy)
		{
			SetBackgroundMusicOnGoogleAds();
			gameOverParticles.SetActive(false);
		}
	}
	/// <summary>
	/// The loop body runs exactly once because activate is cleared inside it. Stars appear 0.5
	/// seconds apart, matching the thresholds in Awake, and the second star has no blast sound. The
	/// analytics calls run after the reveal whatever the star count.
	/// </summary>
	public IEnumerator ActivateStars ()
	{
		yield return new WaitForSeconds (1.2f);
		maingameCtlr.adsCalling();
		bool activate = true;
		while(activate)
		{
			if(PlayerPrefs.GetInt("Earnings")+PlayerPrefs.GetInt("Tips") >= targetCoin)
			{
				audio1.PlayOneShot(gameOverBlast);
				blankStar1.transform.GetChild (0).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
			}
			if(PlayerPrefs.GetInt("Earnings")+PlayerPrefs.GetInt("Tips") >= targetCoin + targetCoin / 2f)
			{
				blankStar2.transform.GetChild (0).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
			}
			if(PlayerPrefs.GetInt("Earnings")+PlayerPrefs.GetInt("Tips") >= targetCoin * 2f)
			{
				audio1.PlayOneShot(gameOverBlast);
				blankStar3.transform.GetChild (0).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
			}
			activate = false;

			Dictionary<string,string> eventValue = new Dictionary<string, string>();
			eventValue.Add("af_level", SceneManager.GetActiveScene().name + " Level " + ln + " Completed");
			// Sends the scene name and level number through AppsFlyer as a level-achieved rich
			// event.
			AppsFlyer.trackRichEvent("af_level_achieved", eventValue);
			//FB Event
			LogFbEventsForFastFood();
		}
	}
	/// <summary>
	/// Reads the row for this level number and inserts a new row only when none exists. Each update
	/// below then runs on its own condition. With no stored row, the served, lost and earned
	/// comparisons use the values finalView copied in from this run.
	/// </summary>
	public void Db()
	{
		string[] fetch = new string[]{"Level_No","Total_Coins","Earned_Now","Tips","Served","Lost","Stars"};
		string whereClause = " " + Game_Complition.Score_Table.Level_No + " = " + ln + " ";

		if(db!=null)
		{
			reader = db.fetchFromDatabase(SCORE_TABLE, fetch, whereClause);
		}
		bool scored = false;
		while(reader.Read())
		{
			scored = true;
			maxServedCount = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Served.ToString()));
			maxCountTips = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Tips.ToString()));
			maxCountBalance = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Total_Coins.ToString()));
			maxCountEarnedNow = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Earned_Now.ToString()));
			maxLostCount = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Lost.ToString()));
			maxStarCount = reader.GetInt32(reader.GetOrdinal(Game_Complition.Score_Table.Stars.ToString()));
		}
		reader.Close();
		reader = null;
		// A single string holding all seven values, comma-separated in enum column order, such as
		// "5,900,150,30,17,3,2".
		string[] values = new string[]{""
				+ ln + "," + (totalCoins+PlayerPrefs.GetInt("CFTotalCoins")) + "," + (PlayerPrefs.GetInt ("Earnings")+PlayerPrefs.GetInt("Tips")) + "," + (PlayerPrefs.GetInt ("Tips")) + "," + no_Of_Customer_Served + "," + no_Of_Customer_Lost + "," + (stars)};

		if(db!=null && !scored)
		{
			db.insertFieldstoDatabse(SCORE_TABLE,values);
		}
		if(no_Of_Customer_Served > maxServedCount || no_Of_Customer_Lost < maxLostCount)
		{
			UpDateServed();
		}
		// This is true whenever totalCoins is positive, since it adds totalCoins to the same
		// stored value on both sides.
		if(totalCoins+PlayerPrefs.GetInt("CFTotalCoins") > PlayerPrefs.GetInt("CFTotalCoins"))
		{
			UpDatetotalCoins();
		}
		if(PlayerPrefs.GetInt("Earnings")+PlayerPrefs.GetInt("Tips") > maxCountEarnedNow)
		{
			UpDateEarnedNow();
		}
		if(stars > maxStarCount)
		{
			UpDateStars();
		}
	}
	/// <summary>
	/// A better served or lost count rewrites Served, Tips and Lost together. The level number is
	/// compared as a quoted value.
	/// </summary>
	public void UpDateServed()
	{
		string whereClause = " " + Game_Complition.Score_Table.Level_No + " = '" + ln + "'";
		string[] fields = new string[]{""+
				 Game_Complition.Score_Table.Served + " = " + no_Of_Customer_Served + "," +Game_Complition.Score_Table.Tips +" = "+ PlayerPrefs.GetInt ("Tips") +"," + Game_Complition.Score_Table.Lost + " = " + no_Of_Customer_Lost};

		if(db!=null)
		{
			db.updateFieldstoDatabse(SCORE_TABLE,fields, whereClause);
		}
	}
	/// <summary>
	/// The where clause 1 = 1 matches every row, so Total_Coins is set to the same value throughout
	/// Score_Table.
	/// </summary>
	public void UpDatetotalCoins()
	{
		string whereClause = " " + 1 + " = " +1+ " ";
		string[] fields = new string[]{""+
				Game_Complition.Score_Table.Total_Coins + " = " + (totalCoins+PlayerPrefs.GetInt("CFTotalCoins"))};

		if(db!=null)
		{
			db.updateFieldstoDatabse(SCORE_TABLE,fields, whereClause);
		}
	}
	public void UpDateEarnedNow()
	{
		string whereClause = " " + Game_Complition.Score_Table.Level_No + " = '" + ln + "'";
		string[] fields = new string[]{""+
				Game_Complition.Score_Table.Earned_Now + " = " + (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips"))};

		if(db!=null)
		{
			db.updateFieldstoDatabse(SCORE_TABLE,fields, whereClause);
		}
	}
	public void UpDateStars()
	{
		string whereClause = " " + Game_Complition.Score_Table.Level_No + " = '" + ln + "'";
		string[] fields = new string[]{""+
				Game_Complition.Score_Table.Stars + " = " + stars};

		if(db!=null)
		{
			db.updateFieldstoDatabse(SCORE_TABLE,fields, whereClause);
		}
	}

	/// <summary>
	/// Only copies values into the max fields; nothing is saved here.
	/// </summary>
	public void finalView (int maxCountBal, int maxCountENow, int maxCountEarning, int maxCountTip, int maxLCount, int maxSCount)
	{
		maxCountBalance = maxCountBal;
		maxCountEarnedNow = maxCountENow;
		maxCountEarnings = maxCountEarning;
		maxCountTips = maxCountTip;
		maxLostCount = maxLCount;
		maxServedCount = maxSCount;
	}
	/// <summary>
	/// Each frame lerps from the previous displayed value toward the target, so the count eases in
	/// quickly and slows down. The final assignment snaps to the exact figure. For example, with a
	/// target of 300, the first frames show values near 0.
	/// </summary>
	public IEnumerator IncreaseCountEarnedNow()
	{
		int start = 0;
		float duration = 1.5f; 
		for(float timer = 0; timer < duration; timer += Time.deltaTime)
		{
			float progress = timer / duration;
			start = (int)Mathf.Lerp (start, PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin), progress);
			coinsCount.text = start.ToString ();
			yield return null;
		}
		coinsCount.text = (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin)).ToString();
		if(MainGameController.coinsDoubler)
		{
			StartCoroutine(IncreaseCoinsDoubler());
		}
	}
	/// <summary>
	/// Starts from the undoubled total and eases to twice that value over one second, after showing
	/// the doubler badge.
	/// </summary>
	public IEnumerator IncreaseCoinsDoubler()
	{
		coinsDoubler.SetActive(true);
		int start = PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin);
		float duration = 1f; 
		for(float timer = 0; timer < duration; timer += Time.deltaTime)
		{
			float progress = timer / duration;
			start = (int)Mathf.Lerp (start, (PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin))*2, progress);
			coinsCount.text = start.ToString ();
			yield return null;
		}
		coinsCount.text = ((PlayerPrefs.GetInt ("Earnings") + PlayerPrefs.GetInt ("Tips") + (bonusCoin))*2).ToString();
	}
	/// <summary>
	/// The two very short waits split the disable and enable across separate frames.
	/// </summary>
	private IEnumerator RefreshingMainUI()
	{
		yield return new WaitForSeconds (0.001f);
		mainUi.enabled = false;
		yield return new WaitForSeconds (0.001f);
		mainUi.enabled = true;
	}
	/// <summary>
	/// First link of a chain: earnings count up over 2 seconds, then tips, then the total, then the
	/// doubled total if the doubler is on. The animation and coin sound play only when Earnings
	/// plus Tips is positive.
	/// </summary>
	public IEnumerator IncreaseCountEarnings()
	{
		if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") > 0)
		{
			anim1.enabled = true;
			anim1.Play ("earningsanim");
			audio1.PlayOneShot(coinSound);
		}
		int start = 0;
		float duration = 2; 
		for(float timer = 0; timer < duration; timer += Time.deltaTime)
		{
			float progress = timer / duration;
			start = (int)Mathf.Lerp (start, PlayerPrefs.GetInt ("Earnings"), progress);
			earnings.text = start.ToString ();
			yield return null;
		}
		earnings.text = PlayerPrefs.GetInt ("Earnings").ToString ();
		// Set just before tips start, so the check in IncreaseCountTips always passes when this
		// chain starts it.
		completed = true;
		StartCoroutine (IncreaseCountTips ());
	}
	public IEnumerator IncreaseCountTips()
	{
		if(completed)
		{
			if(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") > 0)
			{
				anim2.enabled = true;
				anim2.Play("TipsAnim");
			}
			int start = 0;
			float duration = 2; 
			for(float timer = 0; timer < duration; timer += Time.deltaTime)
			{
				float progress = timer / duration;
				start = (int)Mathf.Lerp (start, PlayerPrefs.GetInt ("Tips"), progress);
				tips.text = start.ToString ();
				yield return null;
			}
			tips.text = PlayerPrefs.GetInt ("Tips").ToString ();
		}
		// The total is counted even when the tips step is skipped.
		StartCoroutine (IncreaseCountEarnedNow ());
	}
	public void MenuClick()
	{
		Offers.instance.ShowTips();
		StartCoroutine (sceneChanging ());
	}
	/// <summary>
	/// Pauses the background music, hides the coin and diamond buttons if shown, then loads scene
	/// 0.
	/// </summary>
	IEnumerator sceneChanging()
	{
		yield return new WaitForSeconds (0);
		Menu.instance.bgAudioSource.GetComponent<AudioSource>().Pause();
		if(Offers.instance.coinDiamondButtons.activeInHierarchy)
		{
			Offers.instance.coinDiamondButtons.SetActive(false);
		}
		SceneManager.LoadScene(0);
	}
	/// <summary>
	/// On a passed run, the next level is stored through the scene's database component before
	/// loading scene 1. On a failed run the same scene is loaded without storing anything. Both
	/// paths stop this screen's coroutines first.
	/// </summary>
	public void Reload()
	{
		if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoin)
		{
			switch (index) 
			{
			case 2:
				dbff.setLevel (ln + 1, ln);
				break;
			case 3:
				dbsf.setLevel (ln + 1, ln);
				break;
			case 4:
				dbcf.setLevel (ln + 1, ln);
				break;
			case 5:
				dbbf.setLevel (ln + 1, ln);
				break;
			case 6:
				dbpf.setLevel (ln + 1, ln);
				break;
			case 7:
				dbif.setLevel (ln + 1, ln);
				break;
			case 8:
				dbuf.setLevel (ln + 1, ln);
				break;
			case 9:
				dbsuf.setLevel (ln + 1, ln);
				break;
			case 10:
				dbchf.setLevel (ln + 1, ln);
				break;
			case 11:
				dbtf.setLevel (ln + 1, ln);
				break;
			case 12:
				dbsaf.setLevel (ln + 1, ln);
				break;
			case 13:
				dbsnf.setLevel (ln + 1, ln);
				break;
			case 14:
				dbbef.setLevel (ln + 1, ln);
				break;
			case 15:
				dbicf.setLevel (ln + 1, ln);
				break;
			}
			StopAllCoroutines ();
			if(Offers.instance.coinDiamondButtons.activeInHierarchy)
			{
				Offers.instance.coinDiamondButtons.SetActive(false);
			}
			SceneManager.LoadScene (1);
		}
		else 
		{
			StopAllCoroutines ();
			if(Offers.instance.coinDiamondButtons.activeInHierarchy)
			{
				Offers.instance.coinDiamondButtons.SetActive(false);
			}
			SceneManager.LoadScene (1);
		}
	}
	/// <summary>
	/// When the app is paused, the coin total is written again, because the player may leave from
	/// this screen.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus == true) {
			UpDatetotalCoins ();
		}
	}
	/// <summary>
	/// After one second, shows the one-time offer when Offers allows it. Levels 9, 18, 27 and 36
	/// get the first offer and level 40 gets the second. The loop only matches ln, so at most one
	/// offer is shown.
	/// </summary>
	private IEnumerator ShowOffers()
	{
		yield return new WaitForSeconds(1);
		for(int i = 1;i<=40; i++)
		{
			if(ln == i && Offers.instance.oneTimeOfferStatus)
			{
			if(i == 9 || i == 18 || i == 27 || i == 36)
					{
						oneTimeOfferProductId = "com.jaltedex.cookinggame.onetimeoffer1";
						Offers.instance.oneTimeOfferDiamonds.text = Offers.instance.oneTimeOffer1Diamond;
						Offers.instance.oneTimeOfferCoins.text = Offers.instance.oneTimeOffer1Coin;
						// The price text is read from PlayerPrefs under the product id, and the
						// crossed-out price is twice the stored micros value.
						Offers.instance.oneTimeOfferPrice.text = PlayerPrefs.GetString(oneTimeOfferProductId);
				Offers.instance.oneTimeOfferDummyPrice.text = (PlayerPrefs.GetFloat(oneTimeOfferProductId + ".priceinmicros") * 2).ToString();
						Offers.instance.oneTimeOffer.SetActive(true);
					}
				if(i == 40)
				{
					oneTimeOfferProductId = "com.jaltedex.cookinggame.onetimeoffer2";
					Offers.instance.oneTimeOfferDiamonds.text = Offers.instance.oneTimeOffer2Diamond;
					Offers.instance.oneTimeOfferCoins.text = Offers.instance.oneTimeOffer2Coin;
					Offers.instance.oneTimeOfferPrice.text = PlayerPrefs.GetString(oneTimeOfferProductId);
					Offers.instance.oneTimeOfferDummyPrice.text = (PlayerPrefs.GetFloat(oneTimeOfferProductId + ".priceinmicros") * 2).ToString();
					Offers.instance.oneTimeOffer.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Only scene 2 logs these: levels 10, 20, 30 and 40 log a Firebase event, and levels 10 and 20
	/// also log a Facebook app event.
	/// </summary>
	public void LogFbEventsForFastFood()
	{
		if(ln == 10)
		{
			if(SceneManager.GetActiveScene().buildIndex == 2)
			{
				AnalyticsLevelUp("Fastfood Level 10 Event");
				var parameters = new Dictionary<string, object>();
				parameters["fb_mobile_level_achieved"] = ln.ToString();
				FB.LogAppEvent("fb_mobile_level_achieved",
					parameterDictionary: parameters);
			}
		}
		else if(ln == 20)
		{
			if(SceneManager.GetActiveScene().buildIndex == 2)
			{
				AnalyticsLevelUp("Fastfood Level 20 Event");
				var parameters = new Dictionary<string, object>();
				parameters["fb_mobile_tutorial_completion"] = ln.ToString();
				FB.LogAppEvent("fb_mobile_tutorial_completion",
					parameterDictionary: parameters);
			}
		}
		else if(ln == 30)
		{
			if(SceneManager.GetActiveScene().buildIndex == 2)
			{
				AnalyticsLevelUp("Fastfood Level 30 Event");
			}
		}
		else if(ln == 40)
		{
			if(SceneManager.GetActiveScene().buildIndex == 2)
			{
				AnalyticsLevelUp("Fastfood Level 40 Event");
			}
		}
	}

	/// <summary>
	/// Logs the restaurant name (build index minus 2 into ShopTitle), level number and current coin
	/// and diamond balances; it needs a scene index of 2 to 15.
	/// </summary>
	public void AnalyticsLevelUp(string eventName)
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName,
			new Firebase.Analytics.Parameter("shop_name", ShopTitle[SceneManager.GetActiveScene().buildIndex - 2]),
			new Firebase.Analytics.Parameter("level_no", (long)ln),
			new Firebase.Analytics.Parameter("total_coins",PlayerPrefs.GetInt("CFTotalCoins").ToString()),
			new Firebase.Analytics.Parameter("total_diamonds",PlayerPrefs.GetInt("CFTotalDiamonds").ToString()));
	}

	/// <summary>
	/// Sends the scene name and the enum member name Level_No, not the level number.
	/// </summary>
	public void AnalyticsLevelFailed()
	{
		Firebase.Analytics.FirebaseAnalytics.LogEvent(
			Firebase.Analytics.FirebaseAnalytics.EventLevelStart,
			new Firebase.Analytics.Parameter("shop_name", SceneManager.GetActiveScene().name),
			new Firebase.Analytics.Parameter("level_no", Game_Complition.Score_Table.Level_No.ToString()));
	}

	public void ShowPollfishSurveyDiamonds()
	{
	}

	public void ShowFyberOfferwallDiamonds()
	{
	}

	/// <summary>
	/// Calls a native Android plugin through AndroidJavaObject; the using block disposes the Java
	/// reference once the call returns.
	/// </summary>
	public void makeToast(string toast, int length)
	{
		using (AndroidJavaObject nativeToastInstance = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras", new object[0]))
		{
			nativeToastInstance.Call("makeToast", toast, length);
		}
	}

	/// <summary>
	/// Generic handler that hides whatever object is passed in.
	/// </summary>
	public void OnClickHideFunction(GameObject hide)
	{
		hide.SetActive(false);
	}
}
