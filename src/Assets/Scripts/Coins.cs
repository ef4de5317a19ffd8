/*
 * Each instance is a coin left at a seat. When enabled, it picks the restaurant database component
 * that matches the active scene's build index, caches its controller, sprite and audio references,
 * and collects itself after 0.8 s. Collecting frees the seat and plays a sound. After 0.3 s more
 * it launches that seat's star effect and splits the coin into "Earnings" and "Tips" in
 * PlayerPrefs. It then refreshes the score text and progress bar and deactivates the coin.
 * createStarsAtGameEnd runs the same payout straight away, without the seat release or the first
 * sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Coins : MonoBehaviour
{


		/// <summary>
		/// Seat slot this coin belongs to, used as the index into coinsPrice, movingStars and the
		/// controller's availableSeats.
		/// </summary>
		public int seatPosition;
		/// <summary>
		/// Total value per seat, counting base pay and tip; DisablingCoins zeroes a slot once its
		/// coin is paid out.
		/// </summary>
		public int[] coinsPrice;
		/// <summary>
		/// One star effect object per seat, chosen by seat index.
		/// </summary>
		public GameObject[] movingStars;
		public GameObject gameController;
		public GameObject dbms;
		public AudioClip coinCollection;
		AudioSource audio1;
		
		/// <summary>
		/// Only the database field matching the scene's build index gets assigned; the others stay
		/// null.
		/// </summary>
		DatabaseManagement db;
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

		float localAudioVolume;

		Transform Child0;
		Transform Child1;
		MainGameController	mainGameController;
		SpriteRenderer spritee;
		/// <summary>
		/// Active scene build index, set in OnEnable and read again by CalculateEarning to pick the
		/// database.
		/// </summary>
		int index;

		

	void OnEnable () {

		 index = SceneManager.GetActiveScene()
				.buildIndex;

		// A build index outside 2 to 15 assigns no database field, so CalculateEarning later
		// changes nothing.
		switch (index) {
		case 2:
			//FastFood
			if (db == null) {
				db = dbms.GetComponent<DatabaseManagement> ();
			}
			break;
		case 3:
			//SeaFood
			if (dbsf == null) {
				dbsf = dbms.GetComponent<DBSeaFood> ();
			}
			break;
		case 4:
			//Chinese
			if (dbcf == null) {
				dbcf = dbms.GetComponent<DBChinese> ();
			}
			break;
		case 5:
			//Barbecue
			if (dbbf == null) {
				dbbf = dbms.GetComponent<DBBarbecue> ();
			}
			break;
		case 6:
			//Pizza
			if (dbpf == null) {
				dbpf = dbms.GetComponent<DBPizza> ();
			}
			break;
		case 7:
			//Indian
			if (dbif == null) {
				dbif = dbms.GetComponent<DBIndian> ();
			}
			break;
		case 8:
			//USA
			if (dbuf == null) {
				dbuf = dbms.GetComponent<DBUSA> ();
			}
			break;
		case 9:
			//Sushi
			if (dbsuf == null) {
				dbsuf = dbms.GetComponent<DBSushi> ();
			}
			break;
		case 10:
			//Chocolates
			if (dbchf == null) {
				dbchf = dbms.GetComponent<DBChocolate> ();
			}
			break;
		case 11:
			//Tribal
			if (dbtf == null) {
				dbtf = dbms.GetComponent<DBTribal> ();
			}
			break;
		case 12:
			//Salad
			if (dbsaf == null) {
				dbsaf = dbms.GetComponent<DBSalad> ();
			}
			break;
		case 13:
			//Snow
			if (dbsnf == null) {
				dbsnf = dbms.GetComponent<DBSnow> ();
			}
			break;
		case 14:
			//Beach
			if (dbbef == null) {
				dbbef = dbms.GetComponent<DBBeach> ();
			}
			break;
		case 15:
			//IceCream
			if (dbicf == null) {
				dbicf = dbms.GetComponent<DBIceCream> ();
			}
			break;
	}

		// The null checks mean each GetComponent lookup happens only on the first enable of this
		// object.
		if (mainGameController == null) {
						mainGameController = gameController.GetComponent<MainGameController> ();
				}

		if (spritee == null) {
			spritee = this.gameObject.GetComponent<SpriteRenderer>();
		}

		if (audio1 == null)
		{
			audio1 = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		}

		// Child1 is set only when there are at least two children; GetChild(0) needs at least one
		// child and throws otherwise.
		if (this.gameObject.transform.childCount > 1) {
			Child1 = this.gameObject.transform.GetChild (1);
		} 
		Child0 = this.gameObject.transform.GetChild (0);

		// PlayerPrefs.GetFloat returns 0 for a missing key, so the shared source is silent until
		// "CFSound" has been saved.
		localAudioVolume = PlayerPrefs.GetFloat("CFSound");
		audio1.volume = localAudioVolume;


		// Every enable starts a new timed collection, so re-enabling a coin collects it again.
		StartCoroutine (automaticCoinsCollect ());
	
		}
	


	IEnumerator automaticCoinsCollect(){
		yield return	new WaitForSeconds (0.8f);
		CollectCoins ();
	}


	void CollectCoins()
	{



		// The tutorial steps run only in build index 2 with HelpShopNumber 1. With one customer
		// counted, levels 1, 2, 4 and 18 are tested in that order and only the first unlocked one
		// acts. Level 1 just unpauses the game. The others show help, save their level flag and
		// then unpause.
		if (SceneManager.GetActiveScene ().buildIndex == 2) {
						if (MainUIScript.HelpShopNumber == 1) {
								if (mainGameController.countingCustomers == 1) {
										if (NewHelpFastFood.instance.LevelUnlocked (1)) {
												MainGameController.paused = false;
												mainGameController.StartingCoroutines ();
										} else if (NewHelpFastFood.instance.LevelUnlocked (2)) {
												PlayerPrefs.SetInt ("FastFoodHDServed", 1);
												MainGameController.colaFilling = false;



												NewHelpFastFood.instance.ShowHelp (null, null, -1, -1, 2, -2);
												PlayerPrefs.SetInt ("FastFoodLevel2", 1);
												MainGameController.paused = false;
												mainGameController.StartingCoroutines ();
										} else if (NewHelpFastFood.instance.LevelUnlocked (4)) {
												MainGameController.colaFilling = false;



												NewHelpFastFood.instance.ShowHelp (null, null, -1, -1, 4, -2);
												PlayerPrefs.SetInt ("FastFoodLevel4", 1);
												MainGameController.paused = false;
												mainGameController.StartingCoroutines ();
										} else if (NewHelpFastFood.instance.LevelUnlocked (18)) {
												MainGameController.colaFilling = false;



												NewHelpFastFood.instance.ShowHelp (null, null, -1, -1, 18, -2);
												PlayerPrefs.SetInt ("FastFoodLevel18", 1);
												MainGameController.paused = false;
												mainGameController.StartingCoroutines ();
										}
								} else if (mainGameController.countingCustomers == 2) {


										NewHelpFastFood.instance.ShowHelp (null, null, -1, -1, 1, -2);
										PlayerPrefs.SetInt ("FastFoodLevel1", 1);
										MainGameController.colaFilling = false;

										MainGameController.paused = false;
										mainGameController.StartingCoroutines ();

								}
						}
				}

		// Child 0 is shown here and the seat is marked free before the delayed payout, so a new
		// customer can take it straight away.
		this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		mainGameController.availableSeats[seatPosition] = true;

		audio1.PlayOneShot (coinCollection);
						
		// The price is read now, before DisablingCoins sets the slot to zero.
		StartCoroutine(createStars(seatPosition,coinsPrice[seatPosition]));
		
		
	}
	
	/// <summary>
	/// The parameter index is the seat and hides the field of the same name. CalculateEarning still
	/// reads the field, which holds the scene build index.
	/// </summary>
	IEnumerator createStars(int index, int coins)
	{
		yield return new WaitForSeconds(0.3F);
		mainGameController.coinsInScene.Remove (index);
		GameObject	glowStars =	movingStars[index];
		glowStars.SetActive(true);
		glowStars.transform.position = this.gameObject.transform.position;		
		glowStars.GetComponent<StarsParticleSystem>().starMoving();
		glowStars.GetComponent<StarsParticleSystem>().coins = coins;

		audio1.PlayOneShot (coinCollection);

		spritee.sprite = null;

		// "Temp"+seat holds the base amount; the rest of the coin counts as tip. Example: coins 15
		// and Temp3 10 add 10 to Earnings and 5 to Tips, then Temp3 resets to 0. A missing Temp
		// key reads as 0, so the whole coin goes to Tips.
		PlayerPrefs.SetInt("Earnings", PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Temp" + index));
		PlayerPrefs.SetInt("Tips", PlayerPrefs.GetInt("Tips") + (coins - PlayerPrefs.GetInt("Temp" + index)));
		PlayerPrefs.SetInt("Temp" + index, 0);

		mainGameController.ScoreBoardDisplay.text = (PlayerPrefs.GetInt("Earnings") +
			PlayerPrefs.GetInt("Tips")).ToString();

			// DisablingCoins yields before it does anything, so CalculateEarning and the animator
			// call below run before the object is deactivated.
			StartCoroutine(DisablingCoins(index));
		CalculateEarning();
			mainGameController.coinImageAnimtrMtd();

	}
	
	/// <summary>
	/// The three tweens move the coin up 0.3, up 0.5, then down 0.8, ending where it started after
	/// 0.28 s. Each oncomplete names the next method on this object.
	/// </summary>
	public void coinMovement()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",this.gameObject.transform.position + new Vector3(0f,0.3f,0f),"time", 0.08f,"easetype","Linear","islocal",false,"oncomplete","coinMovement1"));
	}
	
	void coinMovement1()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",this.gameObject.transform.position + new Vector3(0f,0.5f,0f),"time", 0.08f,"easetype","Linear","islocal",false,"oncomplete","coinMovement2"));
	}
	
	void coinMovement2()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",this.gameObject.transform.position - new Vector3(0f,0.8f,0f),"time", 0.12f,"easetype","Linear","islocal",false));
	}
	
	/// <summary>
	/// Fill is the total coins over twice the level target. Example: target 100 and total 50 give
	/// 0.25, and the bar is full at 200. Unity clamps fillAmount to the range 0 to 1.
	/// </summary>
	void CalculateEarning()
	{
		switch (index) {
		case 2:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (db.getTargetCoins() * 2f);
			break;
		case 3:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbsf.getTargetCoins() * 2f);
			break;
		case 4:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbcf.getTargetCoins() * 2f);
			break;
		case 5:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbbf.getTargetCoins() * 2f);
			break;
		case 6:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbpf.getTargetCoins() * 2f);
			break;
		case 7:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbif.getTargetCoins() * 2f);
			break;
		case 8:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbuf.getTargetCoins() * 2f);
			break;
		case 9:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbsuf.getTargetCoins() * 2f);
			break;
		case 10:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbchf.getTargetCoins() * 2f);
			break;
		case 11:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbtf.getTargetCoins() * 2f);
			break;
		case 12:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbsaf.getTargetCoins() * 2f);
			break;
		case 13:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbsnf.getTargetCoins() * 2f);
			break;
		case 14:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbbef.getTargetCoins() * 2f);
			break;
		case 15:
			mainGameController.coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (dbicf.getTargetCoins() * 2f);
			break;
	}
		
	}
	
	/// <summary>
	/// WaitForSeconds(0) still waits until the next frame. Deactivating the object also stops any
	/// coroutines still running on this component.
	/// </summary>
	IEnumerator DisablingCoins(int index)
	{
		
		yield return new WaitForSeconds(0f);
		coinsPrice[index ] = 0;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Game-end payout: no delay and no first sound, and it neither frees the seat nor removes the
	/// entry from coinsInScene.
	/// </summary>
	public void createStarsAtGameEnd(int index)
	{
		StartCoroutine (creatingStarAtGameEnd(index));
	}

	IEnumerator creatingStarAtGameEnd(int index)
	{
		
		GameObject	glowStars =	movingStars[index];
		glowStars.SetActive(true);
		glowStars.transform.position = this.gameObject.transform.position;		
		glowStars.GetComponent<StarsParticleSystem>().starMoving();
		// The price is read straight from coinsPrice; a slot that is already paid holds 0 here.
		glowStars.GetComponent<StarsParticleSystem>().coins = coinsPrice[index];
		spritee.sprite = null;
		// The payout below runs on the next frame, after the star effect has started.
		yield return new WaitForSeconds(0f);

		PlayerPrefs.SetInt("Earnings", PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Temp" + index));
		PlayerPrefs.SetInt("Tips", PlayerPrefs.GetInt("Tips") + (coinsPrice[index] - PlayerPrefs.GetInt("Temp" + index)));
		PlayerPrefs.SetInt("Temp" + index, 0);
		
		mainGameController.ScoreBoardDisplay.text = (PlayerPrefs.GetInt("Earnings") +
		                                             PlayerPrefs.GetInt("Tips")).ToString();
		CalculateEarning();

		StartCoroutine(DisablingCoins(index));

	}
	

}
