/*
 * Runs one food item or plate in the scene: it raises the item above other sprites and enlarges
 * its collider while it is held, then sends it with an iTween move to a plate, a customer order or
 * the dustbin, or tweens it back to initialPos. The iTween oncomplete message (Itemsmatching,
 * OrdersChecking or CheckingDustbin) finishes each move through the seat methods, orderDelivery,
 * trash or Reposition. Slot and order bookkeeping lives in static arrays and lists on ItemPlacing,
 * MainGameController, PopCornMachine and DatabaseManagement, and these methods flip those values
 * as slots are taken and freed. Plates write their identity into the hovering item's
 * itemMatchingProdDetected from trigger callbacks and grow while the static zoom flag allows it.
 * Raw meat runs per-frame coroutines that count toward a burnt state, then swap its tag, sprite
 * and child visuals.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One instance sits on each interactive item. Behaviour branches on gameObject.name (such as "B0",
/// "H0", "N0", "T", "L", "FreshFill" and "HotDogMeat") and on the tag, and tags are rewritten as
/// ingredients are combined. Renaming scene objects or tags therefore changes which branches run,
/// and Contains checks on tag letters such as "M", "L", "T", "D" and "S" are case-sensitive.
/// </summary>
public class Movement : MonoBehaviour
{
    /// <summary>
    /// Home local position. Return tweens use it as their target, and slot release compares it,
    /// after rounding each axis to an int, with the ItemPlacing and PopCornMachine position arrays.
    /// It must sit on one of those slot positions for a slot to be marked free again.
    /// </summary>
    public Vector3 initialPos;                              //Object initial Position
    /// <summary>
    /// Scratch value that holds the current localPosition just before a return tween starts, so the
    /// tween runs from where the item is now.
    /// </summary>
    private Vector3 finalPos;                               //Object final Position
    /// <summary>
    /// Snapshotted from coldr in each OnEnable and written back after the enlarged pick-up collider
    /// is no longer needed. orderDelivery and trash restore it before deactivating, so the next
    /// OnEnable captures the normal size rather than the enlarged one.
    /// </summary>
    private Vector3 coldrSize;                              //BoxCollider initial size
    private Vector3 coldrCenter;                            //BoxCollider initial position

    private DatabaseManagement db;                          //Getting DatabaseManagement sript variables
    /// <summary>
    /// Price from the last CalculateProductRate call. orderDelivery adds it to the customer's
    /// temporary score and trash subtracts it through decreaseScoreBoard, so CalculateProductRate
    /// must run before those moves complete. Tags that match no branch leave the previous value in
    /// place.
    /// </summary>
    private int productRate;                                //Product's price assigning

    public GameObject gameController;                       //Object is used to create a new list Item for itemsServed List
    public GameObject uiRoot;                               //Object is used to create a emptyGlass item in UIRoot
    public GameObject burstMsg;                             //Object is used to show message when meat/fill was burst
    /// <summary>
    /// Loop condition of generateBurstMeat. Clearing it ends the loop on its next frame check, and
    /// resumeBurstingMeat sets it again before restarting the loop.
    /// </summary>
    public bool startBurgerMeatBurstTime;                   //Burger meat can't burst if it is false
    /// <summary>
    /// Loop condition of generateBurstHotDogMeat, cleared by pauseBurstingHotDogMeat and by the
    /// burn itself and set again by resumeBurstingHotDogMeat.
    /// </summary>
    public bool startHotDogMeatBurstTime;                   //Hotdog meat can't burst if it is false

    private Vector3 colaPosition;                           //Assign current suitable position for cola glass as default
    private GameObject dustBinClose;                        //Getting a Dustbin object
    private GameObject dustbinGlow;                         //Getting a Dustbin glow object
    /// <summary>
    /// Handle kept so pauseBurstingMeat and the burn step can stop this particular colour loop with
    /// StopCoroutine.
    /// </summary>
    private Coroutine burgerMeatColour;                     //Play burger meat colour changing effect
    private Coroutine hotDogMeatColour;                     //Play hotdog meat colour changing effect
    /// <summary>
    /// Seconds of cooking collected from Time.deltaTime. Only OnEnable sets it back to zero, so a
    /// pause keeps the elapsed time. For example, 6 s cooked, then paused and resumed, leaves about
    /// 4 s before the 10 s burn.
    /// </summary>
    private float burgerMeatBurstTime;                      //Assigning burger meat bursting timer
    private float hotDogMeatBurstTime;                      //Assigning hotdog meat bursting timer
    private AudioSource audio1;                             //Getting a audiosource component
    /// <summary>
    /// sortingLayer, zoomed and itemPicked are set together by UpdateSortingLayer.
    /// InitialSortingLayer only undoes the pick-up changes when all three are true, which pairs
    /// each drop with an earlier pick.
    /// </summary>
    private bool sortingLayer;                              //Sorting is true and zoomed as well itempicked
    private bool zoomed;                                    //Allow an item to be sorted at a time
    private bool itemPicked;                                //Picking an item
    /// <summary>
    /// When true, RR skips its return tween. Itemsmatching and trash set it after snapping the item
    /// straight to initialPos, and UpdateSortingLayer clears it on the next pick.
    /// </summary>
    private bool itemReset;                                 //Item Reset
    /// <summary>
    /// Sorting order read in OnEnable and restored on drop and in OnDisable. UpdateSortingLayer
    /// replaces it with 10 while the item is held.
    /// </summary>
    public int initialSortingOrder;                         //Object default sorting order
    /// <summary>
    /// Static, so it is shared by every instance. The first burn while "FastFoodBurnt" is unset
    /// turns it on, and only that first burn places the burnt-item message. EnablingBoxCollider
    /// then shows the message at burstMsgPosition.
    /// </summary>
    public static bool FastburstTrigger;                    //To show up once a burnt item process.

    /// <summary>
    /// The item's main collider. Its size and center are enlarged while the item is held, and it is
    /// switched off during serve moves and while the object is disabled.
    /// </summary>
    private BoxCollider coldr;                              //This box collider is used for servicing and sorting
    /// <summary>
    /// Detection collider on the first child, used only by items named "T" or "L". It is switched
    /// on while held and off on release or reset.
    /// </summary>
    private BoxCollider child0;                             //It is used for fill detection
    /// <summary>
    /// Fifth child's collider, used only by "FreshFill" and "HotDogMeat". It is off from OnEnable
    /// until UpdateSortingLayer turns it on while the item is held.
    /// </summary>
    private BoxCollider child4;                             //It is used for item detection from plate
    private TweenPosition tweenPos;                         //Attaching Tween position component
    private TweenScale tweenScale;                          //Attaching Tween scale component

    private MainGameController gameCntlr;                   //Getting all MainGameController variables
    private SpriteRenderer spritee;                         //Getting current item SpriteRenderer
    private SpriteRenderer dustbinSprite;                   //Getting dustbin SpriteRenderer
    private Renderer noodlesRenderer;                       //Getting noodles Renderer

    /// <summary>
    /// Indexed by the pan slot found in generateBurstMeat, so it needs at least db.getBurgerPan()
    /// entries that line up with ItemPlacing.MeatPlatePositions.
    /// </summary>
    public Vector3[] burgerMeatBurstPos;                    //Positions are assigned through editor
    /// <summary>
    /// Same role as burgerMeatBurstPos for hot dog meat, indexed by the slot matched against
    /// ItemPlacing.HotDogPlatePositions up to db.getHotDogPan().
    /// </summary>
    public Vector3[] omletteBurstPos;                       //Positions are assigned through editor
    /// <summary>
    /// Static copy of the message position picked at the first burn. EnablingBoxCollider moves
    /// burstMsg back to it when the tip is shown again for a released burnt item.
    /// </summary>
    public static Vector3 burstMsgPosition;                 //Geting current burger meat position

    private GameObject child1Obj;                            //Initialize child1 scenario
    /// <summary>
    /// Filled from children 0 to 3 in OnEnable for "FreshFill" and "HotDogMeat". A burn leaves only
    /// GoChild2 visible, and trash hides all four.
    /// </summary>
    public GameObject GoChild0, GoChild1, GoChild2, GoChild3, burger;//Used for burnt meat

    /// <summary>
    /// Plate index this meat reserved in ItemPlacing.burgerSelected. Reposition or burgerMeatSeat
    /// use it to set that entry back to true.
    /// </summary>
    private int meatIndex;                                  //Index of the meat object
    /// <summary>
    /// Plate index reserved in ItemPlacing.breadOmletteSelected by CheckOmlettePlacement and
    /// released by Reposition or hotDogMeatSeat.
    /// </summary>
    private int eggIndex;                                   //Index of the egg object
    /// <summary>
    /// Set when ServeItem claims an order and cleared at the end of OrdersChecking. It stops a
    /// second order from being claimed in the same scan, and trash uses it to know whether dummyObj
    /// must go back into activeProd.
    /// </summary>
    private bool searched;                                  //Searched product from active product list
    /// <summary>
    /// Other items read this on a plate before targeting it, so a plate that is on its way to a
    /// customer is skipped by the meat, leaf and tomato scans.
    /// </summary>
    private bool isTweening;                                //Indicates current action of an item
    /// <summary>
    /// Blocks a second match while a move to a plate is in flight. Itemsmatching and
    /// ItemThrowingToDustbin clear it.
    /// </summary>
    private bool isItemBusy;                                //Allow an item to activate other process
    /// <summary>
    /// The order removed from MainGameController.activeProd by StartServing, and its former index.
    /// They let OrdersChecking or trash put the order back where it was.
    /// </summary>
    private GameObject dummyObj;                            //To assign gameObj
    private int dummyObjIndex;                              //List index
    [HideInInspector] 
    public GameObject productDetected;                      //Customer latest product 
    [HideInInspector] 
    public GameObject itemMatchingProdDetected;             //Freshly picked fill/meat product


    /// <summary>
    /// Items named "T" or "L" expect a parent with at least two children, since GetChild(1) throws
    /// if the index is out of range.
    /// </summary>
    void Awake()
    {
        if (gameObject.name == "T" || gameObject.name == "L")
        {
            child1Obj = gameObject.transform.parent.GetChild(1).gameObject;
        }
    }

    /// <summary>
    /// Caches components and resets per-use state. Items are hidden with SetActive(false) after
    /// serving or trashing, so enabling one again runs this as its reset: flags false, burn timers
    /// zero, collider baseline and sorting order captured afresh.
    /// </summary>
    void OnEnable()
    {
        #region DEFAULT ASSIGNING
        // Scene objects named "DBMS" and "Dustbin" must exist, because both lookups are
        // dereferenced without a null check.
        db = GameObject.Find("DBMS").gameObject.GetComponent<DatabaseManagement>();                 //Getting database object
        dustBinClose = GameObject.Find("Dustbin");                                                  //Getting dustbin object
        // Captured from the sprite as it is now, so an object enabled while its order is still 10
        // from a pick would keep 10 as its baseline.
        initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;               //Getting initial sorting order
        coldr = gameObject.GetComponent<BoxCollider>();                                             //Getting box collider component
        coldrSize = coldr.size;                                                                     //Getting box collider initial size                  
        coldrCenter = coldr.center;                                                                 //Getting box collider initial position 
        isTweening = false;                                                                         //Initiated movement
        isItemBusy = false;                                                                         //Abled to update items sorting layer
        searched = false;                                                                           //Search function for ServeItem()
        itemMatchingProdDetected = null;                                                            //Detect food product
        // tweenPos is dereferenced without a check by RR, Reposition and the leaf and tomato
        // resets, so every item that reaches them needs a TweenPosition.
        tweenPos = gameObject.GetComponent<TweenPosition>();                                        //Getting Tween Position component
        if (GetComponent<TweenScale>() != null)                                                     //If TweenScale component is having
        {
            tweenScale = GetComponent<TweenScale>();                                                //Getting Tween Scale component
        }
        spritee = gameObject.GetComponent<SpriteRenderer>();                                        //Getting sprite component
        dustbinSprite = dustBinClose.GetComponent<SpriteRenderer>();                                //Getting dustbinSprite component
        dustbinGlow = dustBinClose.transform.GetChild(1).gameObject;                                //Getting dustbin child glow object
        zoomed = false;                                                                             //Making sure that zoomInPlate() function is false
        burgerMeatBurstTime = 0;                                                                    //Makesure counting start from zero
        hotDogMeatBurstTime = 0;                                                                    //Makesure counting start from zero
        // An inspector-assigned gameController wins. Otherwise the component is looked up on the
        // scene object named "GameController".
        if (gameController != null)                                                                 //If gameController game object have assigned
        {
            gameCntlr = gameController.GetComponent<MainGameController>();                          //Getting "MainGameController" component
        }
        else if (!object.ReferenceEquals(GameObject.Find("GameController").GetComponent<MainGameController>(), null))      //If gameController game object not assigned
        {
            gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();       //Getting "MainGameController" component
        }
        #endregion

        #region ASSIGNING BOX COLLIDER FOR NOODLES AND FILL
        if (gameObject.name == "T" || gameObject.name == "L")                                       //Get a box collider for item "Leaf" and "Tomato"
        {
            child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();       //Getting "T/L" child "Sauce" gameObject component as BoxCollider
        }
        else if (gameObject.name == "FreshFill" || gameObject.name == "HotDogMeat")                 //Since it has a child box collider "child0".
        {
            // "FreshFill" and "HotDogMeat" need at least five children: indexes 0 to 3 are the
            // visual states swapped by the burn step, and index 4 holds the detection collider,
            // which stays off until the item is picked.
            child4 = gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();       //Getting "FreshFill" game object fifth child BoxCollider.
            child4.enabled = false;                                                                 //Once game start box collider should be false
            GoChild0 = gameObject.transform.GetChild(0).gameObject;                                 //Getting child 0 in gameObject as GoChild0
            GoChild1 = gameObject.transform.GetChild(1).gameObject;                                 //Getting child 1 in gameObject as GoChild1
            GoChild2 = gameObject.transform.GetChild(2).gameObject;                                 //Getting child 2 in gameObject as GoChild2
            GoChild3 = gameObject.transform.GetChild(3).gameObject;                                 //Getting child 3 in gameObject as GoChild3
        }
        if (gameObject.CompareTag("N") || gameObject.CompareTag("NS"))                              //If gameObject is Noodles
        {
            // Noodle items keep their particle renderer so InitialSortingLayer can put its
            // sortingOrder back to 0 after a drop.
            noodlesRenderer = gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().GetComponent<Renderer>();   //Getting fire ParticleSystem renderer
        }
        #endregion

        #region SFX
        audio1 = GetComponent<AudioSource>();                                                       //Getting audiosource of gameObject
        // SFX volume is read from the database at each enable, so a settings change applies the
        // next time the item is enabled.
        audio1.volume = db.getSound();                                                              //Getting SFX volume from dbms
        #endregion

        #region Region
        if (uiRoot == null)                                                                         //If uiRoot not assigned
        {
            uiRoot = GameObject.Find("UI Root");                                                    //Getting UIRoot gameObject
        }
        // "L" and "T" start behind other sprites at order -3 and are not tweened here. Items other
        // than tags "C" and "P" go through ReleaseAndReposition, which adds a plate rigidbody if
        // needed and starts a 0.5 s tween to initialPos unless itemReset is set.
        if (gameObject.name == "L" || gameObject.name == "T")
        {
            spritee.sortingOrder = -3;
        }
        else if (!gameObject.CompareTag("C") && !gameObject.CompareTag("P"))                        //Find item posiition from box collider size and assigning position for item
        {
            ReleaseAndReposition();
        }
        #endregion
    }

    /// <summary>
    /// Returns the item to its resting look. The colour goes back to white, plates regain their
    /// sorting order and a kinematic rigidbody (ServeItem and the dustbin paths destroy it), and
    /// other items lose their main collider until EnablingBoxCollider runs.
    /// </summary>
    void OnDisable()
    {
        #region Base Func
        spritee.color = new Color(1f, 1f, 1f, 1f);                                                  //Making sure that meat color is normal
        if (gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0")          //Assigning sorting order
        {
            spritee.sortingOrder = initialSortingOrder;                                             //Sorting order
            if (GetComponent<Rigidbody>() == null)                                                  //If rigidbody componenet was not having.
            {
                AddRigidbody();                                                                     //It add rigidbody to gameObject
            }
        }
        else
        {
            coldr.enabled = false;                                                                  //Disable box collider
        }
        if (tweenScale != null)                                                                     //Assigning initial scale using tweenScale
        {
            tweenScale.ResetToBeginning();                                                          //Start from initial scale
            tweenScale.PlayForward();                                                               //Start its movement
        }
        if (tweenPos != null)                                                                       //Assigning initial position using tweenPos
        {
            finalPos = transform.localPosition;                                                     //Gettig current position
            // A zero duration makes the position tween jump to initialPos as soon as it runs
            // instead of animating. RR and Reposition set it back to 0.5 s for visible returns.
            tweenPos.duration = 0f;                                                                 //Need to assign duration because it is using for lifting
            tweenPos.ResetToBeginning();                                                            //Start from current position
            tweenPos.from = finalPos;                                                               //From current position
            tweenPos.to = initialPos;                                                               //To initial position
            tweenPos.PlayForward();                                                                 //Start its movement
        }
        #endregion
    }

    /// <summary>
    /// Puts the item into its held state: sorting order 10, pick-up flags, and an enlarged collider
    /// for plates. The !zoomed guard makes repeat calls do nothing until InitialSortingLayer clears
    /// zoomed. A "FreshFill" or "HotDogMeat" whose tag has no plate never latches zoomed, so it
    /// passes the guard again on every call.
    /// </summary>
    public void UpdateSortingLayer()                                                                //Zoom function
    {
        if (gameObject.name == "L" || gameObject.name == "T")                                       //If gameObject is "Leaf" and "Tomato"
        {
            // "L" and "T" get a 1 by 1 collider on every call, including ones that the zoomed
            // guard turns away.
            coldr.size = new Vector3(1, 1, 0);                                                      //Bigger BoxCollider size
        }
        if (!zoomed)                                                                          
        {
            itemReset = false;                                                                      //For "Leaf" and "Tomato"
            sortingLayer = true;
            itemPicked = true;
            spritee.sortingOrder = 10;
            if (gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0" || gameObject.CompareTag("P"))
            {
                // Plates grow upward: with a stored size y of 1.2 and center y of 0, the collider
                // becomes 1.7 tall and centred at 0.3, so its reach extends further above the
                // plate.
                coldr.size = new Vector3(1, coldrSize.y + 0.5f, 0);                                 //Zoom box collider for plate items
                coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);     //Zoom box collider Y positive for plate items
            }
            #region Region
            if (gameObject.name == "FreshFill")                                                     //If gameObject name is "Fill"
            {
                // Detection turns on for any "FreshFill", but zoomed only latches for the tags
                // listed next, which means InitialSortingLayer will only undo the pick for those.
                child4.enabled = true;                                                              //Activate detection
                if (gameObject.CompareTag("Fill") || gameObject.CompareTag("LastFill"))             //Have plate for fill
                {
                    zoomed = true;                                                                  //Activate zoom
                }
            }
            else if(gameObject.name == "HotDogMeat")                                                //If gameObject name is "HotDogMeat"
            {
                child4.enabled = true;                                                              //Activate detection
                if (gameObject.CompareTag("HotDog") || gameObject.CompareTag("HotDogLastFill"))     //Have plate for hotdogMeat
                {
                    zoomed = true;                                                                  //Activate zoom
                }
            }
            else if (gameObject.name == "L" || gameObject.name == "T")                              //If gameObject name is "Leaf" and "Tomato"
            {
                // The sprite of "L" and "T" is shown only while held. InitialSortingLayer,
                // Itemsmatching and trash hide it again.
                child0.enabled = true;                                                              //Activate detection
                zoomed = true;                                                                      //Activate zoom
                spritee.enabled = true;                                                             //Activate visualization
            }
            else                                                                                    //Remaining items as below...
            {
                zoomed = true;                                                                      //Activate zoom
            }
            #endregion
        }
    }

    /// <summary>
    /// Drop handler. It restores the sorting order on every call, but undoes the collider,
    /// detection and zoomed changes only after a matching pick (all three flags true), then plays a
    /// drop sound chosen by tag.
    /// </summary>
    public void InitialSortingLayer()                                                               //Return from zoom
    {
        spritee.sortingOrder = initialSortingOrder;                                                 //Assigning initial sorting Order
        if (sortingLayer && zoomed && itemPicked)
        {
            itemPicked = false;                                                                     //For "Leaf" and "Tomato"
            if (gameObject.name=="L" || gameObject.name == "T" || gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0"
                || gameObject.CompareTag("P"))                                                      //If item is plate or popcorn
            {
                // Only the items that UpdateSortingLayer resized get their collider size and
                // center put back. Other items keep the size they already have.
                coldr.size = coldrSize;                                                             //Assigning initial box collider size
                coldr.center = coldrCenter;                                                         //Assigning initial box collider position
            }
            if (gameObject.name == "FreshFill")                                                     //If item is freshFill
            {
                child4.enabled = false;                                                             //Disable detection
                if (gameObject.CompareTag("Fill"))                                                  //Without plate for fill
                {
                    // zoomed is cleared only for the tags that set it in UpdateSortingLayer. Both
                    // tags lead to the same result.
                    zoomed = false;                                                                 //Disabling zoom
                }
                else if (gameObject.CompareTag("LastFill"))                                         //Have plate for fill, but item is burnt
                {
                    zoomed = false;                                                                 //Disabling zoom
                }
            }
            else if (gameObject.name == "HotDogMeat")                                               //If item is hotdogFresh
            {
                child4.enabled = false;                                                             //Disable detection
                if (gameObject.CompareTag("HotDog"))                                                //Without plate for fill
                {
                    zoomed = false;                                                                 //Disabling zoom
                }
                else if (gameObject.CompareTag("HotDogLastFill"))                                   //Have plate for fill, but item is burnt
                {
                    zoomed = false;                                                                 //Disabling zoom
                }
            }
            else if (gameObject.name == "L" || gameObject.name == "T")                              //If item is "Leaf" and "Tomato"
            {
                child0.enabled = false;                                                             //Disableing detection
                zoomed = false;                                                                     //Disabling zoom
                spritee.enabled = false;                                                            //Disabling visualization
            }
            else                                                                                    //Remaining items as below...
            {
                zoomed = false;                                                                     //Disabling zoom
            }
            // Clearing sortingLayer here means a second drop without a new pick skips this whole
            // block.
            sortingLayer = false;
        }
                                                                                                    //Assigning Sorting Layer for plate
        if (gameObject.CompareTag("Burger") || gameObject.CompareTag("BM") || gameObject.CompareTag("BML") || gameObject.CompareTag("BMLT") ||
            gameObject.CompareTag("BMT"))
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.plateDropSound);
        }
        else if (gameObject.CompareTag("H") || gameObject.CompareTag("HD") || gameObject.CompareTag("HDS"))
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.plateDropSound);
        }
        else if (gameObject.CompareTag("N") || gameObject.CompareTag("NS"))
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.bowlPlaced);
            // Puts the noodle particle renderer back to order 0 after the bowl lands.
            noodlesRenderer.sortingOrder = 0;
        }
        else if (gameObject.CompareTag("P"))
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.popcornDrop);
        }
        else if (gameObject.CompareTag("C"))
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.colaDrop);
        }
                                                                                                    //If burnt item was not served
        else if (gameObject.CompareTag("LastFill") || gameObject.CompareTag("HotDogLastFill"))
        {
            // Resumes the sound that CalculateProductRate paused when this burnt item was lifted.
            audio1.UnPause();
        }
    }

    /// <summary>
    /// Sets productRate for the current tag by adding the component prices from the database. For
    /// example, with burger 10, meat 5, leaf 2 and tomato 3, tag "BMLT" gives 10 + 5 + 2 + 3 = 20.
    /// Some branches also play a lift sound or show a tutorial tip, and it pauses the sound of
    /// burnt meat while it is carried.
    /// </summary>
    public void CalculateProductRate()
    {
        if (gameObject.CompareTag("BM"))
        {
            productRate = db.getBurgerPrice() + db.getBurgerMeatPrice();
            // The tip appears only while the PlayerPrefs key is not 1 and NewHelpFastFood reports
            // the given level as unlocked. The same two-step gate repeats throughout this class.
            if (PlayerPrefs.GetInt("FastFoodBMServed") != 1)
            {
                if (NewHelpFastFood.instance.LevelUnlocked(1))
                {
                    NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.bmpMsg4, null, 4, 4, 1, -1);
                }
            }
        }
        else if (gameObject.CompareTag("Burger"))
        {
            productRate = db.getBurgerPrice();
        }
        else if (gameObject.CompareTag("BL"))
        {
            productRate = db.getBurgerPrice() + db.getLeafPrice();
        }
        else if (gameObject.CompareTag("BT"))
        {
            productRate = db.getBurgerPrice() + db.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BLT"))
        {
            productRate = db.getBurgerPrice() + db.getLeafPrice() + db.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BML"))
        {
            productRate = db.getBurgerPrice() + db.getBurgerMeatPrice() + db.getLeafPrice();
        }
        else if (gameObject.CompareTag("BMT"))
        {
            productRate = db.getBurgerPrice() + db.getBurgerMeatPrice() + db.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BMLT"))
        {
            productRate = db.getBurgerPrice() + db.getBurgerMeatPrice() + db.getLeafPrice() + db.getTomatoPrice();
        }
        else if (gameObject.CompareTag("H"))
        {
            productRate = db.getHotDogPrice();
        }
        else if (gameObject.CompareTag("HD"))
        {
            productRate = db.getHotDogPrice() + db.getHotDogMeatPrice();
        }
        else if (gameObject.CompareTag("HS"))
        {
            productRate = db.getHotDogPrice() + db.getSaucePrice();
        }
        else if (gameObject.CompareTag("HDS"))
        {
            productRate = db.getHotDogPrice() + db.getHotDogMeatPrice() + db.getSaucePrice();
        }
        else if (gameObject.CompareTag("C"))
        {
            productRate = db.getColaPrice();

            # region FromBDFFTutorial
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.colaLifted);
            // Items tagged "C" stand upright while held. EnablingBoxCollider tilts them back to -6
            // degrees when they are set down.
            gameObject.transform.eulerAngles = new Vector3(0, 0, 0);

            if (PlayerPrefs.GetInt("ColaDemoCompleted") != 1)
            {
                if (NewHelpFastFood.instance.LevelUnlocked(1))
                {
                    NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.colaMsg2, null, 7, 7, 1, -1);
                }
            }
            #endregion

        }
        else if (gameObject.CompareTag("P"))
        {
            productRate = db.getPopCornPrice();

            # region FromBDFFTutorial
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.popcornPic);

            if (PlayerPrefs.GetInt("PopCornServed") != 1)
            {
                if (NewHelpFastFood.instance.LevelUnlocked(18))
                {
                    NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.popcornMsg2, null, 18, 18, 18, -3);
                }
            }
            #endregion

        }
        else if (gameObject.CompareTag("N"))
        {
            productRate = db.getNoodlesPrice();
        }
        else if (gameObject.CompareTag("NS"))
        {
            productRate = db.getNoodlesPrice() + db.getSaucePrice();
        }
        else if (gameObject.CompareTag("Fill") || gameObject.CompareTag("LastFill"))
        {
            // Burnt "LastFill" is priced like fresh meat, so trashing it subtracts the same meat
            // price.
            productRate = db.getBurgerMeatPrice();
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.meatLift);
        }
        else if (gameObject.CompareTag("HotDog") || gameObject.CompareTag("HotDogLastFill"))
        {
            productRate = db.getHotDogMeatPrice();
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.meatLift);
        }
        else if (gameObject.CompareTag("Leafs"))
        {
            productRate = db.getLeafPrice();

            if (NewHelpFastFood.instance.LevelUnlocked(11))
            {
                NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.leafMsg, null, 16, 16, 11, -2);
            }
        }
        else if (gameObject.CompareTag("Tomato"))
        {
            productRate = db.getTomatoPrice();

            if (NewHelpFastFood.instance.LevelUnlocked(12))
            {
                NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.tomatoMsg, null, 17, 17, 12, -2);
            }
        }

                                                                   
        // Paused rather than stopped, so InitialSortingLayer can resume the same clip with
        // UnPause.
        if (gameObject.CompareTag("LastFill") || gameObject.CompareTag("HotDogLastFill"))               //To stop burging meat bursting sounds
        {
            audio1.Pause();
        }
    }

    /// <summary>
    /// Re-arms colliders after the item has settled. Items tagged "FreshFill" or "HotDogMeat" keep
    /// the main collider off and all others turn it on. "T" and "L" also turn their child detection
    /// back on, and burnt meat repositions and shows the burnt tip while the first-burn flag is
    /// set.
    /// </summary>
    public void EnablingBoxCollider()
    {
        if (gameObject.CompareTag("FreshFill") || gameObject.CompareTag("HotDogMeat"))                  //Fill detection
        {
            coldr.enabled = false;                                                                      //Disable detection
        }
        else
        {
            coldr.enabled = true;                                                                       //Enable detection
        }
        if (gameObject.name == "T" || gameObject.name == "L")                                           //Sauce or Sauce0 detection
        {
            child0.enabled = true;                                                                      //Enable detection
        }
        if (gameObject.CompareTag("C"))                                                                 //If it is cola
        {
            gameObject.transform.eulerAngles = new Vector3(0, 0, -6);                                   //definite angle to avoid cola spilling
        }
        if (gameObject.CompareTag("LastFill") || gameObject.CompareTag("HotDogLastFill"))               //If item is burnt
        {
            if (PlayerPrefs.GetInt("FastFoodBurnt") != 1)
            {
                // Only the first burn sets FastburstTrigger, so the tip reappears here only after
                // that burn and only until ThrowBurntItemToDustbin records "FastFoodBurnt".
                if (FastburstTrigger)
                {
                    burstMsg.transform.localPosition = burstMsgPosition;
                    NewHelpFastFood.instance.ShowHelp(null, burstMsg, 20, 20, 19, -2);
                }
            }
        }
    }

    /// <summary>
    /// Sends raw burger meat to a plate. A plate qualifies when it is active, not moving, marked
    /// selectable in ItemPlacing.burgerSelected and its tag has no "M". With plates tagged "Burger"
    /// and "BM", both selectable, "Burger" is chosen, since Contains is case-sensitive and "Burger"
    /// has no capital M. isItemBusy keeps later plates in the same scan from matching after the
    /// first one.
    /// </summary>
    public void CheckMeatPlacement()                                                                    //Burger meat matching
    {
        for (int i = 0; i < DatabaseManagement.instance.burgerPlates.Length; i++)
        {
            if (DatabaseManagement.instance.burgerPlates[i].activeInHierarchy && !DatabaseManagement.instance.burgerPlates[i].GetComponent<Movement>().isTweening
                            && ItemPlacing.burgerSelected[i] && !DatabaseManagement.instance.burgerPlates[i].tag.Contains("M")
                            && !gameObject.CompareTag("FreshFill") && !gameObject.CompareTag("LastFill") && !isItemBusy)
            {
                isItemBusy = true;
                meatIndex = i;
                // Reserves the plate so another meat cannot target it during the move. Reposition
                // or burgerMeatSeat set it back to true.
                ItemPlacing.burgerSelected[meatIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                FillPicking();
                // The 0.2 s move calls pauseBurstingMeat on start, so the meat cannot burn while
                // in flight, and Itemsmatching on arrival, which reads the plate the detection
                // trigger reported.
                iTween.MoveTo(gameObject, iTween.Hash("position", DatabaseManagement.instance.burgerPlates[i].transform.position, "time", 0.2f,
                "onstart", "pauseBurstingMeat", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Hot dog counterpart of CheckMeatPlacement. The plate's tag must have no "D", the slot comes
    /// from ItemPlacing.breadOmletteSelected, the move takes 0.25 s and pauseBurstingHotDogMeat
    /// runs at its start.
    /// </summary>
    public void CheckOmlettePlacement()                                                                 //HD/HDS meat matching
    {
        for (int i = 0; i < DatabaseManagement.instance.omlettePlates.Length; i++)
        {
            if (DatabaseManagement.instance.omlettePlates[i].activeInHierarchy && !DatabaseManagement.instance.omlettePlates[i].GetComponent<Movement>().isTweening
                            && ItemPlacing.breadOmletteSelected[i] && !DatabaseManagement.instance.omlettePlates[i].tag.Contains("D")
                            && !gameObject.CompareTag("HotDogMeat") && !gameObject.CompareTag("HotDogLastFill") && !isItemBusy)
            {
                isItemBusy = true;
                eggIndex = i;
                ItemPlacing.breadOmletteSelected[eggIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                HotDogMeatPicking();
                iTween.MoveTo(gameObject, iTween.Hash("position", DatabaseManagement.instance.omlettePlates[i].transform.position, "time", 0.25f,
                "onstart", "pauseBurstingHotDogMeat", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// A leaf needs a plate that already has meat ("M" in the tag) and no leaf ("L"). "BM" and
    /// "BMT" qualify, "BML" and "Burger" do not. No plate slot is reserved, unlike meat.
    /// </summary>
    public void AddLeafToBurger()                                                                       //Leaf matching
    {
        for (int i = 0; i < DatabaseManagement.instance.burgerPlates.Length; i++)
        {
            if (DatabaseManagement.instance.burgerPlates[i].activeInHierarchy && !DatabaseManagement.instance.burgerPlates[i].GetComponent<Movement>().isTweening
                            && !DatabaseManagement.instance.burgerPlates[i].tag.Contains("L") && !isItemBusy
                            && DatabaseManagement.instance.burgerPlates[i].tag.Contains("M"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DatabaseManagement.instance.burgerPlates[i].transform.position,
                    "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Same rule as AddLeafToBurger with "T": the plate must contain "M" and not "T", so "BML"
    /// qualifies and "BMT" does not.
    /// </summary>
    public void AddTomatoToBurger()                                                                     //Tomato matching
    {
        for (int i = 0; i < DatabaseManagement.instance.burgerPlates.Length; i++)
        {
            if (DatabaseManagement.instance.burgerPlates[i].activeInHierarchy && !DatabaseManagement.instance.burgerPlates[i].GetComponent<Movement>().isTweening
                            && !DatabaseManagement.instance.burgerPlates[i].tag.Contains("T") && !isItemBusy
                            && DatabaseManagement.instance.burgerPlates[i].tag.Contains("M"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DatabaseManagement.instance.burgerPlates[i].transform.position,
                    "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Serves to the first active order in MainGameController.activeProd whose tag equals this
    /// item's tag, unless the game has finished. The searched latch stops any later matching order
    /// from being claimed in the same scan. An empty list gets a punch feedback instead.
    /// </summary>
    public void ServeItem()                                                                             //Searching active products
    {
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag && !searched
                && !MainGameController.instance.gameFinished)
            {
                isTweening = true;
                searched = true;
                coldr.enabled = false;
                // Destroying the rigidbody keeps the item out of physics while it flies. RR and
                // OnDisable add a kinematic one back to plates.
                Destroy(GetComponent<Rigidbody>());
                UpdateSortingLayer();
                CalculateProductRate();
                StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
            }
            else if (i == MainGameController.activeProd.Count - 1)
            {
                PunchItem();
            }
        }
        if (MainGameController.activeProd.Count == 0)
        {
            PunchItem();
        }
    }

    /// <summary>
    /// Removes the claimed order from activeProd before the move, so no other item can claim it.
    /// The index is kept so OrdersChecking or trash can reinsert the order where it was.
    /// </summary>
    IEnumerator StartServing(int index, GameObject obj)                                                 //Tweenposition to customer product
    {
        dummyObjIndex = index;
        dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
        // A zero-second wait still defers the move to a later frame, after the calling method has
        // returned.
        yield return new WaitForSeconds(0f);
        // The 0.3 s move ends in OrdersChecking. The collider comes back on 0.15 s in, halfway
        // through the flight and before that check runs.
        iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));
        yield return new WaitForSeconds(0.15f);
        coldr.enabled = true;
    }

    /// <summary>
    /// Gives shake feedback when an action has no valid target. Items named "T", "L" or "Sauce"
    /// shake their parent object, and all others shake themselves, by 300 on x and y for 1 s.
    /// </summary>
    private void PunchItem()                                                                            //Punching item 
    {
        GameObject obj = null;
        float punchScale = 0;
        if (gameObject.name == "T" || gameObject.name == "L" || gameObject.name == "Sauce")
        {
            obj = transform.parent.gameObject;
            punchScale = 300;
        }
        else
        {
            obj = gameObject;
            punchScale = 300;
        }
        iTween.PunchScale(obj, iTween.Hash("x", punchScale, "y", punchScale, "time", 1f));
    }

    /// <summary>
    /// Does nothing until the PlayerPrefs key "FastFoodLevel1" is 1.
    /// </summary>
    public void ThrowBurgerToDustbin()                                                                  //Throw burger in dustbin script
    {
        if (PlayerPrefs.GetInt("FastFoodLevel1") == 1)
        {
            ThrowToDustbin();
        }
    }

    public void ThrowBreadToDustbin()                                                                   //Throw HD in dustbin script
    {
        if (PlayerPrefs.GetInt("FastFoodLevel2") == 1)
        {
            ThrowToDustbin();
        }
    }

    /// <summary>
    /// At unlocked level 4 or 8 the throw waits for that level's PlayerPrefs key. At any other
    /// level it goes ahead straight away.
    /// </summary>
    public void ThrowNoodlesToDustbin()                                                                 //Throw NP in dustbin script
    {
        switch (DatabaseManagement.instance.getLevelUnlocked())
        {
            case 4:
                {
                    if (PlayerPrefs.GetInt("FastFoodLevel4") == 1)
                    {
                        ThrowToDustbin();
                    }
                    break;
                }
            case 8:
                {
                    if (PlayerPrefs.GetInt("FastFoodLevel8") == 1)
                    {
                        ThrowToDustbin();
                    }
                    break;
                }
            default:
                {
                    ThrowToDustbin();
                    break;
                }
        }
    }

    public void ThrowMeatToDustbin()                                                                    //Burger non burnt item in dustibn script
    {
        if (PlayerPrefs.GetInt("FastFoodLevel1") == 1)
        {
            ThrowBurntItemToDustbin();
        }
    }

    public void ThrowOmletteToDustbin()                                                                 //HotDog non burnt item in dustibn script
    {
        if (PlayerPrefs.GetInt("FastFoodLevel2") == 1)
        {
            ThrowBurntItemToDustbin();
        }
    }

    /// <summary>
    /// An item thrown while an active order carries the same tag is served to that order through
    /// StartServing instead of being trashed. With no active orders, anything not tagged "Plates"
    /// flies straight to the dustbin.
    /// </summary>
    public void ThrowToDustbin()                                                                        //Common function for throwing item in dustbin n plate menu
    {
        if (MainGameController.activeProd.Count > 0)
        {
            for (int i = 0; i < MainGameController.activeProd.Count; i++)
            {
                if (MainGameController.activeProd[i].tag == gameObject.tag)
                {
                    Destroy(GetComponent<Rigidbody>());
                    UpdateSortingLayer();
                    CalculateProductRate();
                    StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
                    // Stops at the first matching order, so one item serves one order.
                    break;
                }
                else if (!gameObject.CompareTag("Plates"))
                {
                    if (GetComponent<Rigidbody>() != null)
                    {
                        Destroy(GetComponent<Rigidbody>());
                    }
                    UpdateSortingLayer();
                    CalculateProductRate();
                    StartCoroutine(ItemThrowingToDustbin());
                }
            }
        }
        else if (!gameObject.CompareTag("Plates"))
        {
            if (GetComponent<Rigidbody>() != null)
            {
                Destroy(GetComponent<Rigidbody>());
            }
            UpdateSortingLayer();
            CalculateProductRate();
            StartCoroutine(ItemThrowingToDustbin());
        }
    }

    /// <summary>
    /// Acts only on burnt tags. The first time, it also shows the burnt tip and stores
    /// "FastFoodBurnt" = 1, which ends the first-burn tips read by EnablingBoxCollider and the burn
    /// coroutines.
    /// </summary>
    public void ThrowBurntItemToDustbin()                                                               //Common function for throwing burnt item in dustbin only
    {
        if (gameObject.tag == "LastFill" || gameObject.tag == "HotDogLastFill")
        {
            if (GetComponent<Rigidbody>() != null)
            {
                Destroy(GetComponent<Rigidbody>());
            }
            UpdateSortingLayer();
            CalculateProductRate();

            if (PlayerPrefs.GetInt("FastFoodBurnt") != 1)
            {
                NewHelpFastFood.instance.ShowHelp(burstMsg, null, 21, 21, 19, -2);
                PlayerPrefs.SetInt("FastFoodBurnt", 1);

                if (burstMsg.activeInHierarchy)
                {
                    burstMsg.SetActive(false);
                }
            }
            StartCoroutine(ItemThrowingToDustbin());
        }
    }

    /// <summary>
    /// Clears isItemBusy so the item can be matched again after it resets. It then moves for 0.3 s
    /// to a point offset by (0.8, 1.8, 0) from the dustbin's world position, and CheckingDustbin
    /// runs on arrival.
    /// </summary>
    IEnumerator ItemThrowingToDustbin()                                                                 //Updating dustbin position to item
    {
        if (isItemBusy)
        {
            isItemBusy = false;
        }
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0),
            "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
    }

    /// <summary>
    /// A kinematic rigidbody without gravity lets the plate take part in Unity trigger events such
    /// as OnTriggerStay without being moved by physics.
    /// </summary>
    private void AddRigidbody()                                                                         //Attaching rigidbody
    {
        gameObject.AddComponent<Rigidbody>();
        Rigidbody rbody = GetComponent<Rigidbody>();
        rbody.useGravity = false;
        rbody.isKinematic = true;
    }

    public void ReleaseAndReposition()                                                                  //Calling RR function
    {
        RR();
    }

    /// <summary>
    /// Sends an item home: plates named "B0", "H0" or "N0" regain a rigidbody if they lack one, "T"
    /// and "L" lose child detection and may show their tips, and a 0.5 s tween returns the item to
    /// initialPos unless itemReset is set. Items tagged "C" and "P" may also show their tutorial
    /// tip.
    /// </summary>
    private void RR()                                                                                   //Releasing and repositioning function
    {
        if (GetComponent<Rigidbody>() == null)                                                          //Getting rigidbody component to plate items only
        {
            if (gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0")
            {
                AddRigidbody();
            }
        }
        if (gameObject.name == "T" || gameObject.name == "L")                                            //Disable detection for "Leaf" and "Tomato" items
        {
            child0.enabled = false;

            if (NewHelpFastFood.instance.LevelUnlocked(11))
            {
                if (PlayerPrefs.GetInt("FastFoodLevel11") != 1)
                {
                    NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.leafMsg, 16, 16, 11, -2);
                }
            }
            if (NewHelpFastFood.instance.LevelUnlocked(12))
            {
                if (PlayerPrefs.GetInt("FastFoodLevel12") != 1)
                {
                    NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.tomatoMsg, 17, 17, 12, -2);
                }
            }
        }
        // itemReset is set only after the item has been snapped to initialPos directly, and
        // tweening again would restart from that same spot.
        if (!itemReset)
        {
            finalPos = transform.localPosition;                                                         //Getting current position
            tweenPos.duration = 0.5f;                                                                   //Updating duration
            tweenPos.ResetToBeginning();                                                                //Start from current position
            tweenPos.from = finalPos;                                                                   //From current position
            tweenPos.to = initialPos;                                                                   //To initial position
            tweenPos.PlayForward();                                                                     //Start its movement
        }
        if (gameObject.CompareTag("C") && PlayerPrefs.GetInt("ColaDemoCompleted") != 1)
        {                                                                                               //Demo screen for BDFF tutorial
            if (NewHelpFastFood.instance.LevelUnlocked(1))
            {
                NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.colaMsg2, 7, 7, 1, -1);
            }
        }

        if (gameObject.CompareTag("P") && PlayerPrefs.GetInt("PopCornServed") != 1)
        {                                                                                               //Demo screen for BDFF tutorial
            if (NewHelpFastFood.instance.LevelUnlocked(18))
            {
                NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.popcornMsg2, 18, 18, 18, -3);
            }
        }
    }

    /// <summary>
    /// Arrival handler of the dustbin move. It picks the slot arrays that trash should free from
    /// the tag group. Items tagged "Sauce", "Leafs", "Tomato" and "C" pass empty arrays because
    /// they hold no plate slot.
    /// </summary>
    public void CheckingDustbin()                                                                       //Checking the items in dustbin order
    {
        if (gameObject.CompareTag("Burger") || gameObject.CompareTag("BL") || gameObject.CompareTag("BT") || gameObject.CompareTag("BLT") ||
            gameObject.CompareTag("BM") || gameObject.CompareTag("BML") || gameObject.CompareTag("BMLT") || gameObject.CompareTag("BMT"))
        {
            trash(ItemPlacing.PlatePositions, ItemPlacing.AvailablePositions, gameObject, productRate);
        }
        else if (gameObject.CompareTag("H") || gameObject.CompareTag("HS") || gameObject.CompareTag("HD") || gameObject.CompareTag("HDS"))
        {
            trash(ItemPlacing.HDPlatePositions, ItemPlacing.HDAvailablePositions, gameObject, productRate);
        }
        else if (gameObject.CompareTag("N") || gameObject.CompareTag("NS"))
        {
            trash(ItemPlacing.NoodlesPlatePositions, ItemPlacing.NoodlesAvailablePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("Sauce"))
        {
            // Zero-length arrays make trash's slot-freeing loop run no iterations.
            trash(new Vector3[0], new bool[0], gameObject, productRate);
        }
        else if (gameObject.CompareTag("Leafs") || gameObject.CompareTag("Tomato"))
        {
            trash(new Vector3[0], new bool[0], gameObject, productRate);
        }
        else if (gameObject.CompareTag("Fill") || gameObject.CompareTag("LastFill"))
        {
            trash(ItemPlacing.MeatPlatePositions, ItemPlacing.MeatAvailablePositions, gameObject, productRate);
        }
        else if (gameObject.CompareTag("HotDog") || gameObject.CompareTag("HotDogLastFill"))
        {
            trash(ItemPlacing.HotDogPlatePositions, ItemPlacing.HotDogAvailablePositions, gameObject, productRate);
        }
        else if (gameObject.CompareTag("P"))
        {
            // Popcorn frees its slot in PopCornMachine's arrays rather than ItemPlacing's.
            trash(PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("C"))
        {
            trash(new Vector3[0], new bool[0], gameObject, productRate);
        }
    }

    /// <summary>
    /// Arrival handler of a move to a plate. It looks up the held ingredient's tag against the
    /// detected plate's tag. A valid pair gives the plate a new tag and sprite: Leafs on "BT"
    /// becomes "BLT", Fill on "BL" becomes "BML". Any other pair, or no detected plate, sends the
    /// item back through Reposition.
    /// </summary>
    public void Itemsmatching()                                                                         //Checking the freshly detected items/fill not plate items
    {
        isItemBusy = false;                                                                             //Initial function
        if (itemMatchingProdDetected != null)                                                           //If freshly picked item detection is notnull
        {
            SpriteRenderer prodSprite = itemMatchingProdDetected.GetComponent<SpriteRenderer>();        //Getting sprite of freshly picked product
            if (gameObject.CompareTag("Leafs"))                                                         //If product leaf
            {
                if (itemMatchingProdDetected.CompareTag("Burger"))                                      //Leaf + burger = burger with leaf
                {
                    // Sprites load by name from the first loaded asset bundle, and the name comes
                    // from the database, so the plate art follows the currently selected
                    // ingredients.
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBLImage());
                    itemMatchingProdDetected.gameObject.tag = "BL";

                    if (NewHelpFastFood.instance.LevelUnlocked(11) && PlayerPrefs.GetInt("FastFoodLevel11") != 1)
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.leafMsg, null, 16, 16, 11, -2);
                        // Storing the key makes this tip one-off. Later leaf-on-burger matches
                        // skip it.
                        PlayerPrefs.SetInt("FastFoodLevel11", 1);
                    }
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BT"))                                     //Leaf + burger with tomato = burger with tomato, leaf 
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBLTImage());
                    itemMatchingProdDetected.gameObject.tag = "BLT";
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BM"))                                     //Leaf + burger with meat = leaf, burger with meat 
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMLImage());
                    itemMatchingProdDetected.gameObject.tag = "BML";

                    if (NewHelpFastFood.instance.LevelUnlocked(11) && PlayerPrefs.GetInt("FastFoodLevel11") != 1)
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.leafMsg, null, 16, 16, 11, -2);
                        PlayerPrefs.SetInt("FastFoodLevel11", 1);
                    }
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BMT"))                                    //Leaf + burger with meat and tomato = leaf, meat, tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "BMLT";
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else
                {
                    Reposition();
                }
                // Leaf and tomato are reused rather than sent away: hidden, snapped to initialPos,
                // marked itemReset so RR skips its tween, tween duration set to 0, and re-armed
                // through EnablingBoxCollider and InitialSortingLayer.
                spritee.enabled = false;
                transform.localPosition = initialPos;
                itemReset = true;
                tweenPos.duration = 0f;
                EnablingBoxCollider();
                InitialSortingLayer();
            }
            else if (gameObject.CompareTag("Tomato"))                                                   //If product tomato
            {
                if (itemMatchingProdDetected.CompareTag("Burger"))                                      //Tomato + burger = burger with tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBTImage());
                    itemMatchingProdDetected.gameObject.tag = "BT";

                    if (NewHelpFastFood.instance.LevelUnlocked(12) && PlayerPrefs.GetInt("FastFoodLevel12") != 1)
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.tomatoMsg, null, 17, 17, 12, -2);
                        PlayerPrefs.SetInt("FastFoodLevel12", 1);
                    }
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BM"))                                     //Tomato + burger with meat = burger with meat,tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMTImage());
                    itemMatchingProdDetected.gameObject.tag = "BMT";

                    if (NewHelpFastFood.instance.LevelUnlocked(12) && PlayerPrefs.GetInt("FastFoodLevel12") != 1)
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.tomatoMsg, null, 17, 17, 12, -2);
                        PlayerPrefs.SetInt("FastFoodLevel12", 1);
                    }
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BL"))                                     //Tomato + burger with leaf = burger with tomato,leaf
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBLTImage());
                    itemMatchingProdDetected.gameObject.tag = "BLT";

                    if (NewHelpFastFood.instance.LevelUnlocked(12) && PlayerPrefs.GetInt("FastFoodLevel12") != 1)
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.tomatoMsg, null, 17, 17, 12, -2);
                        PlayerPrefs.SetInt("FastFoodLevel12", 1);
                    }
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else if (itemMatchingProdDetected.CompareTag("BML"))                                    //Tomato + burger with leaf and meat = burger with leaf,meat,tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "BMLT";
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.tomatoDrop);
                }
                else
                {
                    Reposition();
                }
                spritee.enabled = false;
                transform.localPosition = initialPos;
                itemReset = true;
                tweenPos.duration = 0f;
                EnablingBoxCollider();
                InitialSortingLayer();
            }
            else if (gameObject.CompareTag("Fill"))                                                     //If product meat/meat with fill
            {
                if (itemMatchingProdDetected.CompareTag("Burger"))                                      //Meat + burger = burger with meat
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMImage());
                    itemMatchingProdDetected.tag = "BM";
                    // itemPicked is still true here because UpdateSortingLayer set it in
                    // CheckMeatPlacement and nothing has dropped the item since.
                    if (itemPicked)
                    {
                        if (PlayerPrefs.GetInt("FastFoodBMServed") != 1)
                        {
                            if (NewHelpFastFood.instance.LevelUnlocked(1))
                            {
                                NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.bmpMsg4, 4, 4, 1, -1);
                            }
                        }
                    }
                    // Frees the plate and the pan slot, rescales the plate for its position and
                    // deactivates the meat.
                    burgerMeatSeat();

                    if (NewHelpFastFood.instance.LevelUnlocked(11))
                    {
                        if (PlayerPrefs.GetInt("FastFoodLevel11") != 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.leafMsg, 16, 0, 11, -2);
                        }
                    }
                    if (NewHelpFastFood.instance.LevelUnlocked(12))
                    {
                        if (PlayerPrefs.GetInt("FastFoodLevel12") != 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.tomatoMsg, 17, 0, 12, -2);
                        }
                    }
                }
                else if (itemMatchingProdDetected.CompareTag("BT"))                                     //Meat + burger with tomato = burger with meat,tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMTImage());
                    itemMatchingProdDetected.gameObject.tag = "BMT";
                    burgerMeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BL"))                                     //Meat + burger with leaf = burger with leaf,meat
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMLImage());
                    itemMatchingProdDetected.gameObject.tag = "BML";
                    burgerMeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BLT"))                                    //Meat + burger with leaf and tomato = burger with leaf,meat,tomato
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getBMLTImage());
                    itemMatchingProdDetected.gameObject.tag = "BMLT";
                    burgerMeatSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("HotDog"))                                                   //If product is hotdogmeat
            {
                if (itemMatchingProdDetected.CompareTag("H"))                                           //Meat + bread withhotdog = hotdog
                {
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getHHCImage());
                    itemMatchingProdDetected.tag = "HD";
                    hotDogMeatSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("HS"))                                     //Meat + bread with sauce = bread with meat,sauce
                {
                    // The sprite name is built by concatenation: a hypothetical hdIngredient of
                    // "X" would load "XS0".
                    prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.hdIngredient + "S" + "0");
                    itemMatchingProdDetected.gameObject.tag = "HDS";
                    hotDogMeatSeat();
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
    /// Tweens the item home over 0.5 s. For raw meat it also sets the plate it had reserved back to
    /// selectable, so a failed match does not leave that plate locked.
    /// </summary>
    private void Reposition()                                                                           //To Plate/Machine position
    {
        finalPos = transform.localPosition;                                                             //Getting current position
        tweenPos.duration = 0.5f;                                                                       //Updating duration
        tweenPos.ResetToBeginning();                                                                    //Start from current position
        tweenPos.from = finalPos;                                                                       //From current position
        tweenPos.to = initialPos;                                                                       //To initial position
        tweenPos.PlayForward();                                                                         //Start its movement

        if (gameObject.name == "FreshFill")                                                             //If fresh matching not completed
        {
            ItemPlacing.burgerSelected[meatIndex] = true;                                               //Assigning available position for burger meat
        }
        else if (gameObject.name == "HotDogMeat")                                                       //If fresh matching not completed
        {
            ItemPlacing.breadOmletteSelected[eggIndex] = true;                                          //Assigning available position for HD meat
        }
    }

    /// <summary>
    /// Completes a burger meat placement. It makes the plate selectable again, frees the meat's pan
    /// slot, scales the plate by its position and hides the meat. SetActive(false) then runs
    /// OnDisable, which resets colour and position.
    /// </summary>
    private void burgerMeatSeat()                                                                       //Meat HD detection and placement above plate
    {
        ItemPlacing.burgerSelected[meatIndex] = true;                                                   //Placing freshly matched to bun as available position
        FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.meatPlaced);

        for (int i = 0; i < ItemPlacing.MeatPlatePositions.Length; i++)                                 //It check all meat seat with initial/tweenpose position to detect available meat position
        {
            // Each axis is rounded to an int before the compare, so small float drift still
            // matches: (-120.3, 55.6, 0) and (-120, 56, 0) both become (-120, 56, 0).
            if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) ==
                new Vector3(Mathf.RoundToInt(ItemPlacing.MeatPlatePositions[i].x), Mathf.RoundToInt(ItemPlacing.MeatPlatePositions[i].y),
                Mathf.RoundToInt(ItemPlacing.MeatPlatePositions[0].z)))
            {
                ItemPlacing.MeatAvailablePositions[i] = true;
            }
        }
        // The plate's scale is chosen by exact match on three fixed local positions. A plate
        // anywhere else keeps its current scale.
        if (itemMatchingProdDetected.transform.localPosition == new Vector3(-254, -1258, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(450, 450, 1);
        }
        else if (itemMatchingProdDetected.transform.localPosition == new Vector3(-208, -824, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(425, 425, 1);
        }
        else if (itemMatchingProdDetected.transform.localPosition == new Vector3(-164, -456, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(400, 400, 1);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hot dog counterpart of burgerMeatSeat, using breadOmletteSelected, HotDogPlatePositions and
    /// HotDogAvailablePositions, and its own three position and scale pairs.
    /// </summary>
    private void hotDogMeatSeat()                                                                       //HD/HDS matching cases
    {
        ItemPlacing.breadOmletteSelected[eggIndex] = true;                                              //Placing freshly matched to bread as available position
        FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.meatPlaced);

        for (int i = 0; i < ItemPlacing.HotDogPlatePositions.Length; i++)                               //It check all HotDog meat seat with initial/tweenpose position to detect available HD meat position
        {
            if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) ==
                   new Vector3(Mathf.RoundToInt(ItemPlacing.HotDogPlatePositions[i].x), Mathf.RoundToInt(ItemPlacing.HotDogPlatePositions[i].y),
                   Mathf.RoundToInt(ItemPlacing.HotDogPlatePositions[0].z)))
            {
                ItemPlacing.HotDogAvailablePositions[i] = true;
            }
        }
        if (itemMatchingProdDetected.transform.localPosition == new Vector3(533, -1304, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(500, 500, 1);
        }
        else if (itemMatchingProdDetected.transform.localPosition == new Vector3(517, -888, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(475, 475, 1);
        }
        else if (itemMatchingProdDetected.transform.localPosition == new Vector3(507, -500, 0))
        {
            itemMatchingProdDetected.transform.localScale = new Vector3(450, 450, 1);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Arrival handler of a serve move. Burger, hot dog and noodle items deliver only when their
    /// tag equals the detected order's tag and that order is on layer 10. Items tagged "C" and "P"
    /// deliver whenever an order was detected. With no detection, the order is put back into
    /// activeProd and the item goes home.
    /// </summary>
    public void OrdersChecking()                                                                        //Delivery customer orders function
    {
        if (productDetected != null)                                                                    //Having customer product detetion
        {
            if (gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10)              //Correct product matching
            {
                if (gameObject.CompareTag("Burger") || gameObject.CompareTag("BM") || gameObject.CompareTag("BML") || gameObject.CompareTag("BMLT") ||
                    gameObject.CompareTag("BMT"))                                                        //If burger
                {
                    orderDelivery(productDetected, ItemPlacing.PlatePositions, ItemPlacing.AvailablePositions, productRate);
                }
                if (gameObject.CompareTag("H") || gameObject.CompareTag("HD") || gameObject.CompareTag("HDS"))//if hotdog
                {
                    orderDelivery(productDetected, ItemPlacing.HDPlatePositions, ItemPlacing.HDAvailablePositions, productRate);
                }
                if (gameObject.CompareTag("N") || gameObject.CompareTag("NS"))                          //if noodles
                {
                    orderDelivery(productDetected, ItemPlacing.NoodlesPlatePositions, ItemPlacing.NoodlesAvailablePosition, productRate);
                }
            }
            if (gameObject.CompareTag("C"))                                                             //if cola
            {
                orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
            }
            if (gameObject.CompareTag("P"))                                                             //if popcorn
            {
                orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
            }
            // Cleared so a detection from this serve cannot carry over into the next one.
            productDetected = null;                                                                     //No usage after this.
        }
        else                                                                                            //Happens when no customer product detection. wrong item serve
        {
            // Puts the order back at the index it was taken from, so the list order seen by
            // ServeItem is kept.
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);                              //Insert again.
            RR();
        }
        // Re-opens ServeItem for this item whether or not the delivery took place.
        searched = false;                                                                               //Initial function.
    }

    /// <summary>
    /// Delivers only while the customer's healthbar.counter is above 0. It adds the price to the
    /// seat's temporary PlayerPrefs score, reduces customerNeeds, hides the order, re-lists the
    /// customer's other active needs, refills patience, records the tag in itemsServed and frees
    /// the item's slot. The item is then hidden, or destroyed for tags "C" and "P".
    /// </summary>
    private void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)//Deliverying procedure
    {
        CustomerController custCntlr = deliveryItem.transform.root.GetComponent<CustomerController>();   //Getting customercontroller of concerned customer

        if (custCntlr.healthbar.counter > 0)                                                          //If customer wait timer >0
        {
            if (custCntlr.customerNeeds >= 1 && custCntlr.customerNeeds <= 3)                           //One to three items left to serve
            {
                // For example, with "Temp2" holding 30 and a price of 12, seat 2 now stores 42.
                // Points are added only while customerNeeds is between 1 and 3.
                PlayerPrefs.SetInt("Temp" + custCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCntlr.mySeatIndex) + price);//Temprory saving concerned score
            }
            custCntlr.customerNeeds -= 1;                                                               //Order needs deducting
            custCntlr.customerNeedProducts.Remove(deliveryItem);                                        //Updating removing order from customer orders needs
            spritee.sprite = null;                                                                      //Reseting the item sprite to none
            deliveryItem.GetComponent<TweenScale>().PlayReverse();                                      //Customer product tweening back to no scale
            deliveryItem.SetActive(false);                                                              //Setting it false becauase it is shortest way than Object.Destroy()

            for (int i = 0; i < custCntlr.customerNeedProducts.Count; i++)                              //if customer needs more items afetr serving it updating
            {
                // The Contains check stops duplicates: with needs [A, B] and A already listed,
                // only B is added.
                if (custCntlr.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(custCntlr.customerNeedProducts[i]))//on active list
                {
                    MainGameController.activeProd.Add(custCntlr.customerNeedProducts[i]);               //Adding again
                }
            }
            custCntlr.fillCustomerPatience();                                                           //Increasing waiting time after serving
            if (gameObject.tag == "C")                                                                  //If product served is cola and spriteless
            {
                FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.itemServed);

                if (PlayerPrefs.GetInt("ColaDemoCompleted") != 1 )
                {
                    if (NewHelpFastFood.instance.LevelUnlocked(1))
                    {
                        NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.colaMsg2, null, 7, 7, 1, -2);
                        PlayerPrefs.SetInt("ColaDemoCompleted", 1);                                     //Once BDFF tutorial should not activate
                    }
                }
            }
            custCntlr.orderIsOk_(custCntlr.mySeatIndex);                                                //Product matching
            gameCntlr.itemsServed.Add(gameObject.tag);                                                  //Adding served item to dummy list
            // Frees the slot whose rounded position equals initialPos, so a new item can be placed
            // there.
            for (int i = 0; i < itemPositions.Length; i++)                                              //It check all seat with initial/tweenpose position to detect available position
            {
                if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) ==
                    new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z)))
                {
                    itemState[i] = true;
                }
            }
            if (gameObject.CompareTag("C"))                                                             //If order product is cola
            {
                // A served cola leaves an empty glass behind. A new glass is created from
                // Resources, given the sprite named by db.getCola() + "empty", parented under
                // uiRoot at initialPos with scale 400, and handed to fillEmptyGlass.
                GameObject emptyG = Instantiate(Resources.Load("_FastFood/emptyGlass", typeof(GameObject))) as GameObject;//New object cola gla
                emptyG.GetComponent<SpriteRenderer>().sprite                                            //Assigning glass sprite
                    = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getCola() + "empty");
                emptyG.transform.parent = uiRoot.transform;                                             //Assigning UIRoot as parent
                emptyG.transform.localScale = new Vector3(400, 400, 0);                                 //Assigning scale
                emptyG.transform.localPosition = initialPos;                                            //Assigning initial position in plate
                emptyG.GetComponent<AudioSource>().volume = db.getSound();                              //getting SFX volume
                gameCntlr.fillEmptyGlass(emptyG, true, initialPos, emptyG.transform.localScale);        //fill empty glass with cola
                FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.colaServed);
            }
            else if (gameObject.CompareTag("P") && PlayerPrefs.GetInt("FastFoodLevel18") != 1)
            {
                if (PlayerPrefs.GetInt("PopCornServed") != 1)
                {
                    PlayerPrefs.SetInt("PopCornServed", 1);
                }
            }
            // The collider is restored before deactivation so the next OnEnable snapshots the
            // normal size as its baseline.
            if (!gameObject.CompareTag("C") && !gameObject.CompareTag("P"))                             //If condiment product
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.SetActive(false);
            }
            else                                                                                        //If glass related product
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Removes a thrown item. It reinserts its order if ServeItem had claimed one, plays the
    /// dustbin sound, subtracts the price, silences raw meat, closes the dustbin visuals, hides
    /// meat and noodle children, then resets, hides or destroys the item and frees its slot.
    /// </summary>
    private void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)//Throw items in dustbin procedure
    {
        // searched is set only by ServeItem, so only an order that ServeItem took out of
        // activeProd is put back.
        if (searched)                                                                                   //if trashed item from customer product
        {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);                              //inserting to active list
        }
        Dustbin.instance.playMusic();                                                                   //play dustbin SFX
        gameCntlr.decreaseScoreBoard(productPrice);                                                     //minus score which is related to trashing
        if (gameObject.name == "FreshFill" || gameObject.name == "HotDogMeat")                          //if it is raw meat
        {
            trashItem.GetComponent<AudioSource>().Stop();                                               //stopping raw meat cooking SFX
        }
        if (gameObject.CompareTag("Leafs") || gameObject.CompareTag("Tomato"))                          //if it is condiments 
        {
            spritee.enabled = false;                                                                    //hide visible
            transform.localPosition = initialPos;                                                       //Reposition
            // Setting Dustbin.activate to false, loading the closed sprite, hiding the glow and
            // punching the bin by 0.2 on y over 1 s all return the dustbin to its closed look
            // after each throw.
            Dustbin.activate = false;                                                                   //not allowing our "Dustbin.cs" script
            dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("dustBinClose");//assigning dustbin close sprite
            dustbinGlow.SetActive(false);                                                               //hiding dustbin glow
            iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1f));            //punching dustbin
        }
        else if (gameObject.CompareTag("C"))                                                            //if it is cola
        {
            FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.colaDrop);
            // Trashing a cola still leaves a refilled glass at its home position, the same as
            // serving one.
            GameObject emptyG = Instantiate(Resources.Load("_FastFood/emptyGlass", typeof(GameObject))) as GameObject;//Creating new cola object
            emptyG.GetComponent<SpriteRenderer>().sprite                                                //Assigning sprite
                = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(db.getCola() + "empty");
            emptyG.transform.parent = uiRoot.transform;                                                 //Assigning UIRoot as parent
            emptyG.transform.localScale = new Vector3(400, 400, 0);                                     //Default scale
            emptyG.transform.localPosition = initialPos;                                                //Default position
            emptyG.GetComponent<AudioSource>().volume = db.getSound();                                  //Getting SFX volumr
            gameCntlr.fillEmptyGlass(emptyG, true, initialPos, emptyG.transform.localScale);            //fill empty glass with cola
            Dustbin.activate = false;                                                                   //not allowing our "Dustbin.cs" script
            dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("dustBinClose");//assigning dustbin close sprite
            dustbinGlow.SetActive(false);                                                               //hiding dustbin glow
            iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1f));            //punching dustbin
        }
        else                                                                                            //remaining items
        {
            Dustbin.activate = false;                                                                   //not allowing our "dustbin.cs" script
            dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("dustBinClose");//assigning dustbin close sprite
            dustbinGlow.SetActive(false);                                                               //hiding dustbin glow
            iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1f));            //punching dustbin
        }

        if (trashItem.CompareTag("LastFill") || trashItem.CompareTag("HotDogLastFill")) 
        {
            // Hides children 0 to 3, the visual states cached as GoChild0 to GoChild3. Child 4,
            // the detection collider, is left as it is.
            for (int i = 0; i < 4; i++)
            {
                                                                                                        //If the item is burst meat and wanted to throw it dustbin
                trashItem.transform.GetChild(i).gameObject.SetActive(false);
                                                                                                        //then explosion effect should not meat only childs of burst mea will removed
            }
        }

        if (trashItem.CompareTag("Fill") || trashItem.CompareTag("HotDog"))                             //disabling meat when it is trashed
        {
            for (int i = 0; i < 4; i++)
            {
                trashItem.transform.GetChild(i).gameObject.SetActive(false);                            //meat and childs of it will disabled
            }
        }
        else if (trashItem.CompareTag("N") || trashItem.CompareTag("NS"))                               //disabling fire noodles effect when it is trashed
        {
            trashItem.transform.GetChild(0).gameObject.SetActive(false);                                //Fire particle system will be disabled
            Dustbin.activate = false;                                                                   //not allowing our "dustbin.cs" script
        }
        else if (trashItem.CompareTag("P"))                                                             //When popcorn trashed
        {
            Dustbin.activate = false;                                                                   //not allowing our "dustbin.cs" script
            dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("dustBinClose");//assigning dustbin close sprite
        }

        // Leaf and tomato are reset in place and stay enabled, the same as after a successful
        // match in Itemsmatching.
        if (gameObject.CompareTag("Leafs") || gameObject.CompareTag("Tomato"))                          //Leaf or tomato trashed
        {
            itemReset = true;                                                                           //let them reset by box collider
            tweenPos.duration = 0f;
            EnablingBoxCollider();
            InitialSortingLayer();
        }
        else if (!gameObject.CompareTag("C") && !gameObject.CompareTag("P"))                            //remaining all as non glass
        {
            coldr.size = coldrSize;                                                                     //default box size
            coldr.center = coldrCenter;                                                                 //default box position
            gameObject.transform.position = initialPos;                                                 //reposition
            gameObject.SetActive(false);                                                                //In sccene hide it
        }
        else if (gameObject.CompareTag("C") || gameObject.CompareTag("P"))                              //glass related
        {
            Destroy(gameObject);
        }
        // For tags "C" and "P" this still runs after Destroy, because Unity removes the object at
        // the end of the frame and initialPos can still be read.
        for (int i = 0; i < itemPositions.Length; i++)                                                  //Detecting item position and reassigning it as available
        {
            if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) ==
                    new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z)))
            {
                itemState[i] = true;
            }
        }
    }

    public void NoodlesPicking()
    {
        if (PlayerPrefs.GetInt("FastFoodLevel4") != 1)
        {
            if (NewHelpFastFood.instance.LevelUnlocked(4))
            {
                NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.npMsg2, null, 13, 13, 4, -1);
            }
        }
    }

    public void NoodlesReleasing()
    {

    }

    public void generateBurstMeatMthd()
    {
        // Starts burger meat cooking with a 10-second threshold before it burns.
        StartCoroutine(generateBurstMeat(10));
    }

    /// <summary>
    /// Colour cycling is started only while the object is active, since StartCoroutine on an
    /// inactive object fails. The handle is kept so the loop can be stopped later.
    /// </summary>
    public void StartMeatColorChanging()                                                                //Burning effect till 10seconds
    {
        if (gameObject.activeInHierarchy)
        {
            burgerMeatColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }

    /// <summary>
    /// Stops the colour loop and ends the burn loop on its next frame check, then restores white.
    /// burgerMeatBurstTime is kept, so cooking continues from where it stopped.
    /// </summary>
    public void pauseBurstingMeat()                                                                     //Initial Function for burning
    {
        if (gameObject.CompareTag("Fill"))
        {
            StopCoroutine(burgerMeatColour);                                                            //Colour change 
            startBurgerMeatBurstTime = false;                                                           //And burst function should be stoped
            spritee.color = new Color(1, 1, 1, 1);                                                      //Recolour to default
        }
    }

    /// <summary>
    /// Restarts the burn loop and the colour cycle after a pause, continuing from the stored
    /// elapsed time.
    /// </summary>
    public void resumeBurstingMeat()                                                                    //Updation
    {
        if (gameObject.CompareTag("Fill"))
        {
            startBurgerMeatBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstMeat(10));                                                  //Start burning function
            }
            StartMeatColorChanging();                                                                   //And burning effect
        }
    }

    public void FillPicking()
    {
        // Clears any tint left by the colour cycle so the meat looks normal while carried.
        spritee.color = new Color(1, 1, 1, 1);                                                          //Making sure meat is in default colour

        if (PlayerPrefs.GetInt("FastFoodBMServed") != 1)
        {
            if (NewHelpFastFood.instance.LevelUnlocked(1))
            {
                NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.bmpMsg2, null, 3, 3, 1, -1);
            }
        }
    }

    public void FillReleasing()
    {

    }

    /// <summary>
    /// Burger meat cooking loop. During the level 1 help flow (key "FastFoodLevel1" not 1 and
    /// HelpShopNumber 1) it does not run. Otherwise it adds Time.deltaTime each frame, and at 60
    /// fps (about 0.0167 s per frame) 10 s takes roughly 600 frames. Once time is reached and
    /// MainGameController.overBurntProtection is off, the meat turns burnt.
    /// </summary>
    IEnumerator generateBurstMeat(float time)                                               //Bust burger meat
    {
        if (PlayerPrefs.GetInt("FastFoodLevel1") != 1 && MainUIScript.HelpShopNumber == 1)
        {
            startBurgerMeatBurstTime = false;
        }
        else
        {
            startBurgerMeatBurstTime = true;
        }
        while (startBurgerMeatBurstTime)
        {
            burgerMeatBurstTime += Time.deltaTime;

            if (burgerMeatBurstTime >= time && !MainGameController.overBurntProtection)
            {
                #region BURNING BURGER MEAT

                string burntMeat = null;
                // The database's current meat id chooses which burnt sprite name loads further
                // down.
                if (db.getBurgerMeat() == "M0")
                {
                    burntMeat = "LastFill";                                                  
                }
                else if (db.getBurgerMeat() == "M1")
                {
                    burntMeat = "LastFill1"; 
                }
                else if (db.getBurgerMeat() == "M2")
                {
                    burntMeat = "LastFill2"; 
                }
                else if (db.getBurgerMeat() == "M3")
                {
                    burntMeat = "LastFill3"; 
                }

                // Clearing the flag ends the loop after this frame, so the burn step runs once.
                startBurgerMeatBurstTime = false;
                StopCoroutine(burgerMeatColour);
                // Every burger meat variant is retagged "LastFill". CheckMeatPlacement then
                // refuses it, and ThrowBurntItemToDustbin accepts it.
                transform.gameObject.tag = "LastFill";
                FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.afterBurn);

                if (PlayerPrefs.GetInt("FastFoodBurnt") != 1)
                {
                    if (!FastburstTrigger)
                    {
                        FastburstTrigger = true;
                        // Finds the pan slot by exact localPosition among the first
                        // db.getBurgerPan() entries of MeatPlatePositions. The same index picks
                        // the message position in burgerMeatBurstPos, which is also kept in
                        // burstMsgPosition for EnablingBoxCollider.
                        for (int i = 0; i < db.getBurgerPan(); i++)
                        {
                            if (transform.localPosition == ItemPlacing.MeatPlatePositions[i])
                            {
                                NewHelpFastFood.instance.ShowHelp(null, burstMsg, 20, 20, 19, -2);
                                burstMsg.transform.localPosition = burgerMeatBurstPos[i];
                                burstMsgPosition = burgerMeatBurstPos[i];
                            }
                        }
                    }
                }
                // Only child 2 stays visible after burning.
                GoChild0.SetActive(false);
                GoChild1.SetActive(false);
                GoChild2.SetActive(true);
                GoChild3.SetActive(false);

                spritee.color = new Color(1, 1, 1, 1);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(burntMeat);

                #endregion
            }
            // Yielding 0 resumes the loop on the next frame, which is what lets Time.deltaTime add
            // up to elapsed seconds.
            yield return 0;
        }
    }

    /// <summary>
    /// Starts hot dog meat cooking with a 10-second threshold, only while the object is active.
    /// </summary>
    public void generateBurstHotDogMeat()                                                   //Burst HotDog Meat
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(generateBurstHotDogMeat(10));
        }
    }

    /// <summary>
    /// Only ends the burn loop and restores white. Hot dog meat has no colour coroutine to stop,
    /// and hotDogMeatBurstTime is kept.
    /// </summary>
    public void pauseBurstingHotDogMeat()                                                   //pau HotDog Meat
    {
        if (gameObject.CompareTag("HotDog"))
        {
            startHotDogMeatBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);                                              //resume HotDog Meat
        }
    }

    public void StartHotDogMeatColorChanging()                                              //Let color change till 10sec
    {

    }

    /// <summary>
    /// Restarts the hot dog burn loop from the stored elapsed time.
    /// </summary>
    public void resumeBurstingHotDogMeat()                                                  //Updation to trasition HotDog effect
    {
        if (gameObject.CompareTag("HotDog"))
        {
            startHotDogMeatBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstHotDogMeat(10));                                //start burning till 10sec
            }
        }
    }

    public void HotDogMeatPicking()
    {
        if (PlayerPrefs.GetInt("FastFoodHDServed") != 1)
        {
            if (NewHelpFastFood.instance.LevelUnlocked(2))
            {
                NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.hdmpMsg2, null, 11, 11, 2, -1);
            }
        }
    }

    public void HotDogMeatReleasing()
    {

    }

    /// <summary>
    /// Same countdown as generateBurstMeat, gated by "FastFoodLevel2" during the help flow. It also
    /// runs only when the sprite is set, and it ends by retagging to "HotDogLastFill" and loading a
    /// burnt sprite chosen by the database's hot dog meat id.
    /// </summary>
    IEnumerator generateBurstHotDogMeat(float time)                                         //Explosion effect for raw HotDogmeat 
    {

        if (PlayerPrefs.GetInt("FastFoodLevel2") != 1 && MainUIScript.HelpShopNumber == 1)
        {
            startHotDogMeatBurstTime = false;
        }
        else
        {
            startHotDogMeatBurstTime = true;
        }

        if (spritee.sprite != null)
        {
            while (startHotDogMeatBurstTime)
            {
                hotDogMeatBurstTime += Time.deltaTime;
                if (hotDogMeatBurstTime >= time && !MainGameController.overBurntProtection)
                {
                    #region BURNING HOTDOG MEAT

                    string hdBMeat = null;
                    if (db.getHotDogMeat() == "D0")
                    {
                        hdBMeat = "HotDogLastFill";
                    }
                    else if (db.getHotDogMeat() == "D1")
                    {
                        hdBMeat = "HotDogLastFill1";
                    }
                    else if (db.getHotDogMeat() == "D2")
                    {
                        hdBMeat = "HotDogLastFill2";
                    }
                    else if (db.getHotDogMeat() == "D3")
                    {
                        hdBMeat = "HotDogLastFill3";
                    }

                    startHotDogMeatBurstTime = false;
                    transform.gameObject.tag = "HotDogLastFill";
                    FastFoodAudios.instance.PlaySound(FastFoodAudios.instance.afterBurn);

                    if (PlayerPrefs.GetInt("FastFoodBurnt") != 1)
                    {
                        if (!FastburstTrigger)
                        {
                            FastburstTrigger = true;
                            // Finds the hot dog pan slot by exact localPosition and uses the same
                            // index into omletteBurstPos for the first-burn message.
                            for (int i = 0; i < db.getHotDogPan(); i++)
                            {
                                if (transform.localPosition == ItemPlacing.HotDogPlatePositions[i])
                                {
                                    NewHelpFastFood.instance.ShowHelp(null, burstMsg, 20, 20, 19, -2);
                                    burstMsg.transform.localPosition = omletteBurstPos[i];
                                    burstMsgPosition = omletteBurstPos[i];
                                }
                            }
                        }
                    }
                    GoChild0.SetActive(false);
                    GoChild1.SetActive(false);
                    GoChild2.SetActive(true);
                    GoChild3.SetActive(false);

                    spritee.color = new Color(1, 1, 1, 1);
                    spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(hdBMeat);

                    #endregion
                }
                yield return 0;
            }
        }
    }

    /// <summary>
    /// Cycles the meat through six colours, from dark red (0.6235, 0.1137, 0.1137) to white, 0.2 s
    /// apart, which is 1.2 s per cycle. The null check compares only the C# reference, so the loop
    /// ends through StopCoroutine or when the object is deactivated, which stops its coroutines.
    /// </summary>
    public IEnumerator meatColorChanging(GameObject meat)                                   //SINE OF COLOR FROM CRIMSON TO WHITE
    {
        SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
        while (!object.ReferenceEquals(meat, null))
        {
            meatSprite.color = new Color(0.6235f, 0.1137f, 0.1137f, 1f);                    //MEAT COLOR STAGE 1
            yield return new WaitForSeconds(0.2f);
            if (!object.ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.7294f, 0.2313f, 0.2313f, 1f);                //MEAT COLOR STAGE 2
            }
            yield return new WaitForSeconds(0.2f);
            if (!object.ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8156f, 0.4313f, 0.4313f, 1f);                //MEAT COLOR STAGE 3
            }
            yield return new WaitForSeconds(0.2f);
            if (!object.ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8823f, 0.5921f, 0.5921f, 1f);                //MEAT COLOR STAGE 4
            }
            yield return new WaitForSeconds(0.2f);
            if (!object.ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.9254f, 0.7843f, 0.7843f, 1f);                //MEAT COLOR STAGE 5
            }
            yield return new WaitForSeconds(0.2f);
            if (!object.ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(1f, 1f, 1f, 1f);                               //MEAT COLOR STAGE 6
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    /// <summary>
    /// On plates named "B0", "H0" or "N0", each physics step of overlap with a "Detection" collider
    /// writes this plate into that item's itemMatchingProdDetected, so the plate overlapped most
    /// recently before release is the one Itemsmatching uses. The plate also enlarges when the
    /// detector's ingredient is still missing from its tag.
    /// </summary>
    void OnTriggerStay(Collider other)                                                      //Zoom detection
    {
        #region Plate sheck
        if (gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0")  //If gameObject is plate
        {
            if (other.gameObject.transform.parent != null)                                  //getting collide objects root
            {
                if (other.gameObject.CompareTag("Detection"))                               //getting collide objects tag if trigger with item detection
                {
                    if (other.gameObject.transform.parent.GetComponent<Movement>() != null) //getting collide objects root movement component
                    {
                        other.gameObject.transform.parent.GetComponent<Movement>().itemMatchingProdDetected = gameObject;//getting and assigning our to detector item
                    }
                }
            }
        }
        #endregion
        
        // zoom is static, so one plate enlarges at a time. zoomInPlate clears it and zoomOutPlate
        // sets it again.
        if (zoom)                                                                           //Avoiding continous zoom after resizing the item
        {
            if (gameObject.name == "B0" || gameObject.name == "H0" || gameObject.name == "N0")//If gameObject is plate
            {
                                                                                            //Setting the respective zoom according to the detection from items
                if (other.gameObject.CompareTag("Sauce") && gameObject.name == "N0" && !gameObject.tag.Contains("S"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "FillDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("M")
                          && !other.transform.parent.gameObject.tag.Contains("LastFill"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "HotDogFillDetection" && gameObject.name == "H0" && !gameObject.tag.Contains("D")
                          && !other.transform.parent.gameObject.tag.Contains("LastFill"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "LeafDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("L"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "B0" && !gameObject.tag.Contains("T"))
                {
                    zoomInPlate();
                }
            }
        }
    }

    /// <summary>
    /// Shrinks the plate when a matching detector leaves, without checking the plate's tag, so a
    /// plate is restored even if its tag changed while it was enlarged.
    /// </summary>
    void OnTriggerExit(Collider other)                                                      //Calling zoomoutplate based on detection
    {
        if (other.gameObject.CompareTag("Sauce") && gameObject.name == "N0")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "FillDetection" && gameObject.name == "B0")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "HotDogFillDetection" && gameObject.name == "H0")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "LeafDetection" && gameObject.name == "B0")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "B0")
        {
            zoomOutPlate();
        }
    }

    /// <summary>
    /// Finds the plate's slot by exact localPosition among the three burger, hot dog and noodle
    /// positions and adds plateZoomScale to that slot's base scale. For example, a base of (400,
    /// 400, 1) plus (50, 50, 0) gives (450, 450, 1). A plate at no listed position stays unscaled,
    /// and zoom stays true.
    /// </summary>
    public void zoomInPlate()                                                               //reassigning plate size to zoom mode
    {
        if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[0])
        {
            zoom = false;                                                                   //if zoom occurs continously
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[0] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[1] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[2])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[2] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[0])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[0] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[1] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[2])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[2] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[0])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[0] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[1] + ItemPlacing.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[2])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[2] + ItemPlacing.plateZoomScale;
        }
    }

    /// <summary>
    /// Writes back the slot's base scale and re-opens zoom. A plate at no listed position leaves
    /// zoom unchanged.
    /// </summary>
    public void zoomOutPlate()                                                              //Reassign plate zize to defaultmode
    {
        if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[0])
        {
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[0];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[1])
        {
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[1];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.PlatePositions[2])
        {
            gameObject.transform.localScale = ItemPlacing.burgerPlateScale[2];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[0])
        {
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[0];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[1])
        {
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[1];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.HDPlatePositions[2])
        {
            gameObject.transform.localScale = ItemPlacing.hotdogPlateScale[2];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[0])
        {
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[0];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[1])
        {
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[1];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacing.NoodlesPlatePositions[2])
        {
            gameObject.transform.localScale = ItemPlacing.noodlesPlateScale[2];
            zoom = true;
        }
    }

    /// <summary>
    /// Shared by every Movement instance and starts as true. Only zoomInPlate and zoomOutPlate
    /// change it.
    /// </summary>
    public static bool zoom = true;                                                         //Making sure zoom only once at a time
}
