/*
 * Loads a chocolate level's setup from a database through the ConnectDB component on the same
 * GameObject and exposes it through getters. When enabled, a coroutine reads the current item ids
 * and level number. It then reads level targets, the level's product recipes, preparation times,
 * prices, portion counts and upgrade toggles, and finally Init reads the image item names and
 * calls unlockedNewItems to show stations and set their sprites from asset bundle entry 8. Getters
 * read before that sequence finishes return default values. Coins, diamonds and audio settings
 * live in PlayerPrefs, and ReadUpgradeStatus picks an upgrade offer using static state shared with
 * GameOverUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DBChocolate : MonoBehaviour {
    /// <summary>
    /// Set by Awake only while still null, so the first instance to wake keeps it and later
    /// instances never replace it.
    /// </summary>
    public static DBChocolate instance;
    /// <summary>
    /// Filled by unlockedNewItems with the Unlock_Level of each id in unlock, at the same index;
    /// the getters read index 0 as gelatin, 1 as color, 2 as strawberry, 3 as kiwi and 4 as cotton
    /// candy, and an id without a row leaves 0 there.
    /// </summary>
    private int[] unlockLevel = new int[5];
    /// <summary>
    /// Lookup keys for unlockLevel; their order must stay in step with the fixed index each
    /// getUnlockLevel getter reads.
    /// </summary>
    private string[] unlock = { "G0", "C0", "T0", "K0", "N0" };

    ConnectDB db;
    /******     ITEM ID     ******/
    string juiceMachine;
    /// <summary>
    /// These ids are copied from one Current_items_Table row by setItemsFromDatabase; they serve as
    /// Ingredient_Id keys into Items_Table, and several also as sprite names in asset bundle entry
    /// 8.
    /// </summary>
    string juice;
    string chocolatePan;
    string freezer;
    string butter;
    string tableTop;
    string strawberry;
    string kiwi;
    string candyPan;
    string gelatin;
    string sugar;
    string color;
    string chocoPowder;
    string cottonCandyMachine;
    string cottonCandy;

    /******     VALUES      ******/
    int level_no;
    /// <summary>
    /// Targets read from Level_Info for the current level and returned by getCustomers,
    /// getTargetCoins and getGameTime.
    /// </summary>
    int no_customer;
    int target_Coins;
    int gameTime;

    /// <summary>
    /// Unit prices from the Price column of Items_Table for the current ids, filled during loading;
    /// an id without a row gives 0.
    /// </summary>
    int juicePrice;
    int butterPrice;
    int strawberryPrice;
    int kiwiPrice;
    int gelatinPrice;
    int sugarPrice;
    int colorPrice;
    int chocoPowderPrice;
    int cottonCandyPrice;

    /// <summary>
    /// Scratch value for setNewProducts: the comma-joined ingredient strings of the product being
    /// built, rebuilt after each item and reset to null once copied into productList.
    /// </summary>
    public string prod1String;
    /// <summary>
    /// Holds Item1 to Item3 of one Ingredient_Table lookup at a time; setNewProducts fills it,
    /// concatenates it and clears it again for each item.
    /// </summary>
    public List<string> ingredients;
    /// <summary>
    /// Both start as Level_Unlocked from Main_Table; setMainLevel later re-reads only mainLevel,
    /// while unlockedNewItems uses levelUnlocked to decide which stations appear.
    /// </summary>
    public int mainLevel, levelUnlocked;
    /// <summary>
    /// Preparation_Time values from Items_Table for the current machine and pan ids, 0 when no row
    /// matches.
    /// </summary>
    public int juicePreparationTim, cottonCandyMachinePreparationTime, chocolatePanPrearationTime, candyPanPrearationTime, fridgePreparationTime;
    /// <summary>
    /// Used by count: the first tt1 table-top locks are hidden and the first hp1 chocolate pans and
    /// cp1 candy pans are activated, so the pan arrays need at least as many entries as those
    /// portion counts.
    /// </summary>
    public GameObject[] tableTopLockObj,chocolatePanPosition,candyPanPosition;
    public GameObject juiceMachineObj, butterTrayObj, gelatinTrayObj, strawberryObj, kiwiObj, sugarObj, freezerObj, colorObj, chocoPowderObj, cottonCandyMachineObj,coin,diamond;
    public GameObject[] plates;

    //Items in Grid for replacing items
    string _juice;
    /// <summary>
    /// The underscore fields come from Current_Items_Table in Init and are read only by the image
    /// getters, which return them alone or joined in a fixed order.
    /// </summary>
    string _juiceMachine;
    string _butter;
    string _strawberry;
    string _kiwi;
    string _gelatin;
    string _curry;
    string _sugar;
    string _color;
    string _chocoPowder;
    string _cottonCandyMachine;
    string _cottonCandy;

    //Accquired
    int diamonds, jm1, jp1, hp1, cp1, nm1, np1, tt1, fm1, fp1, cs, colors;

    //LIST OF ITEM FOR MENU FIND
    public List<string> products = new List<string>();

    /// <summary>
    /// prod1 holds the comma-split item ids of the product being processed, prod2 the concatenated
    /// ingredient string of each of those items, and productList one comma-joined entry per
    /// product, in the same order as products.
    /// </summary>
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    public List<string> productList = new List<string>();
    /// <summary>
    /// Fixed order in which ReadUpgradeStatus scans Upgrade_Table rows;
    /// GameOverUpdate.itemShownIndex is an index into this array.
    /// </summary>
    private string[] upgradeItems = { "JuiceMachine", "ChocolatePan", "Freezer", "TableTop", "CandyPan", "CottonCandyMachine" };
    

    void Awake() {
        if (instance == null) {
            instance = this;
        }
        // Marks all six plates as selected again each time this component wakes.
        ItemPlacingChocolate.plateSelected = new bool[] { true, true, true, true, true, true };
    }
    void OnEnable() {
        // Loading runs on every enable, not only the first.
        StartCoroutine(LoadingFromDB());
    }
    IEnumerator LoadingFromDB() {
        // In the scene with build index 0, loading first waits 0.1 seconds; in every scene it then
        // waits one more frame before touching the database.
        if (SceneManager.GetActiveScene().buildIndex == 0)
            yield return new WaitForSeconds(0.1f);
        yield return 0;
        // The ConnectDB component must sit on the same GameObject, because every later query goes
        // through db.
        db = gameObject.GetComponent<ConnectDB>();
        string[] fil = new string[] { };
        // No field names are passed and columns are read by position, so the table's column order
        // must match setItemsFromDatabase: juice, juice machine, butter, sugar, choco powder,
        // chocolate pan, freezer, table top, gelatin, colors, candy pan, strawberry, kiwi, cotton
        // candy, cotton candy machine, then the level as a 16-bit value. With several rows the
        // last one read wins.
        IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (reader.Read()) {
            setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12), reader.GetString(13), reader.GetString(14), reader.GetInt16(15));
        }
        reader.Close();
        reader = null;
        // These two calls need level_no from the row above, and the lookups below need the item
        // ids, so this order must be kept.
        setGameTargets();
        setNewProducts();
        juicePreparationTim = getPreparationTime(juiceMachine);
        cottonCandyMachinePreparationTime = getPreparationTime(cottonCandyMachine);
        chocolatePanPrearationTime = getPreparationTime(chocolatePan);
        candyPanPrearationTime = getPreparationTime(candyPan);
        fridgePreparationTime = getPreparationTime(freezer);

        juicePrice = getPrice(juice);
        butterPrice = getPrice(butter);
        strawberryPrice = getPrice(strawberry);
        kiwiPrice = getPrice(kiwi);
        gelatinPrice = getPrice(gelatin);
        sugarPrice = getPrice(sugar);
        colorPrice = getPrice(color);
        chocoPowderPrice = getPrice(chocoPowder);
        cottonCandyPrice = getPrice(cottonCandy);

        // Main_Table is read without a condition; if it holds several rows, the last
        // Level_Unlocked read is kept.
        string[] fil1 = { "Level_Unlocked" };
        IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", fil1, null);
        while (reader3.Read()) {
            mainLevel = reader3.GetInt32(0);
            levelUnlocked = reader3.GetInt32(0);
        }
        reader3.Close();
        reader3 = null;
        // On level 1, until the PlayerPrefs flag ChocolateDemoCompleted is 1, the butter tray's
        // collider and NewHelp's dustbin are switched off.
        if (levelUnlocked == 1 && PlayerPrefs.GetInt("ChocolateDemoCompleted") != 1) {
            butterTrayObj.GetComponent<BoxCollider>().enabled = false;
            NewHelp.instance.dustbinObj.enabled = false;
        }
        // Each station's Portion_At_Once for its current id goes into its own field (hp1 for the
        // chocolate pan here); a missing row leaves the field at its earlier value, 0 on first
        // load.
        fil = new string[] { "Portion_At_Once" };
        string condition = "Ingredient_Id='" + chocolatePan + "'";
        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", fil, condition);
        while (rdr.Read()) {
            hp1 = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;

        string[] fil9 = { "Portion_At_Once" };
        string condition9 = "Ingredient_Id='" + candyPan + "'";
        IDataReader rdr9 = db.fetchFromDatabase("'Items_Table'", fil9, condition9);
        while (rdr9.Read()) {
            cp1 = rdr9.GetInt32(0);
        }
        rdr9.Close();
        rdr9 = null;

        string[] fil10 = { "Portion_At_Once" };
        string condition10 = "Ingredient_Id='" + freezer + "'";
        IDataReader rdr10 = db.fetchFromDatabase("'Items_Table'", fil10, condition10);
        while (rdr10.Read()) {
            fp1 = rdr10.GetInt32(0);
        }
        rdr10.Close();
        rdr10 = null;

        string[] fil3 = { "Portion_At_Once" };
        string condition3 = "Ingredient_Id='" + tableTop + "'";
        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", fil3, condition3);
        while (rdr3.Read()) {
            tt1 = rdr3.GetInt32(0);
        }
        rdr3.Close();
        rdr3 = null;

        // Toggle values are looked up in Upgrade_Table by item name rather than by id: nm1 for the
        // cotton candy machine, colors for colors, and jm1 further down.
        string[] fil4 = { "Toggle" };
        string condition4 = "Item='CottonCandyMachine'";
        IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", fil4, condition4);
        while (rdr4.Read()) {
            nm1 = rdr4.GetInt32(0);
        }
        rdr4.Close();
        rdr4 = null;

        string[] fil11 = { "Toggle" };
        string condition11 = "Item='Colors'";
        IDataReader rdr11 = db.fetchFromDatabase("'Upgrade_Table'", fil11, condition11);
        while (rdr11.Read()) {
            colors = rdr11.GetInt32(0);
        }
        rdr11.Close();
        rdr11 = null;

        string[] fil5 = { "Portion_At_Once" };
        string condition5 = "Ingredient_Id='" + cottonCandyMachine + "'";
        IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", fil5, condition5);
        while (rdr5.Read()) {
            np1 = rdr5.GetInt32(0);
        }
        rdr5.Close();
        rdr5 = null;

        string[] fil6 = { "Portion_At_Once" };
        string condition6 = "Ingredient_Id='" + juiceMachine + "'";
        IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", fil6, condition6);
        while (rdr6.Read()) {
            jp1 = rdr6.GetInt32(0);
        }
        rdr6.Close();
        rdr6 = null;

        string[] fil8 = { "Toggle" };
        string condition8 = "Item='juiceMachine'";
        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", fil8, condition8);
        while (rdr8.Read()) {
            jm1 = rdr8.GetInt32(0);
        }
        rdr8.Close();
        rdr8 = null;
        // The juice machine sprite is set here and again in unlockedNewItems, both times by the
        // juice machine id.
        juiceMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(juiceMachine);
        // Init must run last because unlockedNewItems reads tt1, hp1, cp1 and levelUnlocked, all
        // filled above.
        Init();
    }

    /// <summary>
    /// Reads the ids used for ingredient images, then shows the stations for the unlocked level. If
    /// Current_Items_Table has no row, the underscore fields stay null and the image getters return
    /// null, or joins in which null parts count as empty.
    /// </summary>
    private void Init() {
        string[] fil2 = { "Juice", "Butter", "Sugar", "ChocoPowder", "Gelatin", "Colors", "Strawberry", "Kiwi", "CottonCandy", "CottonCandyMachine" };
        IDataReader rdr2 = db.fetchFromDatabase("'Current_Items_Table'", fil2, null);
        while (rdr2.Read()) {
            _juice = rdr2.GetString(0);
            _butter = rdr2.GetString(1);
            _sugar = rdr2.GetString(2);
            _chocoPowder = rdr2.GetString(3);
            _gelatin = rdr2.GetString(4);
            _color = rdr2.GetString(5);
            _strawberry = rdr2.GetString(6);
            _kiwi = rdr2.GetString(7);
            _cottonCandy = rdr2.GetString(8);
            _cottonCandyMachine = rdr2.GetString(9);
        }
        rdr2.Close();
        rdr2 = null;

        // Compares unlock levels against levelUnlocked from Main_Table, not against level_no.
        unlockedNewItems(levelUnlocked);
    }
    public void setItemsFromDatabase(string tempjuice, string tempjuiceMachine, string tempButter, string tempSugar, string tempChocoPowder, string tempChocolatePan, string tempFreezer, string tempTableTop, string tempGelatin, string tempColors, string tempCandyPan, string tempStrawberry, string tempKiwi, string tempCottonCandy, string tempCottonCandyMachine, int level) {

        juice = tempjuice;
        juiceMachine = tempjuiceMachine;
        butter = tempButter;
        sugar = tempSugar;
        chocoPowder = tempChocoPowder;
        chocolatePan = tempChocolatePan;
        freezer = tempFreezer;
        tableTop = tempTableTop;
        gelatin = tempGelatin;
        color = tempColors;
        candyPan = tempCandyPan;
        strawberry = tempStrawberry;
        kiwi = tempKiwi;
        cottonCandy = tempCottonCandy;
        cottonCandyMachine = tempCottonCandyMachine;

        level_no = level;
    }
    /// <summary>
    /// Reads Customer_No, Target_Coins and Level_Time for level_no from Level_Info; with no
    /// matching row the targets keep their earlier values, and with several rows the last wins.
    /// </summary>
    public void setGameTargets() {
        string[] fil = { "Customer_No", "Target_Coins", "Level_Time" };
        string condition = "Level_No=" + level_no;
        IDataReader reader = db.fetchFromDatabase("'Level_Info'", fil, condition);
        while (reader.Read()) {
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
    /// Builds productList from the Order_Management column for the current level. The field list
    /// names Level1 to Level40 in order, so the column for level_no sits at index level_no - 1, and
    /// level_no must be 1 to 40. Each non-null cell is a comma-separated list of item ids. Each id
    /// is replaced by its Item1, Item2 and Item3 from Ingredient_Table run together, and the
    /// results are rejoined with commas: for a cell "A,B" where A has x, y, z and B has p, q, r,
    /// productList gets "xyz,pqr".
    /// </summary>
    public void setNewProducts() {
        string[] fil = { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10"
                                ,"Level11","Level12","Level13","Level14","Level15","Level16","Level17","Level18","Level19","Level20"
                                ,"Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30"
                                ,"Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};
        string condition = " Level" + level_no + " IS NOT NULL ";
        IDataReader reader = db.fetchFromDatabase("Order_Management", fil, condition);
        while (reader.Read()) {
            products.Add(reader.GetString(level_no - 1));
        }
        reader.Close();
        reader = null;
        
        // The loop iterates over a snapshot of products; products keeps the raw strings and
        // productList the converted ones at matching positions.
        foreach (string productString1 in products.ToArray()) {
            string[] ing = productString1.Split(',');
            
            prod1.Clear();
            for (int i = 0; i < ing.Length; i++) {
                prod1.Add(ing[i]);
            }
            for (int i = 0; i < prod1.Count; i++) {

                IDataReader rdr = null;
                try {
                    string where = "Item_Id=\"" + prod1[i] + "\"";
                    // If no row matches, ingredients stays empty and an empty string is added to
                    // prod2 for this item; if several rows match, all their items are run
                    // together.
                    rdr = db.fetchFromDatabase("'Ingredient_Table'", new string[] { "Item1", "Item2", "Item3" }, where);
                    while (rdr.Read()) {
                        for (int j = 0; j < 3; j++) {
                            ingredients.Add(rdr.GetString(j));
                        }
                    }
                }
                catch (System.Exception e) {
                    // Exceptions from the lookup are logged only in debug builds and are otherwise
                    // dropped.
                    if (Debug.isDebugBuild) {
                        Debug.Log(e.Message);
                    }
                }
                finally {
                    rdr.Close();
                    rdr = null;
                }
                StringBuilder ingredientsList = new StringBuilder();
                foreach (string s in ingredients) {
                    ingredientsList.Append(s);
                }
                string ss = ingredientsList.ToString();
                prod2.Add(ss);
                // Rejoined after every item, so when the inner loop ends this holds all items of
                // the product; Split always yields at least one element, so the inner loop always
                // sets it.
                prod1String = string.Join(",", prod2.ToArray());
                ingredients.Clear();
            }
            productList.Add(prod1String);
            prod1String = null;
            prod2.Clear();
        }
    }
    /// <summary>
    /// Returns the Preparation_Time of the last Items_Table row with this Ingredient_Id, or 0 when
    /// none matches.
    /// </summary>
    public int getPreparationTime(string item_id) {
        int prepTime = 0;
        string[] fil = { "Preparation_Time" };
        string condition = "Ingredient_Id='" + item_id + "'";
        IDataReader reader = db.fetchFromDatabase("'Items_Table'", fil, condition);
        while (reader.Read()) {
            prepTime = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;
        return prepTime;
    }
    /// <summary>
    /// Same lookup as getPreparationTime but for Price, also 0 when no row matches.
    /// </summary>
    public int getPrice(string item_id) {
        int pri = 0;
        string[] fil = { "Price" };
        string condition = "Ingredient_Id='" + item_id + "'";
        IDataReader reader = db.fetchFromDatabase("'Items_Table'", fil, condition);
        while (reader.Read()) {
            pri = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;
        return pri;
    }
    /// <summary>
    /// Looks up the unlock levels, then shows stations and sets their sprites from asset bundle
    /// entry 8 according to levelNo and the portion counts already loaded.
    /// </summary>
    public void unlockedNewItems(int levelNo) {
        for (int i = 0; i < unlock.Length; i++) {
            string[] fil = { "Unlock_Level" };
            string condition = "Ingredient_Id='" + unlock[i] + "'";
            IDataReader reader = db.fetchFromDatabase("'Items_Table'", fil, condition);
            while (reader.Read()) {
                unlockLevel[i] = reader.GetInt32(0);
            }
            reader.Close();
            reader = null;
        }
        // Only the first tt1 locks are hidden: with tt1 of 2 and four locks, indexes 0 and 1 are
        // hidden and 2 and 3 keep their state.
        for (int i = 0; i < tableTopLockObj.Length; i++) {
            if (i < tt1)
                tableTopLockObj[i].SetActive(false);
        }
        // Shows hp1 chocolate pans, each using the chocolate pan id as its sprite name.
        for (int i = 0; i < getChocolatePan(); i++) {
            chocolatePanPosition[i].SetActive(true);
            chocolatePanPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(chocolatePan);
        }
        // Candy pans are gated by the gelatin unlock level at index 0, the same gate the gelatin
        // tray uses below.
        if (levelNo >= getUnlockLevelGelatin()) {
            for (int i = 0; i < getCandyPan(); i++) {
                candyPanPosition[i].SetActive(true);
                candyPanPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(candyPan);
            }
        }
        butterTrayObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(butter);
        // Trays use two sprites, the id plus "tray" on the object and the id plus "alone" on its
        // first child, so both assets must exist under those names.
        chocoPowderObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(chocoPowder + "tray");
        chocoPowderObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(chocoPowder + "alone");
        sugarObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(sugar);
        // The freezer always uses the fixed sprite name FR0, the value getFridge returns, whatever
        // freezer id was loaded.
        freezerObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>("FR0");
        juiceMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(juiceMachine);
        if (levelNo >= getUnlockLevelGelatin()) {
            gelatinTrayObj.SetActive(true);
            gelatinTrayObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(gelatin);
        }
        if (levelNo >= getUnlockLevelStrawberry()) {
            strawberryObj.SetActive(true);
            strawberryObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(strawberry + "tray");
            strawberryObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(strawberry + "alone");
        }
        if (levelNo >= getUnlockLevelKiwi()) {
            kiwiObj.SetActive(true);
            kiwiObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(kiwi + "tray");
            kiwiObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(kiwi + "alone");
        }
        if (levelNo >= getUnlockLevelColor()) {
            colorObj.SetActive(true);
            colorObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(color + "tray");
            colorObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(color + "tray");
        }
        // Each gated station is activated only once levelNo reaches its unlock level; below that
        // it keeps whatever active state it had.
        if (levelNo >= getUnlockLevelCottonCandy()) {
            cottonCandyMachineObj.SetActive(true);
            cottonCandyMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[8].LoadAsset<Sprite>(cottonCandyMachine);

        }
    }

    /// <summary>
    /// Coins, diamonds, music and sound settings are kept in PlayerPrefs, not in the database.
    /// </summary>
    public int getDiamonds() {
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }
    public int getLevelUnlocked() {
        return levelUnlocked;
    }
    public string getJuice() {
        return juice;
    }
    public int getJuiceMachine() {
        return jm1;
    }
    public int getJuicePortionAtOnce() {
        return jp1;
    }
    /// <summary>
    /// Returns the chocolate pan's Portion_At_Once count, not its id; the int getters around it
    /// likewise return counts or Upgrade_Table toggles.
    /// </summary>
    public int getChocolatePan() {
        return hp1;
    }
    public string getButter() {
        return butter;
    }
    public string getStrawberry() {
        return strawberry;
    }
    public string getKiwi() {
        return kiwi;
    }
    public string getGelatin() {
        return gelatin;
    }
    public int getCandyPan() {
        return cp1;
    }
    public string getSugar() {
        return sugar;
    }
    public string getColor() {
        return color;
    }
    public string getFridge() {
        return "FR0";
    }
    public string getChocoPowder() {
        return chocoPowder;
    }
    public string getCottonCandy() {
        return cottonCandy;
    }
    public int getCottonCandyMachine() {
        return nm1;
    }
    public int getColorToggleMachine() {
        return colors;
    }
    public int getcottonCandyPortionAtOnce() {
        return np1;
    }
    public int getFreezerMachine() {
        return fm1;
    }
    public int getFreezerMachinePortionAtOnce() {
        return fp1;
    }
    public int getTablePortionAtOnce() {
        return tt1;
    }
    /// <summary>
    /// The unlock getters read unlockLevel by fixed index, matching the order of unlock.
    /// </summary>
    public int getUnlockLevelGelatin() {
        return unlockLevel[0];
    }
    public int getUnlockLevelColor() {
        return unlockLevel[1];
    }
    public int getUnlockLevelStrawberry() {
        return unlockLevel[2];
    }
    public int getUnlockLevelKiwi() {
        return unlockLevel[3];
    }
    public int getUnlockLevelCottonCandy() {
        return unlockLevel[4];
    }
    public float getMusic() {
        return PlayerPrefs.GetFloat("CFMusic");
    }
    public float getSound() {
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

    public int getJuicePrice() {
        return juicePrice;
    }
    public int getButterPrice() {
        return butterPrice;
    }
    public int getStrawberryPrice() {
        return strawberryPrice;
    }
    public int getKiwiPrice() {
        return kiwiPrice;
    }
    public int getGelatinPrice() {
        return gelatinPrice;
    }
    public int getSugarPrice() {
        return sugarPrice;
    }
    public int getColorPrice() {
        return colorPrice;
    }
    public int getChocoPowderPrice() {
        return chocoPowderPrice;
    }
    /// <summary>
    /// Sums three ingredient prices: with butter 5, sugar 3 and choco powder 2 it returns 10.
    /// </summary>
    public int getChocolatePrice() {
        return butterPrice + sugarPrice + chocoPowderPrice;
    }
    /// <summary>
    /// Gelatin plus sugar plus color, so the sugar price counts in both this and the chocolate
    /// price.
    /// </summary>
    public int getCandyPrice() {
        return gelatinPrice + sugarPrice + colorPrice;
    }
    public int getCottonCandyPrice() {
        return cottonCandyPrice;
    }

    /**************************  GETTERS FOR IMAGE *******************/
    public string getQWImage() {
        // Fixed sprite names that do not depend on the loaded ids.
        return "sugarbutter";
    }
    public string getQYImage() {
        return "sugar";
    }
    /// <summary>
    /// Batter sprite names are the current choco powder or color id followed by "batter";
    /// getWXImage and getYZImage return the same names as these two.
    /// </summary>
    public string getQWXImage() {
        return getChocoPowder() + "batter";
    }
    public string getQYZImage() {
        return getColor() + "batter";
    }
    public string getWXImage() {
        return getChocoPowder() + "batter";
    }
    public string getYZImage() {
        return getColor() + "batter";
    }
    /// <summary>
    /// Single-ingredient image names come straight from the underscore fields set in Init.
    /// </summary>
    public string getJImage() {
        return _juice;
    }
    public string getBImage() {
        return _butter;
    }
    public string getTImage() {
        return _strawberry;
    }
    public string getSImage() {
        return _sugar;
    }
    public string getCImage() {
        return _color;
    }
    public string getHImage() {
        return _chocoPowder;
    }
    public string getKImage() {
        return _kiwi;
    }
    public string getGImage() {
        return _gelatin;
    }
    public string getNImage() {
        return _cottonCandy;
    }
    /// <summary>
    /// Combined image names join the ids in a fixed order with no separator, so the assets must be
    /// named in that order: butter id b1 and sugar id s1 give b1s1.
    /// </summary>
    public string getBSImage() {
        return _butter + _sugar;
    }
    public string getBPImage() {
        return _butter + _chocoPowder;
    }
    public string getBSPImage() {
        return _butter + _sugar + _chocoPowder;
    }
    public string getGSOImage() {
        return _gelatin + _sugar + _color;
    }
    public string getGSImage() {
        return _gelatin + _sugar;
    }
    public string getGOImage() {
        return _gelatin + _color;
    }
    public string getHTImage() {
        return _chocoPowder + _strawberry;
    }
    public string getHKImage() {
        return _chocoPowder + _kiwi;
    }
    public string getHTKImage() {
        return _chocoPowder + _strawberry + _kiwi;
    }
    public string getCTImage() {
        return _color + _strawberry;
    }
    public string getCKImage() {
        return _color + _kiwi;
    }
    public string getTKImage() {
        return _strawberry + _kiwi;
    }
    public string getCTKImage() {
        return _color + _strawberry + _kiwi;
    }

    /// <summary>
    /// Returns the list itself, so callers share it and see any later changes to it.
    /// </summary>
    public List<string> getProducts() {
        return products;
    }
    public int getCFTotalCoins() {
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

    /// <summary>
    /// Updates the Main_Table rows whose Level_Unlocked equals the value loaded at start, then
    /// re-reads mainLevel; levelUnlocked is left unchanged, so getLevelUnlocked still returns the
    /// loaded value.
    /// </summary>
    public void setMainLevel(int level) {
        string[] setfil = { "Level_Unlocked=" + level };
        string condition1 = "Level_Unlocked=" + getLevelUnlocked();
        db.updateFieldstoDatabse("'Main_Table'", setfil, condition1);

        string[] fil = { "Level_Unlocked" };
        IDataReader reader = db.fetchFromDatabase("'Main_Table'", fil, null);
        while (reader.Read()) {
            mainLevel = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;
    }
    /// <summary>
    /// Overwrites the stored total rather than adding to it; setTotalDiamonds does the same.
    /// </summary>
    public void setCFTotalCoins(int coins) {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }
    public void setTotalDiamonds(int diamonds) {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }
    /// <summary>
    /// Moves every Current_Items_Table row whose Level equals oldLevel to newLevel.
    /// </summary>
    public void setLevel(int newLevel, int oldLevel) {
        string[] setfil = { "Level=" + newLevel };
        string condition = "Level=" + oldLevel;
        db.updateFieldstoDatabse("'Current_Items_Table'", setfil, condition);
    }
    /// <summary>
    /// Chooses one upgrade to offer and stores it in the CFUpgrade PlayerPrefs keys. The first pass
    /// walks upgradeItems and checks each item that is eligible and affordable. It keeps the first
    /// such item, replaces it with any later one costing no more in both coins and diamonds, and
    /// records the kept index in GameOverUpdate.itemShownIndex. The second pass then starts from
    /// that index and writes the first eligible item it reaches.
    /// </summary>
    public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority) {
        bool update = false;
        int itemUpgradeCount = 0;
        int coinsForItem = 0;
        int diamondsForItem = 0;
        // itemShownIndex is static and not reset here, so when nothing is affordable the second
        // pass continues from the index left by the previous call.
        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;
        for (int i = 0; i < upgradeItems.Length; i++) {
            // During the second pass every iteration jumps to itemShownIndex, so an item is
            // skipped by advancing that index and setting i to -1.
            if (GameOverUpdate.loopCompleted) {
                if(GameOverUpdate.itemShownIndex <= upgradeItems.Length) {
                    i = GameOverUpdate.itemShownIndex;
                } else {
                    i = 0;
                }
            }
            // Wraps back to the first item once the index runs past the end.
            if(GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
                i = 0;
                GameOverUpdate.itemShownIndex = 0;
            }
            // The offer keys are cleared on every iteration, so if the search stops without
            // writing an offer they are left empty or 0.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);
            string activeItem = null;
            string imageName = null;
            string itemFullName = null;
            int toggleInt = 0;
            int unlockLevel = 0;
            int coins = 0;
            int diamonds = 0;
            IDataReader rdr = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Active_Item", "Toggle", "Unlock_Level", "Fullname" }, "Item='" + upgradeItems[i] + "'");
            while (rdr.Read()) {
                activeItem = rdr.GetString(0);
                toggleInt = rdr.GetInt32(1);
                unlockLevel = rdr.GetInt32(2);
                itemFullName = rdr.GetString(3);
            }
            rdr.Close();
            rdr = null;
            // An item is eligible while its Toggle is below 3 and its Unlock_Level is at most
            // totalUnlockedLevels.
            if (toggleInt < 3 && unlockLevel <= totalUnlockedLevels) {
                IDataReader rdr1 = db.fetchFromDatabase("'Items_Table'", new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" }, "Ingredient_Id='" + activeItem + "'");
                while (rdr1.Read()) {
                    coins = rdr1.GetInt32(0);
                    diamonds = rdr1.GetInt32(1);
                    imageName = rdr1.GetString(2);
                }
                rdr1.Close();
                rdr1 = null;
                // Affordability is only checked against the stored coin and diamond totals;
                // nothing is spent here.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds) {
                    if (coinsForItem == 0 && diamondsForItem == 0) {
                        coinsForItem = coins;
                        diamondsForItem = diamonds;
                        update = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                    else if (diamonds <= diamondsForItem && coins <= coinsForItem) {
                        coinsForItem = coins;
                        diamondsForItem = diamonds;
                        update = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                }
                // In the second pass the first eligible item reached is written and the search
                // ends; update stays true from the first pass, so an affordable find takes this
                // branch.
                if (GameOverUpdate.loopCompleted) {
                    if (update) {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", itemFullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleInt);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        break;
                    }
                    else {
                        // With nothing affordable found, the first eligible item from
                        // itemShownIndex is still written as the offer, and the index moves one
                        // past it so the next call offers the following item.
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", itemFullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleInt);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = (i + 1);
                        break;
                    }
                }
                else if (i >= (upgradeItems.Length - 1)) {
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    itemUpgradeCount++;
                    continue;
                }
            }
            else if (i == (upgradeItems.Length - 1)) {
                itemUpgradeCount++;
                if (itemUpgradeCount > 3)
                    break;

                // During the second pass this moves past the ineligible item; during the first
                // pass it starts the second pass.
                if (GameOverUpdate.loopCompleted) {
                    i = -1;
                    GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
                else {
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
            }
            else if (GameOverUpdate.loopCompleted) {
                i = -1;
                GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                GameOverUpdate.itemUpgradedCountAtIndex = 0;
            }
            else {
                // During the first pass an ineligible item only increases
                // GameOverUpdate.itemUpgradedCountAtIndex.
                GameOverUpdate.itemUpgradedCountAtIndex++;
                if (GameOverUpdate.loopCompleted) {
                    GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                }
            }
        }
    }
}
