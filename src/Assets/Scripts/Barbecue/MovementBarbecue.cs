/*
 * Drives the draggable barbecue pieces (raw meat, plates, garnish, juice and ice cream), using
 * each piece's tag as the record of what it is or holds. Lifting raises the sort order, enlarges
 * the collider and prices the piece from its tag; dropping undoes that. Placement, serving and
 * dustbin methods fly the piece with iTween, whose string-named callbacks (Itemsmatching,
 * OrdersChecking, CheckingDustbin) rewrite a plate's tag and sprite, deliver to a customer, or
 * charge the score. Cooked meat runs a ten-second burn timer that lifting pauses. Pieces share
 * static state: zoom, MainGameController.activeProd and ItemPlacingBarbecue's plate flags and slot
 * arrays.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Each piece carries its own instance. Behaviour branches on gameObject.name (Plate, K, L, S,
/// FreshFish and so on) for the fixed role of the piece and on its tag for its current contents, so
/// renaming scene objects or tags changes which branch runs.
/// </summary>
public class MovementBarbecue : MonoBehaviour
{
    /// <summary>
    /// Local position the piece returns to when released. It is also the key that is rounded to
    /// whole units and compared against the slot arrays, so that a served or trashed piece marks
    /// its slot free again.
    /// </summary>
    public Vector3 initialPos;
    /// <summary>
    /// Scratch value holding the current local position, captured as the start of each return
    /// tween.
    /// </summary>
    private Vector3 finalPos;

    /// <summary>
    /// Collider size and centre captured in OnEnable, so the enlarged collider used while a piece
    /// is carried can be restored on drop, serve or trash.
    /// </summary>
    private Vector3 coldrSize, coldrCenter;
    /// <summary>
    /// Filled from the object named DBMS in OnEnable. It supplies every price, sprite name, food
    /// type and the sound volume used below.
    /// </summary>
    private DBBarbecue dbbf;
    /// <summary>
    /// Price of the piece as last computed by CalculateProductRate; a tag that matches no branch
    /// leaves the previous value in place. trash passes it to decreaseScoreBoard, and orderDelivery
    /// adds it to the customer's seat total.
    /// </summary>
    private int productRate;
    /// <summary>
    /// Optional inspector reference. When it is empty, OnEnable falls back to the object named
    /// GameController.
    /// </summary>
    public GameObject gameController;
    [HideInInspector]
    public GameObject productDetected,itemMatchingProdDetected;
    public GameObject uiRoot;
    /// <summary>
    /// Shared by every instance and true while no plate is enlarged. zoomInPlate clears it and
    /// zoomOutPlate sets it again, so OnTriggerStay enlarges only one plate at a time.
    /// </summary>
    public static bool zoom = true;
    /// <summary>
    /// Loop conditions of the three burn coroutines; clearing one ends that loop on its next frame.
    /// </summary>
    public bool startFishBurstTime, startVeggiesBurstTime, startChickenBurstTime;
    private GameObject dustBinClose, dustbinGlow;
    /// <summary>
    /// Handles to the running colour pulse, kept so that pausing or burning can stop exactly that
    /// coroutine.
    /// </summary>
    private Coroutine fishMeatColour, veggiesMeatColour, chickenMeatColour;
    /// <summary>
    /// Seconds accumulated toward burning. They are reset only in OnEnable and not on pause, so
    /// time carries over: a fish lifted after 6 s and put back burns after 4 more seconds.
    /// </summary>
    private float fishBurstTime, veggiesBurstTime, chickenBurstTime;

    public AudioClip afterBurn,plateSound,juiceDrop,juiceLiftSound,itemLift,cupLift,itemDrop,cupDrop,colaServed,itemServed;
    private AudioSource audioRef;
    /// <summary>
    /// sortingLayer and zoomed are set together on lift, and InitialSortingLayer restores only when
    /// both are true, so a second drop skips the restore. itemReset tells RR to skip the return
    /// tween for a garnish that DisablingSprite has already snapped home.
    /// </summary>
    private bool sortingLayer,zoomed,itemReset;
    public static bool burstTrigger;
    /// <summary>
    /// Sorting order read in OnEnable, before anything raises it; drops and OnDisable restore it.
    /// </summary>
    public int initialSortingOrder;

    /*******Barbecue********/
    public Vector3[] fishBurstPos,veggiesBurstPos,chickenBurstPos;
    private TweenPosition tweenPos;
    private TweenScale tweenScale;
    private MainGameController gameCntlr;
    private SpriteRenderer spritee, dustbinSprite;
    private BoxCollider coldr, child5, child0;
    private GameObject particleChild0,particleChild1,particleChild2,particleChild5,detection;
    /// <summary>
    /// Index into the plates array of the plate a raw piece was sent to. Reposition and the Seat
    /// methods use it to set that plate's plateSelected flag back to true.
    /// </summary>
    private int fishIndex, veggiesIndex, chickenIndex;
    /// <summary>
    /// searched stops one piece from claiming two orders and is reset in OrdersChecking. isTweening
    /// is read by other pieces, which skip a plate that is flying to an order. isItemBusy blocks a
    /// second placement while one flight is pending and is cleared when the flight ends.
    /// </summary>
    private bool searched, isTweening, isItemBusy;
    /// <summary>
    /// The order icon taken out of MainGameController.activeProd while this piece flies to it,
    /// stored with its index, so a failed serve or a trash can put it back in the same place.
    /// </summary>
    private GameObject dummyObj;
    private int dummyObjIndex;

    /// <summary>
    /// Runs on every activation, and pieces are deactivated after serving or trashing, so each
    /// cached reference, flag and timer is refreshed here. The scene must contain objects named
    /// DBMS and Dustbin, the Dustbin needs at least two children, and a GlobalAudioSource instance
    /// must exist.
    /// </summary>
    void OnEnable()
    {
        dbbf = GameObject.Find("DBMS").gameObject.GetComponent<DBBarbecue>();
        dustBinClose = GameObject.Find("Dustbin");
        // Captured before UpdateSortingLayer or the K/L/S branch below can change it.
        initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;

        coldr = gameObject.GetComponent<BoxCollider>();
        coldrSize = coldr.size;
        coldrCenter = coldr.center;

        isTweening = false;
        isItemBusy = false;
        searched = false;
        itemMatchingProdDetected = null;

        tweenPos = gameObject.GetComponent<TweenPosition>();
        // Only some pieces carry a TweenScale. When it is null, OnDisable skips replaying it.
        if (GetComponent<TweenScale>() != null)
        {
            tweenScale = GetComponent<TweenScale>();
        }
        spritee = gameObject.GetComponent<SpriteRenderer>();
        dustbinSprite = dustBinClose.GetComponent<SpriteRenderer>();
        // The dustbin's second child is the glow that trash switches off.
        dustbinGlow = dustBinClose.transform.GetChild(1).gameObject;
        zoomed = false;
        fishBurstTime = 0;
        veggiesBurstTime = 0;
        chickenBurstTime = 0;

        if (gameController != null)
        {
            gameCntlr = gameController.GetComponent<MainGameController>();
        }
        else
        {
            // Fallback used when no controller was assigned in the inspector.
            if (!ReferenceEquals(GameObject.Find("GameController").GetComponent<MainGameController>(), null))
            {
                gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
            }
        }

        // Raw food pieces need at least six children. Children 0, 1, 2 and 5 are particle objects
        // that are toggled on and off, and the BoxCollider held in child5 comes from child index
        // 4, not 5.
        if (gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshVeggies") || gameObject.CompareTag("FreshChicken"))
        {
            particleChild0 = gameObject.transform.GetChild(0).gameObject;
            particleChild1 = gameObject.transform.GetChild(1).gameObject;
            particleChild2 = gameObject.transform.GetChild(2).gameObject;
            particleChild5 = gameObject.transform.GetChild(5).gameObject;
            child5 = gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();
        }

        // Garnish containers named K, L or S keep an extra collider on their first child, which is
        // switched on only while the garnish is carried.
        if (gameObject.name == "K" || gameObject.name == "L" || gameObject.name == "S")
        {
            child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
        }

        // Every sound in this class goes through this one shared AudioSource, so the volume set
        // here applies to all pieces.
        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        audioRef.volume = dbbf.getSound();

        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root");
        }
        if (gameObject.name == "K" || gameObject.name == "L" || gameObject.name == "S")
        {
            spritee.sortingOrder = -3;
        }
        else
        {
            if(!gameObject.CompareTag("I") && !gameObject.CompareTag("J"))
            {
                ReleaseAndReposition();
            }
        }
    }

    /// <summary>
    /// Returns the piece to a neutral state so the next activation starts clean: white tint,
    /// original collider, and a zero-duration tween from the current local position to initialPos.
    /// </summary>
    void OnDisable()
    {
        spritee.color = new Color(1, 1, 1, 1);
        // Plates get their kinematic Rigidbody back here, because ServeItem and ThrowToDustbin
        // destroy it.
        if (gameObject.name == "Plate")
        {
            spritee.sortingOrder = initialSortingOrder;
            coldr.size = coldrSize;
            if (GetComponent<Rigidbody>() == null)
            {
                AddRigidbody();
            }
        }
        else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
        {
            coldr.size = coldrSize;
        }
        else
        {
            // Other pieces come back with the collider off until EnablingBoxCollider turns it on.
            coldr.enabled = false;
        }
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        if (tweenPos != null)
        {
            // With zero duration the tween does not animate; the piece jumps straight to
            // initialPos.
            finalPos = transform.localPosition;
            tweenPos.duration = 0f;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }

    /************* FOR ENABLING AND DISABLING SORTING LAYER ************/
    public void UpdateSortingLayer()
    {
        // Called on lift and at the start of every fly-away path. It does nothing while zoomed is
        // already true, so repeated calls during one drag are harmless. Sorting order 10 draws the
        // carried piece above the counter.
        if (!zoomed)
        {
            itemReset = false;
            sortingLayer = true;
            spritee.sortingOrder = 10; //sorting layer
            // Plate and juice colliders are widened to x 1, the saved height plus 1, and z 0.2,
            // and their centre is raised by 0.3. A saved size of (0.8, 0.6, 0.1) becomes (1, 1.6,
            // 0.2).
            if (gameObject.name == "Plate" || gameObject.CompareTag("J"))
            {
                coldr.size = new Vector3(1, coldrSize.y + 1, 0.2f);
                coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);
            }
            else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
            {
                // Garnish shrinks its collider to 0.5 by 0.5 while it is carried.
                coldr.size = new Vector3(0.5f, 0.5f, 0);
            }

            // Raw food marks itself zoomed only once its tag shows it cooked or burnt. With any
            // other tag, zoomed stays false and InitialSortingLayer skips the restore block.
            if (gameObject.name == "FreshFish")
            {
                if (gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
                {
                    zoomed = true;
                }
            }
            else if (gameObject.name == "FreshVeggies")
            {
                if (gameObject.CompareTag("Veggies") || gameObject.CompareTag("LastVeggies"))
                {
                    zoomed = true;
                }
            }
            else if (gameObject.name == "FreshChicken")
            {
                if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
                {
                    zoomed = true;
                }
            }
            else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
            {
                // Garnish shows its sprite and extra collider only while carried;
                // InitialSortingLayer hides both again.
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
    /// Called on drop and from DisablingSprite. The restore block runs only after
    /// UpdateSortingLayer has set both flags, and it clears sortingLayer so it runs once per lift.
    /// The sound choice after the block runs on every call.
    /// </summary>
    public void InitialSortingLayer()
    {
        if (sortingLayer && zoomed)
        {
            spritee.sortingOrder = initialSortingOrder; 
            // Plate and juice restore both size and centre, because UpdateSortingLayer changed
            // both; garnish changed only its size.
            if (gameObject.name == "Plate")
            {
                audioRef.PlayOneShot(plateSound);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }
            else if (gameObject.CompareTag("J"))
            {
                audioRef.PlayOneShot(juiceDrop);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }
            else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
            {
                coldr.size = coldrSize;
            }

            if (gameObject.name == "FreshFish")
            {
                if (gameObject.CompareTag("Fish"))
                {
                    zoomed = false;
                }
                else if (gameObject.CompareTag("LastFish"))
                {
                    zoomed = false;
                }
            }
            else if (gameObject.name == "FreshVeggies")
            {
                if (gameObject.CompareTag("Veggies"))
                {
                    zoomed = false;
                }
                else if (gameObject.CompareTag("LastVeggies"))
                {
                    zoomed = false;
                }
            }
            else if (gameObject.name == "FreshChicken")
            {
                if (gameObject.CompareTag("Chicken"))
                {
                    zoomed = false;
                }
                else if (gameObject.CompareTag("LastChicken"))
                {
                    zoomed = false;
                }
            }
            else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
            {
                child0.enabled = false;
                zoomed = false;
                spritee.enabled = false;
            }
            else
            {
                zoomed = false;
            }

            // CalculateProductRate hides the parent sprite of an S-tagged piece when it is lifted;
            // this shows it again.
            if (gameObject.CompareTag("S") && gameObject.name !="Plate")
            {
                gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
            }
            sortingLayer = false;
        }

        // Drop sounds are keyed on the current tag. Juice plays juiceLiftSound here, in addition
        // to the juiceDrop played in the restore block.
        if (gameObject.CompareTag("J"))
        {
            audioRef.PlayOneShot(juiceLiftSound);
        }
        else if (gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (gameObject.CompareTag("Veggies") || gameObject.CompareTag("LastVeggies"))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (gameObject.CompareTag("I"))
        {
            audioRef.PlayOneShot(cupDrop);
        }
        else if (gameObject.CompareTag("LastFish") || gameObject.CompareTag("LastVeggies") || gameObject.CompareTag("LastChicken"))
        {
            audioRef.UnPause();
        }
    }

    /************* END ***********/
    public void CalculateProductRate()
    {
        // The tag spells the dish: an optional base letter F, V or C, then any of K, L and S in
        // that order. The price is the sum of the matching dbbf getters, with K priced by
        // getLeafPrice, L by getLemonPrice and S by getSaucePrice. For example, FKS with fish 10,
        // leaf 2 and sauce 3 gives 15.
        if (gameObject.CompareTag("F"))
        {
            productRate = dbbf.getFishPrice();
        }
        else if (gameObject.CompareTag("FL"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("FK"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLeafPrice();
        }
        else if (gameObject.CompareTag("FS"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("FKL"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("FLS"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("FKS"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLeafPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("FKLS"))
        {
            productRate = dbbf.getFishPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("V"))
        {
            productRate = dbbf.getVeggiesPrice();
        }
        else if (gameObject.CompareTag("VL"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("VK"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLeafPrice();
        }
        else if (gameObject.CompareTag("VS"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("VKL"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("VLS"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("VKS"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLeafPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("VKLS"))
        {
            productRate = dbbf.getVeggiesPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("C"))
        {
            productRate = dbbf.getChickenPrice();
        }
        else if (gameObject.CompareTag("CL"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("CK"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLeafPrice();
        }
        else if (gameObject.CompareTag("CS"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("CKL"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("CLS"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("CKS"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLeafPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("CKLS"))
        {
            productRate = dbbf.getChickenPrice() + dbbf.getLeafPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("L"))
        {
            productRate = dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("K"))
        {
            productRate = dbbf.getLeafPrice();
        }
        else if (gameObject.CompareTag("KL"))
        {
            productRate = dbbf.getLeafPrice() + dbbf.getLemonPrice();
        }
        else if (gameObject.CompareTag("KS"))
        {
            productRate = dbbf.getLeafPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("LS"))
        {
            productRate = dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("KLS"))
        {
            productRate = dbbf.getLeafPrice() + dbbf.getLemonPrice() + dbbf.getSaucePrice();
        }
        else if (gameObject.CompareTag("J"))
        {
            productRate = dbbf.getJuicePrice();
            audioRef.PlayOneShot(juiceLiftSound);
        }
        else if (gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
        {
            productRate = dbbf.getFishPrice();
            audioRef.PlayOneShot(itemLift);
        }
        else if (gameObject.CompareTag("Veggies") || gameObject.CompareTag("LastVeggies"))
        {
            productRate = dbbf.getVeggiesPrice();
            audioRef.PlayOneShot(itemLift);
        }
        else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
        {
            productRate = dbbf.getChickenPrice();
            audioRef.PlayOneShot(itemLift);
        }
        else if (gameObject.CompareTag("I"))
        {
            productRate = dbbf.getIceCreamPrice();
            audioRef.PlayOneShot(cupLift);
            // The cup sprite is loaded from bundle 3 by the ice cream name and its rotation is
            // zeroed. EnablingBoxCollider later swaps in the variant whose name ends in "ready".
            spritee.sprite =  AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream());
            gameObject.transform.eulerAngles = new Vector3(0,0,0);
        }
        else if (gameObject.CompareTag("S"))
        {
            productRate = dbbf.getSaucePrice();
            // A plate tagged S is skipped. For the sauce piece, the parent sprite stays hidden
            // until InitialSortingLayer shows it again.
            if (gameObject.name != "Plate")
            {
                gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled = false;
            }
            
        }

        // Lifting a burnt piece pauses the shared AudioSource right after its lift sound has been
        // queued.
        if( gameObject.CompareTag("LastFish") || gameObject.CompareTag("LastVeggies") || gameObject.CompareTag("LastChicken"))
        {
            audioRef.Pause();
        }

    }

    /// <summary>
    /// Turns the piece's own collider back on after a move. Raw pieces tagged FreshFish,
    /// FreshVeggies or FreshChicken are the exception and keep it off.
    /// </summary>
    public void EnablingBoxCollider()
    {

        if (gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshVeggies") || gameObject.CompareTag("FreshChicken"))
        {
            coldr.enabled = false; //box collider
        }
        else
        {
            coldr.enabled = true; //box collider
        }
        // Cooked meat also enables the collider taken from child index 4.
        if (gameObject.CompareTag("Fish") || gameObject.CompareTag("Veggies") || gameObject.CompareTag("Chicken"))
        {
            child5.enabled = true;
        }
        else
        {
            // Garnish re-enables its extra collider only while it is still marked zoomed.
            if ((gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S") && zoomed)
            {
                child0.enabled = true;
            }
            else if (gameObject.CompareTag("I"))
            {
                // Ice cream is straightened and switched to the sprite named by getIceCream plus
                // "ready".
                gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream()+"ready");
            }
        }
    }

    /***************** CHECKING PLACEMENT *************/
    public void CheckFishPlacement()
    {
        // Scans DBBarbecue.instance.plates for a plate that meets all of these: active, flagged
        // free in ItemPlacingBarbecue.plateSelected, holding no base food (no F, V or C in its
        // tag), and not flying to an order. This piece must also be neither busy, raw nor burnt.
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            if (DBBarbecue.instance.plates[i].activeInHierarchy && ItemPlacingBarbecue.plateSelected[i] && !DBBarbecue.instance.plates[i].tag.Contains("F") && !DBBarbecue.instance.plates[i].tag.Contains("V") && !DBBarbecue.instance.plates[i].tag.Contains("C") && !isItemBusy && !gameObject.CompareTag("FreshFish") && !gameObject.CompareTag("LastFish") && !DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening)
            {
                // Set first, so that later iterations of the same loop cannot send the piece to a
                // second plate.
                isItemBusy = true;
                fishIndex = i;
                // Reserving the plate stops other pieces from targeting it until FishSeat or
                // Reposition sets the flag back.
                ItemPlacingBarbecue.plateSelected[fishIndex] = false;
                // The order matters: UpdateSortingLayer and CalculateProductRate prepare the piece
                // before FishPicking hides its particles and the flight begins.
                UpdateSortingLayer();
                CalculateProductRate();
                FishPicking();
                // iTween calls onstart and oncomplete by method name on this object, so renaming
                // pauseBurstingFish or Itemsmatching breaks the flow. The flight takes 0.2 s, and
                // the burn timer stays paused from takeoff.
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingFish", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }
    public void CheckVeggiesPlacement()
    {
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            // Same rules as CheckFishPlacement with the veggies tags; the chosen index is stored
            // in veggiesIndex.
            if (DBBarbecue.instance.plates[i].activeInHierarchy && ItemPlacingBarbecue.plateSelected[i] && !DBBarbecue.instance.plates[i].tag.Contains("F") && !DBBarbecue.instance.plates[i].tag.Contains("V") && !DBBarbecue.instance.plates[i].tag.Contains("C") && !isItemBusy && !gameObject.CompareTag("FreshVeggies") && !gameObject.CompareTag("LastVeggies")&& !DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening)
            {
                isItemBusy = true;
                veggiesIndex = i;
                ItemPlacingBarbecue.plateSelected[veggiesIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                VeggiesPicking();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingVeggies", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    public void CheckChickenPlacement()
    {
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            // Same rules for chicken; the chosen index is stored in chickenIndex.
            if (DBBarbecue.instance.plates[i].activeInHierarchy && ItemPlacingBarbecue.plateSelected[i] && !DBBarbecue.instance.plates[i].tag.Contains("F") && !DBBarbecue.instance.plates[i].tag.Contains("V") && !DBBarbecue.instance.plates[i].tag.Contains("C") && !gameObject.CompareTag("FreshChicken") && !isItemBusy && !gameObject.CompareTag("LastChicken") && !DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening)
            {
                isItemBusy = true;
                chickenIndex = i;
                ItemPlacingBarbecue.plateSelected[chickenIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                ChickenPicking();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingChicken", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    public void AddleafToPlates()
    {
        // Garnish placement ignores plateSelected and records no plate index. Any active plate
        // that is not flying, whose tag lacks K and is not the empty-plate tag Plates, qualifies.
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            if (DBBarbecue.instance.plates[i].activeInHierarchy && !DBBarbecue.instance.plates[i].tag.Contains("K") && !isItemBusy &&!DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening && !DBBarbecue.instance.plates[i].CompareTag("Plates"))
            {
                // isItemBusy again stops the loop from launching a second flight; Itemsmatching
                // clears it.
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }
    public void AddLemonToPlates()
    {
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            // Same as AddleafToPlates, with L in place of K.
            if (DBBarbecue.instance.plates[i].activeInHierarchy && !DBBarbecue.instance.plates[i].tag.Contains("L") && !isItemBusy &&!DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening && !DBBarbecue.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }
    public void AddSauceToPlates()
    {
        for (int i = 0; i < DBBarbecue.instance.plates.Length; i++)
        {
            // Same as AddleafToPlates, with S in place of K.
            if (DBBarbecue.instance.plates[i].activeInHierarchy && !DBBarbecue.instance.plates[i].tag.Contains("S") && !isItemBusy &&!DBBarbecue.instance.plates[i].GetComponent<MovementBarbecue>().isTweening && !DBBarbecue.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBBarbecue.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /**************************/
    private void PunchItem()
    {
        // Garnish punches its parent container rather than itself. The punch is 300 on x and y
        // over 1 s.
        GameObject punchItem=null;
        float punchSize=0;
        if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
        {
            punchItem = gameObject.transform.parent.gameObject;
        }
        else
        {
            punchItem = gameObject;
        }
        punchSize = 300;
        iTween.PunchScale(punchItem, iTween.Hash("x", punchSize, "y", punchSize, "time", 1F));
    }

    public void ServeItem()
    {
        // Searches the open orders for an active icon whose tag equals this piece's tag. The first
        // match claims that order and starts the flight, as long as the game is not finished.
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag && !searched && !MainGameController.instance.gameFinished)
            {
                isTweening = true;
                // searched makes the remaining iterations skip. isTweening stops placement methods
                // from choosing this plate while it flies.
                searched = true;
                coldr.enabled = false;
                // The Rigidbody is removed for the flight; OnDisable and RR add it back for
                // plates.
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
        // With no open orders the loop never runs, so the punch happens here.
        if (MainGameController.activeProd.Count == 0)
        {
            PunchItem();
        }
    }

    /// <summary>
    /// Takes the order out of activeProd immediately, so no other piece can claim it. It remembers
    /// the order and its index so OrdersChecking or trash can restore it.
    /// </summary>
    IEnumerator StartServing(int index, GameObject obj)
    {
        dummyObjIndex = index;
        dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
        // A zero wait still defers the move to the next frame.
        yield return new WaitForSeconds(0.0f);
        // The flight to the order takes 0.3 s, and iTween calls OrdersChecking by name when it
        // arrives.
        iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));
        // The collider comes back halfway through the 0.3 s flight.
        yield return new WaitForSeconds(0.15f);
        coldr.enabled = true;
    }
    /*************************/
    /******** Dustbin *********/
    public void ThrowToDustbin()
    {
        // An open order with the same tag takes precedence, and the piece is served through
        // StartServing instead of being thrown away. Empty plates tagged Plates are never thrown.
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

    public void ThrowBurntItemToDustbin()
    {
        // Only burnt pieces qualify; any other piece is left where it is.
        if (gameObject.tag == "LastFish" || gameObject.tag == "LastVeggies" || gameObject.tag == "LastChicken")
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
    /// Frees the piece for new placements, then flies it for 0.3 s to a point offset from the
    /// dustbin. iTween calls CheckingDustbin by name on arrival.
    /// </summary>
    IEnumerator ItemThrowingToDustbin()
    {
        if (isItemBusy)
        {
            isItemBusy = false;
        }
        yield return new WaitForSeconds(0.0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position+new Vector3(0.8F,1.8f,0), "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
    }

    /// <summary>
    /// Kinematic and without gravity, so physics never moves the plate while it still takes part in
    /// trigger contacts.
    /// </summary>
    private void AddRigidbody()
    {
        gameObject.AddComponent<Rigidbody>();
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.useGravity = false;
        rb.isKinematic = true;
    }
    /*****************************************/

    /*** BARBECUE ***/
    public void generateBurstFishMthd()
    {
        // The piece spends ten seconds on the grill before it burns.
        StartCoroutine(generateBurstFish(10));
    }

    public void StartFishColorChanging()
    {
        // Unity cannot start a coroutine on an inactive object, hence the check.
        if (gameObject.activeInHierarchy)
        {
            fishMeatColour= StartCoroutine(meatColorChanging(gameObject));
        }
    }

    public void pauseBurstingFish()
    {
        // Only cooked fish (tag Fish) is paused. This stops the colour pulse, ends the burn loop
        // on its next frame and resets the tint, but keeps fishBurstTime so the timer resumes
        // where it stopped.
        if (gameObject.CompareTag("Fish"))
        {
            StopCoroutine(fishMeatColour);
            startFishBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);
        }
    }

    public void resumeBurstingFish()
    {
        // Starts a fresh burn loop and colour pulse, and the accumulated time continues. With 7 s
        // already counted, the fish burns 3 s later.
        if (gameObject.CompareTag("Fish"))
        {
            startFishBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstFish(10));
            }
            StartFishColorChanging();
        }
    }

    public void FishPicking()
    {
        // Hides particle children 0, 1, 2 and 5 while the fish is carried, and turns on the
        // collider taken from child index 4.
        spritee.color = new Color(1, 1, 1, 1);
        particleChild0.SetActive(false);
        particleChild1.SetActive(false);
        particleChild2.SetActive(false);
        particleChild5.SetActive(false);
        child5.enabled = true;
    }

    public void FishReleasing()
    {
        // Brings back particles 0, 1 and 5 only. Child 2 is shown by the burn and by RR for burnt
        // pieces.
        particleChild0.SetActive(true);
        particleChild1.SetActive(true);
        particleChild5.SetActive(true);
        child5.enabled = false;
    }

    IEnumerator generateBurstFish(float time)
    {
        // While MainUIScript.HelpShopNumber is 2 and the PlayerPrefs key BarbecueLevel1 is not 1,
        // the flag starts false and the loop never runs, so the fish cannot burn.
        if (PlayerPrefs.GetInt("BarbecueLevel1") != 1 && MainUIScript.HelpShopNumber == 2)
        {
            startFishBurstTime = false;
        }
        else
        {
            startFishBurstTime = true;
        }

        // Ticks once per frame; at 60 frames per second the 10 s limit is reached after about 600
        // frames.
        while (startFishBurstTime)
        {
            fishBurstTime += Time.deltaTime;
            // While overBurntProtection is set, time keeps accumulating, so the fish burns on the
            // first frame after the protection ends.
            if (fishBurstTime >= time && !MainGameController.overBurntProtection)
            {
                // The burnt sprite name follows the fish type returned by dbbf; F2 gives
                // LastFishF2.
                string assetName=null;
                if (dbbf.getFish() == "F0")
                {
                    assetName = "LastFishF0";
                }
                else if (dbbf.getFish() == "F1")
                {
                    assetName = "LastFishF1";
                }
                else if (dbbf.getFish() == "F2")
                {
                    assetName = "LastFishF2";
                }
                else if (dbbf.getFish() == "F3")
                {
                    assetName = "LastFishF3";
                }
                // Burning stops the loop and the pulse and retags the piece LastFish, which
                // placement and plate zoom both refuse. It then plays the burn sound, shows
                // particle child 2 and loads the burnt sprite.
                startFishBurstTime = false;
                StopCoroutine(fishMeatColour);
                transform.tag = "LastFish";
                audioRef.PlayOneShot(afterBurn);
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
                spritee.color = new Color(1, 1, 1, 1);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(assetName);
            }
            yield return 0;
        }
    }

    /**********************/

    public void generateBurstVeggiesMthd()
    {
        // Veggies use the same ten-second limit as fish.
        StartCoroutine(generateBurstVeggies(10));
    }

    public void StartVeggiesColorChanging()
    {

        // Same active check as StartFishColorChanging.
        if (gameObject.activeInHierarchy)
        {
            veggiesMeatColour = StartCoroutine(meatColorChanging(gameObject));
        }
        
    }

    public void pauseBurstingVeggies()
    {
        // Mirrors pauseBurstingFish for the Veggies tag; veggiesBurstTime is kept.
        if (gameObject.CompareTag("Veggies"))
        {
            StopCoroutine(veggiesMeatColour);
            startVeggiesBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);
        }
    }

    public void resumeBurstingVeggies()
    {
        // Mirrors resumeBurstingFish; the timer continues from its paused value.
        if (gameObject.CompareTag("Veggies"))
        {
            startVeggiesBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstVeggies(10));
            }

            StartVeggiesColorChanging();
        }
    }

    public void VeggiesPicking()
    {
        // Same child handling as FishPicking.
        spritee.color = new Color(1, 1, 1, 1);
        particleChild0.SetActive(false);
        particleChild1.SetActive(false);
        particleChild2.SetActive(false);
        particleChild5.SetActive(false);
        child5.enabled = true;
    }

    public void VeggiesReleasing()
    {
        // Same as FishReleasing: child 2 stays as it is.
        particleChild0.SetActive(true);
        particleChild1.SetActive(true);
        particleChild5.SetActive(true);
        child5.enabled = false;
    }

    IEnumerator generateBurstVeggies(float time)
    {
        // The gate here uses the PlayerPrefs key BarbecueLevel6.
        if (PlayerPrefs.GetInt("BarbecueLevel6") != 1 && MainUIScript.HelpShopNumber == 2)
        {
            startVeggiesBurstTime = false;
        }
        else
        {
            startVeggiesBurstTime = true;
        }
        while (startVeggiesBurstTime)
        {
            veggiesBurstTime += Time.deltaTime;
            // Same burn rule as fish: V1 gives the sprite LastVeggiesV1 and the tag LastVeggies.
            if (veggiesBurstTime >= time && !MainGameController.overBurntProtection)
            {
                string assetName = null;
                if (dbbf.getVeggies() == "V0")
                {
                    assetName = "LastVeggiesV0";
                }
                else if (dbbf.getVeggies() == "V1")
                {
                    assetName = "LastVeggiesV1";
                }
                else if (dbbf.getVeggies() == "V2")
                {
                    assetName = "LastVeggiesV2";
                }
                else if (dbbf.getVeggies() == "V3")
                {
                    assetName = "LastVeggiesV3";
                }
                startVeggiesBurstTime = false;
                StopCoroutine(veggiesMeatColour);
                transform.tag = "LastVeggies";
                audioRef.PlayOneShot(afterBurn);
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
                spritee.color = new Color(1, 1, 1, 1);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(assetName);
            }

            yield return 0;
        }
    }

    /**********************/
    public void generateBurstChickenMthd()
    {
        // Chicken also burns after ten seconds.
        StartCoroutine(generateBurstChicken(10));
    }

    public void StartChickenColorChanging()
    {
        // Same active check as StartFishColorChanging.
        if (gameObject.activeInHierarchy)
        {
            chickenMeatColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }

    public void pauseBurstingChicken()
    {

        // Mirrors pauseBurstingFish for the Chicken tag; chickenBurstTime is kept.
        if (gameObject.CompareTag("Chicken"))
        {
            StopCoroutine(chickenMeatColour);
            startChickenBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);
        }
    }

    public void resumeBurstingChicken()
    {
        // Mirrors resumeBurstingFish; the timer continues from its paused value.
        if (gameObject.CompareTag("Chicken"))
        {
            startChickenBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstChicken(10));
            }

            StartChickenColorChanging();
        }
    }

    public void ChickenPicking()
    {
        // Same child handling as FishPicking.
        spritee.color = new Color(1, 1, 1, 1);
        particleChild0.SetActive(false);
        particleChild1.SetActive(false);
        particleChild2.SetActive(false);
        particleChild5.SetActive(false);
        child5.enabled = true;
    }

    public void ChickenReleasing()
    {

        // Same as FishReleasing.
        particleChild0.SetActive(true);
        particleChild1.SetActive(true);
        particleChild5.SetActive(true);
        child5.enabled = false;
    }

    IEnumerator generateBurstChicken(float time)
    {
        // The gate here uses the PlayerPrefs key BarbecueLevel16.
        if (PlayerPrefs.GetInt("BarbecueLevel16") != 1 && MainUIScript.HelpShopNumber == 2)
        {
            startChickenBurstTime = false;
        }
        else
        {
            startChickenBurstTime = true;
        }

        while (startChickenBurstTime)
        {
            chickenBurstTime += Time.deltaTime;
            // Same burn rule as fish: C3 gives the sprite LastChickenC3 and the tag LastChicken.
            if (chickenBurstTime >= time && !MainGameController.overBurntProtection)
            {
                string assetName = null;
                if (dbbf.getChicken() == "C0")
                {
                    assetName = "LastChickenC0";
                }
                else if (dbbf.getChicken() == "C1")
                {
                    assetName = "LastChickenC1";
                }
                else if (dbbf.getChicken() == "C2")
                {
                    assetName = "LastChickenC2";
                }
                else if (dbbf.getChicken() == "C3")
                {
                    assetName = "LastChickenC3";
                }
                startChickenBurstTime = false;
                StopCoroutine(chickenMeatColour);
                transform.tag = "LastChicken";
                audioRef.PlayOneShot(afterBurn);
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
                spritee.color = new Color(1, 1, 1, 1);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(assetName);
            }
            yield return 0;
        }
    }
    /**********************************/

    /// Coroutine for meat color changing
    public IEnumerator meatColorChanging(GameObject meat)
    {
        // Cycles six tints at 0.2 s each, a 1.2 s loop that runs from the deepest red tone back to
        // white. ReferenceEquals does not use Unity's null overload, so the loop ends when
        // StopCoroutine is called on the stored handle or when the object is deactivated, which
        // halts its coroutines.
        SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
        while (!ReferenceEquals(meat, null))
        {
            meatSprite.color = new Color(0.6235f, 0.1137f, 0.1137f, 1);
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.7294f, 0.2313f, 0.2313f, 1);
            }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8156f, 0.4313f, 0.4313f, 1);
            }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.8823f, 0.5921f, 0.5921f, 1);
            }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(0.9254f, 0.7843f, 0.7843f, 1);
            }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null))
            {
                meatSprite.color = new Color(1, 1, 1, 1);
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    /**********/

    public void ReleaseAndReposition()
    {
        // Public wrapper around RR, also used by OnEnable.
        RR();
    }

    private void RR()
    {
        // Sends a released piece home. Plates regain their Rigidbody and the collider stays off
        // until EnablingBoxCollider. Cooked meat loses its child collider, burnt meat shows
        // particle child 2, and garnish turns off its extra collider.
        if (GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
        {
            AddRigidbody();
        }
        coldr.enabled = false; //box collider
        if (gameObject.CompareTag("Fish") || gameObject.CompareTag("Veggies") || gameObject.CompareTag("Chicken"))
        {
            child5.enabled = false;
        }
        if (gameObject.CompareTag("LastFish") || gameObject.CompareTag("LastVeggies") || gameObject.CompareTag("LastChicken"))
        {
            particleChild2.SetActive(true);
        }
        if (gameObject.name == "K")
        {
            child0.enabled = false;
        }
        // Skipped when DisablingSprite has already snapped a garnish to initialPos; otherwise a
        // 0.5 s tween runs from the current local position.
        if (!itemReset)
        {
            finalPos = transform.localPosition;
            tweenPos.duration = 0.5f;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
        if (gameObject.name == "L")
        {
            child0.enabled = false;
        }
        if (gameObject.name == "S")
        {
            child0.enabled = false;
        }
    }

    /************* CHECKING FOR PLATE CORRCTNESS *****************/
    public void CheckingDustbin()
    {
        // Runs by name when the bin flight ends, and uses the tag to pick which slot arrays trash
        // should free. Plated dishes and garnish-only plates use the plate slots, raw or burnt
        // meat uses its own grill slots, juice uses the PopCornMachine slots, and ice cream has
        // none.
        if (gameObject.CompareTag("F") || gameObject.CompareTag("FL") || gameObject.CompareTag("FK") || gameObject.CompareTag("FS") || gameObject.CompareTag("FKL") || gameObject.CompareTag("FLS") || gameObject.CompareTag("FKS") || gameObject.CompareTag("FKLS") || gameObject.CompareTag("V") || gameObject.CompareTag("VL") || gameObject.CompareTag("VK") || gameObject.CompareTag("VS") || gameObject.CompareTag("VKL") || gameObject.CompareTag("VLS") || gameObject.CompareTag("VKS") || gameObject.CompareTag("VKLS") || gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CK") || gameObject.CompareTag("CS") || gameObject.CompareTag("CKL") || gameObject.CompareTag("CLS") || gameObject.CompareTag("CKS") || gameObject.CompareTag("CKLS") || gameObject.CompareTag("KL") || gameObject.CompareTag("KS") || gameObject.CompareTag("LS") || gameObject.CompareTag("KLS"))
        {
            trash(ItemPlacingBarbecue.platePosition, ItemPlacingBarbecue.tmpPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
        {
            trash(ItemPlacingBarbecue.fishPlatePosition, ItemPlacingBarbecue.tmpFishPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("Veggies") || gameObject.CompareTag("LastVeggies"))
        {
            trash(ItemPlacingBarbecue.veggiesPlatePosition, ItemPlacingBarbecue.tmpVeggiesPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
        {
            trash(ItemPlacingBarbecue.chickenPlatePosition, ItemPlacingBarbecue.tmpChickenPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("L") || gameObject.CompareTag("K") || gameObject.CompareTag("S"))
        {
            // The single-garnish tags L, K and S also count as plate slots.
            trash(ItemPlacingBarbecue.platePosition, ItemPlacingBarbecue.tmpPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("J"))
        {
            trash(PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("I"))
        {
            // Ice cream has no slot, so the empty arrays make the slot loop in trash do nothing.
            trash(new Vector3[] { }, new bool[] { }, gameObject, productRate);
        }
}

    /// <summary>
    /// Runs by name when a placement flight ends. The plate's tag lists its contents: the base
    /// letter first, then K, L and S in that order. Each branch inserts this piece's letter, retags
    /// the plate and loads the matching dbbf sprite. For example, veggies on a KS plate gives VKS,
    /// and lemon on FK gives FKL.
    /// </summary>
    public void Itemsmatching()
    {
        // Cleared first, so the piece can be placed again whether or not the match succeeds.
        isItemBusy = false;
        if (itemMatchingProdDetected != null)
        {
            SpriteRenderer sprite = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
            if (gameObject.CompareTag("Fish"))
            {
                // Plates is the tag of an empty plate.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFImage());
                    itemMatchingProdDetected.gameObject.tag = "F";
                    // FishSeat frees the plate and the grill slot, then deactivates the raw piece
                    // now drawn on the plate sprite.
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFLImage());
                    itemMatchingProdDetected.gameObject.tag = "FL";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("K"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKImage());
                    itemMatchingProdDetected.gameObject.tag = "FK";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFSImage());
                    itemMatchingProdDetected.gameObject.tag = "FS";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLImage());
                    itemMatchingProdDetected.gameObject.tag = "FKL";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FLS";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKS";
                    FishSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKLS";
                    FishSeat();
                }
                else
                {
                    // A plate that already holds a base food, or any tag not listed above, sends
                    // the piece back.
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("Veggies"))
            {
                // Veggies follow the fish table, with V as the base letter and VeggiesSeat to
                // finish.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVImage());
                    itemMatchingProdDetected.gameObject.tag = "V";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVLImage());
                    itemMatchingProdDetected.gameObject.tag = "VL";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("K"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKImage());
                    itemMatchingProdDetected.gameObject.tag = "VK";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVSImage());
                    itemMatchingProdDetected.gameObject.tag = "VS";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLImage());
                    itemMatchingProdDetected.gameObject.tag = "VKL";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VLS";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKS";
                    VeggiesSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKLS";
                    VeggiesSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("Chicken"))
            {
                // Chicken follows the same table, with C as the base letter and ChickenSeat to
                // finish.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCImage());
                    itemMatchingProdDetected.gameObject.tag = "C";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCLImage());
                    itemMatchingProdDetected.gameObject.tag = "CL";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("K"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKImage());
                    itemMatchingProdDetected.gameObject.tag = "CK";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCSImage());
                    itemMatchingProdDetected.gameObject.tag = "CS";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLImage());
                    itemMatchingProdDetected.gameObject.tag = "CKL";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("LS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CLS";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKS";
                    ChickenSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("KLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKLS";
                    ChickenSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("L"))
            {
                // Lemon is inserted after K and before S, so FKS becomes FKLS and KS becomes KLS.
                // DisablingSprite then hides the garnish and returns it.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getLImage());
                    itemMatchingProdDetected.gameObject.tag = "L";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("F"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFLImage());
                    itemMatchingProdDetected.gameObject.tag = "FL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLImage());
                    itemMatchingProdDetected.gameObject.tag = "FKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FKS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("V"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVLImage());
                    itemMatchingProdDetected.gameObject.tag = "VL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLImage());
                    itemMatchingProdDetected.gameObject.tag = "VKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VKS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("C"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCLImage());
                    itemMatchingProdDetected.gameObject.tag = "CL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLImage());
                    itemMatchingProdDetected.gameObject.tag = "CKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CKS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("K"))
                {
                    // Only this combination records LemonDemoCompleted.
                    PlayerPrefs.SetInt("LemonDemoCompleted", 1);
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKLImage());
                    itemMatchingProdDetected.gameObject.tag = "KL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getLSImage());
                    itemMatchingProdDetected.gameObject.tag = "LS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("KS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "KLS";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("K"))
            {
                // Leaf goes right after the base letter, so FLS becomes FKLS and L becomes KL.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKImage());
                    itemMatchingProdDetected.gameObject.tag = "K";
                    DisablingSprite();
                    // LeafDemoCompleted is written only for a leaf on an empty plate.
                    PlayerPrefs.SetInt("LeafDemoCompleted", 1);
                }
                else if (itemMatchingProdDetected.CompareTag("F"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKImage());
                    itemMatchingProdDetected.gameObject.tag = "FK";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLImage());
                    itemMatchingProdDetected.gameObject.tag = "FKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("V"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKImage());
                    itemMatchingProdDetected.gameObject.tag = "VK";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLImage());
                    itemMatchingProdDetected.gameObject.tag = "VKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("C"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKImage());
                    itemMatchingProdDetected.gameObject.tag = "CK";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLImage());
                    itemMatchingProdDetected.gameObject.tag = "CKL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CLS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKLImage());
                    itemMatchingProdDetected.gameObject.tag = "KL";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKSImage());
                    itemMatchingProdDetected.gameObject.tag = "KS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("LS"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "KLS";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("S"))
            {
                // Sauce always goes last, so FKL becomes FKLS and K becomes KS.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getSImage());
                    itemMatchingProdDetected.gameObject.tag = "S";
                    // Sauce on an empty plate or on plain fish also writes SauceDemoCompleted and
                    // BarbecueLevel9.
                    PlayerPrefs.SetInt("SauceDemoCompleted", 1);
                    PlayerPrefs.SetInt("BarbecueLevel9", 1);
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("F"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFSImage());
                    itemMatchingProdDetected.gameObject.tag = "FS";
                    PlayerPrefs.SetInt("SauceDemoCompleted", 1);
                    PlayerPrefs.SetInt("BarbecueLevel9", 1);
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("FKL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getFKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "FKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("V"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVSImage());
                    itemMatchingProdDetected.gameObject.tag = "VS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("VKL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getVKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "VKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("C"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCSImage());
                    itemMatchingProdDetected.gameObject.tag = "CS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CK"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("CKL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getCKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "CKLS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("L"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getLSImage());
                    itemMatchingProdDetected.gameObject.tag = "LS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("K"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKSImage());
                    itemMatchingProdDetected.gameObject.tag = "KS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("KL"))
                {
                    sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getKLSImage());
                    itemMatchingProdDetected.gameObject.tag = "KLS";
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
            // No plate was touched during the flight, so the piece goes back.
            Reposition();
        }
    }

    /// <summary>
    /// Runs a 0.5 s return tween from wherever the piece landed. Raw pieces also release the plate
    /// they reserved; garnish reserved none.
    /// </summary>
    private void Reposition()
    {
        finalPos = transform.localPosition;
        tweenPos.duration = 0.5f;
        tweenPos.ResetToBeginning();
        tweenPos.from = finalPos;
        tweenPos.to = initialPos;
        tweenPos.PlayForward();

        if (gameObject.name == "FreshFish")
        {
            ItemPlacingBarbecue.plateSelected[fishIndex] = true;
        }

        else if (gameObject.name == "FreshVeggies")
        {
            ItemPlacingBarbecue.plateSelected[veggiesIndex] = true;
        }
        else if (gameObject.name == "FreshChicken")
        {
            ItemPlacingBarbecue.plateSelected[chickenIndex] = true;
        }
    }

    /// <summary>
    /// Ends a garnish drop by hiding the carried sprite and snapping it to initialPos. For K, L and
    /// S, itemReset stops RR from tweening. EnablingBoxCollider then runs while zoomed is still
    /// true, which turns child0 on, and InitialSortingLayer restores the order and turns child0 and
    /// the sprite off.
    /// </summary>
    private void DisablingSprite()
    {
        spritee.enabled = false;
        transform.localPosition = initialPos;
        // For a piece tagged S this call does the restore, so the call below finds sortingLayer
        // cleared and skips its restore block.
        if (gameObject.CompareTag("S"))
        {
            InitialSortingLayer();
        }
        if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
        {
            itemReset = true;
            tweenPos.duration = 0f;
            EnablingBoxCollider();
            InitialSortingLayer();
        }
    }

    //********** CHECKING ORDERS ********//
    private void OrdersChecking()
    {
        // Runs by name when a serving flight ends. Plated dishes need a productDetected with the
        // same tag on layer 10, while juice and ice cream are delivered to whatever icon was
        // detected.
        if (productDetected != null)
        {
            if (gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10)
            {
                if (gameObject.CompareTag("F") || gameObject.CompareTag("FL") || gameObject.CompareTag("FK") || gameObject.CompareTag("FS") || gameObject.CompareTag("FKL") || gameObject.CompareTag("FLS") || gameObject.CompareTag("FKS") || gameObject.CompareTag("FKLS") ||
                    gameObject.CompareTag("V") || gameObject.CompareTag("VL") || gameObject.CompareTag("VK") || gameObject.CompareTag("VS") || gameObject.CompareTag("VKL") || gameObject.CompareTag("VLS") || gameObject.CompareTag("VKS") || gameObject.CompareTag("VKLS") ||
                    gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CK") || gameObject.CompareTag("CS") || gameObject.CompareTag("CKL") || gameObject.CompareTag("CLS") || gameObject.CompareTag("CKS") || gameObject.CompareTag("CKLS"))
                {
                    orderDelivery(productDetected, ItemPlacingBarbecue.platePosition, ItemPlacingBarbecue.tmpPlatePosition, productRate);
                }
            }
            if (gameObject.CompareTag("I"))
            {
                orderDelivery(productDetected, new Vector3[] { }, new bool[] { }, productRate);
            }
            if (gameObject.CompareTag("J"))
            {
                orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
            }
            // Cleared so the next serve cannot reuse a stale icon.
            productDetected = null;
        }
        else
        {
            // Nothing was detected, so the order that StartServing removed goes back at its old
            // index and the piece returns home.
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
            RR();
        }
        // Lets this piece claim an order again.
        searched = false;
    }

    /// <summary>
    /// Delivers only while the customer's health bar counter is above zero. The customer is the
    /// root of the order icon's hierarchy.
    /// </summary>
    private void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)
    {
        GameObject customer = deliveryItem.transform.root.gameObject;
        CustomerController customerScript = customer.GetComponent<CustomerController>();
        if (customerScript.healthbar.counter > 0)
        {
            /// storing prices of each item based on customer seat indexes
            if (customerScript.customerNeeds == 1)
            {
                // For customers needing one to three items, the price accumulates in PlayerPrefs
                // under Temp plus the seat index. For example, seat 2 with 15 stored and a price
                // of 7 becomes 22. Other need counts add nothing.
                PlayerPrefs.SetInt("Temp" + customerScript.mySeatIndex, (PlayerPrefs.GetInt("Temp" + customerScript.mySeatIndex) + price));
            }
            else if (customerScript.customerNeeds == 2)
            {
                PlayerPrefs.SetInt("Temp" + customerScript.mySeatIndex, (PlayerPrefs.GetInt("Temp" + customerScript.mySeatIndex) + price));
            }
            else if (customerScript.customerNeeds == 3)
            {
                PlayerPrefs.SetInt("Temp" + customerScript.mySeatIndex, (PlayerPrefs.GetInt("Temp" + customerScript.mySeatIndex) + price));
            }

            // One fewer item is outstanding, and the served icon leaves the customer's list and is
            // hidden.
            customerScript.customerNeeds--;
            customerScript.customerNeedProducts.Remove(deliveryItem);
            spritee.sprite = null;
            deliveryItem.GetComponent<TweenScale>().PlayReverse();
            deliveryItem.SetActive(false);
            // The customer's other visible icons are added to activeProd if they are not already
            // there, so they can be served next.
            for (int i = 0; i < customerScript.customerNeedProducts.Count; i++)
            {
                if (customerScript.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(customerScript.customerNeedProducts[i]))
                {
                    MainGameController.activeProd.Add(customerScript.customerNeedProducts[i]);
                }
            }
            customerScript.fillCustomerPatience();
            // Dishes are deactivated with their collider reset so they can be used again, while
            // juice and ice cream are destroyed. Destroy takes effect at the end of the frame, so
            // the tag read below is still available.
            if (!gameObject.CompareTag("I") && !gameObject.CompareTag("J"))
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.SetActive(false);
            }
            else
            {
                Destroy(gameObject);
            }

            customerScript.orderIsOk_(customerScript.mySeatIndex);
            gameCntlr.itemsServed.Add(gameObject.tag);
            // Frees the slot whose position matches initialPos after each coordinate is rounded to
            // whole units. For example, (120.4, -80.6, 0) matches (120.2, -81.3, 0).
            for (int i = 0; i < itemPositions.Length; i++)
            {
                if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z))))
                {
                    itemState[i] = true;
                }
            }
            if (gameObject.CompareTag("I"))
            {
                // Served ice cream leaves an empty glass at its slot. The glass is loaded from
                // Resources, scaled to 250 under UI Root and handed to fillEmptyGlass.
                GameObject emptyGlass = Instantiate(Resources.Load("_BarbecueFood/emptyGlass", typeof(GameObject))) as GameObject;
                emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream() + "empty");
                emptyGlass.transform.parent = uiRoot.transform;
                emptyGlass.transform.localScale = new Vector3(250, 250, 0);
                emptyGlass.transform.localPosition = initialPos;
                emptyGlass.GetComponent<AudioSource>().volume = dbbf.getSound();
                gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
                audioRef.PlayOneShot(colaServed);
            }
            else
            {
                audioRef.PlayOneShot(itemServed);
            }
        }
    }

    /// <summary>
    /// Frees the plate reserved in CheckFishPlacement and the grill slot matching initialPos, then
    /// deactivates the raw piece, which the plate sprite now shows.
    /// </summary>
    private void FishSeat()
    {
        ItemPlacingBarbecue.plateSelected[fishIndex] = true;
        for (int i = 0; i < ItemPlacingBarbecue.fishPlatePosition.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingBarbecue.fishPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingBarbecue.fishPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingBarbecue.fishPlatePosition[0].z))))
            {
                ItemPlacingBarbecue.tmpFishPlatePosition[i] = true;
            }
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as FishSeat, for veggies.
    /// </summary>
    private void VeggiesSeat()
    {
        ItemPlacingBarbecue.plateSelected[veggiesIndex] = true;
        for (int i = 0; i < ItemPlacingBarbecue.veggiesPlatePosition.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingBarbecue.veggiesPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingBarbecue.veggiesPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingBarbecue.veggiesPlatePosition[0].z))))
            {
                ItemPlacingBarbecue.tmpVeggiesPlatePosition[i] = true;
            }
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as FishSeat, for chicken.
    /// </summary>
    private void ChickenSeat()
    {
        ItemPlacingBarbecue.plateSelected[chickenIndex] = true;
        for (int i = 0; i < ItemPlacingBarbecue.chickenPlatePosition.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingBarbecue.chickenPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingBarbecue.chickenPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingBarbecue.chickenPlatePosition[0].z))))
            {
                ItemPlacingBarbecue.tmpChickenPlatePosition[i] = true;
            }
        }
        gameObject.SetActive(false);
    }

    //********** END ********//

    //********** CHECKING DUSTBIN ********//
    private void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
    {
        // If the piece was on its way to an order, that order is put back first.
        if (searched)
        {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
        }
        Dustbin.instance.playMusic();
        // The price that CalculateProductRate set on lift goes to decreaseScoreBoard.
        gameCntlr.decreaseScoreBoard(productPrice);
        // Closes the bin visually: closed sprite, glow off, and a short vertical punch.
        Dustbin.activate = false;
        dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>("dustBinClose");
        dustbinGlow.SetActive(false);
        iTween.PunchScale(dustbinSprite.gameObject,iTween.Hash("y",0.2f,"time",1f));
        // Trashed ice cream also leaves an empty glass, set up the same way as in orderDelivery.
        if (gameObject.CompareTag("I"))
        {
            GameObject emptyGlass = Instantiate(Resources.Load("_BarbecueFood/emptyGlass", typeof(GameObject))) as GameObject;
            emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream() + "empty");
            emptyGlass.transform.parent = uiRoot.transform;
            emptyGlass.transform.localScale = new Vector3(250, 250, 0);
            emptyGlass.transform.localPosition = initialPos;
            emptyGlass.GetComponent<AudioSource>().volume = dbbf.getSound();
            gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
        }
        // Frees the slot using the same rounded match as orderDelivery.
        for (int i = 0; i < itemPositions.Length; i++)
        {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z))))
            {
                itemState[i] = true;
            }
        }
        // Garnish is only hidden and returned by DisablingSprite. Dishes and meat are deactivated,
        // and juice and ice cream are destroyed.
        if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "S")
        {
            DisablingSprite();
        }
        else
        {
            if (!gameObject.CompareTag("I") && !gameObject.CompareTag("J"))
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.transform.position = initialPos;
                gameObject.SetActive(false);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
    //********** END ********//

    void OnTriggerStay(Collider other)
    {
        // Runs on each physics step while something overlaps. A plate writes itself into the
        // MovementBarbecue of the parent of any Detection-tagged collider it touches, which is how
        // Itemsmatching learns its target.
        if (gameObject.name == "Plate" && other.gameObject.transform.parent != null && other.gameObject.CompareTag("Detection") && other.gameObject.transform.parent.GetComponent<MovementBarbecue>() != null)
        {
            other.gameObject.transform.parent.GetComponent<MovementBarbecue>().itemMatchingProdDetected = gameObject;
        }
        // Enlargement runs only while no plate is zoomed.
        if (zoom)
        {
            if (gameObject.name == "Plate")
            {
                // Base food may zoom a plate only if the plate holds no base food and the food is
                // not burnt, meaning its parent's tag does not contain Last.
                if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("V") && !other.transform.parent.gameObject.tag.Contains("Last"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "VeggiesDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("V") && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C") && !other.transform.parent.gameObject.tag.Contains("Last"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("V") && !other.transform.parent.gameObject.tag.Contains("Last"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
                {
                    // Garnish zooms a plate that lacks that garnish letter, whatever else the
                    // plate holds.
                    zoomInPlate();
                }
                else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K"))
                {
                    zoomInPlate();
                }
                else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S"))
                {
                    zoomInPlate();
                }
            }
        }
    }

    /// <summary>
    /// Any of the six detection objects leaving a plate calls zoomOutPlate, without the tag
    /// conditions used on entry.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "VeggiesDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
    }

    /// <summary>
    /// Enlarges the plate only when its local position equals one of the first six platePosition
    /// entries, using Unity's Vector3 equality, which tolerates tiny float differences. The scale
    /// becomes that slot's base scale plus plateZoomScale. A plate off every slot is left unchanged
    /// and zoom stays true, and both arrays then need at least six entries.
    /// </summary>
    public void zoomInPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[0])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[0] + ItemPlacingBarbecue.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[1] + ItemPlacingBarbecue.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[2])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[2] + ItemPlacingBarbecue.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[3])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[3] + ItemPlacingBarbecue.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[4])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[4] + ItemPlacingBarbecue.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[5])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[5] + ItemPlacingBarbecue.plateZoomScale;
        }
    }

    /// <summary>
    /// Restores the slot's base scale and sets zoom back to true, again only when the plate sits on
    /// one of the six slots. If no slot matches, nothing changes, zoom included.
    /// </summary>
    public void zoomOutPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[0])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[0];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[1])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[1];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[2])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[2];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[3])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[3];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[4])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[4];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingBarbecue.platePosition[5])
        {
            gameObject.transform.localScale = ItemPlacingBarbecue.plateScale[5];
            zoom = true;
        }
    }
}
