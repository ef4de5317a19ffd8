/*
 * Loads one level's kitchen setup for the grills, pots, bunch and table items from the SQLite
 * database through ConnectDB, exposes it through getters, and picks one upgradeable item for the
 * game-over screen. The enable coroutine reads the current item IDs and level number first,
 * because every later query is keyed on them: level targets, orders, preparation times, prices,
 * portion counts, upgrade toggles and image-name columns. Results are kept in private fields
 * behind a static instance that other scripts read. ReadUpgradeStatus runs on demand, keeps its
 * scan position in GameOverUpdate's static fields between calls and hands its choice to other
 * screens through PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using UnityEngine.SceneManagement;

public class DBTribal : MonoBehaviour {
    /// <summary>
    /// Set by the first DBTribal to wake. Any later instance leaves it unchanged.
    /// </summary>
    public static DBTribal instance;
    /// <summary>
    /// Fetched in LoadingFromDB. Every query method dereferences it, so none may run before the
    /// coroutine has passed that step, and a ConnectDB component must sit on the same GameObject.
    /// </summary>
    ConnectDB db;
    /// <summary>
    /// The plain names are the thirteen current item IDs, read by position 0 to 12. The underscore
    /// names are read again by Init from named columns and only feed the image getters.
    /// </summary>
    string butterMilkPot, butterMilk, fish, fishGrill, tableTop, lemon, coconutBunch, coconut, chicken, chickenGrill, greenChilli, bambooRice, bambooRicePot,
    _fish, _lemon, _chicken, _greenChilli, _bambooRice;
    /// <summary>
    /// fg1, cg1, tt1, bmp1, cbp1 and rpp1 hold Portion_At_Once values from Items_Table, looked up
    /// by current ID. bm1, cb1 and rp1 hold Toggle values from Upgrade_Table, looked up by fixed
    /// item name. Each keeps its previous value when its query finds no row.
    /// </summary>
    int level_no, no_customer, target_Coins, gameTime, butterMilkPrice, fishPrice, chickenPrice, lemonPrice, coconutPrice, greenChilliPrice, bambooRicePrice, fg1, cg1, tt1, bm1, bmp1, cb1, cbp1, rp1, rpp1;
    public string prod1String;
    /// <summary>
    /// Scratch list that setNewProducts fills with one dish's four ingredient columns and clears
    /// after each dish.
    /// </summary>
    public List<string> ingredients;
    /// <summary>
    /// mainLevel and levelUnlocked are both set from the same Main_Table column, so they always
    /// hold the same value after loading.
    /// </summary>
    public int mainLevel, levelUnlocked, fishGrillPrearationTime, chickenGrillPrearationTime, butterMilkPotPreparationTime, coconutBunchPreparationTime, bambooRicePotPreparationTime;
    public GameObject[] plates;
    public GameObject butterMilkHelp;
    /// <summary>
    /// Appended to on each load and never cleared, so re-enabling the component repeats every order
    /// row.
    /// </summary>
    public List<string> products = new List<string>();
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    public List<string> productList = new List<string>();
    /// <summary>
    /// This order is both the scan order of ReadUpgradeStatus and the index space of
    /// GameOverUpdate.itemShownIndex. Seven entries give valid indices 0 to 6.
    /// </summary>
    string[] upgradeItems = new string[7] {"ButterMilkPot", "FishGrill", "TableTop", "CoconutBunch", "ChickenGrill", "GreenChilli", "BambooRicePot"};
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        // Resets the static plate selection to six selected plates whenever a DBTribal wakes,
        // whether or not it becomes instance.
        ItemPlacingTribal.plateSelected = new bool[6] {
            true,
            true,
            true,
            true,
            true,
            true
        };
    }
    void OnEnable() {
        // Runs on every enable, so the whole load repeats each time the component is re-enabled.
        StartCoroutine(LoadingFromDB());
    }
    IEnumerator LoadingFromDB() {
        // In build index 0 the load waits 0.1 seconds, then one more frame in every scene.
        if (SceneManager.GetActiveScene().buildIndex == 0) {
            yield return new WaitForSeconds(0.1f);
        }
        yield return 0;
        db = this.gameObject.GetComponent<ConnectDB>();
        string[] fil = new string[] {
        };
        // With an empty column list, the row is read by position. Columns 0 to 12 must be the item
        // IDs in setItemsFromDatabase's order and column 13 the level number, read as a 16-bit
        // integer. With several rows, the last one wins.
        IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (reader.Read()) {
            setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5),
                reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12), reader.GetInt16(13));
        }
        reader.Close();
        reader = null;
        // Must follow the row read, since both calls use level_no and the lookups below use the
        // item IDs just stored.
        setGameTargets();
        setNewProducts();



        // An ID with no Items_Table row gives 0 for its time or price.
        fishGrillPrearationTime = getPreparationTime(fishGrill);
        chickenGrillPrearationTime = getPreparationTime(chickenGrill);
        butterMilkPotPreparationTime = getPreparationTime(butterMilkPot);
        coconutBunchPreparationTime = getPreparationTime(coconutBunch);
        bambooRicePotPreparationTime = getPreparationTime(bambooRicePot);

        butterMilkPrice = getPrice(butterMilk);
        fishPrice = getPrice(fish);
        chickenPrice = getPrice(chicken);
        lemonPrice = getPrice(lemon);
        coconutPrice = getPrice(coconut);
        greenChilliPrice = getPrice(greenChilli);
        bambooRicePrice = getPrice(bambooRice);


        // Reads the unlocked-level count once and stores it in both fields. The last row wins, and
        // an empty table leaves both unchanged.
        IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new[] {"Level_Unlocked"}, null);
        while (reader3.Read()) {
            mainLevel = reader3.GetInt32(0);
            levelUnlocked = reader3.GetInt32(0);
        }
        reader3.Close();
        reader3 = null;


        // Portion counts for the grills, table, pot and bunch are keyed on the current item IDs,
        // so they follow whatever item is active for each slot.
        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + fishGrill + "'");
        while (rdr.Read()) {
            fg1 = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;


        IDataReader rdr1 = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + chickenGrill + "'");
        while (rdr1.Read()) {
            cg1 = rdr1.GetInt32(0);
        }
        rdr1.Close();
        rdr1 = null;

        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + tableTop + "'");
        while (rdr3.Read()) {
            tt1 = rdr3.GetInt32(0);
        }
        rdr3.Close();
        rdr3 = null;
        // Toggles are keyed on the fixed slot names that ReadUpgradeStatus also scans, not on the
        // current IDs.
        IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", new[]
            { "Toggle" }, "Item='" + "ButterMilkPot" + "'");
        while (rdr4.Read()) {
            bm1 = rdr4.GetInt32(0);
        }
        rdr4.Close();
        rdr4 = null;

        IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new[]
            { "Portion_At_Once" }, "Ingredient_Id='" + butterMilkPot + "'");
        while (rdr5.Read()) {
            bmp1 = rdr5.GetInt32(0);
        }
        rdr5.Close();
        rdr5 = null;
        IDataReader rdr6 = db.fetchFromDatabase("'Upgrade_Table'", new[]
            { "Toggle" }, "Item='" + "CoconutBunch" + "'");
        while (rdr6.Read()) {
            cb1 = rdr6.GetInt32(0);
        }
        rdr6.Close();
        rdr6 = null;

        IDataReader rdr7 = db.fetchFromDatabase("'Items_Table'", new[]
            { "Portion_At_Once" }, "Ingredient_Id='" + coconutBunch + "'");
        while (rdr7.Read()) {
            cbp1 = rdr7.GetInt32(0);
        }
        rdr7.Close();
        rdr7 = null;
        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new[]
            { "Toggle" }, "Item='" + "BambooRicePot" + "'");
        while (rdr8.Read()) {
            rp1 = rdr8.GetInt32(0);
        }
        rdr8.Close();
        rdr8 = null;

        IDataReader rdr9 = db.fetchFromDatabase("'Items_Table'", new[]
            { "Portion_At_Once" }, "Ingredient_Id='" + bambooRicePot + "'");
        while (rdr9.Read()) {
            rpp1 = rdr9.GetInt32(0);
        }
        rdr9.Close();
        rdr9 = null;
        // Runs last and only reads the image-name columns.
        Init();
    }
    /// <summary>
    /// Reads five named columns of the current-items row. The last row wins, and with no row the
    /// fields keep their old values (null on first load), so the image getters then concatenate
    /// nothing for them.
    /// </summary>
    void Init() {

        IDataReader reader2 = db.fetchFromDatabase("'Current_Items_Table'", new[] {
                    "Fish", "Lemon", "Chicken", "GreenChilli", "BambooRice"
                }, null);
        while (reader2.Read()) {
            _fish = reader2.GetString(0);
            _lemon = reader2.GetString(1);
            _chicken = reader2.GetString(2);
            _greenChilli = reader2.GetString(3);
            _bambooRice = reader2.GetString(4);
        }
        reader2.Close();
        reader2 = null;
    }

    /// <summary>
    /// Plain assignment, called once per row in LoadingFromDB, so only the last row's values
    /// remain.
    /// </summary>
    public void setItemsFromDatabase(string tempButterMilkPot, string tempButterMilk, string tempFish, string tempFishGrill,
        string tempTableTop, string tempLemon, string tempCoconutBunch, string tempCoconut, string tempChicken, string tempChickenGrill,
        string tempGreenChilli, string tempBambooRice, string tempBambooRicePot, int level) {
        butterMilkPot = tempButterMilkPot;
        butterMilk = tempButterMilk;
        fish = tempFish;
        fishGrill = tempFishGrill;
        tableTop = tempTableTop;
        lemon = tempLemon;
        coconutBunch = tempCoconutBunch;
        coconut = tempCoconut;
        chicken = tempChicken;
        chickenGrill = tempChickenGrill;
        greenChilli = tempGreenChilli;
        bambooRice = tempBambooRice;
        bambooRicePot = tempBambooRicePot;
        level_no = level;
    }

    public void setGameTargets() {
        // level_no is an int, so the condition is numeric, for example Level_No=4. With no
        // matching row, the targets keep their previous values.
        IDataReader reader = db.fetchFromDatabase("'Level_Info'", new[]
            { "Customer_No", "Target_Coins", "Level_Time" }, "Level_No=" + level_no);
        while (reader.Read()) {
            // int cus, int tgt, int ltime
            setTarget(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
        }
        reader.Close();
        reader = null;

    }

    public void setTarget(int cus, int tgt, int ltime) {
        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;
    }

    /// <summary>
    /// For level_no 4, rows with a non-null Level4 are kept and column index 3 is read. For a row
    /// "Dish01,Dish02" whose ingredients are A, B, C, D and E, F, G, H, productList gains
    /// "ABCD,EFGH".
    /// </summary>
    public void setNewProducts() {
        string[] level = new string[] {
                    "Level1", "Level2", "Level3", "Level4", "Level5",
        "Level6", "Level7", "Level8", "Level9", "Level10",
        "Level11", "Level12", "Level13", "Level14", "Level15",
        "Level16", "Level17", "Level18", "Level19", "Level20",
        "Level21", "Level22", "Level23", "Level24", "Level25",
        "Level26", "Level27", "Level28", "Level29", "Level30",
        "Level31", "Level32", "Level33", "Level34", "Level35",
        "Level36", "Level37", "Level38", "Level39", "Level40"
                };
        string temp = " Level" + level_no + " IS NOT NULL ";

        IDataReader reader = db.fetchFromDatabase("Order_Management", level, temp);

        while (reader.Read()) {
            // The index is level_no − 1 because the column array starts at Level1. A level above
            // 40 has no column in it.
            products.Add(reader.GetString(level_no - 1));
        }
        reader.Close();
        reader = null;

        foreach (string prodList in products.ToArray()) {
            string[] items = prodList.Split(',');
            // prod1 is rebuilt from the split for each row, and Split always yields at least one
            // element, so each row runs at least one lookup.
            prod1.Clear();

            for (int i = 0; i < items.Length; i++) {
                prod1.Add(items[i]);
            }
            for (int i = 0; i < prod1.Count; i++) {
                IDataReader rdr = null;
                try {
                    // The ID is wrapped in double quotes inside the condition, for example
                    // Item_Id="Dish01".
                    string wclause = "Item_Id=" + "\"" + prod1[i] + "\"";
                    rdr = db.fetchFromDatabase("'Ingredient_Table'",
                        new[] {
                                "Item1",
                                "Item2",
                                "Item3",
                                "Item4"
                            }, wclause);

                    while (rdr.Read()) {
                        // All four ingredient columns of every matching row are appended. Several
                        // rows for one dish ID merge into one string.
                        for (int p = 0; p < 4; p++) {
                            ingredients.Add(rdr.GetString(p));

                        }
                    }
                } catch (System.Exception ex) {
                    if (Debug.isDebugBuild) {
                        Debug.Log(ex.Message);
                    }
                } finally {
                    // When fetchFromDatabase throws, rdr is still null, and this check keeps
                    // finally from throwing a second time.
                    if (rdr != null) {
                        rdr.Close();
                    }
                    rdr = null;

                }

                StringBuilder sb = new StringBuilder();
                foreach (string item in ingredients) {
                    sb.Append(item);
                }
                string result = sb.ToString();

                prod2.Add(result);

                // Rebuilt after every dish, so once the last dish is done it holds the full row
                // joined with commas.
                prod1String = string.Join(",", prod2.ToArray());

                ingredients.Clear();
            }

            // Then cleared with prod2 so the next row starts without this row's dishes.
            productList.Add(prod1String);
            prod1String = null;
            prod2.Clear();

        }

    }

    /// <summary>
    /// Returns Preparation_Time from the last matching Items_Table row, or 0 when the ID is
    /// unknown.
    /// </summary>
    public int getPreparationTime(string item_id) {
        int time = 0;
        IDataReader reader = db.fetchFromDatabase("'Items_Table'", new[] { "Preparation_Time" }, "Ingredient_Id='" + item_id + "'");
        while (reader.Read()) {
            time = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;

        return time;
    }

    /// <summary>
    /// Same query pattern for Price, also 0 for an unknown ID.
    /// </summary>
    public int getPrice(string item_id) {
        int price = 0;
        IDataReader reader = db.fetchFromDatabase("'Items_Table'", new[] { "Price" }, "Ingredient_Id='" + item_id + "'");
        while (reader.Read()) {
            price = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;

        return price;
    }


    #region

    /*	Above code is for getting Items from Database
     * Functions below this code is for set and get functions */

    public int getLevelUnlocked() {
        return levelUnlocked;
    }

    public string getButterMilk() {
        return butterMilk;
    }

    public int getButterMilkPot() {
        return bm1;
    }

    public int getButterMilkPortionAtOnce() {
        return bmp1;
    }

    public string getCoconut() {
        return coconut;
    }

    public int getCoconutBunch() {
        return cb1;
    }

    public int getCoconutPortionAtOnce() {
        return cbp1;
    }

    public string getBambooRice() {
        return bambooRice;
    }

    public int getBambooRicePot() {
        return rp1;
    }

    public int getBambooRicePortionAtOnce() {
        return rpp1;
    }

    public string getFish() {
        return fish;
    }

    public int getFishGrill() {
        return fg1;
    }

    public string getChicken() {
        return chicken;
    }

    public int getChickenGrill() {
        return cg1;
    }

    public int getTablePortionAtOnce() {
        return tt1;
    }

    public float getSound()
    {
        // PlayerPrefs.GetFloat returns 0 when the key was never written.
        return PlayerPrefs.GetFloat("CFSound");

    }

    public int getLevelNo() {
        return level_no;
    }

    public int getCustomers() {
        return no_customer;
    }

    public int getTargetCoins() {
        return target_Coins;
    }

    public int getGameTime() {
        return gameTime;
    }

    public int getButterMilkPrice() {
        return butterMilkPrice;
    }

    public int getFishPrice() {
        return fishPrice;
    }

    public int getChickenPrice() {
        return chickenPrice;
    }

    public int getLemonPrice() {
        return lemonPrice;
    }

    public int getCoconutPrice() {
        return coconutPrice;
    }

    public int getGreenChilliPrice() {
        return greenChilliPrice;
    }

    public int getBambooRicePrice() {
        return bambooRicePrice;
    }

    /// <summary>
    /// Each image getter returns a base name (fish, chicken or bamboo rice) optionally followed by
    /// lemon and then green chilli, in that order. For example, getCLGImage is chicken + lemon +
    /// green chilli, so callers must build keys in the same order.
    /// </summary>
    public string getLImage() {
        return _lemon;
    }

    public string getGImage() {
        return _greenChilli;
    }

    public string getLGImage() {
        return _lemon + _greenChilli;
    }

    public string getFImage() {
        return _fish;
    }

    public string getFLImage() {
        return _fish + _lemon;
    }

    public string getFGImage() {
        return _fish + _greenChilli;
    }

    public string getFLGImage() {
        return _fish + _lemon + _greenChilli;
    }

    public string getCImage() {
        return _chicken;
    }

    public string getCLImage() {
        return _chicken + _lemon;
    }

    public string getCGImage() {
        return _chicken + _greenChilli;
    }

    public string getCLGImage() {
        return _chicken + _lemon + _greenChilli;
    }

    public string getRImage() {
        return _bambooRice;
    }

    public string getRLImage() {
        return _bambooRice + _lemon;
    }

    public string getRGImage() {
        return _bambooRice + _greenChilli;
    }

    public string getRLGImage() {
        return _bambooRice + _lemon + _greenChilli;
    }

    /// <summary>
    /// Moves rows at oldLevel to newLevel in the database only. level_no here keeps the old value
    /// until the next enable reloads.
    /// </summary>
    public void setLevel(int newLevel, int oldLevel) {
        db.updateFieldstoDatabse("'Current_Items_Table'", new[] {
                    "Level=" + newLevel
                }, "Level=" + oldLevel);
    }

    /*	Above code is for get and set functions which are the functions
     * to get items from database as mentioned above */

    #endregion

    #region

    /*	#################################################################
     * 		Above are all the functions required to get items from database
     *  	This function below is for getting upgrade status of each item so 
     * 	that in Game Over Menu we can display all items which are upgradable in the 
     * 	bottom bar
     * 	#########################################################################*/

    public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority) {
        // Becomes true once this call records an affordable item.
        bool cantargetOtherItem = false;
        // Counts arrivals at the last item. The scan gives up once the count passes 3 at a
        // non-upgradeable last item.
        int count = 0;
        int minCoins = 0;
        int minDiamonds = 0;

        GameOverUpdate.loopCompleted = false; //No Need to shift so shifting created unexpected behaviour so solved it using this bool
        // itemShownIndex is not reset, so a call with no affordable item starts its second pass
        // where the previous call left off.
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1; //Used to keep track of updatable item length
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            // On the second pass, the loop jumps to the stored index. A value equal to the array
            // length is wrapped to 0 by the next check.
            if (GameOverUpdate.loopCompleted) {
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) {
                    i = GameOverUpdate.itemShownIndex; //Assigning Start Index
                } else {
                    i = 0; //When upgradable item index cant exceed length it will be reset to 0 
                }
            }

            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
                i = 0; //When upgradable item index cant exceed length it will be reset to 0
                GameOverUpdate.itemShownIndex = 0;
            }


            // Cleared on every iteration, so a loop that ends without a break leaves all six keys
            // empty or 0.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0); //Returns  (0-3)
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty); //Returns Item Image Name
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0); //Returns the required coins to upgrade th item
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0); //Returns the required diamonds to upgrade th item
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty); //Returns the full name of the item

            //Local Variables to get the Values from Database
            string itemID = null;
            string itemImageName = null;
            string fullName = null;
            int toggle = 0;
            int unlockLevel = 0;
            int coins = 0;
            int diamonds = 0;


            // With no Upgrade_Table row, toggle and unlockLevel stay 0 and itemID stays null.
            IDataReader reader3 = this.db.fetchFromDatabase("'Upgrade_Table'", new[] {
                        "Active_Item", "Toggle", "Unlock_Level", "Fullname"
                    }, "Item='" + upgradeItems[i] + "'");
            while (reader3.Read()) {
                itemID = reader3.GetString(0);
                toggle = reader3.GetInt32(1);
                unlockLevel = reader3.GetInt32(2);
                fullName = reader3.GetString(3);
            }
            reader3.Close();
            reader3 = null;



            // For example, Toggle 2 with Unlock_Level 5 qualifies when totalUnlockedLevels is 5 or
            // more, while Toggle 3 never qualifies.
            if (toggle < 3 && unlockLevel <= totalUnlockedLevels) //Condition for Upgradable Items
            {
                IDataReader reader = this.db.fetchFromDatabase("'Items_Table'", new[] {
                            "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name"
                        }, "Ingredient_Id='" + itemID + "'");
                while (reader.Read()) {
                    coins = reader.GetInt32(0);
                    diamonds = reader.GetInt32(1);
                    itemImageName = reader.GetString(2);
                }
                reader.Close();
                reader = null;

                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds) {
                    // During the first pass count is 0, so while the recorded diamond cost is
                    // still 0, every affordable item replaces the record whatever its coin cost.
                    // FishGrill at 50/0 followed by CoconutBunch at 80/0 leaves itemShownIndex at
                    // 3. Once the record has diamonds above 0, an item replaces it only when
                    // neither its coins nor its diamonds exceed the record.
                    if (count == 0 && minDiamonds == 0) {
                        minCoins = coins;
                        minDiamonds = diamonds;
                        cantargetOtherItem = true;
                        GameOverUpdate.itemShownIndex = i;
                    } else if (diamonds <= minDiamonds && coins <= minCoins) {
                        minCoins = coins;
                        minDiamonds = diamonds;
                        cantargetOtherItem = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                }

                // On the second pass, the item at the jumped-to index is written to the keys and
                // the loop ends. If this call recorded nothing affordable, itemShownIndex moves
                // one past it so the next call offers a different item.
                if (GameOverUpdate.loopCompleted) {
                    if (cantargetOtherItem) {

                        PlayerPrefs.SetString("CFUpgradeItemImageName", itemImageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        break;
                    } else {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", itemImageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = i + 1;
                        break;
                    }
                } else {
                    // End of the first pass. Setting i to −1 makes the increment give 0, and the
                    // top of the loop then jumps to itemShownIndex.
                    if (i >= upgradeItems.Length - 1) {
                        i = -1;
                        GameOverUpdate.loopCompleted = true;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                        count++;
                    }


                }
            } else {
                // A non-upgradeable last item ends a pass. After the fourth arrival the loop
                // stops; otherwise it either starts the second pass or, if already in it, advances
                // itemShownIndex and restarts.
                if (i == upgradeItems.Length - 1) {
                    count++;
                    if (count > 3) {
                        break;
                    }

                    if (GameOverUpdate.loopCompleted) {
                        i = -1;
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;

                    } else {
                        i = -1;
                        GameOverUpdate.loopCompleted = true;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    }

                } else {
                    // On the second pass, each non-upgradeable item pushes itemShownIndex forward
                    // one step and restarts at that index. This walks through the items until an
                    // upgradeable one is found or the index wraps to 0.
                    if (GameOverUpdate.loopCompleted) {

                        i = -1;
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;


                    } else {
                        // On the first pass, non-upgradeable items are only counted in
                        // GameOverUpdate.itemUpgradedCountAtIndex.
                        GameOverUpdate.itemUpgradedCountAtIndex = GameOverUpdate.itemUpgradedCountAtIndex + 1;
                        if (GameOverUpdate.loopCompleted) {
                            GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;

                        }

                    }


                }
            }
        }
    }


    #endregion
}
