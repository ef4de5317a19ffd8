using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;

public class MovementChocolate : MonoBehaviour
{

    public Vector3 initialPos;

    private Vector3 finalPos;

	//	DataBase reference
	private DBChocolate dbchf;

	//	An integer is used to provide product price
	private int productRate;

	//	Main GameController instance
	public GameObject gameController;

	//	It is used to access dust bin item
	public GameObject uiRoot;

	//	A boolean value is used to start chocolate burast time
	public bool startChocolateBurstTime;

	//	A boolean value is used to start candy burast time
	public bool startCandyBurstTime;

	//	Used to store coffee position
	private Vector3 coffeePosition;

    private Vector3 coldrSize;

	private Vector3 coldrCenter;

	//	Reference to access dust bin
	private GameObject dustBinCloseObj;

	//	Reference to access dust bin glow
	private GameObject dustbinGlow;

	//	A variable to access coroutine
	private Coroutine chocolateColour;

	//	A variable to access coroutine
	private Coroutine candyColour;

	//	A float value to determine chocolate burst time
	private float chocolateBurstTime;

	//	A float value to determine candy burst time
	private float candyBurstTime;

    //	Audio effect to play at the time of chocolate burning
    public AudioClip afterBurn;

    //	Audio effect to play at the time of plate placing
    public AudioClip plateSound;

    //	Audio effect to play at the time of cotton candy placing
    public AudioClip soupDrop;

    //	Audio effect to play at the time of cotton candy releasing
    public AudioClip soupLiftSound;

    //	Audio effect to play at the time of chocolate or candy lifting
    public AudioClip itemLift;

    //	Audio effect to play at the time of cup lifting
    public AudioClip cupLift;

    //	Audio effect to play at the time of chocolate or candy dropping
    public AudioClip itemDrop;

    //	Audio effect to play at the time of cup dropping
    public AudioClip cupDrop;

    //	Audio effect sound to play at the time of juice serving
    public AudioClip teaServed;

    //	Audio effect sound to play at the time of item serving
    public AudioClip itemServed;

    //	Reference to access AudioSource component of the item
    private AudioSource audioRef;

	//	A boolean value is used to shift sortingLayer of the object
	private bool sortingLayer;

	//	A boolean value is used to zoom in the plate
	//	It is made true when an object is the detection collider of the plate
	private bool zoomed;

	//	A boolean value is used to determine when the item is reset
	private bool itemReset;

	//	An integer value holding an item initial sorting order
	public int initialSortingOrder;

	//	Index of the freezer for which chocolate or candy is converted to batter
	public int fridgePosition;

	//	Reference to access TweenPosition component of the item
	private TweenPosition tweenPos;

	//	Reference to access TweenScale component of the item
	private TweenScale tweenScale;

	//	Reference to access script - MainGameController
	private MainGameController gameCntlr;

	//	Reference to access SpriteRenderer component of the item
	private SpriteRenderer spritee;

	//	Reference to access SpriteRenderer component of dust bin
	private SpriteRenderer dustbinSprite;

	//	Reference to access BoxCollider component of the item
	private BoxCollider coldr;

	//	Reference to access BoxCollider of a child object
	private BoxCollider child4;

	//	Reference to access BoxCollider of a child object
	private BoxCollider child0;

    //	Reference to access BoxCollider of a child object
    private BoxCollider child1;

	//	An integer value holding available index of the freezer in which freezed item is placed
	private int freezedItemIndex;

	//	A boolean value is used for searching for the items matching with the customer order
	//	It is used to limit the delivery of additional products which have the same tag
	//	Eg: If more than one buttercream have the same customer need tag,
	//	In that case detecting two or more products that have same tag will be restricted by boolean
	private bool searched;

	//	A boolean value is used to determine when item is animating
	//	This boolean is used to restrict movement of items over each other and provides added security
	//	while tap on the items while animating
	private bool isTweening;

	//	A boolean value is used to determine whether freezed item is busy
	private bool isItemBusy;

	//	A boolean value is used to determine whether freezer is free for chocolate or candy
	private bool isFreezerFree;

	//	A dummy object to store customer needed product object
	//	This dummy object is used for serving product of similar tag's
	private GameObject dummyObj;

	//	An int is used to store a dummy index of an item's index in an active list
	private int dummyObjIndex;

	[HideInInspector]
	public GameObject productDetected;

	[HideInInspector]
	public GameObject itemMatchingProdDetected;

	[HideInInspector]
	public GameObject itemMatchingOtherObj;

	//	Toggle boolean value to determine zoom in and zoom out of an plate object
	public static bool zoom = true;

    // Use this for initialization
    void OnEnable()
    {

        dbchf = GameObject.Find("DBMS").GetComponent<DBChocolate>();
		dustBinCloseObj = GameObject.Find ("Dustbin");
		initialSortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
        coldr = gameObject.GetComponent<BoxCollider>();
		coldrSize = coldr.size;
		coldrCenter = coldr.center;
		isTweening = false;
		isItemBusy = false;
		isFreezerFree = false;
		searched = false;
		itemMatchingProdDetected = null;
        tweenPos = gameObject.GetComponent<TweenPosition>();
        if (GetComponent<TweenScale>() != null)
        {
            tweenScale = GetComponent<TweenScale>();
        }
		spritee = gameObject.GetComponent<SpriteRenderer>();
		dustbinSprite = dustBinCloseObj.GetComponent<SpriteRenderer> ();
		dustbinGlow = dustBinCloseObj.transform.GetChild (1).gameObject;
		zoomed = false;
		chocolateBurstTime = 0;
		candyBurstTime = 0;

		if (gameController != null)
			gameCntlr = gameController.GetComponent<MainGameController> ();
		else if (GameObject.Find("GameController").GetComponent<MainGameController>()!=null)
				gameCntlr = GameObject.Find("GameController").GetComponent<MainGameController> ();

		if (gameObject.CompareTag ("W") || gameObject.CompareTag ("Y")) {
			if (gameObject.name != "FreezedItem") {
				child4 = gameObject.transform.GetChild (4).gameObject.GetComponent<BoxCollider> ();
				child4.enabled = false;
			}
		}

		if (gameObject.name == "FreezedItem") {
			child1 = gameObject.transform.GetChild (1).gameObject.GetComponent<BoxCollider> ();
			child1.enabled = false;
		}

		if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
			child0 = gameObject.transform.GetChild (0).gameObject.GetComponent<BoxCollider> ();
		}
     
        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
 
