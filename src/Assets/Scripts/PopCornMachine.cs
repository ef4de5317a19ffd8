/*
 * Runs one tap-driven food machine whose item depends on which shop scene is loaded. LoadingFromDB
 * reads the scene build index and, for each supported scene, takes the machine level, batch size,
 * preparation time and item name from that scene's database component, and loads matching sprites
 * from the asset bundle at build index minus two. A tap reaches OnMouseDown, which shows the
 * working sprite, runs scene-specific animations and starts popCornPreparing. That coroutine
 * counts up to the preparation time, then places one item per frame into each slot flagged in
 * boolPosition, and finishes when all three flags are false. The slot arrays, the donut list and
 * the sushi flag are static, so they keep their values across scene loads, and the public ones can
 * be changed from outside.
 */
using UnityEngine; 
using UnityEngine.SceneManagement; 
using System.Collections; 
using System.Collections.Generic; 
using Object = UnityEngine.Object; 
using System.Data; 
using I2.Loc;

public class PopCornMachine : MonoBehaviour {

	/// <summary>
	/// Set in Start only when empty; a reference left by a destroyed object from an earlier scene
	/// compares equal to null under Unity's overloaded equality, so the new machine takes its
	/// place.
	/// </summary>
	[HideInInspector]
	public static PopCornMachine instance;

	/// <summary>
	/// Keeps spawned donut objects; being static it survives scene loads, and the donut scene
	/// (build index 8) destroys every entry each time it places a new donut.
	/// </summary>
	static List<GameObject> donuts = new List<GameObject>();

	public GameObject popCornMachine;
	public GameObject dbms; 
	/// <summary>
	/// This array and filledPopCornMachine are indexed by the machine level from the database, so
	/// each needs more entries than the highest level; LoadingFromDB overwrites their Inspector
	/// contents with bundle sprites.
	/// </summary>
	public Sprite[] emptyPopCornMachine;
	public Sprite[] filledPopCornMachine;
	public Animator mixerAnimator;
	public Animator cottonCandyAnimator;

	[HideInInspector]
	private DatabaseManagement db; 

	private DBSeaFood dbsf;

	private DBChinese dbcf;
	private DBBarbecue dbbf;

	private DBPizza dbpf;
	private DBIndian dbif;
	private DBUSA dbuf;
	private DBSushi dbsuf;
	private DBChocolate dbchf;
	private DBBeach dbbef;
	private DBIceCream dbicf;

	[HideInInspector]
	public static Vector3[] availablePosition;
	[HideInInspector]
	public static Vector3[] scale;
	[HideInInspector]
	public static bool[] boolPosition;
	[HideInInspector]
	public static bool sushiMilkShakePreparing = false;

	/// <summary>
	/// Blocks new taps while a batch runs. The coroutine sets it in its first step, which runs
	/// inside StartCoroutine, so a second tap cannot start a parallel batch.
	/// </summary>
	private bool popcornPreparing;

	Vector3 pos ;
	string load;

	/// <summary>
	/// Indexed by the sushi database's juice toggle, so that value must stay within 0 to 3.
	/// </summary>
	private Color[] fruitColors = {new Color(0.996f, 0.875f, 0.62f, 1f), new Color(0.992f, 0.765f, 0.835f, 1f), new Color(0.643f, 0.855f, 0.486f, 1f), new Color(0.702f, 0.698f, 0.914f, 1f)};

	/// <summary>
	/// Indexed by build index minus two to name the prefab; build index 14 gives entry 12, "Corn".
	/// Build indices 11 to 13 have no setup case in LoadingFromDB.
	/// </summary>
	string[] instantFoodNames = {"PopCorn", "Soup", "Soup", "Juice", "FrenchFries", "Idly", "Donut", "MilkShake", "CottonCandy", string.Empty, string.Empty, string.Empty, "Corn", "Cone"}; 
	/// <summary>
	/// Also indexed by build index minus two, giving the Resources folder prefix; for build index 2
	/// the prefab path becomes "_FastFood/PopCorn". The same offset selects the asset bundle.
	/// </summary>
	string[] shopNames = { "_FastFood/", "_SeaFood/", "_ChineseFood/", "_BarbecueFood/", "_PizzaFood/", "_IndianFood/", "_USAFood/", "_SushiFood/", "_ChocolateFood/", "_TribalFood/", "_SaladFood/", "_SnowFood/", "_BeachFood/", "_IceCreamFood/" };

