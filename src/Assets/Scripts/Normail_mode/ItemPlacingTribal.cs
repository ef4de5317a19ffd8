/*
 * Places plates and raw fish or chicken for the tribal mode when a source object is tapped, and
 * times the grilling of each placed piece. OnEnable resets the static slot flags, positions and
 * scales and sets the global audio volume; after 0.3 seconds a coroutine frees as many slots as
 * DBTribal allows for this object's tag, Plates, FreshFish or FreshChicken. A tap turns the
 * current fish or chicken code into a fresh sprite name, and managingPlatePositions fills the
 * first free slot. A fish or chicken piece then starts a coroutine that waits out the grill time
 * and switches the piece to its roasted state.
 */
using System.Collections;
using UnityEngine;

public class ItemPlacingTribal : MonoBehaviour
{
    public GameObject DBMS;
    public GameObject uiRoot;
    public AudioClip plateSound, bellSound, beforBurn;
    /// <summary>
    /// Each is set true when its grill coroutine starts and is the condition of that coroutine's
    /// loop.
    /// </summary>
    public bool fishFlag, chickenFlag;
    public GameObject[] plate;
    public GameObject[]freshFish;
    public GameObject[] freshChicken;

    DBTribal dbtf;
    /// <summary>
    /// Local positions of the fish grill slots; index i pairs with fishScale[i] and
    /// tmpFishPosition[i].
    /// </summary>
    public static Vector3[] fishPosition;
    public static Vector3[] chickenPosition;
    public static Vector3[] platePosition;
    public static Vector3[] fishScale;
    public static Vector3[] chickenScale;
    public static Vector3[] plateScale;
    Vector3 curPlatePosition;
    /// <summary>
    /// True means a slot is free. All flags start false in OnEnable and are set true by
    /// LoadingFromDB.
    /// </summary>
    public static bool[] tmpFishPosition;
    public static bool[] tmpChickenPosition;
    public static bool[] tmpPlatePosition;
    public static bool[] plateSelected;
    public static Vector3 plateZoomScale = new Vector3(50, 50, 0);
    string fish, chicken;
    int tableTop;
    int layerID;
    AudioSource audioRef;
    // Use this for initialization

    void OnEnable()
    {
        dbtf = DBMS.GetComponent<DBTribal>();
        tmpPlatePosition = new bool[]
        {
            false,false,false,false,false,false
        };
        tmpFishPosition = new bool[] { false, false, false };
        tmpChickenPosition = new bool[] { false, false, false };

        // The shared source plays the plate sound and the bell; its volume comes from the stored
        // sound setting and is read again on each tap.
        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        audioRef.volume = dbtf.getSound();

        // Slots 0 and 2 get the larger scale, the same pair that gets sorting order -1.
        plateScale = new Vector3[]
        {
            new Vector3(600, 600, 0), new Vector3(550, 550, 0),
            new Vector3(600, 600, 0), new Vector3(550, 550, 0)
        };
        fishScale = new Vector3[]
        {
            new Vector3(900, 900, 0), new Vector3(850, 850, 0)
        };
        chickenScale = new Vector3[]
        {
            new Vector3(900, 900, 0), new Vector3(850, 850, 0)
        };
        platePosition = new Vector3[]
        {
            new Vector3(-174, -779, 0),new Vector3(-145, -227, 0),
            new Vector3(748, -785, 0), new Vector3(715, -227, 0)
        };
        fishPosition = new Vector3[]
        {
            new Vector3(-2234, -796, 0),new Vector3(-2053, -297, 0)
        };
        chickenPosition = new Vector3[]
        {
            new Vector3(-2972, -812, 0),new Vector3(-2785, -293, 0)
        };
        Init();
    }

    void Init()
    {
        StartCoroutine(LoadingFromDB());
    }

    IEnumerator LoadingFromDB()
    {
        // Until this wait ends all flags are false, so taps place nothing.
        yield return new WaitForSeconds(.3f);
        fish = dbtf.getFish();
        chicken = dbtf.getChicken();
        tableTop = dbtf.getTablePortionAtOnce();

        // Only the branch that matches this object's tag runs, so each source object frees only
        // its own flags. Example: a fish grill count of 2 frees fish slots 0 and 1.
        if (gameObject.CompareTag("FreshFish"))
        {
            for (int i = 0; i < dbtf.getFishGrill(); i++)
            {
                tmpFishPosition[i] = true;
            }
        }
        else if (gameObject.CompareTag("FreshChicken"))
        {
            for (int i = 0; i < dbtf.getChickenGrill(); i++)
            {
                tmpChickenPosition[i] = true;
            }
        }
        else if (gameObject.CompareTag("Plates"))
        {
            for (int i = 0; i < dbtf.getTablePortionAtOnce(); i++)
            {
                tmpPlatePosition[i] = true;
            }
        }
    }

