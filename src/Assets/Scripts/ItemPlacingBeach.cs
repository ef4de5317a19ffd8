/*
 * Answers clicks on a plate stack or a fresh lobster or octopus source by taking a pooled object,
 * placing it in the first free counter slot and, for food, starting a timed cook that turns it
 * into its roasted form. OnEnable rebuilds the static slot position, scale and availability arrays
 * and then starts LoadingFromDB, which after 0.3 seconds opens as many slots as DBBeach allows for
 * this object's tag. OnMouseDown picks a sprite key from the current variant and hands off to
 * managingPlatePositions, which sets up the object and closes the slot. The arrays are static and
 * shared by every instance, so any instance's OnEnable resets them for all.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Script at root canvas used to store plates and item transitions
/// </summary>

public class ItemPlacingBeach : MonoBehaviour {

	//position for allocating plates,Items on the counter
	public static Vector3[] lobsterPosition;
	/// <summary>
	/// Slot coordinates by slot index; slot i here pairs with slot i of the matching scale and
	/// availability arrays.
	/// </summary>
	public static Vector3[] octopusPosition;
	public static Vector3[] platePosition;

	//transparent 16 images to Store position of allocated plates on the counter
	public static bool []tmpLobsterPosition;
	/// <summary>
	/// A true entry marks a slot that can take a new item; LoadingFromDB opens slots and
	/// managingPlatePositions closes them one per click.
	/// </summary>
	public static bool []tmpOctopusPosition;
	public static bool []tmpPlatePosition;

	public GameObject DBMS;
	public GameObject uiRoot; //Root canvas
	public AudioClip plateSound;
	public AudioClip bellSound;
	public AudioClip beforBurn;
	/// <summary>
	/// Each cook coroutine sets its flag to true on start and loops while it stays true, so setting
	/// it false from outside ends a wait without roasting.
	/// </summary>
	public bool lobsterFlag; // bool to control lobster burnig
	public bool octopusFlag;//bool to control octopus burnig
	/// <summary>
	/// Pools of objects that managingPlatePositions activates and reuses instead of creating new
	/// ones.
	/// </summary>
	public GameObject[] plate, freshLobster, freshOctopus; //Plate, FreshLobster and FreshOctopus rollingObjects instances

	DBBeach dbbf;
	public static Vector3 plateZoomScale = new Vector3(50f,50f,0f);
	public static Vector3[] lobsterScale, octopusScale, plateScale;


	/// <summary>
	/// Slot position picked by the latest placement, passed to the cook coroutine as the roasted
	/// item's final local position.
	/// </summary>
	Vector3 curPlatePosition; 
	string lobster, octopus;
	int tableTop; //numOfAvailablePlateOnCounter
	int layerID;//layerOrdering

	AudioSource audioRef; //sound control
	public static bool[] plateSelected;
	
	/// <summary>
	/// Runs on every enable, so all slots go back to closed until the delayed load reopens them.
	/// </summary>
	void OnEnable(){

		dbbf = DBMS.GetComponent<DBBeach>();

		// Because every slot starts false, a click in the first 0.3 seconds finds no free slot and
		// places nothing.
		tmpPlatePosition = new bool[]{ false, false, false, false, false, false};
		tmpLobsterPosition = new bool[]{ false, false, false};
		tmpOctopusPosition = new bool[]{ false, false, false};

		// Volume comes from the stored sound setting and is read again on each click.
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbbf.getSound();

		// Target scales by slot; for example, slot 1 grows to 650 and slot 2 to 750.
		plateScale = new Vector3[]{new Vector3(750f,750f,0f), new Vector3(650f,650f,0f), new Vector3(750f,750f,0f),
			new Vector3(650f,650f,0f)};

		lobsterScale = new Vector3[]{new Vector3(700f,700f,0f), new Vector3(650f,650,0), new Vector3(600f,600f,0f)};
		octopusScale = new Vector3[]{new Vector3(700f,700f,0f), new Vector3(650f,650,0), new Vector3(600f,600f,0f)};

		platePosition = new Vector3[]{new Vector3(-48,-1029,0),new Vector3(115,-368,0),new Vector3(1036,-1035,0),
			new Vector3(986,-379,0)};

		lobsterPosition = new Vector3[]{new Vector3(-2076f,-1209f,0f), new Vector3(-1754f,-710f,0f),new Vector3(-1445f,-219f,0f)};
		octopusPosition = new Vector3[]{new Vector3(-2980f,-1203f,0f), new Vector3(-2581f,-675f,0f),new Vector3(-2268f,-221f,0f)};
		Init();


	}

	void Init(){
		StartCoroutine(LoadingFromDB());
	}
	/// <summary>
	/// Waits 0.3 seconds, reads the variants and counts from DBBeach, then opens the first N slots
	/// of the array that matches this object's tag. For example, a lobster grill count of 2 turns
	/// tmpLobsterPosition into true, true, false.
	/// </summary>
	IEnumerator LoadingFromDB(){
		yield return new WaitForSeconds(0.3f);
		lobster = dbbf.getLobster();
		octopus = dbbf.getOctopus();
		tableTop = dbbf.getTablePortionAtOnce();
		if (gameObject.CompareTag("FreshLobster")) {
			for (int i = 0; i < dbbf.getLobsterGrill (); i++) {
				tmpLobsterPosition [i] = true;
			}
		} else if (gameObject.CompareTag("FreshOctopus")) {
			for (int i = 0; i < dbbf.getOctopusGrill (); i++) {
				tmpOctopusPosition [i] = true;
			}
		} else if (gameObject.CompareTag("Plates")) {
			for (int i = 0; i < dbbf.getTablePortionAtOnce (); i++) {
				tmpPlatePosition [i] = true;
			}
		}
	}

	/// <summary>
	/// The variant code is read fresh on each click and mapped to a sprite key, for example L2 to
	/// FreshLobster2; a code outside the four listed leaves keyName null.
	/// </summary>
	void OnMouseDown () {
		audioRef.volume = dbbf.getSound();
		if(gameObject.CompareTag("Plates")){
			managingPlatePositions(platePosition,tmpPlatePosition,"Plate",plate);
		}
		else if (gameObject.CompareTag("FreshLobster")) {
			string keyName = null;
			if (dbbf.getLobster () == "L0") {
				keyName = "FreshLobster";
			} else if (dbbf.getLobster () == "L1") {
				keyName = "FreshLobster1";
			} else if (dbbf.getLobster () == "L2") {
				keyName = "FreshLobster2";
			} else if (dbbf.getLobster () == "L3") {
				keyName = "FreshLobster3";
			} 
			managingPlatePositions (lobsterPosition, tmpLobsterPosition, keyName , freshLobster);
		}
		else if (gameObject.CompareTag("FreshOctopus")) {
			string keyName = null;
			if (dbbf.getOctopus () == "O0") {
				keyName = "FreshOctopus";
			} else if (dbbf.getOctopus () == "O1") {
				keyName = "FreshOctopus1";
			} else if (dbbf.getOctopus () == "O2") {
				keyName = "FreshOctopus2";
			} else if (dbbf.getOctopus () == "O3") {
				keyName = "FreshOctopus3";
			} 
			managingPlatePositions (octopusPosition, tmpOctopusPosition, keyName, freshOctopus);
		}
	}

	/// <summary>
	/// Takes the lowest free slot, so slots fill in index order; if none is free the method does
	/// nothing. The item key sets the new tag, so all variants of one food share a tag, while this
	/// object's own tag picks the position and scale arrays and decides whether cooking starts.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons,bool[] availablePosition,string item,GameObject[] obj){
		for (int i = 0; i < availablePosition.Length; ++i) {
			if (availablePosition [i]) {

				//command to store free available position in array
				curPlatePosition = productPositons [i];

				string tagName = null;
				//command to set a tag to rolling object based on the item i.e 'plate'
				if (item == "Plate") {
					tagName = "Plates";
					audioRef.PlayOneShot (plateSound);
				} else if (item == "FreshLobster" || item == "FreshLobster1" || item == "FreshLobster2" || item == "FreshLobster3") {
					tagName = "FreshLobster";
				} else if (item == "FreshOctopus" || item == "FreshOctopus1" || item == "FreshOctopus2" || item == "FreshOctopus3") {
					tagName = "FreshOctopus";
				} 

				// condition for layerOrder
				if ( i == 0 || i == 2) {
					layerID = -1;
				} else if ( i == 1 || i == 3) {
					layerID = -2;
				} else {
					layerID = -3;
				}

				GameObject tmp = null;

				//command to set deactivate rolling object which are active

				for (int j = 0; j < obj.Length; ++j) {
					if (!obj [j].activeInHierarchy) {
						tmp = obj [i];
						break;
					}

				}


				tmp.SetActive( true);
				//Setting tag name based on plate position
				tmp.tag = tagName;
				//Asigning layer Depth
				tmp.GetComponent<MovementBeach> ().initialSortingOrder = layerID;
				tmp.GetComponent<SpriteRenderer> ().sortingOrder = layerID;

				// Child 2 is hidden for every food item; for plates it is left as it is.
				if (item != "Plate") {
					tmp.transform.GetChild (2).gameObject.SetActive (false);
				}

				//Asiging parent
				tmp.transform.parent = uiRoot.transform;
				AudioSource ur = tmp.GetComponent<AudioSource> ();
				ur.volume = dbbf.getSound ();
				TweenPosition tp = tmp.GetComponent<TweenPosition> ();
				TweenScale ts = tmp.GetComponent<TweenScale> ();
				// A fresh item shows child 0 and hides child 1 until its cook coroutine swaps
				// them; child 3 is shown as well.
				if (gameObject.CompareTag ("FreshLobster") || gameObject.CompareTag ("FreshOctopus")) {
					tmp.transform.GetChild (0).gameObject.SetActive (true);
					tmp.transform.GetChild (1).gameObject.SetActive (false);
					tmp.transform.GetChild (3).gameObject.SetActive (true);
				}
				// The sprite is loaded from asset bundle 12 by the item key, so each key has to
				// name a sprite in that bundle.
				tmp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [12].LoadAsset<Sprite> (item);
				// from and to are the same point, so the tweens only grow the object in place from
				// zero to the slot's scale.
				if (gameObject.CompareTag ("Plates")) {
					//assigning custom position and scale based on plate position
					tp.from = platePosition [i];
					tp.to = platePosition [i];
					ts.from = Vector3.zero;
					ts.to = plateScale [i];
					tmp.GetComponent<MovementBeach>().initialPos = platePosition [i];
				} else if (gameObject.CompareTag ("FreshLobster")) {
					tp.from = lobsterPosition [i];
					tp.to = lobsterPosition [i];
					ts.from = Vector3.zero;
					ts.to = lobsterScale [i];
					ur.PlayOneShot (beforBurn);
					tmp.GetComponent<MovementBeach>().initialPos = lobsterPosition [i];
					manageLobster (curPlatePosition, tmp);
				} else if (gameObject.CompareTag ("FreshOctopus")) {
					tp.from = octopusPosition [i];
					tp.to = octopusPosition [i];
					ts.from = Vector3.zero;
					ts.to = octopusScale [i];
					ur.PlayOneShot (beforBurn);
					tmp.GetComponent<MovementBeach>().initialPos = octopusPosition [i];
					manageOctopus (curPlatePosition, tmp);
				} 
				// Closing the slot and breaking out means one click places one item.
				availablePosition [i] = false;
				break;
			}
		}
	}

	//managing food on the counter and 
	public void manageLobster(Vector3 position,GameObject lobster){

		StartCoroutine(RoastedLobsterGenerating(position,lobster));
	}
	/// <summary>
	/// Adds time only on frames where Time.timeScale is exactly 1, so a paused or slowed game holds
	/// the cook. It finishes when the total reaches lobsterGrillPrearationTime, or on the next
	/// unpaused frame if MainGameController.instantCook is set. For example, with a time of 5 it
	/// finishes after about 5 unpaused seconds.
	/// </summary>
	IEnumerator RoastedLobsterGenerating(Vector3 position, GameObject lobsterObj){
		int tempTime = 0;


		dbbf = DBMS.GetComponent<DBBeach>();
		MovementBeach mov = lobsterObj.GetComponent<MovementBeach>();
		tempTime = dbbf.lobsterGrillPrearationTime;
		float tempBurnTime = 0f;
		lobsterFlag = true;
		while (lobsterFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) {
					lobsterObj.GetComponent<AudioSource> ().Stop ();
					lobsterObj.transform.GetChild (0).gameObject.SetActive (false);
					lobsterObj.transform.GetChild (1).gameObject.SetActive (true);
					lobsterObj.GetComponent<BoxCollider> ().enabled = true;
					// The root collider is turned on and child 4's collider is turned off when the
					// food becomes roasted.
					lobsterObj.transform.GetChild (4).GetComponent<BoxCollider> ().enabled = false;
					lobsterObj.transform.tag = "Lobster";
					mov.generateBurstLobsterMthd ();
					mov.StartLobsterColorChanging ();
					// The roasted key is the variant code read at finish time plus "roasted", so a
					// variant change during cooking is picked up.
					lobsterObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [12].LoadAsset<Sprite>(dbbf.getLobster() + "roasted");
					lobsterObj.GetComponent<AudioSource> ().volume = dbbf.getSound ();
					audioRef.PlayOneShot (bellSound);

					// Snaps the item to the slot position captured when it was placed.
					lobsterObj.transform.localPosition = position;

					lobsterFlag = true;
					yield break;
				}
			}

			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}


	//manage roasted octopus on the counter
	public void manageOctopus(Vector3 position,GameObject octopus){

		StartCoroutine(RoastedOctopusGenerating(position,octopus));
	}
	/// <summary>
	/// Uses the same timing rules as the lobster cook, with octopusGrillPrearationTime and
	/// octopusFlag; unlike the lobster path, it leaves child 4's collider untouched.
	/// </summary>
	IEnumerator RoastedOctopusGenerating(Vector3 position, GameObject octopusObj){
		int tempTime = 0;


		dbbf = DBMS.GetComponent<DBBeach>();
		MovementBeach mov = octopusObj.GetComponent<MovementBeach>();
		tempTime = dbbf.octopusGrillPrearationTime;
		float tempBurnTime = 0f;
		octopusFlag = true;
		while (octopusFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) {
					octopusObj.GetComponent<AudioSource> ().Stop ();
					octopusObj.transform.GetChild (0).gameObject.SetActive (false);
					octopusObj.transform.GetChild (1).gameObject.SetActive (true);
					octopusObj.transform.tag = "Octopus";
					octopusObj.GetComponent<BoxCollider> ().enabled = true;
					mov.generateBurstOctopusMthd ();
					mov.StartOctopusColorChanging ();
					octopusObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [12].LoadAsset<Sprite>(dbbf.getOctopus() + "roasted");
					octopusObj.GetComponent<AudioSource> ().volume = dbbf.getSound ();
					audioRef.PlayOneShot (bellSound);

					octopusObj.transform.localPosition = position;

					octopusFlag = true;
					yield break;
				}
			}

			yield return 0;
		}
	}
}
