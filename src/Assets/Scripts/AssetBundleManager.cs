/*
 * Keeps one asset bundle per kitchen shop loaded at a time. A UI bundle and shop 0's bundle are
 * read from the app package, while shops 1 to 13 are downloaded once into
 * persistentDataPath/Resources and loaded from there. A singleton set up in Awake builds file
 * paths and PlayerPrefs version keys, and deletes any downloaded file whose version key is still
 * 0. DownloadAsset either loads a shop already flagged as downloaded through LoadShop, or starts
 * DownloadAssetBundle. That routine runs GetAssetBundle and keeps its handle in download, so
 * downloadInterrupt and OnApplicationPause can stop it. PanelRef must fill the panel fields before
 * GetAssetBundle touches them.
 */
using System.Collections;
using UnityEngine;
using System.Security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class AssetBundleManager : MonoBehaviour {

	/// <summary>
	/// Shop number whose download was cut short by a pause, or -1 for none. It is set on pause from
	/// "StateSelected" minus 1, checked on resume against shops 1 to 13, then reset to -1.
	/// </summary>
	private static int shopDownloadInterrupted = -1;

	/// <summary>
	/// Local file per shop under persistentDataPath/Resources, set in Awake. GetAssetBundle writes
	/// these files, LoadingAssetBundle reads them, and ReDownloadAssetBundle may delete them.
	/// </summary>
	private string chinesePath;
	private string pizzaPath;
	private string indianPath;
	private string usaPath;
	private string sushiPath;
	private string chocolatePath;
	private string tribalPath;
	private string saladPath;
	private string barbecuePath;
	private string seafoodPath;
	private string snowPath;
	private string beachPath;
	private string icecreamPath;

	public enum bundleCategory { Items = 4 }
	/// <summary>
	/// The first instance to run Awake; later copies destroy their own GameObject.
	/// </summary>
	public static AssetBundleManager bundleManagerInstance;
	/// <summary>
	/// True from a pause in scene 0 until the following resume, which uses it to decide whether to
	/// restart a download.
	/// </summary>
	public static bool downloadingInterruptStatus = false;

	public AssetBundle uiBundle;
	/// <summary>
	/// Indexed by the same shop number LoadShop receives. LoadingAssetBundle walks its whole length
	/// and leaves only the requested slot loaded.
	/// </summary>
	public AssetBundle[] bundle;

	/// <summary>
	/// Download source for each shop, passed by DownloadAsset through to GetAssetBundle.
	/// </summary>
	string SeaFoodURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/seafood.unity3d";
	string ChineseURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/chinesefood.unity3d";
	string BarbecueURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/barbecuefood.unity3d";
	string PizzaURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/pizzafood.unity3d";
	string IndianURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/indianfood.unity3d";
	string USAURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/usafood.unity3d";
	string SushiURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/sushifood.unity3d";
	string ChocolateURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/chocolatefood.unity3d";
	string TribalURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/tribalfood.unity3d";
	string SaladURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/saladfood.unity3d";
	string SnowURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/snowfood.unity3d";
	string BeachURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/beachfood.unity3d";


	string IceCreamURL = "https://assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20/icecreamfood.unity3d";

	GameObject noInternetConnection;
	GameObject loadingPanel;
	public GameObject unlockPanel;
	public GameObject lockedStatus;
	public GameObject downloadingStatus;
	public Text downloadingText;
	public Image fillImage;

	/// <summary>
	/// Handle of the running GetAssetBundle routine, stored by DownloadAssetBundle so other methods
	/// can pass it to StopCoroutine.
	/// </summary>
	Coroutine download;

	/// <summary>
	/// Request in progress. Setting it to null after Dispose is how the download loop and the code
	/// after it learn the request was abandoned.
	/// </summary>
	private UnityWebRequest www;
	byte[] by;

	
	/// <summary>
	/// PlayerPrefs int keys per shop. A value of 1 means the file on disk was written by a download
	/// that also set this key. A value of 0 or no key makes ReDownloadAssetBundle delete the file.
	/// </summary>
	string chineseNewPlayerPrefs;
	string pizzaNewPlayerPrefs;
	string indianNewPlayerPrefs;
	string usaNewPlayerPrefs;
	string sushiNewPlayerPrefs;
	string chocolateNewPlayerPrefs;
	string tribalNewPlayerPrefs;
	string saladNewPlayerPrefs;
	string barbecueNewPlayerPrefs;
	string seafoodNewPlayerPrefs;
	string snowNewPlayerPrefs;
	string beachNewPlayerPrefs;
	string icecreamNewPlayerPrefs;

	void Awake () {
		if (bundleManagerInstance == null) {
			bundleManagerInstance = this;
			DontDestroyOnLoad(this);
		} else {
			// Returning here keeps the duplicate from loading uiBundle a second time or deleting
			// files.
			DestroyObject(this.gameObject);
			return;
		}
		// Read from the app package through GetBundlePathForLoadFromFile, not from a download.
		uiBundle = AssetBundle.LoadFromFile (GetBundlePathForLoadFromFile ("uiasset.unity3d"));

		chinesePath = Application.persistentDataPath + "/Resources/_ChineseFood.unity3d";
		pizzaPath = Application.persistentDataPath + "/Resources/_PizzaFood.unity3d";
		indianPath = Application.persistentDataPath + "/Resources/_IndianFood.unity3d";
		usaPath = Application.persistentDataPath + "/Resources/_USAFood.unity3d";
		sushiPath = Application.persistentDataPath + "/Resources/_SushiFood.unity3d";
		chocolatePath = Application.persistentDataPath + "/Resources/_ChocolateFood.unity3d";
		tribalPath = Application.persistentDataPath + "/Resources/_TribalFood.unity3d";
		saladPath = Application.persistentDataPath + "/Resources/_SaladFood.unity3d";
		barbecuePath = Application.persistentDataPath + "/Resources/_BarbecueFood.unity3d";
		seafoodPath = Application.persistentDataPath + "/Resources/_SeaFood.unity3d";
		snowPath = Application.persistentDataPath + "/Resources/snowfood.unity3d";
		beachPath = Application.persistentDataPath + "/Resources/beachfood.unity3d";
		icecreamPath = Application.persistentDataPath + "/Resources/icecreamfood.unity3d";

		chineseNewPlayerPrefs = "ChineseAssetV1.20";
		pizzaNewPlayerPrefs = "PizzaAssetV1.20";
		indianNewPlayerPrefs = "IndianAssetV1.20";
		usaNewPlayerPrefs = "USAAssetV1.20";
		sushiNewPlayerPrefs = "SushiAssetV1.20";
		chocolateNewPlayerPrefs = "ChocolateAssetV1.20";
		tribalNewPlayerPrefs = "TribalAssetV1.20";
		saladNewPlayerPrefs = "SaladAssetV1.20";
		barbecueNewPlayerPrefs = "BarbecueAssetV1.20";
		seafoodNewPlayerPrefs = "SeafoodAssetV1.20";
		snowNewPlayerPrefs = "SnowAssetV1.20";
		beachNewPlayerPrefs = "BeachAssetV1.20";
		icecreamNewPlayerPrefs = "IcecreamAssetV1.20";

		// Each call removes a shop's stored file only if its version key is unset, and clears that
		// shop's downloaded flag so DownloadAsset fetches it again.
		ReDownloadAssetBundle(chinesePath,null, chineseNewPlayerPrefs, "CFChineseFoodalreadyDownloaded");
		ReDownloadAssetBundle(pizzaPath,null, pizzaNewPlayerPrefs, "CFPizzaFoodalreadyDownloaded");
		ReDownloadAssetBundle(indianPath,null, indianNewPlayerPrefs, "CFIndianFoodalreadyDownloaded");
		ReDownloadAssetBundle(usaPath,null, usaNewPlayerPrefs, "CFUSAFoodalreadyDownloaded");
		ReDownloadAssetBundle(sushiPath,null, sushiNewPlayerPrefs, "CFSushiFoodalreadyDownloaded");
		ReDownloadAssetBundle(saladPath,null, saladNewPlayerPrefs, "CFSaladFoodalreadyDownloaded");
		ReDownloadAssetBundle(tribalPath,null, tribalNewPlayerPrefs, "CFTribalFoodalreadyDownloaded");
		ReDownloadAssetBundle(seafoodPath,null, seafoodNewPlayerPrefs, "CFSeaFoodalreadyDownloaded");
		ReDownloadAssetBundle(barbecuePath,null, barbecueNewPlayerPrefs, "CFBarbequealreadyDownloaded");
		ReDownloadAssetBundle(chocolatePath,null, chocolateNewPlayerPrefs, "CFChocolateFoodalreadyDownloaded");
		ReDownloadAssetBundle(beachPath,null, beachNewPlayerPrefs, "CFBeachFoodalreadyDownloaded");
		ReDownloadAssetBundle(snowPath,null, snowNewPlayerPrefs, "CFSnowFoodalreadyDownloaded");
		ReDownloadAssetBundle(icecreamPath,null, icecreamNewPlayerPrefs, "CFIceCreamFoodalreadyDownloaded");



	}
	/// <summary>
	/// Deletes the file at path when it exists and playerPrefVersion reads 0, then sets that key to
	/// 1 and playerPrefsName to 0. For example, with the pizza file present and "PizzaAssetV1.20"
	/// never set, GetInt returns 0, so the file is deleted and the key becomes 1; on the next
	/// launch the key is 1 and nothing happens. With no file, nothing changes. Every call in Awake
	/// passes null for oldPlayerPrefVersion, so the key removal step is skipped.
	/// </summary>
	void ReDownloadAssetBundle(string path,string oldPlayerPrefVersion,string playerPrefVersion,string playerPrefsName){

		if (File.Exists(path) && PlayerPrefs.GetInt(playerPrefVersion) == 0) {
			File.Delete (path);
			PlayerPrefs.SetInt(playerPrefVersion, 1);
			PlayerPrefs.SetInt(playerPrefsName,0);
			if(oldPlayerPrefVersion!=null && PlayerPrefs.HasKey(oldPlayerPrefVersion)){
				PlayerPrefs.DeleteKey(oldPlayerPrefVersion);
			}
		}
	}

	/// <summary>
	/// Shows the loading panel and waits half a second. It then loads the bundle for index if that
	/// slot is empty and calls Unload(true) on every other loaded slot, which also destroys objects
	/// loaded from those bundles. serverStatus 0 loads from the package; any other value loads
	/// bundlePath only when playerPrefsName reads 1, otherwise the slot stays null. The kitchen for
	/// index is shown in either case.
	/// </summary>
	IEnumerator LoadingAssetBundle(int index,string bundleName,int serverStatus,string bundlePath,string playerPrefsName){

		loadingPanel = AssetPanelRef.instance.loadingPanel;
		loadingPanel.SetActive(true);

		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < bundle.Length; i++) {
			// A bundle already in the requested slot is kept as is rather than loaded again.
			if (i == index && bundle [i] == null){
				if(serverStatus==0){
					bundle[i] = AssetBundle.LoadFromFile(GetBundlePathForLoadFromFile(bundleName));
				}else if (PlayerPrefs.GetInt (playerPrefsName) == 1) {
					bundle [i] = AssetBundle.LoadFromFile (bundlePath);
				}
			}else if (bundle [i]!=null && i != index) {
				bundle [i].Unload (true);
			}
		}
		MainUIScript.instance.DBMS.SetActive (true);
		yield return new WaitForSeconds (0f);
		loadingPanel.SetActive(false);
		MainUIScript.instance.ShowKitchen (index);
		yield return 0;
	}

	/// <summary>
	/// Shop numbers map one to one onto bundle slots. Shop 0 comes from the package with no path or
	/// flag, shops 1 to 13 come from downloaded files, and any other number does nothing.
	/// </summary>
	public void LoadShop(int shopnum){
		switch (shopnum) {
		case 0:
			StartCoroutine(LoadingAssetBundle(0,"fastfood.unity3d",0,null,null));
			break;
		case 1:
			StartCoroutine(LoadingAssetBundle(1,"seafood.unity3d",1,seafoodPath,"CFSeaFoodalreadyDownloaded"));
			break;
		case 2:
			StartCoroutine(LoadingAssetBundle(2,"chinesefood.unity3d",1,chinesePath,"CFChineseFoodalreadyDownloaded"));
			break;
		case 3:
			StartCoroutine(LoadingAssetBundle(3,"barbecuefood.unity3d",1,barbecuePath,"CFBarbequealreadyDownloaded"));
			break;
		case 4:
			StartCoroutine(LoadingAssetBundle(4,"pizzafood.unity3d",1,pizzaPath,"CFPizzaFoodalreadyDownloaded"));
			break;
		case 5:
			StartCoroutine(LoadingAssetBundle(5,"indianfood.unity3d",1,indianPath,"CFIndianFoodalreadyDownloaded"));
			break;
		case 6:
			StartCoroutine(LoadingAssetBundle(6,"usafood.unity3d",1,usaPath,"CFUSAFoodalreadyDownloaded"));
			break;
		case 7:
			StartCoroutine(LoadingAssetBundle(7,"sushifood.unity3d",1,sushiPath,"CFSushiFoodalreadyDownloaded"));
			break;
		case 8:
			StartCoroutine(LoadingAssetBundle(8,"chocolatefood.unity3d",1,chocolatePath,"CFChocolateFoodalreadyDownloaded"));
			break;
		case 9:
			StartCoroutine(LoadingAssetBundle(9,"tribalfood.unity3d",1,tribalPath,"CFTribalFoodalreadyDownloaded"));
			break;
		case 10:
			StartCoroutine(LoadingAssetBundle(10,"saladfood.unity3d",1,saladPath,"CFSaladFoodalreadyDownloaded"));
			break;
		case 11:
			StartCoroutine(LoadingAssetBundle(11,"snowfood.unity3d",1,snowPath,"CFSnowFoodalreadyDownloaded"));
			break;
		case 12:
			StartCoroutine(LoadingAssetBundle(12,"beachfood.unity3d",1,beachPath,"CFBeachFoodalreadyDownloaded"));
			break;
		case 13:
			StartCoroutine(LoadingAssetBundle(13,"icecreamfood.unity3d",1,icecreamPath,"CFIceCreamFoodalreadyDownloaded"));
			break;
		}
	}

	/// <summary>
	/// Combines Application.dataPath with "!assets/", the Android form for a file inside the
	/// package's assets folder, so that LoadFromFile can read it. For example, "uiasset.unity3d"
	/// becomes dataPath + "!assets/uiasset.unity3d". Path.Combine adds no separator because the
	/// prefix already ends in '/'.
	/// </summary>
	public static string GetBundlePathForLoadFromFile(string relativePath)
	{
		string absolutePath = Application.dataPath + "!assets/";

		return Path.Combine(absolutePath, relativePath);
	}

	/// <summary>
	/// Acts only while a request is still running. Disposing www and setting it to null makes the
	/// GetAssetBundle loop and its follow-up checks skip, and the running routine is then stopped.
	/// An IOException from this is only logged.
	/// </summary>
	public void downloadInterrupt(){
		if(www!=null && !www.isDone){
			www.Dispose ();
			www = null;
			try{
				if (download != null) {
					StopCoroutine (download);
				}
			}catch(IOException x){
				Debug.Log ("stop couroutine exception   " + x);
			}
		}
	}

		/// <summary>
		/// Copies panel references from the current AssetPanelRef.instance. DownloadAsset and
		/// OnApplicationPause call it before using the panels, because this object outlives scene
		/// loads.
		/// </summary>
		public void PanelRef(){
		noInternetConnection = AssetPanelRef.instance.noInternetConnection;
		loadingPanel = AssetPanelRef.instance.loadingPanel;
		unlockPanel = AssetPanelRef.instance.unlockPanel;
		lockedStatus = AssetPanelRef.instance.lockedStatus;
			downloadingStatus = AssetPanelRef.instance.downloadingStatus;
			downloadingText = AssetPanelRef.instance.downloadingText;
		fillImage = AssetPanelRef.instance.fillImage;
	}

	/// <summary>
	/// Runs only while playerPrefsName reads 0. Each frame it shows progress: a downloadProgress of
	/// 0.437 gives Floor(43.7) = 43, shown as "43%", with a fill of 0.437. If connectivity drops,
	/// it disposes the request, shows the no-internet panel, saves shopNo in
	/// "CurrentShopNumDownloading" and stops download. On success it writes the bytes to path, sets
	/// both flags to 1, hides the unlock panel and calls startButton with shopNo + 1, so shop 4
	/// passes 5.
	/// </summary>
	IEnumerator GetAssetBundle(string playerPrefsName,string URL, string path,int shopNo,string updatingPlayerPrefs) {

		float m_CurrentValue = 0;
		// A placeholder request, so www is not null in the offline branch below, which disposes it
		// there.
		www = new UnityWebRequest ();
		if (PlayerPrefs.GetInt (playerPrefsName) == 0) {
			lockedStatus.SetActive (false);
				downloadingStatus.SetActive (true);
			if (InternetStatus () == true) {
				
				www = UnityWebRequest.GetAssetBundle (URL);
				// A buffer handler keeps the raw bytes in downloadHandler.data so they can be
				// written to disk with File.WriteAllBytes.
				www.downloadHandler = new DownloadHandlerBuffer ();
				www.Send ();
				// The loop also ends when downloadInterrupt sets www to null from outside.
				while (www != null && !www.isDone) {
					if (InternetStatus () == true) {
						m_CurrentValue = Mathf.Floor (www.downloadProgress * 100);
							downloadingText.text = m_CurrentValue + "%";
						fillImage.fillAmount = www.downloadProgress;
						yield return null;
					} else {
						if (www != null) {
							www.Dispose ();
							www = null;
						}
						noInternetConnection.SetActive (true);
						PlayerPrefs.SetInt ("CurrentShopNumDownloading", shopNo);
						try{
							if (download != null) {
								StopCoroutine (download);
							}
						}catch(IOException e){
							Debug.Log ("stop couroutine exception   " + e);
						}
						// www is already null here, so the completion block after the loop is
						// skipped.
						break;
					}
				}

				if (www != null) {
					if (www.isDone) {
						unlockPanel.SetActive (false);
						downloadingText.text="0%";
						fillImage.fillAmount=0;
					}
					// On a request error nothing is written and the flag stays 0, so a later
					// DownloadAsset finds no file and starts over.
					if (www.isError) {
						Debug.Log (www.error);
					} else {
						if (!Directory.Exists (Application.persistentDataPath + "/Resources/")) {
							Directory.CreateDirectory (Application.persistentDataPath + "/Resources/");
						}
						try {
							// On IOException the file is deleted and the flag reset to 0, so the
							// next attempt starts from a missing file. The version key is set only
							// after a successful write.
							File.WriteAllBytes (path, www.downloadHandler.data);
							PlayerPrefs.SetInt (playerPrefsName, 1);
							// Setting the version key to 1 stops ReDownloadAssetBundle from
							// deleting this new file at the next start.
							if (updatingPlayerPrefs != null) {
								PlayerPrefs.SetInt (updatingPlayerPrefs, 1);
							}
						} catch (IOException) {
							File.Delete (path);
							makeToast ("Device memory is full, please freeup some space & try again!", 1);
							PlayerPrefs.SetInt (playerPrefsName, 0);
						}

						if (www.isDone) {
							if (unlockPanel != null) {
									ShopController.instance.ChangingShopStatus();
									MainUIScript.instance.OnClickHideFunction (unlockPanel);
									MainUIScript.instance.startButton (shopNo + 1);
							}
						}
					}
				}
			} else {
				// No connectivity at the start: the download never begins and the same no-internet
				// handling as a mid-download loss applies.
				if (www != null) {
					www.Dispose ();
					www = null;
					noInternetConnection.SetActive (true);
					PlayerPrefs.SetInt ("CurrentShopNumDownloading", shopNo);
					try {
						if (download != null) {
							StopCoroutine (download);
						}
					} catch (IOException e) {
						Debug.Log ("stop couroutine exception   " + e);
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Creates an Android Java object of the named plugin class and calls its makeToast method with
	/// the message and length. The using block disposes the Java reference afterwards. This works
	/// only where AndroidJavaObject is available.
	/// </summary>
	public void makeToast(string toast, int length){
		using (AndroidJavaObject jo = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
		{
			jo.Call("makeToast", toast, length);
		}
	}
	/// <summary>
	/// For shops 1 to 13, a downloaded flag of 1 loads the shop right away. Otherwise a download
	/// starts only if the file is absent; a file present with flag 0 starts neither. Shop 0 and
	/// other numbers do nothing.
	/// </summary>
	public void DownloadAsset(int shopNo){
		PanelRef ();
		switch(shopNo){
		case 1:
			if (PlayerPrefs.GetInt("CFSeaFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (seafoodPath)) {
				StartCoroutine (DownloadAssetBundle ("CFSeaFoodalreadyDownloaded", shopNo,seafoodPath,SeaFoodURL,seafoodNewPlayerPrefs));
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt("CFChineseFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (chinesePath)) {
				StartCoroutine (DownloadAssetBundle ("CFChineseFoodalreadyDownloaded", shopNo,chinesePath,ChineseURL,chineseNewPlayerPrefs));
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt("CFBarbequealreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (barbecuePath)) {
				StartCoroutine (DownloadAssetBundle ("CFBarbequealreadyDownloaded", shopNo,barbecuePath,BarbecueURL,barbecueNewPlayerPrefs));
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt("CFPizzaFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (pizzaPath)) {
				StartCoroutine (DownloadAssetBundle ("CFPizzaFoodalreadyDownloaded", shopNo,pizzaPath,PizzaURL,pizzaNewPlayerPrefs));
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt("CFIndianFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (indianPath)) {
				StartCoroutine (DownloadAssetBundle ("CFIndianFoodalreadyDownloaded", shopNo,indianPath,IndianURL,indianNewPlayerPrefs));
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt("CFUSAFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (usaPath)) {
				StartCoroutine (DownloadAssetBundle ("CFUSAFoodalreadyDownloaded", shopNo,usaPath,USAURL,usaNewPlayerPrefs));
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt("CFSushiFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (sushiPath)) {
				StartCoroutine (DownloadAssetBundle ("CFSushiFoodalreadyDownloaded", shopNo,sushiPath,SushiURL,sushiNewPlayerPrefs));
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt("CFChocolateFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (chocolatePath)) {
				StartCoroutine (DownloadAssetBundle ("CFChocolateFoodalreadyDownloaded", shopNo,chocolatePath,ChocolateURL,chocolateNewPlayerPrefs));
			}
			break;
		case 9:
			if (PlayerPrefs.GetInt("CFTribalFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (tribalPath)) {
				StartCoroutine (DownloadAssetBundle ("CFTribalFoodalreadyDownloaded", shopNo,tribalPath,TribalURL,tribalNewPlayerPrefs));
			}
			break;
		case 10:
			if (PlayerPrefs.GetInt("CFSaladFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (saladPath)) {
				StartCoroutine (DownloadAssetBundle ("CFSaladFoodalreadyDownloaded", shopNo,saladPath,SaladURL,saladNewPlayerPrefs));
			}
			break;
		case 11:
			if (PlayerPrefs.GetInt("CFSnowFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (snowPath)) {
				StartCoroutine (DownloadAssetBundle ("CFSnowFoodalreadyDownloaded", shopNo,snowPath,SnowURL,snowNewPlayerPrefs));
			}
			break;
		case 12:
			if (PlayerPrefs.GetInt("CFBeachFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (beachPath)) {
				StartCoroutine (DownloadAssetBundle ("CFBeachFoodalreadyDownloaded", shopNo,beachPath,BeachURL,beachNewPlayerPrefs));
			}
			break;
		case 13:
			if (PlayerPrefs.GetInt("CFIceCreamFoodalreadyDownloaded")==1)
			{
				LoadShop (shopNo);
			}else if (!File.Exists (icecreamPath)) {
				StartCoroutine (DownloadAssetBundle ("CFIceCreamFoodalreadyDownloaded", shopNo,icecreamPath,IceCreamURL,icecreamNewPlayerPrefs));
			}
			break;
		}

	}

	IEnumerator DownloadAssetBundle(string playerPrefsName,int shopNo,string path,string URL,string updatingPlayerPrefs) {
		// The handle is assigned before waiting on it, so downloadInterrupt can stop the inner
		// routine while this one waits.
		yield return download = StartCoroutine (GetAssetBundle (playerPrefsName, URL, path, shopNo,updatingPlayerPrefs));
	}

	/// <summary>
	/// Works only in the scene with build index 0. On pause it cancels any running download and, if
	/// the unlock panel is open, records the shop as "StateSelected" minus 1; "StateSelected" 5
	/// gives shop 4. On resume it hides the no-internet panel and restarts that shop's download if
	/// its Unlocked key reads 1, then resets to -1. If the panel was closed, the value stays -1 and
	/// nothing restarts.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			PanelRef ();
			if (pauseStatus == true) {
				downloadInterrupt ();
				downloadingInterruptStatus = true;
				if (unlockPanel.activeInHierarchy == true) {
					unlockPanel.SetActive (false);
					shopDownloadInterrupted = PlayerPrefs.GetInt ("StateSelected") - 1;
				}
			} else {
				if (downloadingInterruptStatus == true) {
					if (EventsUI.instance.noInternetConnection.activeInHierarchy == true) {
						EventsUI.instance.noInternetConnection.SetActive (false);
					}
					downloadingInterruptStatus = false;
					if (PlayerPrefs.GetInt("CFSeaFoodUnlocked")==1 && shopDownloadInterrupted == 1) {
						DownloadAsset (1);
					}else if (PlayerPrefs.GetInt("CFChineseFoodUnlocked")==1 && shopDownloadInterrupted == 2) {
						DownloadAsset (2);
					}else if (PlayerPrefs.GetInt("CFBarbequeUnlocked")==1 && shopDownloadInterrupted == 3) {
						DownloadAsset (3);
					}else if (PlayerPrefs.GetInt("CFPizzaFoodUnlocked")==1 && shopDownloadInterrupted == 4) {
						DownloadAsset (4);
					}else if (PlayerPrefs.GetInt("CFIndianFoodUnlocked")==1 && shopDownloadInterrupted == 5) {
						DownloadAsset (5);
					}else if (PlayerPrefs.GetInt("CFUSAFoodUnlocked")==1 && shopDownloadInterrupted == 6) {
						DownloadAsset (6);
					}else if (PlayerPrefs.GetInt("CFSushiFoodUnlocked")==1 && shopDownloadInterrupted == 7) {
						DownloadAsset (7);
					}else if (PlayerPrefs.GetInt("CFChocolateFoodUnlocked")==1 && shopDownloadInterrupted == 8) {
						DownloadAsset (8);
					}else if (PlayerPrefs.GetInt("CFTribalFoodUnlocked")==1 && shopDownloadInterrupted == 9) {
						DownloadAsset (9);
					}else if (PlayerPrefs.GetInt("CFSaladFoodUnlocked")==1 && shopDownloadInterrupted == 10) {
						DownloadAsset (10);
					}else if (PlayerPrefs.GetInt("CFSnowFoodUnlocked")==1 && shopDownloadInterrupted == 11) {
						DownloadAsset (11);
					}else if (PlayerPrefs.GetInt("CFBeachFoodUnlocked")==1 && shopDownloadInterrupted == 12) {
						DownloadAsset (12);
					}else if (PlayerPrefs.GetInt("CFIceCreamFoodUnlocked")==1 && shopDownloadInterrupted == 13) {
						DownloadAsset (13);
					}

					shopDownloadInterrupted = -1;
				}
			}
		}
	}

	/// <summary>
	/// Any reachability other than NotReachable, either Wi-Fi or carrier data, counts as connected;
	/// the server itself is not contacted.
	/// </summary>
	public static bool InternetStatus () {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		} else {
			return true;
		}
	}
}
