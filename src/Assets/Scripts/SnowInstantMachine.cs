using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns soup and sweater items into up to three slots per machine after a timed preparation that
/// a click starts. The same component serves either machine, chosen by the GameObject's name.
/// </summary>
public class SnowInstantMachine : MonoBehaviour {

	/// <summary>
	/// Set by the first instance whose Start runs; later instances leave the existing reference in
	/// place.
	/// </summary>
	public static SnowInstantMachine instance;
	public GameObject soupMachine;
	public GameObject sewingMachine;
	public GameObject dbms;
	Sprite[] emptySoupMachine;
	Sprite[] emptySewingMachine;
	Sprite[] filledSoupMachine;
	Sprite[] filledSewingMachine;
	DBSnow dbsnf;
	/// <summary>
	/// The position and scale arrays run in parallel with the bool arrays: slot i spawns at
	/// position[i] with scale[i]. Each array holds three entries.
	/// </summary>
	public static Vector3[] soupAvailablePosition;
	public static Vector3[] sweaterAvailablePosition;
	public static Vector3[] soupScale;
	public static Vector3[] sweaterScale;
	/// <summary>
	/// True marks a slot still waiting for an item. These arrays are static, so all components of
	/// this type share them, and each LoadingFromDB run replaces them.
	/// </summary>
	public static bool[] soupBoolPosition;
	public static bool[] sweaterBoolPosition;
	/// <summary>
	/// Stays raised while the preparation coroutine runs, so a second click cannot start another
	/// one.
	/// </summary>
	public bool soupPreparing;
	public bool sweaterPreparing;
	Vector3 pos;
	/// <summary>
	/// Entry 0 names the soup prefab and entry 1 the sweater prefab, both under the _SnowFood
	/// resource folder.
	/// </summary>
	string[] instantFoodNames = {"Soup","Sweater"};
	string load;

	public AudioClip popCornFrySound;
	public AudioClip bell;
	AudioSource audioRef;

	public GameObject uiRoot;

	float localAudioVolume;

	// Use this for initialization

	void Awake()
	{
		audioRef = gameObject.GetComponent<AudioSource>();
		soupAvailablePosition = new Vector3[]{new Vector3 (-855, -1533, 0), new Vector3 (-164, -1528, 0), new Vector3 (528, -1525, 0)};
		soupScale = new Vector3[]{new Vector3 (475, 475, 1), new Vector3 (475, 475, 1), new Vector3 (475, 475, 1)};
		sweaterAvailablePosition = new Vector3[]{new Vector3 (1361, -885, 0), new Vector3 (1187, -481, 0), new Vector3 (1032, -107, 0)};
		// Sweater scales shrink with the slot index (400, 370, 340), while every soup slot uses
		// 475.
		sweaterScale = new Vector3[]{new Vector3 (400, 400, 1), new Vector3 (370, 370, 1), new Vector3 (340, 340, 1)};
	}

	void Start () 
	{
		if (instance == null) 
		{
			instance = this;
		}
		StartCoroutine (LoadingFromDB ());
	}

