/*
 * Loads one level's setup for a juice and salad stand from a local database, through a ConnectDB
 * component on the same GameObject. It then sets the matching sprites and visible stations, and
 * hands the values out through a static instance and many getters. OnEnable starts LoadingFromDB,
 * which reads the current items row first because level_no from that row drives the level-target
 * and order queries; prices, portions and unlock data follow, and Init then reads image ids and
 * calls unlockedNewItems. Coins, diamonds, music and sound live in PlayerPrefs instead.
 * ReadUpgradeStatus picks an upgrade offer into PlayerPrefs and shares its loop state with static
 * fields of GameOverUpdate.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class DBSalad : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance that runs Awake; a later instance leaves it pointing at the first.
    /// </summary>
    public static DBSalad instance = null;

    /// <summary>
    /// Fetched in LoadingFromDB; every query method below uses it, so they work only after that
    /// coroutine has passed that point.
    /// </summary>
    ConnectDB db;

    /// <summary>
    /// The plain names hold item ids from the first Current_items_Table read. The underscore names
    /// are filled in Init by column name and feed the image getters.
    /// </summary>
    string juiceMachine, juice, tableTop, mango, strawberry, _juice, _juiceMachine, _mango, _strawberry, kiwi, _kiwi,_cheese,_tomato,_cucumber,_leaf,_capsicum;

    string cheese, tomato, cucumber, leaf,capsicum;

    /// <summary>
    /// level_no comes from column 10 of the current items row. The other three are the level's
    /// targets from Level_Info and stay 0 when no row matches.
    /// </summary>
    int level_no, no_customer, target_Coins, gameTime;

    int juicePrice, mangoPrice, strawberryPrice,kiwiPrice,cheesePrice,tomatoPrice,cucumberPrice,leafPrice,capsicumPrice;

    /// <summary>
    /// tt1 is the table top's Portion_At_Once; it also sets how many tableTopObj entries
    /// unlockedNewItems hides.
    /// </summary>
    int tt1, diamonds;

    /// <summary>
    /// jm1 is the Toggle of the juiceMachine row in Upgrade_Table; jp1 is the juice machine's
    /// Portion_At_Once.
    /// </summary>
    int jm1, jp1;

    /// <summary>
    /// Parallel to unlock: unlockLevel[i] is the Unlock_Level of id unlock[i], so the getters read
    /// index 3 for K0 through index 8 for A0.
    /// </summary>
    int[] unlockLevel = new int[9];
    string[] unlock = { "J0","M0","S0","K0","C0","T0","U0","L0","A0" };


    public string prod1String;
    /// <summary>
    /// setNewProducts appends four ingredient strings per item and clears the list afterwards. The
    /// list is not created in this class, so it must exist before loading runs.
    /// </summary>
    public List<string> ingredients;

    /// <summary>
    /// products holds the raw comma-separated order strings for the level. prod1 and prod2 are
    /// scratch lists for one order, and productList gets one entry per order, with each item id
    /// replaced by its ingredients run together.
    /// </summary>
    public List<string> products = new List<string>();
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    public List<string> productList = new List<string>();


    /// <summary>
    /// Both start as Main_Table's Level_Unlocked. setMainLevel later refreshes only mainLevel,
    /// while levelUnlocked keeps the loaded value and serves as that update's match condition.
    /// </summary>
    public int mainLevel, levelUnlocked;

    public int juicePreparationTim;

    /// <summary>
    /// unlockedNewItems deactivates the entries whose index is below tt1.
    /// </summary>
    public GameObject[] tableTopObj;
    public GameObject juiceMachineObj, mangoObj, strawberryObj,kiwiObj,cheeseObj,tomatoObj,cucumberObj,leafObj,capsicumObj;

    public GameObject coin, diamond;

    public GameObject waterTap;

    public GameObject vegHolder;

    Color saladJuiceColor;

    public GameObject tomatoHelp;

    public BoxCollider[] vegetableArray;

    public GameObject[] plates;

    /// <summary>
    /// ReadUpgradeStatus uses the index order of this array, and stores those indexes in
    /// GameOverUpdate.itemShownIndex.
    /// </summary>
    string[] upgradeItems = { "JuiceMachine", "TableTop" };//typed strings for the gameobjects which contain the upgrades

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Resets static state shared with the movement and placing scripts on each new load: the
        // wash basin starts free and all four plates start selectable.
        MovementSalad.isWashBasinFree = true;
        ItemPlacingSalad.plateSelected = new bool[] { true, true, true, true};
    }

    void OnEnable()
    {
        // The database work runs in a coroutine so it can wait before its first query; it starts
        // again on every enable.
        StartCoroutine(LoadingFromDB());
    }

    /// <summary>
    /// Doubles each quote character so the value can sit inside a literal delimited by that
    /// character; for example, O'k with ' becomes O''k. Null stays null, and string concatenation
    /// turns it into an empty literal.
    /// </summary>
    static string escapeSqlValue(string value, string quote)
    {
        if (value == null)
            return null;
        return value.Replace(quote, quote + quote);
    }

    //It clears handling of database from one coroutine
    IEnumerator LoadingFromDB()//Loads data from database
    {

        // In the scene at build index 0 the load waits an extra 0.1 seconds; every scene then
        // yields one frame before the first query.
        if (SceneManager.GetActiveScene().buildIndex == 0)
            yield return new WaitForSeconds(0.1f);

        yield return 0;

        db = gameObject.GetComponent<ConnectDB>();
        // The read below passes an empty column list, and the row is taken by position: columns 0
        // to 9 are item ids in the order setItemsFromDatabase takes them, and column 10 is the
        // level as a 16-bit integer. With several rows, the last one wins.
        string[] fil = new string[] { };
        IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", fil, null);
        while (reader.Read())
        {//save items in variables from database
            setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3),
                                 reader.GetString(4), reader.GetString(5),reader.GetString(6), reader.GetString(7), reader.GetString(8),
                                 reader.GetString(9), reader.GetInt16(10));
        }
        reader.Close();
        reader = null;

        // Both calls filter by level_no, so they must follow the row read above.
        setGameTargets();

        setNewProducts();

        juicePreparationTim = getPreparationTime(juiceMachine);

        // The juice price is stored under the machine id plus "glass"; getPrice yields 0 for any
        // id with no row.
        juicePrice = getPrice(juiceMachine+"glass");
        mangoPrice = getPrice(mango);
        strawberryPrice = getPrice(strawberry);
        kiwiPrice=getPrice(kiwi);
        cheesePrice=getPrice(cheese);
        tomatoPrice=getPrice(tomato);
        cucumberPrice=getPrice(cucumber);
        leafPrice=getPrice(leaf);
        capsicumPrice=getPrice(capsicum);


        // The last row read wins for both fields.
        IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null);
        while (reader3.Read())
        {//save items in variables from database
            mainLevel = reader3.GetInt32(0);
            levelUnlocked = reader3.GetInt32(0);
        }
        reader3.Close();
        reader3 = null;

        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" },
                                            "Ingredient_Id='" + escapeSqlValue(tableTop, "'") + "'");
        while (rdr3.Read())
        {
            tt1 = rdr3.GetInt32(0);
        }
        rdr3.Close();
        rdr3 = null;


        IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" },
                                            "Ingredient_Id='" + escapeSqlValue(juiceMachine, "'") + "'");
        while (rdr6.Read())
        {
            jp1 = rdr6.GetInt32(0);
        }
        rdr6.Close();
        rdr6 = null;

        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" },
                                    "Item='juiceMachine'");
        while (rdr8.Read())
        {
            jm1 = rdr8.GetInt32(0);
        }
        rdr8.Close();
        rdr8 = null;


        // Init runs last because unlockedNewItems needs tt1 and levelUnlocked, which are loaded
        // above.
        Init();

    }

    /// <summary>
    /// Reads the same table again, this time by column name, into the underscore fields behind the
    /// image getters. This named list orders the columns differently from the first read, so each
    /// GetString index follows this list.
    /// </summary>
    void Init()//Update items grabbed from database by getting data from database
    {

        IDataReader rdr = db.fetchFromDatabase("'Current_Items_Table'", new string[] { "JuiceMachine","Mango", "Strawberry","Tomato","Leaf","Cheese","Capsicum","Kiwi","Cucumber"}, null);
        while (rdr.Read())
        {
            _juiceMachine = rdr.GetString(0);
            _mango = rdr.GetString(1);
            _strawberry = rdr.GetString(2);
            _tomato=rdr.GetString(3);
            _leaf=rdr.GetString(4);
            _cheese=rdr.GetString(5);
            _capsicum=rdr.GetString(6);
            _kiwi=rdr.GetString(7);
            _cucumber=rdr.GetString(8);
            
        }
        rdr.Close();
        rdr = null;

        // Station visibility follows the highest unlocked level, not level_no.
        unlockedNewItems(levelUnlocked);
    }

    /// <summary>
    /// The parameter order matches the column positions of the Current_items_Table row.
    /// </summary>
    public void setItemsFromDatabase(string tempjuiceMachine, string tempMango, string tempStrawberry, string tempTableTop, string tempTomato, string tempLeaf, string tempCheese, string tempCapsicum, string tempKiwi, string tempCucumber, int level)
    {

        juiceMachine = tempjuiceMachine;
        mango = tempMango;
        strawberry = tempStrawberry;
        tableTop = tempTableTop;

        tomato=tempTomato;
        leaf=tempLeaf;
        cheese=tempCheese;
        capsicum=tempCapsicum;
        kiwi=tempKiwi;
        cucumber=tempCucumber;

       

        level_no = level;
    }

    public void setGameTargets()
    {
        string[] fil = { "Customer_No", "Target_Coins", "Level_Time" };

        // level_no is an int, so it goes into the filter unquoted.
        IDataReader rdr = db.fetchFromDatabase("'Level_Info'", fil, "Level_No=" + level_no);
        while (rdr.Read())
        {
            // Each matching row overwrites the targets; if no row matches, they stay 0.
            setTarget(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetInt32(2));
        }
        rdr.Close();
        rdr = null;
    }

    public void setTarget(int cus, int tgt, int ltime)
    {

        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;

    }



    //sets the variety of food items customers need to have on the basis of levels

    public void setNewProducts()
    {
        // Column position k holds Level(k+1), so GetString(level_no-1) reads the Level{level_no}
        // column; this covers level numbers 1 to 40.
        string[] fil = {"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level11",
                        "Level12", "Level13", "Level14", "Level15", "Level16", "Level17", "Level18", "Level19", "Level20", "Level21",
                        "Level22", "Level23", "Level24", "Level25", "Level26", "Level27", "Level28", "Level29", "Level30", "Level31",
                        "Level32", "Level33", "Level34", "Level35", "Level36", "Level37", "Level38", "Level39","Level40"};

        // Only orders that exist for this level come back.
        string clause = " Level"+level_no+" IS NOT NULL ";

        IDataReader rdr2 = db.fetchFromDatabase("Order_Management", fil, clause);
        while (rdr2.Read())
        {
            products.Add(rdr2.GetString(level_no-1));
           
        }
        rdr2.Close();
        rdr2 = null;

        // Example: take an order "P,Q" where P's four ingredient columns are "a","b","","" and Q's
        // are "c","","","". This gives prod2 ["ab","c"] and adds "ab,c" to productList.
        foreach (string food in products.ToArray())
        {
            string[] tempItems = food.Split(',');
            prod1.Clear();

            for (int i = 0; i < tempItems.Length; i++)
            {

                prod1.Add(tempItems[i]);

            }

            for (int i = 0; i < prod1.Count; i++)
            {

                IDataReader rdr3 = null;

                try
                {

                    // This query delimits with double quotes, so the double quote is the escaped
                    // character here.
                    string clause2 = "Item_Id=\"" + escapeSqlValue(prod1[i], "\"") + "\"";
                    
                    rdr3 = db.fetchFromDatabase("'Ingredient_Table'", new string[] { "Item1", "Item2", "Item3", "Item4" }, clause2);
                    while (rdr3.Read())
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            ingredients.Add(rdr3.GetString(j));
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is logged only in debug builds. The item still adds an entry
                    // to prod2, built from whatever ingredients were read before the failure.
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log(ex.Message);
                    }
                }
                finally
                {
                    rdr3.Close();
                    rdr3 = null;
                }

                StringBuilder sb = new StringBuilder();

                foreach (string ing in ingredients)
                {
                    sb.Append(ing);
                }
                string newString = sb.ToString();
                prod2.Add(newString);

                // Rebuilt after each item, so after the last item it holds the whole order.
                prod1String = string.Join(",", prod2.ToArray());

                ingredients.Clear();

            }

            productList.Add(prod1String);

            // Reset so the next order starts with empty scratch state.
            prod1String = null;
            prod2.Clear();

        }
    }

    //gets preparation time of an item(juicemachine,toaster)

    public int getPreparationTime(string item_id)
    {
        // Returns 0 when no row matches, and the last row's value when several do.
        int pTime = 0;

        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Preparation_Time" },
                                            "Ingredient_Id='" + escapeSqlValue(item_id, "'") + "'");
        while (rdr.Read())
        {
            pTime = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;
        return pTime;

    }

    //gets price of an item

    public int getPrice(string item_id)
    {
        // Same pattern as getPreparationTime: 0 when no row matches, otherwise the last row's
        // value.
        int price = 0;

        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Price" },
                                            "Ingredient_Id='" + escapeSqlValue(item_id, "'") + "'");
        while (rdr.Read())
        {
            price = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;
        return price;

    }


    /// <summary>
    /// Loads unlock levels for the fixed ids, hides table top slots, picks the juice colour and
    /// sets sprites from asset bundle 10. Sprite names are the item id plus a suffix. Optional
    /// items are activated once levelNo reaches their unlock level.
    /// </summary>
    public void unlockedNewItems(int levelNo)
    {

        // The ids come from the fixed unlock array and go into the filter as they are.
        for (int i = 0; i < unlock.Length; i++)
        {
            IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Unlock_Level" },
                                                "Ingredient_Id='" + unlock[i] + "'");
            while (rdr6.Read())
            {
                unlockLevel[i] = rdr6.GetInt32(0);
            }
            rdr6.Close();
            rdr6 = null;
        }


        // Example: tt1 = 2 hides slots 0 and 1; later slots keep whatever state the scene gives
        // them.
        for (int i = 0; i < tableTopObj.Length; i++)
        {
            if (i < tt1)
                tableTopObj[i].SetActive(false);
        }


        // The colour is chosen by the image id from Init; components are 0–255 values divided by
        // 255. An id other than J0 to J3 leaves the colour unchanged.
        if (getjuiceMachineName() == "J0")
        {
            saladJuiceColor = new Color(255f / 255f, 75f / 255f, 120f / 255f, 255f / 255f);
        }
        else if (getjuiceMachineName() == "J1")
        {
            saladJuiceColor = new Color(255f / 255f, 197f / 255f, 45f / 255f, 255f / 255f);
        }
        else if (getjuiceMachineName() == "J2")
        {
            saladJuiceColor = new Color(37f / 255f, 34f / 255f, 167f / 255f, 255f / 255f);
        }
        else if (getjuiceMachineName() == "J3")
        {
            saladJuiceColor = new Color(150f / 255f, 255f / 255f, 0f / 255f, 255f / 255f);
        }
        juiceMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(juiceMachine + "machine");
        juiceMachineObj.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(juiceMachine + "idle");

        mangoObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(mango + "tray");
        // The child sprites for mango, strawberry and kiwi use fixed names, while cheese derives
        // its child sprite from its id.
        mangoObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("malone");

        strawberryObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(strawberry + "tray");
        strawberryObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("salone");

        // Each optional station is only switched on here, never off; when levelNo is below its
        // unlock level, the station keeps its scene state.
        if(levelNo >= getUnlockLevelKiwi()){
            kiwiObj.SetActive(true);

            kiwiObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(kiwi + "tray");
            kiwiObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>("kalone");
        }
        if(levelNo >= getUnlockLevelCheese()){
            cheeseObj.SetActive(true);

            cheeseObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(cheese + "bowl");
            cheeseObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(cheese + "alone");
        }
        if(levelNo >= getUnlockLevelTomato()){
            tomatoObj.SetActive(true);

            tomatoObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(tomato + "plant");
        }
        if(levelNo >= getUnlockLevelCucumber()){
            cucumberObj.SetActive(true);

            cucumberObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(cucumber + "plant");
        }
        if(levelNo >= getUnlockLevelLeaf()){
            leafObj.SetActive(true);

            leafObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(leaf + "plant");
        }
        if(levelNo >= getUnlockLevelCapsicum()){
            capsicumObj.SetActive(true);

            capsicumObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[10].LoadAsset<Sprite>(capsicum + "plant");
        }



    }



    public int getDiamonds()
    {
        // PlayerPrefs.GetInt returns 0 when the key has never been set.
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }

    public int getLevelUnlocked()//Unlocked levels in game
    {
        return levelUnlocked;
    }

    public string getjuice()
    {
        return juice;
    }
    public Color getSaladJuiceColor()
    {
        return saladJuiceColor;
    }
    public int getjuiceMachine()
    {
        return jm1;
    }
    /// <summary>
    /// Returns the id loaded by Init, not juiceMachine from the first read.
    /// </summary>
    public string getjuiceMachineName()
    {
        return _juiceMachine;
    }

    public int getjuicePortionAtOnce()
    {
        return jp1;
    }
    public string getMango()
    {
        return mango;
    }
    public string getStrawberry()
    {
        return strawberry;
    }

    public string getKiwi()
    {
        return kiwi;
    }
    public string getCheese()
    {
        return cheese;
    }
    public string getTomato()
    {
        return tomato;
    }
    public string getCucumber()
    {
        return cucumber;
    }
    public string getLeaf()
    {
        return leaf;
    }
    public string getCapsicum()
    {
        return capsicum;
    }

    public int getTablePortionAtOnce()
    {
        return tt1;
    }

    public int getUnlockLevelKiwi(){
        return unlockLevel[3];
    }
    public int getUnlockLevelCheese(){
        return unlockLevel[4];
    }
    public int getUnlockLevelTomato(){
        return unlockLevel[5];
    }
    public int getUnlockLevelCucumber(){
        return unlockLevel[6];
    }
    public int getUnlockLevelLeaf(){
        return unlockLevel[7];
    }
    public int getUnlockLevelCapsicum(){
        return unlockLevel[8];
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

    public int  getjuicePrice()
    {
        return juicePrice;
    }

    public int  getMangoPrice()
    {
        return mangoPrice;
    }

    public int  getStrawberryPrice()
    {
        return strawberryPrice;
    }

    public int  getKiwiPrice()
    {
        return kiwiPrice;
    }

    public int  getCheesePrice()
    {
        return cheesePrice;
    }
    public int  getTomatoPrice()
    {
        return tomatoPrice;
    }

    public int  getCucumberPrice()
    {
        return cucumberPrice;
    }
    public int  getLeafPrice()
    {
        return leafPrice;
    }
    public int  getCapsicumPrice()
    {
        return capsicumPrice;
    }

    public string getJImage()
    {
        return _juice;
    }

    public string getMImage()
    {
        return _mango;
    }

    public string getSImage()
    {
        return _strawberry;
    }
    public string getKImage()
    {
        return _kiwi;
    }
     public string getCImage()
    {
        return _cheese;
    }

     public string getTImage()
    {
        return _tomato;
    }

     public string getUImage()
    {
        return _cucumber;
    }

     public string getLImage()
    {
        return _leaf;
    }

     public string getAImage()
    {
        return _capsicum;
    }

    /// <summary>
    /// The combination getters join image ids in a fixed order with no separator; for example, "M0"
    /// and "C0" give "M0C0". A null id contributes nothing.
    /// </summary>
    public string getMCImage()
    {
        return _mango+_cheese;
    }

    public string getSCImage()
    {
        return _strawberry+_cheese;
    }

    public string getKCImage()
    {
        return _kiwi+_cheese;
    }

    public string getMSImage()
    {
        return _mango+_strawberry;
    }

    public string getMKImage()
    {
        return _mango+_kiwi;
    }
    public string getSKImage()
    {
        return _strawberry+_kiwi;
    }

    public string getTUImage()
    {
        return _tomato+_cucumber;
    }
    public string getTLImage()
    {
        return _tomato+_leaf;
    }

    public string getTAImage()
    {
        return _tomato+_capsicum;
    }

    public string getULImage()
    {
        return _cucumber+_leaf;
    }

    public string getUAImage()
    {
        return _cucumber+_capsicum;
    }
    public string getLAImage()
    {
        return _leaf+_capsicum;
    }
    public string getMSCImage()
    {
        return _mango+_strawberry+_cheese;
    }

    public string getMKCImage()
    {
        return _mango+_kiwi+_cheese;
    }

    public string getSKCImage()
    {
        return _strawberry+_kiwi+_cheese;
    }

    public string getMSKImage()
    {
        return _mango+_strawberry+_kiwi;
    }

    public string getTULImage()
    {
        return _tomato+_cucumber+_leaf;
    }
     public string getTUAImage()
    {
        return _tomato+_cucumber+_capsicum;
    }

    public string getULAImage()
    {
        return _cucumber+_leaf+_capsicum;
    }

    public string getTLAImage()
    {
        return _tomato+_leaf+_capsicum;
    }

    public string getMSKCImage()
    {
        return _mango+_strawberry+_kiwi+_cheese;
    }

    public string getTULAImage()
    {
        return _tomato+_cucumber+_leaf+_capsicum;
    }
     
    
    

    /// <summary>
    /// Returns the live list, so changes made by callers affect this component.
    /// </summary>
    public List<string> getProducts()
    {
        return products;
    }



    ///////////////////////////SETTER FUNCTIONS////////////////////////////////////

    public int getCFTotalCoins()
    {
        // Reads 0 when no total has been stored.
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

   
    public void setMainLevel(int level)
    {
        // Rewrites the row whose Level_Unlocked equals the loaded levelUnlocked, then re-reads it
        // into mainLevel. levelUnlocked is not refreshed, so every call in one session matches
        // against the value loaded at start.
        db.updateFieldstoDatabse("'Main_Table'", new string[] { "Level_Unlocked=" + level }, "Level_Unlocked=" + getLevelUnlocked());

        IDataReader rdr = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null);
        while (rdr.Read())
        {//save items in variables from database

            mainLevel = rdr.GetInt32(0);

        }
        rdr.Close();
        rdr = null;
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
        // Moves Current_Items_Table rows from oldLevel to newLevel; level_no in memory is not
        // changed.
        db.updateFieldstoDatabse("'Current_Items_Table'", new string[] { "Level=" + newLevel }, "Level=" + oldLevel);
    }





    /// <summary>
    /// Chooses one upgrade to offer and writes it to PlayerPrefs, in up to two passes over
    /// upgradeItems. The first pass tracks the best affordable, unlocked item whose Toggle is below
    /// 3, and stores its index in GameOverUpdate.itemShownIndex. The second pass starts at that
    /// index, writes the first eligible item found there (affordable or not), then stops.
    /// </summary>
    public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority)
    {
        bool validItemToUpgrade = false;
        int forLoopCount = 0;
        int tempCoinsMin = 0;
        int tempDiamondsMin = 0;

        // loopCompleted marks the second pass. The GameOverUpdate fields persist between calls, so
        // itemShownIndex carries over as the next start point.
        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;

        for (int i = 0; i < upgradeItems.Length; i++)
        {
            // In the second pass every iteration jumps to itemShownIndex; the dangling else
            // belongs to the inner if.
            if (GameOverUpdate.loopCompleted == true)
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) i = GameOverUpdate.itemShownIndex;
                else i = 0;

            // An index past the end wraps to the first item.
            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length)
            {
                i = 0;
                GameOverUpdate.itemShownIndex = 0;
            }

            // The offer keys are cleared at the start of each iteration, so if the loop ends
            // without writing, they stay empty or 0.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);

            string tempActiveItem = null, tempItemImageName = null, tempItemFullName = null;

            int tempToggleCount = 0, tempUnlockLevel = 0, tempCoins = 0, tempDiamonds = 0;
            // If no row matches, the toggle and unlock level stay 0, which counts as eligible.
            IDataReader rdr = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Active_Item", "Toggle", "Unlock_Level", "Fullname" },
                                                "Item='" + upgradeItems[i] + "'");
            while (rdr.Read())
            {
                tempActiveItem = rdr.GetString(0);
                tempToggleCount = rdr.GetInt32(1);
                tempUnlockLevel = rdr.GetInt32(2);
                tempItemFullName = rdr.GetString(3);
            }
            rdr.Close();
            rdr = null;

            if (tempToggleCount < 3 && tempUnlockLevel <= totalUnlockedLevels)
            {
                //find the image name from items table
                IDataReader rdr2 = db.fetchFromDatabase("'Items_Table'", new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" },
                                                    "Ingredient_Id='" + escapeSqlValue(tempActiveItem, "'") + "'");
                while (rdr2.Read())
                {
                    tempCoins = rdr2.GetInt32(0);

                    tempDiamonds = rdr2.GetInt32(1);

                    tempItemImageName = rdr2.GetString(2);
                }
                rdr2.Close();
                rdr2 = null;

                if (PlayerPrefs.GetInt("CFTotalCoins") >= tempCoins && PlayerPrefs.GetInt("CFTotalDiamonds") >= tempDiamonds)
                {
                    // Mins of 0 and 0 mean there is no candidate yet. A later item replaces the
                    // candidate only when neither of its costs is higher. Example: with a
                    // candidate at 100 coins and 2 diamonds, an item at 80/2 replaces it, but 80/3
                    // does not.
                    if (tempCoinsMin == 0 && tempDiamondsMin == 0)
                    {
                        tempCoinsMin = tempCoins;
                        tempDiamondsMin = tempDiamonds;
                        validItemToUpgrade = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                    else if (tempDiamonds <= tempDiamondsMin && tempCoins <= tempCoinsMin)
                    {
                        tempCoinsMin = tempCoins;
                        tempDiamondsMin = tempDiamonds;
                        validItemToUpgrade = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                }
                //incase loop completed and not all items data have been updated

                if (GameOverUpdate.loopCompleted == true)
                {

                    // When there is a candidate, its data and currentLevelNo are written, and
                    // itemShownIndex stays on it.
                    if (validItemToUpgrade == true)
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", tempItemImageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", tempCoins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", tempDiamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", tempItemFullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", tempToggleCount);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        break;
                    }
                    else
                    {
                        // With no affordable candidate, the eligible item is still written, and
                        // itemShownIndex moves to the next item so a later call starts there.
                        PlayerPrefs.SetString("CFUpgradeItemImageName", tempItemImageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", tempCoins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", tempDiamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", tempItemFullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", tempToggleCount);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = i + 1;
                        break;
                    }
                }

                // After an eligible last item in the first pass, setting i to -1 restarts the loop
                // at index 0 (after the increment) in second-pass mode.
                if (i >= (upgradeItems.Length - 1))
                {
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    forLoopCount++;
                }
            }
            else
            {
                //code placed to avoid infinite loop in any case
                if (i == upgradeItems.Length - 1)
                {
                    // forLoopCount counts passes that end on an ineligible last item; above 3 the
                    // loop stops, which ends the search when no item is eligible.
                    forLoopCount++;
                    if (forLoopCount > 3)
                    {
                        break;
                    }

                    // In the second pass the start index moves on to the next item; in the first
                    // pass this branch switches to the second pass.
                    if (GameOverUpdate.loopCompleted == true)
                    {
                        i = -1;
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    }
                    else
                    {
                        i = -1;
                        GameOverUpdate.loopCompleted = true;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    }
                }
                else
                {
                    if (GameOverUpdate.loopCompleted == true)
                    {
                        // Skipping an ineligible item in the second pass advances itemShownIndex;
                        // the jump at the top of the loop overrides this i = -1.
                        i = -1;
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    }
                    else
                    {
                        // In the first pass an ineligible item only bumps
                        // itemUpgradedCountAtIndex, and the scan continues.
                        GameOverUpdate.itemUpgradedCountAtIndex = GameOverUpdate.itemUpgradedCountAtIndex + 1;

                        if (GameOverUpdate.loopCompleted == true)
                            GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                    }

                }
            }//else end
        }//loop end
    }//function end
}//class end