		audioRef.volume = dbchf.getSound ();
        // Finding UI_Root
        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root");
        }
		if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
			spritee.sortingOrder = -3;
		} else if (!gameObject.CompareTag ("N") && !gameObject.CompareTag("J")){
			ReleaseAndReposition ();
		}

		if (gameObject.name == "FreshChocolate" || gameObject.name == "FreshCandy")
       {
			gameObject.transform.GetChild(0).gameObject.SetActive (true);
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
			gameObject.transform.GetChild (2).gameObject.SetActive (false);
       }
     }

    void OnDisable()
    {
        spritee.color = new Color(1, 1, 1, 1);
		if (gameObject.name == "Plate") {
			spritee.sortingOrder = initialSortingOrder;
			coldr.size = coldrSize;
			if (GetComponent<Rigidbody> () == null) {
				AddRigidbody ();
			}
		} else {
			coldr.enabled = false;
		}

        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
		if (tweenPos != null)
		{
			finalPos = transform.localPosition;
			tweenPos.duration = 0;
			tweenPos.ResetToBeginning();
			tweenPos.from = finalPos;
			tweenPos.to = initialPos;
			tweenPos.PlayForward();
		}
    }

	// To change an rendering order of both plate and other game objects
	public void UpdateSortingLayer()
	{
		if (!zoomed) {
			itemReset = false;
			sortingLayer = true;
            spritee.sortingOrder = 10;
			if (gameObject.name == "Plate" || gameObject.CompareTag("N")) {
				coldr.size = new Vector3 (1f, coldrSize.y + 1f, 0.2f);
				coldr.center = new Vector3 (coldrCenter.x, coldrCenter.y + 0.4f, coldrCenter.z);
			}

			// Zoom in the chocolate or candy plate
			if (gameObject.name == "W") {
				if (gameObject.tag.Contains ("LH") || gameObject.CompareTag ("LastChocolate")) {
					zoomed = true;
				}
			} else if (gameObject.name == "Y") {
				if (gameObject.CompareTag ("LC") || gameObject.CompareTag ("LastCandy")) {
					zoomed = true;
				}
			} else if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
				child0.enabled = true;
				coldr.size = new Vector3 (0.8f, 0.8f, 0);
				zoomed = true;
				spritee.enabled = true;
			} else {
				// Zoom in the normal plate
				zoomed = true;
			}
		}
	}

	//	To reset an object rendering layer and scale
	public void InitialSortingLayer()
	{
		spritee.sortingOrder = initialSortingOrder;
		if (sortingLayer && zoomed)
		{
			if (gameObject.name == "Plate") 
            {
                audioRef.PlayOneShot(plateSound);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			} else if (gameObject.CompareTag ("N")) 
			{
				audioRef.PlayOneShot(soupDrop);
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
			} else if (gameObject.CompareTag ("J")) 
			{
				gameObject.transform.eulerAngles = new Vector3 (0f, 0f, -1.5f);
			}
			// Scaling - down chocolate or candy plate
			if (gameObject.name == "W") {
				if (gameObject.tag.Contains ("LH")) {
                    zoomed = false;
				} else if (gameObject.CompareTag ("LastChocolate")) {
                    zoomed = false;
				}
			} else if (gameObject.name == "Y") {
				if (gameObject.CompareTag ("LC")) {
                    zoomed = false;
				} else if (gameObject.CompareTag ("LastCandy")) {
                    zoomed = false;
				}
			} else if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
				coldr.size = coldrSize;
				child0.enabled = false;
				zoomed = false;
				if (!gameObject.CompareTag ("O"))
                spritee.enabled = false;
			} else {
				// Scaling - down normal plate
                zoomed = false;
	        }
	        sortingLayer = false;
        }

		if (gameObject.CompareTag ("LH") && Fridge.productDetected == null) {
			if (PlayerPrefs.GetInt ("ChocolateDemoCompleted") != 1) {
				NewHelp.instance.chocoBatterPickHelp.SetActive (true);
			}
		}
		if(gameObject.CompareTag("N"))
		{
			audioRef.PlayOneShot(soupLiftSound);
		}
		else if(gameObject.CompareTag("LH")|| gameObject.CompareTag ("LastChocolate"))
		{
			audioRef.PlayOneShot(itemDrop);
		}
		else if(gameObject.CompareTag("LC")|| gameObject.CompareTag ("LastCandy"))
		{
			audioRef.PlayOneShot(itemDrop);
		}
		else if(gameObject.CompareTag("J"))
		{
			audioRef.PlayOneShot(cupDrop);
		}
    }

	//	This method is used to provide price for the active object
	public void CalculateProductRate()
	{
		if (gameObject.CompareTag ("J")) {
			productRate = dbchf.getJuicePrice ();
			audioRef.PlayOneShot(cupLift);
			gameObject.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
		} else if (gameObject.CompareTag ("B") || gameObject.CompareTag("W")) {
			productRate = dbchf.getButterPrice ();
		} else if (gameObject.CompareTag ("G") || gameObject.CompareTag ("Y")) {
			productRate = dbchf.getGelatinPrice ();
		} else if (gameObject.CompareTag ("S") || gameObject.CompareTag ("Q")) {
			productRate = dbchf.getSugarPrice ();
		} else if (gameObject.CompareTag ("P") || gameObject.CompareTag ("X")) {
			productRate = dbchf.getChocoPowderPrice ();
		} else if (gameObject.CompareTag ("O") || gameObject.CompareTag ("Z")) {
			productRate = dbchf.getColorPrice ();
			gameObject.transform.eulerAngles = new Vector3 (0f, 0f, 100f);
		} else if (gameObject.CompareTag ("QWX") || gameObject.CompareTag ("LH") || gameObject.CompareTag ("FH") || gameObject.CompareTag ("LastChocolate") || gameObject.CompareTag ("H")) {
			productRate = dbchf.getChocolatePrice ();
			audioRef.PlayOneShot(itemLift);
		} else if (gameObject.CompareTag ("QYZ") || gameObject.CompareTag ("LC") || gameObject.CompareTag ("FC") || gameObject.CompareTag ("LastCandy") || gameObject.CompareTag ("C")) {
			productRate = dbchf.getCandyPrice ();
			audioRef.PlayOneShot(itemLift);
		} else if (gameObject.CompareTag ("QW")) {
			productRate = dbchf.getSugarPrice () + dbchf.getButterPrice ();
		} else if (gameObject.CompareTag ("WX")) {
			productRate = dbchf.getSugarPrice () + dbchf.getChocoPowderPrice ();
		} else if (gameObject.CompareTag ("QY")) {
			productRate = dbchf.getSugarPrice () + dbchf.getGelatinPrice ();
		} else if (gameObject.CompareTag ("YZ")) {
			productRate = dbchf.getGelatinPrice () + dbchf.getColorPrice ();
		} else if (gameObject.CompareTag ("T")) {
		productRate = dbchf.getStrawberryPrice ();
		} else if (gameObject.CompareTag ("K")) {
		productRate = dbchf.getKiwiPrice ();
		} else if (gameObject.CompareTag ("HT")) {
			productRate = dbchf.getChocolatePrice () + dbchf.getStrawberryPrice ();
		} else if (gameObject.CompareTag ("HK")) {
			productRate = dbchf.getChocolatePrice () + dbchf.getKiwiPrice();
		} else if (gameObject.CompareTag ("TK")) {
			productRate = dbchf.getStrawberryPrice () + dbchf.getKiwiPrice();
		} else if (gameObject.CompareTag ("HTK")) {
			productRate = dbchf.getChocolatePrice () + dbchf.getStrawberryPrice () + dbchf.getKiwiPrice();
		} else if (gameObject.CompareTag ("CTK")) {
			productRate = dbchf.getCandyPrice () + dbchf.getStrawberryPrice () + dbchf.getKiwiPrice();
		} else if (gameObject.CompareTag ("CT")) {
			productRate = dbchf.getCandyPrice () + dbchf.getStrawberryPrice ();
		} else if (gameObject.CompareTag ("CK")) {
			productRate = dbchf.getCandyPrice () + dbchf.getKiwiPrice();
		} else if (gameObject.CompareTag ("N")) {
			productRate = dbchf.getCottonCandyPrice ();
		}
		if (gameObject.CompareTag ("LastChocolate") || gameObject.CompareTag ("LastCandy")) {
			audioRef.Pause ();
		}
	}

	//	When chocolate or candy being placed in the batter tray, enabling box collider for the freezer and disabling for others
	public void EnablingBoxCollider()
	{
		if (gameObject.CompareTag ("W") || gameObject.CompareTag ("Y")) {
			coldr.enabled = false;
		} else {
			coldr.enabled = true;
		}
		if (gameObject.CompareTag ("J")) {
			gameObject.transform.eulerAngles = new Vector3 (0f, 0f, -1.5f);
		}
	}

	// Moves the chocolate or candy batter into a free freezer
	public void CheckFreezerPlacement()
	{
		for (int i = 0; i < Fridge.boolPosition.Length; i++) {
			if (Fridge.boolPosition [i] == true && !gameObject.tag.Contains("Fresh") && !gameObject.tag.Contains("Last") && !isFreezerFree) {
				isFreezerFree = true;
				child4.enabled = true;
				ChocolatePicking ();
				iTween.MoveTo (gameObject, iTween.Hash(
					"position", Fridge.instance.gameObject.transform.position,
					"time", 0.2f,
					"onstart", "EnablingBoxCollider",
					"easetype", "easeOutCubic",
					"oncomplete", "RR"
				));
			} else {
				PunchItem ();
			}
		}
	}

	// Moves the freezed chocolate or candy to a free plate
	public void CheckFrrezedItemPlacement()
	{
		child1.enabled = true;
		if (NewHelp.instance.chocoFreezerReadyHelp.activeInHierarchy) {
			NewHelp.instance.chocoFreezerReadyHelp.SetActive (false);
		}
		for (int i = 0; i < DBChocolate.instance.plates.Length; i++) {
			if (DBChocolate.instance.plates [i].activeInHierarchy && ItemPlacingChocolate.plateSelected [i] && !DBChocolate.instance.plates [i].tag.Contains ("H")
				&& !DBChocolate.instance.plates [i].tag.Contains ("C") && !isItemBusy && !DBChocolate.instance.plates [i].GetComponent<MovementChocolate> ().isTweening) {
				isItemBusy = true;
				freezedItemIndex = i;
				ItemPlacingChocolate.plateSelected [freezedItemIndex] = false;
				UpdateSortingLayer ();
				CalculateProductRate ();
				iTween.MoveTo (gameObject, iTween.Hash (
					"position", DBChocolate.instance.plates [i].transform.position,
					"time", 0.2f,
					"easetype", "easeOutCubic",
					"oncomplete", "Itemsmatching"
				));
			} else {
				PunchItem ();
			}
		}
	}

	//	To add strawberry to plates
	public void AddStrawberryToPlates()
	{
		for (int i = 0; i < DBChocolate.instance.plates.Length; i++) {
			if (DBChocolate.instance.plates [i].activeInHierarchy && !DBChocolate.instance.plates [i].tag.Contains ("T")
				&& !isItemBusy && !DBChocolate.instance.plates [i].GetComponent<MovementChocolate> ().isTweening && !DBChocolate.instance.plates [i].CompareTag ("Plates")) {
				isItemBusy = true;
				UpdateSortingLayer ();
				CalculateProductRate ();
				iTween.MoveTo (gameObject, iTween.Hash (
					"position", DBChocolate.instance.plates [i].transform.position,
					"time", 0.2f,
					"easetype", "easeOutCubic",
					"oncomplete", "Itemsmatching"
				));
			} else {
				PunchItem ();
			}
		}
	}

	//	To add kiwi to plates
	public void AddKiwiToPlates()
	{
		for (int i = 0; i < DBChocolate.instance.plates.Length; i++) {
			if (DBChocolate.instance.plates [i].activeInHierarchy && !DBChocolate.instance.plates [i].tag.Contains ("K")
				&& !isItemBusy && !DBChocolate.instance.plates [i].GetComponent<MovementChocolate> ().isTweening && !DBChocolate.instance.plates [i].CompareTag ("Plates")) {
				isItemBusy = true;
				UpdateSortingLayer ();
				CalculateProductRate ();
				iTween.MoveTo (gameObject, iTween.Hash (
					"position", DBChocolate.instance.plates [i].transform.position,
					"time", 0.2f,
					"easetype", "easeOutCubic",
					"oncomplete", "Itemsmatching"
				));
			} else {
				PunchItem ();
			}
		}
	}

	// If an item is not matching - punch scale the item
	void PunchItem()
	{
		GameObject temp = null;
		float scale = 0f;
		if (gameObject.name == "T" || gameObject.name == "K") {
			temp = gameObject.transform.parent.gameObject;
		} else {
			temp = gameObject;
		}
		scale = 300f;
		iTween.PunchScale (temp, iTween.Hash (
			"x", scale,
			"y", scale,
			"time", 1f
		));
	}

    // Function for serving
	// The product clicked is checked with the items having the similar prodct tag in the available list
	// If an item is matching with clicked item,
	// Then the clicked item moves to a matching product position and placed there
	public void ServeItem()
    {
	    for (int i = 0; i < MainGameController.activeProd.Count; i++)
        {
            if (MainGameController.activeProd[i].activeInHierarchy && MainGameController.activeProd[i].tag == gameObject.tag 
			    && !searched && !MainGameController.instance.gameFinished)
            {
			    isTweening = true;
			    searched = true;
			    coldr.enabled = false;
		        Destroy (GetComponent<Rigidbody> ());
                UpdateSortingLayer();
                CalculateProductRate();
			    StartCoroutine(StartServing(i, MainGameController.activeProd[i]));
            }
            else if (i == MainGameController.activeProd.Count - 1)       // if the product does not match with the customer needed product or order tag, punch scale animation is played
            {
				PunchItem ();
            }
        }
	    if (MainGameController.activeProd.Count == 0) {
			PunchItem ();
		}
    }

	//	Start Serving method to remove an object from a list and delay the OrderChecking method`
	IEnumerator StartServing(int index, GameObject obj)
	{
		dummyObjIndex = index;
		dummyObj = obj;
		MainGameController.activeProd.Remove (obj);
		yield return new WaitForSeconds (0f);
		iTween.MoveTo (gameObject, iTween.Hash (
			"position", obj.transform.position,
			"time", 0.3f,
			"easetype", "easeOutCubic",
			"oncomplete", "OrdersChecking"
		));
		yield return new WaitForSeconds (0.15f);
		coldr.enabled = true;
	}

	// To throw the freezed item to dust bin
	public void ThrowFreezedItemToDustbin()
	{
		if (PlayerPrefs.GetInt ("ChocolateDemoCompleted") == 1) {
			ThrowToDustbin ();
		}
	}

	//	Function to throw an item or ingredient to dust bin
	//	An integer is used to provided product rate
	//	To increment or decrement total or earned score for the activated product
	//	Deduct the scoreboard point total if the product thrown
	public void ThrowToDustbin()
	{
		if (MainGameController.activeProd.Count > 0) {
			for (int i = 0; i < MainGameController.activeProd.Count; i++) {
				if (MainGameController.activeProd [i].tag == gameObject.tag) {
					Destroy (GetComponent<Rigidbody> ());
					UpdateSortingLayer ();
					CalculateProductRate ();
					StartCoroutine (StartServing (i, MainGameController.activeProd [i]));
					break;
				} else if (!gameObject.CompareTag ("Plates")) {
				
					if (GetComponent<Rigidbody> () != null) {
						Destroy (GetComponent<Rigidbody> ());
					}
					UpdateSortingLayer ();
					CalculateProductRate ();
					StartCoroutine (ItemThrowingToDustbin ());
				}
			}
		} else if (!gameObject.CompareTag ("Plates")) {

			if (GetComponent<Rigidbody> () != null) {
				Destroy (GetComponent<Rigidbody> ());
			}
			UpdateSortingLayer ();
			CalculateProductRate ();
			StartCoroutine (ItemThrowingToDustbin ());
		}
	}

	// To throw an burnt chocolate to dust bin
	public void ThrowBurntItemToDustbin()
	{
		if (gameObject.tag == "LastChocolate" || gameObject.tag == "LastCandy") {
			if (GetComponent<Rigidbody> () != null) {
				Destroy (GetComponent<Rigidbody> ());
			}
			UpdateSortingLayer ();
			CalculateProductRate ();
			StartCoroutine (ItemThrowingToDustbin ());
		}
	}

	//	This method used to move an active item to dust bin before resetting the plate
	IEnumerator ItemThrowingToDustbin()
	{
		if (isItemBusy) {
			isItemBusy = false;
		}
		yield return new WaitForSeconds (0f);
		iTween.MoveTo (gameObject, iTween.Hash (
			"position", Dustbin.instance.gameObject.transform.position + new Vector3 (-0.5f, 2f, 0f),
			"time", 0.3f,
			"easetype", "easeOutCubic",
			"oncomplete", "CheckingDustbin"
		));
	}

	// This method is used to add rigidbody to the plate object
	// If the plate is not zoomed out and after processing - product is placed on the plate
	// The rigidbody will be added again to the plate
	void AddRigidbody()
	{
		gameObject.AddComponent<Rigidbody> ();
		Rigidbody rigid = GetComponent<Rigidbody> ();
        rigid.useGravity = false;
        rigid.isKinematic = true;
	}

    //	Chocolate burst time
    public void generateBurstChocolateMthd()
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(generateBurstChocolate(10f));
        }
    }

    //	Function to activate next chocolate frame sprite by sprite
    public void StartChocolateColorChanging()
    {
        if (gameObject.activeInHierarchy)
        {
            chocolateColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }

    // Function to pause the chocolate burning process
    public void pauseBurstingChocolate()
    {
        if (gameObject.tag.Contains("LH"))
        {
            StopCoroutine(chocolateColour);
            startChocolateBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);
        }
    }

    // Function to resume the chocloate burning process
    public void resumeBurstingChocolate()
    {
        if (gameObject.tag.Contains("LH"))
        {
            startChocolateBurstTime = true;
			if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstChocolate(10f)); 
            }
			StartChocolateColorChanging();
        }
    }

	// To convert chocolate batter sprite to freezed sprite
	public void ChocolatePicking()
	{
		itemMatchingOtherObj = null;
		spritee.color = new Color (1, 1, 1, 1);
		if (gameObject.CompareTag ("LH")) {
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getChocoPowder () + "dye");
			if (NewHelp.instance.chocoBatterPickHelp.activeInHierarchy) {
				NewHelp.instance.chocoBatterPickHelp.SetActive (false);
			}
		} else if (gameObject.CompareTag ("FH")) {
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getChocoPowder () + "freezed");
			if (NewHelp.instance.chocoFreezerReadyHelp.activeInHierarchy) {
				NewHelp.instance.chocoFreezerReadyHelp.SetActive (false);
			}
		}
	}

	//	To revert chocolate freezed sprite to batter sprite in chocolate batter tray
	public void ChocolateReleasing()
	{
		if (gameObject.CompareTag ("LH"))
        {
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getChocoPowder () + "batter");
        }
		else if (gameObject.CompareTag ("FH")) 
		{
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getChocoPowder () + "freezed");
		}
    }

	public void SetDetectionCollider()
	{
			
	}

	// Function for burning of chocolate
	// Once the burn time has passed, the chocolate gets the burnt tag and sprite,
	// its collider is enabled and only child two stays active
	IEnumerator generateBurstChocolate(float time)
	{
		itemMatchingOtherObj = null;
		child4.enabled = false;
		if (PlayerPrefs.GetInt ("ChocolateDemoCompleted") != 1 && dbchf.levelUnlocked == 1) {
			startChocolateBurstTime = false;
		} else {
			startChocolateBurstTime = true;
		}
		while (startChocolateBurstTime) {
			chocolateBurstTime += Time.deltaTime;
			if (chocolateBurstTime >= time && !MainGameController.overBurntProtection) {
				startChocolateBurstTime = false;
				if (chocolateColour != null) {
					StopCoroutine (chocolateColour);
				}
				transform.tag = "LastChocolate";
				coldr.enabled = true;
				child4.enabled = false;
                audioRef.PlayOneShot(afterBurn);
				transform.GetChild(0).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
				transform.GetChild (2).gameObject.SetActive (true);
				transform.GetChild (3).gameObject.SetActive (false);
				spritee.color = new Color (1, 1, 1, 1);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> ("LastChocolate");
			}
			yield return 0;
		}
	}

    //	Candy burst time
    public void generateBurstCandyMthd()
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(generateBurstCandy(10f));
        }
    }

    // Function to change candy's sprite color
    public void StartCandyColorChanging()
    {
        if (gameObject.activeInHierarchy)
        {
            candyColour = StartCoroutine(meatColorChanging(gameObject));
        }
    }

    // Function to pause candy burning process
    public void pauseBurstingCandy()
    {
        if (gameObject.CompareTag("LC"))
        {
            StopCoroutine(candyColour);
            startCandyBurstTime = false;
            spritee.color = new Color(1, 1, 1, 1);
        }
    }

    // A function to resume candy burning process
    public void resumeBurstingCandy()
    {
        if (gameObject.CompareTag("LC"))
        {
            startCandyBurstTime = true;
			if (gameObject.activeInHierarchy)
            {
                StartCoroutine(generateBurstCandy(10f)); 
            }
			StartCandyColorChanging();
        }
    }

	//	Returns the index of the candy pan position matching this item's initial position
	int PanIndex()
	{
		int timerIndex = 0;
		for (int i = 0; i < ItemPlacingChocolate.gelatinPlatePosition.Length; i++) {
			if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) == new Vector3 (Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [i].x), Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [i].y), Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [0].z))) {
				timerIndex = i;
			}
		}
		return timerIndex;
	}

	// Function to revert sprite color when candy is converted from freeze to white sprite
	public void CandyPicking()
	{
		itemMatchingOtherObj = null;
		spritee.color = new Color (1, 1, 1, 1);
		if (gameObject.CompareTag ("LC")) {
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getColor () + "dye");
		} else if (gameObject.CompareTag ("FC")) {
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getColor () + "freezed");
		}
	}

	//	to revert candy freezed sprite to white sprite inside candy batter tray
	public void CandyReleasing()
	{
		if (gameObject.CompareTag ("LC"))
		{
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getColor () + "batter");
		}
		else if (gameObject.CompareTag ("FC")) 
		{
			spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getColor () + "freezed");
		}
	}

	// Function for burning of candy
	// Once the burn time has passed, the candy gets the burnt tag and sprite,
	// its collider is enabled and only child two stays active
	IEnumerator generateBurstCandy(float time)
	{
		itemMatchingOtherObj = null;
		child4.enabled = false;

		startCandyBurstTime = true;
		while (startCandyBurstTime) {
			candyBurstTime += Time.deltaTime;
			if (candyBurstTime >= time && !MainGameController.overBurntProtection) {
				startCandyBurstTime = false;
				if (candyColour != null) {
					StopCoroutine (candyColour);
				}
				transform.tag = "LastCandy";
				coldr.enabled = true;
				child4.enabled = false;
                audioRef.PlayOneShot(afterBurn);
				transform.GetChild(0).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
				transform.GetChild (2).gameObject.SetActive (true);
				transform.GetChild (3).gameObject.SetActive (false);
				spritee.color = new Color (1, 1, 1, 1);
				spritee.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> ("LastCandy");
			}
			yield return 0;
		}
	}

    // Color Changing for meat
    public IEnumerator meatColorChanging(GameObject meat)
    {
        SpriteRenderer meatSprite = meat.GetComponent<SpriteRenderer>();

        while (meat != null)
        {
            meatSprite.color = new Color(159f / 255f, 29f / 255f, 29f / 255f);
            yield return new WaitForSeconds(0.2f);
            if (meat != null)
            {
                meatSprite.color = new Color(186f / 255f, 59f / 255f, 59f / 255f);
            }
            yield return new WaitForSeconds(0.2f);
            if (meat != null)
            {
                meatSprite.color = new Color(208f / 255f, 110f / 255f, 110f / 255f);
            }
            yield return new WaitForSeconds(0.2f);
            if (meat != null)
            {
                meatSprite.color = new Color(225f / 255f, 151f / 255f, 151f / 255f);
            }
            yield return new WaitForSeconds(0.2f);
            if (meat != null)
            {
                meatSprite.color = new Color(236f / 255f, 200f / 255f, 200f / 255f);
            }
            yield return new WaitForSeconds(0.2f);
            if (meat != null)
            {
                meatSprite.color = new Color(1f, 1f, 1f);
            }
            yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

	// If an object has released or placed aagin to a new position, than this method will called
	// Besides, if an item is placed or dropped on freezer disables BoxCollider and resset item sorting layer
	// After processed to freezing, resume its collider, tag and current sprite renderer
	// It also checks several conditions before throw an object, and resets other item
	// Those items moves to new position
	public void ReleaseAndReposition ()
	{
		RR ();
	}

	//	Sub method of ReleaseAndReposition method
	void RR()
	{
		if (GetComponent<Rigidbody> () == null && gameObject.name == "Plate") {
			AddRigidbody ();
		}
		coldr.enabled = false;
		if (Fridge.productDetected != null && !gameObject.CompareTag ("FH") && !gameObject.CompareTag ("FC") && !gameObject.tag.Contains ("Last"))
        {
			Fridge.instance.StartFreezing (gameObject.tag, Fridge.position);
			if (gameObject.CompareTag ("LH")) {
				ChocolateSeat ();
			} else if (gameObject.CompareTag ("LC")) {
				CandySeat ();
			}
			Fridge.productDetected = null;
        }
		else
        {
			isFreezerFree = false;
        }
		if (gameObject.CompareTag ("W") || gameObject.CompareTag ("Y")) {
			if (gameObject.name != "FreezedItem") {
				child4.enabled = false;
			}
		}
		if (gameObject.CompareTag ("O")) {
			gameObject.transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3(0,0,0)), Time.deltaTime * 150);
		}
		if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
			child0.enabled = false;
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

	// Throws the dropped item into the dust bin
	// and frees the slot that belongs to its tag
	public void CheckingDustbin()
	{
		if (gameObject.CompareTag ("T") || gameObject.CompareTag ("H") || gameObject.CompareTag ("K") || gameObject.CompareTag ("C") 
			|| gameObject.CompareTag ("CT") || gameObject.CompareTag ("CK") || gameObject.CompareTag ("TK") || gameObject.CompareTag ("HK") 
			|| gameObject.CompareTag ("HT") || gameObject.CompareTag ("HTK") || gameObject.CompareTag ("CTK") || gameObject.CompareTag ("S")
			|| gameObject.CompareTag ("O") || gameObject.CompareTag ("P")) {
			trash (ItemPlacingChocolate.platePosition, ItemPlacingChocolate.tmpPlatePosition, gameObject, productRate);
		} else if (gameObject.CompareTag ("LH") || gameObject.CompareTag ("LastChocolate")) {
			trash (ItemPlacingChocolate.butterPlatePosition, ItemPlacingChocolate.tmpButterPlatePosition, gameObject, productRate);
		} else if (gameObject.CompareTag ("LC") || gameObject.CompareTag ("LastCandy")) {
			trash (ItemPlacingChocolate.gelatinPlatePosition, ItemPlacingChocolate.tmpGelatinPlatePosition, gameObject, productRate);
		} else if (gameObject.CompareTag ("N")) {
			trash (PopCornMachine.availablePosition, PopCornMachine.boolPosition, gameObject, productRate);
		} else if (gameObject.CompareTag ("J")) {
			trash (new Vector3[0], new bool[0], gameObject, productRate);
		} else if (gameObject.CompareTag ("FC") || gameObject.CompareTag ("FH")) {
			ResettingFreezedItem ();
			trash (new Vector3[0], new bool[0], gameObject, productRate);
		}
	}

	// To check the matching of product and plate items
	public void Itemsmatching()
	{
		isItemBusy = false;
		if (itemMatchingProdDetected != null) {
			SpriteRenderer prodMatchingSprite = itemMatchingProdDetected.GetComponent<SpriteRenderer> ();
			if (gameObject.CompareTag ("FH")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHImage ());
					itemMatchingProdDetected.gameObject.tag = "H";
					if (PlayerPrefs.GetInt ("ChocolateDemoCompleted") != 1 && dbchf.levelUnlocked == 1) {
						PlayerPrefs.SetInt ("ChocolateDemoCompleted", 1);
						NewHelp.instance.butterTrayObj.enabled = true;
						NewHelp.instance.customers[0].patienceBarResume ();
						MainGameController.paused = false;
						MainGameController.instance.StartingCoroutines ();
						NewHelp.instance.dustbinObj.enabled = true;
					}
					ResettingFreezedItem ();
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHTImage ());
					itemMatchingProdDetected.gameObject.tag = "HT";
					ResettingFreezedItem ();
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHKImage ());
					itemMatchingProdDetected.gameObject.tag = "HK";
					ResettingFreezedItem ();
				} else if (itemMatchingProdDetected.CompareTag ("TK")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHTKImage ());
					itemMatchingProdDetected.gameObject.tag = "HTK";
					ResettingFreezedItem ();
				} else {
					Reposition ();
				}
			} else if (itemMatchingProdDetected.transform.parent.CompareTag ("S") && itemMatchingOtherObj != null) {
				if (itemMatchingOtherObj.CompareTag ("W"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQWImage ());
					itemMatchingOtherObj.gameObject.tag = "QW";
					DisablingSprite ();
				}
				if (itemMatchingOtherObj.CompareTag ("Y"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQYImage ());
					itemMatchingOtherObj.gameObject.tag = "QY";
					DisablingSprite ();
				}
				if (itemMatchingOtherObj.CompareTag ("WX"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQWXImage ());
					itemMatchingOtherObj.gameObject.tag = "QWX";
					itemMatchingOtherObj.gameObject.transform.GetChild (5).gameObject.SetActive (true);
					DisablingSprite ();
				}
				if (itemMatchingOtherObj.CompareTag ("YZ"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQYZImage ());
					itemMatchingOtherObj.gameObject.tag = "QYZ";
					DisablingSprite ();
				} else 
				{
					Reposition ();
				}
			} else if (itemMatchingProdDetected.transform.parent.CompareTag ("P") && itemMatchingOtherObj != null) {
				if (itemMatchingOtherObj.CompareTag ("W"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getWXImage ());
					itemMatchingOtherObj.gameObject.tag = "WX";
					DisablingSprite ();
				}
				if (itemMatchingOtherObj.CompareTag ("QW"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQWXImage ());
					itemMatchingOtherObj.gameObject.tag = "QWX";
					itemMatchingOtherObj.gameObject.transform.GetChild (5).gameObject.SetActive (true);
					DisablingSprite ();
				} else 
				{
					Reposition ();
				}
			} else if (itemMatchingProdDetected.transform.parent.CompareTag ("O") && itemMatchingOtherObj != null) {
				if (itemMatchingOtherObj.CompareTag ("Y"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getYZImage ());
					itemMatchingOtherObj.gameObject.tag = "YZ";
					GameObject animationObj = itemMatchingOtherObj.transform.GetChild (5).gameObject;
					Animator animator = animationObj.GetComponent<Animator> ();
					itemMatchingOtherObj.transform.GetChild (5).gameObject.SetActive (true);
					animator.Rebind ();
					animator.SetInteger ("State", dbchf.getColorToggleMachine ());
					spritee.enabled = false;
				}
				if (itemMatchingOtherObj.CompareTag ("QY"))
				{
					itemMatchingOtherObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getQYZImage ());
					itemMatchingOtherObj.gameObject.tag = "QYZ";
					GameObject animationObj = itemMatchingOtherObj.transform.GetChild (5).gameObject;
					Animator animator = animationObj.GetComponent<Animator> ();
					itemMatchingOtherObj.transform.GetChild (5).gameObject.SetActive (true);
					animator.Rebind ();
					animator.SetInteger ("State", dbchf.getColorToggleMachine ());
					spritee.enabled = false;
				} else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("FC")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCImage ());
					itemMatchingProdDetected.gameObject.tag = "C";
					ResettingFreezedItem ();
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCTImage ());
					itemMatchingProdDetected.gameObject.tag = "CT";
					ResettingFreezedItem ();
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCKImage ());
					itemMatchingProdDetected.gameObject.tag = "CK";
					ResettingFreezedItem ();
				}  else if (itemMatchingProdDetected.CompareTag ("TK")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCTKImage ());
					itemMatchingProdDetected.gameObject.tag = "CTK";
					ResettingFreezedItem ();
				}  else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("T")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getTImage ());
					itemMatchingProdDetected.gameObject.tag = "T";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("H")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHTImage ());
					itemMatchingProdDetected.gameObject.tag = "HT";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("HK")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHTKImage ());
					itemMatchingProdDetected.gameObject.tag = "HTK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("K")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getTKImage ());
					itemMatchingProdDetected.gameObject.tag = "TK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCTImage ());
					itemMatchingProdDetected.gameObject.tag = "CT";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("CK")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCTKImage ());
					itemMatchingProdDetected.gameObject.tag = "CTK";
					DisablingSprite ();
				} else {
					Reposition ();
				}
			} else if (gameObject.CompareTag ("K")) {
				if (itemMatchingProdDetected.CompareTag ("Plates")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getKImage ());
					itemMatchingProdDetected.gameObject.tag = "K";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("H")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHKImage ());
					itemMatchingProdDetected.gameObject.tag = "HK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("T")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getTKImage ());
					itemMatchingProdDetected.gameObject.tag = "TK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("HT")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getHTKImage ());
					itemMatchingProdDetected.gameObject.tag = "HTK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("C")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCKImage ());
					itemMatchingProdDetected.gameObject.tag = "CK";
					DisablingSprite ();
				} else if (itemMatchingProdDetected.CompareTag ("CT")) {
					prodMatchingSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getCTKImage ());
					itemMatchingProdDetected.gameObject.tag = "CTK";
					DisablingSprite ();
				}
			}
		} else {
			Reposition ();
		}
	}

	// Function for repositioning an item
	void Reposition()
	{
		finalPos = transform.localPosition;
		tweenPos.duration = 0.5f;
		tweenPos.ResetToBeginning ();
		tweenPos.from = finalPos;
		tweenPos.to = initialPos;
		tweenPos.PlayForward ();
		if (gameObject.name == "FreezedItem") {
			ItemPlacingChocolate.plateSelected [freezedItemIndex] = true;
		}
	}

	// If an item is matching
	// Then an item should move to the product matching item position
	// After reaching the product position, plus other processing method items will be reset
	// Deactivate the sprite - waiting for other inrgedients to be added
	void DisablingSprite()
	{
		spritee.enabled = false;
		transform.localPosition = initialPos;
		if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
			itemReset = true;
			tweenPos.duration = 0;
			EnablingBoxCollider ();
			InitialSortingLayer ();
		}
	}

	// To check whether or not an item should be delivered or move back to its position
	// The above two conditons points, a product and an customer need is similar or not
    private void OrdersChecking()
    {
	    // If i have a detected product that can be delivered
        if (productDetected!= null)
        {
		    // If the detected product order is matching with the product itself
            if (gameObject.CompareTag(productDetected.tag) && productDetected.layer == 10 )
            {
                if (gameObject.CompareTag("H") || gameObject.CompareTag("HT") || gameObject.CompareTag("HK") || gameObject.CompareTag("HTK")
					|| gameObject.CompareTag("C") || gameObject.CompareTag("CT") || gameObject.CompareTag("CK") || gameObject.CompareTag("CTK"))
                {
				    orderDelivery(productDetected, ItemPlacingChocolate.platePosition, ItemPlacingChocolate.tmpPlatePosition, productRate);
                }
            }

            //	If the delivered product is a milkshake
            if (gameObject.CompareTag("J"))
            {
				orderDelivery(productDetected, new Vector3[0], new bool[0], productRate);
            }

            // Delivery of the popcorn
            if (gameObject.CompareTag("N"))
            {
                orderDelivery(productDetected, PopCornMachine.availablePosition, PopCornMachine.boolPosition, productRate);
            }
            productDetected = null;
        }
		else
		// If no proper order delivery, it should move to the initial position back
        {
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
			RR ();
        }
        searched = false;
	}


    //	Delivers the item to the customer who ordered it while the customer still has patience left
    //	The price is added to the earnings of the customer's seat and the order is removed from his needs
    //	His remaining needs are made available for serving again and the item's slot is freed
    //	A served juice leaves an empty glass behind
    //	Sub method to check order placing
    void orderDelivery(GameObject deliveryItem, Vector3 [] itemPositions, bool [] itemState, int price)
    {
		GameObject customerGameObj = deliveryItem.transform.root.gameObject;
		CustomerController custCntlr = customerGameObj.GetComponent<CustomerController> ();
		if (custCntlr.healthbar.counter>0)
        {
			if (custCntlr.customerNeeds == 1)
			    PlayerPrefs.SetInt("Temp" + custCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCntlr.mySeatIndex) + price);
            else if (custCntlr.customerNeeds == 2)
			    PlayerPrefs.SetInt("Temp" + custCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCntlr.mySeatIndex) + price);
            else if (custCntlr.customerNeeds == 3)
			    PlayerPrefs.SetInt("Temp" + custCntlr.mySeatIndex, PlayerPrefs.GetInt("Temp" + custCntlr.mySeatIndex) + price);

			custCntlr.customerNeeds--;
			custCntlr.customerNeedProducts.Remove(deliveryItem);
			spritee.sprite = null;
			deliveryItem.GetComponent<TweenScale> ().PlayReverse ();
			deliveryItem.SetActive (false);
			for (int i = 0; i < custCntlr.customerNeedProducts.Count; i++) {
				if (custCntlr.customerNeedProducts [i].activeInHierarchy && !MainGameController.activeProd.Contains(custCntlr.customerNeedProducts [i])) {
					MainGameController.activeProd.Add (custCntlr.customerNeedProducts [i]);
				}
			}
			custCntlr.fillCustomerPatience ();
			custCntlr.orderIsOk_ (custCntlr.mySeatIndex);
			gameCntlr.itemsServed.Add (gameObject.tag);
			for (int i = 0; i < itemPositions.Length; i++) {
				if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) == new Vector3 (Mathf.RoundToInt (itemPositions [i].x), Mathf.RoundToInt (itemPositions [i].y), Mathf.RoundToInt (itemPositions [0].z))) {
					itemState [i] = true;
				}
			}
			if (gameObject.CompareTag ("J")) {
				GameObject glass = Instantiate (Resources.Load ("_ChocolateFood/emptyGlass", typeof(GameObject))) as GameObject;
				glass.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getJuice () + "empty");
				glass.transform.parent = uiRoot.transform;
				glass.transform.localScale = new Vector3 (230f, 230f, 0);
				glass.transform.localPosition = initialPos;
				glass.GetComponent<AudioSource> ().volume = dbchf.getSound ();
                gameCntlr.fillEmptyGlass(glass, true, initialPos, glass.transform.localScale);
				audioRef.PlayOneShot(teaServed);
			}else {
                audioRef.PlayOneShot(itemServed);  
            }

			if (!gameObject.CompareTag ("J") && !gameObject.CompareTag ("N")) {
				coldr.size = coldrSize;
				coldr.center = coldrCenter;
				gameObject.SetActive (false);
			} else {
				Destroy (gameObject);
			}
		}
            
    }

	// Frees the plate and freezer slot of the freezed item and hides it
	void ResettingFreezedItem()
	{
		ItemPlacingChocolate.plateSelected [freezedItemIndex] = true;
		Fridge.boolPosition [fridgePosition] = true;
		Fridge.instance.StopFridgeSmoke (fridgePosition);
		InitialSortingLayer ();
		gameObject.SetActive (false);
	}

	//	Chocolate reset
	void ChocolateSeat()
	{
		for (int i = 0; i < ItemPlacingChocolate.butterPlatePosition.Length; i++) {
			if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) == new Vector3 (Mathf.RoundToInt (ItemPlacingChocolate.butterPlatePosition [i].x), Mathf.RoundToInt (ItemPlacingChocolate.butterPlatePosition [i].y), Mathf.RoundToInt (ItemPlacingChocolate.butterPlatePosition [0].z))) {
				ItemPlacingChocolate.tmpButterPlatePosition [i] = true;
			}
		}
		gameObject.SetActive (false);
	}

	//	Candy Reset
	void CandySeat()
	{
		for (int i = 0; i < ItemPlacingChocolate.gelatinPlatePosition.Length; i++) {
			if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) == new Vector3 (Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [i].x), Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [i].y), Mathf.RoundToInt (ItemPlacingChocolate.gelatinPlatePosition [0].z))) {
				ItemPlacingChocolate.tmpGelatinPlatePosition [i] = true;
			}
		}
		gameObject.SetActive (false);
	}

	void trash(Vector3[] itemPositions, bool [] itemState, GameObject trashItem, int productPrice)
	{
		if (searched) {
			MainGameController.activeProd.Insert (dummyObjIndex, dummyObj);
		}
		Dustbin.instance.playMusic ();
        gameCntlr.decreaseScoreBoard (productPrice);
        Dustbin.activate = false;
        dustbinGlow.SetActive (false);
		iTween.PunchScale (dustbinSprite.gameObject, iTween.Hash (
			"y", 0.2f,
			"time", 1f
		));
		dustbinSprite.sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> ("dustBinClose");
		if (gameObject.CompareTag ("J")) {
			GameObject glass = Instantiate (Resources.Load ("_ChocolateFood/emptyGlass", typeof(GameObject))) as GameObject;
			glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle [8].LoadAsset<Sprite> (dbchf.getJuice () + "empty");
			glass.transform.parent = uiRoot.transform;
			glass.transform.localScale = new Vector3 (230f, 230f, 0f);
			glass.transform.localPosition = initialPos;
			glass.GetComponent<AudioSource> ().volume = dbchf.getSound ();
			gameCntlr.fillEmptyGlass (glass, true, initialPos, glass.transform.localScale);
		}
		for (int i = 0; i < itemPositions.Length; i++) {
			if (new Vector3 (Mathf.RoundToInt (initialPos.x), Mathf.RoundToInt (initialPos.y), Mathf.RoundToInt (initialPos.z)) == new Vector3 (Mathf.RoundToInt (itemPositions [i].x), Mathf.RoundToInt (itemPositions [i].y), Mathf.RoundToInt (itemPositions [0].z))) {
				itemState [i] = true;
			}
		}
		if (gameObject.name == "S" || gameObject.name == "P" || gameObject.name == "O" || gameObject.name == "T" || gameObject.name == "K") {
			DisablingSprite ();
		} else if (!gameObject.CompareTag ("J") && !gameObject.CompareTag ("N")) {
			coldr.size = coldrSize;
			coldr.center = coldrCenter;
			gameObject.transform.position = initialPos;
			gameObject.SetActive (false);
		} else {
			Destroy (gameObject);
		}
    }

	// Function to zoom out the plate when a detection collider leaves it
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate") {
			zoomOutPlate ();
		} else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate") {
			zoomOutPlate ();
		} else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate") {
			zoomOutPlate ();
		} else if (other.gameObject.name == "ChocolateDetection" || other.gameObject.name == "CandyDetection") {
			zoomOutPlate ();
		}
	}

	// Detection for plate and the items
	// The detections for chocolate and candy plate is differentiated
	// One is to zoom the plate through which the product gets dropped over it
	// Next is to check the matching of plate and product
	void OnTriggerStay(Collider other)
	{
		if (gameObject.name == "Plate" && other.gameObject.transform.parent != null && other.gameObject.tag.Contains ("Detection") && other.gameObject.transform.parent.GetComponent<MovementChocolate> () != null) {
			other.gameObject.transform.parent.GetComponent<MovementChocolate> ().itemMatchingProdDetected = gameObject;
		}
		if (zoom && gameObject.name == "Plate") {
			if (other.gameObject.name == "FreezedItemDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("C") && !gameObject.tag.Contains ("H")) {
				zoomInPlate ();
			} else if (other.gameObject.name == "StrawberryDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("T")) {
				zoomInPlate ();
			} else if (other.gameObject.name == "KiwiDetection" && gameObject.name == "Plate" && !gameObject.tag.Contains ("K")) {
				zoomInPlate ();
			} else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "SugarDetection" && !other.transform.parent.gameObject.tag.Contains ("Q") && !other.transform.parent.gameObject.tag.Contains ("Last")) {
				itemMatchingOtherObj = other.transform.parent.gameObject;
				zoomInPlate ();
			} else if (other.gameObject.name == "ChocolateDetection" && gameObject.name == "PowderDetection" && !other.transform.parent.gameObject.tag.Contains ("X") && !other.transform.parent.gameObject.tag.Contains ("Last")) {
				itemMatchingOtherObj = other.transform.parent.gameObject;
				zoomInPlate ();
			} else if (other.gameObject.name == "CandyDetection" && gameObject.name == "SugarDetection" && !other.transform.parent.gameObject.tag.Contains ("Q") && !other.transform.parent.gameObject.tag.Contains ("Last")) {
				itemMatchingOtherObj = other.transform.parent.gameObject;
				zoomInPlate ();
			} else if (other.gameObject.name == "CandyDetection" && gameObject.name == "ColorDetection" && !other.transform.parent.gameObject.tag.Contains ("Z") && !other.transform.parent.gameObject.tag.Contains ("Last")) {
				itemMatchingOtherObj = other.transform.parent.gameObject;
				zoomInPlate ();
			}
		}
	}

	// Function for zooming in plate
	public void zoomInPlate()
	{
		if (itemMatchingOtherObj != null) {
			if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [0]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [0] + ItemPlacingChocolate.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [1]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [1] + ItemPlacingChocolate.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [2]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [2] + ItemPlacingChocolate.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [0]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [0] + ItemPlacingChocolate.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [1]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [1] + ItemPlacingChocolate.plateZoomScale;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [2]) {
				zoom = false;
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [2] + ItemPlacingChocolate.plateZoomScale;
			}
			itemMatchingOtherObj = null;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [0]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [0] + ItemPlacingChocolate.plateZoomScale;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [1]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [1] + ItemPlacingChocolate.plateZoomScale;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [2]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [2] + ItemPlacingChocolate.plateZoomScale;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [3]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [3] + ItemPlacingChocolate.plateZoomScale;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [4]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [4] + ItemPlacingChocolate.plateZoomScale;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [5]) {
			zoom = false;
			transform.localScale = ItemPlacingChocolate.plateScale [5] + ItemPlacingChocolate.plateZoomScale;
		}
	}

	// Function for zooming out plate
	public void zoomOutPlate()
	{
		if (itemMatchingOtherObj != null) {
			if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [0]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [0];
				zoom = true;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [1]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [1];
				zoom = true;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.butterPlatePosition [2]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.butterScale [2];
				zoom = true;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [0]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [0];
				zoom = true;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [1]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [1];
				zoom = true;
			} else if (itemMatchingOtherObj.transform.localPosition == ItemPlacingChocolate.gelatinPlatePosition [2]) {
				itemMatchingOtherObj.transform.localScale = ItemPlacingChocolate.gelatinScale [2];
				zoom = true;
			}
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [0]) {
			transform.localScale = ItemPlacingChocolate.plateScale [0];
			zoom = true;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [1]) {
			transform.localScale = ItemPlacingChocolate.plateScale [1];
			zoom = true;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [2]) {
			transform.localScale = ItemPlacingChocolate.plateScale [2];
			zoom = true;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [3]) {
			transform.localScale = ItemPlacingChocolate.plateScale [3];
			zoom = true;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [4]) {
			transform.localScale = ItemPlacingChocolate.plateScale [4];
			zoom = true;
		} else if (transform.localPosition == ItemPlacingChocolate.platePosition [5]) {
			transform.localScale = ItemPlacingChocolate.plateScale [5];
			zoom = true;
		}
	}
}
