/*
 * Runs a rewards panel for social actions. The actions are Facebook login, sharing a link, app
 * invites, liking a page and a Twitter follow. Each one adds coins or diamonds to totals kept in
 * PlayerPrefs and then switches its button to a used look. Awake starts the Facebook SDK and sets
 * the static instance. OnEnable creates the per-action flags if they are missing and rebuilds
 * button states and reward labels from them. When a share or invite finds no login, it records the
 * pending action in a static field and starts a login, and AuthCallback resumes that action after
 * the user logs in. A stored 1 pays coins and a stored 2 pays diamonds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.Unity;
using System;


public class FBholder : MonoBehaviour {

	/// <summary>
	/// Pending action name, "Share" or "Invite", set just before FBShare or FBInvite starts a login
	/// so that AuthCallback can resume it. It is static, so it is shared by every instance, and
	/// nothing here clears it.
	/// </summary>
	static string fbloginthrough;

	[Space]
	public Button FbConnect;
	public Button FbLike;
	public Button fbConnectDiamond;
	public Button fbLikeDiamond;
	public Button fbInviteDiamond;
	public Button twitterDiamond;

	[Space]
	public Text inviteText;
	public Text inviteDiamondText;

	/// <summary>
	/// Set to the most recently awakened component in Awake.
	/// </summary>
	public static FBholder instance;
	#region Offer Walls
	public GameObject freeCoinsTab;
	public GameObject freeDiamondsTab;

	public GameObject videoRewardPanel;
	public GameObject surveyRewardPanel;

	public GameObject completeAnOfferDiamond;
	public GameObject completeASurveyDiamond;
	public GameObject watchVideoCoins;

	public AudioClip coinCollection;
	#endregion 

	#region Unity lifecycle
	/// <summary>
	/// If the SDK is already initialised, the app is activated at once. Otherwise ActivateApp waits
	/// in the FB.Init completion callback, because activation needs an initialised SDK.
	/// </summary>
	void Awake ()
	{
		instance = this;
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else {
			//Handle FB.Init
			FB.Init( () => {
				FB.ActivateApp();
			});
		}
	}
	#endregion 

	/// <summary>
	/// Creates the four once-only flags with a value of 0 when they are absent, so the == 1 checks
	/// below start from a known value. It then shows or hides the offer entries according to
	/// Offers.instance and locks the buttons for actions already rewarded.
	/// </summary>
	void OnEnable(){
		if(!PlayerPrefs.HasKey("FBConnect"))
			PlayerPrefs.SetInt("FBConnect",0);
		if(!PlayerPrefs.HasKey("FBInvite"))
			PlayerPrefs.SetInt("FBInvite",0);
		if(!PlayerPrefs.HasKey("FBLIke"))
			PlayerPrefs.SetInt("FBLIke",0);
		if(!PlayerPrefs.HasKey("TwitterConnect"))
			PlayerPrefs.SetInt("TwitterConnect",0);

		if(Offers.instance.fyberOfferWallGemsAvailable)
			completeAnOfferDiamond.SetActive(true);
		else
			completeAnOfferDiamond.SetActive(false);

		if(Offers.instance.surveyDiamondsAvailable)
			completeASurveyDiamond.SetActive(true);
		else
			completeASurveyDiamond.SetActive(false);

		if(Offers.instance.watchVideoAdForCoins)
			watchVideoCoins.SetActive(true);
		else
			watchVideoCoins.SetActive(false);
		
		// A value of 1 means the login reward was already paid. Both the coin and diamond versions
		// are locked, because a single login serves both.
		if(PlayerPrefs.GetInt("FBConnect")==1)
		{
			FbConnect.interactable = false;
			fbConnectDiamond.interactable=false;
			inactiveButton(FbConnect.gameObject);
			inactiveButton(fbConnectDiamond.gameObject);
		}
		if(PlayerPrefs.GetInt("FBLIke")==1)
		{
			FbLike.interactable = false;
			inactiveButton(FbLike.gameObject);
			fbLikeDiamond.interactable=false;
			inactiveButton(fbLikeDiamond.gameObject);
		}
			
		if(PlayerPrefs.GetInt("TwitterConnect")==1)
		{
			twitterDiamond.interactable=false;
			inactiveButton(twitterDiamond.gameObject);
		}

		// The label previews the next coin invite reward, which falls with each rewarded invite. A
		// count of 0 shows 200, 1 shows 150, 2 shows 100, and 3 or more shows 50, matching the
		// amounts FBInvite pays.
		if (PlayerPrefs.GetInt ("FBInvite") <= 0) {
			inviteText.text = "+ 200";
		} else if (PlayerPrefs.GetInt ("FBInvite") == 1) {
			inviteText.text = "+ 150";
		} else if (PlayerPrefs.GetInt ("FBInvite") == 2) {
			inviteText.text = "+ 100";
		} else {
			inviteText.text = "+ 50";

		}

		// The diamond label shows 3 before any diamond invite and 1 after that. The separate check
		// below locks the button once the count reaches 6.
		if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") == 0) {
			inviteDiamondText.text = "+ 3";
		} else if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") >= 1) {
			inviteDiamondText.text = "+ 1";
		} else if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") >= 6) {
			fbInviteDiamond.interactable = false;
			inactiveButton(fbInviteDiamond.gameObject);
		}

		if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") >= 6) {
			fbInviteDiamond.interactable = false;
			inactiveButton(fbInviteDiamond.gameObject);
		}
	}

	public void OnClickShowFunction(GameObject show){
		show.SetActive (true);
	}

	public void OnClickHideFunction(GameObject hide){
		hide.SetActive (false);
	}

	/// <summary>
	/// Stores 1 (coins) as the reward type that a later login will use, then swaps the visible tab.
	/// </summary>
	public void FreeCoinsClick(){
		PlayerPrefs.SetInt ("CFFBLoggedInForCoinDiamond",1);
		freeDiamondsTab.SetActive (false);
		freeCoinsTab.SetActive (true);
	}

	/// <summary>
	/// Stores 2 (diamonds) as the reward type that a later login will use, then swaps the visible
	/// tab.
	/// </summary>
	public void FreeDiamondsClick(){
		PlayerPrefs.SetInt ("CFFBLoggedInForCoinDiamond",2);
		freeCoinsTab.SetActive (false);
		freeDiamondsTab.SetActive (true);
	}

	public void ShowOfferwallCoins(){
	}

	public void ShowPollfishSurveyDiamonds(){
	}

	public void ShowFyberOfferwallDiamonds(){
	}


	/// <summary>
	/// Calls makeToast on an Android Java plugin class. This only works in an Android player that
	/// contains that class, and the using block disposes the Java object afterwards.
	/// </summary>
	public void makeToast(string toast,int length){
		using(AndroidJavaObject toastExample = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
		{
			toastExample.Call("makeToast",toast,length);
		}
	}
		

	/// <summary>
	/// Switches a button to its used look by hiding child 0 and showing child 1. The object must
	/// have at least two children.
	/// </summary>
	void inactiveButton(GameObject obj)
	{
		obj.transform.GetChild (0).gameObject.SetActive (false);
		obj.transform.GetChild (1).gameObject.SetActive (true);
	}


	/// <summary>
	/// Sends a test app event stamped with the current local time and a value of 10.
	/// </summary>
	public void LogEvent(){
		LogTestingAppEventEvent ("Log Event", DateTime.Now.ToString(),10);
	}

	/// <summary>
	/// Logs "TestingAppEvent" to Facebook, narrowing valToSum to float and passing both strings as
	/// event parameters.
	/// </summary>
	public void LogTestingAppEventEvent(string loggedIn, string time, double valToSum){
		var eventPayLoad = new Dictionary<string, object>();
		eventPayLoad["TestEvent"] = loggedIn;
		eventPayLoad["Time"] = time;

		FB.LogAppEvent(
			"TestingAppEvent",
			(float)valToSum,
			eventPayLoad);
	}	




	#region Unity lifecycle
	/// <summary>
	/// Has the shape of an FB.Init callback: it activates the app if initialisation succeeded and
	/// otherwise only logs.
	/// </summary>
	private void InitCallback ()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// Sets the time scale to 0 to pause the game while it is hidden, and back to 1 when it is
	/// shown again.
	/// </summary>
	private void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
	#endregion 

	/// <summary>
	/// Opens the profile in the Twitter app when its Android package is installed, and otherwise
	/// opens the web profile. The reward is paid as soon as the link opens.
	/// </summary>
	public void Twitter(){
		if (checkPackageAppIsPresent ("com.twitter.android")) {
			Application.OpenURL("twitter://user?user_id=100000000000000001");
		} else {
			Application.OpenURL ("https://twitter.com/example_game");
		}

		// set status
		SetTwitterButton();
	}

	/// <summary>
	/// Marks the Twitter action as done, adds one diamond and locks the button. OnEnable reads the
	/// same flag to keep the button locked on later visits.
	/// </summary>
	void SetTwitterButton(){
		PlayerPrefs.SetInt ("TwitterConnect", 1);
		PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 1);
		twitterDiamond.interactable = false;
		inactiveButton(twitterDiamond.gameObject);
	}

	#region Login / Logout
	/// <summary>
	/// Stores the reward type for AuthCallback (1 for coins, 2 for diamonds) and requests the email
	/// read permission. The result arrives later in AuthCallback.
	/// </summary>
	public void FBLogin(int coins_diamonds){
		PlayerPrefs.SetInt ("CFFBLoggedInForCoinDiamond", coins_diamonds);
		var perms = new List<string> () {
			"email"
		};
		FB.LogInWithReadPermissions (perms, AuthCallback);
	}

	void SetFBSelectedType(string type){
		fbloginthrough= type;
	}
	#endregion

	#region Handling the results

	/// <summary>
	/// Runs after each login attempt. On success it first resumes any pending share or invite,
	/// using the reward type that call saved. It then pays the one-time login reward if FBConnect
	/// is still 0: 100 coins for type 1 or one diamond for type 2. Finally it sets FBConnect to 1
	/// so this reward cannot be paid again.
	/// </summary>
	void AuthCallback (ILoginResult result) {
		if (FB.IsLoggedIn) {
			// AccessToken class will have session details
			var aToken = AccessToken.CurrentAccessToken;
			// Print current access token's User ID
			Debug.Log(aToken.UserId);
			// Print current access token's granted permissions
			foreach (string perm in aToken.Permissions) {
				Debug.Log(perm);
			}
			// if user needs to perform an action
			if(!String.IsNullOrEmpty(fbloginthrough)){
				if(fbloginthrough.Equals(("Share"))){
					FBShare (PlayerPrefs.GetInt ("CFFBShareForCoinDiamond"));
				} else if(fbloginthrough.Equals(("Invite"))){
					FBInvite (PlayerPrefs.GetInt ("CFFBInviteForCoinDiamond"));
				}
			}

			if (PlayerPrefs.GetInt ("FBConnect") == 0) {
				if (PlayerPrefs.GetInt ("CFFBLoggedInForCoinDiamond") == 1) {
					PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 100);
				} else if (PlayerPrefs.GetInt ("CFFBLoggedInForCoinDiamond") == 2) {
					PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 1);
				}

				FbConnect.interactable = false;
				fbConnectDiamond.interactable = false;
				inactiveButton(FbConnect.gameObject);
				inactiveButton(fbConnectDiamond.gameObject);
				PlayerPrefs.SetInt ("FBConnect", 1);
			}
		} else {
			// A failed or cancelled login only logs the error; no flag or total changes.
			Debug.Log ("User cancelled login" + result.Error);
		}
	}

	/// <summary>
	/// Saves the reward type for the share payout, then shares the store link if the user is logged
	/// in. Without a login it marks "Share" as pending and calls FBLogin with the stored login type
	/// rather than coins_diamonds, so AuthCallback performs the share afterwards.
	/// </summary>
	public void FBShare(int coins_diamonds){
		PlayerPrefs.SetInt ("CFFBShareForCoinDiamond", coins_diamonds);
		if (Facebook.Unity.FB.IsLoggedIn) {
			FB.ShareLink(
				new Uri("https://play.google.com/store/apps/details?id=com.jaltedex.cookinggame"),
				callback: ShareCallback
			);
		} else {
			Debug.Log ("User cancelled login");
			SetFBSelectedType ("Share");
			FBLogin (PlayerPrefs.GetInt ("CFFBLoggedInForCoinDiamond"));
		}
	}
/// <summary>
/// Reports a purchase to Facebook with one parameter whose key and value are both the product id.
/// </summary>
public void PurchaseEvent(float purchaseAmount, string currency, string productId){
		var eventPayLoad = new Dictionary<string, object>();
		eventPayLoad[productId] = productId;
		FB.LogPurchase(purchaseAmount, currency, eventPayLoad);
	}
	/// <summary>
	/// A cancelled or failed share pays nothing. Any other result pays the share reward, whether or
	/// not a post id came back.
	/// </summary>
	private void ShareCallback (IShareResult result) {
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
			Debug.Log ("ShareLink Error: "+result.Error);
		} else if (!String.IsNullOrEmpty(result.PostId)) {
			// Print post identifier of the shared content
			SetShareCoinsAndDiamonds();
			Debug.Log (result.PostId);
		} else {
			// Share succeeded without postID
			SetShareCoinsAndDiamonds();

			Debug.Log ("ShareLink success!");
		}
	}
	/// <summary>
	/// Pays 150 coins for type 1 or one diamond for type 2; any other stored value pays nothing.
	/// There is no once-only flag, so every successful share pays.
	/// </summary>
	void SetShareCoinsAndDiamonds(){
		if (PlayerPrefs.GetInt ("CFFBShareForCoinDiamond") == 1) {
			PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 150);
		} else if (PlayerPrefs.GetInt ("CFFBShareForCoinDiamond") == 2) {
			PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 1);
		}
	}

	/// <summary>
	/// Saves the reward type, then sends an app request if the user is logged in. Otherwise it
	/// marks "Invite" as pending and logs in, so AuthCallback calls this method again. The callback
	/// pays only when the result has a "request" entry and no "cancelled" entry.
	/// </summary>
	public void FBInvite(int coins_diamonds){
		PlayerPrefs.SetInt ("CFFBInviteForCoinDiamond", coins_diamonds);
		if (Facebook.Unity.FB.IsLoggedIn) {
			FB.AppRequest(
				message: "Come play this great game!",
				data: "CoinsCollectStatus",
				title: "App Requests",
				callback: result => {
					object obj;
					if(result.ResultDictionary.TryGetValue ("cancelled", out obj))
					{
						Debug.Log("Request cancelled");
					}
					else if(result.ResultDictionary.TryGetValue ("request", out obj))
					{
						// Request id and recipients of the sent request
						string reqId = result.ResultDictionary["request"].ToString();                
						string fbUserId=result.ResultDictionary["to"].ToString();
						char[] delimiterChars = { ',' };
						string[] users = ((string)obj).Split(delimiterChars);
						int count = users.Length;

						if(reqId!=null && fbUserId!=string.Empty && count>0)
						{ 
							// Reward coins or diamonds for the sent request
							if(coins_diamonds == 1){
								PlayerPrefs.SetInt ("FBInvite", PlayerPrefs.GetInt ("FBInvite") + 1);
								if (PlayerPrefs.GetInt ("FBInvite") == 1) {
									PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 200);
									inviteText.text = "+ 150";
								} else if (PlayerPrefs.GetInt ("FBInvite") == 2) {
									PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 150);
									inviteText.text = "+ 100";
								} else if (PlayerPrefs.GetInt ("FBInvite") == 3) {
									PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 100);
									inviteText.text = "+ 50";
								} else {
									PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 50);
								}
							} else if(coins_diamonds == 2){
								if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") == 0) {
									PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 3);
									inviteDiamondText.text = "+ 1";
								} else if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") >= 1 && PlayerPrefs.GetInt ("CFFBNoOfRequestSent") < 6) {
									PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 1);
									inviteDiamondText.text = "+ 1";
								}
								PlayerPrefs.SetInt ("CFFBNoOfRequestSent", PlayerPrefs.GetInt ("CFFBNoOfRequestSent")+1);

								if (PlayerPrefs.GetInt ("CFFBNoOfRequestSent") >= 6) {
									fbInviteDiamond.interactable = false;
									inactiveButton(fbInviteDiamond.gameObject);
								}
							}
						}
					}
				}
			);
		} else {
			Debug.Log ("User cancelled login");
			SetFBSelectedType ("Invite");
			FBLogin (PlayerPrefs.GetInt ("CFFBLoggedInForCoinDiamond"));
		}
	}

	/// <summary>
	/// Adds coins for status 1 or diamonds for status 2. Each label is rewritten only when its
	/// value is nonzero, so passing 0 leaves that label as it was.
	/// </summary>
	void SetInviteCoinAndDiamonds(int status,int coins,int diamonds,int coinsText,int diamondsText){
		if (status == 1) {
			PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + coins);
		} else if (status == 2) {
			PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + diamonds);
		}
		if (diamondsText != 0) {
			inviteDiamondText.text = "+ " + diamondsText.ToString ();
		}
		if (coinsText != 0) {
			inviteText.text = "+ " + coinsText.ToString ();
		}
	}

	/// <summary>
	/// Opens the page in the Facebook app when it is installed and otherwise in the browser. It
	/// then pays 100 coins or one diamond according to coins_diamonds, and locks both like buttons
	/// through the FBLIke flag that OnEnable checks.
	/// </summary>
	public void FBLike(int coins_diamonds){
		if (checkPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL("fb://page/100000000000001");
		} else {
			Application.OpenURL ("https://www.facebook.com/ExampleGame");
		}
		if (coins_diamonds == 1) {
			PlayerPrefs.SetInt ("CFTotalCoins", PlayerPrefs.GetInt ("CFTotalCoins") + 100);
		} else if (coins_diamonds == 2) {
			PlayerPrefs.SetInt ("CFTotalDiamonds", PlayerPrefs.GetInt ("CFTotalDiamonds") + 1);
		}
		PlayerPrefs.SetInt ("FBLIke",1);
		FbLike.interactable = false;
		inactiveButton(FbLike.gameObject);
		fbLikeDiamond.interactable = false;
		inactiveButton(fbLikeDiamond.gameObject);
	}
	// check if package is installed
	private bool checkPackageAppIsPresent(string package){
		//variable used for extracting the package name of the game installed in mobile device
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		// Goes through the installed-package list from the Android package manager and returns
		// true on the first name whose CompareTo result is 0. Each package costs one call into
		// Java, so the time grows with the number of installed apps.
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		//variable to instantiate any object here used for instantiating the object of game installed 
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

		//variable for storing the installed applications in the package packs manner
		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages",0);

		//variable for storing the total number of the package packs installed
		int num = appList.Call<int>("size");

		//for loop to extract the packages one by one
		for (int i=0; i<num; i++)
		{
			//variable to temporarily hold the application information in one by one package pack in appList variable.
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);

			//variable for extracting the packages names which is installed in the device package packs of app info class
			string packageNew = appInfo.Get<string>("packageName");

			//condition to check the matching with name of the game with the game names in the class file
			if (packageNew.CompareTo(package) == 0)
			{
				return true;
			}
		}
		return false;
	}



	#endregion 

	/// <summary>
	/// Opens the store page for the package when it has no launch intent, after setting
	/// FBInstallApp to 0. When a launch intent exists, it only logs.
	/// </summary>
	public void InstallApp(){
		string bundleID = "com.jaltedex.foodmagic";
		IsAppInstalled(bundleID);
		bool isAppInstalled = IsAppInstalled(bundleID);
		if(isAppInstalled)
		{
			Debug.Log ("App Installed... ");
		}
		else
		{
			PlayerPrefs.SetInt ("FBInstallApp", 0);
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleID);
		}
	}

	/// <summary>
	/// Counts a package as installed only when the package manager returns a launch intent for it.
	/// So a package with no launchable activity counts as absent, and a Java exception is logged
	/// and also gives false.
	/// </summary>
	public bool IsAppInstalled(string bundleID){
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");


		AndroidJavaObject launchIntent = null;
		try	{
			launchIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		}catch (Exception ex) 
		{
			Debug.Log("exception"+ex.Message);
		}

		if(launchIntent == null)
			return false;
		else
			return true;
	}

	public void ShowVideo(){

	}

	/// <summary>
	/// Rewinds the tween to its start and plays it forward, so each call replays the animation from
	/// the beginning instead of continuing it.
	/// </summary>
	public void TweenReset(TweenScale twn)
	{
		twn.ResetToBeginning ();
		twn.PlayForward ();
	}
}
