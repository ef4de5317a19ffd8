/*
 * Loads one kitchen's level setup from SQLite through the ConnectDB component on the same
 * GameObject, then shows the matching stations in the scene. On enable, a coroutine waits at least
 * one frame and runs fixed data rewrites. It then reads the current item ids and level, the level
 * targets, the order lists, prices, preparation times, portion counts and unlock levels. Finally
 * it sets sprites from AssetBundleManager bundle 5. The loading order matters: level_no must be
 * set before targets and orders are read, and portion counts and ids must be loaded before Init
 * shows the stations. The other members are getters, PlayerPrefs-backed coin and diamond totals,
 * and ReadUpgradeStatus, which writes one upgrade offer to PlayerPrefs using static state on
 * GameOverUpdate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;
using System;
using System.Text;

public class DBIndian : MonoBehaviour
{
    /// <summary>
    /// The first DBIndian to wake becomes this shared instance; later ones leave it unchanged but
    /// still run their own loading.
    /// </summary>
    public static DBIndian instance;
    ConnectDB db;
    /// <summary>
    /// Unlock levels filled in unlockedNewItems, one per id in unlock at the same index. A slot
    /// with no matching row stays 0, so that item shows at any level of 0 or more.
    /// </summary>
    int[] unlockLevel = new int[8];
    /// <summary>
    /// Items_Table Ingredient_Id keys for unlockLevel; their order must match the getUnlockLevel
    /// getters: chutney, sambar, poori, curry, masala, egg, onion, idly.
    /// </summary>
    string[] unlock = new string[] {"H0" ,"S0" ,"P0" ,"U0", "M0", "E0", "O0", "I0"};
    /// <summary>
    /// Upgrade_Table Item keys cycled by ReadUpgradeStatus, whose wrap-around index checks are all
    /// based on Length.
    /// </summary>
    string[] upgradeItems = { "CoffeeMachine", "DosaPan", "TableTop", "PooriPan", "IdlyMachine" };

    public List<String> ingredients;
    public List<string> products = new List<string>();
    public List<String> prod1 = new List<String>();
    public List<String> prod2 = new List<String>();
    public List<string> productList = new List<string>();

    public int mainLevel;
    public int levelUnlocked;

    /// <summary>
    /// Item ids from the last row of Current_items_Table; used both as Items_Table Ingredient_Id
    /// keys and as sprite asset names.
    /// </summary>
    string coffeeMachine, coffee, dosaPan, dosaBatter, tableTop, chutney, sambar, pooriPan, poori, curry, masala, egg, onion, idlyMachine, idly;

    [HideInInspector]
    public int coffeePreparationTim, idlyMachinePreparationTime, dosaPanPrearationTime, pooriPanPrearationTime;

    /// <summary>
    /// Image-name parts read in Init and concatenated by the get*Image getters.
    /// </summary>
    string _coffee, _coffeeMachine, _dosaBatter, _chutney, _sambar, _poori, _curry, _masala, _egg, _onion, _idlyMachine, _idly;

    [HideInInspector]
    public string prod1String;
    int level_no, no_customer, target_Coins, gameTime;

    int coffeePrice, dosaBatterPrice, chutneyPrice, sambarPrice, pooriPrice, curryPrice, masalaPrice, eggPrice, onionPrice, idlyPrice;

    /// <summary>
    /// dp1, pp1, tt1, ip1 and cp1 hold Portion_At_Once counts; im1 and cm1 hold Upgrade_Table
    /// Toggle values; all are loaded in LoadingFromDB.
    /// </summary>
    int dp1, cp1, ip1, im1, tt1, pp1, cm1, diamonds, cs;

    public GameObject[] tableTopLockObj, dosaPanPosition, pooriPanPosition;
    public GameObject coffeeMachineObj, batterTrayObj, pooriTrayObj, chutneyObj, sambarObj, curryObj, masalaObj, eggObj, onionObj, idlyMachineObj, coin, diamond;
    public GameObject[] plates, dosa;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // Resets plate selection to six selected entries each time this component wakes.
        ItemPlacingIndian.plateSelected = new bool[] { true, true, true, true, true, true };
    }

    void OnEnable()
    {

        StartCoroutine(LoadingFromDB());
    }

    //  Coroutine to load the database
    IEnumerator LoadingFromDB()
    {
        // Loading is delayed by one frame, plus 0.1 s more on scene build index 0, so it runs
        // after the Awake and Start of objects loaded with the scene.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return 0;
        // Every query below goes through this component, so ConnectDB must be on the same
        // GameObject.
        db = GetComponent<ConnectDB>();

        PlayerPrefs.SetInt("CFIndianDBUpdated", 1);

        print("+==================================================================");
        // The REPLACE expression is split at its comma into two elements, so it only becomes a
        // complete call if updateFieldstoDatabse joins them with a comma. Unlike the rewrites
        // below, this one runs on every load.
        db.updateFieldstoDatabse(" Upgrade_Table ", new string[] { "Item=replace(Item,'Dosa'", "'DosaBatter')"}, "' FullName ' =  'Dosa Batter' ");

        // The CFDbIndianfood flag makes these rewrites run once per device. Their order matters:
        // an existing "IHS" first becomes "IHSS" and the third step collapses it back, "IH"
        // becomes "IHS" in step one, and "IS" in step two. In the end every IH, IS or IHS code in
        // Level1 to Level40 reads IHS.
        if (PlayerPrefs.GetInt("CFDbIndianfood") != 1)
        {
            for (int j = 1; j <= 40; j++)
            {
                db.updateFieldstoDatabse("Order_Management", new string[] { "Level" + j + "=REPLACE(Level" + j + ",'IH'"+",'IHS')"}, "Level" + j + " IS NOT NULL");
                db.updateFieldstoDatabse("Order_Management", new string[] { "Level" + j + "=REPLACE(Level" + j + ",'IS'"+",'IHS')"}, "Level" + j + " IS NOT NULL");
                db.updateFieldstoDatabse("Order_Management", new string[] { "Level" + j + "=REPLACE(Level" + j + ",'IHSS'"+",'IHS')"}, "Level" + j + " IS NOT NULL");
            }
            PlayerPrefs.SetInt("CFDbIndianfood", 1);
        }
       
        string[] fil = new string[] { }; // Selecting all IDs

        // Fetching from DB
        IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", fil);
        // Each row overwrites the previous one, so the last row read decides the item ids and
        // level_no.
        while (reader.Read())
        {
            setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3),
                                 reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7),
                                 reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11),
                                 reader.GetString(12), reader.GetString(13), reader.GetString(14), reader.GetInt16(15));
        }
        reader.Close();
        reader = null;

        // Both of these calls filter by level_no, so they must come after setItemsFromDatabase.
        setGameTargets();

        setNewProducts();

        // These helpers return 0 when Items_Table has no row for the id.
        coffeePreparationTim = getPreparationTime(coffeeMachine);
        idlyMachinePreparationTime = getPreparationTime(idlyMachine);
        dosaPanPrearationTime = getPreparationTime(dosaPan);
        pooriPanPrearationTime = getPreparationTime(pooriPan);
        coffeePrice = getPrice(this.coffee);
        dosaBatterPrice = getPrice(this.dosaBatter);
        chutneyPrice = getPrice(this.chutney);
        sambarPrice = getPrice(this.sambar);
        pooriPrice = getPrice(this.poori);
        curryPrice = getPrice(this.curry);
        masalaPrice = getPrice(this.masala);
        eggPrice = getPrice(this.egg);
        onionPrice = getPrice(this.onion);
        idlyPrice = getPrice(this.idly);

        // Level_Unlocked fills both mainLevel and levelUnlocked; the last row wins.
        IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" });
        while (reader3.Read())
        {

            mainLevel = reader3.GetInt32(0);
            levelUnlocked = reader3.GetInt32(0);

        }
        reader3.Close();
        reader3 = null;

        // Each of these reads one column for one key and keeps the last row. A missing row leaves
        // the field at its previous value, which is 0 on first load.
        IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + dosaPan + "'");
        while (rdr.Read())
        {
            dp1 = rdr.GetInt32(0);
        }
        rdr.Close();
        rdr = null;

        IDataReader rdr9 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + pooriPan + "'");
        while (rdr9.Read())
        {
            pp1 = rdr9.GetInt32(0);
        }
        rdr9.Close();
        rdr9 = null;

        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + tableTop + "'");
        while (rdr3.Read())
        {
            tt1 = rdr3.GetInt32(0);
        }
        rdr3.Close();
        rdr3 = null;

        // This stores a Toggle rather than a portion count; getIdlyMachine exposes it.
        IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='IdlyMachine'");
        while (rdr4.Read())
        {
            im1 = rdr4.GetInt32(0);
        }
        rdr4.Close();
        rdr4 = null;

        IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + idlyMachine + "'");
        while (rdr5.Read())
        {
            ip1 = rdr5.GetInt32(0);
        }
        rdr5.Close();
        rdr5 = null;

        IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + coffeeMachine + "'");
        while (rdr6.Read())
        {
            cp1 = rdr6.GetInt32(0);
        }
        rdr6.Close();
        rdr6 = null;

        // The coffee machine's Toggle, exposed through getCoffeeMachine; unlockedNewItems sets the
        // sprite below again.
        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='CoffeeMachine'");
        while (rdr8.Read())
        {
            cm1 = rdr8.GetInt32(0);
        }
        rdr8.Close();
        rdr8 = null;

        // Sprites are looked up by item id in bundle 5 of AssetBundleManager.
        coffeeMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset <Sprite> (coffeeMachine);


        // Init must run last, because unlockedNewItems uses dp1, pp1, tt1 and the item ids loaded
        // above.
        Init();
        
    }

    // Initilizing the instance
    void Init(){
        // Column 1 is fetched, but _dosaBatter is fixed to "D", so every dosa image name built by
        // the getters starts with "D".
        IDataReader reader = db.fetchFromDatabase("'Current_Items_Table'", new string[] { "Coffee", "DosaBatter", "Chutney", "Sambar", "Poori", "Curry", "Masala", "Egg", "Onion", "IdlyMachine", "Idly" });
        while (reader.Read())
        {
            _coffee = reader.GetString(0);
            _dosaBatter = "D";
            _chutney = reader.GetString(2);
            _sambar = reader.GetString(3);
            _poori = reader.GetString(4);
            _curry = reader.GetString(5);
            _masala = reader.GetString(6);
            _egg = reader.GetString(7);
            _onion = reader.GetString(8);
            _idlyMachine = reader.GetString(9);
            _idly = reader.GetString(10);
        }
        reader.Close();
        reader = null;
        // Which stations show is decided by levelUnlocked from Main_Table, not by the current
        // level_no.
        unlockedNewItems(levelUnlocked);
    }

    /// <summary>
    /// The parameters follow Current_items_Table columns 0 to 14, with column 15 as the level.
    /// Every field is overwritten on each call.
    /// </summary>
    public void setItemsFromDatabase(string tempCoffeeMachine, string tempCoffee, string tempDosaPan, string tempDosaBatter,
                                     string tempTableTop, string tempChutney, string tempSambar, string tempPooriPan,
                                     string tempPoori, string tempCurry, string tempMasala, string tempEgg, string tempOnion,
                                     string tempIdlyMachine, string tempIdly, int level)
    {
        coffeeMachine = tempCoffeeMachine;
        coffee = tempCoffee;
        dosaPan = tempDosaPan;
        dosaBatter = tempDosaBatter;
        tableTop = tempTableTop;
        chutney = tempChutney;
        sambar = tempSambar;
        pooriPan = tempPooriPan;
        poori = tempPoori;
        curry = tempCurry;
        masala = tempMasala;
        egg = tempEgg;
        onion = tempOnion;
        idlyMachine = tempIdlyMachine;
        idly = tempIdly;
        level_no = level;
    }

    public void setGameTargets()
    {
        string[] fil = new string[] { "Customer_No", "Target_Coins", "Level_Time" };
        // Reads the Level_Info row for level_no; if there is no row, the customers, target coins
        // and time keep their previous values.
        IDataReader reader = db.fetchFromDatabase("'Level_Info'", fil, "Level_No=" + level_no);
        while (reader.Read())
        {
            setTarget(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
        }
        reader.Close();
        reader = null;
    }

    public void setTarget(int cus, int tgt, int ltime)
    {
        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;
    }

    public void setNewProducts()
    {
        // The columns must stay in order from Level1 to Level40, because the reader index level_no
        // - 1 picks column Level{level_no}. For example, level_no 3 reads index 2, "Level3".
        string[] fil = {"Level1","Level2","Level3","Level4","Level5","Level6","Level7","Level8","Level9","Level10","Level11","Level12","Level13","Level14",
        "Level15","Level16","Level17","Level18","Level19","Level20","Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30",
        "Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};
        // Only rows with an order string for this level are read, and each adds one entry to
        // products.
        string WHERE = " Level" + level_no + " IS NOT NULL ";
        IDataReader reader = db.fetchFromDatabase("Order_Management", fil, WHERE);
        while (reader.Read())
        {
            products.Add(reader.GetString(level_no - 1));
        }
        reader.Close();
        reader = null;

		// Builds one productList entry per products row. For example, "A,B" splits into prod1 [A,
		// B], and each id's four Ingredient_Table Item columns are concatenated, such as
		// "a1a2a3a4". prod2 collects these, giving "a1a2a3a4,b1b2b3b4". An id with no
		// Ingredient_Table row adds an empty part.
		foreach (string temp in products.ToArray()){
			string [] vals = temp.Split(',');
            prod1.Clear();
			for (int i=0; i<vals.Length; i++){
				prod1.Add(vals[i]);

			}

			for (int j=0; j < prod1.Count; j++){

                IDataReader reader1 = null;
				// Query errors are logged only in debug builds; the id still adds whatever was
				// concatenated before the error.
				try{
                    string WHERE1 = "Item_Id=\"" + prod1[j] + "\"";
                    reader1 = db.fetchFromDatabase("'Ingredient_Table'", new string[] { "Item1", "Item2", "Item3", "Item4" }, WHERE1);
                    while (reader1.Read())
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            ingredients.Add(reader1.GetString(k));
                        }
					}

				}
				catch (Exception e){
					if (Debug.isDebugBuild)
						Debug.Log (e.Message);
				}
				finally {
                    reader1.Close();
                    reader1 = null;
				}

				StringBuilder builder = new StringBuilder ();
				foreach (string  item in ingredients) {
					builder.Append (item);
				}

				string ingredientString = builder.ToString ();
				prod2.Add (ingredientString);

				// Rejoined after every id; only the value after the last id is stored.
				prod1String = string.Join(",", prod2.ToArray());
				ingredients.Clear();

			}
            // Reset per row so that one row's parts do not carry into the next entry.
            productList.Add(prod1String);
            prod1String = null;
            prod2.Clear();

		}
    }

    /// <summary>
    /// Returns Preparation_Time from the last matching row, or 0 if there is none.
    /// </summary>
    public int getPreparationTime(string item_id) {
		int temp = 0;
		IDataReader reader = db.fetchFromDatabase("'Items_Table'", new string[]{"Preparation_Time"}, "Ingredient_Id='"+item_id+"'");
        while (reader.Read())
        {
			temp = reader.GetInt32(0);
		}
        reader.Close();
        reader = null;
		return temp;
	}

    /// <summary>
    /// Same pattern as getPreparationTime, reading Price.
    /// </summary>
    public int getPrice(string item_id) {
		int temp = 0;
		IDataReader reader = db.fetchFromDatabase("'Items_Table'", new string[]{"Price"}, "Ingredient_Id='"+item_id+"'");
        while (reader.Read())
        {
			temp = reader.GetInt32(0);
		}
        reader.Close();
        reader = null;
		return temp;
	}

    public void unlockedNewItems(int levelNo)
    {

        // unlockLevel must be filled first, because the getUnlockLevel checks below read it.
        for (int i = 0; i < unlock.Length; i++)
        {

            IDataReader reader = db.fetchFromDatabase("'Items_Table'", new string[] { "Unlock_Level" }, "Ingredient_Id='" + unlock[i] + "'");
            while (reader.Read())
            {
                unlockLevel[i] = reader.GetInt32(0);
            }
            reader.Close();
            reader = null;
        }

        // Hides the first tt1 lock objects; with tt1 = 2, indexes 0 and 1 are hidden and the rest
        // keep their state.
        for (int i =0; i < tableTopLockObj.Length; i++)
        {
            if (i<tt1)
            {
                tableTopLockObj[i].SetActive(false);
            }
        }

        // Shows the first dp1 dosa pan slots, so dosaPanPosition needs at least dp1 entries;
        // pooriPanPosition likewise needs pp1.
        for (int i = 0; i < getDosaPan(); i++)
        {
            dosaPanPosition[i].SetActive(true);
            dosaPanPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (dosaPan);
        }
        // A station shows when levelNo is at least its unlock level; for example, unlock level 5
        // shows from level 5 onward.
        if (levelNo >= getUnlockLevelPoori())
        {
            for (int i = 0; i < getPooriPan(); i++)
            {
                pooriPanPosition[i].SetActive(true);
                pooriPanPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (pooriPan);
            }
        }

        // Tray sprites are named with the item id plus "tray", and popup sprites with the id plus
        // "pop".
        batterTrayObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (dosaBatter+"tray");

        coffeeMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (coffeeMachine);
        // Chutney, sambar and curry get a tray sprite on the object and a pop sprite on its first
        // child. Masala, egg and onion only get a pop sprite on the object itself.
        if (levelNo >= getUnlockLevelChutney())
        {
            chutneyObj.SetActive(true);
            chutneyObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (chutney+"tray");
            chutneyObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (chutney+"pop");
        }
        if (levelNo >= getUnlockLevelSambar())
        {
            sambarObj.SetActive(true);
            sambarObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (sambar+"tray");
            sambarObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (sambar+"pop");
        }
        if (levelNo >= getUnlockLevelPoori())
        {
            pooriTrayObj.SetActive(true);
            pooriTrayObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (poori+"tray");
        }
        if (levelNo >= getUnlockLevelCurry())
        {
            curryObj.SetActive(true);
            curryObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (curry+"tray");
            curryObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (curry+"pop");
        }
        if (levelNo >= getUnlockLevelMasala())
        {
			masalaObj.SetActive(true);
            masalaObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite> (masala+"pop");
        }
        if (levelNo >= getUnlockLevelEgg())
        {
            eggObj.SetActive(true);
            eggObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(egg+"pop");
        }
        if (levelNo >= getUnlockLevelOnion())
        {
            onionObj.SetActive(true);
            onionObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset<Sprite>(onion+"pop");
        }
        if (levelNo >= getUnlockLevelIdly())
        {
            idlyMachineObj.SetActive(true);
            idlyMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[5].LoadAsset <Sprite> (idlyMachine);
        }
    }

    public int getDiamonds()
    {
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }

    public int getLevelUnlocked()
    {
        return levelUnlocked;
    }

    public string getCoffee()
    {
        return coffee;
    }

    /// <summary>
    /// Returns the coffee machine's Upgrade_Table Toggle, not a portion count.
    /// </summary>
    public int getCoffeeMachine()
    {
        return cm1;
    }

    public int getCoffeePortionAtOnce()
    {
        return cp1;
    }

    public int getDosaPan()
    {
        return dp1;
    }

    public string getDosaBatter()
    {
        return dosaBatter;
    }

    public string getChutney()
    {
        return chutney;
    }

    public string getSambar()
    {
        return sambar;
    }

    public string getPoori()
    {
        return poori;
    }

    public int getPooriPan()
    {
        return pp1;
    }

    public string getCurry()
    {
        return curry;
    }

    public string getMasala()
    {
        return masala;
    }

    public string getEgg()
    {
        return egg;
    }

    public string getOnion()
    {
        return onion;
    }

    /// <summary>
    /// Returns the idly, chutney and sambar ids joined into one string.
    /// </summary>
    public string getIdly()
    {
        return (idly + chutney + sambar);
    }

    /// <summary>
    /// Returns the idly machine's Upgrade_Table Toggle.
    /// </summary>
    public int getIdlyMachine()
    {
        return im1;
    }

    public int getIdlyPortionAtOnce()
    {
        return ip1;
    }

    public int getTablePortionAtOnce()
    {
        return tt1;
    }

    public int getUnlockLevelChutney()
    {
        return unlockLevel[0];
    }

    public int getUnlockLevelSambar()
    {
        return unlockLevel[1];
    }

    public int getUnlockLevelPoori()
    {
        return unlockLevel[2];
    }

    public int getUnlockLevelCurry()
    {
        return unlockLevel[3];
    }

    public int getUnlockLevelMasala()
    {
        return unlockLevel[4];
    }

    public int getUnlockLevelEgg()
    {
        return unlockLevel[5];
    }

    public int getUnlockLevelOnion()
    {
        return unlockLevel[6];
    }

    public int getUnlockLevelIdly()
    {
        return unlockLevel[7];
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

    public int getCoffeePrice()
    {
        return coffeePrice;
    }

    public int getDosaBatterPrice()
    {
        return dosaBatterPrice;
    }

    public int getChutneyPrice()
    {
        return chutneyPrice;
    }

    public int getSambarPrice()
    {
        return sambarPrice;
    }

    public int getPooriPrice()
    {
        return pooriPrice;
    }

    public int getCurryPrice()
    {
        return curryPrice;
    }

    public int getMasalaPrice()
    {
        return masalaPrice;
    }

    public int getEggPrice()
    {
        return eggPrice;
    }

    public int getOnionPrice()
    {
        return onionPrice;
    }

    public int getIdlyPrice()
    {
        return idlyPrice;
    }

    /// <summary>
    /// F and B image names are the bare letter, or the letter followed by the masala, onion or egg
    /// id.
    /// </summary>
    public string getFImage()
    {
        return "F";
    }

    public string getFMImage()
    {
        return ("F" + getMasala());
    }

    public string getFOImage()
    {
        return ("F" + getOnion());
    }

    public string getFEImage()
    {
        return ("F" + getEgg());
    }

    public string getBImage()
    {
        return "B";
    }

    public string getBMImage()
    {
        return ("B" + getMasala());
    }

    public string getBOImage()
    {
        return ("B" + getOnion());
    }

    public string getBEImage()
    {
        return ("B" + getEgg());
    }

    /// <summary>
    /// The underscore getters concatenate Init's image parts; for example, getDHSMImage gives "D" +
    /// _chutney + _sambar + _masala.
    /// </summary>
    public string getCImage()
    {
        return _coffee;
    }

    public string getDImage()
    {
        return _dosaBatter;
    }

    public string getHImage()
    {
        return _chutney;
    }

    public string getMImage()
    {
        return _masala;
    }

    public string getEImage()
    {
        return _egg;
    }

    public string getOImage()
    {
        return _onion;
    }

    public string getSImage()
    {
        return _sambar;
    }

    public string getPImage()
    {
        return _poori;
    }

    public string getUImage()
    {
        return _curry;
    }

    public string getIImage()
    {
        return _idly;
    }

    public string getDMImage()
    {
        return (_dosaBatter + _masala);
    }

    public string getDEImage()
    {
        return (_dosaBatter + _egg);
    }

    public string getDOImage()
    {
        return (_dosaBatter + _onion);
    }

    public string getHSImage()
    {
        return (_chutney + _sambar);
    }

    public string getDHImage()
    {
        return (_dosaBatter + _chutney);
    }

    public string getDHMImage()
    {
        return (_dosaBatter + _chutney + _masala);
    }

    public string getDHEImage()
    {
        return (_dosaBatter + _chutney + _egg);
    }

    public string getDHOImage()
    {
        return (_dosaBatter + _chutney + _onion);
    }

    public string getDSImage()
    {
        return (_dosaBatter + _sambar);
    }

    public string getDSMImage()
    {
        return (_dosaBatter + _sambar + _masala);
    }

    public string getDSEImage()
    {
        return (_dosaBatter + _sambar + _egg);
    }

    public string getDSOImage()
    {
        return (_dosaBatter + _sambar + _onion);
    }

    public string getDHSImage()
    {
        return (_dosaBatter + _chutney + _sambar);
    }

    public string getDHSMImage()
    {
        return (_dosaBatter + _chutney + _sambar + _masala);
    }

    public string getDHSEImage()
    {
        return (_dosaBatter + _chutney + _sambar + _egg);
    }

    public string getDHSOImage()
    {
        return (_dosaBatter + _chutney + _sambar + _onion);
    }

    public string getPHImage()
    {
        return (_poori + _chutney);
    }

    public string getPUImage()
    {
        return (_poori + _curry);
    }

    public string getHUImage()
    {
        return (_chutney + _curry);
    }

    public string getPHUImage()
    {
        return (_poori + _chutney + _curry);
    }

    public string getIHImage()
    {
        return (_idly + _chutney);
    }

    public string getISImage()
    {
        return (_idly + _sambar);
    }

    public string getIHSImage()
    {
        return (_idly + _chutney + _sambar);
    }

    /// <summary>
    /// Returns the live list, so changes made by callers affect products.
    /// </summary>
    public List<string> getProducts()
    {
        return products;
    }

    public int getCFTotalCoins()
    {
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

    /// <summary>
    /// Changes the Main_Table row whose Level_Unlocked equals levelUnlocked to the new level, then
    /// re-reads it into mainLevel. levelUnlocked keeps the value loaded at startup.
    /// </summary>
    public void setMainLevel(int level)
    {
        db.updateFieldstoDatabse("'Main_Table'", new string[] { "Level_Unlocked=" + level }, "Level_Unlocked=" + getLevelUnlocked());
        IDataReader reader = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" });
        while (reader.Read())
        {
            mainLevel = reader.GetInt32(0);
        }
        reader.Close();
        reader = null;
    }

    /// <summary>
    /// Coin and diamond totals live in PlayerPrefs; ReadUpgradeStatus checks affordability against
    /// the same keys.
    /// </summary>
    public void setCFTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }

    public void setTotalDiamonds(int diamonds)
    {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }

    /// <summary>
    /// Rewrites Level on Current_Items_Table rows equal to oldLevel; level_no in memory only
    /// changes on the next load.
    /// </summary>
    public void setLevel(int newLevel, int oldLevel)
    {
        db.updateFieldstoDatabse("'Current_Items_Table'", new string[] { "Level=" + newLevel }, "Level=" + oldLevel);
    }
    #region Managing Upgrades
    /// <summary>
    /// Picks one upgrade to offer and writes it to the CFUpgradeItem keys and UPGRADEDINLEVEL. The
    /// first pass finds the cheapest affordable eligible item and stores its index in
    /// GameOverUpdate.itemShownIndex. The second pass starts at that index and writes the first
    /// eligible item it reaches.
    /// </summary>
    public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority)
    {
        bool itemExists = false;
        int noOfTimesLooped = 0, neededCoins = 0, neededDiamond = 0;
        // The GameOverUpdate static fields carry state between calls. itemShownIndex persists, so
        // if nothing is affordable, the second pass resumes from where the previous call left off.
        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = (upgradeItems.Length - 1);
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            // In the second pass, every iteration jumps to itemShownIndex, and the next check
            // wraps 5 or more to 0.
            if (GameOverUpdate.loopCompleted)
            {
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

            // Reset on every iteration, so a run that ends without offering anything leaves zero
            // and empty values.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);

            string activeItem = null, imageName = null, fullName = null;
            int toggle = 0, unlock_level = 0, coins = 0, diamonds = 0;
            IDataReader reader = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Active_Item", "Toggle", "Unlock_Level", "Fullname" }, "Item='" + upgradeItems[i] + "'");
            while (reader.Read())
            {
                activeItem = reader.GetString(0);
                toggle = reader.GetInt32(1);
                unlock_level = reader.GetInt32(2);
                fullName = reader.GetString(3);

            }
            reader.Close();
            reader = null;

            // An item is eligible when its Toggle is below 3 and its unlock level has been
            // reached; for example, Toggle 2 with Unlock_Level 4 and totalUnlockedLevels 6 is
            // eligible.
            if (toggle < 3 && unlock_level <= totalUnlockedLevels)
            {
                IDataReader reader1 = db.fetchFromDatabase("'Items_Table'", new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" }, "Ingredient_Id='" + activeItem + "'");
                while (reader1.Read())
                {
                    coins = reader1.GetInt32(0);
                    diamonds = reader1.GetInt32(1);
                    imageName = reader1.GetString(2);

                }
                reader1.Close();
                reader1 = null;
                // The first affordable item sets the baseline, and a later one replaces it only if
                // neither its coins nor its diamonds are higher. For example, item 1 at 100 coins
                // and 0 diamonds, then item 3 at 50 and 0, leaves itemShownIndex at 3.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= coins && PlayerPrefs.GetInt("CFTotalDiamonds") >= diamonds)
                {
                    if (neededCoins == 0 && neededDiamond == 0)
                    {
                        neededCoins = coins;
                        neededDiamond = diamonds;
                        itemExists = true;
                        GameOverUpdate.itemShownIndex = i;
                    }
                    else if (diamonds <= neededDiamond && coins <= neededCoins)
                    {
                        neededCoins = coins;
                        neededDiamond = diamonds;
                        itemExists = true;
                        GameOverUpdate.itemShownIndex = i;

                    }

                }

                // In the second pass, the item at i is written and the loop ends. If nothing was
                // affordable, itemShownIndex moves to i + 1 so the next call offers the following
                // item.
                if (GameOverUpdate.loopCompleted)
                {
                    if (itemExists)
                    {

                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);

                        //setting Upgrade levelNO
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        break;
                    }
                    else
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", coins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", diamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = i + 1;
                        break;
                    }
                }

                // This ends the first pass: i = -1 becomes 0 after the increment, and the loop top
                // then jumps to itemShownIndex.
                if (!GameOverUpdate.loopCompleted)
                {
                    if (i >= (upgradeItems.Length - 1))
                    {
                        i = -1;
                        GameOverUpdate.loopCompleted = true;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                        noOfTimesLooped += 1;
                    }
                }

            }
            else
            {
                // An ineligible last item ends a pass. noOfTimesLooped ends the loop once it
                // passes 3, so it stops even when no item is eligible.
                if (i == (upgradeItems.Length - 1))
                {
                    noOfTimesLooped += 1;
                    if (noOfTimesLooped > 3)
                        break;

                    if (GameOverUpdate.loopCompleted)
                    {
                        i = -1;
                        GameOverUpdate.itemShownIndex += 1;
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

                    // In the second pass, an ineligible item advances itemShownIndex and restarts
                    // the loop at that index; in the first pass it only counts in
                    // itemUpgradedCountAtIndex.
                    if (GameOverUpdate.loopCompleted)
                    {
                        i = -1;
                        GameOverUpdate.itemShownIndex += 1;
                        GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    }
                    else
                    {
                        GameOverUpdate.itemUpgradedCountAtIndex += 1;
                        if (GameOverUpdate.loopCompleted)
                            GameOverUpdate.itemShownIndex += 1;
                    }
                }
            }
        }
    }

    #endregion
}
