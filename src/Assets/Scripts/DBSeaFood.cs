/*
 * Loads the current sea food level's setup from the local database each time the component is
 * enabled. It arranges the kitchen objects to match that setup, then hands the loaded values to
 * other scripts through a static instance and plain getters. LoadingFromDB runs in a fixed order:
 * the current items row sets level_no and the item ids, and the target, order, time, price and
 * portion queries all depend on those. Init then reads image base names and shows whatever the
 * unlocked level allows. ReadUpgradeStatus runs separately and shares its scan cursor with
 * GameOverUpdate's static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Data;
using UnityEngine.SceneManagement;
using System.Text;
using System;

public class DBSeaFood : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; a later copy leaves it pointing at the first one.
    /// </summary>
    public static DBSeaFood instance;

    /// <summary>
    /// Fetched from the same GameObject in LoadingFromDB, so every query method here throws a
    /// NullReferenceException if called before that coroutine has passed its initial yields.
    /// </summary>
    ConnectDB db;

    /// <summary>
    /// Item ids from the current items row. They are the Ingredient_Id keys for Items_Table lookups
    /// and, for the dispenser, pots and stove, also the sprite names loaded from the asset bundle.
    /// </summary>
    string juiceDispenser;
    string juice;
    string fishPot;
    string fish;
    string tableTop;
    string lemon;
    string parsley;
    string prawnPot;
    string prawn;
    string soupStove;
    string soup;
    string crabPot;
    string crab;
    string sauce;

    /// <summary>
    /// Image base names read in Init; the get...Image methods concatenate them into sprite names
    /// for combined dishes.
    /// </summary>
    string _juice, _fish, _lemon, _parsley, _prawn, _soup, _crab, _sauce, _soupStove;

    /// <summary>
    /// Read from the current items row; setGameTargets and setNewProducts both build their queries
    /// from it, so it has to be set first.
    /// </summary>
    int level_no;
    int no_customer, target_Coins, gameTime;
    int juicePrice, fishPrice, prawnPrice, crabPrice, lemonPrice, parsleyPrice, soupPrice, saucePrice;
    /// <summary>
    /// Counts loaded during LoadingFromDB: fp1, cp1, pp1, tt1, sp1 and jdp1 come from Items_Table's
    /// Portion_At_Once, while sm1 and jd1 come from Upgrade_Table's Toggle.
    /// </summary>
    int fp1, cp1, pp1, tt1, sm1, sp1, jd1, jdp1;

    /// <summary>
    /// Filled by unlockedNewItems index for index with unlock, so unlockLevel[i] holds the
    /// Unlock_Level of the id unlock[i]; an id with no matching row leaves its entry at 0.
    /// </summary>
    int[] unlockLevel = new int[7];//fish,prawn,crab,lemon,parsley,soup,chillySauce

    int diamonds;

    string[] unlock = { "F0", "P0", "C0", "L0", "K0", "S0", "U0" };

    /// <summary>
    /// Raw order strings for the level being played, one per Order_Management row whose column for
    /// this level is not null.
    /// </summary>
    public List<string> products = new List<string>();
    /// <summary>
    /// Scratch lists reused for each order in setNewProducts: prod1 holds the comma-split item ids
    /// and prod2 the ingredient strings built for them so far.
    /// </summary>
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    /// <summary>
    /// One entry per order, at the same index as in products: that order's item ids each replaced
    /// by their concatenated ingredients and rejoined with commas.
    /// </summary>
    public List<string> productList = new List<string>();

    public string prod1String = null;

    /// <summary>
    /// Holds one item's Item1 to Item4 strings while setNewProducts builds it, and is cleared after
    /// each item.
    /// </summary>
    public List<string> ingredients;

    /// <summary>
    /// Both are loaded from Main_Table's Level_Unlocked; afterwards setMainLevel re-reads only
    /// mainLevel.
    /// </summary>
    public int mainLevel;
    public int levelUnlocked;

    /// <summary>
    /// Preparation_Time values for each machine's id; a machine whose id has no Items_Table row
    /// gets 0.
    /// </summary>
    public  int JuicePreparationTim;
    public int soupPreparationTime;
    public int crabPotPrearationTime;
    public int prawnPotPrearationTim;
    public int fishPotPrearationTim;

    /// <summary>
    /// Slots are switched on in index order up to the loaded portion counts, so each array needs at
    /// least that many entries.
    /// </summary>
    public GameObject[] fishPotPosition;
    public GameObject[] prawnPotPosition;
    public GameObject[] crabPotPosition;
    public GameObject[] tableTopObj;
    public GameObject juiceDispenserObj;
    public GameObject fishPlateObj;
    public GameObject prawnPlateObj;
    public GameObject crabPlateObj;
    public GameObject soupStoveObj;

    public GameObject lemonPlate;
    public GameObject parsleyplate;
    public GameObject saucePlate;
    public GameObject coin,diamond;

    public GameObject[] plates;

    /// <summary>
    /// Upgrade_Table Item keys scanned by ReadUpgradeStatus; GameOverUpdate.itemShownIndex stores
    /// an index into this array between calls.
    /// </summary>
    private readonly string[] upgradeItems = {"JuiceDispenser","FishPot",
        "TableTop","PrawnPot","SoupStove","CrabPot"};

    void Awake()
    {
        if (instance == null)
            instance = this;
       
        // Replaces the static array on every Awake with six entries all set to true, discarding
        // whatever a previous scene left there.
        ItemPlacingSeaFood.plateSelected = new bool[6];
        for (int i = 0; i < ItemPlacingSeaFood.plateSelected.Length; i++)
        {
            ItemPlacingSeaFood.plateSelected[i] = true;
        }
    }

    void OnEnable()
    {
        // A new load is started every time the component is enabled.
        StartCoroutine(LoadingFromDB());
    }

    IEnumerator LoadingFromDB()
    {
        // In the scene at build index 0 the load first waits 0.1 seconds; in every scene it then
        // waits one more frame, so the reads and sprite loads below never run in the same frame
        // the component was enabled.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return 0;
        db = gameObject.GetComponent<ConnectDB>();
        // An empty column list and a null filter read every column of every row; each row
        // overwrites the fields, so when there are several rows the last one wins.
        string[] fil = { };
        IDataReader Reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (Reader.Read())
        {
            // Column positions are fixed: 0 to 13 map to the fourteen id parameters in order, and
            // 14, read as a 16-bit integer, is the level number.
            setItemsFromDatabase(Reader.GetString(0), Reader.GetString(1), Reader.GetString(2), Reader.GetString(3),
                Reader.GetString(4), Reader.GetString(5), Reader.GetString(6), Reader.GetString(7),
                Reader.GetString(8), Reader.GetString(9), Reader.GetString(10), Reader.GetString(11),
                Reader.GetString(12), Reader.GetString(13), Reader.GetInt16(14));
        }
        // Each reader is closed and released before the next query is issued.
        Reader.Close();
        Reader = null;
        // Must come after the row read above, because both calls build their queries from
        // level_no.
        setGameTargets();
        setNewProducts();

        // These helpers return 0 instead of failing when an id has no row.
        JuicePreparationTim = getPreparationTime(juiceDispenser);
        soupPreparationTime = getPreparationTime(soupStove);
        crabPotPrearationTime = getPreparationTime(crabPot);
        prawnPotPrearationTim = getPreparationTime(prawnPot);
        fishPotPrearationTim = getPreparationTime(fishPot);

        juicePrice = getPrice(juice);
        fishPrice = getPrice(fish);
        prawnPrice = getPrice(prawn);
        crabPrice = getPrice(crab);
        lemonPrice = getPrice(lemon);
        parsleyPrice = getPrice(parsley);
        soupPrice = getPrice(soup);
        saucePrice = getPrice(sauce);
        string[] columns = { "Level_Unlocked" };
        // If Main_Table holds several rows, the last row's Level_Unlocked is kept in both fields.
        IDataReader Reader3 = db.fetchFromDatabase("'Main_Table'", columns, null);
        while (Reader3.Read())
        {
            mainLevel = Reader3.GetInt32(0);
            levelUnlocked = Reader3.GetInt32(0);
        }
        Reader3.Close();
        Reader3 = null;

        //To Add Fish Pots At Start:-
        string[] fish_pot = { "Portion_At_Once" };
        // The fish pot's Portion_At_Once decides how many pot slots are shown; if there is no row,
        // fp1 keeps its previous value.
        string where_fishpot = "Ingredient_Id='" + fishPot + "'";
        IDataReader fish_rdr = db.fetchFromDatabase("'Items_Table'", fish_pot, where_fishpot);
        while (fish_rdr.Read())
        {
            fp1 = fish_rdr.GetInt32(0);
        }
        fish_rdr.Close();
        fish_rdr = null;

        // Shows the first fp1 slots in array order and gives each the fish pot sprite from bundle
        // index 1; for example, fp1 = 2 shows slots 0 and 1 and leaves the others as they are in
        // the scene.
        for (int i = 0; i < getFishPot(); i++)
        {
            fishPotPosition[i].SetActive(true);
            fishPotPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].LoadAsset<Sprite>(fishPot);
        }

        //To Add Crab Pots At Start:-
        string[] crab_pot = { "Portion_At_Once" };
        string where_Crabpot = "Ingredient_Id='" + crabPot + "'";
        IDataReader crab_rdr = db.fetchFromDatabase("'Items_Table'", crab_pot, where_Crabpot);
        while (crab_rdr.Read())
        {
            cp1 = crab_rdr.GetInt32(0);
        }
        crab_rdr.Close();
        crab_rdr = null;

        for (int i = 0; i < getCrabPot(); i++)
        {
            // Crab pot slots appear only once the unlocked level reaches 16; below that, cp1 is
            // still stored but no slot is shown.
            if (getLevelUnlocked() >= 16)
            {
				crabPotPosition [i].SetActive (true);
				crabPotPosition [i].GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [1].LoadAsset<Sprite> (crabPot);
			}
        }

        //To Add Prawn Pots At Start:-
        string[] prawn_pot = { "Portion_At_Once" };
        string where_Prawnpot = "Ingredient_Id='" + prawnPot + "'" ;
        IDataReader prawn_rdr = db.fetchFromDatabase("'Items_Table'", prawn_pot, where_Prawnpot);
        while (prawn_rdr.Read())
        {
            pp1 = prawn_rdr.GetInt32(0);
        }
        prawn_rdr.Close();
        prawn_rdr = null;

        for (int i = 0; i < getPrawnPot(); i++)
        {
            // Prawn pot slots appear only from unlocked level 4.
            if (getLevelUnlocked() >= 4)
            {
				prawnPotPosition [i].SetActive (true);
				prawnPotPosition [i].GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [1].LoadAsset<Sprite> (prawnPot);
			}
        }

        //To Add TableTops At Start:-
        string where_TableTop = "Ingredient_Id='" + tableTop + "'";
        // prawn_pot is reused as the column list, so tt1 is the table top's Portion_At_Once;
        // unlockedNewItems hides that many table top objects.
        IDataReader tt_rdr = db.fetchFromDatabase("'Items_Table'", prawn_pot, where_TableTop);
        while (tt_rdr.Read())
        {
            tt1 = tt_rdr.GetInt32(0);
        }
        tt_rdr.Close();
        tt_rdr = null;

        //To Add SoupStove At Start:-
        string[] sm = { "Toggle" };
        // The SoupStove Toggle value is kept in sm1 and returned by getSoupMachine.
        string where_Upgrade = "Item='SoupStove'";
        IDataReader sm_rdr = db.fetchFromDatabase("'Upgrade_Table'", sm, where_Upgrade);
        while (sm_rdr.Read())
        {
            sm1 = sm_rdr.GetInt32(0);
        }
        sm_rdr.Close();
        sm_rdr = null;

        //To Add Soup Machine At Start:-
        string[] soup_rdr = { "Portion_At_Once" };
        string where_Soup = "Ingredient_Id='" + soupStove + "'" ;
        IDataReader sp_rdr = db.fetchFromDatabase("'Items_Table'", soup_rdr, where_Soup);
        while (sp_rdr.Read())
        {
            sp1 = sp_rdr.GetInt32(0);
        }
        sp_rdr.Close();
        sp_rdr = null;

        //To Add Juice Machine At Start:-
        string[] juice_pot = { "Portion_At_Once" };
        string where_juicepot = "Ingredient_Id='" + juiceDispenser + "'" ;
        IDataReader jd_rdr = db.fetchFromDatabase("'Items_Table'", juice_pot, where_juicepot);
        while (jd_rdr.Read())
        {
            jdp1 = jd_rdr.GetInt32(0);
        }
        jd_rdr.Close();
        jd_rdr = null;

        string[] jm = { "Toggle" };
        string where_juice = "Item='JuiceDispenser'";
        // The JuiceDispenser Toggle value is kept in jd1 and returned by getJuiceMachine.
        IDataReader jm_rdr = db.fetchFromDatabase("'Upgrade_Table'", jm, where_juice);
        while (jm_rdr.Read())
        {
            jd1 = jm_rdr.GetInt32(0);
        }
        jm_rdr.Close();
        jm_rdr = null;

        // Runs last because unlockedNewItems needs tt1, levelUnlocked and juiceDispenser, all of
        // which are set above.
        Init();
    }
    void Init()
    {
        // Read by column name, separately from the positional read in LoadingFromDB; these values
        // are the base names behind the tray and plate sprites and the get...Image combinations.
        string[] columns = {"Juice","Fish","Lemon","Parsley","Prawn","Soup",
            "SoupStove","Crab","Sauce" };
        IDataReader Reader = db.fetchFromDatabase("'Current_Items_Table'", columns, null);
        while (Reader.Read())
        {
            _juice = Reader.GetString(0);
            _fish = Reader.GetString(1);
            _lemon = Reader.GetString(2);
            _parsley = Reader.GetString(3);
            _prawn = Reader.GetString(4);
            _soup = Reader.GetString(5);
            _soupStove = Reader.GetString(6);
            _crab = Reader.GetString(7);
            _sauce = Reader.GetString(8);
        }
        Reader.Close();
        Reader = null;
        // Passes levelUnlocked, not the level being played, so the trays and plates shown depend
        // on overall progress.
        unlockedNewItems(levelUnlocked);

    }
    /// <summary>
    /// Copies one current items row into the id fields and level_no; the parameter order matches
    /// the column positions used in LoadingFromDB.
    /// </summary>
    public void setItemsFromDatabase(string tempJuiceDispenser, string tempJuice, string tempFishPot,
        string tempFish, string tempTableTop, string tempLemon, string tempParsley, string tempPrawnPot,
        string tempPrawn, string tempSoupStove, string tempSoup, string tempCrabPot, string tempCrab, string tempSauce, int level)
    {
        juiceDispenser = tempJuiceDispenser;
        juice = tempJuice;
        fishPot = tempFishPot;
        fish = tempFish;
        tableTop = tempTableTop;
        lemon = tempLemon;
        parsley = tempParsley;
        prawnPot = tempPrawnPot;
        prawn = tempPrawn;
        soupStove = tempSoupStove;
        soup = tempSoup;
        crabPot = tempCrabPot;
        crab = tempCrab;
        sauce = tempSauce;
        level_no = level;
    }
    public void setGameTargets()
    {
        string[] columns = { "Customer_No", "Target_Coins", "Level_Time" };
        // level_no is appended unquoted as a numeric comparison; if several rows match, the last
        // row's values are kept.
        IDataReader Reader = db.fetchFromDatabase("'Level_Info'", columns, "Level_No=" + level_no);
        while (Reader.Read())
        {
            setTarget(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2));
        }
        Reader.Close();
        Reader = null;

    }
    public void setTarget(int cus, int tgt, int ltime)
    {
        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;

    }

    /// <summary>
    /// Builds productList from the level's orders. Each order is a comma-separated list of item
    /// ids. Each id is looked up in Ingredient_Table, its Item1 to Item4 strings are concatenated,
    /// and the results are rejoined with commas. For example, an order "A,B" where A's items are
    /// "f","l","k","u" and B's are "p","l","x","y" produces the entry "flku,plxy".
    /// </summary>
    public void setNewProducts()
    {

        string[] columns = { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6",
            "Level7","Level8","Level9","Level10","Level11","Level12","Level13","Level14","Level15","Level16"
        ,"Level17","Level18","Level19","Level20","Level21","Level22","Level23","Level24","Level25","Level26"
        ,"Level27","Level28","Level29","Level30","Level31","Level32","Level33","Level34","Level35","Level36"
        ,"Level37","Level38","Level39","Level40"};
        // level_no must be between 1 and 40, because the column for level n sits at position n - 1
        // in columns.
        string where = " Level" + level_no + " IS NOT NULL ";


        IDataReader Reader = db.fetchFromDatabase("Order_Management", columns, where);
        while (Reader.Read())
        {
            // Index level_no - 1 picks the column named after the level; for level 3 that is index
            // 2, "Level3".
            products.Add(Reader.GetString(level_no - 1));
        }
        Reader.Close();
        Reader = null;



        // Loops over a snapshot of products.
        foreach (var item in products.ToArray())
        {
            string[] split = item.Split(',');

            // prod1 is cleared per order, but prod2 is cleared only after the order's entry is
            // stored, so prod2 collects the ingredient strings of one whole order.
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
                        for (int i = 0; i < columns1.Length; i++)
                        {
                            ingredients.Add(Reader2.GetString(i));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is only logged, and only in debug builds.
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
                // Rejoined after every item, so prod1String always holds the order built so far;
                // it is stored only once all of the order's items are processed.
                prod1String = string.Join(",", prod2.ToArray());

                // Cleared so the next item's ingredients are not mixed into this one's string.
                ingredients.Clear();
            }
            // Split always returns at least one part, so every order adds exactly one non-null
            // entry here, keeping productList aligned with products.
            productList.Add(prod1String);
            prod1String = null;
            prod2.Clear();
        }
    }


    /// <summary>
    /// Returns the Preparation_Time of an Items_Table id, or 0 when no row matches; if several rows
    /// match, the last one wins.
    /// </summary>
    public int getPreparationTime(string item_id)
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
    /// Returns the Price of an Items_Table id, with the same 0 and last-row rules as
    /// getPreparationTime.
    /// </summary>
    public int getPrice(string item_id)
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
    /// <summary>
    /// Records each unlockable ingredient's Unlock_Level, then updates the scene for levelNo. It
    /// hides the first tt1 table tops and sets the juice dispenser sprite. For every ingredient
    /// unlocked at or below levelNo, it activates that tray, plate or stove and gives it a sprite
    /// named from the Init base name plus a suffix.
    /// </summary>
    public void unlockedNewItems(int levelNo)
    {
        for (int i = 0; i < unlock.Length; i++)
        {
            String[] sqlStrings = { "Unlock_Level" };
            string where = "Ingredient_Id='" + unlock[i] + "'";
            IDataReader Reader = db.fetchFromDatabase("'Items_Table'", sqlStrings, where);
            while (Reader.Read())
            {
                unlockLevel[i] = Reader.GetInt32(0);
            }
            Reader.Close();
            Reader = null;

        }
        for (int i = 0; i < tableTopObj.Length; i++)
        {
            // Only the first tt1 objects are hidden and the rest are left as they are; for
            // example, tt1 = 2 with four objects hides indexes 0 and 1.
            if (i < tt1) {
                tableTopObj[i].SetActive(false);
            }
        }
        juiceDispenserObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
            LoadAsset<Sprite>(juiceDispenser);
        // An ingredient with no Unlock_Level row keeps 0 in unlockLevel and is therefore shown at
        // any level of 0 or more.
        if (levelNo >= getUnlockLevelFish())
        {

            fishPlateObj.SetActive(true);
            fishPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_fish + "tray");
        }
        if (levelNo >= getUnlockLevelPrawn())
        {

            prawnPlateObj.SetActive(true);
			prawnPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_prawn + "tray");
        }
        if (levelNo >= getUnlockLevelCrab())
        {

            crabPlateObj.SetActive(true);
            crabPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_crab + "tray");
        }
        if (levelNo >= getUnlockLevelLemon())
        {

            lemonPlate.SetActive(true);
            lemonPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_lemon + "plate");
            // The plate's first child gets the single-item sprite, so each of these plate objects
            // needs at least one child.
            lemonPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.
                bundleManagerInstance.bundle[1].LoadAsset<Sprite>(_lemon + "alone");
        }
        if (levelNo >= getUnlockLevelParsley())
        {

            parsleyplate.SetActive(true);
            parsleyplate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_parsley + "plate");
            parsleyplate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.
                bundleManagerInstance.bundle[1].LoadAsset<Sprite>(_parsley + "alone");
        }
        if (levelNo >= getUnlockLevelSauce())
        {

            saucePlate.SetActive(true);
			// Unlike the lemon and parsley plates, the sauce plate itself uses the "cutted"
			// suffix.
			saucePlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_sauce + "cutted");
            saucePlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.
                bundleManagerInstance.bundle[1].LoadAsset<Sprite>(_sauce + "alone");
        }
        if (levelNo >= getUnlockLevelSoup())
        {

            soupStoveObj.SetActive(true);
            soupStoveObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[1].
                LoadAsset<Sprite>(_soupStove);
        }
    }

	/************ SETERS OR GETTERS ************/

	public int getDiamonds()
    {
        // Coins and diamonds are kept in PlayerPrefs rather than the database; a key that is
        // missing reads as 0.
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }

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
        return jd1;
    }
    public int getJuicePortionAtOnce()
    {
        return jdp1;
    }
    public int getFishPot()
    {
        return fp1;
    }
    public String getFish()
    {
        return fish;
    }
    public int getCrabPot()
    {
        return cp1;
    }
    public String getCrab()
    {
        return crab;
    }
    public int getPrawnPot()
    {
        return pp1;
    }
    public String getPrawn()
    {
        return prawn;
    }
    public String getSoup()
    {
        return soup;
    }
    public int getSoupMachine()
    {
        return sm1;
    }
    public int getSoupPortionAtOnce()
    {
        return sp1;
    }
    public int getTablePortionAtOnce()
    {
        return tt1;
    }
    public int getUnlockLevelFish()
    {
        // The indexes follow unlock: 0 fish, 1 prawn, 2 crab, 3 lemon, 4 parsley, 5 soup, 6 sauce.
        return unlockLevel[0];
    }
    public int getUnlockLevelPrawn()
    {
        return unlockLevel[1];
    }
    public int getUnlockLevelCrab()
    {
        return unlockLevel[2];
    }
    public int getUnlockLevelLemon()
    {
        return unlockLevel[3];
    }
    public int getUnlockLevelParsley()
    {
        return unlockLevel[4];
    }
    public int getUnlockLevelSoup()
    {
        return unlockLevel[5];
    }
    public int getUnlockLevelSauce()
    {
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
    public int getFishPrice()
    {
        return fishPrice;
    }
    public int getPrawnPrice()
    {
        return prawnPrice;
    }
    public int getCrabPrice()
    {
        return crabPrice;
    }
    public int getLemonPrice()
    {
        return lemonPrice;
    }
    public int getParsleyPrice()
    {
        return parsleyPrice;
    }
    public int getSoupPrice()
    {
        return soupPrice;
    }
    public int getSaucePrice()
    {
        return saucePrice;
    }

    public string getLImage()
    {
        return _lemon;
    }
    public string getKImage()
    {
        return _parsley;
    }
    public string getUImage()
    {
        return _sauce;
    }

    public string getFImage()
    {
        return _fish;
    }
    public string getFLImage()
    {
        // Combined names always put the main item first, then lemon, parsley and sauce in that
        // order; for example, fish base "f" with sauce base "u" gives "fu", so sprite names must
        // follow this order.
        return _fish + _lemon;
    }
    public string getFKImage()
    {
        return _fish + _parsley;
    }
    public string getFUImage()
    {
        return _fish + _sauce;
    }
    public string getFLKImage()
    {
        return _fish + _lemon + _parsley;
    }
    public string getFLUImage()
    {
        return _fish + _lemon + _sauce;
    }
    public string getFKUImage()
    {
        return _fish + _parsley + _sauce;
    }
    public string getFLKUImage()
    {
        return _fish + _lemon + _parsley + _sauce;
    }

    public string getPImage()
    {
        return _prawn;
    }
    public string getPLImage()
    {
        return _prawn + _lemon;
    }
    public string getPKImage()
    {
        return _prawn + _parsley;
    }
    public string getPUImage()
    {
        return _prawn + _sauce;
    }
    public string getPLKImage()
    {
        return _prawn + _lemon + _parsley;
    }
    public string getPLUImage()
    {
        return _prawn + _lemon + _sauce;
    }
    public string getPKUImage()
    {
        return _prawn + _parsley + _sauce;
    }
    public string getPLKUImage()
    {
        return _prawn + _lemon + _parsley + _sauce;
    }

    public string getCImage()
    {
        return _crab;
    }
    public string getCLImage()
    {
        return _crab + _lemon;
    }
    public string getCKImage()
    {
        return _crab + _parsley;
    }
    public string getCUImage()
    {
        return _crab + _sauce;
    }
    public string getCLKImage()
    {
        return _crab + _lemon + _parsley;
    }
    public string getCLUImage()
    {
        return _crab + _lemon + _sauce;
    }
    public string getCKUImage()
    {
        return _crab + _parsley + _sauce;
    }
    public string getCLKUImage()
    {
        return _crab + _lemon + _parsley + _sauce;
    }

    public string getLKImage()
    {
        // Garnish-only combinations with no main item, keeping the same lemon, parsley, sauce
        // order.
        return _lemon + _parsley;
    }
    public string getLUImage()
    {
        return _lemon + _sauce;
    }
    public string getKUImage()
    {
        return _parsley + _sauce;
    }
    public string getLKUImage()
    {
        return _lemon + _parsley + _sauce;
    }
    public List<string> getProducts()
    {
        // Returns the list itself, so changes made by callers affect this instance.
        return products;
    }
    public int getCFTotalCoins()
    {
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

    public void setMainLevel(int level)
    {
        // Rewrites the Main_Table row whose value equals levelUnlocked as loaded at start, which
        // this method does not change; only mainLevel is re-read, so it reflects the new value
        // while levelUnlocked keeps the loaded one.
        db.updateFieldstoDatabse("'Main_Table'", new string[] { "Level_Unlocked=" + level }, "Level_Unlocked=" +
            getLevelUnlocked());

        IDataReader Reader1 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null);
        while (Reader1.Read())
        {
            mainLevel = Reader1.GetInt32(0);
        }
        Reader1.Close();
        Reader1 = null;
    }
    public void setCFTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }

    public void setTotalDiamonds(int diamonds)
    {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }
    public void setLevel(int newLevel, int oldLevel)
    { 
        // Rewrites Level on rows that currently hold oldLevel; level_no is not changed here, so
        // the new level only shows up on the next load.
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
        // The first pass over upgradeItems runs with loopCompleted false and only searches for an
        // affordable eligible item, storing the best pick's index in itemShownIndex. Reaching the
        // last index sets loopCompleted and restarts the scan. Every later pass jumps straight to
        // itemShownIndex and either publishes that item to PlayerPrefs and breaks, or moves the
        // index on and restarts. found and the best costs are declared outside the loop, so they
        // persist across restarts.
        bool found = false;
        int taskComplete = 0;
        int previousWholeItemsLengthCoins = 0, previousWholeItemsLengthDiamonds = 0;
        GameOverUpdate.loopCompleted = false;
        // Set to the last valid index of upgradeItems, which is 5 with six items.
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;

        for (int i = 0; i < upgradeItems.Length; i++)
        {

            // On any pass after the first, i jumps to the remembered index; a value equal to the
            // array length is allowed here and wrapped to 0 just below.
            if (GameOverUpdate.loopCompleted)
            {
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length)
                    i = GameOverUpdate.itemShownIndex;
                else
                    i = 0;
            }
            // Also wraps an out-of-range index left behind by an earlier call.
            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length)
            {
                i = 0;
                GameOverUpdate.itemShownIndex = 0;
            }
            // These keys are cleared on every iteration, so only values written just before a
            // publishing break survive; if the loop stops through the taskComplete limit, they are
            // left empty or zero.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);


            string activeIng = null, imageName = null, fullyGrownItem = null;
            int toggleCount = 0, unlockedLevel = 0, coins = 0, diamonds = 0;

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
            // An item qualifies while its Toggle is below 3 and its Unlock_Level is no higher than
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
                

                // Affordability is checked against the coin and diamond totals stored in
                // PlayerPrefs.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds)
                {
                    // Both best costs still being zero means nothing has been picked yet, so the
                    // first affordable item is taken as it is.
                    if (previousWholeItemsLengthCoins == 0 && previousWholeItemsLengthDiamonds == 0)
                    {
                        previousWholeItemsLengthCoins = coins;
                        previousWholeItemsLengthDiamonds = diamonds;
                        found = true;
                        GameOverUpdate.itemShownIndex = i;

                    }

                    else if (diamonds <= previousWholeItemsLengthDiamonds && coins <= previousWholeItemsLengthCoins)
                    {
                        // A later item replaces the pick only if both of its costs are lower or
                        // equal; for example, a pick at 100 coins and 0 diamonds is replaced by 50
                        // and 0, but not by 50 and 5.
                        previousWholeItemsLengthCoins = coins;
                        previousWholeItemsLengthDiamonds = diamonds;
                        found = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                }
                // In jump mode the item at itemShownIndex is published either way. If an
                // affordable item was found, it is offered as it is. Otherwise the eligible item
                // is shown anyway and the index moves one past it, so the next call starts further
                // along.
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
                    // Eligible last item on the first pass: switch to jump mode; i = -1 becomes 0
                    // after the loop increment and is then replaced by itemShownIndex.
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    taskComplete++;
                }

            }
            else if(i== upgradeItems.Length - 1)
            {
                // taskComplete counts arrivals at the end of the array, including the one in the
                // eligible branch above; once it exceeds 3, the loop stops without publishing
                // anything.
                taskComplete++;
                if (taskComplete > 3)
                {
                    break;
                }
                // In jump mode the remembered index moves on by one before the restart; on the
                // first pass this branch only switches into jump mode.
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
                // Ineligible item in jump mode: advance the remembered index and restart, because
                // the jump at the top of the loop overrides the normal increment.
                i = -1;
                GameOverUpdate.itemShownIndex++;
                GameOverUpdate.itemUpgradedCountAtIndex = 0;
            } else
            {
                // Reached only on the first pass, where it counts the ineligible items that were
                // skipped.
                GameOverUpdate.itemUpgradedCountAtIndex++;
                if (GameOverUpdate.loopCompleted)
                {
                    GameOverUpdate.itemShownIndex += 1;
                }
            }
        }
    }
}