    void OnMouseDown()
    {
        // The volume is read again on each tap so a changed sound setting applies to the plate
        // sound and bell.
        audioRef.volume = dbtf.getSound();
		if (gameObject.CompareTag ("Plates")) {
			managingPlatePositions (platePosition, tmpPlatePosition, "Plate", plate);
		} else if (gameObject.CompareTag ("FreshFish")) {
			// Maps fish codes F0 to F3 to F0fresh to F3fresh; any other code leaves the name null.
			string freshFish = null;
			if (dbtf.getFish () == "F0") {
				freshFish = "F0fresh";
			} else if (dbtf.getFish () == "F1") {
				freshFish = "F1fresh";
			} else if (dbtf.getFish () == "F2") {
				freshFish = "F2fresh";
			} else if (dbtf.getFish () == "F3") {
				freshFish = "F3fresh";
			}
			managingPlatePositions (fishPosition, tmpFishPosition, freshFish, this.freshFish);
		} else if (gameObject.CompareTag ("FreshChicken")) {
			// Maps chicken codes C0 to C3 to C0fresh to C3fresh; any other code leaves the name
			// null.
			string freshChicken = null;
			if (dbtf.getChicken () == "C0") {
				freshChicken = "C0fresh";
			} else if (dbtf.getChicken () == "C1") {
				freshChicken = "C1fresh";
			} else if (dbtf.getChicken () == "C2") {
				freshChicken = "C2fresh";
			} else if (dbtf.getChicken () == "C3") {
				freshChicken = "C3fresh";
			}
			managingPlatePositions (chickenPosition, tmpChickenPosition, freshChicken, this.freshChicken);
		}
	}

    /// <summary>
    /// Fills the first free slot as the sushi placer does, taking the tag from the item name: Plate
    /// gives Plates, F0fresh to F3fresh give FreshFish, and C0fresh to C3fresh give FreshChicken.
    /// </summary>
    void managingPlatePositions(Vector3[] productPositons, bool[] availablePosition, string item, GameObject[] obj)
    {
        for (int i = 0; i < availablePosition.Length; i++)
        {
            if (availablePosition[i])
            {
                curPlatePosition = productPositons[i];
                string itemTag = null;
                if (item == "Plate")
                {
                    itemTag = "Plates";
                    audioRef.PlayOneShot(plateSound);
                }
                else if (item == "F0fresh" || item == "F1fresh" || item == "F2fresh" || item == "F3fresh")
                {
                    itemTag = "FreshFish";
                }
                else if (item == "C0fresh" || item == "C1fresh" || item == "C2fresh" || item == "C3fresh")
                {
                    itemTag = "FreshChicken";
                }

                // Sorting order is -1 for slots 0 and 2, -2 for slots 1 and 3, and -3 for any
                // higher index.
                if (i == 0 || i == 2)
                {
                    layerID = -1;
                }
                else if (i == 1 || i == 3)
                {
                    layerID = -2;
                }
                else
                {
                    layerID = -3;
                }
                GameObject smallObj = null;
                for (int j = 0; j < obj.Length; j++)
                {
                    if (!obj[j].activeInHierarchy)
                    {
                        smallObj = obj[i];
                        break;
                    }
                }

                smallObj.SetActive(true);
                smallObj.tag = itemTag;
                smallObj.GetComponent<SpriteRenderer>().sortingOrder = layerID;
                smallObj.GetComponent<MovementTribal>().initialSortingOrder = layerID;
                if (item != "Plate")
                {
                    smallObj.transform.GetChild(2).gameObject.SetActive(false);
                }
                // Every placed object goes under uiRoot.
                smallObj.transform.parent = uiRoot.transform;

                AudioSource au = smallObj.GetComponent<AudioSource>();
                au.volume = dbtf.getSound();
                TweenPosition tp = smallObj.GetComponent<TweenPosition>();
                TweenScale ts = smallObj.GetComponent<TweenScale>();
                // A raw piece shows children 0 and 3 and hides child 1; when roasting ends, the
                // coroutine hides child 0 and shows child 1.
                if (gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshChicken"))
                {
                    smallObj.transform.GetChild(0).gameObject.SetActive(true);
                    smallObj.transform.GetChild(1).gameObject.SetActive(false);
                    smallObj.transform.GetChild(3).gameObject.SetActive(true);
                }

                // The sprite comes from bundle 9 by the item name, such as F2fresh.
                smallObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(item);
                // The position tween starts and ends on the slot, so only the scale changes, from
                // zero; MovementTribal's initialPos is taken from the same table.
                if (gameObject.CompareTag("Plates"))
                {
                    tp.from = platePosition[i];
                    tp.to = platePosition[i];
                    ts.from = Vector3.zero;
                    ts.to = plateScale[i];
                    smallObj.GetComponent<MovementTribal>().initialPos = platePosition[i];
                }
                else if (gameObject.CompareTag("FreshFish"))
                {
                    tp.from = fishPosition[i];
                    tp.to = fishPosition[i];
                    ts.from = Vector3.zero;
                    ts.to = fishScale[i];
                    // beforBurn plays on the piece's own AudioSource, which the grill coroutine
                    // stops when cooking ends.
                    au.PlayOneShot(beforBurn);
                    smallObj.GetComponent<MovementTribal>().initialPos = fishPosition[i];
                    // curPlatePosition is this slot's position; the coroutine sets it as the
                    // piece's local position once roasted.
                    managefish(curPlatePosition, smallObj); //called to generate fish
                }
                else if (gameObject.CompareTag("FreshChicken"))
                {
                    tp.from = chickenPosition[i];
                    tp.to = chickenPosition[i];
                    ts.from = Vector3.zero;
                    ts.to = chickenScale[i];
                    au.PlayOneShot(beforBurn);
                    smallObj.GetComponent<MovementTribal>().initialPos = chickenPosition[i];
                    managechicken(curPlatePosition, smallObj, i); //called to generate chicken
                }
                // Clearing the flag keeps the next tap from using the same grill slot.
                availablePosition[i] = false;
                break;
            }
        }
    }

    public void managefish(Vector3 position, GameObject fish) //called to generate fish
    {
        StartCoroutine(RoastedFishGenerating(position, fish));
    }

    /// <summary>
    /// Adds frame time only while Time.timeScale is exactly 1, so a pause at 0 or any other scale
    /// stops the count. Example: with a preparation time of 5, about 5 seconds of frames at scale 1
    /// pass before the piece is roasted; MainGameController.instantCook ends the wait on the next
    /// counted frame.
    /// </summary>
    IEnumerator RoastedFishGenerating(Vector3 position, GameObject fishObj)
    {
        int tempTime = 0;
        dbtf = DBMS.GetComponent<DBTribal>();
        MovementTribal mov = fishObj.GetComponent<MovementTribal>();
        // The preparation time is an int, so the float total is compared against whole seconds.
        tempTime = dbtf.fishGrillPrearationTime; //get full time for Burning
        float tempBurnTime = 0;
		fishFlag = true;
		while (fishFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) { //condition to check Burning Time Completed or not and Burning for Front-end timer
					// When cooking ends, the piece's own audio stops, child 0 is hidden and child
					// 1 shown, the tag becomes Fish and the BoxCollider is enabled.
					fishObj.GetComponent<AudioSource>().Stop();
					fishObj.transform.GetChild(0).gameObject.SetActive(false);
					fishObj.transform.GetChild(1).gameObject.SetActive(true);
					fishObj.transform.tag = "Fish";
					fishObj.GetComponent<BoxCollider>().enabled = true;

					mov.generateBurstFishMthd(); //burnt fish generted
					mov.StartFishColorChanging(); //called to start Fish color changing
					// The roasted sprite name is the current fish code plus 'roasted', loaded from
					// bundle 9.
					fishObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFish() + "roasted");
					fishObj.GetComponent<AudioSource>().volume = dbtf.getSound();

					audioRef.PlayOneShot(bellSound);
					fishObj.transform.localPosition = position;
					fishFlag = true;

					// yield break ends the coroutine here, so the loop does not run again.
					yield break; // while loop break or condition
				}//if condition end
			}//timeScale 1 check end