	IEnumerator LoadingFromDB()
	{
		// Every reference used by OnMouseDown and the coroutine is assigned only after this delay,
		// so a click before it finishes reaches unassigned fields.
		yield return new WaitForSeconds (0.3f);       

		// The serialized sewingMachine value is replaced by the one DBSnow holds. Children 1 to 3
		// carry the animators that run while sewing, and child 0 holds the particle system.
		sewingMachine = DBSnow.instance.sewingMachineReference;
		child1 = sewingMachine.transform.GetChild(1).GetComponent<Animator>();
		child2 = sewingMachine.transform.GetChild(2).GetComponent<Animator>();
		child3 = sewingMachine.transform.GetChild(3).GetComponent<Animator>();

		soupMachineSprite = soupMachine.GetComponent<SpriteRenderer>();
		soupParticle = soupMachine.transform.GetChild(0).GetComponent<ParticleSystem> ();

		sewingMachineSprite = sewingMachine.GetComponent<SpriteRenderer>();
		sweaterParticle = sewingMachine.transform.GetChild(0).GetComponent<ParticleSystem> ();


		soupBoolPosition = new bool[]{false, false, false};
		sweaterBoolPosition = new bool[]{false, false, false};
		emptySoupMachine = new Sprite[4];
		emptySewingMachine = new Sprite[4];
		filledSoupMachine = new Sprite[4];
		filledSewingMachine = new Sprite[4];

		dbsnf = dbms.GetComponent<DBSnow> ();
		for (int i = 0; i < emptySoupMachine.Length; i++)
		{
			// Sprites are named SV0 to SV3 for the empty vessel and SV0on to SV3on for the filled
			// one, so getSoupVessel must return 0 to 3.
			emptySoupMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[11].LoadAsset<Sprite > ( "SV" + i);
			filledSoupMachine [i] = AssetBundleManager.bundleManagerInstance .bundle[11].LoadAsset<Sprite > ( "SV" + i+"on");
		}
		soupMachineSprite.sprite = emptySoupMachine [dbsnf.getSoupVessel ()];
		soupPortionAtOnce = dbsnf.getSoupPortionAtOnce ();
		soupMachinee = dbsnf.getSoupVessel ();
		soupTimee = dbsnf.soupVesselPreparationTime;
		soupItem = dbsnf.getSoup ();

		sweaterPortionAtOnce = dbsnf.getSewingMachinePortionAtOnce ();
		sewingMachinee = dbsnf.getSewingMachine ();
		sweaterTimee = dbsnf.sewingMachinePrearationTime;
		sweaterItem = dbsnf.getSweater ();

		localAudioVolume = PlayerPrefs.GetFloat("CFSound");

		audioRef.volume = localAudioVolume;
		// Opens the first N slots, where N is the portion count; a count above three would index
		// past the three-entry arrays.
		for (int i = 0; i < soupPortionAtOnce; i++) 
			{
				soupBoolPosition [i] = true;
			}
		for (int i = 0; i < sweaterPortionAtOnce; i++) 
			{
				sweaterBoolPosition [i] = true;
			}
	}
	void Update()
	{
		// Polls the saved volume each frame, so a setting changed elsewhere reaches this
		// AudioSource without a restart.
		if(localAudioVolume != PlayerPrefs.GetFloat ("CFSound"))
		{
			localAudioVolume = PlayerPrefs.GetFloat ("CFSound");
			audioRef.volume = localAudioVolume;
		}
	}

