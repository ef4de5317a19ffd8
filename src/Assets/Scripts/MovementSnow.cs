/*
 * Controls one draggable food or drink item in a serving game. The item records where it started
 * and rises to a high sorting order while held. It is then priced and either combined with a
 * plate, served to a waiting customer, thrown in the dustbin or tweened back home. The kind of
 * item is read at runtime from the GameObject's name (Plate, FreshMeat, L, T, N) and from its tag
 * (combination tags such as M, ML or MLTN, plus J, S, W, Meat and LastMeat), and plate tags are
 * rewritten as ingredients are added. Each iTween move ends in a callback named by string
 * (Itemsmatching, OrdersChecking, CheckingDustbin, OnCompletionMethod) that finishes the action,
 * and UpdateSortingLayer and CalculateProductRate run before each move so the callbacks can undo
 * the lift and know the price. Static arrays on ItemPlacingSnow and SnowInstantMachine hold
 * per-slot flags that are set to true when an item leaves its home slot, and
 * MainGameController.activeProd lists the orders still open.
 */
using System;
using System.Collections;
using UnityEngine;

public class MovementSnow : MonoBehaviour
{
    /// <summary>
    /// Local position the item tweens back to. delivery, dustbin and meat seating also compare it,
    /// rounded to whole units, with the slot arrays to find which slot flag to set.
    /// </summary>
    public Vector3 initialPos;
    /// <summary>
    /// Position captured just before each return tween, used as that tween's start.
    /// </summary>
    private Vector3 finalPos;
    private DBSnow dbsf;
    /// <summary>
    /// Price set by CalculateProductRate and later passed to trash or orderDelivery, so
    /// CalculateProductRate must run before those.
    /// </summary>
    private int productRate;
    public GameObject gameController;
    public GameObject uiRoot;
    /// <summary>
    /// Loop flag for generateBurstMeat; clearing it ends the countdown at its next frame.
    /// </summary>
    public bool startMeatBurstTime;
    private Vector3 coffeePosition;
    /// <summary>
    /// Collider size and center captured in OnEnable so the enlargement made in UpdateSortingLayer
    /// can be undone.
    /// </summary>
    private Vector3 coldrSize;
    private Vector3 coldrCenter;
    private GameObject dustBinCloseObj;
    private GameObject dustbinGlow;
    /// <summary>
    /// Handle of the running meatColorChanging coroutine, kept so it can be stopped by
    /// pauseBurstingMeat or when the meat burns.
    /// </summary>
    private Coroutine meatColour;
    /// <summary>
    /// Seconds accumulated toward burning. It is reset only in OnEnable, so pausing and resuming
    /// keeps the progress made so far.
    /// </summary>
    private float meatBurstTime;
    /// <summary>
    /// Shared by every instance: zoomInPlate clears it and zoomOutPlate sets it, so only one plate
    /// at a time can grow while an ingredient hovers.
    /// </summary>
    public static bool zoom = true;
    public AudioClip afterBurn;
    public AudioClip plateSound;
    public AudioClip soupDrop;
    public AudioClip soupLiftSound;
    public AudioClip itemLift;
    public AudioClip cupLift;
    public AudioClip itemDrop;
    public AudioClip cupDrop;
    public AudioClip teaServed;
    public AudioClip itemServed;
    public AudioClip beforeBurn;
    private AudioSource audioRef;
    /// <summary>
    /// Both this and zoomed must be true for InitialSortingLayer to restore the item;
    /// UpdateSortingLayer sets them.
    /// </summary>
    private bool sortingLayer;
    private bool zoomed;
    /// <summary>
    /// Set by DisablingSprite for L/T/N items so RR skips the return tween; cleared again when
    /// UpdateSortingLayer lifts the item.
    /// </summary>
    private bool itemReset;
    public int initialSortingOrder;
    private TweenPosition tweenPos;
    private TweenScale tweenScale;
    private MainGameController gameCntlr;
    private SpriteRenderer spritee;
    private SpriteRenderer dustbinSprite;
    private BoxCollider coldr;
    private BoxCollider child4;
    private BoxCollider child0;
    /// <summary>
    /// Index of the plate chosen in CheckMeatPlacement; MeatSeat or Reposition sets that plate's
    /// plateSelected flag back to true.
    /// </summary>
    private int meatIndex;
    /// <summary>
    /// Makes ServeItem claim at most one order per attempt; OrdersChecking resets it after the
    /// move.
    /// </summary>
    private bool searched;
    /// <summary>
    /// Set when serving starts and cleared in OnEnable. Ingredient methods read it on plates to
    /// skip a plate that is moving to a customer.
    /// </summary>
    private bool isTweening;
    /// <summary>
    /// Blocks the remaining loop iterations in the Add and meat placement methods once a target is
    /// chosen; cleared by Itemsmatching or ItemThrowingToDustbin.
    /// </summary>
    private bool isItemBusy;
    /// <summary>
    /// Order taken out of activeProd by StartServing, with its former index, so OrdersChecking or
    /// trash can put it back at the same place.
    /// </summary>
    private GameObject dummyObj;
    private int dummyObjIndex;

    /// <summary>
    /// Order object the item is over when a serve arrives; read and then cleared by OrdersChecking.
    /// </summary>
    [HideInInspector]
    public GameObject productDetected;

    /// <summary>
    /// Plate under an ingredient, written by that plate's OnTriggerStay and read by Itemsmatching.
    /// </summary>
    [HideInInspector]
    public GameObject itemMatchingProdDetected;

    /// <summary>
    /// Caches scene objects and components, records the collider's original shape and the sprite's
    /// sorting order, and then, for most items, starts a return to initialPos.
    /// </summary>
    private void OnEnable()
    {
        dbsf = GameObject.Find("DBMS").gameObject.GetComponent<DBSnow>();
        dustBinCloseObj = GameObject.Find("Dustbin");
        initialSortingOrder = base.gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        coldr = base.gameObject.GetComponent<BoxCollider>();
        coldrSize = coldr.size;
        coldrCenter = coldr.center;
        isTweening = false;
        searched = false;
        tweenPos = base.gameObject.GetComponent<TweenPosition>();

        if (base.GetComponent<TweenScale>() != null)
        {
            tweenScale = base.GetComponent<TweenScale>();
        }

        spritee = base.gameObject.GetComponent<SpriteRenderer>();        
        dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
        // The dustbin's second child is the glow object that trash hides.
        dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
        zoomed = false;
        meatBurstTime = 0f;

        // An inspector reference takes priority; otherwise the controller is looked up by name.
        if (gameController != null)
        {
            gameCntlr = gameController.GetComponent<MainGameController>();
        }
        else
        {
            gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
        }

        // FreshMeat-tagged items jump to a fixed local position and cache child 4's collider,
        // which MeatPicking, MeatReleasing and RR switch on and off.
        if (base.gameObject.CompareTag("FreshMeat"))
        {
            base.transform.localPosition = new Vector3(-2843f, -1576f, 0f);
            child4 = base.gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();
        }

        // L, T and N items keep child 0's collider, which is enabled only while the item is held.
        if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
        {
            child0 = base.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
        }

        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        // The shared audio source takes its volume from the saved sound setting every time an item
        // is enabled.
        audioRef.volume = dbsf.getSound();

        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root");
        }

