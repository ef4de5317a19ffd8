/*
 * Places plates, pancake batter and eggs into fixed counter slots when clicked and then cooks the
 * food over time. It follows the same flow as ItemPlacingBarbecue, but with two food kinds and
 * asset bundle 6. The tag of the clicked object (Plates, FreshPanCake or FreshEgg) selects the
 * slot array, the pool and the sprite. OnEnable rebuilds the static slot tables and clears all
 * free flags, and LoadingFromDB runs 0.3 s later and frees as many slots as the DBUSA upgrade
 * counts allow. Each click fills the first free slot with a pooled object, and food then starts a
 * timed coroutine that switches it to its roasted sprite and to the PanCake or Egg tag.
 */
using UnityEngine;
using System.Collections;

public class ItemPlacingUSA : MonoBehaviour
{
	//Plate Position
	public static Vector3[] batterPlatePosition;
	public static Vector3[] eggPlatePosition;
	public static Vector3[] platePosition;

	//Binary Flag corresponding to platePosition
	public static bool[] tmpBatterPlatePosition;
	public static bool[] tmpEggPlatePosition;
	public static bool[] tmpPlatePosition;

	//Store information of selected plates to be placed on table top
	public static bool[] plateSelected;

	public GameObject DBMS;
	public GameObject uiRoot;
	public AudioClip plateSound;
	public AudioClip bellSound;
	public AudioClip beforBurn;

	/// <summary>
	/// Each flag is set to true by its roasting coroutine, whose wait loop runs only while the flag
	/// stays true. One flag covers every coroutine of that kind.
	/// </summary>
	public bool batterFlag;
	public bool eggFlag;

	public GameObject[] plate;
	public GameObject[] freshPanCake;
	public GameObject[] freshEgg;
	/// <summary>
	/// DBUSA supplies the volume, upgrade counts, item codes and cooking times.
	/// </summary>
	DBUSA dbuf;

	//plate Scale Properties
	private Vector3[] batterScale;
	private Vector3[] eggScale;
	public static Vector3 plateZoomScale = new Vector3(50, 50, 0);
	public static Vector3[] plateScale;

	private Vector3 curPlatePosition;
	private string batter;
	private string egg;
	private int layerID;

	private AudioSource audioRef;

	private void OnEnable()
	{
		dbuf = DBMS.GetComponent<DBUSA>();
		// Every instance clears all three shared flag arrays, so nothing can be placed until
		// LoadingFromDB frees slots.
		tmpPlatePosition = new bool[]{ false, false, false, false, false, false };
		tmpBatterPlatePosition = new bool[]{ false, false, false };
		tmpEggPlatePosition = new bool[]{ false, false, false };
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume = dbuf.getSound ();
		//placing spilite into portion in table top scaled
		plateScale = new Vector3[]{ new Vector3(600, 600, 0), new Vector3(550, 550, 0), new Vector3(500, 500, 0),
			new Vector3(600, 600, 0), new Vector3(550, 550, 0), new Vector3(500, 500, 0) };

		// Batter sizes run 490, 450 and 415 and egg sizes run 400, 350 and 300, both from the
		// lowest row upward.
		batterScale = new Vector3[]{ new Vector3(490, 490, 0), new Vector3(450, 450, 0), new Vector3(415, 415, 0)};

		eggScale = new Vector3[]{ new Vector3(400, 400, 0), new Vector3(350, 350, 0), new Vector3(300, 300, 0)};
		//placing spilite into portion in table top (the scene's own positions are not in the repo: plain distinct
		//positions, plates on the right of the counter, the pancake pans and the egg pans on the left)
		platePosition = new Vector3[]{ new Vector3(0, -1250, 0), new Vector3(0, -770, 0), new Vector3(0, -330, 0),
			new Vector3(800, -1250, 0), new Vector3(800, -770, 0), new Vector3(800, -330, 0) };

		// Batter slots sit at x -1800 and egg slots at x -2600, in the same three rows as the
		// plates.
		batterPlatePosition = new Vector3[]{ new Vector3(-1800, -1250, 0), new Vector3(-1800, -770, 0), new Vector3(-1800, -330, 0)};

		eggPlatePosition = new Vector3[]{ new Vector3(-2600, -1250, 0), new Vector3(-2600, -770, 0), new Vector3(-2600, -330, 0)};
		Init();
	}
	void Init()
	{
		StartCoroutine(LoadingFromDB());
	}
	IEnumerator LoadingFromDB()
	{
		// After the 0.3 s delay, clicks made before the slots are freed do nothing.
		yield return new WaitForSeconds(0.3f);
		// The codes are kept for the roasted sprite names built later as code + "roasted".
		batter = dbuf.getPanCakeBatter();
		egg = dbuf.getEgg();

		// Only the branch for this object's tag runs. For example, getEggPan() returning 1 frees
		// egg slot 0 only.
		if(gameObject.CompareTag("FreshPanCake"))
		{
			for (int i = 0; i < dbuf.getPanCakePan (); i++)
			{
				tmpBatterPlatePosition[i] = true;
			}
		}
		else if(gameObject.CompareTag("FreshEgg"))
		{
			for (int i = 0; i < dbuf.getEggPan (); i++)
			{
				tmpEggPlatePosition[i] = true;
			}
		}
		else if(gameObject.CompareTag("Plates"))
		{
			for (int i = 0; i < dbuf.getTablePortionAtOnce(); i++)
			{
				tmpPlatePosition[i] = true;
			}
		}

	}

