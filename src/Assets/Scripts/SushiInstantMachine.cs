/*
 * Runs the rice cooker, soup machine and noodles machine. A click on one starts a timed batch, and
 * when the batch is done it spawns food prefabs into that machine's free output slots. The
 * object's name (RiceCooker, SoupMachine or NoodlesMachine) picks the branch. Each branch passes
 * its own slot flags, positions, scales, sprites and particle system to the shared
 * popCornPreparing coroutine. Awake sets the slot tables, and LoadingFromDB runs 0.3 s after Start
 * to load the machine sprites for the upgrade level and free as many slots as the portion counts
 * allow. A preparing flag for each kind blocks a second batch of that kind while one is running.
 */
using UnityEngine;
using System.Collections;

public class SushiInstantMachine : MonoBehaviour {

	public GameObject dbms;
	Sprite[] emptyRiceCooker;
	Sprite[] emptySoupMachine;
	Sprite[] emptyNoodlesMachine;
	Sprite[] filledRiceCooker;
	Sprite[] filledSoupMachine;
	Sprite[] filledNoodlesMachine;
	DBSushi dbsf;
	/// <summary>
	/// These slot positions are static, so they are shared. Index i pairs with index i of the
	/// matching BoolPosition flag array and scale array.
	/// </summary>
	public static Vector3[] riceAvailablePosition;
	public static Vector3[] soupAvailablePosition;
	public static Vector3[] noodlesAvailablePosition;
	public static Vector3[] soupScale;
	Vector3[] riceScale;
	Vector3[] noodlesScale;
	public static bool[] riceBoolPosition;
	public static bool[] soupBoolPosition;
	public static bool[] noodlesBoolPosition;
	/// <summary>
	/// SetPreparing sets these flags; OnMouseDown ignores a machine while its flag is true.
	/// </summary>
	bool ricePreparing;
	bool soupPreparing;
	bool noodlesPreparing;
	/// <summary>
	/// These are prefab names under Resources/_SushiFood, chosen by popCornPreparing's index: 0 for
	/// rice, 1 for soup, 2 for noodles.
	/// </summary>
	string[] instantFoodNames = {"Rice","Soup","Noodles"};

	public AudioClip popCornFrySound;
	public AudioClip bell;
	AudioSource audioRef;

	public GameObject uiRoot;

	/// <summary>
	/// This holds the last CFSound value applied; Update compares it with the stored value every
	/// frame.
	/// </summary>
	float localAudioVolume;

	void Awake()
	{
		audioRef = gameObject.GetComponent<AudioSource>();
		riceAvailablePosition = new Vector3[]{new Vector3 (-2868, -1385, 0), new Vector3 (-2578, -1385, 0), new Vector3 (-2288, -1385, 0)};
		riceScale = new Vector3[]{new Vector3 (400, 400, 1), new Vector3 (400, 400, 1), new Vector3 (400, 400, 1)};
		soupAvailablePosition = new Vector3[]{new Vector3 (1567, -1517, 0), new Vector3 (2047, -1517, 0), new Vector3 (2527, -1517, 0)};
		soupScale = new Vector3[]{new Vector3 (475, 475, 1), new Vector3 (475, 475, 1), new Vector3 (475, 475, 1)};
		noodlesAvailablePosition = new Vector3[]{new Vector3 (1720, -752, 0), new Vector3 (2140, -752, 0), new Vector3 (2560, -752, 0)};
		noodlesScale = new Vector3[]{new Vector3 (400, 400, 1), new Vector3 (400, 400, 1), new Vector3 (400, 400, 1)};
	}

	void Start () 
	{
		StartCoroutine (LoadingFromDB ());
	}

