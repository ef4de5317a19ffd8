/*
 * Moves one item on the beach level (a plate, lobster, octopus, topping, corn or juice) through
 * four actions: placing meat on an empty plate, adding a topping to a dish, serving a customer
 * order, or throwing it in the dustbin. Each action starts an iTween move whose oncomplete
 * callback (Itemsmatching, OrdersChecking or CheckingDustbin) finishes the work on arrival, using
 * whatever a trigger contact stored in itemMatchingProdDetected or productDetected. Instances
 * share static state: ItemPlacingBeach.plateSelected, the spawn-slot flag arrays and
 * MainGameController.activeProd. Prices come from DBBeach. A refused action either shakes the item
 * or tweens it back to initialPos.
 */
using UnityEngine;
using System.Collections;

public class MovementBeach : MonoBehaviour
{
	/// <summary>
	/// Home position in local space that return tweens head for. After rounding, it is also matched
	/// against the slot position arrays to find which spawn slot this item occupies.
	/// </summary>
	public Vector3 initialPos;

	Vector3 finalPos;

	DBBeach dbbf;

	/// <summary>
	/// Price set by CalculateProductRate just before a move. It is added to the customer's total on
	/// delivery, or taken off the score in trash.
	/// </summary>
	int productRate;

	public GameObject gameController, uiRoot;

	/// <summary>
	/// Loop flags for the burn coroutines; clearing one ends that loop on its next frame.
	/// </summary>
	bool startLobsterBurstTime, startOctopusBurstTime;

	/// <summary>
	/// Collider size and center as authored, restored after UpdateSortingLayer has enlarged a
	/// plate's collider.
	/// </summary>
	Vector3 coldrSize, coldrCenter;

	GameObject dustBinCloseObj, dustbinGlow;

	/// <summary>
	/// Handles of the running colour-flash coroutines, kept so that pausing and burning can stop
	/// them.
	/// </summary>
	Coroutine lobsterColour, octopusColour;

	/// <summary>
	/// Seconds accumulated toward burning. Only OnEnable resets them, so the time carries over
	/// across pauses.
	/// </summary>
	float lobsterBurstTime, octopusBurstTime;

	public AudioClip afterBurn, itemLift, cupLift, colaServed, itemServed;

	AudioSource audioRef;

	/// <summary>
	/// Sorting order captured on enable and restored when the item comes back.
	/// </summary>
	public int initialSortingOrder;

	TweenPosition tweenPos;

	TweenScale tweenScale;

	MainGameController gameCntlr;

	SpriteRenderer spritee, dustbinSprite;

	BoxCollider coldr, child4;

	/// <summary>
	/// Index of the plate this lobster or octopus last claimed. Reposition, LobsterSeat or
	/// OctopusSeat use it to give the plate back.
	/// </summary>
	int lobsterIndex, octopusIndex;

	/// <summary>
	/// Set once ServeItem has chosen an order, so the same call cannot start a second serve;
	/// OrdersChecking clears it.
	/// </summary>
	bool searched;

	/// <summary>
	/// True while a serve is in flight. The placement loops read it on each plate so they skip
	/// plates that are moving.
	/// </summary>
	bool isTweening;

	/// <summary>
	/// Blocks a second placement or topping move until Itemsmatching or the dustbin throw clears
	/// it.
	/// </summary>
	bool isItemBusy;

	/// <summary>
	/// Order taken out of activeProd during a serve, kept with its old index so OrdersChecking can
	/// put it back in place if nothing was hit.
	/// </summary>
	GameObject dummyObj;

	int dummyObjIndex;

	/// <summary>
	/// OrdersChecking reads productDetected on arrival. itemMatchingProdDetected is written by a
	/// plate's OnTriggerStay and read by Itemsmatching.
	/// </summary>
	[HideInInspector]
	public GameObject productDetected, itemMatchingProdDetected;

