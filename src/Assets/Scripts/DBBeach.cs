/*
 * Loads the beach level's setup from the game database and hands it to the other gameplay scripts
 * through getters. On enable, LoadingFromDB reads the current items, level targets, order list,
 * preparation times, prices, unlock level, station counts and juice colour. Init then reads the
 * topping ids and shows each topping tray from its unlock level; until this finishes, the getters
 * return default values. A static instance gives global access, and ReadUpgradeStatus runs
 * separately after a game over to choose an upgrade offer and store it in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Data;
using UnityEngine.SceneManagement;
using System.Text;
using System;

public class DBBeach : MonoBehaviour
{
    /// <summary>
    /// The first instance wins; a later one does not replace it.
    /// </summary>
    public static DBBeach instance;

    ConnectDB db;

    string juiceMachine;
    string juice;
    string lobsterGrill;
    string lobster;
    string tableTop;
    string octopusGrill;
    string octopus;
    string cornGrill;
    string corn;

    /// <summary>
    /// Meat and topping ids from Current_Items_Table, also used as sprite names for dishes.
    /// </summary>
    string _lobster, _octopus, _leaf, _lemon, _tomato;

    int level_no;
    int no_customer, target_Coins, gameTime;
    int juicePrice, lobsterPrice, octopusPrice, cornPrice, leafPrice, lemonPrice, tomatoPrice;
    /// <summary>
    /// Station counts and toggles read at start: lobster grill, octopus grill and table-top
    /// portions, the corn grill toggle and portions, and the juice toggle and portions.
    /// </summary>
    int lg1, og1, tt1, cg1, cgp1, jv1, jvp1;

    Color beachJuiceColor;

    /// <summary>
    /// One raw order string per matching Order_Management row. productList holds the expanded
    /// ingredient string for each entry at the same position.
    /// </summary>
    public List<string> products = new List<string>();
    List<string> prod1 = new List<string>();
    List<string> prod2 = new List<string>();
    public List<string> productList = new List<string>();

    string prod1String = null;

    List<string> ingredients = new List<string>();

    int levelUnlocked;

    public int juicePreparationTim;
    public int lobsterGrillPrearationTime;
    public int octopusGrillPrearationTime;
    public int cornGrillPreparationTime;

    /// <summary>
    /// Plates scanned by MovementBeach when placing meat and toppings.
    /// </summary>
    public GameObject[] plates;

    //The Leaf, Lemon And Tomato Trays:-
    public GameObject[] toppingTrays;

    /// <summary>
    /// Items ReadUpgradeStatus considers, in scan order; GameOverUpdate.itemShownIndex stores
    /// indexes into this array.
    /// </summary>
    private readonly string[] upgradeItems = {"JuiceMachine","LobsterGrill",
        "TableTop","OctopusGrill","CornGrill"};

    /// <summary>
    /// All six plate flags start true, meaning every plate is free to claim. This must run before
    /// any MovementBeach placement reads them.
    /// </summary>
    void Awake()
    {
        if (instance == null)
            instance = this;

        ItemPlacingBeach.plateSelected = new bool[6];
        for (int i = 0; i < ItemPlacingBeach.plateSelected.Length; i++)
        {
            ItemPlacingBeach.plateSelected[i] = true;
        }
    }

    void OnEnable()
    {
        StartCoroutine(LoadingFromDB());
    }

    /// <summary>
    /// Reads run in dependency order: the current-items row sets level_no and the item ids, which
    /// setGameTargets, setNewProducts and the time and price lookups all need.
    /// </summary>
    IEnumerator LoadingFromDB()
    {
        // In build scene 0 the load waits 0.1 s, and in every scene at least one frame, before
        // touching ConnectDB.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return 0;
        db = gameObject.GetComponent<ConnectDB>();
        string[] fil = { };
        // With no filter every row is read and the last one wins. Columns 0 to 4, 7, 8, 11 and 12
        // give the item ids and column 14 the level number.
        IDataReader Reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (Reader.Read())
        {
            setItemsFromDatabase(Reader.GetString(0), Reader.GetString(1), Reader.GetString(2), Reader.GetString(3),
                Reader.GetString(4), Reader.GetString(7), Reader.GetString(8), Reader.GetString(11),
                Reader.GetString(12), Reader.GetInt16(14));
        }
        Reader.Close();
        Reader = null;
        setGameTargets();
        setNewProducts();

        juicePreparationTim = getPreparationTime(juiceMachine);
        lobsterGrillPrearationTime = getPreparationTime(lobsterGrill);
        octopusGrillPrearationTime = getPreparationTime(octopusGrill);
        cornGrillPreparationTime = getPreparationTime(cornGrill);

        juicePrice = getPrice(juice);
        lobsterPrice = getPrice(lobster);
        octopusPrice = getPrice(octopus);
        cornPrice = getPrice(corn);
        string[] columns = { "Level_Unlocked" };
        IDataReader Reader3 = db.fetchFromDatabase("'Main_Table'", columns, null);
        while (Reader3.Read())
        {
            // The last Main_Table row sets levelUnlocked, which Init compares with each topping's
            // unlock level.
            levelUnlocked = Reader3.GetInt32(0);
        }
        Reader3.Close();
        Reader3 = null;

        //To Add Lobster Grills At Start:-
        string[] lobster_grill = { "Portion_At_Once" };
        // Portion_At_Once of the current lobster grill; the same column array is reused for the
        // octopus grill and the table top.
        string where_lobstergrill = "Ingredient_Id='" + lobsterGrill + "'";
        IDataReader lobster_rdr = db.fetchFromDatabase("'Items_Table'", lobster_grill, where_lobstergrill);
        while (lobster_rdr.Read())
        {
            lg1 = lobster_rdr.GetInt32(0);
        }
        lobster_rdr.Close();
        lobster_rdr = null;

        //To Add Octopus Grills At Start:-
        string where_octopusgrill = "Ingredient_Id='" + octopusGrill + "'";
        IDataReader octopus_rdr = db.fetchFromDatabase("'Items_Table'", lobster_grill, where_octopusgrill);
        while (octopus_rdr.Read())
        {
            og1 = octopus_rdr.GetInt32(0);
        }
        octopus_rdr.Close();
        octopus_rdr = null;

        //To Add TableTops At Start:-
        string where_TableTop = "Ingredient_Id='" + tableTop + "'";
        IDataReader tt_rdr = db.fetchFromDatabase("'Items_Table'", lobster_grill, where_TableTop);
        while (tt_rdr.Read())
        {
            tt1 = tt_rdr.GetInt32(0);
        }
        tt_rdr.Close();
        tt_rdr = null;

        //To Add CornGrill At Start:-
        string[] cg = { "Toggle" };
        // Toggle values come from Upgrade_Table by item name rather than by ingredient id.
        string where_Upgrade = "Item='CornGrill'";
        IDataReader cg_rdr = db.fetchFromDatabase("'Upgrade_Table'", cg, where_Upgrade);
        while (cg_rdr.Read())
        {
            cg1 = cg_rdr.GetInt32(0);
        }
        cg_rdr.Close();
        cg_rdr = null;

        string[] corn_rdr = { "Portion_At_Once" };
        string where_Corn = "Ingredient_Id='" + cornGrill + "'";
        IDataReader cp_rdr = db.fetchFromDatabase("'Items_Table'", corn_rdr, where_Corn);
        while (cp_rdr.Read())
        {
            cgp1 = cp_rdr.GetInt32(0);
        }
        cp_rdr.Close();
        cp_rdr = null;

        //To Add Juice Machine At Start:-
        string[] juice_machine = { "Portion_At_Once" };
        string where_juicemachine = "Ingredient_Id='" + juiceMachine + "'";
        IDataReader jv_rdr = db.fetchFromDatabase("'Items_Table'", juice_machine, where_juicemachine);
        while (jv_rdr.Read())
        {
            jvp1 = jv_rdr.GetInt32(0);
        }
        jv_rdr.Close();
        jv_rdr = null;

        string[] jm = { "Toggle" };
        string where_juice = "Item='JuiceMachine'";
        IDataReader jm_rdr = db.fetchFromDatabase("'Upgrade_Table'", jm, where_juice);
        while (jm_rdr.Read())
        {
            jv1 = jm_rdr.GetInt32(0);
        }
        jm_rdr.Close();
        jm_rdr = null;

        //Colour of the juice poured in the glasses:-
        if (getJuice() == "J0")
        {
            // Juice ids J0 to J3 each get a fixed pour colour; any other id leaves beachJuiceColor
            // at its default.
            beachJuiceColor = new Color(255f / 255f, 75f / 255f, 120f / 255f, 255f / 255f);
        }
        else if (getJuice() == "J1")
        {
            beachJuiceColor = new Color(255f / 255f, 197f / 255f, 45f / 255f, 255f / 255f);
        }
        else if (getJuice() == "J2")
        {
            beachJuiceColor = new Color(37f / 255f, 34f / 255f, 167f / 255f, 255f / 255f);
        }
        else if (getJuice() == "J3")
        {
            beachJuiceColor = new Color(150f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);
        }

        // Init needs db and levelUnlocked, so it runs last.
        Init();
    }
    /// <summary>
    /// toppingTrays[i] pairs with toppings[i], so the trays must be ordered leaf, lemon, tomato. A
    /// tray is shown only when levelUnlocked reaches that topping's Unlock_Level, and a topping
    /// with no Items_Table row leaves its tray as it was.
    /// </summary>
    void Init()
    {
        string[] columns = { "Lobster", "Octopus", "Leaf", "Lemon", "Tomato" };
        IDataReader Reader = db.fetchFromDatabase("'Current_Items_Table'", columns, null);
        while (Reader.Read())
        {
            _lobster = Reader.GetString(0);
            _octopus = Reader.GetString(1);
            _leaf = Reader.GetString(2);
            _lemon = Reader.GetString(3);
            _tomato = Reader.GetString(4);
        }
        Reader.Close();
        Reader = null;
        // Topping prices feed getDishPrice.
        leafPrice = getPrice(_leaf);
        lemonPrice = getPrice(_lemon);
        tomatoPrice = getPrice(_tomato);

        //To Show The Toppings From Their Unlock Level:-
        string[] toppings = { _leaf, _lemon, _tomato };
        for (int i = 0; i < toppingTrays.Length; i++)
        {
            IDataReader unlock_rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Unlock_Level" }, "Ingredient_Id='" + toppings[i] + "'");
            while (unlock_rdr.Read())
            {
                toppingTrays[i].SetActive(levelUnlocked >= unlock_rdr.GetInt32(0));
            }
            unlock_rdr.Close();
            unlock_rdr = null;
        }

    }
    void setItemsFromDatabase(string tempJuiceMachine, string tempJuice, string tempLobsterGrill,
        string tempLobster, string tempTableTop, string tempOctopusGrill, string tempOctopus,
        string tempCornGrill, string tempCorn, int level)
    {
        // Called once per row read, so with several rows the last call wins.
        juiceMachine = tempJuiceMachine;
        juice = tempJuice;
        lobsterGrill = tempLobsterGrill;
        lobster = tempLobster;
        tableTop = tempTableTop;
        octopusGrill = tempOctopusGrill;
        octopus = tempOctopus;
        cornGrill = tempCornGrill;
        corn = tempCorn;
        level_no = level;
    }
    /// <summary>
    /// Reads customer count, target coins and time for level_no. If no row matches, the fields keep
    /// their earlier values, which are zero on first load.
    /// </summary>
    void setGameTargets()
    {
        string[] columns = { "Customer_No", "Target_Coins", "Level_Time" };
        IDataReader Reader = db.fetchFromDatabase("'Level_Info'", columns, "Level_No=" + level_no);
        while (Reader.Read())
        {
            setTarget(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2));
        }
        Reader.Close();
        Reader = null;

    }
    void setTarget(int cus, int tgt, int ltime)
    {
        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;

    }

    /// <summary>
    /// Builds the level's order list. Each non-null LevelN cell in Order_Management is a
    /// comma-separated list of item ids; for each id, its Item1 to Item4 values from
    /// Ingredient_Table are concatenated, and the results are joined with commas in the same order.
    /// Example: a cell P,Q where P has parts a, b, c, d gives abcd, then a comma, then Q's four
    /// parts.
    /// </summary>
    void setNewProducts()
    {

        string[] columns = { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6",
            "Level7","Level8","Level9","Level10","Level11","Level12","Level13","Level14","Level15","Level16"
        ,"Level17","Level18","Level19","Level20","Level21","Level22","Level23","Level24","Level25","Level26"
        ,"Level27","Level28","Level29","Level30","Level31","Level32","Level33","Level34","Level35","Level36"
        ,"Level37","Level38","Level39","Level40"};
        // Only rows with a value in this level's column come back.
        string where = " Level" + level_no + " IS NOT NULL ";


        IDataReader Reader = db.fetchFromDatabase("Order_Management", columns, where);
        while (Reader.Read())
        {
            // Column index level_no - 1 is this level's cell, so level_no must be between 1 and
            // 40.
            products.Add(Reader.GetString(level_no - 1));
        }
        Reader.Close();
        Reader = null;



        foreach (var item in products.ToArray())
        {
            string[] split = item.Split(',');

            prod1.Clear();
            for (int j = 0; j < split.Length; j++)
            {
                prod1.Add(split[j]);
            }
            for (int k = 0; k < prod1.Count; k++)
            {
                IDataReader Reader2 = null;
                try
                {
                    string where1 = "Item_Id=\"" + prod1[k] + "\"";
                    string[] columns1 = { "Item1", "Item2", "Item3", "Item4" };
                    Reader2 = db.fetchFromDatabase("'Ingredient_Table'",
                        columns1, where1);

                    while (Reader2.Read())
                    {
                        // If one id has several rows, all of them are appended into the same
                        // string.
                        for (int i = 0; i < columns1.Length; i++)
                        {
                            ingredients.Add(Reader2.GetString(i));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is only logged in debug builds; that id then contributes an
                    // empty string.
                    if (Debug.isDebugBuild)
                        Debug.Log(ex.Message);
                }
                finally
                {
                    Reader2.Close();
                    Reader2 = null;
                }

                StringBuilder sb = new StringBuilder();
                foreach (var v in ingredients)
                {
                    sb.Append(v);
                }

                string result = sb.ToString();

                prod2.Add(result);
                // After the last id of the row, prod1String holds the full joined result.
                prod1String = string.Join(",", prod2.ToArray());

                ingredients.Clear();
            }
            productList.Add(prod1String);
            prod1String = null;
            prod2.Clear();
        }
    }


    /// <summary>
    /// Returns the last matching Preparation_Time, or 0 when the id has no row.
    /// </summary>
    int getPreparationTime(string item_id)
    {
        int preparation_time = 0;
        string[] columns = { "Preparation_Time" };
        string where = "Ingredient_Id='" + item_id + "'";
        IDataReader Reader = db.fetchFromDatabase("'Items_Table'", columns, where);
        while (Reader.Read())
        {
            preparation_time = Reader.GetInt32(0);
        }
        Reader.Close();
        Reader = null;
        return preparation_time;
    }

    /// <summary>
    /// Returns the last matching Price, or 0 when the id has no row.
    /// </summary>
    int getPrice(string item_id)
    {
        int price = 0;
        string[] columns = { "Price" };
        string where = "Ingredient_Id='" + item_id + "'";
        IDataReader Reader = db.fetchFromDatabase("'Items_Table'", columns, where);
        while (Reader.Read())
        {
            price = Reader.GetInt32(0);
        }
        Reader.Close();
        Reader = null;
        return price;
    }

	/************ SETERS OR GETTERS ************/

    public int getLevelUnlocked()
    {
        return levelUnlocked;
    }
    public String getJuice()
    {
        return juice;
    }
    public int getJuiceMachine()
    {
        return jv1;
    }
    public int getJuicePortionAtOnce()
    {
        return jvp1;
    }
    public Color getBeachJuiceColor()
    {
        return beachJuiceColor;
    }
    public int getLobsterGrill()
    {
        return lg1;
    }
    public String getLobster()
    {
        return lobster;
    }
    public int getOctopusGrill()
    {
        return og1;
    }
    public String getOctopus()
    {
        return octopus;
    }
    public String getCorn()
    {
        return corn;
    }
    public int getCornMachine()
    {
        return cg1;
    }
    public int getCornPortionAtOnce()
    {
        return cgp1;
    }
    public int getTablePortionAtOnce()
    {
        return tt1;
    }

    public float getSound()
    {
        // Volume comes straight from the PlayerPrefs key CFSound, which is 0 if it was never
        // stored.
        return PlayerPrefs.GetFloat("CFSound");
    }

    public int getLevelNo()
    {
        return level_no;
    }

    public int getCustomers()
    {
        return no_customer;
    }
    public int getTargetCoins()
    {
        return target_Coins;
    }
    public int getGameTime()
    {
        return gameTime;
    }
    public int getJuicePrice()
    {
        return juicePrice;
    }
    public int getLobsterPrice()
    {
        return lobsterPrice;
    }
    public int getOctopusPrice()
    {
        return octopusPrice;
    }
    public int getCornPrice()
    {
        return cornPrice;
    }

    /// <summary>
    /// The current lobster and octopus ids double as sprite names.
    /// </summary>
    public string getLImage()
    {
        return _lobster;
    }
    public string getOImage()
    {
        return _octopus;
    }

    //A Plate's Dish: L Lobster, O Octopus, With E Leaf, M Lemon, B Tomato:-
    public string getDishImage(string dish)
    {
        // Concatenates the id for each letter in order, e.g. OEM gives the octopus, leaf and lemon
        // ids joined. Any other letter adds nothing.
        string image = null;
        foreach (char item in dish)
        {
            image += item == 'L' ? _lobster : item == 'O' ? _octopus : item == 'E' ? _leaf : item == 'M' ? _lemon : item == 'B' ? _tomato : null;
        }
        return image;
    }
    public int getDishPrice(string dish)
    {
        // Sums the price of each letter, so LEB costs lobster plus leaf plus tomato. Other letters
        // add 0, so the empty-plate tag Plates prices to 0.
        int price = 0;
        foreach (char item in dish)
        {
            price += item == 'L' ? lobsterPrice : item == 'O' ? octopusPrice : item == 'E' ? leafPrice : item == 'M' ? lemonPrice : item == 'B' ? tomatoPrice : 0;
        }
        return price;
    }

    public void setLevel(int newLevel, int oldLevel)
    { 
        // Rewrites the Level column of every Current_Items_Table row that holds oldLevel.
        db.updateFieldstoDatabse("'Current_Items_Table'", new string[] { "Level=" + newLevel }, "Level=" +
            oldLevel);
    }

    /// <summary>
	/// Reads the upgrade status after every game over....
	/// </summary>
	/// <param name="currentLevelNo">Current level no.</param>
	/// <param name="totalUnlockedLevels">Total unlocked levels.</param>
	/// <param name="priority">If set to <c>true</c> priority.</param>
	public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority)
    {
        // found, together with the two previous costs, tracks the cheapest affordable candidate.
        // found stays true across passes once any candidate has been seen.
        bool found = false;
        int taskComplete = 0;
        int previousWholeItemsLengthCoins = 0, previousWholeItemsLengthDiamonds = 0;
        // The scan has two phases. The first pass over all five items collects the cheapest
        // affordable eligible one. Then loopCompleted switches to a second phase that starts at
        // itemShownIndex and publishes the first eligible item it lands on.
        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;

        for (int i = 0; i < upgradeItems.Length; i++)
        {

            if (GameOverUpdate.loopCompleted)
            {
                // In the second phase each restart jumps to itemShownIndex; an index past the end
                // wraps to 0 and resets it.
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length)
                    i = GameOverUpdate.itemShownIndex;
                else
                    i = 0;
            }
            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length)
            {
                i = 0;
                GameOverUpdate.itemShownIndex = 0;
            }
            // Every iteration clears the offer keys, so only the details written in the final
            // iteration survive. If no eligible item is reached, the keys end up empty.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);


            string activeIng = null, imageName = null, fullyGrownItem = null;
            int toggleCount = 0, unlockedLevel = 0, coins = 0, diamonds = 0;

            // The last Upgrade_Table row for the item wins. A missing row leaves toggleCount and
            // unlockedLevel at 0, which counts as eligible.
            string[] rows = { "Active_Item", "Toggle", "Unlock_Level", "Fullname" };
            string where = "Item='" + upgradeItems[i] + "'";
            IDataReader Reader = db.fetchFromDatabase("'Upgrade_Table'", rows, where);
            while (Reader.Read())
            {
                activeIng = Reader.GetString(0);
                toggleCount = Reader.GetInt32(1);
                unlockedLevel = Reader.GetInt32(2);
                fullyGrownItem = Reader.GetString(3);
            }
            Reader.Close();
            Reader = null;
            // Eligible means fewer than three upgrades so far and an unlock level within
            // totalUnlockedLevels.
            if (toggleCount < 3 &&unlockedLevel<= totalUnlockedLevels)
            {
                string[] rows3 = { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" };
                string where3 = "Ingredient_Id='" + activeIng + "'";
                IDataReader Reader3 = db.fetchFromDatabase("'Items_Table'", rows3, where3);
                while (Reader3.Read())
                {
                    coins = Reader3.GetInt32(0);
                    diamonds = Reader3.GetInt32(1);
                    imageName = Reader3.GetString(2);
                }
                Reader3.Close();
                Reader3 = null;
                

                // A candidate must be affordable with the stored coin and diamond totals. It
                // replaces the previous one only if neither cost is higher: 100 coins then 80
                // coins replaces, but 90 coins with 5 diamonds after 0 diamonds does not.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds)
                {
                    if (previousWholeItemsLengthCoins == 0 && previousWholeItemsLengthDiamonds == 0)
                    {
                        previousWholeItemsLengthCoins = coins;
                        previousWholeItemsLengthDiamonds = diamonds;
                        found = true;
                        GameOverUpdate.itemShownIndex = i;

                    }

                    else if (diamonds <= previousWholeItemsLengthDiamonds && coins <= previousWholeItemsLengthCoins)
                    {
                        previousWholeItemsLengthCoins = coins;
                        previousWholeItemsLengthDiamonds = diamonds;
                        found = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                }
                // In the second phase the first eligible item ends the scan, and its details are
                // published whether or not it is affordable. When nothing affordable was found,
                // itemShownIndex moves past it so the next game over offers the next item.
                if (GameOverUpdate.loopCompleted)
                {
                    if (found)
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullyGrownItem);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleCount);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        break;
                    }
                    else
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullyGrownItem);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleCount);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = i + 1;
                        break;
                    }
                }
                else if(i>= upgradeItems.Length-1)
                {
                    // End of the first pass on an eligible last item. The loop increment turns -1
                    // into 0, so the scan restarts in the second phase.
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    taskComplete++;
                }

            }
            else if(i== upgradeItems.Length - 1)
            {
                // Each ineligible last item counts one pass; after the fourth, the scan stops and
                // leaves the keys cleared.
                taskComplete++;
                if (taskComplete > 3)
                {
                    break;
                }
                if (GameOverUpdate.loopCompleted)
                {
                    i = -1;
                    GameOverUpdate.itemShownIndex++;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
                else
                {
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
            }
            else if (GameOverUpdate.loopCompleted) {
                // In the second phase an ineligible item moves itemShownIndex on and restarts, so
                // the next iteration jumps there.
                i = -1;
                GameOverUpdate.itemShownIndex++;
                GameOverUpdate.itemUpgradedCountAtIndex = 0;
            } else
            {
                // During the first pass an ineligible item only increments
                // itemUpgradedCountAtIndex; every restart resets it to 0.
                GameOverUpdate.itemUpgradedCountAtIndex++;
                if (GameOverUpdate.loopCompleted)
                {
                    GameOverUpdate.itemShownIndex += 1;
                }
            }
        }
    }
}
