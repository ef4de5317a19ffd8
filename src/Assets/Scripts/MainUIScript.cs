using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using I2.Loc;
using UnityEngine.UI;
using Firebase.Messaging;
using Firebase.Analytics;

public class MainUIScript : MonoBehaviour {

	public static MainUIScript instance;

	public GameObject DBMS;

	private ConnectDB db;
	private DatabaseUI dbUI;

	private int coins;

	public GameObject levelScreen, kitchenScreen, kitchenMask;
	public Text diamondsCount;

	private int diamond;

	private Kitchen_Upgrade ku;

	string[] shopLogoName = { "FastFood", "SeaFood", "ChineseFood", "BarbecueFood", "PizzaFood", "IndianFood",
		"USAFood", "SushiFood", "ChocolateFood", "TribalFood", "SaladFood", "SnowFood", "BeachFood", "IceCreamFood" };

	string[] ShopTitle = { "Fast Food", "Seafood", "Chinese", "Barbeque", "Pizza", "Indian",
						   "USA", "Sushi", "Chocolate", "Tribal", "Salad", "Snow", "Beach", "IceCream" };

	int[] coinForShop = { 0, 25000, 15000, 15000, 15000, 15000, 15000, 15000, 15000, 20000, 15000, 15000, 20000, 15000 };

	int[] diamonForShop = { 0, 35, 25, 25, 25, 25, 25, 25, 25, 30, 25, 25, 30, 20 };

	private int dbCoin, dbDiamond;

	public static int HelpShopNumber = 1;

	public GameObject achievementButton, settingsButton, insufficientCoinDiamond, unlockPanel;

	public Image LogoImg, commonUnlockPanel;
	public Text titleText, coinText, diamondText, freeshopText;
	public Button previewBtn, unlockBtn;

	Animator anim;
	Animator animChild;

	public GameObject chooseLanguagePopup, tapHelpPanel;

	CanvasGroup cg;

	public Button offerButton, gameOverOfferButton, tapHelpPanelCloseButton;

	Vector3 tempPos;

	void Awake(){
		
		instance = this;

		db = DBMS.GetComponent<ConnectDB> ();
		dbUI = DBMS.GetComponent<DatabaseUI> ();

		ku = kitchenMask.GetComponent<Kitchen_Upgrade> ();

		if(SceneManager.GetActiveScene().buildIndex == 0){
			if(PlayerPrefs.GetInt("ChooseLangaugePopUpShown") != 1)
				chooseLanguagePopup.SetActive(true);
			cg = chooseLanguagePopup.GetComponent<CanvasGroup>();
		}

		//check the game language
		if(!PlayerPrefs.HasKey("GameLanguage")){ //first time checking language
			PlayerPrefs.SetString("GameLanguage", "English");
		}			

		if(!PlayerPrefs.HasKey("CFTotalCoins")) //Fresh installation of the game
			PlayerPrefs.SetInt("CFTotalCoins", 0);

		if(!PlayerPrefs.HasKey("CFTotalDiamonds")) //Fresh installation of the game
			PlayerPrefs.SetInt("CFTotalDiamonds", 0);

		if(!PlayerPrefs.HasKey("CFOutOfTimeCount"))
			PlayerPrefs.SetInt("CFOutOfTimeCount", 5);

		if(!PlayerPrefs.HasKey("CFInstantCook"))
			PlayerPrefs.SetInt("CFInstantCook", 5);

		if(!PlayerPrefs.HasKey("CFBurnProofer"))
			PlayerPrefs.SetInt("CFBurnProofer", 5);

		if(!PlayerPrefs.HasKey("CFCoinsDoubler"))
			PlayerPrefs.SetInt("CFCoinsDoubler", 5);

	}

	public void HideChooseLanguagePopUp(){

		if(PlayerPrefs.GetInt("ChooseLangaugePopUpShown") != 1){
			PlayerPrefs.SetInt("ChooseLangaugePopUpShown", 1);
			chooseLanguagePopup.SetActive(false);
		}
	}
		
	void OnEnable () {

		if(Offers.instance != null){
			Offers.instance.coinText.text = PlayerPrefs.GetInt("CFTotalCoins").ToString();
			Offers.instance.diamondText.text = PlayerPrefs.GetInt("CFTotalDiamonds").ToString();

			Offers.instance.EnableButtonClicks();
		}

		if(SceneManager.GetActiveScene().buildIndex == 0){
			if(tapHelpPanel != null){
				tempPos = tapHelpPanel.transform.GetChild(0).gameObject.transform.position;
			}
			StartCoroutine(showAllButtons());

		}
		if(SceneManager.GetActiveScene().buildIndex == 0 && 
			PlayerPrefs.GetInt("CFTotalCoins") > 0 && PlayerPrefs.GetInt("CFTaphelp") != 1){
			tapHelpPanel.SetActive(true);
			PlayerPrefs.SetInt("CFTaphelp", 1);
		}
	}

