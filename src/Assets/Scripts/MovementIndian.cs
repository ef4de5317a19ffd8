/*
 * Per-object behaviour for the draggable items on a cooking counter: plates, cups, dosa and poori
 * items, and ingredient objects. A pick-up runs UpdateSortingLayer and CalculateProductRate. An
 * iTween move then carries the item to a plate, a waiting order or the dustbin. The move's
 * completion callback (Itemsmatching, OrdersChecking or CheckingDustbin) rewrites the target's tag
 * and sprite, pays the customer, or deducts the price from the score board. Tags record an
 * object's contents, so most decisions are string tag tests. Instances share the static zoom flag,
 * ItemPlacingIndian's slot and plate-selection arrays and MainGameController.activeProd, and
 * coroutines burn items after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class MovementIndian : MonoBehaviour {
	/// <summary>
	/// Home position in local space. Every tween back (RR, Reposition, OnDisable) targets it.
	/// Rounded to whole units, it identifies which entry of the ItemPlacingIndian or PopCornMachine
	/// position arrays this item belongs to; for example, (2.4, -1.6, 0) rounds to (2, -2, 0).
	/// </summary>
	public Vector3 initialPos;
	private Vector3 finalPos;
	private DBIndian dbif;
	/// <summary>
	/// Price of what is being carried, filled by CalculateProductRate before each move.
	/// orderDelivery adds it to the customer's running total, and trash deducts it from the score
	/// board.
	/// </summary>
	private int productRate;
	public GameObject gameController;
	public GameObject uiRoot;
	/// <summary>
	/// Order target read by OrdersChecking when the serving move ends; it is set back to null after
	/// a delivery attempt.
	/// </summary>
	[HideInInspector]
	public GameObject productDetected;
	/// <summary>
	/// Drop target used by Itemsmatching. OnTriggerStay stores here the plate the item is over or,
	/// for an ingredient, the ingredient's own detection child.
	/// </summary>
	[HideInInspector]
	public GameObject itemMatchingProdDetected;
	/// <summary>
	/// Batter object under a detection child, written by OnTriggerStay. Itemsmatching changes its
	/// tag and sprite, zoomInPlate and zoomOutPlate rescale it, and DosaPicking and PooriPicking
	/// clear it.
	/// </summary>
	[HideInInspector]
	public GameObject itemMatchingOtherObj;
	/// <summary>
	/// Loop flags of the burn coroutines; setting one to false ends its loop on the next frame
	/// without burning.
	/// </summary>
	public bool startDosaBurstTime;
	public bool startPooriBurstTime;
	private Vector3 coffeePosition;
	/// <summary>
	/// Collider size and centre captured on enable, so that the widening done in UpdateSortingLayer
	/// can be undone later.
	/// </summary>
	private Vector3 coldrSize, coldrCenter;
	private GameObject dustBinCloseObj, dustbinGlow;
	/// <summary>
	/// Handles of the running tint coroutines, kept so the pause and burn code can stop exactly
	/// that coroutine.
	/// </summary>
	private Coroutine dosaColour, pooriColour;
	/// <summary>
	/// Seconds accumulated toward burning. Only OnEnable zeroes them, so a pause and resume
	/// continues the count: 6 s on the pan, then a pick-up, then a resume, and the item burns after
	/// 4 more seconds.
	/// </summary>
	private float dosaBurstTime, pooriBurstTime;
	public AudioClip afterBurn, plateSound, soupDrop, soupLiftSound, itemLift, cupLift, itemDrop, cupDrop, teaServed, itemServed;
	private AudioSource audioRef;
	/// <summary>
	/// True on a batter object while PlayEggAnim's animation runs; PauseDosaRoasting exposes it to
	/// other objects.
	/// </summary>
	public bool isEggAnimPlaying;
	/// <summary>
	/// zoomed stops UpdateSortingLayer from reapplying the lift. InitialSortingLayer restores
	/// collider and visibility only when both sortingLayer and zoomed are set. itemReset tells RR
	/// the item has already been snapped home, so no tween is started.
	/// </summary>
	private bool sortingLayer, zoomed, itemReset;
	public int initialSortingOrder;
	private TweenPosition tweenPos;
	private TweenScale tweenScale;
	private MainGameController gameCntlr;
	/// <summary>
	/// Shared by every instance. zoomInPlate clears zoom and zoomOutPlate sets it, so OnTriggerStay
	/// can enlarge a plate only while it is true. masalaPicked is set by CalculateProductRate, and
	/// this class never clears it.
	/// </summary>
	public static bool zoom = true, masalaPicked;
	private SpriteRenderer spritee, dustbinSprite;
	private BoxCollider coldr, child4, child0;
	/// <summary>
	/// Index of the plate reserved by the last dosa or poori placement, used to give the plate's
	/// selection back in Reposition, DosaSeat or PooriSeat.
	/// </summary>
	private int dosaIndex, pooriIndex;
	/// <summary>
	/// searched makes ServeItem claim a single order and is cleared in OrdersChecking. isTweening
	/// is set by ServeItem and checked by the placement loops before they accept a plate.
	/// isItemBusy blocks a second move from the same call; it is cleared when a move ends in
	/// Itemsmatching or starts toward the dustbin.
	/// </summary>
	private bool searched, isTweening, isItemBusy;
	/// <summary>
	/// Order removed from activeProd by StartServing, together with its former index, so
	/// OrdersChecking or trash can put it back at the same position.
	/// </summary>
	private GameObject dummyObj;
	private int dummyObjIndex;
	
	/// <summary>
	/// Runs on every activation, so cached references and collider measurements are refreshed each
	/// time. Scene objects named DBMS and Dustbin, and where needed GameController and UI Root, are
	/// looked up by name and must exist.
	/// </summary>
	void OnEnable() {
		dbif = GameObject.Find("DBMS").GetComponent<DBIndian>();
		dustBinCloseObj = GameObject.Find ("Dustbin");

		// Recorded before any lift so that InitialSortingLayer and OnDisable can restore it.
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		coldr = gameObject.GetComponent<BoxCollider> ();
		coldrSize = coldr.size;
		coldrCenter = coldr.center;
		isTweening = false;
		searched = false;
		
		// TweenScale is optional. tweenPos is used without a check and must be present on any
		// instance that is tweened home.
		tweenPos = gameObject.GetComponent<TweenPosition> ();
		if (GetComponent<TweenScale> () != null) {
			tweenScale = GetComponent<TweenScale> ();
		}

		spritee = gameObject.GetComponent<SpriteRenderer>();
		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
		// Child index 1 of the Dustbin object; trash switches it off.
		dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
		zoomed = false;
		dosaBurstTime = 0f;
		pooriBurstTime = 0f;

		// The inspector reference wins; otherwise the controller is taken from the scene object
		// named GameController.
		if (gameController != null) {
			gameCntlr = gameController.GetComponent<MainGameController>();
		}else if((object)GameObject.Find("GameController").GetComponent<MainGameController>()!=null){
			gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
		}
		// Fresh items carry a separate collider on child index 4. The picking, releasing and
		// EnablingBoxCollider methods toggle it in place of the main collider.
		if(gameObject.CompareTag ("FreshDosa") || gameObject.CompareTag ("FreshPoori")){
			child4 = gameObject.transform.GetChild (4).gameObject.GetComponent<BoxCollider>();
		}
		// Ingredient objects named M, E, O, H, S and U use a collider on child index 0 that is
		// enabled only while the object is lifted.
		if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
			child0 = gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider>();
		}
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource> ();
		// The volume of the shared global audio source is reset from the stored sound level on
		// every enable.
		audioRef.volume = dbif.getSound();

		if (uiRoot == null) {
			uiRoot = GameObject.Find("UI Root");
		}
		
		if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
			spritee.sortingOrder = -3;
		}else if(!gameObject.CompareTag("C") && !gameObject.CompareTag("I")){
			ReleaseAndReposition();
		}
	}
	
	/// <summary>
	/// Leaves the object ready for reuse. The tint is cleared. Plates get back their collider size
	/// and a kinematic rigidbody. Other objects lose their main collider until it is re-enabled.
	/// </summary>
	void OnDisable() {
		spritee.color = new Color (1, 1, 1, 1);
		if (gameObject.name == "Plate") {
			spritee.sortingOrder = initialSortingOrder;
			coldr.size = coldrSize;
			if(GetComponent<Rigidbody>() == null){
				AddRigidbody();
			}
		} else {
			coldr.enabled = false;
		}
		// Replays the scale tween from its start.
		if (tweenScale != null) {
			tweenScale.ResetToBeginning();	
			tweenScale.PlayForward();
		}
		// Zero duration makes the position tween jump from the current spot to initialPos instead
		// of animating.
		if (tweenPos != null) {
			finalPos = transform.localPosition;
			tweenPos.duration = 0f;
			tweenPos.ResetToBeginning();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward();
		}
	}
	
	/// <summary>
	/// First step of every pick-up or move. It draws the item above the counter at sorting order 10
	/// and, once per lift, switches it into its lifted state.
	/// </summary>
	public void UpdateSortingLayer(){
		if (!zoomed) {
			itemReset = false;
			sortingLayer = true;
			spritee.sortingOrder = 10;
			// Plates and items tagged I, IH, IS or IHS get a taller collider. For example, a 0.6 ×
			// 0.8 collider centred at y 0 becomes 1 × 1.8 × 0.2, centred at y 0.5.
			if (gameObject.name == "Plate" || gameObject.CompareTag ("I") || gameObject.CompareTag("IH") || gameObject.CompareTag("IS") || gameObject.CompareTag("IHS")) {
				coldr.size = new Vector3(1, coldrSize.y + 1, 0.2f);
				coldr.center = new Vector3 (coldrCenter.x, coldrCenter.y + 0.5f, coldrCenter.z);
			}
			// For objects named FreshDosa or FreshPoori the lift is recorded only for the listed
			// tags; any other tag leaves zoomed false, and the next call repeats this block.
			if(gameObject.name == "FreshDosa"){
				if(gameObject.tag.Contains("B") || gameObject.CompareTag("LastDosa")){
					zoomed = true;
				}
			}else if(gameObject.name == "FreshPoori"){
				if(gameObject.CompareTag("Poori") || gameObject.CompareTag("LastPoori")){
					zoomed = true;
				}
			}else if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
				// While the DosaDemoCompleted preference is 0 and
				// ItemPlacingIndian.dosaAnimCompleted is set, lifting M swaps the parent's child 1
				// for child 2; RR swaps them back.
				if(gameObject.name == "M" && PlayerPrefs.GetInt("DosaDemoCompleted") == 0 && ItemPlacingIndian.dosaAnimCompleted){
					gameObject.transform.parent.GetChild(1).gameObject.SetActive(false);
					gameObject.transform.parent.GetChild(2).gameObject.SetActive(true);
				}
				// A lifted ingredient shows its sprite, enables its detection collider and sets
				// its own collider to 0.8 × 0.8.
				child0.enabled = true;
				coldr.size = new Vector3(0.8f, 0.8f, 0);
				zoomed = true;
				spritee.enabled = true;
			}else{
				zoomed = true;
			}
		}
	}
	
	/// <summary>
	/// Undoes UpdateSortingLayer after a drop. The sorting order is restored on every call.
	/// Collider, rotation and visibility are restored only when a lift is recorded, and a sound is
	/// chosen by tag.
	/// </summary>
	public void InitialSortingLayer(){
		spritee.sortingOrder = initialSortingOrder;
		
		if (sortingLayer && zoomed) {
			if(gameObject.name == "Plate"){
				audioRef.PlayOneShot(plateSound);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			}else if(gameObject.CompareTag ("I") || gameObject.CompareTag ("IH") || gameObject.CompareTag ("IS") || gameObject.CompareTag ("IHS")){
				audioRef.PlayOneShot(soupDrop);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			}else if(gameObject.CompareTag ("T")){
				// Objects tagged T are set upright again.
				gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
			}else if(gameObject.CompareTag ("C")){
				coldr.size = coldrSize;
			}
			if(gameObject.name == "FreshDosa"){
				if(gameObject.tag.Contains("B")){
					zoomed = false;
				}else if(gameObject.CompareTag("LastDosa")){
					zoomed = false;
				}
			}else if(gameObject.name == "FreshPoori"){
				if(gameObject.CompareTag("Poori")){
					zoomed = false;
				}else if(gameObject.CompareTag("LastPoori")){
					zoomed = false;
				}
			}else if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
				coldr.size = coldrSize;
				child0.enabled = false;
				zoomed = false;
				spritee.enabled = false;
			}else{
				zoomed = false;
			}
			// Objects tagged A, other than the plate, make their parent's sprite visible again.
			if (gameObject.CompareTag("A") && gameObject.name!="Plate") {
				gameObject.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
			}
			sortingLayer = false;
		}
		// Sounds in this block play on every call, whether or not a lift was recorded.
		if(gameObject.CompareTag ("I")){
			audioRef.PlayOneShot(soupLiftSound);
		}else if(gameObject.CompareTag ("B") || gameObject.CompareTag ("LastDosa")){
			audioRef.PlayOneShot(itemDrop);
		}else if(gameObject.CompareTag("Poori") || gameObject.CompareTag("LastPoori")){
			audioRef.PlayOneShot(itemDrop);
		}else if(gameObject.CompareTag ("C")){
			audioRef.PlayOneShot(cupDrop);
		}
	}
	
	/// <summary>
	/// Sets productRate from the DBIndian price getters according to this object's tag. The chain
	/// is tested top to bottom and the first match wins. Composite tags add up their parts; for
	/// example, DHS with getDosaBatterPrice 10, getChutneyPrice 5 and getSambarPrice 5 gives 20. A
	/// tag that matches no branch leaves the previous productRate in place.
	/// </summary>
	public void CalculateProductRate(){
		// Picking up a C-tagged object plays the cup sound and straightens it.
		if (gameObject.CompareTag("C")) {
			productRate = dbif.getCoffeePrice();
			audioRef.PlayOneShot(cupLift);
			gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
		} else if (gameObject.CompareTag("D") || gameObject.CompareTag("B")) {
			productRate = dbif.getDosaBatterPrice();
		} else if (gameObject.CompareTag("H")) {
			productRate = dbif.getChutneyPrice();
		} else if (gameObject.CompareTag("M")) {
			// Records in the shared masalaPicked flag that an M-tagged item was lifted.
			masalaPicked = true;
			productRate = dbif.getMasalaPrice();
		} else if (gameObject.CompareTag("E")) {
			productRate = dbif.getEggPrice();
		} else if (gameObject.CompareTag("O")) {
			productRate = dbif.getOnionPrice();
		} else if (gameObject.CompareTag("S")) {
			productRate = dbif.getSambarPrice();
		} else if (gameObject.CompareTag("P")) {
			productRate = dbif.getPooriPrice();
		} else if (gameObject.CompareTag("U")) {
			productRate = dbif.getCurryPrice();
		} else if (gameObject.CompareTag ("I")){
			productRate = dbif.getIdlyPrice();
		}else if(gameObject.CompareTag("HS")){
			productRate = dbif.getChutneyPrice() + dbif.getSambarPrice();
		}else if(gameObject.CompareTag("HU")){
			productRate = dbif.getChutneyPrice() + dbif.getCurryPrice();
		}else if(gameObject.CompareTag("DH")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice();
		}else if(gameObject.CompareTag("DS")){
			productRate = dbif.getDosaBatterPrice() + dbif.getSambarPrice();
		}else if(gameObject.CompareTag("DM") || gameObject.CompareTag("BM")){
			productRate = dbif.getDosaBatterPrice() + dbif.getMasalaPrice();
		}else if(gameObject.CompareTag("DE") || gameObject.CompareTag("BE")){
			productRate = dbif.getDosaBatterPrice() + dbif.getEggPrice();
		}else if(gameObject.CompareTag("DO") || gameObject.CompareTag("BO")){
			productRate = dbif.getDosaBatterPrice() + dbif.getOnionPrice();
		}else if(gameObject.CompareTag("PU")){
			productRate = dbif.getPooriPrice() + dbif.getCurryPrice();
		}else if(gameObject.CompareTag("PH")){
			productRate = dbif.getPooriPrice() + dbif.getChutneyPrice();
		}else if(gameObject.CompareTag("IH")){
			productRate = dbif.getIdlyPrice() + dbif.getChutneyPrice();
		}else if(gameObject.CompareTag("IS")){
			productRate = dbif.getIdlyPrice() + dbif.getSambarPrice();
		}else if(gameObject.CompareTag("DHM")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getMasalaPrice();
		}else if(gameObject.CompareTag("DHE")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getEggPrice();
		}else if(gameObject.CompareTag("DHO")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getOnionPrice();
		}else if(gameObject.CompareTag("DSM")){
			productRate = dbif.getDosaBatterPrice() + dbif.getSambarPrice() + dbif.getMasalaPrice();
		}else if(gameObject.CompareTag("DSE")){
			productRate = dbif.getDosaBatterPrice() + dbif.getSambarPrice() + dbif.getEggPrice();
		}else if(gameObject.CompareTag("DSO")){
			productRate = dbif.getDosaBatterPrice() + dbif.getSambarPrice() + dbif.getOnionPrice();
		}else if(gameObject.CompareTag("DHS")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getSambarPrice();
		}else if(gameObject.CompareTag("PHU")){
			productRate = dbif.getPooriPrice() + dbif.getChutneyPrice() + dbif.getCurryPrice();
		}else if(gameObject.CompareTag("IHS")){
			productRate = dbif.getIdlyPrice() + dbif.getChutneyPrice() + dbif.getSambarPrice();
		}else if(gameObject.CompareTag("DHSM")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getSambarPrice() + dbif.getMasalaPrice();
		}else if(gameObject.CompareTag("DHSE")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getSambarPrice() + dbif.getEggPrice();
		}else if(gameObject.CompareTag("DHSO")){
			productRate = dbif.getDosaBatterPrice() + dbif.getChutneyPrice() + dbif.getSambarPrice() + dbif.getOnionPrice();
		}else if(gameObject.CompareTag("B") || gameObject.CompareTag("LastDosa")){
			productRate = dbif.getDosaBatterPrice();
			audioRef.PlayOneShot(itemLift);
		}else if(gameObject.CompareTag("Poori") || gameObject.CompareTag("LastPoori")){
			productRate = dbif.getPooriPrice();
			audioRef.PlayOneShot(itemLift);
		}
		// Pauses the shared audio source, which every instance of this class plays through.
		if(gameObject.CompareTag("LastDosa") || gameObject.CompareTag("LastPoori")){
			audioRef.Pause();
		}
	}
	
	/// <summary>
	/// Sends this item to the first active, selected plate that is not in flight, whose tag
	/// contains neither D nor U, and which is not tagged P, PH, PU or PHU. Reserving the plate,
	/// lifting, pricing and DosaPicking all run before the move. Each plate in the loop that fails
	/// the test calls PunchItem.
	/// </summary>
	public void CheckDosaPlacement(){
		for(int i=0; i<DBIndian.instance.plates.Length; i++){
			if(DBIndian.instance.plates[i].activeInHierarchy && ItemPlacingIndian.plateSelected[i] && !DBIndian.instance.plates[i].tag.Contains("D")
			    && !DBIndian.instance.plates[i].CompareTag("P") && !DBIndian.instance.plates[i].CompareTag("PHU") && !DBIndian.instance.plates[i].CompareTag("PU")
			    && !DBIndian.instance.plates[i].CompareTag("PH") && !DBIndian.instance.plates[i].tag.Contains("U") && !isItemBusy && !gameObject.CompareTag("FreshDosa") 
			    && !gameObject.CompareTag("LastDosa") && !DBIndian.instance.plates[i].GetComponent<MovementIndian>().isTweening){
				isItemBusy = true;
				dosaIndex = i;
				// Unselecting the plate keeps other placements off it until DosaSeat or Reposition
				// sets it back.
				ItemPlacingIndian.plateSelected[dosaIndex] = false;
				UpdateSortingLayer();
				CalculateProductRate();
				DosaPicking();
				// iTween invokes pauseBurstingDosa at the start and Itemsmatching at the end by
				// method name on this object, so renaming either method breaks the move.
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingDosa", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 	
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same flow as CheckDosaPlacement for poori items, except that plates whose tag contains S are
	/// refused instead of those containing U, and burning is paused through pauseBurstingPoori.
	/// </summary>
	public void CheckPooriPlacement(){
		for(int i = 0; i < DBIndian.instance.plates.Length; i++){
			if(DBIndian.instance.plates[i].activeInHierarchy && ItemPlacingIndian.plateSelected[i] && !DBIndian.instance.plates[i].tag.Contains("D")
			    && !DBIndian.instance.plates[i].CompareTag("P") && !DBIndian.instance.plates[i].CompareTag("PHU") && !DBIndian.instance.plates[i].CompareTag("PU")
			    && !DBIndian.instance.plates[i].CompareTag("PH") && !DBIndian.instance.plates[i].tag.Contains("S") && !isItemBusy && !gameObject.CompareTag("FreshPoori") 
			    && !gameObject.CompareTag("LastPoori") && !DBIndian.instance.plates[i].GetComponent<MovementIndian>().isTweening){
				isItemBusy = true;
				pooriIndex = i;
				ItemPlacingIndian.plateSelected[pooriIndex] = false;
				UpdateSortingLayer();
				CalculateProductRate();
				PooriPicking();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.plates[i].transform.position, "time", 0.2f, "onstart", "pauseBurstingPoori", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 	
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Moves this item onto the first active entry of DBIndian.instance.dosa tagged F. The result
	/// is decided in Itemsmatching through the detection triggers.
	/// </summary>
	public void AddIngredientsToDosa(){
		for(int i=0; i<DBIndian.instance.dosa.Length; i++){
			if(DBIndian.instance.dosa[i].activeInHierarchy && !DBIndian.instance.dosa[i].CompareTag("FreshDosa") 
			   && DBIndian.instance.dosa[i].CompareTag("F") && !isItemBusy){
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.dosa[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 	
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Moves this item to the first active plate that is not tagged Plates, is not in flight, and
	/// whose tag lacks H. The tag rewrite happens in Itemsmatching.
	/// </summary>
	public void AddChutneyToPlates(){
		for(int i=0; i<DBIndian.instance.plates.Length; i++){
			if(DBIndian.instance.plates[i].activeInHierarchy && !DBIndian.instance.plates[i].tag.Contains("H") && !isItemBusy 
				&& !DBIndian.instance.plates[i].GetComponent<MovementIndian>().isTweening && !DBIndian.instance.plates[i].CompareTag("Plates")){
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 
			}else{
				PunchItem();
			}	
		}
	}
	
	/// <summary>
	/// Same as AddChutneyToPlates, but also refuses plates whose tag contains S or U and those
	/// tagged P, PH, PU or PHU.
	/// </summary>
	public void AddSamberToPlates(){
		for(int i=0; i<DBIndian.instance.plates.Length; i++){
			if(DBIndian.instance.plates[i].activeInHierarchy && !DBIndian.instance.plates[i].tag.Contains("S") && !DBIndian.instance.plates[i].tag.Contains("U")
			   && !DBIndian.instance.plates[i].CompareTag("P") && !DBIndian.instance.plates[i].CompareTag("PHU") && !DBIndian.instance.plates[i].CompareTag("PU")
			   && !DBIndian.instance.plates[i].CompareTag("PH") && !isItemBusy && !DBIndian.instance.plates[i].GetComponent<MovementIndian>().isTweening
			   && !DBIndian.instance.plates[i].CompareTag("Plates")){
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 
			}else{
				PunchItem();
			}
		}
	}
	
	/// <summary>
	/// Refuses plates whose tag contains U, S or D, as well as plates that are tagged Plates or are
	/// in flight.
	/// </summary>
	public void AddCurryToPlates(){
		for(int i=0; i<DBIndian.instance.plates.Length; i++){
			if(DBIndian.instance.plates[i].activeInHierarchy && !DBIndian.instance.plates[i].tag.Contains("U") && !DBIndian.instance.plates[i].tag.Contains("S") 
				&& !DBIndian.instance.plates[i].tag.Contains("D") && !isItemBusy && !DBIndian.instance.plates[i].GetComponent<MovementIndian>().isTweening
			   && !DBIndian.instance.plates[i].CompareTag("Plates")){
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBIndian.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching")); 
			}else{
				PunchItem();
			}
		}
	}
	
	/// <summary>
	/// Shake feedback for a refused action. An ingredient named M, E, O, H, S or U shakes its
	/// parent; anything else shakes itself, by 300 on x and y for one second.
	/// </summary>
	void PunchItem(){
		GameObject go = null;
		float f = 0;
		if(gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U" || gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O"){
			go = gameObject.transform.parent.gameObject;
		}else{
			go = gameObject;
		}
		f = 300f;
		iTween.PunchScale(go, iTween.Hash("x", f, "y", f, "time", 1));
	}
	
	/// <summary>
	/// Looks through MainGameController.activeProd for an active order whose tag equals this item's
	/// tag and claims the first one, unless the game has finished. The collider is turned off and
	/// the rigidbody removed before the flight.
	/// </summary>
	public void ServeItem(){
		for(int i = 0; i < MainGameController.activeProd.Count; i++){
			if(MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag && !searched && !MainGameController.instance.gameFinished){
				isTweening = true;
				searched = true;
				coldr.enabled = false;
				Destroy (gameObject.GetComponent<Rigidbody>());
				UpdateSortingLayer();
				CalculateProductRate();
				StartCoroutine (StartServing (i, MainGameController.activeProd [i]));
			}else if(i==MainGameController.activeProd.Count - 1){
				PunchItem();
			}
		}
		// Covers an empty order list, where the loop body never runs.
		if (MainGameController.activeProd.Count == 0) {
			PunchItem();			
		}
	}
	
	/// <summary>
	/// Unity runs this coroutine up to its first yield inside StartCoroutine, so the order leaves
	/// activeProd immediately, before ServeItem's loop continues. The index and object are kept for
	/// reinsertion. The 0.3 s move ends in OrdersChecking, and the collider comes back at 0.15 s,
	/// halfway through the flight.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj){
		dummyObjIndex = index;
		dummyObj = obj;
		MainGameController.activeProd.Remove (obj);
		yield return new WaitForSeconds (0);
		iTween.MoveTo (gameObject, iTween.Hash ("position", obj.transform.position, "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking")); 
		yield return new WaitForSeconds (0.15f);
		coldr.enabled = true;
	}

	/// <summary>
	/// Walks activeProd. An entry with this item's tag serves the item and stops the loop. Each
	/// entry before that which does not match starts a dustbin throw, for an item not tagged
	/// Plates. With no orders, such an item is thrown directly.
	/// </summary>
	public void ThrowToDustbin(){
		if(MainGameController.activeProd.Count > 0){
			for(int i = 0; i < MainGameController.activeProd.Count; i++){	
				if(MainGameController.activeProd[i].tag == gameObject.tag){
					Destroy(gameObject.GetComponent<Rigidbody>());
					UpdateSortingLayer();
					CalculateProductRate();
					StartCoroutine (StartServing (i, MainGameController.activeProd [i]));
					break;
				}else if(!gameObject.CompareTag("Plates")){
					if(GetComponent<Rigidbody>() != null){
						Destroy(gameObject.GetComponent<Rigidbody>());
					}
					UpdateSortingLayer();
					CalculateProductRate();
					StartCoroutine(ItemThrowingToDustbin());
				}
			}
		}else if(!gameObject.CompareTag("Plates")){
			if(GetComponent<Rigidbody>() != null){
				Destroy(gameObject.GetComponent<Rigidbody>());
			}
					UpdateSortingLayer();
					CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}	
	}
	/// <summary>
	/// Handles only items tagged LastDosa or LastPoori. The picking call first resets their visuals
	/// and clears any matched batter.
	/// </summary>
	public void ThrowBurntItemToDustbin(){
		if(gameObject.tag == "LastDosa" || gameObject.tag == "LastPoori"){
			if(gameObject.tag == "LastPoori"){
				PooriPicking();
			}else if(gameObject.tag == "LastDosa"){
				DosaPicking();
			}
			if(GetComponent<Rigidbody>() != null){
				Destroy(gameObject.GetComponent<Rigidbody>());
			}
					UpdateSortingLayer();
							CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}
	}
	
	/// <summary>
	/// Clears isItemBusy so later placement calls are not blocked. After a zero-second wait, it
	/// moves the item to the dustbin position offset by (0.8, 1.8, 0) in 0.3 s, and CheckingDustbin
	/// runs on arrival.
	/// </summary>
	IEnumerator ItemThrowingToDustbin(){
		if(isItemBusy){
			isItemBusy = false;
		}
		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject, iTween.Hash("position", (Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0)), "time", 0.3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
	}
	
	/// <summary>
	/// Kinematic with gravity off, so the body lets trigger callbacks fire while only scripts and
	/// tweens move the object.
	/// </summary>
	void AddRigidbody(){
		gameObject.AddComponent<Rigidbody>();
		Rigidbody r = GetComponent<Rigidbody>();
		r.useGravity = false;
		r.isKinematic = true;
	}
	
	/// <summary>
	/// Starts the ten-second burn count.
	/// </summary>
	public void generateBurstDosaMthd(){
		StartCoroutine(generateBurstDosa(10));
	}
	
	/// <summary>
	/// Unity cannot start a coroutine on an inactive object, hence the check.
	/// </summary>
	public void StartDosaColorChanging(){
		if (gameObject.activeInHierarchy) {
			dosaColour = StartCoroutine(meatColorChanging(gameObject));
		}
	}
	
	/// <summary>
	/// Called by iTween at the start of a placement move. For tags containing B it stops the
	/// flashing, ends the burn loop and clears the tint. The accumulated time is kept.
	/// </summary>
	public void pauseBurstingDosa(){
		if(gameObject.tag.Contains("B")){
			StopCoroutine(dosaColour);
			startDosaBurstTime = false;
			spritee.color = new Color(1, 1, 1, 1);
		}
	}
	
	/// <summary>
	/// Restarts counting from the stored dosaBurstTime and restarts the tint.
	/// </summary>
	public void resumeBurstingDosa(){
		if(gameObject.tag.Contains("B")){
			startDosaBurstTime = true;
			if (gameObject.activeInHierarchy) {
				StartCoroutine(generateBurstDosa(10));
			}
			StartDosaColorChanging();
		}
	}
	
	/// <summary>
	/// Prepares a dosa for moving: it forgets any batter target, clears the tint and enables the
	/// child 4 collider.
	/// </summary>
	public void DosaPicking(){
		itemMatchingOtherObj = null;
		spritee.color = new Color(1, 1, 1, 1);
		child4.enabled = true;
	}

	public void DosaReleasing(){
		child4.enabled = false;
	}
	
	/// <summary>
	/// Adds frame time on each frame until the flag is cleared. Once the total reaches time and
	/// MainGameController.overBurntProtection is false, the item burns. While protection is on the
	/// count keeps rising, so the item burns on the first frame after protection turns off. Burning
	/// retags it LastDosa, keeps only child 2 of children 0 to 3 active, and loads a sprite named
	/// after the former tag; for example, BM gives BMLastDosa.
	/// </summary>
	IEnumerator generateBurstDosa(float time){
		startDosaBurstTime = true;
		while(startDosaBurstTime){
			dosaBurstTime += Time.deltaTime;
			if(dosaBurstTime >= time && !MainGameController.overBurntProtection){
				string ls = null;
				if(this.gameObject.tag == "B"){
					ls = "BLastDosa";
				}else if(this.gameObject.tag == "BM"){
					ls = "BMLastDosa";
				}else if(this.gameObject.tag == "BO"){
					ls = "BOLastDosa";
				}else if(this.gameObject.tag == "BE"){
					ls = "BELastDosa";
				}
				startDosaBurstTime = false;	
				StopCoroutine(dosaColour);
				this.gameObject.transform.tag = "LastDosa";
				audioRef.PlayOneShot(afterBurn);
				this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
				this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
				this.gameObject.transform.GetChild(3).gameObject.SetActive(false);
				spritee.color = new Color(1, 1, 1, 1);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (ls);
			}
			// yield return 0 resumes on the next frame.
			yield return 0;
		}
	}
	
	public void generateBurstPooriMthd(){
		StartCoroutine(generateBurstPoori(10));
	}
	
	/// <summary>
	/// Flashes the overlay sprite of the pan found by PanIndex rather than this object.
	/// </summary>
	public void StartPooriColorChanging(){
		if (gameObject.activeInHierarchy) {
			pooriColour = StartCoroutine (meatColorChanging (dbif.pooriPanPosition [PanIndex ()].transform.GetChild (0).GetChild (0).gameObject));
		}
	}
	
	/// <summary>
	/// Same as pauseBurstingDosa, for the Poori tag.
	/// </summary>
	public void pauseBurstingPoori(){
		if(gameObject.CompareTag("Poori")){
			StopCoroutine(pooriColour);
			startPooriBurstTime = false;
			spritee.color = new Color(1, 1, 1, 1);
		}
	}
	
	public void resumeBurstingPoori(){
		if(gameObject.CompareTag("Poori")){
			startPooriBurstTime = true;
			if (gameObject.activeInHierarchy) {
				StartCoroutine(generateBurstPoori(10));
			}
			StartPooriColorChanging();
		}
	}
	
	/// <summary>
	/// Returns the index of the pooriPlatePosition entry that matches initialPos once each axis is
	/// rounded to an integer. The last match wins, and 0 is returned when nothing matches.
	/// </summary>
	int PanIndex(){
		int num = 0;
		for(int i = 0; i < ItemPlacingIndian.pooriPlatePosition.Length; i++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[0].z))){
				num = i;
			}
		}
		return num;
	}
	
	/// <summary>
	/// Lifts a poori off its pan. It hides the pan sprite and overlay and clears the overlay tint,
	/// then enables this object's sprite and child 4 collider. It picks the LastPoori sprite for
	/// tags containing Last, or getPoori() plus "alone" otherwise.
	/// </summary>
	public void PooriPicking(){
		itemMatchingOtherObj = null;
		dbif.pooriPanPosition [PanIndex ()].transform.GetChild (0).GetComponent<SpriteRenderer>().enabled = false;
		dbif.pooriPanPosition [PanIndex ()].transform.GetChild (0).GetChild (0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
		dbif.pooriPanPosition [PanIndex ()].transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		child4.enabled = true;
		spritee.enabled = true;
		if(gameObject.tag.Contains("Last")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> ("LastPoori");
		}else{
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPoori()+"alone");
		}
	}
	
	public void PooriReleasing(){
		child4.enabled = false;
	}
	
	/// <summary>
	/// Same timing rule as generateBurstDosa. On burning it retags the item LastPoori, swaps the
	/// pan's sprite to LastPoori and hides the pan overlay.
	/// </summary>
	IEnumerator generateBurstPoori(float time){
		startPooriBurstTime = true;
		while(startPooriBurstTime){
			pooriBurstTime += Time.deltaTime;
			if(pooriBurstTime >= time && !MainGameController.overBurntProtection){
				startPooriBurstTime = false;	
				StopCoroutine(pooriColour);
				this.gameObject.transform.tag = "LastPoori";
				audioRef.PlayOneShot(afterBurn);
				this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
				this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
				this.gameObject.transform.GetChild(3).gameObject.SetActive(false);
				spritee.color = new Color(1, 1, 1, 1);
				SpriteRenderer sr = dbif.pooriPanPosition[PanIndex()].transform.GetChild(0).GetComponent<SpriteRenderer>();
				sr.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> ("LastPoori");
				dbif.pooriPanPosition[PanIndex()].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
				sr.enabled = true;
			}
			yield return 0;
		}
	}
	
	/// <summary>
	/// Flashes a sprite from dark red through lighter shades to white in six 0.2 s steps, a 1.2 s
	/// cycle, and repeats. The pause and burn code end it with StopCoroutine.
	/// </summary>
	public IEnumerator meatColorChanging(GameObject meat){
		SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
		while ((object)meat != null) {
			meatSprite.color = new Color (0.6235f, 0.1137f, 0.1137f, 1f);
			yield return new WaitForSeconds (0.2f);
			if ((object)meat != null) {
				meatSprite.color = new Color (0.7294f, 0.2313f, 0.2313f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if ((object)meat != null) {
				meatSprite.color = new Color (0.8156f, 0.4313f, 0.4313f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if ((object)meat != null) {
				meatSprite.color = new Color (0.8823f, 0.5921f, 0.5921f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if ((object)meat != null) {
				meatSprite.color = new Color (0.9254f, 0.7843f, 0.7843f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if ((object)meat != null) {
				meatSprite.color = new Color (1, 1, 1, 1);
			}
			yield return new WaitForSeconds (0.2f);
		}
		yield return 0;
	}
	
	/// <summary>
	/// Restores clicking after a move. Fresh items use the child 4 collider with the main one off;
	/// everything else uses the main collider. Cups are straightened.
	/// </summary>
	public void EnablingBoxCollider(){
		if(gameObject.CompareTag ("FreshDosa") || gameObject.CompareTag("FreshPoori")){
			coldr.enabled = false;
		}else{
			coldr.enabled = true;
		}
		if(gameObject.CompareTag("FreshDosa") || gameObject.CompareTag("FreshPoori")){
			child4.enabled = true;
		}else if(gameObject.CompareTag("C")){
			gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Public entry point for RR.
	/// </summary>
	public void ReleaseAndReposition(){
		RR ();
	}
	/// <summary>
	/// Sends the item home. Plates regain a rigidbody, the main and detection colliders go off, and
	/// the M demo children are swapped back. The position tween runs for 0.5 s from the current
	/// spot to initialPos, unless itemReset shows DisablingSprite already placed the item there.
	/// </summary>
	void RR(){
		if(GetComponent<Rigidbody>() == null && gameObject.name == "Plate"){
			AddRigidbody();
		}
		if(coldr != null){
			coldr.enabled = false;
		}
		if(gameObject.CompareTag ("FreshDosa") || gameObject.CompareTag("FreshPoori")){
			child4.enabled = false;
		}
		if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
			child0.enabled = false;
			if(PlayerPrefs.GetInt("DosaDemoCompleted") == 0 && gameObject.name == "M" && ItemPlacingIndian.dosaAnimCompleted){
				gameObject.transform.parent.GetChild(2).gameObject. SetActive(false);
				gameObject.transform.parent.GetChild(1).gameObject. SetActive(true);
			}
		}
		
		if (!itemReset) {
			finalPos = transform.localPosition;
			tweenPos.duration = 0.5f;
			tweenPos.ResetToBeginning ();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward ();
		}
	}
	
	/// <summary>
	/// Arrival callback of ItemThrowingToDustbin. It picks the position and state arrays matching
	/// the item's tag group and passes them, with productRate, to trash. Tag C has no position
	/// arrays, so empty arrays are passed.
	/// </summary>
	public void CheckingDustbin(){
		if(gameObject.CompareTag("D") || gameObject.CompareTag("H") || gameObject.CompareTag("M") || gameObject.CompareTag("E") ||
		   gameObject.CompareTag("O") || gameObject.CompareTag("S") || gameObject.CompareTag("P") || gameObject.CompareTag("U") ||
		   gameObject.CompareTag("DH") || gameObject.CompareTag("DS") || gameObject.CompareTag("PH") || gameObject.CompareTag("PU") ||
			gameObject.CompareTag("DHM") || gameObject.CompareTag("DHE") || gameObject.CompareTag("DHO") || gameObject.CompareTag("DSM") ||
			gameObject.CompareTag("DSE") || gameObject.CompareTag("DSO") || gameObject.CompareTag("DHS") || gameObject.CompareTag("PHU") ||
			gameObject.CompareTag("DHSM") || gameObject.CompareTag("DHSE") || gameObject.CompareTag("DHSO") || gameObject.CompareTag("DE") ||
			gameObject.CompareTag("DM") || gameObject.CompareTag("DO") || gameObject.CompareTag("HS") || gameObject.CompareTag("HU")){
			trash(ItemPlacingIndian.platePosition, ItemPlacingIndian.tmpPlatePosition, gameObject, productRate);
		}else if(gameObject.tag == "LastDosa" || gameObject.CompareTag("B") || gameObject.CompareTag("BM") || gameObject.CompareTag("BO") || gameObject.CompareTag("BE")){
			trash(ItemPlacingIndian.batterPlatePosition, ItemPlacingIndian.tmpBatterPlatePosition, gameObject, productRate);
		}else if(gameObject.CompareTag("Poori") || gameObject.CompareTag("LastPoori")){
			trash(ItemPlacingIndian.pooriPlatePosition, ItemPlacingIndian.tmpPooriPlatePosition, gameObject, productRate);
		}else if(gameObject.tag == "L" || gameObject.tag == "O" || gameObject.tag == "A" ){
			trash(ItemPlacingIndian.platePosition, ItemPlacingIndian.tmpPlatePosition, gameObject, productRate);
		}else if(gameObject.CompareTag ("I") || gameObject.CompareTag ("IH") || gameObject.CompareTag ("IS") || gameObject.CompareTag ("IHS")){
			trash(PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
		}else if(gameObject.CompareTag("C")){
			trash(new Vector3[0], new bool[0], gameObject, productRate);
		}
	}
	
	/// <summary>
	/// Arrival callback of the placement moves. The local spritee below is the target's renderer,
	/// not this object's. The item's tag and the target's tag select a combined tag and image for
	/// the target; for example, B dropped on an H plate turns it into DH with getDHImage and runs
	/// DosaSeat. A pair with no rule, or a missing target, sends the item back through Reposition.
	/// </summary>
	public void Itemsmatching(){
		isItemBusy = false;
		if (itemMatchingProdDetected != null) {
			SpriteRenderer spritee = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
			if (gameObject.CompareTag("B")) {
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDImage());
					itemMatchingProdDetected.gameObject.tag = "D";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHImage());
					itemMatchingProdDetected.gameObject.tag = "DH";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("S")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSImage());
					itemMatchingProdDetected.gameObject.tag = "DS";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("HS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSImage());
					itemMatchingProdDetected.gameObject.tag = "DHS";
					DosaSeat ();
				}else{
					Reposition ();
				}
			}else if(itemMatchingProdDetected.transform.parent.CompareTag("M") && itemMatchingOtherObj != null){
				if(itemMatchingOtherObj.CompareTag("F")){
					// The first M drop while DosaDemoCompleted is 0 hides child 2 of the parent's
					// parent and stores 1.
					if(PlayerPrefs.GetInt("DosaDemoCompleted") == 0){
						itemMatchingProdDetected.transform.parent.parent.GetChild(2).gameObject.SetActive(false);
						PlayerPrefs.SetInt("DosaDemoCompleted", 1);
					}
					itemMatchingOtherObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getFMImage());
					itemMatchingOtherObj.gameObject.tag = "FM";
					DisablingSprite();
				}else{
					Reposition();
				}
			}else if(itemMatchingProdDetected.transform.parent.CompareTag("E") && itemMatchingOtherObj != null){
				if(itemMatchingOtherObj.CompareTag("F")){
					// The E result is applied by PlayEggAnim, which retags the batter FE.
					StartCoroutine(PlayEggAnim());
				}else{
					Reposition();
				}
			}else if(itemMatchingProdDetected.transform.parent.CompareTag("O") && itemMatchingOtherObj != null){
				if(itemMatchingOtherObj.CompareTag("F")){
					itemMatchingOtherObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getFOImage());
					itemMatchingOtherObj.gameObject.tag = "FO";
					DisablingSprite();
				}else{
					Reposition ();
				}
			}else if (gameObject.CompareTag("BM")) {
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDMImage());
					itemMatchingProdDetected.gameObject.tag = "DM";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHMImage());
					itemMatchingProdDetected.gameObject.tag = "DHM";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("S")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSMImage());
					itemMatchingProdDetected.gameObject.tag = "DSM";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("HS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSMImage());
					itemMatchingProdDetected.gameObject.tag = "DHSM";
					DosaSeat ();
				}else{
					Reposition ();
				}
			}else if (gameObject.CompareTag("BO")) {
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDOImage());
					itemMatchingProdDetected.gameObject.tag = "DO";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHOImage());
					itemMatchingProdDetected.gameObject.tag = "DHO";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("S")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSOImage());
					itemMatchingProdDetected.gameObject.tag = "DSO";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("HS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSOImage());
					itemMatchingProdDetected.gameObject.tag = "DHSO";
					DosaSeat ();
				}else{
					Reposition ();
				}
			}else if (gameObject.CompareTag("BE")) {
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDEImage());
					itemMatchingProdDetected.gameObject.tag = "DE";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHEImage());
					itemMatchingProdDetected.gameObject.tag = "DHE";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("S")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSEImage());
					itemMatchingProdDetected.gameObject.tag = "DSE";
					DosaSeat ();
				}else if(itemMatchingProdDetected.CompareTag("HS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSEImage());
					itemMatchingProdDetected.gameObject.tag = "DHSE";
					DosaSeat ();
				}else{
					Reposition ();
				}
			} else if(gameObject.CompareTag("H")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getHImage());
					itemMatchingProdDetected.gameObject.tag = "H";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("D")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHImage());
					itemMatchingProdDetected.gameObject.tag = "DH";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("I")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getIHImage());
					itemMatchingProdDetected.gameObject.tag = "IH";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("S")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getHSImage());
					itemMatchingProdDetected.gameObject.tag = "HS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("DM")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHMImage());
					itemMatchingProdDetected.gameObject.tag = "DHM";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("DE")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHEImage());
					itemMatchingProdDetected.gameObject.tag = "DHE";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DO")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHOImage());
					itemMatchingProdDetected.gameObject.tag = "DHO";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSImage());
					itemMatchingProdDetected.gameObject.tag = "DHS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DSM")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSMImage());
					itemMatchingProdDetected.gameObject.tag = "DHSM";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DSE")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSEImage());
					itemMatchingProdDetected.gameObject.tag = "DHSE";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DSO")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSOImage());
					itemMatchingProdDetected.gameObject.tag = "DHSO";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("P")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPHImage());
					itemMatchingProdDetected.gameObject.tag = "PH";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("U")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getHUImage());
					itemMatchingProdDetected.gameObject.tag = "HU";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("PU")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPHUImage());
					itemMatchingProdDetected.gameObject.tag = "PHU";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("IS")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getIHSImage());
					itemMatchingProdDetected.gameObject.tag = "IHS";
					DisablingSprite();
				}else{
					Reposition ();
				}
			} else if(gameObject.CompareTag ("S")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getSImage());
					itemMatchingProdDetected.gameObject.tag = "S";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("D")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSImage());
					itemMatchingProdDetected.gameObject.tag = "DS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("I")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getISImage());
					itemMatchingProdDetected.gameObject.tag = "IS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getHSImage());
					itemMatchingProdDetected.gameObject.tag = "HS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("DM")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSMImage());
					itemMatchingProdDetected.gameObject.tag = "DSM";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag ("DE")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSEImage());
					itemMatchingProdDetected.gameObject.tag = "DSE";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DO")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDSOImage());
					itemMatchingProdDetected.gameObject.tag = "DSO";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DH")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSImage());
					itemMatchingProdDetected.gameObject.tag = "DHS";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DHM")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSMImage());
					itemMatchingProdDetected.gameObject.tag = "DHSM";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DHE")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSEImage());
					itemMatchingProdDetected.gameObject.tag = "DHSE";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("DHO")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getDHSOImage());
					itemMatchingProdDetected.gameObject.tag = "DHSO";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("IH")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getIHSImage());
					itemMatchingProdDetected.gameObject.tag = "IHS";
					DisablingSprite();
				}else{
					Reposition ();
				}
			} else if(gameObject.CompareTag("Poori")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPImage());
					itemMatchingProdDetected.gameObject.tag = "P";
					PooriSeat ();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPHImage());
					itemMatchingProdDetected.gameObject.tag = "PH";
					PooriSeat ();
				}else if(itemMatchingProdDetected.CompareTag("U")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPUImage());
					itemMatchingProdDetected.gameObject.tag = "PU";
					PooriSeat ();
				}else if(itemMatchingProdDetected.CompareTag("HU")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPHUImage());
					itemMatchingProdDetected.gameObject.tag = "PHU";
					PooriSeat ();
				}else{
					Reposition ();
				}
			}else if(gameObject.CompareTag ("U")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getUImage());
					itemMatchingProdDetected.gameObject.tag = "U";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("P")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPUImage());
					itemMatchingProdDetected.gameObject.tag = "PU";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("H")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getHUImage());
					itemMatchingProdDetected.gameObject.tag = "HU";
					DisablingSprite();
				}else if(itemMatchingProdDetected.CompareTag("PH")){
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getPHUImage());
					itemMatchingProdDetected.gameObject.tag = "PHU";
					DisablingSprite();
				}else{
					Reposition ();
				}
			}
		}else{
			Reposition();
		}
	}
	
	/// <summary>
	/// Tweens home over 0.5 s and, for objects named FreshDosa or FreshPoori, releases the plate
	/// reserved by the placement.
	/// </summary>
	private void Reposition(){
		finalPos = transform.localPosition;
		tweenPos.duration = 0.5f;
		tweenPos.ResetToBeginning ();
		tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		tweenPos.PlayForward ();
		if(gameObject.name == "FreshDosa"){
			ItemPlacingIndian.plateSelected[dosaIndex] = true;
		}else if(gameObject.name == "FreshPoori"){
			ItemPlacingIndian.plateSelected[pooriIndex] = true;
		}
	}
	
	/// <summary>
	/// Lets other code ask whether go is in the middle of the egg animation.
	/// </summary>
	public bool PauseDosaRoasting(GameObject go){
		return go.GetComponent<MovementIndian>().isEggAnimPlaying;
	}

	/// <summary>
	/// Plays the animation on the batter's child 5 and shows child 6 in place of its sprite. It
	/// retags the batter FE and loads the FE sprite at once, then waits for the current state's
	/// length before restoring the sprite. Rebind restarts the animator from its default state.
	/// </summary>
	IEnumerator PlayEggAnim(){
		if (itemMatchingOtherObj != null) {
			GameObject go = itemMatchingOtherObj.transform.GetChild (5).gameObject;
			SpriteRenderer child6 = itemMatchingOtherObj.transform.GetChild (6).gameObject.GetComponent<SpriteRenderer> ();
			SpriteRenderer SR = itemMatchingOtherObj.GetComponent<SpriteRenderer> ();
			Animator anim = go.GetComponent<Animator> ();
			anim.Rebind ();
			go.SetActive (true);
			DisablingSprite ();
			go.transform.parent.GetComponent<MovementIndian> ().isEggAnimPlaying = true;
			itemMatchingOtherObj.gameObject.tag = "FE";
			SR.enabled = false;
			child6.enabled = true;
			SR.sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getFEImage ());
			yield return new WaitForSeconds (anim.GetCurrentAnimatorStateInfo (0).length);
			go.SetActive (false);
			child6.enabled = false;
			SR.enabled = true;
			go.transform.parent.GetComponent<MovementIndian> ().isEggAnimPlaying = false;
		}
	}
	
	/// <summary>
	/// Hides this item at its home position. Ingredients stay active: itemReset suppresses RR's
	/// tween, the collider is re-enabled, and InitialSortingLayer returns them to their hidden
	/// state.
	/// </summary>
	private void DisablingSprite(){
		spritee.enabled = false;
		transform.localPosition = initialPos;
		if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){
			itemReset = true;
			tweenPos.duration = 0f;
			EnablingBoxCollider();
			InitialSortingLayer();
		}
	}
	
	/// <summary>
	/// Arrival callback of StartServing.
	/// </summary>
	private void OrdersChecking(){
		if (productDetected != null) {
			// The listed composite tags are delivered only when the target's tag equals this
			// item's tag and the target is on layer 10.
			if(gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10){
				if(gameObject.CompareTag("DH") || gameObject.CompareTag("DS") || gameObject.CompareTag("PH") || gameObject.CompareTag("PU") ||
					gameObject.CompareTag("DHM") || gameObject.CompareTag("DHE") || gameObject.CompareTag("DHO") || gameObject.CompareTag("DSM") ||
					gameObject.CompareTag("DSE") || gameObject.CompareTag("DSO") || gameObject.CompareTag("DHS") || gameObject.CompareTag("PHU") ||
					gameObject.CompareTag("DHSM") || gameObject.CompareTag("DHSE") || gameObject.CompareTag("DHSO")){
						orderDelivery(productDetected, ItemPlacingIndian.platePosition, ItemPlacingIndian.tmpPlatePosition, productRate);
					}
				}
				if(gameObject.CompareTag("C")){
						orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
				}else if(gameObject.CompareTag ("I") || gameObject.CompareTag ("IH") || gameObject.CompareTag ("IS") || gameObject.CompareTag ("IHS")){
						orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
				}
				// Cleared so that a later serve does not reuse this target.
				productDetected = null;
			} else {
			// Without a target, the claimed order is put back at its former index and the item
			// goes home.
			MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
				RR ();
			}
		 	// Lets ServeItem claim an order again.
		 	searched = false;
		}
	
	/// <summary>
	/// Completes a delivery when the customer's health bar counter is above 0. The price is added
	/// to the PlayerPrefs key Temp plus the seat index when customerNeeds is 1, 2 or 3; for
	/// example, Temp2 at 30 plus 20 becomes 50. The need count drops, the delivered order is
	/// hidden, and the customer's other orders return to activeProd.
	/// </summary>
	void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price){
		CustomerController cc = deliveryItem.transform.root.GetComponent<CustomerController>();
		if(cc.healthbar.counter>0){
			if(cc.customerNeeds == 1){
								PlayerPrefs.SetInt ("Temp" + cc.mySeatIndex, PlayerPrefs.GetInt ("Temp" + cc.mySeatIndex) + price);
			}else if(cc.customerNeeds == 2){
								PlayerPrefs.SetInt ("Temp" + cc.mySeatIndex, PlayerPrefs.GetInt ("Temp" + cc.mySeatIndex) + price);
			}else if(cc.customerNeeds == 3){
								PlayerPrefs.SetInt ("Temp" + cc.mySeatIndex, PlayerPrefs.GetInt ("Temp" + cc.mySeatIndex) + price);
			}
			cc.customerNeeds--;
			cc.customerNeedProducts.Remove(deliveryItem);
			spritee.sprite = null;
			deliveryItem.GetComponent<TweenScale> ().PlayReverse ();
			deliveryItem.SetActive(false);


			for (int i = 0; i < cc.customerNeedProducts.Count; i++) {
				// Only orders that are still active and not already listed are added back.
				if(cc.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(cc.customerNeedProducts[i])){
					MainGameController.activeProd.Add(cc.customerNeedProducts[i]);
				}
			}
			
			cc.fillCustomerPatience();
			cc.orderIsOk_(cc.mySeatIndex);
				// Served tags are recorded on the controller.
				gameCntlr.itemsServed.Add(gameObject.tag);
			// Sets to true the itemState entry whose position matches initialPos after rounding,
			// in the same way as PanIndex.
			for(int i=0; i<itemPositions.Length; i++){
				if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) 
					== new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z))){
					itemState[i] = true;
				}
			}

			// A delivered cup leaves an empty glass at the cup's home under UI Root, scaled to 450
			// and handed to fillEmptyGlass.
			if(gameObject.CompareTag("C")){
				GameObject emptyGlass = (GameObject) Instantiate(Resources.Load("_IndianFood/emptyGlass", typeof(GameObject)));
				emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getCoffee() + "empty");
				emptyGlass.transform.parent = uiRoot.transform;
				emptyGlass.transform.localScale = new Vector3(450, 450, 0);
				emptyGlass.transform.localPosition = initialPos;
				emptyGlass.GetComponent<AudioSource>().volume = dbif.getSound();
				gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
				audioRef.PlayOneShot(teaServed);
			}else{
				audioRef.PlayOneShot(itemServed);
			}

			if(!gameObject.CompareTag("C") && !gameObject.CompareTag("I")){
				coldr.size = coldrSize;
				coldr.center = coldrCenter;

				gameObject.SetActive(false);
			}else{
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Finishes a dosa drop. The reserved plate becomes selectable again, the
	/// tmpBatterPlatePosition entry matching initialPos is set to true, and this object is
	/// deactivated.
	/// </summary>
	void DosaSeat(){
		ItemPlacingIndian.plateSelected[dosaIndex] = true;
		for(int i = 0; i < ItemPlacingIndian.batterPlatePosition.Length; i++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingIndian.batterPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingIndian.batterPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingIndian.batterPlatePosition[0].z))){
				ItemPlacingIndian.tmpBatterPlatePosition[i] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Same as DosaSeat for poori positions. It also hides the matching pan sprite, hides the
	/// overlay of the pan from PanIndex and disables that overlay's Animator.
	/// </summary>
	void PooriSeat(){
		ItemPlacingIndian.plateSelected[pooriIndex] = true;
		for(int i = 0; i < ItemPlacingIndian.pooriPlatePosition.Length; i++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[i].x), Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[i].y), Mathf.RoundToInt(ItemPlacingIndian.pooriPlatePosition[0].z))){
				ItemPlacingIndian.tmpPooriPlatePosition[i] = true;
				dbif.pooriPanPosition[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		dbif.pooriPanPosition[PanIndex()].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
		dbif.pooriPanPosition[PanIndex()].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Finishes a dustbin throw. A claimed order is put back in activeProd, and the dustbin plays
	/// its sound, swaps to its closed sprite and shakes. productPrice is taken off the score board,
	/// and the item's position entry is set to true.
	/// </summary>
	void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice){
				// searched is true when this item claimed an order through ServeItem or
				// ThrowToDustbin.
				if (searched) {
						MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
				}
		Dustbin.instance.playMusic();
		gameCntlr.decreaseScoreBoard(productPrice);
		Dustbin.activate = false;
		dustbinGlow.SetActive (false);
		iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1));
		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>("dustBinClose");
		// A thrown cup also leaves an empty glass, as a delivered one does.
		if(gameObject.CompareTag("C")){
			GameObject emptyGlass = (GameObject) Instantiate(Resources.Load("_IndianFood/emptyGlass", typeof(GameObject)));
			emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [5].LoadAsset<Sprite> (dbif.getCoffee() + "empty");
			emptyGlass.transform.parent = uiRoot.transform;
			emptyGlass.transform.localScale = new Vector3(450, 450, 0);
			emptyGlass.transform.localPosition = initialPos;
			emptyGlass.GetComponent<AudioSource>().volume = dbif.getSound();
			gameCntlr.fillEmptyGlass(emptyGlass, true, initialPos, emptyGlass.transform.localScale);
		}
		
		for(int i=0; i<itemPositions.Length; i++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) 
				== new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[0].z))){
				itemState[i] = true;
			}
		}

		// Ingredient objects are hidden in place rather than deactivated.
		if(gameObject.name == "M" || gameObject.name == "E" || gameObject.name == "O" || gameObject.name == "H" || gameObject.name == "S" || gameObject.name == "U"){

			DisablingSprite();

		}else if(!gameObject.CompareTag("C") && !gameObject.CompareTag("I")){
			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position = initialPos;
			
			gameObject.SetActive(false);
		}else{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Fires on every physics step while overlapping. A MasalaDetection, EggDetection or
	/// OnionDetection child touching a batter's DosaDetection records the batter and itself on both
	/// this object and its parent, provided the batter's tag lacks M, O, E and Last.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.gameObject.name == "DosaDetection" && gameObject.name == "MasalaDetection" && !other.transform.parent.gameObject.tag.Contains("M") 
			&& !other.transform.parent.gameObject.tag.Contains("O") && !other.transform.parent.gameObject.tag.Contains("E") && !other.transform.parent.gameObject.tag.Contains("Last")){
			itemMatchingProdDetected = this.gameObject;
			itemMatchingOtherObj = other.transform.parent.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingProdDetected = this.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingOtherObj = other.transform.parent.gameObject;
			zoomInPlate();

		}else if (other.gameObject.name == "DosaDetection" && gameObject.name == "EggDetection" && !other.transform.parent.gameObject.tag.Contains("E") 
			&& !other.transform.parent.gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("O") && !other.transform.parent.gameObject.tag.Contains("Last")){
			itemMatchingProdDetected = this.gameObject;
			itemMatchingOtherObj = other.transform.parent.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingProdDetected = this.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingOtherObj = other.transform.parent.gameObject;
			zoomInPlate();
			
		}else if (other.gameObject.name == "DosaDetection" && gameObject.name == "OnionDetection" && !other.transform.parent.gameObject.tag.Contains("O") 
			&& !other.transform.parent.gameObject.tag.Contains("M") && !other.transform.parent.gameObject.tag.Contains("E") && !other.transform.parent.gameObject.tag.Contains("Last")){
			itemMatchingProdDetected = this.gameObject;
			itemMatchingOtherObj = other.transform.parent.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingProdDetected = this.gameObject;
			gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingOtherObj = other.transform.parent.gameObject;
			zoomInPlate();

		}else if(gameObject.name == "Plate" && other.gameObject.transform.parent != null && other.gameObject.tag.Contains("Detection") 
			&& other.gameObject.transform.parent.GetComponent<MovementIndian>() != null){
			other.gameObject.transform.parent.GetComponent<MovementIndian>().itemMatchingProdDetected = this.gameObject;

		}

		// Plate enlargement happens only while the shared zoom flag is true, so after one
		// enlargement no other happens until zoomOutPlate sets the flag back.
		if(zoom){
			// A PooriDetection over a plate whose tag lacks S and is not P, PH, PU or PHU enlarges
			// it, unless the poori's tag contains Last.
			if(other.gameObject.name == "PooriDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") 
				&& !gameObject.CompareTag("P") && !gameObject.CompareTag("PHU") && !gameObject.CompareTag("PU")&& !gameObject.CompareTag("PH") && !other.transform.parent.gameObject.tag.Contains("Last")){
				zoomInPlate();
				
			}else if(BoolCheck(gameObject)){

				// Objects named M, E or O are excluded by BoolCheck. The rules below enlarge a
				// plate for a dosa it can take, or for an H, S or U item whose content it lacks.
				if(other.gameObject.name == "DosaDetection" && gameObject.name == "Plate" && !gameObject.CompareTag("M") && !gameObject.CompareTag("U")
				   && !gameObject.CompareTag("HU")  && !gameObject.tag.Contains("D") && !other.transform.parent.gameObject.tag.Contains("Last")){
					zoomInPlate();
					
				}else if(other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "H" && !gameObject.tag.Contains("H")){
					zoomInPlate();
					
				}else if(other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "S" && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("U")
				         && !gameObject.CompareTag("P") && !gameObject.CompareTag("PH") && !gameObject.CompareTag("PHU") && !gameObject.CompareTag("HU")){
					zoomInPlate();
					
				}else if(other.gameObject.tag == "Detection" && other.transform.parent.gameObject.name == "U"&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("D")){
					zoomInPlate();
					
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving a DosaDetection always shrinks the object back. Leaving a PooriDetection does so
	/// unless the tag contains P. For objects passing BoolCheck, leaving any trigger tagged
	/// Detection does so.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "DosaDetection")
		{
			zoomOutPlate();
				
		}else if(other.gameObject.name == "PooriDetection" && !gameObject.tag.Contains("P")){
			zoomOutPlate();
			
		}else if(BoolCheck(gameObject)){
			
			if(other.gameObject.tag == "Detection" && !gameObject.tag.Contains("H")){
				zoomOutPlate();
				
			}else if(other.gameObject.tag == "Detection" && !gameObject.tag.Contains("S")){
				zoomOutPlate();
				
			}else if(other.gameObject.tag == "Detection" && !gameObject.tag.Contains("U")){
				zoomOutPlate();
				
			}else if(other.gameObject.tag == "Detection"){
				zoomOutPlate();
				
			}
		}
	}	

	/// <summary>
	/// Enlarges the target by adding ItemPlacingIndian.plateZoomScale to the base scale of the slot
	/// it sits in; for example, (1, 1, 1) plus (0.1, 0.1, 0) gives (1.1, 1.1, 1). With a batter
	/// target the batter slots are searched; otherwise the six plate slots, then the three
	/// PopCornMachine slots if one exists. An object not on a slot keeps its scale, and zoom ends
	/// false either way.
	/// </summary>
	public void zoomInPlate(){
		if (itemMatchingOtherObj != null) {
			if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [0]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [0] + ItemPlacingIndian.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [1]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [1] + ItemPlacingIndian.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [2]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [2] + ItemPlacingIndian.plateZoomScale;
			}
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [0]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [0] + ItemPlacingIndian.plateZoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [1]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [1] + ItemPlacingIndian.plateZoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [2]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [2] + ItemPlacingIndian.plateZoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [3]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [3] + ItemPlacingIndian.plateZoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [4]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [4] + ItemPlacingIndian.plateZoomScale;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [5]) {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [5] + ItemPlacingIndian.plateZoomScale;
		} else if(PopCornMachine.instance != null){
			if (gameObject.transform.localPosition == PopCornMachine.availablePosition [0]) {
				zoom = false;
				gameObject.transform.localScale = PopCornMachine.scale [0] + ItemPlacingIndian.plateZoomScale;
			} else if (gameObject.transform.localPosition == PopCornMachine.availablePosition [1]) {
				zoom = false;
				gameObject.transform.localScale = PopCornMachine.scale [1] + ItemPlacingIndian.plateZoomScale;
			} else if (gameObject.transform.localPosition == PopCornMachine.availablePosition [2]) {
				zoom = false;
				gameObject.transform.localScale = PopCornMachine.scale [2] + ItemPlacingIndian.plateZoomScale;
			}
		}
		zoom = false;
	}
	
	/// <summary>
	/// Restores the base scale of the slot, found in the same way, and sets zoom back to true in
	/// every case.
	/// </summary>
	public void zoomOutPlate(){
		if (itemMatchingOtherObj != null) {
			if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [0]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [0];
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [1]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [1];
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingIndian.batterPlatePosition [2]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingIndian.batterScale [2];
			}
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [0]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [0];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [1]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [1];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [2]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [2];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [3]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [3];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [4]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [4];
			zoom = true;
		} else if (gameObject.transform.localPosition == ItemPlacingIndian.platePosition [5]) {
			gameObject.transform.localScale = ItemPlacingIndian.plateScale [5];
			zoom = true;
		} else if(PopCornMachine.instance != null){
			if (gameObject.transform.localPosition == PopCornMachine.availablePosition [0]) {
				gameObject.transform.localScale = PopCornMachine.scale [0];
				zoom = true;
			} else if (gameObject.transform.localPosition == PopCornMachine.availablePosition [1]) {
				gameObject.transform.localScale = PopCornMachine.scale [1];
				zoom = true;
			} else if (gameObject.transform.localPosition == PopCornMachine.availablePosition [2]) {
				gameObject.transform.localScale = PopCornMachine.scale [2];
				zoom = true;
			}
		}
		zoom = true;
	}

	/// <summary>
	/// Returns false for objects named M, E or O, which keeps them out of the plate zoom rules.
	/// </summary>
	bool BoolCheck(GameObject go){
		if(go.name == "M" || go.name == "E" || go.name == "O"){
			return false;
		}else{
			return true;
		}
	}
}
