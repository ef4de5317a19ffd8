/*
 * Moves one item or plate around a cooking screen, using iTween to send it toward a plate, an
 * active order or the dustbin. iTween then calls Itemsmatching, OrdersChecking or CheckingDustbin
 * by name when the move ends, and that callback decides the outcome. An action normally runs
 * UpdateSortingLayer to lift the sprite and enlarge its collider, then CalculateProductRate to
 * store this tag's price, then starts the move. On arrival the code retags a plate, delivers to a
 * customer, or subtracts the price from the score and flags the item's slot, and the item is put
 * down with InitialSortingLayer or sent home. State is shared through statics:
 * MainGameController.activeProd lists the order targets, ItemPlacingUSA holds plate flags and slot
 * arrays, and the static zoom lets only one plate be enlarged at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MovementUSA : MonoBehaviour
{
    /// <summary>
    /// Home position in parent-local space. Every return tween ends here, and after each axis is
    /// rounded to a whole number it is matched against slot arrays to find the slot this item came
    /// from.
    /// </summary>
    public Vector3 initialPos;
    /// <summary>
    /// Start point for return tweens, read from the current localPosition just before each tween is
    /// rebuilt.
    /// </summary>
    Vector3 finalPos;
    /// <summary>
    /// Found on the DBMS object in OnEnable; supplies prices, sprite names and the sound volume.
    /// </summary>
    DBUSA dbuf;
    /// <summary>
    /// Price last stored by CalculateProductRate. trash subtracts it from the score and
    /// orderDelivery credits it, so it has to be set before the move that ends in those calls. A
    /// tag with no branch in CalculateProductRate leaves the previous value in place.
    /// </summary>
    int productRate;
    /// <summary>
    /// Optional Inspector references; OnEnable falls back to finding GameController and UI Root by
    /// name.
    /// </summary>
    public GameObject gameController, uiRoot;
    /// <summary>
    /// Static, so one value for every instance. It is false while any plate is enlarged, which
    /// stops OnTriggerStay on all other plates from zooming until zoomOutPlate sets it back to
    /// true.
    /// </summary>
    public static bool zoom = true;
    /// <summary>
    /// Loop flags for the burn coroutines; clearing one ends its generateBurst loop at the next
    /// frame's check.
    /// </summary>
    public bool startPanCakeBurstTime, startEggBurstTime;
    /// <summary>
    /// coldrSize and coldrCenter hold the collider as it was in OnEnable, and are restored after
    /// UpdateSortingLayer enlarges it.
    /// </summary>
    Vector3 coffeePosition, coldrSize, coldrCenter;
    /// <summary>
    /// The Dustbin object found by name, and its child 1, which trash switches off as the glow.
    /// </summary>
    GameObject dustBinCloseObj, dustbinGlow;
    /// <summary>
    /// Handles of the running meatColorChanging coroutines, kept so the pause and burn paths can
    /// stop them.
    /// </summary>
    Coroutine panCakeColour, eggColour;
    /// <summary>
    /// Seconds counted toward burning. They are reset only in OnEnable, so a pause and resume
    /// continues from the saved total instead of starting over.
    /// </summary>
    float panCakeBurstTime = 0, eggBurstTime = 0;

    #region Sounds
    public AudioClip afterBurn, plateSound, soupDrop, soupLiftSound, itemLift, cupLift, itemDrop, cupDrop, teaServed, itemServed;
    /// <summary>
    /// AudioSource on the GlobalAudioSource instance. Every instance fetches this same source, so
    /// Pause and UnPause here affect all sounds played through it.
    /// </summary>
    AudioSource audioRef;
    #endregion

    /// <summary>
    /// sortingLayer is set by UpdateSortingLayer and zoomed marks the lifted state.
    /// InitialSortingLayer undoes the lift only when both are true, which keeps the two calls
    /// paired.
    /// </summary>
    bool sortingLayer, zoomed;
    /// <summary>
    /// Sorting order read from the sprite at enable time and restored when the item is put down.
    /// </summary>
    public int initialSortingOrder;
    /// <summary>
    /// tweenPos drives every return to initialPos and is used without a null check; tweenScale is
    /// optional.
    /// </summary>
    TweenPosition tweenPos;
    TweenScale tweenScale;
    MainGameController gameCntlr;
    SpriteRenderer spritee, dustbinSprite;
    /// <summary>
    /// coldr is this object's own collider. child4 and child0 are colliders on children 4 and 0,
    /// fetched in OnEnable only when the tag (child4) or the name (child0) qualifies, so code that
    /// uses them relies on that lookup having run.
    /// </summary>
    BoxCollider coldr, child4, child0;
    /// <summary>
    /// Index of the plate claimed by CheckPanCakePlacement or CheckEggPlacement, kept so
    /// Reposition, PanCakeSeat or EggSeat can set that plate's plateSelected flag back to true.
    /// </summary>
    int pancakeIndex, eggIndex;
    /// <summary>
    /// searched lets ServeItem take only one order per attempt and tells trash to restore that
    /// order. isTweening is set on a plate being served, and other items read it to skip that
    /// plate. isItemBusy blocks a second target while this item is in flight.
    /// </summary>
    bool searched, isTweening, isItemBusy;
    /// <summary>
    /// Order target the item is over, set outside this class; OrdersChecking reads it on arrival
    /// and then clears it.
    /// </summary>
    [HideInInspector]
    public GameObject productDetected;
    /// <summary>
    /// Plate under this item's detection child. The plate's OnTriggerStay writes it, and
    /// Itemsmatching reads it to decide the plate's new tag.
    /// </summary>
    [HideInInspector]
    public GameObject itemMatchingProdDetected;

    /// <summary>
    /// Runs on every activation, including after orderDelivery or trash deactivates the object. It
    /// caches components and scene objects and resets the per-use flags.
    /// </summary>
    private void OnEnable()
    {
        dbuf = GameObject.Find("DBMS").GetComponent<DBUSA>();
        dustBinCloseObj = GameObject.Find("Dustbin");
        initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        coldr = gameObject.GetComponent<BoxCollider>();
        // Captured before any enlargement, so later restores return to the collider as it was set
        // up.
        coldrSize = coldr.size;
        coldrCenter = coldr.center;
        isTweening = false;
        isItemBusy = false;
        searched = false;
        itemMatchingProdDetected = null;
        tweenPos = gameObject.GetComponent<TweenPosition>();
        if(GetComponent<TweenScale>() != null)
        {
            tweenScale = GetComponent<TweenScale>();
        }
        spritee = gameObject.GetComponent<SpriteRenderer>();
        dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
        dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
        zoomed = false;
        panCakeBurstTime = 0;
        eggBurstTime = 0;
        // An Inspector reference takes priority; otherwise the GameController object is found by
        // name.
        if(gameController != null)
        {
            gameCntlr = gameController.GetComponent<MainGameController>();
        } else
        {
            gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
        }
        // child4 is fetched only while the tag is FreshPanCake or FreshEgg. The methods that later
        // disable or enable it check for PanCake or Egg tags, so they depend on this object having
        // passed through this lookup.
        if(gameObject.CompareTag("FreshPanCake") || gameObject.CompareTag("FreshEgg"))
        {
            child4 = gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();
        }
        // Objects named B, S, U or T keep a second collider on child 0.
        if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
        {
            child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
        }
        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        // Volume is taken from the stored sound setting each time any item is enabled.
        audioRef.volume = dbuf.getSound();

        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root");
        }
        // B, S, U and T objects start behind other sprites at order -3. Every other object except
        // tags C and P is sent back to initialPos, which also turns its collider off.
        if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
        {
            spritee.sortingOrder = -3;
        } else
        {
            if (!gameObject.CompareTag("C") && !gameObject.CompareTag("P"))
            {
                ReleaseAndReposition();
            }
        }
    }

    /// <summary>
    /// Prepares a deactivated item for reuse. It resets the colour, restores a Plate's sort order
    /// and collider, and gives back a kinematic Rigidbody to a plate whose Rigidbody was destroyed
    /// for serving.
    /// </summary>
    private void OnDisable()
    {
        spritee.color = new Color(1f, 1f, 1f, 1f);
        if (gameObject.name == "Plate")
        {
            spritee.sortingOrder = initialSortingOrder;
            coldr.size = coldrSize;
            // The plate's Rigidbody is what lets its trigger callbacks fire: Unity sends trigger
            // messages only when at least one of the two colliders has a Rigidbody.
            if (GetComponent<Rigidbody>() == null)
            {
                AddRigidbody();
            }
        }
        else
        {
            // Other items come back with the collider off, so they need EnablingBoxCollider before
            // it reacts again.
            coldr.enabled = false;
        }
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
        // A zero-duration tween from the current local position to initialPos, so the object is
        // back home once the tween runs.
        if (tweenPos != null)
        {
            finalPos = transform.localPosition;
            tweenPos.duration = 0f;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }

    /// <summary>
    /// Update the sorting layer.
    /// </summary>
    public void UpdateSortingLayer()
    {
        // Skipped while zoomed, so repeated calls during one action do not reset itemReset or grow
        // the collider a second time.
        if (!zoomed)
        {
            itemReset = false;
            sortingLayer = true;
            // Order 10 draws the moving item above sprites with lower orders.
            spritee.sortingOrder = 10;
            if (gameObject.name == "Plate" || gameObject.CompareTag("D"))
            {
                // Widens the collider and grows it upward only. With coldrSize.y of 2 the height
                // becomes 3 and the center rises 0.5, so the bottom edge stays at center minus 1
                // while the top moves up by 1.
                coldr.size = new Vector3(1f, coldrSize.y + 1f, 0.2f);
                coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.5f, coldrCenter.z);
            }
            else if (gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
            {
                coldr.size = new Vector3(1f, 1f, 0f);
            }
            // For objects named FreshPanCake or FreshEgg, zoomed becomes true only once the tag is
            // PanCake/LastPanCake or Egg/LastEgg. With any other tag it stays false, so
            // InitialSortingLayer will not restore them.
            if (gameObject.name == "FreshPanCake")
            {
                if (gameObject.CompareTag("PanCake") || gameObject.CompareTag("LastPanCake"))
                {
                    zoomed = true;
                }
            }
            else if (gameObject.name == "FreshEgg")
            {
                if (gameObject.CompareTag("Egg") || gameObject.CompareTag("LastEgg"))
                {
                    zoomed = true;
                }
            }
            else if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
            {
                // The B/S/U/T sprite and its child-0 collider are shown only while lifted;
                // InitialSortingLayer hides both again.
                child0.enabled = true;
                zoomed = true;
                spritee.enabled = true;
            } else
            {
                zoomed = true;
            }
        }
    }
    
    /// <summary>
    /// Restores the initial sorting layer.
    /// </summary>
    public void InitialSortingLayer()
    {
        // Undoes only a lift that UpdateSortingLayer recorded. When there is none, only the tag
        // sounds further down play.
        if (sortingLayer && zoomed)
        {
            spritee.sortingOrder = initialSortingOrder;
            if (gameObject.name == "Plate")
            {
                audioRef.PlayOneShot(plateSound);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            } else if(gameObject.CompareTag("D"))
            {
                audioRef.PlayOneShot(soupDrop);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }
            else if (gameObject.CompareTag("C"))
            {
                // Tag C items go back to zero rotation when put down.
                gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            } else if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
            {
                coldr.size = coldrSize;
            }
            if (gameObject.name == "FreshPanCake")
            {
                if (gameObject.CompareTag("PanCake"))
                {
                    zoomed = false;
                }
                else if (gameObject.CompareTag("LastPanCake"))
                {
                    zoomed = false;
                }
            }
            else if (gameObject.name == "FreshEgg")
            {
                if (gameObject.CompareTag("Egg"))
                {
                    zoomed = false;
                }
                else if (gameObject.CompareTag("LastEgg"))
                {
                    zoomed = false;
                }
            } else if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
            {
                child0.enabled = false;
                zoomed = false;
                spritee.enabled = false;
            } else
            {
                zoomed = false;
            }
            // Objects tagged A, other than Plate, show their parent's sprite again when put down.
            if (gameObject.CompareTag("A"))
            {
                if (gameObject.name != "Plate")
                {
                    gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            sortingLayer = false;
        }
        // These sounds play whether or not a lift was undone above.
        if (gameObject.CompareTag("P"))
        {
            audioRef.PlayOneShot(soupLiftSound);
        }
        else if (gameObject.CompareTag("PanCake") || gameObject.CompareTag("LastPanCake"))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (gameObject.CompareTag("Egg") || gameObject.CompareTag("LastEgg"))
        {
            audioRef.PlayOneShot(itemDrop);
        }
        else if (gameObject.CompareTag("C"))
        {
            audioRef.PlayOneShot(cupDrop);
        }
        // Resumes the shared audio that CalculateProductRate paused when a LastPanCake or LastEgg
        // was picked up.
        if(gameObject.CompareTag("LastPanCake") || gameObject.CompareTag("LastEgg"))
        {
            audioRef.UnPause();
        }
    }

    /// <summary>
    /// Calculates the product rate.
    /// </summary>
    public void CalculateProductRate()
    {
        // Stores this item's price in productRate; the first matching branch wins. Combined tags
        // add up their parts: PBS is getPanCakeBatterPrice plus getBlueberryPrice plus
        // getStrawberryPrice, so prices of 5, 2 and 3 give 10. Tag C also plays the cup lift sound
        // and levels the item.
        if (gameObject.CompareTag("C"))
        {
            productRate = dbuf.getCoffeePrice();

            audioRef.PlayOneShot(cupLift);
            gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if (gameObject.CompareTag("P") || gameObject.CompareTag("PanCake"))
        {
            productRate = dbuf.getPanCakeBatterPrice();
        }
        else if (gameObject.CompareTag("D"))
        {
            productRate = dbuf.getDonutPrice();
        }
        else if (gameObject.CompareTag("E"))
        {
            productRate = dbuf.getEggPrice();
        }
        else if (gameObject.CompareTag("P"))
        {
            productRate = dbuf.getDonutPrice();
        }
        else if (gameObject.CompareTag("B"))
        {
            productRate = dbuf.getBlueberryPrice();
        }
        else if (gameObject.CompareTag("S"))
        {
            productRate = dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("U"))
        {
            productRate = dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("T"))
        {
            productRate = dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BS"))
        {
            productRate = dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("SU"))
        {
            productRate = dbuf.getStrawberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("BU"))
        {
            productRate = dbuf.getBlueberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("BSU"))
        {
            productRate = dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("ST"))
        {
            productRate = dbuf.getStrawberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BT"))
        {
            productRate = dbuf.getBlueberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("BST"))
        {
            productRate = dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("PB"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getBlueberryPrice();
        }
        else if (gameObject.CompareTag("PS"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("PU"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("PBS"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("PBU"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getBlueberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("PSU"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getStrawberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("PBSU"))
        {
            productRate = dbuf.getPanCakeBatterPrice() + dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice() + dbuf.getButterPrice();
        }
        else if (gameObject.CompareTag("EB"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getBlueberryPrice();
        }
        else if (gameObject.CompareTag("ES"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("ET"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("EBS"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice();
        }
        else if (gameObject.CompareTag("EST"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getStrawberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("EBT"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getBlueberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("EBST"))
        {
            productRate = dbuf.getEggPrice() + dbuf.getBlueberryPrice() + dbuf.getStrawberryPrice() + dbuf.getTomatoPrice();
        }
        else if (gameObject.CompareTag("PanCake") || gameObject.CompareTag("LastPanCake"))
        {
            productRate = dbuf.getPanCakeBatterPrice();

            audioRef.PlayOneShot(itemLift);
        }
        else if (gameObject.CompareTag("Egg") || gameObject.CompareTag("LastEgg"))
        {
            productRate = dbuf.getEggPrice();

            audioRef.PlayOneShot(itemLift);
        }
        // Picking up a LastPanCake or LastEgg pauses the shared audio source until
        // InitialSortingLayer unpauses it.
        if(gameObject.CompareTag("LastPanCake") || gameObject.CompareTag("LastEgg"))
        {
            audioRef.Pause();
        }
    }

    /// <summary>
    /// Turns colliders back on after a put-down. Fresh-tagged items keep the main collider off,
    /// PanCake and Egg items turn off the child-4 collider, and tag C items are levelled.
    /// </summary>
    public void EnablingBoxCollider()
    {
        if(gameObject.CompareTag("FreshPanCake") || gameObject.CompareTag("FreshEgg"))
        {
            coldr.enabled = false;
        } else
        {
            coldr.enabled = true;
        }
        if(gameObject.CompareTag("PanCake") || gameObject.CompareTag("Egg"))
        {
            child4.enabled = false;
        }
        if (gameObject.CompareTag("C"))
        {
            gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Checks the pan cake placement.
    /// </summary>
    public void CheckPanCakePlacement()
    {
        // Looks for a plate in DBUSA.instance.plates that is active, still open in
        // ItemPlacingUSA.plateSelected and not being served. Its tag must contain no E or T and
        // must not be P or one of its combinations. The item must be idle and not tagged
        // FreshPanCake or LastPanCake.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && ItemPlacingUSA.plateSelected[i] && !DBUSA.instance.plates[i].tag.Contains("E") && !DBUSA.instance.plates[i].CompareTag("P") && !DBUSA.instance.plates[i].CompareTag("PB") && !DBUSA.instance.plates[i].CompareTag("PS") && !DBUSA.instance.plates[i].CompareTag("PU") && !DBUSA.instance.plates[i].CompareTag("PBS") && !DBUSA.instance.plates[i].CompareTag("PSU") && !DBUSA.instance.plates[i].CompareTag("PBU") && !DBUSA.instance.plates[i].CompareTag("PBSU") && !DBUSA.instance.plates[i].tag.Contains("T") && !isItemBusy && !gameObject.CompareTag("FreshPanCake") && !gameObject.CompareTag("LastPanCake") && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening)
            {
                // Claims the plate. isItemBusy makes the test fail for every later plate in this
                // loop, and clearing plateSelected keeps the other Check calls off this plate
                // until Reposition or PanCakeSeat sets it back.
                isItemBusy = true;
                pancakeIndex = i;
                ItemPlacingUSA.plateSelected[pancakeIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                PanCakePicking();
                // The 0.2 s move pauses the burn timer as it starts and calls Itemsmatching by
                // name on arrival.
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingPanCake", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                // Each plate that fails the test triggers PunchItem.
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Checks the egg placement.
    /// </summary>
    public void CheckEggPlacement()
    {
        // Same claim-and-move as CheckPanCakePlacement with different rules. The plate tag may not
        // contain E or U, nor be P or a P combination, and the item may not carry a Fresh or Last
        // pancake or egg tag.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && ItemPlacingUSA.plateSelected[i] && !DBUSA.instance.plates[i].tag.Contains("E") && !DBUSA.instance.plates[i].CompareTag("P")  && !DBUSA.instance.plates[i].CompareTag("PB") && !DBUSA.instance.plates[i].CompareTag("PS") && !DBUSA.instance.plates[i].CompareTag("PU") && !DBUSA.instance.plates[i].CompareTag("PBS") && !DBUSA.instance.plates[i].CompareTag("PSU") && !DBUSA.instance.plates[i].CompareTag("PBU") && !DBUSA.instance.plates[i].CompareTag("PBSU") && !DBUSA.instance.plates[i].tag.Contains("U") && !isItemBusy && !gameObject.CompareTag("FreshEgg") && !gameObject.CompareTag("LastEgg") && !gameObject.CompareTag("FreshPanCake") && !gameObject.CompareTag("LastPanCake") && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening)
            {
                // Claims the plate for this egg; Reposition or EggSeat sets plateSelected back.
                isItemBusy = true;
                eggIndex = i;
                ItemPlacingUSA.plateSelected[eggIndex] = false;
                UpdateSortingLayer();
                CalculateProductRate();
                EggPicking();
                // pauseBurstingEgg runs as the move starts and Itemsmatching when it ends.
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingEgg", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Adds the blueberry to plates.
    /// </summary>
    public void AddBlueberryToPlates()
    {
        // Sends the item to the first active plate that is not being served, whose tag is
        // something other than Plates and contains no B; plateSelected is not checked here.
        // Contains is a case-sensitive substring test, so a plate tagged PBS counts as containing
        // B.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && !DBUSA.instance.plates[i].tag.Contains("B") && !isItemBusy && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening && !DBUSA.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Adds the butter to plates.
    /// </summary>
    public void AddButterToPlates()
    {
        // Same pattern as AddBlueberryToPlates, but the plate tag may not contain U, E or T.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && !DBUSA.instance.plates[i].tag.Contains("U") && !DBUSA.instance.plates[i].tag.Contains("E") && !DBUSA.instance.plates[i].tag.Contains("T") && !isItemBusy && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening && !DBUSA.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Adds the kiwi to plates.
    /// </summary>
    public void AddKiwiToPlates()
    {
        // Same pattern; the plate tag may not contain T or U, nor be P or any P combination.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && !DBUSA.instance.plates[i].tag.Contains("T") && !DBUSA.instance.plates[i].tag.Contains("U") && !DBUSA.instance.plates[i].CompareTag("P") && !DBUSA.instance.plates[i].CompareTag("PB") && !DBUSA.instance.plates[i].CompareTag("PS") && !DBUSA.instance.plates[i].CompareTag("PU") && !DBUSA.instance.plates[i].CompareTag("PBS") && !DBUSA.instance.plates[i].CompareTag("PSU") && !DBUSA.instance.plates[i].CompareTag("PBU") && !DBUSA.instance.plates[i].CompareTag("PBSU") && !isItemBusy && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening && !DBUSA.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Adds the strawberry to plates.
    /// </summary>
    public void AddStrawberryToPlates()
    {
        // Same pattern; the plate tag may not contain S.
        for (int i = 0; i < DBUSA.instance.plates.Length; i++)
        {
            if (DBUSA.instance.plates[i].activeInHierarchy && !DBUSA.instance.plates[i].tag.Contains("S") && !isItemBusy && !DBUSA.instance.plates[i].GetComponent<MovementUSA>().isTweening && !DBUSA.instance.plates[i].CompareTag("Plates"))
            {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBUSA.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            }
            else
            {
                PunchItem();
            }
        }
    }
    /// <summary>
    /// Plays a 1 s iTween punch of 300 on x and y as feedback when an action finds no target.
    /// </summary>
    private void PunchItem()
    {
        GameObject tempSpriteObj = null;
        float vel = 0f;
        // B, U, S and T objects keep their own sprite hidden at rest (see InitialSortingLayer), so
        // their visible parent is punched instead.
        if (gameObject.name == "B" || gameObject.name == "U" || gameObject.name == "S" || gameObject.name == "T")
        {
            tempSpriteObj = gameObject.transform.parent.gameObject;
        }
        else
        {
            tempSpriteObj = gameObject;
        }
        vel = 300f;
        iTween.PunchScale(tempSpriteObj, iTween.Hash("x", vel, "y", vel, "time", 1f));
    }
    /// <summary>
    /// Sends the item to the first active order in MainGameController.activeProd whose tag exactly
    /// equals this item's, unless the game has finished.
    /// </summary>
    public void ServeItem()
    {
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (MainGameController.activeProd[i].activeInHierarchy &&
                MainGameController.activeProd[i].tag == gameObject.tag && !searched && !MainGameController.instance.gameFinished)
            {
                // isTweening marks this plate as taken for the placement scans, and searched
                // blocks further matches in this loop. The collider stays off until StartServing
                // turns it back on mid-move. The Rigidbody is removed for the flight; OnDisable or
                // RR puts one back on plates.
                isTweening = true;
                searched = true;
                coldr.enabled = false;
                Destroy(GetComponent<Rigidbody>());
                UpdateSortingLayer();
                CalculateProductRate();
                // StartCoroutine runs StartServing up to its first yield at once, so the matched
                // entry is removed from activeProd while this loop is still running and later
                // indices shift.
                StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
            }
            else
            {
                // If the last entry fails the test, the item is punched.
                if (i == MainGameController.activeProd.Count - 1)
                {
                    PunchItem();
                }
            }
        }
        // An empty order list also punches the item.
        if (MainGameController.activeProd.Count == 0)
        {
            PunchItem();
        }
    }
    /// <summary>
    /// Index and object of the order taken by StartServing, so OrdersChecking or trash can put it
    /// back at the same position in activeProd.
    /// </summary>
    int dummyObjIndex;
    GameObject dummyObj;

    /// <summary>
    /// Removes the order from activeProd so no other item targets it, yields once, then moves to
    /// the order over 0.3 s and calls OrdersChecking by name on arrival.
    /// </summary>
    IEnumerator StartServing(int index, GameObject obj)
    {
        dummyObjIndex = index;
        dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));
        // Halfway through the 0.3 s move, the collider that ServeItem switched off comes back on.
        yield return new WaitForSeconds(0.15f);
        coldr.enabled = true;
    }
    /// <summary>
    /// With orders pending, an item whose tag matches an entry is sent to it as in ServeItem and
    /// the loop stops there; unlike ServeItem, this path leaves searched false. Each non-matching
    /// entry examined before that sends an item not tagged Plates toward the dustbin. With no
    /// orders pending, any item not tagged Plates goes straight to the dustbin.
    /// </summary>
    public void ThrowToDustbin()
    {
        if(MainGameController.activeProd.Count > 0)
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
                else
                {
                    if (!gameObject.CompareTag("Plates"))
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
        } else
        {
            if (!gameObject.CompareTag("Plates"))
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
    /// <summary>
    /// Only LastPanCake and LastEgg items are thrown by this call; any other tag does nothing.
    /// </summary>
    public void ThrowBurntItemToDustbin()
    {
        if (gameObject.tag == "LastPanCake" || gameObject.tag == "LastEgg")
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
    /// Frees the item for new targets and yields once. It then moves the item over 0.3 s to a point
    /// offset (0.8, 1.8, 0) in world units from the dustbin, calling CheckingDustbin on arrival.
    /// </summary>
    IEnumerator ItemThrowingToDustbin()
    {
        if(isItemBusy)
        {
            isItemBusy = false;
        }
        yield return new WaitForSeconds(0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0f), "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
    }

    /// <summary>
    /// Kinematic with no gravity, so the body only enables trigger events and never moves the plate
    /// by physics.
    /// </summary>
    private void AddRigidbody()
    {
        gameObject.AddComponent<Rigidbody>();

        Rigidbody righbody = GetComponent<Rigidbody>();
        righbody.useGravity = false;
        righbody.isKinematic = true;
    }
    /// <summary>
    /// Starts generateBurstPanCake with a 10-second limit.
    /// </summary>
    public void generateBurstPanCakeMthd()
    {
        StartCoroutine(generateBurstPanCake(10f));
    }
    /// <summary>
    /// Unity refuses to start a coroutine on an inactive object, hence the check. The handle is
    /// kept so the pause and burn paths can stop the tint.
    /// </summary>
    public void StartPanCakeColorChanging()
    {
        if (gameObject.activeInHierarchy)
        {
            panCakeColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }
    /// <summary>
    /// Called by name as the onstart of the move to a plate. For a PanCake it stops the tint loop,
    /// ends the burn loop and restores white; panCakeBurstTime keeps its total.
    /// </summary>
    public void pauseBurstingPanCake()
    {
        if (gameObject.CompareTag("PanCake"))
        {
            StopCoroutine(panCakeColour);
            startPanCakeBurstTime = false;
            spritee.color = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Restarts the burn countdown and the tint loop. Because the total was kept, a pancake paused
    /// at 6 s burns 4 s after this call.
    /// </summary>
    public void resumeBurstingPanCake()
    {
        if (gameObject.CompareTag("PanCake"))
        {
            startPanCakeBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstPanCake(10f));
            }
            StartPanCakeColorChanging();
        }
    }
    /// <summary>
    /// Turns on the child-4 collider, both through a fresh lookup and through the cached child4,
    /// and clears any tint before the move.
    /// </summary>
    public void PanCakePicking()
    {
        gameObject.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
        spritee.color = new Color(1f, 1f, 1f, 1f);
        child4.enabled = true;
    }
    public void PanCakeReleasing()
    {
        child4.enabled = false;
    }
    /// <summary>
    /// Adds Time.deltaTime every frame. Once the total reaches time (10 s from the callers) and
    /// MainGameController.overBurntProtection is false, the item burns: the tint stops, the tag
    /// becomes LastPanCake, children 0, 1 and 3 go off and 2 on, and the sprite comes from asset
    /// bundle 6. While protection is on the total keeps growing, so the burn happens on the first
    /// frame after protection turns off. Every running copy adds to the same total.
    /// </summary>
    IEnumerator generateBurstPanCake(float time)
    {
        startPanCakeBurstTime = true;
        while (startPanCakeBurstTime)
        {
            panCakeBurstTime += Time.deltaTime;
            if (panCakeBurstTime >= time && !MainGameController.overBurntProtection)
            {
                startPanCakeBurstTime = false;
                StopCoroutine(panCakeColour);
                transform.tag = "LastPanCake";
                audioRef.PlayOneShot(afterBurn);
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);
                spritee.color = new Color(1f, 1f, 1f, 1f);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>("LastPanCake");
            }
            yield return 0;
        }
    }
    public void generateBurstEggMthd()
    {
        StartCoroutine(generateBurstEgg(10f));
    }
    /// <summary>
    /// Egg counterpart of StartPanCakeColorChanging, keeping its handle in eggColour.
    /// </summary>
    public void StartEggColorChanging()
    {
        if (gameObject.activeInHierarchy)
        {
            eggColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }
    /// <summary>
    /// onstart of the egg's move: for an Egg it stops the tint and burn loops and keeps
    /// eggBurstTime.
    /// </summary>
    public void pauseBurstingEgg()
    {
        if (gameObject.CompareTag("Egg"))
        {
            StopCoroutine(eggColour);
            startEggBurstTime = false;
            spritee.color = new Color(1f, 1f, 1f, 1f);
        }
    }
    /// <summary>
    /// Restarts the egg countdown from its saved total, together with the tint loop.
    /// </summary>
    public void resumeBurstingEgg()
    {
        if (gameObject.CompareTag("Egg"))
        {
            startEggBurstTime = true;
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstEgg(10f));
            }
            StartEggColorChanging();
        }
    }
    public void EggPicking()
    {
        gameObject.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
        spritee.color = new Color(1f, 1f, 1f, 1f);
        child4.enabled = true;
    }
    public void EggReleasing()
    {
        child4.enabled = false;
    }
    /// <summary>
    /// Egg version of generateBurstPanCake. It makes the same threshold test on eggBurstTime and
    /// ends with tag LastEgg and the LastEgg sprite.
    /// </summary>
    IEnumerator generateBurstEgg(float time)
    {
        startEggBurstTime = true;
        while (startEggBurstTime)
        {
            eggBurstTime += Time.deltaTime;
            if (eggBurstTime >= time && !MainGameController.overBurntProtection)
            {
                startEggBurstTime = false;
                StopCoroutine(eggColour);
                transform.tag = "LastEgg";
                audioRef.PlayOneShot(afterBurn);
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
                transform.GetChild(3).gameObject.SetActive(false);
                spritee.color = new Color(1f, 1f, 1f, 1f);
                spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>("LastEgg");
            }
            yield return 0;
        }
    }

    //Coroutine for changing color of meat
    public IEnumerator meatColorChanging(GameObject meat)
    {
        // Cycles the sprite through six tints, 0.2 s apart, making a 1.2 s round that ends on
        // white. ReferenceEquals skips Unity's overloaded null test, and meat is never reassigned.
        // For a non-null argument the loop therefore runs until the coroutine is stopped or its
        // object is disabled or destroyed.
        SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
        while (!ReferenceEquals(meat, null))
        {
            meatSprite.color = new Color(0.6235f, 0.1137f, 0.1137f, 1f);
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null)) { meatSprite.color = new Color(0.7294f, 0.2313f, 0.2313f, 1f); }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null)) { meatSprite.color = new Color(0.8156f, 0.4313f, 0.4313f, 1f); }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null)) { meatSprite.color = new Color(0.8823f, 0.5921f, 0.5921f, 1f); }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null)) { meatSprite.color = new Color(0.9254f, 0.7843f, 0.7843f, 1f); }
            yield return new WaitForSeconds(0.2f);
            if (!ReferenceEquals(meat, null)) { meatSprite.color = new Color(1f, 1f, 1f, 1f); }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    /// <summary>
    /// Releases the item and moves it back to its initial position.
    /// </summary>
    public void ReleaseAndReposition()
    {
       // Public entry point for RR.
       RR();
    }
    /// <summary>
    /// Puts the item back at rest. A Plate gets its kinematic Rigidbody back and the colliders used
    /// for picking are switched off. Unless DisablingSprite has already placed the item, a 0.5 s
    /// tween then carries it from its current local position to initialPos.
    /// </summary>
    void RR()
    {
        if (GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
        {
            AddRigidbody();
        }
        coldr.enabled = false;
        if (gameObject.CompareTag("PanCake") || gameObject.CompareTag("Egg"))
        {
            child4.enabled = false;
        }
        if (gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
        {
            child0.enabled = false;
        }
        // DisablingSprite sets itemReset after snapping the item home, and UpdateSortingLayer
        // clears it. An item already at initialPos is therefore not tweened again.
        if (!itemReset)
        {
            finalPos = transform.localPosition;
            tweenPos.duration = 0.5f;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }

    /// <summary>
    /// Checks the dustbin.
    /// </summary>
    public void CheckingDustbin()
    {
        // Arrival callback of the dustbin move; it chooses from the tag which slot arrays trash
        // should update. Plate combinations and single-letter tags use the plate arrays,
        // PanCake/LastPanCake the batter arrays, Egg/LastEgg the egg arrays, D the PopCornMachine
        // arrays, and C empty arrays, so no slot changes. Other tags do nothing.
        if (gameObject.CompareTag("P") || gameObject.CompareTag("E") || gameObject.CompareTag("B") || gameObject.CompareTag("S") || gameObject.CompareTag("U") || gameObject.CompareTag("T") || gameObject.CompareTag("BS") || gameObject.CompareTag("SU") || gameObject.CompareTag("BU") || gameObject.CompareTag("ST") || gameObject.CompareTag("BT") || gameObject.CompareTag("BSU") || gameObject.CompareTag("BST") || gameObject.CompareTag("PB") || gameObject.CompareTag("PS") || gameObject.CompareTag("PU") || gameObject.CompareTag("PBS") || gameObject.CompareTag("PSU") || gameObject.CompareTag("PBU") || gameObject.CompareTag("PBSU") || gameObject.CompareTag("EB") || gameObject.CompareTag("ES") || gameObject.CompareTag("ET") || gameObject.CompareTag("EBS") || gameObject.CompareTag("EBT") || gameObject.CompareTag("EST") || gameObject.CompareTag("EBST"))
        {
            trash(ItemPlacingUSA.platePosition, ItemPlacingUSA.tmpPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("PanCake") || gameObject.CompareTag("LastPanCake"))
        {
            trash(ItemPlacingUSA.batterPlatePosition, ItemPlacingUSA.tmpBatterPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("Egg") || gameObject.CompareTag("LastEgg"))
        {
            trash(ItemPlacingUSA.eggPlatePosition, ItemPlacingUSA.tmpEggPlatePosition, gameObject, productRate);
        } else if(gameObject.CompareTag("B") || gameObject.CompareTag("S") || gameObject.CompareTag("T") || gameObject.CompareTag("U"))
        {
            trash(ItemPlacingUSA.platePosition, ItemPlacingUSA.tmpPlatePosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("D"))
        {
            trash(PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
        }
        else if (gameObject.CompareTag("C"))
        {
            trash(new Vector3[0], new bool[0], gameObject, productRate);
        }
    }
    /// <summary>
    /// Arrival callback of every move toward a plate. When a plate was detected, its current tag
    /// and this item's tag choose the plate's new tag and sprite. A pairing not listed sends the
    /// item back through Reposition, and so does arriving with no plate detected.
    /// </summary>
    public void Itemsmatching()
    {
        isItemBusy = false;
        if (itemMatchingProdDetected != null)
        {
            SpriteRenderer itemMatchingProdSprite = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
            // Combined tags always list letters in one order: P or E first, then B, then S, then U
            // or T, whatever order items arrive in. For example, U onto BS gives BSU and B onto
            // PSU gives PBSU. The exact tag comparisons in CalculateProductRate and OrdersChecking
            // rely on that single spelling.
            if (gameObject.CompareTag("PanCake"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPImage());
                    itemMatchingProdDetected.gameObject.tag = "P";
                    // PanCakeSeat opens the plate again and deactivates the pancake.
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("B"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBImage());
                    itemMatchingProdDetected.gameObject.tag = "PB";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPSImage());
                    itemMatchingProdDetected.gameObject.tag = "PS";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("U"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPUImage());
                    itemMatchingProdDetected.gameObject.tag = "PU";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSImage());
                    itemMatchingProdDetected.gameObject.tag = "PBS";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("SU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PSU";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBU";
                    PanCakeSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BSU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBSU";
                    PanCakeSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("Egg"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEImage());
                    itemMatchingProdDetected.gameObject.tag = "E";
                    // EggSeat does the same using the egg arrays.
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("B"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBImage());
                    itemMatchingProdDetected.gameObject.tag = "EB";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getESImage());
                    itemMatchingProdDetected.gameObject.tag = "ES";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getETImage());
                    itemMatchingProdDetected.gameObject.tag = "ET";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSImage());
                    itemMatchingProdDetected.gameObject.tag = "EBS";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("ST"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getESTImage());
                    itemMatchingProdDetected.gameObject.tag = "EST";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BT"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBT";
                    EggSeat();
                }
                else if (itemMatchingProdDetected.CompareTag("BST"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBST";
                    EggSeat();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("B"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBImage());
                    itemMatchingProdDetected.gameObject.tag = "B";
                    // B, S, U and T items are not used up: DisablingSprite hides them and snaps
                    // them home.
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("P"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBImage());
                    itemMatchingProdDetected.gameObject.tag = "PB";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("U"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBUImage());
                    itemMatchingProdDetected.gameObject.tag = "BU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSImage());
                    itemMatchingProdDetected.gameObject.tag = "BS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBTImage());
                    itemMatchingProdDetected.gameObject.tag = "BT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("SU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "BSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ST"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "BST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSImage());
                    itemMatchingProdDetected.gameObject.tag = "PBS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PSU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("E"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBImage());
                    itemMatchingProdDetected.gameObject.tag = "EB";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ES"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSImage());
                    itemMatchingProdDetected.gameObject.tag = "EBS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ET"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("EST"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBST";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("S"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getSImage());
                    itemMatchingProdDetected.gameObject.tag = "S";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("B"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSImage());
                    itemMatchingProdDetected.gameObject.tag = "BS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("P"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPSImage());
                    itemMatchingProdDetected.gameObject.tag = "PS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("T"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getSTImage());
                    itemMatchingProdDetected.gameObject.tag = "ST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("U"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getSUImage());
                    itemMatchingProdDetected.gameObject.tag = "SU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PB"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSImage());
                    itemMatchingProdDetected.gameObject.tag = "PBS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("BU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "BSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PBU"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("E"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getESImage());
                    itemMatchingProdDetected.gameObject.tag = "ES";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("EB"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSImage());
                    itemMatchingProdDetected.gameObject.tag = "EBS";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ET"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getESTImage());
                    itemMatchingProdDetected.gameObject.tag = "EST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("BT"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "BST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("EBT"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBST";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("U"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getUImage());
                    itemMatchingProdDetected.gameObject.tag = "U";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("P"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPUImage());
                    itemMatchingProdDetected.gameObject.tag = "PU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("B"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBUImage());
                    itemMatchingProdDetected.gameObject.tag = "BU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getSUImage());
                    itemMatchingProdDetected.gameObject.tag = "SU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PB"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("BS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "BSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("PBS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getPBSUImage());
                    itemMatchingProdDetected.gameObject.tag = "PBSU";
                    DisablingSprite();
                }
                else
                {
                    Reposition();
                }
            }
            else if (gameObject.CompareTag("T"))
            {
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getTImage());
                    itemMatchingProdDetected.gameObject.tag = "T";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("E"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getETImage());
                    itemMatchingProdDetected.gameObject.tag = "ET";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("S"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getSTImage());
                    itemMatchingProdDetected.gameObject.tag = "ST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("B"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBTImage());
                    itemMatchingProdDetected.gameObject.tag = "BT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("BS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "BST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ES"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getESTImage());
                    itemMatchingProdDetected.gameObject.tag = "EST";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("EB"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBT";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("EBS"))
                {
                    itemMatchingProdSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getEBSTImage());
                    itemMatchingProdDetected.gameObject.tag = "EBST";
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
    /// Tweens the item home over 0.5 s. For FreshPanCake or FreshEgg objects it also gives back the
    /// plateSelected claim taken in the Check methods.
    /// </summary>
    private void Reposition()
    {
        finalPos = transform.localPosition;
        tweenPos.duration = 0.5f;
        tweenPos.ResetToBeginning();
        tweenPos.from = finalPos;
        tweenPos.to = initialPos;
        tweenPos.PlayForward();
        if (gameObject.name == "FreshPanCake")
        {
            ItemPlacingUSA.plateSelected[pancakeIndex] = true;
        }
        else if (gameObject.name == "FreshEgg")
        {
            ItemPlacingUSA.plateSelected[eggIndex] = true;
        }
    }
    /// <summary>
    /// Set by DisablingSprite once the item is already at initialPos. RR skips its return tween
    /// while this is true, and UpdateSortingLayer clears it at the next lift.
    /// </summary>
    bool itemReset;
    /// <summary>
    /// Hides the sprite and snaps to initialPos with no tween. For B/S/U/T objects it then turns
    /// colliders back on and undoes the lift, and InitialSortingLayer plays its put-down sounds.
    /// </summary>
    private void DisablingSprite()
    {
        spritee.enabled = false;
        transform.localPosition = initialPos;
        if (gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
        {
            itemReset = true;
            tweenPos.duration = 0f;
            EnablingBoxCollider();
            InitialSortingLayer();
        }
    }
    /// <summary>
    /// Arrival callback of StartServing. An order on layer 10 whose tag equals this item's is
    /// delivered only for the P and E combination tags listed. Tags C and D are delivered to
    /// productDetected without the tag and layer test. With nothing detected, the taken order goes
    /// back into activeProd at its old index and the item returns home.
    /// </summary>
    private void OrdersChecking()
    {
        if (productDetected != null)
        {
            if (gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10)
            {
                if (gameObject.CompareTag("PB") || gameObject.CompareTag("PS") || gameObject.CompareTag("PU") || gameObject.CompareTag("PBS") || gameObject.CompareTag("PSU") || gameObject.CompareTag("PBU") || gameObject.CompareTag("PBSU") || gameObject.CompareTag("EB") || gameObject.CompareTag("ES") || gameObject.CompareTag("ET") || gameObject.CompareTag("EBS") || gameObject.CompareTag("EBT") || gameObject.CompareTag("EST") || gameObject.CompareTag("EBST"))
                {
                    orderDelivery(productDetected, ItemPlacingUSA.platePosition, ItemPlacingUSA.tmpPlatePosition, productRate);
                }
            }
            if (gameObject.CompareTag("C"))
            {
                orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
            }
            if (gameObject.CompareTag("D"))
            {
                orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
            }
            productDetected = null;
        }
        else
        {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
            RR();
        }
        // Lets ServeItem take an order again.
        searched = false;
    }
    /// <summary>
    /// Completes a delivery, but only while the customer's healthbar counter is above zero. It sets
    /// the flag of the item's slot, credits the seat, removes the order, refreshes activeProd and
    /// retires this item.
    /// </summary>
    void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)
    {
        CustomerController customerController = deliveryItem.transform.root.GetComponent<CustomerController>();
        if (customerController.healthbar.counter > 0)
        {
            for (int i = 0; i < itemPositions.Length; i++)
            {
                // Positions are compared after rounding each axis to a whole number. initialPos
                // (1.6, -2.4, 0) matches slot (2.2, -1.7, 0) because both become (2, -2, 0).
                if (new Vector3((int)Mathf.Round(initialPos.x), (int)Mathf.Round(initialPos.y), (int)Mathf.Round(initialPos.z)) == new Vector3((int)Mathf.Round(itemPositions[i].x), (int)Mathf.Round(itemPositions[i].y), (int)Mathf.Round(itemPositions[i].z)))
                {
                    itemState[i] = true;
                }
            }
            if (customerController.customerNeeds == 1 || customerController.customerNeeds == 2 || customerController.customerNeeds == 3)
            {
                // While customerNeeds is 1, 2 or 3, the price is added to the PlayerPrefs entry
                // named Temp plus the seat index, so each seat keeps its own running total. Seat 2
                // holding 12 with a price of 5 becomes 17.
                PlayerPrefs.SetInt("Temp" + customerController.mySeatIndex, PlayerPrefs.GetInt("Temp" + customerController.mySeatIndex) + price);
            }
            customerController.customerNeeds--;
            customerController.customerNeedProducts.Remove(deliveryItem);
            spritee.sprite = null;
            deliveryItem.GetComponent<TweenScale>().PlayReverse();
            deliveryItem.SetActive(false);
            // The customer's remaining needs that are still active are added back to activeProd if
            // missing, so they stay available as targets.
            for (int i = 0; i < customerController.customerNeedProducts.Count; i++)
            {
                if (customerController.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(customerController.customerNeedProducts[i]))
                {
                    MainGameController.activeProd.Add(customerController.customerNeedProducts[i]);
                }
            }
            customerController.fillCustomerPatience();
            customerController.orderIsOk_(customerController.mySeatIndex);

            gameCntlr.itemsServed.Add(gameObject.tag);

            // A served tag C item leaves an empty-glass object at its home position. It is built
            // from a Resources prefab with a sprite named dbuf.getCoffee() plus empty, and handed
            // to fillEmptyGlass.
            if (gameObject.CompareTag("C"))
            {
                var emptyGlass = Instantiate(Resources.Load("_USAFood/emptyGlass", typeof(GameObject))) as GameObject;
                emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getCoffee() + "empty");
                emptyGlass.transform.parent = uiRoot.transform;
                emptyGlass.transform.localScale = new Vector3(450, 450, 0);
                emptyGlass.transform.localPosition = initialPos;
                emptyGlass.GetComponent<AudioSource>().volume = dbuf.getSound();
                gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
                audioRef.PlayOneShot(teaServed);
            }
            else
            {
                audioRef.PlayOneShot(itemServed);
            }
            // Tags D, C and Plates are destroyed. Other items are deactivated, which runs
            // OnDisable and sends them home.
            if (gameObject.CompareTag("D") || gameObject.CompareTag("C") || gameObject.CompareTag("Plates"))
            {
                Destroy(gameObject);
            }
            else
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Reopens the claimed plate and sets the tmpBatterPlatePosition flag of the slot that matches
    /// initialPos after rounding, then deactivates the pancake.
    /// </summary>
    private void PanCakeSeat()
    {
        ItemPlacingUSA.plateSelected[pancakeIndex] = true;
        for (int j = 0; j < ItemPlacingUSA.batterPlatePosition.Length; j++)
        {
            if (new Vector3((int)Mathf.Round(initialPos.x), (int)Mathf.Round(initialPos.y), (int)Mathf.Round(initialPos.z)) == new Vector3((int)Mathf.Round(ItemPlacingUSA.batterPlatePosition[j].x), (int)Mathf.Round(ItemPlacingUSA.batterPlatePosition[j].y), (int)Mathf.Round(ItemPlacingUSA.batterPlatePosition[0].z)))
            {
                ItemPlacingUSA.tmpBatterPlatePosition[j] = true;
            }
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Egg counterpart of PanCakeSeat, using the egg slot arrays and eggIndex.
    /// </summary>
    private void EggSeat()
    {
        ItemPlacingUSA.plateSelected[eggIndex] = true;
        for (int j = 0; j < ItemPlacingUSA.eggPlatePosition.Length; j++)
        {
            if (new Vector3((int)Mathf.Round(initialPos.x), (int)Mathf.Round(initialPos.y), (int)Mathf.Round(initialPos.z)) == new Vector3((int)Mathf.Round(ItemPlacingUSA.eggPlatePosition[j].x), (int)Mathf.Round(ItemPlacingUSA.eggPlatePosition[j].y), (int)Mathf.Round(ItemPlacingUSA.eggPlatePosition[0].z)))
            {
                ItemPlacingUSA.tmpEggPlatePosition[j] = true;
            }
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Last step of a dustbin throw. If searched is still true from ServeItem, the order it took
    /// goes back into activeProd. The slot matching initialPos gets its flag set, the score drops
    /// by productPrice, and the dustbin closes with a punch and its closed sprite.
    /// </summary>
    void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
    {
        if (searched)
        {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
        }
        for (int i = 0; i < itemPositions.Length; i++)
        {
            if (new Vector3((int)Mathf.Round(initialPos.x), (int)Mathf.Round(initialPos.y), (int)Mathf.Round(initialPos.z)) == new Vector3((int)Mathf.Round(itemPositions[i].x), (int)Mathf.Round(itemPositions[i].y), (int)Mathf.Round(itemPositions[i].z)))
            {
                itemState[i] = true;
            }
        }
        Dustbin.instance.playMusic();
        // A PB item with a batter price of 5 and a blueberry price of 2 removes 7.
        gameCntlr.decreaseScoreBoard(productPrice);
        Dustbin.activate = false;
        dustbinGlow.SetActive(false);
        iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1f));
        dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>("dustBinClose");
        if (gameObject.CompareTag("C"))
        {
            var emptyGlass = Instantiate(Resources.Load("_USAFood/emptyGlass", typeof(GameObject))) as GameObject;
            emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getCoffee() + "empty");
            emptyGlass.transform.parent = uiRoot.transform;
            emptyGlass.transform.localScale = new Vector3(450, 450, 0);
            emptyGlass.transform.localPosition = initialPos;
            emptyGlass.GetComponent<AudioSource>().volume = dbuf.getSound();
            gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
        }
        // B/S/U/T objects go back home. C and D are destroyed, and every other item is reset,
        // placed at initialPos and deactivated.
        if (gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "T")
        {
            DisablingSprite();
        }
        else
        {
            if (gameObject.CompareTag("C") || gameObject.CompareTag("D"))
            {
                Destroy(gameObject);
            } else
            {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.transform.position = initialPos;
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Acts only on objects named Plate. An overlapping collider whose tag contains Detection, and
    /// whose parent has a MovementUSA, makes this plate that parent's itemMatchingProdDetected.
    /// This is rewritten every physics step, so when several plates overlap, the last one reported
    /// wins.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (gameObject.name == "Plate" && other.gameObject.transform.parent != null && other.gameObject.tag.Contains("Detection") && ((other.gameObject.transform.parent).GetComponent<MovementUSA>() != null))
        {
            other.gameObject.transform.parent.GetComponent<MovementUSA>().itemMatchingProdDetected = gameObject;
        }
        // While no plate is zoomed, this plate grows only if the detector's item could land here,
        // using the same tag rules as the Check and Add methods. A parent whose tag contains Last
        // never zooms a plate.
        if (zoom && gameObject.name == "Plate")
        {
            if (other.gameObject.name == "PanCakeDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("P") && !gameObject.CompareTag("PB") && !gameObject.CompareTag("PS") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PBS") && !gameObject.CompareTag("PSU") && !gameObject.CompareTag("PBU") && !gameObject.CompareTag("PBSU") && !other.transform.parent.gameObject.tag.Contains("Last") && !gameObject.tag.Contains("T"))
            {
                zoomInPlate();
            }
            else if (other.gameObject.name == "EggDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("E") && !other.transform.parent.gameObject.tag.Contains("Last"))
            {
                zoomInPlate();
            }
            else if (other.gameObject.name == "BlueberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("B"))
            {
                zoomInPlate();
            }
            else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S"))
            {
                zoomInPlate();
            }
            else if (other.gameObject.name == "ButterDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("U") && !gameObject.tag.Contains("E") && !gameObject.tag.Contains("T"))
            {
                zoomInPlate();
            }
            else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("T") && !gameObject.tag.Contains("U") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PB") && !gameObject.CompareTag("PS") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PBS") && !gameObject.CompareTag("PSU") && !gameObject.CompareTag("PBU") && !gameObject.CompareTag("PBSU"))
            {
                zoomInPlate();
            }
        }
    }
    /// <summary>
    /// Any detector leaving the plate shrinks it back, which also lets plates zoom again.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PanCakeDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "EggDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "BlueberryDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "ButterDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
        else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate")
        {
            zoomOutPlate();
        }
    }
    /// <summary>
    /// Grows the plate only when its localPosition equals one of
    /// ItemPlacingUSA.platePosition[0..5], adding plateZoomScale to that slot's plateScale. A scale
    /// of (1, 1, 1) plus (0.2, 0.2, 0) gives (1.2, 1.2, 1). Unity's Vector3 equality allows only a
    /// tiny tolerance, so a plate away from its slot is left alone.
    /// </summary>
    public void zoomInPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[0])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[0] + ItemPlacingUSA.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[1] + ItemPlacingUSA.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[2])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[2] + ItemPlacingUSA.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[3])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[3] + ItemPlacingUSA.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[4])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[4] + ItemPlacingUSA.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[5])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[5] + ItemPlacingUSA.plateZoomScale;
        }
    }
    /// <summary>
    /// Restores the slot's base scale and releases the zoom lock, but only when the plate sits on
    /// one of the six slot positions.
    /// </summary>
    public void zoomOutPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[0])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[0];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[1])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[1];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[2])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[2];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[3])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[3];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[4])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[4];
            zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingUSA.platePosition[5])
        {
            gameObject.transform.localScale = ItemPlacingUSA.plateScale[5];
            zoom = true;
        }
    }
}