	public void UpdateScore(int coin, int diamond){
		PlayerPrefs.SetInt ("CFTotalCoins", coin);
		PlayerPrefs.SetInt ("CFTotalDiamonds", diamond);
	}

	void check(){
		IDataReader reader = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Coins_For_Upgrade", "Diamonds_For_Upgrade" },
			"Ingredient_Id='" + name.Replace("'", "''") + "'");
		while(reader.Read ()) {
			dbCoin = reader.GetInt32 (0);
			dbDiamond = reader.GetInt32 (1);
		}
		reader.Close ();
		reader = null;
	}


	public void StartFunction(int shopNum, bool unlockedStatus, bool ServerStatus, string shopStr){

		PlayerPrefs.SetInt ("StateSelected", shopNum);

		if(unlockedStatus){
			AssetBundleManager.bundleManagerInstance.LoadShop(shopNum-1);
		} else{ //if shopstatus is locked

			if(ServerStatus == false){ //use offline method to download
				if(PlayerPrefs.GetInt("CF"+ shopStr +"Unlocked") == 0){ //if user unlock status is 0
					ChangeUnlockStatus();
					unlockPanel.SetActive(true);
				} else if(PlayerPrefs.GetInt("CF"+ shopStr +"Unlocked") == 1){ //if user unlocked status is 1
					AssetBundleManager.bundleManagerInstance.LoadShop(shopNum-1);//load the shop that was previously downloaded
				}
			} else { //Server Status is true, so use the server download method
				if(PlayerPrefs.GetInt("CF"+ shopStr +"Unlocked") == 1 && PlayerPrefs.GetInt("CF"+ shopStr + "alreadyDownloaded") == 1){ //if shop unlocked and already downloaded
					AssetBundleManager.bundleManagerInstance.LoadShop(shopNum-1);
				} else if(PlayerPrefs.GetInt("CF"+ shopStr +"Unlocked") == 1 && PlayerPrefs.GetInt("CF"+ shopStr + "alreadyDownloaded") == 0){
					unlockPanel.SetActive(true);
					AssetBundleManager.bundleManagerInstance.PanelRef();
					AssetBundleManager.bundleManagerInstance.downloadingStatus.SetActive(true);
					AssetBundleManager.bundleManagerInstance.lockedStatus.SetActive(false);
					AssetBundleManager.bundleManagerInstance.DownloadAsset(shopNum - 1);
				}
				else { //Checking only for shop unlocked status
					ChangeUnlockStatus();
					unlockPanel.SetActive(true);
					if(PlayerPrefs.GetInt("CF" + shopStr + "Unlocked") == 1){
						AssetBundleManager.bundleManagerInstance.DownloadAsset(shopNum - 1); //try downloading the shop
					}
				}
			} //Check for Server Status
		}
	}

	void ChangeUnlockStatus(){
		AssetBundleManager.bundleManagerInstance.PanelRef();
		AssetBundleManager.bundleManagerInstance.downloadingStatus.SetActive(false); 
		AssetBundleManager.bundleManagerInstance.lockedStatus.SetActive(true);
	}

	public void startButton(int num){
		
		DBMS.SetActive (false);
		HideChooseLanguagePopUp();

		GameOverUpdate.insufficient = false;
		GameOverUpdate.itemUpgradedCountAtIndex = 0;
		GameOverUpdate.updateItemsLength = 0;

		if(num != 1){ //not the first shop

		LogoImg.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>(shopLogoName[num - 1]);
		titleText.text = ShopTitle[num - 1];
			titleText.GetComponent<Localize>().Term = ShopTitle[num - 1];
		coinText.text = coinForShop[num - 1].ToString ();
		diamondText.text = diamonForShop [num - 1].ToString ();

		unlockBtn.onClick.RemoveAllListeners();
		unlockBtn.onClick.AddListener(delegate { UnlockShop(num); }); 

		previewBtn.onClick.RemoveAllListeners();
		previewBtn.onClick.AddListener(delegate { PreviewShop(num); }); 

	}

	switch(num){
	 	case 1:
			StartFunction(num, true, false, null);
			break;

	 	case 2:
			StartFunction(num, false, true, "SeaFood");
			break;

		case 3:
			StartFunction(num, false, true, "ChineseFood");
			break;

		case 4:
			StartFunction (num, false, true, "Barbeque");
			break;

		case 5:
			StartFunction (num, false, true, "PizzaFood");
			break;

		case 6:
			StartFunction (num, false, true, "IndianFood");
			break;

		case 7:
			StartFunction (num, false, true, "USAFood");
			break;

		case 8:
			StartFunction (num, false, true, "SushiFood");
			break;

		case 9:
			StartFunction (num, false, true, "ChocolateFood");
			break;
		case 10:
			StartFunction (num, false, true, "TribalFood");
			break;

		case 11:
			StartFunction (num, false, true, "SaladFood");
			break;

		case 12:
			StartFunction (num, false, true, "SnowFood");
			break;

		case 13:
			StartFunction (num, false, true, "BeachFood");
			break;

		case 14:
			StartFunction (num, false, true, "IceCreamFood");
			break;
	}
}

