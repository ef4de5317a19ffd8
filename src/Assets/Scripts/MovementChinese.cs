using UnityEngine;
using System.Collections;

public class MovementChinese : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it: it is true while no plate is enlarged. zoomInPlate
	/// clears it and zoomOutPlate sets it back, which lets only one plate zoom at a time under a
	/// dragged item.
	/// </summary>
	public static bool zoom = true;
	/// <summary>
	/// Rest position in local space. Return tweens, Reposition, DisablingSprite and the
	/// slot-freeing comparisons in orderDelivery, trash and the Seat methods all use it.
	/// </summary>
	public Vector3 initialPos;
	Vector3 finalPos;
	DBChinese dbcf;
	/// <summary>
	/// Price of this item as last computed by CalculateProductRate. orderDelivery adds it as
	/// earnings and trash subtracts it from the score, so it must be computed before either of them
	/// runs.
	/// </summary>
	int productRate;
	public GameObject gameController,uiRoot;
	/// <summary>
	/// productDetected is the order object that OrdersChecking delivers to, and it is cleared there
	/// after use. itemMatchingProdDetected is the plate that a plate's OnTriggerStay writes into
	/// this component; Itemsmatching reads it.
	/// </summary>
	[HideInInspector]public GameObject productDetected,itemMatchingProdDetected;
	/// <summary>
	/// Loop flags for the burn timers. Clearing one ends every running copy of the matching
	/// generateBurst coroutine on its next frame.
	/// </summary>
	public bool startChickenBurstTime,startSpringrollBurstTime, startMomosBurstTime;
	/// <summary>
	/// coldrSize and coldrCenter keep the collider's original box, so the enlargements made in
	/// UpdateSortingLayer can be undone later.
	/// </summary>
	Vector3 teaPosition,coldrSize,coldrCenter;
	GameObject dustBinCloseObj,dustbinGlow;
	/// <summary>
	/// Handles of the colour-flash coroutines, kept so the pause and burn code can stop the exact
	/// coroutine that was started.
	/// </summary>
	Coroutine chickenMeatColour,springrollMeatColour,momosMeatColour;
	/// <summary>
	/// Seconds accumulated toward burning. They are zeroed only in OnEnable, so time adds up across
	/// pause and resume: a chicken that heats for 6 s, is lifted and is then resumed burns after 4
	/// more seconds.
	/// </summary>
	float chickenBurstTime,springrollBurstTime, momosBurstTime;
	public AudioClip afterBurn,plateSound,soupDrop,soupLiftSound,itemLift,cupLift,itemDrop,cupDrop,teaServed,itemServed;
	AudioSource audioRef;
	/// <summary>
	/// sortingLayer and zoomed record that UpdateSortingLayer has lifted the item, so
	/// InitialSortingLayer undoes it only once. itemReset tells RR to skip its return tween after
	/// DisablingSprite has already snapped the item home.
	/// </summary>
	bool sortingLayer, zoomed, itemReset;
	public int initialSortingOrder;
	TweenPosition tweenPos;
	TweenScale tweenScale;
	MainGameController gameCntlr;
	SpriteRenderer spritee,dustbinSprite;
	BoxCollider coldr,child5,child0;
	/// <summary>
	/// Index into plates and plateSelected of the plate this raw item claimed, so Reposition or the
	/// Seat methods can release the same entry.
	/// </summary>
	int chickenIndex,SpringRollIndex,momosIndex;
	/// <summary>
	/// searched means a serve is in flight: it blocks a second match in ServeItem and tells trash
	/// that an order must be put back. isTweening is set when serving, and the placement methods
	/// skip any plate whose flag is true. isItemBusy marks a running placement move and blocks
	/// claiming a second plate.
	/// </summary>
	bool searched,isTweening,isItemBusy;
	/// <summary>
	/// The order object and its list index, removed from activeProd by StartServing and kept so
	/// OrdersChecking or trash can reinsert it at the same position.
	/// </summary>
	GameObject dummyObj;
	int dummyObjIndex;

	/// <summary>
	/// Runs each time the object is activated, not only once, so every flag, timer and cached
	/// component is set again on reuse. Scene objects are found by the names "DBMS", "Dustbin",
	/// "GameController" and "UI Root", and these objects must exist.
	/// </summary>
	void OnEnable () 
	{
		dbcf = GameObject.Find ("DBMS").gameObject.GetComponent<DBChinese>();
		dustBinCloseObj = GameObject.Find ("Dustbin");
	
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		coldr   		= gameObject.GetComponent<BoxCollider>();
		coldrSize       = coldr.size;
		coldrCenter     = coldr.center;
		isTweening	    = false;
		isItemBusy      = false;
		searched        = false;
		itemMatchingProdDetected = null;

		tweenPos	   	= gameObject.GetComponent<TweenPosition>();
		if(GetComponent<TweenScale>() != null)
		{
			tweenScale = GetComponent<TweenScale>();
		}

		spritee			 = gameObject.GetComponent<SpriteRenderer>();
		dustbinSprite	 = dustBinCloseObj.GetComponent<SpriteRenderer>();
		// The dustbin's second child is its glow, which trash switches off.
		dustbinGlow      = dustBinCloseObj.transform.GetChild(1).gameObject;
		zoomed			 = false;

		chickenBurstTime = 0;
		springrollBurstTime = 0;
		momosBurstTime = 0;
		// A controller assigned in the Inspector wins; otherwise the component on the scene's
		// GameController object is used.
		if (gameController != null) {
			gameCntlr = gameController.GetComponent<MainGameController> ();
		} else if (!System.Object.ReferenceEquals (GameObject.Find ("GameController").GetComponent<MainGameController> (), null)) {
			gameCntlr = GameObject.Find ("GameController").GetComponent<MainGameController> ();
		}
		// Raw items keep an extra collider on their fifth child (index 4). The picking methods
		// enable it and the releasing methods disable it.
		if (gameObject.CompareTag ("FreshChicken") || gameObject.CompareTag ("FreshSpringroll") || gameObject.CompareTag ("FreshMomos")) {
			child5 = gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();
		}

		// L, O and A keep a collider on their first child, which is toggled together with the zoom
		// state.
		if (gameObject.name=="L" || gameObject.name=="O" || gameObject.name=="A") 
		{
			child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
		}

		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
		// The shared audio source takes its volume from the stored sound setting each time any
		// item is enabled.
		audioRef.volume = dbcf.getSound();
		if (uiRoot == null) {
			uiRoot = GameObject.Find ("UI Root");
		}

		// Toppings start behind other sprites. Every other item except tea and soup is sent back
		// to initialPos through RR.
		if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A") {
			spritee.sortingOrder = -3;
		} else if (!gameObject.CompareTag("T") && !gameObject.CompareTag("U")) {
			ReleaseAndReposition();
		}

	}

	/// <summary>
	/// Removes any tint and puts the item back at initialPos with a zero-length tween, so it is in
	/// place at its next activation. Plates also get back their sorting order, collider size and
	/// kinematic Rigidbody; other items get their collider disabled.
	/// </summary>
	void OnDisable()
	{
		spritee.color		= new Color (1f,1f,1f,1f);

		if (gameObject.name == "Plate") {
			spritee.sortingOrder = initialSortingOrder;
			coldr.size = coldrSize;
			if (gameObject.GetComponent<Rigidbody> () == null) {
					AddRigidbody ();
			}
		} else {
			coldr.enabled		 = false;
		}
			
		// Replays the scale tween from its start.
		if (tweenScale != null)
		{
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}

		if (tweenPos != null)
		{
			// A duration of zero makes the tween place the item at initialPos at once instead of
			// animating.
			finalPos                             = transform.localPosition;
			tweenPos.duration                    = 0.0f;
			tweenPos.ResetToBeginning ();
			tweenPos.from                        = finalPos;
			tweenPos.to                          = initialPos;
			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// Lifts the item above the rest with sorting order 10 and resizes its collider. It runs only
	/// when the item is not already zoomed, so a repeated call does nothing until
	/// InitialSortingLayer clears zoomed.
	/// </summary>
	public void UpdateSortingLayer()
	{
		if (!zoomed)
		{
			itemReset				= false;
			sortingLayer    		= true;
			spritee.sortingOrder 	= 10;
			if (gameObject.name == "Plate" || gameObject.CompareTag("U"))
			{
				// Plates and soup get a box 1 wide, one unit taller than the original and 0.2
				// deep, with its centre raised by 0.3.
				coldr.size              = new Vector3(1f, coldrSize.y + 1, 0.2f);
				coldr.center            = new Vector3(coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);
			}
			else if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
			{
				coldr.size              = new Vector3(0.5f, 0.5f, 0f);
			}

			// Objects named FreshChicken, FreshSpringroll or FreshMomos are marked zoomed only
			// once their tag is Chicken or LastChicken (or the springroll or momos equivalent). An
			// object still tagged with a Fresh tag is lifted without being marked zoomed, so
			// InitialSortingLayer will not undo that lift.
			if (gameObject.name == "FreshChicken")
			{
				if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
				{
					zoomed          = true;
				}
			}
			else if (gameObject.name == "FreshSpringroll")
			{
				if (gameObject.CompareTag("Springroll") || gameObject.CompareTag("LastSpringroll"))
				{
					zoomed          = true;
				}
			}
			else if (gameObject.name == "FreshMomos")
			{
				if (gameObject.CompareTag("Momos") || gameObject.CompareTag("LastMomos"))
				{
					zoomed          = true;
				}
			}
			else if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
			{
				// Toppings become visible and get their child collider while lifted.
				child0.enabled 		= true;
				zoomed          	= true;
				spritee.enabled 	= true;
			}
			else
			{
				zoomed          	= true;
			}
		}
	}

	/// <summary>
	/// Undoes UpdateSortingLayer, but only when both flags were set. It restores the sorting order
	/// and collider box (plates and soup also play a landing sound) and clears zoomed so the next
	/// lift works; toppings are hidden again and lose their child collider.
	/// </summary>
	public void InitialSortingLayer()
	{
		if (sortingLayer && zoomed)
		{
			spritee.sortingOrder 	= initialSortingOrder;
			if (gameObject.name == "Plate")
			{
				audioRef.PlayOneShot(plateSound);
				coldr.size    			= coldrSize;
			coldr.center  			= coldrCenter;
			}
			else if (gameObject.CompareTag("U"))
			{
				audioRef.PlayOneShot(soupDrop);
				coldr.size   		 	= coldrSize;
				coldr.center 		 	= coldrCenter;
			}
			else if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
			{
				coldr.size    			= coldrSize;
			}

			if (gameObject.name == "FreshChicken")
			{
				if (gameObject.CompareTag("Chicken"))
				{
					zoomed          = false;
				}
				else if (gameObject.CompareTag("LastChicken"))
				{
					zoomed          = false;
				}
			}
			else if (gameObject.name == "FreshSpringroll")
			{
				if (gameObject.CompareTag("Springroll"))
				{
					zoomed          = false;
				}
				else if (gameObject.CompareTag("LastSpringroll"))
				{
					zoomed          = false;
				}
			}
			else if (gameObject.name == "FreshMomos")
			{
				if (gameObject.CompareTag("Momos"))
				{
					zoomed          = false;
				}
				else if (gameObject.CompareTag("LastMomos"))
				{
					zoomed          = false;
				}
			}
			else if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
			{
				child0.enabled 		= false;
				zoomed          	= false;
				spritee.enabled 	= false;
			}
			else
			{
				zoomed          	= false;
			}
			
			// An A-tagged object that isn't a plate shows its parent's sprite again;
			// CalculateProductRate hid that sprite on lift.
			if (gameObject.CompareTag("A") && gameObject.name != "Plate")
			{
				transform.parent.GetComponent<SpriteRenderer>().enabled 	= true;
			}


			sortingLayer    = false;
		}

		// The drop sound is chosen by tag and plays even when the lift flags were not set.
		if (gameObject.CompareTag("U"))
			{
				audioRef.PlayOneShot(soupLiftSound);
			}
			else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
			{
				audioRef.PlayOneShot(itemDrop);
			}
			else if (gameObject.CompareTag("Springroll") || gameObject.CompareTag("LastSpringroll"))
			{
				audioRef.PlayOneShot(itemDrop);
			}
			else if (gameObject.CompareTag("Momos") || gameObject.CompareTag("LastMomos"))
			{
				audioRef.PlayOneShot(itemDrop);
			}
			else if (gameObject.CompareTag("T"))
			{
				audioRef.PlayOneShot(cupDrop);
			}
			else if (gameObject.CompareTag("LastChicken") || gameObject.CompareTag("LastSpringroll") ||
			 gameObject.CompareTag("LastMomos"))
			{
				audioRef.UnPause();
			}
	}

	/// <summary>
	/// Maps the tag to a price by adding one DBChinese price per letter: a main dish C, S or M,
	/// then L, O and A. For example "SLA" costs the springroll, leaf and sauce prices added
	/// together. A tag not in the list, such as "Plates", leaves productRate unchanged. Raw items,
	/// tea and soup also play their lift sound here.
	/// </summary>
	public void CalculateProductRate()
	{
		if (gameObject.CompareTag("C"))
		{
			productRate = dbcf.getChickenPrice();
		}
		else if (gameObject.CompareTag("CL"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getLeafPrice();
		}
		else if (gameObject.CompareTag("CO"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("CA"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("CLO"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("CLA"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getLeafPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("COA"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("CLOA"))
		{
			productRate = dbcf.getChickenPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("S"))
		{
			productRate = dbcf.getSpringrollPrice();
		}
		else if (gameObject.CompareTag("SL"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getLeafPrice();
		}
		else if (gameObject.CompareTag("SO"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("SA"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("SLO"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("SLA"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getLeafPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("SOA"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("SLOA"))
		{
			productRate = dbcf.getSpringrollPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("M"))
		{
			productRate = dbcf.getMomosPrice();
		}
		else if (gameObject.CompareTag("ML"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getLeafPrice();
		}
		else if (gameObject.CompareTag("MO"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("MA"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("MLO"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("MLA"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getLeafPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("MOA"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("MLOA"))
		{
			productRate = dbcf.getMomosPrice() + dbcf.getLeafPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("L"))
		{
			productRate = dbcf.getLeafPrice();
		}
		else if (gameObject.CompareTag("O"))
		{
			productRate = dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("LO"))
		{
			productRate = dbcf.getLeafPrice() + dbcf.getOnionPrice();
		}
		else if (gameObject.CompareTag("LA"))
		{
			productRate = dbcf.getLeafPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("OA"))
		{
			productRate = dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("LOA"))
		{
			productRate = dbcf.getLeafPrice() + dbcf.getOnionPrice() + dbcf.getSaucePrice();
		}
		else if (gameObject.CompareTag("U"))
		{
			productRate = dbcf.getSoupPrice();
			audioRef.PlayOneShot(soupLiftSound);
		}
		else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
		{
			productRate = dbcf.getChickenPrice();
			audioRef.PlayOneShot(itemLift);
		}
		else if (gameObject.CompareTag("Springroll") || gameObject.CompareTag("LastSpringroll"))
		{
			productRate = dbcf.getSpringrollPrice();
			audioRef.PlayOneShot(itemLift);
		}
		else if (gameObject.CompareTag("Momos") || gameObject.CompareTag("LastMomos"))
		{
			productRate = dbcf.getMomosPrice();
			audioRef.PlayOneShot(itemLift);
		}
		else if (gameObject.CompareTag("T"))
		{
			productRate      = dbcf.getTeaPrice();
			audioRef.PlayOneShot(cupLift);
			// Tea is set upright when lifted.
			gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		else if (gameObject.CompareTag("A"))
		{
			productRate      = dbcf.getSaucePrice();
			// A sauce object not named Plate hides its parent's sprite while lifted;
			// InitialSortingLayer shows it again.
			if (gameObject.name != "Plate")
			{
				transform.parent.GetComponent<SpriteRenderer>().enabled 	= false;
			}
		}

		// Burnt items pause the shared audio source after their lift sound has been queued.
		if (gameObject.CompareTag("LastChicken") || gameObject.CompareTag("LastSpringroll") ||
		 gameObject.CompareTag("LastMomos"))
		{
			audioRef.Pause();
		}
	}

	/// <summary>
	/// Re-arms colliders after a move: items tagged with a Fresh tag keep theirs off and all others
	/// turn theirs on. Raw items tagged Chicken, Springroll or Momos also enable the fifth-child
	/// collider, and toppings that are zoomed enable their first-child collider.
	/// </summary>
	public void EnablingBoxCollider()
	{
		if (gameObject.CompareTag("FreshChicken") || gameObject.CompareTag("FreshSpringroll") || 
			gameObject.CompareTag("FreshMomos"))
		{
			coldr.enabled      = false;
			
		}
		else
		{
			coldr.enabled      = true;
		}

		if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("Springroll") ||
		 gameObject.CompareTag("Momos"))
		{
			child5.enabled	     = true;
		}
		else if (((gameObject.name == "L") || (gameObject.name == "O") || (gameObject.name == "A")) && zoomed)
		{
			child0.enabled      = true;
		}
		else if (gameObject.CompareTag("T"))
		{
			gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}

	}

	/// <summary>
	/// Sends a raw chicken to the first plate that is active, selected in plateSelected, holds no
	/// main dish and isn't tweening. Claiming a plate sets isItemBusy, so every later plate in the
	/// same pass fails the test; each failing plate makes the item punch. The move pauses the burn
	/// timer when it starts and calls Itemsmatching when it arrives.
	/// </summary>
	public void CheckChickenPlacement()
	{
		for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			// "Plates" contains no capital C, S or M, so an empty plate passes, as do plates that
			// hold only toppings, such as "LO". Items tagged FreshChicken or LastChicken are
			// refused.
			if (DBChinese.instance.plates[i].activeInHierarchy &&
				 ItemPlacingChinese.plateSelected[i] && !DBChinese.instance.plates[i].tag.Contains("C") && 
				 !DBChinese.instance.plates[i].tag.Contains("S") && !DBChinese.instance.plates[i].tag.Contains("M") &&
				 !isItemBusy && !gameObject.CompareTag("FreshChicken") && !gameObject.CompareTag("LastChicken") &&
				 !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening)
			{
				isItemBusy = true;
				chickenIndex = i;
				// Cleared here and set again by Reposition or ChickenSeat. Both of those read
				// chickenIndex, so it must be stored before the move starts.
				ItemPlacingChinese.plateSelected[chickenIndex] = false;
				UpdateSortingLayer();
				CalculateProductRate();
				ChickenPicking();
				// A 0.2 s ease-out move. The onstart hook stops the burn timer, so the chicken
				// doesn't burn while moving to the plate.
				iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
				 "onstart","pauseBurstingChicken","easetype","easeOutCubic",
				"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	 /// <summary>
	 /// Same flow as CheckChickenPlacement for springroll, using SpringRollIndex and
	 /// pauseBurstingSpringroll.
	 /// </summary>
	 public void CheckSpringRollPlacement()
	{
		for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			if (DBChinese.instance.plates[i].activeInHierarchy &&
				 ItemPlacingChinese.plateSelected[i] && !DBChinese.instance.plates[i].tag.Contains("C") && 
				 !DBChinese.instance.plates[i].tag.Contains("S") && !DBChinese.instance.plates[i].tag.Contains("M") &&
				 !isItemBusy && !gameObject.CompareTag("FreshSpringroll") && !gameObject.CompareTag("LastSpringroll") &&
				 !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening)
			{
				isItemBusy = true;
				SpringRollIndex = i;
				ItemPlacingChinese.plateSelected[SpringRollIndex] = false;
				UpdateSortingLayer();
				CalculateProductRate();
				SpringrollPicking();
				iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
				 "onstart","pauseBurstingSpringroll","easetype","easeOutCubic",
				"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	 /// <summary>
	 /// Same flow for momos, using momosIndex and pauseBurstingMomos.
	 /// </summary>
	 public void CheckMomosPlacement()
	{
		for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			if (DBChinese.instance.plates[i].activeInHierarchy &&
				 ItemPlacingChinese.plateSelected[i] && !DBChinese.instance.plates[i].tag.Contains("C") && 
				 !DBChinese.instance.plates[i].tag.Contains("S") && !DBChinese.instance.plates[i].tag.Contains("M") &&
				 !isItemBusy && !gameObject.CompareTag("FreshMomos") && !gameObject.CompareTag("LastMomos") &&
				 !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening)
			{
				isItemBusy = true;
				momosIndex = i;
				ItemPlacingChinese.plateSelected[momosIndex] = false;
				UpdateSortingLayer();
				CalculateProductRate();
				MomosPicking();
				iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
				 "onstart","pauseBurstingMomos","easetype","easeOutCubic",
				"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	 /// <summary>
	 /// Sends a leaf to the first active, non-tweening plate whose tag lacks L and is not exactly
	 /// "Plates", so an empty plate is skipped here. Itemsmatching joins the tags on arrival. No
	 /// plateSelected entry is claimed, unlike with raw items.
	 /// </summary>
	 public void AddLeafToPlates()
	{
		 for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			if (DBChinese.instance.plates[i].activeInHierarchy 
				&& !DBChinese.instance.plates[i].tag.Contains ("L") && !isItemBusy && !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening 
					&& !DBChinese.instance.plates[i].CompareTag("Plates"))
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				// Same timing as the raw-item moves, but with no burn hook, since toppings have no
				// timer.
				iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
				"easetype","easeOutCubic",
				"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	 /// <summary>
	 /// Same as AddLeafToPlates, testing the plate's tag for O.
	 /// </summary>
	 public void AddOnionToPlates()
	 {
		 for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			if (DBChinese.instance.plates[i].activeInHierarchy 
				&& !DBChinese.instance.plates[i].tag.Contains ("O") && !isItemBusy && !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening && !DBChinese.instance.plates[i].CompareTag("Plates"))
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
				"easetype","easeOutCubic",
				"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	  /// <summary>
	  /// Same as AddLeafToPlates, testing the plate's tag for A.
	  /// </summary>
	  public void AddSauceToPlates()
	{
		for (int i = 0; i < DBChinese.instance.plates.Length; i++)
		{
			if (DBChinese.instance.plates[i].activeInHierarchy && 
				!DBChinese.instance.plates[i].tag.Contains ("A") && !isItemBusy && !DBChinese.instance.plates[i].GetComponent<MovementChinese>().isTweening && !DBChinese.instance.plates[i].CompareTag("Plates"))
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
			iTween.MoveTo(gameObject,iTween.Hash("position",DBChinese.instance.plates[i].transform.position,"time",0.2f,
					"easetype","easeOutCubic",
					"oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	 }

	 /// <summary>
	 /// Shakes the item to show a refused action; toppings shake their parent object instead. The
	 /// punch is 300 on x and y and lasts 1 s.
	 /// </summary>
	 void PunchItem()
	 {
		 GameObject punchItem = null;
		 float punchSizeNPlates = 0f;

		 if (gameObject.name=="L" || (gameObject.name=="O" || gameObject.name=="A"))
		{
			punchItem = gameObject.transform.parent.gameObject;
		}
		else
		{
			punchItem = gameObject;
		}

		punchSizeNPlates = 300;
		iTween.PunchScale(punchItem, iTween.Hash("x", punchSizeNPlates,"y", punchSizeNPlates,"time",1f)); 
	}

	/// <summary>
	/// Looks for an active order whose tag equals this item's tag and starts serving the first one
	/// found while the game is running; searched blocks any further match in the same pass.
	/// StartServing removes the order from activeProd before its first yield, so the list gets
	/// shorter while this loop is still running. With no orders at all the item is punched.
	/// </summary>
	public void ServeItem()
	{
		for (int i = 0; i < MainGameController.activeProd.Count; i++)
		{
			if (MainGameController.activeProd[i].activeInHierarchy && 
				MainGameController.activeProd[i].tag == gameObject.tag  && !searched && !MainGameController.instance.gameFinished)
			{
				isTweening     = true;
				searched       = true;
				coldr.enabled  = false;
				Destroy (GetComponent<Rigidbody>());
				UpdateSortingLayer();
				CalculateProductRate();
				// Serving continues in StartServing. The item's collider stays off until that
				// coroutine turns it back on.
				StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
			}
			else if (i == MainGameController.activeProd.Count - 1)
			{
				PunchItem();
			}
		}
		if(MainGameController.activeProd.Count == 0)
		{
			PunchItem();
		}
	}

	/// <summary>
	/// Stores the order and its index, then removes it from activeProd so no other item can target
	/// it. It then moves onto the order in 0.3 s, and OrdersChecking runs on arrival.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj)
	{
		dummyObjIndex   = index;
		dummyObj        = obj;
		MainGameController.activeProd.Remove(obj);
		// A zero wait still defers the rest of the coroutine by one frame.
		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject,iTween.Hash("position",obj.transform.position,"time",0.3f,
				"easetype","easeOutCubic",
				"oncomplete","OrdersChecking")); 
		// The collider comes back on 0.15 s in, while the move is still running.
		yield return new WaitForSeconds(0.15f);
		coldr.enabled  = true;
	}

	/// <summary>
	/// An item whose tag matches an order is served instead of thrown, and the loop stops at the
	/// first such order. Each non-matching order checked before that starts the dustbin move for
	/// any item not tagged "Plates"; with no orders at all, that item goes straight to the dustbin.
	/// </summary>
	public void ThrowToDustbin()
	{
		if(MainGameController.activeProd.Count > 0)
		{
		for (int i = 0; i < MainGameController.activeProd.Count; i++)
		{
			if (MainGameController.activeProd[i].tag == gameObject.tag)
			{
				Destroy (GetComponent<Rigidbody>());
				UpdateSortingLayer();
				CalculateProductRate();
				StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
				break;
			}
			else if(!gameObject.CompareTag("Plates"))
			{
				if(GetComponent<Rigidbody>()!=null)
				{
				Destroy (GetComponent<Rigidbody>());
				}
				UpdateSortingLayer();
				CalculateProductRate();
				StartCoroutine(ItemThrowingToDustbin());
			}
		}
		}
		else if(!gameObject.CompareTag("Plates"))
		{
			if(GetComponent<Rigidbody>()!=null)
			{
				Destroy (GetComponent<Rigidbody>());
			}
			UpdateSortingLayer();
			CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Only burnt items (the Last… tags) go to the dustbin this way; any other tag does nothing.
	/// </summary>
	public void ThrowBurntItemToDustbin()
	{
		 if (gameObject.tag == "LastChicken" || gameObject.tag == "LastSpringroll" ||
		  gameObject.tag == "LastMomos")
		 {
			if(GetComponent<Rigidbody>()!=null)
			{
				Destroy (GetComponent<Rigidbody>());
			}
			UpdateSortingLayer();
			CalculateProductRate();
			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Clears isItemBusy, then moves the item in 0.3 s to a point offset (0.8, 1.8, 0) from the
	/// dustbin; CheckingDustbin runs on arrival.
	/// </summary>
	IEnumerator ItemThrowingToDustbin()
	{
		if (isItemBusy)
		{
			isItemBusy = false;
		}
		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject,iTween.Hash("position",Dustbin.instance.gameObject.transform.position +
		 new Vector3(0.8f, 1.8f, 0f),"time",0.3f,
				"easetype","easeOutCubic",
				"oncomplete","CheckingDustbin")); 
	}

	/// <summary>
	/// A kinematic Rigidbody without gravity lets the plate receive trigger messages without
	/// physics moving it. Unity sends OnTrigger calls only when one of the two colliders has a
	/// Rigidbody.
	/// </summary>
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody>();
		Rigidbody dummyRigid 		= GetComponent<Rigidbody> ();
		dummyRigid.useGravity   	= false;
		dummyRigid.isKinematic  	= true;
	}

	public void generateBurstChickenMthd()
	{
		// Starts a burn timer with a 10 s limit.
		StartCoroutine (generateBurstChicken(10));
	}

	/// <summary>
	/// Stores the handle so pauseBurstingChicken and the burn step can stop this flash. Unity can't
	/// start a coroutine on an inactive object, hence the check.
	/// </summary>
	public void StartChickenColorChanging()
	{
		if (gameObject.activeInHierarchy)
		{
			chickenMeatColour = StartCoroutine (meatColorChanging (gameObject));
		}
	}

	/// <summary>
	/// Serves as the onstart callback of the move to a plate: it stops the flash and the burn loop
	/// and removes the tint. The elapsed burn time is kept.
	/// </summary>
	public void pauseBurstingChicken()
	{
		if (gameObject.CompareTag("Chicken"))
		{
			StopCoroutine (chickenMeatColour);
			startChickenBurstTime       = false;
			spritee.color		 		= new Color (1f,1f,1f,1f);
		}
	}

	/// <summary>
	/// Restarts the burn loop, which continues from the stored time, and the colour flash.
	/// </summary>
	public void resumeBurstingChicken()
	{
		if (gameObject.CompareTag("Chicken"))
		{
			startChickenBurstTime       = true;
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine (generateBurstChicken(10));
			}
		StartChickenColorChanging();
		}
	}

	/// <summary>
	/// Removes the tint and enables the fifth-child collider.
	/// </summary>
	public void ChickenPicking()
	{
		spritee.color					= new Color (1f,1f,1f,1f);
		child5 .enabled 				= true;
	}

	public void ChickenReleasing()
	{
		child5 .enabled 			= false;
	}

	/// <summary>
	/// Adds deltaTime each frame. Once the total reaches time (10 s from every caller) and
	/// overBurntProtection is off, the item becomes burnt: its tag becomes LastChicken, the flash
	/// stops, the burn sound plays, children 0, 1 and 3 are hidden and child 2 is shown. Its sprite
	/// is also swapped for the burnt one of the current chicken variant from bundle 2, and that
	/// step ends the loop.
	/// </summary>
	private IEnumerator generateBurstChicken(float time)
	{
		startChickenBurstTime 					     = true;
		while (startChickenBurstTime)
		{
			chickenBurstTime 					    += Time.deltaTime;
			if (chickenBurstTime >= time && !MainGameController.overBurntProtection)
			{
				// The variants C0 to C3 pick the burnt sprite name; any other value leaves it
				// null.
				string assetName     				 = null;
				if(dbcf.getChicken() == "C0")
				{
					assetName      					 = "C0LastChicken";
				}
				else if(dbcf.getChicken() == "C1")
				{
					assetName        				 = "C1LastChicken";
				}
				else if(dbcf.getChicken() == "C2")
				{
					assetName        				 = "C2LastChicken";
				}
				else if(dbcf.getChicken() == "C3")
				{
					assetName        				 = "C3LastChicken";
				}
				startChickenBurstTime 				 = false;
				StopCoroutine (chickenMeatColour);
				gameObject.transform.tag			 = "LastChicken";
				audioRef.PlayOneShot(afterBurn);
				// The particles on child 2 get sorting order -1 at scale 850 and -2 at scale 750;
				// any other scale leaves the order unchanged.
				if (gameObject.transform.localScale.x == 850)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}
				else if (gameObject.transform.localScale.x == 750)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(1).gameObject.SetActive(false);
				gameObject.transform.GetChild(2).gameObject.SetActive(true);
				gameObject.transform.GetChild(3).gameObject.SetActive(false);
				spritee.color			 			 = new Color (1f,1f,1f,1f);
				spritee.sprite 						   = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(assetName);
			}
			// One frame per iteration.
			yield return 0; 
		}
	}

/////////////////spring roll//////////////////////////
	public void generateBurstSpringrollMthd()
	{
		// Springroll version of generateBurstChickenMthd: starts a 10 s burn timer.
		StartCoroutine (generateBurstSpringroll(10));
	}

	public void StartSpringrollColorChanging()
	{
		if (gameObject.activeInHierarchy)
		{
			springrollMeatColour = StartCoroutine (meatColorChanging (gameObject));
		}
	}

	/// <summary>
	/// Same as pauseBurstingChicken, for springroll.
	/// </summary>
	public void pauseBurstingSpringroll()
	{
		if (gameObject.CompareTag("Springroll"))
		{
			StopCoroutine (springrollMeatColour);
			startSpringrollBurstTime       = false;
			spritee.color		 		= new Color (1f,1f,1f,1f);
		}
	}

	/// <summary>
	/// Same as resumeBurstingChicken, for springroll.
	/// </summary>
	public void resumeBurstingSpringroll()
	{
		if (gameObject.CompareTag("Springroll"))
		{
			startSpringrollBurstTime       = true;
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine (generateBurstSpringroll(10));
			}
		StartSpringrollColorChanging();
		}
	}

	public void SpringrollPicking()
	{
		spritee.color					= new Color (1f,1f,1f,1f);
		child5 .enabled 				= true;
	}

	public void SpringrollReleasing()
	{
		child5 .enabled 			= false;
	}

	/// <summary>
	/// Same logic as generateBurstChicken, with the S0 to S3 variants and the tag LastSpringroll.
	/// It keeps its own flag and accumulated time.
	/// </summary>
	private IEnumerator generateBurstSpringroll(float time)
	{
		startSpringrollBurstTime 					     = true;
		while (startSpringrollBurstTime)
		{
			springrollBurstTime 					    += Time.deltaTime;
			if (springrollBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string assetName     				 = null;
				if(dbcf.getSpringroll() == "S0")
				{
					assetName      					 = "S0LastSpringroll";
				}
				else if(dbcf.getSpringroll() == "S1")
				{
					assetName        				 = "S1LastSpringroll";
				}
				else if(dbcf.getSpringroll() == "S2")
				{
					assetName        				 = "S2LastSpringroll";
				}
				else if(dbcf.getSpringroll() == "S3")
				{
					assetName        				 = "S3LastSpringroll";
				}
				startSpringrollBurstTime 				 = false;
				StopCoroutine (springrollMeatColour);
				gameObject.transform.tag			 = "LastSpringroll";
				audioRef.PlayOneShot(afterBurn);
				if (gameObject.transform.localScale.x == 850)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}
				else if (gameObject.transform.localScale.x == 750)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(1).gameObject.SetActive(false);
				gameObject.transform.GetChild(2).gameObject.SetActive(true);
				gameObject.transform.GetChild(3).gameObject.SetActive(false);
				spritee.color			 			 = new Color (1f,1f,1f,1f);
				spritee.sprite 						   = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(assetName);
			}
			yield return 0; 
		}
	}

///////////////momos///////////////////
	public void generateBurstMomosMthd()
	{
		// Starts the 10 s momos burn timer.
		StartCoroutine (generateBurstMomos(10));
	}

	public void StartMomosColorChanging()
	{
		if (gameObject.activeInHierarchy)
		{
			momosMeatColour = StartCoroutine (meatColorChanging (gameObject));
		}
	}

	/// <summary>
	/// Stops the momos flash and burn loop but, unlike the chicken and springroll versions, leaves
	/// the current colour as it is.
	/// </summary>
	public void pauseBurstingMomos()
	{
		if (gameObject.CompareTag("Momos"))
		{
			StopCoroutine (momosMeatColour);
			startMomosBurstTime       = false;
		}
	}

	public void resumeBurstingMomos()
	{
		if (gameObject.CompareTag("Momos"))
		{
			startMomosBurstTime       = true;
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine (generateBurstMomos(10));
			}
		StartMomosColorChanging();
		}
	}

	public void MomosPicking()
	{
		spritee.color					= new Color (1f,1f,1f,1f);
		child5 .enabled 				= true;
	}

	public void MomosReleasing()
	{
		child5 .enabled 			= false;
	}

	/// <summary>
	/// Same logic as generateBurstChicken, with the M0 to M3 variants and the tag LastMomos.
	/// </summary>
	private IEnumerator generateBurstMomos(float time)
	{
		startMomosBurstTime 					     = true;
		while (startMomosBurstTime)
		{
			momosBurstTime 					    += Time.deltaTime;
			if (momosBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string assetName     				 = null;
				if(dbcf.getMomos() == "M0")
				{
					assetName      					 = "M0LastMomos";
				}
				else if(dbcf.getMomos() == "M1")
				{
					assetName        				 = "M1LastMomos";
				}
				else if(dbcf.getMomos() == "M2")
				{
					assetName        				 = "M2LastMomos";
				}
				else if(dbcf.getMomos() == "M3")
				{
					assetName        				 = "M3LastMomos";
				}
				startMomosBurstTime 				 = false;
				StopCoroutine (momosMeatColour);
				gameObject.transform.tag			 = "LastMomos";
				audioRef.PlayOneShot(afterBurn);
				if (gameObject.transform.localScale.x == 850)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -1;
				}
				else if (gameObject.transform.localScale.x == 750)
				{
					gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = -2;
				}
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(1).gameObject.SetActive(false);
				gameObject.transform.GetChild(2).gameObject.SetActive(true);
				gameObject.transform.GetChild(3).gameObject.SetActive(false);
				spritee.color			 			 = new Color (1f,1f,1f,1f);
				spritee.sprite 						   = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(assetName);
			}
			yield return 0; 
		}
	}


	/// <summary>
	/// Cycles the sprite through six colours, from a dark red up to white, one step every 0.2 s, so
	/// one cycle takes 1.2 s. ReferenceEquals checks only the C# reference, which stays set after
	/// Unity destroys the object. The loop therefore ends through StopCoroutine, or when Unity
	/// stops the object's coroutines on deactivation.
	/// </summary>
	public IEnumerator meatColorChanging(GameObject meat)
	{
		SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer> ();
		while (!System.Object.ReferenceEquals (meat, null)) {
			meatSprite.color = new Color (0.6235f, 0.1137f, 0.1137f, 1f);
			yield return new WaitForSeconds (0.2f);
			if (!System.Object.ReferenceEquals (meat, null)) {
				meatSprite.color = new Color (0.7294f, 0.2313f, 0.2313f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if (!System.Object.ReferenceEquals (meat, null)) {
				meatSprite.color = new Color (0.8156f, 0.4313f, 0.4313f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if (!System.Object.ReferenceEquals (meat, null)) {
				meatSprite.color = new Color (0.8823f, 0.5921f, 0.5921f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if (!System.Object.ReferenceEquals (meat, null)) {
				meatSprite.color = new Color (0.9254f, 0.7843f, 0.7843f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
			if (!System.Object.ReferenceEquals (meat, null)) {
				meatSprite.color = new Color (1f, 1f, 1f, 1f);
			}
			yield return new WaitForSeconds (0.2f);
		}
		yield return 0;
	}

	public void ReleaseAndReposition()
	{
		// Public entry point that goes straight to RR.
		RR();
	}

	/// <summary>
	/// Turns off the item's colliders, main and child, and sends it back to initialPos in 0.5 s.
	/// Plates get their kinematic Rigidbody back first. The tween is skipped when itemReset is set,
	/// because DisablingSprite already placed the item.
	/// </summary>
	void RR()
	{
		if (GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
		{
			AddRigidbody();
		}
		coldr.enabled 			= false;
		if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("Springroll") ||
		 gameObject.CompareTag("Momos"))
		{
			child5.enabled 		= false;
		}
		if ((gameObject.name == "L") || (gameObject.name == "O") || (gameObject.name == "A"))
		{
			child0.enabled 		= false;
		}

		if (!itemReset)
		{
			// The tween starts from the current spot. ResetToBeginning runs before from and to are
			// set, so it restarts with the new ends.
			finalPos            = transform.localPosition;
			tweenPos.duration  	= 0.5f;
			tweenPos.ResetToBeginning ();
			tweenPos.from      	= finalPos;
			tweenPos.to        	= initialPos;
			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// Chooses which slot arrays trash should free, based on the tag. Composed dishes and
	/// topping-only plates free a plate slot, raw items free their own station slot and soup frees
	/// a PopCornMachine slot. Tea gets empty arrays, so no slot is freed.
	/// </summary>
	public void CheckingDustbin()
	{
	if (gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CO") ||
			 gameObject.CompareTag("CA") || gameObject.CompareTag("CLO") ||
			 gameObject.CompareTag("CLA") || gameObject.CompareTag("COA") || 
			 gameObject.CompareTag("CLOA")|| gameObject.CompareTag("S")|| 
			 gameObject.CompareTag("SL") || gameObject.CompareTag("SO") ||
			 gameObject.CompareTag("SA") || gameObject.CompareTag("SLO") ||
			 gameObject.CompareTag("SLA") || gameObject.CompareTag("SOA") || 
			 gameObject.CompareTag("SLOA")|| gameObject.CompareTag("M")|| 
			 gameObject.CompareTag("ML") || gameObject.CompareTag("MO") ||
			 gameObject.CompareTag("MA") || gameObject.CompareTag("MLO") ||
			 gameObject.CompareTag("MLA") || gameObject.CompareTag("MOA") || 
			 gameObject.CompareTag("MLOA")|| gameObject.CompareTag("LO")|| 
			 gameObject.CompareTag("LA") || gameObject.CompareTag("OA") ||
			 gameObject.CompareTag("LOA"))
		{
			trash(ItemPlacingChinese.platePosition,ItemPlacingChinese.tmpPlatePosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
		{
			trash(ItemPlacingChinese.chickenPlatePosition,ItemPlacingChinese.tmpChickenPlatePosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("Springroll") || gameObject.CompareTag("LastSpringroll"))
		{
			trash(ItemPlacingChinese.springrollPlatePosition,ItemPlacingChinese.tmpSpringrollPlatePosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("Momos") || gameObject.CompareTag("LastMomos"))
		{
			trash(ItemPlacingChinese.momosPlatePosition,ItemPlacingChinese.tmpMomosPlatePosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("L") || gameObject.CompareTag("O") || gameObject.CompareTag("A"))
		{
			trash(ItemPlacingChinese.platePosition,ItemPlacingChinese.tmpPlatePosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("U"))
		{
			// Soup frees its slot in PopCornMachine's position and flag arrays.
			trash(PopCornMachine.availablePosition,PopCornMachine.boolPosition,gameObject,productRate);
		}
		else if (gameObject.CompareTag("T"))
		{
			trash(new Vector3[0],new bool[0],gameObject,productRate);
		}
	 }

	/// <summary>
	/// Arrival callback of the placement moves. It joins this item's letter to the plate's tag,
	/// keeping the order main dish, L, O, A, and loads the matching sprite onto the plate. For
	/// example, onion onto "CA" gives "COA" with getCOAImage(). With no plate detected, or a plate
	/// tag that has no listed combination, the item goes back through Reposition.
	/// </summary>
	public void Itemsmatching () 
	{
		// Cleared first, so the item can be placed again whatever the outcome.
		isItemBusy  = false;
		if (itemMatchingProdDetected != null)
		{
			SpriteRenderer prodSprite                 = itemMatchingProdDetected.GetComponent<SpriteRenderer>();

			if (gameObject.CompareTag("Chicken"))
			{
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					// prodSprite belongs to the plate, so the plate takes the new tag and sprite
					// while this chicken is put away by ChickenSeat.
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCImage());
					itemMatchingProdDetected.gameObject.tag       = "C";
				 	ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("L"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLImage());
					itemMatchingProdDetected.gameObject.tag       = "CL";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("O"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCOImage());
					itemMatchingProdDetected.gameObject.tag       = "CO";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("A"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCAImage());
					itemMatchingProdDetected.gameObject.tag       = "CA";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOImage());
					itemMatchingProdDetected.gameObject.tag       = "CLO";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLA";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("OA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCOAImage());
					itemMatchingProdDetected.gameObject.tag       = "COA";
					ChickenSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LOA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLOA";
					ChickenSeat();
				}
				else
				{
					Reposition ();
				}
			}
			else if (gameObject.CompareTag("Springroll"))
			{
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSImage());
					itemMatchingProdDetected.gameObject.tag       = "S";
				 	SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("L"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLImage());
					itemMatchingProdDetected.gameObject.tag       = "SL";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("O"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSOImage());
					itemMatchingProdDetected.gameObject.tag       = "SO";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("A"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSAImage());
					itemMatchingProdDetected.gameObject.tag       = "SA";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOImage());
					itemMatchingProdDetected.gameObject.tag       = "SLO";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLA";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("OA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SOA";
					SpringrollSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LOA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLOA";
					SpringrollSeat();
				}
				else
				{
					Reposition ();
				}
			}
			else if (gameObject.CompareTag("Momos"))
			{
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMImage());
					itemMatchingProdDetected.gameObject.tag       = "M";
				 	MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("L"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLImage());
					itemMatchingProdDetected.gameObject.tag       = "ML";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("O"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMOImage());
					itemMatchingProdDetected.gameObject.tag       = "MO";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("A"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMAImage());
					itemMatchingProdDetected.gameObject.tag       = "MA";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOImage());
					itemMatchingProdDetected.gameObject.tag       = "MLO";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLA";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("OA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MOA";
					MomosSeat();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LOA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLOA";
					MomosSeat();
				}
				else
				{
					Reposition ();
				}
			}
			else if (gameObject.CompareTag("L"))	
			{
				// A topping can go onto an empty plate, a plate with one main dish or a plate with
				// other toppings. DisablingSprite resets the topping instead of deactivating it.
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLImage());
					itemMatchingProdDetected.gameObject.tag       = "L";
				 	DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("C"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLImage());
					itemMatchingProdDetected.gameObject.tag       = "CL";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOImage());
					itemMatchingProdDetected.gameObject.tag       = "CLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("COA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("S"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLImage());
					itemMatchingProdDetected.gameObject.tag       = "SL";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOImage());
					itemMatchingProdDetected.gameObject.tag       = "SLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SOA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("M"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLImage());
					itemMatchingProdDetected.gameObject.tag       = "ML";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOImage());
					itemMatchingProdDetected.gameObject.tag       = "MLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MOA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("O"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLOImage());
					itemMatchingProdDetected.gameObject.tag       = "LO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("A"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLAImage());
					itemMatchingProdDetected.gameObject.tag       = "LA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("OA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "LOA";
					DisablingSprite();
				}
				else
				{
					Reposition ();
				}
			}
			else if (gameObject.CompareTag("O"))
			{
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getOImage());
					itemMatchingProdDetected.gameObject.tag       = "O";
				 	DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("C"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCOImage());
					itemMatchingProdDetected.gameObject.tag       = "CO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CL"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOImage());
					itemMatchingProdDetected.gameObject.tag       = "CLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCOAImage());
					itemMatchingProdDetected.gameObject.tag       = "COA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CLA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("S"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSOImage());
					itemMatchingProdDetected.gameObject.tag       = "SO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SL"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOImage());
					itemMatchingProdDetected.gameObject.tag       = "SLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SLA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("M"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMOImage());
					itemMatchingProdDetected.gameObject.tag       = "MO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("ML"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOImage());
					itemMatchingProdDetected.gameObject.tag       = "MLO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MLA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("L"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLOImage());
					itemMatchingProdDetected.gameObject.tag       = "LO";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("A"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getOAImage());
					itemMatchingProdDetected.gameObject.tag       = "OA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LA"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "LOA";
					DisablingSprite();
				}
				else
				{
					Reposition ();
				}
			}
			else if (gameObject.CompareTag("A"))
			{
				if(itemMatchingProdDetected.CompareTag("Plates"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getAImage());
					itemMatchingProdDetected.gameObject.tag       = "A";
				 	DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("C"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCAImage());
					itemMatchingProdDetected.gameObject.tag       = "CA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CL"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCOAImage());
					itemMatchingProdDetected.gameObject.tag       = "COA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("CLO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getCLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "CLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("S"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSAImage());
					itemMatchingProdDetected.gameObject.tag       = "SA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SL"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("SLO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getSLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "SLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("M"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMAImage());
					itemMatchingProdDetected.gameObject.tag       = "MA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("ML"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("MLO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getMLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "MLOA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("L"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLAImage());
					itemMatchingProdDetected.gameObject.tag       = "LA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("O"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getOAImage());
					itemMatchingProdDetected.gameObject.tag       = "OA";
					DisablingSprite();
				}
				else if(itemMatchingProdDetected.gameObject.CompareTag("LO"))
				{
					prodSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getLOAImage());
					itemMatchingProdDetected.gameObject.tag       = "LOA";
					DisablingSprite();
				}
				else
				{
					Reposition ();
				}
			}
		}
		else
		{
			Reposition ();
		}
	}

	/// <summary>
	/// Returns the item to initialPos in 0.5 s. Raw items also give back their claimed plate by
	/// setting plateSelected at their stored index.
	/// </summary>
	void Reposition ()
	{
		finalPos                               = transform.localPosition;
		tweenPos.duration                      = 0.5f;
		tweenPos.ResetToBeginning();
		tweenPos.from                          = finalPos;
		tweenPos.to                            = initialPos;
		tweenPos.PlayForward();
		if (gameObject.name == "FreshChicken")
		{
			ItemPlacingChinese.plateSelected[chickenIndex]   = true;
		}
		else if (gameObject.name == "FreshSpringroll")
		{
			ItemPlacingChinese.plateSelected[SpringRollIndex]   = true;
		}
		else if (gameObject.name == "FreshMomos")
		{
			ItemPlacingChinese.plateSelected[momosIndex]   = true;
		}
	}

	/// <summary>
	/// Hides the item and places it at initialPos at once. Toppings also set itemReset so a later
	/// RR skips its tween, set the tween time to zero, and run EnablingBoxCollider and
	/// InitialSortingLayer to undo the lift.
	/// </summary>
	void DisablingSprite()
	{
		spritee.enabled 	 = false;
		transform.localPosition 					= initialPos;

		if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
		{
			itemReset 							= true;
			tweenPos.duration 					= 0;
			EnablingBoxCollider();
			InitialSortingLayer();
		}
	}

	/// <summary>
	/// Arrival callback of StartServing. If an order was detected, a composed dish is delivered
	/// only when its tag equals the order's and the order is on layer 10, while tea and soup are
	/// delivered to any detected order. With nothing detected, the removed order goes back to its
	/// old index and the item returns home; searched is cleared in both cases.
	/// </summary>
	void OrdersChecking()
	{
		if (productDetected != null)
		{
			if (gameObject.CompareTag (productDetected.tag) && productDetected.layer == 10)
			{
				if (gameObject.CompareTag("C") || gameObject.CompareTag("CL") || gameObject.CompareTag("CO") ||
				  gameObject.CompareTag("CA") || gameObject.CompareTag("CLO") ||
				  gameObject.CompareTag("CLA") || gameObject.CompareTag("COA") || 
				  gameObject.CompareTag("CLOA")|| gameObject.CompareTag("S")|| 
				  gameObject.CompareTag("SL") || gameObject.CompareTag("SO") ||
				  gameObject.CompareTag("SA") || gameObject.CompareTag("SLO") ||
				  gameObject.CompareTag("SLA") || gameObject.CompareTag("SOA") || 
				  gameObject.CompareTag("SLOA")|| gameObject.CompareTag("M")|| 
				  gameObject.CompareTag("ML") || gameObject.CompareTag("MO") ||
				  gameObject.CompareTag("MA") || gameObject.CompareTag("MLO") ||
				  gameObject.CompareTag("MLA") || gameObject.CompareTag("MOA") || 
				  gameObject.CompareTag("MLOA"))
				{
					orderDelivery(productDetected,ItemPlacingChinese.platePosition,ItemPlacingChinese.tmpPlatePosition, productRate);
				}
			}
			if (gameObject.CompareTag("T"))
			{
				orderDelivery (productDetected,(new Vector3[0]),(new bool[0]),productRate);
			}

			if (gameObject.CompareTag("U"))
			{
				orderDelivery (productDetected,PopCornMachine.availablePosition,PopCornMachine.boolPosition,productRate);
			}
			productDetected                               = null;
		}
		else
		{
			// Reinserting at the stored index keeps activeProd in its earlier order.
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
			RR ();
		}
		searched                                = false;
	}

	/// <summary>
	/// Delivers to the customer at the root of the order object, but only while that customer's
	/// patience counter is above zero. In that case it credits the price, lowers customerNeeds,
	/// removes and hides the order and re-adds the customer's other visible orders to activeProd.
	/// It then refills patience, reports the order, frees the item's slot and deactivates or
	/// destroys the item.
	/// </summary>
	void orderDelivery (GameObject deliveryItem,Vector3[] itemPositions, bool[] itemState, int price)
	{
		GameObject customer       		  	= deliveryItem.transform.root.gameObject;
		CustomerController customerCntlr 		= customer.GetComponent<CustomerController> ();

		if (customerCntlr.healthbar.counter > 0)
		{
			// Needs of 1, 2 and 3 all add the same amount to the "Temp"+seat total; a value
			// outside 1 to 3 adds nothing. For example, a price of 40 added to a stored 60 gives
			// 100.
			if (customerCntlr.customerNeeds == 1)
			{
				PlayerPrefs.SetInt ("Temp"+customerCntlr.mySeatIndex,PlayerPrefs.GetInt("Temp"+customerCntlr.mySeatIndex) + price);
			}
			else if (customerCntlr.customerNeeds == 2)
			{
				PlayerPrefs.SetInt ("Temp"+customerCntlr.mySeatIndex,PlayerPrefs.GetInt("Temp"+customerCntlr.mySeatIndex) + price);
			}
			else if (customerCntlr.customerNeeds == 3)
			{
				PlayerPrefs.SetInt ("Temp"+customerCntlr.mySeatIndex,PlayerPrefs.GetInt("Temp"+customerCntlr.mySeatIndex) + price);
			}
			customerCntlr.customerNeeds--;
			customerCntlr.customerNeedProducts.Remove (deliveryItem);
			spritee.sprite                         		 = null;
			deliveryItem.GetComponent<TweenScale>().PlayReverse();
			deliveryItem.SetActive(false);
			// Orders this customer still needs, if visible and missing from activeProd, are added
			// back to it.
			for (int i = 0; i < customerCntlr.customerNeedProducts.Count; i++)
			{
				if (customerCntlr.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(customerCntlr.customerNeedProducts[i]))
				{
					MainGameController.activeProd.Add(customerCntlr.customerNeedProducts[i]);
				}
			}
			customerCntlr.fillCustomerPatience ();
			customerCntlr.orderIsOk_ (customerCntlr.mySeatIndex);
			gameCntlr.itemsServed.Add (gameObject.tag);
			// Frees the slot whose rounded position equals the rounded initialPos, so a small
			// drift still matches. For example, initialPos (120.4, -35.6, 0) and slot (120.0,
			// -36.2, 0) both give (120, -36, 0). The z compared is always that of slot 0.
			for (int i = 0; i < itemPositions.Length; i++)
			{
				if(new Vector3(Mathf.RoundToInt(initialPos.x) ,Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x),
						Mathf.RoundToInt(itemPositions[i].y),Mathf.RoundToInt(itemPositions[0].z)))
				{
					itemState[i] = true;
				}
			}

			// Served tea leaves an empty glass at its slot, built from the Resources prefab and
			// the current tea's sprite and passed to fillEmptyGlass.
			if (gameObject.CompareTag("T"))
			{
				GameObject emptyGlass 					= Instantiate(Resources.Load("_ChineseFood/emptyGlass", typeof(GameObject))) as GameObject;
				emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getTea() + "empty");
				emptyGlass.transform.parent 			= uiRoot.transform;
				emptyGlass.transform.localScale 		= new Vector3(220f, 220f, 0f);
				emptyGlass.transform.localPosition 		= initialPos;
				emptyGlass.GetComponent<AudioSource>().volume = dbcf.getSound();
				gameCntlr.fillEmptyGlass(emptyGlass, true,initialPos,emptyGlass.transform.localScale);
				audioRef.PlayOneShot(teaServed);
			}
			else
			{
				audioRef.PlayOneShot(itemServed);
			}

			// Plates and raw items get their collider box back and are deactivated; tea and soup
			// are destroyed instead.
			if (!gameObject.CompareTag("T") && !gameObject.CompareTag("U"))
			{
				coldr.size    				= coldrSize;
				coldr.center  				= coldrCenter;
				gameObject.SetActive(false);
			}
			else
			{
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// Gives back the plate claim and marks the chicken's station slot free by the same
	/// rounded-position rule as orderDelivery, then deactivates the item.
	/// </summary>
	void ChickenSeat()
	{
		ItemPlacingChinese.plateSelected[chickenIndex]   = true;
		for (int i = 0; i < ItemPlacingChinese.chickenPlatePosition.Length; i++)
		{
			if(new Vector3(Mathf.RoundToInt(initialPos.x) ,Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingChinese.chickenPlatePosition[i].x),
					Mathf.RoundToInt(ItemPlacingChinese.chickenPlatePosition[i].y),Mathf.RoundToInt(ItemPlacingChinese.chickenPlatePosition[0].z)))
			{
				ItemPlacingChinese.tmpChickenPlatePosition[i] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Springroll version of ChickenSeat, using SpringRollIndex and the springroll slot arrays.
	/// </summary>
	void SpringrollSeat()
	{
		ItemPlacingChinese.plateSelected[SpringRollIndex]   = true;
		for (int i = 0; i < ItemPlacingChinese.springrollPlatePosition.Length; i++)
		{
			if(new Vector3(Mathf.RoundToInt(initialPos.x) ,Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingChinese.springrollPlatePosition[i].x),
					Mathf.RoundToInt(ItemPlacingChinese.springrollPlatePosition[i].y),Mathf.RoundToInt(ItemPlacingChinese.springrollPlatePosition[0].z)))
			{
				ItemPlacingChinese.tmpSpringrollPlatePosition[i] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Momos version of ChickenSeat, using momosIndex and the momos slot arrays.
	/// </summary>
	void MomosSeat()
	{
		ItemPlacingChinese.plateSelected[momosIndex]   = true;
		for (int i = 0; i < ItemPlacingChinese.momosPlatePosition.Length; i++)
		{
			if(new Vector3(Mathf.RoundToInt(initialPos.x) ,Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(ItemPlacingChinese.momosPlatePosition[i].x),
					Mathf.RoundToInt(ItemPlacingChinese.momosPlatePosition[i].y),Mathf.RoundToInt(ItemPlacingChinese.momosPlatePosition[0].z)))
			{
				ItemPlacingChinese.tmpMomosPlatePosition[i] = true;
			}
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Finishes a dustbin throw. It puts back an order taken by an interrupted serve, plays the bin
	/// sound and lowers the score, then closes the bin with a punch and the closed sprite. Tea
	/// leaves an empty glass, the item's slot is freed, and the item is reset, deactivated or
	/// destroyed depending on its kind.
	/// </summary>
	void trash (Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
	{
		// searched means StartServing removed an order, which is reinserted at its old index.
		if (searched)
		{
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
		}
		Dustbin.instance.playMusic();
		// productPrice is the item's productRate, so throwing away a "CLOA" plate costs the sum of
		// all four prices.
		gameCntlr.decreaseScoreBoard(productPrice);
		Dustbin.activate                            = false;
		dustbinGlow.SetActive(false);
		iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f,"time",1f)); 
		dustbinSprite.sprite                        = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>("dustBinClose"); 

		if (gameObject.CompareTag("T"))
		{
		GameObject emptyGlass 					    = Instantiate(Resources.Load("_ChineseFood/emptyGlass", typeof(GameObject))) as GameObject;
		emptyGlass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getTea() + "empty");
		emptyGlass.transform.parent 			    = uiRoot.transform;
		emptyGlass.transform.localScale 		    = new Vector3(220f, 220f, 0f);
		emptyGlass.transform.localPosition 		    = initialPos;
		emptyGlass.GetComponent<AudioSource>().volume = dbcf.getSound();
		gameCntlr.fillEmptyGlass(emptyGlass, true,initialPos,emptyGlass.transform.localScale);
		}
		// Same rounded-position slot release as in orderDelivery; empty arrays for tea skip it.
		for (int i = 0; i < itemPositions.Length; i++)
		{
			if(new Vector3(Mathf.RoundToInt(initialPos.x) ,Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x),
					Mathf.RoundToInt(itemPositions[i].y),Mathf.RoundToInt(itemPositions[0].z)))
			{
				itemState[i] = true;
			}
		}
		if (gameObject.name == "L" || gameObject.name == "O" || gameObject.name == "A")
		{
			DisablingSprite();
		}
		else if (!gameObject.CompareTag("T") && !gameObject.CompareTag("U"))
		{
			coldr.size    				            = coldrSize;
			coldr.center  				            = coldrCenter;
			gameObject.transform.position           = initialPos;
			gameObject.SetActive(false);
		}
		else
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Runs on plates only. A dragged item's child tagged "Detection" that overlaps this plate
	/// makes this plate the item's target, so the last plate to report in a frame wins. The plate
	/// then enlarges if zoom is free and it can take that kind of item. For raw items that means no
	/// main dish on the plate and no "Last" in the item's tag; for a topping, the plate's tag must
	/// lack its letter.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (gameObject.name == "Plate" && other.gameObject.transform.parent != null && 
			other.gameObject.CompareTag("Detection") && other.gameObject.transform.parent.GetComponent<MovementChinese>() != null)
		{
			// Writes into the dragged item's component, not this plate's.
			other.gameObject.transform.parent.GetComponent<MovementChinese>().itemMatchingProdDetected = gameObject;
		}

		if (zoom && gameObject.name == "Plate")
		{
			if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && (!(gameObject.tag.Contains ("C") || 
				gameObject.tag.Contains ("S") || gameObject.tag.Contains ("M"))) && 
				(!other.transform.parent.gameObject.tag.Contains ("Last")))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "SpringrollDetection" && gameObject.name == "Plate" && (!(gameObject.tag.Contains ("C") || 
				gameObject.tag.Contains ("S") || gameObject.tag.Contains ("M"))) && 
				(!other.transform.parent.gameObject.tag.Contains ("Last")))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "MomosDetection" && gameObject.name == "Plate" && (!(gameObject.tag.Contains ("C") || 
				gameObject.tag.Contains ("S") || gameObject.tag.Contains ("M"))) && 
				(!other.transform.parent.gameObject.tag.Contains ("Last")))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "OnionDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("O"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("L"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("A"))
			{
				zoomInPlate();
			}
		}
	}

	/// <summary>
	/// Any detector leaving a plate shrinks that plate and frees zoom.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "SpringrollDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "MomosDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "OnionDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
	}


	/// <summary>
	/// Adds plateZoomScale to the base scale of the platePosition entry that equals the plate's
	/// localPosition, and takes the shared zoom flag. Only the first six entries are checked; a
	/// plate at any other position neither scales nor clears zoom.
	/// </summary>
	public void zoomInPlate()
		{
			if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[0])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[0] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[1])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[1] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[2])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[2] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[3])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[3] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[4])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[4] + ItemPlacingChinese.plateZoomScale;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[5])
			{
				zoom = false;
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[5] + ItemPlacingChinese.plateZoomScale;
			}
		}

		/// <summary>
		/// Restores the base scale for the matching slot and frees zoom. A plate not at one of
		/// those six positions leaves zoom unchanged.
		/// </summary>
		public void zoomOutPlate()
		{
			if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[0])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[0];
				zoom = true;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[1])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[1];
				zoom = true;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[2])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[2];
				zoom = true;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[3])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[3];
				zoom = true;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[4])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[4];
				zoom = true;
			}
			else if (gameObject.transform.localPosition == ItemPlacingChinese.platePosition[5])
			{
				gameObject.transform.localScale = ItemPlacingChinese.plateScale[5];
				zoom = true;
			}
		}
}
