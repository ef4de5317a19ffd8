/*
 * Drives one draggable object in a food-serving scene: a fruit or vegetable item, a plate, a
 * holder or a cup. The behaviour branches on the object's name and tag. Items named T, U, L or A
 * go through a washing path, a timed wash and a cutting animation before they can be placed.
 * Placing an item tweens it onto a plate, where Itemsmatching merges the tags into a combined tag
 * and sprite. Serving tweens an item to a matching entry in MainGameController.activeProd, and
 * OrdersChecking then delivers it or restores the order; the dustbin path deducts the price. The
 * static isWashBasinFree and zoom flags are shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class MovementSalad : MonoBehaviour {

	  #region Components
	/// <summary>
	/// Base pose of a T/U/L/A item, captured in OnEnable. DisablingSprite restores it after the
	/// item has been placed, so the next wash starts from the same spot.
	/// </summary>
	public Vector3 basePos;
	public Vector3 baseRotation;
	/// <summary>
	/// Rest position used as the target of every return tween (Reposition, TweenReset, OnDisable).
	/// It is also rounded and compared with plate slot positions in orderDelivery and trash to find
	/// which slot the item came from. It can be assigned in the inspector, is taken from the scene
	/// for VegHolder, and is moved to the cutting spot by EnablingScripts.
	/// </summary>
	public Vector3 initialPos;
	/// <summary>
	/// Scratch value holding the current local position, which becomes the start point of a return
	/// tween.
	/// </summary>
	private Vector3 finalPos;
	private DBSalad dbsaf;
	/// <summary>
	/// Price of the item's current tag, filled by CalculateProductRate. It is added to the
	/// customer's running total on delivery and subtracted from the score in trash. If
	/// CalculateProductRate meets a tag it does not list, this keeps its previous value.
	/// </summary>
	private int productRate = 0;
	public GameObject gameController, uiRoot;
	[HideInInspector]
	public GameObject productDetected;
	[HideInInspector]
	public GameObject itemMatchingProdDetected;
	/// <summary>
	/// Seconds of unpaused time an item stays in the wash basin before StartWashing sends it to
	/// cutting.
	/// </summary>
	float tempTime = 1.5f;
	/// <summary>
	/// Collider shape saved at enable so enlarged or shrunken colliders can be put back. The
	/// cutting coroutine overwrites coldrSize with the cut shape, while vegColdrSize keeps the
	/// pre-cut size that DisablingSprite restores.
	/// </summary>
	private Vector3 coldrSize;
	private Vector3 coldrCenter;
	private Vector3 vegColdrSize;
    private GameObject dustBinCloseObj;
	private GameObject dustbinGlow;
    public AudioClip afterBurn, plateSound,soupDrop,soupLiftSound,itemLift,cupLift,itemDrop,cupDrop,teaServed,itemServed,cuttingClip,washingClip;
    AudioSource audio1;
    /// <summary>
    /// UpdateSortingLayer only acts when zoomed is false, and InitialSortingLayer only acts when
    /// both flags are set, so the two calls work as a pair and repeated calls do nothing.
    /// </summary>
    bool sortingLayer, zoomed;
    public int initialSortingOrder;
    TweenPosition tweenPos;
    TweenScale tweenScale;
    MainGameController gameCntlr;
	SpriteRenderer spritee;
    SpriteRenderer dustbinSprite;
	/// <summary>
	/// Static and shared by every instance. isWashBasinFree lets one item occupy the basin at a
	/// time. zoom is false while some plate is enlarged, which stops another plate from enlarging.
	/// </summary>
	public static bool isWashBasinFree = true, zoom = true;
	BoxCollider coldr,child4,child0;
	/// <summary>
	/// isVegReady is set when cutting finishes and routes later taps to placement. isItemBusy
	/// blocks a second placement while a move is pending. searched stops ServeItem from claiming
	/// two orders. isTweening marks an item that is being served, and the Add*ToPlates methods skip
	/// any plate that has it set.
	/// </summary>
	bool washingFlag,placedOnCuttingPlate,isWashingDone,itemReset,isVegReady, searched,isTweening,isItemBusy;
	/// <summary>
	/// The order taken out of activeProd by StartServing and its former index. OrdersChecking or
	/// trash uses them to Insert the order back into the same slot.
	/// </summary>
	private GameObject dummyObj;
	private int dummyObjIndex;

	#endregion

	#region enableFunctions
	/// <summary>
	/// Caches scene objects and components, and records rest values before any gameplay changes
	/// them. This runs on every enable, so state from the previous use is reset here.
	/// </summary>
	void OnEnable(){
		
		isVegReady = false;
		// These lookups depend on scene objects named "DBMS", "Dustbin" and "GameController". If
		// one is missing, the chained GetComponent call throws a NullReferenceException.
		dbsaf = GameObject.Find("DBMS").GetComponent<DBSalad>();
        dustBinCloseObj = GameObject.Find("Dustbin");
		// Read before any sorting change so that InitialSortingLayer can return the item to its
		// scene order.
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		coldr = gameObject.GetComponent<BoxCollider>();
		coldrSize = coldr.size;
		coldrCenter = coldr.center;
		// Only the four washable names record vegColdrSize, because only they use it, in
		// DisablingSprite.
		if(gameObject.name == "T" || gameObject.name == "U" ||gameObject.name=="L"||gameObject.name=="A")
			vegColdrSize = coldr.size;
		isTweening = false;
		isItemBusy = false;
		searched = false;
		itemMatchingProdDetected = null;
		tweenPos = GetComponent<TweenPosition>();
		// TweenScale is optional, and OnDisable checks for null before using it.
		if(GetComponent<TweenScale>() != null){
			tweenScale = GetComponent<TweenScale>();
		}
		spritee = gameObject.GetComponent<SpriteRenderer>();
		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer>();
        // The dustbin's glow is its second child (index 1). trash hides it.
        dustbinGlow = dustBinCloseObj.transform.GetChild(1).gameObject;
		zoomed = false;
		// An inspector reference takes priority, and the name lookup is used only when none is
		// assigned.
		if(gameController!=null)
        gameCntlr = gameController.GetComponent<MainGameController>();
		else
			gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController>();
		// Only these names fetch child0, the collider on the first child. Code paths for other
		// objects must not touch child0.
		if (gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C" || gameObject.name=="T" || gameObject.name == "U" || gameObject.name == "L" || gameObject.name == "A" || gameObject.name == "VegHolder") {
			child0 = gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>();
			if(gameObject.name == "T" || gameObject.name == "U" ||gameObject.name=="L"||gameObject.name=="A"){
				basePos = gameObject.transform.localPosition;
				baseRotation = gameObject.transform.eulerAngles;
			}
		}
		if(gameObject.name == "VegHolder"){
			initialPos = gameObject.transform.localPosition;
		}
        audio1 = GetComponent<AudioSource>();
        // The volume comes from the stored sound setting in DBSalad.
        audio1.volume = dbsaf.getSound();
        if(uiRoot == null){
			uiRoot = GameObject.Find("UI Root");
		}

		// Group items start hidden behind the scene at sorting order -3 until they are tapped.
		// Other objects, except tag J, are sent back to their rest position through
		// ReleaseAndReposition.
		if (gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C" || gameObject.name=="T" || gameObject.name == "U" || gameObject.name == "L" || gameObject.name == "A") {
			spritee.sortingOrder = -3;
		}else if(!gameObject.CompareTag("J")){
				ReleaseAndReposition();
			}
	}
	#endregion

    /// <summary>
    /// Puts the object back in its rest state as it deactivates, so it reappears clean when it is
    /// enabled again.
    /// </summary>
    void OnDisable()
    {
		spritee.color = new Color(1f, 1f, 1f, 1f);
		// A plate gets back its sorting order, its collider size and a kinematic Rigidbody. Its
		// trigger callbacks need a Rigidbody on one side of the contact. Every other object simply
		// has its collider switched off.
		if(gameObject.name == "Plate"){
			spritee.sortingOrder = initialSortingOrder;
			coldr.size = coldrSize;
			if(GetComponent<Rigidbody>() == null){
			AddRigidbody();
			}
		}
		else{
			coldr.enabled = false;
			}
		if(tweenScale != null){
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
		if(tweenPos != null){
			finalPos = transform.localPosition;
			// With a zero duration, the return to initialPos is immediate rather than animated.
			tweenPos.duration = 0f;
			tweenPos.ResetToBeginning();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward();
		}
    }

    #region Item movement and Functionality
    /// <summary>
    /// Raises the item above the scene and reshapes its colliders while it is being handled. The
    /// zoomed guard makes this a no-op until InitialSortingLayer runs. Clearing itemReset here lets
    /// TweenReset move the item again.
    /// </summary>
    public void UpdateSortingLayer()
    {
        if (!zoomed)
        {
			itemReset = false;
            sortingLayer = true;
			if(spritee!=null)
            spritee.sortingOrder = 10;
			if(gameObject.name == "Plate"){
				// The plate collider becomes 1.0 wide and one unit taller than saved, and its
				// centre rises 0.3. For example, a saved height of 0.6 becomes 1.6, which makes
				// the plate easier to hit while an item is carried over it.
				coldr.size = new Vector3(1.0f, coldrSize.y+1f, 0.2f);
				coldr.center = new Vector3(coldrCenter.x, coldrCenter.y  + 0.3f, coldrCenter.z);
            }else if(gameObject.name == "VegHolder"){
				child0.enabled = true;
			}
            if (gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C" || gameObject.name=="T" || gameObject.name == "U" || gameObject.name == "L" || gameObject.name == "A") {
				// isWashBasinFree is still true here when this is called from MouseDown, because
				// MouseDown claims the basin afterwards. The sprite name is the lowercased object
				// name plus "washing", loaded from bundle 10.
				if((gameObject.name == "T" || gameObject.name == "U" ||gameObject.name=="L"||gameObject.name=="A")&& isWashBasinFree){
					spritee.sortingOrder = initialSortingOrder;
					spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(gameObject.name.ToLower()+"washing");
					spritee.enabled = true;
				}
				else if((gameObject.name == "T" || gameObject.name == "U" ||gameObject.name=="L"||gameObject.name=="A")&& isWashingDone){
					spritee.sortingOrder = 10;
				}
                else if (gameObject.name == "M" || gameObject.name == "S"|| gameObject.name == "K" || gameObject.name == "C"){
					// Fruit items shrink their collider to 0.5 by 0.5 and show their sprite while
					// carried.
					coldr.size = new Vector3(0.5f,0.5f,0f);
					spritee.enabled = true;
				}
				zoomed = true;
				// The first-child collider is only active while the item is raised, and
				// InitialSortingLayer turns it off again.
				child0.enabled = true;
			}else{
				zoomed = true;
			}
		}
    }

    /// <summary>
    /// Tap handler. The static isWashBasinFree is tested first, then isVegReady, and the rejection
    /// punch is used otherwise. The sorting and price updates run before the branch, so
    /// UpdateSortingLayer still sees the basin as free.
    /// </summary>
    public void MouseDown()
    {
        UpdateSortingLayer();
        CalculateProductRate();
        if (isWashBasinFree)
		{
			// Disables every vegetable component so no other item can be tapped while this one is
			// in the basin. The flag below then claims the basin for all instances.
			ResetVegetableColliders(false);
			isWashBasinFree = false;
			// The tag picks the washing path and the callback that runs when the path ends. For
			// example, tag "T" follows the "twashing" path and then calls TWashing.
			if (gameObject.CompareTag ("A")) {
				WashingVegitables("cwashing","CWashing");
			} else if (gameObject.CompareTag ("T")) {
				WashingVegitables("twashing","TWashing");
			} else if (gameObject.CompareTag ("L")) {
				WashingVegitables("lwashing","LWashing");
			} else if (gameObject.CompareTag ("U")) {
				WashingVegitables("uwashing","UWashing");
			}
		}
		else if(isVegReady)
		{
			// A washed and cut item is placed on a plate that accepts its tag.
			if (gameObject.CompareTag ("A")) {
				AddCapcicumToPlates ();
			} else if (gameObject.CompareTag ("T")) {
				AddTomatoToPlates ();
			} else if (gameObject.CompareTag ("L")) {
				AddLeafToPlates ();
			} else if (gameObject.CompareTag ("U")) {
				AddCucumberToPlates ();
			}
		}else{
            // Neither branch applies, so the item only shakes.
            PunchItem();
        }
    }

	/// <summary>
	/// Moves the item along a named iTween path into the basin. iTween calls "onstart" and
	/// "oncomplete" by method name on this object.
	/// </summary>
	private void WashingVegitables(string path, string methodName){

		// On first use, the tutorial helper is hidden and PlayerPrefs records that, so it stays
		// hidden on later runs.
		if (PlayerPrefs.GetInt ("SaladDemoCompleted") != 1) {
			DBSalad.instance.tomatoHelp.SetActive (false);
			PlayerPrefs.SetInt ("SaladDemoCompleted", 1);
		}
		// The move takes 0.5 s, while the scale to 0.8 takes 1 s and the rotation to upright takes
		// 2 s. The three run at once, so the path ends first and the washing callback starts while
		// the scale and rotation are still settling.
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath(path),"time",0.5f,"easetype","Linear","islocal",false, "onstart","EnableSprite","oncomplete",methodName ));
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 1.0f);
		iTween.RotateTo(gameObject, new Vector3(0f,0f,0f),2f);
	}

	/// <summary>
	/// Sets the enabled state of every vegetable component to status, but always disables each
	/// one's first-child collider. Passing false locks the vegetables during washing, and
	/// DisablingSprite passes true to unlock them.
	/// </summary>
	private void ResetVegetableColliders (bool status){
		for(int i = 0;i < DBSalad.instance.vegetableArray.Length;i++){
			DBSalad.instance.vegetableArray[i].enabled = status;
			DBSalad.instance.vegetableArray[i].gameObject.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;

		}
	}

	/// <summary>
	/// Runs as the path starts, showing the sprite and turning off the first-child collider for the
	/// trip.
	/// </summary>
	private void EnableSprite(){
		child0.enabled = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
	}
		

    /// <summary>
    /// The four washing callbacks differ only in the cutting path they pass. Each one then ends in
    /// StartCuttingAnim.
    /// </summary>
    void CWashing()
    {
		StartCoroutine (StartWashing ("ccutting", "StartCuttingAnim"));
     }
		
	void TWashing(){
		StartCoroutine (StartWashing ("tcutting", "StartCuttingAnim"));	
	}

	void LWashing(){
		StartCoroutine (StartWashing ("lcutting", "StartCuttingAnim"));	
	}

	void UWashing(){
		StartCoroutine (StartWashing ("ucutting", "StartCuttingAnim"));	
	}

	/// <summary>
	/// Runs when the cutting path finishes.
	/// </summary>
	void StartCuttingAnim(){
		StartCoroutine (cutting ());	
	}

	/// <summary>
	/// Plays the cutting animation and marks the item ready half a second before the clip ends.
	/// </summary>
	IEnumerator cutting(){
		audio1.Stop ();
		audio1.PlayOneShot (cuttingClip);
		coldr.center = new Vector3 (0f, -0.1f, 0f);
		coldr.size = new Vector3 (1.0f, 0.8f, 0f);
		// The cut collider shape replaces the saved size, so later restores in InitialSortingLayer
		// use the cut shape, not the original one.
		coldrSize = coldr.size;
		Animator anim = this.gameObject.GetComponent<Animator> ();
		anim.enabled = true;
		// The clip length is read right after the Animator is enabled. With a 2 s state, the item
		// becomes ready at 1.5 s, and the Animator is rebound and switched off at 2.0 s.
		float waitingSec = anim.GetCurrentAnimatorStateInfo(0).length;
		yield return new WaitForSeconds(waitingSec-0.5f);
		// Clearing zoomed allows the next UpdateSortingLayer call to raise the item again when it
		// is placed.
		zoomed = false;
		EnablingScripts ();
		isVegReady = true;
		coldr.enabled = true;
		audio1.Stop ();
		yield return new WaitForSeconds(0.5f);
		// Rebind returns the Animator to its default pose before it is disabled, so the next cut
		// starts from the first frame.
		anim.Rebind();
		anim.enabled = false;
	
	}

	/// <summary>
	/// Makes the cutting spot the new rest position and re-enables this component, which
	/// ResetVegetableColliders(false) had switched off.
	/// </summary>
	private void EnablingScripts(){
		gameObject.transform.GetChild (0).GetComponent<BoxCollider> ().enabled = false;
		initialPos = gameObject.transform.localPosition;
		this.enabled = true;
		// Setting the tween's from and to both to the current spot means any stray PlayForward
		// keeps the item where it is.
		tweenPos.from = gameObject.transform.localPosition;
		tweenPos.to = gameObject.transform.localPosition;
	}

    /// <summary>
    /// Simulates the wash by accumulating frame time, then sends the item along the cutting path.
    /// </summary>
    IEnumerator StartWashing(string pathName,string onCompleteMethod) {
		//Enable water tap sprite;
		DBSalad.instance.waterTap.SetActive(true);
		float tempBurnTime = 0;
		washingFlag = true;
		audio1.PlayOneShot(washingClip);
        while (washingFlag) {
			// Time only counts while timeScale is exactly 1, so a pause (timeScale 0) freezes the
			// wash. At 60 fps, the 1.5 s of tempTime is about 90 frames.
			if (Time.timeScale == 1.0000f) {
				tempBurnTime += Time.deltaTime;
				if (tempBurnTime >= tempTime) {
					//Disable water tap sprite;
					DBSalad.instance.waterTap.SetActive(false);
					iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(pathName), "time", 1.0f, "easetype", "Linear","islocal",false,"oncomplete",onCompleteMethod));
					iTween.ScaleTo(gameObject, new Vector3(1.0f, 1.0f, 1.0f), 1.0f);
					washingFlag = true;
					// isWashingDone lets UpdateSortingLayer raise the item once it is out of the
					// basin.
					isWashingDone = true;
					yield break;
				}
			}
            // Yielding 0 waits one frame before the next check.
            yield return 0;
        }

    }

    /// <summary>
    /// Undoes UpdateSortingLayer. It only acts if the item was raised and zoomed. The cup-drop
    /// sound for tag C plays whether or not anything was reset.
    /// </summary>
    public void InitialSortingLayer()
    {
        if (sortingLayer && zoomed)
        {
            spritee.sortingOrder = initialSortingOrder;
			if(gameObject.name == "Plate"){
				audio1.PlayOneShot (plateSound);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			}else if(gameObject.name == "VegHolder"){
				child0.enabled = false;
			}else if(gameObject.name == "T" || gameObject.name == "U" || gameObject.name=="L" || gameObject.name=="A"){
				// Washable items restore coldrSize, which after cutting holds the cut shape rather
				// than the original.
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
				child0.enabled = false;
			}
            if (gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C" || gameObject.name=="T" || gameObject.name == "U" || gameObject.name == "L" || gameObject.name == "A") {
				if (gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C"){
					spritee.enabled = false;
					coldr.size = coldrSize;
				}
				child0.enabled = false;
                zoomed = false;
			}else{
				zoomed = false;
			}
			sortingLayer = false;

		}
		if (gameObject.CompareTag ("C")) {
			audio1.PlayOneShot (cupDrop);
		}
	}
		
    #endregion

    #region Product rates
    /// <summary>
    /// Maps the current tag to a price using the getters in DBSalad. Combined tags sum their parts;
    /// for example, if mango costs 10 and cheese 5, "MC" gives 15. Tags that are not listed, such
    /// as "Plates" or "VegHolder", leave productRate unchanged.
    /// </summary>
    public void CalculateProductRate()
    {
        if (gameObject.CompareTag("J"))
        {
            // Tag J also plays the cup-lift sound here, so every call for a cup makes a sound.
            productRate = (dbsaf.getjuicePrice());
            audio1.PlayOneShot (cupLift);
        }
        else if (gameObject.CompareTag("M"))
        {
            productRate = (dbsaf.getMangoPrice());
        }
        else if (gameObject.CompareTag("S"))
        {
            productRate = (dbsaf.getStrawberryPrice());
        }
        else if (gameObject.CompareTag("K"))
        {
            productRate = (dbsaf.getKiwiPrice());
        }else if (gameObject.CompareTag("T"))
		{
			productRate = (dbsaf.getTomatoPrice());
		}
		else if (gameObject.CompareTag("U"))
		{
			productRate = (dbsaf.getCucumberPrice());
		}else if(gameObject.CompareTag("L")){
			productRate = (dbsaf.getLeafPrice());
		}else if(gameObject.CompareTag("A")){
			productRate = (dbsaf.getCapsicumPrice());
		}else if (gameObject.CompareTag("C")){
			productRate = (dbsaf.getCheesePrice());
		}
		else if (gameObject.CompareTag("MC"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getCheesePrice());
		}else if (gameObject.CompareTag("SC"))
		{
			productRate = (dbsaf.getStrawberryPrice()+dbsaf.getCheesePrice());
		}else if (gameObject.CompareTag("KC"))
		{
			productRate = (dbsaf.getKiwiPrice()+dbsaf.getCheesePrice());
		}
		else if (gameObject.CompareTag("MS"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getStrawberryPrice());
		}
		else if (gameObject.CompareTag("MK"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getKiwiPrice());
		}else if (gameObject.CompareTag("SK"))
		{
			productRate = (dbsaf.getStrawberryPrice()+dbsaf.getKiwiPrice());
		}else if (gameObject.CompareTag("TU"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getCucumberPrice());
		}
		else if (gameObject.CompareTag("TL"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getLeafPrice());
		}else if (gameObject.CompareTag("TA"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getCapsicumPrice());
		}
		else if (gameObject.CompareTag("UL"))
		{
			productRate = (dbsaf.getCucumberPrice()+dbsaf.getLeafPrice());
		}else if (gameObject.CompareTag("UA"))
		{
			productRate = (dbsaf.getCucumberPrice()+dbsaf.getCapsicumPrice());
		}else if (gameObject.CompareTag("LA"))
		{
			productRate = (dbsaf.getLeafPrice()+dbsaf.getCapsicumPrice());
		}
		else if (gameObject.CompareTag("MSC"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getStrawberryPrice()+dbsaf.getCheesePrice());
		}else if (gameObject.CompareTag("MKC"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getKiwiPrice()+dbsaf.getCheesePrice());
		}else if (gameObject.CompareTag("SKC"))
		{
			productRate = (dbsaf.getStrawberryPrice()+dbsaf.getKiwiPrice()+dbsaf.getCheesePrice());
		}
		else if (gameObject.CompareTag("MSK"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getStrawberryPrice()+dbsaf.getKiwiPrice());
		}

		else if (gameObject.CompareTag("TUL"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getCucumberPrice()+dbsaf.getLeafPrice());
		}
		else if (gameObject.CompareTag("TUA"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getCucumberPrice()+dbsaf.getCapsicumPrice());
		}else if (gameObject.CompareTag("ULA"))
		{
			productRate = (dbsaf.getCucumberPrice()+dbsaf.getLeafPrice()+dbsaf.getCapsicumPrice());
		}else if (gameObject.CompareTag("TLA"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getLeafPrice()+dbsaf.getCapsicumPrice());
		}
		else if (gameObject.CompareTag("TULA"))
		{
			productRate = (dbsaf.getTomatoPrice()+dbsaf.getCucumberPrice()+dbsaf.getLeafPrice()+dbsaf.getCapsicumPrice());
		}
		else if (gameObject.CompareTag("MSKC"))
		{
			productRate = (dbsaf.getMangoPrice()+dbsaf.getStrawberryPrice()+dbsaf.getKiwiPrice()+dbsaf.getCheesePrice());
		}
    }
    #endregion

    #region Adding to Plate
    /// <summary>
    /// Used after a punch (through ResetColliders) and by DisablingSprite, to make the item
    /// clickable again.
    /// </summary>
    public void EnablingBoxCollider()
    {
        coldr.enabled = true;
    }

    /// <summary>
    /// Tries every plate in DBSalad.plates. A plate is accepted if it is active, is not being
    /// served, and its tag has no M and none of T, L, A or U. String.Contains is case-sensitive, so
    /// "Plates" (an empty plate) and "SC" pass, while "MC" or "TU" fail.
    /// </summary>
    public void AddMangoToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("M") && !DBSalad.instance.plates[i].tag.Contains("T") && !DBSalad.instance.plates[i].tag.Contains("L") && !DBSalad.instance.plates[i].tag.Contains("A")&& !DBSalad.instance.plates[i].tag.Contains("U") && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				// Setting busy on the first accepted plate makes every later plate in the loop
				// fail the test. Each plate that fails the test, including those later ones, calls
				// PunchItem.
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				// A 0.2 s move to the plate. Itemsmatching then merges the tags, using the plate
				// set in itemMatchingProdDetected by the trigger.
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic", "oncomplete","Itemsmatching"));
			}
			else
			{
                PunchItem();
            }
		}
    }

	/// <summary>
	/// Same scheme as AddMangoToPlates, rejecting any plate whose tag already contains C or any of
	/// T, L, A or U.
	/// </summary>
	public void AddCheeseToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("C") && !DBSalad.instance.plates[i].tag.Contains("T") && !DBSalad.instance.plates[i].tag.Contains("L") && !DBSalad.instance.plates[i].tag.Contains("A")&& !DBSalad.instance.plates[i].tag.Contains("U")  && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

    public void AddStrawberryToPlates()
    {
        for (int i = 0; i < DBSalad.instance.plates.Length; i++)
        {
            if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("S") && !DBSalad.instance.plates[i].tag.Contains("T") && !DBSalad.instance.plates[i].tag.Contains("L") && !DBSalad.instance.plates[i].tag.Contains("A")&& !DBSalad.instance.plates[i].tag.Contains("U")  && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
            {
				isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
            }
            else
            {
               PunchItem();
            }
        }
    }

    public void AddKiwiToPlates()
    {
        for (int i = 0; i < DBSalad.instance.plates.Length; i++)
        {
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("K") && !DBSalad.instance.plates[i].tag.Contains("T") && !DBSalad.instance.plates[i].tag.Contains("L") && !DBSalad.instance.plates[i].tag.Contains("A")&& !DBSalad.instance.plates[i].tag.Contains("U")  && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
            {
				isItemBusy = true;
                UpdateSortingLayer();
                CalculateProductRate();
                iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
            }
            else
            {
				PunchItem();
            }
        }
    }

	/// <summary>
	/// The vegetable variants reverse the rule. A plate is accepted if its tag lacks this letter
	/// and all of M, C, S and K, so "TU" accepts L or A but rejects another T.
	/// </summary>
	public void AddTomatoToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("T") && !DBSalad.instance.plates[i].tag.Contains("M") && !DBSalad.instance.plates[i].tag.Contains("C") && !DBSalad.instance.plates[i].tag.Contains("S")&& !DBSalad.instance.plates[i].tag.Contains("K") && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	public void AddLeafToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("L") && !DBSalad.instance.plates[i].tag.Contains("M") && !DBSalad.instance.plates[i].tag.Contains("C") && !DBSalad.instance.plates[i].tag.Contains("S")&& !DBSalad.instance.plates[i].tag.Contains("K") && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	public void AddCapcicumToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("A") && !DBSalad.instance.plates[i].tag.Contains("M") && !DBSalad.instance.plates[i].tag.Contains("C") && !DBSalad.instance.plates[i].tag.Contains("S")&& !DBSalad.instance.plates[i].tag.Contains("K") && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype", "easeOutCubic","oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem();
			}
		}
	}

	public void AddCucumberToPlates()
	{
		for (int i = 0; i < DBSalad.instance.plates.Length; i++)
		{
			if (DBSalad.instance.plates[i].activeInHierarchy && !DBSalad.instance.plates[i].tag.Contains("U") && !DBSalad.instance.plates[i].tag.Contains("M") && !DBSalad.instance.plates[i].tag.Contains("C") && !DBSalad.instance.plates[i].tag.Contains("S")&& !DBSalad.instance.plates[i].tag.Contains("K")  && !isItemBusy&& !DBSalad.instance.plates[i].GetComponent<MovementSalad>().isTweening)
			{
				isItemBusy = true;
				UpdateSortingLayer();
				CalculateProductRate();
				iTween.MoveTo(gameObject, iTween.Hash("position", DBSalad.instance.plates[i].transform.position, "time", 0.2f, "easetype","easeOutCubic","oncomplete","Itemsmatching"));
			}
			else
			{
				PunchItem ();
			}
		}
	}

    #endregion

    #region clapping sound methods

    /// <summary>
    /// Rejection feedback: a punch-scale shake.
    /// </summary>
    void PunchItem()
    {
        GameObject tempObj = null;
        float punchValue = 0;
		float timeValue = 0;
        // Fruit items shake their parent object by 300 units, matching the large local scale of
        // the objects under the UI root. When the shake ends, iTween calls ResetColliders by name
        // on the shaken object.
        if (gameObject.name == "M" || gameObject.name == "C" || gameObject.name == "S" || gameObject.name == "K")
        {
            tempObj = gameObject.transform.parent.gameObject;
            punchValue = 300;
			timeValue = 1f;
			iTween.PunchScale (tempObj, iTween.Hash ("x", punchValue, "y", punchValue, "time", timeValue, "oncomplete", "ResetColliders"));
        }else if(gameObject.name == "T" || gameObject.name =="L" || gameObject.name == "A" || gameObject.name == "U")
		{
			// Washable items sit near unit scale, so they use 0.5. They have no completion
			// callback, so their collider and sorting order are left as they are.
			tempObj = gameObject;
			punchValue = 0.5f;
			timeValue = 1f;
			iTween.PunchScale(tempObj, iTween.Hash("x", punchValue, "y", punchValue, "time", timeValue));
		}else
        {
            tempObj = gameObject;
            punchValue = 300;
            timeValue = 1f;
            iTween.PunchScale(tempObj, iTween.Hash("x", punchValue, "y", punchValue, "time", timeValue, "oncomplete", "ResetColliders"));
        }
    }

    /// <summary>
    /// Makes the item clickable again and returns it to its scene sorting order after a punch.
    /// </summary>
    private void ResetColliders()
    {
        EnablingBoxCollider();
        InitialSortingLayer();
    }
    #endregion

    #region Serving and delivering item
    /// <summary>
    /// Looks for an open order with the same tag that is still visible, while the game is running.
    /// The searched flag lets only the first match start serving.
    /// </summary>
    public void ServeItem()
    {
        for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag && searched ==false && !MainGameController.instance.gameFinished)
            {
                isTweening = true;
				searched = true;
                // The collider and Rigidbody are removed for the flight, and StartServing turns
                // the collider back on partway through the move.
                coldr.enabled = false;
                Destroy(GetComponent<Rigidbody>());
                UpdateSortingLayer();
                CalculateProductRate();
				StartCoroutine(StartServing(i,MainGameController.activeProd[i]));
            }else if(i == MainGameController.activeProd.Count-1){
                PunchItem();
            }
        }
        // With no open orders, the loop never runs, so the rejection is given here.
        if (MainGameController.activeProd.Count == 0)
        {
            PunchItem();
        }

    }

	/// <summary>
	/// Claims an order: it stores the order and its index for a possible reinsert, then removes it
	/// right away so no other item can take the same order.
	/// </summary>
	IEnumerator StartServing(int index, GameObject obj){
		dummyObjIndex = index;
		dummyObj = obj;
        MainGameController.activeProd.Remove(obj);
		// WaitForSeconds(0) defers the move by one frame.
		yield return new WaitForSeconds(0f);
		// A 0.3 s move to the order's position, after which OrdersChecking decides whether the
		// delivery counts.
		iTween.MoveTo(gameObject,iTween.Hash("position",obj.transform.position,"time",0.3f,"easetype","easeOutCubic","oncomplete","OrdersChecking"));
		yield return new WaitForSeconds(0.15f);
		// The collider comes back 0.15 s in, halfway through the move, so that triggers can fire
		// again before the item arrives.
		coldr.enabled = true;


    }



    /// <summary>
    /// Serves the item if any open order shares its tag; otherwise it throws the item away.
    /// Plate-tagged objects are never thrown.
    /// </summary>
    public void ThrowToDustbin()
    {
        if (MainGameController.activeProd.Count > 0)
        {
			for (int i = 0; i < MainGameController.activeProd.Count; i++)
            {
                // A matching order wins: the item is routed through StartServing and the loop
                // stops.
                if (MainGameController.activeProd[i].tag == gameObject.tag)
                {
                    Destroy(GetComponent<Rigidbody>());
                    UpdateSortingLayer();
                    CalculateProductRate();
					StartCoroutine(StartServing(i,MainGameController.activeProd[i]));
					break;
                }
                else if (!gameObject.CompareTag("Plates"))
                {
					if (GetComponent<Rigidbody>() != null) {
						Destroy (GetComponent<Rigidbody> ());
					}
                    UpdateSortingLayer();
                    CalculateProductRate();
					StartCoroutine(ItemThrowingToDustbin());
                }
            }
        }
        else
        {
            // With no open orders, any non-plate item goes straight to the dustbin.
            if (!gameObject.CompareTag("Plates"))
            {
				if (GetComponent<Rigidbody>() != null) {
					Destroy (GetComponent<Rigidbody> ());
				}
                UpdateSortingLayer();
                CalculateProductRate();
				StartCoroutine(ItemThrowingToDustbin());
            }
        }
    }
		
	/// <summary>
	/// Clears isItemBusy so the item can be placed again later, then flies it to a point offset by
	/// (0.8, 1.8, 0) from the dustbin's world position over 0.3 s. It ends in CheckingDustbin.
	/// </summary>
	IEnumerator ItemThrowingToDustbin(){
		if(isItemBusy){
			isItemBusy = false;
		}
		yield return new WaitForSeconds(0f);
		iTween.MoveTo(gameObject,iTween.Hash("position",Dustbin.instance.gameObject.transform.position + new Vector3(0.8f,1.8f,0f),"time",0.3f,"easetype","easeOutCubic","oncomplete","CheckingDustbin"));

	}

    /// <summary>
    /// The Rigidbody is kinematic and has no gravity, so it only serves to enable trigger contacts
    /// and never moves the plate.
    /// </summary>
    private void AddRigidbody()
    {
        gameObject.AddComponent<Rigidbody>();
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.useGravity = false;
        rb.isKinematic = true;
    }

    /// <summary>
    /// Public entry point for RR.
    /// </summary>
    public void ReleaseAndReposition()
    {
		RR ();			
    }

	/// <summary>
	/// Returns the object toward its rest position and turns off its colliders until the next tap.
	/// </summary>
	private void RR(){
		if(GetComponent<Rigidbody>() == null && gameObject.name == "Plate")
		{
			AddRigidbody();
		}
		coldr.enabled = false;
		if((gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C") || (gameObject.name =="T" || gameObject.name =="U" || gameObject.name =="L" || gameObject.name =="A")){
			child0.enabled = false;
		}
		// Washable items only tween home while the basin is claimed, which covers items in the
		// middle of washing or cutting. While the basin is free they stay where they are.
		if(gameObject.name =="T" || gameObject.name =="U" || gameObject.name =="L" || gameObject.name =="A"){
			if(!isWashBasinFree){
				TweenReset();
			}
		}
		// Every other object always tweens home.
		if(gameObject.name != "T" && gameObject.name !="U" && gameObject.name !="L" && gameObject.name != "A"){
			TweenReset ();
		}
	}

	/// <summary>
	/// Tweens from the current spot back to initialPos over 0.5 s. It is skipped while itemReset is
	/// true, which DisablingSprite sets after it snaps the item home. The check keeps the tween
	/// from replaying from a stale start.
	/// </summary>
	private void TweenReset(){
		if(!itemReset){
			finalPos = transform.localPosition;
			tweenPos.duration = 0.5f;
			tweenPos.ResetToBeginning();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward();
		}
	}
    #endregion


	/// <summary>
	/// iTween callback at the end of a dustbin throw. Every food tag is passed the plate-slot
	/// arrays, so trash can free the slot the item came from. Cups (J) pass empty arrays, and other
	/// tags do nothing.
	/// </summary>
	public void CheckingDustbin()
	{
		if (gameObject.CompareTag("MC") || gameObject.CompareTag("SC") || gameObject.CompareTag("KC") || gameObject.CompareTag("MSC")|| gameObject.CompareTag("MKC") || gameObject.CompareTag("SKC") || gameObject.CompareTag("MSK") || gameObject.CompareTag("MS") || gameObject.CompareTag("MK") || gameObject.CompareTag("SK") || gameObject.CompareTag("MSKC") || gameObject.CompareTag("TU") || gameObject.CompareTag("TL") || gameObject.CompareTag("TA") || gameObject.CompareTag("UL") || gameObject.CompareTag("UA") || gameObject.CompareTag("LA") || gameObject.CompareTag("TUL") || gameObject.CompareTag("TUA") || gameObject.CompareTag("ULA") || gameObject.CompareTag("TLA") || gameObject.CompareTag("TULA") || gameObject.CompareTag("M") || gameObject.CompareTag("S") || gameObject.CompareTag("K") || gameObject.CompareTag("C") || gameObject.CompareTag("T")|| gameObject.CompareTag("U")|| gameObject.CompareTag("L")|| gameObject.CompareTag("A")) {
			trash (ItemPlacingSalad.platePosition, ItemPlacingSalad.tmpPlatePosition, gameObject, productRate);
		} else if (gameObject.CompareTag ("J")) {
			trash (new Vector3 [0], new bool[0], gameObject, productRate);
		}
	}

	/// <summary>
	/// Merges this item into the object it landed on. The combined tag always lists letters in a
	/// fixed order, M, S, K, C for fruit and T, U, L, A for vegetables, so each combination has one
	/// name. For example, S landing on "MC" becomes "MSC", and K on "MS" becomes "MSK". If there is
	/// no target, or the target tag has no listed combination, the item goes back home.
	/// </summary>
	public void Itemsmatching(){
		// Clearing isItemBusy first allows a new placement even if this one is rejected.
		isItemBusy = false;
		if (itemMatchingProdDetected != null) {
			SpriteRenderer spriteImg;
			spriteImg = itemMatchingProdDetected.GetComponent<SpriteRenderer> ();
			if (gameObject.CompareTag ("M")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getMImage(), itemMatchingProdDetected.gameObject, "M", false);
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					MatchItem (spriteImg, dbsaf.getMCImage(), itemMatchingProdDetected.gameObject, "MC", false);
				} else if (itemMatchingProdDetected.CompareTag ("S")) {
					MatchItem (spriteImg, dbsaf.getMSImage(), itemMatchingProdDetected.gameObject, "MS", false);
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					MatchItem (spriteImg, dbsaf.getMKImage(), itemMatchingProdDetected.gameObject, "MK", false);
				} else if (itemMatchingProdDetected.CompareTag ("SC")) {
					MatchItem (spriteImg, dbsaf.getMSCImage(), itemMatchingProdDetected.gameObject, "MSC", false);
				} else if (itemMatchingProdDetected.CompareTag ("KC")) {
					MatchItem (spriteImg, dbsaf.getMKCImage(), itemMatchingProdDetected.gameObject, "MKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("SK")) {
					MatchItem (spriteImg, dbsaf.getMSKImage(), itemMatchingProdDetected.gameObject, "MSK", false);
				} else if (itemMatchingProdDetected.CompareTag ("SKC")) {
					MatchItem (spriteImg, dbsaf.getMSKCImage(), itemMatchingProdDetected.gameObject, "MSKC", false);
				} else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("S")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getSImage(), itemMatchingProdDetected.gameObject, "S", false);
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					MatchItem (spriteImg, dbsaf.getSCImage(), itemMatchingProdDetected.gameObject, "SC", false);
				} else if (itemMatchingProdDetected.CompareTag ("M")) {
					MatchItem (spriteImg, dbsaf.getMSImage(), itemMatchingProdDetected.gameObject, "MS", false);
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					MatchItem (spriteImg, dbsaf.getSKImage(), itemMatchingProdDetected.gameObject, "SK", false);
				} else if (itemMatchingProdDetected.CompareTag ("MC")) {
					MatchItem (spriteImg, dbsaf.getMSCImage(), itemMatchingProdDetected.gameObject, "MSC", false);
				} else if (itemMatchingProdDetected.CompareTag ("KC")) {
					MatchItem (spriteImg, dbsaf.getSKCImage(), itemMatchingProdDetected.gameObject, "SKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("MK")) {
					MatchItem (spriteImg, dbsaf.getMSKImage(), itemMatchingProdDetected.gameObject, "MSK", false);
				} else if (itemMatchingProdDetected.CompareTag ("MKC")) {
					MatchItem (spriteImg, dbsaf.getMSKCImage(), itemMatchingProdDetected.gameObject, "MSKC", false);
				}else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("K")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getKImage(), itemMatchingProdDetected.gameObject, "K", false);
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					MatchItem (spriteImg, dbsaf.getKCImage(), itemMatchingProdDetected.gameObject, "KC", false);
				} else if (itemMatchingProdDetected.CompareTag ("M")) {
					MatchItem (spriteImg, dbsaf.getMKImage(), itemMatchingProdDetected.gameObject, "MK", false);
				} else if (itemMatchingProdDetected.CompareTag ("S")) {
					MatchItem (spriteImg, dbsaf.getSKImage(), itemMatchingProdDetected.gameObject, "SK", false);
				} else if (itemMatchingProdDetected.CompareTag ("MC")) {
					MatchItem (spriteImg, dbsaf.getMKCImage(), itemMatchingProdDetected.gameObject, "MKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("SC")) {
					MatchItem (spriteImg, dbsaf.getSKCImage(), itemMatchingProdDetected.gameObject, "SKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("MS")) {
					MatchItem (spriteImg, dbsaf.getMSKImage(), itemMatchingProdDetected.gameObject, "MSK", false);
				} else if (itemMatchingProdDetected.CompareTag ("MSC")) {
					MatchItem (spriteImg, dbsaf.getMSKCImage(), itemMatchingProdDetected.gameObject, "MSKC", false);
				}else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("C")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getCImage(), itemMatchingProdDetected.gameObject, "C", false);
				} else if (itemMatchingProdDetected.CompareTag ("M")) {
					MatchItem (spriteImg, dbsaf.getMCImage(), itemMatchingProdDetected.gameObject, "MC", false);
				} else if (itemMatchingProdDetected.CompareTag ("S")) {
					MatchItem (spriteImg, dbsaf.getSCImage(), itemMatchingProdDetected.gameObject, "SC", false);
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					MatchItem (spriteImg, dbsaf.getKCImage(), itemMatchingProdDetected.gameObject, "KC", false);
				} else if (itemMatchingProdDetected.CompareTag ("MS")) {
					MatchItem (spriteImg, dbsaf.getMSCImage(), itemMatchingProdDetected.gameObject, "MSC", false);
				} else if (itemMatchingProdDetected.CompareTag ("MK")) {
					MatchItem (spriteImg, dbsaf.getMKCImage(), itemMatchingProdDetected.gameObject, "MKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("SK")) {
					MatchItem (spriteImg, dbsaf.getSKCImage(), itemMatchingProdDetected.gameObject, "SKC", false);
				} else if (itemMatchingProdDetected.CompareTag ("MSK")) {
					MatchItem (spriteImg, dbsaf.getMSKCImage(), itemMatchingProdDetected.gameObject, "MSKC", false);
				}else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("T")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getTImage(), itemMatchingProdDetected.gameObject, "T", true);
				} else if (itemMatchingProdDetected.CompareTag ("U")) {
					MatchItem (spriteImg, dbsaf.getTUImage(), itemMatchingProdDetected.gameObject, "TU", true);
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					MatchItem (spriteImg, dbsaf.getTLImage(), itemMatchingProdDetected.gameObject, "TL", true);
				} else if (itemMatchingProdDetected.CompareTag ("A")) {
					MatchItem (spriteImg, dbsaf.getTAImage(), itemMatchingProdDetected.gameObject, "TA", true);
				} else if (itemMatchingProdDetected.CompareTag ("UL")) {
					MatchItem (spriteImg, dbsaf.getTULImage(), itemMatchingProdDetected.gameObject, "TUL", true);
				} else if (itemMatchingProdDetected.CompareTag ("UA")) {
					MatchItem (spriteImg, dbsaf.getTUAImage(), itemMatchingProdDetected.gameObject, "TUA", true);
				} else if (itemMatchingProdDetected.CompareTag ("LA")) {
					MatchItem (spriteImg, dbsaf.getTLAImage(), itemMatchingProdDetected.gameObject, "TLA", true);
				} else if (itemMatchingProdDetected.CompareTag ("ULA")) {
					MatchItem (spriteImg, dbsaf.getTULAImage(), itemMatchingProdDetected.gameObject, "TULA", true);
				}else if(itemMatchingProdDetected.CompareTag ("VegHolder")){
					// Landing on an empty holder gives the holder this item's sprite and tag. An
					// open dustbin lid is closed as a side effect.
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("talone");
					itemMatchingProdDetected.gameObject.tag = "T";
					if(Dustbin.activate){
						Dustbin.activate = false;
						dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("dustBinClose");
					
					}
					// A holder carrying an item empties itself, and any other item hides and
					// resets.
					if(gameObject.name == "VegHolder"){
						VegHolderReset();
					}else{
						DisablingSprite();
					}
				}else{
					Reposition ();
				}
			} else if (gameObject.CompareTag ("U")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getUImage(), itemMatchingProdDetected.gameObject, "U", true);
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					MatchItem (spriteImg, dbsaf.getTUImage(), itemMatchingProdDetected.gameObject, "TU", true);
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					MatchItem (spriteImg, dbsaf.getULImage(), itemMatchingProdDetected.gameObject, "UL", true);
				} else if (itemMatchingProdDetected.CompareTag ("A")) {
					MatchItem (spriteImg, dbsaf.getUAImage(), itemMatchingProdDetected.gameObject, "UA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TL")) {
					MatchItem (spriteImg, dbsaf.getTULImage(), itemMatchingProdDetected.gameObject, "TUL", true);
				}else if (itemMatchingProdDetected.CompareTag ("TA")) {
					MatchItem (spriteImg, dbsaf.getTUAImage(), itemMatchingProdDetected.gameObject, "TUA", true);
				} else if (itemMatchingProdDetected.CompareTag ("LA")) {
					MatchItem (spriteImg, dbsaf.getULAImage(), itemMatchingProdDetected.gameObject, "ULA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TLA")) {
					MatchItem (spriteImg, dbsaf.getTULAImage(), itemMatchingProdDetected.gameObject, "TULA", true);
				}else if(itemMatchingProdDetected.CompareTag ("VegHolder")){
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("ualone");
					itemMatchingProdDetected.gameObject.tag = "U";
					if(Dustbin.activate){
						Dustbin.activate = false;
						dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("dustBinClose");
					
					}
					if(gameObject.name == "VegHolder"){
						VegHolderReset();
					}else{
						DisablingSprite();
					}
				}else{
					Reposition ();
				}
			} else if (gameObject.CompareTag ("L")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getLImage(), itemMatchingProdDetected.gameObject, "L", true);
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					MatchItem (spriteImg, dbsaf.getTLImage(), itemMatchingProdDetected.gameObject, "TL", true);
				} else if (itemMatchingProdDetected.CompareTag ("U")) {
					MatchItem (spriteImg, dbsaf.getULImage(), itemMatchingProdDetected.gameObject, "UL", true);
				} else if (itemMatchingProdDetected.CompareTag ("A")) {
					MatchItem (spriteImg, dbsaf.getLAImage(), itemMatchingProdDetected.gameObject, "LA", true);
				}else if (itemMatchingProdDetected.CompareTag ("TU")) {
					MatchItem (spriteImg, dbsaf.getTULImage(), itemMatchingProdDetected.gameObject, "TUL", true);
				} else if (itemMatchingProdDetected.CompareTag ("UA")) {
					MatchItem (spriteImg, dbsaf.getULAImage(), itemMatchingProdDetected.gameObject, "ULA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TA")) {
					MatchItem (spriteImg, dbsaf.getTLAImage(), itemMatchingProdDetected.gameObject, "TLA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TUA")) {
					MatchItem (spriteImg, dbsaf.getTULAImage(), itemMatchingProdDetected.gameObject, "TULA", true);
				}else if(itemMatchingProdDetected.CompareTag ("VegHolder")){
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("lalone");
					itemMatchingProdDetected.gameObject.tag = "L";
					if(Dustbin.activate){
						Dustbin.activate = false;
						dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("dustBinClose");

					}
					if(gameObject.name == "VegHolder"){
						VegHolderReset();
					}else{
						DisablingSprite();
					}
				}else{
					Reposition ();
				}
			} else if (gameObject.CompareTag ("A")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					MatchItem (spriteImg, dbsaf.getAImage(), itemMatchingProdDetected.gameObject, "A", true);
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					MatchItem (spriteImg, dbsaf.getTAImage(), itemMatchingProdDetected.gameObject, "TA", true);
				} else if (itemMatchingProdDetected.CompareTag ("U")) {
					MatchItem (spriteImg, dbsaf.getUAImage(), itemMatchingProdDetected.gameObject, "UA", true);
				} else if (itemMatchingProdDetected.CompareTag ("L")) {
					MatchItem (spriteImg, dbsaf.getLAImage(), itemMatchingProdDetected.gameObject, "LA", true);
				}else if (itemMatchingProdDetected.CompareTag ("TU")) {
					MatchItem (spriteImg, dbsaf.getTUAImage(), itemMatchingProdDetected.gameObject, "TUA", true);
				} else if (itemMatchingProdDetected.CompareTag ("UL")) {
					MatchItem (spriteImg, dbsaf.getULAImage(), itemMatchingProdDetected.gameObject, "ULA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TL")) {
					MatchItem (spriteImg, dbsaf.getTLAImage(), itemMatchingProdDetected.gameObject, "TLA", true);
				} else if (itemMatchingProdDetected.CompareTag ("TUL")) {
					MatchItem (spriteImg, dbsaf.getTULAImage(), itemMatchingProdDetected.gameObject, "TULA", true);
				}else if(itemMatchingProdDetected.CompareTag ("VegHolder")){
					spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("aalone");
					itemMatchingProdDetected.gameObject.tag = "A";
					if(Dustbin.activate){
						Dustbin.activate = false;
						dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("dustBinClose");

					}
					if(gameObject.name == "VegHolder"){
						VegHolderReset();
					}else{
						DisablingSprite();
					}
				}else{
					Reposition ();
				}
			}
		} else {
			Reposition ();
		}
	}

	/// <summary>
	/// Animated return to initialPos over 0.5 s.
	/// </summary>
	private void Reposition(){
		finalPos = transform.localPosition;
		tweenPos.duration  = 0.5f;
		tweenPos.ResetToBeginning();
		tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		tweenPos.PlayForward();
	}

	/// <summary>
	/// Gives the target the combined sprite and tag, then resets the mover. The mover empties
	/// itself through VegHolderReset only for a vegetable combination carried by a holder; in every
	/// other case it hides through DisablingSprite.
	/// </summary>
	private void MatchItem(SpriteRenderer spriteImg, string imgName, GameObject go, string gameobjectTag, bool isVegHolder){
		spriteImg.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(imgName);
		go.tag = gameobjectTag;
		if (isVegHolder && gameObject.name == "VegHolder")
			VegHolderReset ();
		else {
			DisablingSprite ();
		}
        }

    /// <summary>
    /// Empties a holder: no sprite, back at its rest position, and retagged VegHolder so it accepts
    /// a new item.
    /// </summary>
    private void VegHolderReset() {
		spritee.sprite = null;
		gameObject.transform.localPosition = initialPos;
		gameObject.transform.tag = "VegHolder";
	}

	/// <summary>
	/// Hides the item after it has been placed, served or thrown, and returns it to a reusable
	/// state.
	/// </summary>
	private void DisablingSprite(){
		spritee.enabled = false;
		// Contains matches combined tags as well, so "TU" takes the vegetable branch. The item
		// returns to its base pose and pre-cut collider, unlocks all vegetables, and frees the
		// shared basin.
		if (gameObject.tag.Contains ("T") || gameObject.tag.Contains ("U") || gameObject.tag.Contains ("L") || gameObject.tag.Contains ("A")) {
			gameObject.transform.localPosition = basePos;
			tweenPos.to = basePos;
			gameObject.transform.eulerAngles = baseRotation;
			coldr.size = vegColdrSize;
			coldr.center = coldrCenter;
			ResetVegetableColliders (true);
			isWashBasinFree = true;
			zoomed = false;
			isWashingDone = false;
		} else {
			// Fruit items snap home instantly. itemReset blocks TweenReset, and a zero duration
			// keeps any pending tween from moving the item, until the next UpdateSortingLayer.
			transform.localPosition = initialPos;
			itemReset = true;
			tweenPos.duration = 0f;
			EnablingBoxCollider ();
			InitialSortingLayer ();

		}

	}


	#region DeliverItem

	/// <summary>
	/// iTween callback at the end of a serving move.
	/// </summary>
	private void OrdersChecking(){
		if (productDetected != null) {
			// A delivery needs the detected order to have the same tag and be on layer 10. Only
			// combined tags, two letters or more, are delivered; a single-letter tag such as "M"
			// is not.
			if (gameObject.CompareTag (productDetected.tag)&& productDetected.layer == 10) {
				if (gameObject.CompareTag ("MC") || gameObject.CompareTag ("SC") || gameObject.CompareTag ("KC") || gameObject.CompareTag ("MSC") || gameObject.CompareTag ("MKC") || gameObject.CompareTag ("SKC") || gameObject.CompareTag ("MSK") || gameObject.CompareTag ("MS") || gameObject.CompareTag ("MK") || gameObject.CompareTag ("SK") || gameObject.CompareTag ("MSKC") || gameObject.CompareTag ("TU") || gameObject.CompareTag ("TL") || gameObject.CompareTag ("TA") || gameObject.CompareTag ("UL") || gameObject.CompareTag ("UA") || gameObject.CompareTag ("LA") || gameObject.CompareTag ("TUL") || gameObject.CompareTag ("TUA") || gameObject.CompareTag ("ULA") || gameObject.CompareTag ("TLA") || gameObject.CompareTag ("TULA")) {
					orderDelivery (productDetected, ItemPlacingSalad.platePosition, ItemPlacingSalad.tmpPlatePosition, productRate);
				}
			} if (gameObject.CompareTag ("J")) {
				orderDelivery (productDetected, new Vector3 [0], new bool[0], productRate);
			}
			productDetected = null;
		} else {
			// No order was detected, so the claimed order goes back into its old slot and the item
			// returns home.
			MainGameController.activeProd.Insert(dummyObjIndex,dummyObj);
			RR ();
		}
			// Cleared on every path so the next ServeItem call can claim an order.
			searched = false;  
	
	}

	/// <summary>
	/// Completes a delivery to the customer at the root of the order object's hierarchy, but only
	/// while that customer's health bar counter is above zero.
	/// </summary>
	private void orderDelivery(GameObject deliveryItem, Vector3[] itemPositions, bool[] itemState,int price)
	{
		GameObject customerGameObj = deliveryItem.transform.root.gameObject;
		CustomerController customer = customerGameObj.GetComponent<CustomerController>();
		if(customer.healthbar.counter > 0){
			for (int i = 0; i < itemPositions.Length; i++)
			{
				// Positions are compared after rounding each axis. For example, an initialPos of
				// (120.4, -300.6, 0) becomes (120, -301, 0) and matches a slot at (120.2, -300.9,
				// 0), which marks that slot's state true.
				if (new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[i].z)))
				{
					itemState[i] = true;
				}
			}
			if (gameObject.CompareTag ("J")) {
				InstantiateEmptyGlass ();
			}
			// The price is added to the PlayerPrefs total keyed "Temp" plus the seat index when
			// the customer needs 1, 2 or 3 items.
			if(customer.customerNeeds == 1)
				PlayerPrefs.SetInt("Temp" + customer.mySeatIndex, PlayerPrefs.GetInt("Temp" + customer.mySeatIndex) + price);
			else if(customer.customerNeeds == 2)
				PlayerPrefs.SetInt("Temp" + customer.mySeatIndex, PlayerPrefs.GetInt("Temp" + customer.mySeatIndex) + price );
			else if(customer.customerNeeds == 3)
				PlayerPrefs.SetInt("Temp" + customer.mySeatIndex, PlayerPrefs.GetInt("Temp" + customer.mySeatIndex) + price );
			
			customer.customerNeeds -= 1;
			// The delivered order leaves the customer's list and its bubble is hidden. The loop
			// below puts back into activeProd any of the customer's remaining visible orders that
			// are not already listed.
			customer.customerNeedProducts.Remove(deliveryItem);
			spritee.sprite = null;
			deliveryItem.GetComponent<TweenScale>().PlayReverse();
			deliveryItem.SetActive (false);
			for (int i = 0; i < customer.customerNeedProducts.Count; i++)
			{
				if (customer.customerNeedProducts[i].activeInHierarchy && !MainGameController.activeProd.Contains(customer.customerNeedProducts[i]))
				{
					MainGameController.activeProd.Add(customer.customerNeedProducts[i]);
				}
			}
			customer.fillCustomerPatience();
			customer.orderIsOk_ (customer.mySeatIndex);
			// The served tag is recorded with the game controller.
			gameCntlr.itemsServed.Add (gameObject.tag);
			audio1.PlayOneShot (itemServed);
			// Food items restore their collider and deactivate for reuse. Cups and objects still
			// tagged "Plates" are destroyed.
			if (!gameObject.CompareTag ("J") && !gameObject.CompareTag ("Plates")) {
				coldr.size = coldrSize;
				coldr.center = coldrCenter;

				gameObject.SetActive (false);
			} else
				Destroy (gameObject);
		}
	}



	#endregion

	/// <summary>
	/// Spawns an empty-glass object where the served or thrown cup rested. Its sprite name is the
	/// juice machine name plus "empty", loaded from bundle 10.
	/// </summary>
	private void InstantiateEmptyGlass()
	{
		GameObject tempObj = Instantiate(Resources.Load("_SaladFood/emptyGlass", typeof(GameObject))) as GameObject;
		tempObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [10].LoadAsset<Sprite>(dbsaf.getjuiceMachineName()+"empty");
		tempObj.transform.parent = uiRoot.transform;
		// The glass is parented under the UI root, so it uses the large local scale that objects
		// there carry.
		tempObj.transform.localScale = new Vector3 (800f, 800f, 0f);
		tempObj.transform.localPosition = initialPos;
		tempObj.GetComponent<AudioSource> ().volume = dbsaf.getSound ();
		// When MainGameController.glassCount is 0, the juice machine's Animator is started on the
		// state named after the machine.
		if(MainGameController.glassCount == 0){
			Animator juiceMachine = MainGameController.instance.colaMachine.transform.GetChild(0).GetComponent<Animator> ();
			juiceMachine.enabled = true;
			juiceMachine.Play (dbsaf.getjuiceMachineName ());

		}
		tempObj.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = dbsaf.getSaladJuiceColor();
		// The glass, its rest position and its scale are handed to the controller to handle
		// refilling.
		gameCntlr.fillEmptyGlass(tempObj, true, initialPos, tempObj.transform.localScale);

	}

	/// <summary>
	/// Disposes of an item. An order that ServeItem claimed is reinserted. The item's plate slot is
	/// marked using the same rounding as orderDelivery. The price is subtracted from the score, the
	/// dustbin reacts, and the item is reset according to its kind.
	/// </summary>
	private void trash(Vector3[] itemPositions, bool[] itemState, GameObject trashItem , int productPrice)
	{	
		// searched is only true when ServeItem claimed an order, so only that claimed order is put
		// back.
		if (searched) {
			MainGameController.activeProd.Insert(dummyObjIndex, dummyObj); 
		}

		for (int i = 0; i < itemPositions.Length; i++)
		{
			if (new Vector3(Mathf.RoundToInt(initialPos.x),Mathf.RoundToInt(initialPos.y),Mathf.RoundToInt(initialPos.z)) == new Vector3(Mathf.RoundToInt(itemPositions[i].x), Mathf.RoundToInt(itemPositions[i].y), Mathf.RoundToInt(itemPositions[i].z)))
			{
				itemState[i] = true;
			}
		}
		if (gameObject.CompareTag ("J")) {
			InstantiateEmptyGlass ();
		}
        Dustbin.instance.playMusic();
        // The score drops by productRate, which CalculateProductRate filled when the throw began.
        gameCntlr.decreaseScoreBoard(productPrice);
        Dustbin.activate = false;
		dustbinGlow.SetActive(false);
        iTween.PunchScale(dustbinSprite.gameObject, iTween.Hash("y", 0.2f, "time", 1f));
        dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("dustBinClose");
		// Holders empty themselves and group items hide through DisablingSprite. Other food
		// objects restore their collider and deactivate, and cups are destroyed.
		if (gameObject.name == "VegHolder") {
			VegHolderReset ();
		} else if ((gameObject.name == "M" || gameObject.name == "S" || gameObject.name == "K" || gameObject.name == "C") || (gameObject.name =="T" || gameObject.name =="U" || gameObject.name =="L" || gameObject.name =="A")) {
			DisablingSprite ();
		} else if (!gameObject.CompareTag ("J")) {
			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position = initialPos;
			gameObject.SetActive (false);
		} else {
			Destroy (gameObject);
		}
	}

    /// <summary>
    /// Runs only on plates. For each overlapping physics step, the plate registers itself as the
    /// target of the carried item. It enlarges itself if the item fits, using the same tag-letter
    /// rules as the Add*ToPlates methods.
    /// </summary>
    void OnTriggerStay(Collider other)
	{
		if (gameObject.name == "Plate") {
			// The target is stored on the parent of the "Detection" collider, which is the carried
			// item.
			if (other.gameObject.transform.parent != null && other.gameObject.tag.Contains ("Detection") && other.gameObject.transform.parent.GetComponent<MovementSalad> () != null) {
				other.gameObject.transform.parent.GetComponent<MovementSalad> ().itemMatchingProdDetected = gameObject;
			}
		}
		// The static zoom flag lets only one plate enlarge at a time.
		if (zoom && gameObject.name == "Plate") {
			if(other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("T") && !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "MangoDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("M") && !gameObject.tag.Contains("T")&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("K") && !gameObject.tag.Contains("T")&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "CheeseDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains("C")&& !gameObject.tag.Contains("T")&& !gameObject.tag.Contains("U") && !gameObject.tag.Contains("L") && !gameObject.tag.Contains("A"))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "TomatoDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("T")&& !gameObject.tag.Contains("M")&& !gameObject.tag.Contains("S")&& !gameObject.tag.Contains("K")&& !gameObject.tag.Contains("C")) || (gameObject.CompareTag("VegHolder"))))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "LeafDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("L")&& !gameObject.tag.Contains("M")&& !gameObject.tag.Contains("S")&& !gameObject.tag.Contains("K")&& !gameObject.tag.Contains("C")) || (gameObject.CompareTag("VegHolder"))))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "CapsicumDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("A")&& !gameObject.tag.Contains("M")&& !gameObject.tag.Contains("S")&& !gameObject.tag.Contains("K")&& !gameObject.tag.Contains("C")) || (gameObject.CompareTag("VegHolder"))))
			{
				zoomInPlate();
			}
			else if (other.gameObject.name == "CucumberDetection" && ((gameObject.name == "Plate" && !gameObject.tag.Contains("U")&& !gameObject.tag.Contains("M")&& !gameObject.tag.Contains("S")&& !gameObject.tag.Contains("K")&& !gameObject.tag.Contains("C")) || (gameObject.CompareTag("VegHolder"))))
			{
				zoomInPlate();
			}else if(other.gameObject.name == "VegDetection" && !other.gameObject.transform.parent.CompareTag("VegHolder") && !gameObject.tag.Contains(other.gameObject.transform.parent.tag)  && !gameObject.tag.Contains("S") && !gameObject.tag.Contains("M")&& !gameObject.tag.Contains("K") && !gameObject.tag.Contains("C"))
			{
				// A vegetable combination carried by a holder fits if the plate's tag does not
				// already contain the holder's tag and has no fruit letters.
				zoomInPlate();
			}
		}
	}

	/// <summary>
	/// Shrinks the plate back when a detection collider leaves it.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" )
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "MangoDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate")
		{ 
			zoomOutPlate();
		}
		else if (other.gameObject.name == "CheeseDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
		else if (other.gameObject.name == "TomatoDetection" && gameObject.name == "Plate" || gameObject.CompareTag("VegHolder"))
		{ 
			zoomOutPlate();
		}
		else if (other.gameObject.name == "LeafDetection" && gameObject.name == "Plate" || gameObject.CompareTag("VegHolder"))
		{ 
			zoomOutPlate();
		}
		else if (other.gameObject.name == "CapsicumDetection" && gameObject.name == "Plate" || gameObject.CompareTag("VegHolder"))
		{ 
			zoomOutPlate();
		}
		else if (other.gameObject.name == "CucumberDetection" && gameObject.name == "Plate" || gameObject.CompareTag("VegHolder"))
		{ 
			zoomOutPlate();
		}else if(other.gameObject.name == "VegDetection" && gameObject.name == "Plate")
		{
			zoomOutPlate();
		}
	}

	/// <summary>
	/// Enlarges the plate by plateZoomScale, but only while it sits at one of the four
	/// ItemPlacingSalad slots or at the extra fixed spot. Unity's Vector3 == allows a very small
	/// tolerance. A plate anywhere else never zooms.
	/// </summary>
	public void zoomInPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[0])
		{
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[0] + ItemPlacingSalad.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[1])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[1] + ItemPlacingSalad.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[2])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[2] + ItemPlacingSalad.plateZoomScale;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[3])
        {
			zoom = false;
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[3] + ItemPlacingSalad.plateZoomScale;
        }else if(gameObject.transform.localPosition == new Vector3(3212f,-1447f,0f))
		{
			// The extra spot grows from its resting 950 to 1050 on x and y, the same +100 that
			// zoomOutPlate undoes.
			zoom = false;
			gameObject.transform.localScale = new Vector3(1050,1050,0f);
		}
    }

    /// <summary>
    /// Restores the slot's resting scale and releases the shared zoom flag. A plate away from every
    /// known spot changes nothing, and the flag keeps its current value.
    /// </summary>
    public void zoomOutPlate()
    {
        if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[0])
        {
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[0];
			zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[1])
        {
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[1];
			zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[2])
        {
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[2];
			zoom = true;
        }
        else if (gameObject.transform.localPosition == ItemPlacingSalad.platePosition[3])
        {
			gameObject.transform.localScale = ItemPlacingSalad.plateScale[3];
			zoom = true;
        }else if(gameObject.transform.localPosition == new Vector3(3212f,-1447f,0f))
		{
			gameObject.transform.localScale = new Vector3(950,950,0f);
			zoom = true;
		}
    }
}
