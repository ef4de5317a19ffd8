/*
 * Runs one pooled customer through a single visit: walking in, showing an order, reacting to
 * deliveries, paying and walking out. OnEnable resets the per-visit state, and Init copies up to
 * three products from the main game controller into the speech bubble's slots. Init then starts
 * two coroutines side by side: a walk-in coroutine from a random side, and moodChanging, which
 * swaps face sprites as HealthBar.counter falls. Once seated, the customer adds its slots to
 * MainGameController.activeProd and starts patienceBarStarts. Matching products arrive through
 * OnTriggerEnter, and orderIsOk_ pays a coin once customerNeeds reaches 0. Whether the order is
 * served or patience runs out, the customer walks off-screen, moves from mgc.activeCustomers to
 * mgc.unactiveCustomers and deactivates itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CustomerController : MonoBehaviour
{
	public RuntimeAnimatorController[] runtimeAnimatorController;
	/// <summary>
	/// Scales the vertical bob while walking, reset to 0.15 in OnEnable; the per-frame y offset is
	/// sin(time*10)/8*moveHeight, so at most about 0.019 units.
	/// </summary>
	float moveHeight;
	/// <summary>
	/// Bonus added to the stored seat price when a coin is paid; reset to 0 in OnEnable and set
	/// only when orderIsOk_ finds the order complete.
	/// </summary>
	int tips;
	/// <summary>
	/// Handle of the moodChanging coroutine so fillCustomerPatience can stop it before refilling
	/// patience.
	/// </summary>
	Coroutine mood;
	/// <summary>
	/// Handle of the moodChangingAfterPatienceBarFilled coroutine started by fillCustomerPatience.
	/// </summary>
	Coroutine mood1;
	/// <summary>
	/// Handle of patienceBarStarts; the pause and resume methods use it only to test whether the
	/// timer has ever been started on this object.
	/// </summary>
	Coroutine patienceBar;
	/// <summary>
	/// Only the x component is read: the walk-in loops stop once the customer's x passes it.
	/// </summary>
	public Vector3 mySeat;
	/// <summary>
	/// Shared index into coins, mgc.availableSeats, Coins.coinsPrice and the "Temp"+index
	/// PlayerPrefs price key.
	/// </summary>
	public int mySeatIndex;
	/// <summary>
	/// Ends the walk-in loops; set true only after every order slot has been revealed.
	/// </summary>
	bool isOnSeat;
	public GameObject msgBubble;
	public GameObject[] products;
	public Vector3[] coinCreationPosition;
	public GameObject progress;
	public float currentCustomerPatience;
	/// <summary>
	/// Exit side for this visit; it matches the walk-in direction, so a customer entering from the
	/// left (x = -18) keeps going right and exits at x &gt;= 18.
	/// </summary>
	string leavDirection;
	/// <summary>
	/// Number of order items still outstanding; orderIsOk_ and leavSeatPosition treat 0 as a fully
	/// served order.
	/// </summary>
	public int customerNeeds;
	/// <summary>
	/// Keeps patienceBarStarts polling; cleared when patience runs out or the order is paid.
	/// </summary>
	bool timerStart;
	public int productPrice;
	public bool leavSeat;
	/// <summary>
	/// True once at least one item has been accepted and reset to false when the full order is
	/// paid, so true afterwards means a partial order.
	/// </summary>
	public bool orderOk;
	public MainGameController mgc;
	public bool isLeaving;
	int moodIndex;
	/// <summary>
	/// Index of the next mood sprite shown by moodChanging; 15 and 20 trigger the sad and angry
	/// sounds, and the leaving and refill code map its ranges back to sprite stages.
	/// </summary>
	int moodChangeCount;
	/// <summary>
	/// Static and shared by every customer: any Awake resets it and any customer reaching its seat
	/// sets it.
	/// </summary>
	public static bool customerArrived;
	public GameObject healthBarObj;

	GameObject cusProduct;
	GameObject tempCoin;

	/// <summary>
	/// Face sprites for this customer, loaded from the UI bundle as sub-assets of an asset named
	/// after the game object; the order of this list is the mood sequence.
	/// </summary>
	List<Sprite> moods = new List<Sprite> ();
	/// <summary>
	/// Coin objects indexed by seat; orderIsOk_ indexes with its argument, while the other payout
	/// paths use mySeatIndex.
	/// </summary>
	public List<GameObject> coins = new List<GameObject> ();
    public float customerPatience = 10.0f;
	/// <summary>
	/// The bubble slots holding this visit's order, matched by tag against dropped products in
	/// OnTriggerEnter.
	/// </summary>
	public List<GameObject> customerNeedProducts = new List<GameObject> ();

	private string[] ary;

    // Audio Files
    public AudioClip coinDrop;
    public AudioClip popup;
    public AudioClip sadmale1;
    public AudioClip angrymale1;
    public AudioClip sadmale2;
    public AudioClip angrymale2;
    public AudioClip happymale1;
    public AudioClip happymale2;
    public AudioClip sadfemale1;
    public AudioClip angryfemale1;
    public AudioClip sadfemale2;
    public AudioClip angryfemale2;
    public AudioClip happyfemale1;
    public AudioClip happyfemale2;
    AudioSource customerAudio;
    float changeTime;
    float localAudioVolume;
    int index;
    int sceneIndex;
    int numOfProducts;
	Animator anim;
	SpriteRenderer spriteImg;
	BoxCollider collidr;
	public HealthBar healthbar;
	string cusNum;
    VerticalLayoutGroup vlg;
    Transform child0;
    Transform child1;
    Transform child2;

    /// <summary>
    /// Caches components once per object lifetime; OnEnable relies on collidr, spriteImg, vlg and
    /// healthbar being set here before the first activation.
    /// </summary>
    void Awake()
    {
        customerArrived = false;
        // Uses the global audio source, so the volume set in ChangingAudio applies to every sound
        // played through it, not just this customer's.
        customerAudio = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        spriteImg = this.gameObject.GetComponent<SpriteRenderer>();
        collidr = this.gameObject.GetComponent<BoxCollider>();
        anim = gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
        healthbar = healthBarObj.GetComponent<HealthBar>();
        vlg = progress.transform.GetChild(0).GetChild(0).GetComponent<VerticalLayoutGroup>();
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Product sprites come from a per-scene bundle offset by two from the build index; for
        // example, build index 6 reads bundle[4].
        index = sceneIndex - 2;
        moods.Clear();
        moods = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAssetWithSubAssets<Sprite>(gameObject.name).ToList();
    }

    /// <summary>
    /// Runs on every reactivation from the pool, so all per-visit state is cleared here before Init
    /// reads the new order.
    /// </summary>
    void OnEnable () {
		customerNeedProducts.Clear ();
		isLeaving = false;
		// The collider stays off until the customer is seated, so products cannot be delivered
		// while it is walking in.
		collidr.enabled = false;
		spriteImg.color = new Color (0.9f, 0.9f, 0.9f, 1f);
        ChangingAudio();
        numOfProducts = 0;
		customerPatience = 10.0f;
		moveHeight = 0.15f;
		isOnSeat = false;
		orderOk = false;
		msgBubble.SetActive (false);
		progress.SetActive (false);
		leavSeat = false;
		timerStart = false;
		tips = 0;
		moodChangeCount = 0;
        // Patience is split into 23 equal mood steps; for example, a counter of 2300 gives
        // changeTime 100, so the face changes after every drop of 100.
        changeTime = healthbar.counter / 23;
		// Takes the first run of digits in the object name, such as "7" from "Customer7"; this is
		// the key passed to mgc.customerMoving when the customer leaves.
		cusNum = Regex.Match (gameObject.name, @"\d+").Value;
		Init ();
    }

    /// <summary>
    /// Public so it can be called again when the sound setting changes; a missing "CFSound" key
    /// reads as 0 and mutes the shared source.
    /// </summary>
    public void ChangingAudio()
    {
        customerAudio.volume = PlayerPrefs.GetFloat("CFSound");
    }

    /// <summary>
    /// The three order slots live at msgBubble/child0/child0/child0 children 0 to 2; the product
    /// count decides the layout spacing, slot positions and tween target scales.
    /// </summary>
    void Init(){
		child0 = msgBubble.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild (0);
		child1 = msgBubble.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(1);
		child2 = msgBubble.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(2);
		Image child0Img = child0.GetComponent<Image> ();
		Image child1Img = child1.GetComponent<Image> ();
		Image child2Img = child2.GetComponent<Image> ();
		TweenScale child0TS = child0.GetComponent<TweenScale> ();
		TweenScale child1TS = child1.GetComponent<TweenScale> ();
		TweenScale child2TS = child2.GetComponent<TweenScale> ();

		// Only counts of 1, 2 or 3 fill slots; any other count adds nothing to
		// customerNeedProducts.
		if (mgc.noOfProducts == 1) {
			vlg.spacing =0;
			numOfProducts = mgc.noOfProducts;
			string product0 = mgc.prod [0];
			if (product0 != null) {
				child0Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product0);
				child0.tag = mgc.prodTag [0];
				child0.transform.localPosition = new Vector3 (0.27f, 0.59f, 0);
				child0TS.to = new Vector3 (-1, 1, 0);
				customerNeedProducts.Add (child0.gameObject);
				// customerNeeds is set only inside the last slot's null check, so the count is
				// assigned only when the final product name is present.
				customerNeeds = 1;
			}
		} else if (mgc.noOfProducts == 2) {
			// Spacing changes with item count: 0 for one item, 0.1 for two and -0.2 for three, so
			// the slots fit inside the bubble.
			vlg.spacing = 0.1f;
			numOfProducts = mgc.noOfProducts;
			string product0 = mgc.prod [0];
			if (product0 != null) {
				child0Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product0);
				child0.tag = mgc.prodTag [0];
				child0.transform.localPosition = new Vector3 (0.3f, 1.2f, 0);
				child0TS.to = new Vector3 (-1, 1, 0);
				customerNeedProducts.Add (child0.gameObject);
			}
			string product1 = mgc.prod [1];
			if (product1 != null) {
				child1Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product1);
				child1.tag = mgc.prodTag [1];
				child1.transform.localPosition = new Vector3 (0.25f, -0.03f, 0);
				// Lower slots tween to slightly smaller targets (0.9 and then 0.85 in magnitude),
				// with x negative as in slot 0.
				child1TS.to = new Vector3 (-0.9f, 0.9f, 0);
				customerNeedProducts.Add (child1.gameObject);
				customerNeeds = 2;
			}
		} else if (mgc.noOfProducts == 3) {
			vlg.spacing = -0.2f;
			numOfProducts = mgc.noOfProducts;
			string product0 = mgc.prod [0];
			if (product0 != null) {
				child0Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product0);
				child0.tag = mgc.prodTag [0];
				child0.transform.localPosition = new Vector3 (0.3f, 1.53f, 0);
				child0TS.to = new Vector3 (-1, 1, 0);
				customerNeedProducts.Add (child0.gameObject);
			}
			string product1 = mgc.prod [1];
			if (product1 != null) {
				child1Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product1);
				child1.tag = mgc.prodTag [1];
				child1.transform.localPosition = new Vector3 (0.27f, 0.59f, 0);
				child1TS.to = new Vector3 (-0.9f, 0.9f, 0);
				customerNeedProducts.Add (child1.gameObject);
			}
			string product2 = mgc.prod [2];
			if (product2 != null) {
				child2Img.sprite = AssetBundleManager.bundleManagerInstance.bundle [index].LoadAsset<Sprite> (product2);
				child2.tag = mgc.prodTag [2];
				child2.transform.localPosition = new Vector3 (0.25f, -0.35f, 0);
				child2TS.to = new Vector3 (-0.85f, 0.85f, 0);
				customerNeedProducts.Add (child2.gameObject);
				customerNeeds = 3;
			}
		}
		// The integer overload excludes the upper bound, so this gives 0 or 1 with equal chance.
		int cusDirection = UnityEngine.Random.Range (0, 2);
		if (cusDirection == 0) {
			leavDirection = "Right";
			StartCoroutine (gotoRightSeat ());
		} else {
			leavDirection = "Left";
			StartCoroutine (gotoLeftSeat ());
		}
		// Starts together with the walk-in, so mood stepping follows the health counter even
		// before the customer is seated.
		mood = StartCoroutine (moodChanging ());
	}

	/// <summary>
	/// Each outer pass records the counter, waits until it has fallen by changeTime and then shows
	/// the next sprite. For example, with counter 2300 and changeTime 100 the first step fires at
	/// 2200 and the next at 2100. The loop ends once the counter reaches 0.
	/// </summary>
	IEnumerator moodChanging()
	{
		yield return new WaitForSeconds (0.1f);
		bool change = true;
		while (change) 
		{
			float totalTime = healthbar.counter;
			float changeImage =  totalTime - changeTime;
			bool trigger = true;
			// Stops stepping once every sprite has been used; the outer loop then keeps polling
			// each frame until the counter reaches 0.
			while (trigger && moodChangeCount < moods.Count) 
			{
				if (healthbar.counter <= changeImage) {
					spriteImg.sprite = moods [moodChangeCount];
					// Sprites 1, 6, 11, 16 and 21 are shown for only 0.1 s before moving to the
					// next one, so each acts as a brief in-between frame; moods needs an entry
					// after each of them.
					if (moodChangeCount == 1 || moodChangeCount == 6 || moodChangeCount == 11 || moodChangeCount == 16 || moodChangeCount == 21) {
						yield return new WaitForSeconds (0.1f);
						moodChangeCount++;
						spriteImg.sprite = moods [moodChangeCount];
					}

                    // The sad sound plays once on reaching step 15; the customer's tag selects one
                    // of four clips, and tags outside the listed ones play nothing.
                    if (moodChangeCount == 15)
                    {
                        if (gameObject.CompareTag("1") || gameObject.CompareTag("5") || gameObject.CompareTag("9"))
                        {
                            customerAudio.PlayOneShot(sadmale1);
                        }
                        else if (gameObject.CompareTag("3") || gameObject.CompareTag("8"))
                        {
                            customerAudio.PlayOneShot(sadmale2);
                        }
                        else if (gameObject.CompareTag("2") || gameObject.CompareTag("4") || gameObject.CompareTag("6"))
                        {
                            customerAudio.PlayOneShot(sadfemale1);
                        }
                        else if (gameObject.CompareTag("7") || gameObject.CompareTag("10"))
                        {
                            customerAudio.PlayOneShot(sadfemale2);
                        }
                    }

                    // The angry sound plays once on reaching step 20, with the clip chosen by tag
                    // as for the sad sound.
                    if (moodChangeCount == 20)
                    {
                        if (gameObject.CompareTag("1") || gameObject.CompareTag("5") || gameObject.CompareTag("9"))
                        {
                            customerAudio.PlayOneShot(angrymale1);
                        }
                        else if (gameObject.CompareTag("3") || gameObject.CompareTag("8"))
                        {
                            customerAudio.PlayOneShot(angrymale2);
                        }
                        else if (gameObject.CompareTag("2") || gameObject.CompareTag("4") || gameObject.CompareTag("6"))
                        {
                            customerAudio.PlayOneShot(angryfemale1);
                        }
                        else if (gameObject.CompareTag("7") || gameObject.CompareTag("10"))
                        {
                            customerAudio.PlayOneShot(angryfemale2);
                        }
                    }
					moodChangeCount ++;
					trigger = false;
				} 
				// Leaves the inner loop when patience is used up even if no step fired in this
				// pass.
				if (healthbar.counter <= 0f) 
				{
					trigger = false;
				}
				yield return 0;
			}
			if (healthbar.counter <= 0) 
			{
				change = false;
			}
			yield return 0;
		}
		StopCoroutine (mood);
	}

	/// <summary>
	/// Same stepping as moodChanging, but it starts from the given sprite index after a one-second
	/// delay and plays no sounds. It advances its own copy of the index, so moodChangeCount keeps
	/// the value it had before the refill.
	/// </summary>
	IEnumerator moodChangingAfterPatienceBarFilled(int moodCount)
	{
		yield return new WaitForSeconds (1f);
		bool change = true;
		while (change) 
		{
			float totalTime = healthbar.counter;
			float changeImage =  totalTime - changeTime;
			bool trigger = true;
			while (trigger && moodCount < moods.Count) 
			{
				if (healthbar.counter <= changeImage) {
					spriteImg.sprite = moods [moodCount];
					if (moodCount == 1 || moodCount == 6 || moodCount == 11 || moodCount == 16 || moodCount == 21) {
						yield return new WaitForSeconds (0.1f);
						moodCount++;
						spriteImg.sprite = moods [moodCount];
					}
					moodCount ++;
					trigger = false;
				} 
				if (healthbar.counter <= 0f) 
				{
					trigger = false;
				}
				yield return 0;
			}
			if (healthbar.counter <= 0) 
			{
				change = false;
			}
			yield return 0;
		}
		StopCoroutine (mood1);
	}

	/// <summary>
	/// Public entry point for walking this customer off in the given direction ("Right" or anything
	/// else for left).
	/// </summary>
	public void leav(string direction)
	{
		StartCoroutine (leavSeatPosition (direction));
	}

	/// <summary>
	/// Places the customer off-screen at x = -18 and moves it right by a fixed 0.142 units on each
	/// unpaused frame, bobbing vertically. On reaching the seat it opens the bubble, reveals the
	/// order, enables delivery and starts the patience timer.
	/// </summary>
	IEnumerator gotoRightSeat(){
		gameObject.transform.position = new Vector3 (-18, 2.25f, 0);
		yield return new WaitForSeconds (0.2f);
		float time = 15f;
		while (!isOnSeat) {
			if (Time.timeScale != 0) {
				time += 0.02f;
				transform.position = new Vector3 (transform.position.x + 0.14199999f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				spriteImg.sortingOrder = -9;
				// Forces the first mood sprite on every walking frame, so moodChanging's changes
				// do not show until the customer sits.
				spriteImg.sprite = moods [0];
			}
			// Arrival keeps the overshot x and only fixes the height at 2.55, so the final x can
			// pass mySeat.x by up to one step.
			if (gameObject.transform.position.x >= mySeat.x) {
				gameObject.transform.localPosition = new Vector3 (gameObject.transform.position.x, 2.55f, 0);
				spriteImg.sortingOrder = -8;
				msgBubble.SetActive (true);
				anim.Play ("CustomerNeedFrameOpening");
				yield return new WaitForSeconds (0.35f);
				customerAudio.PlayOneShot(popup);
				progress.SetActive (true);
				// Reveals slots 0.025 s apart and registers each with activeProd, the list of
				// products currently being asked for; nothing is registered once the game has
				// finished.
				for (int i = 0; i < customerNeeds; i++) {
					msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject.SetActive (true);
					yield return new WaitForSeconds (0.025f);
					if (!MainGameController.instance.gameFinished) {
						MainGameController.activeProd.Add (msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject);
					}
				}
				yield return new WaitForSeconds (0.1f);
				// Delivery is enabled only after every slot is visible, and isOnSeat ends the walk
				// loop after this block runs.
				collidr.enabled = true;
				isOnSeat = true;
				timerStart = true;
				// With the game time bar full, the bubble closes right after opening, but patience
				// still starts below.
				if (mgc.gameTimeBar.fillAmount == 1) {
					progress.SetActive (false);
					anim.Play ("CustomerNeedFrameClosing");
					yield return new WaitForSeconds (0.4f);
					msgBubble.SetActive (false);
				}
				patienceBar = StartCoroutine (patienceBarStarts ());

                // Scene-specific tutorial prompts, shown for the first or second customer
                // depending on the unlocked level and PlayerPrefs completion flags.
                if(sceneIndex == 2)
                {
                    if (NewHelpFastFood.instance.LevelUnlocked(1))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.burgerPlateMsg, 0, 0, 1, 0);
                        }
                        else if(MainGameController.instance.countingCustomers == 2)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.colaMsg1, 6, 0, 1, -1);
                            // This wait happens before the break below, so colaFilling is cleared
                            // and customerArrived is set only 5 s later for this case.
                            yield return new WaitForSeconds(5f);
                            MainGameController.colaFilling = false;
                        }
                    } 
                    else if(NewHelpFastFood.instance.LevelUnlocked(2))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.hdPlateMsg, 8, 0, 2, 2);
                        }
                    }
                    else if(NewHelpFastFood.instance.LevelUnlocked(4))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.npMsg1, 12, 0, 4, 4);
                        }
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(18))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.popcornMsg1, 18, 0, 18, 7);
                        }
                    }
                }
                else if(sceneIndex == 6)
                {
                    if (PlayerPrefs.GetInt("PizzaDemoCompleted") != 1 && PlayerPrefs.GetInt("PizzaHelpPanelShown") != 1)
                    {
                        NewHelp.instance.pizzaHelp1.SetActive(true);
                        // The flag makes this pizza panel appear only once across sessions.
                        PlayerPrefs.SetInt("PizzaHelpPanelShown", 1);
                    }
                }
                else if (sceneIndex == 9)
                {
                    if (NewHelp.instance.dbsuf.levelUnlocked == 1 && NewHelp.instance.dbsuf.getLevelNo() == 1 && PlayerPrefs.GetInt("SushiDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 1)
                    {
                        NewHelp.instance.SushiPlateTapHelp.SetActive(true);
                        // These tutorial steps also pause patience through NewHelp.StopPatience
                        // and enable the object the player must tap.
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.PlatesObj.enabled = true;
                    }
                    else if (NewHelp.instance.dbsuf.levelUnlocked == 1 && NewHelp.instance.dbsuf.getLevelNo() == 1 && PlayerPrefs.GetInt("SushiMangoDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 2)
                    {
                        NewHelp.instance.MangoTapHelp.SetActive(true);
                    }
                    else if (NewHelp.instance.dbsuf.levelUnlocked == 4 && NewHelp.instance.dbsuf.getLevelNo() == 4 && PlayerPrefs.GetInt("RamenDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 1)
                    {
                        NewHelp.instance.RamenSoupTapHelp.SetActive(true);
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.soupMachineObj.enabled = true;
                    }
                }
                else if (sceneIndex == 10)
                {
                    if (PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1 && MainGameController.instance.countingCustomers == 1)
                    {
                        NewHelp.instance.chocoButterTapHelp.SetActive(true);
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.butterTrayObj.enabled = true;
                    }
                }
                else if (sceneIndex == 11)
                {
                    if (PlayerPrefs.GetInt("TribalDemoCompleted") != 1 && MainGameController.instance.countingCustomers == 2
                        && DBTribal.instance.getLevelUnlocked() == 1 && DBTribal.instance.getLevelNo() == 1)
                    {
                        DBTribal.instance.butterMilkHelp.SetActive(true);
                    }
                }
                else if (sceneIndex == 12)
                {
                    if (PlayerPrefs.GetInt("SaladDemoCompleted") != 1 && MainGameController.instance.countingCustomers == 1
                        && DBSalad.instance.getLevelUnlocked() == 3 && DBSalad.instance.getLevelNo() == 3)
                    {
                        DBSalad.instance.tomatoHelp.SetActive(true);
                    }
                }
                // Marks that a customer is seated, then leaves the walk loop; the coroutine ends
                // here.
                customerArrived = true;
				break;
			} 
			yield return 0;
		}
	}

	/// <summary>
	/// Mirror of gotoRightSeat, starting at x = 18 and moving left. Unlike the right-side version,
	/// the scene 2 prompts also require MainUIScript.HelpShopNumber == 1, and the scene 10 prompt
	/// does not check the customer count.
	/// </summary>
	IEnumerator gotoLeftSeat(){
		gameObject.transform.position = new Vector3 (18, 2.25f, 0);
		yield return new WaitForSeconds (0.2f);
		float time = 15f;
		while (!isOnSeat) {
			if (Time.timeScale != 0) {
				time += 0.02f;
				transform.position = new Vector3 (transform.position.x - 0.14199999f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				spriteImg.sortingOrder = -9;
				spriteImg.sprite = moods [0];
			}
			if (gameObject.transform.position.x <= mySeat.x) {
				gameObject.transform.localPosition = new Vector3 (gameObject.transform.position.x, 2.55f, 0);
				spriteImg.sortingOrder = -8;
				msgBubble.SetActive (true);
				anim.Play ("CustomerNeedFrameOpening");
				yield return new WaitForSeconds (0.35f);
				customerAudio.PlayOneShot(popup);
				progress.SetActive (true);
				for (int i = 0; i < customerNeeds; i++) {
					msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject.SetActive (true);
					yield return new WaitForSeconds (0.025f);
					if (!MainGameController.instance.gameFinished) {
						MainGameController.activeProd.Add (msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject);
					}
				}
				yield return new WaitForSeconds (0.1f);
				collidr.enabled = true;
				isOnSeat = true;
				timerStart = true;
				if (mgc.gameTimeBar.fillAmount == 1) {
					progress.SetActive (false);
					anim.Play ("CustomerNeedFrameClosing");
					yield return new WaitForSeconds (0.4f);
					msgBubble.SetActive (false);
				}
				patienceBar = StartCoroutine (patienceBarStarts ());

                if (sceneIndex == 2 && MainUIScript.HelpShopNumber == 1)
                {
                    if (NewHelpFastFood.instance.LevelUnlocked(1))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.burgerPlateMsg, 0, 0, 1, 0);
                        }
                        else if (MainGameController.instance.countingCustomers == 2)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.colaMsg1, 6, 0, 1, -1);
                            yield return new WaitForSeconds(5f);
                            MainGameController.colaFilling = false;
                        }
                    } 
                    else if (NewHelpFastFood.instance.LevelUnlocked(2))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.hdPlateMsg, 8, 0, 2, 2);
                        }
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(4))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.npMsg1, 12, 0, 4, 4);
                        }
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(18))
                    {
                        if (MainGameController.instance.countingCustomers == 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(null, NewHelpFastFood.instance.popcornMsg1, 18, 0, 18, 7);
                        }
                    }
                }
                else if (sceneIndex == 6)
                {
                    if (PlayerPrefs.GetInt("PizzaDemoCompleted") != 1 && PlayerPrefs.GetInt("PizzaHelpPanelShown") != 1)
                    {
                        NewHelp.instance.pizzaHelp1.SetActive(true);
                        PlayerPrefs.SetInt("PizzaHelpPanelShown", 1);
                    }
                }
                else if (sceneIndex == 9)
                {
                    if (NewHelp.instance.dbsuf.levelUnlocked == 1 && NewHelp.instance.dbsuf.getLevelNo() == 1 && PlayerPrefs.GetInt("SushiDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 1)
                    {
                        NewHelp.instance.SushiPlateTapHelp.SetActive(true);
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.PlatesObj.enabled = true;
                    }
                    else if (NewHelp.instance.dbsuf.levelUnlocked == 1 && NewHelp.instance.dbsuf.getLevelNo() == 1 && PlayerPrefs.GetInt("SushiMangoDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 2)
                    {
                        NewHelp.instance.MangoTapHelp.SetActive(true);
                    }
                    else if (NewHelp.instance.dbsuf.levelUnlocked == 4 && NewHelp.instance.dbsuf.getLevelNo() == 4 && PlayerPrefs.GetInt("RamenDemoCompleted") != 1
                        && MainGameController.instance.countingCustomers == 1)
                    {
                        NewHelp.instance.RamenSoupTapHelp.SetActive(true);
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.soupMachineObj.enabled = true;
                    }
                }
                else if (sceneIndex == 10)
                {
                    if (PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
                    {
                        NewHelp.instance.chocoButterTapHelp.SetActive(true);
                        NewHelp.instance.StopPatience(0);
                        NewHelp.instance.butterTrayObj.enabled = true;
                    }
                }
                else if (sceneIndex == 11)
                {
                    if (PlayerPrefs.GetInt("TribalDemoCompleted") != 1 && MainGameController.instance.countingCustomers == 2
                        && DBTribal.instance.getLevelUnlocked() == 1 && DBTribal.instance.getLevelNo() == 1)
                    {
                        DBTribal.instance.butterMilkHelp.SetActive(true);
                    }
                }
                else if (sceneIndex == 12)
                {
                    if (PlayerPrefs.GetInt("SaladDemoCompleted") != 1 && MainGameController.instance.countingCustomers == 1
                        && DBSalad.instance.getLevelUnlocked() == 3 && DBSalad.instance.getLevelNo() == 3)
                    {
                        DBSalad.instance.tomatoHelp.SetActive(true);
                    }
                }
                customerArrived = true;
                break;
			} 
			yield return 0;
		}
	}

	/// <summary>
	/// Walks the customer off after closing the bubble; delivery is disabled at once. Movement
	/// advances only when Time.timeScale is exactly 1. On crossing x = ±18 it notifies mgc, moves
	/// itself to the inactive pool and deactivates, which also ends its coroutines.
	/// </summary>
	IEnumerator leavSeatPosition(string direction){
		collidr.enabled = false;
		spriteImg.color = new Color (0.9f, 0.9f, 0.9f, 1f);
		isLeaving = true;
		if (direction == "Right") {
			anim.Play ("CustomerNeedFrameClosing");
			yield return new WaitForSeconds (0.4f);
			msgBubble.SetActive (false);
			progress.SetActive (false);
			// The happy sound, chosen by tag, plays only in the right-exit branch and only for a
			// fully served order.
			if (customerNeeds == 0) {
                if (gameObject.CompareTag("1") || gameObject.CompareTag("5") || gameObject.CompareTag("9"))
                {
                    customerAudio.PlayOneShot(happymale1);
                }
                else if (gameObject.CompareTag("3") || gameObject.CompareTag("8"))
                {
                    customerAudio.PlayOneShot(happymale2);
                }
                else if (gameObject.CompareTag("2") || gameObject.CompareTag("4") || gameObject.CompareTag("6"))
                {
                    customerAudio.PlayOneShot(happyfemale1);
                }
                else if (gameObject.CompareTag("7") || gameObject.CompareTag("10"))
                {
                    customerAudio.PlayOneShot(happyfemale2);
                }
			}
			spriteImg.sortingOrder = -10;
			float time = 15f;
			// Drops the height to 2.4 and sorts the sprite behind seated customers (-10 against
			// -8) for the walk out.
			gameObject.transform.position = new Vector3 (transform.position.x, 2.4f, 0);
			while (true) {
				if (Time.timeScale == 1) {
					time += 0.02f;
					transform.position = new Vector3 (transform.position.x + 0.14199999f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				}
				if (gameObject.transform.position.x >= 18) {
					mgc.customerMoving (cusNum);
					mgc.activeCustomers.Remove (gameObject);
					mgc.unactiveCustomers.Add (gameObject);
					gameObject.SetActive (false);
					break;
				} 
				yield return 0;
			}
		} else {
			anim.Play ("CustomerNeedFrameClosing");
			yield return new WaitForSeconds (0.4f);
			msgBubble.SetActive (false);
			progress.SetActive (false);
			spriteImg.sortingOrder = -10;
			float time = 15f;
			gameObject.transform.position = new Vector3 (transform.position.x, 2.4f, 0);
			while (true) {
				if (Time.timeScale == 1) {
					time += 0.02f;
					transform.position = new Vector3 (transform.position.x - 0.14199999f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				}
				if (gameObject.transform.position.x <= -18) {
					mgc.customerMoving (cusNum);
					mgc.activeCustomers.Remove (gameObject);
					mgc.unactiveCustomers.Add (gameObject);
					gameObject.SetActive (false);
					break;
				} 
				yield return 0;
			}
		}
	}

	/// <summary>
	/// Maps the current mood stage to one leaving sprite: 0 to 4 gives sprite 3, 5 to 14 gives 13,
	/// 15 to 19 gives 18 and 20 to 25 gives 24; counts outside 0 to 25 keep the current sprite.
	/// </summary>
	void customerImageWhileLeaving(){
		if (moodChangeCount >= 0 && moodChangeCount <= 4) {
			spriteImg.sprite = moods [3];
		} else if (moodChangeCount >= 5 && moodChangeCount <= 14) {
			spriteImg.sprite = moods [13];
		} else if (moodChangeCount >= 15 && moodChangeCount <= 19) {
			spriteImg.sprite = moods [18];
		} else if (moodChangeCount >= 20 && moodChangeCount <= 25) {
			spriteImg.sprite = moods [24];
		}
	}

	/// <summary>
	/// Walk-off used when patience runs out or the game ends: it moves at 0.08 units per frame
	/// instead of 0.142 and plays no sound. It then returns itself to the inactive pool the same
	/// way as leavSeatPosition.
	/// </summary>
	IEnumerator gameOver(string direction){
		progress.SetActive (false);
		anim.Play ("CustomerNeedFrameClosing");
		yield return new WaitForSeconds (0.4f);
		msgBubble.SetActive (false);
		spriteImg.color = new Color (0.9f, 0.9f, 0.9f, 1f);
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x, 2.25f, 0);
		if (direction == "Right") {
			spriteImg.sortingOrder = -10;
			float time = 15f;
			gameObject.transform.position = new Vector3 (transform.position.x, 2.4f, 0);
			while (true) {
				if (Time.timeScale == 1) {
					time += 0.02f;
					transform.position = new Vector3 (transform.position.x + 0.08f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				}
				// The collider is turned off again on every frame while walking out.
				collidr.enabled = false;
				if (gameObject.transform.position.x >= 18) {
					mgc.customerMoving (cusNum);
					mgc.activeCustomers.Remove (gameObject);
					mgc.unactiveCustomers.Add (gameObject);
					gameObject.SetActive (false);
					break;
				}
				yield return 0;
			}
		} else {
			spriteImg.sortingOrder = -10;
			float time = 15f;
			gameObject.transform.position = new Vector3 (transform.position.x, 2.4f, 0);
			while (true) {
				if (Time.timeScale == 1) {
					time += 0.02f;
					transform.position = new Vector3 (transform.position.x - 0.08f, transform.position.y + Mathf.Sin (time * 10) / 8 * moveHeight, 0);
				}
				collidr.enabled = false;
				if (gameObject.transform.position.x <= -18) {
					mgc.customerMoving (cusNum);
					mgc.activeCustomers.Remove (gameObject);
					mgc.unactiveCustomers.Add (gameObject);
					gameObject.SetActive (false);
					break;
				}
				yield return 0;
			}
		}
	}

	/// <summary>
	/// Called for each accepted item. It clears the plate zoom on every active customer and re-lays
	/// the remaining slots. Once customerNeeds is 0 it pays the coin and leaves; for example, with
	/// three items, one delivery leaves numOfProducts at 2 and spacing at 0.1.
	/// </summary>
	public void orderIsOk_(int index){
		orderOk = true;
		spriteImg.color = new Color (0.9f, 0.9f, 0.9f, 1f);
		zoomOut ();
		numOfProducts--;
		if (numOfProducts == 1) {
			vlg.spacing = 0;
			// With one item left, the first two slots are both reset to scale (-1, 1, 0).
			child0.transform.localScale = new Vector3 (-1, 1, 0);
			child1.transform.localScale = new Vector3 (-1, 1, 0);
		} else if (numOfProducts == 2) {
			vlg.spacing = 0.1f;
		}
		if (customerNeeds == 0) {
			// The tip depends on the remaining patience: 3700–4200 gives 3, 2900–3699 gives 2,
			// 2100–2899 gives 1, and anything else, including values above 4200, gives 0; for
			// example, a counter of 3000 gives 2.
			if (healthbar.counter <= 4200 && healthbar.counter >= 3700) {
				tips = 3;
			} else if (healthbar.counter < 3700 && healthbar.counter >= 2900) {
				tips = 2;
			} else if (healthbar.counter < 2900 && healthbar.counter >= 2100) {
				tips = 1;
			} else {
				tips = 0;
			}
			// The coin comes from the caller's index here, while every other payout path uses
			// mySeatIndex.
			tempCoin = coins [index];
			if (!ReferenceEquals (tempCoin, null)) {
				tempCoin.SetActive (true);
                // Fast-food tutorial: the threshold level is the first of 1, 2, 4 or 18 that is
                // unlocked, and the message shows while the served-customer count is within that
                // level's limit and any of the four level flags is unset.
                if (sceneIndex == 2 && MainUIScript.HelpShopNumber == 1)
                {
                    int levelCoutingVaribale = 1;
                    int coutingCustomerNum = 1;
                    if (NewHelpFastFood.instance.LevelUnlocked(1))
                    {
                        levelCoutingVaribale = 1;
                        coutingCustomerNum = 2;
                        PlayerPrefs.SetInt("FastFoodBMServed", 1);
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(2))
                    {
                        levelCoutingVaribale = 2;
                        coutingCustomerNum = 1;
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(4))
                    {
                        levelCoutingVaribale = 4;
                        coutingCustomerNum = 1;
                    }
                    else if (NewHelpFastFood.instance.LevelUnlocked(18))
                    {
                        levelCoutingVaribale = 18;
                        coutingCustomerNum = 1;
                    }
                    if (MainGameController.instance.countingCustomers <= coutingCustomerNum)
                    {
                        if (PlayerPrefs.GetInt("FastFoodLevel1") != 1 || PlayerPrefs.GetInt("FastFoodLevel2") != 1 || PlayerPrefs.GetInt("FastFoodLevel4") != 1 || PlayerPrefs.GetInt("FastFoodLevel18") != 1)
                        {
                            NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.bmpMsg4, null, 5, 5, levelCoutingVaribale, -1);
                        } 
                    }
                }
				SpriteRenderer coinSprite = tempCoin.GetComponent<SpriteRenderer> ();
				Coins coin = tempCoin.GetComponent<Coins> ();
				coin.coinMovement ();
                coinSprite.sprite = Resources.Load("coin", typeof(Sprite)) as Sprite;
                customerAudio.PlayOneShot(coinDrop);
                // Rebind resets the coin animator so the chosen clip restarts from the beginning
                // on a reused coin.
                tempCoin.GetComponent<Animator> ().Rebind ();
				// This range is exactly where tips is above 0, so the tip coin sprite and
				// animation appear only when a tip was added.
				if (healthbar.counter <= 4200 && healthbar.counter >= 2100) {
					coinSprite.sprite = Resources.Load ("coin_tip", typeof(Sprite)) as Sprite;
					tempCoin.GetComponent<Animator> ().Play ("Coins_Tips");
				} else {
					tempCoin.GetComponent<Animator> ().Play ("Coins");
				}
				// The paid amount is the seat's stored "Temp" price plus the tip; for example, a
				// stored 10 with tips 2 pays 12.
				coin.coinsPrice [mySeatIndex] = PlayerPrefs.GetInt ("Temp" + mySeatIndex) + tips;
				orderOk = false;
				if (healthbar.counter <= 0f) {
					mgc.availableSeats [mySeatIndex] = false;
				}
				coin.seatPosition = mySeatIndex;
			}
			// The seat is recorded as holding a coin even when the coin entry is null.
			mgc.coinsInScene.Add(mySeatIndex);
			timerStart = false;
			mgc.no_Of_Customer_Served++;
			// Clearing timerStart stops patienceBarStarts before the walk-off begins.
			StartCoroutine (leavSeatPosition (leavDirection));
		}
	} 

	/// <summary>
	/// On game end, a customer with a partial order pays its stored price plus tips, but only if
	/// the game time bar is full and that sum is nonzero; every customer then walks off through
	/// gameOver.
	/// </summary>
	public void gameFinished()
	{
		if (mgc.gameTimeBar.fillAmount == 1 && orderOk && PlayerPrefs.GetInt ("Temp" + mySeatIndex)+ tips != 0) {
			tempCoin = coins [mySeatIndex];
			if (!ReferenceEquals (tempCoin, null)) {
				tempCoin.SetActive (true);
				SpriteRenderer coinSprite = tempCoin.GetComponent<SpriteRenderer> ();
				Coins coin = tempCoin.GetComponent<Coins> ();
				coinSprite.sprite = Resources.Load ("coin", typeof(Sprite)) as Sprite;
				tempCoin.GetComponent<Animator> ().Rebind ();
				tempCoin.GetComponent<Animator> ().Play ("Coins");
                customerAudio.PlayOneShot(coinDrop);
                mgc.activeCustomers.Remove(gameObject);
				coin.coinsPrice [mySeatIndex] = PlayerPrefs.GetInt ("Temp" + mySeatIndex) + tips;
				coin.seatPosition = mySeatIndex;
				coin.coinMovement ();
			}
			mgc.coinsInScene.Add(mySeatIndex);
		}
		StartCoroutine(gameOver (leavDirection));
	}

	/// <summary>
	/// Pays out a partially served order (orderOk still true) without walking off or leaving the
	/// active list; nothing happens when the price plus tips is 0.
	/// </summary>
	public void leaveUncollectedCoins()
	{
		if (orderOk && PlayerPrefs.GetInt ("Temp" + mySeatIndex)+ tips != 0) {
			tempCoin = coins [mySeatIndex];
			if (!ReferenceEquals (tempCoin, null)) {
				tempCoin.SetActive (true);
				SpriteRenderer coinSprite = tempCoin.GetComponent<SpriteRenderer> ();
				Coins coin = tempCoin.GetComponent<Coins> ();
				coinSprite.sprite = Resources.Load ("coin", typeof(Sprite)) as Sprite;
				tempCoin.GetComponent<Animator> ().Rebind ();
				tempCoin.GetComponent<Animator> ().Play ("Coins");
                customerAudio.PlayOneShot(coinDrop);
                coin.coinsPrice [mySeatIndex] = PlayerPrefs.GetInt ("Temp" + mySeatIndex) + tips;
				coin.seatPosition = mySeatIndex;
				coin.coinMovement ();
			}
			mgc.coinsInScene.Add(mySeatIndex);
		}
	}

	/// <summary>
	/// Pauses the health bar countdown, but only if this object has ever started its patience
	/// timer; that handle is never cleared, so after the first seating the check always passes.
	/// </summary>
	public void patienceBarStoping()
	{
		if (!ReferenceEquals (patienceBar, null)) {
			healthbar.healthBarTrigger = false;
		}
	}

	public void patienceBarResume()
	{
		if (!ReferenceEquals (patienceBar, null)) {
			healthbar.healthBarTrigger = true;
		}
	}

	/// <summary>
	/// Polls each frame while timerStart is true. When the counter hits 0 it removes the visible
	/// slots from activeProd, hides every bubble child except index 0 and disables delivery. A
	/// partial order that is worth something and comes before game end pays a coin and leaves; an
	/// order with nothing delivered frees the seat and leaves.
	/// </summary>
	IEnumerator patienceBarStarts(){
		while (timerStart) {
			if (healthbar.counter <= 0) {
				for (int i = 0; i < customerNeeds; i++) {
					if (msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject.activeInHierarchy) {
						MainGameController.activeProd.Remove (msgBubble.transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetChild (i).gameObject);
					}
				}
				int childCount = msgBubble.transform.childCount;
				// The loop stops at i > 0, so bubble child 0 stays active here.
				for (int i = childCount-1; i > 0; i--) {
					msgBubble.transform.GetChild (i).gameObject.SetActive (false);
				}
				collidr.enabled = false;
				timerStart = false;
				if (orderOk && PlayerPrefs.GetInt ("Temp" + mySeatIndex)+ tips != 0 && !mgc.gameFinished) {
					tempCoin = coins [mySeatIndex];
					if (!ReferenceEquals (tempCoin, null)) {
						tempCoin.SetActive (true);
						SpriteRenderer coinSprite = tempCoin.GetComponent<SpriteRenderer> ();
						Coins coin = tempCoin.GetComponent<Coins> ();
						coinSprite.sprite = Resources.Load ("coin", typeof(Sprite)) as Sprite;
						tempCoin.GetComponent<Animator> ().Rebind ();
						tempCoin.GetComponent<Animator> ().Play ("Coins");
                        customerAudio.PlayOneShot(coinDrop);
                        coin.coinsPrice [mySeatIndex] = PlayerPrefs.GetInt ("Temp" + mySeatIndex)+ tips;
						coin.seatPosition = mySeatIndex;
					}
					mgc.coinsInScene.Add(mySeatIndex);
					StartCoroutine (gameOver (leavDirection));
				} else if(!orderOk) {
					mgc.availableSeats [mySeatIndex] = true;
					StartCoroutine (gameOver (leavDirection));
				}
			} 
			yield return 0;
		}
	}

	/// <summary>
	/// Stops the current mood stepping. A fully served customer only steps its face back one
	/// sprite; otherwise the health counter is refilled to a level based on the mood stage reached
	/// and stepping restarts from a matching sprite.
	/// </summary>
	public void fillCustomerPatience(){
		StopCoroutine (mood);
		if (customerNeeds == 0) {
			// Steps back over an in-between frame; for example, a count of 7 becomes 5, which
			// shows moods[4] instead of landing on the brief sprite 6.
			if (moodChangeCount -1 == 1 || moodChangeCount-1 == 6 || moodChangeCount-1 == 11 || moodChangeCount -1== 16 || moodChangeCount -1== 21) {
				moodChangeCount = moodChangeCount - 2;
			}
			if (moodChangeCount > 0) {
				spriteImg.sprite = moods [moodChangeCount - 1];
			}
		} else if (moodChangeCount >= 0 && moodChangeCount <= 14) {
			healthbar.counter = 4200;
			spriteImg.sprite = moods [0];
			mood1 = StartCoroutine (moodChangingAfterPatienceBarFilled (0));
		} else if (moodChangeCount >= 15 && moodChangeCount <= 19) {
			healthbar.counter = 3700;
			spriteImg.sprite = moods [5];
			mood1 = StartCoroutine (moodChangingAfterPatienceBarFilled (5));
		} else if (moodChangeCount >= 20 && moodChangeCount <= 25) {
			healthbar.counter = 2900;
			spriteImg.sprite = moods [15];
			mood1 = StartCoroutine (moodChangingAfterPatienceBarFilled (15));
		} 
	}

	/// <summary>
	/// Accepts only colliders on layer 10 whose tag equals an order slot's tag; when two slots
	/// share a tag, only the first one in list order is assigned.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		bool cusOrderSelected = false;
		GameObject[] pCount = customerNeedProducts.ToArray ();
		for(int a = 0; a < pCount.Length; a++)
		{
			if (pCount [a].gameObject.CompareTag (other.gameObject.tag) && other.gameObject.layer == 10 && !cusOrderSelected) {
				cusOrderSelected = true;
				AssigningProduct (other.gameObject, pCount [a]);
			}
		}
	}

	/// <summary>
	/// Clears the zoom on every order slot of every active customer, including this one.
	/// </summary>
	public void zoomOut()
	{
		GameObject[] activeCus = mgc.activeCustomers.ToArray ();
		for (int i = 0; i < activeCus.Length; i++) {
			GameObject[] cusg = activeCus [i].GetComponent<CustomerController> ().customerNeedProducts.ToArray ();
			for (int j = 0; j < cusg.Length; j++) {
				cusg [j].gameObject.GetComponent<OrderChecking> ().zoomOutPlate ();
			}
		}
	}

	/// <summary>
	/// Hands the matched slot to the scene's own movement component on the dropped object; build
	/// indices 2 to 15 each need their specific component on refObj, and any other index does
	/// nothing.
	/// </summary>
	void AssigningProduct(GameObject refObj, GameObject targetObj)
	{
		switch (SceneManager.GetActiveScene ().buildIndex) {
		case 2:
			refObj.GetComponent<Movement>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
		case 3:
			refObj.GetComponent<MovementSeaFood>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 4:
			refObj.GetComponent<MovementChinese>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 5: 
			refObj.GetComponent<MovementBarbecue>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 6:
			refObj.GetComponent<MovementPizza>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 7:
			refObj.GetComponent<MovementIndian>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 8:
			refObj.GetComponent<MovementUSA>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
		case 9:
			refObj.GetComponent<MovementSushi>().productDetected = targetObj;
			targetObj.GetComponent<OrderChecking>().zoomInPlate();
			break;
        case 10:
            refObj.GetComponent<MovementChocolate>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        case 11:
            refObj.GetComponent<MovementTribal>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        case 12:
            refObj.GetComponent<MovementSalad>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        case 13:
            refObj.GetComponent<MovementSnow>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        case 14:
            refObj.GetComponent<MovementBeach>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        case 15:
            refObj.GetComponent<MovementIceCream>().productDetected = targetObj;
            targetObj.GetComponent<OrderChecking>().zoomInPlate();
            break;
        default:
			break;
		}
	}
}