			// Waits one frame before the next check.
			yield return 0;
		}
    }

    public void managechicken(Vector3 position, GameObject chicken, int panIndex) //called to generate chicken
    {
        StartCoroutine(RoastedchickenGenerating(position, chicken, panIndex));
    }

    /// <summary>
    /// Works like RoastedFishGenerating but reads chickenGrillPrearationTime, sets the tag to
    /// Chicken, loads the chicken code plus 'roasted', and calls MovementTribal's chicken burst and
    /// color methods.
    /// </summary>
    IEnumerator RoastedchickenGenerating(Vector3 position, GameObject chickenObj, int panIndex)
    {
        int tempTime = 0;
        dbtf = DBMS.GetComponent<DBTribal>();
        MovementTribal mov = chickenObj.GetComponent<MovementTribal>();
        tempTime = dbtf.chickenGrillPrearationTime; //get full time for Burning
        float tempBurnTime = 0;
		chickenFlag = true;
		while (chickenFlag) {
			if (Time.timeScale == 1) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime || MainGameController.instantCook) { //condition to check Burning Time Completed or not and Burning for Front-end timer
					chickenObj.GetComponent<AudioSource>().Stop();
					chickenObj.transform.GetChild(0).gameObject.SetActive(false);
					chickenObj.transform.GetChild(1).gameObject.SetActive(true);
					chickenObj.transform.tag = "Chicken";
					chickenObj.GetComponent<BoxCollider>().enabled = true;

					mov.generateBurstChickenMthd(); //called to generate burst chicken
					mov.StartChickenColorChanging(); //called to start Chicken color changing
					chickenObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getChicken() + "roasted");
					chickenObj.GetComponent<AudioSource>().volume = dbtf.getSound();

					audioRef.PlayOneShot(bellSound);
					// The piece is set back to the slot position it was placed at.
					chickenObj.transform.localPosition = position;
					chickenFlag = true;

					yield break; // while loop break or condition
				}//if condition end
			}//timeScale 1 condition check end

			yield return 0;
		}//while condition end
    }
}
