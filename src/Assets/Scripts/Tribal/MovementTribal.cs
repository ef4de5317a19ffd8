/*
 * Controls one draggable object (a plate, a fish or chicken piece, a topping, or an item held in
 * TribalInstantMachine slots) until it lands on a plate, fills a customer order or goes to the
 * dustbin. Entry methods such as CheckFishPlacement, AddLemonToPlates, ServeItem and
 * ThrowToDustbin call UpdateSortingLayer and CalculateProductRate, then start an iTween move whose
 * oncomplete message names Itemsmatching, OrdersChecking or CheckingDustbin. Those handlers free
 * the item's slot in static position and bool arrays by matching its rounded initialPos, then
 * hide, destroy or tween the object home. Plates report themselves to nearby items from
 * OnTriggerStay, and fish and chicken run a 10-second timer that retags them LastFish or
 * LastChicken and swaps their sprite.
 */
using UnityEngine;
using System.Collections;

public class MovementTribal : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance: zoomInPlate sets it false and zoomOutPlate sets it true, and
	/// OnTriggerStay only enlarges a plate while it is true, so OnTriggerStay enlarges no second
	/// plate until the first is zoomed out.
	/// </summary>
	public static bool zoom = true;

	/// <summary>
	/// Home position, used as the target of every return tween. After rounding, it is also the key
	/// that finds this item's slot in the arrays used by trash, orderDelivery, FishSeat,
	/// ChickenSeat and DestroyBambooRice. OnEnable does not assign it, so it must be set from
	/// outside or in the Inspector.
	/// </summary>
	public Vector3 initialPos;

	/// <summary>
	/// Local position captured when a return tween starts, used as that tween's from value.
	/// </summary>
	Vector3 finalPos;

	DBTribal dbtf;

	/// <summary>
	/// Price computed by CalculateProductRate, later passed to orderDelivery as earnings or to
	/// trash as the score deduction.
	/// </summary>
	int productRate;

	public GameObject gameController, uiRoot;

	/// <summary>
	/// Loop flags of the timer coroutines; setting one false ends its loop on the next frame.
	/// </summary>
	public bool startFishBurstTime, startChickenBurstTime;
	
	/// <summary>
	/// Collider size and center as they were at OnEnable, restored wherever UpdateSortingLayer's
	/// enlargement is undone.
	/// </summary>
	Vector3 coldrSize, coldrCenter;

	GameObject dustBinCloseObj, dustbinGlow;

	/// <summary>
	/// Handles of the colour-cycle coroutines, kept so the pause and timer code can stop exactly
	/// that coroutine.
	/// </summary>
	Coroutine fishColour, chickenColour;			

	/// <summary>
	/// Seconds accumulated toward the timer threshold. Only OnEnable resets them, so a pause keeps
	/// the total: a fish paused at 7 s and resumed reaches the 10 s threshold after 3 more seconds.
	/// </summary>
	float fishBurstTime, chickenBurstTime;			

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

	/// <summary>
	/// Shared AudioSource of GlobalAudioSource; every sound here is a PlayOneShot on it, so Pause
	/// and UnPause affect everything it plays.
	/// </summary>
	AudioSource audioRef;

	/// <summary>
	/// Set together with zoomed by UpdateSortingLayer; InitialSortingLayer undoes the changes only
	/// when both are true.
	/// </summary>
	bool sortingLayer;

	/// <summary>
	/// Guards UpdateSortingLayer against applying its changes twice before InitialSortingLayer
	/// restores them.
	/// </summary>
	bool zoomed;
	
	/// <summary>
	/// True after DisablingSprite has snapped an L or G item home, which tells RR to skip its
	/// return tween; UpdateSortingLayer clears it.
	/// </summary>
	bool itemReset;

	/// <summary>
	/// Sorting order read in OnEnable, restored after the raised order 10 used while an item is
	/// moving.
	/// </summary>
	public int initialSortingOrder;

	TweenPosition tweenPos;

	TweenScale tweenScale;
	
	MainGameController gameCntlr;

	SpriteRenderer spritee, dustbinSprite;

	/// <summary>
	/// child4 is fetched only for the FreshFish or FreshChicken tags, and child0 only for the names
	/// L, G and BambooRice(Clone); for other objects they stay unassigned.
	/// </summary>
	BoxCollider coldr, child4, child0;

	/// <summary>
	/// Indices into ItemPlacingTribal.plateSelected that are cleared when this item heads to a
	/// plate, so the handlers that finish the move can set the same entry back to true.
	/// </summary>
	int bambooRiceIndex;

	int fishIndex, chickenIndex;

	/// <summary>
	/// Set when ServeItem starts a serve so that its loop starts no second one; OrdersChecking
	/// clears it.
	/// </summary>
	bool searched;

	/// <summary>
	/// True while this object is being served; the placement checks skip any plate whose instance
	/// has it set.
	/// </summary>
	bool isTweening;

	/// <summary>
	/// Set when a placement move starts, so later loop indices in the same call start no further
	/// move; Itemsmatching and ItemThrowingToDustbin clear it.
	/// </summary>
	bool isItemBusy;

	/// <summary>
	/// The order removed from MainGameController.activeProd and its former index, kept so
	/// OrdersChecking can put it back in place if the serve finds no target.
	/// </summary>
	GameObject dummyObj;

	int dummyObjIndex;

	/// <summary>
	/// productDetected is read by OrdersChecking after a serve move. itemMatchingProdDetected is
	/// the plate that last reported itself in OnTriggerStay, and Itemsmatching reads it.
	/// </summary>
	[HideInInspector]
	public GameObject productDetected, itemMatchingProdDetected;

	/// <summary>
	/// Runs on every activation, so the cached components and collider values are refreshed each
	/// time a pooled object is reused, and both timers restart from zero.
	/// </summary>
	void OnEnable(){

		dbtf = GameObject.Find("DBMS").GetComponent<DBTribal>();

		dustBinCloseObj = GameObject.Find("Dustbin");

		// Read before anything here changes the order. For L and G, this means the value restored
		// later is the authored one, not the -3 set at the end of this method.
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;

		coldr = gameObject.GetComponent<BoxCollider>();
		// Captured before UpdateSortingLayer can resize the collider, giving the size and center
		// to restore later.
		coldrSize = coldr.size;
		coldrCenter = coldr.center;

		isTweening = false;

		searched = false;

		tweenPos = gameObject.GetComponent<TweenPosition>();

		// TweenScale is optional; tweenScale stays null when the object has none, and OnDisable
		// checks for that.
		if (GetComponent<TweenScale> () != null) {
						tweenScale = GetComponent<TweenScale> ();
				}

		spritee = gameObject.GetComponent<SpriteRenderer>();

		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();

		// Child index 1 of the Dustbin object is the glow that trash turns off.
		dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;

		zoomed = false;

		fishBurstTime = 0;

		chickenBurstTime = 0;

		// A gameController set in the Inspector takes precedence over the scene lookup by name.
		if (gameController != null) {
						gameCntlr = gameController.GetComponent<MainGameController> ();
				} else {
						gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
				}


		// On these objects, child index 4 must carry a BoxCollider; the picking and releasing
		// methods toggle it.
		if(gameObject.CompareTag("FreshFish")||gameObject.CompareTag("FreshChicken"))
			child4 = gameObject.transform.GetChild(4).gameObject.GetComponent <BoxCollider>();

		if(gameObject.name == "L" || gameObject.name == "G" || gameObject.name == "BambooRice(Clone)")
			child0 = gameObject.transform.GetChild(0).gameObject.GetComponent <BoxCollider>();

		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource> ();

		// Each activation resets the shared source's volume to the sound setting stored in
		// DBTribal.
		audioRef.volume = dbtf.getSound ();

		if(uiRoot == null)
			uiRoot = GameObject.Find("UI Root");

		if(gameObject.name == "L" || gameObject.name == "G")
		{
			// L and G start at order -3; UpdateSortingLayer raises them to 10 and enables their
			// sprite while they are in use.
			spritee.sortingOrder = -3;
		}
	}


	/// <summary>
	/// Returns the object to its rest state as it is deactivated. Its colour goes back to white.
	/// Plates get back their order, their collider size and a kinematic Rigidbody, while other
	/// objects have their collider turned off. Both tweens are replayed toward their start.
	/// </summary>
	void OnDisable()
	{
		spritee.color = new Color(1, 1, 1, 1);

			if(gameObject.name == "Plate")
			{
				spritee.sortingOrder = initialSortingOrder;

				coldr.size = coldrSize;

				// AddRigidbody gives the plate a Rigidbody that ignores gravity and physics
				// forces.
				if(gameObject.GetComponent<Rigidbody>() == null)
					AddRigidbody();
			}
		else
			coldr.enabled = false;

		if(gameObject.GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
			AddRigidbody();

		if(tweenScale != null)
		{
			tweenScale.ResetToBeginning();

			tweenScale.PlayForward();
		}

		if(tweenPos != null)
		{
			finalPos = transform.localPosition;

			// With zero duration, the tween from the current local position to initialPos finishes
			// on its first update instead of animating.
			tweenPos.duration = 0f;

			tweenPos.ResetToBeginning();

			tweenPos.from = finalPos;
			tweenPos.to = initialPos;

			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// Raises the sprite to order 10. Depending on the object, it then enlarges or shrinks the
	/// collider and enables child colliders. Finally it marks the object zoomed, so a second call
	/// does nothing until InitialSortingLayer runs.
	/// </summary>
	public void UpdateSortingLayer()
	{
		if (zoomed == false) {

			itemReset = false;

			sortingLayer = true;

			spritee.sortingOrder = 10;			

			if (gameObject.name == "Plate" || gameObject.CompareTag("B") || gameObject.CompareTag("O")) {
								// Only y and the center's y depend on the stored values. Example:
								// with coldrSize (0.6, 0.5, 1) and coldrCenter (0, 0.1, 0), the
								// collider becomes (1.0, 1.5, 0.2), centred at (0, 0.4, 0).
								coldr.size = new Vector3 (1.0f, coldrSize.y + 1.0f, 0.2f);

								coldr.center = new Vector3 (coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);
						}

			// For the FreshFish and FreshChicken names, zoomed is set only when the tag is
			// Fish/LastFish or Chicken/LastChicken; with any other tag it stays false.
			if(gameObject.name == "FreshFish")
			{
				if(gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
					zoomed = true;
			}
			else if(gameObject.name == "FreshChicken")
			{
				if(gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
					zoomed = true;
			}
			else if(gameObject.name == "L" || gameObject.name == "G")
			{
				// L and G shrink their own collider to a 0.2 cube and let child 0 take hits, and
				// they show the sprite that was placed at order -3.
				coldr.size = new Vector3(0.2f, 0.2f, 0.2f);

				child0.enabled = true;
				
				zoomed = true;

				spritee.enabled = true;
			}
			else
			{
				if(gameObject.name == "BambooRice(Clone)")
				{
					child0.enabled = true;
				}

				zoomed = true;
			}
		}
	}

	/// <summary>
	/// When both flags are set, reverses UpdateSortingLayer by restoring the order, the collider
	/// values and the child-collider state. It then plays a drop sound chosen by tag, whether or
	/// not anything was restored.
	/// </summary>
	public void InitialSortingLayer()
	{
		if (sortingLayer == true && zoomed == true) {

						spritee.sortingOrder = initialSortingOrder;
				
						// Only plates play plateSound here; B and O restore their collider without
						// a sound.
						if (gameObject.name == "Plate") {

						audioRef.PlayOneShot(plateSound);

								coldr.size = coldrSize;
								coldr.center = coldrCenter;
						} else if (gameObject.CompareTag("B") || gameObject.CompareTag("O")) {
								coldr.size = coldrSize;
								coldr.center = coldrCenter;
						}

			if(gameObject.name == "FreshFish")
			{
				if(gameObject.CompareTag("Fish") || gameObject.CompareTag("LastFish"))
					zoomed = false;
			}
			else if(gameObject.name == "FreshChicken")
			{
				if(gameObject.CompareTag("Chicken") || gameObject.CompareTag("LastChicken"))
					zoomed = false;
			}
			else if(gameObject.name == "L" || gameObject.name == "G")
			{
				coldr.size = coldrSize;

				child0.enabled = false;

				zoomed = false;

				spritee.enabled = false;
			}
			else
			{
				if(gameObject.name == "BambooRice(Clone)")
				{
					child0.enabled = false;
				}

				zoomed = false;
			}

			sortingLayer = false;
		}

		// Sits outside the flag check, so the drop sound plays on every call.
		if (this.gameObject.CompareTag ("Fish") || this.gameObject.CompareTag ("LastFish")) {
						audioRef.PlayOneShot (itemDrop);
				} else if (this.gameObject.CompareTag ("Chicken") || this.gameObject.CompareTag ("LastChicken")) {
						audioRef.PlayOneShot (itemDrop);
				} else if (this.gameObject.CompareTag ("C")) {
						audioRef.PlayOneShot (cupDrop);
				} else if (this.gameObject.CompareTag ("LastFish") || this.gameObject.CompareTag ("LastChicken")) {
						audioRef.UnPause ();
				}
	}

	/// <summary>
	/// Maps the current tag to a price from DBTribal, and combined tags add up their parts.
	/// Example: if the fish, lemon and green-chilli prices are 30, 5 and 5, the tag FLG gives 40. A
	/// tag not listed leaves productRate as it was. Fish and chicken also play the lift sound here.
	/// </summary>
	public void CalculateProductRate()
	{
		if (this.gameObject.CompareTag ("B")) {
						productRate = dbtf.getButterMilkPrice ();

		} else if (this.gameObject.CompareTag ("F")) {
						productRate = dbtf.getFishPrice ();

		} else if (this.gameObject.CompareTag ("L")) {
						productRate = dbtf.getLemonPrice ();

		} else if (this.gameObject.CompareTag ("O")) {
						productRate = dbtf.getCoconutPrice ();

		} else if (this.gameObject.CompareTag ("C")) {
						productRate = dbtf.getChickenPrice ();

		} else if (this.gameObject.CompareTag ("G")) {
						productRate = dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("BR") || this.gameObject.CompareTag ("R")) {
						productRate = dbtf.getBambooRicePrice ();

		} else if (this.gameObject.CompareTag ("FL")) {
						productRate = dbtf.getFishPrice () + dbtf.getLemonPrice ();

		} else if (this.gameObject.CompareTag ("FG")) {
						productRate = dbtf.getFishPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("LG")) {
						productRate = dbtf.getLemonPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("RL")) {
						productRate = dbtf.getBambooRicePrice () + dbtf.getLemonPrice ();

		} else if (this.gameObject.CompareTag ("RG")) {
						productRate = dbtf.getBambooRicePrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("RLG")) {
						productRate = dbtf.getBambooRicePrice () + dbtf.getLemonPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("FLG")) {
						productRate = dbtf.getFishPrice () + dbtf.getLemonPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("CL")) {
						productRate = dbtf.getChickenPrice () + dbtf.getLemonPrice ();

		} else if (this.gameObject.CompareTag ("CG")) {
						productRate = dbtf.getChickenPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("CLG")) {
						productRate = dbtf.getChickenPrice () + dbtf.getLemonPrice () + dbtf.getGreenChilliPrice ();

		} else if (this.gameObject.CompareTag ("Fish") || this.gameObject.CompareTag ("LastFish")) {
						productRate = dbtf.getFishPrice ();

						audioRef.PlayOneShot (itemLift);

				} else if (this.gameObject.CompareTag ("Chicken") || this.gameObject.CompareTag ("LastChicken")) {
						productRate = dbtf.getChickenPrice ();

						audioRef.PlayOneShot (itemLift);
				}

		// LastFish and LastChicken pause the shared AudioSource, which also stops the lift sound
		// just started.
		if (this.gameObject.CompareTag ("LastFish") || this.gameObject.CompareTag ("LastChicken")) {
						audioRef.Pause ();
				}
	}

	/// <summary>
	/// Re-enables the main collider except on the FreshFish or FreshChicken tags, and turns off
	/// child 4 on Fish or Chicken.
	/// </summary>
	public void EnablingBoxCollider()
	{
		if(gameObject.CompareTag("FreshFish") || gameObject.CompareTag("FreshChicken"))
		{
			coldr.enabled = false;
		}
		else
			coldr.enabled = true;

		if(gameObject.CompareTag("Fish") || gameObject.CompareTag("Chicken"))
		{
			child4.enabled = false;
		}
	}

	/// <summary>
	/// Sends a fish to a plate that meets every condition: the plate is active, selected in
	/// ItemPlacingTribal.plateSelected, not tweening, and has no F, C or R in its tag. The fish
	/// must not be busy or tagged FreshFish or LastFish. An index that fails the test calls
	/// PunchItem.
	/// </summary>
	public void CheckFishPlacement()
	{
		for(int i = 0; i < DBTribal.instance.plates.Length; i++)
		{
			if ( DBTribal.instance.plates[i].activeInHierarchy && ItemPlacingTribal.plateSelected[i] && !(DBTribal.instance.plates[i].tag.Contains("F")) && !(DBTribal.instance.plates[i].tag.Contains("C")) && !(DBTribal.instance.plates[i].tag.Contains("R"))
			    && !isItemBusy && !gameObject.CompareTag("FreshFish") && !gameObject.CompareTag("LastFish") && !(DBTribal.instance.plates[i].GetComponent<MovementTribal>().isTweening) )
			{
					isItemBusy = true;

					fishIndex = i;
					// Clearing the plate's selected flag keeps other items from choosing it during
					// the move; FishSeat or Reposition sets it back through fishIndex.
					ItemPlacingTribal.plateSelected[fishIndex] = false;

					UpdateSortingLayer();

					CalculateProductRate();

					FishPicking();

					// iTween calls pauseBurstingFish when the move starts, which halts the timer
					// and colour cycle on the way. It sends Itemsmatching by message when the 0.2
					// s move ends.
					iTween.MoveTo(gameObject, iTween.Hash("position", DBTribal.instance.plates[i].transform.position, "time", .2f, "onstart", "pauseBurstingFish", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same test and flow as CheckFishPlacement, for chicken: it stores chickenIndex and pauses the
	/// chicken timer.
	/// </summary>
	public void CheckChickenPlacement()
	{
		for(int i = 0; i < DBTribal.instance.plates.Length; i++)
		{
			if ( DBTribal.instance.plates[i].activeInHierarchy && ItemPlacingTribal.plateSelected[i] && !(DBTribal.instance.plates[i].tag.Contains("F")) && !(DBTribal.instance.plates[i].tag.Contains("C")) && !(DBTribal.instance.plates[i].tag.Contains("R"))
			    && !isItemBusy && !gameObject.CompareTag("FreshChicken") && !gameObject.CompareTag("LastChicken") && !(DBTribal.instance.plates[i].GetComponent<MovementTribal>().isTweening) )
			{
						isItemBusy = true;

						chickenIndex = i;
						ItemPlacingTribal.plateSelected[chickenIndex] = false;

						UpdateSortingLayer();

						CalculateProductRate();

						ChickenPicking();

						iTween.MoveTo(gameObject, iTween.Hash("position", DBTribal.instance.plates[i].transform.position, "time", .2f, "onstart", "pauseBurstingChicken", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same plate test as for fish and chicken, without the exclusion on the item's own tag. The
	/// Rigidbody is removed before the move, and Itemsmatching later either destroys the rice or
	/// sends it home.
	/// </summary>
	public void CheckBambooRicePlacement()
	{
		for(int i = 0; i < DBTribal.instance.plates.Length; i++)
		{
			if ( DBTribal.instance.plates[i].activeInHierarchy && ItemPlacingTribal.plateSelected[i] && !(DBTribal.instance.plates[i].tag.Contains("F")) && !(DBTribal.instance.plates[i].tag.Contains("C")) && !(DBTribal.instance.plates[i].tag.Contains("R"))
			    && !isItemBusy && !(DBTribal.instance.plates[i].GetComponent<MovementTribal>().isTweening) )
			{
				isItemBusy = true;

				bambooRiceIndex = i;
				
				ItemPlacingTribal.plateSelected[bambooRiceIndex] = false;

				UpdateSortingLayer();

				CalculateProductRate();
				
				if(gameObject.GetComponent<Rigidbody>() != null)
					Destroy(gameObject.GetComponent<Rigidbody>());
				
				StartCoroutine(AddingBambooRiceToPlate(DBTribal.instance.plates[i].transform.position));
			}
			else
			{
				PunchItem();
			}
		}
	}				

	/// <summary>
	/// WaitForSeconds(0) still yields, so the move starts on a later frame rather than inside the
	/// placement loop.
	/// </summary>
	IEnumerator AddingBambooRiceToPlate(Vector3 pos)
	{
		yield return new WaitForSeconds(0f);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", .2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
	}
	
	/// <summary>
	/// Sends a lemon to any active, non-tweening plate whose tag has no L and is not the Plates tag
	/// that Itemsmatching treats as the starting plate. plateSelected is neither checked nor
	/// changed.
	/// </summary>
	public void AddLemonToPlates()
	{
		for(int i = 0; i < DBTribal.instance.plates.Length; i++)
		{
			if ( DBTribal.instance.plates[i].activeInHierarchy && !(DBTribal.instance.plates[i].tag.Contains("L")) && !isItemBusy && !(DBTribal.instance.plates[i].GetComponent<MovementTribal>().isTweening) && !(DBTribal.instance.plates[i].CompareTag("Plates")) )
			{	
					isItemBusy = true;

					UpdateSortingLayer();

					CalculateProductRate();

					iTween.MoveTo(gameObject, iTween.Hash("position", DBTribal.instance.plates[i].transform.position, "time", .2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same as AddLemonToPlates for green chilli, testing the plate's tag for G.
	/// </summary>
	public void AddGreenChilliToPlates()
	{
		for(int i = 0; i < DBTribal.instance.plates.Length; i++)
		{
			if ( DBTribal.instance.plates[i].activeInHierarchy && !(DBTribal.instance.plates[i].tag.Contains("G")) && !isItemBusy && !(DBTribal.instance.plates[i].GetComponent<MovementTribal>().isTweening) && !(DBTribal.instance.plates[i].CompareTag("Plates")) )
			{
					isItemBusy = true;

					UpdateSortingLayer();
											
					CalculateProductRate();
					
					iTween.MoveTo(gameObject, iTween.Hash("position", DBTribal.instance.plates[i].transform.position, "time", .2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}
	
	/// <summary>
	/// Plays a 1 s punch of 300 on x and y when an action is refused; L and G punch their parent
	/// instead of themselves.
	/// </summary>
	void PunchItem()
	{
		GameObject child = null;
		float childScale = 0.0f;
		if(gameObject.name == "L" || gameObject.name == "G" )
		{
			child = transform.parent.gameObject;
		}
		else
		{
			child = gameObject;
		}
			
		childScale = 300.0f;
		
		iTween.PunchScale(child, iTween.Hash(	"x", childScale,
		                                          "y", childScale,
		                                          "time", 1.0f ));
		
	}

	/// <summary>
	/// Finds the first active order in MainGameController.activeProd that has this item's tag and
	/// starts serving it, unless the game has finished. The searched flag stops a second match in
	/// the same loop.
	/// </summary>
	public void ServeItem()
	{
		// Logs every pending order tag to the console before matching.
		for (int  i= 0; i < MainGameController.activeProd.Count; i++) {
			print(MainGameController.activeProd[i].tag);
		}
		for(int i = 0; i < MainGameController.activeProd.Count; i++)
		{
			if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag
			 && !searched 
			    && !MainGameController.instance.gameFinished)
			{
				isTweening = true;

				searched = true;

				// The collider stays off for the first 0.15 s of the move, after which
				// StartServing turns it back on.
				coldr.enabled = false;

				Destroy(gameObject.GetComponent<Rigidbody>());

                UpdateSortingLayer();
				
				CalculateProductRate();				

				// StartCoroutine runs StartServing up to its first yield at once, so the order
				// leaves activeProd before this loop reads its next index.
				StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
			}
			else if(i == MainGameController.activeProd.Count - 1)
			{
				// Reached for the final index when that entry was not served; an empty list is
				// handled after the loop.
				PunchItem();
			}
		}

		if (MainGameController.activeProd.Count == 0) {
			PunchItem();
		}
	}	

	/// <summary>
	/// Takes the order off activeProd so that no other item can target it, then moves onto it in
	/// 0.3 s with OrdersChecking as the completion message. The collider comes back 0.15 s in,
	/// halfway through the move.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj)
	{
		dummyObjIndex = index;

		dummyObj = obj;

		print("item removing --------------- " + obj.tag);

		MainGameController.activeProd.Remove(obj);

		yield return new WaitForSeconds(0f);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", .3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));

		yield return new WaitForSeconds(0.15f);

		coldr.enabled = true;
	}

	/// <summary>
	/// Serves the first order whose tag equals this item's tag. Otherwise, an item not tagged
	/// Plates loses its Rigidbody and heads for the dustbin. With no pending orders it goes
	/// straight down the dustbin path, and a Plates-tagged object is left alone.
	/// </summary>
	public void ThrowToDustbin()
	{
		if (MainGameController.activeProd.Count > 0) {
						for (int i = 0; i < MainGameController.activeProd.Count; i++) {
								if (MainGameController.activeProd [i].tag == gameObject.tag) {
										Destroy (gameObject.GetComponent<Rigidbody> ());
				
										UpdateSortingLayer ();
				
										CalculateProductRate ();
				
										StartCoroutine (StartServing (i, MainGameController.activeProd [i]));
										// The break stops the loop so that only one order is
										// served.
										break;
								} else if (!gameObject.CompareTag ("Plates")) {
					if (gameObject.GetComponent<Rigidbody> () != null)
											Destroy (gameObject.GetComponent<Rigidbody> ());
										
										UpdateSortingLayer ();
				
										CalculateProductRate ();

										StartCoroutine (ItemThrowingToDustbin ());
				}

						}
				} else if (!gameObject.CompareTag ("Plates")) {
			if (gameObject.GetComponent<Rigidbody> () != null)
						Destroy (gameObject.GetComponent<Rigidbody> ());

						UpdateSortingLayer ();

						CalculateProductRate ();

						StartCoroutine (ItemThrowingToDustbin ());
				}
	}      

	/// <summary>
	/// Only items tagged LastFish or LastChicken can be thrown away through this method.
	/// </summary>
	public void ThrowBurntItemToDustbin()
	{
		if(gameObject.tag == "LastFish" || gameObject.tag == "LastChicken")
		{
			if(gameObject.GetComponent<Rigidbody>() != null)
				Destroy(gameObject.GetComponent<Rigidbody>());		
		    
			UpdateSortingLayer();
				
			CalculateProductRate();
			
			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Clears isItemBusy first so the item can be placed again. The target is the dustbin's
	/// position offset by (0.8, 1.8, 0), reached in 0.3 s before CheckingDustbin runs.
	/// </summary>
	IEnumerator ItemThrowingToDustbin()
	{
		if (isItemBusy) {
						isItemBusy = false;
				}

		yield return new WaitForSeconds(0f);
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0), "time", .3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
	}
	
	/// <summary>
	/// The Rigidbody is kinematic and ignores gravity, so it moves only when code moves it. A
	/// Rigidbody on one of two colliders is what lets Unity send trigger callbacks such as
	/// OnTriggerStay.
	/// </summary>
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody>();
		
		Rigidbody rb = GetComponent<Rigidbody>();
		
		rb.useGravity = false;
		
		rb.isKinematic = true;
	}

	/// <summary>
	/// Starts the fish timer with a threshold of 10 seconds of accumulated time.
	/// </summary>
	public void generateBurstFishMthd() {
		StartCoroutine(generateBurstFish(10));
	}
	
	/// <summary>
	/// Runs only when the object is active, because Unity does not start coroutines on an inactive
	/// object; the handle is kept for StopCoroutine.
	/// </summary>
	public void StartFishColorChanging()
	{
		if(gameObject.activeInHierarchy)
		{
			fishColour = StartCoroutine(meatColorChanging(gameObject));
		}
	}
	
	/// <summary>
	/// Called by iTween when the move to a plate starts. Only Fish, not LastFish, stops its colour
	/// cycle and timer, and its colour goes back to white. fishBurstTime keeps its value.
	/// </summary>
	public void pauseBurstingFish()
	{
		if(gameObject.CompareTag("Fish"))
		{
			StopCoroutine(fishColour);
			
			startFishBurstTime = false;
			
			spritee.color = new Color(1, 1, 1, 1);
		}
	}
	
	/// <summary>
	/// Restarts the timer from the accumulated fishBurstTime, and restarts the colour cycle, again
	/// only for Fish.
	/// </summary>
	public void resumeBurstingFish()
	{
		if(gameObject.CompareTag("Fish"))
		{
			startFishBurstTime = true;
			
			if(gameObject.activeInHierarchy)
				StartCoroutine(generateBurstFish(10));
			
			StartFishColorChanging();
		}
	}
	
	/// <summary>
	/// Enables child 4's collider through both a fresh lookup and the cached child4, and resets the
	/// colour to white.
	/// </summary>
	public void FishPicking()
	{
		gameObject.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
		
		spritee.color = new Color(1, 1, 1, 1);

		child4.enabled = true;
	}
	
	public void FishReleasing()
	{
		child4.enabled = false;
	}
	
	/// <summary>
	/// Adds each frame's Time.deltaTime to fishBurstTime until the total reaches time. While
	/// MainGameController.overBurntProtection is true the total keeps growing, so the change
	/// happens on the first frame the protection is off.
	/// </summary>
	IEnumerator generateBurstFish(float time)
	{
		startFishBurstTime = true;
		
		while(startFishBurstTime)
		{
			fishBurstTime += Time.deltaTime;
			
			if(fishBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string burstItem = null;

				// The sprite name is chosen from the fish value stored in DBTribal; each of the
				// four listed values maps to itself with "last" appended.
				if(dbtf.getFish() == "F0")
				{
					burstItem = "F0last";
				}
				else if(dbtf.getFish() == "F1")
				{
					burstItem = "F1last";
				}
				else if(dbtf.getFish() == "F2")
				{
					burstItem = "F2last";
				}
				else if(dbtf.getFish() == "F3"){
					burstItem = "F3last";
				}
					
				// Ends the loop, stops the colour cycle and retags the object LastFish, which
				// CheckFishPlacement refuses and ThrowBurntItemToDustbin accepts.
				startFishBurstTime = false;
				
				StopCoroutine(fishColour);
				
				transform.tag = "LastFish";

				audioRef.PlayOneShot(afterBurn);
				
				// Of the first four children, only child 2 is left active.
				transform.GetChild(0).gameObject.SetActive(false);
				
				transform.GetChild(1).gameObject.SetActive(false);
				
				transform.GetChild(2).gameObject.SetActive(true);
				
				transform.GetChild(3).gameObject.SetActive(false);
				
				spritee.color = new Color(1, 1, 1, 1);

				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(burstItem);
			}
			
			yield return 0;
		}
	}	

	/// <summary>
	/// Chicken counterpart of generateBurstFishMthd, with the same 10-second threshold.
	/// </summary>
	public void generateBurstChickenMthd() {
		StartCoroutine(generateBurstChicken(10));
	}

	public void StartChickenColorChanging()
	{
		if(gameObject.activeInHierarchy)
		{
			chickenColour = StartCoroutine(meatColorChanging(gameObject));
		}
	}
	
	/// <summary>
	/// Chicken counterpart of pauseBurstingFish: it stops chickenColour and keeps chickenBurstTime.
	/// </summary>
	public void pauseBurstingChicken()
	{
		if(gameObject.CompareTag("Chicken"))
		{
			StopCoroutine(chickenColour);
			
			startChickenBurstTime = false;
			
			spritee.color = new Color(1, 1, 1, 1);
		}
	}
	
	/// <summary>
	/// Chicken counterpart of resumeBurstingFish, continuing from the accumulated chickenBurstTime.
	/// </summary>
	public void resumeBurstingChicken()
	{
		if(gameObject.CompareTag("Chicken"))
		{
			startChickenBurstTime = true;
			
			if(gameObject.activeInHierarchy)
				StartCoroutine(generateBurstChicken(10));
			
			StartChickenColorChanging();
		}
	}
	
	/// <summary>
	/// Same as FishPicking, for chicken.
	/// </summary>
	public void ChickenPicking()
	{
		gameObject.transform.GetChild(4).GetComponent<BoxCollider>().enabled = true;
		
		spritee.color = new Color(1, 1, 1, 1);
		
		child4.enabled = true;
	}
	
	public void ChickenReleasing()
	{
		child4.enabled = false;
	}
	
	/// <summary>
	/// Uses the same accumulation and overBurntProtection rule as generateBurstFish. On reaching
	/// time, the piece is retagged LastChicken and shows the sprite chosen from DBTribal's chicken
	/// value.
	/// </summary>
	IEnumerator generateBurstChicken(float time)
	{
		startChickenBurstTime = true;
		
		while(startChickenBurstTime)
		{
			chickenBurstTime += Time.deltaTime;
			
			if(chickenBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string burstItem = null ;
				
				if(dbtf.getChicken() == "C0")
				{
					burstItem = "C0last";
				}
				else if(dbtf.getChicken() == "C1")
				{
					burstItem = "C1last";
				}
				else if(dbtf.getChicken() == "C2")
				{
					burstItem = "C2last";
				}
				else if(dbtf.getChicken() == "C3"){
					burstItem = "C3last";
				}
				
				startChickenBurstTime = false;
				
				StopCoroutine(chickenColour);
				
				transform.tag = "LastChicken";
				
				audioRef.PlayOneShot(afterBurn);
				
				transform.GetChild(0).gameObject.SetActive(false);
				
				transform.GetChild(1).gameObject.SetActive(false);
				
				transform.GetChild(2).gameObject.SetActive(true);
				
				transform.GetChild(3).gameObject.SetActive(false);
				
				spritee.color = new Color(1, 1, 1, 1);

				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(burstItem);
			}
			
			yield return 0;
		}
	}

	/// <summary>
	/// Cycles the sprite colour through six steps of 0.2 s each. Each step raises all three
	/// channels and the last is white, so one pass lasts 1.2 s. It loops until stopped through the
	/// saved handle, or until deactivating the object ends its coroutines.
	/// </summary>
	public IEnumerator meatColorChanging(GameObject meat)
	{
		SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();

		while(!ReferenceEquals(meat, null))
		{
			meatSprite.color = new Color(0.6235f, 0.1137f, 0.1137f, 1);
		
			yield return new WaitForSeconds(0.2f);

			if(!ReferenceEquals(meat, null))
			meatSprite.color = new Color(0.7294f, 0.2313f, 0.2313f, 1);

			yield return new WaitForSeconds(0.2f);

			if(!ReferenceEquals(meat, null))
			meatSprite.color = new Color(0.8156f, 0.4313f, 0.4313f, 1);

			yield return new WaitForSeconds(0.2f);

			if(!ReferenceEquals(meat, null))
			meatSprite.color = new Color(0.8823f, 0.5921f, 0.5921f, 1);

			yield return new WaitForSeconds(0.2f);

			if(!ReferenceEquals(meat, null))
			meatSprite.color = new Color(0.9254f, 0.7843f, 0.7843f, 1);

			yield return new WaitForSeconds(0.2f);

			if(!ReferenceEquals(meat, null))
			meatSprite.color = new Color(1, 1, 1, 1);

			yield return new WaitForSeconds(0.2f);
		}
		
		yield return 0;
	}
	
	/// <summary>
	/// Public entry point that forwards to RR.
	/// </summary>
	public void ReleaseAndReposition()
	{
			RR();
	}

	/// <summary>
	/// Drops the item: plates get a kinematic Rigidbody back, and the main collider and child
	/// colliders are disabled.
	/// </summary>
	void RR()
	{
		if(gameObject.GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
			AddRigidbody();
		
		coldr.enabled = false;
		
		if(gameObject.CompareTag("Fish") || gameObject.CompareTag("Chicken"))
		{
			child4.enabled = false;
		}
		
		if(gameObject.name == "B" || gameObject.name == "S" || gameObject.name == "U"||
		   gameObject.name == "T" || gameObject.name == "BambooRice(Clone)" 	)
		{
			child0.enabled = false;
		}

		// itemReset means DisablingSprite already put the item at initialPos; otherwise a 0.5 s
		// tween returns it there from its current local position.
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
	/// Called when the dustbin move ends, and chooses slot arrays by tag so that trash frees the
	/// right slot. Plate-based tags, including a lone L, G or R, use the plate arrays. Fish and
	/// Chicken tags, with or without Last, use their own arrays, and B, O and BR use those of
	/// TribalInstantMachine. Any other tag does nothing.
	/// </summary>
	public void CheckingDustbin()
	{
		if (this.gameObject.CompareTag("F") || this.gameObject.CompareTag("L") || gameObject.CompareTag("C") || gameObject.CompareTag("G")
		    || gameObject.CompareTag("FL") || gameObject.CompareTag("FG") || gameObject.CompareTag("LG") || gameObject.CompareTag("FLG") || gameObject.CompareTag("CL")
		    || gameObject.CompareTag("CG") || gameObject.CompareTag("CLG") || gameObject.CompareTag("RL") || gameObject.CompareTag("RG")  || gameObject.CompareTag("RLG") || gameObject.CompareTag("R")) {
				trash (ItemPlacingTribal.platePosition, ItemPlacingTribal.tmpPlatePosition, this.gameObject, productRate);
				} else if (this.gameObject.CompareTag ("Fish") || this.gameObject.CompareTag ("LastFish")) {

						trash (ItemPlacingTribal.fishPosition, ItemPlacingTribal.tmpFishPosition, this.gameObject, productRate);

				} else if (this.gameObject.CompareTag ("Chicken") || this.gameObject.CompareTag ("LastChicken")) {

						trash (ItemPlacingTribal.chickenPosition, ItemPlacingTribal.tmpChickenPosition, this.gameObject, productRate);

				} else if (this.gameObject.CompareTag ("B")) {
						trash (TribalInstantMachine.butterMilkAvailablePosition, TribalInstantMachine.butterMilkBoolPosition, this.gameObject, productRate);
				} else if (this.gameObject.CompareTag ("O")) {
						trash (TribalInstantMachine.coconutBunchAvailablePosition, TribalInstantMachine.coconutBoolPosition, this.gameObject, productRate);
				} else if (this.gameObject.CompareTag ("BR")) {

						trash (TribalInstantMachine.bambooRiceAvailablePosition, TribalInstantMachine.bambooRiceBoolPosition, this.gameObject, productRate);

				}
	}

	/// <summary>
	/// Called when a move to a plate ends. If a plate reported itself, this item's tag and the
	/// plate's tag pick the plate's new tag and sprite. For example, a Fish on a plate tagged L
	/// gives FL with the FL image, and an L on FG gives FLG. A pairing not listed, or no reported
	/// plate, sends the item home through Reposition.
	/// </summary>
	public void Itemsmatching()
	{
		// Cleared first so the item can be placed again whichever branch follows.
		isItemBusy = false;

		if (itemMatchingProdDetected != null) {
			
						SpriteRenderer detectedSpr = itemMatchingProdDetected.GetComponent<SpriteRenderer>();

			if (gameObject.CompareTag ("Fish")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
						detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFImage());
				
						itemMatchingProdDetected.gameObject.tag = "F";
				
						// FishSeat restores the plate's selected flag, frees the fish's slot and
						// hides the fish, since the plate's sprite now includes it.
						FishSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
						detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFLImage());
				
						itemMatchingProdDetected.gameObject.tag = "FL";
				
						FishSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("G")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFGImage());
				
						itemMatchingProdDetected.gameObject.tag = "FG";
				
						FishSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("LG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFLGImage());
				
						itemMatchingProdDetected.gameObject.tag = "FLG";
				
						FishSeat ();
				} else {
						Reposition ();
				}
			} else if (gameObject.CompareTag ("Chicken")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
						detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCImage());
					
						itemMatchingProdDetected.gameObject.tag = "C";
				
						ChickenSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCLImage());
					
						itemMatchingProdDetected.gameObject.tag = "CL";
				
						ChickenSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("G")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCGImage());
					
						itemMatchingProdDetected.gameObject.tag = "CG";
				
						ChickenSeat ();
				} else if (itemMatchingProdDetected.CompareTag ("LG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "CLG";
				
						ChickenSeat ();
				} else {
						Reposition ();
				}
			} else if (gameObject.CompareTag ("L")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getLImage());
					
						itemMatchingProdDetected.gameObject.tag = "L";
				
						// Lemon and green-chilli objects are hidden and snapped home rather than
						// deactivated.
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("F")) {
						detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFLImage());
				
						itemMatchingProdDetected.gameObject.tag = "FL";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("G")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "LG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("FG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "FLG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCLImage());
					
						itemMatchingProdDetected.gameObject.tag = "CL";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("CG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "CLG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("R")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRLImage());
					
						itemMatchingProdDetected.gameObject.tag = "RL";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("RG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "RLG";
				
						DisablingSprite ();
				} else {
						Reposition ();
				}
			} else if (gameObject.CompareTag ("G")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getGImage());
					
						itemMatchingProdDetected.gameObject.tag = "G";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("F")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFGImage());
					
						itemMatchingProdDetected.gameObject.tag = "FG";
				
						DisablingSprite ();
						
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "LG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("FL")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getFLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "FLG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCGImage());
					
						itemMatchingProdDetected.gameObject.tag = "CG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("CL")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getCLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "CLG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("R")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRGImage());
					
						itemMatchingProdDetected.gameObject.tag = "RG";
				
						DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("RL")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "RLG";
				
						DisablingSprite ();
				} else {
						Reposition ();
				}
			} else if (gameObject.CompareTag ("BR")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRImage());
					
						itemMatchingProdDetected.gameObject.tag = "R";
				
						// Bamboo rice restores the plate's selected flag through its own stored
						// index before the rice object is destroyed.
						ItemPlacingTribal.plateSelected [bambooRiceIndex] = true;
				
						DestroyBambooRice ();
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRLImage());
					
						itemMatchingProdDetected.gameObject.tag = "RL";
				
						ItemPlacingTribal.plateSelected [bambooRiceIndex] = true;
				
						DestroyBambooRice ();
				} else if (itemMatchingProdDetected.CompareTag ("G")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRGImage());
					
						itemMatchingProdDetected.gameObject.tag = "RG";
				
						ItemPlacingTribal.plateSelected [bambooRiceIndex] = true;
				
						DestroyBambooRice ();
				} else if (itemMatchingProdDetected.CompareTag ("LG")) {
					detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>(dbtf.getRLGImage());
					
						itemMatchingProdDetected.gameObject.tag = "RLG";
				
						ItemPlacingTribal.plateSelected [bambooRiceIndex] = true;
				
						DestroyBambooRice ();
				} else {
						Reposition ();
				}
			}
			
		} else {
			Reposition ();
		}
	}

	/// <summary>
	/// Tweens the item home over 0.5 s. Objects named FreshFish or FreshChicken also make their
	/// stored plate index selectable again.
	/// </summary>
	void Reposition()
	{
		finalPos = transform.localPosition;
		
		tweenPos.duration = 0.5f;
		
		tweenPos.ResetToBeginning();

		tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		
		tweenPos.PlayForward();
				
		if(gameObject.name == "FreshFish")
			ItemPlacingTribal.plateSelected[fishIndex] = true;
		else if(gameObject.name == "FreshChicken")
			ItemPlacingTribal.plateSelected[chickenIndex] = true;
	}


	/// <summary>
	/// Hides the sprite and moves it to initialPos at once. For L and G it also sets itemReset,
	/// zeroes the tween duration, and restores the colliders and the original sorting order.
	/// </summary>
	void DisablingSprite()
	{
		spritee.enabled = false;
		
		transform.localPosition = initialPos;		
		
		if(gameObject.name == "L" || gameObject.name == "G")
		{
			itemReset = true;
			
			tweenPos.duration = 0;
			
			EnablingBoxCollider();
			
			InitialSortingLayer();
		}
	}
	
	/// <summary>
	/// Frees every TribalInstantMachine bamboo-rice slot whose rounded position equals the rounded
	/// initialPos, then destroys the object.
	/// </summary>
	void DestroyBambooRice()
	{
		for(int i = 0; i < TribalInstantMachine.bambooRiceAvailablePosition.Length; i++)
		{
			if(RoundingOfTheValues(initialPos) == 
			   RoundingOfTheValues(TribalInstantMachine.bambooRiceAvailablePosition[i]))
				TribalInstantMachine.bambooRiceBoolPosition[i] = true;
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Called when a serve move ends. With a detected order, plate tags are delivered only if the
	/// order has the same tag and sits on layer 10; B, O and BR are delivered without that test.
	/// productDetected is then cleared. With no detected order, the order returns to activeProd and
	/// the item goes home through RR.
	/// </summary>
	void OrdersChecking()
	{
		if (productDetected != null)
						{
				if(gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10)
				{
					if(gameObject.CompareTag("FL") || gameObject.CompareTag("FG") || gameObject.CompareTag("FLG") ||
					   gameObject.CompareTag("CL") || gameObject.CompareTag("CG") || gameObject.CompareTag("CLG") ||
					   gameObject.CompareTag("F") || gameObject.CompareTag("C") || gameObject.CompareTag("RL")
					   	|| gameObject.CompareTag("RG") || gameObject.CompareTag("RLG") || gameObject.CompareTag("R"))
									{
										orderDelivery (productDetected, ItemPlacingTribal.platePosition, ItemPlacingTribal.tmpPlatePosition, productRate);
									}
								}

				if(gameObject.CompareTag("B"))
				{

                        orderDelivery(productDetected, TribalInstantMachine.butterMilkAvailablePosition, TribalInstantMachine.butterMilkBoolPosition, productRate);
				}
				else if(gameObject.CompareTag("O"))
				{
					orderDelivery(productDetected, TribalInstantMachine.coconutBunchAvailablePosition, TribalInstantMachine.coconutBoolPosition, productRate);
				}
				else if(gameObject.CompareTag("BR"))
				{
					orderDelivery(productDetected, TribalInstantMachine.bambooRiceAvailablePosition, TribalInstantMachine.bambooRiceBoolPosition, productRate);
				}
				productDetected = null;
			} 
		else {
			isTweening = false;
			
			// Reinserting at dummyObjIndex keeps the list's order. List.Insert throws
			// ArgumentOutOfRangeException if the list has become shorter than that index.
			MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);

			RR();	
		}

		searched = false;
	}

	/// <summary>
	/// Completes a delivery to the CustomerController at the root of the order object, but only
	/// while that customer's healthbar counter is above zero. Otherwise nothing changes and the
	/// item stays where the move left it.
	/// </summary>
	void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)
	{
		GameObject chair = deliveryItem.transform.root.gameObject;
		
		CustomerController custCtlr = chair.GetComponent<CustomerController>();
		
						if (custCtlr.healthbar.counter > 0) {
								for (int i = 0; i < itemPositions.Length; i++) {
										if (RoundingOfTheValues (initialPos) == RoundingOfTheValues (itemPositions [i])) {
												itemState [i] = true;
										}
								}
				
								// A needs count of 1, 2 or 3 adds the price to the seat's
								// PlayerPrefs total. For example, seat 2 holding 40 with a price
								// of 25 stores Temp2 = 65. Other counts add nothing but are still
								// decremented.
								if (custCtlr.customerNeeds == 1) {
										PlayerPrefs.SetInt ("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + custCtlr.mySeatIndex) + price);
								} else if (custCtlr.customerNeeds == 2) {
										PlayerPrefs.SetInt ("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + custCtlr.mySeatIndex) + price);
								} else if (custCtlr.customerNeeds == 3) {
										PlayerPrefs.SetInt ("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt ("Temp" + custCtlr.mySeatIndex) + price);
								}
				
								custCtlr.customerNeeds--;
				
								custCtlr.customerNeedProducts.Remove(deliveryItem);
				
								spritee.sprite = null;
				
								// The order's scale tween is reversed and the order deactivated in
								// the same frame.
								deliveryItem.GetComponent<TweenScale>().PlayReverse();

								deliveryItem.SetActive(false);
				
								// Puts the customer's other active needs back into activeProd if
								// they are missing, so they can still be served.
								for (int count = 0; count < custCtlr.customerNeedProducts.Count; count++) {
										if (custCtlr.customerNeedProducts[count].activeInHierarchy && !MainGameController.activeProd.Contains(custCtlr.customerNeedProducts[count])) {
												MainGameController.activeProd.Add(custCtlr.customerNeedProducts[count]);
										}
								}
				
								custCtlr.fillCustomerPatience ();
				
								custCtlr.orderIsOk_ (custCtlr.mySeatIndex);
				
								gameCntlr.itemsServed.Add (gameObject.tag);

								audioRef.PlayOneShot(itemServed);

				// Pooled items get their collider values back and are hidden; B, O and Plates
				// objects are destroyed instead.
				if (!(gameObject.CompareTag ("B")) && !(gameObject.CompareTag ("O")) && !(gameObject.CompareTag ("Plates"))) {

												coldr.size = coldrSize;
												coldr.center = coldrCenter;
				
												gameObject.SetActive (false);
										} else {
												Destroy (gameObject);
										}
				
						}
	}

	/// <summary>
	/// Frees every fish slot whose position matches initialPos after rounding. Each comparison
	/// takes z from slot 0, so slots that differ only in z are not told apart.
	/// </summary>
	void FishSeat()
	{
		ItemPlacingTribal.plateSelected [fishIndex] = true;
			
		for (int i = 0; i < ItemPlacingTribal.fishPosition.Length; i++) {
			if (RoundingOfTheValues (initialPos) ==
				RoundingOfTheValues (new Vector3 (ItemPlacingTribal.fishPosition [i].x, ItemPlacingTribal.fishPosition [i].y, ItemPlacingTribal.fishPosition [0].z))) {
				ItemPlacingTribal.tmpFishPosition [i] = true;
			}
			
		}
		
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Chicken counterpart of FishSeat, using chickenIndex and the chicken slot arrays.
	/// </summary>
	void ChickenSeat()
	{
		ItemPlacingTribal.plateSelected [chickenIndex] = true;
					
		for (int i = 0; i < ItemPlacingTribal.chickenPosition.Length; i++) {
			if (RoundingOfTheValues (initialPos) ==
				RoundingOfTheValues (new Vector3 (ItemPlacingTribal.chickenPosition [i].x, ItemPlacingTribal.chickenPosition [i].y, ItemPlacingTribal.chickenPosition [0].z))) {
				ItemPlacingTribal.tmpChickenPosition [i] = true;
			}
		}
		
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Rounds each component to an integer so slot positions still match despite float drift.
	/// Mathf.RoundToInt sends halves to the even integer, so (1.49, -2.5, 0.6) becomes (1, -2, 1).
	/// Positions that round alike count as the same slot.
	/// </summary>
	Vector3 RoundingOfTheValues(Vector3 value)
	{
		return new Vector3(Mathf.RoundToInt(value.x), Mathf.RoundToInt(value.y), Mathf.RoundToInt(value.z));
	}

	/// <summary>
	/// Frees the slot that matches initialPos, deducts the price from the score board, plays the
	/// dustbin feedback and disposes of the item. L and G are hidden and sent home, and B, O and
	/// Plates objects are destroyed. All others get their collider values back, are placed at
	/// initialPos and are deactivated.
	/// </summary>
	void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
	{		
		for(int i = 0; i < itemPositions.Length; i++)
		{

			if(RoundingOfTheValues(initialPos) == 
			   RoundingOfTheValues(itemPositions[i]))
			{
				itemState[i] = true;
			}
		}
		
		Dustbin.instance.playMusic();

		gameCntlr.decreaseScoreBoard(productPrice);

		Dustbin.activate = false;
		
		dustbinGlow.SetActive(false);
		
		iTween.PunchScale(dustbinSprite.gameObject,    iTween.Hash(
			
			"y", 0.2f, "time", 1.0f
		));
		
		// Swaps the dustbin sprite for the one named dustBinClose from asset bundle index 9.
		dustbinSprite.sprite  = AssetBundleManager.bundleManagerInstance.bundle[9].LoadAsset<Sprite>("dustBinClose");

		if (gameObject.name == "G" || gameObject.name == "L") {
						DisablingSprite ();
				} else if (!(gameObject.CompareTag ("B")) && !(gameObject.CompareTag ("O")) && !(gameObject.CompareTag ("Plates"))){
						coldr.size = coldrSize;
						coldr.center = coldrCenter;
				
						gameObject.transform.position = initialPos;
						gameObject.SetActive (false);
				} else {
						Destroy (gameObject);
				}
	}

	#region updating the plate positions when it is near to Toppings

	/// <summary>
	/// Runs on plates. A collider whose tag contains Detection, and whose parent has this
	/// component, tells that parent this plate is beneath it; the latest call wins. While the
	/// shared zoom flag is set, the plate enlarges for a detection whose letter its tag lacks. A
	/// plate tagged FL zooms for GreenChilliDetection but not for LemonDetection. Fish and chicken
	/// detections are ignored when the parent's tag contains Last.
	/// </summary>
	void OnTriggerStay(Collider other) {

		if (gameObject.name == "Plate" && null != other.gameObject.transform.parent 
		    && (other.gameObject.tag.Contains("Detection") 
		    && other.gameObject.transform.parent.GetComponent<MovementTribal>() != null)) {
			
			other.gameObject.transform.parent.GetComponent<MovementTribal>().itemMatchingProdDetected = gameObject;
		}

		if(zoom)
		if(gameObject.name == "Plate") 
						{
							if(other.gameObject.name == "LemonDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("L"))
							{
								zoomInPlate();
								
							}
							else if(other.gameObject.name == "GreenChilliDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("G"))
							{
								zoomInPlate();
								
							}
							else if(other.gameObject.name == "BambooRiceDetection" && gameObject.name == "Plate" && 
									!gameObject.tag.Contains("R")  && !gameObject.tag.Contains("F")  && !gameObject.tag.Contains("C"))
							{
								zoomInPlate();
								
							}
							else if(other.gameObject.name == "FishDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("F") && 
									   !gameObject.tag.Contains("C") && !gameObject.tag.Contains("R") && !other.transform.parent.gameObject.tag.Contains("Last"))
							{
								zoomInPlate();
								
							}
							else if(other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C") && 
									!gameObject.tag.Contains("F") && !gameObject.tag.Contains("R") && !other.transform.parent.gameObject.tag.Contains("Last"))
							{
								zoomInPlate();
								
							}
							
					}
		}

	/// <summary>
	/// When any of the five detection names leaves, the plate shrinks, whatever its tag.
	/// </summary>
	void OnTriggerExit(Collider other) {
			if(other.gameObject.name == "LemonDetection" && gameObject.name == "Plate")
			{
				zoomOutPlate();
				
			}


			else if(other.gameObject.name == "GreenChilliDetection" && gameObject.name == "Plate")
			{
				zoomOutPlate();
				
			}
			else if(other.gameObject.name == "FishDetection" && gameObject.name == "Plate")
			{
				zoomOutPlate();
				
			}
			else if(other.gameObject.name == "ChickenDetection" && gameObject.name == "Plate")
			{
				zoomOutPlate();
				
			}
			else if(other.gameObject.name == "BambooRiceDetection" && gameObject.name == "Plate")
			{
				zoomOutPlate();
				
			}
			
		}
		
	/// <summary>
	/// Matches the plate's local position against the first four platePosition entries, adds
	/// plateZoomScale to that slot's base scale, and clears the shared zoom flag. Example: a base
	/// of (1, 1, 1) plus (0.2, 0.2, 0) gives (1.2, 1.2, 1). A plate at none of those positions is
	/// left unchanged.
	/// </summary>
	public void zoomInPlate()
		{
		if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition [0]) {
			zoom = false;
						gameObject.transform.localScale = ItemPlacingTribal.plateScale [0] + ItemPlacingTribal.plateZoomScale;
				} else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition [1]) {
			zoom = false;
						gameObject.transform.localScale = ItemPlacingTribal.plateScale [1] + ItemPlacingTribal.plateZoomScale;
				} else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition [2]) {
			zoom = false;
						gameObject.transform.localScale = ItemPlacingTribal.plateScale [2] + ItemPlacingTribal.plateZoomScale;
				} else if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition [3]) {
			zoom = false;
						gameObject.transform.localScale = ItemPlacingTribal.plateScale [3] + ItemPlacingTribal.plateZoomScale;
				}
		}
		
		/// <summary>
		/// Restores the slot's base scale and sets zoom again. If the local position matches none
		/// of the four entries, neither the scale nor the flag changes.
		/// </summary>
		public void zoomOutPlate()
		{
		if (gameObject.transform.localPosition == ItemPlacingTribal.platePosition [0]) {
						gameObject.transform.localScale = ItemPlacingTribal.plateScale [0];
			zoom = true;
				}
		else if(gameObject.transform.localPosition == ItemPlacingTribal.platePosition[1])
		{
			gameObject.transform.localScale = ItemPlacingTribal.plateScale [1];
			zoom = true;
				}
		else if(gameObject.transform.localPosition == ItemPlacingTribal.platePosition[2])
		{
			gameObject.transform.localScale = ItemPlacingTribal.plateScale [2];
			zoom = true;
				}
		else if(gameObject.transform.localPosition == ItemPlacingTribal.platePosition[3])
		{
			gameObject.transform.localScale = ItemPlacingTribal.plateScale [3];
			zoom = true;
				}
		}

	#endregion //updating the plate positions when it is near to Toppings



}