public void ShowKitchen(int shopNo){
		if(dbUI.getLevelUnlocked()==1){
			OnClickShowFunction(levelScreen);
		} else if(dbUI.getLevelUnlocked()>=2){
			OnClickShowFunction(kitchenScreen);
		}
}

	public void UnlockNewShop(int coins, int diamonds, string playerPrefName, bool serverStatus, 
		GameObject UnlockPanel, int shopNum){
		
		if(PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds)
		{
			PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") - coins);
			PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") - diamonds);
			PlayerPrefs.SetInt (playerPrefName, 1);
			ShopController.instance.ChangingShopStatus ();

			AnalyticsUnlockedShop(shopNum);
			Dictionary<string, string> eventValues = new Dictionary<string, string>();
			eventValues.Add("af_description", shopLogoName[shopNum] + "Unlocked");
			AppsFlyer.trackRichEvent("af_achievement_unlocked", eventValues);
			if (serverStatus == true) {
				AssetBundleManager.bundleManagerInstance.DownloadAsset (shopNum);
			}
				else {
					OnClickHideFunction (UnlockPanel);
				}
			} else {

				OnClickShowFunction (insufficientCoinDiamond);
				//when the player clicks the yes button of the shortage panel the UI moves to the coin or diamond screen
				insufficientCoinDiamond.transform.GetChild (0).transform.GetChild (3).GetComponent<Button> ().onClick.AddListener (() => {
					insufficientCoins_Diamonds_Check (coins);
				});
			}
		}

		private void insufficientCoins_Diamonds_Check(int coins){
			if(PlayerPrefs.GetInt("CFTotalCoins") < coins){
				Offers.instance.CoinScreenClick();
			} else{
				Offers.instance.DiamondScreenClick();
			}
		}

		public void PreviewShop(int shop){
			
			switch (shop) {

			case 2:
				PlayVideo ("tPNMcpTybPc");
				break;

			case 3:
				PlayVideo ("xxuDLtKbDIk");
				break;

			case 4:
				PlayVideo ("vDMEwkNfzUI");
				break;

			case 5:
				PlayVideo ("0qO0wMty4-M");
				break;

			case 6:
				PlayVideo ("u5xdP_4TdTA");
				break;

			case 7:
				PlayVideo ("YWoP31yAVJg");
				break;

			case 8:
				PlayVideo ("jZLtiQs6Xn8");
				break;

			case 9:
				PlayVideo ("AXJw3MKNH64");
				break;

			case 10:
				PlayVideo ("O28nslUyV2M");
				break;

			case 11:
				PlayVideo ("x6cNKk7Gk2Y");
				break;
			case 12:
				PlayVideo ("zs5-xy6_d2E");
				break;
			case 13:
				PlayVideo ("nMfHjqurUko");
				break;
			case 14:
				PlayVideo ("_YG8iyqvXjk");
				break;

			}
		}

		public void PlayVideo(string videoId){
			#if UNITY_ANDROID
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.outthinking.NativePlugin"))
			{
				AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

				pluginClass.CallStatic("openYoutube", currentActivity, videoId);
			}
			#endif
		}

	public void UnlockShop(int shop){
		if(shop < 2 || shop > 14)
			return;

		//the barbecue shop keeps its older preference key
		string shopKey = (shop == 4) ? "Barbeque" : shopLogoName[shop - 1];
		UnlockNewShop(coinForShop[shop - 1], diamonForShop[shop - 1], "CF" + shopKey + "Unlocked", true, null, shop - 1);
	}

	public void internetConnectionFailed(){
		if(AssetBundleManager.InternetStatus()){
			if(EventsUI.instance.noInternetConnection.activeInHierarchy)
				EventsUI.instance.noInternetConnection.SetActive(false);
			AssetBundleManager.bundleManagerInstance.DownloadAsset(PlayerPrefs.GetInt("CurrentShopNumDownloading"));
		} else {
			EventsUI.instance.HideOpenedPanelsOnInternetFailed();
		}
	}

	#region screenclosing

	public void screenClosing(GameObject obj) {
		StartCoroutine (animationGoingBackScreen (obj));
	}

	IEnumerator animationGoingBackScreen(GameObject obj){
		anim = obj.GetComponent<Animator> ();
		animChild = (obj.transform.GetChild (0)).GetComponent<Animator> ();
		animChild.Play ("ScreenGoingBackward");
		anim.Play ("BackPanelClosingAnim");

		yield return new WaitForSeconds (1f);

		obj.SetActive (false);
	}

	public void screenClosingMainGame(GameObject obj) {
		StartCoroutine (animationGoingBackScreenMainGame (obj));
	}

	IEnumerator animationGoingBackScreenMainGame(GameObject obj){
		anim = obj.GetComponent<Animator> ();
		animChild = (obj.transform.GetChild (0)).GetComponent<Animator> ();
		animChild.Play ("ScreenGoingBackwardMainGame");
		anim.Play ("BackPanelClosingAnim");

		yield return new WaitForSeconds (1f);

		obj.SetActive (false);
	}


	#endregion

	public void levelBackButton(){
		if(dbUI.getLevelUnlocked()==1){
			if (SceneManager.GetActiveScene ().buildIndex == 0) {
				OnClickHideFunction (levelScreen);
			} else {
				OnClickShowFunction (kitchenScreen);
				OnClickHideFunction (levelScreen);
			}
		} else {
			OnClickShowFunction (kitchenScreen);
			OnClickHideFunction (levelScreen);
		}
	}

	public void StartPage(){
		SceneManager.LoadScene (0);
	}

	public void ResetDailyRewardsPanelActiveStatus(){
		Notification.panelActiveStatus = false;
		Offers.instance.ShowShopOfferOrBigOffer ();
	}

	public void OnClickShowFunction(GameObject show){
		show.SetActive (true);
	}

	public void OnClickHideFunction(GameObject hide){
		hide.SetActive (false);
	}

	IEnumerator showAllButtons(){

		yield return new WaitForSeconds(0.2f);

		Offers.instance.coinDiamondButtons.SetActive(true);
		achievementButton.SetActive(true);
		settingsButton.SetActive(true);
	}

	public void InstallAppPanelClosing(GameObject obj) {
		obj.GetComponent<TweenScale>().PlayReverse();
		StartCoroutine (animationInstallApp (obj));
	}

	IEnumerator animationInstallApp(GameObject obj){
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<TweenScale>().PlayForward();
		obj.transform.parent.gameObject.SetActive (false);
	}

	public void CoinScreenClick(){
		if(PlayerPrefs.GetInt("ProductPriceInitializedStatus") != 1)
			InApp_NoAds.instance.Query();
		if(Offers.instance != null)
			Offers.instance.CoinScreenClick();
	}

	public void DiamondScreenClick(){
		if(PlayerPrefs.GetInt("ProductPriceInitializedStatus") != 1)
			InApp_NoAds.instance.Query();
		
		if(Offers.instance != null)
			Offers.instance.DiamondScreenClick();
	}

	public void HideTapHelpPanel(){
		tapHelpPanel.transform.GetChild(0).gameObject.transform.position = tempPos;
		iTween.MoveTo(tapHelpPanel.transform.GetChild(0).gameObject,
			iTween.Hash("position", tapHelpPanelCloseButton.transform.position - new Vector3(1f, -1f, 0f), "time", 0.3f));
		iTween.ScaleTo(tapHelpPanel.transform.GetChild(0).gameObject,
			iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.3f));
		
		StartCoroutine(HideTapHelp());
	}

	IEnumerator HideTapHelp(){
		yield return new WaitForSeconds(0.31f);
		tapHelpPanel.transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
		tapHelpPanel.transform.GetChild(0).GetComponent<TweenScale>().PlayForward();
		
		for(int i = 0; i <= 4; i++){
			tapHelpPanel.transform.GetChild(0).GetChild(2).GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
			tapHelpPanel.transform.GetChild(0).GetChild(2).GetChild(i).GetComponent<TweenScale>().PlayForward();
		}
		Destroy(tapHelpPanel.transform.GetChild(0).gameObject.GetComponent<iTween>());
		tapHelpPanel.transform.GetChild(0).gameObject.transform.position = tempPos;

		tapHelpPanel.SetActive(false);
	}

	public void makeToast(string toast, int length){
		#if UNITY_ANDROID && !UNITY_EDITOR
		using(AndroidJavaObject android = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras")){
			android.Call("makeToast", toast, length);
		}
		#endif
	}

	public void AnalyticsUnlockedShop(int shop) {
		FirebaseAnalytics.LogEvent(
			FirebaseAnalytics.EventUnlockAchievement,
			new Parameter("shop_name", shopLogoName[shop] + "Unlocked"),
			new Parameter("total_coins", PlayerPrefs.GetInt("CFTotalCoins").ToString()),
			new Parameter("total_diamonds", PlayerPrefs.GetInt("CFTotalDiamonds").ToString())
		);
	}
}
