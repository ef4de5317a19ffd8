/*
 * Places food items into fixed slots in the kitchen scene when the player clicks a station object.
 * The object's tag decides which station it acts as: burger plate, burger meat pan, hot dog plate,
 * hot dog meat pan or noodles plate. OnEnable rebuilds the static slot and availability arrays
 * that all instances share. Loading then reads the chosen item names and unlocked slot counts from
 * DatabaseManagement and marks those slots free. OnMouseDown passes the station's positions, flags
 * and pooled objects to managingPlatePositions, which fills the first free slot. Meat items then
 * run a timed cooking coroutine before they can be picked up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ItemPlacing : MonoBehaviour
{
	/// <summary>
	/// Local positions of the burger plate slots. The index matches AvailablePositions and
	/// burgerPlateScale.
	/// </summary>
	public static Vector3[] PlatePositions;

	public static Vector3[] HDPlatePositions;

	public static Vector3[] NoodlesPlatePositions;

	public static Vector3[] MeatPlatePositions;

	public static Vector3[] HotDogPlatePositions;

	/// <summary>
	/// All four burger pan slot positions. Loading copies only the unlocked ones into
	/// MeatPlatePositions.
	/// </summary>
	public static Vector3[] tempMeatPosition;

	public static Vector3[] tempHotDogPosition;

	private Vector3[] meatScale;

	private Vector3[] hotDogScale;

	public static bool[] tempMeatAvailablePosition;

	public static bool[] tempHotDogAvailablePosition;

	public static Vector3 plateZoomScale = new Vector3(50f, 50f, 0f);

	/// <summary>
	/// True means the slot is unlocked and empty. managingPlatePositions sets an entry back to
	/// false once it places an item there.
	/// </summary>
	public static bool[] AvailablePositions;

	public static bool[] HDAvailablePositions;

	public static bool[] NoodlesAvailablePosition;

	public static bool[] MeatAvailablePositions;

	public static bool[] HotDogAvailablePositions;

	/// <summary>
	/// Built in Loading by appending one flag per unlocked burger pan, then copied to
	/// MeatAvailablePositions.
	/// </summary>
	public List<bool> databasemeatavail;

	private Vector3 curPlatePosition;

	public GameObject gameController;

	public GameObject table;

	private Component[] tableComponents;

	public GameObject databaseObject;

	private DatabaseManagement db;

	public bool gameFinished;

	private int plateIndex;

	public bool burgerFlag;

	public bool hotdogFlag;

	/// <summary>
	/// Indexed by pan slot. OnEnable destroys the first getBurgerPan() entries, so there must be at
	/// least that many.
	/// </summary>
	public GameObject[] meatPositionsInDataBase;

	public GameObject[] hotDogPositionsInDataBase;

	public List<bool> databasehotDogavail;

	private string burger;

	private string noodles;

	private string meat;

	private string hotDogMeat;

	private string hotDogBun;

	private MainGameController mainGame;

	public GameObject[] hotDogLock;

	public GameObject[] burgerLock;

	public GameObject[] noodlesLock;

	public GameObject[] burgerPlate;

	public GameObject[] hotdogBunPlate;

	public GameObject[] noodlesPlate;

	public GameObject[] freshFill;

	public GameObject[] freshHotdogMeat;

	public Sprite BurgerLockImg;

	public Sprite HDLockImg;

	public Sprite NoodlesLockImg;

	public static Vector3[] burgerPlateScale;

	public static Vector3[] hotdogPlateScale;

	public static Vector3[] noodlesPlateScale;

	public AudioClip BurgerPlateSound;

	public AudioClip HotDogPlateSound;

	public AudioClip NoodlesSound;

	public AudioClip bellSound;

	public AudioClip beforeBurn;

	private AudioSource audio1;

	public GameObject uiRoot;

	private float localAudioVolume;

	public List<Vector3> databassemeat = new List<Vector3>();

	public List<Vector3> databasseHotDog = new List<Vector3>();

	public static bool[] burgerSelected;

	public static bool[] breadOmletteSelected;

	/// <summary>
	/// Every static availability array starts all false here, so locked slots stay unusable until
	/// Loading unlocks them. Because the arrays are static, enabling any station resets them for
	/// all stations.
	/// </summary>
	private void OnEnable()
	{
		if (db == null)
		{
			db = databaseObject.GetComponent<DatabaseManagement>();
		}
		if (audio1 == null)
		{
			audio1 = GetComponent<AudioSource>();
		}
		AvailablePositions = new bool[3]
		{
			false,
			false,
			false
		};
		HDAvailablePositions = new bool[3]
		{
			false,
			false,
			false
		};
		NoodlesAvailablePosition = new bool[3]
		{
			false,
			false,
			false
		};
		// The volume is cached so that Update only writes it again when the stored setting
		// changes.
		audio1.volume = db.getSound();
		localAudioVolume = db.getSound();
		// Final scale for each burger pan slot, used as the TweenScale target. Its four entries
		// line up with the four pan positions.
		meatScale = new Vector3[4]
		{
			new Vector3(525f, 525f, 0f),
			new Vector3(500f, 500f, 0f),
			new Vector3(475f, 475f, 0f),
			new Vector3(425f, 425f, 0f)
		};
		burgerPlateScale = new Vector3[3]
		{
			new Vector3(525f, 525f, 0f),
			new Vector3(475f, 475f, 0f),
			new Vector3(425f, 425f, 0f)
		};
		hotdogPlateScale = new Vector3[3]
		{
			new Vector3(550f, 550f, 0f),
			new Vector3(500f, 500f, 0f),
			new Vector3(450f, 450f, 0f)
		};
		noodlesPlateScale = new Vector3[3]
		{
			new Vector3(400f, 400f, 0f),
			new Vector3(360f, 360f, 0f),
			new Vector3(325f, 325f, 0f)
		};
		hotDogScale = new Vector3[4]
		{
			new Vector3(250f, 250f, 0f),
			new Vector3(240f, 240f, 0f),
			new Vector3(220f, 220f, 0f),
			new Vector3(215f, 215f, 0f)
		};
		// Only the burger pan station rebuilds the pan tables, so their contents do not depend on
		// how many other stations are enabled.
		if (base.gameObject.CompareTag("FreshFill"))
		{
			tempMeatPosition = new Vector3[4]
			{
				new Vector3(-2040f, -1713f, 0f),
				new Vector3(-1872f, -1256f, 0f),
				new Vector3(-1704f, -836f, 0f),
				new Vector3(-1557f, -459f, 0f)
			};
			tempMeatAvailablePosition = new bool[4]
			{
				true,
				true,
				true,
				true
			};
			// Removes one placeholder per unlocked pan. For example, with getBurgerPan() = 2,
			// entries 0 and 1 are destroyed.
			for (int i = 0; i < db.getBurgerPan(); i++)
			{
				Object.Destroy(meatPositionsInDataBase[i]);
			}
		}
		if (base.gameObject.CompareTag("HotDogMeat"))
		{
			tempHotDogPosition = new Vector3[4]
			{
				new Vector3(-2775f, -1627f, 0f),
				new Vector3(-2533f, -1191f, 0f),
				new Vector3(-2313f, -803f, 0f),
				new Vector3(-2099f, -435f, 0f)
			};
			tempHotDogAvailablePosition = new bool[4]
			{
				true,
				true,
				true,
				true
			};
			for (int j = 0; j < db.getHotDogPan(); j++)
			{
				Object.Destroy(hotDogPositionsInDataBase[j]);
			}
		}
		Init();
	}

	/// <summary>
	/// Polls the stored sound level every frame so a settings change reaches this AudioSource
	/// without re-enabling the object.
	/// </summary>
	private void Update()
	{
		if (db.getSound() != localAudioVolume)
		{
			localAudioVolume = db.getSound();
			audio1.volume = db.getSound();
		}
	}

	private void Init()
	{
		StartCoroutine(Loading());
	}

	/// <summary>
	/// Runs after a short delay, so OnEnable calls made in the same frame finish replacing the
	/// shared static arrays before this coroutine marks slots free in them.
	/// </summary>
	private IEnumerator Loading()
	{
		yield return new WaitForSeconds(0.1f);
		burger = db.getBurger();
		meat = db.getBurgerMeat();
		hotDogMeat = db.getHotDogMeat();
		hotDogBun = db.getHotDogBun();
		noodles = db.getNoodles();
		if (base.gameObject.CompareTag("BurgerPlate"))
		{
			PlatePositions = new Vector3[3]
			{
				new Vector3(-254f, -1356f, 0f),
				new Vector3(-207f, -886f, 0f),
				new Vector3(-181f, -467f, 0f)
			};
			// getBurgerTable() is the number of unlocked plates. For example, 2 frees slots 0 and
			// 1 and hides their lock sprites, while slot 2 stays false. A count above 3 would
			// index past these arrays.
			for (int i = 0; i < db.getBurgerTable(); i++)
			{
				AvailablePositions[i] = true;
				burgerLock[i].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		else if (base.gameObject.CompareTag("FreshFill"))
		{
			// Copies the first getBurgerPan() pan slots. With 3 unlocked pans, MeatPlatePositions
			// and MeatAvailablePositions each get three entries, so managingPlatePositions only
			// scans those.
			for (int j = 0; j < db.getBurgerPan(); j++)
			{
				databassemeat.Add(tempMeatPosition[j]);
				databasemeatavail.Add(tempMeatAvailablePosition[j]);
			}
			MeatPlatePositions = databassemeat.ToArray();
			MeatAvailablePositions = databasemeatavail.ToArray();
		}
		else if (base.gameObject.CompareTag("HotDogPlate"))
		{
			HDPlatePositions = new Vector3[3]
			{
				new Vector3(565f, -1437f, 0f),
				new Vector3(527f, -959f, 0f),
				new Vector3(506f, -536f, 0f)
			};
			for (int k = 0; k < db.getHotDogTable(); k++)
			{
				HDAvailablePositions[k] = true;
				hotDogLock[k].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		else if (base.gameObject.CompareTag("HotDogMeat"))
		{
			// Mirrors the burger pan path. HotDogPlatePositions holds one position per unlocked
			// hot dog pan, not plate positions.
			for (int l = 0; l < db.getHotDogPan(); l++)
			{
				databasseHotDog.Add(tempHotDogPosition[l]);
				databasehotDogavail.Add(tempHotDogAvailablePosition[l]);
			}
			HotDogPlatePositions = databasseHotDog.ToArray();
			HotDogAvailablePositions = databasehotDogavail.ToArray();
		}
		else if (base.gameObject.CompareTag("NoodlesPlate"))
		{
			NoodlesPlatePositions = new Vector3[3]
			{
				new Vector3(1387f, -1383f, 0f),
				new Vector3(1275f, -902f, 0f),
				new Vector3(1182f, -486f, 0f)
			};
			for (int m = 0; m < db.getNoodlesTable(); m++)
			{
				NoodlesAvailablePosition[m] = true;
				noodlesLock[m].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Each click places at most one item, because managingPlatePositions stops after filling a
	/// single slot.
	/// </summary>
	private void OnMouseDown()
	{
		if (base.gameObject.CompareTag("BurgerPlate"))
		{
			// This help is only shown while the first customer is being served.
			if (MainGameController.instance.countingCustomers == 1 && NewHelpFastFood.instance.LevelUnlocked(1))
			{
				NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.burgerPlateMsg, NewHelpFastFood.instance.bmpMsg1, 1, 0, 1, 1);
			}
			// Plays the plate sound once for every free slot. With two free plates it sounds
			// twice; with none it is silent and nothing is placed.
			for (int i = 0; i < db.getBurgerTable(); i++)
			{
				if (AvailablePositions[i])
				{
					audio1.PlayOneShot(BurgerPlateSound);
				}
			}
			managingPlatePositions(PlatePositions, AvailablePositions, burger, burgerPlate);
		}
		else if (base.gameObject.CompareTag("FreshFill"))
		{
			if (NewHelpFastFood.instance.LevelUnlocked(1) && PlayerPrefs.GetInt("FastFoodBMServed") != 1)
			{
				NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.bmpMsg1, null, 1, 1, 1, -1);
			}
			// Maps the stored meat id to a sprite asset name: "M0" gives "FreshFill", and "M1" to
			// "M3" add a numeric suffix. Any other id leaves item null.
			string item = null;
			if (db.getBurgerMeat() == "M0")
			{
				item = "FreshFill";
			}
			else if (db.getBurgerMeat() == "M1")
			{
				item = "FreshFill1";
			}
			else if (db.getBurgerMeat() == "M2")
			{
				item = "FreshFill2";
			}
			else if (db.getBurgerMeat() == "M3")
			{
				item = "FreshFill3";
			}
			managingPlatePositions(MeatPlatePositions, MeatAvailablePositions, item, freshFill);
		}
		else if (base.gameObject.CompareTag("HotDogMeat"))
		{
			if (NewHelpFastFood.instance.LevelUnlocked(2) && PlayerPrefs.GetInt("FastFoodHDServed") != 1)
			{
				NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.hdmpMsg1, null, 9, 9, 2, -1);
			}
			// Same mapping for hot dog meat, from "D0" to "D3" onto the "HotDogMeat" names.
			string item2 = null;
			if (db.getHotDogMeat() == "D0")
			{
				item2 = "HotDogMeat";
			}
			else if (db.getHotDogMeat() == "D1")
			{
				item2 = "HotDogMeat1";
			}
			else if (db.getHotDogMeat() == "D2")
			{
				item2 = "HotDogMeat2";
			}
			else if (db.getHotDogMeat() == "D3")
			{
				item2 = "HotDogMeat3";
			}
			managingPlatePositions(HotDogPlatePositions, HotDogAvailablePositions, item2, freshHotdogMeat);
		}
		else if (base.gameObject.CompareTag("HotDogPlate"))
		{
			if (MainGameController.instance.countingCustomers == 1 && NewHelpFastFood.instance.LevelUnlocked(2))
			{
				NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.hdPlateMsg, NewHelpFastFood.instance.hdmpMsg1, 9, 0, 2, 3);
			}
			for (int j = 0; j < db.getHotDogTable(); j++)
			{
				if (HDAvailablePositions[j])
				{
					audio1.PlayOneShot(HotDogPlateSound);
				}
			}
			managingPlatePositions(HDPlatePositions, HDAvailablePositions, hotDogBun, hotdogBunPlate);
		}
		else if (base.gameObject.CompareTag("NoodlesPlate"))
		{
			if (PlayerPrefs.GetInt("FastFoodLevel4") != 1 && NewHelpFastFood.instance.LevelUnlocked(4))
			{
				NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.npMsg1, NewHelpFastFood.instance.npMsg2, 13, 0, 4, 4);
			}
			// Also records that the sauce message was shown, in the SauceNMsgShown key.
			if (NewHelpFastFood.instance.LevelUnlocked(8) && PlayerPrefs.GetInt("FastFoodLevel8") != 1)
			{
				NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.sauceNMsg, 15, 15, 8, -1);
				PlayerPrefs.SetInt("SauceNMsgShown", 1);
			}
			// Noodles use the shared FastFoodAudios player instead of this component's
			// AudioSource, once per free slot.
			for (int k = 0; k < db.getNoodlesTable(); k++)
			{
				if (NoodlesAvailablePosition[k])
				{
					FastFoodAudios.instance.PlaySound(NoodlesSound);
				}
			}
			managingPlatePositions(NoodlesPlatePositions, NoodlesAvailablePosition, noodles, noodlesPlate);
		}
	}

	/// <summary>
	/// Scans the slots in index order and uses the first free one, then breaks, so each call fills
	/// at most one slot. It sets the pooled object's tag, sprite, sorting, tweens and start
	/// position, and finally marks the slot taken. If no entry is true, nothing changes.
	/// </summary>
	private void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
	{
		for (int i = 0; i < availablePosition.Length; i++)
		{
			if (!availablePosition[i])
			{
				continue;
			}
			curPlatePosition = productPositons[i];
			string portionTag = null;
			// Reduces the item name to its family tag. For example, "FreshFill2" becomes
			// "FreshFill" and "B1" becomes "Burger". A name outside every family leaves portionTag
			// null.
			if (item == "B0" || item == "B1" || item == "B2" || item == "B3")
			{
				portionTag = "Burger";
			}
			else if (item == "FreshFill" || item == "FreshFill1" || item == "FreshFill2" || item == "FreshFill3")
			{
				portionTag = "FreshFill";
			}
			else if (item == "HotDogMeat" || item == "HotDogMeat1" || item == "HotDogMeat2" || item == "HotDogMeat3")
			{
				portionTag = "HotDogMeat";
			}
			else if (item == "H0" || item == "H1" || item == "H2" || item == "H3")
			{
				portionTag = "H";
			}
			else if (item == "N0" || item == "N1" || item == "N2" || item == "N3")
			{
				portionTag = "N";
			}
			GameObject portion = null;
			for (int j = 0; j < obj.Length; j++)
			{
				if (!obj[j].activeInHierarchy)
				{
					portion = obj[i];
					break;
				}
			}
			SpriteRenderer spriteRenderer = portion.GetComponent<SpriteRenderer>();
			Movement movement = portion.GetComponent<Movement>();
			portion.tag = portionTag;
			// Raw hot dog meat starts with no sprite and child 5 hidden. PlayEggBrokeAnim fills
			// both in after the pan animation.
			if (portion.tag == "HotDogMeat")
			{
				spriteRenderer.sprite = null;
				portion.transform.GetChild(5).gameObject.SetActive(false);
			}
			portion.SetActive(true);
			portion.transform.parent = uiRoot.transform;
			TweenPosition tp = portion.GetComponent<TweenPosition>();
			TweenScale ts = portion.GetComponent<TweenScale>();
			audio1.volume = db.getSound();
			// Slot 0 gives sorting order -1, slot 1 gives -2, and slots 2 and 3 both give -3.
			int layerID = 0;
			if (i == 0)
			{
				layerID = -1;
			}
			else if (i == 1)
			{
				layerID = -2;
			}
			else if (i == 2)
			{
				layerID = -3;
			}
			else
			{
				layerID = -3;
			}
			// For pan items, the raw-state children are shown and the cooked child (GoChild1) is
			// hidden. The cooking coroutines swap them when cooking ends.
			if (base.gameObject.CompareTag("FreshFill") || base.gameObject.CompareTag("HotDogMeat"))
			{
				spriteRenderer.sortingOrder = layerID;
				movement.initialSortingOrder = layerID;
				movement.GoChild0.SetActive(true);
				movement.GoChild1.SetActive(false);
				movement.GoChild3.SetActive(true);
			}
			// With from equal to to and zero duration, the plate appears at its slot at once. Only
			// the scale animates, from zero up to that slot's size.
			if (base.gameObject.CompareTag("BurgerPlate"))
			{
				tp.from = PlatePositions[i];
				tp.to = PlatePositions[i];
				tp.duration = 0f;
				ts.from = Vector3.zero;
				ts.to = burgerPlateScale[i];
				movement.initialPos = PlatePositions[i];
			}
			if (base.gameObject.CompareTag("HotDogPlate"))
			{
				tp.from = HDPlatePositions[i];
				tp.to = HDPlatePositions[i];
				tp.duration = 0f;
				ts.from = Vector3.zero;
				ts.to = hotdogPlateScale[i];
				movement.initialPos = HDPlatePositions[i];
			}
			if (base.gameObject.CompareTag("NoodlesPlate"))
			{
				tp.from = NoodlesPlatePositions[i];
				tp.to = NoodlesPlatePositions[i];
				tp.duration = 0f;
				ts.from = Vector3.zero;
				ts.to = noodlesPlateScale[i];
				movement.initialPos = NoodlesPlatePositions[i];
			}
			// Pan items leave the TweenPosition duration as configured on the component, since
			// only plates set it to zero.
			if (base.gameObject.CompareTag("FreshFill"))
			{
				tp.from = MeatPlatePositions[i];
				tp.to = MeatPlatePositions[i];
				ts.from = Vector3.zero;
				ts.to = meatScale[i];
				movement.initialPos = MeatPlatePositions[i];
			}
			if (base.gameObject.CompareTag("HotDogMeat"))
			{
				// The hot dog cooking timer does not start here. PlayEggBrokeAnim starts it only
				// after the pan animation has finished.
				StartCoroutine(PlayEggBrokeAnim(i, item, portion, curPlatePosition, movement.GoChild0, movement.GoChild1));
				tp.from = HotDogPlatePositions[i];
				tp.to = HotDogPlatePositions[i];
				ts.from = Vector3.zero;
				ts.to = hotDogScale[i];
				movement.initialPos = HotDogPlatePositions[i];
			}
			// Sprites come from the first loaded asset bundle, looked up by item name. Hot dog
			// meat gets its sprite later, in PlayEggBrokeAnim.
			if (!base.gameObject.CompareTag("HotDogMeat"))
			{
				spriteRenderer.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(item);
			}
			// Burger meat begins cooking as soon as it is placed, with the pre-cook sound played
			// on the item's own AudioSource.
			if (base.gameObject.CompareTag("FreshFill"))
			{
				portion.GetComponent<AudioSource>().PlayOneShot(beforeBurn);
				manageMeat(curPlatePosition, portion, movement.GoChild0, movement.GoChild1);
			}
			// Marks the slot taken in the array that was passed in, which is the shared static
			// one, so other code reading that array sees the change.
			availablePosition[i] = false;
			break;
		}
	}

	public void manageHotDogMeat(Vector3 position, GameObject basicMeat, GameObject child0, GameObject child1)
	{
		StartCoroutine(hotDogMeatGenerating(position, basicMeat, child0, child1));
	}

	/// <summary>
	/// Accumulates Time.deltaTime only while Time.timeScale is exactly 1, so a paused or slowed
	/// game does not advance cooking. With hotDogPanPreparationTim = 5, it finishes after about 5
	/// seconds of unpaused play, or at once if MainGameController.instantCook is set.
	/// </summary>
	private IEnumerator hotDogMeatGenerating(Vector3 meatPosition, GameObject basicMeat, GameObject child0, GameObject child1)
	{
		int tempTime2 = 0;
		db = databaseObject.GetComponent<DatabaseManagement>();
		Movement movObj = basicMeat.GetComponent<Movement>();
		tempTime2 = db.hotDogPanPreparationTim;
		float tempBurnTime = 0f;
		hotdogFlag = true;
		// hotdogFlag is shared by every hot dog cooking coroutine on this component. Setting it
		// false elsewhere ends all of their waits without finishing the item.
		while (hotdogFlag)
		{
			if (Time.timeScale == 1f)
			{
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime2 || MainGameController.instantCook)
				{
					audio1.Stop();
					child0.SetActive(false);
					child1.SetActive(true);
					// The new tag and the enabled collider are what turn the raw item into a
					// cooked, clickable one. The position is then restored to the pan slot.
					basicMeat.transform.tag = "HotDog";
					basicMeat.GetComponent<BoxCollider>().enabled = true;
					movObj.generateBurstHotDogMeat();
					movObj.StartHotDogMeatColorChanging();
					if (PlayerPrefs.GetInt("FastFoodHDServed") != 1 && NewHelpFastFood.instance.LevelUnlocked(2))
					{
						NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.hdmpMsg2, 10, 0, 2, -1);
					}
					basicMeat.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(hotDogMeat);
					basicMeat.GetComponent<AudioSource>().volume = db.getSound();
					FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.bellSound);
					basicMeat.transform.localPosition = meatPosition;
					hotdogFlag = true;
					yield break;
				}
			}
			// Yields for one frame before checking the timer again.
			yield return 0;
		}
	}

	public void manageMeat(Vector3 position, GameObject basicMeat, GameObject child0, GameObject child1)
	{
		StartCoroutine(meatGenerating(position, basicMeat, child0, child1));
	}

	/// <summary>
	/// Same timed flow as the hot dog version, but it uses burgerPanPreparationTim, tags the item
	/// "Fill" and stops the item's own AudioSource.
	/// </summary>
	private IEnumerator meatGenerating(Vector3 meatPosition, GameObject basicMeat, GameObject child0, GameObject child1)
	{
		int tempTime2 = 0;
		db = databaseObject.GetComponent<DatabaseManagement>();
		Movement movObj = basicMeat.GetComponent<Movement>();
		tempTime2 = db.burgerPanPreparationTim;
		float tempBurnTime = 0f;
		burgerFlag = true;
		// burgerFlag is likewise shared by every burger cooking coroutine on this component.
		while (burgerFlag)
		{
			if (Time.timeScale == 1f)
			{
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime2 || MainGameController.instantCook)
				{
					basicMeat.GetComponent<AudioSource>().Stop();
					child0.SetActive(false);
					child1.SetActive(true);
					basicMeat.transform.tag = "Fill";
					basicMeat.GetComponent<BoxCollider>().enabled = true;
					movObj.generateBurstMeatMthd();
					movObj.StartMeatColorChanging();
					if (PlayerPrefs.GetInt("FastFoodBMServed") != 1 && NewHelpFastFood.instance.LevelUnlocked(1))
					{
						NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.bmpMsg2, 2, 0, 1, -1);
					}
					basicMeat.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(meat);
					basicMeat.GetComponent<AudioSource>().volume = db.getSound();
					FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.bellSound);
					basicMeat.transform.localPosition = meatPosition;
					burgerFlag = true;
					yield break;
				}
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Restarts the pan animator for the same slot index and reads the length of its current state.
	/// It waits half that time, plays the pre-cook sound, then waits the other half. For a 1.2
	/// second clip, the sound plays at 0.6 s and the meat sprite appears at 1.2 s.
	/// </summary>
	private IEnumerator PlayEggBrokeAnim(int hotDogPanPlace, string item, GameObject temp, Vector3 pos, GameObject child0, GameObject child1)
	{
		GameObject hotdogPanChild0 = db.hotDogPanPosition[hotDogPanPlace].transform.GetChild(0).gameObject;
		Animator anim = hotdogPanChild0.GetComponent<Animator>();
		anim.enabled = true;
		anim.Rebind();
		float waitingSec = anim.GetCurrentAnimatorStateInfo(0).length;
		yield return new WaitForSeconds(waitingSec / 2f);
		audio1.PlayOneShot(beforeBurn);
		yield return new WaitForSeconds(waitingSec / 2f);
		temp.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(item);
		temp.transform.GetChild(5).gameObject.SetActive(true);
		// Clears the pan child's sprite once the meat sprite is shown. Cooking then starts and the
		// animator is switched off so it stays idle until the next placement rebinds it.
		hotdogPanChild0.GetComponent<SpriteRenderer>().sprite = null;
		manageHotDogMeat(pos, temp, child0, child1);
		anim.enabled = false;
	}
}
