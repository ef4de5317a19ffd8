/*
 * Drives one draggable kitchen object in a sushi and ramen serving game. On its success path, each
 * Add*, serve or throw method calls UpdateSortingLayer and CalculateProductRate and then starts an
 * iTween move. That move's completion message is Itemsmatching, OrdersChecking or CheckingDustbin,
 * which read the target that OnTriggerStay stored. Combining rewrites the target's tag and swaps
 * its sprite from asset bundle 7, so tag strings carry the recipe state. Slot availability lives
 * in static bool arrays on other classes, freed by matching the rounded initialPos against their
 * position arrays. The static zoom flag lets one container be enlarged at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Behaviour branches on gameObject.name and tag rather than on separate subclasses, so renaming an
/// object or changing its tag in the scene changes which code paths it takes; tags are also
/// rewritten at run time as ingredients combine.
/// </summary>
public class MovementSushi : MonoBehaviour {
	
	/// <summary>
	/// Index into DBSushi.instance.soupObjs and ItemPlacingSushi.soupSelected picked by the
	/// Add*ToSoup methods; Itemsmatching later uses it to set that soup's selected flag back to
	/// true once the combine lands.
	/// </summary>
	int soupIndex=0;
	/// <summary>
	/// Static, so shared by every instance: zoomInPlate clears it and zoomOutPlate sets it, and
	/// OnTriggerStay only zooms while it is true, which keeps a single container enlarged at a
	/// time.
	/// </summary>
	public static bool zoom=true;
	/// <summary>
	/// Local resting position. Tweens return the item here, and its rounded value is matched
	/// against the machine and plate slot arrays to find which slot to mark free when the item is
	/// consumed, served or trashed.
	/// </summary>
	public Vector3 initialPos;
	/// <summary>
	/// Scratch value holding the local position at the moment a return tween is configured, used as
	/// that tween's start point.
	/// </summary>
	Vector3 finalPos;
	DBSushi dbsf;
	/// <summary>
	/// Price total last computed by CalculateProductRate from the current tag; it is handed to
	/// orderDelivery and trash, and keeps its old value if the tag has no branch there.
	/// </summary>
	int productRate;
	public GameObject gameController,uiRoot;
	/// <summary>
	/// Original collider size and centre, captured on enable so the enlargement made while a plate
	/// or soup is lifted can be undone on drop, delivery, trash or disable.
	/// </summary>
	Vector3 coldrSize,coldrCenter;

	/// <summary>
	/// dustBinCloseObj is looked up by the name Dustbin; its second child (index 1) is used as the
	/// glow that trash switches off.
	/// </summary>
	GameObject dustBinCloseObj,dustbinGlow;
	public AudioClip plateSound,soupDrop,itemServed,itemLiftSound,itemDropSound;
    AudioSource audio1;
	
	/// <summary>
	/// coldr is this object's own BoxCollider. child0 is the BoxCollider on the first child,
	/// fetched in OnEnable only for certain tags and for FreshSushi, so it stays null on other
	/// items; several uses check for null first.
	/// </summary>
	BoxCollider coldr,child0;
	
	/// <summary>
	/// sortingLayer and zoomed mark an item as lifted: UpdateSortingLayer only acts while zoomed is
	/// false and InitialSortingLayer only while both are true, so each lift is paired with at most
	/// one drop.
	/// </summary>
	bool sortingLayer,zoomed=false;
	/// <summary>
	/// fishPlacedOnWoodenMat is set during the level 1 help steps when the fish lands on a WY mat,
	/// and changes what EnablingBoxCollider enables. itemReset is set by DisablingSprite after a
	/// snap back to initialPos so RR skips its own return tween; UpdateSortingLayer clears it.
	/// </summary>
	bool fishPlacedOnWoodenMat,itemReset;
	/// <summary>
	/// Read in OnEnable before the -3 override applied to some tags, so restoring it brings back
	/// the scene or prefab order rather than -3.
	/// </summary>
	public int initialSortingOrder;

	/// <summary>
	/// Static flag raised when the fish joins a WY mat during the level 1 help steps; once set, the
	/// rice-on-Y branch of Itemsmatching stops re-showing the fish pick help.
	/// </summary>
	public static bool sushiFishPlacedOnSeaweed;
	
	/// <summary>
	/// NGUI tween used to slide the item back to initialPos; Reposition uses it without a null
	/// check, so items that can reach Reposition need one.
	/// </summary>
	TweenPosition tweenPos;
	TweenScale tweenScale;

	MainGameController gameCntlr;
	
	SpriteRenderer spritee,dustbinSprite,spriteImg;
	/// <summary>
	/// Set when ServeItem claims an order, which stops the same loop claiming a second one;
	/// OrdersChecking clears it. While set, trash puts the claimed order back into activeProd.
	/// </summary>
	bool searched;
	/// <summary>
	/// Raised when this object starts serving and only cleared on enable; the plate-targeting Add*
	/// methods read it on each plate's MovementSushi and skip plates in flight.
	/// </summary>
	bool isTweening;
	
	/// <summary>
	/// Guards against starting a second move while one is pending: set by the Add* methods, cleared
	/// by Itemsmatching when the move completes and by ItemThrowingToDustbin.
	/// </summary>
	private bool isItemBusy;
	/// <summary>
	/// dummyObj and dummyObjIndex remember the order object StartServing removed from
	/// MainGameController.activeProd and its index, so OrdersChecking and trash can insert it back
	/// at the same place when the serve does not complete.
	/// </summary>
	GameObject dummyObj;
	int dummyObjIndex;

	/// <summary>
	/// Targets for the completion handlers: itemMatchingProdDetected is filled by OnTriggerStay on
	/// this or another instance and read by Itemsmatching; productDetected is read by
	/// OrdersChecking and cleared after a delivery.
	/// </summary>
	[HideInInspector] public GameObject productDetected,itemMatchingProdDetected;

    /// <summary>
    /// Runs on every activation, so it re-caches components and resets the per-use flags. It needs
    /// objects named DBMS and Dustbin in the scene, since calling GetComponent on a null Find
    /// result throws.
    /// </summary>
    private void OnEnable()
    {
		soupIndex = 0;
		dbsf=GameObject.Find("DBMS").GetComponent<DBSushi>();
		dustBinCloseObj = GameObject.Find ("Dustbin");

		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		coldr = gameObject.GetComponent<BoxCollider>();
		coldrSize = coldr.size;
		coldrCenter = coldr.center;

		isTweening = false;
		isItemBusy = false;
        searched = false;
		itemMatchingProdDetected = null;

        tweenPos = gameObject.GetComponent<TweenPosition>();

		// TweenScale is optional; tweenScale stays null on objects without one and OnDisable then
		// skips it.
		if (GetComponent<TweenScale>() != null)
        {
			tweenScale=GetComponent<TweenScale>();
		}
        
        spritee = gameObject.GetComponent<SpriteRenderer>();
		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
		// Requires the Dustbin object to have at least two children.
		dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
		zoomed=false;

		// An inspector reference takes priority over the lookup by name; if both are absent
		// gameCntlr stays null, and trash and orderDelivery call methods on it.
		if (gameController != null)
			gameCntlr = gameController.GetComponent<MainGameController>();
		else if (GameObject.Find("GameController") != null)
			gameCntlr =GameObject.Find("GameController").GetComponent<MainGameController>();

		// Only these tags and the FreshSushi name get child0; the first child must carry a
		// BoxCollider, otherwise child0 stays null.
		if (gameObject.CompareTag("Seaweed")|| gameObject.CompareTag("Fish")|| gameObject.CompareTag("U")|| gameObject.CompareTag("P")||gameObject.CompareTag("Veg")|| gameObject.CompareTag("E")|| gameObject.CompareTag("G")|| gameObject.CompareTag("L") ||gameObject.CompareTag("N")|| gameObject.CompareTag("Rice") || gameObject.name == "FreshSushi")
			child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
		
		// Falls back to the object named UI Root when none was assigned in the inspector.
		if (uiRoot == null)
		{
			uiRoot = GameObject.Find ("UI Root");
		}

		// Ingredient tags and Plates are pushed behind at sorting order -3. Any other tag except C
		// is sent back through ReleaseAndReposition as soon as it is enabled.
		if (gameObject.CompareTag("Seaweed") || gameObject.CompareTag("Fish") || gameObject.CompareTag("U") || gameObject.CompareTag("P") || gameObject.CompareTag("Veg") || gameObject.CompareTag("E") || gameObject.CompareTag("G") || gameObject.CompareTag("L")||gameObject.CompareTag("Plates"))
			spritee.sortingOrder = -3;

		else if (!gameObject.CompareTag("C")&&!gameObject.CompareTag("P"))
			ReleaseAndReposition();
			
    }
    /// <summary>
    /// Returns the object to a resting state when it is switched off: opaque white tint, and plates
    /// restored to their original order, collider size and Plates tag. A kinematic Rigidbody is
    /// re-added to plates, since Unity only sends trigger messages when one of the colliders has a
    /// Rigidbody.
    /// </summary>
    void OnDisable()
    {
        spritee.color = new Color(1, 1, 1, 1);
        
		if (gameObject.name == "Plate")
        {
            spritee.sortingOrder = initialSortingOrder;
            coldr.size = coldrSize;
            gameObject.tag = "Plates";

            if (gameObject.GetComponent<Rigidbody>() == null)
                AddRigidbody();
        }
		else if (gameObject.name != "WoodenMat") 
		{
			coldr.enabled = false;
		}
		// The scale tween is replayed from its start each time the object is disabled.
		if (tweenScale != null)
		{
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
		if (tweenPos != null)
		{	
			finalPos = transform.localPosition;
            // Zero duration makes the return to initialPos effectively instant once the tween
            // runs, unlike the 0.5 s return in RR and Reposition.
            tweenPos.duration = 0;
			tweenPos.ResetToBeginning();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward();
		}
    }

	/// <summary>
	/// Lift step, called when an item is picked up and by the Add*, serve and throw paths before
	/// their move. It does nothing while zoomed is already true, so repeated calls during one lift
	/// have no further effect.
	/// </summary>
	public void UpdateSortingLayer()
    {
		if (!zoomed)
        {	
			// itemReset is cleared at each lift so a later RR tweens normally again.
			itemReset = false;
			sortingLayer=true;
            // Sorting order 10 draws the lifted item above the resting ones; FreshSushi keeps its
            // order.
            if (gameObject.name != "FreshSushi")
                spritee.sortingOrder = 10;
            SushiAudios.instance.PlaySound(itemLiftSound);
			// Plates and soup bowls get a wider, taller collider while lifted: width 1, height
			// plus 1, depth 0.2, centre raised by 0.3. For an original size of (0.8, 1.2, 0.1) the
			// lifted size is (1, 2.2, 0.2).
			if (gameObject.name == "Plate" || gameObject.name == "Soup(Clone)")
            {
				coldr.size = new Vector3(1, coldrSize.y + 1, 0.2f);
				coldr.center = new Vector3(coldrCenter.x, coldrCenter.y + 0.3f, coldrCenter.z);
            }
			else if (gameObject.CompareTag("N") || gameObject.CompareTag("Rice")|| gameObject.name == "FreshSushi")
            {
				// Help steps run only while the SushiDemoCompleted preference is not 1 and both
				// the unlocked level and the current level are 1; picking up rice then hides the
				// rice pick hint.
				if (gameObject.CompareTag("Rice") && PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
					NewHelp.instance.SushiRicePickHelp.SetActive(false);
				// The ramen hints follow the same pattern with RamenDemoCompleted and level 4.
				if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && gameObject.CompareTag("N") && dbsf.getLevelNo() == 4)
					NewHelp.instance.RamenNoodlesPickHelp.SetActive(false);

				// The first-child collider is enabled only while the item is lifted;
				// InitialSortingLayer turns it off again.
				child0.enabled = true;
            }
			else if (gameObject.CompareTag("MN") && PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && dbsf.getLevelNo() == 4)
				NewHelp.instance.RamenNoodlesServeHelp.SetActive(false);


			// Every path through this block ends with zoomed true. Ingredient tags and the WXY and
			// WZY rolls also shrink their collider to 0.5 by 0.5 and make their sprite visible,
			// since InitialSortingLayer hides it on drop.
			if (gameObject.name != "Plate" && gameObject.name != "FreshSushi")
			{
				if (gameObject.CompareTag("Seaweed") || gameObject.CompareTag("Fish") || gameObject.CompareTag("U") || gameObject.CompareTag("P") || gameObject.CompareTag("Veg") || gameObject.CompareTag("E") || gameObject.CompareTag("G") || gameObject.CompareTag("L") || gameObject.CompareTag("WXY") || gameObject.CompareTag("WZY"))
				{
					coldr.size = new Vector3(0.5f, 0.5f, 0.2f);

					if (gameObject.CompareTag("Fish") && PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
						NewHelp.instance.SushiFishPickHelp.SetActive(false);

					if (child0 != null)
						child0.enabled = true;
					
					zoomed=true;
					 spritee.enabled = true;
				} 
				else
					zoomed = true;
			}
			else
				zoomed = true;
	
			// Tag J also plays its own pickup sound after the general lift sound.
			if (gameObject.CompareTag("J"))
				SushiAudios.instance.PlaySound(SushiAudios.instance.juicePick);
        }
    }
	/// <summary>
	/// Drop step that undoes UpdateSortingLayer: it restores the saved sorting order and collider,
	/// turns child colliders off, hides ingredient sprites and plays a drop sound chosen by tag or
	/// name. It runs only when both sortingLayer and zoomed are true.
	/// </summary>
	public void InitialSortingLayer()
    {
		if (sortingLayer && zoomed)
        {
			spritee.sortingOrder = initialSortingOrder;
			if (gameObject.name == "Plate" || gameObject.name == "Soup(Clone)")
            {
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
            }
			else if (gameObject.CompareTag("N") || gameObject.CompareTag("Rice")|| gameObject.name == "FreshSushi")
				child0.enabled = false;
			
			if (gameObject.name != "Plate")
			{
				// Lifting changes only the collider size for these tags, so only the size is
				// restored here.
				if (gameObject.CompareTag("Seaweed") || gameObject.CompareTag("Fish") || gameObject.CompareTag("U") || gameObject.CompareTag("P") || gameObject.CompareTag("Veg") || gameObject.CompareTag("E") || gameObject.CompareTag("G") || gameObject.CompareTag("L") || gameObject.CompareTag("WXY") || gameObject.CompareTag("WZY")||gameObject.name == "FreshSushi")
				{
					coldr.size = coldrSize;
					if (child0 != null)
						child0.enabled = false;

					zoomed=false;
					// Resting ingredient sprites are hidden again; FreshSushi stays visible.
					if (gameObject.name != "FreshSushi" && !gameObject.CompareTag("J"))
						spritee.enabled = false;
				}
				else
					zoomed = false;
			}
			else
				zoomed = false;

			sortingLayer = false;

			// Drop sound: J and Plate have their own clips, everything else uses itemDrop.
			if (gameObject.CompareTag("J"))
				SushiAudios.instance.PlaySound(SushiAudios.instance.juiceDrop);
			else if (gameObject.name == "Plate")
				SushiAudios.instance.PlaySound(SushiAudios.instance.plateSound);
			else 
				SushiAudios.instance.PlaySound(SushiAudios.instance.itemDrop);                    
        }
    }
	/// <summary>
	/// Sets productRate from the current tag by adding DBSushi price getters. For example, RFSU
	/// adds getRicePrice, getFishPrice, getSeaweedPrice and getSoySaucePrice; WXY is priced as RFS
	/// and WZY as RVS. Tags with no branch, such as Plates, leave productRate unchanged. The Add*,
	/// serve and throw paths call this before moving, so the handlers that run when the move ends
	/// see the current price.
	/// </summary>
	public void CalculateProductRate()
    {
		if (gameObject.CompareTag("J"))
        {
			productRate = dbsf.getJuicePrice ();
			// Tag J is also straightened to zero rotation whenever its rate is computed.
			gameObject.transform.eulerAngles=new Vector3(0, 0 ,0);
        }
		else if (gameObject.CompareTag("Rice"))
			productRate = dbsf.getRicePrice ();
		else if (gameObject.CompareTag("Seaweed"))
			productRate = dbsf.getSeaweedPrice ();
		else if (gameObject.CompareTag("Fish"))
			productRate = dbsf.getFishPrice ();
		else if (gameObject.CompareTag("U"))
			productRate = dbsf.getSoySaucePrice ();
		else if (gameObject.CompareTag("M"))
			productRate = dbsf.getSoupPrice ();
		else if (gameObject.CompareTag("N"))
			productRate = dbsf.getNoodlesPrice ();
		else if (gameObject.CompareTag("P"))	
			productRate = dbsf.getPorkPrice ();
		else if (gameObject.CompareTag("Veg"))
			productRate = dbsf.getVegetablesPrice ();
		else if (gameObject.CompareTag("E"))
			productRate = dbsf.getEggPrice ();
		else if (gameObject.CompareTag("G"))
			productRate = dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("UG"))
			productRate = dbsf.getSoySaucePrice () + dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("L"))
			productRate = dbsf.getLeafPrice ();
		else if (gameObject.CompareTag("RFS") || gameObject.CompareTag("WXY"))
			productRate = dbsf.getRicePrice () + dbsf.getFishPrice () + dbsf.getSeaweedPrice ();
		else if (gameObject.CompareTag("RFSU"))
			productRate = dbsf.getRicePrice () + dbsf.getFishPrice () + dbsf.getSeaweedPrice () + dbsf.getSoySaucePrice ();
		else if (gameObject.CompareTag("RFSG"))
			productRate = dbsf.getRicePrice () + dbsf.getFishPrice () + dbsf.getSeaweedPrice () + dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("RFSUG"))
			productRate = dbsf.getRicePrice () + dbsf.getFishPrice () + dbsf.getSeaweedPrice () + dbsf.getSoySaucePrice () + dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("RVS") || gameObject.CompareTag("WZY"))
			productRate = dbsf.getRicePrice () + dbsf.getVegetablesPrice () + dbsf.getSeaweedPrice ();
		else if (gameObject.CompareTag("RVSU"))
			productRate = dbsf.getRicePrice () + dbsf.getVegetablesPrice () + dbsf.getSeaweedPrice () + dbsf.getSoySaucePrice ();
		else if (gameObject.CompareTag("RVSG"))
			productRate = dbsf.getRicePrice () + dbsf.getVegetablesPrice () + dbsf.getSeaweedPrice () + dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("RVSUG"))
			productRate = dbsf.getRicePrice () + dbsf.getVegetablesPrice () + dbsf.getSeaweedPrice () + dbsf.getSoySaucePrice () + dbsf.getGingerPrice ();
		else if (gameObject.CompareTag("MN"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice ();
		else if (gameObject.CompareTag("MNP"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getPorkPrice ();
		else if (gameObject.CompareTag("MNE"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MNL"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getLeafPrice ();
		else if (gameObject.CompareTag("MNPE"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getPorkPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MNPL"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getPorkPrice () + dbsf.getLeafPrice ();
		else if (gameObject.CompareTag("MNLE"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getLeafPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MNPLE"))
			productRate = dbsf.getSoupPrice () + dbsf.getNoodlesPrice () + dbsf.getPorkPrice () + dbsf.getLeafPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MP"))
			productRate = dbsf.getSoupPrice () + dbsf.getPorkPrice ();
		else if (gameObject.CompareTag("ME"))
			productRate = dbsf.getSoupPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("ML"))
			productRate = dbsf.getSoupPrice () + dbsf.getLeafPrice ();
		else if (gameObject.CompareTag("MPE"))
			productRate = dbsf.getSoupPrice () + dbsf.getPorkPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MPL"))
			productRate = dbsf.getSoupPrice () + dbsf.getPorkPrice () + dbsf.getLeafPrice ();
		else if (gameObject.CompareTag("MLE"))
			productRate = dbsf.getSoupPrice () + dbsf.getLeafPrice () + dbsf.getEggPrice ();
		else if (gameObject.CompareTag("MPLE"))
			productRate = dbsf.getSoupPrice () + dbsf.getPorkPrice () + dbsf.getLeafPrice () + dbsf.getEggPrice ();
     
    }
    /// <summary>
    /// Normally turns this object's collider back on. During the level 1 help steps, a fish that
    /// has been placed on the mat instead switches off the help fish tray collider and leaves its
    /// own collider as it is.
    /// </summary>
    public void EnablingBoxCollider()
    {
		if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1 && gameObject.CompareTag("Fish") && fishPlacedOnWoodenMat)
			NewHelp.instance.fishTrayObj.enabled = false;
		else
			coldr.enabled = true;

		// J items are straightened here as well.
		if (gameObject.CompareTag("J"))
			gameObject.transform.eulerAngles=new Vector3(0, 0 ,0);
    }

	/// <summary>
	/// Sends this item onto the wooden mat when the mat tag has no W, seaweedSelected is set, the
	/// mat collider is enabled and no move is pending; otherwise the item gets a PunchItem.
	/// seaweedSelected is cleared immediately so a second item cannot start the same move, and the
	/// rice branches of Itemsmatching set it again.
	/// </summary>
	public void AddRiceToSeaweed()
	{
		if (!DBSushi.instance.woodenMat.tag.Contains("W") && ItemPlacingSushi.seaweedSelected &&DBSushi.instance.woodenMat.GetComponent<BoxCollider>().enabled && !isItemBusy)
		{
			ItemPlacingSushi.seaweedSelected = false;
			isItemBusy = true;
			UpdateSortingLayer ();
			CalculateProductRate ();

			// The first-child collider, enabled by UpdateSortingLayer, is turned off again for the
			// flight.
			child0.enabled = false;
            // iTween sends Itemsmatching to this object by name when the 0.2 s move ends; that
            // handler reads itemMatchingProdDetected and clears isItemBusy.
            iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.woodenMat.transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
		}
		else
			PunchItem();
	} 
	/// <summary>
	/// Like AddRiceToSeaweed but for the mat's X or Z slot: it only proceeds when the mat tag has
	/// neither X nor Z, and ingredientAdding acts as the one-at-a-time token that Itemsmatching
	/// hands back.
	/// </summary>
	public void AddFishToSeaweed()
	{
		if (!DBSushi.instance.woodenMat.tag.Contains("X") && ItemPlacingSushi.ingredientAdding && !DBSushi.instance.woodenMat.tag.Contains("Z") && DBSushi.instance.woodenMat.GetComponent<BoxCollider>().enabled && !isItemBusy)
        {
			isItemBusy = true;
			ItemPlacingSushi.ingredientAdding = false;
			UpdateSortingLayer ();
			CalculateProductRate ();

			child0.enabled = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.woodenMat.transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
		}
		else
			PunchItem();
	}
	/// <summary>
	/// Same conditions and flow as AddFishToSeaweed; the fish and veg branches of Itemsmatching
	/// decide whether an X or a Z is added.
	/// </summary>
	public void AddVeggiesToSeaweed()
	{	
		if (!DBSushi.instance.woodenMat.tag.Contains("X") && ItemPlacingSushi.ingredientAdding && !DBSushi.instance.woodenMat.tag.Contains("Z") && DBSushi.instance.woodenMat.GetComponent<BoxCollider>().enabled && !isItemBusy)
        {
			isItemBusy = true;
			ItemPlacingSushi.ingredientAdding = false;
			UpdateSortingLayer ();
			CalculateProductRate ();

			child0.enabled = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.woodenMat.transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
		}
		else
			PunchItem();
	}
	/// <summary>
	/// Moves the finished item onto the first active plate whose tag has no RFS or RVS and whose
	/// own MovementSushi is not tweening, while MouseDrag.sushiPreparing is false. Once a plate is
	/// chosen, isItemBusy is true, so later plates fail the test.
	/// </summary>
	public void AddFreshSushiToPlates()
	{
		// Picking the WXY roll during the level 1 help steps hides the sushi pick hint.
		if (gameObject.CompareTag("WXY") && PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
			NewHelp.instance.SushiPickHelp.SetActive(false);

		// The collider is shrunk to 0.5 by 0.5 with zero depth for the move.
		coldr.size = new Vector3(0.5f, 0.5f, 0.0f);

		for (int i = 0; i < DBSushi.instance.plates.Length; i++)
        {
			if (DBSushi.instance.plates[i].activeInHierarchy && !DBSushi.instance.plates[i].tag.Contains("RFS") && !DBSushi.instance.plates[i].tag.Contains("RVS")&& !isItemBusy && !DBSushi.instance.plates[i].GetComponent<MovementSushi>().isTweening && !MouseDrag.sushiPreparing)
            {
				// Any Rigidbody is removed before the move.
				if (GetComponent<Rigidbody>()!=null)
					Destroy(GetComponent<Rigidbody>());

				isItemBusy = true;
				UpdateSortingLayer ();
				CalculateProductRate ();

				StartCoroutine(AddingFreshSushiToPlates(DBSushi.instance.plates[i].transform.position));
			}
			else
				PunchItem();
        }
	}
	/// <summary>
	/// Yields once, since WaitForSeconds(0) resumes on a later frame, and then starts the 0.2 s
	/// move to the plate position, ending in Itemsmatching.
	/// </summary>
	IEnumerator AddingFreshSushiToPlates(Vector3 pos)
    {
		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
	}
	/// <summary>
	/// Moves the item onto the first active plate whose tag has no G, that is not tweening and
	/// whose tag is not plain Plates, so the plate must already carry something before this item
	/// can be sent to it.
	/// </summary>
	public void AddGingerToPlates()
	{
		for (int i = 0; i < DBSushi.instance.plates.Length; i++)
        {
			if (DBSushi.instance.plates[i].activeInHierarchy && !DBSushi.instance.plates[i].tag.Contains("G") && !isItemBusy && !DBSushi.instance.plates[i].GetComponent<MovementSushi>().isTweening && !DBSushi.instance.plates[i].CompareTag("Plates"))
            {
				isItemBusy = true;
				UpdateSortingLayer ();
				CalculateProductRate ();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.plates[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
			} 
			else
				PunchItem();
		}
	}
	/// <summary>
	/// Same selection as AddGingerToPlates, testing for U instead of G in the plate tag.
	/// </summary>
	public void AddSauceToPlates()
	{
		for (int i = 0; i < DBSushi.instance.plates.Length; i++)
        {
			if (DBSushi.instance.plates[i].activeInHierarchy  && !DBSushi.instance.plates[i].tag.Contains("U") && !isItemBusy && !DBSushi.instance.plates[i].GetComponent<MovementSushi>().isTweening && !DBSushi.instance.plates[i].CompareTag("Plates"))
            {
				isItemBusy = true;
				UpdateSortingLayer ();
				CalculateProductRate ();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.plates[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
            }
			else
				PunchItem();
        }
	}

    /// <summary>
    /// Moves the item into the first soup object that exists, is active, is marked in
    /// ItemPlacingSushi.soupSelected and has no N in its tag. The chosen index is kept in soupIndex
    /// and its selected flag is cleared until Itemsmatching sets it back; soupSelected must be at
    /// least as long as soupObjs.
    /// </summary>
    public void AddNoodlesToSoup()
    {
        for (int i = 0; i < DBSushi.instance.soupObjs.Length; i++)
        {
            if (DBSushi.instance.soupObjs[i] != null && ItemPlacingSushi.soupSelected[i] && DBSushi.instance.soupObjs[i].activeInHierarchy && !DBSushi.instance.soupObjs[i].tag.Contains("N") && !isItemBusy)
            {
				isItemBusy = true;
				soupIndex=i;
				ItemPlacingSushi.soupSelected[soupIndex]=false;

                UpdateSortingLayer();
                CalculateProductRate();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.soupObjs[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
            }
			else
				PunchItem();
        }
    }
    /// <summary>
    /// Targets the first active soup whose tag already contains N and lacks E. Unlike the noodles
    /// path it neither requires nor clears soupSelected, but it still records soupIndex for
    /// Itemsmatching.
    /// </summary>
    public void AddEggToSoup()
    {
        for (int i = 0; i < DBSushi.instance.soupObjs.Length; i++)
        {
			if (DBSushi.instance.soupObjs[i] != null && DBSushi.instance.soupObjs[i].activeInHierarchy && !DBSushi.instance.soupObjs[i].tag.Contains("E") && !isItemBusy && DBSushi.instance.soupObjs[i].tag.Contains("N"))
            {
				isItemBusy = true;
				soupIndex=i;
                UpdateSortingLayer();
                CalculateProductRate();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.soupObjs[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
            }
			else
				PunchItem();
        }
    }
    /// <summary>
    /// Same selection as AddEggToSoup, with P as the letter that must be absent.
    /// </summary>
    public void AddPorkToSoup()
    {
        for (int i = 0; i < DBSushi.instance.soupObjs.Length; i++)
        {
			if (DBSushi.instance.soupObjs[i] != null && DBSushi.instance.soupObjs[i].activeInHierarchy && !DBSushi.instance.soupObjs[i].tag.Contains("P") && !isItemBusy && DBSushi.instance.soupObjs[i].tag.Contains("N") )
            {
				isItemBusy = true;
				soupIndex = i;
                UpdateSortingLayer();
                CalculateProductRate();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.soupObjs[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
            }
			else
				PunchItem();
        }
    }
    /// <summary>
    /// Same selection as AddEggToSoup, with L as the letter that must be absent.
    /// </summary>
    public void AddLeafToSoup()
    {
        for (int i = 0; i < DBSushi.instance.soupObjs.Length; i++)
        {
			if (DBSushi.instance.soupObjs[i] != null && DBSushi.instance.soupObjs[i].activeInHierarchy && !DBSushi.instance.soupObjs[i].tag.Contains("L") && !isItemBusy && DBSushi.instance.soupObjs[i].tag.Contains("N"))
            {
				isItemBusy = true;
				soupIndex=i;
                UpdateSortingLayer();
                CalculateProductRate();

				iTween.MoveTo(gameObject, iTween.Hash("position", DBSushi.instance.soupObjs[i].transform.position, "time", 0.2f,"easetype", "easeOutCubic","oncomplete", "Itemsmatching"));
            }
			else
				PunchItem();
        }
    }
    
	/// <summary>
	/// Gives the item a scale punch when an action is refused. For the names listed the punch goes
	/// to the parent object, so those objects need a parent; others punch themselves.
	/// </summary>
	void PunchItem()
	{	
		GameObject mainObj=null;
		float pScale=0;
		if (name == "F" || name == "V" || name == "G" || name == "U" || name == "E" || name == "P" || name == "L" || name == "FreshSushi") 
		{	
			mainObj=transform.parent.gameObject;
		} 
		else 
		{
			mainObj=gameObject;
		}

		// An amount of 300 on x and y over one second; iTween's PunchScale shakes around the
		// current scale and settles back to it.
		pScale = 300;
		iTween.PunchScale (mainObj, iTween.Hash("x",pScale, "y",pScale, "time",1f));
	}
	
    /// <summary>
    /// Looks for an order in MainGameController.activeProd that is active and has exactly this
    /// item's tag, while the game is not finished. StartServing removes that order before its first
    /// yield, which runs synchronously inside StartCoroutine, so the list is already shorter on the
    /// next pass. PunchItem runs when the loop reaches the final index and that entry is not
    /// claimed, and when the list is empty.
    /// </summary>
    public void ServeItem()
    {
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
			if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag && !searched && !MainGameController.instance.gameFinished)
            {
				// Collider and Rigidbody are removed for the flight; StartServing turns the
				// collider back on partway through.
				isTweening = true;
                searched = true;
				coldr.enabled = false;
				Destroy(GetComponent<Rigidbody>());
				UpdateSortingLayer ();
				CalculateProductRate ();
				
				StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
            }
			else if (i == MainGameController.activeProd.Count-1)
				PunchItem();
        }
        if (MainGameController.activeProd.Count==0)
            PunchItem();
    }
	/// <summary>
	/// Remembers the order and its index before taking it out of activeProd, so OrdersChecking or
	/// trash can restore it. After one frame it moves onto the order in 0.3 s with OrdersChecking
	/// as the completion message. It re-enables the collider 0.15 s later, before that move ends.
	/// </summary>
	IEnumerator StartServing(int index,GameObject obj)
	{
		dummyObjIndex = index;
		dummyObj = obj;
		MainGameController.activeProd.Remove(obj);

		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject, iTween.Hash("position", obj.transform.position, "time", 0.3f,"easetype", "easeOutCubic","oncomplete", "OrdersChecking"));
		yield return new WaitForSeconds(0.15f);
		coldr.enabled = true;
	}
	/// <summary>
	/// If an order in activeProd has this item's tag, the item is served to it through StartServing
	/// instead of being discarded. Non-matching orders lead to ItemThrowingToDustbin for anything
	/// not tagged Plates; plates are not thrown here. With no orders at all, non-plates go straight
	/// to the dustbin.
	/// </summary>
	public void ThrowToDustbin()
	{
		if (MainGameController.activeProd.Count > 0)
        {
			for(int i=0;i<MainGameController.activeProd.Count ;i++)
            {
				if (MainGameController.activeProd[i].tag == gameObject.tag)
				{
					Destroy(GetComponent<Rigidbody>());
					UpdateSortingLayer ();
					CalculateProductRate ();

					StartCoroutine(StartServing(i,MainGameController.activeProd[i]));
					break;
				} 
				else
				{
                    if (!gameObject.CompareTag("Plates"))
					{
						if (GetComponent<Rigidbody>()!=null)
							Destroy(GetComponent<Rigidbody>());
						UpdateSortingLayer ();
						CalculateProductRate ();
						StartCoroutine (ItemThrowingToDustbin ());
                    }
				}
			}
		}
		else
        {
			if (!gameObject.CompareTag("Plates"))
			{
				if (GetComponent<Rigidbody>()!=null)
					Destroy(GetComponent<Rigidbody>());
				UpdateSortingLayer ();
				CalculateProductRate ();
				StartCoroutine (ItemThrowingToDustbin ());
			}
		}
	}

	/// <summary>
	/// Only items tagged LastChicken, LastSpringroll or LastMomos are sent to the dustbin; other
	/// tags are ignored.
	/// </summary>
	public void ThrowBurntItemToDustbin()
    {
		if (gameObject.tag == "LastChicken" || gameObject.tag == "LastSpringroll" || gameObject.tag == "LastMomos")
        {
			if (GetComponent<Rigidbody>()!=null)
				Destroy (GetComponent<Rigidbody>());
			UpdateSortingLayer ();
			CalculateProductRate ();
			StartCoroutine(ItemThrowingToDustbin());
		}
    }
    /// <summary>
    /// Clears isItemBusy, waits one frame, then moves to the dustbin in 0.3 s. It aims at the
    /// dustbin's world position offset by (0.8, 1.8, 0), and CheckingDustbin runs on arrival.
    /// </summary>
    IEnumerator ItemThrowingToDustbin()
    {
		if(isItemBusy)
			isItemBusy = false;

		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject, iTween.Hash("position", Dustbin.instance.gameObject.transform.position+new Vector3(0.8f,1.8f,0), "time", 0.3f,"easetype", "easeOutCubic","oncomplete", "CheckingDustbin"));
	}
	/// <summary>
	/// Adds a Rigidbody that is kinematic and ignores gravity: Unity sends trigger messages such as
	/// OnTriggerStay only when one of the two colliders has a Rigidbody, and kinematic keeps
	/// physics from moving the object.
	/// </summary>
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody>();
		Rigidbody physics =GetComponent<Rigidbody>();
		physics.useGravity = false;
        physics.isKinematic = true;
	}
	/// <summary>
	/// Public entry point that simply runs RR.
	/// </summary>
	public void ReleaseAndReposition()
	{
        RR();
	}
	/// <summary>
	/// Sends the item back to rest. It re-adds a kinematic Rigidbody to plates, soups and
	/// FreshSushi if missing, turns off the collider of everything but FreshSushi and WoodenMat,
	/// and disables child colliders for the listed names. Unless itemReset is set, it tweens from
	/// the current local position to initialPos over 0.5 s.
	/// </summary>
	void RR()
	{
        if (GetComponent<Rigidbody>() == null)
        {
            if (gameObject.name == "Plate" || gameObject.name == "Soup(Clone)" || gameObject.name == "FreshSushi")
                AddRigidbody();
        }

        if (gameObject.name != "FreshSushi" && gameObject.name != "WoodenMat") 
		{
			coldr.enabled = false;
		}
		// These are object names, not tags; child0 may be null on them, hence the check.
		if (gameObject.name == "A" || gameObject.name == "T" || gameObject.name == "K" || gameObject.name == "Fish" || gameObject.name == "Veg" || gameObject.name == "G" || gameObject.name == "U" || gameObject.name == "E" || gameObject.name == "P" || gameObject.name == "L")
		{
			if (child0 != null)
				child0.enabled = false;
		}

		// itemReset means DisablingSprite already snapped the item to initialPos, so the tween is
		// skipped.
		if (!itemReset)
        {
			if (tweenPos != null)
			{
				finalPos = transform.localPosition;
				tweenPos.duration = 0.5f;
				tweenPos.ResetToBeginning();
				tweenPos.from = finalPos;
				tweenPos.to = initialPos;
				tweenPos.PlayForward();
			}
        }
	}
    
    /// <summary>
    /// Completion handler for the dustbin move: picks the slot arrays for the item's origin by tag
    /// and passes them to trash with productRate. Contains checks make compound tags such as UG,
    /// RFSU or RVSG take the first branch with the plate arrays. WXY and WZY pass a null state
    /// array, which trash checks for, and tags without a branch do nothing on arrival.
    /// </summary>
    public void CheckingDustbin()
    {
        if (gameObject.CompareTag("Fish") || gameObject.tag.Contains("U") || gameObject.tag.Contains("G") || gameObject.CompareTag("Veg") || gameObject.CompareTag("E") || gameObject.CompareTag("P") || gameObject.CompareTag("L") || gameObject.CompareTag("Seaweed") || gameObject.tag.Contains("RFS")|| gameObject.tag.Contains("RVS"))
			trash(ItemPlacingSushi.platePosition,ItemPlacingSushi.tmpPlatePosition,gameObject,productRate);
        else if (gameObject.CompareTag("Rice"))
			trash(SushiInstantMachine.riceAvailablePosition,SushiInstantMachine.riceBoolPosition,gameObject,productRate);
        else if (gameObject.CompareTag("M") || gameObject.CompareTag("MN")|| gameObject.CompareTag("MNP")|| gameObject.CompareTag("MNE")|| gameObject.CompareTag("MNL")|| gameObject.CompareTag("MNPE")|| gameObject.CompareTag("MNPL")|| gameObject.CompareTag("MNLE")|| gameObject.CompareTag("MNPLE")|| gameObject.CompareTag("MP")|| gameObject.CompareTag("ME")|| gameObject.CompareTag("ML")|| gameObject.CompareTag("MPE")|| gameObject.CompareTag("MLE")|| gameObject.CompareTag("MPLE"))	
			trash(SushiInstantMachine.soupAvailablePosition,SushiInstantMachine.soupBoolPosition,gameObject,productRate);
		else if (gameObject.CompareTag("N"))	
			trash(SushiInstantMachine.noodlesAvailablePosition,SushiInstantMachine.noodlesBoolPosition,gameObject,productRate);
        else if (gameObject.CompareTag("WXY") || gameObject.CompareTag("WZY"))
			trash(ItemPlacingSushi.woodenAvailablePosition,null,gameObject,productRate);
        else if (gameObject.CompareTag("J"))
			trash(PopCornMachine.availablePosition,PopCornMachine.boolPosition,gameObject,productRate);
    }
	/// <summary>
	/// Completion handler for every Add* move. It clears isItemBusy, then, if OnTriggerStay
	/// recorded a target, branches first on this item's tag and then on the target's tag. A known
	/// pair rewrites the target's tag and sprite to the combined state. The item is then destroyed
	/// (rice, noodles) or hidden and snapped back for reuse through DisablingSprite or
	/// PrepareSushi. Unknown pairs and a missing target call Reposition.
	/// </summary>
	public void Itemsmatching()
    {
		isItemBusy = false;
        if (itemMatchingProdDetected != null)
        {
            SushiAudios.instance.PlaySound(SushiAudios.instance.match);
			// spriteImg is the target's renderer; the G, U, N, P, E and L branches and
			// PrepareSushi change its sprite.
			spriteImg = itemMatchingProdDetected.GetComponent<SpriteRenderer>();
            // Rice on the mat adds W to whatever the mat holds: Anim becomes W, X becomes WX, Y
            // becomes WY, Z becomes WZ, XY becomes WXY and ZY becomes WZY.
            if (gameObject.CompareTag("Rice"))
            {
                if (itemMatchingProdDetected.CompareTag("Anim"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWImage());
					itemMatchingProdDetected.gameObject.tag = "W";
					// seaweedSelected is handed back so the next AddRiceToSeaweed call can
					// proceed.
					ItemPlacingSushi.seaweedSelected = true;
					// Frees this rice's machine slot by comparing rounded coordinates: an
					// initialPos of (1.4, -2.6, 0) rounds to (1, -3, 0) and matches a slot at
					// (0.9, -3.2, 0), whose riceBoolPosition entry becomes true.
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;

					// The rice object is consumed once the mat's sprite and tag show it.
					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("X"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWImage());
					// Child 0 of the mat shows the getFImage name plus alone, so the filling stays
					// visible over the new mat sprite.
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "WX";
					ItemPlacingSushi.seaweedSelected = true;
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("Y"))
                {
					// During the level 1 help steps, rice on a Y mat shows the fish pick hint and
					// re-enables the fish tray help collider, unless the fish has already been
					// placed.
					if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && !sushiFishPlacedOnSeaweed && dbsf.getLevelNo() == 1)
					{
						NewHelp.instance.SushiFishPickHelp.SetActive(true);
						NewHelp.instance.fishTrayObj.enabled = true;
					}

					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.gameObject.tag = "WY";
					ItemPlacingSushi.seaweedSelected = true;
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;
					
					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("Z"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWImage());
					itemMatchingProdDetected.gameObject.tag = "WZ";
					ItemPlacingSushi.seaweedSelected = true;
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("XY"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WXY";
                    itemMatchingProdDetected.gameObject.tag = "WXY";
					ItemPlacingSushi.seaweedSelected = true;
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;
					
					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("ZY"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WZY";
                    itemMatchingProdDetected.gameObject.tag = "WZY";
					ItemPlacingSushi.seaweedSelected = true;
					for(int i=0;i<SushiInstantMachine.riceAvailablePosition.Length;i++)
						if(new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].x),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].y),Mathf.RoundToInt(SushiInstantMachine.riceAvailablePosition[i].z))&&SushiInstantMachine.riceBoolPosition!=null)
							SushiInstantMachine.riceBoolPosition[i]=true;
					
					Destroy(gameObject);
                }
				else
                    Reposition();
            }
            else if (gameObject.CompareTag("Fish"))
            {
                // The fish adds X to the mat: Anim becomes X, W becomes WX, Y becomes XY and WY
                // becomes WXY; the fish itself is reused, not destroyed.
                if (itemMatchingProdDetected.CompareTag("Anim"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMatImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
                    itemMatchingProdDetected.gameObject.tag = "X";
                    // ingredientAdding is handed back so AddFishToSeaweed or AddVeggiesToSeaweed
                    // can run again.
                    ItemPlacingSushi.ingredientAdding = true;
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("W"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "WX";
					ItemPlacingSushi.ingredientAdding = true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("Y"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "XY";
					ItemPlacingSushi.ingredientAdding = true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("WY"))
				{
					// Completing WXY during the level 1 help steps records
					// sushiFishPlacedOnSeaweed, swaps the fish tray hint for the seaweed tap hint
					// and sets fishPlacedOnWoodenMat for EnablingBoxCollider.
					if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
					{
						sushiFishPlacedOnSeaweed = true;
						NewHelp.instance.fishTrayObj.enabled = false;
						NewHelp.instance.SushiSeaweedTapHelp.SetActive(true);
						fishPlacedOnWoodenMat=true;
					}

					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WXY";
					itemMatchingProdDetected.gameObject.tag = "WXY";
					// The collider on the first child's own first child is turned off once all
					// three parts are present.
					itemMatchingProdDetected.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = false;
					ItemPlacingSushi.ingredientAdding = true;
					DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("Veg"))
            {
                // Veg mirrors the fish branch with Z: Anim becomes Z, W becomes WZ, Y becomes ZY
                // and WY becomes WZY, with the getVImage sprite shown on child 0.
                if (itemMatchingProdDetected.CompareTag("Anim"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMatImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
                    itemMatchingProdDetected.gameObject.tag = "Z";
                    ItemPlacingSushi.ingredientAdding = true;
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("W"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "WZ";
					ItemPlacingSushi.ingredientAdding = true;
				    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("Y"))
                {	
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "ZY";
					ItemPlacingSushi.ingredientAdding = true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("WY"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WZY";
					itemMatchingProdDetected.gameObject.tag = "WZY";
					itemMatchingProdDetected.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = false;
					ItemPlacingSushi.ingredientAdding = true;
					DisablingSprite();
                }
                else 
                    Reposition();
            }
            else if (gameObject.CompareTag("Seaweed"))
            {
                // Seaweed adds Y: Anim becomes Y, W becomes WY, X becomes XY, Z becomes ZY, WX
                // becomes WXY and WZ becomes WZY. It does not touch seaweedSelected or
                // ingredientAdding.
                if (itemMatchingProdDetected.CompareTag("Anim"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
					itemMatchingProdDetected.gameObject.tag = "Y";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("W"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.gameObject.tag = "WY";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("X"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
                    itemMatchingProdDetected.gameObject.tag = "XY";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("Z"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.gameObject.tag = "ZY";
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("WX"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getFImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WXY";
					itemMatchingProdDetected.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = false;
					itemMatchingProdDetected.gameObject.tag = "WXY";
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("WZ"))
                {
					itemMatchingProdDetected.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getWYImage());
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getVImage()+"alone");
					itemMatchingProdDetected.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled=true;
					itemMatchingProdDetected.transform.GetChild(0).tag = "WZY";
					itemMatchingProdDetected.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = false;
					itemMatchingProdDetected.gameObject.tag = "WZY";
					DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("WXY"))
            {
                // The complete WXY roll dropped on a plate turns the plate into a sushi order tag:
                // plain Plates gives RFS, G gives RFSG, U gives RFSU and UG gives RFSUG.
                if (itemMatchingProdDetected.CompareTag("Plates"))
				{	
					// Serving the first roll onto a plate ends the level 1 help flow. It saves
					// SushiDemoCompleted, re-enables the help colliders, calls patienceBarResume
					// on the first customer, unpauses MainGameController and calls
					// StartingCoroutines.
					if (PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && dbsf.levelUnlocked == 1 && dbsf.getLevelNo() == 1)
                    {
						PlayerPrefs.SetInt("SushiDemoCompleted", 1);
						NewHelp.instance.PlatesObj.enabled = true;
						NewHelp.instance.riceMachineObj.enabled = true;
						NewHelp.instance.fishTrayObj.enabled = true;

						NewHelp.instance.customers[0].patienceBarResume();
						MainGameController.paused = false;
						MainGameController.instance.StartingCoroutines();
						NewHelp.instance.dustbinObj.enabled = true;
					}
					PrepareSushi(dbsf.getRFSImage(),"RFS");
				}
				else if (itemMatchingProdDetected.CompareTag("G"))
					PrepareSushi(dbsf.getRFSGImage(),"RFSG");
                else if (itemMatchingProdDetected.CompareTag("U"))
					PrepareSushi(dbsf.getRFSUImage(),"RFSU");
                else if (itemMatchingProdDetected.CompareTag("UG"))
					PrepareSushi(dbsf.getRFSUGImage(),"RFSUG");
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("WZY"))
            {
                // WZY does the same with the RVS family of tags.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
					PrepareSushi(dbsf.getRVSImage(),"RVS");
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("G"))	
					PrepareSushi(dbsf.getRVSGImage(),"RVSG");
                else if (itemMatchingProdDetected.CompareTag("U"))
					PrepareSushi(dbsf.getRVSUImage(),"RVSU");
                else if (itemMatchingProdDetected.CompareTag("UG"))	
					PrepareSushi(dbsf.getRVSUGImage(),"RVSUG");
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("G"))
            {
                // G onto a plate adds G to the plate tag: Plates becomes G, U becomes UG, RFS
                // becomes RFSG, RVS becomes RVSG, RFSU becomes RFSUG and RVSU becomes RVSUG.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getGImage());
					itemMatchingProdDetected.gameObject.tag ="G";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("U"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getUGImage());
					itemMatchingProdDetected.gameObject.tag = "UG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RFS"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRFSGImage());
					itemMatchingProdDetected.gameObject.tag = "RFSG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RVS"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRVSGImage());
					itemMatchingProdDetected.gameObject.tag = "RVSG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RFSU"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRFSUGImage());
					itemMatchingProdDetected.gameObject.tag = "RFSUG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RVSU"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRVSUGImage());
					itemMatchingProdDetected.gameObject.tag = "RVSUG";
                    DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("U"))
            {
                // U mirrors G: Plates becomes U, G becomes UG, RFS becomes RFSU, RVS becomes RVSU,
                // RFSG becomes RFSUG and RVSG becomes RVSUG.
                if (itemMatchingProdDetected.CompareTag("Plates"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getUImage());
					itemMatchingProdDetected.gameObject.tag = "U";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("G"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getUGImage());
					itemMatchingProdDetected.gameObject.tag = "UG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RFS"))
				{
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRFSUImage());
					itemMatchingProdDetected.gameObject.tag = "RFSU";
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RVS"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRVSUImage());
					itemMatchingProdDetected.gameObject.tag = "RVSU";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RFSG"))
                {	 
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRFSUGImage());
					itemMatchingProdDetected.gameObject.tag = "RFSUG";
                    DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("RVSG"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getRVSUGImage());
					itemMatchingProdDetected.gameObject.tag = "RVSUG";
                    DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("N"))
            {
                // Noodles insert N right after M, keeping the M, N, P, L, E letter order of the
                // soup tags: M becomes MN, MP becomes MNP, MPLE becomes MNPLE, and so on. The
                // noodles object is destroyed and its machine slot freed.
                if (itemMatchingProdDetected.CompareTag("M"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNImage());
					// On level 4, while RamenDemoCompleted is not 1, the noodles serve hint is
					// shown.
					if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && dbsf.getLevelNo() == 4)
						NewHelp.instance.RamenNoodlesServeHelp.SetActive(true);

					itemMatchingProdDetected.gameObject.tag = "MN";
					// Gives back the soupSelected flag that AddNoodlesToSoup cleared for this
					// soup.
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					// Frees the noodles machine slot with the same rounded-position match used for
					// rice.
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;
					
					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("MP"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPImage());
					itemMatchingProdDetected.gameObject.tag = "MNP";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("ME"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNEImage());
					itemMatchingProdDetected.gameObject.tag = "MNE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("ML"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNLImage());
					itemMatchingProdDetected.gameObject.tag = "MNL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("MPE"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("MPL"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLImage());
					itemMatchingProdDetected.gameObject.tag = "MNPL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;
					
					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("MPLE"))
                {	
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else if (itemMatchingProdDetected.CompareTag("MLE"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					for(int i=0;i<SushiInstantMachine.noodlesAvailablePosition.Length;i++)
                        if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].x), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].y), Mathf.RoundToInt(SushiInstantMachine.noodlesAvailablePosition[i].z)) && SushiInstantMachine.noodlesBoolPosition != null)
							SushiInstantMachine.noodlesBoolPosition[i] = true;

					Destroy(gameObject);
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("P"))
            {
                // P goes after M and N and before L and E: ML becomes MPL and MNLE becomes MNPLE.
                // The soup's selected flag is set and the item is reused through DisablingSprite.
                if (itemMatchingProdDetected.CompareTag("M"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPImage());
					itemMatchingProdDetected.gameObject.tag = "MP";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MN"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPImage());
					itemMatchingProdDetected.gameObject.tag = "MNP";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ME"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPEImage());
					itemMatchingProdDetected.gameObject.tag = "MPE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ML"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLImage());
					itemMatchingProdDetected.gameObject.tag = "MPL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MLE"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNE"))
                {	
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNL"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLImage());
					itemMatchingProdDetected.gameObject.tag = "MNPL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MLE"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNLE"))	
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("E"))
            {
                // E is placed last: M becomes ME, MNP becomes MNPE and MNPL becomes MNPLE.
                if (itemMatchingProdDetected.CompareTag("M"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMEImage());
					itemMatchingProdDetected.gameObject.tag = "ME";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MN"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNEImage());
					itemMatchingProdDetected.gameObject.tag = "MNE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MP"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPEImage());
					itemMatchingProdDetected.gameObject.tag = "MPE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNP"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
				}
                else if (itemMatchingProdDetected.CompareTag("MPL"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNL"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ML"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMLEImage());
					itemMatchingProdDetected.gameObject.tag = "MLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNPL"))	
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else
                    Reposition();
            }
            else if (gameObject.CompareTag("L"))
            {
                // L goes after P and before E: MP becomes MPL, MPE becomes MPLE and ME becomes
                // MLE.
                if (itemMatchingProdDetected.CompareTag("M"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMLImage());
					itemMatchingProdDetected.gameObject.tag = "ML";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MN"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNLImage());
					itemMatchingProdDetected.gameObject.tag = "MNL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MP"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLImage());
					itemMatchingProdDetected.gameObject.tag = "MPL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNP"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLImage());
					itemMatchingProdDetected.gameObject.tag = "MNPL";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MPE"))
                {	
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNPE"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNPLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNPLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("MNE"))
                {	
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMNLEImage());
					itemMatchingProdDetected.gameObject.tag = "MNLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else if (itemMatchingProdDetected.CompareTag("ME"))
                {
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(dbsf.getMLEImage());
					itemMatchingProdDetected.gameObject.tag = "MLE";
					ItemPlacingSushi.soupSelected[soupIndex]=true;
					DisablingSprite();
                }
                else
                    Reposition();
            }
        }
        else 
            Reposition();
    }
    /// <summary>
    /// Tweens from the current local position back to initialPos over 0.5 s when no valid target
    /// was found; tweenPos must not be null here.
    /// </summary>
    void Reposition()
    {
        finalPos = transform.localPosition;
        tweenPos.duration = 0.5f;
        tweenPos.ResetToBeginning();
        tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		tweenPos.PlayForward();
    }
	/// <summary>
	/// Finishes a roll: the target plate takes the given sprite and tag. The wooden mat gets the
	/// Anim tag, the starting tag the Rice, Fish, Veg and Seaweed branches accept, plus the sprite
	/// asset named Y. Its own collider is turned on and its first child's collider is turned off
	/// and resized to (1.8, 2, 1). The plate's collider is re-enabled, and a WXY or WZY roll object
	/// is retagged FreshSushi.
	/// </summary>
	void PrepareSushi(string imgStr,string tagStr)
    {
		spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(imgStr);
		itemMatchingProdDetected.tag = tagStr;
		ItemPlacingSushi.instance.woodenMat.GetComponent<BoxCollider>().enabled=true;
		ItemPlacingSushi.instance.woodenMat.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled=false;
        ItemPlacingSushi.instance.woodenMat.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().size =new Vector3(1.8f,2f,1f);
		itemMatchingProdDetected.gameObject.GetComponent<BoxCollider>().enabled=true;
		ItemPlacingSushi.instance.woodenMat.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>("Y");
		ItemPlacingSushi.instance.woodenMat.tag = "Anim";

        if (gameObject.CompareTag("WXY")||gameObject.CompareTag("WZY"))
			gameObject.tag = "FreshSushi";

		DisablingSprite();
    }
    /// <summary>
    /// Hides the item and snaps it back to initialPos without a tween. For the reusable ingredient
    /// tags it also marks itemReset and zeroes the tween duration. It then re-enables the collider
    /// through EnablingBoxCollider and runs InitialSortingLayer to clear the lift state.
    /// </summary>
    void DisablingSprite()
    {
        spritee.enabled = false;
        transform.localPosition = initialPos;

        if (gameObject.CompareTag("Fish") || gameObject.CompareTag("U") || gameObject.CompareTag("P")||gameObject.CompareTag("Veg")|| gameObject.CompareTag("E")|| gameObject.CompareTag("G")|| gameObject.CompareTag("L"))
        {	
			itemReset=true;
			tweenPos.duration = 0;
			EnablingBoxCollider();
			InitialSortingLayer();
        }
    }

	/// <summary>
	/// Completion handler for StartServing's move. With a productDetected it delivers through
	/// orderDelivery, using plate slot arrays for RFS and RVS tags, soup slot arrays for M and the
	/// MN tags, and PopCornMachine arrays for J, then clears productDetected. Without one, the
	/// claimed order is put back at its old index in activeProd and RR sends the item home.
	/// searched is cleared either way.
	/// </summary>
	void OrdersChecking()
    {
		if (productDetected != null)
        {
            if (gameObject.CompareTag("RFS")||gameObject.CompareTag("RFSU")||gameObject.CompareTag("RFSG")||gameObject.CompareTag("RFSUG")||gameObject.CompareTag("RVS")||gameObject.CompareTag("RVSU")||gameObject.CompareTag("RVSG")||gameObject.CompareTag("RVSUG"))
				orderDelivery(productDetected,ItemPlacingSushi.platePosition,ItemPlacingSushi.tmpPlatePosition,productRate);
            else if (gameObject.CompareTag("M") || gameObject.CompareTag("MN")|| gameObject.CompareTag("MNP")|| gameObject.CompareTag("MNE")|| gameObject.CompareTag("MNL")|| gameObject.CompareTag("MNPE")|| gameObject.CompareTag("MNPL")|| gameObject.CompareTag("MNLE")|| gameObject.CompareTag("MNPLE"))
            {
				// Delivering MN on level 4 while RamenDemoCompleted is not 1 ends the ramen help
				// flow: the preference is saved, help colliders are re-enabled, patienceBarResume
				// is called on the first customer and the game is unpaused.
				if (PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && dbsf.levelUnlocked == 4 && gameObject.CompareTag("MN") && dbsf.getLevelNo() == 4)
				{
					NewHelp.instance.RamenNoodlesServeHelp.SetActive(false);

					PlayerPrefs.SetInt("RamenDemoCompleted", 1);
					NewHelp.instance.PlatesObj.enabled = true;
					NewHelp.instance.dustbinObj.enabled = true;
					NewHelp.instance.riceMachineObj.enabled = true;
					NewHelp.instance.fishTrayObj.enabled = true;
					NewHelp.instance.soupMachineObj.enabled = true;
					NewHelp.instance.noodlesMachineObj.enabled = true;

					NewHelp.instance.customers[0].patienceBarResume();
					MainGameController.paused = false;
					MainGameController.instance.StartingCoroutines();
				}

				orderDelivery (productDetected,SushiInstantMachine.soupAvailablePosition,SushiInstantMachine.soupBoolPosition,productRate);
			}
            else if (gameObject.CompareTag("J"))
				orderDelivery (productDetected,PopCornMachine.availablePosition,PopCornMachine.boolPosition,productRate);

			productDetected = null;
		}
		else 
		{
			MainGameController.activeProd.Insert(dummyObjIndex,dummyObj);
			RR ();
		}

        searched = false;
    }
	/// <summary>
	/// Only acts while the customer's healthbar counter is above 0. It frees the item's slot, adds
	/// the price to the customer's running total, removes the delivered order from the customer's
	/// list and hides it. It then refills activeProd with the customer's other active orders,
	/// records the served tag and disposes of the item.
	/// </summary>
	void orderDelivery(GameObject deliveryItem,Vector3[] itemPositions,bool[] itemState,int price)
    {	
		// The CustomerController is taken from the root of the order object's hierarchy.
		CustomerController customerController = deliveryItem.transform.root.GetComponent<CustomerController>();

		if (customerController.healthbar.counter > 0)
        {
			// Same rounded-coordinate match as in Itemsmatching; itemState must be non-null and at
			// least as long as itemPositions.
			for (int i = 0; i < itemPositions.Length; i++)
				if (new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z))==new Vector3(Mathf.RoundToInt(itemPositions[i].x),Mathf.RoundToInt(itemPositions[i].y),Mathf.RoundToInt(itemPositions[i].z)))
					itemState[i]=true;
			
			// The price is added to the PlayerPrefs key Temp plus the seat index when
			// customerNeeds is 1, 2 or 3; any other count adds nothing. With seat 2 holding 40 and
			// a price of 15, Temp2 becomes 55.
			if (customerController.customerNeeds == 1)
                PlayerPrefs.SetInt("Temp" + customerController.mySeatIndex, PlayerPrefs.GetInt("Temp" + customerController.mySeatIndex) + price);
            else if (customerController.customerNeeds == 2)
                PlayerPrefs.SetInt("Temp" + customerController.mySeatIndex, PlayerPrefs.GetInt("Temp" + customerController.mySeatIndex) + price);
            else if (customerController.customerNeeds == 3)
                PlayerPrefs.SetInt("Temp" + customerController.mySeatIndex, PlayerPrefs.GetInt("Temp" + customerController.mySeatIndex) + price);

            // One need fewer; the order object is reverse-scaled and deactivated at once.
            customerController.customerNeeds--;
			customerController.customerNeedProducts.Remove (deliveryItem);
			deliveryItem.GetComponent<TweenScale>().PlayReverse ();
			deliveryItem.SetActive (false);
			// Other still-active orders of this customer are re-added to activeProd, skipping ones
			// already there, so they can be served next.
			for(int i=0;i<customerController.customerNeedProducts.Count;i++)
            {
				if (customerController.customerNeedProducts [i].activeInHierarchy && !MainGameController.activeProd.Contains (customerController.customerNeedProducts [i]))
					MainGameController.activeProd.Add (customerController.customerNeedProducts [i]);
			}

			customerController.fillCustomerPatience ();
			customerController.orderIsOk_ (customerController.mySeatIndex);
			gameCntlr.itemsServed.Add (gameObject.tag);

			SushiAudios.instance.PlaySound(SushiAudios.instance.itemServed);
			// Rice, any tag containing M, N and J are destroyed. Sushi plates and plates carrying
			// U or G are deactivated with their collider size and centre restored; anything else
			// goes back to its resting layer.
			if (gameObject.CompareTag("Rice") || gameObject.tag.Contains("M")|| gameObject.CompareTag("N")|| gameObject.CompareTag("J"))
				Destroy (gameObject);
			else if (gameObject.tag.Contains("RFS")|| gameObject.tag.Contains("RVS")||gameObject.tag.Contains("U")||gameObject.tag.Contains("G"))
			{
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
				gameObject.SetActive(false);
			}
			else
				InitialSortingLayer ();
		}
	}

	/// <summary>
	/// Discards an item at the dustbin. If this item had claimed an order, that order is first put
	/// back into activeProd. The slot is freed when a state array is given and the score is reduced
	/// by productPrice. The dustbin plays its sound, shows as closed with its glow off and gets a
	/// small vertical punch, and the item is disposed of by tag.
	/// </summary>
	void trash(Vector3[] itemPositions,bool[] itemState,GameObject trashItem,int productPrice)
    {
		if (searched)
			MainGameController.activeProd.Insert(dummyObjIndex, dummyObj);
        
		// When itemState is null, as for WXY and WZY, no slot is marked.
		for (int i = 0; i < itemPositions.Length; i++)
			if (new Vector3(Mathf.RoundToInt(initialPos.x), Mathf.RoundToInt(initialPos.y), Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[i].z)) && itemState!=null)
				itemState[i] = true;

		Dustbin.instance.playMusic ();
		gameCntlr.decreaseScoreBoard (productPrice);
		Dustbin.activate = false;
		// The closed dustbin sprite is loaded by name from asset bundle 7, the same bundle used
		// for every sprite swap here.
		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>("dustBinClose");
		dustbinGlow.SetActive(false);
		iTween.PunchScale (dustbinSprite.gameObject, iTween.Hash ("y", .2f, "time", 1f));
			
		// Consumable tags are destroyed, as in orderDelivery.
		if (gameObject.CompareTag("Rice") || gameObject.tag.Contains("M")|| gameObject.CompareTag("N")|| gameObject.CompareTag("J"))
			Destroy (gameObject);
		else if (gameObject.tag.Contains("RFS")|| gameObject.tag.Contains("RVS") || gameObject.name == "Plate")
		{
			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position=initialPos;
			gameObject.SetActive(false);
		}
		else if (gameObject.CompareTag ("WXY")||gameObject.CompareTag ("WZY")) 
		{
			gameObject.tag = "FreshSushi";
			ItemPlacingSushi.instance.woodenMat.GetComponent<SpriteRenderer>().sprite=AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>("Y");
			ItemPlacingSushi.instance.woodenMat.tag = "Anim";
			ItemPlacingSushi.instance.woodenMat.transform.GetChild(0).GetComponent<BoxCollider>().enabled=false;
			ItemPlacingSushi.instance.woodenMat.GetComponent<BoxCollider>().enabled=true;
			ItemPlacingSushi.instance.woodenMat.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
			transform.localPosition = initialPos;
		}
		else if (gameObject.CompareTag("Fish") || gameObject.CompareTag("U") || gameObject.CompareTag("P")||gameObject.CompareTag("Veg")|| gameObject.CompareTag("E")|| gameObject.CompareTag("G")|| gameObject.CompareTag("L"))
			DisablingSprite ();
		else 
			InitialSortingLayer ();
	}
	/// <summary>
	/// Records drop targets while colliders overlap; it fires on every physics step of an overlap,
	/// so the most recent call wins when several objects overlap. FreshSushi remembers objects
	/// tagged Plates, U, G or UG, and other objects touching the WoodenMat remember the mat. A soup
	/// or plate writes itself into the MovementSushi on the other collider's parent, plates only
	/// for colliders tagged Detection.
	/// </summary>
	void OnTriggerStay(Collider other)
    {
		if (gameObject.name == "FreshSushi") 
		{
			if(other.gameObject.CompareTag("Plates")||other.gameObject.CompareTag("U")||other.gameObject.CompareTag("G")||other.gameObject.CompareTag("UG"))
				itemMatchingProdDetected = other.gameObject;
		} 
		else if (other.gameObject.name == "WoodenMat")
			itemMatchingProdDetected = other.gameObject;
		else if (gameObject.name == "Soup(Clone)") 
		{	
			if(other.gameObject.transform.parent != null && other.gameObject.transform.parent.GetComponent<MovementSushi>() != null)
				other.gameObject.transform.parent.GetComponent<MovementSushi>().itemMatchingProdDetected =gameObject;
		} 
		else if (gameObject.name == "Plate") 
		{
			if(other.gameObject.transform.parent != null && other.gameObject.CompareTag("Detection") && gameObject.name != "FreshSushi" && other.gameObject.transform.parent.GetComponent<MovementSushi>() != null)
				other.gameObject.transform.parent.GetComponent<MovementSushi>().itemMatchingProdDetected =gameObject;
		}


		// While no container is zoomed, a plate enlarges when a matching detection collider
		// overlaps it and the plate does not already hold that component, for example a
		// GingerDetection overlap on a plate whose tag has no G.
		if (zoom && gameObject.name == "Plate")
        {
			if (other.gameObject.name == "SushiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("RVS") && !gameObject.tag.Contains ("RFS")) 
				zoomInPlate ();
            else if (other.gameObject.name == "GingerDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("G"))
                zoomInPlate ();
            else if (other.gameObject.name == "SauceDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("U"))
                zoomInPlate ();
            else if (other.gameObject.name == "NoodlesDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains ("N"))
            {
                // The noodles case also closes the dustbin before zooming.
                Dustbin.instance.CloseDustbin();
                zoomInPlate ();
            }
            else if (other.gameObject.name == "EggDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains ("E"))
                zoomInPlate ();
            else if (other.gameObject.name == "PorkDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains ("P"))
                zoomInPlate ();
            else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Soup(Clone)" && !gameObject.tag.Contains ("L"))
                zoomInPlate ();
            else if (other.gameObject.name == "RiceDetection" && gameObject.name == "WoodenMat" && !gameObject.CompareTag("W") && !gameObject.CompareTag ("WX")  && !gameObject.CompareTag ("WY")&& !gameObject.CompareTag ("WZ") && !gameObject.CompareTag ("WXY")&& !gameObject.CompareTag ("WZY"))
                zoomInPlate ();
            else if (other.gameObject.name == "FishDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains ("X"))
				zoomInPlate ();
			else if (other.gameObject.name == "SeaweedDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains ("Y"))
				zoomInPlate ();
			else if (other.gameObject.name == "VegDetection" && gameObject.name == "WoodenMat" && !gameObject.tag.Contains ("Z"))
                zoomInPlate ();
        }
	}
	/// <summary>
	/// When a detection collider leaves the matching container it shrinks back, with no check of
	/// the container's tag.
	/// </summary>
	void OnTriggerExit(Collider other)
    {	
		if (other.gameObject.name == "SushiDetection" && gameObject.name == "Plate") 
            zoomOutPlate();
		else if (other.gameObject.name == "GingerDetection"  && gameObject.name == "Plate")
            zoomOutPlate();
		else if (other.gameObject.name == "SauceDetection"  && gameObject.name == "Plate")
            zoomOutPlate();
		else if (other.gameObject.name == "NoodlesDetection" && gameObject.name == "Soup(Clone)")
            zoomOutPlate();
		else if (other.gameObject.name == "EggDetection"  && gameObject.name == "Soup(Clone)")
            zoomOutPlate();
		else if (other.gameObject.name == "PorkDetection"  && gameObject.name == "Soup(Clone)")
            zoomOutPlate();
		else if (other.gameObject.name == "LeafDetection"  && gameObject.name == "Soup(Clone)")
            zoomOutPlate();
		else if (other.gameObject.name == "RiceDetection"  && gameObject.name == "WoodenMat")
            zoomOutPlate();
		else if (other.gameObject.name == "FishDetection"  && gameObject.name == "WoodenMat")
            zoomOutPlate();
		else if (other.gameObject.name == "SeaweedDetection"  && gameObject.name == "WoodenMat")
			zoomOutPlate();
		else if (other.gameObject.name == "VegDetection"  && gameObject.name == "WoodenMat")
            zoomOutPlate();
	}
	/// <summary>
	/// Enlarges the container only if it sits exactly on a known slot, so a lifted or moving
	/// container is left alone; Unity's Vector3 equality tolerates only tiny float differences.
	/// Plates and soups take their slot scale plus plateZoomScale, and the mat takes a fixed 1020
	/// instead of its 970 resting scale. Any match clears zoom.
	/// </summary>
	public void zoomInPlate()
    {
		if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [0])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [0]+ItemPlacingSushi.plateZoomScale;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [1])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [1]+ItemPlacingSushi.plateZoomScale;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [2])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [2]+ItemPlacingSushi.plateZoomScale;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [3])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [3]+ItemPlacingSushi.plateZoomScale;
		}
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [0])
        {
			zoom = false;
			gameObject.transform.localScale= SushiInstantMachine.soupScale [0]+ItemPlacingSushi.plateZoomScale;
        }
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [1])
        {
			zoom = false;
			gameObject.transform.localScale = SushiInstantMachine.soupScale [1]+ItemPlacingSushi.plateZoomScale;
        }
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [2])
        {
			zoom = false;
			gameObject.transform.localScale = SushiInstantMachine.soupScale [2]+ItemPlacingSushi.plateZoomScale;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.woodenAvailablePosition [0])
        {
			zoom = false;
			gameObject.transform.localScale= new Vector3(1020,1020,1f);
		}

	}
	/// <summary>
	/// Restores the slot scale and sets zoom back to true, again only when the local position
	/// matches a slot; if none matches, zoom keeps its current value.
	/// </summary>
	public void zoomOutPlate()
    {
		if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [0])
        {	
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [0];
			zoom = true;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [1])
        {
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [1];
			zoom = true;
		} 
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [2])
        {
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [2];
			zoom = true;
		}
		else if (gameObject.transform.localPosition == ItemPlacingSushi.platePosition [3])
        {
			gameObject.transform.localScale = ItemPlacingSushi.plateScale [3];
			zoom = true;
		}
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [0])
        {
			gameObject.transform.localScale = SushiInstantMachine.soupScale [0];
			zoom = true;
		} 
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [1])
        {
			gameObject.transform.localScale= SushiInstantMachine.soupScale [1];
			zoom = true;
		} 
		else if (gameObject.transform.localPosition == SushiInstantMachine.soupAvailablePosition [2])
        {
			gameObject.transform.localScale = SushiInstantMachine.soupScale [2];
			zoom = true;
		} 
		else if (gameObject.transform.localPosition == ItemPlacingSushi.woodenAvailablePosition [0])
        {
			gameObject.transform.localScale = new Vector3 (970, 970,1f);
			zoom = true;
		}
	}
}
