/*
 * Places serving plates for the sushi mode when the object tagged Plates is tapped. OnEnable
 * resets the static slot flags, positions and scales, then a coroutine waits 0.3 seconds and frees
 * as many of the four plate slots as DBSushi's table portion count gives. Each tap takes the first
 * free slot, activates an inactive pooled plate there with a sorting order and a scale tween from
 * zero, and marks the slot used. The arrays are static and shared by all instances, so enabling
 * any instance resets them for every instance.
 */
using System.Collections;
using UnityEngine;

public class ItemPlacingSushi : MonoBehaviour
{
    public GameObject DBMS;
    public GameObject uiRoot;
    public GameObject seaweedParent;
    public GameObject woodenMat;
    public GameObject[] plate;
    public GameObject[] seaweed;

    DBSushi dbsf;
    /// <summary>
    /// Local positions of the four plate slots; index i pairs with plateScale[i] and
    /// tmpPlatePosition[i].
    /// </summary>
    public static Vector3[] platePosition;
    public static Vector3[] woodenAvailablePosition;
    public static Vector3[] plateScale;
    Vector3 curPlatePosition;
    /// <summary>
    /// True means slot i is free; managingPlatePositions sets it false when something is placed
    /// there.
    /// </summary>
    public static bool[] tmpPlatePosition;
    public static bool[] tmpWoodenAvailablePosition;
    public static Vector3 plateZoomScale = new Vector3(50, 50, 0);
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static ItemPlacingSushi instance;
    int tableTop;
    int layerID;
    GameObject Child0;
    SpriteRenderer sr, srChild0;
    public static bool[] soupSelected;
    public static bool seaweedSelected;
    public static bool ingredientAdding;
	// Use this for initialization
	void Awake ()
    {
        if (instance == null)
        {
            instance = this;
        }
        // woodenMat must have at least one child, whose renderer PlaceSeaweed swaps along with the
        // mat's own.
        Child0 = woodenMat.transform.GetChild(0).gameObject;
        sr = woodenMat.GetComponent<SpriteRenderer>();
        srChild0 = Child0.GetComponent<SpriteRenderer>();
    }
    
    void OnEnable()
    {
        dbsf = DBMS.GetComponent<DBSushi>();
        // All slots start blocked and only open once LoadingFromDB has run.
        tmpPlatePosition = new bool[] { false, false, false, false };
        tmpWoodenAvailablePosition = new bool[] { true };
        // Slots 0 and 2 get 900 and slots 1 and 3 get 800, the same pairs that
        // managingPlatePositions gives sorting orders -1 and -2.
        plateScale = new Vector3[]
        {
            new Vector3(900, 900, 0), new Vector3(800, 800, 0),
            new Vector3(900, 900, 0), new Vector3(800, 800, 0)
        };

        platePosition = new Vector3[]
            {
            new Vector3(-478, -1320, 0), new Vector3(-374, -643, 0),
            new Vector3(829, -1307, 0), new Vector3(765, -639, 0)
        };
        woodenAvailablePosition = new Vector3[] { new Vector3(-1644, -973,0) };
        Init();
    }

    void Init()
    {
        StartCoroutine(LoadingFromDB());
    }
    IEnumerator LoadingFromDB()
    {
        // Until this wait ends every plate flag is false, so taps in the first 0.3 seconds place
        // nothing.
        yield return new WaitForSeconds(.3f);
        tableTop = dbsf.getTablePortionAtOnce();
        if (gameObject.CompareTag("Plates"))
        {
            // Example: a portion count of 2 frees slots 0 and 1 and leaves slots 2 and 3 blocked.
            for (int i = 0; i < dbsf.getTablePortionAtOnce(); i++)
            {
                tmpPlatePosition[i] = true;
            }
        }
    }

