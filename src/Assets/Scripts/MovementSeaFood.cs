/*
 * Controls one draggable object in the seafood scene through picking, dropping, serving and
 * discarding. The object can be a plate, a fish, prawn or crab piece, an object named L, K or U,
 * or an object tagged S or J. A pick calls UpdateSortingLayer and CalculateProductRate, then
 * starts an iTween move. The move's oncomplete callback (Itemsmatching, OrdersChecking or
 * CheckingDustbin) decides the outcome; a failure falls back to Reposition or RR, which tween the
 * object back to initialPos. Plates record their contents by rewriting their tag with letters in a
 * fixed order (main item, then L, K, U) and loading a matching sprite. State is shared through
 * static arrays on ItemPlacingSeaFood, MainGameController.activeProd and the static zoom flag, and
 * seafood pieces run a burn timer that retags them as Last* when it expires.
 */
using UnityEngine;
using System.Collections;
// Script to release and reposition components on plates and to maintain items in containers
public class MovementSeaFood : MonoBehaviour
{

	/// <summary>
	/// Home position in local space: RR, Reposition, OnDisable and DisablingSprite all return the
	/// object here. Slot-freeing code compares it with rounded slot positions to find which slot
	/// this object occupied.
	/// </summary>
	public Vector3 initialPos;
	/// <summary>
	/// Scratch value holding the local position at the moment a return tween starts, used as that
	/// tween's "from".
	/// </summary>
	Vector3 finalPos;
	DBSeaFood dbsf;
	/// <summary>
	/// Price of the object's current contents, set by CalculateProductRate. It is charged to the
	/// score in trash or added to a seat's total in orderDelivery, so it must be computed before
	/// either runs.
	/// </summary>
	int productRate;
	public GameObject gameController,uiRoot;
	/// <summary>
	/// Each flag keeps its matching generateBurst* coroutine looping; clearing it (pause or burn)
	/// ends that loop on its next frame.
	/// </summary>
	public bool startFishBurstTime;
	public bool startPrawnBurstTime;
	public bool startCrabBurstTime;
	Vector3 juicePosition,coldrSize,coldrCenter;
	/// <summary>
	/// Static, so it is shared by every instance: zoomInPlate clears it and zoomOutPlate sets it,
	/// which lets only one plate be enlarged at a time.
	/// </summary>
	public static bool zoom=true;
	GameObject dustBinClose;
	GameObject dustbinGlow;
	/// <summary>
	/// Handles of the running tint coroutines, kept so pauseBursting* and the burn code can stop
	/// the right one.
	/// </summary>
	Coroutine fishMeatColour;
	Coroutine prawnMeatColour;
	Coroutine crabMeatColour;
	/// <summary>
	/// Seconds accumulated toward burning. They are reset only in OnEnable, so a pause keeps the
	/// progress: 6 s cooked, paused, then resumed burns after 4 more seconds.
	/// </summary>
	float fishBurstTime;
	float prawnBurstTime;
	float crabBurstTime;

	//sound
	public AudioClip afterBurn;
	public AudioClip plateSound;
	public AudioClip soupDrop;
	public AudioClip soupLiftSound;
	public AudioClip itemLift;
	public AudioClip cupLift;
	public AudioClip itemDrop;
	public AudioClip cupDrop;
	public AudioClip colaServed;
	public AudioClip itemServed;
	AudioSource audioRef;
	/// <summary>
	/// sortingLayer and zoomed mark that UpdateSortingLayer has raised the object;
	/// InitialSortingLayer acts only when both are set. itemReset makes RR skip its return tween
	/// after DisablingSprite has already snapped the object home.
	/// </summary>
	bool sortingLayer,zoomed,itemReset;
	/// <summary>
	/// Sorting order read in OnEnable and restored whenever the object is dropped or a plate is
	/// disabled.
	/// </summary>
	public int initialSortingOrder;
	TweenPosition tweenPos;
	TweenScale tweenScale;
	MainGameController gameCntlr;
	SpriteRenderer spritee,dustbinSprite;
	/// <summary>
	/// coldr is the object's own collider. child5 is the collider on child index 4 of Fresh*-tagged
	/// objects, and child0 is the collider on child index 0 of objects named L, K or U.
	/// </summary>
	BoxCollider coldr,child5,child0;
	/// <summary>
	/// Plate index claimed by the last successful Check*Placement call, reused to give the claim
	/// back in Reposition or the *Seat methods.
	/// </summary>
	int fishIndex,prawnIndex,crabIndex;
	/// <summary>
	/// searched blocks a second match within ServeItem until OrdersChecking clears it. isTweening
	/// is set while serving and is read on plates by the placement methods. isItemBusy stops one
	/// drag from being sent to more than one plate.
	/// </summary>
	bool searched,isTweening,isItemBusy;

	/// <summary>
	/// Order object and its index in activeProd, remembered while serving so it can be reinserted
	/// at the same place if serving or discarding fails.
	/// </summary>
	GameObject dummyObj;
	int dummyObjIndex;

	/// <summary>
	/// productDetected is the order object that OrdersChecking tries to fulfil.
	/// itemMatchingProdDetected is the plate last reported by a plate's OnTriggerStay, and
	/// Itemsmatching combines with it.
	/// </summary>
	[HideInInspector]
	public GameObject productDetected,itemMatchingProdDetected;

	/// <summary>
	/// Caches components and scene objects each time the object is enabled, resets the busy, search
	/// and burn state, and sends most objects back to initialPos.
	/// </summary>
	void OnEnable ()
	{
		// Assumes scene objects named "DBMS" and "Dustbin" exist; a missing one throws here.
		dbsf = GameObject.Find ("DBMS").gameObject.GetComponent<DBSeaFood>();
		dustBinClose = GameObject.Find("Dustbin");
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
		isTweening = false;
		isItemBusy = false;
		searched = false;
		itemMatchingProdDetected = null;
		
		coldr = gameObject.GetComponent<BoxCollider>();
		// Original collider size and centre, saved so the enlargements made while dragging can be
		// undone.
		coldrSize = coldr.size;
		coldrCenter = coldr.center;

		tweenPos = gameObject.GetComponent<TweenPosition>();
		if(GetComponent<TweenScale>()!=null){
			tweenScale = GetComponent<TweenScale>();
		}

		spritee = gameObject.GetComponent<SpriteRenderer> ();
		dustbinSprite = dustBinClose.GetComponent<SpriteRenderer>();

		// Requires the dustbin to have at least two children; the second one is the glow that
		// trash switches off.
		dustbinGlow = dustBinClose.transform.GetChild(1).gameObject;
		zoomed = false;

		// Fresh burn timers on every enable, so a reused object starts cooking from zero.
		fishBurstTime = 0f;
		prawnBurstTime = 0f;
		crabBurstTime = 0f;

		// Prefers the inspector reference and otherwise looks up "GameController"; with neither,
		// gameCntlr stays null and trash and orderDelivery would fail.
		if (gameController != null) {
			gameCntlr = gameController.GetComponent<MainGameController> ();
		} else if (GameObject.Find ("GameController").GetComponent<MainGameController> () != null) {
			gameCntlr = GameObject.Find ("GameController").GetComponent<MainGameController> ();
		}

		// Fresh*-tagged objects need at least five children, because the collider is taken from
		// child index 4.
		if (gameObject.CompareTag ("FreshFish") || gameObject.CompareTag ("FreshPrawn") || gameObject.CompareTag ("FreshCrab")) {
			child5 = gameObject.transform.GetChild (4).gameObject.GetComponent<BoxCollider> ();
		}

		if (gameObject.name == "K" || gameObject.name == "L" || gameObject.name == "U") {
			child0 = gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ();
		}

		// All sounds play through the shared global AudioSource, whose volume is set from the
		// stored sound setting on each enable.
		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource> ();
		audioRef.volume = dbsf.getSound();

		if (uiRoot == null) {
			uiRoot = GameObject.Find ("UI Root");
		}

		// Objects named L, K or U are pushed to sorting order -3 and left in place. S- and
		// J-tagged objects also stay put, and everything else tweens home through RR.
		if (gameObject.name == "K" || gameObject.name == "L" || gameObject.name == "U") {
			spritee.sortingOrder = -3;
		} else if (!gameObject.CompareTag ("S") && !gameObject.CompareTag ("J")) {
			ReleaseAndReposition();
		}
	}
	
	/// <summary>
	/// Prepares the object for its next use: white tint, restored collider or disabled collider,
	/// restarted scale tween, and an instant move back to initialPos.
	/// </summary>
	void OnDisable()
	{
		spritee.color = new UnityEngine.Color(1f,1f,1f,1f);

		// A disabled plate gets its sorting order and collider size back and regains the kinematic
		// Rigidbody that serving or discarding may have removed.
		if(gameObject.name == "Plate"){
			spritee.sortingOrder = initialSortingOrder;
			coldr.size = coldrSize;
			if(GetComponent<Rigidbody>()==null){
				AddRigidbody();
			}
		}else{
			coldr.enabled = false;
		}

		// Replays the scale tween from its start so the object animates in again when it is
		// reused.
		if(tweenScale!=null){
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}

		// Duration 0 makes the position tween jump straight to initialPos, unlike the 0.5 s return
		// used in RR and Reposition.
		if (tweenPos != null) {
			finalPos = gameObject.transform.localPosition;
			tweenPos.duration = 0f;
			tweenPos.ResetToBeginning ();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward ();
		}
	}
	