	void OnMouseDown()
	{
		// The volume is read again on every click so that a changed sound setting applies at once.
		audioRef.volume = dbuf.getSound();
		if((gameObject.CompareTag("Plates")))
		{
			managingPlatePositions(platePosition, tmpPlatePosition, "Plate", plate);
		}
		else if((gameObject.CompareTag("FreshPanCake")))
		{
			string tempPanCake = null;
			// P0 maps to FreshPanCake and P1 to P3 map to FreshPanCake1 to FreshPanCake3. These
			// names are also the sprite assets in bundle 6.
			if(dbuf.getPanCakeBatter() == "P0")
			{
				tempPanCake = "FreshPanCake";
			}
			else if(dbuf.getPanCakeBatter() == "P1")
			{
				tempPanCake = "FreshPanCake1";
			}
			else if(dbuf.getPanCakeBatter() == "P2")
			{
				tempPanCake = "FreshPanCake2";
			}
			else if(dbuf.getPanCakeBatter() == "P3")
			{
				tempPanCake = "FreshPanCake3";
			}
			managingPlatePositions(batterPlatePosition, tmpBatterPlatePosition, tempPanCake, freshPanCake);
		}
		else if((gameObject.CompareTag("FreshEgg")))
		{
			string tempEgg = null;
			if(dbuf.getEgg() == "E0")
			{
				tempEgg = "FreshEgg";
			}
			else if(dbuf.getEgg() == "E1")
			{
				tempEgg = "FreshEgg1";
			}
			else if(dbuf.getEgg() == "E2")
			{
				tempEgg = "FreshEgg2";
			}
			else if(dbuf.getEgg() == "E3")
			{
				tempEgg = "FreshEgg3";
			}
			managingPlatePositions(eggPlatePosition, tmpEggPlatePosition, tempEgg, freshEgg);
		}
	}

	/// <summary>
	/// This method takes the first free slot, activates a pooled object there, marks the slot as
	/// taken and stops; if no flag is true, nothing happens.
	/// </summary>
	void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
	{
		for (int i = 0; i < availablePosition.Length; i++)
		{
			if(availablePosition[i])
			{
				curPlatePosition = productPositons[i];
				string tag = null;
				// The tag groups the four variants of each food under one tag: FreshPanCake or
				// FreshEgg.
				if(item == "Plate")
				{
					tag = "Plates";
					audioRef.PlayOneShot(plateSound);
				}
				else if(item == "FreshPanCake" || item == "FreshPanCake1" || item == "FreshPanCake2" || item == "FreshPanCake3")
				{
					tag = "FreshPanCake";
				}
				else if(item == "FreshEgg" || item == "FreshEgg1" || item == "FreshEgg2" || item == "FreshEgg3")
				{
					tag = "FreshEgg";
				}
				// Sorting order follows the row. Slots 0 and 3 get -1, slots 1 and 4 get -2, and
				// slots 2 and 5 get -3, so the lowest row draws in front.
				if(i == 0 || i == 3)
					layerID = -1;
				else if(i == 1 || i == 4)
					layerID = -2;
				else
					layerID = -3;

				GameObject temp = null;

				for (int j = 0; j < obj.Length; j++)
				{
					if(!obj[j].activeInHierarchy)
					{
						temp = obj[i];
						break;
					}
				}
				temp.tag = tag;
				temp.SetActive(true);
				temp.GetComponent<MovementUSA>().initialSortingOrder = layerID;
				temp.GetComponent<SpriteRenderer>().sortingOrder = layerID;
				// Food hides child 2 here. Child 1 stays hidden until roasting shows it.
				if(item!="Plate")
					temp.transform.GetChild(2).gameObject.SetActive(false);
				temp.transform.parent = uiRoot.transform;
				var itemAudio = temp.GetComponent<AudioSource>();
				itemAudio.volume = dbuf.getSound();
				var tweenPos = temp.GetComponent<TweenPosition>();
				var tweenScale = temp.GetComponent<TweenScale>();

				if(gameObject.CompareTag("FreshPanCake")||gameObject.CompareTag("FreshEgg"))
				{
					temp.transform.GetChild(0).gameObject.SetActive(true);
					temp.transform.GetChild(1).gameObject.SetActive(false);
					temp.transform.GetChild(3).gameObject.SetActive(true);
				}

				// The fresh sprite is loaded from bundle 6 by item name, for example FreshEgg2.
				temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(item);
				if(gameObject.CompareTag("Plates"))
				{
					// Position from and to are equal, so only the scale tween animates, growing
					// the item from zero to its slot size.
					tweenPos.from = platePosition[i];
					tweenPos.to = platePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = plateScale[i];
					temp.GetComponent<MovementUSA>().initialPos = platePosition[i];
				}
				else if(gameObject.CompareTag("FreshPanCake"))
				{
					tweenPos.from = batterPlatePosition[i];
					tweenPos.to = batterPlatePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = batterScale[i];
					itemAudio.PlayOneShot (beforBurn);
					temp.GetComponent<MovementUSA>().initialPos = batterPlatePosition[i];
					// Each food item gets its own roasting coroutine with its own timer.
					manageBatter(curPlatePosition, temp);
				}
				else if(gameObject.CompareTag("FreshEgg"))
				{
					tweenPos.from = eggPlatePosition[i];
					tweenPos.to = eggPlatePosition[i];
					tweenScale.from = Vector3.zero;
					tweenScale.to = eggScale[i];
					itemAudio.PlayOneShot (beforBurn);
					temp.GetComponent<MovementUSA>().initialPos = eggPlatePosition[i];
					manageEgg(curPlatePosition, temp);
				}
				// The slot stays taken after this; this class never sets it back to true.
				availablePosition[i] = false;
				break;
			}
		}
	}

