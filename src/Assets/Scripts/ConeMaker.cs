/*
 * Drives a tap-to-start cone machine and, once a set time has passed, fills the shop's cone tray.
 * Start registers the singleton and launches LoadingFromDB, which waits briefly and then reads the
 * machine level, portion count, cone type and cook time from DBIceCream; scene build index 15 is
 * the only case that loads anything. A mouse click swaps in the filled sprite, starts particles
 * and sound, and runs the conePreparing coroutine. The ConePreparing flag shared by these methods
 * blocks a second batch until the current one ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class ConeMaker : MonoBehaviour {
	public static ConeMaker instance;
	public static int coneCount=0;
	public GameObject coneMachine;
	public GameObject dbms;
	public Sprite[] emptyConeMachine;
	public Sprite[] filledConeMachine;
	/// <summary>
	/// Assigned only in the build-index-15 case, so the click and coroutine paths rely on that
	/// scene having run LoadingFromDB.
	/// </summary>
	private DBIceCream dbicf;
	private static List<GameObject> donuts=new List<GameObject>();
	public static Vector3[] availablePosition;

	public static Vector3[] scale;
	/// <summary>
	/// One flag per tray slot; LoadingFromDB sets the first portionAtOnce entries true, so that
	/// value must stay within the array's three slots.
	/// </summary>
	public static  bool[] boolPosition ;
	bool ConePreparing;
	/// <summary>
	/// Picked by build index minus 2, so scene 15 maps to entry 13, "Cone".
	/// </summary>
	string[] instantFoodNames={"cone",//fastFood
		"Soup",//seaFood
		"Soup",//chinseFood
		"Juice",//BarbeceFood
		"FrenchFries",//pizzaFood
		"Idly",//indianFood
		"Donut",//USAFood
		"MilkShake",//sushiFood
		"CottonCandy",//chocoFood
		string.Empty,
		string.Empty,
		string.Empty,
		"cone","Cone"};
	string[] shopNames ={"_FastFood/","_SeaFood/","_ChineseFood/","_BarbecueFood/","_PizzaFood/","_IndianFood/","_USAFood/","_SushiFood/","_ChocolateFood/","_TribalFood/","_SaladFood/","_SnowFood/","_BeachFood/","_IceCreamFood/"};


	Vector3 pos;
	string load;
	public AudioClip coneFrySound;
	public AudioClip bell;
	AudioSource audioRef;
	public GameObject uiRoot;
	float localAudioVolume;
	SpriteRenderer coneMachineSR;
	ParticleSystem particle;
	GameObject child0;
	GameObject child1;
	GameObject child2;
	int portionAtOnce;
	int machine;
	int timee;
	string item;
	int index;
	void Awake()
	{
		audioRef=gameObject.GetComponent<AudioSource> ();
		ConePreparing = false;   
		// The static count is reset per scene load so a value from a previous scene is not carried
		// over.
		coneCount=0;
	}
	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;
		}
		StartCoroutine (LoadingFromDB ());
	}
	IEnumerator LoadingFromDB()
	{
		// The short delay lets other objects finish their own setup first, such as the DBIceCream
		// component this routine reads.
		yield return new WaitForSeconds (0.1f);
		coneMachineSR =coneMachine.GetComponent<SpriteRenderer>();
		// The machine's children are found by position: child 0 holds the particles and children 1
		// to 3 are the per-level overlays.
		particle =coneMachine.transform.GetChild (0).GetComponent<ParticleSystem>();
		child0=coneMachine.transform.GetChild (1).gameObject;
		child1=coneMachine.transform.GetChild (2).gameObject;
		child2=coneMachine.transform.GetChild (3).gameObject;
		boolPosition=new bool[3]{false,false,false};
		index =SceneManager.GetActiveScene ().buildIndex;
		switch (index) {
		
		case 15:
			dbicf = dbms.GetComponent<DBIceCream> ();
			availablePosition=new Vector3[3]{new Vector3(2800f,-735f,0f),new Vector3(3112f,-753f,0f),new Vector3(3423f,-759f,0f)};

			scale=new Vector3[3]{new Vector3(900f,900f,1f),new Vector3(920f,920f,1f),new Vector3(900f,900f,1f)};
			for (int i = 0; i < emptyConeMachine.Length; i++) {
				// Sprite names come from the array index, for example "CM2open" for the empty
				// sprite and "CM2" for the filled one; both arrays are indexed later by the
				// machine level.
				emptyConeMachine[i]=AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("CM"+i+"open");
				
			}
			for (int i = 0; i < filledConeMachine.Length; i++) {
				
				filledConeMachine[i]=AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("CM"+i);
				
			}
			coneMachineSR.sprite=emptyConeMachine[dbicf.getConeMachine()];
			portionAtOnce=dbicf.getIceCreamPortion();
			machine=dbicf.getConeMachine();
			timee=dbicf.coneMachinePreparationTime;
			item=dbicf.getCone();
			break;
		}
		localAudioVolume = PlayerPrefs.GetFloat("CFSound");
		audioRef.volume = localAudioVolume;
		// For example, a portion count of 2 marks slots 0 and 1 as available and leaves slot 2
		// false.
		for (int i = 0; i < portionAtOnce; i++) {
			boolPosition[i]=true;
		}
	}
	// Update is called once per frame
	void Update () {
		// The volume is polled every frame so a change saved to PlayerPrefs elsewhere takes effect
		// without any event.
		if (localAudioVolume != PlayerPrefs.GetFloat("CFSound"))
		{
			localAudioVolume = PlayerPrefs.GetFloat("CFSound");
			audioRef.volume = localAudioVolume;
		}
	}

	void OnMouseDown()
	{
		audioRef.enabled=true;
		if (ConePreparing==false) {
			coneMachineSR.sprite =filledConeMachine[machine];
			particle.Play();
			audioRef.PlayOneShot(coneFrySound);
			// Levels 0 and 1 share the first overlay; any other level shows none.
			if(machine==0||machine==1)
			{
				child0.SetActive(true);
			}
			else if(machine==2)
			{
				child1.SetActive(true);
			}
			else if(machine==3)
			{
				child2.SetActive(true);
			}
			PreparingFood();
		}
	}
	void PreparingFood()
	{
		if (ConePreparing == false)
		{
			// StartCoroutine runs the coroutine up to its first yield at once, so ConePreparing is
			// already true when this click returns.
			StartCoroutine (conePreparing (instantFoodNames [index - 2], item));
		}
	}
	public void stoppingCoroutine()
	{
		StopCoroutine(conePreparing(load,item));
	}
	/// <summary>
	/// Counts frame time until it reaches timee seconds, then finishes on the first available slot:
	/// it restores the empty sprite, plays the bell and shows the cone bunch.
	/// </summary>
	IEnumerator	conePreparing(string load,string tmp)
	{
		float time = 0.0f;
		bool tt = false;
		int sceneIndex =index-2;
		while (!tt) {
			ConePreparing =true;
			time += Time.deltaTime;
			if (time >= timee) {
				for (int i = 0; i < boolPosition.Length; i++) {
					if (boolPosition [i] == true)
					{
						coneMachineSR.sprite=emptyConeMachine[machine];
						particle.Stop();
						audioRef.Stop();                     
						audioRef.PlayOneShot(bell);
						coneCount=dbicf.getConePortionAtOnce();
						if(coneCount>=1)
						{
							dbicf.coneKeeper.SetActive(true);
							// The sprite name is "bunch" plus the cone name plus the count minus
							// one, so a count of 3 loads the variant ending in 2.
							dbicf.coneKeeper.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("bunch"+dbicf.getCone()+(coneCount-1));
						}
						ConePreparing=false;
						tt=true;
						break;
					}
				}

				// When no slot is available the batch still ends, but the audio source is turned
				// off instead of playing the bell.
				if(boolPosition[0]==false&&boolPosition[1]==false&&boolPosition[2]==false)
				{   
					coneMachineSR.sprite=emptyConeMachine[machine];
					particle.Stop();
				
					coneCount=dbicf.getConePortionAtOnce ();
					if(coneCount>=1)
					{
						dbicf.coneKeeper.SetActive(true);
						dbicf.coneKeeper.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle [13].LoadAsset<Sprite> ("bunch"+dbicf.getCone()+(coneCount-1));
					}
					audioRef.enabled=false;
					ConePreparing=false;
					tt=true;
				}
				child0.SetActive(false);
				child1.SetActive(false);
				child2.SetActive(false);
			}
			yield return 0;
		}
	}
}