	IEnumerator LoadingFromDB()
	{
		// Everything below reads DBSushi, so clicks during the first 0.3 s would find the sprite
		// and particle references still unset.
		yield return new WaitForSeconds (0.3f);

		dbsf = dbms.GetComponent<DBSushi> ();

		riceCookerSprite = dbsf.riceCookerObj.GetComponent<SpriteRenderer>();
		riceParticle = dbsf.riceCookerObj.transform.GetChild(0).GetComponent<ParticleSystem> ();

		soupMachineSprite = dbsf.soupMachineObj.GetComponent<SpriteRenderer>();
		soupParticle = dbsf.soupMachineObj.transform.GetChild(0).GetComponent<ParticleSystem> ();

		noodlesMachineSprite = dbsf.noodlesMachineObj.GetComponent<SpriteRenderer>();
		noodlesParticle = dbsf.noodlesMachineObj.transform.GetChild(0).GetComponent<ParticleSystem> ();

		riceBoolPosition = new bool[]{false, false, false};
		soupBoolPosition = new bool[]{false, false, false};
		noodlesBoolPosition = new bool[]{false, false, false};
		// soupObjs gets three empty entries, and each one is filled as soup spawns in that slot.
		dbsf.soupObjs = new GameObject[3];
		// Each machine has four sprite variants, one per upgrade level from 0 to 3.
		emptyRiceCooker = new Sprite[4];
		emptySoupMachine = new Sprite[4];
		emptyNoodlesMachine = new Sprite[4];
		filledRiceCooker = new Sprite[4];
		filledSoupMachine = new Sprite[4];
		filledNoodlesMachine = new Sprite[4];

		for (int i = 0; i < emptyRiceCooker.Length; i++)
		{
			// Sprites come from bundle 7 by name, for example RC2 for the empty level-2 rice
			// cooker and RC2on while it is cooking.
			emptyRiceCooker [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "RC" + i);
			filledRiceCooker [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "RC" + i+"on");
			emptySoupMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "SM" + i);
			filledSoupMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "SM" + i+"on");
			emptyNoodlesMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "NM" + i);
			filledNoodlesMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( "NM" + i+"on");
		}

		riceCooker = dbsf.getRiceCooker ();
		// Each machine first shows the empty sprite for its level.
		riceCookerSprite.sprite = emptyRiceCooker [riceCooker];
		ricePortionAtOnce = dbsf.getRicePortionAtOnce ();
		riceTimee = dbsf.ricePreparationTim;
		riceItem = dbsf.getRice ();

		soupMachine = dbsf.getSoupMachine ();
		soupMachineSprite.sprite = emptySoupMachine [soupMachine];
		soupPortionAtOnce = dbsf.getSoupPortionAtOnce ();
		soupTimee = dbsf.soupPrearationTime;
		soupItem = dbsf.getSoup ();

		noodlesMachine = dbsf.getNoodlesMachine ();
		noodlesMachineSprite.sprite = emptyNoodlesMachine [noodlesMachine];
		noodlesPortionAtOnce = dbsf.getNoodlesPortionAtOnce ();
		noodlesTimee = dbsf.noodlesPreparationTime;
		noodlesItem = dbsf.getNoodles ();

		localAudioVolume = PlayerPrefs.GetFloat("CFSound");

		audioRef.volume = localAudioVolume;
		// Slots are freed in index order, so a portion count of 2 frees slots 0 and 1 and leaves
		// slot 2 closed.
		for (int i = 0; i < ricePortionAtOnce; i++) 
		{
			riceBoolPosition [i] = true;
		}
		for (int i = 0; i < soupPortionAtOnce; i++) 
		{
			soupBoolPosition [i] = true;
		}
		for (int i = 0; i < noodlesPortionAtOnce; i++) 
		{
			noodlesBoolPosition [i] = true;
		}
	}
	void Update()
	{
		// The stored CFSound setting is polled every frame, so a volume change takes effect
		// without a new click.
		if(localAudioVolume != PlayerPrefs.GetFloat ("CFSound"))
		{
			localAudioVolume = PlayerPrefs.GetFloat ("CFSound");
			audioRef.volume = localAudioVolume;
		}
	}

	SpriteRenderer riceCookerSprite;
	SpriteRenderer soupMachineSprite;
	SpriteRenderer noodlesMachineSprite;
	ParticleSystem riceParticle;
	ParticleSystem soupParticle;
	ParticleSystem noodlesParticle;
	int ricePortionAtOnce;
	int soupPortionAtOnce;
	int noodlesPortionAtOnce;
	int riceCooker;
	int soupMachine;
	int noodlesMachine;
	int riceTimee;
	int soupTimee;
	int noodlesTimee;
	string riceItem;
	string soupItem;
	string noodlesItem;
	void OnMouseDown()
	{
		// The audio source is enabled again here because finishing a batch disables it.
		audioRef.enabled = true;
		// These checks are separate ifs, but because the names differ, only one branch runs for
		// each object.
		if (gameObject.name == "RiceCooker") 
		{
			if (!ricePreparing) 
			{
				// During the sushi tutorial, the first rice tap hides its hint and disables the
				// hint's machine object.
				if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && NewHelp.instance.SushiRiceTapHelp.activeInHierarchy)
				{
					NewHelp.instance.SushiRiceTapHelp.SetActive(false);
					NewHelp.instance.riceMachineObj.enabled = false;
				}
				riceParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				riceCookerSprite.sprite = filledRiceCooker [riceCooker];
				// The arguments 1 and 0 select the rice preparing flag and the Rice prefab; soup
				// passes 2 and 1, and noodles pass 3 and 2.
				StartCoroutine (popCornPreparing (riceBoolPosition, 1, riceTimee, riceCookerSprite, emptyRiceCooker [riceCooker], riceParticle, riceAvailablePosition, riceScale, 0, riceItem));
			}
		} 
		if (gameObject.name == "SoupMachine") 
		{
			if (!soupPreparing) 
			{
				if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && NewHelp.instance.RamenSoupTapHelp.activeInHierarchy)
				{
					NewHelp.instance.RamenSoupTapHelp.SetActive(false);
					NewHelp.instance.soupMachineObj.enabled = false;
				}
				soupParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				soupMachineSprite.sprite = filledSoupMachine [soupMachine];
				StartCoroutine (popCornPreparing (soupBoolPosition, 2, soupTimee, soupMachineSprite, emptySoupMachine [soupMachine], soupParticle, soupAvailablePosition, soupScale, 1, soupItem));
			}
		} 
		if (gameObject.name == "NoodlesMachine") 
		{
			if (!noodlesPreparing) 
			{
				if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && NewHelp.instance.RamenNoodlesTapHelp.activeInHierarchy)
				{
					NewHelp.instance.RamenNoodlesTapHelp.SetActive(false);
					NewHelp.instance.noodlesMachineObj.enabled = false;
				}
				noodlesParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				noodlesMachineSprite.sprite = filledNoodlesMachine [noodlesMachine];
				StartCoroutine (popCornPreparing (noodlesBoolPosition, 3, noodlesTimee, noodlesMachineSprite, emptyNoodlesMachine [noodlesMachine], noodlesParticle, noodlesAvailablePosition, noodlesScale, 2, noodlesItem));
			}
		}
	} 
	/// <summary>
	/// 1 maps to rice, 2 to soup and 3 to noodles; any other value changes nothing.
	/// </summary>
	void SetPreparing(int itemPreparing, bool preparing)
	{
		if (itemPreparing == 1) 
		{
			ricePreparing = preparing;
		} 
		else if (itemPreparing == 2) 
		{
			soupPreparing = preparing;
		}
		else if (itemPreparing == 3) 
		{
			noodlesPreparing = preparing;
		}
	}
	/// <summary>
	/// This coroutine waits timee seconds of scaled time and then spawns one food item per frame
	/// into free slots until none is left. For example, with slots [true, true, false], rice fills
	/// slot 0 on the first frame after the wait, fills slot 1 on the next frame, and then finishes.
	/// If no slot is free, it finishes right after the wait without spawning anything.
	/// </summary>
	IEnumerator popCornPreparing(bool[] boolPosition, int itemPreparing, int timee, SpriteRenderer machineSprite, Sprite emptyMachine, ParticleSystem particle, Vector3[] availablePosition, Vector3[] scale, int index, string item)
	{
		float time = 0;
		bool preparingComplete = false;
		SetPreparing (itemPreparing, true);

		while (!preparingComplete) 
		{
			// Time.deltaTime is scaled, so a time scale of 0 holds the timer.
			time = time + Time.deltaTime;

			if (time >= timee) 
			{
				for (int i = 0; i < boolPosition.Length; i++) 
				{
					if (boolPosition [i]) 
					{
						audioRef.PlayOneShot(bell);
						// A new prefab instance is made for each portion; nothing is pooled here.
						GameObject food = Instantiate (Resources.Load ("_SushiFood/" + instantFoodNames[index], typeof(GameObject))) as GameObject;
						food.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance .bundle[7].LoadAsset<Sprite > ( item);
						// Sort order is -i, so slot 0 draws in front of slots 1 and 2.
						food.GetComponent<SpriteRenderer>().sortingOrder = -i;
						food.GetComponent<MovementSushi>().initialSortingOrder = -i;
						food.GetComponent<MovementSushi>().initialPos = availablePosition[i];
						food.transform.parent = uiRoot.transform;
						food.GetComponent<AudioSource>().volume = localAudioVolume;
						boolPosition [i] = false;
						food.transform.localPosition = availablePosition [i];
						food.GetComponent<TweenPosition> ().from = availablePosition [i];
						food.GetComponent<TweenPosition> ().to = availablePosition [i];
						// If the prefab has a TweenScale, the item grows in from zero; otherwise
						// it is given its final scale directly.
						if(food.GetComponent<TweenScale>()!=null)
						{
							food.GetComponent<TweenScale> ().from = Vector3.zero;
							food.GetComponent<TweenScale> ().to = scale[i];
						}
						else
						{
							food.transform.localScale = scale[i];
						}

						if (itemPreparing == 1) 
						{
							if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
							{
								NewHelp.instance.SushiRicePickHelp.SetActive(true);
							}
						} 
						else if (itemPreparing == 2) 
						{
							// Soup instances are kept in DBSushi by slot index.
							dbsf.soupObjs [i] = food;
							// In the ramen tutorial on level 4, finished soup turns on the noodles
							// machine hint.
							if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && dbsf.getLevelNo() == 4)
							{
								NewHelp.instance.noodlesMachineObj.enabled = true;
								NewHelp.instance.RamenNoodlesTapHelp.SetActive(true);
							}
						}
						else if (itemPreparing == 3) 
						{
							if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && dbsf.getLevelNo() == 4)
							{
								NewHelp.instance.RamenNoodlesPickHelp.SetActive(true);
							}
						}
						// Breaking after one spawn limits each frame to one portion.
						break;
					}
				}
				// This check always reads slots 0 to 2, so slots that were never freed count as
				// filled and the batch ends once the freed ones are used.
				if (!boolPosition [0] && !boolPosition [1] && !boolPosition [2]) 
				{
					machineSprite.sprite = emptyMachine;
					particle.Stop ();
					// Disabling the source silences this machine until its next click enables it
					// again.
					audioRef.enabled = false;
					SetPreparing (itemPreparing, false);
					preparingComplete = true;
				} 
			}
			// The coroutine resumes on the next frame.
			yield return 0;
		}
	}
}
