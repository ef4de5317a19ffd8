/*
 * Shows a level-intro panel with the level number and target coin count, then hands control to the
 * game. Awake picks one per-scene data component from dbms by build index, sets the effects
 * volume, zeroes per-level PlayerPrefs counters and starts StartingGame. That coroutine fills the
 * texts and chains into activateGame, which plays a sound, enables MainGameController, reveals the
 * game UI, starts background music, hides the pause plane and then destroys this object. A build
 * index outside 2 to 15 matches no case in either switch, so the texts keep their scene values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Target_Panel_Moving : MonoBehaviour {

	public GameObject gameController;
	public GameObject gameUIPanel;
	public GameObject pausePlane;
	public Text levelText;
	public Text targetText;

	public GameObject dbms;
	/// <summary>
	/// Awake assigns only the field that matches the scene's build index; every other one stays
	/// null.
	/// </summary>
	private DatabaseManagement db;
	private DBSeaFood dbsf;
	private DBChinese dbcf;
	private DBBarbecue dbbf;
	private DBPizza dbpf;
	private DBIndian dbif;
	private DBUSA dbuf;
	private DBSushi dbsuf;
	private DBChocolate dbchf;
	private DBTribal dbtf;
	private DBSalad dbsaf;
	private DBSnow dbsnf;
	private DBBeach dbbef;
	private DBIceCream dbicf;
	public AudioClip target;
	public AudioClip bgMusic;
	private AudioSource audio1;
	private AudioSource bgAudioSource;

	/// <summary>
	/// Read once in Awake and reused by StartingGame, so both switches pick the same component,
	/// e.g. index 4 means DBChinese in each.
	/// </summary>
	private int index;

	void Awake () {

		index = SceneManager.GetActiveScene ().buildIndex;
		switch (index) {
		case 2:
			db = dbms.GetComponent<DatabaseManagement> ();
			break;
		case 3:
			dbsf = dbms.GetComponent<DBSeaFood> ();
			break;
		case 4:
			dbcf = dbms.GetComponent<DBChinese> ();
			break;
		case 5:
			dbbf = dbms.GetComponent<DBBarbecue> ();
			break;
		case 6:
			dbpf = dbms.GetComponent<DBPizza> ();
			break;
		case 7:
			dbif = dbms.GetComponent<DBIndian> ();
			break;
		case 8:
			dbuf = dbms.GetComponent<DBUSA> ();
			break;
		case 9:
			dbsuf = dbms.GetComponent<DBSushi> ();
			break;
		case 10:
			dbchf = dbms.GetComponent<DBChocolate> ();
			break;
		case 11:
			dbtf = dbms.GetComponent<DBTribal> ();
			break;
		case 12:
			dbsaf = dbms.GetComponent<DBSalad> ();
			break;
		case 13:
			dbsnf = dbms.GetComponent<DBSnow> ();
			break;
		case 14:
			dbbef = dbms.GetComponent<DBBeach> ();
			break;
		case 15:
			dbicf = dbms.GetComponent<DBIceCream> ();
			break;
		}

		audio1 = GetComponent<AudioSource>();
		// GetFloat returns 0 when "CFSound" was never saved, so the intro sound is silent until
		// that key exists.
		audio1.volume = PlayerPrefs.GetFloat ("CFSound");
		// Background music goes through the AudioSource on an object found by the name
		// AssetDownloader; if no active object has that name, Find returns null and GetComponent
		// throws.
		bgAudioSource = GameObject.Find("AssetDownloader").GetComponent<AudioSource>();

		// These keys are reset at every level start, so values from an earlier level don't carry
		// into this one.
		PlayerPrefs.SetInt ("Tips", 0);
		PlayerPrefs.SetInt ("Earnings", 0);
		PlayerPrefs.SetInt ("Temp0", 0);
		PlayerPrefs.SetInt ("Temp1", 0);
		PlayerPrefs.SetInt ("Temp2", 0);
		PlayerPrefs.SetInt ("Temp3", 0);
		PlayerPrefs.SetInt ("CollectedCoins", 0);

		StartCoroutine(StartingGame());
	}

	IEnumerator StartingGame() 
	{
		// Even a zero wait suspends the coroutine, so the panel setup runs in a later frame rather
		// than inside Awake.
		yield return new WaitForSeconds(0.0f);
		pausePlane.SetActive (true);
		gameUIPanel.SetActive (false);
		switch (index) {
		case 2:
			levelText.text = db.getLevelNo().ToString();
			targetText.text = db.getTargetCoins().ToString();
			break;
		case 3:
			levelText.text = dbsf.getLevelNo().ToString();
			targetText.text = dbsf.getTargetCoins().ToString();
			break;
		case 4:
			levelText.text = dbcf.getLevelNo().ToString();
			targetText.text = dbcf.getTargetCoins().ToString();
			break;
		case 5:
			levelText.text = dbbf.getLevelNo().ToString();
			targetText.text = dbbf.getTargetCoins().ToString();
			break;
		case 6:
			levelText.text = dbpf.getLevelNo().ToString();
			targetText.text = dbpf.getTargetCoins().ToString();
			break;
		case 7:
			levelText.text = dbif.getLevelNo().ToString();
			targetText.text = dbif.getTargetCoins().ToString();
			break;
		case 8:
			levelText.text = dbuf.getLevelNo().ToString();
			targetText.text = dbuf.getTargetCoins().ToString();
			break;
		case 9:
			levelText.text = dbsuf.getLevelNo().ToString();
			targetText.text = dbsuf.getTargetCoins().ToString();
			break;
		case 10:
			levelText.text = dbchf.getLevelNo().ToString();
			targetText.text = dbchf.getTargetCoins().ToString();
			break;
		case 11:
			levelText.text = dbtf.getLevelNo().ToString();
			targetText.text = dbtf.getTargetCoins().ToString();
			break;
		case 12:
			levelText.text = dbsaf.getLevelNo().ToString();
			targetText.text = dbsaf.getTargetCoins().ToString();
			break;
		case 13:
			levelText.text = dbsnf.getLevelNo().ToString();
			targetText.text = dbsnf.getTargetCoins().ToString();
			break;
		case 14:
			levelText.text = dbbef.getLevelNo().ToString();
			targetText.text = dbbef.getTargetCoins().ToString();
			break;
		case 15:
			levelText.text = dbicf.getLevelNo().ToString();
			targetText.text = dbicf.getTargetCoins().ToString();
			break;
		}
		StartCoroutine(activateGame());
	}

	IEnumerator activateGame() {
		// From here to hiding the pause plane the waits add up to 1.5 + 0.1 + 0.1 + 1.0 = 2.7
		// seconds.
		yield return new WaitForSeconds(1.5f);
		audio1.PlayOneShot (target);
		// The game controller is enabled only after the target sound starts, so play begins once
		// the intro is done.
		gameController.GetComponent<MainGameController> ().enabled = true;
		yield return new WaitForSeconds(0.1f);
		gameUIPanel.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		// As with "CFSound", a missing "CFMusic" key gives volume 0.
		bgAudioSource.volume = PlayerPrefs.GetFloat ("CFMusic");
		bgAudioSource.clip = bgMusic;
		bgAudioSource.Play();
		yield return new WaitForSeconds (1.0f);
		pausePlane.SetActive (false);

//		Boosters tutorial
		if(index == 2 && NewHelpFastFood.instance.LevelUnlocked (3) && PlayerPrefs.GetInt("CFBoostersHelp",0)!=1) {
			// Shown only in scene 2, once level 3 is unlocked, and while "CFBoostersHelp" is not
			// 1; its default of 0 means the panel appears on the first visit that qualifies.
			DatabaseManagement.instance.boostersHelpPanel.SetActive (true);
			// These static flags hold the game paused while the help panel is open.
			MainGameController.colaFilling=true;
			MainGameController.paused=true;
		}
		// Destroying this object ends the coroutine, so the intro runs once per scene load.
		Destroy (this.gameObject);
	}
}