        // L/T/N sprites start behind other sprites; UpdateSortingLayer raises them and makes them
        // visible only while they are dragged.
        if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
        {
            spritee.sortingOrder = -3;
        }
        else
        {
            // All other items except J-tagged ones and the plate tween back to initialPos as soon
            // as they are enabled.
            if (!(base.gameObject.CompareTag("J") || (base.gameObject.name == "Plate")))
            {
                ReleaseAndReposition();
            }

            return;
        }
    }

    /// <summary>
    /// Restores the tint. A plate also gets its sorting order, collider size and a kinematic
    /// Rigidbody back; other items lose their collider until EnablingBoxCollider turns it on.
    /// </summary>
    private void OnDisable()
    {
        spritee.color = new Color(1f, 1f, 1f, 1f);

        if (base.gameObject.name == "Plate")
        {
            spritee.sortingOrder = initialSortingOrder;
            coldr.size = coldrSize;

            if (base.GetComponent<Rigidbody>() != null)
            {
            }
            else
            {
                AddRigidbody();
            }
        }
        else
        {
            coldr.enabled = false;
        }

        // Restarts the scale tween from its beginning.
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        if (tweenPos != null)
        {
            // A zero duration makes the tween jump straight to initialPos instead of animating.
            if (!base.gameObject.name.Equals("FreshMeat"))
            {
                finalPos = base.transform.localPosition;
                tweenPos.duration = 0f;                
                tweenPos.ResetToBeginning();
                tweenPos.from = finalPos;
                tweenPos.to = initialPos;
                tweenPos.PlayForward();
            }
        }


        if (base.gameObject.name.Equals("FreshMeat"))
        {
            base.transform.localPosition = new Vector3(-2843f, -1576f, 0f);
        }
        // Plates without a Rigidbody get one here as well.
        if (base.GetComponent<Rigidbody>() != null)
        {
        }
        else
        {
            if (base.gameObject.name == "Plate")
            {
                AddRigidbody();
            }
            return;
        }
    }

    /// <summary>
    /// Moves the item along the iTween path named "mg" plus index (index 2 uses "mg2") in 0.5 s in
    /// world space. On arrival OnCompletionMethod receives index, grillFilled and gameObj packed in
    /// a Hashtable.
    /// </summary>
    public void StartMeatAnim(int index, bool grillFilled, GameObject gameObj)
    {        
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
        {
            "path",
            iTweenPath.GetPath("mg" + index),
            "time",
            0.5f,
            "easetype",
            "Linear",
            "islocal",
            false,
            "oncomplete",
            "OnCompletionMethod",
            "oncompleteparams",
            iTween.Hash(new object[] { "index", index, "grillFilled", grillFilled, "gameObject", gameObj })
        }));
    }

    /// <summary>
    /// Finishes the grill placement started by StartMeatAnim. When the grill is full, meat is
    /// flagged as burning and the grill door plays its Close animation. The pre-burn sound plays
    /// through the passed object's AudioSource, and meatPosition[index] becomes the item's new
    /// home.
    /// </summary>
    private void OnCompletionMethod(object obj)
    {
        Hashtable hstable = (Hashtable)obj;

        int i = (int)hstable["index"];
        bool filled = (bool)hstable["grillFilled"];
        GameObject gby = (GameObject)hstable["gameObject"];

        if (filled)
        {
            ItemPlacingSnow.meatBurning = true;
            DBSnow.instance.meatGrillDoor.Play("Close");
        }

        gby.GetComponent<AudioSource>().PlayOneShot(beforeBurn);

        // from and to are set equal so a replay of the tween holds the item at its grill slot; RR
        // and Reposition overwrite both before they play.
        initialPos = ItemPlacingSnow.meatPosition[i];
        tweenPos.from = ItemPlacingSnow.meatPosition[i];
        tweenPos.to = ItemPlacingSnow.meatPosition[i];
    }

    /// <summary>
    /// Raises the held item to sorting order 10 and enlarges its collider for dropping. Once zoomed
    /// is set, repeated calls during the same drag do nothing.
    /// </summary>
    public void UpdateSortingLayer()
    {
        if (!zoomed)
        {
            itemReset = false;

            sortingLayer = true;
            spritee.sortingOrder = 10;

            if ((base.gameObject.name == "Plate") || (base.gameObject.CompareTag("S")) || (base.gameObject.CompareTag("W")) || base.gameObject.CompareTag("J"))
            {
                // The collider becomes 1 wide and 0.2 deep, gains 1 in height and moves up by 0.5,
                // which keeps its bottom edge fixed. An original height of 2 with center y 0
                // becomes 3 with center y 0.5, and the bottom stays at -1.
                coldr.size = new Vector3(1f, coldrSize.y + 1f, 0.2f);
                coldr.center = new Vector3(coldrCenter.x, (coldrCenter.y + 0.5f), coldrCenter.z);
            }
            else if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
            {
                coldr.size = new Vector3(1f, 1f, 0f);
            }

            // A FreshMeat-named item with any tag other than Meat or LastMeat never sets zoomed,
            // so InitialSortingLayer leaves its order and collider as they are.
            if (base.gameObject.name == "FreshMeat")
            {
                if ((base.gameObject.CompareTag("Meat")) || (base.gameObject.CompareTag("LastMeat")))
                {
                    zoomed = true;
                }
            }

            else if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
            {
                // L/T/N show their sprite and child 0 collider only while held.
                child0.enabled = true;
                zoomed = true;
                spritee.enabled = true;
            }

            else
            {
                zoomed = true;
            }
        }
    }

    /// <summary>
    /// Undoes UpdateSortingLayer when both flags are set, restoring order and collider per kind of
    /// item. It then plays a drop sound chosen by tag, whether or not a restore happened.
    /// </summary>
    public void InitialSortingLayer()
    {
        if (sortingLayer && zoomed)
        {
            spritee.sortingOrder = initialSortingOrder;

            if (base.gameObject.name == "Plate")
            {
                audioRef.PlayOneShot(plateSound);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }
            else if ((base.gameObject.CompareTag("S")) || (base.gameObject.CompareTag("W")))
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }
            else if (base.gameObject.CompareTag("J"))
            {
                // Tea restores only the collider size, not the center, and is set upright.
                coldr.size = coldrSize;
                base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
            else if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
            {
                coldr.size = coldrSize;
            }

            if (base.gameObject.name == "FreshMeat")
            {
                if (base.gameObject.CompareTag("Meat"))
                {
                    zoomed = false;                    
                }
                else if (base.gameObject.CompareTag("LastMeat"))
                {
                    zoomed = false;
                }                
            }

            else if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
            {
                child0.enabled = false;
                zoomed = false;
                spritee.enabled = false;
            }

            else
            {
                zoomed = false;
            }

            sortingLayer = false;
        }

        // The sound depends only on the tag and runs outside the flag check above.
        if (base.gameObject.CompareTag("M"))
        {
            audioRef.PlayOneShot(soupLiftSound);
        }
        else if ((base.gameObject.CompareTag("Meat")) || (base.gameObject.CompareTag("LastMeat")))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (base.gameObject.CompareTag("J"))
        {
            audioRef.PlayOneShot(cupDrop);
        }

        else if (base.gameObject.CompareTag("LastMeat"))
        {
            audioRef.UnPause();
        }
    }

    /// <summary>
    /// Sets productRate from the tag. Single items use one getter, and a combination tag adds the
    /// getter of every letter it contains: MLT gives meat plus leaf plus tomato price. Tags not
    /// listed leave the previous value.
    /// </summary>
    public void CalculateProductRate()
    {
        if (base.gameObject.CompareTag("J"))
        {
            productRate = dbsf.getTeaPrice();
            // Lifting tea also plays the cup sound and sets the cup upright.
            audioRef.PlayOneShot(cupLift);
            base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if (base.gameObject.CompareTag("M") || base.gameObject.CompareTag("Meat"))
        {
            productRate = dbsf.getMeatPrice();
        }
        else if (base.gameObject.CompareTag("L"))
        {
            productRate = dbsf.getLeafPrice();
        }
        else if (base.gameObject.CompareTag("T"))
        {
            productRate = dbsf.getTomatoPrice();
        }
        else if (base.gameObject.CompareTag("N"))
        {
            productRate = dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("S"))
        {
            productRate = dbsf.getSoupPrice();
        }
        else if (base.gameObject.CompareTag("W"))
        {
            productRate = dbsf.getSweaterPrice();
        }
        else if (base.gameObject.CompareTag("ML"))
        {
            productRate = dbsf.getMeatPrice() + dbsf.getLeafPrice();
        }
        else if (base.gameObject.CompareTag("LT"))
        {
            productRate = dbsf.getLeafPrice() + dbsf.getTomatoPrice();
        }
        else if (base.gameObject.CompareTag("LN"))
        {
            productRate = dbsf.getLeafPrice() + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("TN"))
        {
            productRate = dbsf.getTomatoPrice() + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("LTN"))
        {
            productRate = dbsf.getLeafPrice() + dbsf.getTomatoPrice() + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("MT"))
        {
            productRate = dbsf.getMeatPrice() + dbsf.getTomatoPrice();
        }
        else if (base.gameObject.CompareTag("MN"))
        {
            productRate = dbsf.getMeatPrice() + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("MLT"))
        {
            productRate = (dbsf.getMeatPrice() + dbsf.getLeafPrice()) + dbsf.getTomatoPrice();
        }
        else if (base.gameObject.CompareTag("MLN"))
        {
            productRate = (dbsf.getMeatPrice() + dbsf.getLeafPrice()) + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("MTN"))
        {
            productRate = (dbsf.getMeatPrice() + dbsf.getTomatoPrice()) + dbsf.getLemonPrice();
        }
        else if (base.gameObject.CompareTag("MLTN"))
        {
            productRate = ((dbsf.getMeatPrice() + dbsf.getLeafPrice()) + dbsf.getTomatoPrice()) + dbsf.getLemonPrice();
        }
        else if ((base.gameObject.CompareTag("Meat")) || (base.gameObject.CompareTag("LastMeat")))
        {
            productRate = dbsf.getMeatPrice();
            audioRef.PlayOneShot(itemLift);
        }

        // The shared audio source is paused while a LastMeat piece is held.
        if (base.gameObject.CompareTag("LastMeat"))
        {
            audioRef.Pause();
        }
    }

    /// <summary>
    /// Turns the collider back on after a release, except for FreshMeat-tagged items. Meat also
    /// turns off child 4's collider, and tea is set upright.
    /// </summary>
    public void EnablingBoxCollider()
    {
        if (base.gameObject.CompareTag("FreshMeat"))
        {
            coldr.enabled = false;
        }
        else
        {
            coldr.enabled = true;
        }

        if (base.gameObject.CompareTag("Meat"))
        {
            child4.enabled = false;
        }

        if (base.gameObject.CompareTag("J"))
        {
            base.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Sends this meat to the first plate that is active, still selectable, has no M in its tag and
    /// is not being served. The chosen plate's plateSelected flag is cleared to reserve it, and
    /// isItemBusy then makes later plates fail the test. Every plate that fails, including those
    /// after a match, runs PunchItem. LastMeat and FreshMeat tags never move here.
    /// </summary>
    public void CheckMeatPlacement()
    {
        for (int i = 0; i < DBSnow.instance.plates.Length; i++)
        {
            if ((DBSnow.instance.plates[i].activeInHierarchy && ItemPlacingSnow.plateSelected[i]) &&
                (!DBSnow.instance.plates[i].tag.Contains("M") && !isItemBusy) && (!base.gameObject.CompareTag("LastMeat") &&
                !base.gameObject.CompareTag("FreshMeat")) && !DBSnow.instance.plates[i].GetComponent<MovementSnow>().isTweening)
            {
                isItemBusy = true;
                meatIndex = i;
                ItemPlacingSnow.plateSelected[meatIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                MeatPicking();
                // A 0.2 s move to the plate's world position. pauseBurstingMeat halts burning when
                // it starts, and Itemsmatching settles the result on arrival.
                iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
                {
                    "position",
                    DBSnow.instance.plates[i].transform.position,
                    "time",
                    0.2f,
                    "onstart",
                    "pauseBurstingMeat",
                    "easetype",
                    "easeOutCubic",
                    "oncomplete",
                    "Itemsmatching"
                }));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Sends the leaf to the first active plate whose tag has no L, whose tag is not the bare
    /// Plates tag and which is not being served. Plates that fail the test run PunchItem, as in
    /// CheckMeatPlacement.
    /// </summary>
    public void AddLeafToPlates()
    {
        for (int i = 0; i < DBSnow.instance.plates.Length; i++)
        {
            if ((DBSnow.instance.plates[i].activeInHierarchy && !DBSnow.instance.plates[i].tag.Contains("L")) && (!isItemBusy && !DBSnow.instance.plates[i].GetComponent<MovementSnow>().isTweening) && !DBSnow.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();                
                iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
                {
                    "position",
                    DBSnow.instance.plates[i].transform.position,
                    "time",
                    0.2f,
                    "easetype",
                    "easeOutCubic",
                    "oncomplete",
                    "Itemsmatching"
                }));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Same pattern as AddLeafToPlates, testing for T in the plate's tag.
    /// </summary>
    public void AddTomatoToPlates()
    {
        for (int i = 0; i < DBSnow.instance.plates.Length; i++)
        {
            if ((DBSnow.instance.plates[i].activeInHierarchy && !DBSnow.instance.plates[i].tag.Contains("T")) && (!isItemBusy && !DBSnow.instance.plates[i].GetComponent<MovementSnow>().isTweening) && !DBSnow.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();                
                iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
                {
                    "position",
                    DBSnow.instance.plates[i].transform.position,
                    "time",
                    0.2f,
                    "easetype",
                    "easeOutCubic",
                    "oncomplete",
                    "Itemsmatching"
                }));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Same pattern as AddLeafToPlates, testing for N in the plate's tag.
    /// </summary>
    public void AddLemonToPlates()
    {
        for (int i = 0; i < DBSnow.instance.plates.Length; i++)
        {
            if ((DBSnow.instance.plates[i].activeInHierarchy && !DBSnow.instance.plates[i].tag.Contains("N")) && (!isItemBusy && !DBSnow.instance.plates[i].GetComponent<MovementSnow>().isTweening && !DBSnow.instance.plates[i].CompareTag("Plates")))
            {
                isItemBusy = true;                
                UpdateSortingLayer();
                CalculateProductRate();                
                iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
                {
                    "position",
                    DBSnow.instance.plates[i].transform.position,
                    "time",
                    0.2f,
                    "easetype",
                    "easeOutCubic",
                    "oncomplete",
                    "Itemsmatching"
                }));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Shakes the item's scale by 300 on x and y for one second. L/T/N items shake their parent
    /// object instead of themselves.
    /// </summary>
    private void PunchItem()
    {
        GameObject gameObj = null;
        float size = 0f;

        if (base.gameObject.name == "L" || base.gameObject.name == "T" || base.gameObject.name == "N")
        {
            gameObj = base.transform.parent.gameObject;
        }
        else
        {
            gameObj = base.gameObject;
        }
        size = 300f;

        iTween.PunchScale(gameObj, iTween.Hash(new object[]
        {
            "x",
            size,
            "y",
            size,
            "time",
            1f
        }));
    }

    /// <summary>
    /// Finds an open order in activeProd with the same tag. The first visible match, while the game
    /// is not finished, disables the collider, removes the Rigidbody, lifts and prices the item and
    /// starts StartServing. PunchItem runs when the last entry is not taken and when the list is
    /// empty.
    /// </summary>
    public void ServeItem()
    {
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (((MainGameController.activeProd[i].activeInHierarchy && (MainGameController.activeProd[i].tag == base.gameObject.tag)) && !searched) && !MainGameController.instance.gameFinished)
            {
                isTweening = true;
                searched = true;
                coldr.enabled = false;
                UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
                UpdateSortingLayer();
                CalculateProductRate();

                // StartServing removes the order before its first yield, so the list shrinks while
                // this loop is still running.
                StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
            }
            else
            {
                if (i == (MainGameController.activeProd.Count - 1))
                {
                    PunchItem();
                }
            }
        }
        if (MainGameController.activeProd.Count == 0)
        {
            PunchItem();
        }
    }

    /// <summary>
    /// Stores the order and its index for a possible reinsertion and removes it from activeProd so
    /// no other item can claim it. It then yields once and moves to the order in 0.3 s, with
    /// OrdersChecking running on arrival. The collider comes back 0.15 s after the move starts.
    /// </summary>
    private System.Collections.IEnumerator StartServing(int index, GameObject obj)
    {
        dummyObjIndex = index;
        dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
        yield return new WaitForSeconds(0f);
        
        iTween.MoveTo(gameObject, iTween.Hash(new object[]
        {
            "position", obj.transform.position,
            "time", 0.3f,
            "easetype", "easeOutCubic",
            "oncomplete", "OrdersChecking"
        }));
        yield return new WaitForSeconds(0.15f);
        coldr.enabled = true;
    }

    /// <summary>
    /// When an open order has the same tag, the throw becomes a serve through StartServing and the
    /// loop stops. Each non-matching entry reached before that starts its own
    /// ItemThrowingToDustbin, unless the item is tagged Plates. With no open orders the item goes
    /// straight to the dustbin.
    /// </summary>
    public void ThrowToDustbin()
    {
        if (MainGameController.activeProd.Count > 0)
        {
            for (int i = 0; i < MainGameController.activeProd.Count; i++)
            {
                if (MainGameController.activeProd[i].tag == base.gameObject.tag)
                {
                    UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
                    UpdateSortingLayer();
                    CalculateProductRate();
                    StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
                    break;
                }
                else
                {
                    if (!base.gameObject.CompareTag("Plates"))
                    {
                        if (base.GetComponent<Rigidbody>() != null)
                        {
                            UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
                        }

                        UpdateSortingLayer();
                        CalculateProductRate();
                        StartCoroutine(ItemThrowingToDustbin());
                    }
                }
            }
        }
        else
        {
            if (!base.gameObject.CompareTag("Plates"))
            {
                if (base.GetComponent<Rigidbody>() != null)
                {
                    UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
                }
                UpdateSortingLayer();
                CalculateProductRate();
                StartCoroutine(ItemThrowingToDustbin());
                return;
            }
        }
        return;
    }

    /// <summary>
    /// Only LastMeat items are thrown; any other tag is ignored.
    /// </summary>
    public void ThrowBurntItemToDustbin()
    {
        if (base.gameObject.tag == "LastMeat")
        {
            if (base.GetComponent<Rigidbody>() != null)
            {
                UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
            }
            UpdateSortingLayer();
            CalculateProductRate();
            StartCoroutine(ItemThrowingToDustbin());
        }
    }


    /// <summary>
    /// Clears isItemBusy and yields once. It then moves to the dustbin's world position offset by
    /// (0.8, 1.8, 0) in 0.3 s, with CheckingDustbin running on arrival.
    /// </summary>
    private System.Collections.IEnumerator ItemThrowingToDustbin()
    {
        if (isItemBusy)
        {
            isItemBusy = false;
        }
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
        {
            "position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f,1.8f,0f),
            "time", 0.3f,
            "easetype", "easeOutCubic",
            "oncomplete", "CheckingDustbin"
        }));
    }

    /// <summary>
    /// Adds a kinematic Rigidbody without gravity. Unity reports trigger contacts only when one of
    /// the two colliders has a Rigidbody, and plates rely on OnTriggerStay and OnTriggerExit.
    /// </summary>
    private void AddRigidbody()
    {
        base.gameObject.AddComponent<Rigidbody>();
        Rigidbody componnet = base.GetComponent<Rigidbody>();
        componnet.useGravity = false;
        componnet.isKinematic = true;
    }

    /// <summary>
    /// Starts a burn countdown of 10 seconds.
    /// </summary>
    public void generateBurstMeatMthd()
    {
        StartCoroutine(generateBurstMeat(10f));
    }

    /// <summary>
    /// Keeps the coroutine handle so it can be stopped later. An inactive object cannot start a
    /// coroutine, so nothing starts then.
    /// </summary>
    public void StartMeatColorChanging()
    {
        if (base.gameObject.activeInHierarchy)
        {
            meatColour = StartCoroutine(meatColorChanging(base.gameObject));
        }
    }

    /// <summary>
    /// Called by iTween when the meat starts moving to a plate. It stops the flashing and ends the
    /// countdown loop but keeps meatBurstTime.
    /// </summary>
    public void pauseBurstingMeat()
    {
        if (base.gameObject.CompareTag("Meat"))
        {
            StopCoroutine(meatColour);
            startMeatBurstTime = false;
            spritee.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Restarts the countdown and the flashing. The countdown continues from the stored time: 6 s
    /// already elapsed leaves 4 s of the 10.
    /// </summary>
    public void resumeBurstingMeat()
    {
        if (base.gameObject.CompareTag("Meat"))
        {
            startMeatBurstTime = true;

            if (base.gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstMeat(10f));
            }

            StartMeatColorChanging();
        }
    }

    /// <summary>
    /// Swaps in the held sprite for Meat or LastMeat, loaded from bundle 11 by the meat name plus a
    /// suffix, and enables child 4's collider.
    /// </summary>
    public void MeatPicking()
    {
        if (base.gameObject.CompareTag("Meat"))
        {
            spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat() + "picked");
        }
        if (base.gameObject.CompareTag("LastMeat"))
        {
            spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat() + "LastPicked");
        }
        base.gameObject.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
        spritee.color = new Color(1f, 1f, 1f, 1f);
        child4.enabled = true;
    }

    /// <summary>
    /// Puts back the resting sprite for Meat or LastMeat and turns child 4's collider off again.
    /// </summary>
    public void MeatReleasing()
    {
        if (base.gameObject.CompareTag("Meat"))
        {
            spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat() + "roasted");
        }
        if (base.gameObject.CompareTag("LastMeat"))
        {
            spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat() + "Last");
        }
        child4.enabled = false;
    }

    /// <summary>
    /// Counts down frame by frame by adding Time.deltaTime. When the total reaches time and
    /// overBurntProtection is not set, the meat burns: flashing stops, the tag becomes LastMeat,
    /// the after-burn sound plays, children 0, 1 and 3 hide, child 2 shows, and the last sprite
    /// loads. The cleared flag then ends the loop on the next frame. While protection is set, the
    /// total keeps growing and the check repeats every frame.
    /// </summary>
    private System.Collections.IEnumerator generateBurstMeat(float time)
    {
        startMeatBurstTime = true;
        while (startMeatBurstTime)
        {
            meatBurstTime += Time.deltaTime;
            if (meatBurstTime >= time && !MainGameController.overBurntProtection)
            {
                startMeatBurstTime = false;
                StopCoroutine(meatColour);
                gameObject.transform.tag = "LastMeat";
                audioRef.PlayOneShot(afterBurn);
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
                gameObject.transform.GetChild(3).gameObject.SetActive(false);
                spritee.color = new Color(1f, 1f, 1f, 1f);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMeat() + "Last");
            }
            yield return 0;
        }
        yield break;
    }

    /// <summary>
    /// Fades the sprite through five steps from dark red to white, 0.2 s apart, so one cycle takes
    /// 1.2 s, and repeats it. ReferenceEquals does not use Unity's destroyed-object check, so the
    /// loop runs until the coroutine is stopped or its owner is disabled or destroyed.
    /// </summary>
    public System.Collections.IEnumerator meatColorChanging(GameObject meat)
    {
        SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
        while (!ReferenceEquals(meat, null))
        {
            meatSprite.color = new Color(0.6235f, 0.1137f, 0.1137f, 1f);
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.7294f, 0.2313f, 0.2313f, 1f);
            }
            yield return new WaitForSeconds(0.2f);

            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8156f, 0.4313f, 0.4313f, 1f);
            }
            yield return new WaitForSeconds(0.2f);

            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8823f, 0.5921f, 0.5921f, 1f);
            }
            yield return new WaitForSeconds(0.2f);

            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.9254f, 0.7843f, 0.7843f, 1f);
            }
            yield return new WaitForSeconds(0.2f);

            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(1f, 1f, 1f, 1f);
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    /// <summary>
    /// Public entry point for RR.
    /// </summary>
    public void ReleaseAndReposition()
    {
        RR();
    }

    /// <summary>
    /// Gives a plate a kinematic Rigidbody if it has none and disables the item's colliders. Unless
    /// DisablingSprite has already put an L/T/N item home, it then tweens over 0.5 s from the
    /// current spot back to initialPos.
    /// </summary>
    private void RR()
    {
        if (base.GetComponent<Rigidbody>() != null)
        {
        }
        else
        {
            if (base.gameObject.name == "Plate")
            {
                AddRigidbody();
            }
        }
        coldr.enabled = false;

        if (base.gameObject.CompareTag("Meat") || base.gameObject.CompareTag("Egg"))
        {
            child4.enabled = false;
        }

        if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
        {
            child0.enabled = false;
        }

        if (!itemReset)
        {
            finalPos = base.transform.localPosition;
            tweenPos.duration = 0.5f;
        
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }

    /// <summary>
    /// Chooses slot arrays by tag. Plate combinations use the plate slots, Meat and LastMeat the
    /// meat slots, and soup and sweater their machine slots. Tea passes empty arrays, so no slot
    /// flag changes. Tags not listed do nothing, so the item is not trashed.
    /// </summary>
    public void CheckingDustbin()
    {
        if (base.gameObject.CompareTag("M") || base.gameObject.CompareTag("L") || base.gameObject.CompareTag("T") ||
            (base.gameObject.CompareTag("N") || base.gameObject.CompareTag("ML")) || ((base.gameObject.CompareTag("MT") ||
            base.gameObject.CompareTag("MN")) || (base.gameObject.CompareTag("MLT") || base.gameObject.CompareTag("MLN"))) ||
            ((base.gameObject.CompareTag("MTN") || base.gameObject.CompareTag("MLTN")) || (base.gameObject.CompareTag("LT") ||
            (base.gameObject.CompareTag("LN")) || (base.gameObject.CompareTag("TN")) || (base.gameObject.CompareTag("LTN")))))
        {
            trash(ItemPlacingSnow.platePosition, ItemPlacingSnow.tmpPlatePosition, base.gameObject, productRate);
        }
        else if (base.gameObject.CompareTag("Meat") || base.gameObject.CompareTag("LastMeat"))
        {
            trash(ItemPlacingSnow.meatPosition, ItemPlacingSnow.tmpMeatPosition, base.gameObject, productRate);
        }
        else if (base.gameObject.CompareTag("S"))
        {
            trash(SnowInstantMachine.soupAvailablePosition, SnowInstantMachine.soupBoolPosition, base.gameObject, productRate);
        }
        else if (base.gameObject.CompareTag("W"))
        {
            trash(SnowInstantMachine.sweaterAvailablePosition, SnowInstantMachine.sweaterBoolPosition, base.gameObject, productRate);
        }
        else if (base.gameObject.CompareTag("J"))
        {
            trash(new Vector3[0], new bool[0], base.gameObject, productRate);
        }
    }

    /// <summary>
    /// Runs when an ingredient arrives at a plate. It joins the ingredient's letter to the plate's
    /// tag, loads the sprite for the new combination from bundle 11 and retags the plate: tomato on
    /// an ML plate makes MLT. Letters always appear in the order M, L, T, N. An unlisted pairing,
    /// such as a plate that already has the letter, or no plate at all, sends the item back with
    /// Reposition. Meat ends with MeatSeat and the other ingredients with DisablingSprite.
    /// </summary>
    public void Itemsmatching()
    {
        isItemBusy = false;

        if (itemMatchingProdDetected != null)
        {
            SpriteRenderer itemSpritee = itemMatchingProdDetected.GetComponent<SpriteRenderer>();

            if (base.gameObject.CompareTag("Meat"))
            {
                // Plates is the tag of an empty plate.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMImage());
                    itemMatchingProdDetected.gameObject.tag = "M";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLImage());
                    itemMatchingProdDetected.gameObject.tag = "ML";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMTImage());
                    itemMatchingProdDetected.gameObject.tag = "MT";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("N"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMNImage());
                    itemMatchingProdDetected.gameObject.tag = "MN";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LT"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "MLT";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLN";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("TN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MTN";
                    MeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LTN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLTN";
                    MeatSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (base.gameObject.CompareTag("L"))
            {
                // Leaf branch: every listed plate tag lacks L, so a plate that already has leaf
                // falls through to Reposition.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLImage());
                    itemMatchingProdDetected.gameObject.tag = "L";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("M"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLImage());
                    itemMatchingProdDetected.gameObject.tag = "ML";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLTImage());
                    itemMatchingProdDetected.gameObject.tag = "LT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("N"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLNImage());
                    itemMatchingProdDetected.gameObject.tag = "LN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("TN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "LTN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MT"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "MLT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MTN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLTN";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (base.gameObject.CompareTag("T"))
            {
                // Tomato branch, built like the leaf branch.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getTImage());
                    itemMatchingProdDetected.gameObject.tag = "T";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("M"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMTImage());
                    itemMatchingProdDetected.gameObject.tag = "MT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLTImage());
                    itemMatchingProdDetected.gameObject.tag = "LT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("N"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getTNImage());
                    itemMatchingProdDetected.gameObject.tag = "TN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("LN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "LTN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ML"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "MLT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MTN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MLN"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLTN";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (base.gameObject.CompareTag("N"))
            {
                // Lemon branch, built like the leaf branch.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getNImage());
                    itemMatchingProdDetected.gameObject.tag = "N";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("M"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMNImage());
                    itemMatchingProdDetected.gameObject.tag = "MN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLNImage());
                    itemMatchingProdDetected.gameObject.tag = "LN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getTNImage());
                    itemMatchingProdDetected.gameObject.tag = "TN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("LT"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "LTN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ML"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MT"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MTN";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MLT"))
                {
                    itemSpritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getMLTNImage());
                    itemMatchingProdDetected.gameObject.tag = "MLTN";
                    DisablingSprite();
                }
                else
                {
                    Reposition();                    
                }
            }
        }
        else
        {
            Reposition();
        }
    }

    /// <summary>
    /// Returns to initialPos over 0.5 s. FreshMeat-named items also give back the plate reservation
    /// made in CheckMeatPlacement.
    /// </summary>
    private void Reposition()
    {
        finalPos = base.transform.localPosition;
        tweenPos.duration = 0.5f;
        tweenPos.ResetToBeginning();
        tweenPos.from = finalPos;
        tweenPos.to = initialPos;
        tweenPos.PlayForward();

        if (base.gameObject.name.Equals("FreshMeat"))
        {
            ItemPlacingSnow.plateSelected[meatIndex] = true;
        }
    }

    /// <summary>
    /// Hides the ingredient and puts it home at once. L/T/N items also set itemReset and a zero
    /// tween duration, then run EnablingBoxCollider and InitialSortingLayer so they can be picked
    /// up again.
    /// </summary>
    private void DisablingSprite()
    {
        spritee.enabled = false;
        base.transform.localPosition = initialPos;

        if ((base.gameObject.name == "L") || (base.gameObject.name == "T") || (base.gameObject.name == "N"))
        {
            itemReset = true;
            tweenPos.duration = 0f;
            EnablingBoxCollider();
            InitialSortingLayer();
        }
    }

    /// <summary>
    /// Arrival callback for StartServing. Meat plates are delivered only when their tag equals the
    /// order's tag and the order is on layer 10; tea, soup and sweater are delivered without those
    /// tests. With no order under the item, the order returns to activeProd at its old index and RR
    /// sends the item home.
    /// </summary>
    private void OrdersChecking()
    {
        if (productDetected != null)
        {
            if (base.gameObject.CompareTag(productDetected.tag) && (productDetected.layer == 10))
            {
                if (base.gameObject.CompareTag("M") || base.gameObject.CompareTag("ML") || base.gameObject.CompareTag("MT") ||
                    (base.gameObject.CompareTag("MN") || base.gameObject.CompareTag("MLT")) || (base.gameObject.CompareTag("MLN") ||
                    base.gameObject.CompareTag("MTN")) || (base.gameObject.CompareTag("MLTN")))
                {
                    orderDelivery(productDetected, ItemPlacingSnow.platePosition, ItemPlacingSnow.tmpPlatePosition, productRate);
                }
            }

            if (base.gameObject.CompareTag("J"))
            {
                orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
            }
            if (base.gameObject.CompareTag("S"))
            {
                orderDelivery(productDetected, SnowInstantMachine.soupAvailablePosition, SnowInstantMachine.soupBoolPosition, productRate);
            }
            if (base.gameObject.CompareTag("W"))
            {
                orderDelivery(productDetected, SnowInstantMachine.sweaterAvailablePosition, SnowInstantMachine.sweaterBoolPosition, productRate);
            }

            productDetected = null;
        }
        else
        {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);    
            RR();
        }
        // Cleared so the item can serve again.
        searched = false;
    }

    /// <summary>
    /// Delivers to the customer at the root of deliveryItem's hierarchy, and only while that
    /// customer's healthbar counter is above 0. It sets the item's home slot flag and adds the
    /// price to the customer's PlayerPrefs total. It lowers the count of needs and hides the
    /// fulfilled order, then lists the customer's other visible orders in activeProd. Finally it
    /// refills patience, reports the order and records the tag as served.
    /// </summary>
    private void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)
    {
        GameObject tmpCust = deliveryItem.transform.root.gameObject;
        GameObject customerObj = tmpCust.gameObject;
        CustomerController cobj = customerObj.GetComponent<CustomerController>();

        if (cobj.healthbar.counter > 0f)
        {
            for (int i = 0; i < itemPositions.Length; i++)
            {
                // Each axis is rounded to a whole unit before comparing, so (120.4, -35.6, 0) and
                // (120, -36, 0) count as the same slot.
                if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[i].z))))
                {
                    itemState[i] = true;
                }
            }
            // All three branches add the same amount; a needs value outside 1 to 3 adds nothing.
            if (cobj.customerNeeds == 1)
            {
                // Seat 2 with 50 stored and a price of 30 stores 80 under the key Temp2.
                PlayerPrefs.SetInt("Temp" + cobj.mySeatIndex, PlayerPrefs.GetInt("Temp" + cobj.mySeatIndex) + price);
            }
            else if (cobj.customerNeeds == 2)
            {
                PlayerPrefs.SetInt("Temp" + cobj.mySeatIndex, PlayerPrefs.GetInt("Temp" + cobj.mySeatIndex) + price);
            }
            else if (cobj.customerNeeds == 3)
            {
                PlayerPrefs.SetInt("Temp" + cobj.mySeatIndex, PlayerPrefs.GetInt("Temp" + cobj.mySeatIndex) + price);
            }

            cobj.customerNeeds--;
            cobj.customerNeedProducts.Remove(deliveryItem);
            spritee.sprite = null;
            deliveryItem.GetComponent<TweenScale>().PlayReverse();
            deliveryItem.SetActive(false);

            for (int j = 0; j < cobj.customerNeedProducts.Count; j++)
            {
                if (cobj.customerNeedProducts[j].activeInHierarchy && !MainGameController.activeProd.Contains(cobj.customerNeedProducts[j]))
                {
                    MainGameController.activeProd.Add(cobj.customerNeedProducts[j]);
                }
            }

            cobj.fillCustomerPatience();
            cobj.orderIsOk_(cobj.mySeatIndex);            
            gameCntlr.itemsServed.Add(base.gameObject.tag);

            if (base.gameObject.CompareTag("J"))
            {
                InstatiateEmptyTeaObject();
                audioRef.PlayOneShot(teaServed);
            }
            else
            {
                audioRef.PlayOneShot(itemServed);
            }

            // Tags D, C and Plates are destroyed; everything else is deactivated with its collider
            // shape restored for reuse.
            if ((!base.gameObject.CompareTag("D") && !base.gameObject.CompareTag("C")) && !base.gameObject.CompareTag("Plates"))
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                base.gameObject.SetActive(false);
            }
            else
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }

    /// <summary>
    /// Spawns an empty glass under UI Root at this cup's home, using the tea image plus "empty".
    /// getTeaCupIndex selects the scale: 400, 380 or 360 for slots 0 to 2, while other indices keep
    /// the scale left after reparenting. The glass is registered with fillEmptyGlass, and that
    /// slot's tea machine plays the animation "JM" plus the machine name plus "First".
    /// </summary>
    private void InstatiateEmptyTeaObject()
    {
        GameObject obj2 = UnityEngine.Object.Instantiate(Resources.Load("_SnowFood/emptyGlass", typeof(GameObject))) as GameObject;
        obj2.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsf.getTeaImage() + "empty");
        obj2.transform.parent = uiRoot.transform;

        if (dbsf.getTeaCupIndex(initialPos) == 0)
        {
            obj2.transform.localScale = new Vector3(400f, 400f, 0f);
        }
        else if (dbsf.getTeaCupIndex(initialPos) == 1)
        {
            obj2.transform.localScale = new Vector3(380f, 380f, 0f);
        }
        else if (dbsf.getTeaCupIndex(initialPos) == 2)
        {
            obj2.transform.localScale = new Vector3(360f, 360f, 0f);
        }
        
        obj2.transform.localPosition = (initialPos);
        obj2.GetComponent<AudioSource>().volume = dbsf.getSound();
        gameCntlr.fillEmptyGlass(obj2, true, initialPos, obj2.transform.localScale);
        dbsf.teaMachineObj[dbsf.getTeaCupIndex(initialPos)].GetComponent<Animator>().Play("JM" + dbsf.getTeaMachine() + "First");
    }

    /// <summary>
    /// Seats meat on its plate. The plate's reservation flag goes back to true and the grill slot
    /// whose rounded position matches initialPos gets its flag set. The meat is then hidden, the
    /// burning flag cleared and the meat count reduced by one.
    /// </summary>
    private void MeatSeat()
    {
        ItemPlacingSnow.plateSelected[meatIndex] = true;

        for (int i = 0; i < ItemPlacingSnow.meatPosition.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingSnow.meatPosition[i].x), Mathf.RoundToInt(ItemPlacingSnow.meatPosition[i].y), Mathf.RoundToInt(ItemPlacingSnow.meatPosition[0].z))))
            {
                ItemPlacingSnow.tmpMeatPosition[i] = true;
            }
        }

        base.gameObject.SetActive(false);
        ItemPlacingSnow.meatBurning = false;
        ItemPlacingSnow.meatCount--;
    }

    /// <summary>
    /// Ends every dustbin throw. It puts back any order claimed by a serve, plays the bin sound,
    /// subtracts the price from the score, closes the bin and hides its glow. Tea spawns an empty
    /// glass, a FreshMeat-named item lowers the meat count, and the slot matching initialPos gets
    /// its flag set. Disposal comes last: L/T/N hide at home, tea, soup and sweater are destroyed,
    /// and the rest are reset and deactivated.
    /// </summary>
    private void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
    {
        // searched is still true only if a serve claimed an order before this throw, so the order
        // goes back at its old index.
        if (searched)
        {            
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
        }

        Dustbin.instance.playMusic();
        gameCntlr.decreaseScoreBoard(productPrice);
        Dustbin.activate = false;
        dustbinGlow.SetActive(false);

        iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash(new object[]
            {
                "y", 0.2f,
                "time", 1f
            }));
        
        // The closed dustbin sprite is loaded from bundle 11.
        dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>("dustBinClose");

        if (base.gameObject.CompareTag("J"))
        {
            InstatiateEmptyTeaObject();
        }

        if (base.gameObject.name.Equals("FreshMeat"))
        {
            ItemPlacingSnow.meatBurning = false;
            ItemPlacingSnow.meatCount--;
        }

        for (int i = 0; i < itemPositions.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[i].z))))
            {
                itemState[i] = true;
            }
        }
        if (base.gameObject.name == "L" || base.gameObject.name == "T" || base.gameObject.name == "N")
        {
            DisablingSprite();
        }
        else if (!base.gameObject.CompareTag("J") && !base.gameObject.CompareTag("S") && !base.gameObject.CompareTag("W"))
        {
            ResettingObj();
        }
        else
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// Hides the item and restores its collider shape and home position before deactivating it.
    /// </summary>
    private void ResettingObj()
    {
        spritee.enabled = false;
        base.transform.localPosition = initialPos;
        coldr.size = coldrSize;
        coldr.center = coldrCenter;
        base.gameObject.transform.position = initialPos;
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs on plates. Each overlapping child collider whose tag contains Detection, and whose
    /// parent has MovementSnow, tells that parent this plate is the drop target. While no plate is
    /// zoomed, the plate grows if the hovering ingredient can still be added: its letter is missing
    /// from the plate's tag, and meat must not be tagged as Last.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if ((base.gameObject.name == "Plate") && (other.gameObject.transform.parent != null)&& (other.gameObject.tag.Contains("Detection"))
            && (other.gameObject.transform.parent.GetComponent<MovementSnow>() != null))
        {
            other.gameObject.transform.parent.GetComponent<MovementSnow>().itemMatchingProdDetected = base.gameObject;
        }

        if (zoom && (base.gameObject.name == "Plate"))
        {
            if ((other.gameObject.name == "LeafDetection") && (base.gameObject.name == "Plate") && (!base.gameObject.tag.Contains("L")))
            {
                zoomInPlate();
            }
            else if ((other.gameObject.name == "TomatoDetection") && (base.gameObject.name == "Plate") && (!base.gameObject.tag.Contains("T")))
            {
                zoomInPlate();
            }
            else if ((other.gameObject.name == "LemonDetection") && (base.gameObject.name == "Plate") && (!base.gameObject.tag.Contains("N")))
            {
                zoomInPlate();
            }
            else if ((other.gameObject.name == "MeatDetection") && (base.gameObject.name == "Plate") && ((!base.gameObject.tag.Contains("M")) && (!other.transform.parent.gameObject.tag.Contains("Last"))))
            {
                zoomInPlate();
            }
        }
    }

    /// <summary>
    /// Leaving any of the four detection colliders shrinks the plate back.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.name == "LeafDetection") && (base.gameObject.name == "Plate"))
        {
            zoomOutPlate();
        }
        else if ((other.gameObject.name == "TomatoDetection") && (base.gameObject.name == "Plate"))
        {
            zoomOutPlate();
        }
        else if ((other.gameObject.name == "LemonDetection") && (base.gameObject.name == "Plate"))
        {
            zoomOutPlate();
        }
        else if ((other.gameObject.name == "MeatDetection") && (base.gameObject.name == "Plate"))
        {
            zoomOutPlate();
        }
    }

    /// <summary>
    /// Works only when the plate sits at one of the first four platePosition entries (Unity's
    /// Vector3 == allows a tiny tolerance). The plate then gets that entry's base scale plus
    /// plateZoomScale; at any other position nothing changes.
    /// </summary>
    public void zoomInPlate()
    {
        if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[0])
        {
            zoom = false;
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[0] + ItemPlacingSnow.plateZoomScale;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[1])
        {
            zoom = false;
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[1] + ItemPlacingSnow.plateZoomScale;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[2])
        {
            zoom = false;
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[2] + ItemPlacingSnow.plateZoomScale;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[3])
        {
            zoom = false;
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[3] + ItemPlacingSnow.plateZoomScale;
        }
    }

    /// <summary>
    /// Gives the plate back the base scale of its matching slot and sets the shared zoom flag
    /// again. If the plate is not at one of those four positions, neither the scale nor the flag
    /// changes.
    /// </summary>
    public void zoomOutPlate()
    {
        if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[0])
        {
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[0];
            zoom = true;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[1])
        {
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[1];
            zoom = true;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[2])
        {
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[2];
            zoom = true;
        }
        else if (base.gameObject.transform.localPosition == ItemPlacingSnow.platePosition[3])
        {
            base.gameObject.transform.localScale = ItemPlacingSnow.plateScale[3];
            zoom = true;
        }
    }
}
