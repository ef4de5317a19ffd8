/*
 * Reloads the asset bundle of the selected food state and then opens its scene. Awake builds one
 * path per state in the order of bundlePath, whose index is the stored StateSelected minus one,
 * and starts ReloadLevel. ReloadLevel unloads the bundle held by the bundle manager, frees memory
 * and the cache, loads the bundle again from its file and then loads the scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.IO;

public class SceneChanger : MonoBehaviour
{
	string fastfoodPath;
	string chinesePath;
	string pizzaPath;
	string indianPath;
	string usaPath;
	string sushiPath;
	string chocolatePath;
	string tribalPath;
	string saladPath;
	string barbecuePath;
	string seafoodPath;
	string snowPath;
	string beachPath;
	string icecreamPath;
	string[] bundlePath = new string[14];

	public GameObject CoinButton;
	public GameObject GemsButton;
	void Awake ()
	{
		if(Offers.instance != null)
		{
			Offers.instance.ShowTips ();
		}
		// Only the fast food bundle is read from the application's packaged assets path; the
		// others come from persistentDataPath.
		fastfoodPath = GetBundlePathForLoadFromFile ("fastfood.unity3d");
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

		bundlePath = new string[]{fastfoodPath,seafoodPath,chinesePath,barbecuePath,pizzaPath,indianPath,usaPath,sushiPath,
			chocolatePath,tribalPath,saladPath,snowPath,beachPath,icecreamPath};
		StartCoroutine (ReloadLevel());
	}

	IEnumerator ReloadLevel()
	{
		// StateSelected must be 1 to 14, because 0 would index -1. Unload(true) also destroys
		// objects already loaded from the bundle.
		AssetBundleManager.bundleManagerInstance.bundle [PlayerPrefs.GetInt ("StateSelected")-1].Unload (true);
		yield return new WaitForSeconds (0.1f);
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		Caching.CleanCache ();
		if(PlayerPrefs.GetInt ("StateSelected") == 1)
		{
			AssetBundleManager.bundleManagerInstance.bundle [PlayerPrefs.GetInt ("StateSelected")-1] = AssetBundle.LoadFromFile (fastfoodPath);
		}
		else
		{
			AssetBundleManager.bundleManagerInstance.bundle[PlayerPrefs.GetInt("StateSelected")-1] = AssetBundle.LoadFromFile(bundlePath[PlayerPrefs.GetInt("StateSelected")-1]);
		}

		yield return new WaitForSeconds (4f);
		// The scene build index is the state plus one: StateSelected 3 loads bundlePath[2], the
		// Chinese path, then scene 4.
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync (PlayerPrefs.GetInt ("StateSelected")+1);
		while (!asyncLoad.isDone) 
		{
			yield return null;
		}
	}

	public static string GetBundlePathForLoadFromFile (string relativePath) {
		// The "!assets/" suffix after Application.dataPath addresses files inside the Android
		// package, which LoadFromFile can read directly.
		string basePath = Application.dataPath + "!assets/";
		return Path.Combine (basePath, relativePath);
	}
}