	//Managing pancake batter on pan before roasting
	public void manageBatter(Vector3 position, GameObject batter)
	{
		StartCoroutine(RoastedPanCakeGenerating(position, batter));
	}
	/// <summary>
	/// The timer advances only while Time.timeScale is exactly 1. It ends once it reaches
	/// panCakePanPrearationTime seconds, or at once when MainGameController.instantCook is set.
	/// </summary>
	IEnumerator RoastedPanCakeGenerating(Vector3 position, GameObject batterObj)
	{
		int tempTime = 0;
		dbuf = DBMS.GetComponent<DBUSA>();

		MovementUSA mov = batterObj.GetComponent<MovementUSA>();

		tempTime = dbuf.panCakePanPrearationTime;

		float tempBurnTime = 0;
		batterFlag = true;
		while(batterFlag)
		{
			if(Time.timeScale == 1)
			{
				tempBurnTime += Time.deltaTime;

				if(tempBurnTime >= tempTime || MainGameController.instantCook)
				{
					batterObj.GetComponent<AudioSource>().Stop();
					//hide_Flame
					batterObj.transform.GetChild(0).gameObject.SetActive(false);
					//Show_Burst_panCake
					batterObj.transform.GetChild(1).gameObject.SetActive(true);
					// The new tag and the enabled collider turn the batter into a cooked pancake
					// that can be handled.
					batterObj.transform.tag = "PanCake";
					batterObj.GetComponent<BoxCollider>().enabled = true;
					mov.generateBurstPanCakeMthd();
					mov.StartPanCakeColorChanging();

					// The roasted sprite is the DB code plus "roasted", for example P1roasted.
					batterObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(batter+"roasted");
					batterObj.GetComponent<AudioSource>().volume = dbuf.getSound();
					//bell sound
					audioRef.PlayOneShot(bellSound);
					// The item returns to its slot position in uiRoot space.
					batterObj.transform.localPosition = position;
					batterFlag = true;
					yield break;
				}
			}
			yield return 0;
		}
	}

	//Managing egg on pan before roasting
	public void manageEgg(Vector3 position, GameObject egg)
	{
		StartCoroutine(RoastedEggGenerating(position, egg));
	}
	/// <summary>
	/// This follows the same steps as the pancake coroutine, but it uses eggPanPrearationTime, the
	/// Egg tag and sprites such as E3roasted.
	/// </summary>
	IEnumerator RoastedEggGenerating(Vector3 position, GameObject eggObj)
	{
		int tempTime = 0;
		dbuf = DBMS.GetComponent<DBUSA>();

		MovementUSA mov = eggObj.GetComponent<MovementUSA>();

		tempTime = dbuf.eggPanPrearationTime;

		float tempBurnTime = 0;
		eggFlag = true;
		while(eggFlag)
		{
			if(Time.timeScale == 1)
			{
				tempBurnTime += Time.deltaTime;

				if(tempBurnTime >= tempTime || MainGameController.instantCook)
				{
					eggObj.GetComponent<AudioSource>().Stop();
					//hide_Flame
					eggObj.transform.GetChild(0).gameObject.SetActive(false);
					//Show_Burst_egg
					eggObj.transform.GetChild(1).gameObject.SetActive(true);
					eggObj.transform.tag = "Egg";
					eggObj.GetComponent<BoxCollider>().enabled = true;
					mov.generateBurstEggMthd();
					mov.StartEggColorChanging();

					eggObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(egg+"roasted");
					eggObj.GetComponent<AudioSource>().volume = dbuf.getSound();
					//bell sound
					audioRef.PlayOneShot(bellSound);

					eggObj.transform.localPosition = position;
					eggFlag = true;
					yield break;
				}
			}
			yield return 0;
		}
	}
}