    void OnMouseDown()
    {
        if (gameObject.CompareTag("Plates"))
        {
            // The tutorial moves from the plate hint to the rice hint only while the plate hint is
            // shown, the demo is not marked completed, levelUnlocked is 1 and the level number is
            // 1.
            if (NewHelp.instance.SushiPlateTapHelp.activeInHierarchy && PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
            {
                NewHelp.instance.PlatesObj.enabled = false;
                NewHelp.instance.SushiPlateTapHelp.SetActive(false);
                NewHelp.instance.riceMachineObj.enabled = true;
                NewHelp.instance.SushiRiceTapHelp.SetActive(true);
            }
            managingPlatePositions(platePosition, tmpPlatePosition, "Plate", plate);

        }
    }

    /// <summary>
    /// Moves the mat to its next tag: Anim with a FreshSushi child becomes Y, W becomes WY, X
    /// becomes XY, Z becomes ZY, WX becomes WXY and WZ becomes WZY, and any other tag is left
    /// alone. The X, Z, WX and WZ cases also turn on the child renderer with an 'alone' sprite from
    /// bundle 7.
    /// </summary>
    void PlaceSeaweed()
    {
        if (woodenMat.CompareTag("Anim") && Child0.CompareTag("FreshSushi"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
            woodenMat.gameObject.tag = "Y";
        }
        else if (woodenMat.CompareTag("W"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
            woodenMat.gameObject.tag = "WY";
        }
        else if (woodenMat.CompareTag("X"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
            srChild0.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage() + "alone");
            srChild0.enabled = true;
            woodenMat.gameObject.tag = "XY";
        }
        else if (woodenMat.CompareTag("Z"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
            srChild0.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage() + "alone");
            srChild0.enabled = true;
            woodenMat.gameObject.tag = "ZY";
        }
        else if (woodenMat.CompareTag("WX"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
            srChild0.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage() + "alone");
            srChild0.enabled = true;
            woodenMat.transform.GetChild(0).tag = "WXY";
            woodenMat.gameObject.tag = "WXY";
        }
        else if (woodenMat.CompareTag("WZ"))
        {
            sr.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
            srChild0.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage() + "alone");
            srChild0.enabled = true;
            woodenMat.transform.GetChild(0).tag = "WZY";
            woodenMat.gameObject.tag = "WZY";
        }
    }
    /// <summary>
    /// Scans the flags in order and acts only on the first true one, so one call places at most one
    /// object; if no slot is free, nothing happens.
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
                    SushiAudios.instance.PlaySound(SushiAudios.instance.plateSound);
                }
                // Objects at slots 1 and 3 get the lower sorting order and so draw behind those at
                // slots 0 and 2.
                if(i==0 || i == 2)
                {
                    layerID = -1;
                }
                else 
                {
                    layerID = -2;
                }
                GameObject smallObj=null;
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
                smallObj.GetComponent<MovementSushi>().initialSortingOrder = layerID;
                if (item != "Plate")
                {
                    smallObj.transform.GetChild(2).gameObject.SetActive(false);
                }
                // Placed objects go under uiRoot unless this object is tagged Seaweed.
                if (gameObject.tag != "Seaweed")
                {
                    smallObj.transform.parent = uiRoot.transform;
                }
                else
                {
                    smallObj.transform.parent = seaweedParent.transform;
                }

                AudioSource au = smallObj.GetComponent<AudioSource>();
                au.volume = dbsf.getSound();
                TweenPosition tp = smallObj.GetComponent<TweenPosition>();
                TweenScale ts = smallObj.GetComponent<TweenScale>();
                // The position tween starts and ends on the slot, so only the scale changes, from
                // zero to the slot's scale.
                if (gameObject.CompareTag("Plates"))
                {
                    tp.from = platePosition[i];
                    tp.to = platePosition[i];
                    ts.from = Vector3.zero;
                    ts.to = plateScale[i];
                    smallObj.GetComponent<MovementSushi>().initialPos = platePosition[i];
                }

                // The sprite is loaded from bundle 7 by the item name.
                smallObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(item);
                // Clearing the flag keeps the next tap from using the same slot.
                availablePosition[i] = false;
                break;
            }
        }
    }
}
