/*
 * Runs each draggable counter item (plates holding glass or paper cups, toppings, the hot
 * chocolate dispenser, cones and coffee cups) from pick-up to serving, combining or throwing away.
 * Picking an item up goes through UpdateSortingLayer and CalculateProductRate. The Add methods,
 * ServeItem and ThrowToDustbin then start an iTween move, and its oncomplete message
 * (Itemsmatching, OrdersChecking or CheckingDustbin) decides the outcome when the item arrives. A
 * plate's contents live in its Unity tag, with letters in the order P or G, then F, S, H, and that
 * tag picks both its sprite and its price. Failed moves send the item back to initialPos, and
 * serving or discarding updates MainGameController.activeProd and the ItemPlacingIceCream slot
 * arrays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects a SpriteRenderer, BoxCollider, AudioSource and TweenPosition on the same object. In the
/// scene it needs objects named DBMS (with DBIceCream), Dustbin and, unless gameController is
/// assigned, GameController, all looked up in OnEnable.
/// </summary>
public class MovementIceCream : MonoBehaviour {
    /// <summary>
    /// Local position the item returns to after a failed drop or a discard. Rounded to whole units,
    /// it is also compared with the slot arrays to free this item's slot on delivery or trash.
    /// </summary>
    public Vector3 initialPos;
    /// <summary>
    /// Scratch value holding the local position when a return tween starts; it becomes that tween's
    /// from.
    /// </summary>
    Vector3 finalPos;
    DBIceCream dbif;
    /// <summary>
    /// Price last computed by CalculateProductRate. Delivery adds it to the customer's total and
    /// trash takes it off the score.
    /// </summary>
    private int productRate;
    public GameObject gameController, uiRoot;
    /// <summary>
    /// Collider size and center as authored. They are captured in OnEnable before
    /// UpdateSortingLayer enlarges or shrinks the collider, so later steps can restore them.
    /// </summary>
    Vector3 coffeePosition, coldrSize, coldrCenter;
    GameObject dustBinCloseObj, dustbinGlow;
    public AudioClip plateSound, soupDrop, soupLiftSound, cupLift, cupDrop, teaServed, itemServed;
    AudioSource audio1;
    /// <summary>
    /// UpdateSortingLayer sets sortingLayer and zoomed together, and both must be true for
    /// InitialSortingLayer to undo it. itemReset tells RR to skip its return tween because
    /// DisablingSprite already snapped the item back.
    /// </summary>
    bool sortingLayer, zoomed, itemReset;
    /// <summary>
    /// Shared by all instances: once one plate zooms in, no plate zooms again until zoomOutPlate
    /// sets this back to true.
    /// </summary>
    public static bool zoom = true;
    /// <summary>
    /// Sorting order restored when the item is put down. It is read from the sprite in OnEnable,
    /// or, for coffee cups (tag J), at pick-up in CalculateProductRate.
    /// </summary>
    public int initialSortingOrder;
    TweenPosition tweenPos;
    TweenScale tweenScale;
    MainGameController gameCntlr;
    SpriteRenderer spritee, dustbinSprite, child1;
    BoxCollider coldr, child4, child0;
    /// <summary>
    /// Handle of the running JuiceFilling coroutine of the hot chocolate dispenser.
    /// </summary>
    Coroutine juiceFill;
    /// <summary>
    /// searched marks that ServeItem has taken an order out of activeProd and not yet resolved it.
    /// isItemBusy blocks a second ingredient move until Itemsmatching or the dustbin path clears
    /// it. Other instances read isTweening to skip cups that are being served.
    /// </summary>
    bool searched, isTweening, isItemBusy;
    GameObject dummyObj;
    /// <summary>
    /// The order StartServing removed from MainGameController.activeProd, with its former index, so
    /// OrdersChecking or trash can put it back in the same place.
    /// </summary>
    int dummyObjIndex;
    /// <summary>
    /// productDetected is the order the item was dropped on, cleared by OrdersChecking.
    /// itemMatchingProdDetected is the plate an ingredient touches, written by that plate's
    /// OnTriggerStay.
    /// </summary>
    [HideInInspector] public GameObject productDetected, itemMatchingProdDetected;
    /// <summary>
    /// Runs each time the object is enabled, so cached references are fetched again and the busy,
    /// serving and matching flags from a previous use are cleared.
    /// </summary>
    void OnEnable() {
        dbif = GameObject.Find("DBMS").gameObject.GetComponent<DBIceCream>();
        dustBinCloseObj = GameObject.Find("Dustbin");

        // Coffee cups (tag J) take their sorting order at pick-up instead.
        if (gameObject.tag != "J") {
            // plate, glass, paper, fruits, sprinkles, etc --> in background
            initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        }
        // Size and center are cached before any method changes them; UpdateSortingLayer and every
        // restore path depend on these originals.
        coldr = gameObject.GetComponent<BoxCollider>();
        coldrSize = coldr.size;
        coldrCenter = coldr.center;        
        isTweening = false;
        isItemBusy = false;
        searched = false;
        itemMatchingProdDetected = null;
        tweenPos = gameObject.GetComponent<TweenPosition>();

        // TweenScale is optional; OnDisable only replays it when present.
        if (GetComponent<TweenScale>() != null) {
            tweenScale = GetComponent<TweenScale>();
        }        
        
        spritee = gameObject.GetComponent<SpriteRenderer>();
        dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
        // The dustbin's second child is the glow that trash switches off.
        dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
        zoomed = false;

        // An assigned gameController takes precedence over the scene object named GameController.
        if (gameController != null) {
            gameCntlr = gameController.GetComponent<MainGameController>();
        } else {
            gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
        }

        // Fruits, Sprinkles, Machine, Paper(P, G)
        if (gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
            child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
        }

        // Cream items also reach a sibling sprite through the parent's second child.
        // UpdateSortingLayer hides it while the cream is carried, and EnablingBoxCollider and
        // DisablingSprite show it again.
        if (gameObject.name == "P" || gameObject.name == "G" || gameObject.CompareTag("PinkCream") || gameObject.CompareTag("GreenCream")) {
            child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();        //Paper 
            child1 = gameObject.transform.parent.GetChild(1).gameObject.GetComponent<SpriteRenderer>();
        }
        
        audio1 = GetComponent<AudioSource>();
        // Volume is taken from the stored sound setting each time the item is enabled.
        audio1.volume = dbif.getSound();

        if (uiRoot == null) {
            uiRoot = GameObject.Find("UI Root");
        }
        // Items named P, G, F or S are drawn at order -3 and the dispenser at 0. Every other item
        // except coffee cups (J) and cones (C) is sent back to initialPos with its collider
        // disabled.
        if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S") {
            spritee.sortingOrder = -3;
        } else if (gameObject.name == "H") {
            spritee.sortingOrder = 0;
        } else if (!gameObject.CompareTag("J") && !gameObject.CompareTag("C")) {
            ReleaseAndReposition();
        }
        // A dispenser tagged H starts empty and fills itself; its held-item child collider stays
        // off until it is picked up.
        if (gameObject.tag == "H") {
            child0.enabled = false;
            StartCoroutine(fillHotChocolate());
        }
    }

    /// <summary>
    /// Plays the pour clip on the plate's child obj, then refills the dispenser. The dispenser's
    /// and the plate's colliders are both off during the clip, so neither can be picked up
    /// mid-pour. The state played is the machine id plus "Anim", and the wait is the layer 0 state
    /// length read right after Play. Rebind resets the animator so the clip restarts on each use.
    /// </summary>
    IEnumerator playHotChocolateAnim(SpriteRenderer spritee, GameObject obj, string imgName) {
        coldr.enabled = false;
        BoxCollider coldrRef = obj.transform.parent.GetComponent<BoxCollider>();
        coldrRef.enabled = false;
        Animator anim = obj.GetComponent<Animator>();
        anim.Rebind();
        obj.SetActive(true);
        anim.Play(dbif.getHotChocolateMachine() + "Anim");
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        obj.SetActive(false);
        coldrRef.enabled = true;
        // imgName is applied first, then CheckHotChocolateTag picks the sprite again from the
        // plate's tag, which Itemsmatching set before starting this coroutine.
        spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(imgName);
        CheckHotChocolateTag(spritee, obj.transform.parent.gameObject);
        StartCoroutine(fillHotChocolate());
    }

    /// <summary>
    /// Maps the eight hot-chocolate combination tags to their sprites from DBIceCream; any other
    /// tag leaves the sprite unchanged. Every sprite in this class comes from asset bundle index
    /// 13.
    /// </summary>
    private void CheckHotChocolateTag(SpriteRenderer spritee, GameObject obj) {

        if (obj.CompareTag("PH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPHImage()); }
        else if (obj.CompareTag("PFH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFHImage()); }
        else if (obj.CompareTag("PSH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPSHImage()); }
        else if (obj.CompareTag("PFSH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFSHImage()); }
        else if (obj.CompareTag("GH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGHImage()); }
        else if (obj.CompareTag("GSH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGSHImage()); }
        else if (obj.CompareTag("GFH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFHImage()); }
        else if (obj.CompareTag("GFSH")) { spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFSHImage()); }
    }

    /// <summary>
    /// Resets the dispenser to its empty sprite with a zero fill bar, then shows the fill bar
    /// (child 1) and the pour effects (child 2). It then starts JuiceFilling for
    /// hotChocolateMachinePreparationTime seconds. The collider stays off until the filling ends,
    /// so the dispenser can't be picked up half full.
    /// </summary>
    IEnumerator fillHotChocolate(){
        spritee.enabled = true;
        coldr.enabled = false;
        GameObject obj = gameObject.transform.GetChild(1).GetChild(0).gameObject;
        spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>("Hempty");
        obj.GetComponent<Image>().fillAmount = 0;
        yield return new WaitForSeconds(0.01f);
        gameObject.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "full");
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        juiceFill = StartCoroutine(JuiceFilling(obj, dbif.hotChocolateMachinePreparationTime, 0));
    }

    /// <summary>
    /// Grows the fill bar once per frame. fillAmount is elapsed time over total time, so with a 5 s
    /// fill the bar is half full after 2.5 s. The loop also ends early if obj is destroyed.
    /// Afterwards the bar and effects are hidden, the dispenser shows its full sprite and its
    /// collider is enabled again.
    /// </summary>
    IEnumerator JuiceFilling(GameObject obj, float fillingTime, float elapsedTime)
    {
        Color particleColor;
        // Machines H0 and H2 get one particle colour and every other machine gets the other.
        if ( dbif.getHotChocolateMachine() == "H0" || dbif.getHotChocolateMachine() == "H2") {
            particleColor = new Color(0.537f, 0.11f, 0.024f, 1);
        } else {
            particleColor = new Color(0.149f, 0.196f, 0.545f, 1);
        }
        gameObject.transform.GetChild(2).GetChild(1).GetComponent<ParticleSystem>().startColor = particleColor;
        Image img = obj.GetComponent<Image>();
        // The machine sprite steps through five frames spaced fillingTime / 5 apart. With a 5 s
        // fill the last frame, anim4, appears at 4 s, before the bar is full.
        StartCoroutine(ChangeHotChocolateMachineSprite(gameObject.transform.parent.GetComponent<SpriteRenderer>(), fillingTime / 5));
        while (elapsedTime < fillingTime && obj != null)
        {
            elapsedTime += Time.deltaTime;
            img.fillAmount = elapsedTime / fillingTime;
            yield return new WaitForEndOfFrame();
        }
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        coldr.enabled = true;
        spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "full");
        if (juiceFill != null) {
            StopCoroutine(juiceFill);
        }
        yield return 0;
    }
    /// <summary>
    /// Shows anim0 to anim4 on the given renderer, one frame per waitingTime. It does not loop and
    /// leaves anim4 showing.
    /// </summary>
    IEnumerator ChangeHotChocolateMachineSprite(SpriteRenderer sprite, float waitingTime) {
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "anim0");
        yield return new WaitForSeconds(waitingTime);
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "anim1");
        yield return new WaitForSeconds(waitingTime);
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "anim2");
        yield return new WaitForSeconds(waitingTime);
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "anim3");
        yield return new WaitForSeconds(waitingTime);
        sprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getHotChocolateMachine() + "anim4");
        yield return 0;
    }

    /// <summary>
    /// Returns the item to its resting state whenever it is disabled, including the
    /// SetActive(false) calls in delivery and trash. Plates are the only items whose collider is
    /// not switched off here. They also regain their original size and sorting order, and a
    /// kinematic Rigidbody if serving or throwing destroyed it.
    /// </summary>
    void OnDisable() {
        spritee.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        if (gameObject.name == "Plate") {
            spritee.sortingOrder = initialSortingOrder;
            coldr.size = coldrSize;
            if (GetComponent<Rigidbody>() == null) {
                AddRigidbody();
            }
        } else {
            coldr.enabled = false;
        }

        if (tweenScale != null) {
            // An optional TweenScale replays from its start each time the item is disabled.
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        // The return tween gets duration 0, with from set to the current position, so the move to
        // initialPos happens at once instead of being animated.
        if (tweenPos != null) {
            finalPos = transform.localPosition;
            tweenPos.duration = 0;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }

    /// <summary>
    /// Update the sorting layer of the prefabs
    /// </summary>
    public void UpdateSortingLayer() {
        // Runs once per pick-up: while zoomed is true further calls do nothing, until
        // InitialSortingLayer clears it. Clearing itemReset lets the next RR tween the item back
        // again.
        if (!zoomed) {
            itemReset = false;
            sortingLayer = true;
            if (!gameObject.CompareTag("J")) {
                spritee.sortingOrder = 10;
            }

            // Products(Plate, Glass, Paper) - Changing collider size and center to zoom
            if (gameObject.name == "Plate" || gameObject.CompareTag("J")) {
                // Plates and coffee cups get a taller collider shifted up while held, with x fixed
                // at 1 and z at 0.2. For example, an original size y of 2 and center y of 0.5
                // become 3 and 1.2.
                coldr.size = new Vector3(1.0f, coldrSize.y + 1.0f, 0.2f);
                coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.7f, coldrCenter.z);
            } else if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
                // Items named P, G, F, S or H use a 0.5 cube collider while held and switch on
                // their child0 collider.
                coldr.size = new Vector3(0.5f, 0.5f, 0.5f);
            }

            // pinkCream, greenCream - Hide the sprite beside it
            if (gameObject.CompareTag("PinkCream") || gameObject.CompareTag("GreenCream")) {
                // The side sprite is hidden while the cream is carried.
                child1.enabled = false;
            }

            if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
                child0.enabled = true;
                zoomed = true;
                spritee.enabled = true;
            } else {
                zoomed = true;
            }
        }
    }

    /// <summary>
    /// Update the sorting layer of the gameobjects to its initial state
    /// </summary>
    public void InitialSortingLayer() {
        // Undoes UpdateSortingLayer only when both flags are set. A second call, or a call without
        // a pick-up, changes nothing except that coffee cups still play their drop sound.
        if (sortingLayer && zoomed) {
            spritee.sortingOrder = initialSortingOrder;
            if (gameObject.name == "Plate") {
                audio1.PlayOneShot(plateSound);
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }else if (gameObject.CompareTag("J")){
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
            }

            if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
                coldr.size = coldrSize;
                child0.enabled = false;
                zoomed = false;
                // The dispenser stays visible on the counter; the other items named here hide
                // their sprite when put down.
                if (gameObject.name != "H") {
                    spritee.enabled = false;
                }
            } else {
                zoomed = false;
            }
            sortingLayer = false;
        }

        // Coffee cups play the drop sound on every call, whether or not the layer was restored.
        if (gameObject.CompareTag("J")) {
            audio1.PlayOneShot(cupDrop);
        }
    }

    /// <summary>
    /// Calculate the product rate of the ice creams and toppings
    /// </summary>
    public void CalculateProductRate() {
        // Adds up the DBIceCream price of each part named by the tag. A plate tagged PFS costs
        // pink cream + fruits + sprinkles, so prices 20, 5 and 3 give 28. Cones add the cone price
        // to their ice cream. A tag outside this list leaves productRate at its previous value.
        // Picking up a coffee cup also plays its lift sound and records its sorting order.
        if (gameObject.CompareTag("J")) {
            productRate = dbif.getCoffeePrice();
            audio1.PlayOneShot(cupLift);
            initialSortingOrder = spritee.sortingOrder;
        } else if (gameObject.CompareTag("P") || gameObject.CompareTag("PinkCream")) {
            productRate = dbif.getPinkCreamPrice();
        } else if (gameObject.CompareTag("F")) {
            productRate = dbif.getFruitsPrice();
        } else if (gameObject.CompareTag("S")) {
            productRate = dbif.getSprinklesPrice();
        } else if (gameObject.CompareTag("H")) {
            productRate = dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("G") || gameObject.CompareTag("GreenCream")) {
            productRate = dbif.getGreenCreamPrice();
        } else if (gameObject.CompareTag("WC")) {
            productRate = dbif.getWhiteIceCreamPrice() + dbif.getConePrice();
        } else if (gameObject.CompareTag("XC")) {
            productRate = dbif.getPinkIceCreamPrice() + dbif.getConePrice();
        } else if (gameObject.CompareTag("YC")) {
            productRate = dbif.getGreenIceCreamPrice() + dbif.getConePrice();
        } else if (gameObject.CompareTag("PF")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getFruitsPrice();
        } else if (gameObject.CompareTag("PS")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getSprinklesPrice();
        } else if (gameObject.CompareTag("PH")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("GF")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getFruitsPrice();
        } else if (gameObject.CompareTag("GS")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getSprinklesPrice();
        } else if (gameObject.CompareTag("GH")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("PFS")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getFruitsPrice() + dbif.getSprinklesPrice();
        } else if (gameObject.CompareTag("PFH")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getFruitsPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("PSH")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getSprinklesPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("GFS")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getFruitsPrice() + dbif.getSprinklesPrice();
        } else if (gameObject.CompareTag("GSH")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getSprinklesPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("GFH")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getFruitsPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("PFSH")) {
            productRate = dbif.getPinkCreamPrice() + dbif.getFruitsPrice() + dbif.getSprinklesPrice() + dbif.getHotChocolatePrice();
        } else if (gameObject.CompareTag("GFSH")) {
            productRate = dbif.getGreenCreamPrice() + dbif.getFruitsPrice() + dbif.getSprinklesPrice() + dbif.getHotChocolatePrice();
        }
    }

    /// <summary>
    /// Enabling the Box Collider of glass, paper, fruits and sprinkles
    /// </summary>
    public void EnablingBoxCollider() {
        // The dispenser's collider is left to JuiceFilling, and a Cone tagged C stays disabled;
        // every other item gets its collider back.
        if (!gameObject.CompareTag("H")) {
            if (gameObject.name == "Cone") {
                if (!gameObject.CompareTag("C")) {
                    coldr.enabled = true;
                }
            } else {
                coldr.enabled = true;
            }
        }
        if (gameObject.CompareTag("PinkCream") || gameObject.CompareTag("GreenCream")) {
            child1.enabled = true;
        }

        // The held-item child collider is restored only while the item is still flagged as zoomed.
        if (gameObject.name == "S" || gameObject.name == "F" || gameObject.name == "P" || gameObject.name == "G") {
            if (zoomed) {
                child0.enabled = true;
            }
        }

        // Plates get their original collider size back here, but their center is not changed.
        if (gameObject.name == "Plate") {
            coldr.size = coldrSize;
        }

    }

    /// <summary>
    /// Checking the available glass cups and adding the pink cream or pink cream's combination products to glass.
    /// </summary>
    public void AddPinkCreamToGlassCups() {
        // Walks every glass cup and sends the pink cream to the first active one whose tag has no
        // capital P, while this item isn't busy and the cup isn't being served. Since "PaperCups"
        // contains P, that tag never passes. Each cup that fails the test triggers PunchItem,
        // including every cup after the chosen one, because isItemBusy is then set.
        for (int a = 0; a < DBIceCream.instance.glassCupsObjs.Length; a++) {
            if (DBIceCream.instance.glassCupsObjs[a].activeInHierarchy && !DBIceCream.instance.glassCupsObjs[a].tag.Contains("P") && !DBIceCream.instance.glassCupsObjs[a].CompareTag("P") &&
                !DBIceCream.instance.glassCupsObjs[a].CompareTag("PF") && !DBIceCream.instance.glassCupsObjs[a].CompareTag("PS") && !DBIceCream.instance.glassCupsObjs[a].CompareTag("PH") &&
                !DBIceCream.instance.glassCupsObjs[a].CompareTag("PFS") && !DBIceCream.instance.glassCupsObjs[a].CompareTag("PFH") && !DBIceCream.instance.glassCupsObjs[a].CompareTag("PSH") &&
                !DBIceCream.instance.glassCupsObjs[a].CompareTag("PFSH") && !isItemBusy && !DBIceCream.instance.glassCupsObjs[a].GetComponent<MovementIceCream>().isTweening) {
                // isItemBusy stays set until Itemsmatching or ItemThrowingToDustbin clears it.
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                // When the 0.2 s move finishes, iTween sends Itemsmatching to this object, and
                // that method decides from the touched plate whether the cream is applied.
                iTween.MoveTo(gameObject, iTween.Hash("position", DBIceCream.instance.glassCupsObjs[a].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            } else {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Checking the available paper cups and adding the green cream or green cream's combination products to paper.
    /// </summary>
    public void AddGreenCreamToPaperCups() {
        // Same pattern for green cream and paper cups. A cup qualifies when its tag has no capital
        // G and is not one of the pink tags, so an empty "PaperCups" passes while "GlassCups"
        // never does.
        for (int a = 0; a < DBIceCream.instance.paperCupObjs.Length; a++) {
            if (DBIceCream.instance.paperCupObjs[a].activeInHierarchy && !DBIceCream.instance.paperCupObjs[a].tag.Contains("G") && !DBIceCream.instance.paperCupObjs[a].CompareTag("P") &&
                !DBIceCream.instance.paperCupObjs[a].CompareTag("PF") && !DBIceCream.instance.paperCupObjs[a].CompareTag("PS") && !DBIceCream.instance.paperCupObjs[a].CompareTag("PH") &&
                !DBIceCream.instance.paperCupObjs[a].CompareTag("PFS") && !DBIceCream.instance.paperCupObjs[a].CompareTag("PFH") && !DBIceCream.instance.paperCupObjs[a].CompareTag("PSH") &&
                !DBIceCream.instance.paperCupObjs[a].CompareTag("PFSH") && !isItemBusy && !DBIceCream.instance.paperCupObjs[a].GetComponent<MovementIceCream>().isTweening) {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBIceCream.instance.paperCupObjs[a].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            } else {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Checking the available glass cups and adding the fruits to plates.
    /// </summary>
    public void AddFruitsToPlates() {
        // Fruits go to the first active glass cup whose tag lacks F and isn't the bare "GlassCups"
        // tag, so an empty glass cup is skipped.
        for (int a = 0; a < DBIceCream.instance.glassCupsObjs.Length; a++) {
            if (DBIceCream.instance.glassCupsObjs[a].activeInHierarchy && !DBIceCream.instance.glassCupsObjs[a].tag.Contains("F") && !isItemBusy && !DBIceCream.instance.glassCupsObjs[a].GetComponent<MovementIceCream>().isTweening && !DBIceCream.instance.glassCupsObjs[a].CompareTag("GlassCups")) {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBIceCream.instance.glassCupsObjs[a].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            } else {
                PunchItem();
            }
        }
    }

    /// <summary>
    /// Checking the available paper cups and adding the sprinkles to plates.
    /// </summary>
    public void AddSprinklesToPlates() {
        // Sprinkles follow the same rule on paper cups: the tag must lack S and not be the bare
        // "PaperCups" tag.
        for (int a = 0; a < DBIceCream.instance.paperCupObjs.Length; a++) {
            if (DBIceCream.instance.paperCupObjs[a].activeInHierarchy && !DBIceCream.instance.paperCupObjs[a].tag.Contains("S") && !isItemBusy && !DBIceCream.instance.paperCupObjs[a].GetComponent<MovementIceCream>().isTweening && !DBIceCream.instance.paperCupObjs[a].CompareTag("PaperCups")) {
                isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBIceCream.instance.paperCupObjs[a].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
            } else {
                PunchItem();
            }
        }
    }
    /// <summary>
    /// Hot chocolate only goes onto an active glass cup tagged exactly P or PF that isn't being
    /// served. The continue skips the PunchItem at the bottom, so every other cup gets a punch, and
    /// so does every cup once this item is busy.
    /// </summary>
    public void AddHotChocolateToPlates() {
        for (int a = 0; a < DBIceCream.instance.glassCupsObjs.Length; a++) {
            if (DBIceCream.instance.glassCupsObjs[a].activeInHierarchy && !DBIceCream.instance.glassCupsObjs[a].tag.Contains("H") && !isItemBusy ){
                if (DBIceCream.instance.glassCupsObjs[a].CompareTag("P") || DBIceCream.instance.glassCupsObjs[a].CompareTag("PF")) {
                    if (!DBIceCream.instance.glassCupsObjs[a].GetComponent<MovementIceCream>().isTweening && !DBIceCream.instance.glassCupsObjs[a].CompareTag("GlassCups")) {
                        isItemBusy = true;
                        UpdateSortingLayer();
                        CalculateProductRate();
                        iTween.MoveTo(gameObject, iTween.Hash("position", DBIceCream.instance.glassCupsObjs[a].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
                        continue;
                    }
                }
            }
            PunchItem();
        }
    }


    /// <summary>
    /// Bounce the prefabs on invalid detection
    /// </summary>
    private void PunchItem() {
        // Shakes the item's scale over 1 s as feedback for a rejected move. Items named S, F, P or
        // G punch their parent object instead of themselves. The dispenser uses a punch amount of
        // 0.5 and every other item uses 300.
        GameObject tweenObj = null;
        float scaleRatio = 0;

        if (gameObject.name == "S" || gameObject.name == "F" || gameObject.name == "P" || gameObject.name == "G"){
            tweenObj = transform.parent.gameObject; scaleRatio = 300.0f;
        }else if (gameObject.name == "H"){
            tweenObj = gameObject; scaleRatio = 0.5f;
        } else {
            tweenObj = gameObject; scaleRatio = 300.0f;
        }

        iTween.PunchScale(tweenObj, iTween.Hash("x", scaleRatio, "y", scaleRatio, "time", 1.0f));
    }

    /// <summary>
    /// Looks in MainGameController.activeProd for an active order with the same tag as this item;
    /// no serve starts once the game is finished. The first match starts StartServing, and searched
    /// then blocks any further match in this call. PunchItem runs whenever the test fails at the
    /// last index, and also when the list is empty.
    /// </summary>
    public void ServeItem() {
        for (int a = 0; a < MainGameController.activeProd.Count; a++) {
            if (MainGameController.activeProd[a].activeInHierarchy && MainGameController.activeProd[a].tag == gameObject.tag && !searched && !MainGameController.instance.gameFinished) {
                isTweening = true;
                searched = true;
                coldr.enabled = false;
                // The Rigidbody is removed while the item travels; OnDisable adds it back to
                // plates.
                Destroy(GetComponent<Rigidbody>());
                UpdateSortingLayer();
                CalculateProductRate();
                // StartCoroutine runs StartServing up to its first yield at once, so the order
                // leaves activeProd and the list shrinks before the loop checks its next index.
                StartCoroutine(StartServing(a, MainGameController.activeProd[a]));
            }else if (a == MainGameController.activeProd.Count - 1){
                PunchItem();
            }
        }
        if (MainGameController.activeProd.Count == 0) {
            PunchItem();
        }
    }

    /// <summary>
    /// Take the ordered product out of the active list and move the item towards it.
    /// </summary>
    IEnumerator StartServing(int index, GameObject obj) {
        // Keeps the order and its index so OrdersChecking or trash can reinsert it, and removes it
        // from activeProd so no other item can claim it. It then moves the item onto the order,
        // and iTween sends OrdersChecking after the 0.3 s move. The collider comes back on at 0.15
        // s, halfway through the move.
        dummyObjIndex = index; dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
        yield return new WaitForSeconds(0.0f);
        iTween.MoveTo(gameObject, iTween.Hash( "position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));
        yield return new WaitForSeconds(0.15f);
        coldr.enabled = true;
    }

    /// <summary>
    /// Immediately calling if the player pick up the ice cream and  throw to dustbin.
    /// </summary>
    public void ThrowToDustbin() {
        // While orders are waiting, an item that matches one of them is served instead of thrown
        // away, and the loop stops there. Each non-matching entry checked before that point starts
        // the dustbin path unless the item is an empty glass or paper cup. With no orders, the
        // item goes straight to the dustbin, again except empty cups.
        if (MainGameController.activeProd.Count > 0) {
            for (int a = 0; a < MainGameController.activeProd.Count; a++) {
                if (MainGameController.activeProd[a].tag == gameObject.tag) {
                    Destroy(GetComponent<Rigidbody>());
                    UpdateSortingLayer();
                    CalculateProductRate();
                    StartCoroutine(StartServing(a, MainGameController.activeProd[a]));
                    break;
                }else if (!gameObject.CompareTag("GlassCups") && !gameObject.CompareTag("PaperCups")){
                    if (GetComponent<Rigidbody>() != null) {
                        Destroy(GetComponent<Rigidbody>());
                    }                    
                    UpdateSortingLayer();
                    CalculateProductRate();
                    StartCoroutine(ItemThrowingToDustbin());
                }
            }
        }else if (!gameObject.CompareTag("GlassCups") && !gameObject.CompareTag("PaperCups")){
            if (GetComponent<Rigidbody>() != null){
                Destroy(GetComponent<Rigidbody>());
            }            
            UpdateSortingLayer();
            CalculateProductRate();
            StartCoroutine(ItemThrowingToDustbin());
        }
    }

    /// <summary>
    /// Releases the busy flag and yields once. It then flies the item to a point offset (0.8, 1.8,
    /// 0) from the dustbin's world position, and iTween sends CheckingDustbin at the end.
    /// </summary>
    IEnumerator ItemThrowingToDustbin(){
           if (isItemBusy) {
               isItemBusy = false;
            }
        yield return new WaitForSeconds(0.0f);
        iTween.MoveTo(gameObject, iTween.Hash( "position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0), "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
    }

    /// <summary>
    /// Adds a kinematic Rigidbody without gravity, so physics doesn't move the plate while Unity
    /// can still report trigger contacts for it.
    /// </summary>
    void AddRigidbody() {
        gameObject.AddComponent<Rigidbody>();
        Rigidbody rId = GetComponent<Rigidbody>();
        rId.useGravity = false;
        rId.isKinematic = true;
    }

    /// <summary>
    /// Public entry to RR, used by OnEnable.
    /// </summary>
    public void ReleaseAndReposition() {
        RR();
    }

    /// <summary>
    /// Sends the item back to initialPos over 0.5 s with its collider off and its held-item child
    /// collider off. The dispenser is the exception for the collider, which JuiceFilling manages.
    /// Plates regain a Rigidbody if serving removed it. When itemReset is set, DisablingSprite has
    /// already placed the item, so no tween plays.
    /// </summary>
    void RR() {
        if (GetComponent<Rigidbody>() == null && gameObject.name == "Plate") {
            AddRigidbody();
        }
        if (!gameObject.CompareTag("H")) {
            coldr.enabled = false;
        }

        if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
            child0.enabled = false;
        }

        if (!itemReset) {
            finalPos = transform.localPosition;
            tweenPos.duration = 0.5f;
            tweenPos.ResetToBeginning();
            tweenPos.from = finalPos;
            tweenPos.to = initialPos;
            tweenPos.PlayForward();
        }
    }



     /// <summary>
    /// Instantiate and move the products towards the dustbin and ensure the trashing item dematches the products of order.
    /// </summary>
    public void CheckingDustbin() {
        // Runs when the throw tween ends and chooses the slot arrays that trash should free:
        // glass-cup slots for pink-cream plates, paper-cup slots for green-cream plates, and
        // ConeMaker slots for cones. Coffee cups, cones tagged C, items named F, S or H and items
        // tagged PinkCream or GreenCream have no slot and pass empty arrays. Any other tag does
        // nothing.
        if (gameObject.CompareTag("P") || gameObject.CompareTag("PF") || gameObject.CompareTag("PS") || gameObject.CompareTag("PH") || gameObject.CompareTag("PFS") || gameObject.CompareTag("PFH") || gameObject.CompareTag("PSH") || gameObject.CompareTag("PFSH")) {
            trash(ItemPlacingIceCream.glassCupPosition, ItemPlacingIceCream.tmpGlassCupPosition, gameObject, productRate);
        } else if (gameObject.CompareTag("G") || gameObject.CompareTag("GF") || gameObject.CompareTag("GS") || gameObject.CompareTag("GH") || gameObject.CompareTag("GFS") || gameObject.CompareTag("GFH") || gameObject.CompareTag("GSH") || gameObject.CompareTag("GFSH")) {
            trash(ItemPlacingIceCream.paperCupPosition, ItemPlacingIceCream.tmpPaperCupPosition, gameObject, productRate);
        } else if (gameObject.CompareTag("WC") || gameObject.CompareTag("XC") || gameObject.CompareTag("YC")) {
            trash(ConeMaker.availablePosition, ItemPlacingIceCream.iceCreamMachineBoolPosition, gameObject, productRate);
        }else if (gameObject.CompareTag("C") || gameObject.CompareTag("J") || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H" || gameObject.CompareTag("PinkCream") || gameObject.CompareTag("GreenCream")) {
            trash(new Vector3[] {}, new bool[] {}, gameObject, productRate);
        }
    }

    /// <summary>
    /// Check the itemMatchingProdDetected has been detected. Then matching the products.
    /// </summary>
    public void Itemsmatching() {
        // Called by iTween when an ingredient's move to a plate ends, using the plate recorded in
        // itemMatchingProdDetected. If the plate's tag accepts this ingredient, the ingredient
        // goes back to its source, the plate gets its new sprite, and the combined tag is written.
        // For example, fruits on PS give PFS, and sprinkles on PF also give PFS. Unlisted
        // combinations, or no plate, send the ingredient back with Reposition.
        isItemBusy = false;
        if (itemMatchingProdDetected != null) {
            SpriteRenderer sprtee = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
            //Operations when the pink cream detects the GlassCups        
            if (gameObject.CompareTag("PinkCream")) {
                // Pink cream only goes into an empty glass cup, and green cream only into an empty
                // paper cup.
                if (itemMatchingProdDetected.CompareTag("GlassCups")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPImage());
                    itemMatchingProdDetected.gameObject.tag = "P";
                } else {
                    Reposition();
                }
            } else if (gameObject.CompareTag("GreenCream")) {
                if (itemMatchingProdDetected.CompareTag("PaperCups")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGImage());
                    itemMatchingProdDetected.gameObject.tag = "G";
                } else {
                    Reposition();
                }
            } else if (gameObject.CompareTag("F")) {
                // Fruits join a cream plate that has no F yet: P, PS, PH, PSH and the G
                // counterparts. Anything else, such as an empty GlassCups or a PF plate, sends
                // them back.
                if (itemMatchingProdDetected.CompareTag("P")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFImage());
                    itemMatchingProdDetected.gameObject.tag = "PF";
                } else if (itemMatchingProdDetected.CompareTag("PS")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFSImage());
                    itemMatchingProdDetected.gameObject.tag = "PFS";
                } else if (itemMatchingProdDetected.CompareTag("PH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFHImage());
                    itemMatchingProdDetected.gameObject.tag = "PFH";
                } else if (itemMatchingProdDetected.CompareTag("PSH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFSHImage());
                    itemMatchingProdDetected.gameObject.tag = "PFSH";
                } else if (itemMatchingProdDetected.CompareTag("G")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFImage());
                    itemMatchingProdDetected.gameObject.tag = "GF";
                } else if (itemMatchingProdDetected.CompareTag("GS")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFSImage());
                    itemMatchingProdDetected.gameObject.tag = "GFS";
                } else if (itemMatchingProdDetected.CompareTag("GH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFHImage());
                    itemMatchingProdDetected.gameObject.tag = "GFH";
                } else if (itemMatchingProdDetected.CompareTag("GSH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFSHImage());
                    itemMatchingProdDetected.gameObject.tag = "GFSH";
                } else {
                    Reposition();
                }
            } else if (gameObject.CompareTag("S")) {
                // Sprinkles likewise join P, PF, PH, PFH and the G counterparts, inserting S after
                // F, so PFH becomes PFSH.
                if (itemMatchingProdDetected.CompareTag("P")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPSImage());
                    itemMatchingProdDetected.gameObject.tag = "PS";
                } else if (itemMatchingProdDetected.CompareTag("PF")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFSImage());
                    itemMatchingProdDetected.gameObject.tag = "PFS";
                } else if (itemMatchingProdDetected.CompareTag("PH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPSHImage());
                    itemMatchingProdDetected.gameObject.tag = "PSH";
                } else if (itemMatchingProdDetected.CompareTag("PFH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getPFSHImage());
                    itemMatchingProdDetected.gameObject.tag = "PFSH";
                } else if (itemMatchingProdDetected.CompareTag("G")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGSImage());
                    itemMatchingProdDetected.gameObject.tag = "GS";
                } else if (itemMatchingProdDetected.CompareTag("GF")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFSImage());
                    itemMatchingProdDetected.gameObject.tag = "GFS";
                } else if (itemMatchingProdDetected.CompareTag("GH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGSHImage());
                    itemMatchingProdDetected.gameObject.tag = "GSH";
                } else if (itemMatchingProdDetected.CompareTag("GFH")) {
                    DisablingSprite();
                    sprtee.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getGFSHImage());
                    itemMatchingProdDetected.gameObject.tag = "GFSH";
                } else {
                    Reposition();
                }
            } else if (gameObject.CompareTag("H")) {
                // Hot chocolate writes the new tag first and then starts playHotChocolateAnim.
                // That coroutine swaps the plate sprite after the pour clip and restarts the
                // dispenser's refill.
                if (itemMatchingProdDetected.CompareTag("P")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "PH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getPHImage()));
                } else if (itemMatchingProdDetected.CompareTag("PF")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "PFH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getPFHImage()));
                } else if (itemMatchingProdDetected.CompareTag("PS")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "PSH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getPSHImage()));
                } else if (itemMatchingProdDetected.CompareTag("PFS")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "PFSH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getPFSHImage()));
                } else if (itemMatchingProdDetected.CompareTag("G")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "GH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getGHImage()));
                } else if (itemMatchingProdDetected.CompareTag("GS")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "GSH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getGSHImage()));
                } else if (itemMatchingProdDetected.CompareTag("GF")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "GFH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getGFHImage()));
                } else if (itemMatchingProdDetected.CompareTag("GFS")) {
                    DisablingSprite();
                    InitialSortingLayer();
                    itemMatchingProdDetected.gameObject.tag = "GFSH";
                    StartCoroutine(playHotChocolateAnim(sprtee, itemMatchingProdDetected.transform.GetChild(0).gameObject, dbif.getGFSHImage()));
                } else {
                    Reposition();
                }
            }
        } else {
            Reposition();
        }
    }

    /// <summary>
    /// Reposition the gameObject
    /// </summary>
    void Reposition() {
        // Tweens the item from where it is back to initialPos in 0.5 s. Unlike RR, it leaves
        // colliders and the Rigidbody as they are.
        finalPos = transform.localPosition;
        tweenPos.duration = 0.5f;
        tweenPos.ResetToBeginning();
        tweenPos.from = finalPos;
        tweenPos.to = initialPos;
        tweenPos.PlayForward();
    }

    /// <summary>
    /// Disabling the child and parent gameObjects.
    /// </summary>
    void DisablingSprite() {
        // Puts a used ingredient back at its source at once by hiding the sprite and snapping to
        // initialPos. Cream items get their collider, side sprite and original collider size back.
        // Items named P, G, F, S or H also set itemReset and a zero tween duration so RR skips its
        // return tween. They then re-enable their colliders and restore their sorting layer.
        spritee.enabled = false;
        transform.localPosition = initialPos;
        if (gameObject.CompareTag("PinkCream") || gameObject.CompareTag("GreenCream")) {
            coldr.enabled = true;
            child1.enabled = true;
            coldr.size = coldrSize;
        }
        if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S" || gameObject.name == "H") {
            itemReset = true;
            tweenPos.duration = 0;
            EnablingBoxCollider();
            InitialSortingLayer();
        }
    }

    /// <summary>
    /// Do stuff when the player collides the items with orders
    /// </summary>
    void OrdersChecking() {
        // Sent by iTween when a served item reaches an order. A detected order must carry the same
        // tag and be on layer 10. orderDelivery then gets the slots for the item's family: glass
        // for P, PH, PFH, PSH, PFSH; paper for G, GS; none for coffee (J); cone slots for WC, XC,
        // YC. Other tags deliver nothing. With no order, the removed order goes back at its old
        // index and RR returns the item.
        if (productDetected != null) {
            if (gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10) {
                if (gameObject.CompareTag("P") || gameObject.CompareTag("PH") || gameObject.CompareTag("PFH") || gameObject.CompareTag("PSH") || gameObject.CompareTag("PFSH")) {
                    orderDelivery(productDetected, ItemPlacingIceCream.glassCupPosition, ItemPlacingIceCream.tmpGlassCupPosition, productRate);
                } else if (gameObject.CompareTag("G") || gameObject.CompareTag("GS")) {
                    orderDelivery(productDetected, ItemPlacingIceCream.paperCupPosition, ItemPlacingIceCream.tmpPaperCupPosition, productRate);
                } else if (gameObject.CompareTag("J") ) {
                    orderDelivery(productDetected, new Vector3[]{}, new bool[]{}, productRate);
                }else if (gameObject.CompareTag("WC") || gameObject.CompareTag("XC") || gameObject.CompareTag("YC")) {
                    orderDelivery(productDetected, ConeMaker.availablePosition, ItemPlacingIceCream.iceCreamMachineBoolPosition, productRate);
                }
            }
            productDetected = null;
        }else {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
            RR();
        }
        searched = false;
    }

    /// <summary>
    /// Products delivery
    /// This items are Glass with pink cream, paper with green cream, pineapple etc.
    /// </summary>
    void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price) {
        // The customer is the root of the order's hierarchy, and nothing happens unless its health
        // bar counter is above zero.
        GameObject orderObject = deliveryItem.transform.root.gameObject;
        GameObject cstmr = orderObject.gameObject;
        CustomerController cstmrCntlr = cstmr.GetComponent<CustomerController>();

        if (cstmrCntlr.healthbar.counter > 0) {
            // Frees the item's slot: a slot whose position, rounded to whole units, equals
            // initialPos rounded gets its flag set to true. For example, initialPos (1.4, -2.6, 0)
            // matches a slot at (1, -3, 0).
            for (int a = 0; a < itemPositions.Length; a++) {
                if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[a].x), Mathf.RoundToInt(itemPositions[a].y), Mathf.RoundToInt(itemPositions[a].z)))) {
                    itemState[a] = true;
                }
            }
            // Each of the three branches adds the price to the PlayerPrefs key "Temp" plus the
            // seat index. With 50 stored for seat 3 and a price of 30, Temp3 becomes 80. A
            // customer whose customerNeeds is outside 1 to 3 gets nothing added.
            if (cstmrCntlr.customerNeeds == 1) {
                PlayerPrefs.SetInt("Temp" + cstmrCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + cstmrCntlr.mySeatIndex) + price);
            } else if (cstmrCntlr.customerNeeds == 2) {
                PlayerPrefs.SetInt("Temp" + cstmrCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + cstmrCntlr.mySeatIndex) + price);
            } else if (cstmrCntlr.customerNeeds == 3) {
                PlayerPrefs.SetInt("Temp" + cstmrCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + cstmrCntlr.mySeatIndex) + price);
            }

            // The delivered order is counted off and hidden, and its TweenScale reverse starts
            // just before the object is deactivated.
            cstmrCntlr.customerNeeds--;
            cstmrCntlr.customerNeedProducts.Remove(deliveryItem);
            spritee.sprite = null;
            deliveryItem.GetComponent<TweenScale>().PlayReverse();
            deliveryItem.SetActive(false);

            // Orders this customer still wants that are active are put back into activeProd if
            // they are missing, so ServeItem can match them.
            for (int a = 0; a < cstmrCntlr.customerNeedProducts.Count; a++) {
                if (cstmrCntlr.customerNeedProducts[a].activeInHierarchy && !MainGameController.activeProd.Contains(cstmrCntlr.customerNeedProducts[a]))
                {
                    MainGameController.activeProd.Add(cstmrCntlr.customerNeedProducts[a]);
                }
            }

            cstmrCntlr.fillCustomerPatience();
            cstmrCntlr.orderIsOk_(cstmrCntlr.mySeatIndex);
            gameCntlr.itemsServed.Add(gameObject.tag);
            
            // A delivered coffee leaves an empty glass. A new object from Resources is placed at
            // the cup's spot with its scale and sorting order, gets the current sound volume and
            // is handed to MainGameController.fillEmptyGlass.
            if (gameObject.CompareTag("J")) {
                GameObject trash = Instantiate(Resources.Load("_IceCreamFood/emptyGlass", typeof(GameObject))) as GameObject;
                trash.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getCoffee() + "empty");
                trash.transform.parent = uiRoot.transform;
                trash.transform.localScale = gameObject.transform.localScale;
                trash.GetComponent<SpriteRenderer>().sortingOrder = initialSortingOrder;
                trash.transform.localPosition = initialPos;
                trash.GetComponent<AudioSource>().volume = dbif.getSound();
                gameCntlr.fillEmptyGlass(trash, true,  initialPos, trash.transform.localScale);
                audio1.PlayOneShot(teaServed);
            }else{
                audio1.PlayOneShot(itemServed);
            }
            

            // Coffee cups, cones tagged C and empty cups are destroyed; every other item gets its
            // original collider back and is only deactivated.
            if (!gameObject.CompareTag("C") && !gameObject.CompareTag("J") && !gameObject.CompareTag("PaperCups") && !gameObject.CompareTag("GlassCups")) {
                coldr.size = coldrSize;
                coldr.center = coldrCenter;
                gameObject.SetActive(false);
            } else {
                Destroy(gameObject);
            }
        }
    }

    //---------------------Items gets thrown into the dustbins its negative-----------------
    /// <summary>
    /// What are products doing when dumping the products
    /// This items are glass with pink cream, paper with green cream, pineapple etc.
    /// </summary>
    void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice) {
        // Discards the item. It puts back the order ServeItem removed when searched is set, frees
        // the slot whose rounded position matches initialPos, lowers the score by the item's
        // price, and closes and punches the dustbin.
        if (searched) {
            MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
        }

        for (int a = 0; a < itemPositions.Length; a++) {
            if ((new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[a].x), Mathf.RoundToInt(itemPositions[a].y), Mathf.RoundToInt(itemPositions[a].z)))) {
                itemState[a] = true;
            }
        }

        Dustbin.instance.playMusic();
        // The score drops by the price computed at pick-up; a PF plate costs pink cream plus
        // fruits.
        gameCntlr.decreaseScoreBoard(productPrice);
        Dustbin.activate = false;

        dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>("dustBinClose");
        dustbinGlow.SetActive(false);
        iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1.0f));

        // A discarded coffee also leaves an empty glass at its spot, built the same way as after
        // delivery.
        if (gameObject.CompareTag("J")) {
            GameObject trash = Instantiate(Resources.Load("_IceCreamFood/emptyGlass", typeof(GameObject))) as GameObject;
            trash.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbif.getCoffee() + "empty");
            trash.transform.parent = uiRoot.transform;
            trash.transform.localScale = gameObject.transform.localScale;
            trash.GetComponent<SpriteRenderer>().sortingOrder = initialSortingOrder;
            trash.transform.localPosition = initialPos;
            trash.GetComponent<AudioSource>().volume = dbif.getSound();
            gameCntlr.fillEmptyGlass(trash, true,  initialPos, trash.transform.localScale);
        }

        // The dispenser starts refilling at once and is then snapped back to its spot with its
        // layer restored, without being hidden.
        if (gameObject.name == "H") {
            StartCoroutine(fillHotChocolate());
        }

        // Items named P, G, F or S go back through DisablingSprite. Other items except cones
        // tagged C and coffee cups get their collider back, are placed at initialPos and
        // deactivated. Cones and coffee cups are destroyed.
        if (gameObject.name == "P" || gameObject.name == "G" || gameObject.name == "F" || gameObject.name == "S") {
            DisablingSprite();
        }else if (gameObject.name == "H") {
            transform.localPosition = initialPos;
            InitialSortingLayer();
        }        
        else if(!gameObject.CompareTag("C") && !gameObject.CompareTag("J")){
            coldr.size = coldrSize;
            coldr.center = coldrCenter;
            gameObject.transform.position = initialPos;
            gameObject.SetActive(false);
        } else {
            Destroy(gameObject);
        }
    }
    //--------------------------------------------------------------------

    /// <summary>
    /// Checking when the prefabs collides the detectors
    /// </summary>
    private void OnTriggerStay(Collider other) {
        // A plate touching a detection collider whose parent carries MovementIceCream records
        // itself as that ingredient's itemMatchingProdDetected, which Itemsmatching reads when the
        // ingredient's move ends. This runs every physics step while they overlap, so the most
        // recent plate to write wins.
        if (gameObject.name == "Plate" && other.gameObject.transform.parent != null && other.gameObject.tag.Contains("Detection") && other.gameObject.transform.parent.GetComponent<MovementIceCream>() != null) {
            other.gameObject.transform.parent.GetComponent<MovementIceCream>().itemMatchingProdDetected = gameObject;
        }

        // Zooming needs the shared zoom flag, so only one plate is enlarged at a time. A plate
        // zooms only if it could take that ingredient: for S, F or H it must lack that letter and
        // not be an empty cup. Pink needs no P and no green tag, so "GlassCups" passes and
        // "PaperCups" (which contains P) does not; green mirrors this.
        if (zoom && gameObject.name == "Plate") {
            if (other.gameObject.name == "SprinklesDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups")) {
                zoomInPlate();
            } else if (other.gameObject.name == "FruitsDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups")) {
                zoomInPlate();
            } else if (other.gameObject.name == "HotChocolateDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("H") && !gameObject.tag.Contains("GlassCups") && !gameObject.tag.Contains("PaperCups")) {
                zoomInPlate();
            } else if (other.gameObject.name == "PinkDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("P") && !gameObject.CompareTag("G")  && !gameObject.CompareTag("GF") && !gameObject.CompareTag("GS") && !gameObject.CompareTag("GH") && !gameObject.CompareTag("GFS") &&
                !gameObject.CompareTag("GFH") && !gameObject.CompareTag("GSH") && !gameObject.CompareTag("GFSH")) {
                zoomInPlate();
            } else if (other.gameObject.name == "GreenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("G") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PF") && !gameObject.CompareTag("PS") && !gameObject.CompareTag("PH") &&
                !gameObject.CompareTag("PFS") && !gameObject.CompareTag("PFH") && !gameObject.CompareTag("PSH") && !gameObject.CompareTag("PFSH")) {
                zoomInPlate();
            }
        }
    }

    /// <summary>
    /// Checking when the prefabs collides the detectors exits
    /// </summary>
    private void OnTriggerExit(Collider other) {
        // Leaving any of the five detectors zooms the plate back out, whatever its tag.
        if (other.gameObject.name == "SprinklesDetection" && gameObject.name == "Plate") {
            zoomOutPlate();
        } else if (other.gameObject.name == "FruitsDetection" && gameObject.name == "Plate") {
            zoomOutPlate();
        } else if (other.gameObject.name == "HotChocolateDetection" && gameObject.name == "Plate") {
            zoomOutPlate();
        } else if (other.gameObject.name == "PinkDetection" && gameObject.name == "Plate") {
            zoomOutPlate();
        } else if (other.gameObject.name == "GreenDetection" && gameObject.name == "Plate") {
            zoomOutPlate();
        }
    }

    /// <summary>
    /// Compares the plate's local position exactly with the first two glass-cup and paper-cup
    /// slots. On a match it sets the plate to that slot's scale plus plateZoomScale and clears
    /// zoom. A plate not exactly on one of these four positions is not zoomed, and zoom stays set.
    /// </summary>
    public void zoomInPlate() {
        if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[0]) {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[0] + ItemPlacingIceCream.plateZoomScale;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[1])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[1] + ItemPlacingIceCream.plateZoomScale;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[0])
        {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[0] + ItemPlacingIceCream.plateZoomScale;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[1]) {
            zoom = false;
            gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[1] + ItemPlacingIceCream.plateZoomScale;
        }
    }

    /// <summary>
    /// Restores the matching slot's base scale and sets zoom again; a plate off these four
    /// positions changes nothing.
    /// </summary>
    public void zoomOutPlate() {
        //changing glass cup scale in the plate
        if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[0]) {
            gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[0];
            zoom = true;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.glassCupPosition[1]) {
            gameObject.transform.localScale = ItemPlacingIceCream.glassCupScale[1];
            zoom = true;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[0]) {
            gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[0];
            zoom = true;
        } else if (gameObject.transform.localPosition == ItemPlacingIceCream.paperCupPosition[1]) {
            gameObject.transform.localScale = ItemPlacingIceCream.paperCupScale[1];
            zoom = true;
        }
    }
}
