/*
 * Answers clicks on a plate stack or a fresh chicken, springroll or momos source by taking a
 * pooled object, placing it in the first free counter slot and, for food, starting a timed cook
 * that swaps it to its roasted form. OnEnable rebuilds the shared slot arrays and starts
 * LoadingFromDB, which after 0.3 seconds caches the variant codes and opens as many slots as
 * DBChinese allows for this object's tag. OnMouseDown maps the current variant to a sprite key and
 * calls managingPlatePositions, which sets up the object's tag, sorting order, tweens and sprite
 * and then closes the slot. The food coroutines then wait out their preparation times. The slot
 * arrays are static, so any instance's OnEnable resets them for every instance.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Script at root canvas used to store plates and item transitions
/// </summary>

public class ItemPlacingChinese : MonoBehaviour {

	public GameObject DBMS;
	public GameObject uiRoot; //Root canvas
	public AudioClip plateSound;
	public AudioClip bellSound;
	public AudioClip beforBurn;
	public bool chickenFlag; // bool to control chicken burning
	public bool springrollFlag; // bool to control springroll burning
	public bool momosFlag; // bool to control momos burning
	/// <summary>
	/// Object pools; managingPlatePositions activates and reuses them rather than creating new
	/// ones.
	/// </summary>
	public GameObject[] plate, freshChicken, freshSpringroll, freshMomos; //Plate, FreshChicken, FreshSpringroll and FreshMomos rollingObjects instances

	DBChinese dcf;
	public static Vector3 plateZoomScale = new Vector3(50f,50f,0f);
	/// <summary>
	/// Slot coordinates by slot index; slot i pairs with slot i of the matching scale and
	/// availability arrays.
	/// </summary>
	public static Vector3[] chickenPlatePosition, springrollPlatePosition, momosPlatePosition;
	public static Vector3[] platePosition, plateScale;
	/// <summary>
	/// A true entry marks a slot that can take a new item; LoadingFromDB opens slots and each
	/// placement closes one.
	/// </summary>
	public static bool[] tmpChickenPlatePosition, tmpSpringrollPlatePosition,tmpMomosPlatePosition;
	/// <summary>
	/// Per-instance scales by slot, unlike the static plate scales.
	/// </summary>
	Vector3[] chickenScale, springrollScale, momosScale;

	/// <summary>
	/// Slot position picked by the latest placement, handed to the cook coroutine as the roasted
	/// item's final local position.
	/// </summary>
	Vector3 curPlatePosition; 
	/// <summary>
	/// Variant codes cached once by LoadingFromDB and used later to build the roasted sprite keys.
	/// </summary>
	string chicken, springroll, momos;
	int tableTop; //numOfAvailablePlateOnCounter
	int layerID;//layerOrdering

	AudioSource audioRef; //sound control
	public static bool[] plateSelected;
	//transparent 18 images to Store position of allocated plates on the counter
	public static bool []tmpPlatePosition ;


	/// <summary>
	/// Runs on every enable, so all slots are closed again until the delayed load reopens them.
	/// </summary>
	void OnEnable(){

		dcf = DBMS.GetComponent<DBChinese>();

		// With every slot false, a click in the first 0.3 seconds finds no free slot and places
		// nothing.
		tmpPlatePosition = new bool[]{ false, false, false, false, false, false};
		tmpChickenPlatePosition = new bool[]{ false, false, false};
		tmpSpringrollPlatePosition = new bool[]{ false, false, false};
		tmpMomosPlatePosition = new bool[]{ false, false, false};

		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dcf.getSound();

		// The two groups of three plate slots sit at the same three heights, and scale shrinks as
		// height rises. For example, slot 0 at y -1200 gets 700, while slot 2 at y -246 gets 500.
		plateScale = new Vector3[]{new Vector3(700f,700f,0f), new Vector3(600f,600f,0f), new Vector3(500f,500f,0f),
			new Vector3(680f,680f,0f), new Vector3(580f,580f,0f), new Vector3(500f,500f,0f)};

		// Food scales by slot; momos use about half the chicken and springroll sizes.
		chickenScale = new Vector3[]{new Vector3(950f,950f,0f), new Vector3(850f,850,0), new Vector3(750f,750f,0f)};
		springrollScale = new Vector3[]{new Vector3(950f,950f,0f), new Vector3(850f,850,0), new Vector3(750f,750f,0f)};
		momosScale = new Vector3[]{new Vector3(450f,450f,0f), new Vector3(400f,400,0), new Vector3(350f,350f,0f)};


		platePosition = new Vector3[]{new Vector3(-274,-1200,0),new Vector3(-280,-682,0),new Vector3(-276,-246,0),
			new Vector3(811,-1200,0),new Vector3(667,-682,0),new Vector3(558,-246,0)};

		chickenPlatePosition = new Vector3[]{new Vector3(-1266,-1429,0),new Vector3(-1147,-896,0),new Vector3(-1062,-378,0)};
		springrollPlatePosition = new Vector3[]{new Vector3(-1995,-1379,0),new Vector3(-1805,-834,0),new Vector3(-1645,-344,0)};
		momosPlatePosition = new Vector3[]{new Vector3(-2710,-1310,0),new Vector3(-2477,-799,0),new Vector3(-2246,-342,0)};
		Init();
	}

	void Init(){
		StartCoroutine(LoadingFromDB());
	}
	/// <summary>
	/// Waits 0.3 seconds, caches the variant codes, then opens the first N slots of the array
	/// matching this object's tag, where N is the pot or table count from DBChinese. For example, a
	/// momos pot count of 1 turns tmpMomosPlatePosition into true, false, false.
	/// </summary>
	IEnumerator LoadingFromDB(){
		yield return new WaitForSeconds(0.3f);
		chicken = dcf.getChicken();
		springroll = dcf.getSpringroll();
		momos = dcf.getMomos();
		tableTop = dcf.getTablePortionAtOnce ();
		if (gameObject.CompareTag("FreshChicken")) {
			for (int i = 0; i < dcf.getChickenPot (); i++) {
				tmpChickenPlatePosition [i] = true;
			}
		} else if (gameObject.CompareTag("FreshSpringroll")) {
			for (int i = 0; i < dcf.getSpringrollPot (); i++) {
				tmpSpringrollPlatePosition [i] = true;
			}
		} else if (gameObject.CompareTag("FreshMomos")) {
			for (int i = 0; i < dcf.getMomosPot (); i++) {
				tmpMomosPlatePosition[i] = true;
			}
		} else if (gameObject.CompareTag("Plates")) {
			for (int i = 0; i < dcf.getTablePortionAtOnce (); i++) {
				tmpPlatePosition[i] = true;
			}
		}
	}

	/// <summary>
	/// Variant codes are read fresh here on each click, for example C3 becomes FreshChicken3; a
	/// code outside the four listed leaves keyName null.
	/// </summary>
	void OnMouseDown () {
		audioRef.volume = dcf.getSound();
		if(gameObject.CompareTag("Plates")){
			managingPlatePositions(platePosition,tmpPlatePosition,"Plate",plate);
		}
		else if (gameObject.CompareTag("FreshChicken")) {
			string keyName = null;
			if (dcf.getChicken () == "C0") {
				keyName = "FreshChicken";
			} else if (dcf.getChicken () == "C1") {
				keyName = "FreshChicken1";
			} else if (dcf.getChicken () == "C2") {
				keyName = "FreshChicken2";
			} else if (dcf.getChicken () == "C3") {
				keyName = "FreshChicken3";
			} 
			managingPlatePositions (chickenPlatePosition, tmpChickenPlatePosition, keyName, freshChicken);
		}
		else if (gameObject.CompareTag("FreshSpringroll")) {
			string keyName = null;
			if (dcf.getSpringroll () == "S0") {
				keyName = "FreshSpringroll";
			} else if (dcf.getSpringroll () == "S1") {
				keyName = "FreshSpringroll1";
			} else if (dcf.getSpringroll () == "S2") {
				keyName = "FreshSpringroll2";
			} else if (dcf.getSpringroll () == "S3") {
				keyName = "FreshSpringroll3";
			} 
			managingPlatePositions (springrollPlatePosition, tmpSpringrollPlatePosition, keyName, freshSpringroll);
		}
		else if (gameObject.CompareTag("FreshMomos")) {
			string keyName = null;
			if (dcf.getMomos () == "M0") {
				keyName = "FreshMomos";
			} else if (dcf.getMomos () == "M1") {
				keyName = "FreshMomos1";
			} else if (dcf.getMomos () == "M2") {
				keyName = "FreshMomos2";
			} else if (dcf.getMomos () == "M3") {
				keyName = "FreshMomos3";
			} 
			managingPlatePositions (momosPlatePosition, tmpMomosPlatePosition, keyName, freshMomos);
		}
	}

	/// <summary>
	/// Takes the lowest free slot, so slots fill in index order, and does nothing if none is free.
	/// The item key sets the tag, so all variants of a food share one tag, while this object's own
	/// tag picks the position and scale arrays and which cook coroutine starts.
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
				} else if (item == "FreshChicken" || item == "FreshChicken1" || item == "FreshChicken2" || item == "FreshChicken3") {
					tagName = "FreshChicken";
				} else if (item == "FreshSpringroll" || item == "FreshSpringroll1" || item == "FreshSpringroll2" || item == "FreshSpringroll3") {
					tagName = "FreshSpringroll";
				} else if (item == "FreshMomos" || item == "FreshMomos1" || item == "FreshMomos2" || item == "FreshMomos3") {
					tagName = "FreshMomos";
				}
				// condition for layerOrder
				if (i == 0 || i == 3) {
					layerID = -1;
				} else if (i == 1 || i == 4) {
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
				tmp.GetComponent<SpriteRenderer>().sortingOrder = layerID;
				tmp.GetComponent<MovementChinese>().initialSortingOrder = layerID;
				// Child 2 is hidden for every food item and left as it is for plates.
				if (item != "Plate") {
					tmp.transform.GetChild (2).gameObject.SetActive (false);
				}
				//Asiging parent
				tmp.transform.parent = uiRoot.transform;
				AudioSource source = tmp.GetComponent<AudioSource> ();
				source.volume = dcf.getSound ();
				TweenPosition tp = tmp.GetComponent<TweenPosition> ();
				TweenScale ts = tmp.GetComponent<TweenScale> ();
				// Fresh food shows child 0 and hides child 1 until the cook swaps them, and also
				// shows child 3.
				if (gameObject.CompareTag ("FreshChicken") || gameObject.CompareTag ("FreshSpringroll") || gameObject.CompareTag ("FreshMomos")) {
					tmp.transform.GetChild (0).gameObject.SetActive (true);
					tmp.transform.GetChild (1).gameObject.SetActive (false);
					tmp.transform.GetChild (3).gameObject.SetActive (true);
				}
				// Sprites for this counter come from asset bundle 2, looked up by the item key.
				tmp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [2].LoadAsset<Sprite> (item);
				// from and to are the same point, so the tweens only grow the object in place from
				// zero to the slot's scale.
				if (gameObject.CompareTag ("Plates")) {
					//assigning custom position and scale based on plate position
					tp.from = platePosition [i];
					tp.to = platePosition [i];
					ts.from = Vector3.zero;
					ts.to = plateScale [i];
					tmp.GetComponent<MovementChinese>().initialPos = platePosition [i];
				} else if (gameObject.CompareTag ("FreshChicken")) {
					tp.from = chickenPlatePosition [i];
					tp.to = chickenPlatePosition [i];
					ts.from = Vector3.zero;
					ts.to = chickenScale [i];
					source.PlayOneShot (beforBurn);
					tmp.GetComponent<MovementChinese>().initialPos = chickenPlatePosition [i];
					manageChicken (curPlatePosition, tmp);
				} else if (gameObject.CompareTag ("FreshSpringroll")) {
					tp.from = springrollPlatePosition [i];
					tp.to = springrollPlatePosition [i];
					ts.from = Vector3.zero;
					ts.to = springrollScale [i];
					source.PlayOneShot (beforBurn);
					tmp.GetComponent<MovementChinese>().initialPos = springrollPlatePosition [i];
					manageSpringroll (curPlatePosition, tmp);
				} else if (gameObject.CompareTag ("FreshMomos")) {
					tp.from = momosPlatePosition [i];
					tp.to = momosPlatePosition [i];
					ts.from = Vector3.zero;
					ts.to = momosScale [i];
					source.PlayOneShot (beforBurn);
					tmp.GetComponent<MovementChinese>().initialPos = momosPlatePosition [i];
					manageMomos (curPlatePosition, tmp);
				} 
				// Closing the slot and breaking out places one item per click.
				availablePosition [i] = false;
				break;
			}
		}
	}



	//managing food on the counter and 
	public void manageChicken(Vector3 position,GameObject chicken){
		StartCoroutine(RoastedChickenGenerating(position,chicken));
	}
	/// <summary>
	/// Adds time only on frames where Time.timeScale is exactly 1, so a paused or slowed game holds
	/// the cook. It finishes when the total reaches chickenPotPrearationTime, or on the next
	/// unpaused frame when MainGameController.instantCook is set; with a time of 4, that is about 4
	/// unpaused seconds.
	/// </summary>
	IEnumerator RoastedChickenGenerating(Vector3 position, GameObject chickenObj){
		int tempTime = 0;


		dcf = DBMS.GetComponent<DBChinese>();
		MovementChinese mov = chickenObj.GetComponent<MovementChinese>();
		tempTime = dcf.chickenPotPrearationTime;
		float tempBurnTime = 0f;
		// The loop runs while chickenFlag is true, so clearing it from outside stops the wait
		// before roasting.
		chickenFlag = true;
		while (chickenFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) {
					chickenObj.GetComponent<AudioSource> ().Stop ();
					chickenObj.transform.GetChild (0).gameObject.SetActive (false);
					chickenObj.transform.GetChild (1).gameObject.SetActive (true);
					chickenObj.transform.tag = "Chicken";
					// Enabling the collider when the food is roasted lets the item be handled as
					// cooked food under its new tag.
					chickenObj.GetComponent<BoxCollider> ().enabled = true;
					mov.generateBurstChickenMthd ();
					mov.StartChickenColorChanging ();
					// The roasted key uses the chicken code cached in LoadingFromDB, not one read
					// at finish time, so it reflects the variant when the component loaded.
					chickenObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [2].LoadAsset<Sprite>(chicken + "roasted");
					chickenObj.GetComponent<AudioSource> ().volume = dcf.getSound ();
					audioRef.PlayOneShot (bellSound);

					// Snaps the item to the slot position captured when it was placed.
					chickenObj.transform.localPosition = position;

					chickenFlag = true;
					yield break;
				}
			}

			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}



	//managing food on the counter and 
	public void manageSpringroll(Vector3 position,GameObject springroll){
		StartCoroutine(RoastedSpringRollGenerating(position,springroll));
	}
	/// <summary>
	/// Same timing and pause rules as the chicken cook, driven by springrollPotPrearationTim and
	/// springrollFlag.
	/// </summary>
	IEnumerator RoastedSpringRollGenerating(Vector3 position, GameObject springrollObj){
		int tempTime = 0;


		dcf = DBMS.GetComponent<DBChinese>();
		MovementChinese mov = springrollObj.GetComponent<MovementChinese>();
		tempTime = dcf.springrollPotPrearationTim;
		float tempBurnTime = 0f;
		springrollFlag = true;
		while (springrollFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) {
					springrollObj.GetComponent<AudioSource> ().Stop ();
					springrollObj.transform.GetChild (0).gameObject.SetActive (false);
					springrollObj.transform.GetChild (1).gameObject.SetActive (true);
					springrollObj.transform.tag = "Springroll";
					springrollObj.GetComponent<BoxCollider> ().enabled = true;
					mov.generateBurstSpringrollMthd ();
					mov.StartSpringrollColorChanging ();
					// The roasted key uses the springroll code cached at load, plus "roasted".
					springrollObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [2].LoadAsset<Sprite>(springroll + "roasted");
					springrollObj.GetComponent<AudioSource> ().volume = dcf.getSound ();
					audioRef.PlayOneShot (bellSound);

					springrollObj.transform.localPosition = position;

					springrollFlag = true;
					yield break;
				}
			}

			yield return 0;
		}
	}


	//manage roasted momos on the counter
	public void manageMomos(Vector3 position, GameObject momos){
		StartCoroutine(RoastedMomosGenerating(position,momos));
	}
	/// <summary>
	/// Same timing and pause rules as the chicken cook, driven by momosPotPrearationTim and
	/// momosFlag.
	/// </summary>
	IEnumerator RoastedMomosGenerating(Vector3 position, GameObject momosObj){
		int tempTime = 0;


		dcf = DBMS.GetComponent<DBChinese>();
		MovementChinese mov = momosObj.GetComponent<MovementChinese>();
		tempTime = dcf.momosPotPrearationTim;
		float tempBurnTime = 0f;
		momosFlag = true;
		while (momosFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) {
					momosObj.GetComponent<AudioSource> ().Stop ();
					momosObj.transform.GetChild (0).gameObject.SetActive (false);
					momosObj.transform.GetChild (1).gameObject.SetActive (true);
					momosObj.transform.tag = "Momos";
					momosObj.GetComponent<BoxCollider> ().enabled = true;
					mov.generateBurstMomosMthd ();
					mov.StartMomosColorChanging ();
					// The roasted key uses the momos code cached at load, plus "roasted".
					momosObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [2].LoadAsset<Sprite>(momos + "roasted");
					momosObj.GetComponent<AudioSource> ().volume = dcf.getSound ();
					audioRef.PlayOneShot (bellSound);

					momosObj.transform.localPosition = position;

					momosFlag = true;
					yield break;
				}
			}

			yield return 0;
		}
	}
}