	/// <summary>
	/// Raises a picked object to sorting order 10 and widens colliders for easier dropping; it does
	/// nothing while zoomed is already set.
	/// </summary>
	public void UpdateSortingLayer()
	{		
		if(!zoomed){
			itemReset = false;
			sortingLayer = true;
			spritee.sortingOrder = 10;				
			// Plates and S objects get a taller collider: an original size y of 2 becomes 3, with
			// the centre raised by 0.3. Objects named L, K or U shrink to 0.5 by 0.5.
			if(gameObject.name == "Plate" || gameObject.CompareTag("S")){
				coldr.size = new Vector3(1f,(coldrSize.y+1f),0.2f);
				coldr.center = new Vector3(coldrCenter.x,(coldrCenter.y+0.3f),coldrCenter.z);
			}else if(gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U"){
				coldr.size = new Vector3(0.5f,0.5f,0f);
			}

			// Pieces named Fresh* count as raised only once their tag is Fish or LastFish (and
			// likewise for prawn and crab); otherwise zoomed stays false and a later call applies
			// the changes again.
			if (gameObject.name == "FreshFish") {
				if (gameObject.CompareTag ("Fish") || gameObject.CompareTag ("LastFish")) {
					zoomed = true;
				}
			} else if (gameObject.name == "FreshPrawn") {
				if (gameObject.CompareTag ("Prawn") || gameObject.CompareTag ("LastPrawn")) {
					zoomed = true;
				}
			} else if (gameObject.name == "FreshCrab") {
				if (gameObject.CompareTag ("Crab") || gameObject.CompareTag ("LastCrab")) {
					zoomed = true;
				}
			} else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U") {
				child0.enabled = true;
				zoomed = true;
				spritee.enabled = true;
			} else {
				zoomed = true;
			}
		}
	}
	
	/// <summary>
	/// Undoes UpdateSortingLayer on drop by restoring the sorting order and collider, then plays a
	/// drop sound chosen by tag.
	/// </summary>
	public void InitialSortingLayer()
	{
		// Both flags are required, so calling this without a prior UpdateSortingLayer only plays
		// the sound.
		if(sortingLayer && zoomed){
			spritee.sortingOrder = initialSortingOrder;
			if(gameObject.name == "Plate"){
				audioRef.PlayOneShot(plateSound);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			}else if(gameObject.CompareTag("S")){
				audioRef.PlayOneShot(soupDrop);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			}else if(gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U"){
				coldr.size = coldrSize;
			}
			
			if(gameObject.name == "FreshFish"){
				if (gameObject.CompareTag ("Fish")) {
					zoomed = false;
				} else if (gameObject.CompareTag ("LastFish")) {
					zoomed = false;
				}
			}else if(gameObject.name == "FreshPrawn"){
				if (gameObject.CompareTag ("Prawn")) {
					zoomed = false;
				} else if (gameObject.CompareTag ("LastPrawn")) {
					zoomed = false;
				}
			}else if(gameObject.name == "FreshCrab"){
				if (gameObject.CompareTag ("Crab")) {
					zoomed = false;
				} else if (gameObject.CompareTag ("LastCrab")) {
					zoomed = false;
				}
			}else if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U") {
				child0.enabled = false;
				zoomed = false;
				spritee.enabled = false;
			} else {
				zoomed = false;
			}
			// Shows the parent's sprite again; CalculateProductRate hid it when a U-tagged object
			// was lifted.
			if (gameObject.CompareTag ("U") && gameObject.name != "Plate") {
				gameObject.transform.parent.GetComponent<SpriteRenderer> ().enabled = true;
			}
			sortingLayer = false;
		}

		// This sound block runs on every call, even when the restore above was skipped; the first
		// matching tag decides which clip plays.
		if(gameObject.CompareTag("S")){
			audioRef.PlayOneShot(soupLiftSound);
		}else if(gameObject.CompareTag("Fish")||gameObject.CompareTag("LastFish")){
			audioRef.PlayOneShot(itemDrop);
		}else if(gameObject.CompareTag("Prawn")||gameObject.CompareTag("LastPrawn")){
			audioRef.PlayOneShot(itemDrop);
		}else if(gameObject.CompareTag("Crab")||gameObject.CompareTag("LastCrab")){
			audioRef.PlayOneShot(itemDrop);
		}else if(gameObject.CompareTag("J")){
			audioRef.PlayOneShot(cupDrop);
		}else if (gameObject.CompareTag("LastFish") || gameObject.CompareTag("LastPrawn") || gameObject.CompareTag("LastCrab")){
			audioRef.UnPause();
		}
	}
	
	/// <summary>
	/// Sets productRate by summing the price getters named by the letters in the tag, and plays the
	/// lift sound for single items.
	/// </summary>
	public void CalculateProductRate()
	{
		// For example, tag "FLK" adds getFishPrice, getLemonPrice and getParsleyPrice; with prices
		// 10, 2 and 3 productRate becomes 15. A tag matching no branch, such as "Plates", leaves
		// the previous value.
		if (gameObject.CompareTag ("F")) {
			productRate = dbsf.getFishPrice();
		} else if (gameObject.CompareTag ("FL")) {
			productRate = dbsf.getFishPrice () + dbsf.getLemonPrice ();
		} else if (gameObject.CompareTag ("FK")) {
			productRate = dbsf.getFishPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("FU")) {
			productRate = dbsf.getFishPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("FLK")) {
			productRate = dbsf.getFishPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("FLU")) {
			productRate = dbsf.getFishPrice() + dbsf.getLemonPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("FKU")) {
			productRate = dbsf.getFishPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("FLKU")) {
			productRate = dbsf.getFishPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if(gameObject.CompareTag("P")){
			productRate = dbsf.getPrawnPrice();
		} else if (gameObject.CompareTag ("PL")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getLemonPrice();
		} else if (gameObject.CompareTag ("PK")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("PU")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("PLK")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("PLU")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getLemonPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("PKU")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("PLKU")) {
			productRate = dbsf.getPrawnPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		}  else if(gameObject.CompareTag("C")){
			productRate = dbsf.getCrabPrice();
		} else if (gameObject.CompareTag ("CL")) {
			productRate = dbsf.getCrabPrice() + dbsf.getLemonPrice();
		} else if (gameObject.CompareTag ("CK")) {
			productRate = dbsf.getCrabPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("CU")) {
			productRate = dbsf.getCrabPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("CLK")) {
			productRate = dbsf.getCrabPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("CLU")) {
			productRate = dbsf.getCrabPrice() + dbsf.getLemonPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("CKU")) {
			productRate = dbsf.getCrabPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if (gameObject.CompareTag ("CLKU")) {
			productRate = dbsf.getCrabPrice() + dbsf.getLemonPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if(gameObject.CompareTag("L")){
			productRate = dbsf.getLemonPrice();
		} else if(gameObject.CompareTag("K")){
			productRate = dbsf.getParsleyPrice();
		} else if (gameObject.CompareTag ("LK")) {
			productRate = dbsf.getLemonPrice () + dbsf.getParsleyPrice ();
		} else if (gameObject.CompareTag ("KU")) {
			productRate = dbsf.getParsleyPrice () + dbsf.getSaucePrice ();
		} else if (gameObject.CompareTag ("LU")) {
			productRate = dbsf.getLemonPrice () + dbsf.getSaucePrice ();
		} else if (gameObject.CompareTag ("LKU")) {
			productRate = dbsf.getLemonPrice() + dbsf.getParsleyPrice() + dbsf.getSaucePrice();
		} else if(gameObject.CompareTag("S")){
			// S objects also play the lift sound here, and InitialSortingLayer plays soupLiftSound
			// again on drop.
			productRate = dbsf.getSoupPrice();
			audioRef.PlayOneShot(soupLiftSound);
		}	 else if (gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish")){
			productRate = dbsf.getFishPrice();
			audioRef.PlayOneShot(itemLift);
		}	else if (gameObject.CompareTag("Prawn") || gameObject.CompareTag("LastPrawn")){
			productRate = dbsf.getPrawnPrice ();
			audioRef.PlayOneShot(itemLift);
		}	else if (gameObject.CompareTag("Crab") || gameObject.CompareTag("LastCrab")){
			productRate = dbsf.getCrabPrice ();
			audioRef.PlayOneShot(itemLift);
		}		else if(gameObject.CompareTag("J")){
			productRate = dbsf.getJuicePrice();
			audioRef.PlayOneShot(cupLift);
			// J objects are straightened to zero rotation when lifted.
			gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);
		}		else if(gameObject.CompareTag("U")){
			// A U-tagged object that is not a plate hides its parent's sprite while carried;
			// InitialSortingLayer shows it again.
			productRate = dbsf.getSaucePrice();
			if (gameObject.name != "Plate") {
				gameObject.transform.parent.GetComponent<SpriteRenderer> ().enabled = false;
			}
		}

		// Burnt pieces pause the shared audio source.
		if(gameObject.CompareTag("LastFish") || gameObject.CompareTag("LastPrawn") || gameObject.CompareTag("LastCrab")){
			audioRef.Pause();
		}
	}

	/// <summary>
	/// Re-enables the colliders that RR disabled: Fresh*-tagged objects keep their main collider
	/// off, and Fish, Prawn and Crab pieces get their child collider back.
	/// </summary>
	public void EnablingBoxCollider()
	{
		if (gameObject.CompareTag ("FreshFish") || gameObject.CompareTag ("FreshPrawn") || gameObject.CompareTag ("FreshCrab")) {
			coldr.enabled = false;
		} else {
			coldr.enabled = true;
		}

		// Objects named L, K or U regain child0 only while zoomed; a J object gets its rotation
		// cleared instead.
		if (gameObject.CompareTag ("Fish") || gameObject.CompareTag ("Prawn") || gameObject.CompareTag ("Crab")) {
			child5.enabled = true;
		} else {
			if ((gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U") && zoomed) {
				child0.enabled = true;
			} else {
				if (gameObject.CompareTag ("J")) {
					gameObject.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
				}
			}
		}
	}

	/// <summary>
	/// Sends a fish piece to the first plate that qualifies and claims that plate, so the piece can
	/// be combined in Itemsmatching.
	/// </summary>
	public void CheckFishPlacement()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy){
				// A plate qualifies when it is selected, not tweening and holds no main item. "P"
				// tags are listed one by one because "Plates" contains "P", so tag.Contains("P")
				// would also exclude empty plates. Fresh and burnt fish never qualify.
				if(ItemPlacingSeaFood.plateSelected[i]&&!DBSeaFood.instance.plates[i].tag.Contains("F")&&!DBSeaFood.instance.plates[i].CompareTag("P")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PL")&&!DBSeaFood.instance.plates[i].CompareTag("PK")&&!DBSeaFood.instance.plates[i].CompareTag("PU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLK")&&!DBSeaFood.instance.plates[i].CompareTag("PLU")&&!DBSeaFood.instance.plates[i].CompareTag("PKU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLKU")
				   &&!DBSeaFood.instance.plates[i].tag.Contains("C")&&!gameObject.CompareTag("FreshFish")
				   &&!gameObject.CompareTag("LastFish")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
					// After the first match, later plates in the same loop fail the busy check and
					// take the punch branch, so the item moves to one plate only.
					isItemBusy = true;
					fishIndex = i;

					// Clearing plateSelected reserves the plate; Reposition or FishSeat sets it
					// back using fishIndex.
					ItemPlacingSeaFood.plateSelected[fishIndex] = false;
					UpdateSortingLayer();
					CalculateProductRate();

					FishPicking();
					// The 0.2 s move pauses the burn timer as it starts (pauseBurstingFish) and
					// runs Itemsmatching when it ends.
					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f,
					                                      "onstart","pauseBurstingFish","easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					// Every plate that is skipped, whether inactive or not qualifying, triggers
					// its own punch-scale on the item.
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same flow as CheckFishPlacement, using prawnIndex, PrawnPicking and pauseBurstingPrawn.
	/// </summary>
	public void CheckPrawnPlacement()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy){
				if(ItemPlacingSeaFood.plateSelected[i]&&!DBSeaFood.instance.plates[i].tag.Contains("F")&&!DBSeaFood.instance.plates[i].CompareTag("P")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PL")&&!DBSeaFood.instance.plates[i].CompareTag("PK")&&!DBSeaFood.instance.plates[i].CompareTag("PU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLK")&&!DBSeaFood.instance.plates[i].CompareTag("PLU")&&!DBSeaFood.instance.plates[i].CompareTag("PKU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLKU")
				   &&!DBSeaFood.instance.plates[i].tag.Contains("C")&&!gameObject.CompareTag("FreshPrawn")
				   &&!gameObject.CompareTag("LastPrawn")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
					isItemBusy = true;
					prawnIndex = i;

					ItemPlacingSeaFood.plateSelected[prawnIndex] = false;
					UpdateSortingLayer();
					CalculateProductRate();

					PrawnPicking();
					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f
						                                      ,"onstart","pauseBurstingPrawn","easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}
	
	/// <summary>
	/// Same flow as CheckFishPlacement, using crabIndex, CrabPicking and pauseBurstingCrab.
	/// </summary>
	public void CheckCrabPlacement()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy){
				if(ItemPlacingSeaFood.plateSelected[i]&&!DBSeaFood.instance.plates[i].tag.Contains("F")&&!DBSeaFood.instance.plates[i].CompareTag("P")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PL")&&!DBSeaFood.instance.plates[i].CompareTag("PK")&&!DBSeaFood.instance.plates[i].CompareTag("PU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLK")&&!DBSeaFood.instance.plates[i].CompareTag("PLU")&&!DBSeaFood.instance.plates[i].CompareTag("PKU")
				   &&!DBSeaFood.instance.plates[i].CompareTag("PLKU")
				   &&!DBSeaFood.instance.plates[i].tag.Contains("C")&&!gameObject.CompareTag("FreshCrab")
				   &&!gameObject.CompareTag("LastCrab")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
					isItemBusy = true;
					crabIndex = i;

					ItemPlacingSeaFood.plateSelected[crabIndex] = false;
					UpdateSortingLayer();
					CalculateProductRate();

					CrabPicking();
					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f,
					                                      "onstart","pauseBurstingCrab","easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Moves the L item to the first active plate that already holds a main item and has no "L" in
	/// its tag; Itemsmatching finishes the combination. No plate is claimed here.
	/// </summary>
	public void AddLemonToPlates()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy&&!DBSeaFood.instance.plates[i].tag.Contains("L")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
				// The explicit "P" tags are the prawn combinations without L, again avoiding
				// Contains("P") because "Plates" contains it. "Plates" itself is excluded, so an
				// empty plate is never a target here.
				if((DBSeaFood.instance.plates[i].tag.Contains("F")||DBSeaFood.instance.plates[i].CompareTag("P")||DBSeaFood.instance.plates[i].CompareTag("PK")||
				   DBSeaFood.instance.plates[i].CompareTag("PU")||DBSeaFood.instance.plates[i].CompareTag("PKU")||
				   DBSeaFood.instance.plates[i].tag.Contains("C"))&&!DBSeaFood.instance.plates[i].CompareTag("Plates")){
					isItemBusy = true;
					UpdateSortingLayer();
					CalculateProductRate();

					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f,"easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same as AddLemonToPlates for the K item: the target plate needs a main item and no "K" in
	/// its tag.
	/// </summary>
	public void AddParsleyToPlates()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy&&!DBSeaFood.instance.plates[i].tag.Contains("K")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
				if((DBSeaFood.instance.plates[i].tag.Contains("F")||DBSeaFood.instance.plates[i].CompareTag("P")||DBSeaFood.instance.plates[i].CompareTag("PL")||
				   DBSeaFood.instance.plates[i].CompareTag("PU")||DBSeaFood.instance.plates[i].CompareTag("PLU")||
				   DBSeaFood.instance.plates[i].tag.Contains("C"))&&!DBSeaFood.instance.plates[i].CompareTag("Plates")){
					isItemBusy = true;
					UpdateSortingLayer();
					CalculateProductRate();

					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f,"easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same as AddLemonToPlates for the U item: the target plate needs a main item and no "U" in
	/// its tag.
	/// </summary>
	public void AddSauceToPlates()
	{
		for(int i=0;i<DBSeaFood.instance.plates.Length;i++){
			if(DBSeaFood.instance.plates[i].activeInHierarchy&&!DBSeaFood.instance.plates[i].tag.Contains("U")&&!DBSeaFood.instance.plates[i].GetComponent<MovementSeaFood>().isTweening&&!isItemBusy){
				if((DBSeaFood.instance.plates[i].tag.Contains("F")||DBSeaFood.instance.plates[i].CompareTag("P")||DBSeaFood.instance.plates[i].CompareTag("PK")||
				   DBSeaFood.instance.plates[i].CompareTag("PL")||DBSeaFood.instance.plates[i].CompareTag("PLK")||
				   DBSeaFood.instance.plates[i].tag.Contains("C"))&&!DBSeaFood.instance.plates[i].CompareTag("Plates")){
					isItemBusy = true;
					UpdateSortingLayer();
					CalculateProductRate();

					iTween.MoveTo(gameObject,iTween.Hash ("position",DBSeaFood.instance.plates[i].transform.position,"time",0.2f,"easetype","easeOutCubic","oncomplete","Itemsmatching"));
				}else{
					PunchItem();
				}
			}else{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Rejection feedback: a one-second punch-scale of 300 on x and y.
	/// </summary>
	void PunchItem(){
		GameObject itm = null;
		float punchValue = 0f;

		// Objects named L, K or U punch their parent instead of themselves.
		if (gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U") {
			itm = gameObject.transform.parent.gameObject;
		} else {
			itm = gameObject;
		}
		punchValue = 300f;
		iTween.PunchScale(itm,iTween.Hash("x",punchValue,"y",punchValue,"time",1f));
	}

	/// <summary>
	/// Tries to deliver this item to an open order whose tag equals the item's tag; with no match,
	/// or an empty activeProd list, the item just punches.
	/// </summary>
	public void ServeItem()
	{
		for(int i=0;i<MainGameController.activeProd.Count;i++){
			// The first active, same-tag order wins. searched is then set, so later entries cannot
			// start a second delivery; nothing is matched once the game has finished.
			if(MainGameController.activeProd[i].activeInHierarchy&&MainGameController.activeProd[i].tag==gameObject.tag&&!searched&&!MainGameController.instance.gameFinished){
				isTweening = true;
				searched = true;
				coldr.enabled = false;
				Destroy(GetComponent<Rigidbody>());
				UpdateSortingLayer();					
				CalculateProductRate();

				StartCoroutine(StartServing(i,MainGameController.activeProd[i]));
			}else{
				// The punch fires when the loop reaches the last entry without matching on that
				// entry.
				if(i == MainGameController.activeProd.Count-1){
					PunchItem();
				}
			}
		}
		// With no open orders the loop body never runs, so this covers that case.
		if(MainGameController.activeProd.Count == 0){
			PunchItem();
		}
	}

	/// <summary>
	/// Takes the order out of activeProd before moving so no other item can target it, then tweens
	/// to it and hands off to OrdersChecking.
	/// </summary>
	IEnumerator StartServing(int index,GameObject obj)
	{
		dummyObjIndex = index;
		dummyObj = obj;
		// Index and object are kept so OrdersChecking or trash can put the order back at the same
		// index if delivery fails.
		MainGameController.activeProd.Remove(obj);
		// A zero wait still suspends the coroutine, so the move starts on a later frame.
		yield return new WaitForSeconds(0f);
		iTween.MoveTo(gameObject,iTween.Hash ("position",obj.transform.position,"time",0.3f,"easetype","easeOutCubic","oncomplete","OrdersChecking"));
		// The collider comes back halfway through the 0.3 s move, so the item can register the
		// order before OrdersChecking runs.
		yield return new WaitForSeconds(0.15f);
		coldr.enabled = true;
	}

	/// <summary>
	/// A dustbin drop still serves the item if an open order has the same tag; otherwise any item
	/// not tagged "Plates" is sent to the dustbin.
	/// </summary>
	public void ThrowToDustbin()
	{
		if(MainGameController.activeProd.Count > 0){
			for(int i=0;i<MainGameController.activeProd.Count;i++){
				// A match starts serving and stops the loop. Each entry checked before the match
				// that has another tag starts a dustbin throw instead.
				if(MainGameController.activeProd[i].tag==gameObject.tag){
					Destroy(GetComponent<Rigidbody>());
					UpdateSortingLayer();					
					CalculateProductRate();
					StartCoroutine(StartServing(i,MainGameController.activeProd[i]));
					break;
				}else if(!gameObject.CompareTag("Plates")){
					if(GetComponent<Rigidbody>()!=null){
						Destroy(GetComponent<Rigidbody>());
					}
					UpdateSortingLayer();					
					CalculateProductRate();
					StartCoroutine(ItemThrowingToDustbin());
				}
			}
		}else if(!gameObject.CompareTag("Plates")){
			// With no open orders at all, items not tagged "Plates" go straight to the dustbin.
			if(GetComponent<Rigidbody>()!=null){
				Destroy(GetComponent<Rigidbody>());
			}
			UpdateSortingLayer();					
			CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Only burnt pieces (LastFish, LastPrawn, LastCrab) are thrown; other tags are ignored.
	/// </summary>
	public void ThrowBurntItemToDustbin()
	{
		if(gameObject.tag == "LastFish" || gameObject.tag == "LastPrawn" || gameObject.tag == "LastCrab"){
			if(GetComponent<Rigidbody>()!=null){
				Destroy(GetComponent<Rigidbody>());
			}
			UpdateSortingLayer();					
			CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Clears the busy flag so the object can be picked again, then moves it to the dustbin with an
	/// offset of (0.8, 1.8, 0) over 0.3 s and calls CheckingDustbin.
	/// </summary>
	IEnumerator ItemThrowingToDustbin()
	{
		if(isItemBusy){
			isItemBusy = false;
		}
		yield return new WaitForSeconds(0f);
		iTween.MoveTo(gameObject,iTween.Hash ("position",Dustbin.instance.gameObject.transform.position+new Vector3(0.8f,1.8f,0f),"time",0.3f,"easetype","easeOutCubic","oncomplete","CheckingDustbin"));
	}
	
	/// <summary>
	/// A kinematic Rigidbody without gravity keeps the plate still under physics while still
	/// letting its trigger callbacks fire.
	/// </summary>
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody>();
		
		Rigidbody gRigidbody = GetComponent<Rigidbody>();
		gRigidbody.useGravity = false;
		gRigidbody.isKinematic = true;
	}

	/// <summary>
	/// Starts the fish burn timer with a ten-second limit.
	/// </summary>
	public void generateBurstFishMthd(){
		StartCoroutine(generateBurstFish(10f));
	}

	/// <summary>
	/// The tint coroutine is started only on an active object, because Unity cannot start
	/// coroutines on inactive ones.
	/// </summary>
	public void StartFishColorChanging(){
		if(gameObject.activeInHierarchy){
			fishMeatColour = StartCoroutine (meatColorChanging(gameObject));
		}
	}

	/// <summary>
	/// Only a Fish-tagged piece pauses: the tint stops, the timer loop ends, and the colour returns
	/// to white. fishMeatColour must hold a coroutine started by StartFishColorChanging.
	/// </summary>
	public void pauseBurstingFish(){
		if(gameObject.CompareTag("Fish")){
			// The stop needs the handle saved by StartFishColorChanging.
			StopCoroutine(fishMeatColour);
			startFishBurstTime = false;
			spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		}
	}

	/// <summary>
	/// Restarts the timer loop, which continues from the seconds already in fishBurstTime, and
	/// restarts the tint.
	/// </summary>
	public void resumeBurstingFish(){
		if(gameObject.CompareTag("Fish")){
			startFishBurstTime = true;
			if(gameObject.activeInHierarchy){
				StartCoroutine(generateBurstFish(10f));
			}
			StartFishColorChanging();
		}
	}

	/// <summary>
	/// Swaps to the carried fish sprite loaded from bundle slot 1 and enables child5. A burnt piece
	/// also hides its child 2 and resets that child's scale tween.
	/// </summary>
	public void FishPicking(){
		spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		child5.enabled = true;
		if(gameObject.CompareTag("Fish")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFish()+"Fish");
		} else if(gameObject.CompareTag("LastFish")){
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().ResetToBeginning();
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFish()+"LastFish");
		}
	}

	/// <summary>
	/// Reverses FishPicking: disables child5 and shows the roasted sprite, or for a burnt piece
	/// reactivates child 2 and its tween.
	/// </summary>
	public void FishReleasing(){
		child5.enabled = false;
		if(gameObject.CompareTag("Fish")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFish()+"roasted");
		} else if(gameObject.CompareTag("LastFish")){
			gameObject.transform.GetChild(2).gameObject.SetActive(true);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>("LastFish"+dbsf.getFish());
		}
	}

	/// <summary>
	/// Adds frame time until it reaches the limit, then burns the piece once and ends the loop.
	/// </summary>
	IEnumerator generateBurstFish(float time){
		startFishBurstTime = true;
		while(startFishBurstTime){
			// Progress carries across pauses because fishBurstTime is reset only in OnEnable.
			fishBurstTime = fishBurstTime + Time.deltaTime;
			// While MainGameController.overBurntProtection is true the loop keeps counting without
			// burning, so the burn happens on the first frame after protection clears.
			if(fishBurstTime >=time&&!MainGameController.overBurntProtection){
				string itemSprite = null;
				// The burnt sprite name is chosen from the four getFish values; any other value
				// leaves itemSprite null.
				if(dbsf.getFish() == "F0"){
					itemSprite = "LastFishF0";
				}else if(dbsf.getFish() == "F1"){
					itemSprite="LastFishF1";
				}else if(dbsf.getFish() == "F2"){
					itemSprite="LastFishF2";
				}else if(dbsf.getFish() == "F3"){
					itemSprite="LastFishF3";
				}
				startFishBurstTime = false;
				StopCoroutine(fishMeatColour);
				// The new tag changes how every other method treats the piece: it becomes a
				// LastFish item that placement rejects and dustbin throws accept.
				transform.tag = "LastFish";
				audioRef.PlayOneShot(afterBurn);

				//item reseting code
				if(transform.localScale.x==850f){
					// A local x scale of exactly 850 sets child 2's scale target to 1 and its
					// particle sorting order to -1; exactly 750 gives 0.9 and -2. Any other scale
					// leaves them unchanged.
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(1f,1f,1f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}else if(transform.localScale.x==750f){
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(0.9f,0.9f,0.9f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				// Children 0, 1 and 3 are hidden and child 2 is shown with its scale tween
				// running, so the object needs at least four children.
				transform.GetChild(0).gameObject.SetActive (false);
				transform.GetChild(1).gameObject.SetActive (false);
				transform.GetChild(2).gameObject.SetActive (true);
				transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
				transform.GetChild(3).gameObject.SetActive (false);
				spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(itemSprite);
			}
			// Yields once per frame so Time.deltaTime accumulates in real frame time.
			yield return 0;
		}
	}

	/// <summary>
	/// Prawn counterpart of generateBurstFishMthd, with a ten-second limit.
	/// </summary>
	public void generateBurstPrawnMthd(){
		StartCoroutine(generateBurstPrawn(10f));
	}
	
	public void StartPrawnColorChanging(){
		if(gameObject.activeInHierarchy){
			prawnMeatColour = StartCoroutine (meatColorChanging(gameObject));
		}
	}
	
	public void pauseBurstingPrawn(){
		if(gameObject.CompareTag("Prawn")){
			StopCoroutine(prawnMeatColour);
			startPrawnBurstTime = false;
			spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		}
	}
	
	public void resumeBurstingPrawn(){
		if(gameObject.CompareTag("Prawn")){
			startPrawnBurstTime = true;
			if(gameObject.activeInHierarchy){
				StartCoroutine(generateBurstPrawn(10f));
			}
			StartPrawnColorChanging();
		}
	}
	
	public void PrawnPicking(){
		child5.enabled = true;
		spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		if(gameObject.CompareTag("Prawn")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPrawn()+"Prawn");
		} else if(gameObject.CompareTag("LastPrawn")){
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().ResetToBeginning();
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPrawn()+"LastPrawn");
		}
	}
	
	public void PrawnReleasing(){
		child5.enabled = false;
		if(gameObject.CompareTag("Prawn")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPrawn()+"roasted");
		} else if(gameObject.CompareTag("LastPrawn")){
			gameObject.transform.GetChild(2).gameObject.SetActive(true);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>("LastPrawn"+dbsf.getPrawn());
		}
	}
	
	/// <summary>
	/// Same timing as generateBurstFish: prawnBurstTime keeps building across pauses, and the piece
	/// is retagged LastPrawn once it reaches the limit.
	/// </summary>
	IEnumerator generateBurstPrawn(float time){
		startPrawnBurstTime = true;
		while(startPrawnBurstTime){
			prawnBurstTime = prawnBurstTime + Time.deltaTime;
			if(prawnBurstTime >=time&&!MainGameController.overBurntProtection){
				string itemSprite = null;
				if(dbsf.getPrawn() == "P0"){
					itemSprite = "LastPrawnP0";
				}else if(dbsf.getPrawn() == "P1"){
					itemSprite="LastPrawnP1";
				}else if(dbsf.getPrawn() == "P2"){
					itemSprite="LastPrawnP2";
				}else if(dbsf.getPrawn() == "P3"){
					itemSprite="LastPrawnP3";
				}
				startPrawnBurstTime = false;
				StopCoroutine(prawnMeatColour);
				transform.tag = "LastPrawn";
				audioRef.PlayOneShot(afterBurn);

				//item reseting code
				if(transform.localScale.x==850f){
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(1f,1f,1f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}else if(transform.localScale.x==750f){
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(0.9f,0.9f,0.9f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				transform.GetChild(0).gameObject.SetActive (false);
				transform.GetChild(1).gameObject.SetActive (false);
				transform.GetChild(2).gameObject.SetActive (true);
				transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
				transform.GetChild(3).gameObject.SetActive (false);
				spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(itemSprite);
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Crab counterpart of generateBurstFishMthd, with a ten-second limit.
	/// </summary>
	public void generateBurstCrabMthd(){
		StartCoroutine(generateBurstCrab(10f));
	}
	
	public void StartCrabColorChanging(){
		if(gameObject.activeInHierarchy){
			crabMeatColour = StartCoroutine (meatColorChanging(gameObject));
		}
	}
	
	public void pauseBurstingCrab(){
		if(gameObject.CompareTag("Crab")){
			StopCoroutine(crabMeatColour);
			startCrabBurstTime = false;
			spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		}
	}
	
	public void resumeBurstingCrab(){
		if(gameObject.CompareTag("Crab")){
			startCrabBurstTime = true;
			if(gameObject.activeInHierarchy){
				StartCoroutine(generateBurstCrab(10f));
			}
			StartCrabColorChanging();
		}
	}
	
	public void CrabPicking(){
		spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
		child5.enabled = true;
		if(gameObject.CompareTag("Crab")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCrab()+"Crab");
		} else if(gameObject.CompareTag("LastCrab")){
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().ResetToBeginning();
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCrab()+"LastCrab");
		}
	}
	
	public void CrabReleasing(){
		child5.enabled = false;
		if(gameObject.CompareTag("Crab")){
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCrab()+"roasted");
		} else if(gameObject.CompareTag("LastCrab")){
			gameObject.transform.GetChild(2).gameObject.SetActive(true);
			gameObject.transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>("LastCrab"+dbsf.getCrab());
		}
	}
	
	/// <summary>
	/// Same timing as generateBurstFish: crabBurstTime keeps building across pauses, and the piece
	/// is retagged LastCrab once it reaches the limit.
	/// </summary>
	IEnumerator generateBurstCrab(float time){
		startCrabBurstTime = true;
		while(startCrabBurstTime){
			crabBurstTime = crabBurstTime + Time.deltaTime;
			if(crabBurstTime >=time&&!MainGameController.overBurntProtection){
				string itemSprite = null;
				if(dbsf.getCrab() == "C0"){
					itemSprite = "LastCrabC0";
				}else if(dbsf.getCrab() == "C1"){
					itemSprite="LastCrabC1";
				}else if(dbsf.getCrab() == "C2"){
					itemSprite="LastCrabC2";
				}else if(dbsf.getCrab() == "C3"){
					itemSprite="LastCrabC3";
				}
				startCrabBurstTime = false;
				StopCoroutine(crabMeatColour);
				transform.tag = "LastCrab";
				audioRef.PlayOneShot(afterBurn);
				//item reseting code
				if(transform.localScale.x==850f){
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(1f,1f,1f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}else if(transform.localScale.x==750f){
					transform.GetChild(2).GetComponent<TweenScale>().to = new Vector3(0.9f,0.9f,0.9f);
					transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				transform.GetChild(0).gameObject.SetActive (false);
				transform.GetChild(1).gameObject.SetActive (false);
				transform.GetChild(2).gameObject.SetActive (true);
				transform.GetChild(2).GetComponent<TweenScale>().enabled = true;
				transform.GetChild(3).gameObject.SetActive (false);
				spritee.color = new UnityEngine.Color(1f,1f,1f,1f);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(itemSprite);
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Cycles the sprite through six tints, from dark red to white, 0.2 s apart, so each cycle
	/// takes 1.2 s; it runs until stopped or until the object is destroyed.
	/// </summary>
	public IEnumerator meatColorChanging(GameObject meat){
		SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();
		// The null checks after each wait stop the loop from touching a destroyed object.
		while(meat!=null){
			meatSprite.color = new UnityEngine.Color(0.6235f,0.1137f,0.1137f,1f);
			yield return new WaitForSeconds(0.2f);
			if(meat!=null){
				meatSprite.color = new UnityEngine.Color(0.7294f,0.2313f,0.2313f,1f);
			}
			yield return new WaitForSeconds(0.2f);
			if(meat!=null){
				meatSprite.color = new UnityEngine.Color(0.8156f,0.4313f,0.4313f,1f);
			}
			yield return new WaitForSeconds(0.2f);
			if(meat!=null){
				meatSprite.color = new UnityEngine.Color(0.8823f,0.5921f,0.5921f,1f);
			}
			yield return new WaitForSeconds(0.2f);
			if(meat!=null){
				meatSprite.color = new UnityEngine.Color(0.9254f,0.7843f,0.7843f,1f);
			}
			yield return new WaitForSeconds(0.2f);
			if(meat!=null){
				meatSprite.color = new UnityEngine.Color(1f,1f,1f,1f);
			}
			yield return new WaitForSeconds(0.2f);
		}

		yield return 0;
	}

	/// <summary>
	/// Public entry point for sending the object home.
	/// </summary>
	public void ReleaseAndReposition()
	{
		RR();
	}

	/// <summary>
	/// Adds a plate's Rigidbody if missing, disables the colliders that EnablingBoxCollider turns
	/// back on, and tweens home over 0.5 s unless DisablingSprite already snapped it home.
	/// </summary>
	void RR()
	{
		// Only plates get a Rigidbody here.
		if(GetComponent<Rigidbody>()==null&&gameObject.name == "Plate"){
			AddRigidbody();
		}
		coldr.enabled = false;

		if (gameObject.CompareTag ("Fish") || gameObject.CompareTag ("Prawn") || gameObject.CompareTag ("Crab")) {
			child5.enabled = false;
		}

		if(gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U"){
			child0.enabled = false;
		}

		// itemReset is set by DisablingSprite and cleared by the next UpdateSortingLayer, so the
		// tween is skipped only right after an L, K or U object was reset.
		if (!itemReset) {
			finalPos = gameObject.transform.localPosition;
			tweenPos.duration = 0.5f;
			tweenPos.ResetToBeginning ();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward ();
		}
	}

	/// <summary>
	/// After a dustbin move, chooses the slot arrays to release from the tag and passes them to
	/// trash along with productRate.
	/// </summary>
	public void CheckingDustbin()
	{
		if(gameObject.CompareTag("F") || gameObject.CompareTag("FL") || gameObject.CompareTag("FK") || gameObject.CompareTag("FU") || gameObject.CompareTag("FLK") || gameObject.CompareTag("FLU") || gameObject.CompareTag("FKU") || gameObject.CompareTag("FLKU") ||
		   gameObject.CompareTag("P") || gameObject.CompareTag("PL") || gameObject.CompareTag("PK") || gameObject.CompareTag("PU") || gameObject.CompareTag("PLK") || gameObject.CompareTag("PLU") || gameObject.CompareTag("PKU") || gameObject.CompareTag("PLKU") ||
		   gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CK") || gameObject.CompareTag("CU") || gameObject.CompareTag("CLK") || gameObject.CompareTag("CLU") || gameObject.CompareTag("CKU") || gameObject.CompareTag("CLKU") ||
		   gameObject.CompareTag("LK") || gameObject.CompareTag("KU") || gameObject.CompareTag("LU") || gameObject.CompareTag("LKU")){
			trash(ItemPlacingSeaFood.platePosition,ItemPlacingSeaFood.tmpPlatePosition,gameObject,productRate);
		} else if(gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish")){
			trash(ItemPlacingSeaFood.fishPlatePosition,ItemPlacingSeaFood.tmpFishPlatePosition,gameObject,productRate);
		} else if(gameObject.CompareTag("Prawn") || gameObject.CompareTag("LastPrawn")){
			trash(ItemPlacingSeaFood.prawnPlatePosition,ItemPlacingSeaFood.tmpPrawnPlatePosition,gameObject,productRate);
		} else if(gameObject.CompareTag("Crab") || gameObject.CompareTag("LastCrab")){
			trash(ItemPlacingSeaFood.crabPlatePosition,ItemPlacingSeaFood.tmpCrabPlatePosition,gameObject,productRate);
		} else if(gameObject.CompareTag("L") || gameObject.CompareTag("K") || gameObject.CompareTag("U")){
			trash(ItemPlacingSeaFood.platePosition,ItemPlacingSeaFood.tmpPlatePosition,gameObject,productRate);
		} else if(gameObject.CompareTag("S")){
			trash(PopCornMachine.availablePosition,PopCornMachine.boolPosition,gameObject,productRate);
		} else if(gameObject.CompareTag("J")){
			// J objects pass empty arrays, so no slot is released for them.
			trash(new Vector3[0],new bool[0],gameObject,productRate);
		}
	}

	/// <summary>
	/// Runs when a move onto a plate finishes: combines this item with the detected plate by
	/// rewriting the plate's tag and sprite, or sends the item home when they don't fit.
	/// </summary>
	public void Itemsmatching(){
		// Clearing busy here lets the item be used again whatever the outcome.
		isItemBusy = false;
		// Without a detected plate, the else at the end returns the item home.
		if(itemMatchingProdDetected!=null){
			SpriteRenderer plateSprite = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
			if(gameObject.CompareTag("Fish")){
				// Main-item letters always come first, so a Fish on "LU" becomes "FLU" and a Fish
				// on "Plates" becomes "F". Any plate tag not listed means the plate already holds
				// a main item, and the fish returns home.
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFImage());
					itemMatchingProdDetected.gameObject.tag = "F";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("L")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLImage());
					itemMatchingProdDetected.gameObject.tag = "FL";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("K")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFKImage());
					itemMatchingProdDetected.gameObject.tag = "FK";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("U")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFUImage());
					itemMatchingProdDetected.gameObject.tag = "FU";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("LK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKImage());
					itemMatchingProdDetected.gameObject.tag = "FLK";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("LU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLUImage());
					itemMatchingProdDetected.gameObject.tag = "FLU";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("KU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFKUImage());
					itemMatchingProdDetected.gameObject.tag = "FKU";
					FishSeat();
				} else if(itemMatchingProdDetected.CompareTag("LKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKUImage());
					itemMatchingProdDetected.gameObject.tag = "FLKU";
					FishSeat();
				} else {
					// Reposition also gives back the plate claimed by CheckFishPlacement.
					Reposition();
				}
			} else if(gameObject.CompareTag("Prawn")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPImage());
					itemMatchingProdDetected.gameObject.tag = "P";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("L")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLImage());
					itemMatchingProdDetected.gameObject.tag = "PL";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("K")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPKImage());
					itemMatchingProdDetected.gameObject.tag = "PK";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("U")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPUImage());
					itemMatchingProdDetected.gameObject.tag = "PU";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("LK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKImage());
					itemMatchingProdDetected.gameObject.tag = "PLK";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("LU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLUImage());
					itemMatchingProdDetected.gameObject.tag = "PLU";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("KU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPKUImage());
					itemMatchingProdDetected.gameObject.tag = "PKU";
					PrawnSeat();
				} else if(itemMatchingProdDetected.CompareTag("LKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKUImage());
					itemMatchingProdDetected.gameObject.tag = "PLKU";
					PrawnSeat();
				} else {
					Reposition();
				}
			} else if(gameObject.CompareTag("Crab")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCImage());
					itemMatchingProdDetected.gameObject.tag = "C";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("L")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLImage());
					itemMatchingProdDetected.gameObject.tag = "CL";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("K")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCKImage());
					itemMatchingProdDetected.gameObject.tag = "CK";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("U")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCUImage());
					itemMatchingProdDetected.gameObject.tag = "CU";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("LK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKImage());
					itemMatchingProdDetected.gameObject.tag = "CLK";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("LU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLUImage());
					itemMatchingProdDetected.gameObject.tag = "CLU";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("KU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCKUImage());
					itemMatchingProdDetected.gameObject.tag = "CKU";
					CrabSeat();
				} else if(itemMatchingProdDetected.CompareTag("LKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKUImage());
					itemMatchingProdDetected.gameObject.tag = "CLKU";
					CrabSeat();
				} else {
					Reposition();
				}
			} else if(gameObject.CompareTag("L")){
				// Toppings insert their letter in the fixed L, K, U order. An L on "FKU" becomes
				// "FLKU"; an L on "K" becomes "LK". A plate that already has L reaches Reposition.
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLImage());
					itemMatchingProdDetected.gameObject.tag = "L";
					// The L, K or U object is not deactivated; DisablingSprite hides it and snaps
					// it home so it can be used again.
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("F")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLImage());
					itemMatchingProdDetected.gameObject.tag = "FL";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKImage());
					itemMatchingProdDetected.gameObject.tag = "FLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLUImage());
					itemMatchingProdDetected.gameObject.tag = "FLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKUImage());
					itemMatchingProdDetected.gameObject.tag = "FLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("P")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLImage());
					itemMatchingProdDetected.gameObject.tag = "PL";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKImage());
					itemMatchingProdDetected.gameObject.tag = "PLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLUImage());
					itemMatchingProdDetected.gameObject.tag = "PLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKUImage());
					itemMatchingProdDetected.gameObject.tag = "PLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("C")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLImage());
					itemMatchingProdDetected.gameObject.tag = "CL";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKImage());
					itemMatchingProdDetected.gameObject.tag = "CLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLUImage());
					itemMatchingProdDetected.gameObject.tag = "CLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CKU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKUImage());
					itemMatchingProdDetected.gameObject.tag = "CLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("K")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLKImage());
					itemMatchingProdDetected.gameObject.tag = "LK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("U")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLUImage());
					itemMatchingProdDetected.gameObject.tag = "LU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("KU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLKUImage());
					itemMatchingProdDetected.gameObject.tag = "LKU";
					DisablingSprite();
				} else {
					Reposition();
				}
			} else if(gameObject.CompareTag("K")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getKImage());
					itemMatchingProdDetected.gameObject.tag = "K";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("F")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFKImage());
					itemMatchingProdDetected.gameObject.tag = "FK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKImage());
					itemMatchingProdDetected.gameObject.tag = "FLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFKUImage());
					itemMatchingProdDetected.gameObject.tag = "FKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FLU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKUImage());
					itemMatchingProdDetected.gameObject.tag = "FLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("P")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPKImage());
					itemMatchingProdDetected.gameObject.tag = "PK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKImage());
					itemMatchingProdDetected.gameObject.tag = "PLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPKUImage());
					itemMatchingProdDetected.gameObject.tag = "PKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PLU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKUImage());
					itemMatchingProdDetected.gameObject.tag = "PLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("C")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCKImage());
					itemMatchingProdDetected.gameObject.tag = "CK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKImage());
					itemMatchingProdDetected.gameObject.tag = "CLK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCKUImage());
					itemMatchingProdDetected.gameObject.tag = "CKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CLU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKUImage());
					itemMatchingProdDetected.gameObject.tag = "CLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("L")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLKImage());
					itemMatchingProdDetected.gameObject.tag = "LK";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("U")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getKUImage());
					itemMatchingProdDetected.gameObject.tag = "KU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("LU")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLKUImage());
					itemMatchingProdDetected.gameObject.tag = "LKU";
					DisablingSprite();
				} else {
					Reposition();
				}
			} else if(gameObject.CompareTag("U")){
				if(itemMatchingProdDetected.CompareTag("Plates")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getUImage());
					itemMatchingProdDetected.gameObject.tag = "U";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("F")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFUImage());
					itemMatchingProdDetected.gameObject.tag = "FU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLUImage());
					itemMatchingProdDetected.gameObject.tag = "FLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFKUImage());
					itemMatchingProdDetected.gameObject.tag = "FKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("FLK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getFLKUImage());
					itemMatchingProdDetected.gameObject.tag = "FLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("P")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPUImage());
					itemMatchingProdDetected.gameObject.tag = "PU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLUImage());
					itemMatchingProdDetected.gameObject.tag = "PLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPKUImage());
					itemMatchingProdDetected.gameObject.tag = "PKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("PLK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getPLKUImage());
					itemMatchingProdDetected.gameObject.tag = "PLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("C")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCUImage());
					itemMatchingProdDetected.gameObject.tag = "CU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CL")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLUImage());
					itemMatchingProdDetected.gameObject.tag = "CLU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCKUImage());
					itemMatchingProdDetected.gameObject.tag = "CKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("CLK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getCLKUImage());
					itemMatchingProdDetected.gameObject.tag = "CLKU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("L")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLUImage());
					itemMatchingProdDetected.gameObject.tag = "LU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("K")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getKUImage());
					itemMatchingProdDetected.gameObject.tag = "KU";
					DisablingSprite();
				} else if(itemMatchingProdDetected.CompareTag("LK")){
					plateSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getLKUImage());
					itemMatchingProdDetected.gameObject.tag = "LKU";
					DisablingSprite();
				} else {
					Reposition();
				}
			}
		}else{
			// No plate was detected during the move, so the item returns home.
			Reposition();
		}
	}

	/// <summary>
	/// Tweens home over 0.5 s and, for Fresh*-named pieces, gives back the plate claimed during
	/// placement.
	/// </summary>
	void Reposition()
	{
		finalPos = gameObject.transform.localPosition;
		tweenPos.duration = 0.5f;
		tweenPos.ResetToBeginning ();
		tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		tweenPos.PlayForward ();

		// The index comes from the last Check*Placement call, so it points at the plate that call
		// reserved.
		if (gameObject.name == "FreshFish") {
			ItemPlacingSeaFood.plateSelected[fishIndex] = true;
		} else if (gameObject.name == "FreshPrawn") {
			ItemPlacingSeaFood.plateSelected[prawnIndex] = true;
		} else if (gameObject.name == "FreshCrab") {
			ItemPlacingSeaFood.plateSelected[crabIndex] = true;
		}
	}

	/// <summary>
	/// Hides the sprite and jumps straight to initialPos. Objects named L, K or U then re-enable
	/// their colliders and run InitialSortingLayer, which, with zoomed still set, hides child0
	/// again and clears the raised state.
	/// </summary>
	void DisablingSprite()
	{
		spritee.enabled = false;
		gameObject.transform.localPosition = initialPos;
		// itemReset and a zero duration make any following RR or return tween skip the movement,
		// because the object is already home.
		if(gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U"){
			itemReset = true;
			tweenPos.duration = 0f;
			EnablingBoxCollider();
			InitialSortingLayer();
		}
	}

	/// <summary>
	/// Runs when a serving move ends: delivers if an order was detected, otherwise puts the order
	/// back and returns the item home.
	/// </summary>
	void OrdersChecking()
	{
		if(productDetected!=null){
			// A plate combination is delivered only when its tag equals the order's and the order
			// object is on layer 10.
			if(gameObject.CompareTag(productDetected.tag)&&productDetected.layer == 10){
				if(gameObject.CompareTag("F") || gameObject.CompareTag("FL") || gameObject.CompareTag("FK") || gameObject.CompareTag("FU") || gameObject.CompareTag("FLK") || gameObject.CompareTag("FLU") || gameObject.CompareTag("FKU") || gameObject.CompareTag("FLKU") ||
				   gameObject.CompareTag("P") || gameObject.CompareTag("PL") || gameObject.CompareTag("PK") || gameObject.CompareTag("PU") || gameObject.CompareTag("PLK") || gameObject.CompareTag("PLU") || gameObject.CompareTag("PKU") || gameObject.CompareTag("PLKU") ||
				   gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CK") || gameObject.CompareTag("CU") || gameObject.CompareTag("CLK") || gameObject.CompareTag("CLU") || gameObject.CompareTag("CKU") || gameObject.CompareTag("CLKU")){
					orderDelivery(productDetected,ItemPlacingSeaFood.platePosition,ItemPlacingSeaFood.tmpPlatePosition,productRate);
				}
			}

			// J and S objects are delivered to whatever order was detected, with no tag or layer
			// check.
			if(gameObject.CompareTag("J")){
				orderDelivery(productDetected,new Vector3[0],new bool[0],productRate);
			}

			if(gameObject.CompareTag("S")){
				orderDelivery(productDetected,PopCornMachine.availablePosition,PopCornMachine.boolPosition,productRate);
			}

			// Cleared so an old detection cannot be used by the next serve.
			productDetected = null;
		}else{
			// Puts the order back at its old index, so the order list keeps its sequence.
			MainGameController.activeProd.Insert(dummyObjIndex,dummyObj);
			RR();
		}
		// Clearing searched lets ServeItem match again.
		searched = false;
	}

	/// <summary>
	/// Completes a delivery to the customer owning deliveryItem. It pays the seat, updates the
	/// customer's remaining needs, frees the item's slot, replaces a J with an empty glass, and
	/// removes the served item.
	/// </summary>
	void orderDelivery(GameObject deliveryItem,Vector3[] itemPositions,bool[] itemState,int price)
	{
		CustomerController cstmrncontroller = deliveryItem.transform.root.GetComponent<CustomerController> ();
		// When the customer's health counter is zero or below, nothing in this method runs.
		if(cstmrncontroller.healthbar.counter>0){
			// Payment goes to the PlayerPrefs key "Temp" plus the seat index, and only while
			// customerNeeds is between 1 and 3 inclusive; for example, needs 2 and a price of 15
			// add 15 to that seat's total.
			if(cstmrncontroller.customerNeeds >= 1 && cstmrncontroller.customerNeeds <= 3){
				PlayerPrefs.SetInt ("Temp"+cstmrncontroller.mySeatIndex,PlayerPrefs.GetInt ("Temp"+cstmrncontroller.mySeatIndex)+price);
			}
			// One need is consumed per delivery, and the order icon is shrunk and hidden.
			cstmrncontroller.customerNeeds = cstmrncontroller.customerNeeds - 1;
			cstmrncontroller.customerNeedProducts.Remove (deliveryItem);
			spritee.sprite = null;
			deliveryItem.GetComponent<TweenScale>().PlayReverse();
			deliveryItem.SetActive (false);
			// Adds the customer's other still-active orders back to activeProd without duplicates,
			// so they can be served next.
			for(int j=0;j<cstmrncontroller.customerNeedProducts.Count;j++){
				if(cstmrncontroller.customerNeedProducts[j].activeInHierarchy&&!MainGameController.activeProd.Contains(cstmrncontroller.customerNeedProducts[j])){
					MainGameController.activeProd.Add(cstmrncontroller.customerNeedProducts[j]);
				}
			}
			cstmrncontroller.fillCustomerPatience();
			cstmrncontroller.orderIsOk_(cstmrncontroller.mySeatIndex);
			gameCntlr.itemsServed.Add(gameObject.tag);
			// Frees the slot whose rounded position equals the rounded initialPos; rounding
			// absorbs small float drift, so (120.4, -35.6) matches a slot at (120, -36).
			for(int k=0;k<itemPositions.Length;k++){
				if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(itemPositions[k].x),Mathf.RoundToInt(itemPositions[k].y),Mathf.RoundToInt(itemPositions[0].z))){
					itemState[k] = true;
				}
			}
			// A served J is replaced by an empty-glass object at its home position with scale 300,
			// which is handed to fillEmptyGlass.
			if(gameObject.CompareTag("J")){
				GameObject tmpItem = (GameObject)Instantiate(Resources.Load("_SeaFood/"+"emptyGlass",typeof(GameObject)));
				tmpItem.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getJuice()+"empty");
				tmpItem.transform.parent = uiRoot.transform ;
				tmpItem.transform.localScale = new Vector3(300f,300f,0f);
				tmpItem.transform.localPosition = initialPos;
				tmpItem.GetComponent<AudioSource>().volume = dbsf.getSound();
				gameCntlr.fillEmptyGlass(tmpItem,true,initialPos,tmpItem.transform.localScale);
				audioRef.PlayOneShot(colaServed);
			}else{
				audioRef.PlayOneShot(itemServed);
			}
			//Disabling delivered product
			if(!gameObject.CompareTag("S")&&!gameObject.CompareTag("J")){
				// Plates and seafood pieces are only deactivated, with their colliders restored
				// for reuse; S and J objects are destroyed.
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
				gameObject.SetActive(false);				
			}else{
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Finishes a fish combine: gives back the claimed plate, marks the fish's slot as free, and
	/// hides the piece, since the plate sprite now shows it.
	/// </summary>
	void FishSeat()
	{
		ItemPlacingSeaFood.plateSelected[fishIndex] = true;
		for(int j=0;j<ItemPlacingSeaFood.fishPlatePosition.Length;j++){
			// Slots are matched by rounded position, the same way as in orderDelivery.
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(ItemPlacingSeaFood.fishPlatePosition[j].x),Mathf.RoundToInt(ItemPlacingSeaFood.fishPlatePosition[j].y),Mathf.RoundToInt(ItemPlacingSeaFood.fishPlatePosition[0].z))){
				ItemPlacingSeaFood.tmpFishPlatePosition[j] = true;
			}
		}
		// Deactivation triggers OnDisable, which snaps the piece back to initialPos.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Prawn counterpart of FishSeat, using prawnIndex and the prawn slot arrays.
	/// </summary>
	void PrawnSeat(){
		ItemPlacingSeaFood.plateSelected[prawnIndex] = true;
		for(int j=0;j<ItemPlacingSeaFood.prawnPlatePosition.Length;j++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(ItemPlacingSeaFood.prawnPlatePosition[j].x),Mathf.RoundToInt(ItemPlacingSeaFood.prawnPlatePosition[j].y),Mathf.RoundToInt(ItemPlacingSeaFood.prawnPlatePosition[0].z))){
				ItemPlacingSeaFood.tmpPrawnPlatePosition[j] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Crab counterpart of FishSeat, using crabIndex and the crab slot arrays.
	/// </summary>
	void CrabSeat(){
		ItemPlacingSeaFood.plateSelected[crabIndex] = true;
		for(int j=0;j<ItemPlacingSeaFood.crabPlatePosition.Length;j++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(ItemPlacingSeaFood.crabPlatePosition[j].x),Mathf.RoundToInt(ItemPlacingSeaFood.crabPlatePosition[j].y),Mathf.RoundToInt(ItemPlacingSeaFood.crabPlatePosition[0].z))){
				ItemPlacingSeaFood.tmpCrabPlatePosition[j] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Discards trashItem: charges productPrice against the score, closes the dustbin, frees the
	/// slot, and then hides, deactivates or destroys the object depending on its kind.
	/// </summary>
	void trash(Vector3[] itemPositions,bool[] itemState,GameObject trashItem,int productPrice){
		// A serve that ended in the dustbin had removed its order from activeProd; this puts it
		// back.
		if(searched){
			MainGameController.activeProd.Insert(dummyObjIndex,dummyObj);
		}
		Dustbin.instance.playMusic();
		// The price computed by CalculateProductRate at pick time is subtracted here, so
		// discarding costs that amount.
		gameCntlr.decreaseScoreBoard(productPrice);
		Dustbin.activate = false;
		dustbinGlow.SetActive(false);
		iTween.PunchScale(dustbinSprite.gameObject,iTween.Hash("y",0.2f,"time",1f));
		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>("dustBinClose");
		// A discarded J still leaves an empty glass at its home position.
		if(gameObject.CompareTag("J")){
			GameObject tmpItem = (GameObject)Instantiate(Resources.Load("_SeaFood/"+"emptyGlass",typeof(GameObject)));
			tmpItem.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getJuice()+"empty");
			tmpItem.transform.parent = uiRoot.transform ;
			tmpItem.transform.localScale = new Vector3(300f,300f,0f);
			tmpItem.transform.localPosition = initialPos;
			tmpItem.GetComponent<AudioSource>().volume = dbsf.getSound();
			gameCntlr.fillEmptyGlass(tmpItem,true,initialPos,tmpItem.transform.localScale);
		}
		// Frees the matching slot by rounded position, the same way as in orderDelivery.
		for(int i=0;i<itemPositions.Length;i++){
			if(new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(itemPositions[i].x),Mathf.RoundToInt(itemPositions[i].y),Mathf.RoundToInt(itemPositions[0].z))){
				itemState[i] = true;
			}
		}

		// Objects named L, K or U are only hidden and reset, plates and pieces are deactivated at
		// initialPos, and S and J objects are destroyed.
		if(gameObject.name == "L" || gameObject.name == "K" || gameObject.name == "U"){
			DisablingSprite();
		}else if(!gameObject.CompareTag("S")&&!gameObject.CompareTag("J")){
			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position = initialPos;
			gameObject.SetActive(false);
		}else{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Only plates act here: they register themselves with the dragged item they overlap, and they
	/// enlarge when that item could be added to them.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		// Any collider tagged "Detection" whose parent has MovementSeaFood gets this plate as its
		// parent's itemMatchingProdDetected, the plate Itemsmatching later combines with.
		if(gameObject.name == "Plate"){
			if(other.gameObject.transform.parent!=null){
				if(other.gameObject.CompareTag("Detection")){
					if(other.gameObject.transform.parent.GetComponent<MovementSeaFood>()!=null){
						other.gameObject.transform.parent.GetComponent<MovementSeaFood>().itemMatchingProdDetected = gameObject;
					}
				}
			}
		}

		// The static zoom flag is false while some plate is enlarged, so no other plate zooms
		// until zoomOutPlate runs.
		if(zoom){
			if(gameObject.name == "Plate"){
				// A seafood piece enlarges the plate only when the plate holds no main item (the
				// "P" tags are listed because "Plates" contains P) and the piece's parent tag has
				// no "Last".
				if(other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK") && !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last")){
					zoomInPlate();
				}else if(other.gameObject.name == "PrawnDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK") && !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last")){
					zoomInPlate();
				}else if(other.gameObject.name == "CrabDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && !gameObject.tag.Contains("C") && !gameObject.CompareTag("P") && !gameObject.CompareTag("PL") && !gameObject.CompareTag("PK") && !gameObject.CompareTag("PU") && !gameObject.CompareTag("PLK") && !gameObject.CompareTag("PLU") && !gameObject.CompareTag("PKU") && !gameObject.CompareTag("PLKU") && !other.transform.parent.gameObject.tag.Contains("Last")){
					zoomInPlate();
				}else if(other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L")){
					zoomInPlate();
				}else if(other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K")){
					zoomInPlate();
				}else if(other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("U")){
					zoomInPlate();
				}
			}
		}
	}

	/// <summary>
	/// When any detection collider leaves a plate, the plate shrinks back, whatever its contents.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "FishDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}else if(other.gameObject.name == "PrawnDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}else if(other.gameObject.name == "CrabDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}else if(other.gameObject.name == "ParsleyDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}else if(other.gameObject.name == "LemonDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}else if(other.gameObject.name == "SauceDetection" && gameObject.name == "Plate"){
			zoomOutPlate();
		}
	}

	/// <summary>
	/// Enlarges the plate by plateZoomScale when its local position exactly equals one of the first
	/// six platePosition entries, checked in order. A plate elsewhere stays unchanged and zoom
	/// stays true.
	/// </summary>
	public void zoomInPlate()
	{
		// Exact Vector3 equality is used, so a plate still moving between slots does not zoom.
		if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[0]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[0]+ItemPlacingSeaFood.plateZoomScale;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[1]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[1]+ItemPlacingSeaFood.plateZoomScale;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[2]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[2]+ItemPlacingSeaFood.plateZoomScale;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[3]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[3]+ItemPlacingSeaFood.plateZoomScale;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[4]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[4]+ItemPlacingSeaFood.plateZoomScale;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[5]){
			zoom=false;
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[5]+ItemPlacingSeaFood.plateZoomScale;
		}
	}

	/// <summary>
	/// Restores the base scale of the slot the plate sits on and sets zoom again, allowing another
	/// plate to enlarge; a plate off the six slots changes nothing.
	/// </summary>
	public void zoomOutPlate()
	{
		if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[0]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[0];
			zoom=true;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[1]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[1];
			zoom=true;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[2]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[2];
			zoom=true;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[3]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[3];
			zoom=true;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[4]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[4];
			zoom=true;
		}else if(gameObject.transform.localPosition == ItemPlacingSeaFood.platePosition[5]){
			gameObject.transform.localScale = ItemPlacingSeaFood.plateScale[5];
			zoom=true;
		}
	}


}
