/*
 * Downloads a remote JSON offer configuration at startup on a worker thread, turns its ON/OFF
 * switches and value lists into public flags and strings, and builds combo offer cards from a
 * prefab. A push-version check decides whether those offers are shown; if they are, a countdown
 * computed from the server's timestamp keeps them visible until the period runs out, and
 * ResetOffer then hides them and shows a no-offers message. When the super sale is on, its image
 * is downloaded or read back from persistent storage and shown on the offer screen once ready. The
 * public methods switch between the coin, diamond, booster and offer tabs, wire buttons to
 * purchase and reward handlers on other singletons, and mirror the coin and diamond totals kept in
 * PlayerPrefs.
 */
using System.Collections;
using System.Threading;
using System.IO;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using LitJson;
using System;
using System.Globalization;

public class Offers : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Awake; other scripts and OpenOffersPage reach the component through it.
	/// </summary>
	public static Offers instance = null;

	private string offersJsonURL = "https://www.offers-host.example/media/mobile-apps/cookingfest/offers/offers.JSON";
	private string offersJsonIosURL = "https://www.offers-host.example/media/mobile-apps/cookingfest/ios/offers.JSON";

	/// <summary>
	/// Raw downloaded JSON text, with double backslashes removed before it is parsed into data.
	/// </summary>
	private string jsonString;

	private string iconsDirPath;
	private string imagePath;

	/// <summary>
	/// th runs DownloadOfferJSON and th1 runs CheckAndDownloadSuperSaleOfferImage, each started
	/// once per successful trigger.
	/// </summary>
	private Thread th;
	private Thread th1;

	private bool isSuperSaleOfferImageReady = false;

	private Coroutine CheckInternet;
	private Coroutine countDownTimer;
	/// <summary>
	/// Set before the download thread starts, so CheckNet's loop stops and no second download
	/// begins.
	/// </summary>
	private bool coroutienCalled = false;

    public bool jsonDownloaded = false;

	private WWW loadfile;
	private JsonData data;

	/// <summary>
	/// pushVersion is compared with the value stored in PlayerPrefs to decide whether offers are
	/// switched on; superSalePushVersion decides whether the cached super sale image is replaced.
	/// </summary>
	private int pushVersion;
	private int timePeriod;
	private int superSalePushVersion;

	/// <summary>
	/// Shared countdown state: TotalTimeInSeconds is the full offer period plus one second, and
	/// timeInSeconds is what remains; both are static, so they outlive scene loads.
	/// </summary>
	public static int timeInSeconds,TotalTimeInSeconds;
	public static int noOfComboOffers;

	private TimeSpan difference;
	private DateTime ServerDateTime;

	/// <summary>
	/// Raw "ON"/other strings from the JSON; the matching public bools below are true only when the
	/// string is exactly "ON".
	/// </summary>
	private string tempcomboOfferStatus;
	private string tempSuperSaleOfferStatus;
	private string tempOneTimeOfferStatus;
	private string tempShopOfferStatus;
	private string tempBigOfferStatus;
	private string tempOutOfTimeStatus;
	private string tempboolFyberOfferWallGems;
	private string tempboolSurveyGems;
	private string tempboolWatchVideo;

	public bool comboOfferStatus;
	public bool superSaleOfferStatus;
	public bool oneTimeOfferStatus;
	public bool shopOfferStatus;
	public bool bigOfferStatus;
	public bool outOfTimeStatus;

	public bool fyberOfferWallGemsAvailable;
	public bool surveyDiamondsAvailable;
	public bool watchVideoAdForCoins;

	public static bool queried;
	public static bool shopOrBigOfferShown;

	/// <summary>
	/// Extra-amount strings per coin and diamond tier, eight each, indexed in the same order as
	/// coinsOfferObjects and diamondsOfferObjects.
	/// </summary>
	public string [] coinsExtracoinValues;
	public string [] diamondsExtradiamondValues;
	public string [] comboOffersExtraCoinsValues;
	public string [] comboOffersExtraDiamondsValues;
	public string [] comboOffersInAppIds;

    public bool OfferOn;
	public GameObject [] comboOffersObjects;
	public GameObject comboOffersPrefab;
    public GameObject superSaleOffersPrefab;
	/// <summary>
	/// Exactly eight slots, matching the eight tiers read from the JSON's Coins and Diamonds
	/// arrays.
	/// </summary>
	public GameObject[] coinsOfferObjects = new GameObject[8];
	public GameObject[] diamondsOfferObjects = new GameObject[8];
    public GameObject parentCombo;

    public GameObject LoadingPanel;
    public GameObject FbConnectPanel;

    public GameObject coinScreen, diamondScreen, boosterScreen;
	public GameObject OfferScreen;

    public GameObject parentScreen; 
	public GameObject timeObject;

	public GameObject videoRewardPanel;
	public GameObject surveyRewardPanel;
	public GameObject coinDiamondButtons;

	public GameObject superSaleOffersPanel;
	public GameObject oneTimeOffer;
	public GameObject shopOffersPanel;
	public GameObject bigOffersPanel;

	public GameObject loadingCanvas;

	public Text timeText;
	public Text noInternetText;
	public Text coinText,diamondText;
    public Text superSalePrice;

	public Image coinBtn, diamondBtn, boosterBtn;
    public Image OfferBtn;
	public Image closeBtn;

    public Image superSaleImg; 

    public Button freeCoins;
	public Button freeDiamonds;
	public Button specialOfferCloseButton;
	public Button noAdsButton;
	public Button OffersButton;
	public Button freeButton;

	public Button shopOfferCloseButton;
	public Button bigOfferCloseButton;

	public Text tipText;
	private string[] tips = { "Tips: Upgrade your kitchen to cook faster and earn more coins",
							"Tips: Serve customers faster to earn more tips",
							"Tips: Cook and keep food ready to serve customers quickly",
							"Tips: Come and play our game daily to get daily rewards",
							"Tips: Connect and invite friends on facebook to earn free coins and diamonds",
							"Tips: Upgrade chef recommended items first to make game easier to play",
							"Tips: Complete the achievements to get free coins",
							"Tips: Keep checking our exciting offers" };

	#region Special Offer

	public Text oneTimeOfferDiamonds;
	public Text oneTimeOfferCoins;
	public Text oneTimeOfferDummyPrice;
	public Text oneTimeOfferPrice;

	public Text shopOfferContentText;
	public Text shopOfferDummyPrice;
	public Text shopOfferDiamonds;
	public Text shopOfferCoins;
	public Text shopOfferPrice;

	public Text bigOfferDiamonds;
	public Text bigOfferCoins;
	public Text bigOfferDummyPrice;
	public Text bigOfferPrice; 
	#endregion


	public Text outOfTimeCount;
	public Text instaCookCount;
	public Text burnProoferCount;
	public Text coinsDoublerCount;

	public string superSaleInAppId;
	public string superSaleOfferImageURL;
	public string superSaleOffersExtraCoinValue;
	public string superSaleOffersExtraDiamondsValue;

	[HideInInspector]
	public string oneTimeOffer1Coin;
	[HideInInspector]
	public string oneTimeOffer1Diamond;
	[HideInInspector]
	public string oneTimeOffer2Coin;
	[HideInInspector]
	public string oneTimeOffer2Diamond;

	public string shopOfferCoinsValues;
	public string shopOfferDiamondsValues;
	public string shopOfferInAppId;

	public string bigOfferCoinValues;
	public string bigOfferDiamondValues;
	public string bigOfferInAppId;

	/// <summary>
	/// True while one of the shop tabs is open; CloseOffer clears it 0.3 seconds after hiding the
	/// parent screen.
	/// </summary>
	public bool screenEnabled = false;

	public void EnableButtonClicks()
	{
		// No Ads Button Click Enable 
		if(GameObject.FindGameObjectWithTag("NoAds") != null)
		{
			// RemoveAllListeners before AddListener keeps handlers from stacking up when OnEnable
			// runs again on the same buttons.
			noAdsButton = GameObject.FindGameObjectWithTag("NoAds").GetComponent<Button> ();
			noAdsButton.onClick.RemoveAllListeners ();
			noAdsButton.onClick.AddListener (() =>
				{
					InApp_NoAds.instance.NoAds();
				});
		}
		// Offer Button Click Enable 
		if(GameObject.FindGameObjectWithTag("Offer") != null)
		{
			OffersButton = GameObject.FindGameObjectWithTag("Offer").GetComponent<Button> ();
			OffersButton.onClick.RemoveAllListeners ();
			OffersButton.onClick.AddListener (() =>
				{
					OfferScreenClick();
				});
		}
		// Fb Connct Panel 
		if(GameObject.FindGameObjectWithTag("FbConnect") != null)
		{
			freeButton = GameObject.FindGameObjectWithTag("FbConnect").GetComponent<Button> ();
			freeButton.onClick.RemoveAllListeners ();
			freeButton.onClick.AddListener (() =>
				{
			      	OpenFbPanel();
				});
		}

		// The free coins and free diamonds buttons each get two listeners, run in the order added:
		// first the connect panel opens, then the reward click is forwarded.
		freeCoins.onClick.RemoveAllListeners ();
		freeCoins.onClick.AddListener (() =>
			{
				MainUIScript.instance.OnClickShowFunction(FbConnectPanel);
			});
		freeCoins.onClick.AddListener (() =>
			{
				FBholder.instance.FreeCoinsClick ();
			});

		freeDiamonds.onClick.RemoveAllListeners ();
		freeDiamonds.onClick.AddListener (() =>
			{
				MainUIScript.instance.OnClickShowFunction (FbConnectPanel);
			});
		freeDiamonds.onClick.AddListener (() =>
			{
				FBholder.instance.FreeDiamondsClick ();
			});
	}

	/// <summary>
	/// Same two steps as the free coins button, used for the tagged connect button found in
	/// EnableButtonClicks.
	/// </summary>
	private void OpenFbPanel()
	{
		MainUIScript.instance.OnClickShowFunction (FbConnectPanel);
		FBholder.instance.FreeCoinsClick ();
	}

	void OnEnable ()
	{
		// Rewires the buttons each time the component is enabled, because the tagged buttons are
		// looked up fresh and may belong to a newly loaded scene.
		EnableButtonClicks ();
	}

	void Awake()
	{
		//if instance doesnt exist
		if (instance == null) 
		{
			instance = this;
			DontDestroyOnLoad (this);
		}
		//if the instnace is not this; therefore there is another instance and it isnt this one, therefore destroy teh gameobject this script is connected to. 
		else
		{
			DestroyObject (gameObject);
			return;
		}

		// Clears the engine's asset cache before offers are fetched.
		Caching.CleanCache ();

		if (InternetStatus ()) 
		{
			if (InternetStatus ()) 
			{
				coroutienCalled = true;
				th = new Thread (DownloadOfferJSON);
				th.Start ();
			}
		} 
		else 
		{
			// Without a connection, CheckNet polls once a second and starts the download when the
			// network comes back; an earlier polling coroutine is stopped first so only one runs.
			Debug.Log ("----------!!! NO INTERNET  !!!------------");
			if (CheckInternet != null) 
			{
				StopCoroutine (CheckInternet);
			}
			CheckInternet = StartCoroutine (CheckNet ());
		}
	}

	#region Check And Parsing Json

	private void Update()
	{
		// Keeps the labels in step with PlayerPrefs every frame, so changes made elsewhere (for
		// example AddCoins) show up on the next frame; the label text must stay an integer for
		// int.Parse to succeed.
		if (PlayerPrefs.GetInt("CFTotalCoins") != int.Parse(coinText.text)) 
		{
			coinText.text = PlayerPrefs.GetInt ("CFTotalCoins").ToString ();
		}
		if (PlayerPrefs.GetInt("CFTotalDiamonds") != int.Parse(diamondText.text)) 
		{
			diamondText.text = PlayerPrefs.GetInt ("CFTotalDiamonds").ToString ();
		}
	}

	private string getUTCTime()
	{
		// Seconds since the Unix epoch in UTC, used as a query value so each request URL is
		// different.
		var secondsFromEpoch = (int)(DateTime.UtcNow.Subtract (new DateTime (1970, 1, 1)).TotalSeconds);
		return secondsFromEpoch.ToString ();
	}
	// in combo offer Add Button clicks
	public void AddPuchaseButtonClicks()
	{
		if (comboOfferStatus) {
			for (int i = 0; i < noOfComboOffers; i++) {
				// A copy per iteration is needed because the lambda would otherwise capture the
				// single loop variable and every button would read its final value.
				var m_i = i;
				comboOffersObjects [i].transform.GetChild (0).GetComponent<Button> ().onClick.RemoveAllListeners ();
				comboOffersObjects [i].transform.GetChild (0).GetComponent<Button> ().onClick.AddListener (() => {
					InApp_NoAds.instance.AddInappActionButton (comboOffersInAppIds [m_i]);
				});
			}
		}
	}

	/// <summary>
	/// Runs on the worker thread th. It waits up to 15 seconds for the request, parses the switches
	/// and values, builds combo cards, applies the push-version check, and finally opens the offers
	/// page if more than 15 minutes have passed since the last time it was opened.
	/// </summary>
	private void DownloadOfferJSON()
	{
		float timer = 0;
		float maxTimer = 15;

		bool networkError = false;

        loadfile = new WWW (offersJsonURL + "?t=" + getUTCTime ());

		while (!loadfile.isDone) 
		{
			// After 15 accumulated seconds the error text (code 2) is shown and the wait loop is
			// left; the response is only used if the request finished without error and returned
			// bytes.
			if (timer > maxTimer) 
			{
				print ("Network error text set +++++++++++++++");
				NoInterNetTextSet (2);
				networkError = true;
				break;
			}
			timer += Time.deltaTime;
			if (!InternetStatus () && networkError) 
			{
				loadfile.Dispose ();
				loadfile = null;
				break;
			}
		}
		if (loadfile != null) 
		{
			if (loadfile.error == null && loadfile.isDone &&  (loadfile.bytes.Length) > 0)
			{
				jsonString = loadfile.text;

				if (jsonString != null) 
				{
					// Removes each pair of backslashes from the text before it is handed to the
					// JSON parser.
					jsonString = jsonString.Replace ("\\\\", string.Empty);
					data = JsonMapper.ToObject (jsonString);

					pushVersion = int.Parse (data ["PushVersion"].ToString ());
					superSalePushVersion = int.Parse (data ["SuperSalePushVersion"].ToString ());
					timePeriod = int.Parse (data ["Period"].ToString ());
					// The period is in hours, e.g. Period 24 gives 24 * 3600 + 1 = 86401 seconds.
					TotalTimeInSeconds = ((timePeriod * 3600) + 1) ;
					timeInSeconds = TotalTimeInSeconds;

					// Server timestamp that GetTimeDifference measures elapsed time against; it is
					// parsed with the current culture's date rules.
					ServerDateTime = Convert.ToDateTime(data ["TimeDate"].ToString());

					tempboolFyberOfferWallGems = data ["FyberOfferWallGems"].ToString ();
					tempboolSurveyGems = data ["PollfishSurveyGems"].ToString ();
					tempboolWatchVideo = data ["VideoAdForCoins"].ToString ();

					if (tempboolFyberOfferWallGems == "ON") {
						fyberOfferWallGemsAvailable = true;
					} else {
						fyberOfferWallGemsAvailable = false;
					}

					if (tempboolSurveyGems == "ON") {
						surveyDiamondsAvailable = true;
					} else {
						surveyDiamondsAvailable = false;
					}

					tempcomboOfferStatus = data ["ComboOfferStatus"].ToString ();
					if (tempcomboOfferStatus == "ON") {
						comboOfferStatus = true;
					} else {
						comboOfferStatus = false;
					}

					tempSuperSaleOfferStatus = data ["SuperSaleOfferStatus"].ToString ();
					if (tempSuperSaleOfferStatus == "ON") {
						superSaleOfferStatus = true;
					} else {
						superSaleOfferStatus = false;
					}

					tempOneTimeOfferStatus = data ["OneTimeOfferStatus"].ToString ();
					if (tempOneTimeOfferStatus == "ON") {
						oneTimeOfferStatus = true;
					} else {
						oneTimeOfferStatus = false;
					}

					tempShopOfferStatus = data ["ShopOfferStatus"].ToString ();
					shopOfferContentText.text = data ["ShopOfferContentText"].ToString ();
					if (tempShopOfferStatus == "ON") {
						shopOfferStatus = true;
					} else {
						shopOfferStatus = false;
					}

					tempBigOfferStatus = data ["BigOfferStatus"].ToString ();
					if (tempBigOfferStatus == "ON") {
						bigOfferStatus = true;
					} else {
						bigOfferStatus = false;
					}

					tempOutOfTimeStatus = data ["OutOfTimeStatus"].ToString ();
					if (tempOutOfTimeStatus == "ON") {
						outOfTimeStatus = true;
					} else {
						outOfTimeStatus = false;
					}

					// The JSON must hold at least eight entries in Coins and Diamonds;
					// SetOfferStatus later reads all eight.
					coinsExtracoinValues = new string [8];
					for (int i = 0; i < 8; i++) {
						coinsExtracoinValues [i] = data ["Coins"] [i] ["ExtraCoin"].ToString ();
					}

					diamondsExtradiamondValues = new string [8];
					for (int i = 0; i < 8; i++) {
						diamondsExtradiamondValues [i] = data ["Diamonds"] [i] ["ExtraDiamond"].ToString ();
					}

					// Super sale and combo offers exclude each other: when the super sale is on,
					// the combo arrays are not rebuilt, and when neither is on, the no-offers
					// message (code 0) is shown.
					if (superSaleOfferStatus) {
						superSaleOfferImageURL = data ["SuperSaleImageURL"].ToString ();
						superSaleInAppId = data ["SuperSaleOfferInAppId"] [0] ["InAppId"].ToString ();
						superSaleOffersExtraCoinValue = data ["SuperSaleOfferInAppId"] [0] ["Coin"].ToString ();
						superSaleOffersExtraDiamondsValue = data ["SuperSaleOfferInAppId"] [0] ["Diamond"].ToString ();

						iconsDirPath = Application.persistentDataPath + "/supersaleoffer/";
					} else if (comboOfferStatus) {
						noOfComboOffers = data ["ComboOffers"].Count;
						comboOffersExtraCoinsValues = new string [noOfComboOffers];
						comboOffersExtraDiamondsValues = new string [noOfComboOffers];
						comboOffersInAppIds = new string [noOfComboOffers];
						comboOffersObjects = new GameObject [noOfComboOffers];

						// Fixed 40-unit padding and spacing between the combo cards laid out in
						// parentCombo.
						HorizontalLayoutGroup hlg = parentCombo.GetComponent<HorizontalLayoutGroup> ();
						hlg.padding.left = 40;
						hlg.padding.right = 40;
						hlg.spacing = 40;
						
						for (int i = 0; i < noOfComboOffers; i++) {

							comboOffersExtraCoinsValues [i] = data ["ComboOffers"] [i] ["Coin"].ToString ();
							comboOffersExtraDiamondsValues [i] = data ["ComboOffers"] [i] ["Diamond"].ToString ();
							comboOffersInAppIds [i] = data ["ComboOffers"] [i] ["InAppId"].ToString ();
							// A card is created only when both amounts parse as zero or more;
							// AllowThousands lets a value with group separators, such as "1,000"
							// under a comma-separator culture, parse as 1000. Slots that fail this
							// stay null.
							if (int.Parse (comboOffersExtraCoinsValues [i], System.Globalization.NumberStyles.AllowThousands) >= 0
							    && int.Parse (comboOffersExtraDiamondsValues [i], System.Globalization.NumberStyles.AllowThousands) >= 0) {
								comboOffersObjects [i] = (GameObject)Instantiate (comboOffersPrefab);
								comboOffersObjects [i].transform.SetParent (parentCombo.transform);
								comboOffersObjects [i].transform.localScale = new Vector3 (1, 1, 1);
								comboOffersObjects [i].transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = comboOffersExtraCoinsValues [i];
								comboOffersObjects [i].transform.GetChild (2).GetChild (0).GetComponent<Text> ().text = comboOffersExtraDiamondsValues [i];
							}
						}
					} else {
						NoInterNetTextSet (0);
					}
					if (oneTimeOfferStatus) {
						oneTimeOffer1Diamond = data ["OneTimeOffer1"] [0] ["Diamond"].ToString ();
						oneTimeOffer1Coin = data ["OneTimeOffer1"] [0] ["Coin"].ToString ();
						oneTimeOffer2Diamond = data ["OneTimeOffer2"] [0] ["Diamond"].ToString ();
						oneTimeOffer2Coin = data ["OneTimeOffer2"] [0] ["Coin"].ToString ();
					}
					if (shopOfferStatus) {
						shopOfferInAppId = data ["ShopOffers"] [0] ["InAppId"].ToString ();
						shopOfferDiamondsValues = data ["ShopOffers"] [0] ["Diamond"].ToString ();
						shopOfferCoinsValues = data ["ShopOffers"] [0] ["Coin"].ToString ();
						shopOfferDiamonds.text = shopOfferDiamondsValues;
						shopOfferCoins.text = shopOfferCoinsValues;
					}
					if (bigOfferStatus) {
						bigOfferInAppId = data ["BigOffers"] [0] ["InAppId"].ToString ();
						bigOfferDiamondValues = data ["BigOffers"] [0] ["Diamond"].ToString ();
						bigOfferCoinValues = data ["BigOffers"] [0] ["Coin"].ToString ();
						bigOfferDiamonds.text = bigOfferDiamondValues;
						bigOfferCoins.text = bigOfferCoinValues;
					}

					// Set before CheckPushVersion so that method sees the download as finished
					// when it decides whether to hide the no-internet text.
					jsonDownloaded = true;

					CheckPushVersion ();

					// The image is handled on its own thread once the JSON values, including
					// iconsDirPath and the image URL, are in place.
					if (superSaleOfferStatus) {
						th1 = new Thread (CheckAndDownloadSuperSaleOfferImage);
						th1.Start ();
					}

					print (" jsonDownloaded ************************************************ " + jsonDownloaded);
				}
			}
		}

		// The first run stores the current time, so the difference below is near zero and the
		// offers page does not open then.
		if (PlayerPrefs.GetString ("CFDeviceOldDateTime") == string.Empty) 
		{
			PlayerPrefs.SetString ("CFDeviceOldDateTime", DateTime.Now.ToString ());
		}
		DateTime oldDate = Convert.ToDateTime (PlayerPrefs.GetString ("CFDeviceOldDateTime"));
		DateTime newDate = Convert.ToDateTime(DateTime.Now.ToString());
		TimeSpan difff = newDate.Subtract(oldDate);

		print (oldDate + " ^^^ " + newDate + " ++++ " + difff.Minutes);

		// Uses TotalMinutes, the whole span, e.g. 1 hour 5 minutes is 65 minutes and passes, while
		// Minutes alone would read 5.
		if (difff.TotalMinutes > 15) {
			PlayerPrefs.SetString ("CFDeviceOldDateTime", DateTime.Now.ToString ());
			StartCoroutine (OpenOffersPage());
		}
    }

	/// <summary>
	/// Waits 1.5 seconds, queries the offer purchase inventory, and shows the shop or big offer
	/// popup only when build index 0 is the active scene.
	/// </summary>
	IEnumerator OpenOffersPage()
	{
		yield return new WaitForSeconds (1.5f);
		InApp_NoAds.instance.QueryOfferInvenory ();
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			instance.ShowShopOfferOrBigOffer ();
		}
	}

	/// <summary>
	/// Ready once this session has built the sprite from a download, or when an image from an
	/// earlier session is already stored on disk.
	/// </summary>
	private bool isSuperSaleImageReady()
	{
		if (isSuperSaleOfferImageReady) {
			return true;
		} else {
			if (File.Exists (Application.persistentDataPath + "/supersaleoffer/supersale.png")) {
				return true;
			} else {
				return false;
			}
		}
	}
	//Super Sale Offer

	private void CheckAndDownloadSuperSaleOfferImage()
	{
		// Image is cached as supersale.png under the persistent data folder set while parsing.
		if (!Directory.Exists (iconsDirPath)) {
			Directory.CreateDirectory (iconsDirPath);
		}
		imagePath = iconsDirPath + "supersale.png";

		if (superSaleOfferStatus && File.Exists (imagePath)) {
			// A newer push version replaces the cached image, e.g. stored 3 and server 4: 4 is
			// stored, the old file deleted and the image downloaded again; otherwise the stored
			// copy is shown. With no file on disk the image is always downloaded.
			if (superSalePushVersion > PlayerPrefs.GetInt ("SuperSalePushVersion")) {
				PlayerPrefs.SetInt ("SuperSalePushVersion", superSalePushVersion);
				if (File.Exists (imagePath)) {
					File.Delete (imagePath);
				}
				StartCoroutine (Download (superSaleOfferImageURL, imagePath));
			} else {
				StartCoroutine (ShowDownloadedSuperSaleImage (imagePath));
			}
		} else {
			StartCoroutine (Download (superSaleOfferImageURL, imagePath));
		}
	}

	/// <summary>
	/// Yields on the request until it finishes, giving up if connectivity is lost, then saves the
	/// bytes to imgPath and builds the super sale sprite from them.
	/// </summary>
	IEnumerator Download(string url, string imgPath)
	{
		WWW  www = new WWW (url);
		while (www != null && !www.isDone) 
		{
			if (!InternetStatus ())
			{
				www.Dispose ();
				www = null;
				break;
			} 
			yield return www;
		}

		if (www != null && www.error == null && www.isDone &&  (www.bytes.Length) > 0) 
		{
			
			// A failed disk write is only logged; the sprite is still built from the downloaded
			// bytes in memory.
			try{
				File.WriteAllBytes (imgPath, www.bytes);
			}
			catch (IOException e){ 
				Debug.Log ("JSON File IO Error: " + e.Message);
			}

			try{
				Texture2D downloadedTexture = new Texture2D (1, 1, TextureFormat.ARGB32, false);
				downloadedTexture.LoadImage (www.bytes);
				// Sprite covers the whole texture with its pivot at the bottom-left corner.
				superSaleImg.sprite = Sprite.Create (downloadedTexture, new Rect (0, 0, (float)downloadedTexture.width, (float)downloadedTexture.height), new Vector2 (0, 0));

				isSuperSaleOfferImageReady = true;
				// If the shop is open, closing and reopening it through OfferScreenClick switches
				// it to the super sale panel now that the image is ready.
				if (parentScreen.activeInHierarchy) {
					parentScreen.SetActive (false);
					OfferScreenClick ();
				}

			}
			catch (Exception e) 
			{
				Debug.LogError ("Exception Error : " + e.Message);
			}
		}
	}

	IEnumerator ShowDownloadedSuperSaleImage(string imgPath)
	{
		// Waits one frame before reading the file and building the sprite.
		yield return null;
		print("ShowDownloadedSuperSaleImage ****************** ");
		Texture2D Texture2D = null;

		if (File.Exists (imgPath)) {
			byte [] bytes = File.ReadAllBytes (imgPath);
			Texture2D = new Texture2D (1, 1, TextureFormat.ARGB32, false);
			Texture2D.LoadImage (bytes);
			superSaleImg.sprite = Sprite.Create (Texture2D, new Rect (0, 0, (float)Texture2D.width, (float)Texture2D.height), new Vector2 (0, 0));
		} 
	}

	/************************************************************************************/

	/************************** Call Coroutines ***********************************/

	private void CheckPushVersion()
	{
		// Offers turn on when the server's push version is at least the stored one, e.g. stored 5
		// and server 5 or 6; a lower server version turns them off and shows the no-offers
		// message.
		if (pushVersion >= PlayerPrefs.GetInt("PushVersion"))
		{
			PlayerPrefs.SetInt("PushVersion",pushVersion);
			LoadingPanel.SetActive(false);
			print("CheckPushVersion " + jsonDownloaded + " ^^ " + comboOfferStatus + " ^^ " + superSaleOfferStatus);
			if (jsonDownloaded)
			{
				if (comboOfferStatus || superSaleOfferStatus)
				{
					noInternetText.gameObject.SetActive(false);
				}
			}
			// Lays out the shop for offers, then wires purchase buttons on the purchase singleton
			// and starts the countdown.
			SetOfferStatus(true);
			if (InApp_NoAds.instance != null) {
				InApp_NoAds.instance.AddPuchaseButtonClicks ();
			}
			CallTimerCoroutien ();

		}
		else
		{
			NoInterNetTextSet(0);
			SetOfferStatus(false);
		}
	}

	/******************************* Internet Connection *****************************************/

	IEnumerator CheckNet()
	{
		yield return new WaitForSeconds(0.5f);

		while (!jsonDownloaded && !coroutienCalled)
		{
			if (InternetStatus())
			{
				if (!jsonDownloaded && !coroutienCalled)
				{
					coroutienCalled = true;

					th = new Thread(DownloadOfferJSON);
					th.Start();
					break;
				}
			}
			else if (!InternetStatus())
			{
				if (jsonDownloaded)
				{
					SetOfferStatus(false);
				}
				NoInterNetTextSet(1);
			}
			yield return new WaitForSeconds(1f);
		}
	}
	/// <summary>
	/// Codes: 0 no offers, 1 no connection, 2 network error after the 15 second timeout; other
	/// values only hide the loading panel and show the text unchanged. The localization term is set
	/// alongside the text so the shown string follows the selected language.
	/// </summary>
	private void NoInterNetTextSet(int n)
	{
        LoadingPanel.SetActive(false);
		if (n == 0)
		{
			noInternetText.text = "Currently no offers available!!!\nCome back later...!!!";
			noInternetText.GetComponent<I2.Loc.Localize> ().Term = "No Offers";
		}
		else if (n == 1)
		{
			noInternetText.text = "Please check your internet connection and try again.. !";
			noInternetText.GetComponent<I2.Loc.Localize>().Term = "Please check your internet connection and try again.. !";
		}
		else if (n == 2)
		{
			noInternetText.text = "Network Error!!\nCheck back later...!!";
			noInternetText.GetComponent<I2.Loc.Localize>().Term = "Network Error";
		}

		noInternetText.gameObject.SetActive(true);
	}

	/// <summary>
	/// Switches the shop between its with-offers layout (wider spacing, content moved lower, timer
	/// shown) and its plain layout. coinsExtracoinValues and diamondsExtradiamondValues must
	/// already hold eight entries, so this needs the JSON to have been parsed.
	/// </summary>
	public void SetOfferStatus(bool status)
	{
		timeObject.SetActive (status);
		OfferOn = status;
		GameObject coinContent = coinScreen.transform.GetChild(0).GetChild(0).gameObject;
		GameObject diamondContent = diamondScreen.transform.GetChild(0).GetChild(0).gameObject;
		GameObject boosterContent = boosterScreen.transform.GetChild(0).GetChild(0).gameObject;

		if(!status)
		{
			coinContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(10,10);
			coinContent.transform.localPosition = new Vector3(0,-35,0);
			coinContent.transform.localScale = new Vector3(1.15f,1.15f,1.15f);

			diamondContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(10,10);
			diamondContent.transform.localPosition = new Vector3(0,-35,0);
			diamondContent.transform.localScale = new Vector3(1.15f,1.15f,1.15f);

			boosterContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(40,10);
			boosterContent.transform.localPosition = new Vector3(0,-35,0);
			boosterContent.transform.localScale = new Vector3(1.05f,1.05f,1.05f);
		}
		else
		{
			coinContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(20,10);
			coinContent.transform.localPosition = new Vector3(0,-60,0);
			coinContent.transform.localScale = new Vector3(1.1f,1.1f,1.1f);

			diamondContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(20,10);
			diamondContent.transform.localPosition = new Vector3(0,-60,0);
			diamondContent.transform.localScale = new Vector3(1.1f,1.1f,1.1f);

			boosterContent.GetComponent<GridLayoutGroup>().spacing = new Vector2(40,10);
			boosterContent.transform.localPosition = new Vector3(0,-65,0);
			boosterContent.transform.localScale = new Vector3(1f,1f,1f);
		}

		// Only tiers with an extra amount above zero are shown or hidden; tiers with zero keep
		// whatever active state they had.
		for (int i = 0; i < 8; i++) {
			if (int.Parse (coinsExtracoinValues [i], System.Globalization.NumberStyles.AllowThousands) > 0) {
				coinsOfferObjects [i].SetActive (status);
				coinsOfferObjects [i].transform.GetChild (0).GetComponent<Text> ().text = "Extra\n<size=35>" + coinsExtracoinValues [i] + "</size>\n Coins";
			}
		}
		for (int i = 0; i < 8; i++) {
			if (int.Parse (diamondsExtradiamondValues [i], System.Globalization.NumberStyles.AllowThousands) > 0) {
				diamondsOfferObjects [i].SetActive (status);
				diamondsOfferObjects [i].transform.GetChild (0).GetComponent<Text> ().text = "Extra\n<size=35>" + diamondsExtradiamondValues [i] + "</size>\nDiamonds";
			}
		}
		// Combo cards change only when both amounts are above zero, a stricter test than the
		// zero-or-more rule used when they were created.
		if (comboOfferStatus) {
			for (int i = 0; i < noOfComboOffers; i++) {
				if (int.Parse (comboOffersExtraCoinsValues [i], System.Globalization.NumberStyles.AllowThousands) > 0
				    && int.Parse (comboOffersExtraDiamondsValues [i], System.Globalization.NumberStyles.AllowThousands) > 0) {
					comboOffersObjects [i].SetActive (status);
				}
			}
		}
	}

	/// <summary>
	/// Stops the running countdown before starting a new one so only one coroutine decrements
	/// timeInSeconds.
	/// </summary>
	private void CallTimerCoroutien()
	{
		if (countDownTimer != null) 
		{
			StopCoroutine (countDownTimer);
		}
		countDownTimer = StartCoroutine(StartCountdown ());
	}
	public void CloseCoinDiamondComboOffers()
	{
		StartCoroutine (CloseOffer ());
	}
	IEnumerator CloseOffer()
	{
		parentScreen.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		screenEnabled = false;
	}
	
	/// <summary>
	/// Reports reachability only, not whether a request would succeed.
	/// </summary>
	public static bool InternetStatus()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	/// <summary>
	/// Sets timeInSeconds to the period minus the seconds since the server timestamp, by the device
	/// clock. E.g. 86401 total and 3600 elapsed gives 82801; elapsed time beyond the period or
	/// before the server time gives 0 and resets the offers.
	/// </summary>
	private void GetTimeDifference()
	{
		int TotalSeconds = 0;

		if (!Notification.instance.exceptionCatched) 
		{
			
			DateTime oldDate = Convert.ToDateTime (ServerDateTime);

			DateTime newDate = Convert.ToDateTime(DateTime.Now.ToString());
			difference = newDate.Subtract(oldDate);


			TotalSeconds = (int)difference.TotalSeconds;
			if (TotalSeconds > TotalTimeInSeconds || TotalSeconds < 0) {
				timeInSeconds = 0;
				ResetOffer ();
			} else {
				timeInSeconds = TotalTimeInSeconds - TotalSeconds;
			}
		}
		else 
		{
			// While the notification flag is set, the remaining time is left unchanged and the
			// countdown is restarted instead.
			CallTimerCoroutien ();
        }
	}

	private void ResetOffer()
	{
		// Acts only once the remaining time is zero or below.
		if(timeInSeconds <= 0)
		{
			SetOfferStatus(false);
			// An open super sale panel is replaced by the regular offer screen, since
			// OfferScreenClick no longer picks the super sale once time is zero.
			if (superSaleOffersPanel.activeInHierarchy) {
				superSaleOffersPanel.SetActive (false);
				OfferScreenClick ();
			}
			NoInterNetTextSet (0);
		}
	}

	/// <summary>
	/// Computes the remaining time once, then counts down one second per tick and updates the
	/// label; on reaching zero, or if it starts at zero, the offers are reset.
	/// </summary>
	IEnumerator StartCountdown()
	{
		GetTimeDifference ();
		while (timeInSeconds > 0)
		{
			yield return new WaitForSeconds(1f);
			if (timeInSeconds > 0)
			{
				timeInSeconds--;
				timeText.text = ConvertToTimeFormat (timeInSeconds);
			}
			if ( timeInSeconds <= 0)
			{
				ResetOffer();
				break;
			}
		}
		ResetOffer ();
	}
	/// <summary>
	/// Hour-minute-second form under one day, e.g. 3725 gives "01h 02m 05s"; with days it becomes
	/// e.g. 90061 gives "01d 01h 01m 01s".
	/// </summary>
	private string ConvertToTimeFormat(int time)
	{
		TimeSpan timeSpan = TimeSpan.FromSeconds(time);
		string timeText = time + "--" + timeSpan.ToString();

		if (timeSpan.Hours == 0)
		{	
			timeText = string.Format("{0:D2}m {1:D2}s", timeSpan.Minutes,timeSpan.Seconds);
		}
		if (timeSpan.Days == 0)
		{	
			timeText = string.Format("{0:D2}h {1:D2}m {2:D2}s", timeSpan.Hours,timeSpan.Minutes,timeSpan.Seconds);
		}
		else 
		{
			timeText = string.Format("{0:D2}d {1:D2}h {2:D2}m {3:D2}s", timeSpan.Days,timeSpan.Hours,timeSpan.Minutes,timeSpan.Seconds);
		}
		return timeText;
	}

	/// <summary>
	/// True only with a connection, a parsed JSON and time still left; used to decide whether the
	/// countdown restarts after a resume.
	/// </summary>
	public bool CheckTimerStatus()
	{
		if (InternetStatus () && jsonDownloaded && timeInSeconds > 0) {
			return true;
		} else {
			return false;
		}

	}

	#endregion
	/***************************** Screen Modification *********************************************/
	public void OfferResetClick()
	{
		if (FbConnectPanel.activeInHierarchy) {
			FbConnectPanel.SetActive (false);
		}
		diamondScreen.SetActive (false);
		coinBtn.enabled = false;
		diamondBtn.enabled = true;
		OfferBtn.enabled = true;
		OfferBtn.gameObject.SetActive (true);
	}

	/// <summary>
	/// Across the tab methods the current tab's button image is turned off and the others on, then
	/// the matching screen is shown and the parent screen opened if closed.
	/// </summary>
	public void CoinScreenClick()
	{
		if (FbConnectPanel.activeInHierarchy) {
			FbConnectPanel.SetActive (false);
		}
        if (superSaleOffersPanel.activeInHierarchy) {
			superSaleOffersPanel.SetActive (false);
        }
		InApp_NoAds.instance.SetPriceText();
		diamondScreen.SetActive (false);
		OfferScreen.SetActive (false);
		boosterScreen.SetActive (false);
		coinBtn.enabled = false;
		boosterBtn.enabled = true;
		diamondBtn.enabled = true;
		OfferBtn.enabled = true;
		OfferBtn.gameObject.SetActive (true);
		coinScreen.SetActive (true);
		screenEnabled = true;

		if (!parentScreen.activeInHierarchy) {
			parentScreen.SetActive (true);
		}

	}

	public void DiamondScreenClick()
	{
		if (FbConnectPanel.activeInHierarchy) {
			FbConnectPanel.SetActive (false);
		}
        if (superSaleOffersPanel.activeInHierarchy) {
			superSaleOffersPanel.SetActive (false);
        }
		InApp_NoAds.instance.SetPriceText();
		OfferScreen.SetActive (false);
		coinScreen.SetActive (false);
		boosterScreen.SetActive (false);
		diamondBtn.enabled = false;
		boosterBtn.enabled = true;
		coinBtn.enabled = true;
		OfferBtn.enabled = true;
		OfferBtn.gameObject.SetActive (true);
		diamondScreen.SetActive (true);
		screenEnabled = true;

		if (!parentScreen.activeInHierarchy) {
			parentScreen.SetActive (true);
		}

  	}
	public void BoosterScreenClick()
	{
		if (FbConnectPanel.activeInHierarchy) {
			FbConnectPanel.SetActive (false);
		}
		if (superSaleOffersPanel.activeInHierarchy) {
			superSaleOffersPanel.SetActive (false);
		}
		// Booster counts are read from PlayerPrefs each time the tab opens, so they reflect the
		// latest stored amounts.
		outOfTimeCount.text = PlayerPrefs.GetInt ("CFOutOfTimeCount").ToString();
		instaCookCount.text = PlayerPrefs.GetInt ("CFInstantCook").ToString();
		burnProoferCount.text = PlayerPrefs.GetInt ("CFBurnProofer").ToString();
		coinsDoublerCount.text = PlayerPrefs.GetInt ("CFCoinsDoubler").ToString();

		InApp_NoAds.instance.SetPriceText();
		OfferScreen.SetActive (false);
		coinScreen.SetActive (false);
		diamondScreen.SetActive (false);

		boosterBtn.enabled = false;
		diamondBtn.enabled = true;
		coinBtn.enabled = true;
		OfferBtn.enabled = true;

		boosterBtn.gameObject.SetActive (true);
		boosterScreen.SetActive (true);
		screenEnabled = true;

		if (!parentScreen.activeInHierarchy) {
			parentScreen.SetActive (true);
		}
	}

	/// <summary>
	/// Queries the purchase inventory once data is downloaded and no query has been recorded yet.
	/// The super sale panel is shown only when that offer is on, time remains and its image is
	/// ready; otherwise the regular offer tab opens.
	/// </summary>
	public void OfferScreenClick ()
	{
		if (FbConnectPanel.activeInHierarchy) {
			FbConnectPanel.SetActive (false);
		}
		if (!queried && jsonDownloaded) {
			InApp_NoAds.instance.QueryInventory();
		}
		if (!coinDiamondButtons.activeInHierarchy) {
			coinDiamondButtons.SetActive (true);
		}

		if (superSaleOfferStatus && timeInSeconds>0 && isSuperSaleImageReady()) {
			superSaleOffersPanel.SetActive (true);
		} else {
			diamondScreen.SetActive (false);
			coinScreen.SetActive (false);
			boosterScreen.SetActive (false);
			
			OfferBtn.enabled = false;
			diamondBtn.enabled = true;
			boosterBtn.enabled = true;
			coinBtn.enabled = true;

			OfferScreen.SetActive (true);
			screenEnabled = true;

			if (!parentScreen.activeInHierarchy) {
				parentScreen.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Shows at most one popup per app run because the flag is static; the shop offer takes
	/// precedence over the big offer.
	/// </summary>
	public void ShowShopOfferOrBigOffer()
	{
		if (!shopOrBigOfferShown) {
			if (shopOfferStatus) {
				shopOrBigOfferShown = true;
				shopOffersPanel.SetActive (true);
			} else if (bigOfferStatus) {
				shopOrBigOfferShown = true;
				bigOffersPanel.SetActive (true);
			}
		}
	}

	public void ShowTips()
	{
		StartCoroutine (StartShowingTips());
	}
	/// <summary>
	/// Turns on the loading canvas, waits a frame, then picks a random tip every 2.5 seconds while
	/// the tip text stays active; the tip string is also the localization term.
	/// </summary>
	private IEnumerator StartShowingTips()
	{
		loadingCanvas.SetActive (true);
		yield return new WaitForSeconds(0);
		while (tipText.gameObject.activeInHierarchy)
		{
			tipText.text = tips [UnityEngine.Random.Range (0, tips.Length)];
			tipText.gameObject.GetComponent<I2.Loc.Localize> ().Term = tipText.text;
			yield return new WaitForSeconds(2.5f);
		}
	}

	public void AddCoins()
	{
		// Adds 500 coins to the stored total; Update refreshes the label on the next frame.
		PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt("CFTotalCoins") + 500);
	}
	public void AddDiamonds()
	{
		// Adds 5 diamonds to the stored total.
		PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt("CFTotalDiamonds") + 5);
	}

	void OnApplicationPause(bool pause)
	{
		if (pause) 
		{
			
		} 
		else 
		{
			// On resume the countdown is restarted, which recomputes the remaining time from the
			// server timestamp and the device clock, so time spent in the background is counted.
			if (CheckTimerStatus ())
			{
				CallTimerCoroutien ();
			}
		}
	}

}