	/// <summary>
	/// Caches components and scene objects by name. The scene must contain DBMS, Dustbin (its
	/// second child is the glow), UI Root and, when no inspector reference is set, GameController.
	/// The busy flag, search flag and burn timers reset on every enable, so a deactivated item
	/// starts clean when reused.
	/// </summary>
	void OnEnable()
	{
		dbbf = GameObject.Find("DBMS").gameObject.GetComponent<DBBeach>();

		dustBinCloseObj = GameObject.Find("Dustbin");

		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;

		coldr = gameObject.GetComponent<BoxCollider>();
		coldrSize = coldr.size;
		coldrCenter = coldr.center;

		isTweening = false;

		isItemBusy = false;

		searched = false;

		itemMatchingProdDetected = null;

		tweenPos = gameObject.GetComponent<TweenPosition>();

		if(GetComponent<TweenScale>() != null)
			tweenScale = GetComponent<TweenScale>();

		spritee = gameObject.GetComponent<SpriteRenderer>();

		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();

		dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;

		lobsterBurstTime = 0;

		octopusBurstTime = 0;

		if(gameController != null)
			gameCntlr = gameController.GetComponent<MainGameController>();
		else
			gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();

		// Only the FreshLobster and FreshOctopus objects have a fifth child; its collider is
		// switched on by LobsterPicking and OctopusPicking.
		if(gameObject.name == "FreshLobster" || gameObject.name == "FreshOctopus")
			child4 = gameObject.transform.GetChild(4).gameObject.GetComponent<BoxCollider>();

		audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();

		// Applies the stored sound volume to the shared audio source each time an item is enabled.
		audioRef.volume = dbbf.getSound();

		if(uiRoot == null)
			uiRoot = GameObject.Find("UI Root");
	}

	/// <summary>
	/// Returns the item to its home state when it is deactivated after a serve, a trash or seating.
	/// Plates keep their collider on but get back their sorting order, collider size and a
	/// kinematic rigidbody; every other item has its collider disabled.
	/// </summary>
	void OnDisable()
	{
		spritee.color = new Color(1, 1, 1, 1);

		if(gameObject.name == "Plate")
		{
			spritee.sortingOrder = initialSortingOrder;

			coldr.size = coldrSize;

			if(gameObject.GetComponent<Rigidbody>() == null)
				AddRigidbody();
		}
		else
			coldr.enabled = false;

		if(tweenScale != null)
		{
			tweenScale.ResetToBeginning();

			tweenScale.PlayForward();
		}

		if(tweenPos != null)
		{
			finalPos = transform.localPosition;

			// A zero duration makes the return tween jump straight to initialPos instead of
			// animating.
			tweenPos.duration = 0f;

			tweenPos.ResetToBeginning();

			tweenPos.from = finalPos;
			tweenPos.to = initialPos;

			tweenPos.PlayForward();
		}
	}

