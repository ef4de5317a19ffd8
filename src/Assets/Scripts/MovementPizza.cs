/*
 * Drives one draggable food item in a pizza-making scene: raw bases, single-letter-named topping
 * items, fries, cola cups and a fire-wood object all share this component and branch on their
 * GameObject name and tag. Picking up raises the sprite's sorting order and enlarges the collider
 * (UpdateSortingLayer), and dropping restores them (InitialSortingLayer). Drop handlers tween the
 * item onto a base, a burner, a table-top slot, a customer's order or the dustbin, or tween it
 * back to initialPos. Tags record an item's contents: Itemsmatching adds letters,
 * RoastedPizzaGenerating appends "R" when cooking ends, and CalculateProductRate turns the tag
 * into a price. Slot occupancy lives in static arrays shared by all instances, and iTween
 * "oncomplete" callbacks name methods by string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MovementPizza : MonoBehaviour {

	/// <summary>
	/// Local position the item tweens back to when released. PlacingOnBurner and PlacingOnTableTop
	/// overwrite it with the new slot, so an item's home moves with it once it has been placed.
	/// </summary>
	public Vector3 initialPos;
	/// <summary>
	/// Scratch start point for the return tween, captured from the current localPosition just
	/// before each tween is configured.
	/// </summary>
	private Vector3 finalPos;
	/// <summary>
	/// Collider geometry snapshotted in OnEnable, before any pick-up has enlarged it; the drop,
	/// delivery and trash paths copy these back.
	/// </summary>
	private Vector3 coldrSize;
	private Vector3 coldrCenter;

	private DBPizza dbpf;
	/// <summary>
	/// Price derived from the tag by CalculateProductRate. orderDelivery credits it and trash
	/// deducts it, so CalculateProductRate has to run before either; every serve and throw path
	/// here calls it first.
	/// </summary>
	private int productRate;

	public GameObject gameController;
	public GameObject uiRoot;

	public SpriteRenderer glassDoorSprite;

	/// <summary>
	/// Loop condition of generateBurstPizza; cleared by pauseBurstingPizza or when the pizza burns.
	/// </summary>
	public bool startPizzaBurstTime;
	/// <summary>
	/// Loop condition of RoastedPizzaGenerating.
	/// </summary>
	public bool pizzaFlag;
	/// <summary>
	/// Static, so it is shared by every instance: zoomInPlate clears it and zoomOutPlate sets it
	/// again, which lets at most one base be enlarged at a time.
	/// </summary>
	public  static bool zoom = true;

	private GameObject dustBinClose;
	private GameObject dustbinGlow;

	public AudioClip plateSound;
	public AudioClip afterBurn;
	public AudioClip frenchFriesDrop;
	public AudioClip frenchFriesLiftSound;
	public AudioClip itemLift;
	public AudioClip cupLift;
	public AudioClip itemDrop;
	public AudioClip cupDrop;
  public AudioClip colaServed;
  public AudioClip itemServed;
  public AudioClip bellSound;
  public AudioClip beforeburn;
  public AudioClip fire;
  public AudioClip doorOpenSound;

	private AudioSource audioRef;

	public ParticleSystem fireParticles;

	/// <summary>
	/// Set together by UpdateSortingLayer. InitialSortingLayer restores sorting and collider only
	/// when both are true, so a drop without a matching pick-up leaves them unchanged.
	/// </summary>
	private bool sortingLayer;
	private bool zoomed;
	/// <summary>
	/// Set by DisablingSprite for topping items so RR skips its return tween, since the item has
	/// already been snapped home; cleared again at the next pick-up.
	/// </summary>
	private bool itemReset;
	/// <summary>
	/// Captured in OnEnable and again at every pick-up, then restored on drop unless the item was
	/// lifted from a burner.
	/// </summary>
	public int initialSortingOrder;
	/// <summary>
	/// Accumulates in generateBurstPizza and is reset only in OnEnable, so pausing and resuming
	/// continue the same 10 s count instead of starting over.
	/// </summary>
	private float pizzaBurstTime;

	private TweenPosition tweenPos;
	private TweenScale tweenScale;

	private MainGameController gameCntlr;
	private SpriteRenderer spritee;
	private SpriteRenderer dustbinSprite;

	private BoxCollider coldr;
	private BoxCollider child5, child0;

	private GameObject detection;
	private GameObject baseWhiteSmoke;
	private GameObject baseBlackSmoke;
	/// <summary>
	/// Handle of the flashing coroutine, kept so pauseBurstingPizza and generateBurstPizza can stop
	/// it.
	/// </summary>
	private Coroutine pizzaColor;
	private Coroutine FireWoodAnim;
	/// <summary>
	/// Handle kept so AddingWoodToFire can stop a running door animation before starting a new one.
	/// </summary>
	private Coroutine FireWoodIncrease;

	/// <summary>
	/// Static and rebuilt on every OnEnable. Index i lines up with burnerScale[i] and
	/// DBPizza.instance.burners[i].
	/// </summary>
	public static Vector3[] burnerPosition;
	private Vector3[] burnerScale;

	/// <summary>
	/// Static per-burner flags read by OnTriggerStay; they are not assigned in this class.
	/// </summary>
	public static bool[] tmpBurnerPosition;


	/// <summary>
	/// Set by UpdateSortingLayer by matching initialPos against the slot arrays; set to -1 once the
	/// burner's collider has been re-enabled.
	/// </summary>
	private int burnerPickedPositionIndex;
	private int tableTopPickedPositionIndex;

	/// <summary>
	/// Where the current drag started. Whenever one of them is set, the other is cleared.
	/// </summary>
	private bool pickingItemFromTableTop;
	private bool pickingItemFromBurner;

	/// <summary>
	/// Set by orderDelivery and cleared at each pick-up of a cooked base.
	/// </summary>
	private bool isPizzaItemDelivered;

	/// <summary>
	/// Set in ServeItem when a cooked base is moved to a plate slot; trash and resumeBurstingPizza
	/// read it.
	/// </summary>
	public bool placedOnTableTop;

	/// <summary>
	/// Table-top slot index the base occupies; ServeItem and trash mark this slot free again.
	/// </summary>
	public int plateIndex;
	/// <summary>
	/// Burner the base was placed on; its collider is disabled while occupied and re-enabled when
	/// the base leaves.
	/// </summary>
	private int burnerIndex;
	/// <summary>
	/// Entry of ItemPlacingPizza.isBaseFree reserved by an Add*ToBase method and released by
	/// Itemsmatching.
	/// </summary>
	private int isBaseFreeIndex;

	/// <summary>
	/// True while a serve is in flight. It stops the ServeItem loop from claiming a second order,
	/// tells trash to put the removed order back, and is cleared at the end of OrdersChecking.
	/// </summary>
	private bool searched;
	/// <summary>
	/// Set when serving starts; the Add*ToBase methods skip any base whose flag is set.
	/// </summary>
	private bool isTweening;
	/// <summary>
	/// Ensures the inner slot loops in Add*ToBase and ServeItem act at most once per call; cleared
	/// in Itemsmatching and ItemThrowingToDustbin.
	/// </summary>
	private bool isItemBusy;
	private bool placedOnBurner;

	/// <summary>
	/// The order object StartServing removed from MainGameController.activeProd, with its index, so
	/// OrdersChecking or trash can put it back in the same position when the item is not delivered.
	/// </summary>
	private GameObject dummyObj;
	private int dummyObjIndex;

	[HideInInspector]
	public GameObject productDetected;

	[HideInInspector]
	public GameObject itemMatchingProdDetected;

	/// <summary>
	/// Runs on every activation: caches components and collider geometry, rebuilds the static
	/// burner tables, resolves the controller and audio, then puts the item into its resting state
	/// for its kind.
	/// </summary>
	void OnEnable () {

		// Four burner slots in local units. PlacingOnBurner reads burnerPosition and burnerScale
		// with the same index.
		burnerPosition 	= new Vector3[]{new Vector3 (-2315, -992, 0), new Vector3 (-1830, -364, 0), new Vector3 (-3048, -914, 0), new Vector3 (-2500, -337, 0)};
		burnerScale 	= new Vector3[] {new Vector3(600, 600, 0), new Vector3(520, 520, 0), new Vector3 (590, 590, 0), new Vector3 (510, 510, 0)};

		placedOnTableTop = false;

		// The scene must contain objects named DBMS and Dustbin; the chained calls throw if either
		// lookup returns null.
		dbpf = GameObject.Find("DBMS").gameObject.GetComponent<DBPizza>();

		dustBinClose = GameObject.Find ("Dustbin");
		
		// Starting sorting order, restored by OnDisable for a Base.
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
		
		// Snapshot taken before UpdateSortingLayer changes the collider, so the drop paths have
		// the original geometry to restore.
		coldr 				= gameObject.GetComponent<BoxCollider>();
		coldrSize 			= coldr.size;
		coldrCenter 		= coldr.center;

		pizzaBurstTime 		= 0;
		isTweening 			= false;
		isItemBusy 			= false;
		searched 			= false;
		itemMatchingProdDetected = null;

		placedOnBurner 		= false;

		tweenPos 			= gameObject.GetComponent<TweenPosition> ();

		// TweenScale is optional. OnDisable only replays it when one was found here.
		if (GetComponent<TweenScale>() != null) {
			tweenScale		= GetComponent<TweenScale>();
		}

		spritee 			= gameObject.GetComponent<SpriteRenderer> ();
		dustbinSprite 		= dustBinClose.GetComponent<SpriteRenderer> ();
		// The Dustbin's second child is the glow object that trash switches off.
		dustbinGlow 		= dustBinClose.transform.GetChild(1).gameObject;

		zoomed				= false;

		// A controller assigned in the Inspector takes precedence; otherwise the object named
		// GameController is looked up.
		if(gameController != null)
		{
			gameCntlr = gameController.GetComponent<MainGameController>();
		}
		else if((object)GameObject.Find("GameController").GetComponent<MainGameController>()!=null)
		{
			gameCntlr= GameObject.Find("GameController").GetComponent<MainGameController>();
		}

		// Sounds play through the shared global AudioSource at the stored volume setting.
		audioRef 			= GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		audioRef.volume 	= dbpf.getSound();

		if(uiRoot == null)
		{
			uiRoot = GameObject.Find("UI Root");
		}

		// Topping items rest with sorting order -3 and a disabled child collider;
		// UpdateSortingLayer turns the collider and the sprite on only while they are dragged.
		if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O"){
			
			child0 = gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ();
			spritee.sortingOrder = -3;

		} else if (!gameObject.CompareTag ("C") && !gameObject.CompareTag("F")){

			// Every other item except cups and fries loses its collider and tweens back to
			// initialPos when enabled.
			ReleaseAndReposition ();
		}

		// A Base needs child 0 and child 1; these are the white and black smoke objects toggled
		// during cooking and burning.
		if (gameObject.name == "Base") {
			baseWhiteSmoke = gameObject.transform.GetChild (0).gameObject;
			baseBlackSmoke = gameObject.transform.GetChild (1).gameObject;
		}
	}

	/// <summary>
	/// Returns the item to a neutral state when deactivated: clears the tint, restores the Base
	/// collider and smoke, replays the scale tween, cancels any iTween motion and jumps back to
	/// initialPos.
	/// </summary>
	void OnDisable () {

		if (spritee != null) {
			spritee.color	= new Color (1, 1, 1, 1);
		}
								
		if (gameObject.name == "Base") {
			spritee.sortingOrder = initialSortingOrder;
			// Undoes the pick-up collider change for a Base. Every other item just has its
			// collider disabled.
			coldr.size = coldrSize;

			baseWhiteSmoke.SetActive (false);
			baseBlackSmoke.SetActive (false);

		} else {

			coldr.enabled = false;
		}

		if (tweenScale != null) {
													
			// Replays the scale tween from its start, so the next activation begins at the tween's
			// first scale.
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}

		// Destroying the iTween component stops an in-flight move and its pending oncomplete
		// callback from running later.
		if (GetComponent<iTween>() != null) {
			Destroy(GetComponent<iTween>()); 
		}

		if(tweenPos != null){

			finalPos = transform.localPosition;
			// A zero duration makes TweenPosition jump straight to initialPos instead of
			// animating.
			tweenPos.duration		= 0f;
			tweenPos.ResetToBeginning();
			tweenPos.from 			= finalPos;
			tweenPos.to 			= initialPos;
			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// Pick-up handler. The zoomed guard makes a second call a no-op; without it, a repeated call
	/// would save the raised order of 10 as initialSortingOrder and the item could not drop back
	/// down.
	/// </summary>
	public void UpdateSortingLayer() {

		if (zoomed == false) {
						
			itemReset	= false;
			sortingLayer = true;
			initialSortingOrder = spritee.sortingOrder;
			// Order 10 draws the dragged item above everything on the counter.
			spritee.sortingOrder = 10;

			if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "O") {
			
				// Topping items get a 1.5 x 1 collider while dragged, which makes them easier to
				// drop onto a base.
				coldr.size = new Vector3 (1.5f, 1, 0);

			} else if (gameObject.tag.Contains("R") || gameObject.CompareTag ("F")) {
				
				// Cooked bases and fries gain one unit of height and a centre raised by 0.3; a
				// stored height of 0.5 becomes 1.5.
				coldr.size = new Vector3 (1, coldrSize.y + 1, 0.2f);
				coldr.center = new Vector3 (coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);

			}

			if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O") { 

				if(gameObject.name == "H")
				{
					// Hides the tutorial hint while the demo is unfinished and a base has been
					// placed.
					if(PlayerPrefs.GetInt("PizzaDemoCompleted") != 1 && ItemPlacingPizza.basePlaced)
					{
						NewHelp.instance.pizzaHelp2.SetActive(false);
					}
				} 

				// The topping's child collider and sprite exist only while it is dragged;
				// InitialSortingLayer turns both off again.
				child0.enabled = true;
				zoomed 	= true;
				spritee.enabled 	= true;

			} else {

				zoomed = true;

				// Cooked bases and burnt pizzas record whether they were lifted from a table-top
				// slot or a burner, so the drop and delivery paths know which slot to release.
				if (gameObject.CompareTag ("BHOR") || gameObject.CompareTag ("BHR") || gameObject.CompareTag ("BHSOR") || gameObject.CompareTag ("BHSR") || gameObject.CompareTag ("BYMR") || gameObject.CompareTag ("BYMOR") || gameObject.CompareTag ("BYOR") || gameObject.CompareTag ("BYR") || gameObject.CompareTag ("BWPR") || gameObject.CompareTag ("BWR") || gameObject.CompareTag ("LastPizza")) {

					// Matches on x and y only. Setting i to Length ends the loop after the first
					// match.
					for (int i = 0; i < ItemPlacingPizza.basePosition.Length; i++) {
						if (initialPos.x == ItemPlacingPizza.basePosition [i].x && initialPos.y == ItemPlacingPizza.basePosition [i].y) {

							pickingItemFromTableTop = true;
							pickingItemFromBurner 	= false;
							tableTopPickedPositionIndex = i;

							i = ItemPlacingPizza.basePosition.Length;
						}
					}

					// This loop does not stop early, and a match overrides the table-top flags set
					// above, so a burner position wins.
					for (int j = 0; j < burnerPosition.Length; j++) {
						if (initialPos.x == burnerPosition [j].x && initialPos.y == burnerPosition [j].y) {
							
							burnerPickedPositionIndex = j;

							pickingItemFromBurner 	= true;
							pickingItemFromTableTop = false;
						}
					}

					// Hides the burners the player owns (the first getPizzaGrillPan() of them)
					// while a cooked pizza is dragged; with a value of 2, burners 0 and 1 are
					// hidden. RR, orderDelivery and trash show them again.
					for(int i=0;i<dbpf.pizzaGrillLockPosition.Length;i++)
					{
						if((i+1)<=dbpf.getPizzaGrillPan())
						{
							DBPizza.instance.burners[i].SetActive(false);
						}
					}
					isPizzaItemDelivered = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Drop handler that undoes UpdateSortingLayer. Its first block runs only after a matching
	/// pick-up; the sounds for fries and cups at the end play on every call.
	/// </summary>
	public void InitialSortingLayer() {

		if (sortingLayer == true && zoomed == true) {

			// A base lifted from a burner goes back to the burner layer at -1, not to its saved
			// order.
			if (pickingItemFromBurner) {
				spritee.sortingOrder = -1;
			} else {
				spritee.sortingOrder = initialSortingOrder;
			}

			if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "O") {

				coldr.size = coldrSize;
				coldr.center = coldrCenter;

			} else if(gameObject.tag.Contains("R") || gameObject.CompareTag ("F")){
				
				coldr.size = coldrSize;
				coldr.center = coldrCenter;

			}

			if (gameObject.name == "Plate") {

				audioRef.PlayOneShot (plateSound);

				coldr.size = coldrSize;
				coldr.center = coldrCenter;

			}else if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O") {
				
				// Topping items disappear again once dropped, and their child collider is switched
				// off.
				child0.enabled = false;

				zoomed 		= false;
				spritee.enabled 	= false;

			} else {

				zoomed = false;

			}

			sortingLayer = false;
		}

		if (gameObject.CompareTag ("F")) {

			audioRef.PlayOneShot (frenchFriesDrop);
		}

		if( gameObject.CompareTag ("C")) {

			// For a cup only the collider size is restored; its centre is left unchanged.
			coldr.size 	= coldrSize;
			audioRef.PlayOneShot (cupDrop);
		}
	}

	/// <summary>
	/// Maps the current tag to a price. Combined tags add the prices of their parts, and a tag with
	/// the "R" suffix costs the same as its raw form; for example, BHO and BHOR both cost base +
	/// chocolate cheese + olives. A tag with no branch leaves productRate at its previous value.
	/// </summary>
	public void CalculateProductRate(){

		if (gameObject.CompareTag ("B") || gameObject.CompareTag ("LastPizza")) {

			productRate = dbpf.getPizzaBasePrice();

		} else if(gameObject.CompareTag ("C")){

			// For a cup this also plays the lift sound, straightens the rotation and reloads the
			// sprite, so it is called on cup pick-up for those side effects as well as the price.
			productRate = dbpf.getColaPrice ();
			audioRef.PlayOneShot (cupLift);
			
			gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			// Cup sprites come from bundle 4 under the name returned by getCola.
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> (dbpf.getCola() ); 

		} else if(gameObject.CompareTag ("H")){
			
			productRate = dbpf.getChocolateCheesePrice ();

		} else if(gameObject.CompareTag ("S")){
			
			productRate = dbpf.getStrawberryPrice ();

		} else if(gameObject.CompareTag ("O")){
			
			productRate = dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("Y")){
			
			productRate = dbpf.getYellowCheesePrice ();

		} else if(gameObject.CompareTag ("M")){
			
			productRate = dbpf.getMushroomPrice ();

		} else if(gameObject.CompareTag ("W")){
			
			productRate = dbpf.getWhiteCheesePrice ();

		} else if(gameObject.CompareTag ("P")){
			
			productRate = dbpf.getPepperoniPrice ();

		} else if(gameObject.CompareTag ("F")){

			productRate = dbpf.getFrenchFriesPrice();

			audioRef.PlayOneShot (frenchFriesLiftSound);
			
		} else if(gameObject.CompareTag ("BH") || gameObject.CompareTag ("BHR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getChocolateCheesePrice ();

		} else if(gameObject.CompareTag ("BHO") || gameObject.CompareTag ("BHOR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getChocolateCheesePrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BHS") || gameObject.CompareTag ("BHSR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getChocolateCheesePrice () +dbpf.getStrawberryPrice ();

		} else if(gameObject.CompareTag ("BHSO") || gameObject.CompareTag ("BHSOR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getChocolateCheesePrice () + dbpf.getStrawberryPrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BO")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BS")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getStrawberryPrice();

		} else if(gameObject.CompareTag ("BSO")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getStrawberryPrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BM")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getMushroomPrice ();

		} else if(gameObject.CompareTag ("BMO")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getMushroomPrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BY") || gameObject.CompareTag ("BYR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getYellowCheesePrice ();

		} else if(gameObject.CompareTag ("BYM") || gameObject.CompareTag ("BYMR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getYellowCheesePrice () + dbpf.getMushroomPrice ();

		} else if(gameObject.CompareTag ("BYMO") || gameObject.CompareTag ("BYMOR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getYellowCheesePrice () + dbpf.getMushroomPrice () + dbpf.getOlivesPrice ();

		}else if(gameObject.CompareTag ("BYO") || gameObject.CompareTag ("BYOR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getYellowCheesePrice () + dbpf.getOlivesPrice ();

		} else if(gameObject.CompareTag ("BP")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getPepperoniPrice ();

		} else if(gameObject.CompareTag ("BW") || gameObject.CompareTag ("BWR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getWhiteCheesePrice ();

		} else if(gameObject.CompareTag ("BWP") || gameObject.CompareTag ("BWPR")){
			
			productRate = dbpf.getPizzaBasePrice () + dbpf.getWhiteCheesePrice() + dbpf.getPepperoniPrice ();
		}
	}

	/// <summary>
	/// Re-enables the collider. A cup is tilted to -13 degrees at rest, and CalculateProductRate
	/// straightens it again on lift.
	/// </summary>
	public void EnablingBoxCollider() {

		coldr.enabled = true;
		if (gameObject.CompareTag ("C")) {

			gameObject.transform.eulerAngles = new Vector3 (0, 0, -13);
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> (dbpf.getCola() ); 

		}
	}

	/// <summary>
	/// Topping drop. Scans baseList for an active base whose tag has none of the excluded letters,
	/// reserves the first free isBaseFree slot, switches to drag state, and tweens onto the base
	/// with Itemsmatching as the callback. Each base that fails the test triggers PunchItem, so
	/// several bases can mean several punches in one call.
	/// </summary>
	public void AddChocolateCheeseToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
					
			// Including "R" in the exclusions keeps cooked pizzas from taking toppings.
			// DBPizza.isPizzaBusy is a global lock set below and cleared in Itemsmatching for tags
			// H, Y and W.
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("H") && !DBPizza.instance.baseList[i].tag.Contains("Y") && !DBPizza.instance.baseList[i].tag.Contains("M") && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.isPizzaBusy && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
						
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					// Once isItemBusy is set, later slots and later bases are skipped, so only the
					// first free slot is reserved.
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy = true;
						DBPizza.isPizzaBusy = true;
						isBaseFreeIndex = j;
						// Stays reserved until Itemsmatching sets isBaseFree[isBaseFreeIndex] back
						// to true.
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						// Moves to the base's world position over 0.2 s. The callback is named by
						// string, so renaming Itemsmatching breaks it silently.
						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}

			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// Same pattern as AddChocolateCheeseToBase but without the isPizzaBusy lock. Bases containing
	/// H or O still qualify, which matches the B, BH, BO and BHO cases Itemsmatching accepts for
	/// tag S.
	/// </summary>
	public void AddStrawberryToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
							
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("S") && !DBPizza.instance.baseList[i].tag.Contains("Y") && !DBPizza.instance.baseList[i].tag.Contains("M") && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy 			= true;
						isBaseFreeIndex = j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}

			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// Excludes only O, W, P and R, so olives can join bases that already hold H, S, Y or M.
	/// </summary>
	public void AddOlivesToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
							
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("O") && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy 			= true;
						isBaseFreeIndex = j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}

			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// Uses the global isPizzaBusy lock like the chocolate variant; Itemsmatching releases it for
	/// tag Y.
	/// </summary>
	public void AddYellowCheeseToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
							
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("Y") && !DBPizza.instance.baseList[i].tag.Contains("H") && !DBPizza.instance.baseList[i].tag.Contains("S") && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.isPizzaBusy && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy		 	= true;
						DBPizza.isPizzaBusy = true;
						isBaseFreeIndex 	= j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}

			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// No global lock. Bases containing Y or O remain eligible, matching the BY and BYO cases in
	/// Itemsmatching.
	/// </summary>
	public void AddMushroomToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
							
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("M") && !DBPizza.instance.baseList[i].tag.Contains("H") && !DBPizza.instance.baseList[i].tag.Contains("S") && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy 		= true;
						isBaseFreeIndex = j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}

			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// Locked like the chocolate variant. Only bases containing P, or no topping at all, qualify,
	/// matching the B and BP cases in Itemsmatching.
	/// </summary>
	public void AddWhiteCheeseToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
					
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("W") && !DBPizza.instance.baseList[i].tag.Contains("Y") && !DBPizza.instance.baseList[i].tag.Contains("M") && !DBPizza.instance.baseList[i].tag.Contains("O") && !DBPizza.instance.baseList[i].tag.Contains("H") && !DBPizza.instance.baseList[i].tag.Contains("S") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.isPizzaBusy && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy		 	= true;
						DBPizza.isPizzaBusy = true;
						isBaseFreeIndex		= j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}
			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// No global lock. Only a bare base or one containing W qualifies.
	/// </summary>
	public void AddPepperoniToBase() {

		for (int i = 0; i < DBPizza.instance.baseList.Count; i++) {
							
			if(DBPizza.instance.baseList[i].activeInHierarchy && !DBPizza.instance.baseList[i].tag.Contains("P") && !DBPizza.instance.baseList[i].tag.Contains("Y") && !DBPizza.instance.baseList[i].tag.Contains("M") && !DBPizza.instance.baseList[i].tag.Contains("O") && !DBPizza.instance.baseList[i].tag.Contains("H") && !DBPizza.instance.baseList[i].tag.Contains("S") && !DBPizza.instance.baseList[i].tag.Contains("R") && !DBPizza.instance.baseList[i].GetComponent<MovementPizza>().isTweening) {
					
				for(int j=0; j< ItemPlacingPizza.tmpBasePosition.Length; j++){
					
					if(ItemPlacingPizza.isBaseFree[j] && !isItemBusy){

						isItemBusy 			= true;
						isBaseFreeIndex = j;
						ItemPlacingPizza.isBaseFree[j] = false;

						UpdateSortingLayer ();
						CalculateProductRate ();

						iTween.MoveTo(gameObject,iTween.Hash("position", DBPizza.instance.baseList[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));

					}
				}
			} else {
				PunchItem ();
			}
		}
	}

	/// <summary>
	/// Rejection feedback: a 1 s iTween punch-scale of 300 on x and y, applied to the object held
	/// in detection.
	/// </summary>
	private void PunchItem(){

		GameObject punchItem = null;
		float punchScale;

		if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W") { 

			punchItem = gameObject.transform.parent.gameObject;

		} else {

			punchItem = gameObject;

		}

		punchScale = 300;

		iTween.PunchScale(detection,iTween.Hash("x", punchScale, "y", punchScale, "time", 1.0f));

	}

	/// <summary>
	/// Drop handler for a finished or raw base. It first looks for an active order with exactly the
	/// same tag and serves it. Failing that, a cooked base goes to a free plate slot, a raw base
	/// containing H, Y or W goes to a free burner, and anything else is punched.
	/// </summary>
	public void ServeItem() {

		bool tempFlag = true;

		for (int i = 0; i < MainGameController.activeProd.Count; i++) {

			// Tag equality is exact, so BHR only matches orders tagged BHR. Setting searched stops
			// a second order being claimed later in the same loop.
			if (MainGameController.activeProd [i].activeInHierarchy && gameObject.tag == MainGameController.activeProd [i].tag && !searched && !MainGameController.instance.gameFinished) {

				tempFlag = false;
				isTweening = true;
				searched = true;

				coldr.enabled = false;

				FreeTableSlot ();

				Destroy (gameObject.GetComponent<Rigidbody> ());

				UpdateSortingLayer ();
				CalculateProductRate ();

				StartCoroutine (StartServing (i, MainGameController.activeProd [i]));

			} else if (i == MainGameController.activeProd.Count - 1 && !searched) {
				tempFlag = true;
			}
		}

		// With no orders, the punch plays and the placement logic below still runs, because
		// tempFlag is still true.
		if (MainGameController.activeProd.Count == 0) {
			PunchItem ();
		}

		if (tempFlag) {
			
			// A cooked base that is not already on the table top looks for a plate slot.
			if (gameObject.tag.Contains("R") && !placedOnTableTop) {

				Destroy (gameObject.GetComponent<Rigidbody> ());

				for(int i=0;i<ItemPlacingPizza.tmpBasePosition.Length;i++)
				{
					// The first slot whose plateSelected and tmpBasePosition flags are both true
					// is taken; isItemBusy stops the loop from taking another.
					if(gameObject.tag != "B" && !gameObject.CompareTag("LastPizza") && ItemPlacingPizza.plateSelected[i] && ItemPlacingPizza.tmpBasePosition[i] && !isItemBusy)
					{
						isItemBusy 		 	= true;
						placedOnBurner 		= false;
						placedOnTableTop 	= true;

						// Inserting at the slot index keeps baseList roughly in slot order.
						// List.Insert throws ArgumentOutOfRangeException when i exceeds Count, and
						// the catch appends instead.
						try{
							DBPizza.instance.baseList.Insert(i,gameObject);
						}catch{
							DBPizza.instance.baseList.Add(gameObject);
						}

						plateIndex 				= i;
						ItemPlacingPizza.plateSelected[i] 	= false;
						ItemPlacingPizza.tmpBasePosition[i] = false;

						// Frees the burner the pizza cooked on, so another raw base can be placed
						// there.
						DBPizza.instance.burners[burnerIndex].GetComponent<BoxCollider>().enabled = true;
						
						StartCoroutine( CheckRoastedPizzaPlacement( ItemPlacingPizza.basePosition[i]));

					}else if(i==ItemPlacingPizza.tmpBasePosition.Length-1 && !isItemBusy) {

						PunchItem();
					}
				}

			} else {

				Destroy (gameObject.GetComponent<Rigidbody> ());

				bool burnerFound = false;

				if (!gameObject.tag.Contains ("R") && !gameObject.CompareTag ("B") && !gameObject.CompareTag ("LastPizza")) {

					// Only raw bases that contain H, Y or W can be cooked; for example, BHO
					// qualifies and BSO is punched.
					if (gameObject.tag.Contains ("H") || gameObject.tag.Contains ("Y") || gameObject.tag.Contains ("W")) {

						for (int i = 0; i < DBPizza.instance.burners.Length; i++) {

							// An active burner with an enabled collider is free; disabling that
							// collider marks it occupied.
							if (DBPizza.instance.burners [i].activeInHierarchy && DBPizza.instance.burners [i].GetComponent<BoxCollider> ().enabled && !burnerFound) {
								DBPizza.instance.baseList.Remove (gameObject);
								burnerFound = true;
								placedOnBurner = true;
								placedOnTableTop = false;

								burnerIndex = i;

								// Returns the table slot the raw base was using.
								ItemPlacingPizza.plateSelected [plateIndex] = true;
								ItemPlacingPizza.tmpBasePosition [plateIndex] = true;

								DBPizza.instance.burners [burnerIndex].GetComponent<BoxCollider> ().enabled = false;

								UpdateSortingLayer ();

								StartCoroutine (CheckRawPizzaPlacement (DBPizza.instance.burners [i].transform.position));

							} else if (i == DBPizza.instance.burners.Length - 1 && !burnerFound) {

								PunchItem ();
							}
						}
					} else {
						PunchItem ();
					}

				} else {
					PunchItem ();
				}
			}
		}
	}

	/// <summary>
	/// WaitForSeconds(0) defers the move by at least one frame before the 0.2 s tween to the
	/// burner.
	/// </summary>
	IEnumerator CheckRawPizzaPlacement(Vector3 pos){

		yield return new WaitForSeconds (0f);

		iTween.MoveTo (gameObject,iTween.Hash("position", pos, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "PlaceItOnBurner"));
	}

	/// <summary>
	/// iTween callback at the end of the move to the burner.
	/// </summary>
	void PlaceItOnBurner(){

		PlacingOnBurner (burnerIndex);
		pickingItemFromBurner = false;
	}

	/// <summary>
	/// Same one-frame deferral, then a 0.2 s tween to the plate slot.
	/// </summary>
	IEnumerator CheckRoastedPizzaPlacement(Vector3 pos){

		yield return new WaitForSeconds (0f);

		iTween.MoveTo(gameObject,iTween.Hash("position", pos, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "PlaceItOnTableTop"));
	}

	/// <summary>
	/// iTween callback at the end of the move to the plate slot.
	/// </summary>
	void PlaceItOnTableTop(){
		PlacingOnTableTop (tableTopPickedPositionIndex, plateIndex);

		pickingItemFromTableTop = false;
	}

	/// <summary>
	/// Removes the order from activeProd so no other item can claim it while this one travels, and
	/// keeps it in dummyObj so OrdersChecking or trash can put it back if delivery fails.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj) {

		yield return new WaitForSeconds (0f);

		dummyObjIndex = index;
		dummyObj = obj;

		MainGameController.activeProd.Remove (obj);
		DBPizza.instance.baseList.Remove (gameObject);

		iTween.MoveTo (gameObject, iTween.Hash ("position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));

		// The collider comes back on halfway through the 0.3 s flight, so the trigger with the
		// order sets productDetected before OrdersChecking runs.
		yield return new WaitForSeconds(0.15f);

		coldr.enabled = true;
	}

	// Frees the table top's slot that the base stood on
	void FreeTableSlot() {
		for (int j = 0; j < ItemPlacingPizza.basePosition.Length; j++) {
			// Coordinates are rounded before comparing, so positions such as -2315.4 and -2315.2
			// still match the same slot.
			if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) ==
				new Vector3 (Mathf.RoundToInt (ItemPlacingPizza.basePosition [j].x), Mathf.RoundToInt (ItemPlacingPizza.basePosition [j].y), Mathf.RoundToInt (ItemPlacingPizza.basePosition [0].z))) {
				// Setting both flags true marks the slot free.
				ItemPlacingPizza.plateSelected [j] = true;
				ItemPlacingPizza.tmpBasePosition [j] = true;
			}
		}
	}

	/// <summary>
	/// Drop on the dustbin. If an active order has the same tag, the item is served instead.
	/// Otherwise anything not tagged exactly B is thrown away, but a Base still on a burner goes
	/// only once it is tagged LastPizza. The first branch breaks out of the loop; the throw branch
	/// does not.
	/// </summary>
	public void ThrowToDustbin() {
		if (MainGameController.activeProd.Count > 0) {

			for (int i = 0; i < MainGameController.activeProd.Count; i++) {

				if (MainGameController.activeProd [i].tag == gameObject.tag) {

					FreeTableSlot ();

					Destroy (gameObject.GetComponent<Rigidbody> ());
					UpdateSortingLayer ();
					CalculateProductRate ();

					StartCoroutine (StartServing (i, MainGameController.activeProd [i]));
					break;

				} else if (!gameObject.CompareTag ("B")) {
					if (gameObject.name == "Base") {
						// A base that is not on a burner can always be thrown.
						if (!placedOnBurner) {

							if (GetComponent<Rigidbody> () != null) {
								Destroy (GetComponent<Rigidbody> ());
							}

							UpdateSortingLayer ();
							CalculateProductRate ();

							StartCoroutine (ItemThrowingToDustbin ());
						} else if (gameObject.CompareTag ("LastPizza")) {
							if (GetComponent<Rigidbody> () != null) {
								Destroy (GetComponent<Rigidbody> ());
							}

							UpdateSortingLayer ();
							CalculateProductRate ();

							StartCoroutine (ItemThrowingToDustbin ());
						}
					} else {

						if (GetComponent<Rigidbody> () != null) {
							Destroy (GetComponent<Rigidbody> ());
						}

						UpdateSortingLayer ();
						CalculateProductRate ();

						StartCoroutine (ItemThrowingToDustbin ());
					}
				}
			}
		}
	
		else if (!gameObject.CompareTag ("B")) {
			if (gameObject.name == "Base") {
				if (!placedOnBurner) {

					if (GetComponent<Rigidbody> () != null) {
						Destroy (GetComponent<Rigidbody> ());
					}
					
					UpdateSortingLayer ();
					CalculateProductRate ();

					StartCoroutine(ItemThrowingToDustbin());

				} else if(gameObject.CompareTag("LastPizza")){

					if (GetComponent<Rigidbody> () != null) {
						Destroy (GetComponent<Rigidbody> ());
					}

					UpdateSortingLayer ();
					CalculateProductRate ();

					StartCoroutine(ItemThrowingToDustbin());
				}
			} else {

				if (GetComponent<Rigidbody> () != null) {
					Destroy (GetComponent<Rigidbody> ());
				}

					UpdateSortingLayer ();
					CalculateProductRate ();

					StartCoroutine(ItemThrowingToDustbin());
			}
		}
	}

	/// <summary>
	/// A LastPizza is thrown even while it sits on a burner; any other tag follows ThrowToDustbin's
	/// rules.
	/// </summary>
	public void ThrowBurntItemToDustbin(){

		if(gameObject.tag == "LastPizza")
		{
			if (GetComponent<Rigidbody> () != null) {
				Destroy (GetComponent<Rigidbody> ());
			}

			UpdateSortingLayer ();
			CalculateProductRate ();

			StartCoroutine(ItemThrowingToDustbin());
		}
		else
		{
			ThrowToDustbin();
		}
	}

	/// <summary>
	/// Releases the busy flag, waits a frame, then tweens 0.3 s to the dustbin position offset by
	/// (0.8, 1.8) with CheckingDustbin as the callback.
	/// </summary>
	IEnumerator ItemThrowingToDustbin() {

		if (isItemBusy) {
			isItemBusy = false;
		}

		yield return new WaitForSeconds (0f);
					
		iTween.MoveTo(gameObject,iTween.Hash("position", Dustbin.instance.gameObject.transform.position + new Vector3 (0.8f,1.8f,0), "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
	}

	/// <summary>
	/// A kinematic Rigidbody without gravity lets trigger callbacks fire for this collider without
	/// physics moving the object.
	/// </summary>
	void AddRigidbody(){

		gameObject.AddComponent<Rigidbody> ();
		
		Rigidbody rd = GetComponent<Rigidbody> ();
		rd.useGravity = false;
		rd.isKinematic = true; 
	}

	/// <summary>
	/// Starts the burn timer with a 10 second limit.
	/// </summary>
	public void generateBurstPizzaMthd(){

		StartCoroutine (generateBurstPizza (10f));

	}

	/// <summary>
	/// Unity cannot start a coroutine on an inactive object, so the call is skipped in that case.
	/// </summary>
	public void StartPizzaColorChanging() {

		if(gameObject.activeInHierarchy)
		{
			pizzaColor = StartCoroutine (pizzaColorChanging (gameObject));
		}
	}

	/// <summary>
	/// Only cooked Base objects react: the burn timer stops, flashing stops, the tint resets and
	/// both smoke emitters are turned down.
	/// </summary>
	public void pauseBurstingPizza(){

		if (gameObject.name == "Base" && gameObject.tag.Contains ("R")) {

			StopCoroutine (pizzaColor);
			startPizzaBurstTime = false;
			spritee.color 	= new Color (1, 1, 1, 1);

			if (baseWhiteSmoke.activeInHierarchy) {
				baseWhiteSmoke.GetComponent<ParticlesController> ().DecreaseParticles ();
			}

			if (baseBlackSmoke.activeInHierarchy) {
				baseBlackSmoke.GetComponent<ParticlesController> ().DecreaseParticles ();
			}
		}
	}

	/// <summary>
	/// Restarts burning only for a cooked Base that is neither on nor lifted from the table top.
	/// The timer keeps the accumulated pizzaBurstTime, so the 10 s limit counts time already spent.
	/// </summary>
	public void resumeBurstingPizza(){

		if (gameObject.name == "Base" && gameObject.tag.Contains ("R") && !pickingItemFromTableTop && !placedOnTableTop) {
					
			startPizzaBurstTime = true;

			if (gameObject.activeInHierarchy) {

				StartCoroutine (generateBurstPizza (10f));
			}

			StartPizzaColorChanging ();

			if (baseWhiteSmoke.activeInHierarchy) {
				baseWhiteSmoke.GetComponent<ParticlesController> ().IncreaseParticles ();
			}

			if (baseBlackSmoke.activeInHierarchy) {
				baseBlackSmoke.GetComponent<ParticlesController> ().IncreaseParticles ();
			}
		}
	}

	/// <summary>
	/// Pick-up of a cooked pizza: plays the lift sound, clears the tint and pauses burning.
	/// </summary>
	public void pizzaPicking(){

		audioRef.PlayOneShot (itemLift);

		spritee.color 	= new Color (1, 1, 1, 1);
		pauseBurstingPizza ();
	}

	public void pizzaReleasing(){

	}

	/// <summary>
	/// Flashes the sprite through five tints and then white, 0.2 s each, so one cycle takes 1.2 s.
	/// The (object) cast compares raw references rather than using Unity's destroyed-object check;
	/// the loop ends when the coroutine is stopped through pizzaColor or the object is deactivated.
	/// </summary>
	public IEnumerator pizzaColorChanging(GameObject pizza){

		SpriteRenderer pizzaSprite = pizza.GetComponent<SpriteRenderer> ();

		while ((object)pizza != null) {

			pizzaSprite.color 	= new Color (0.6235f, 0.1137f,0.1137f, 1);
			yield return new WaitForSeconds (0.2f);

			if ((object)pizza != null) {
				pizzaSprite.color = new Color (0.7294f, 0.2313f,0.2313f, 1);
			}

			yield return new WaitForSeconds (0.2f);

			if ((object)pizza != null) {
				pizzaSprite.color = new Color (0.8156f, 0.4313f,0.4313f, 1);
			}

			yield return new WaitForSeconds (0.2f);

			if ((object)pizza != null) {
				pizzaSprite.color = new Color (0.8823f, 0.5921f,0.5921f, 1);
			}

			yield return new WaitForSeconds (0.2f);

			if ((object)pizza != null) {
				pizzaSprite.color = new Color (0.9254f, 0.7843f,0.7843f, 1);
			}

			yield return new WaitForSeconds (0.2f);

			if ((object)pizza != null) {
				pizzaSprite.color = new Color (1f, 1f,1f, 1);
			}

			yield return new WaitForSeconds (0.2f);
		}

		yield return 0;
	}

	/// <summary>
	/// Public entry that sends the item back to initialPos through RR.
	/// </summary>
	public void ReleaseAndReposition() {

		RR ();

	}

	/// <summary>
	/// Return-home routine. It gives a Base its kinematic Rigidbody, disables the collider (except
	/// on Cutted_Woods), resets the collider for the item's kind, re-shows owned burners for cooked
	/// or burnt pizzas, and tweens back over 0.5 s.
	/// </summary>
	private void RR() {

		if (GetComponent<Rigidbody> () == null && gameObject.name == "Base") {
			AddRigidbody ();
		}

		if (gameObject.name != "Cutted_Woods") {
			coldr.enabled = false;
		}

		if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O") {

			child0.enabled = false;

		} else if(!gameObject.tag.Contains("R") && !gameObject.CompareTag ("C")) {
			// Raw bases and other items without an R tag rest with a 1.2 x 0.55 collider.
			coldr.size = new Vector3 (1.2f, .55f, 0.2f);

		} else if(gameObject.CompareTag ("C")) {
			coldr.size = coldrSize;
		}

		if(gameObject.tag.Contains("R") || gameObject.CompareTag("LastPizza"))
		{					

			// The same rule UpdateSortingLayer uses to hide burners, applied in reverse: the first
			// getPizzaGrillPan() burners are shown again.
			for(int i=0;i<dbpf.pizzaGrillLockPosition.Length;i++)
			{
				if((i+1)<=dbpf.getPizzaGrillPan())
				{
					DBPizza.instance.burners[i].SetActive(true);
				}
			}
		}

		// When itemReset is set, DisablingSprite has already snapped the item home, so no tween is
		// needed.
		if (gameObject.name != "Cutted_Woods" && !itemReset) {

			finalPos = transform.localPosition;

			tweenPos.duration		= 0.5f;
			tweenPos.ResetToBeginning();
			tweenPos.from 			= finalPos;
			tweenPos.to 			= initialPos;
			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// iTween callback at the dustbin. The tag decides which slot arrays trash releases: the base
	/// family uses the table-top slots, fries use the popcorn machine slots, and cups pass empty
	/// arrays. Any other tag does nothing.
	/// </summary>
	public void CheckingDustbin() {

		if (gameObject.CompareTag ("B") || gameObject.CompareTag ("H") || gameObject.CompareTag ("S") || gameObject.CompareTag ("O") || gameObject.CompareTag ("Y") || gameObject.CompareTag ("M") || gameObject.CompareTag ("W") || gameObject.CompareTag ("P") || gameObject.CompareTag ("BH") || gameObject.CompareTag ("BHO") || gameObject.CompareTag ("BHS") || gameObject.CompareTag ("BHSO") || gameObject.CompareTag ("BO") || gameObject.CompareTag ("BS") || gameObject.CompareTag ("BSO") || gameObject.CompareTag ("BM") || gameObject.CompareTag ("BMO") || gameObject.CompareTag ("BY") || gameObject.CompareTag ("BYM") || gameObject.CompareTag ("BYMO") || gameObject.CompareTag ("BYO") || gameObject.CompareTag ("BP") || gameObject.CompareTag ("BW") || gameObject.CompareTag ("BWP") || gameObject.CompareTag ("BHOR") || gameObject.CompareTag ("BHR") || gameObject.CompareTag ("BHSOR") || gameObject.CompareTag ("BHSR") || gameObject.CompareTag ("BYMR") || gameObject.CompareTag ("BYMOR") || gameObject.CompareTag ("BYOR") || gameObject.CompareTag ("BYR") || gameObject.CompareTag ("BWPR") || gameObject.CompareTag ("BWR") || gameObject.CompareTag ("LastPizza")) {

			trash (ItemPlacingPizza.basePosition, ItemPlacingPizza.tmpBasePosition, gameObject, productRate);

		} else if (gameObject.CompareTag ("F")) {

			trash (PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);

		} else if (gameObject.CompareTag ("C")) {

			trash (new Vector3[0], new bool[0], gameObject, productRate);

		} 
	} 

	/// <summary>
	/// Arrival of a topping on a base. It works as a recipe table: each topping tag combined with
	/// an accepted base tag sets a new tag and sprite on the base (for example, S on BH gives BHS
	/// with getBHSImage). Any other combination sends the topping back with Reposition. The
	/// reserved isBaseFree slot is released only when a target base was found.
	/// </summary>
	public void Itemsmatching() {

		isItemBusy = false;

		if (itemMatchingProdDetected != null) {

			SpriteRenderer itemMatchingProdDetectedSpr = itemMatchingProdDetected.GetComponent<SpriteRenderer> ();

			// Tag S accepts bases tagged B, BH, BO and BHO.
			if (gameObject.CompareTag ("S")) { 

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBSImage()); 
					itemMatchingProdDetected.gameObject.tag = "BS";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BH")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHSImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHS";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBSOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BSO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BHO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHSOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHSO";
					DisablingSprite ();
				} else {
					Reposition ();
				}

			} else if (gameObject.CompareTag ("O")) {

				// Tag O accepts seven base tags, more than any other topping.
				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BH")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BS")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBSOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BSO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BHS")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHSOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHSO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BY")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BM")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBMOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BMO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BYM")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYMOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYMO";
					DisablingSprite ();
				} else {
					Reposition ();
				}
										
			} else if (gameObject.CompareTag ("M")) {

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBMImage()); 
					itemMatchingProdDetected.gameObject.tag = "BM";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBMOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BMO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BY")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYMImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYM";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BYO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYMOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYMO";
					DisablingSprite ();
				} else {
					Reposition ();
				}

			} else if (gameObject.CompareTag ("P")) {

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBPImage()); 
					itemMatchingProdDetected.gameObject.tag = "BP";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BW")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBWPImage()); 
					itemMatchingProdDetected.gameObject.tag = "BWP";
					DisablingSprite ();
				} else {
					Reposition ();
				}					

			} else if (gameObject.CompareTag ("H")) {

				// The lock is released before the recipe check, so a rejected combination also
				// unlocks.
				DBPizza.isPizzaBusy = false;

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHImage()); 
					itemMatchingProdDetected.gameObject.tag = "BH";
					// The first chocolate cheese placed on a bare base marks the tutorial as done;
					// UpdateSortingLayer reads this flag.
					if(PlayerPrefs.GetInt("PizzaDemoCompleted") != 1)
					{
						PlayerPrefs.SetInt("PizzaDemoCompleted", 1);
					}
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHO";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BS")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHSImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHS";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BSO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBHSOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BHSO";
					DisablingSprite ();
				} else {
					Reposition ();
				}

			} else if (gameObject.CompareTag ("Y")) {

				DBPizza.isPizzaBusy = false;

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYImage()); 
					itemMatchingProdDetected.gameObject.tag = "BY";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BM")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYMImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYM";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYO";
					DisablingSprite ();
				}else if (itemMatchingProdDetected.CompareTag ("BMO")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBYMOImage()); 
					itemMatchingProdDetected.gameObject.tag = "BYMO";
					DisablingSprite ();
				} else {
					Reposition ();
				}

			} else if (gameObject.CompareTag ("W")) {

				DBPizza.isPizzaBusy = false;

				if (itemMatchingProdDetected.CompareTag ("B")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBWImage()); 
					itemMatchingProdDetected.gameObject.tag = "BW";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("BP")) {
					itemMatchingProdDetectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getBWPImage()); 
					itemMatchingProdDetected.gameObject.tag = "BWP";
					DisablingSprite ();
				} else {
					Reposition ();
				}
			} else {
				Reposition ();
			}

			// Frees the slot reserved in Add*ToBase, whether or not the combination was accepted.
			ItemPlacingPizza.isBaseFree [isBaseFreeIndex] = true;

		} else {

			Reposition ();
		}
	}

	/// <summary>
	/// Tweens from the current local position back to initialPos over 0.5 s.
	/// </summary>
	private void Reposition() {

		finalPos = transform.localPosition;
		tweenPos.duration		= 0.5f;
		tweenPos.ResetToBeginning();
		tweenPos.from 			= finalPos;
		tweenPos.to 			= initialPos;
		tweenPos.PlayForward();

	}

	/// <summary>
	/// Hides the item and snaps it home. Topping items also set itemReset and run the collider and
	/// drop routines with a zero tween duration, so no visible return plays.
	/// </summary>
	private void DisablingSprite() {

		spritee.enabled 	= false;
		transform.localPosition = initialPos;

		if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O") {
			
			itemReset = true;
			tweenPos.duration	= 0f;
			EnablingBoxCollider ();
			InitialSortingLayer ();
		}
	}

	/// <summary>
	/// Snaps the base onto burner index, pins both tween endpoints there and makes it the new
	/// initialPos, so later returns come back to the burner; then starts cooking.
	/// </summary>
	private void PlacingOnBurner(int index) {

		// Uses the item's own AudioSource; RoastedPizzaGenerating stops it when cooking ends.
		GetComponent<AudioSource>().PlayOneShot(beforeburn);

		productDetected =null;

		baseWhiteSmoke.SetActive (true);

		if (!gameObject.tag.Contains ("R")) {
			coldr.size = new Vector3 (1.2f, 1.1f, 0.2f);
		}

		gameObject.transform.localPosition 								= burnerPosition [index];
		gameObject.GetComponent<TweenPosition> ().from 					= burnerPosition [index];
		gameObject.GetComponent<TweenPosition> ().to 					= burnerPosition [index];
		gameObject.GetComponent<MovementPizza> ().initialPos 			= burnerPosition [index];

		// Cancels the arrival tween so it cannot move the item after the snap.
		iTween.Stop (gameObject);

		spritee.sortingOrder = -1;
		zoomed = false;
		coldr.enabled = true;

		// The collider ends disabled and RoastedPizzaGenerating enables it when cooking ends, so
		// the pizza cannot be picked up raw from the burner.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		gameObject.transform.localScale 				= burnerScale [index];

		StartCoroutine(RoastedPizzaGenerating (burnerPosition[index], gameObject));
	}

	/// <summary>
	/// Snaps the cooked base into plate slot index and makes that slot its home. Sorting order is
	/// -(index+1), so slot 0 draws at -1 and slot 5 at -6.
	/// </summary>
	private void PlacingOnTableTop(int pickedIndex, int index) {

		productDetected =null;

		gameObject.transform.localPosition = ItemPlacingPizza.basePosition[index];
		gameObject.GetComponent<TweenPosition> ().from = ItemPlacingPizza.basePosition[index];
		gameObject.GetComponent<TweenPosition> ().to = ItemPlacingPizza.basePosition[index];
		gameObject.GetComponent<MovementPizza> ().initialPos 			= ItemPlacingPizza.basePosition[index];
		iTween.Stop(gameObject);
		gameObject.transform.localScale = ItemPlacingPizza.baseScale[index];

		coldr.size 	= new Vector3 (1.2f, 0.65f, 0.2f);
		coldr.center 	= coldrCenter;

		zoomed = false;
		coldr.enabled = true;

		spritee.sortingOrder = -(index + 1);

		// If the pizza was lifted off a burner, that burner's collider is re-enabled so it can be
		// reused.
		if(pickingItemFromBurner)
		{
			for(int i=0;i<dbpf.pizzaGrillLockPosition.Length;i++)
			{
				if(burnerPickedPositionIndex == i && (i+1)<=dbpf.getPizzaGrillPan())
				{
					DBPizza.instance.burners[i].GetComponent<BoxCollider>().enabled = true;
					burnerPickedPositionIndex = -1;
				}

			}
		}

		// Pizzas on the table top do not burn, so the timer and flashing are paused.
		pauseBurstingPizza();
	}

	/// <summary>
	/// Cooks the base: counts unscaled game frames only while Time.timeScale is exactly 1, until
	/// pizzaGrillPrearationTime seconds pass or instantCook is set. It then appends R to the tag,
	/// swaps in the cooked sprite, starts the burn timer and flashing, and rings the bell.
	/// </summary>
	IEnumerator RoastedPizzaGenerating(Vector3 position, GameObject PizzaObj){

		int tempTime = 0;

		MovementPizza mov	 = PizzaObj.GetComponent<MovementPizza>();
		
		tempTime 	= dbpf.pizzaGrillPrearationTime;

		float tempBurnTime = 0f;

		pizzaFlag = true;

		// The cooked sprite name is derived from the raw one: the second character is removed, an
		// H tag inserts the cheese status at index 2, and R is appended. For example, abcd becomes
		// acd, then ac2d with status 2, and ac2dR is loaded.
		string spriteName   =   spritee.sprite.name;
		spriteName          =   spriteName.Remove(1, 1);
				
		if(gameObject.tag.Contains("H"))
		{
			spriteName = spriteName.Insert(2, dbpf.getChocolateCheeseStatus().ToString());
		}

		while ( pizzaFlag ) {

			if (Time.timeScale == 1)
			{
				// Time.deltaTime is compared against an integer time; with a time of 8, cooking
				// ends on the first frame where the sum reaches 8.
				tempBurnTime += Time.deltaTime;

				if (tempBurnTime >= tempTime || MainGameController.instantCook) {

					PizzaObj.GetComponent<AudioSource> ().Stop ();

					// The R suffix marks the pizza as cooked; BHO becomes BHOR.
					// CalculateProductRate, ServeItem and the topping filters all depend on it.
					PizzaObj.transform.tag = gameObject.tag + "R";
					PizzaObj.GetComponent<BoxCollider> ().enabled = true;

					StartCoroutine (generateBurstPizza (10f));
					StartPizzaColorChanging ();

			
					PizzaObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(spriteName+"R");
					PizzaObj.GetComponent<AudioSource> ().volume = dbpf.getSound ();
					audioRef.PlayOneShot (bellSound);
					PizzaObj.transform.localPosition = position;

					pizzaFlag = true;

					yield break;
				}
			}

			yield return 0;

		}
	}

	/// <summary>
	/// Burn timer. Once the accumulated time reaches time while overBurntProtection is off, it
	/// stops flashing, retags the pizza LastPizza, swaps to black smoke and loads the burnt sprite.
	/// While protection is on, time keeps accumulating, so the pizza burns on the first frame after
	/// protection ends if the limit has passed.
	/// </summary>
	IEnumerator generateBurstPizza(float time){

		startPizzaBurstTime = true;
		while (startPizzaBurstTime) {

			pizzaBurstTime += Time.deltaTime;

			if (pizzaBurstTime >= time && MainGameController.overBurntProtection == false ) {
				startPizzaBurstTime = false;
				StopCoroutine (pizzaColor);

				gameObject.transform.tag = "LastPizza";

				audioRef.PlayOneShot (afterBurn);

				baseBlackSmoke.SetActive (true);
				baseWhiteSmoke.SetActive (false);

				spritee.color 	= new Color (1, 1, 1, 1);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> ("LastPizza");

			}

			yield return 0;
		}
	}

	/// <summary>
	/// iTween callback when a serving tween ends. It delivers when the item sits on an order with
	/// the same tag on layer 10; cups and fries are delivered whenever something was detected. With
	/// nothing detected, the order goes back into activeProd at its old index and the item returns
	/// home.
	/// </summary>
	private void OrdersChecking() {

		if(productDetected != null) {
			
			if (gameObject.CompareTag (productDetected.tag) && productDetected.layer == 10) {

				if (gameObject.CompareTag ("B") || gameObject.CompareTag ("H") || gameObject.CompareTag ("S") || gameObject.CompareTag ("O") || gameObject.CompareTag ("Y") || gameObject.CompareTag ("M") || gameObject.CompareTag ("W") || gameObject.CompareTag ("P") || gameObject.CompareTag ("BH") || gameObject.CompareTag ("BHO") || gameObject.CompareTag ("BHS") || gameObject.CompareTag ("BHSO") || gameObject.CompareTag ("BO") || gameObject.CompareTag ("BS") || gameObject.CompareTag ("BSO") || gameObject.CompareTag ("BM") || gameObject.CompareTag ("BMO") || gameObject.CompareTag ("BY") || gameObject.CompareTag ("BYM") || gameObject.CompareTag ("BYMO") || gameObject.CompareTag ("BYO") || gameObject.CompareTag ("BP") || gameObject.CompareTag ("BW") || gameObject.CompareTag ("BWP") || gameObject.CompareTag ("BHOR") || gameObject.CompareTag ("BHR") || gameObject.CompareTag ("BHSOR") || gameObject.CompareTag ("BHSR") || gameObject.CompareTag ("BYMR") || gameObject.CompareTag ("BYMOR") || gameObject.CompareTag ("BYOR") || gameObject.CompareTag ("BYR") || gameObject.CompareTag ("BWPR") || gameObject.CompareTag ("BWR")) {
					
					orderDelivery (productDetected, ItemPlacingPizza.basePosition, ItemPlacingPizza.tmpBasePosition, productRate);

				}
			} 

			if (gameObject.CompareTag ("C")) {

				orderDelivery (productDetected, new Vector3[0], new bool[0], productRate);

			} 

			if (gameObject.CompareTag ("F")) {

				orderDelivery (productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);

			}

			productDetected = null;

		} else {

			// Re-inserting at dummyObjIndex restores the position StartServing removed the order
			// from.
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);

			RR ();

		}

		searched = false;
	}

	/// <summary>
	/// Completes a delivery while the customer's health bar counter is above zero; at zero nothing
	/// is credited or changed. Otherwise it adds the price to the seat's Temp key, updates the
	/// customer's needs, hides the ordered item, refreshes activeProd, resets the served item,
	/// frees slots and plays the serve sound.
	/// </summary>
	void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price) {

		isPizzaItemDelivered = true;

		productDetected = null;

		GameObject customer = deliveryItem.transform.root.gameObject;

		CustomerController customerCntlr = customer.GetComponent<CustomerController> ();

		if (customerCntlr.healthbar.counter > 0) {

			if (customerCntlr.customerNeeds == 1) {
				// Each branch adds the same amount; a stored 40 plus a price of 25 gives 65. Only
				// customerNeeds values 1 to 3 earn money.
				PlayerPrefs.SetInt ("Temp" + customerCntlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + customerCntlr.mySeatIndex) + price); 
			} else if (customerCntlr.customerNeeds == 2) {
				PlayerPrefs.SetInt ("Temp" + customerCntlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + customerCntlr.mySeatIndex) + price); 
			} else if (customerCntlr.customerNeeds == 3) {
				PlayerPrefs.SetInt ("Temp" + customerCntlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + customerCntlr.mySeatIndex) + price); 
			}

			customerCntlr.customerNeeds--;

			customerCntlr.customerNeedProducts.Remove (deliveryItem);
			spritee.sprite = null;

			deliveryItem.GetComponent<TweenScale> ().PlayReverse ();
			deliveryItem.SetActive (false);

			// Needed products that are still visible and not yet listed are added to activeProd,
			// so they become servable.
			for (int i = 0; i < customerCntlr.customerNeedProducts.Count; i++) {
				if (customerCntlr.customerNeedProducts [i].activeInHierarchy && !MainGameController.activeProd.Contains (customerCntlr.customerNeedProducts [i])) {
					MainGameController.activeProd.Add (customerCntlr.customerNeedProducts [i]);
				}
			}

			customerCntlr.fillCustomerPatience();

			if (!gameObject.CompareTag ("C") && !gameObject.CompareTag ("F")) {
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
				// Bases are deactivated rather than destroyed. The rest of this method still runs,
				// and Destroy is deferred to the end of the frame, so the tag reads below still
				// work.
				gameObject.SetActive (false);

				if(pickingItemFromBurner)
				{
					for(int i=0;i<dbpf.pizzaGrillLockPosition.Length;i++)
					{
						if(burnerPickedPositionIndex == i && (i+1)<=dbpf.getPizzaGrillPan())
						{
							DBPizza.instance.burners[i].GetComponent<BoxCollider>().enabled = true;
							burnerPickedPositionIndex = -1;
							pickingItemFromBurner = false;
						}

					}
				}
				
			} else {
				Destroy (gameObject);
			}

			if(gameObject.tag.Contains("R") || gameObject.CompareTag("LastPizza"))
			{			
			
				for(int i=0;i<dbpf.pizzaGrillLockPosition.Length;i++)
				{
					if((i+1)<=dbpf.getPizzaGrillPan())
					{
						DBPizza.instance.burners[i].SetActive(true);
					}
				}
			}

			customerCntlr.orderIsOk_ (customerCntlr.mySeatIndex);

			// Records the served tag on the controller.
			gameCntlr.itemsServed.Add (gameObject.tag);

			if (gameObject.CompareTag ("F")) {

				for (int k = 0; k < itemPositions.Length; k++) {

					// Rounded comparison, as in FreeTableSlot, frees the popcorn machine slot the
					// fries came from.
					if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) ==
						new Vector3 (Mathf.RoundToInt (itemPositions [k].x), Mathf.RoundToInt (itemPositions [k].y), Mathf.RoundToInt (itemPositions [0].z))) {

						itemState [k] = true;
					}
				}
			}

			if (gameObject.CompareTag ("C")) {

				// Serving a cup leaves an empty glass at the cup's home position at scale 400,
				// handed to fillEmptyGlass.
				GameObject emptyGlass = (GameObject)Instantiate (Resources.Load ("_PizzaFood/emptyGlass", typeof(GameObject))); 
				emptyGlass.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> (dbpf.getCola () + "empty"); 
						
				emptyGlass.transform.parent 	= uiRoot.transform;
				emptyGlass.transform.localScale 	= new Vector3 (400, 400, 0);
				emptyGlass.transform.localPosition = initialPos;
				emptyGlass.GetComponent<AudioSource> ().volume = dbpf.getSound ();

				gameCntlr.fillEmptyGlass (emptyGlass, true, initialPos, emptyGlass.transform.localScale);

				audioRef.PlayOneShot (colaServed);
                
			} else {
				audioRef.PlayOneShot (itemServed);
			}
		}
	}



	/// <summary>
	/// Dustbin arrival. It puts back an order removed by an in-flight serve, deducts productPrice
	/// from the score, closes and punches the dustbin, and releases whichever slot, burner or plate
	/// the item held. Topping items reset in place, bases are deactivated at their home position,
	/// and cups and fries are destroyed.
	/// </summary>
	void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice) {

		if (searched) {
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
		}

		productDetected = null;

		Dustbin.instance.playMusic ();

		// The deducted value is productRate, so CalculateProductRate must run before the throw;
		// the throw paths call it first.
		gameCntlr.decreaseScoreBoard (productPrice);

		Dustbin.activate = false;

		dustbinGlow.SetActive (false);
		// A 1 s punch of 0.2 on y, with the glow turned off and the lid sprite closed.
		iTween.PunchScale (dustbinSprite.gameObject, iTween.Hash ("y", 0.2f, "time", 1.0f));

		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> ("dustBinClose"); 

		if (gameObject.CompareTag ("C")) {

			GameObject emptyGlass = (GameObject)Instantiate (Resources.Load ("_PizzaFood/emptyGlass", typeof(GameObject))); 
			emptyGlass.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite> (dbpf.getCola () + "empty"); 

			emptyGlass.transform.parent 	= uiRoot.transform;
			emptyGlass.transform.localScale 	= new Vector3 (400, 400, 0);
			emptyGlass.transform.localPosition = initialPos;
			emptyGlass.GetComponent<AudioSource> ().volume = dbpf.getSound ();

			gameCntlr.fillEmptyGlass (emptyGlass, true, initialPos, emptyGlass.transform.localScale);
		}

		if (gameObject.CompareTag ("F")) {

			for (int k = 0; k < itemPositions.Length; k++) {

				if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) ==
					new Vector3 (Mathf.RoundToInt (itemPositions [k].x), Mathf.RoundToInt (itemPositions [k].y), Mathf.RoundToInt (itemPositions [0].z))) {

					itemState [k] = true;
				}
			}
		}

		if(gameObject.tag.Contains("R") || gameObject.CompareTag("LastPizza"))
		{			
		
	
			for(int k=0;k<dbpf.pizzaGrillLockPosition.Length;k++)
			{
				if((k+1)<=dbpf.getPizzaGrillPan())
				{
					DBPizza.instance.burners[k].SetActive(true);
				}
			}
		}

		// Releases the resource the item held: a burner through its collider, or a plate through
		// both table-top slot flags.
		if (placedOnBurner) {
			DBPizza.instance.burners[burnerIndex].GetComponent<BoxCollider>().enabled = true;
		} else if (placedOnTableTop) {
			ItemPlacingPizza.plateSelected[plateIndex] = true;
			ItemPlacingPizza.tmpBasePosition[plateIndex] = true;
		}


		if (gameObject.name == "S" || gameObject.name == "M" || gameObject.name == "P" || gameObject.name == "H" || gameObject.name == "Y" || gameObject.name == "W" || gameObject.name == "O") {

			DisablingSprite ();
		
		} else if (!gameObject.CompareTag ("C") && !gameObject.CompareTag ("F")) {

			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position = initialPos;
			gameObject.SetActive (false);

			if(pickingItemFromBurner)
			{
				for(int j=0;j<dbpf.pizzaGrillLockPosition.Length;j++)
				{
					if(burnerPickedPositionIndex == j && (j+1)<=dbpf.getPizzaGrillPan())
					{
						DBPizza.instance.burners[j].GetComponent<BoxCollider>().enabled = true;
						burnerPickedPositionIndex = -1;
						pickingItemFromBurner = false;
					}

				}
			}

		} else {
			Destroy (gameObject);
		}
	}

	// FireWood Management

	public void AddingWoodToFire () {
		// Stops a running door animation so repeated taps restart it instead of stacking.
		if (FireWoodIncrease != null) {
			StopCoroutine (FireWoodIncrease);
		}

		FireWoodIncrease = StartCoroutine (IncreasingFireWoodAnim ());
	}

	/// <summary>
	/// Opens the door, shows child 0's animation, waits the current state's length, plays the fire
	/// sound and closes the door, then waits the same length again. The collider stays disabled the
	/// whole time so the sequence cannot retrigger.
	/// </summary>
	IEnumerator IncreasingFireWoodAnim() {

		audioRef.PlayOneShot (doorOpenSound);
		GetComponent<BoxCollider>().enabled = false;
		GameObject go=transform.GetChild (0).gameObject;
		go.SetActive(true);
		glassDoorSprite.sprite=AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>("door_opened");
		Animator anim=go.transform.GetChild(0).GetComponent<Animator>();
		// Length of layer 0's current state in seconds; a 1.5 s state makes the whole sequence
		// take 3 s.
		float waitingSec = anim.GetCurrentAnimatorStateInfo(0).length;
		yield return new WaitForSeconds(waitingSec);
		audioRef.PlayOneShot (fire);
		glassDoorSprite.sprite=AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>("door_closed");
		yield return new WaitForSeconds(waitingSec);
		go.SetActive(false);
		GetComponent<BoxCollider>().enabled = true;

	
	}

	//    Zoom Management - START -

	private void OnTriggerStay (Collider other) {

		// Any true flag among the first getPizzaGrillPan() entries counts; the check is not tied
		// to which burner the item overlaps.
		if (other.gameObject.tag == "Burner") {

			for(int i=0;i<dbpf.getPizzaGrillPan();i++)
			{
				if(tmpBurnerPosition[i]==true)
				{
					productDetected = other.gameObject;
				}
			}
		}
		
		if (other.gameObject.tag == "TTColdr") {	// Table Top

			// Six table-top slots are checked; any free slot makes the collider count as detected.
			for(int i=0;i<6;i++)
			{
				if(ItemPlacingPizza.tmpBasePosition[i]==true)
				{
					productDetected = other.gameObject;
				}
			}
		}

		// A Base registers itself on the dragged item that owns the overlapping Detection child,
		// giving Itemsmatching its target.
		if (gameObject.name == "Base") {
					
			if (other.gameObject.transform.parent != null) {

				if (other.gameObject.tag.Contains ("Detection") && other.gameObject.transform.parent.GetComponent<MovementPizza> () != null) {
				
					other.gameObject.transform.parent.GetComponent<MovementPizza> ().itemMatchingProdDetected = gameObject;
				}
			}
		}

		// The tag conditions repeat the exclusions in the Add*ToBase methods, so only bases that
		// would accept the topping grow.
		if (zoom && gameObject.name == "Base") {

            if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("S") && !gameObject.tag.Contains ("Y") && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("M") && !gameObject.tag.Contains ("P") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "MushroomDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("M") && !gameObject.tag.Contains ("H") && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("S") && !gameObject.tag.Contains ("P") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "PepperoniDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("P") && !gameObject.tag.Contains ("Y") && !gameObject.tag.Contains ("H") && !gameObject.tag.Contains ("S") && !gameObject.tag.Contains ("M") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "OlivesDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("O") && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("H") && !gameObject.tag.Contains ("Y") && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("M") && !gameObject.tag.Contains ("P") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "YellowDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("Y") && !gameObject.tag.Contains ("H") && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("S") && !gameObject.tag.Contains ("P") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			} else if (other.gameObject.name == "WhiteDetection" && gameObject.name == "Base" && !gameObject.tag.Contains ("W") && !gameObject.tag.Contains ("Y") && !gameObject.tag.Contains ("H") && !gameObject.tag.Contains ("S") && !gameObject.tag.Contains ("M") && !gameObject.tag.Contains ("R")) {
				zoomInPlate();
			}
		}
	}

	private void OnTriggerExit (Collider other) {

		// Any exit clears productDetected, even from a collider unrelated to the current drop.
		productDetected = null;

        // Leaving any topping's detection area shrinks the base back.
        if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "MushroomDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "PepperoniDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "OlivesDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "YellowDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		} else if (other.gameObject.name == "WhiteDetection" && gameObject.name == "Base") {
			zoomOutPlate();
		}
	}

	/// <summary>
	/// Finds the slot by Vector3 ==, which Unity compares approximately, and grows the base by
	/// zoomScale. A base that is not at a slot position is left unchanged, and zoom stays true.
	/// </summary>
	public void zoomInPlate() {
		if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [0]) {			
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [0] + ItemPlacingPizza.zoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [1]) {		
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [1] + ItemPlacingPizza.zoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [2]) {		
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [2] + ItemPlacingPizza.zoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [3]) {		
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [3] + ItemPlacingPizza.zoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [4]) {			
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [4] + ItemPlacingPizza.zoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [5]) {			
			zoom = false;
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [5] + ItemPlacingPizza.zoomScale;
		}
	}

	/// <summary>
	/// Restores the slot's normal scale and re-enables zooming. A base away from every slot leaves
	/// zoom unchanged.
	/// </summary>
	public void zoomOutPlate() {

		if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [0]) {
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [0];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [1]) {			
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [1];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [2]) {
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [2];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [3]) {
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [3];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [4]) {			
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [4];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingPizza.basePosition [5]) {			
			gameObject.transform.localScale = ItemPlacingPizza.baseScale [5];
			zoom = true;
		}
	}

	//    - END -
}
