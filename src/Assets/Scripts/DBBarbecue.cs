/*
 * Loads the barbecue level's setup through the ConnectDB component and serves it through getters:
 * current item IDs, level targets, prices, preparation times, portion counts, unlock levels and
 * sprite-name prefixes. OnEnable starts LoadingFromDB, which reads the current-items row first
 * because level_no and the item IDs it sets drive every later query. It then calls Init, which
 * reads the image prefixes and turns on or re-skins scene objects through unlockedNewItems. Fields
 * keep their default zero or null until that coroutine has run. Coins, diamonds and audio levels
 * live in PlayerPrefs, not the database. ReadUpgradeStatus picks one upgradable item for the
 * game-over screen, writes its details to PlayerPrefs and keeps its position in static
 * GameOverUpdate fields across calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using System.Text;
using Facebook.Unity;
using UnityEngine.SceneManagement;
using LitJson;

/// <summary>
/// Expects a ConnectDB component on the same GameObject and an AssetBundleManager whose bundle[3]
/// holds the sprites named below.
/// </summary>
public class DBBarbecue : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static DBBarbecue instance;
    /// <summary>
    /// Taken from this GameObject in LoadingFromDB and null before that, so every method here that
    /// queries the database must run after that coroutine.
    /// </summary>
    ConnectDB db;
    /// <summary>
    /// Item IDs from the current-items row; the underscored copies, filled in Init, are sprite-name
    /// prefixes that the image getters concatenate.
    /// </summary>
    string iceCreamMachine, iceCream, fish, fishPan, leaf, lemon, tableTop, veggies, veggiesPan, sauce, chicken, chickenPan, juice, juiceMachine, _iceCream, _fish, _lemon, _leaf, _veggies, _juice, _chicken, _sauce, _juiceMachine;
    /// <summary>
    /// fp1, cp1, vp1, tt1, jp1 and imp1 hold Portion_At_Once for the fish pan, chicken pan, veggies
    /// pan, table top, juice machine and ice cream machine; jm1 and im1 hold the Upgrade_Table
    /// Toggle of the juice and ice cream machines.
    /// </summary>
    int level_no, no_customer, target_Coins, gameTime, iceCreamPrice, fishPrice, veggiesPrice, chickenPrice, lemonPrice, leafPrice, juicePrice, saucePrice, fp1, cp1, vp1, tt1, jm1, jp1, im1, imp1,
    diamonds;
    public string prod1String;
    public List<string> ingredients;
    public int mainLevel, levelUnlocked, iceCreamPreparationTim, juicePreparationTime, chickenPanPrearationTime, veggiesPanPrearationTim, fishPanPrearationTim;
    public GameObject[] tableTopObj, fishPanPosition, veggiesPanPosition, chickenPanPosition, plates;
    public GameObject iceCreamMachineObj, fishPlateObj, veggiesPlateObj, chickenPlateObj, juiceMachineObj, lemonPlate, leafplate, saucePlate, coin, diamond;
    /// <summary>
    /// Parallel to unlock: unlockLevel[i] receives the Unlock_Level of unlock[i], and the
    /// getUnlockLevel getters read fixed slots 0 to 6, so both arrays must keep this order.
    /// </summary>
    int[] unlockLevel = new int[7];
    string[] unlock = new string[7] {"F0", "V0", "C0", "L0", "K0", "S0", "J0"};
    /// <summary>
    /// products keeps one raw comma-separated order string per Order_Management row; productList
    /// keeps the same orders with each item replaced by its joined ingredients; prod1 and prod2 are
    /// scratch lists for setNewProducts.
    /// </summary>
    public List<string> products = new List<string>();
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    public List<string> productList = new List<string>();
    /// <summary>
    /// GameOverUpdate.itemShownIndex stores a position in this array, so reordering it changes
    /// which item a saved index refers to.
    /// </summary>
    string[] upgradeItems = new string[6] {"IceCreamMachine", "FishPan", "TableTop", "VeggiesPan", "ChickenPan", "JuiceMachine"};
    void Awake() {
        if (instance == null) {
            instance = this;
        }
        // Marks all six plates as selected each time this component wakes, before the database
        // load starts.
        ItemPlacingBarbecue.plateSelected = new bool[6] {
            true,
            true,
            true,
            true,
            true,
            true
        };
    }
    void OnEnable() {
        // Runs on every enable, so re-enabling reloads everything and appends again to products
        // and productList.
        StartCoroutine(LoadingFromDB());
    }
    IEnumerator LoadingFromDB() {
        // In the first build scene the load waits an extra 0.1 s; in every scene it then yields
        // one more frame before touching the database.
        if (SceneManager.GetActiveScene().buildIndex == 0) {
            yield return new WaitForSeconds(0.1f);
        }
        yield return 0;
        db = this.gameObject.GetComponent<ConnectDB>();
        string[] fil = new string[] {
        };
        // Columns are read by position, so the first fifteen columns must follow the parameter
        // order of setItemsFromDatabase, with an integer level at position 14; if several rows
        // come back, the last one wins.
        IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (reader.Read()) {
            setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5),
                reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12), reader.GetString(13), reader.GetInt16(14));
        }
        reader.Close();
        reader = null;
        // Both calls filter on level_no, which is 0 until the row above sets it, so they must come
        // after it.
        setGameTargets();
        setNewProducts();



        // Each lookup uses an ID loaded above; an ID with no Items_Table row yields 0.
        iceCreamPreparationTim = getPreparationTime(iceCreamMachine);
        juicePreparationTime = getPreparationTime(juiceMachine);
        chickenPanPrearationTime = getPreparationTime(chickenPan);
        veggiesPanPrearationTim = getPreparationTime(veggiesPan);
        fishPanPrearationTim = getPreparationTime(fishPan);

        juicePrice = getPrice(juice);
        fishPrice = getPrice(fish);
        iceCreamPrice = getPrice(iceCream);
        veggiesPrice = getPrice(veggies);
        chickenPrice = getPrice(chicken);
        lemonPrice = getPrice(lemon);
        leafPrice = getPrice(leaf);
        saucePrice = getPrice(sauce);


        // mainLevel and levelUnlocked start from the same stored value; only mainLevel is
        // refreshed later, by setMainLevel.
        IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new[] {"Level_Unlocked"}, null);
        while (reader3.Read()) {
            mainLevel = reader3.GetInt32(0);
            levelUnlocked = reader3.GetInt32(0);
        }
        reader3.Close();
        reader3 = null;


        // These portion counts bound how many pan slots and table tops unlockedNewItems hides, so
        // they must be loaded before Init.
        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + fishPan + "'");
        while (rdr.Read()) {

            fp1 = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;


        IDataReader rdr1 = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + chickenPan + "'");
        while (rdr1.Read()) {
            cp1 = rdr1.GetInt32(0);

        }
        rdr1.Close();
        rdr1 = null;
        IDataReader rdr2 = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + veggiesPan + "'");
        while (rdr2.Read()) {
            vp1 = rdr2.GetInt32(0);

        }
        rdr2.Close();
        rdr2 = null;

        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[]
            { "Portion_At_Once" }, "Ingredient_Id='" + tableTop + "'");
        while (rdr3.Read()) {
            tt1 = rdr3.GetInt32(0);
        }
        rdr3.Close();
        rdr3 = null;
        // Toggle is looked up by the fixed name in the Item column, not by the current item ID.
        IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", new[]
            { "Toggle" }, "Item='" + "JuiceMachine" + "'");
        while (rdr4.Read()) {
            jm1 = rdr4.GetInt32(0);

        }
        rdr4.Close();
        rdr4 = null;

        IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new[]
            { "Portion_At_Once" }, "Ingredient_Id='" + juiceMachine + "'");
        while (rdr5.Read()) {
            jp1 = rdr5.GetInt32(0);
        }
        rdr5.Close();
        rdr5 = null;
        IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new[]
            { "Portion_At_Once" }, "Ingredient_Id='" + iceCreamMachine + "'");
        while (rdr6.Read()) {
            imp1 = rdr6.GetInt32(0);
        }
        rdr6.Close();
        rdr6 = null;
        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new[] {
                    "Toggle"
                }, "Item='" + "IceCreamMachine" + "'");
        while (rdr8.Read()) {
            im1 = rdr8.GetInt32(0);
        }
        rdr8.Close();
        rdr8 = null;
        // Init comes last because unlockedNewItems reads tt1, fp1, vp1, cp1 and iceCreamMachine,
        // all set above.
        Init();
    }
    void Init() {

        // Reads the sprite-name prefixes; with several rows the last one wins.
        IDataReader reader2 = db.fetchFromDatabase("'Current_Items_Table'", new[] {
                    "IceCream", "Fish", "Lemon", "Leaf", "Veggies", "Juice", "JuiceMachine", "Chicken", "Sauce"
                }, null);
        while (reader2.Read()) {
            _iceCream = reader2.GetString(0);
            _fish = reader2.GetString(1);
            _lemon = reader2.GetString(2);
            _leaf = reader2.GetString(3);
            _veggies = reader2.GetString(4);
            _juice = reader2.GetString(5);
            _juiceMachine = reader2.GetString(6);
            _chicken = reader2.GetString(7);
            _sauce = reader2.GetString(8);
        }
        reader2.Close();
        reader2 = null;


        // Unlocks against the highest unlocked level, not against level_no.
        unlockedNewItems(levelUnlocked);
    }

    /// <summary>
    /// Parameter order matches the column positions read in LoadingFromDB, where leaf comes before
    /// lemon and sauce before chicken.
    /// </summary>
    public void setItemsFromDatabase(string tempIceCreamMachine, string tempIceCream, string tempFish, string tempFishPan,
        string tempLeaf, string tempLemon, string tempTableTop, string tempVeggies, string tempVeggiesPan, string tempSauce, string tempChicken,
        string tempChickenPan, string tempJuice, string tempJuiceMachine, int level) {
        iceCreamMachine = tempIceCreamMachine;
        iceCream = tempIceCream;
        fishPan = tempFishPan;
        fish = tempFish;
        tableTop = tempTableTop;
        lemon = tempLemon;
        leaf = tempLeaf;
        veggiesPan = tempVeggiesPan;
        veggies = tempVeggies;
        juiceMachine = tempJuiceMachine;
        juice = tempJuice;
        chickenPan = tempChickenPan;
        chicken = tempChicken;
        sauce = tempSauce;
        level_no = level;
    }

    public void setGameTargets() {
        // With no Level_Info row for level_no, the earlier targets stay (0 on first load); with
        // several rows, the last one wins.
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

    public void setNewProducts() {
        // All forty level columns are selected so that the current level's column can be read at
        // index level_no - 1; level_no must lie in 1 to 40 or GetString is given an index out of
        // range.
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
        // Keeps only rows that have an order for this level; for example level_no 3 gives " Level3
        // IS NOT NULL ".
        string temp = " Level" + level_no + " IS NOT NULL ";

        IDataReader reader = db.fetchFromDatabase("Order_Management", level, temp);

        while (reader.Read()) {
            // products is never cleared here, so a second call adds its rows after those of the
            // first and the loop below processes them all again.
            products.Add(reader.GetString(level_no - 1));
        }
        reader.Close();
        reader = null;

        // Each order string such as "A,B" becomes one productList entry: every item ID is replaced
        // by its four Ingredient_Table columns joined with no separator, and the results are
        // joined by commas. If A gives "x","y","","" and B gives "p","q","r","", the entry is
        // "xy,pqr".
        foreach (string prodList in products.ToArray()) {
            string[] items = prodList.Split(',');
            prod1.Clear();

            for (int i = 0; i < items.Length; i++) {
                prod1.Add(items[i]);
            }
            for (int i = 0; i < prod1.Count; i++) {
                // A failed lookup is only logged, and only in debug builds; whatever ingredients
                // were read before the failure, possibly none, still become this item's part of
                // the entry, so each order item keeps its own comma-separated slot.
                IDataReader rdr = null;
                try {
                    string wclause = "Item_Id=" + "\"" + prod1[i] + "\"";
                    rdr = db.fetchFromDatabase("'Ingredient_Table'",
                        new[] {
                                "Item1",
                                "Item2",
                                "Item3",
                                "Item4"
                            }, wclause);

                    while (rdr.Read()) {
                        for (int p = 0; p < 4; p++) {
                            ingredients.Add(rdr.GetString(p));

                        }
                    }
                } catch (System.Exception ex) {
                    if (Debug.isDebugBuild) {
                        Debug.Log(ex.Message);
                    }
                } finally {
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

                // Rebuilt after every item, so once the last item is done it holds the full entry
                // for this order.
                prod1String = string.Join(",", prod2.ToArray());

                // Cleared for each item so one item's ingredients don't run into the next.
                ingredients.Clear();
            }

            productList.Add(prod1String);
            // Reset together with prod2 so the next order starts empty.
            prod1String = null;
            prod2.Clear();

        }

    }

    /// <summary>
    /// Keeps the value of the last matching row and returns 0 when the ID has no row; getPrice
    /// below works the same way on Price.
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


    public void unlockedNewItems(int levelNo) {

        // An ID with no Items_Table row leaves its slot unchanged, which is 0 on the first call,
        // and a 0 unlock level counts as unlocked for any levelNo of 0 or more.
        for (int i = 0; i < unlock.Length; i++) {
            IDataReader Readertime = null;

            Readertime = db.fetchFromDatabase("'Items_Table'", new[] { "Unlock_Level" }, "Ingredient_Id='" + unlock[i] + "'");

            while (Readertime.Read()) {
                unlockLevel[i] = Readertime.GetInt32(0);
            }
            Readertime.Close();
            Readertime = null;

        }
        // Hides the first tt1 table tops; for example tt1 = 2 with four objects deactivates
        // indices 0 and 1 and leaves 2 and 3 as they were.
        for (int a = 0; a < tableTopObj.Length; a++) {
            if (a < tt1) {
                tableTopObj[a].SetActive(false);

            }
        }
        // Sprites are loaded from bundle[3] by name: the machine by its item ID, the plates by an
        // underscored prefix plus a suffix such as tray, plate, alone or cutted.
        iceCreamMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(iceCreamMachine);

        // Each block below only activates objects; none of them deactivates an item whose unlock
        // level is above levelNo.
        if (levelNo >= getUnlockLevelFish()) {
            fishPlateObj.SetActive(true);
            fishPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_fish + "tray");
            // Hides the renderers of the first fp1 pan positions, so fishPanPosition must hold at
            // least fp1 entries; the veggies and chicken blocks follow the same rule with vp1 and
            // cp1.
            for (int i = 0; i < getFishPan(); i++) {
                fishPanPosition[i].GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        if (levelNo >= getUnlockLevelVeggies()) {
            veggiesPlateObj.SetActive(true);
            veggiesPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_veggies + "tray");
            for (int i = 0; i < getVeggiesPan(); i++) {
                veggiesPanPosition[i].GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        if (levelNo >= getUnlockLevelChicken()) {
            chickenPlateObj.SetActive(true);
            chickenPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_chicken + "tray");
            for (int i = 0; i < getChickenPan(); i++) {
                chickenPanPosition[i].GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        if (levelNo >= getUnlockLevelLemon()) {

            lemonPlate.SetActive(true);
            lemonPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_lemon + "plate");
            lemonPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =
                AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_lemon + "alone");
        }
        if (levelNo >= getUnlockLevelLeaf()) {
            leafplate.SetActive(true);
            leafplate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_leaf + "plate");
            leafplate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite =
                AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_leaf + "alone");
        }

        if (levelNo >= getUnlockLevelSauce()) {
            saucePlate.SetActive(true);
            saucePlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_sauce + "cutted");
            saucePlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_sauce + "alone");
        }
        if (levelNo >= getUnlockLevelJuice()) {
            juiceMachineObj.SetActive(true);
            juiceMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[3].LoadAsset<Sprite>(_juiceMachine);
        }
    }


    #region

    /*	Above code is for getting Items from Database
     * Functions below this code is for set and get functions */

    public int getDiamonds() {
        // PlayerPrefs returns 0 for a key that was never set; the same holds for the coin, music
        // and sound getters.
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }

    public int getLevelUnlocked() {
        return levelUnlocked;
    }

    public string getIceCream() {
        return iceCream;
    }

    public int getIceCreamMachine() {
        return im1;
    }

    public int getIceCreamPortionAtOnce() {
        return imp1;
    }

    public int getFishPan() {
        return fp1;
    }

    public string getFish() {
        return fish;
    }

    public int getChickenPan() {
        return cp1;
    }

    public string getChicken() {
        return chicken;
    }

    public int getVeggiesPan() {
        return vp1;
    }

    public string getVeggies() {
        return veggies;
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

    public int getTablePortionAtOnce() {
        return tt1;
    }

    public int getUnlockLevelFish() {
        return unlockLevel[0];
    }

    public int getUnlockLevelVeggies() {
        return unlockLevel[1];
    }

    public int getUnlockLevelChicken() {
        return unlockLevel[2];
    }

    public int getUnlockLevelLemon() {
        return unlockLevel[3];
    }

    public int getUnlockLevelLeaf() {
        return unlockLevel[4];
    }

    public int getUnlockLevelSauce() {
        return unlockLevel[5];
    }

    public int getUnlockLevelJuice() {
        return unlockLevel[6];
    }

    public float getMusic()
    {
        return PlayerPrefs.GetFloat("CFMusic");

    }

    public float getSound()
    {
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

    public int getIceCreamPrice() {
        return iceCreamPrice;
    }

    public int getFishPrice() {
        return fishPrice;
    }

    public int getVeggiesPrice() {
        return veggiesPrice;
    }

    public int getChickenPrice() {
        return chickenPrice;
    }

    public int getLemonPrice() {
        return lemonPrice;
    }

    public int getLeafPrice() {
        return leafPrice;
    }

    public int getJuicePrice() {
        return juicePrice;
    }

    public int getSaucePrice() {
        return saucePrice;
    }

    /// <summary>
    /// Sprite names are built by concatenating prefixes in a fixed order: the base item first, then
    /// _leaf, then _lemon, then _sauce, whichever are present. For example getFKLSImage gives _fish
    /// + _leaf + _lemon + _sauce, so the sprite assets must be named in that order.
    /// </summary>
    public string getLImage() {
        return _lemon;
    }

    public string getKImage() {
        return _leaf;
    }

    public string getSImage() {
        return _sauce;
    }

    public string getFImage() {
        return _fish;
    }

    public string getFLImage() {
        return _fish + _lemon;
    }

    public string getFKImage() {
        return _fish + _leaf;
    }

    public string getFSImage() {
        return _fish + _sauce;
    }

    public string getFKLImage() {
        return _fish + _leaf + _lemon;
    }

    public string getFLSImage() {
        return _fish + _lemon + _sauce;
    }

    public string getFKSImage() {
        return _fish + _leaf + _sauce;
    }

    public string getFKLSImage() {
        return _fish + _leaf + _lemon + _sauce;
    }

    public string getVImage() {
        return _veggies;
    }

    public string getVLImage() {
        return _veggies + _lemon;
    }

    public string getVKImage() {
        return _veggies + _leaf;
    }

    public string getVSImage() {
        return _veggies + _sauce;
    }

    public string getVKLImage() {
        return _veggies + _leaf + _lemon;
    }

    public string getVLSImage() {
        return _veggies + _lemon + _sauce;
    }

    public string getVKSImage() {
        return _veggies + _leaf + _sauce;
    }

    public string getVKLSImage() {
        return _veggies + _leaf + _lemon + _sauce;
    }

    public string getCImage() {
        return _chicken;
    }

    public string getCLImage() {
        return _chicken + _lemon;
    }

    public string getCKImage() {
        return _chicken + _leaf;
    }

    public string getCSImage() {
        return _chicken + _sauce;
    }

    public string getCKLImage() {
        return _chicken + _leaf + _lemon;
    }

    public string getCLSImage() {
        return _chicken + _lemon + _sauce;
    }

    public string getCKSImage() {
        return _chicken + _leaf + _sauce;
    }

    public string getCKLSImage() {
        return _chicken + _leaf + _lemon + _sauce;
    }

    public string getKLImage() {
        return _leaf + _lemon;
    }

    public string getLSImage() {
        return _lemon + _sauce;
    }

    public string getKSImage() {
        return _leaf + _sauce;
    }

    public string getKLSImage() {
        return _leaf + _lemon + _sauce;
    }

    /// <summary>
    /// Returns the list itself, not a copy, so changes made by a caller show up here.
    /// </summary>
    public List<string> getProducts() {
        return products;
    }

    public int getCFTotalCoins() {
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

    public void setMainLevel(int level) {

        // Changes only the row whose Level_Unlocked equals the levelUnlocked field; this method
        // does not update that field, so it keeps the value read during loading.
        db.updateFieldstoDatabse("'Main_Table'", new[] {
                    "Level_Unlocked=" + level 
                }, "Level_Unlocked=" + getLevelUnlocked());
        // Re-reads the stored value into mainLevel; with several rows, the last one wins.
        IDataReader reader = db.fetchFromDatabase("'Main_Table'", new[] {"Level_Unlocked"}, null);
        while (reader.Read()) {
            mainLevel = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;

    }

    public void setCFTotalCoins(int coins) {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }

    public void setTotalDiamonds(int diamonds) {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }

    public void setLevel(int newLevel, int oldLevel) {
        // Rewrites Level on every Current_Items_Table row whose Level equals oldLevel; nothing
        // here reloads level_no.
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
        // Works in two passes over upgradeItems. The first pass visits all six items and records
        // an affordable upgradable candidate in GameOverUpdate.itemShownIndex. When i reaches the
        // last item, loopCompleted is set and i restarts. In the second pass each iteration begins
        // at itemShownIndex, steps it past items that can't be upgraded, and stops at the first
        // upgradable item, whose details it writes to PlayerPrefs.
        bool cantargetOtherItem = false;
        int count = 0;
        // While minDiamonds is still 0 in the first pass, every affordable item replaces the
        // candidate; after that, an item replaces it only if neither its coins nor its diamonds
        // exceed the current minimum.
        int minCoins = 0;
        int minDiamonds = 0;

        GameOverUpdate.loopCompleted = false; //No Need to shift so shifting created unexpected behaviour so solved it using this bool
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1; //Used to keep track of updatable item length
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            // In the second pass each iteration jumps to itemShownIndex; an index of 6 falls
            // through to the reset below and wraps to 0.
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


            // Cleared on every iteration, so if the loop ends through the count limit without
            // choosing an item, the game-over screen reads zeros and empty strings.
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


            // Values come from the last matching row; items with a toggle of 3 or more, or with an
            // unlock level above totalUnlockedLevels, fail the test below.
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

                // Compares against the PlayerPrefs totals; for example 500 coins and 2 diamonds
                // afford an item costing 400 and 2, but not one costing 400 and 3.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds) {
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

                // In the second pass the first upgradable item reached ends the loop, and the
                // values written are those of the item at i. If an affordable candidate was found,
                // itemShownIndex keeps pointing at it; otherwise it moves past this item, so the
                // next call starts at the one after.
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
                    // End of the first pass on an upgradable item: i = -1 becomes 0 after the loop
                    // increment, and the check at the top of the loop then moves it to
                    // itemShownIndex.
                    if (i >= upgradeItems.Length - 1) {
                        i = -1;
                        GameOverUpdate.loopCompleted = true;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                        count++;
                    }


                }
            } else {
                // count rises each time the last item is reached and can't be upgraded, and once
                // when the first pass ends on an upgradable item; when count reaches 4 the loop
                // stops, which ends calls in which no item is upgradable.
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
                    // Second pass on an item that can't be upgraded: itemShownIndex moves forward
                    // and i restarts, so the next iteration tries the following item. For example,
                    // with itemShownIndex 2 and item 2 at toggle 3, the index becomes 3 and item 3
                    // is read next.
                    if (GameOverUpdate.loopCompleted) {

                        i = -1;
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;


                    } else {
                        // Counts the items in the first pass that can't be upgraded; it goes back
                        // to 0 whenever a pass restarts.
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