	/// <summary>
	/// Draws the moving item above the scene at sorting order 10. A plate's collider also becomes
	/// 1.0 wide, one unit taller and 0.2 deep, with its center raised 0.3, which enlarges its
	/// contact area.
	/// </summary>
	void UpdateSortingLayer()
	{
		spritee.sortingOrder = 10;

		if(gameObject.name == "Plate")
		{
			coldr.size = new Vector3(1.0f, coldrSize.y + 1.0f, 0.2f);

			coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);
		}
	}

	/// <summary>
	/// Picks the price by name or tag. A plate's tag is its dish string, priced letter by letter in
	/// DBBeach.getDishPrice, so a plate tagged LE costs the lobster price plus the leaf price.
	/// Juice, lobster and octopus also play their lift sound here.
	/// </summary>
	void CalculateProductRate()
	{
		if(gameObject.name == "Plate")
		{
			productRate = dbbf.getDishPrice(gameObject.tag);
		}
		else if(gameObject.CompareTag("C"))
		{
			productRate = dbbf.getCornPrice();
		}
		else if(gameObject.CompareTag("J"))
		{
			productRate = dbbf.getJuicePrice();

			audioRef.PlayOneShot(cupLift);
		}
		else if(gameObject.CompareTag("Lobster") || gameObject.CompareTag("LastLobster"))
		{
			productRate = dbbf.getLobsterPrice();

			audioRef.PlayOneShot(itemLift);
		}
		else if(gameObject.CompareTag("Octopus") || gameObject.CompareTag("LastOctopus"))
		{
			productRate = dbbf.getOctopusPrice();

			audioRef.PlayOneShot(itemLift);
		}
	}

	/// <summary>
	/// Sends this lobster to the first plate that passes every test: active, selected, holding no L
	/// or O, not tweening, and this item not busy. The empty tag Plates passes the Contains checks
	/// because its l is lowercase. The plate is unselected before the move so no other item claims
	/// it, and Itemsmatching decides the outcome on arrival; each other plate the loop visits runs
	/// PunchItem.
	/// </summary>
	public void CheckLobsterPlacement()
	{
		for(int i = 0; i < DBBeach.instance.plates.Length; i++)
		{
			if(DBBeach.instance.plates[i].activeInHierarchy && ItemPlacingBeach.plateSelected[i] && !(DBBeach.instance.plates[i].tag.Contains("L")) && !(DBBeach.instance.plates[i].tag.Contains("O"))
			   && !isItemBusy && !gameObject.CompareTag("FreshLobster") && !gameObject.CompareTag("LastLobster") && !(DBBeach.instance.plates[i].GetComponent<MovementBeach>().isTweening))
			{
				isItemBusy = true;

				lobsterIndex = i;
				ItemPlacingBeach.plateSelected[lobsterIndex] = false;

				UpdateSortingLayer();

				CalculateProductRate();

				LobsterPicking();

				// The onstart callback pauses the burn timer and colour flash so the meat cannot
				// burn during the move.
				iTween.MoveTo(gameObject, iTween.Hash("position", DBBeach.instance.plates[i].transform.position, "time", .2f, "onstart", "pauseBurstingLobster", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	/// <summary>
	/// Same flow as CheckLobsterPlacement for an octopus, using octopusIndex and
	/// pauseBurstingOctopus.
	/// </summary>
	public void CheckOctopusPlacement()
	{
		for(int i = 0; i < DBBeach.instance.plates.Length; i++)
		{
			if(DBBeach.instance.plates[i].activeInHierarchy && ItemPlacingBeach.plateSelected[i] && !(DBBeach.instance.plates[i].tag.Contains("L")) && !(DBBeach.instance.plates[i].tag.Contains("O"))
			   && !isItemBusy && !gameObject.CompareTag("FreshOctopus") && !gameObject.CompareTag("LastOctopus") && !(DBBeach.instance.plates[i].GetComponent<MovementBeach>().isTweening))
			{
				isItemBusy = true;

				octopusIndex = i;
				ItemPlacingBeach.plateSelected[octopusIndex] = false;

				UpdateSortingLayer();

				CalculateProductRate();

				OctopusPicking();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBBeach.instance.plates[i].transform.position, "time", .2f, "onstart", "pauseBurstingOctopus", "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	public void AddLeafToPlates()
	{
		AddToPlates("E");
	}

	public void AddLemonToPlates()
	{
		AddToPlates("M");
	}

	public void AddTomatoToPlates()
	{
		AddToPlates("B");
	}

	/// <summary>
	/// Moves a topping (E, M or B) to the first active plate that already holds a dish, lacks this
	/// topping and is not tweening. Itemsmatching then rebuilds the dish tag on arrival.
	/// </summary>
	void AddToPlates(string topping)
	{
		for(int i = 0; i < DBBeach.instance.plates.Length; i++)
		{
			if(DBBeach.instance.plates[i].activeInHierarchy && !DBBeach.instance.plates[i].CompareTag("Plates") && !(DBBeach.instance.plates[i].tag.Contains(topping))
			   && !isItemBusy && !(DBBeach.instance.plates[i].GetComponent<MovementBeach>().isTweening))
			{
				isItemBusy = true;

				UpdateSortingLayer();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBBeach.instance.plates[i].transform.position, "time", .2f, "easetype", "easeOutCubic", "oncomplete", "Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	void PunchItem()
	{
		// Shake given as feedback when an action is refused.
		iTween.PunchScale(gameObject, iTween.Hash("x", 300.0f, "y", 300.0f, "time", 1.0f));
	}

	/// <summary>
	/// Looks for an active order in activeProd with this item's tag while the game is still
	/// running. The searched flag makes the first match win, and with no orders at all the item
	/// only shakes. The item loses its rigidbody and collider while StartServing moves it.
	/// </summary>
	public void ServeItem()
	{
		for(int i = 0; i < MainGameController.activeProd.Count; i++)
		{
			if(MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag
			   && !searched && !MainGameController.instance.gameFinished)
			{
				isTweening = true;

				searched = true;

				coldr.enabled = false;

				Destroy(gameObject.GetComponent<Rigidbody>());

				UpdateSortingLayer();

				CalculateProductRate();

				StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
			}
			else if(i == MainGameController.activeProd.Count - 1)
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
	/// Removing the order from activeProd first keeps other items from serving it at the same time.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj)
	{
		dummyObjIndex = index;

		dummyObj = obj;

		MainGameController.activeProd.Remove(obj);

		yield return new WaitForSeconds(0f);

		// OrdersChecking runs on arrival and either delivers, or restores the order at
		// dummyObjIndex if productDetected is still null.
		iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", .3f, "easetype", "easeOutCubic", "oncomplete", "OrdersChecking"));

		yield return new WaitForSeconds(0.15f);

		// Re-enabling the collider halfway through the 0.3 s move lets it register contacts before
		// arrival.
		coldr.enabled = true;
	}

	/// <summary>
	/// While orders are pending, an item whose tag matches one is served instead of thrown.
	/// Otherwise an item not tagged Plates flies to the dustbin; an item tagged Plates never
	/// reaches it.
	/// </summary>
	public void ThrowToDustbin()
	{
		if(MainGameController.activeProd.Count > 0)
		{
			for(int i = 0; i < MainGameController.activeProd.Count; i++)
			{
				if(MainGameController.activeProd[i].tag == gameObject.tag)
				{
					Destroy(gameObject.GetComponent<Rigidbody>());

					UpdateSortingLayer();

					CalculateProductRate();

					StartCoroutine(StartServing(i, MainGameController.activeProd[i]));

					break;
				}
				else if(!gameObject.CompareTag("Plates"))
				{
					if(gameObject.GetComponent<Rigidbody>() != null)
						Destroy(gameObject.GetComponent<Rigidbody>());

					UpdateSortingLayer();

					CalculateProductRate();

					StartCoroutine(ItemThrowingToDustbin());
				}
			}
		}
		else if(!gameObject.CompareTag("Plates"))
		{
			if(gameObject.GetComponent<Rigidbody>() != null)
				Destroy(gameObject.GetComponent<Rigidbody>());

			UpdateSortingLayer();

			CalculateProductRate();

			StartCoroutine(ItemThrowingToDustbin());
		}
	}

	/// <summary>
	/// Clears isItemBusy so the item can act again, then moves it to an offset of (0.8, 1.8) from
	/// the dustbin. CheckingDustbin applies the penalty on arrival.
	/// </summary>
	IEnumerator ItemThrowingToDustbin()
	{
		if(isItemBusy)
		{
			isItemBusy = false;
		}

		yield return new WaitForSeconds(0f);

		iTween.MoveTo(gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position + new Vector3(0.8f, 1.8f, 0), "time", .3f, "easetype", "easeOutCubic", "oncomplete", "CheckingDustbin"));
	}

	/// <summary>
	/// A kinematic body with gravity off keeps the plate's trigger contacts working without physics
	/// moving it.
	/// </summary>
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody>();

		Rigidbody rb = GetComponent<Rigidbody>();

		rb.useGravity = false;

		rb.isKinematic = true;
	}

	/// <summary>
	/// Starts the lobster burn countdown with a 10 second limit.
	/// </summary>
	public void generateBurstLobsterMthd()
	{
		StartCoroutine(generateBurstLobster(10));
	}

	public void StartLobsterColorChanging()
	{
		if(gameObject.activeInHierarchy)
		{
			lobsterColour = StartCoroutine(meatColorChanging(gameObject));
		}
	}

	/// <summary>
	/// Only a lobster still tagged Lobster can be paused; once it is burnt (LastLobster) this does
	/// nothing. Clearing the flag ends generateBurstLobster's loop on its next frame but keeps the
	/// time already accumulated.
	/// </summary>
	public void pauseBurstingLobster()
	{
		if(gameObject.CompareTag("Lobster"))
		{
			StopCoroutine(lobsterColour);

			startLobsterBurstTime = false;

			spritee.color = new Color(1, 1, 1, 1);
		}
	}

	void LobsterPicking()
	{
		spritee.color = new Color(1, 1, 1, 1);

		child4.enabled = true;
	}

	/// <summary>
	/// Adds each frame's deltaTime to lobsterBurstTime. When the total reaches time and
	/// overBurntProtection is off, the lobster burns: its tag becomes LastLobster, child 2 shows
	/// while children 0, 1 and 3 hide, and the sprite switches to the current lobster id plus last
	/// (L2 gives L2last). Example: 6 s before a pause and 4 s after a restart is enough to burn it.
	/// </summary>
	IEnumerator generateBurstLobster(float time)
	{
		startLobsterBurstTime = true;

		while(startLobsterBurstTime)
		{
			lobsterBurstTime += Time.deltaTime;

			if(lobsterBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string burstItem = null;

				if(dbbf.getLobster() == "L0")
				{
					burstItem = "L0last";
				}
				else if(dbbf.getLobster() == "L1")
				{
					burstItem = "L1last";
				}
				else if(dbbf.getLobster() == "L2")
				{
					burstItem = "L2last";
				}
				else if(dbbf.getLobster() == "L3")
				{
					burstItem = "L3last";
				}

				startLobsterBurstTime = false;

				StopCoroutine(lobsterColour);

				transform.tag = "LastLobster";

				audioRef.PlayOneShot(afterBurn);

				transform.GetChild(0).gameObject.SetActive(false);

				transform.GetChild(1).gameObject.SetActive(false);

				transform.GetChild(2).gameObject.SetActive(true);

				transform.GetChild(3).gameObject.SetActive(false);

				spritee.color = new Color(1, 1, 1, 1);

				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(burstItem);
			}

			yield return 0;
		}
	}

	public void generateBurstOctopusMthd()
	{
		StartCoroutine(generateBurstOctopus(10));
	}

	public void StartOctopusColorChanging()
	{
		if(gameObject.activeInHierarchy)
		{
			octopusColour = StartCoroutine(meatColorChanging(gameObject));
		}
	}

	public void pauseBurstingOctopus()
	{
		if(gameObject.CompareTag("Octopus"))
		{
			StopCoroutine(octopusColour);

			startOctopusBurstTime = false;

			spritee.color = new Color(1, 1, 1, 1);
		}
	}

	void OctopusPicking()
	{
		spritee.color = new Color(1, 1, 1, 1);

		child4.enabled = true;
	}

	/// <summary>
	/// Octopus version of generateBurstLobster, keyed on ids O0 to O3 and the tag LastOctopus.
	/// </summary>
	IEnumerator generateBurstOctopus(float time)
	{
		startOctopusBurstTime = true;

		while(startOctopusBurstTime)
		{
			octopusBurstTime += Time.deltaTime;

			if(octopusBurstTime >= time && !MainGameController.overBurntProtection)
			{
				string burstItem = null;

				if(dbbf.getOctopus() == "O0")
				{
					burstItem = "O0last";
				}
				else if(dbbf.getOctopus() == "O1")
				{
					burstItem = "O1last";
				}
				else if(dbbf.getOctopus() == "O2")
				{
					burstItem = "O2last";
				}
				else if(dbbf.getOctopus() == "O3")
				{
					burstItem = "O3last";
				}

				startOctopusBurstTime = false;

				StopCoroutine(octopusColour);

				transform.tag = "LastOctopus";

				audioRef.PlayOneShot(afterBurn);

				transform.GetChild(0).gameObject.SetActive(false);

				transform.GetChild(1).gameObject.SetActive(false);

				transform.GetChild(2).gameObject.SetActive(true);

				transform.GetChild(3).gameObject.SetActive(false);

				spritee.color = new Color(1, 1, 1, 1);

				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(burstItem);
			}

			yield return 0;
		}
	}

	/// <summary>
	/// Flashes the meat through six tints from deep red to white, 0.2 s apart, so one cycle takes
	/// 1.2 s. It keeps cycling until it is stopped through its stored handle or the object is
	/// disabled.
	/// </summary>
	IEnumerator meatColorChanging(GameObject meat)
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

	public void ReleaseAndReposition()
	{
		RR();
	}

	/// <summary>
	/// Sends the item back to initialPos over 0.5 s with its collider off. Plates get a kinematic
	/// rigidbody back, and items tagged Lobster or Octopus also switch off their fifth-child
	/// collider.
	/// </summary>
	void RR()
	{
		if(gameObject.GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
			AddRigidbody();

		coldr.enabled = false;

		if(gameObject.CompareTag("Lobster") || gameObject.CompareTag("Octopus"))
		{
			child4.enabled = false;
		}

		finalPos = transform.localPosition;

		tweenPos.duration = 0.5f;

		tweenPos.ResetToBeginning();

		tweenPos.from = finalPos;
		tweenPos.to = initialPos;

		tweenPos.PlayForward();
	}

	/// <summary>
	/// Chooses which slot array to free by item kind. Juice has no slots, so empty arrays are
	/// passed and only the penalty applies.
	/// </summary>
	public void CheckingDustbin()
	{
		if(gameObject.name == "Plate")
		{
			trash(ItemPlacingBeach.platePosition, ItemPlacingBeach.tmpPlatePosition, gameObject, productRate);
		}
		else if(gameObject.CompareTag("Lobster") || gameObject.CompareTag("LastLobster"))
		{
			trash(ItemPlacingBeach.lobsterPosition, ItemPlacingBeach.tmpLobsterPosition, gameObject, productRate);
		}
		else if(gameObject.CompareTag("Octopus") || gameObject.CompareTag("LastOctopus"))
		{
			trash(ItemPlacingBeach.octopusPosition, ItemPlacingBeach.tmpOctopusPosition, gameObject, productRate);
		}
		else if(gameObject.CompareTag("C"))
		{
			trash(PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
		}
		else if(gameObject.CompareTag("J"))
		{
			trash(new Vector3[0], new bool[0], gameObject, productRate);
		}
	}

	/// <summary>
	/// Runs on arrival at a plate. A lobster or octopus landing on an empty Plates plate turns it
	/// into an L or O dish with the meat's sprite and then seats itself. A topping landing on a
	/// dish that lacks it rebuilds the dish tag. Anything else, including no detected plate, sends
	/// the item home.
	/// </summary>
	public void Itemsmatching()
	{
		isItemBusy = false;

		if(itemMatchingProdDetected != null)
		{
			SpriteRenderer detectedSpr = itemMatchingProdDetected.GetComponent<SpriteRenderer>();

			if(gameObject.CompareTag("Lobster") && itemMatchingProdDetected.CompareTag("Plates"))
			{
				detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(dbbf.getLImage());

				itemMatchingProdDetected.gameObject.tag = "L";

				LobsterSeat();
			}
			else if(gameObject.CompareTag("Octopus") && itemMatchingProdDetected.CompareTag("Plates"))
			{
				detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(dbbf.getOImage());

				itemMatchingProdDetected.gameObject.tag = "O";

				OctopusSeat();
			}
			else if((gameObject.CompareTag("E") || gameObject.CompareTag("M") || gameObject.CompareTag("B")) && !itemMatchingProdDetected.CompareTag("Plates")
			        && !itemMatchingProdDetected.tag.Contains(gameObject.tag))
			{
				//The Dish Keeps Its Toppings In The Order E Leaf, M Lemon, B Tomato:-
				string dish = itemMatchingProdDetected.tag.Substring(0, 1);

				// Example: plate tag LB plus a leaf (E) starts from L, adds E, skips M, then adds
				// B, giving LEB. Its image is the lobster, leaf and tomato ids concatenated.
				foreach(string topping in new string[] { "E", "M", "B" })
				{
					if(itemMatchingProdDetected.tag.Contains(topping) || gameObject.CompareTag(topping))
						dish += topping;
				}

				detectedSpr.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(dbbf.getDishImage(dish));

				itemMatchingProdDetected.gameObject.tag = dish;

				// The topping snaps home without a tween and stays active, so it can be used
				// again.
				spritee.sortingOrder = initialSortingOrder;

				transform.localPosition = initialPos;
			}
			else
			{
				Reposition();
			}
		}
		else
		{
			Reposition();
		}
	}

	/// <summary>
	/// Tweens back over 0.5 s. A fresh lobster or octopus also gives back the plate it claimed, so
	/// that plate is selectable again.
	/// </summary>
	void Reposition()
	{
		finalPos = transform.localPosition;

		tweenPos.duration = 0.5f;

		tweenPos.ResetToBeginning();

		tweenPos.from = finalPos;
		tweenPos.to = initialPos;

		tweenPos.PlayForward();

		if(gameObject.name == "FreshLobster")
			ItemPlacingBeach.plateSelected[lobsterIndex] = true;
		else if(gameObject.name == "FreshOctopus")
			ItemPlacingBeach.plateSelected[octopusIndex] = true;
	}

	/// <summary>
	/// A plate is delivered only when its dish tag equals the order's tag and the order is on layer
	/// 10; corn and juice are delivered to whatever order was detected. With no detection, the
	/// order goes back into activeProd at its old index and the item returns home.
	/// </summary>
	void OrdersChecking()
	{
		if(productDetected != null)
		{
			if(gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10)
			{
				if(gameObject.name == "Plate")
				{
					orderDelivery(productDetected, ItemPlacingBeach.platePosition, ItemPlacingBeach.tmpPlatePosition, productRate);
				}
			}

			if(gameObject.CompareTag("C"))
			{
				orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
			}
			else if(gameObject.CompareTag("J"))
			{
				orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
			}

			productDetected = null;
		}
		else
		{
			isTweening = false;

			MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);

			RR();
		}

		searched = false;
	}

	/// <summary>
	/// Delivery counts only while the customer's health bar counter is above zero. It frees the
	/// item's spawn slot and adds the price to the PlayerPrefs key Temp plus the seat index when
	/// the customer has 1 to 3 needs. It then removes the fulfilled order and puts the customer's
	/// other active orders back into activeProd if they are missing.
	/// </summary>
	void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState, int price)
	{
		// The customer is found as the root object of the order's hierarchy.
		GameObject seat = deliveryItem.transform.root.gameObject;

		CustomerController custCtlr = seat.GetComponent<CustomerController>();

		if(custCtlr.healthbar.counter > 0)
		{
			for(int i = 0; i < itemPositions.Length; i++)
			{
				if(RoundingOfTheValues(initialPos) == RoundingOfTheValues(itemPositions[i]))
				{
					itemState[i] = true;
				}
			}

			if(custCtlr.customerNeeds == 1)
			{
				PlayerPrefs.SetInt("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCtlr.mySeatIndex) + price);
			}
			else if(custCtlr.customerNeeds == 2)
			{
				PlayerPrefs.SetInt("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCtlr.mySeatIndex) + price);
			}
			else if(custCtlr.customerNeeds == 3)
			{
				PlayerPrefs.SetInt("Temp" + custCtlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCtlr.mySeatIndex) + price);
			}

			custCtlr.customerNeeds--;

			custCtlr.customerNeedProducts.Remove(deliveryItem);

			spritee.sprite = null;

			deliveryItem.GetComponent<TweenScale>().PlayReverse();

			deliveryItem.SetActive(false);

			for(int count = 0; count < custCtlr.customerNeedProducts.Count; count++)
			{
				if(custCtlr.customerNeedProducts[count].activeInHierarchy && !MainGameController.activeProd.Contains(custCtlr.customerNeedProducts[count]))
				{
					MainGameController.activeProd.Add(custCtlr.customerNeedProducts[count]);
				}
			}

			// Patience refill and the order notice follow the bookkeeping, and then the served tag
			// is logged in itemsServed.
			custCtlr.fillCustomerPatience();

			custCtlr.orderIsOk_(custCtlr.mySeatIndex);

			gameCntlr.itemsServed.Add(gameObject.tag);

			if(gameObject.CompareTag("J"))
			{
				EmptyGlass();

				audioRef.PlayOneShot(colaServed);
			}
			else
			{
				audioRef.PlayOneShot(itemServed);
			}

			// Plates and meat are deactivated for reuse with their collider restored; corn and
			// juice objects are destroyed.
			if(!gameObject.CompareTag("C") && !gameObject.CompareTag("J"))
			{
				coldr.size = coldrSize;
				coldr.center = coldrCenter;

				gameObject.SetActive(false);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Spawns an empty glass from Resources under UI Root at this juice's home position. The glass
	/// is tinted by the juice id and juice colour, then handed to
	/// MainGameController.fillEmptyGlass.
	/// </summary>
	void EmptyGlass()
	{
		GameObject glass = Instantiate(Resources.Load("_BeachFood/emptyGlass", typeof(GameObject))) as GameObject;
		glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(dbbf.getJuice());
		glass.transform.parent = uiRoot.transform;
		glass.transform.localScale = new Vector3(400f, 400f, 0f);
		glass.transform.localPosition = initialPos;
		glass.GetComponent<AudioSource>().volume = dbbf.getSound();
		glass.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = dbbf.getBeachJuiceColor();
		gameCntlr.fillEmptyGlass(glass, true, initialPos, glass.transform.localScale);
	}

	/// <summary>
	/// Finishes seating a lobster: the plate becomes selectable again, the lobster's spawn slot is
	/// freed by position match, and the lobster is deactivated.
	/// </summary>
	void LobsterSeat()
	{
		ItemPlacingBeach.plateSelected[lobsterIndex] = true;

		for(int i = 0; i < ItemPlacingBeach.lobsterPosition.Length; i++)
		{
			if(RoundingOfTheValues(initialPos) == RoundingOfTheValues(ItemPlacingBeach.lobsterPosition[i]))
			{
				ItemPlacingBeach.tmpLobsterPosition[i] = true;
			}
		}

		gameObject.SetActive(false);
	}

	void OctopusSeat()
	{
		ItemPlacingBeach.plateSelected[octopusIndex] = true;

		for(int i = 0; i < ItemPlacingBeach.octopusPosition.Length; i++)
		{
			if(RoundingOfTheValues(initialPos) == RoundingOfTheValues(ItemPlacingBeach.octopusPosition[i]))
			{
				ItemPlacingBeach.tmpOctopusPosition[i] = true;
			}
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Rounds each axis to the nearest integer so slot matches survive small float drift, e.g.
	/// (2.4, -1.6, 0) becomes (2, -2, 0). Halves round to even, so 2.5 becomes 2.
	/// </summary>
	Vector3 RoundingOfTheValues(Vector3 value)
	{
		return new Vector3(Mathf.RoundToInt(value.x), Mathf.RoundToInt(value.y), Mathf.RoundToInt(value.z));
	}

	/// <summary>
	/// Frees the item's spawn slot, lowers the score by productPrice, plays the dustbin sound and
	/// sets the dustBinClose sprite with a shake. Juice leaves an empty glass; corn and juice are
	/// destroyed, and other items are deactivated at initialPos.
	/// </summary>
	void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem, int productPrice)
	{
		for(int i = 0; i < itemPositions.Length; i++)
		{
			if(RoundingOfTheValues(initialPos) == RoundingOfTheValues(itemPositions[i]))
			{
				itemState[i] = true;
			}
		}

		Dustbin.instance.playMusic();

		gameCntlr.decreaseScoreBoard(productPrice);

		Dustbin.activate = false;

		dustbinGlow.SetActive(false);

		iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1.0f));

		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>("dustBinClose");

		if(gameObject.CompareTag("J"))
		{
			EmptyGlass();
		}

		if(!gameObject.CompareTag("C") && !gameObject.CompareTag("J"))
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

	/// <summary>
	/// While a plate overlaps a child collider whose tag contains Detection, and that child's
	/// parent has a MovementBeach, the parent records this plate as its target for Itemsmatching.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(gameObject.name == "Plate" && null != other.gameObject.transform.parent
		   && other.gameObject.tag.Contains("Detection")
		   && other.gameObject.transform.parent.GetComponent<MovementBeach>() != null)
		{
			other.gameObject.transform.parent.GetComponent<MovementBeach>().itemMatchingProdDetected = gameObject;
		}
	}
}