	/// <summary>
	/// Filled in LoadingFromDB from DBSnow. The suffixed ints hold the vessel level, the
	/// preparation time in seconds and the portion counts.
	/// </summary>
	Animator child1;
	Animator child2;
	Animator child3;
	SpriteRenderer soupMachineSprite;
	SpriteRenderer sewingMachineSprite;
	ParticleSystem soupParticle;
	ParticleSystem sweaterParticle;
	int soupPortionAtOnce;
	int sweaterPortionAtOnce;
	int soupMachinee;
	int sewingMachinee;
	int soupTimee;
	int sweaterTimee;
	string soupItem;
	string sweaterItem;
	void OnMouseDown()
	{
		audioRef.enabled = true;
		if (gameObject.name == "SoupMachine") 
		{
			if (!soupPreparing) 
			{
				soupParticle.Play ();
				audioRef.PlayOneShot(popCornFrySound);
				soupMachineSprite.sprite = filledSoupMachine [soupMachinee];
				// The soup sprite key is the item name followed by the vessel name; the sweater
				// key is the item name alone.
				PreparingFood (soupBoolPosition, 1, soupPreparing, soupTimee,  soupMachineSprite, emptySoupMachine, soupMachinee, soupParticle, soupAvailablePosition, soupScale,0,soupItem + dbsnf.getSoupVesselName());
			}
		} 
		if(gameObject.name == "SewingMachine")
		{
			if (!sweaterPreparing) 
			{
				sweaterParticle.Play ();
				child1.enabled = true;
				child2.enabled = true;
				child3.enabled = true;
				audioRef.PlayOneShot(popCornFrySound);
				PreparingFood (sweaterBoolPosition, 2, sweaterPreparing, sweaterTimee,  sewingMachineSprite, emptySewingMachine, sewingMachinee, sweaterParticle, sweaterAvailablePosition, sweaterScale,1,sweaterItem);
			}
		}

	} 
	/// <summary>
	/// preparing is a copy of the flag at call time, so this check sees the value the caller
	/// already tested.
	/// </summary>
	void PreparingFood(bool[] boolPosition, int itemPreparing , bool preparing, int timee, SpriteRenderer machineSprite, Sprite[] emptyMachine , int machineToggle,ParticleSystem particle,Vector3[] availablePosition, Vector3[] scale, int index, string item)
	{
		if (!preparing) 
		{
			StartCoroutine (instantFoodPreparing (boolPosition,itemPreparing ,timee , machineSprite, emptyMachine,machineToggle,particle,availablePosition,scale,instantFoodNames[index], item));		
		}
	}
	/// <summary>
	/// Runs once per frame. The item's flag is set true at the top of each pass, which overrides
	/// the resets inside the slot loop, so the flag stays false only after the final pass.
	/// </summary>
	IEnumerator instantFoodPreparing(bool[] boolPosition,int itemPreparing ,int timee, SpriteRenderer machineSprite, Sprite[] emptyMachine, int machineToggle, ParticleSystem particle,Vector3[] availablePosition,Vector3[] scale, string load, string item)
	{
		float time = 0;
		bool preparingComplete = false;

		while (!preparingComplete) 
		{
			if (itemPreparing == 1) {
				soupPreparing = true;
			} 
			else if (itemPreparing == 2) 
			{
				sweaterPreparing = true;
			}
			time = time + Time.deltaTime;

			// time is never reset, so once it reaches timee each later frame spawns the next open
			// slot. Example: with timee 5 and two open slots, the frame that passes 5 seconds
			// fills slot 0, the next frame fills slot 1, and then no slot is open and the loop
			// ends.
			if (time >= timee) 
			{
				for (int i = 0; i < boolPosition.Length; i++) 
				{
					if (boolPosition [i]) 
					{
						particle.Stop ();

						audioRef.Stop ();
						audioRef.PlayOneShot(bell);
						GameObject food = Instantiate (Resources.Load ("_SnowFood/" + load , typeof(GameObject))) as GameObject;
						food.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance .bundle[11].LoadAsset<Sprite > ( item);
						// A negative sorting order by slot index draws slot 0 above slots 1 and 2.
						// MovementSnow keeps this order and the slot position as its starting
						// values.
						food.GetComponent<SpriteRenderer>().sortingOrder = -i;
						food.GetComponent<MovementSnow>().initialSortingOrder = -i;
						food.GetComponent<MovementSnow>().initialPos = availablePosition[i];
						food.transform.parent = uiRoot.transform;
						food.GetComponent<AudioSource>().volume = localAudioVolume;
						boolPosition [i] = false;
						food.transform.localPosition = availablePosition [i];
						// From and to are the same point, so the position tween holds the item at
						// its slot. A scale tween, if present, grows the item from zero to the
						// slot scale.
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

						if (itemPreparing == 1) 
						{
							soupPreparing = false;
						} 
						else if (itemPreparing == 2)
						{
							sweaterPreparing = false;
							// Disabling and rebinding the three animators returns them to their
							// default state until the next click enables them.
							child1.enabled = false;
							child1.Rebind ();
							child2.enabled = false;
							child2.Rebind ();
							child3.enabled = false;
							child3.Rebind ();
						}
						preparingComplete = false;
						// Breaking after one spawn limits each frame to a single item.
						break;
					}

				}
				// Reads indices 0 to 2 directly, so the array needs at least three entries. Once
				// no slot is open, this stops the particles, disables the audio source and ends
				// the coroutine.
				if (!boolPosition [0] && !boolPosition [1] && !boolPosition [2]) 
				{
					particle.Stop ();
					audioRef.enabled = false;
					if (itemPreparing == 1) 
					{
						soupPreparing = false;
					} 
					else if (itemPreparing == 2) 
					{
						sweaterPreparing = false;
						child1.enabled = false;
						child1.Rebind ();
						child2.enabled = false;
						child2.Rebind ();
						child3.enabled = false;
						child3.Rebind ();
					}
					preparingComplete = true;
				} 

			}
			yield return 0;
		}
	}
}
