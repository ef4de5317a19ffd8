/*
 * Runs one of three food machines (butter milk pot, coconut bunch, bamboo rice pot): a click
 * starts a cooking run, and after a set number of seconds finished food is placed into up to three
 * serving slots. Awake fixes each machine's slot positions and scales. Start waits 0.3 s, then
 * LoadingFromDB reads the machine's look, portion count, cooking time and food sprite name from
 * DBTribal and flags that many slots. OnMouseDown chooses a branch by the GameObject's name and
 * starts popCornPreparing, which fills the flagged slots and resets the machine once no flag is
 * left. The slot flag and position arrays are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;

public class TribalInstantMachine : MonoBehaviour {

	public GameObject butterMilkPot;
	public GameObject coconutBunch;
	public GameObject bambooRicePot;
	public GameObject dbms;
	/// <summary>
	/// Each machine has four looks, indexed by the toggle value read from DBTribal; the empty and
	/// filled arrays share that index.
	/// </summary>
	Sprite[] emptyButterMilkPot;
	Sprite[] emptyCoconutBunch;
	Sprite[] emptyBambooRicePot;
	Sprite[] filledButterMilkPot;
	Sprite[] filledCoconutBunch;
	Sprite[] filledBambooRicePot;
	DBTribal dbtf;
	/// <summary>
	/// Index i of each position array goes with index i of the matching scale and bool arrays.
	/// </summary>
	public static Vector3[] butterMilkAvailablePosition;
	public static Vector3[] coconutBunchAvailablePosition;
	public static Vector3[] bambooRiceAvailablePosition;
	Vector3[] butterMilkScale;
	Vector3[] coconutScale;
	Vector3[] bambooRiceScale;
	/// <summary>
	/// True marks a slot that the next finished batch fills; popCornPreparing clears the flag once
	/// it places food there.
	/// </summary>
	public static bool[] butterMilkBoolPosition;
	public static bool[] coconutBoolPosition;
	public static bool[] bambooRiceBoolPosition;
	/// <summary>
	/// SetPreparing holds these true for the whole of a cooking run, so another click on that
	/// machine meanwhile starts nothing.
	/// </summary>
	bool butterMilkPreparing;
	bool coconutPreparing;
	bool bambooRicePreparing;
	/// <summary>
	/// Indexed by the index argument of popCornPreparing (0, 1 or 2) to name the prefab under
	/// Resources/_TribalFood.
	/// </summary>
	string[] instantFoodNames = {"ButterMilk","Coconut","BambooRice"};

	public AudioClip popCornFrySound;
	public AudioClip bell;
	AudioSource audioRef;

	public GameObject uiRoot;

	float localAudioVolume;

	void Awake()
	{
		audioRef = gameObject.GetComponent<AudioSource>();
		// Slots sit 220 units apart in x (300 for bamboo rice), in uiRoot's space, because food is
		// parented there before its localPosition is set.
		butterMilkAvailablePosition = new Vector3[]{new Vector3 (1737, -1027, 0), new Vector3 (1957, -1027, 0), new Vector3 (2177, -1027, 0)};
		butterMilkScale = new Vector3[]{new Vector3 (400, 400, 1), new Vector3 (400, 400, 1), new Vector3 (400, 400, 1)};
		coconutBunchAvailablePosition = new Vector3[]{new Vector3 (2561, -415, 0), new Vector3 (2781, -415, 0), new Vector3 (3001, -415, 0)};
		coconutScale = new Vector3[]{new Vector3 (400, 400, 1), new Vector3 (400, 400, 1), new Vector3 (400, 400, 1)};
		bambooRiceAvailablePosition = new Vector3[]{new Vector3 (1560, -1640, 0), new Vector3 (1860, -1640, 0), new Vector3 (2160, -1640, 0)};
		bambooRiceScale = new Vector3[]{new Vector3 (450, 450, 1), new Vector3 (450, 450, 1), new Vector3 (450, 450, 1)};
	}

	void Start () 
	{
		StartCoroutine (LoadingFromDB ());
	}

	IEnumerator LoadingFromDB()
	{
		yield return new WaitForSeconds (0.3f);

		butterMilkPotSprite = butterMilkPot.GetComponent<SpriteRenderer>();
		// Each machine's first child holds its cooking particle effect.
		butterMilkParticle = butterMilkPot.transform.GetChild(0).GetComponent<ParticleSystem> ();

		coconutBunchSprite = coconutBunch.GetComponent<SpriteRenderer>();
		coconutParticle = coconutBunch.transform.GetChild(0).GetComponent<ParticleSystem> ();

		bambooRicePotSprite = bambooRicePot.GetComponent<SpriteRenderer>();
		bambooRiceParticle = bambooRicePot.transform.GetChild(0).GetComponent<ParticleSystem> ();

		butterMilkBoolPosition = new bool[]{false, false, false};
		coconutBoolPosition = new bool[]{false, false, false};
		bambooRiceBoolPosition = new bool[]{false, false, false};
		emptyButterMilkPot = new Sprite[4];
		emptyCoconutBunch = new Sprite[4];
		emptyBambooRicePot = new Sprite[4];
		filledButterMilkPot = new Sprite[4];
		filledCoconutBunch = new Sprite[4];
		filledBambooRicePot = new Sprite[4];

		dbtf = dbms.GetComponent<DBTribal> ();
		for (int i = 0; i < emptyButterMilkPot.Length; i++)
		{
			// Sprites come from asset bundle 9: the prefix plus i is the empty look, and the same
			// name with "on" added is the filled one, e.g. BP2 and BP2on.
			emptyButterMilkPot [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "BP" + i);
			filledButterMilkPot [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "BP" + i+"on");
			emptyCoconutBunch [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "OB" + i);
			filledCoconutBunch [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "OB" + i+"on");
			emptyBambooRicePot [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "RP" + i);
			filledBambooRicePot [i] = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( "RP" + i+"on");
		}

		butterMilkPotToggle = dbtf.getButterMilkPot ();
		// The toggle picks one of the four looks, so it must lie between 0 and 3.
		butterMilkPotSprite.sprite = emptyButterMilkPot [butterMilkPotToggle];
		butterMilkPortionAtOnce = dbtf.getButterMilkPortionAtOnce ();
		butterMilkTimee = dbtf.butterMilkPotPreparationTime;
		butterMilkItem = dbtf.getButterMilk ();

		coconutBunchToggle = dbtf.getCoconutBunch ();
		coconutBunchSprite.sprite = emptyCoconutBunch [coconutBunchToggle];
		coconutPortionAtOnce = dbtf.getCoconutPortionAtOnce ();
		coconutTimee = dbtf.coconutBunchPreparationTime;
		coconutItem = dbtf.getCoconut ();

		bambooRicePotToggle = dbtf.getBambooRicePot ();
		bambooRicePotSprite.sprite = emptyBambooRicePot [bambooRicePotToggle];
		bambooRicePortionAtOnce = dbtf.getBambooRicePortionAtOnce ();
		bambooRiceTimee = dbtf.bambooRicePotPreparationTime;
		bambooRiceItem = dbtf.getBambooRice ();

		localAudioVolume = PlayerPrefs.GetFloat("CFSound");

		audioRef.volume = localAudioVolume;
		// Flags the first N slots; a portion of 2 gives true, true, false. Each array has three
		// entries, so N must lie between 0 and 3.
		for (int i = 0; i < butterMilkPortionAtOnce; i++) 
		{
			butterMilkBoolPosition [i] = true;
		}
		for (int i = 0; i < coconutPortionAtOnce; i++) 
		{
			coconutBoolPosition [i] = true;
		}
		for (int i = 0; i < bambooRicePortionAtOnce; i++) 
		{
			bambooRiceBoolPosition [i] = true;
		}
	}
	void Update()
	{
		// Polls the stored sound volume every frame and copies it to the AudioSource only when it
		// has changed.
		if(localAudioVolume != PlayerPrefs.GetFloat ("CFSound"))
		{
			localAudioVolume = PlayerPrefs.GetFloat ("CFSound");
			audioRef.volume = localAudioVolume;
		}
	}

	SpriteRenderer butterMilkPotSprite;
	SpriteRenderer coconutBunchSprite;
	SpriteRenderer bambooRicePotSprite;
	ParticleSystem butterMilkParticle;
	ParticleSystem coconutParticle;
	ParticleSystem bambooRiceParticle;
	int butterMilkPortionAtOnce;
	int coconutPortionAtOnce;
	int bambooRicePortionAtOnce;
	int butterMilkPotToggle;
	int coconutBunchToggle;
	int bambooRicePotToggle;
	int butterMilkTimee;
	int coconutTimee;
	int bambooRiceTimee;
	string butterMilkItem;
	string coconutItem;
	string bambooRiceItem;
	void OnMouseDown()
	{
		// popCornPreparing disables the AudioSource when a batch ends, so it is enabled again here
		// before any sound plays.
		audioRef.enabled = true;
		// Only the branch matching this object's name runs. In each call below, the first number
		// is the SetPreparing id and the second is the instantFoodNames index.
		if (gameObject.name == "ButterMilkPot") 
		{
			if (!butterMilkPreparing) 
			{
				// The first butter milk click records the tutorial as done and hides its hint.
				if (PlayerPrefs.GetInt("TribalDemoCompleted") != 1)
				{
					PlayerPrefs.SetInt("TribalDemoCompleted", 1);
					DBTribal.instance.butterMilkHelp.SetActive(false);
				}
				butterMilkParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				butterMilkPotSprite.sprite = filledButterMilkPot [butterMilkPotToggle];
				StartCoroutine (popCornPreparing (butterMilkBoolPosition, 1, butterMilkTimee, butterMilkPotSprite, emptyButterMilkPot [butterMilkPotToggle], butterMilkParticle, butterMilkAvailablePosition, butterMilkScale, 0, butterMilkItem));
			}
		} 
		if (gameObject.name == "CoconutBunch") 
		{
			if (!coconutPreparing) 
			{
				coconutParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				coconutBunchSprite.sprite = filledCoconutBunch [coconutBunchToggle];
				StartCoroutine (popCornPreparing (coconutBoolPosition, 2, coconutTimee, coconutBunchSprite, emptyCoconutBunch [coconutBunchToggle], coconutParticle, coconutBunchAvailablePosition, coconutScale, 1, coconutItem));
			}
		} 
		if (gameObject.name == "BambooRicePot") 
		{
			if (!bambooRicePreparing) 
			{
				bambooRiceParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				bambooRicePotSprite.sprite = filledBambooRicePot [bambooRicePotToggle];
				StartCoroutine (popCornPreparing (bambooRiceBoolPosition, 3, bambooRiceTimee, bambooRicePotSprite, emptyBambooRicePot [bambooRicePotToggle], bambooRiceParticle, bambooRiceAvailablePosition, bambooRiceScale, 2, bambooRiceItem));
			}
		}
	} 
	/// <summary>
	/// Maps ids 1, 2 and 3 to the three preparing flags; any other id changes nothing.
	/// </summary>
	void SetPreparing(int itemPreparing, bool preparing)
	{
		if (itemPreparing == 1) 
		{
			butterMilkPreparing = preparing;
		} 
		else if (itemPreparing == 2) 
		{
			coconutPreparing = preparing;
		}
		else if (itemPreparing == 3) 
		{
			bambooRicePreparing = preparing;
		}
	}
	/// <summary>
	/// Adds frame time until timee seconds have passed, so Time.timeScale slows it. After that,
	/// each frame places one food in the first flagged slot and clears that flag. With true, true,
	/// false, slot 0 gets sorting order 0, the next frame slot 1 gets -1, and then the machine
	/// resets. If no slot is flagged, the run ends right after the wait and nothing is spawned.
	/// </summary>
	IEnumerator popCornPreparing(bool[] boolPosition, int itemPreparing, int timee, SpriteRenderer machineSprite, Sprite emptyMachine, ParticleSystem particle, Vector3[] availablePosition, Vector3[] scale, int index, string item)
	{
		float time = 0;
		bool preparingComplete = false;
		SetPreparing (itemPreparing, true);

		while (!preparingComplete) 
		{
			time = time + Time.deltaTime;

			if (time >= timee) 
			{
				for (int i = 0; i < boolPosition.Length; i++) 
				{
					if (boolPosition [i]) 
					{
						audioRef.PlayOneShot(bell);
						// The prefab is loaded per food; item names the bundle-9 sprite that
						// replaces the prefab's own.
						GameObject food = Instantiate (Resources.Load ("_TribalFood/" + instantFoodNames[index], typeof(GameObject))) as GameObject;
						food.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance .bundle[9].LoadAsset<Sprite > ( item);
						// Later slots get lower sorting orders, so slot 0 draws on top.
						// MovementTribal is given the same order and the slot position as its
						// initial values.
						food.GetComponent<SpriteRenderer>().sortingOrder = -i;
						food.GetComponent<MovementTribal>().initialSortingOrder = -i;
						food.GetComponent<MovementTribal>().initialPos = availablePosition[i];
						// Parenting comes before localPosition is set, so the slot coordinates are
						// taken in uiRoot's space.
						food.transform.parent = uiRoot.transform;
						food.GetComponent<AudioSource>().volume = localAudioVolume;
						boolPosition [i] = false;
						food.transform.localPosition = availablePosition [i];
						// From and to are both the slot, so a position tween keeps the food where
						// it is while a scale tween, if present, grows it from zero.
						food.GetComponent<TweenPosition> ().from = availablePosition [i];
						food.GetComponent<TweenPosition> ().to = availablePosition [i];
						if(food.GetComponent<TweenScale>()!=null)
						{
							food.GetComponent<TweenScale> ().from = Vector3.zero;
							food.GetComponent<TweenScale> ().to = scale[i];
						}
						else
						{
							food.transform.localScale = scale[i];
						}
						// One food per frame; on the next frame the loop finds the next flagged
						// slot.
						break;
					}
				}
				if (!boolPosition [0] && !boolPosition [1] && !boolPosition [2]) 
				{
					machineSprite.sprite = emptyMachine;
					particle.Stop ();
					// This silences the source until the next click enables it again.
					audioRef.enabled = false;
					SetPreparing (itemPreparing, false);
					preparingComplete = true;
				} 
			}
			// Resumes the loop on the next frame.
			yield return 0;
		}
	}
}
