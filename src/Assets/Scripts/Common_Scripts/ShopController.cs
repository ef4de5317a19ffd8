/*
 * Shows which food categories the player has unlocked. Each lock button in the shop gets the play
 * sprite and has its first child shown when its PlayerPrefs flag is 1. The check runs once shortly
 * after Awake, and again whenever ChangingShopStatus is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it points at the most recently woken ShopController.
	/// </summary>
	public static ShopController instance;

	private DatabaseUI db;
	public GameObject dbms;

	/// <summary>
	/// Each lock object needs an Image component and at least one child, because Init swaps the
	/// sprite and activates child 0.
	/// </summary>
	public GameObject fastFoodLock;
	public GameObject seaFoodLock;
	public GameObject chineseFoodLock;
	public GameObject barbequeLock;
	public GameObject pizzaLock;
	public GameObject indianLock;
	public GameObject usaLock;
	public GameObject sushiLock;
	public GameObject chocolateLock;
	public GameObject tribalLock;
	public GameObject saladLock;
	public GameObject snowLock;
	public GameObject beachLock;
	public GameObject iceCreamLock;

	/// <summary>
	/// Sprite that replaces the lock image on an unlocked category.
	/// </summary>
	public Sprite playSprite;

	void Awake(){
		instance = this;
		// Offers may not be present in this scene, so its loading canvas is only hidden when an
		// instance exists.
		if (Offers.instance != null) {
			Offers.instance.loadingCanvas.SetActive (false);
		}
		db = dbms.GetComponent<DatabaseUI>();
		// Delays the first check by 0.1 seconds of scaled time instead of running it inside Awake.
		StartCoroutine(Init (0.1f));
	}

	/// <summary>
	/// Reruns the check with no delay. The coroutine still yields once, so the change appears no
	/// earlier than the next frame.
	/// </summary>
	public void ChangingShopStatus(){
		StartCoroutine(Init (0));
	}

	IEnumerator Init(float time)
	{
		yield return new WaitForSeconds(time);
		// GetInt returns 0 for a missing key, so a category that was never unlocked keeps its
		// lock. Only the value 1 counts as unlocked.
		if (PlayerPrefs.GetInt("CFFastFoodUnlocked") == 1) {
			fastFoodLock.GetComponent<Image> ().sprite = playSprite;
			fastFoodLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFSeaFoodUnlocked") == 1) {
			seaFoodLock.GetComponent<Image> ().sprite = playSprite;
			seaFoodLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFChineseFoodUnlocked") == 1) {
			chineseFoodLock.GetComponent<Image> ().sprite = playSprite;
			chineseFoodLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFBarbequeUnlocked") == 1) {
			barbequeLock.GetComponent<Image> ().sprite = playSprite;
			barbequeLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		// Key names do not follow a single pattern (CFBarbequeUnlocked, but CFPizzaFoodUnlocked),
		// so each must match the key exactly as it is written when the category is unlocked.
		if (PlayerPrefs.GetInt("CFPizzaFoodUnlocked") == 1) {
			pizzaLock.GetComponent<Image> ().sprite = playSprite;
			pizzaLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFIndianFoodUnlocked") == 1) {
			indianLock.GetComponent<Image> ().sprite = playSprite;
			indianLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFUSAFoodUnlocked") == 1) {
			usaLock.GetComponent<Image> ().sprite = playSprite;
			usaLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFSushiFoodUnlocked") == 1) {
			sushiLock.GetComponent<Image> ().sprite = playSprite;
			sushiLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFChocolateFoodUnlocked") == 1) {
			chocolateLock.GetComponent<Image> ().sprite = playSprite;
			chocolateLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFTribalFoodUnlocked") == 1) {
			tribalLock.GetComponent<Image> ().sprite = playSprite;
			tribalLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFSaladFoodUnlocked") == 1) {
			saladLock.GetComponent<Image> ().sprite = playSprite;
			saladLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFSnowFoodUnlocked") == 1) {
			snowLock.GetComponent<Image> ().sprite = playSprite;
			snowLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt("CFBeachFoodUnlocked") == 1) {
			beachLock.GetComponent<Image> ().sprite = playSprite;
			beachLock.transform.GetChild (0).gameObject.SetActive (true);
		}
		// Categories whose flag is not 1 are left with whatever sprite they already show.
		if (PlayerPrefs.GetInt("CFIceCreamFoodUnlocked") == 1) {
			iceCreamLock.GetComponent<Image> ().sprite = playSprite;
			iceCreamLock.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
}
