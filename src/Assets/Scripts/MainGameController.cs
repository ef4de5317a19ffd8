/*
 * Runs one restaurant level. On load it reads the level's settings from the theme database
 * component picked by the active scene's build index, places the seats and coin markers, and
 * spawns drink glasses that fill over time. It then runs two coroutines, a game timer and a
 * customer generator, until the timer bar fills or every customer has been served. Customers are a
 * fixed pool of scene objects moved between unactiveCustomers and activeCustomers; each gets a
 * free seat and the next comma-separated order from products_Names. The Earnings and Tips player
 * preferences drive the three stars and the progress bar. At the end, served items are counted
 * into an achievement table, leftover coins are settled, and the player either finishes or, when
 * out of time, may buy more time through IncreaseGameTime.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One MonoBehaviour holds all level state. Theme differences are handled by switching on
/// sceneIndex inside each method, so a new theme needs a case in each of those switches.
/// </summary>
public class MainGameController : MonoBehaviour
{
    /// <summary>
    /// Set in LoadingFromDB while Awake is still running, before that coroutine's first wait, so
    /// other scripts can reach this controller from their own Start methods.
    /// </summary>
    public static MainGameController instance;

    /// <summary>
    /// Number of seats. Awake sizes seatPosition from it but fills positions only for 4 seats, or
    /// for 3 seats in scenes 11, 12 and 14; in any other case the entries stay at the zero vector.
    /// </summary>
    public int noOfCustomersInScene = 4;

    /// <summary>
    /// True means the seat at that index is free. Start and timeEndCustomerMoving set every entry
    /// true, and createCustomer sets its chosen index false. The free-seat scan is bounded by this
    /// array's length, not by noOfCustomersInScene.
    /// </summary>
    public bool[] availableSeats;
    /// <summary>
    /// World positions of the seats, computed once in Awake. createCustomer copies the chosen one
    /// into the customer's mySeat.
    /// </summary>
    private Vector3[] seatPosition;
    /// <summary>
    /// Indices of the seats that are free right now. Every monitorAvailableSeats call replaces it
    /// with a new list, and generateCustomers then samples it at random.
    /// </summary>
    List<int> freeSeatIndex = new List<int>();

    /// <summary>
    /// Shows Earnings plus Tips; decreaseScoreBoard and updateUnClickedCoins rewrite it.
    /// </summary>
    public Text ScoreBoardDisplay;

    /// <summary>
    /// Text object that decreaseScoreBoard shows for 0.7 s with the negative amount.
    /// </summary>
    public GameObject dustbinScore;

    /// <summary>
    /// Customer objects currently in play. When this list is empty and customerRemaining is 0,
    /// generateCustomers ends the level.
    /// </summary>
    public List<GameObject> activeCustomers;
    /// <summary>
    /// Pool of idle customer objects. createCustomer always takes the first entry and moves it to
    /// activeCustomers.
    /// </summary>
    public List<GameObject> unactiveCustomers;

    /// <summary>
    /// Customer objects placed in the scene; Start copies all of them into unactiveCustomers, so
    /// the pool starts with exactly these.
    /// </summary>
    public GameObject[] cusObj;

    /// <summary>
    /// Running total changed by incresecoins and decreaseScoreBoard. The stars, the text and the
    /// progress bar read the Earnings and Tips preferences instead.
    /// </summary>
    public int Scoreboard;

    CustomerController cus;

    /// <summary>
    /// Gate for creating customers. createCustomer clears it while a customer is placed, and
    /// reactivateCreatingCustomer sets it again after a delay, which spaces arrivals apart.
    /// </summary>
    public bool cusCreate = false;
    public bool gamePause = false;

    public Vector3[] customerCreationPosition;

    /// <summary>
    /// Customers still to arrive. It is decremented for each created customer and shown in
    /// customerCount; when it is 0 and activeCustomers is empty, the level ends.
    /// </summary>
    public int customerRemaining;
    public Text customerCount;

    //juice Variables
    public List<string> itemsServed = new List<string>();
    /// <summary>
    /// Static so other scripts share it. Start sets it true before each glass it spawns and passes
    /// it to colaStart, where it acts as the fill loop's condition.
    /// </summary>
    public static bool colaStatus = false;
    /// <summary>
    /// While true, colaStart keeps waiting even after the preparation time has passed, so glasses
    /// stay unfilled. createCustomer and colaStart set it during the fast-food help flow, and Awake
    /// clears it.
    /// </summary>
    public static bool colaFilling = false;
    /// <summary>
    /// The most recently spawned empty glass; each new glass in Start overwrites it.
    /// </summary>
    GameObject glass;

    /// <summary>
    /// Connection that endProcess uses for the achievement counts. createCustomer also requires it
    /// to be non-null before the fast-food help flow runs.
    /// </summary>
    ConnectDB db;
    // FastFood
    DatabaseManagement dbff;
    // SeaFood
    DBSeaFood dbsf;
    // Chinese
    DBChinese dbcf;
    // Barbecue
    DBBarbecue dbbf;
    // Pizza
    DBPizza dbpf;
    // Indian
    DBIndian dbif;
    // USA
    DBUSA dbuf;
    // Sushi
    DBSushi dbsuf;
    // Chocolate
    DBChocolate dbchf;
    // Tribal
    DBTribal dbtf;
    // Salad
    DBSalad dbsaf;
    // Snow
    DBSnow dbsnf;
    // Beach
    DBBeach dbbef;
    // IceCream
    DBIceCream dbicf;

    /// <summary>
    /// Object that carries ConnectDB and the theme database component; LoadingFromDB looks both up
    /// on it.
    /// </summary>
    public GameObject DBMS;
    public GameObject dustbin, dustbinEffect;
    public GameObject menuButton;
    /// <summary>
    /// Customer identifiers not currently seated. createCustomer removes a random one and
    /// customerMoving puts it back.
    /// </summary>
    public List<string> customers = new List<string>();
    /// <summary>
    /// Identifiers of seated customers, copied into customersInScene_Array after each change.
    /// </summary>
    public List<string> cusInScene_List = new List<string>();
    public List<int> coinsInScene;
    /// <summary>
    /// Set by whichever end path runs first. It stops new customers from being created and keeps
    /// the timer from ending the level a second time.
    /// </summary>
    public bool gameFinished;
    /// <summary>
    /// One-shot guard so the end-of-level branch in generateCustomers runs once; IncreaseGameTime
    /// arms it again.
    /// </summary>
    bool trigger = true;
    /// <summary>
    /// Loop condition of generateCustomers. It is cleared when the level ends by service and set
    /// again by ResumeGame and IncreaseGameTime.
    /// </summary>
    bool generate = true;

    /// <summary>
    /// Progress bar whose Image fill shows Earnings plus Tips against twice the target.
    /// </summary>
    public GameObject coinsProgressBar;
    public Image coinsProgressBarImage;
    /// <summary>
    /// Level length in seconds, read from the theme database and replaced by 30 when extra time is
    /// bought.
    /// </summary>
    private float gameTime;
    public GameObject gameTimeHealthBar;

    List<int> offset = new List<int>();

    public GameObject gameCompletionWindow, pauseWindow2;

    /// <summary>
    /// Reset to 0 in LoadingFromDB. IncreaseGameTime copies it into cusCount so order selection
    /// resumes at that index.
    /// </summary>
    public int no_Of_Customer_Served;
    /// <summary>
    /// Number of customers created so far. It sets the arrival delays in reactivateCreatingCustomer
    /// and chooses the steps of the help flows.
    /// </summary>
    public int countingCustomers;

    /// <summary>
    /// colaCupFilled plays when a glass becomes full; alertBell plays once the time bar reaches
    /// 0.9.
    /// </summary>
    public AudioClip colaCupFilled, alertBell;
    AudioSource audioRef;

    Movement[] itemDrag;
    MovementSeaFood[] itemDragSF;
    MovementChinese[] itemDragCF;
    MovementBarbecue[] itemDragBF;
    MovementPizza[] itemDragPF;
    MovementIndian[] itemDragIF;
    MovementUSA[] itemDragUF;
    MovementSushi[] itemDragSuF;
    MovementChocolate[] itemDragChF;
    MovementTribal[] itemDragTF;
    MovementSalad[] itemDragSaF;
    MovementSnow[] itemDragSnF;
    MovementBeach[] itemDragBeF;
    MovementIceCream[] itemDragIcF;
    
    ItemPlacing[] itemPlacing;
    ItemPlacingSeaFood[] itemPlacingSF;
    ItemPlacingChinese[] itemPlacingCF;
    ItemPlacingBarbecue[] itemPlacingBF;
    ItemPlacingPizza[] itemPlacingPF;
    ItemPlacingIndian[] itemPlacingIF;
    ItemPlacingUSA[] itemPlacingUF;
    ItemPlacingSushi[] itemPlacingSuF;
    ItemPlacingChocolate[] itemPlacingChF;
    ItemPlacingTribal[] itemPlacingTF;
    ItemPlacingSalad[] itemPlacingSaF;
    ItemPlacingSnow[] itemPlacingSnF;
    ItemPlacingBeach[] itemPlacingBeF;
    ItemPlacingIceCream[] itemPlacingIcF;

    /// <summary>
    /// Array copy of cusInScene_List, refreshed in createCustomer and customerMoving.
    /// </summary>
    string[] customersInScene_Array;

    /// <summary>
    /// Index into products_Names and products_Names_Tag of the next order. productSelection
    /// advances it and IncreaseGameTime moves it back to no_Of_Customer_Served.
    /// </summary>
    int cusCount;

    /// <summary>
    /// Local positions of the drink glasses under uiRoot, set per scene in LoadingFromDB. In the
    /// six-slot themes the slots are grouped by portion count: one portion uses index 0, two use 1
    /// and 2, three use 3 to 5 (see Start).
    /// </summary>
    public Vector3[] colaPosition;

    /// <summary>
    /// Handles used to stop the timer, the generator and a JuiceFilling run. juiceFill is
    /// overwritten by every fillEmptyGlass call, so it refers to the latest glass's bar.
    /// </summary>
    Coroutine startingGameTime, generatingCustomer, juiceFill;
    
    /// <summary>
    /// Three star slots. Their Image, child particle system and TweenScale are cached in
    /// LoadingFromDB and switched between emptyStar and filledStar as the score crosses each
    /// threshold.
    /// </summary>
    public GameObject emptyStar1, emptyStar2, emptyStar3;
    public Sprite emptyStar, filledStar;
    UnityEngine.UI.Image es1, es2, es3;
    ParticleSystem esp1, esp2, esp3;
    TweenScale ests1, ests2, ests3;

    /// <summary>
    /// Number of glasses whose colaStart has begun; Awake resets it. Only the scene 12 branch
    /// counts it back down, and it stops the machine animation when the count reaches 0.
    /// </summary>
    public static int glassCount = 0;
    
    public string tmpCustomer;
    /// <summary>
    /// Static, so it outlives this object; OnDisable and IncreaseGameTime clear it.
    /// </summary>
    public static List<GameObject> activeProd = new List<GameObject>();

    public int noOfProducts;
    /// <summary>
    /// One entry per customer, in arrival order, each a comma-separated list of products.
    /// products_Names_Tag holds the matching tags at the same index.
    /// </summary>
    public string[] products_Names;
    public string[] products_Names_Tag;
    /// <summary>
    /// Products and tags of the order just chosen by productSelection, rebuilt for each new
    /// customer.
    /// </summary>
    public List<string> prod = new List<string>();
    public List<string> prodTag = new List<string>();
    public bool adsTrigger;

    /// <summary>
    /// Clears the lists, including the static activeProd, so nothing carries over when the scene is
    /// left or reloaded. The static flags are reset in Awake instead.
    /// </summary>
    private void OnDisable()
    {
        activeProd.Clear();
        activeCustomers.Clear();
        unactiveCustomers.Clear();
        freeSeatIndex.Clear();
        itemsServed.Clear();
        cusInScene_List.Clear();
        offset.Clear();
        prod.Clear();
        prodTag.Clear();
    }

    public GameObject gameUIPanel, coinImage;
    public GameObject colaMachine;
    public GameObject uiRoot;
    /// <summary>
    /// Static pause flag. Once it is true, the loops in generateCustomers and startGameTime stop at
    /// their next check, so both coroutines must be started again afterwards.
    /// </summary>
    public static bool paused;
    /// <summary>
    /// Reader from the latest achievement query; endProcess closes and clears it after each item.
    /// </summary>
    IDataReader reader;
    public Image gameTimeBar;
    Animator coinImageAnimtr;
    /// <summary>
    /// Build index of the active scene. Every switch in this class uses it to pick the theme, with
    /// cases between 2 and 15.
    /// </summary>
    int sceneIndex;
    public GameObject[] coinsObj;
    public GameObject continueGame;
    public Text continuePanelOutOfTimeCount;
    public Text instantCookText, overBurntProtectionText, coinsDoublerText;
    /// <summary>
    /// Subtracted from each seat position to place that seat's coin object; for example, a seat at
    /// (x, 2.33, 0) puts its coin at (x - 0.95, 1.43, 0).
    /// </summary>
    public Vector3 coinOffset = new Vector3(0.95f, 0.9f, 0f);

    /// <summary>
    /// Order matters here. LoadingFromDB runs synchronously up to its first wait, so instance is
    /// set at once, while its switch on sceneIndex runs 0.2 s later, after sceneIndex has been
    /// assigned below.
    /// </summary>
    void Awake()
    {
        // Shared audio source; its volume comes from the CFSound preference below, and it plays
        // the fill and alert sounds.
        audioRef = GlobalAudioSource.instance.gameObject.GetComponent<AudioSource>();
        StartCoroutine(LoadingFromDB());
        // Static values keep whatever a previous run of the scene left in them, so the drink and
        // booster flags are reset here.
        colaFilling = false;
        glassCount = 0;
        instantCook = false;
        overBurntProtection = false;
        coinsDoubler = false;
        // The booster buttons show how many of each booster are stored in the preferences.
        instantCookText.text = PlayerPrefs.GetInt("CFInstantCook").ToString();
        overBurntProtectionText.text = PlayerPrefs.GetInt("CFBurnProofer").ToString();
        coinsDoublerText.text = PlayerPrefs.GetInt("CFCoinsDoubler").ToString();
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        audioRef.volume = PlayerPrefs.GetFloat("CFSound");
        // Both star sprites come from the UI asset bundle; incresecoins and decreaseScoreBoard
        // swap between them.
        emptyStar = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("gp-inactive_star");
        filledStar = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("gp-active_star");
        
        // Converting the top-right screen corner to world space gives TargetWidth.x, the world x
        // of the right edge, so the four-seat layout scales with the screen width. All seats share
        // the height 2.33.
        Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 TargetWidth = Camera.main.ScreenToWorldPoint(upperCorner);
        seatPosition = new Vector3[noOfCustomersInScene];
        if (noOfCustomersInScene == 4)
        {
            seatPosition[0] = new Vector3(-TargetWidth.x / 1.66f, 2.33f, 0);
            seatPosition[1] = new Vector3(-TargetWidth.x / 8.3f, 2.33f, 0);
            seatPosition[2] = new Vector3(TargetWidth.x / 2.767f, 2.33f, 0);
            seatPosition[3] = new Vector3(TargetWidth.x / 1.186f, 2.33f, 0);
        }
        else if (noOfCustomersInScene == 3)
        {
            if (sceneIndex == 11 || sceneIndex == 14)
            {
                seatPosition[0] = new Vector3(-3.79f, 2.33f, 0);
                seatPosition[1] = new Vector3(1.59f, 2.33f, 0);
                seatPosition[2] = new Vector3(7.12f, 2.33f, 0);
            }
            else if (noOfCustomersInScene == 3 && sceneIndex == 12)
            {
                seatPosition[0] = new Vector3(-TargetWidth.x / 1.66f, 2.33f, 0);
                seatPosition[1] = new Vector3(-TargetWidth.x / 8.3f, 2.33f, 0);
                seatPosition[2] = new Vector3(TargetWidth.x / 2.767f, 2.33f, 0);
            }
        }

        // Places each seat's coin object, which requires coinsObj to have at least
        // noOfCustomersInScene entries.
        for (int i = 0; i < noOfCustomersInScene; i++)
        {
            coinsObj[i].transform.localPosition = seatPosition[i] - coinOffset;
        }
    }
    /// <summary>
    /// Reads the level configuration for the current theme: the per-customer product and tag lists,
    /// the game time, the customer total and the glass positions. Turning off multi-touch limits
    /// input to a single touch.
    /// </summary>
    IEnumerator LoadingFromDB()
    {
        Input.multiTouchEnabled = false;
        instance = this;
        //Database Connection established
        db = DBMS.GetComponent<ConnectDB>();
        // Everything after this 0.2 s wait, including the theme reference, the star components and
        // the progress bar, becomes available only once the wait is over.
        yield return new WaitForSeconds(0.2f);

        switch (sceneIndex)
        {
            // Each case takes the theme component from DBMS, copies its per-customer product and
            // tag lists into arrays, and reads the game time and customer count. Themes with
            // drinks also get six, three or two glass positions; scenes 9 and 11 set none.
            case 2: dbff = DBMS.GetComponent<DatabaseManagement>();
                products_Names = dbff.productList.ToArray();
                products_Names_Tag = dbff.products.ToArray();


                gameTime = dbff.getGameTime();

                customerRemaining = dbff.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2929, -1191, 0),
			new Vector3 (2672, -1158, 0),
			new Vector3 (3167, -1139, 0),
			new Vector3 (2588, -1186, 0),
			new Vector3 (2955, -1196, 0),
			new Vector3 (3249, -1109, 0)
                };
                // On the fast-food level where getLevelUnlocked returns 1, the BurstMeat
                // preference is reset to 0.
                if (dbff.getLevelUnlocked() == 1)
                {
                    PlayerPrefs.SetInt("BurstMeat",0);
                }

                break;

            case 3: dbsf = DBMS.GetComponent<DBSeaFood>();
                products_Names = dbsf.productList.ToArray();
                products_Names_Tag = dbsf.products.ToArray();
                gameTime = dbsf.getGameTime();

                customerRemaining = dbsf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2912, -930, 0),
			new Vector3 (2697, -894, 0),
			new Vector3 (3043, -871, 0),
			new Vector3 (2473, -888, 0),
			new Vector3 (2823, -858, 0),
			new Vector3 (3161, -826, 0)
                };
                break;

            case 4:
                dbcf = DBMS.GetComponent<DBChinese>();
                products_Names = dbcf.productList.ToArray();
                products_Names_Tag = dbcf.products.ToArray();
                gameTime = dbcf.getGameTime();

                customerRemaining = dbcf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2725, -1016, 0),
			new Vector3 (2513, -1014, 0),
			new Vector3 (2862, -983, 0),
			new Vector3 (2389, -987, 0),
			new Vector3 (2716, -950, 0),
			new Vector3 (3024, -919, 0)
                };
                break;

            case 5:
                dbbf = DBMS.GetComponent<DBBarbecue>();
                products_Names = dbbf.productList.ToArray();
                products_Names_Tag = dbbf.products.ToArray();
                gameTime = dbbf.getGameTime();

                customerRemaining = dbbf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2602, -700, 0),
			new Vector3 (2399, -697, 0),
			new Vector3 (2827, -675, 0),
			new Vector3 (2451, -702, 0),
			new Vector3 (2757, -682, 0),
			new Vector3 (3057, -655, 0)
                };
                break;

            case 6:
                dbpf = DBMS.GetComponent<DBPizza>();
                products_Names = dbpf.productList.ToArray();
                products_Names_Tag = dbpf.products.ToArray();
                gameTime = dbpf.getGameTime();

                customerRemaining = dbpf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2847, -1002, 0),
			new Vector3 (2556, -991, 0),
			new Vector3 (3101, -963, 0),
			new Vector3 (2417, -1026, 0),
			new Vector3 (2819, -972, 0),
			new Vector3 (3205, -933, 0)
                };
                break;

            case 7:
                dbif = DBMS.GetComponent<DBIndian>();
                products_Names = dbif.productList.ToArray();
                products_Names_Tag = dbif.products.ToArray();
                gameTime = dbif.getGameTime();

                customerRemaining = dbif.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (3059, -983, 0),
			new Vector3 (2780, -1076, 0),
			new Vector3 (3285, -1049, 0),
			new Vector3 (2742, -1055, 0),
			new Vector3 (3091, -1044, 0),
			new Vector3 (3432, -1017, 0)
                };
                break;

            case 8:
                dbuf = DBMS.GetComponent<DBUSA>();
                products_Names = dbuf.productList.ToArray();
                products_Names_Tag = dbuf.products.ToArray();
                gameTime = dbuf.getGameTime();

                customerRemaining = dbuf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (3069, -1012, 0),
			new Vector3 (2796, -1090, 0),
			new Vector3 (3294, -1060, 0),
			new Vector3 (2742, -1050, 0),
			new Vector3 (3092, -1040, 0),
			new Vector3 (3434, -1022, 0)
                };
                break;

            case 9:
                dbsuf = DBMS.GetComponent<DBSushi>();
                products_Names = dbsuf.productList.ToArray();
                products_Names_Tag = dbsuf.products.ToArray();
                gameTime = dbsuf.getGameTime();

                customerRemaining = dbsuf.getCustomers();
                break;

            case 10:
                dbchf = DBMS.GetComponent<DBChocolate>();
                products_Names = dbchf.productList.ToArray();
                products_Names_Tag = dbchf.products.ToArray();
                gameTime = dbchf.getGameTime();

                customerRemaining = dbchf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (3243, -943, 0),
			new Vector3 (3011, -1011, 0),
			new Vector3 (3429, -978, 0),
			new Vector3 (2911, -979, 0),
			new Vector3 (3197, -957, 0),
			new Vector3 (3471, -936, 0)
                };
                break;

            case 11:
                dbtf = DBMS.GetComponent<DBTribal>();
                products_Names = dbtf.productList.ToArray();
                products_Names_Tag = dbtf.products.ToArray();
                gameTime = dbtf.getGameTime();

                customerRemaining = dbtf.getCustomers();

                break;

            case 12:
                dbsaf = DBMS.GetComponent<DBSalad>();
                products_Names = dbsaf.productList.ToArray();
                products_Names_Tag = dbsaf.products.ToArray();
                gameTime = dbsaf.getGameTime();

                customerRemaining = dbsaf.getCustomers();

                colaPosition = new Vector3[] {
			new Vector3 (-2830, -1317, 0),
			new Vector3 (-3106, -1338, 0),
			new Vector3 (-2629, -1345, 0),
			new Vector3 (-3277, -1344, 0),
			new Vector3 (-2807, -1344, 0),
			new Vector3 (-2333, -1344, 0)
                };
                break;

            case 13:
                dbsnf = DBMS.GetComponent<DBSnow>();
                products_Names = dbsnf.productList.ToArray();
                products_Names_Tag = dbsnf.products.ToArray();
                gameTime = dbsnf.getGameTime();

                customerRemaining = dbsnf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2374, -935, 0),
			new Vector3 (2961, -836, 0),
			new Vector3 (3508, -718, 0)
                };
                break;

            case 14:
                dbbef = DBMS.GetComponent<DBBeach>();
                products_Names = dbbef.productList.ToArray();
                products_Names_Tag = dbbef.products.ToArray();
                gameTime = dbbef.getGameTime();

                customerRemaining = dbbef.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (2039, -1021, 0),
			new Vector3 (2866, -1021, 0)
                };
                break;

            case 15:
                dbicf = DBMS.GetComponent<DBIceCream>();
                products_Names = dbicf.productList.ToArray();
                products_Names_Tag = dbicf.products.ToArray();
                gameTime = dbicf.getGameTime();

                customerRemaining = dbicf.getCustomers();
                colaPosition = new Vector3[] {
			new Vector3 (-3023, -1243, 0),
			new Vector3 (-2790, -854, 0),
			new Vector3 (-2558, -483, 0)
                };
                break;
        }

        // Cached once; startGameTime, ResumeGame and IncreaseGameTime write its fillAmount.
        gameTimeBar = gameTimeHealthBar.GetComponent<Image>();

        es1 = emptyStar1.GetComponent<UnityEngine.UI.Image>();
        es2 = emptyStar2.GetComponent<UnityEngine.UI.Image>();
        es3 = emptyStar3.GetComponent<UnityEngine.UI.Image>();

        // Each star's first child holds the particle effect that plays when the star is earned.
        esp1 = emptyStar1.transform.GetChild(0).GetComponent<ParticleSystem>();
        esp2 = emptyStar2.transform.GetChild(0).GetComponent<ParticleSystem>();
        esp3 = emptyStar3.transform.GetChild(0).GetComponent<ParticleSystem>();

        ests1 = emptyStar1.GetComponent<TweenScale>();
        ests2 = emptyStar2.GetComponent<TweenScale>();
        ests3 = emptyStar3.GetComponent<TweenScale>();

        // Reset when the level loads, so it starts unfinished and unpaused even though paused is
        // static.
        gameFinished = false;
        cusCreate = false;
        gamePause = false;
        paused = false;

        coinsProgressBarImage = coinsProgressBar.GetComponent<Image>();
        // The bar starts empty; it is refreshed from Earnings plus Tips in decreaseScoreBoard and
        // at the level end.
        coinsProgressBarImage.fillAmount = 0;
        no_Of_Customer_Served = 0;

        customerCount.text = customerRemaining.ToString();
        
        coinImageAnimtr = coinImage.GetComponent<Animator>();
        
    }
    
    /// <summary>
    /// Unity runs this Start as a coroutine. It fills the customer pool and spawns the theme's
    /// drink glasses, then after 1 s allows creation and frees every seat, and after 2 more seconds
    /// starts the timer and customer generation.
    /// </summary>
    IEnumerator Start()
    {
        for (int i = 0; i < cusObj.Length; i++)
        {
            unactiveCustomers.Add(cusObj[i]);
        }

        // j is the colaPosition slot for the next glass. On the first iteration the portion count
        // picks the starting slot: 1 gives 0, 2 gives 1 and 3 gives 3, so three portions use slots
        // 3, 4 and 5.
        int j = 0;
        switch (sceneIndex)
        {
            // Each theme block runs only if its database reference is already non-null; if
            // LoadingFromDB has not assigned it yet, that theme's glasses are not spawned here.
            case 2: if (dbff != null)
                {
                    for (int i = 0; i < dbff.getColaPortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbff.getColaPortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbff.getColaPortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbff.getColaPortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        // colaStatus is passed on to colaStart, where it keeps the fill loop
                        // running until the glass is full.
                        colaStatus = true;
                        // An empty-glass prefab from Resources gets its sprite from the theme's
                        // asset bundle, named after the drink plus "empty", and is parented to
                        // uiRoot so that the local position and scale below apply.
                        glass = Instantiate(Resources.Load("_FastFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(dbff.getCola() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(400, 400, 0);
						glass.GetComponent<AudioSource>().volume = dbff.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        // Starts the fill bar and the colaStart wait for this glass.
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            // The same steps repeat for the other themes; only the resource folder, bundle index,
            // drink getter and scale change.
            case 3: if (dbsf != null)
                {
                    for (int i = 0; i < dbsf.getJuicePortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbsf.getJuicePortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbsf.getJuicePortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbsf.getJuicePortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_SeaFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getJuice() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(300, 300, 0);
						glass.GetComponent<AudioSource>().volume = dbsf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 4: if (dbcf != null)
                {
                    for (int i = 0; i < dbcf.getTeaPortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbcf.getTeaPortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbcf.getTeaPortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbcf.getTeaPortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_ChineseFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getTea() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(220, 220, 0);
						glass.GetComponent<AudioSource>().volume = dbcf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 5: if (dbbf != null)
                {
                    for (int i = 0; i < dbbf.getIceCreamPortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbbf.getIceCreamPortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbbf.getIceCreamPortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbbf.getIceCreamPortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_BarbecueFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(250, 250, 0);
						glass.GetComponent<AudioSource>().volume = dbbf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 6: if (dbpf != null)
                {
                    for (int i = 0; i < dbpf.getColaPortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbpf.getColaPortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbpf.getColaPortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbpf.getColaPortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_PizzaFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getCola() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(400, 400, 0);
						glass.GetComponent<AudioSource>().volume = dbpf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 7: if (dbif != null)
                {
                    for (int i = 0; i < dbif.getCoffeePortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbif.getCoffeePortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbif.getCoffeePortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbif.getCoffeePortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_IndianFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(dbif.getCoffee() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(450, 450, 0);
						glass.GetComponent<AudioSource>().volume = dbif.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 8: if (dbuf != null)
                {
                    for (int i = 0; i < dbuf.getCoffeePortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbuf.getCoffeePortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbuf.getCoffeePortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbuf.getCoffeePortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_USAFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getCoffee() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(450, 450, 0);
						glass.GetComponent<AudioSource>().volume = dbuf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 10: if (dbchf != null)
                {
                    for (int i = 0; i < dbchf.getJuicePortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbchf.getJuicePortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbchf.getJuicePortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbchf.getJuicePortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_ChocolateFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getJuice() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(230, 230, 0);
						glass.GetComponent<AudioSource>().volume = dbchf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 12:
                if (dbsaf != null)
                {
                    for (int i = 0; i < dbsaf.getjuicePortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            if (dbsaf.getjuicePortionAtOnce() == 1)
                            {
                                j = 0;
                            }
                            else if (dbsaf.getjuicePortionAtOnce() == 2)
                            {
                                j = 1;
                            }
                            else if (dbsaf.getjuicePortionAtOnce() == 3)
                            {
                                j = 3;
                            }
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_SaladFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(dbsaf.getjuiceMachineName() + "empty");
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(800, 800, 0);
						glass.GetComponent<AudioSource>().volume = dbsaf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        j++;

                        // Scene 12 also starts the machine animation named after the drink and
                        // tints the glass particles with the juice colour.
                        colaMachine.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                        colaMachine.transform.GetChild(0).GetComponent<Animator>().Play(dbsaf.getjuiceMachineName());
                        glass.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = dbsaf.getSaladJuiceColor();

                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            // Scene 13 always starts at slot 0, so its glasses use slots 0, 1 and 2.
            case 13: if (dbsnf != null)
                {
                    for (int i = 0; i < dbsnf.getTeaPortionAtOnce(); i++)
                    {
                        if (i == 0)
                        {
                            j = 0;
                        }

                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_SnowFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsnf.getTea() + "empty");
                        glass.transform.parent = uiRoot.transform;
						glass.GetComponent<AudioSource>().volume = dbsnf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        // Each later glass is drawn smaller: 400, 380, then 360.
                        if (i == 0)
                        {
                            glass.transform.localScale = new Vector3(400, 400, 0);
                        }
                        else if (i == 1)
                        {
                            glass.transform.localScale = new Vector3(380, 380, 0);
                        }
                        else if (i == 2)
                        {
                            glass.transform.localScale = new Vector3(360, 360, 0);
                        }
                        // getTeaCupIndex maps this glass position to its machine object, whose
                        // animator is enabled and set to the first-phase clip. colaStart plays the
                        // last-phase clip on the same machine when the glass fills.
                        dbsnf.teaMachineObj[dbsnf.getTeaCupIndex(colaPosition[j])].GetComponent<Animator>().enabled = true;
                        dbsnf.teaMachineObj[dbsnf.getTeaCupIndex(colaPosition[j])].GetComponent<Animator>().Play("JM" + dbsnf.getTeaMachine() + "First");
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                        j++;
                    }
                }
                break;

            case 14: if (dbbef != null)
                {
                    // Scene 14 uses the loop index as the slot, so its glasses take slots 0 and 1
                    // in order.
                    for (int i = 0; i < dbbef.getJuicePortionAtOnce(); i++)
                    {
                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_BeachFood/emptyGlass", typeof(GameObject))) as GameObject;
                        // Unlike the other themes, this sprite name has no "empty" suffix.
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>(dbbef.getJuice());
                        glass.transform.parent = uiRoot.transform;
                        glass.transform.localScale = new Vector3(400, 400, 0);
                        glass.GetComponent<AudioSource>().volume = dbbef.getSound();
                        glass.transform.localPosition = colaPosition[i];
                        glass.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = dbbef.getBeachJuiceColor();
                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                    }
                }
                break;

            case 15: if (dbicf != null)
                {
                    // j is still 0 here, so the glasses take slots 0, 1 and 2.
                    for (int i = 0; i < dbicf.getCoffeePortionAtOnce(); i++)
                    {
                        colaStatus = true;
                        glass = Instantiate(Resources.Load("_IceCreamFood/emptyGlass", typeof(GameObject))) as GameObject;
                        glass.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbicf.getCoffee() + "empty");
                        glass.transform.parent = uiRoot.transform;
						glass.GetComponent<AudioSource>().volume = dbicf.getSound();
                        glass.transform.localPosition = colaPosition[j];
                        // tmp is the sorting order: slot 0 draws at 4, slot 1 at 2 and slot 2 at
                        // 0, while the scale shrinks from 420 to 410 to 400. colaStart gives the
                        // full glass the same order.
                        int tmp = 0;
                        if (i == 0)
                        {
                            glass.transform.localScale = new Vector3(420, 420, 0);
                            tmp = 4;
                        }
                        else if (i == 1)
                        {
                            glass.transform.localScale = new Vector3(410, 410, 0);
                            tmp = 2;
                        }
                        else if (i == 2)
                        {
                            glass.transform.localScale = new Vector3(400, 400, 0);
                            tmp = 0;
                        }

                        glass.GetComponent<SpriteRenderer>().sortingOrder = tmp;

                        fillEmptyGlass(glass, colaStatus, glass.transform.localPosition, glass.transform.localScale);
                        j++;
                    }
                }
                break;
        }

        // Glasses start filling before customers arrive; the first customer can appear only after
        // this 1 s plus the 2 s below.
        yield return new WaitForSeconds(1f);

        cusCreate = true;

        // Seats are marked free only now, at the same moment creation is allowed.
        for (int i = 0; i < availableSeats.Length; i++)
        {
            availableSeats[i] = true;
        }
        yield return new WaitForSeconds(2f);
        // The handles are kept so StopingCoroutines and updateUnClickedCoins can stop these runs.
        startingGameTime = StartCoroutine(startGameTime());
        generatingCustomer = StartCoroutine(generateCustomers());
    }

    /// <summary>
    /// Moves a UI Image's fill from elapsedTime/fillingTime towards 1, once per frame. A non-zero
    /// starting offset pre-fills the bar; for example, 0.17 with a 5 s preparation time starts at
    /// 0.034. The loop ends when the time is reached or when the object has been destroyed, which
    /// happens when colaStart swaps in the full glass.
    /// </summary>
    IEnumerator JuiceFilling(GameObject obj, float fillingTime, float elapsedTime)
    {
        Image img = obj.GetComponent<Image>();
        while (elapsedTime < fillingTime && obj != null)
        {
            elapsedTime += Time.deltaTime;
            img.fillAmount = elapsedTime / fillingTime;
            yield return new WaitForEndOfFrame();
        }
        yield return 0;
    }
	
    /// <summary>
    /// Stops the timer and the generator through their saved handles, skipping a handle that is
    /// still null because its run was never started.
    /// </summary>
    public void StopingCoroutines()
    {
        if (startingGameTime != null)
        {
            StopCoroutine(startingGameTime);
        }
        if (generatingCustomer != null)
        {
            StopCoroutine(generatingCustomer);
        }
    }
	
    /// <summary>
    /// Starts both loops again. These runs are not stored in the handles. startGameTime counts from
    /// zero, so the bar starts again from empty.
    /// </summary>
    public void StartingCoroutines()
    {
        StartCoroutine(startGameTime());
        StartCoroutine(generateCustomers());
    }
	
    // new customer will be create with 
    IEnumerator generateCustomers()
    {
        // Runs once per frame until generate is cleared or paused is set. A customer is created
        // only when creation is allowed, customers remain, a seat is free and the level is not
        // finished. The call to monitorAvailableSeats also refreshes freeSeatIndex just before it
        // is sampled.
        while (generate && !paused)
        {
            if (cusCreate && customerRemaining != 0 && monitorAvailableSeats() != 0 && !gameFinished)
            {
                createCustomer(freeSeatIndex[UnityEngine.Random.Range(0, freeSeatIndex.Count)]);
            }

            customerCount.text = customerRemaining.ToString();

            // The level ends by service when no customers are left to come and none are seated.
            // trigger makes this run once; endProcess records the served items and
            // updateUnClickedCoins settles the coins and chooses the end screen.
            if (activeCustomers.Count == 0 && customerRemaining == 0)
            {
                if (trigger)
                {
                    generate = false;
                    trigger = false;
                    gameFinished = true;
                    endProcess();
                    StartCoroutine(updateUnClickedCoins());
                }
            }

            yield return 0;
        }
    }
	
    //this function monitors if any seat is vacant in the seat array
    int monitorAvailableSeats()
    {
        // Rebuilt on every call, so the list matches availableSeats at this moment. The method
        // returns -1 when at least one seat is free and 0 otherwise; callers only compare the
        // result with 0.
        freeSeatIndex = new List<int>();

        for (int i = 0; i < availableSeats.Length; i++)
        {
            if (availableSeats[i] == true)
            {
                freeSeatIndex.Add(i);
            }
        }
        if (freeSeatIndex.Count > 0)
        {
            return -1;
        }
        else
        {
            return 0;                                                                          // if return val is 0 then no more vacant seats are there 
        }
    }

    //this function generates new customer
    void createCustomer(int index)
    {
        // The order is chosen first and advances cusCount, so each created customer takes the next
        // entry of products_Names.
        productSelection();
        customerRemaining--;
        Vector3 seat = seatPosition[index];           // Seat position for the new customer, from the randomly chosen free seat index
        // Blocks any other creation while this customer is being set up;
        // reactivateCreatingCustomer allows it again.
        cusCreate = false;

        // Picks a random identifier from customers and moves it into cusInScene_List, so the same
        // identifier is never seated twice at once; customerMoving returns it to the pool.
        while (true)
        {
            tmpCustomer = customers[UnityEngine.Random.Range(0, customers.Count)];
            if (tmpCustomer != null)
            {
                customers.Remove(tmpCustomer);
                cusInScene_List.Add(tmpCustomer);
                break;
            }
        }
        countingCustomers++;

        customersInScene_Array = cusInScene_List.ToArray();

        // The object is renamed "Customer" plus the identifier; for example, identifier 3 gives
        // Customer3.
        string cusName = "Customer" + tmpCustomer;
        // With an empty pool, cusCreate stays false and the setup block below is skipped.
        // Otherwise cusCreate is set true so that block runs.
        if (unactiveCustomers.Count == 0)
        {
            StartCoroutine(reactivateCreatingCustomer());
        }
        else if (unactiveCustomers.Count != 0)
        {
            cusCreate = true;
        }

        if (cusCreate)
        {
            // Takes the first idle object from the pool and moves it to the active list.
            GameObject cusInstance = unactiveCustomers[0];
            unactiveCustomers.Remove(cusInstance);
            activeCustomers.Add(cusInstance);
            // Help flow for scene 2 when the help shop number is 1. On the listed unlocked levels,
            // the first customer is handed to NewHelpFastFood and paused and colaFilling are set,
            // which stops the generator and timer loops and holds the glasses. On level 1 the
            // second customer is handed over as well.
            if (db != null && MainUIScript.HelpShopNumber == 1 && sceneIndex == 2)
            {
                if (NewHelpFastFood.instance.LevelUnlocked(1) || NewHelpFastFood.instance.LevelUnlocked(2) || NewHelpFastFood.instance.LevelUnlocked(4) || NewHelpFastFood.instance.LevelUnlocked(18))
                {
                    if (countingCustomers == 1)
                    {
                        NewHelpFastFood.instance.customers[0] = cusInstance.GetComponent<CustomerController>();
                        colaFilling = true;
                        paused = true;
                    }
                    else if (countingCustomers == 2 && NewHelpFastFood.instance.LevelUnlocked(1))
                    {
                        NewHelpFastFood.instance.customers[1] = cusInstance.GetComponent<CustomerController>();
                        paused = true;
                    }
                }
                else if (db != null && NewHelpFastFood.instance.LevelUnlocked(3) && countingCustomers == 1)
                {
                    NewHelpFastFood.instance.customers[0] = cusInstance.GetComponent<CustomerController>();
                }
            }
            else if (dbsuf != null && sceneIndex == 9)
            {
                if (dbsuf.levelUnlocked == 1 && dbsuf.getLevelNo() == 1)
                {
                    if (countingCustomers == 1 && PlayerPrefs.GetInt("SushiDemoCompleted") != 1)
                    {
                        NewHelp.instance.customers[0] = cusInstance.GetComponent<CustomerController>();
                        paused = true;
                    }
                }
                else if (dbsuf.levelUnlocked == 4 && dbsuf.getLevelNo() == 4)
                {
                    if (countingCustomers == 1 && PlayerPrefs.GetInt("RamenDemoCompleted") != 1)
                    {
                        NewHelp.instance.customers[0] = cusInstance.GetComponent<CustomerController>();
                        paused = true;
                    }
                }
            }
            else if (dbchf != null && sceneIndex == 10 && dbchf.levelUnlocked == 1 && dbchf.getLevelNo() == 1)
            {
                if (countingCustomers == 1 && PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1)
                {
                    NewHelp.instance.customers[0] = cusInstance.GetComponent<CustomerController>();
                    paused = true;
                }
            }

            CustomerController cus = cusInstance.GetComponent<CustomerController>();

            // The seat is marked taken before the customer is activated, so the next
            // monitorAvailableSeats call leaves it out.
            availableSeats[index] = false;
            cusInstance.SetActive(true);
            cus.enabled = true;
            cus.mySeat = seat;
            cus.mySeatIndex = index;          // While desabling we release the seats based on this index
            cusInstance.name = cusName;
        }

        // Cleared again whichever branch ran above, so every call ends with a delayed re-enabling
        // of creation.
        cusCreate = false;
        StartCoroutine(reactivateCreatingCustomer());                              // When we instatntiate new customer cusCreate is inactive to re activate we are calling this function
    }

    /// <summary>
    /// Reads entry cusCount of products_Names, splits it at commas and keeps only the pieces that
    /// contain at least one letter; for example, "a,,7,b" gives a and b, with noOfProducts 2. The
    /// tag entry at the same index is split the same way, but because Split never returns null
    /// elements, every piece is kept, including empty ones. cusCount then points at the next
    /// customer and must stay below both array lengths.
    /// </summary>
    private void productSelection()
    {
        string b = products_Names[cusCount];
        string[] prodArry = b.Split(',');
        prod.Clear();
        for (int i = 0; i < prodArry.Length; i++)
        {
            string tmp = prodArry[i];
            if (tmp.Any(char.IsLetter))
            {
                prod.Add(prodArry[i]);
            }
            
            noOfProducts = prod.Count;
        }

        string tag = products_Names_Tag[cusCount];
        string[] tagArry = tag.Split(',');
        prodTag.Clear();
        for (int i = 0; i < tagArry.Length; i++)
        {
            if (tagArry[i] != null)
                prodTag.Add(tagArry[i]);
        }

        cusCount++;
    }
	
    /// <summary>
    /// Allows creation again after a delay that shrinks as customers arrive: 8 s after the first, 5
    /// s after the second and 3 s for each later one. Several of these can be running at once; each
    /// one only sets cusCreate to true.
    /// </summary>
    IEnumerator reactivateCreatingCustomer()
    {
        if (countingCustomers == 1)
        {
            yield return new WaitForSeconds(8);
            cusCreate = true;
        }
        else if (countingCustomers == 2)
        {
            yield return new WaitForSeconds(5);
            cusCreate = true;
        }
        else
        {
            yield return new WaitForSeconds(3);
            cusCreate = true;
        }
    }

    /// <summary>
    /// Waits frame by frame until the glass has been preparing for the theme's preparation time,
    /// then replaces the empty glass with a full, draggable one at the same position and scale.
    /// Scenes 9 and 11 read no preparation time, so it stays 0 for them.
    /// </summary>
    public IEnumerator colaStart(GameObject emptyGlass, bool emptyGlassStatus, Vector3 position, Vector3 scale)
    {
        int tempCola = 0;
        int levelNo = 0;
        GameObject colaFull = null;
        switch (sceneIndex)
        {
            case 2:
                tempCola = dbff.colaPreparationTim;
                levelNo = dbff.getLevelNo();
                break;

            case 3:
                tempCola = dbsf.JuicePreparationTim;
                levelNo = dbsf.getLevelNo();
                break;

            case 4:
                tempCola = dbcf.teaPreparationTim;
                levelNo = dbcf.getLevelNo();
                break;

            case 5:
                tempCola = dbbf.iceCreamPreparationTim;
                levelNo = dbbf.getLevelNo();
                break;

            case 6:
                tempCola = dbpf.colaPreparationTim;
                levelNo = dbpf.getLevelNo();
                break;

            case 7:
                tempCola = dbif.coffeePreparationTim;
                levelNo = dbif.getLevelNo();
                break;

            case 8:
                tempCola = dbuf.coffeePreparationTim;
                levelNo = dbuf.getLevelNo();
                break;

            case 9:
                levelNo = dbsuf.getLevelNo();
                break;

            case 10:
                tempCola = dbchf.juicePreparationTim;
                levelNo = dbchf.getLevelNo();
                break;

            case 11:
                levelNo = dbtf.getLevelNo();
                break;

            case 12:
                tempCola = dbsaf.juicePreparationTim;
                levelNo = dbsaf.getLevelNo();
                break;

            case 13:
                tempCola = dbsnf.teaPreparationTim;
                levelNo = dbsnf.getLevelNo();
                break;

            case 14:
                tempCola = dbbef.juicePreparationTim;
                levelNo = dbbef.getLevelNo();
                break;

            case 15:
                tempCola = dbicf.coffeePreparationTim;
                levelNo = dbicf.getLevelNo();
                break;
        }

        float tempcolaFillTime = 0;
        // Counts this glass as preparing; only the scene 12 branch below counts it down again.
        glassCount++;
        // emptyGlassStatus is a copy of the caller's value, so the loop ends only through the
        // yield break after the swap.
        while (emptyGlassStatus)
        {
            tempcolaFillTime += Time.deltaTime;
            // In scene 5, during the last 0.7 s the ice child animation switches to its end clip;
            // with a 5 s time that starts at 4.3 s, and the clip is replayed each frame until the
            // glass fills.
            if (sceneIndex == 5 && tempcolaFillTime >= tempCola - 0.7f)
            {
                emptyGlass.transform.GetChild(0).GetComponent<Animator>().Play("IceFallEnd");
            }
            // The glass fills only when the time has been reached and colaFilling is false, so the
            // help flow can hold it past its time.
            if (colaFilling == false && tempcolaFillTime >= tempCola)
            {
                audioRef.PlayOneShot(colaCupFilled);
                switch (sceneIndex)
                {
                    case 2:
                        colaFull = Instantiate(Resources.Load("_FastFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(dbff.getCola());
                        // Each full glass stores its starting position as initialPos in the
                        // theme's movement component.
                        colaFull.GetComponent<Movement>().initialPos = position;
                        // In scene 2, once the second customer has arrived and FastFoodLevel1 is
                        // not 1, colaFilling is set again and a help message about the drink is
                        // shown.
                        if (countingCustomers == 2 && PlayerPrefs.GetInt("FastFoodLevel1") != 1)
                        {
                            colaFilling = true;
                            NewHelpFastFood.instance.ShowHelp(NewHelpFastFood.instance.colaMsg1, NewHelpFastFood.instance.colaMsg2, 7, 7, 1, -1);
                        }
                        break;

                    case 3:
                        colaFull = Instantiate(Resources.Load("_SeaFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getJuice());
                        colaFull.GetComponent<MovementSeaFood>().initialPos = position;
                        break;

                    case 4:
                        colaFull = Instantiate(Resources.Load("_ChineseFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getTea());
                        colaFull.GetComponent<MovementChinese>().initialPos = position;

                        break;

                    case 5:
                        colaFull = Instantiate(Resources.Load("_BarbecueFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(dbbf.getIceCream() + "ready");
                        colaFull.GetComponent<MovementBarbecue>().initialPos = position;
                        break;

                    case 6:
                        colaFull = Instantiate(Resources.Load("_PizzaFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[4].LoadAsset<Sprite>(dbpf.getCola());
                        colaFull.GetComponent<MovementPizza>().initialPos = position;
                        break;

                    case 7:
                        colaFull = Instantiate(Resources.Load("_IndianFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(dbif.getCoffee());
                        colaFull.GetComponent<MovementIndian>().initialPos = position;
                        break;

                    case 8:
                        colaFull = Instantiate(Resources.Load("_USAFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(dbuf.getCoffee());
                        colaFull.GetComponent<MovementUSA>().initialPos = position;
                        break;

                    case 10:
                        // Stops the JuiceFilling run held in juiceFill before the swap.
                        StopCoroutine(juiceFill);
                        colaFull = Instantiate(Resources.Load("_ChocolateFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getJuice());
                        colaFull.GetComponent<MovementChocolate>().initialPos = position;
                        break;

                    case 12:
                        // Once glassCount reaches 0 no glass is preparing, so the machine animator
                        // is stopped, rebound and given its idle sprite.
                        glassCount--;
                        StopCoroutine(juiceFill);
                        colaFull = Instantiate(Resources.Load("_SaladFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(dbsaf.getjuiceMachineName());
                        colaFull.GetComponent<MovementSalad>().initialPos = position;
                        if (glassCount == 0)
                        {
                            colaMachine.transform.GetChild(0).GetComponent<Animator>().enabled = false;
                            colaMachine.transform.GetChild(0).GetComponent<Animator>().Rebind();
                            colaMachine.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(dbsaf.getjuiceMachineName() + "idle");
                        }
                        break;

                    case 13:
                        dbsnf.teaMachineObj[dbsnf.getTeaCupIndex(position)].GetComponent<Animator>().Play("JM" + dbsnf.getTeaMachine() + "Last");
                        colaFull = Instantiate(Resources.Load("_SnowFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[11].LoadAsset<Sprite>(dbsnf.getTea());
                        colaFull.GetComponent<MovementSnow>().initialPos = position;
                        break;

                    case 14:
                        StopCoroutine(juiceFill);
                        colaFull = Instantiate(Resources.Load("_BeachFood/fullGlass", typeof(GameObject))) as GameObject;
                        // The full sprite name is built from "JV", the machine name and the drink
                        // name.
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>("JV" + dbbef.getJuiceMachine() + dbbef.getJuice());
                        colaFull.GetComponent<MovementBeach>().initialPos = position;
                        break;

                    case 15:
                        int tmp = 0;
                        colaFull = Instantiate(Resources.Load("_IceCreamFood/fullGlass", typeof(GameObject))) as GameObject;
                        colaFull.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbicf.getCoffee());
                        colaFull.GetComponent<MovementIceCream>().initialPos = position;
                        // Finds this glass's slot and applies the same sorting order as Start
                        // (slot 0 at 4, 1 at 2, 2 at 0). It then switches that machine's light to
                        // green, after fillEmptyGlass had made it red.
                        for (int i = 0; i < colaPosition.Length; i++)
                        {
                            if (position == colaPosition[i])
                            {
                                tmp = i;
                                if (i == 0)
                                {
                                    tmp = 4;
                                }
                                else if (i == 1)
                                {
                                    tmp = 2;
                                }
                                else if (i == 2)
                                {
                                    tmp = 0;
                                }
                                colaFull.GetComponent<MovementIceCream>().initialSortingOrder = tmp;
                                colaFull.GetComponent<SpriteRenderer>().sortingOrder = tmp;
                                DBIceCream.instance.coffeeMachineObj[i].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>("Light_green");
                            }
                        }
                        break;
                }

                // The tween's start and end points are both the glass position, so the glass rests
                // there. The empty glass is then destroyed, which also ends its JuiceFilling loop.
                TweenPosition tp = colaFull.GetComponent<TweenPosition>();
                colaFull.transform.parent = uiRoot.transform;
                colaFull.transform.localPosition = position;
                colaFull.transform.localScale = scale;
                tp.from = position;
                tp.to = position;
                Destroy(emptyGlass);
                emptyGlassStatus = false;
                yield break;
            }
            else
            {
                yield return 0;
            }
        }
    }

    /// <summary>
    /// For scenes 2, 3, 4, 10, 12, 14 and 15, starts the visible fill bar: the Image on the glass's
    /// second child's first child gets the drink sprite and is filled by JuiceFilling over the same
    /// preparation time colaStart uses, with a per-theme head start. Every call then starts
    /// colaStart for the glass.
    /// </summary>
    public void fillEmptyGlass(GameObject tempglass, bool status, Vector3 position, Vector3 scale)
    {
        if (sceneIndex == 2)              // If the current level is Fast Food 
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(dbff.getCola());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbff.colaPreparationTim, 0f));
        }
        else if (sceneIndex == 3)
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(dbsf.getJuice());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbsf.JuicePreparationTim, 0.17f));
        }
        else if (sceneIndex == 4)
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(dbcf.getTea());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbcf.teaPreparationTim, 0));
        }
        else if (sceneIndex == 10)
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(dbchf.getJuice());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbchf.juicePreparationTim, 0));
        }
        else if (sceneIndex == 12)
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(dbsaf.getjuiceMachineName());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbsaf.juicePreparationTim, 0.1f));
        }
        else if (sceneIndex == 14)
        {
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[12].LoadAsset<Sprite>("JV" + dbbef.getJuiceMachine() + dbbef.getJuice());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbbef.juicePreparationTim, 0.25f));
        }
        else if (sceneIndex == 15)
        {
            // Scene 15 turns the light of this glass's machine red and gives the bar's canvas the
            // glass's sorting order from Start, so each bar draws at its glass's depth.
            for (int i = 0; i < colaPosition.Length; i++)
            {
                if (position == colaPosition[i])
                {
                    DBIceCream.instance.coffeeMachineObj[i].transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>("Light_red");
                    tempglass.transform.GetChild(1).GetComponent<Canvas>().sortingOrder = tempglass.GetComponent<SpriteRenderer>().sortingOrder;
                }
            }
            tempglass.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[13].LoadAsset<Sprite>(dbicf.getCoffee());
            juiceFill = StartCoroutine(JuiceFilling(tempglass.transform.GetChild(1).GetChild(0).gameObject, dbicf.coffeePreparationTim, 0));
        }
        StartCoroutine(colaStart(tempglass, status, position, scale));
    }

    /// <summary>
    /// Adds coins to Scoreboard, then lights stars by comparing the Earnings plus Tips preferences,
    /// not Scoreboard, with the level target. With a target of 100, totals of 100, 150 and 200
    /// light the first, second and third star; the half-step uses float division, so a target of
    /// 101 gives 151.5. Stars are only lit here, never cleared.
    /// </summary>
    public void incresecoins(int coins)
    {
        int targetCoins = 0;
        targetCoins = GetTargetCoins();
        Scoreboard = Scoreboard + coins;

        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoins)
        {
            es1.sprite = filledStar;
            esp1.Play();
            ests1.enabled = true;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoins + targetCoins / 2.0f)
        {
            es2.sprite = filledStar;
            esp2.Play();
            ests2.enabled = true;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= targetCoins * 2.0f)
        {
            es3.sprite = filledStar;
            esp3.Play();
            ests3.enabled = true;
        }
    }

    /// <summary>
    /// Returns the level target from the theme database of the current scene. Any other index
    /// returns 0, which makes every star threshold 0.
    /// </summary>
    int GetTargetCoins()
    {
        int targetCoins = 0;
        switch (sceneIndex)
        {
            case 2:
                targetCoins = dbff.getTargetCoins();
                break;

            case 3:
                targetCoins = dbsf.getTargetCoins();
                break;

            case 4:
                targetCoins = dbcf.getTargetCoins();
                break;

            case 5:
                targetCoins = dbbf.getTargetCoins();
                break;

            case 6:
                targetCoins = dbpf.getTargetCoins();
                break;

            case 7:
                targetCoins = dbif.getTargetCoins();
                break;

            case 8:
                targetCoins = dbuf.getTargetCoins();
                break;

            case 9:
                targetCoins = dbsuf.getTargetCoins();
                break;

            case 10:
                targetCoins = dbchf.getTargetCoins();
                break;

            case 11:
                targetCoins = dbtf.getTargetCoins();
                break;

            case 12:
                targetCoins = dbsaf.getTargetCoins();
                break;

            case 13:
                targetCoins = dbsnf.getTargetCoins();
                break;

            case 14:
                targetCoins = dbbef.getTargetCoins();
                break;

            case 15:
                targetCoins = dbicf.getTargetCoins();
                break;
        }

        return targetCoins;
    }

    /// <summary>
    /// For each served item in list order, reads its Item_Served count from Achievement_Table, adds
    /// one and writes it back. A single quote in the name is doubled so it stays inside the SQL
    /// string literal, and a null entry becomes an empty name. If the name has no row, 0 is written
    /// back. A duplicate entry re-reads the value the previous pass wrote, so it adds one again.
    /// </summary>
    public void endProcess()
    {
        string[] itemsServedArray = itemsServed.ToArray();
        for (int i = 0; i < itemsServedArray.Length; i++)
        {
            int achievementItem = 0;
            string[] trackColumnArry = { "Item_Served" };
            string itemName = itemsServedArray[i] == null ? null : itemsServedArray[i].Replace("'", "''");
            if (db != null)
            {
                reader = db.fetchFromDatabase("'Achievement_Table'", trackColumnArry, "Item_Name='" + itemName + "'");
            }

            // If several rows match, the count from the last row read is the one used.
            while (reader.Read())
            {
                achievementItem = int.Parse(reader.GetString(0));
                achievementItem++;
            }
            // Closed before the update so the next item's query can open a new reader.
            reader.Close();
            reader = null;

            if (db != null)
            {
                db.updateFieldstoDatabse("'Achievement_Table'", new string[] { "Item_Served=" + achievementItem }, "Item_Name='" + itemName + "'");
            }
        }
    }

    /// <summary>
    /// Freezes the items and silences the dustbin, waits sec seconds, then tells the seated
    /// customers to leave on every frame until activeCustomers is empty.
    /// </summary>
    IEnumerator loadLevel(float sec)
    {
        PauseBurning(false);

        if (dustbin.GetComponent<AudioSource>() != null)
        {
            dustbin.GetComponent<AudioSource>().enabled = false;
        }
        yield return new WaitForSeconds(sec);
        while (activeCustomers.Count > 0)
        {
            timeEndCustomerMoving();
            yield return 0;
        }
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Freezes (status false) or releases (status true) every draggable item of the current theme.
    /// Its burst timers are set to status, ReleaseAndReposition releases it and puts it back in
    /// place, and its script, collider and any audio source are enabled to match. Placement
    /// components get their cooking flags set the same way. Not every theme has burst or placement
    /// flags, and scenes 12 and 15 change nothing.
    /// </summary>
    public void PauseBurning(bool status)
    {
        switch (sceneIndex)
        {
            // FindObjectsOfType returns only active objects, so items that are inactive at this
            // moment keep their state.
            case 2: itemDrag = FindObjectsOfType(typeof(Movement)) as Movement[];
                for (int i = 0; i < itemDrag.Length; i++)
                {
                    Movement mov = itemDrag[i].GetComponent<Movement>();
					mov.startBurgerMeatBurstTime = status;
                    mov.startHotDogMeatBurstTime = status;
                    mov.ReleaseAndReposition();
					
                    mov.enabled = status;
                    itemDrag[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDrag[i].GetComponent<AudioSource>() != null)
                    {
                        itemDrag[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacing = FindObjectsOfType(typeof(ItemPlacing)) as ItemPlacing[];
                for (int i = 0; i < itemPlacing.Length; i++)
                {
                    itemPlacing[i].GetComponent<ItemPlacing>().burgerFlag = status;
                    itemPlacing[i].GetComponent<ItemPlacing>().hotdogFlag = status;
                }

                break;

            case 3: itemDragSF = FindObjectsOfType(typeof(MovementSeaFood)) as MovementSeaFood[];
                for (int i = 0; i < itemDragSF.Length; i++)
                {
                    MovementSeaFood mov = itemDragSF[i].GetComponent<MovementSeaFood>();
                    mov.startFishBurstTime = status;
                    mov.startPrawnBurstTime = status;
                    mov.startCrabBurstTime = status;
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragSF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragSF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragSF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingSF = FindObjectsOfType(typeof(ItemPlacingSeaFood)) as ItemPlacingSeaFood[];
                for (int i = 0; i < itemPlacingSF.Length; i++)
                {
                    itemPlacingSF[i].GetComponent<ItemPlacingSeaFood>().fishFlag = status;
                    itemPlacingSF[i].GetComponent<ItemPlacingSeaFood>().prawnFlag = status;
                    itemPlacingSF[i].GetComponent<ItemPlacingSeaFood>().crabFlag = status;
                }
                break;

            case 4: itemDragCF = FindObjectsOfType(typeof(MovementChinese)) as MovementChinese[];
                for (int i = 0; i < itemDragCF.Length; i++)
                {
                    MovementChinese mov = itemDragCF[i].GetComponent<MovementChinese>();
                    mov.startChickenBurstTime = status;
                    mov.startSpringrollBurstTime = status;
                    mov.startMomosBurstTime = status;
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragCF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragCF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragCF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }
                itemPlacingCF = FindObjectsOfType(typeof(ItemPlacingChinese)) as ItemPlacingChinese[];
                for (int i = 0; i < itemPlacingCF.Length; i++)
                {
                    itemPlacingCF[i].GetComponent<ItemPlacingChinese>().chickenFlag = status;
                    itemPlacingCF[i].GetComponent<ItemPlacingChinese>().springrollFlag = status;
                    itemPlacingCF[i].GetComponent<ItemPlacingChinese>().momosFlag = status;
                }
                break;

            case 5: itemDragBF = FindObjectsOfType(typeof(MovementBarbecue)) as MovementBarbecue[];
                for (int i = 0; i < itemDragBF.Length; i++)
                {
                    MovementBarbecue mov = itemDragBF[i].GetComponent<MovementBarbecue>();
                    mov.startChickenBurstTime = status;
                    mov.startFishBurstTime = status;
                    mov.startVeggiesBurstTime = status;
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragBF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragBF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragBF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }
                itemPlacingBF = FindObjectsOfType(typeof(ItemPlacingBarbecue)) as ItemPlacingBarbecue[];
                for (int i = 0; i < itemPlacingBF.Length; i++)
                {
                    itemPlacingBF[i].GetComponent<ItemPlacingBarbecue>().chickenFlag = status;
                    itemPlacingBF[i].GetComponent<ItemPlacingBarbecue>().veggiesFlag = status;
                    itemPlacingBF[i].GetComponent<ItemPlacingBarbecue>().fishFlag = status;
                }
                break;

            case 6: itemDragPF = FindObjectsOfType(typeof(MovementPizza)) as MovementPizza[];
                for (int i = 0; i < itemDragPF.Length; i++)
                {
                    MovementPizza mov = itemDragPF[i].GetComponent<MovementPizza>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragPF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragPF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragPF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                break;

            case 7: itemDragIF = FindObjectsOfType(typeof(MovementIndian)) as MovementIndian[];
                for (int i = 0; i < itemDragIF.Length; i++)
                {
                    MovementIndian mov = itemDragIF[i].GetComponent<MovementIndian>();
                    mov.startDosaBurstTime = status;
                    mov.startPooriBurstTime = status;
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragIF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragIF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragIF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingIF = FindObjectsOfType(typeof(ItemPlacingIndian)) as ItemPlacingIndian[];
                for (int i = 0; i < itemPlacingIF.Length; i++)
                {
                    itemPlacingIF[i].GetComponent<ItemPlacingIndian>().batterFlag = status;
                    itemPlacingIF[i].GetComponent<ItemPlacingIndian>().pooriFlag = status;
                }

                break;

            case 8: itemDragUF = FindObjectsOfType(typeof(MovementUSA)) as MovementUSA[];
                for (int i = 0; i < itemDragUF.Length; i++)
                {
                    MovementUSA mov = itemDragUF[i].GetComponent<MovementUSA>();
                    mov.startPanCakeBurstTime = status;
                    mov.startEggBurstTime = status;
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragUF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragUF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragUF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingUF = FindObjectsOfType(typeof(ItemPlacingUSA)) as ItemPlacingUSA[];
                for (int i = 0; i < itemPlacingUF.Length; i++)
                {
                    itemPlacingUF[i].GetComponent<ItemPlacingUSA>().batterFlag = status;
                    itemPlacingUF[i].GetComponent<ItemPlacingUSA>().eggFlag = status;
                }

                break;

            case 9: itemDragSuF = FindObjectsOfType(typeof(MovementSushi)) as MovementSushi[];
                for (int i = 0; i < itemDragSuF.Length; i++)
                {
                    MovementSushi mov = itemDragSuF[i].GetComponent<MovementSushi>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragSuF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragSuF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragSuF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                break;

            case 10: itemDragChF = FindObjectsOfType(typeof(MovementChocolate)) as MovementChocolate[];
                for (int i = 0; i < itemDragChF.Length; i++)
                {
                    MovementChocolate mov = itemDragChF[i].GetComponent<MovementChocolate>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    mov.startChocolateBurstTime = status;
                    mov.startCandyBurstTime = status;
                    itemDragChF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragChF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragChF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingChF = FindObjectsOfType(typeof(ItemPlacingChocolate)) as ItemPlacingChocolate[];
                for (int i = 0; i < itemPlacingChF.Length; i++)
                {
                    itemPlacingChF[i].GetComponent<ItemPlacingChocolate>().butterFlag = status;
                    itemPlacingChF[i].GetComponent<ItemPlacingChocolate>().gelatinFlag = status;
                }

                break;

            case 11: itemDragTF = FindObjectsOfType(typeof(MovementTribal)) as MovementTribal[];
                for (int i = 0; i < itemDragTF.Length; i++)
                {
                    MovementTribal mov = itemDragTF[i].GetComponent<MovementTribal>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragTF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragTF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragTF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingTF = FindObjectsOfType(typeof(ItemPlacingTribal)) as ItemPlacingTribal[];
                for (int i = 0; i < itemPlacingTF.Length; i++)
                {
                    itemPlacingTF[i].GetComponent<ItemPlacingTribal>().fishFlag = status;
                    itemPlacingTF[i].GetComponent<ItemPlacingTribal>().chickenFlag = status;
                }

                break;

            case 12:
                break;

            case 13: itemDragSnF = FindObjectsOfType(typeof(MovementSnow)) as MovementSnow[];
                for (int i = 0; i < itemDragSnF.Length; i++)
                {
                    MovementSnow mov = itemDragSnF[i].GetComponent<MovementSnow>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragSnF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragSnF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragSnF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingSnF = FindObjectsOfType(typeof(ItemPlacingSnow)) as ItemPlacingSnow[];
                for (int i = 0; i < itemPlacingSnF.Length; i++)
                {
                    itemPlacingSnF[i].GetComponent<ItemPlacingSnow>().meatFlag = status;
                }

                break;

            case 14: itemDragBeF = FindObjectsOfType(typeof(MovementBeach)) as MovementBeach[];
                for (int i = 0; i < itemDragBeF.Length; i++)
                {
                    MovementBeach mov = itemDragBeF[i].GetComponent<MovementBeach>();
                    mov.ReleaseAndReposition();
                    mov.enabled = status;
                    itemDragBeF[i].gameObject.GetComponent<BoxCollider>().enabled = status;
                    if (itemDragBeF[i].GetComponent<AudioSource>() != null)
                    {
                        itemDragBeF[i].GetComponent<AudioSource>().enabled = status;
                    }
                }

                itemPlacingBeF = FindObjectsOfType(typeof(ItemPlacingBeach)) as ItemPlacingBeach[];
                for (int i = 0; i < itemPlacingBeF.Length; i++)
                {
                    itemPlacingBeF[i].GetComponent<ItemPlacingBeach>().lobsterFlag = status;
                    itemPlacingBeF[i].GetComponent<ItemPlacingBeach>().octopusFlag = status;
                }
                break;

            case 15:
                break;
        }
    }

    public void adsCalling()
    {
        Ads.adsInstance.ShowInterstitial();
    }

    /// <summary>
    /// Settles the end of the level. It stops the customers, lets each seated one drop its
    /// uncollected coins, and turns every non-zero slot (0 to 3) of each Coins object into stars,
    /// one frame apart. It then refreshes the score, progress bar and stars from Earnings plus
    /// Tips.
    /// </summary>
    IEnumerator updateUnClickedCoins()
    {
        timeEndCustomerMoving();
        yield return new WaitForSeconds(0);
        
        for (int i = 0; i < activeCustomers.Count; i++)
        {
            activeCustomers[i].GetComponent<CustomerController>().leaveUncollectedCoins();
        }

        Coins[] coins = FindObjectsOfType(typeof(Coins)) as Coins[];
        for (int i = 0; i < coins.Length; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                if (coins[i].GetComponent<Coins>().coinsPrice[j] != 0)
                {
                    coins[i].GetComponent<Coins>().createStarsAtGameEnd(j);
                    yield return new WaitForSeconds(0f);
                }
            }
        }

        int score = 0;
        score = GetTargetCoins();
        
        ScoreBoardDisplay.text = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")).ToString();
        // The bar is full at twice the target; for example, a total of 150 on a target of 100
        // gives 0.75. The division is done in float, so a target of 0 does not throw.
        coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (score * 2.0f);

        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= score)
        {
            es1.sprite = filledStar;
            esp1.Play();
            ests1.enabled = true;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= score + score / 2.0f)
        {
            es2.sprite = filledStar;
            esp2.Play();
            ests2.enabled = true;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= score * 2.0f)
        {
            es3.sprite = filledStar;
            esp3.Play();
            ests3.enabled = true;
        }

        // After 1.5 s the pause overlay opens, and the generator is stopped before the outcome is
        // chosen.
        yield return new WaitForSeconds(1.5f);

        pauseWindow2.SetActive(true);

        if (generatingCustomer != null)
        {
            StopCoroutine(generatingCustomer);
        }

        // Reaching the first-star target finishes the level. Otherwise, if customers are still
        // unserved and Offers has its out-of-time offer on, the seated customers are sent away and
        // added back to customerRemaining (for example, 2 waiting plus 3 seated gives 5), and the
        // continue panel shows the stored extra-time count. If neither applies and that panel is
        // not already open, the level finishes.
        if ((PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= score))
        {
            EndGame();
        }
        else if ((customerRemaining + activeCustomers.Count > 0) && Offers.instance.outOfTimeStatus == true)
        {
            timeEndCustomerMoving();
            continuePanelOutOfTimeCount.text = "x" + PlayerPrefs.GetInt("CFOutOfTimeCount").ToString();
            customerRemaining = customerRemaining + activeCustomers.Count;
            continueGame.SetActive(true);
        }
        else if (!continueGame.activeInHierarchy)
        {
            EndGame();
        }
    }
	
    /// <summary>
    /// Fills the time bar over gameTime seconds from a local counter; for example, 60 s into a 120
    /// s level it stands at 0.5. Image.fillAmount is clamped to the range 0 to 1, so once the
    /// counter passes gameTime the value is exactly 1 and the loop ends; the loop also ends when
    /// paused is set.
    /// </summary>
    IEnumerator startGameTime()
    {
        float tm = 0;
        while (gameTimeBar.fillAmount < 1 && !paused)
        {
            // The bell plays only on frames where the bar is inside the narrow band from 0.9 to
            // 0.90004.
            if (gameTimeBar.fillAmount >= 0.9 && gameTimeBar.fillAmount < 0.90004)
            {
                audioRef.PlayOneShot(alertBell);
            }
            tm += Time.deltaTime;
            gameTimeBar.fillAmount = tm / gameTime;
            yield return 0;
        }

        // Running out of time ends the level unless it has already ended by service; gameFinished
        // keeps it from ending twice. An exit caused by pausing leaves the bar below 1 and skips
        // this block.
        if (gameTimeBar.fillAmount == 1.0f && gameFinished != true)
        {
            gameFinished = true;
            StartCoroutine(updateUnClickedCoins());
            if (activeCustomers.Count > 0)
            {
                timeEndCustomerMoving();
            }
            endProcess();
        }
    }

    /// <summary>
    /// Restores normal time scale, stops the customers, replaces the continue panel with the
    /// completion window and makes sure the coin and diamond offer buttons are visible. It then
    /// starts loadLevel, which freezes the items at once and after 3 s sends any remaining
    /// customers away.
    /// </summary>
    public void EndGame()
    {
        Time.timeScale = 1;
        timeEndCustomerMoving();
        pauseWindow2.SetActive(true);
        continueGame.SetActive(false);
        gameCompletionWindow.SetActive(true);
        if (!Offers.instance.coinDiamondButtons.activeInHierarchy)
        {
            Offers.instance.coinDiamondButtons.SetActive(true);
        }
        gameFinished = true;
        
        StartCoroutine(loadLevel(3f));
    }

    /// <summary>
    /// Starts time and generation again with an empty bar; gameTime and gameFinished are left
    /// unchanged.
    /// </summary>
    public void ResumeGame()
    {
        generate = true;
        gameTimeBar.fillAmount = 0.0f;
        startingGameTime = StartCoroutine(startGameTime());
        generatingCustomer = StartCoroutine(generateCustomers());
    }
    
    /// <summary>
    /// Spends one stored out-of-time use to add 30 s. The end flags are armed again, the items are
    /// released with PauseBurning(true), and order selection resumes at index
    /// no_Of_Customer_Served, so after 4 served customers the next order is products_Names[4]. With
    /// no stored use it opens the booster screen instead.
    /// </summary>
    public void IncreaseGameTime()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("CFOutOfTimeCount") > 0)
        {
            PlayerPrefs.SetInt("CFOutOfTimeCount", PlayerPrefs.GetInt("CFOutOfTimeCount") - 1);
            // itemsServed is cleared because endProcess has already counted these items into the
            // achievement table, so they are not counted twice at the next end.
            activeProd.Clear();
            itemsServed.Clear();

            gameTime = 30;
            gameFinished = false;
            trigger = true;
            generate = true;
            gameTimeBar.fillAmount = 0.0f;
            startingGameTime = StartCoroutine(startGameTime());
            pauseWindow2.SetActive(false);
            continueGame.SetActive(false);
            PauseBurning(true);
            cusCount = no_Of_Customer_Served;
            generatingCustomer = StartCoroutine(generateCustomers());
        }
        else
        {
            Offers.instance.BoosterScreenClick();
        }
    }

    /// <summary>
    /// Returns a leaving customer's identifier to the free pool so it can be picked again.
    /// </summary>
    public void customerMoving(string num)
    {
        customers.Add(num);
        cusInScene_List.Remove(num);
        customersInScene_Array = cusInScene_List.ToArray();
    }

    
    /// <summary>
    /// Turns off each seated customer's collider and calls its gameFinished. All seats are released
    /// together here rather than one per customer.
    /// </summary>
    public void timeEndCustomerMoving()
    {
        for (int i = 0; i < activeCustomers.Count; i++)
        {
            activeCustomers[i].GetComponent<BoxCollider>().enabled = false;
            activeCustomers[i].GetComponent<CustomerController>().gameFinished();
        }

        for (int i = 0; i < availableSeats.Length; i++)
        {
            availableSeats[i] = true;                              // Making all seats vacant 
        }
    }

    /// <summary>
    /// Takes coins from the stored totals: from Earnings if it holds more than coins, else from
    /// Tips if that does, else from both together. For example, Earnings 20 and Tips 25 losing 30
    /// leaves Earnings 15 and Tips 0, and if the two together are not more than coins, both become
    /// 0. The text, bar and stars are then refreshed and the dustbin shows the loss.
    /// </summary>
    public void decreaseScoreBoard(int coins)
    {
        int targetCoins = 0;
        targetCoins = GetTargetCoins();
        if (PlayerPrefs.GetInt("Earnings") > coins)
        {
            PlayerPrefs.SetInt("Earnings", PlayerPrefs.GetInt("Earnings") - coins);
        }
        else if (PlayerPrefs.GetInt("Tips") > coins)
        {
            PlayerPrefs.SetInt("Tips", PlayerPrefs.GetInt("Tips") - coins);
        }
        else if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") > coins)
        {
            PlayerPrefs.SetInt("Earnings", (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) - coins);
            PlayerPrefs.SetInt("Tips", 0);
        }
        else
        {
            PlayerPrefs.SetInt("Earnings", 0);
            PlayerPrefs.SetInt("Tips", 0);
        }
        Scoreboard = Scoreboard - coins;

        ScoreBoardDisplay.text = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")).ToString();
        coinsProgressBarImage.fillAmount = (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")) / (targetCoins * 2.0f);
        dustbinScore.SetActive(true);
        dustbinScore.GetComponent<TextMesh>().text = "-" + coins.ToString();
        // Stars whose threshold is no longer met go back to the empty sprite; the same thresholds
        // as incresecoins apply.
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") < targetCoins)
        {
            es1.sprite = emptyStar;
            esp1.startLifetime = esp1.startLifetime;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") < targetCoins + targetCoins / 2.0f)
        {
            es2.sprite = emptyStar;
            esp2.startLifetime = esp2.startLifetime;
        }
        if (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") < targetCoins * 2.0f)
        {
            es3.sprite = emptyStar;
            esp3.startLifetime = esp3.startLifetime;
        }

        dustbinEffect.SetActive(true);
        StartCoroutine(decreaseCoins(coins));
    }

    /// <summary>
    /// Hides the loss text after 0.7 s and the dustbin effect 0.5 s after that.
    /// </summary>
    IEnumerator decreaseCoins(int max)
    {
        yield return new WaitForSeconds(0.7f);
        dustbinScore.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        dustbinEffect.SetActive(false);
    }

    /// <summary>
    /// Plays the coin icon animation for 0.6 s, then turns the animator off again.
    /// </summary>
    public void coinImageAnimtrMtd()
    {
        coinImageAnimtr.enabled = true;
        StartCoroutine(DisablingCoinImageAnimtrMtd());
    }

    IEnumerator DisablingCoinImageAnimtrMtd()
    {
        yield return new WaitForSeconds(0.6f);
        coinImageAnimtr.enabled = false;
    }

    /// <summary>
    /// Boosters switched on for this level. They are static so item scripts can read them, and
    /// Awake resets them.
    /// </summary>
    public static bool instantCook = false;
    public static bool overBurntProtection = false;
    public static bool coinsDoubler = false;

    /// <summary>
    /// Uses one stored insta-cook booster if any are left and it is not already on, and dims its
    /// button to half alpha. While it is on, further presses do nothing; with none stored, a toast
    /// asks the player to get more.
    /// </summary>
    public void ActivateInstantCookBooster()
    {
        if (PlayerPrefs.GetInt("CFInstantCook") > 0 && instantCook != true)
        {
            instantCook = true;
            PlayerPrefs.SetInt("CFInstantCook",PlayerPrefs.GetInt("CFInstantCook")-1);
            instantCookText.text = PlayerPrefs.GetInt("CFInstantCook").ToString();
            instantCookText.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        else if (instantCook != true)
        {
            makeToast("Please fill Insta-cook booster from shop!",1);
        }
    }

    /// <summary>
    /// Same rules as the insta-cook booster, using the CFBurnProofer count.
    /// </summary>
    public void ActivateOverBurntProtectionBooster()
    {
        if (PlayerPrefs.GetInt("CFBurnProofer") > 0 && overBurntProtection != true)
        {
            overBurntProtection = true;
            PlayerPrefs.SetInt("CFBurnProofer", PlayerPrefs.GetInt("CFBurnProofer") - 1);
            overBurntProtectionText.text = PlayerPrefs.GetInt("CFBurnProofer").ToString();
            overBurntProtectionText.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        else if (overBurntProtection != true)
        {
            makeToast("Please fill Burn proofer booster from shop!",1);
        }
    }

    /// <summary>
    /// Same rules as the insta-cook booster, using the CFCoinsDoubler count.
    /// </summary>
    public void ActivateCoinsDoublerBooster()
    {
        if (PlayerPrefs.GetInt("CFCoinsDoubler") > 0 && coinsDoubler != true)
        {
            coinsDoubler = true;
            PlayerPrefs.SetInt("CFCoinsDoubler", PlayerPrefs.GetInt("CFCoinsDoubler") - 1);
            coinsDoublerText.text = PlayerPrefs.GetInt("CFCoinsDoubler").ToString();
            coinsDoublerText.transform.parent.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        else if (coinsDoubler != true)
        {
            makeToast("Please fill Coins doubler booster from shop!",1);
        }
    }

    /// <summary>
    /// Shows a native toast through the Android Java bridge, so it needs an Android build; the Java
    /// object is disposed when the using block ends.
    /// </summary>
    public void makeToast(string toast, int length)
    {
        using (AndroidJavaObject ajo = new AndroidJavaObject("com.nevzatarman.unityextras.UnityExtras"))
        {
            ajo.Call("makeToast", new object[] { toast, length });
        }
    }
}