	public AudioClip popCornFrySound;
	public AudioClip bell;

	AudioSource audioRef;

	public GameObject uiRoot;

	float localAudioVolume;


	SpriteRenderer popCornMachineSR;
	ParticleSystem particle;

	/// <summary>
	/// Number of slots one batch fills; it indexes boolPosition, so it must be at most 3.
	/// </summary>
	int portionAtOnce;
	/// <summary>
	/// Machine level, used to index both sprite arrays.
	/// </summary>
	int machine;
	/// <summary>
	/// Seconds a batch takes, in whole seconds since it is an int.
	/// </summary>
	int preparationTime;
	/// <summary>
	/// Item name, used as the sprite name in the bundle and, in the chocolate scene, as the
	/// animation prefix.
	/// </summary>
	string item;

	/// <summary>
	/// Scene build index chosen at setup; every scene branch and every minus-two lookup depends on
	/// it.
	/// </summary>
	int index;

	/// <summary>
	/// Empty glass shown while a sushi drink is made; destroyed when the finished drink is placed.
	/// </summary>
	GameObject emptyMilkShakeForSushi;

	/// <summary>
	/// Resets the static sushi flag because static values survive scene loads, and a leftover true
	/// would block ZoomInSushiFruits.
	/// </summary>
	void Awake() {
		audioRef = gameObject.GetComponent<AudioSource>();
		popcornPreparing = false;
		sushiMilkShakePreparing = false;
	}

	// Use this for initialization
	void Start () {
		if(instance == null)
			instance = this;

		StartCoroutine(LoadingFromDB());
	}

	/// <summary>
	/// Waits 0.3 seconds before configuring, so until then the sprite renderer, particle system,
	/// slot arrays and batch values are unset. Every case follows one pattern: get the scene's
	/// database component, set slot positions and scales, load sprites, show the empty sprite for
	/// the current level, then copy level, batch size, time and item name.
	/// </summary>
	IEnumerator LoadingFromDB() {

		yield return new WaitForSeconds(0.3f);

		popCornMachineSR = popCornMachine.GetComponent<SpriteRenderer>();
		// The machine's first child carries the particle effect played while cooking.
		particle = popCornMachine.transform.GetChild(0).GetComponent<ParticleSystem>();

		boolPosition = new bool[]{false, false, false};

		index = SceneManager.GetActiveScene().buildIndex;

		switch (index) {
		// Fast food scene: bundle 0, sprites named "PM" plus the level, with "on" appended for the
		// working sprite.
		case 2:
			db = dbms.GetComponent<DatabaseManagement>();

			availablePosition = new Vector3[]{new Vector3(2076, -1297), new Vector3(1926, -905), new Vector3(1786, -513)}; 
			scale = new Vector3[]{new Vector3(425, 425, 1), new Vector3(400, 400, 1), new Vector3(375, 375, 1)}; 
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [0].LoadAsset<Sprite> ("PM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite> ("PM" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[db.getPopCornMachine()];
	
			portionAtOnce = db.getPopCornPortionAtOnce();
			machine = db.getPopCornMachine();
			preparationTime = db.popCornPreparationTim;
			item = db.getPopCorn();

			break;
		case 3:
			dbsf = dbms.GetComponent<DBSeaFood>();

			availablePosition = new Vector3[]{new Vector3(1843, -984), new Vector3(1670, -595), new Vector3(1514, -236)}; 
			scale = new Vector3[]{new Vector3(400, 400, 1), new Vector3(375, 375, 1), new Vector3(350, 350, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [1].LoadAsset<Sprite> ("SS" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite> ("SS" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbsf.getSoupMachine()];
			
			portionAtOnce = dbsf.getSoupPortionAtOnce();
			machine = dbsf.getSoupMachine();
			preparationTime = dbsf.soupPreparationTime;
			item = dbsf.getSoup();

			break;
		case 4:
			dbcf = dbms.GetComponent<DBChinese>();

			availablePosition = new Vector3[]{new Vector3(1669, -1050), new Vector3(1468, -599), new Vector3(1283, -171)}; 
			scale = new Vector3[]{new Vector3(475, 475, 1), new Vector3(450, 450, 1), new Vector3(425, 425, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [2].LoadAsset<Sprite> ("SS" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite> ("SS" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbcf.getSoupMachine()];

			portionAtOnce = dbcf.getSoupPortionAtOnce();
			machine = dbcf.getSoupMachine();
			preparationTime = dbcf.soupPreparationTime;
			item = dbcf.getSoup();

			break;
		// Barbecue scene loads the same sprite names for empty and working states, so the machine
		// sprite does not change; the mixer animator shows the work instead.
		case 5:
			dbbf = dbms.GetComponent<DBBarbecue>();

			availablePosition = new Vector3[]{new Vector3(1698, -805), new Vector3(1519, -425), new Vector3(1356, -51)}; 
			scale = new Vector3[]{new Vector3(475, 475, 1), new Vector3(450, 450, 1), new Vector3(425, 425, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [3].LoadAsset<Sprite> ("JM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite> ("JM" + i);
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbbf.getJuiceMachine()];

			portionAtOnce = dbbf.getJuicePortionAtOnce();
			machine = dbbf.getJuiceMachine();
			preparationTime = dbbf.juicePreparationTime;
			item = dbbf.getJuice();

			break;
		case 6:
			dbpf = dbms.GetComponent<DBPizza>();

			availablePosition = new Vector3[]{new Vector3(1824, -1075), new Vector3(1623, -596), new Vector3(1480, -144)}; 
			scale = new Vector3[]{new Vector3(800, 800, 1), new Vector3(750, 750, 1), new Vector3(700, 700, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [4].LoadAsset<Sprite> ("FF" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> ("FF" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbpf.getFrenchFryer()];

			portionAtOnce = dbpf.getFrenchFryerPortionAtOnce();
			machine = dbpf.getFrenchFryer();
			preparationTime = dbpf.frenchFriesPreparationTime;
			item = dbpf.getFrenchFries();

			break;
		case 7:
			dbif = dbms.GetComponent<DBIndian>();

			availablePosition = new Vector3[]{new Vector3(1934, -1302), new Vector3(1742, -789), new Vector3(1579, -326)}; 
			scale = new Vector3[]{new Vector3(570, 570, 1), new Vector3(530, 530, 1), new Vector3(470, 470, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> ("IM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> ("IM" + i + "on");
			}
		
			popCornMachineSR.sprite = emptyPopCornMachine[dbif.getIdlyMachine()];

			portionAtOnce = dbif.getIdlyPortionAtOnce();
			machine = dbif.getIdlyMachine();
			preparationTime = dbif.idlyMachinePreparationTime;
			item = dbif.getIdly();

			break;
		case 8:
			dbuf = dbms.GetComponent<DBUSA>();

			availablePosition = new Vector3[]{new Vector3(1934, -1302), new Vector3(1742, -789), new Vector3(1579, -326)}; 
			scale = new Vector3[]{new Vector3(570, 570, 1), new Vector3(530, 530, 1), new Vector3(470, 470, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> ("DM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite> ("DM" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbuf.getDonutMachine()];

			portionAtOnce = dbuf.getDonutPortionAtOnce();
			machine = dbuf.getDonutMachine();
			preparationTime = dbuf.donutMachinePreparationTime;
			item = dbuf.getDonut();

			break;
		// Sushi scene has one slot position and scale; OnMouseDown and ZoomInSushiFruits check
		// only slot 0.
		case 9:
			dbsuf = dbms.GetComponent<DBSushi>();

			availablePosition = new Vector3[]{new Vector3(-3427, -946)}; 
			scale = new Vector3[]{new Vector3(400, 400, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [7].LoadAsset<Sprite> ("JM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite> ("JM" + i);
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbsuf.getJuiceMachine()];

			portionAtOnce = dbsuf.getJuiceMachinePortionAtOnce();
			machine = dbsuf.getJuiceMachine();
			preparationTime = dbsuf.juicePreparationTime;
			item = dbsuf.getJuice();

			break;

		case 10:
			dbchf = dbms.GetComponent<DBChocolate>();

			availablePosition = new Vector3[]{new Vector3(3185, -2070), new Vector3(3597, -2018), new Vector3(3956, -1962)}; 
			scale = new Vector3[]{new Vector3(750, 750, 1), new Vector3(750, 750, 1), new Vector3(750, 750, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> ("NM" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite> ("NM" + i);
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbchf.getCottonCandyMachine()];
			// Chocolate scene at level 3 also shows the machine's second child.
			if (dbchf.getCottonCandyMachine () == 3) {
				popCornMachineSR.gameObject.transform.GetChild (1).gameObject.SetActive (true);
			}

			portionAtOnce = dbchf.getcottonCandyPortionAtOnce();
			machine = dbchf.getCottonCandyMachine();
			preparationTime = dbchf.cottonCandyMachinePreparationTime;
			item = dbchf.getCottonCandy();

			break;
		case 14:
			dbbef = dbms.GetComponent<DBBeach>();

			availablePosition = new Vector3[]{new Vector3(2608, -2199), new Vector3(3008, -2199), new Vector3(3419, -2199)}; 
			scale = new Vector3[]{new Vector3(900, 900, 1), new Vector3(900, 900, 1), new Vector3(900, 900, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [12].LoadAsset<Sprite> ("CG" + i);
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite> ("CG" + i + "on");
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbbef.getCornMachine()];

			portionAtOnce = dbbef.getCornPortionAtOnce();
			machine = dbbef.getCornMachine();
			preparationTime = dbbef.cornGrillPreparationTime;
			item = dbbef.getCorn();

			break;
		// Ice cream scene reverses the naming: empty sprites carry the "open" suffix and working
		// sprites have none.
		case 15:
			dbicf = dbms.GetComponent<DBIceCream>();

			availablePosition = new Vector3[]{new Vector3(2803, -673), new Vector3(3125, -686), new Vector3(3432, -650)}; 
			scale = new Vector3[]{new Vector3(900, 900, 1), new Vector3(1000, 1000, 1), new Vector3(900, 900, 1)};
			for(int i = 0; i < emptyPopCornMachine.Length; i++) {
				emptyPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("CM" + i + "open");
			}
			for(int i = 0; i < filledPopCornMachine.Length; i++) {
				filledPopCornMachine[i] = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite> ("CM" + i);
			}

			popCornMachineSR.sprite = emptyPopCornMachine[dbicf.getConeMachine()];

			portionAtOnce = dbicf.getConePortionAtOnce();
			machine = dbicf.getConeMachine();
			preparationTime = dbicf.coneMachinePreparationTime;
			item = dbicf.getCone();

			break;
		}

		// Volume comes from the "CFSound" preference; Update keeps it in step afterwards.
		localAudioVolume = PlayerPrefs.GetFloat("CFSound");
		audioRef.volume = localAudioVolume;

		// Marks the first portionAtOnce slots ready; with portionAtOnce 2 the flags become true,
		// true, false.
		for(int i = 0; i < portionAtOnce; i++) {
			boolPosition[i] = true;
		}
	}

	/// <summary>
	/// Polls the preference every frame and applies it only on change, so volume changes made
	/// elsewhere take effect without a call into this class.
	/// </summary>
	void Update() {
		if(localAudioVolume != PlayerPrefs.GetFloat("CFSound")) {
			localAudioVolume = PlayerPrefs.GetFloat("CFSound");
			audioRef.volume = localAudioVolume;
		}
	}

	/// <summary>
	/// Ignored while a batch runs. Re-enables the audio source because the coroutine disables it
	/// when a batch finishes.
	/// </summary>
	void OnMouseDown() {

		audioRef.enabled = true;
		if(popcornPreparing == false) {
			popCornMachineSR.sprite = filledPopCornMachine[machine];

			// Exactly one database field is set per scene, so these null checks pick the scene's
			// extras.
			if(db != null) {
				// Fast food hint, shown until the "PopCornServed" preference is 1 and only once
				// level 18 is unlocked.
				if(PlayerPrefs.GetInt("PopCornServed") != 1 && NewHelpFastFood.instance.LevelUnlocked(18)) {
					NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.popcornMsg1, null, 18, 18, 18, -3);
				}
			} else if(dbbf != null) {
				// Switches the mixer from filling to grinding; popCornPreparing switches it back
				// near the end.
				mixerAnimator.SetBool("Fill", false);
				mixerAnimator.SetBool("Grinding", true);
			} else if(dbchf != null) {
				cottonCandyAnimator.gameObject.SetActive(true);
				// Plays the clip named after the cotton candy item plus "anim".
				cottonCandyAnimator.Play (dbchf.getCottonCandy() + "anim");
			} else if(dbsuf != null) {
				// The sushi drink needs slot 0 ready: a glass is spawned there, parented to uiRoot
				// before its local position is set so the slot coordinates apply, and tinted
				// toward the fruit color over the preparation time.
				if(boolPosition[0] == true) {
					emptyMilkShakeForSushi = Instantiate(Resources.Load(shopNames[index-2] + "EmptyMilkShake", typeof(GameObject))) as GameObject;
					emptyMilkShakeForSushi.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [index-2].LoadAsset<Sprite> ("emptyglass");
					emptyMilkShakeForSushi.transform.parent = uiRoot.transform;
					emptyMilkShakeForSushi.transform.localPosition = availablePosition[0];
					emptyMilkShakeForSushi.transform.localScale = scale[0];
					StartCoroutine(MilkShakeColorChanger(emptyMilkShakeForSushi, emptyMilkShakeForSushi.transform.GetChild(0).gameObject, fruitColors[dbsuf.getJuiceToggle()]));
					gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
			}

			// In the sushi scene the first tap records the mango demo as done and hides its hint,
			// and a batch starts only when slot 0 is ready. Other scenes start a batch on every
			// tap; outside the donut scene, a tap with no ready slot runs the full timer and
			// places nothing.
			if(dbsuf != null) {
				if(PlayerPrefs.GetInt("SushiMangoDemoCompleted") != 1) {
					PlayerPrefs.SetInt("SushiMangoDemoCompleted", 1);
					NewHelp.instance.MangoTapHelp.SetActive(false);
				}
				if(boolPosition[0] == true) {
					particle.Play();
					audioRef.PlayOneShot(popCornFrySound);
					PreparingFood();
				}
			} else {
				particle.Play();
				audioRef.PlayOneShot(popCornFrySound);
				PreparingFood();
			}
		}
	}

	/// <summary>
	/// In the sushi scene with slot 0 ready, enlarges child 1 to 1.1 and shows child 2 with the
	/// juice name plus "alone" sprite; the static flag limits this to once per drink.
	/// </summary>
	public void ZoomInSushiFruits() {
		if(dbsuf != null) {
			if (boolPosition [0] == true && sushiMilkShakePreparing == false) {
				sushiMilkShakePreparing = true;
				gameObject.transform.GetChild (1).gameObject.transform.localScale = new Vector3 (1.1f, 1.1f, 1);
				gameObject.transform.GetChild (2).gameObject.SetActive (true);
					gameObject.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [index - 2].LoadAsset<Sprite> (dbsuf.getJuice () + "alone");
			}
		}
	}

	/// <summary>
	/// Restores child 1's scale; unlike zooming in, it runs in any scene and leaves child 2 and the
	/// flag unchanged.
	/// </summary>
	public void ZoomOutSushiFruits() {
		gameObject.transform.GetChild(1).gameObject.transform.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Fades the glass from white to the target color and grows the child from zero to full size
	/// over preparationTime seconds; with preparationTime 4, both are halfway after 2 seconds. Lerp
	/// clamps its factor, so a last frame past the limit ends exactly at the target, and with
	/// preparationTime 0 the loop never runs.
	/// </summary>
	IEnumerator MilkShakeColorChanger(GameObject obj, GameObject childObj, Color color) {
		float elapsedTime = 0;
		while(elapsedTime < preparationTime) {
			elapsedTime += Time.deltaTime;
			obj.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, color, elapsedTime/preparationTime);
			childObj.transform.localScale = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(1, 1, 1), elapsedTime/preparationTime);
			yield return new WaitForEndOfFrame();
		}
		yield return 0;
	}

	/// <summary>
	/// Starts a batch using this scene's prefab name; the flag check prevents a second coroutine.
	/// </summary>
	void PreparingFood() {
		if(popcornPreparing == false)
			StartCoroutine(popCornPreparing(instantFoodNames[index-2], item));
	}

	public void stoppingCoroutine() {
		StopCoroutine(popCornPreparing(load, item));
	}

	/// <summary>
	/// load is the prefab name and tmp the sprite name. Each frame re-sets the preparing flag and
	/// adds frame time; after preparationTime it places one item per frame until all slot flags are
	/// false, then resets the machine and ends.
	/// </summary>
	IEnumerator popCornPreparing(string load, string tmp) {

		float time = 0;
		bool isComplete = false;
		// Offset into the name arrays and asset bundles, which start at build index 2.
		int sceneIndex = index - 2;

		while (!isComplete) {
			popcornPreparing = true;

			time += Time.deltaTime;

			// The barbecue mixer switches to filling 1.5 seconds before the end, so with
			// preparationTime 5 at 3.5 seconds; the cotton candy animation is hidden 0.2 seconds
			// before the end.
			if (dbbf != null && time >= preparationTime - 1.5f) {
				mixerAnimator.SetBool ("Grinding", false);
				mixerAnimator.SetBool ("Fill", true);
			} else if (dbchf != null && time >= preparationTime - 0.2f) {
				cottonCandyAnimator.gameObject.SetActive (false);
			}

			if (time >= preparationTime) {

				// Only the first ready slot gets an item this frame; the break below ends the
				// loop, so a batch of three lands over three frames.
				for (int i = 0; i < boolPosition.Length; i++) {
					if (boolPosition [i] == true) {
						popCornMachineSR.sprite = emptyPopCornMachine[machine];

						particle.Stop ();

						audioRef.PlayOneShot(bell);
						
						// Prefab from Resources, with its sprite replaced from the scene's bundle.
						GameObject instant = Instantiate (Resources.Load (shopNames [sceneIndex] + load, typeof(GameObject))) as GameObject;
						instant.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle[sceneIndex].LoadAsset<Sprite> (tmp);
						// Each scene's item has its own movement component, which is given its
						// home slot.
						switch (index) {
						case 2:
							if(PlayerPrefs.GetInt("PopCornServed") != 1 && NewHelpFastFood.instance.LevelUnlocked(18)) {
								NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.popcornMsg2, 19, 0, 18, -3);
							}
							instant.GetComponent<Movement> ().initialPos = availablePosition [i];
							break;
						case 3:
							instant.GetComponent<MovementSeaFood> ().initialPos = availablePosition [i];
							break;
						case 4:
							instant.GetComponent<MovementChinese> ().initialPos = availablePosition [i];
							break;
						case 5:
							mixerAnimator.SetBool ("Fill", false);
							instant.GetComponent<MovementBarbecue> ().initialPos = availablePosition [i];
							break;
						case 6:
							instant.GetComponent<MovementPizza> ().initialPos = availablePosition [i];
							break;
						case 7:
							instant.GetComponent<MovementIndian> ().initialPos = availablePosition [i];
							break;
						case 8:
							// Donut scene: each new donut destroys every donut still in the list,
							// so the list holds only the newest one.
							if(donuts.Count > 0) {
								for(int j = 0; j < donuts.Count; j++) {
									Object.Destroy(donuts[j]);
								}
								donuts.Clear();
							}
							donuts.Add(instant);
							instant.GetComponent<MovementUSA> ().initialPos = availablePosition [i];
							break;
						case 9:
							// Sushi drink done: remove the glass, hide child 0 and allow the next
							// fruit zoom.
							Object.Destroy (emptyMilkShakeForSushi);
							gameObject.transform.GetChild (0).gameObject.SetActive (false);
							instant.GetComponent<MovementSushi> ().initialPos = availablePosition [i];
							sushiMilkShakePreparing = false;
							break;
						case 10:
							instant.GetComponent<MovementChocolate> ().initialPos = availablePosition [i];
							break;
						case 14:
							instant.GetComponent<MovementBeach> ().initialPos = availablePosition [i];
							break;
						case 15:
							instant.GetComponent<MovementIceCream> ().initialPos = availablePosition [i];
							break;
						}

						// Parenting comes before setting the local position so the slot
						// coordinates are relative to uiRoot.
						instant.transform.parent = uiRoot.transform;
						instant.GetComponent<AudioSource>().volume = localAudioVolume;

						// Slot filled. A position tween from and to the same point keeps the item
						// in place, while a scale tween, when present, grows it from zero.
						boolPosition [i] = false;
						instant.transform.localPosition = availablePosition [i];
						instant.GetComponent<TweenPosition> ().from = availablePosition [i];
						instant.GetComponent<TweenPosition> ().to = availablePosition [i];

						if(instant.GetComponent<TweenScale>() != null) {
							instant.GetComponent<TweenScale>().from = Vector3.zero;
							instant.GetComponent<TweenScale>().to = scale[i];
						} else
							instant.transform.localScale = scale[i];

						popcornPreparing = false;
						isComplete = false;

						break;
					}
				}

				// Only the flags are checked, so this also ends a batch on its first finished
				// frame when no slot was ready.
				if(boolPosition[0] == false && boolPosition[1] == false && boolPosition[2] == false) {
					// Donut scene rebuilds the batch: with portionAtOnce 3 and an empty list,
					// three frames leave only the third donut; it is destroyed here and three new
					// donuts fill slots 0 to 2, each flag ending false.
					if(index == 8 && donuts.Count > 0) {
						for(int i = 0; i < donuts.Count; i++) {
							boolPosition[i] = true;
							Object.Destroy(donuts[i]);
						}
						donuts.Clear();
						for (int i = 0; i < portionAtOnce; i++) {
							GameObject instant = Instantiate (Resources.Load (shopNames [sceneIndex] + load, typeof(GameObject))) as GameObject;
							instant.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle[sceneIndex].LoadAsset<Sprite> (tmp);
							donuts.Add(instant);
							instant.GetComponent<MovementUSA> ().initialPos = availablePosition [i];
							instant.transform.parent = uiRoot.transform;
							instant.GetComponent<AudioSource>().volume = localAudioVolume;
							boolPosition [i] = false;
							instant.transform.localPosition = availablePosition [i];
							instant.GetComponent<TweenPosition> ().from = availablePosition [i];
							instant.GetComponent<TweenPosition> ().to = availablePosition [i];

							if(instant.GetComponent<TweenScale>() != null) {
								instant.GetComponent<TweenScale>().from = Vector3.zero;
								instant.GetComponent<TweenScale>().to = scale[i];
							} else
								instant.transform.localScale = scale[i];
							
							popcornPreparing = false;
							isComplete = false;
						}
					}

					// Back to the empty sprite; the audio source stays disabled until the next
					// tap.
					popCornMachineSR.sprite = emptyPopCornMachine[machine];

					particle.Stop ();

					audioRef.enabled = false;
					
					popcornPreparing = false;
					isComplete = true;
				}
			}

			// Advances one step per frame.
			yield return 0;
		}
	}
}
