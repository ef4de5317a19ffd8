/*
 * Loads one level's setup from a local database through the ConnectDB component on the same
 * GameObject, and serves it to the rest of the game through getters and a static instance.
 * OnEnable runs these steps in order: one-time data rewrites guarded by PlayerPrefs flags, then it
 * reads the current item set from Current_Items_Table into string ids. From those ids it derives
 * the level targets, orders, prices, preparation times and portion counts, and finally calls Init
 * to switch on and skin the scene objects the unlocked level allows. Coins, diamonds, audio levels
 * and help flags live in PlayerPrefs, while levels, scores and upgrades go back through db.
 * ReadUpgradeStatus picks one upgrade offer for GameOverUpdate and leaves it in PlayerPrefs,
 * sharing its cursor with that class's static fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using UnityEngine;

public class DatabaseManagement : MonoBehaviour
{
    /// <summary>
    /// Only an Awake that finds this empty assigns it; later instances leave the earlier reference
    /// in place.
    /// </summary>
    public static DatabaseManagement instance;
    /// <summary>
    /// The private string fields from here hold ingredient and equipment ids from one
    /// Current_Items_Table row. setItemsFromDatabase fills them, and they are used as Ingredient_Id
    /// keys into Items_Table.
    /// </summary>
    private string leaf;
    private string burger;
    private string hotDogBun;
    private string burgerTable;
    private string hotDogTable;
    private string noodlesTable;
    private string popCornMachine;
    private string colaMachine;
    private string popCorn;
    private string tomato;
    private string cola;
    private string saucee;
    private string burgermeat;
    private string hotDogMeat;
    private string noodles;
    /// <summary>
    /// Fetched from the same GameObject in OnEnable if unset; every query in this class goes
    /// through it, so any method that reads the database needs OnEnable to have run first.
    /// </summary>
    private ConnectDB db;
    private string burgerpan;
    private string hotDogpan;
    /// <summary>
    /// Level number read from Current_Items_Table; it selects the Level_Info row and the LevelN
    /// column of Order_Management.
    /// </summary>
    private int level_no;
    /// <summary>
    /// Portion_At_Once of the current burger pan; OnEnable turns on this many burgerMeatPanPosition
    /// entries.
    /// </summary>
    private int bp1;
    /// <summary>
    /// Portion_At_Once of the current hot dog pan, used the same way for hotDogPanPosition.
    /// </summary>
    private int hp1;
    private int bt1;
    private int ht1;
    private int nt1;
    /// <summary>
    /// Toggle value of the PopCornMachine row in Upgrade_Table; cm below holds the ColaMachine
    /// Toggle and prefixes the cola machine sprite name.
    /// </summary>
    private int pm1;
    /// <summary>
    /// Portion_At_Once of the current popcorn machine; cp below holds the same for the cola
    /// machine.
    /// </summary>
    private int pcp;
    private int cp;
    private int cm;
    private int gameTime;
    private int target_Coins;
    private int no_customer;
    private int leafPrice;
    private int burgerMeatPrice;
    private int hotDogMeatPrice;
    private int tomatoPrice;
    private int colaPrice;
    private int saucePrice;
    private int noodlesPrice;
    private int burgerPrice;
    private int popCornPrice;
    private int hotDogPrice;

    /// <summary>
    /// Both mainLevel and levelUnlocked start as Main_Table's Level_Unlocked; setMainLevel
    /// refreshes only mainLevel afterwards.
    /// </summary>
    public int mainLevel;
    public int levelUnlocked;
    public int diamonds;

    /// <summary>
    /// Raw comma-separated order strings for the current level, one per Order_Management row;
    /// productList holds the ingredient-expanded string for each at the same index.
    /// </summary>
    public List<string> products = new List<string>();
    public List<string> productList = new List<string>();
    /// <summary>
    /// Scratch lists used by setNewProducts for the item codes of one order and their expanded
    /// forms.
    /// </summary>
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    /// <summary>
    /// Shared buffer for Ingredient_Table lookups that both getHDingredient and setNewProducts fill
    /// and clear.
    /// </summary>
    public List<string> ingredients;

    /// <summary>
    /// Preparation_Time of the current cola machine, popcorn machine and the two pans, read once in
    /// OnEnable.
    /// </summary>
    public int colaPreparationTim;
    public int popCornPreparationTim;
    public int burgerPanPreparationTim;
    public int hotDogPanPreparationTim;

    public GameObject burgerPlate;
    public GameObject hotDogPlate;
    public GameObject NoodlesPlate;
    public GameObject leafPlate;
    public GameObject tomatoPlate;
    public GameObject colaMach;
    public GameObject sauce;
    public GameObject popcornMach;
    public GameObject meatPlate;
    public GameObject hotdogMeatPlate;
    public GameObject hotdogFryPan;
    /// <summary>
    /// Indexed from 0 up to the pan's portion count, so the array needs at least that many entries.
    /// </summary>
    public GameObject[] burgerMeatPanPosition;
    public GameObject[] hotDogPanPosition;
    /// <summary>
    /// Comma-joined expansion of the order setNewProducts is building; it is set back to null once
    /// the order is added to productList.
    /// </summary>
    public string prod1String;
    /// <summary>
    /// Item1 to Item4 of the HD row, concatenated and set in Init.
    /// </summary>
    public string hdIngredient;
    public GameObject coin;
    public GameObject diamond;
    public GameObject[] burgerPlates;
    public GameObject[] omlettePlates;
    public GameObject[] noodlesPlates;

    /// <summary>
    /// The underscore fields hold sprite name parts read in Init; the get...Image methods
    /// concatenate them.
    /// </summary>
    private string _burger;
    private string _meat;
    private string _leaf;
    private string _tomato;
    private string _hotDogBun;
    private string _hotDogChicken;
    private string _sauce;
    private string _noodles;
    private string _cola;
    private string bm;
    private string bl;
    private string bt;
    private string bml;
    private string bmt;
    private string bmlt;
    private string hhc;
    private string hhcs;
    private string ns;
    private string c;
    public GameObject insuficientCoinsDiamonds;
    public GameObject boostersHelpPanel;
    public GameObject[] boosters;
    /// <summary>
    /// Ingredient ids whose Unlock_Level is read in unlockedNewItems. The entry at index i lands in
    /// unlockLevel[i], so this order must match the getUnlockLevel getters, from Burger at 0 to
    /// PopCornMachine at 8.
    /// </summary>
    private string[] unlock = new string[9]
    {
        "B0",
        "M0",
        "H0",
        "D0",
        "N0",
        "L0",
        "T0",
        "S0",
        "PM0"
    };
    private int[] unlockLevel = new int[9];
    /// <summary>
    /// Item keys of Upgrade_Table in the order ReadUpgradeStatus walks them;
    /// GameOverUpdate.itemShownIndex counts positions in this array.
    /// </summary>
    private string[] upgradeItems = new string[7]
    {
        "ColaMachine",
        "BurgerPan",
        "BurgerTable",
        "HotDogPan",
        "HotDogTable",
        "NoodlesTable",
        "PopCornMachine"
    };

    /// <summary>
    /// Resets ItemPlacing's three selection flags on every Awake, even when another instance
    /// already holds the static slot.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        ItemPlacing.burgerSelected = new bool[3]
        {
          true,
          true,
          true
        };
        ItemPlacing.breadOmletteSelected = new bool[3]
        {
          true,
          true,
          true
        };
    }

    private void OnEnable()
    {
        if (db == null)
        {
            db = gameObject.GetComponent<ConnectDB>();
        }
        // One-time text rewrites in the database. Each call sets the value in the array on rows
        // where the condition string holds, and the flag keeps them from running on later enables.
        if (PlayerPrefs.GetInt("CFDbUpdated") != 1)
        {
            // Only a Level18 order that is exactly 'BM,C' changes, and it becomes 'P'.
            db.updateFieldstoDatabse("'Order_Management'", new string[1]
            {
                "Level18='P'"
            }, "Level18='BM,C'");
            db.updateFieldstoDatabse("'Upgrade_Table'", new string[1]
            {
                "FullName='Omlette Grill Pan'"
            }, "FullName='HotDog Grill Pan'");
            db.updateFieldstoDatabse("'Upgrade_Table'", new string[1]
            {
                "FullName='Bread Omlette Table Top'"
            }, "FullName='HotDog Table Top'");

            db.updateFieldstoDatabse("'Upgrade_Table'", new string[1]
            {
                "FullName='Bread'"
            }, "FullName='HotDog Buns'");
            db.updateFieldstoDatabse("'Upgrade_Table'", new string[1]
            {
                "FullName='Eggs'"
            }, "FullName='HotDog Chicken'");

            db.updateFieldstoDatabse("'Achievement_Table'", new string[1]
            {
                "Display_Text='Serve 150 Bread Omlette'"
            }, "Display_Text='Serve 150 HotDog'");
            db.updateFieldstoDatabse("'Achievement_Table'", new string[1]
            {
                "Completion_Text='Achievement Completed\n\n150 Bread Omlette Served'"
            }, "Completion_Text='Achievement Completed\n\n150 HotDog Served'");
            db.updateFieldstoDatabse("'Achievement_Table'", new string[1]
            {
                "Display_Text='Serve 150 Bread Omlette Sauce'"
            }, "Display_Text='Serve 150 HotDog Sauce'");
            db.updateFieldstoDatabse("'Achievement_Table'", new string[1]
            {
                "Completion_Text='Achievement Completed\n\n150 Bread Omlette Sauce Served'"
            }, "Completion_Text='Achievement Completed\n\n150 HotDog Sauce Served'");

            PlayerPrefs.SetInt("CFDbUpdated", 1);
        }
        // A second one-time rewrite: in each of the 40 level columns of non-null rows, occurrences
        // of 'HDS' become 'HD'.
        if (PlayerPrefs.GetInt("CFDbFastfood1") != 1)
        {
            for (int i = 1; i <= 40; i++)
            {
                // The REPLACE expression is split across two array elements, so it reads as one
                // call only when the elements are joined with a comma.
                db.updateFieldstoDatabse("Order_Management", new string[2]
                {
                "Level" + i + "=REPLACE(Level" + i + ",'HDS'",
                "'HD')"
                }, "Level" + i + " IS NOT NULL");
            }
            PlayerPrefs.SetInt("CFDbFastfood1", 1);
        }
        string[] items = new string[0];
        // An empty column list is passed and the row is read by position. Columns 0 to 16 map in
        // order to setItemsFromDatabase's string parameters, and column 17 is the level, read as a
        // 16-bit integer.
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Current_Items_Table'", items, null);
        // If several rows come back the last one wins; with none, every id stays null.
        while (fetchFromDatabase.Read())
        {
            setItemsFromDatabase(fetchFromDatabase.GetString(0), fetchFromDatabase.GetString(1), fetchFromDatabase.GetString(2), fetchFromDatabase.GetString(3), fetchFromDatabase.GetString(4), fetchFromDatabase.GetString(5), fetchFromDatabase.GetString(6), fetchFromDatabase.GetString(7), fetchFromDatabase.GetString(8), fetchFromDatabase.GetString(9), fetchFromDatabase.GetString(10), fetchFromDatabase.GetString(11), fetchFromDatabase.GetString(12), fetchFromDatabase.GetString(13), fetchFromDatabase.GetString(14), fetchFromDatabase.GetString(15), fetchFromDatabase.GetString(16), fetchFromDatabase.GetInt16(17));
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        // These calls use level_no and the ids just set, so they must follow the read above.
        setGameTargets();
        setNewProducts();
        // Each lookup keys Items_Table by an id from the current row; an id with no matching row
        // gives 0.
        colaPreparationTim = getPreparationTime(colaMachine);
        popCornPreparationTim = getPreparationTime(popCornMachine);
        burgerPanPreparationTim = getPreparationTime(burgerpan);
        hotDogPanPreparationTim = getPreparationTime(hotDogpan);
        leafPrice = getPrice(leaf);
        tomatoPrice = getPrice(tomato);
        burgerPrice = getPrice(burger);
        hotDogPrice = getPrice(hotDogBun);
        colaPrice = getPrice(cola);
        noodlesPrice = getPrice(noodles);
        saucePrice = getPrice(saucee);
        popCornPrice = getPrice(popCorn);
        burgerMeatPrice = getPrice(burgermeat);
        hotDogMeatPrice = getPrice(hotDogMeat);
        IDataReader fetchFromDatabase2 = db.fetchFromDatabase("'Main_Table'", new string[1]
        {
            "Level_Unlocked"
        }, null);
        // Both fields take the last row's value.
        while (fetchFromDatabase2.Read())
        {
            mainLevel = fetchFromDatabase2.GetInt32(0);
            levelUnlocked = fetchFromDatabase2.GetInt32(0);
        }
        fetchFromDatabase2.Close();
        fetchFromDatabase2 = null;
        IDataReader fetchFromDatabase3 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + burgerpan + "'");
        while (fetchFromDatabase3.Read())
        {
            bp1 = fetchFromDatabase3.GetInt32(0);
        }
        fetchFromDatabase3.Close();
        fetchFromDatabase3 = null;
        // The loop count is the pan's Portion_At_Once; for example, 2 turns on positions 0 and 1.
        for (int i = 0; i < getBurgerPan(); i++)
        {
            burgerMeatPanPosition[i].SetActive(true);
        }
        IDataReader fetchFromDatabase4 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + hotDogpan + "'");
        while (fetchFromDatabase4.Read())
        {
            hp1 = fetchFromDatabase4.GetInt32(0);
        }
        fetchFromDatabase4.Close();
        fetchFromDatabase4 = null;
        // Hot dog pan slots appear only from unlocked level 2 onward, whatever the portion count.
        for (int i = 0; i < getHotDogPan(); i++)
        {
            if (getLevelUnlocked() >= 2)
            {
                hotDogPanPosition[i].SetActive(true);
            }
        }
        IDataReader fetchFromDatabase5 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + burgerTable + "'");
        while (fetchFromDatabase5.Read())
        {
            bt1 = fetchFromDatabase5.GetInt32(0);
        }
        fetchFromDatabase5.Close();
        fetchFromDatabase5 = null;
        IDataReader fetchFromDatabase6 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + hotDogTable + "'");
        while (fetchFromDatabase6.Read())
        {
            ht1 = fetchFromDatabase6.GetInt32(0);
        }
        fetchFromDatabase6.Close();
        fetchFromDatabase6 = null;
        IDataReader fetchFromDatabase7 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + noodlesTable + "'");
        while (fetchFromDatabase7.Read())
        {
            nt1 = fetchFromDatabase7.GetInt32(0);
        }
        fetchFromDatabase7.Close();
        fetchFromDatabase7 = null;
        // Toggle is looked up by upgrade item name, not by the current id as the Portion_At_Once
        // queries around it are.
        IDataReader fetchFromDatabase8 = db.fetchFromDatabase("'Upgrade_Table'", new string[1]
        {
            "Toggle"
        }, "Item='PopCornMachine'");
        while (fetchFromDatabase8.Read())
        {
            pm1 = fetchFromDatabase8.GetInt32(0);
        }
        fetchFromDatabase8.Close();
        fetchFromDatabase8 = null;
        IDataReader fetchFromDatabase9 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + popCornMachine + "'");
        while (fetchFromDatabase9.Read())
        {
            pcp = fetchFromDatabase9.GetInt32(0);
        }
        fetchFromDatabase9.Close();
        fetchFromDatabase9 = null;
        IDataReader fetchFromDatabase10 = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Portion_At_Once"
        }, "Ingredient_Id='" + colaMachine + "'");
        while (fetchFromDatabase10.Read())
        {
            cp = fetchFromDatabase10.GetInt32(0);
        }
        fetchFromDatabase10.Close();
        fetchFromDatabase10 = null;
        IDataReader fetchFromDatabase11 = db.fetchFromDatabase("'Upgrade_Table'", new string[1]
        {
            "Toggle"
        }, "Item='ColaMachine'");
        while (fetchFromDatabase11.Read())
        {
            cm = fetchFromDatabase11.GetInt32(0);
        }
        fetchFromDatabase11.Close();
        fetchFromDatabase11 = null;
        // Init runs last because unlockedNewItems uses cm and the portion data read above.
        Init();
    }

    private void Update()
    {
        // Escape closes the insufficient coins or diamonds panel only while that panel is shown.
        if (Input.GetKeyDown(KeyCode.Escape) && insuficientCoinsDiamonds.activeInHierarchy)
        {
            insuficientCoinsDiamonds.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the nine sprite name parts, shows the boosters from unlocked level 3 on, builds
    /// hdIngredient and applies unlocks for levelUnlocked rather than the current level_no.
    /// </summary>
    private void Init()
    {
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Current_Items_Table'", new string[9]
        {
            "Burger",
            "Meat",
            "Leaf",
            "Tomato",
            "HotDogBun",
            "HotDogChicken",
            "Sauce",
            "Noodles",
            "Cola"
        }, null);
        // The last row wins, as in OnEnable.
        while (fetchFromDatabase.Read())
        {
            _burger = fetchFromDatabase.GetString(0);
            _meat = fetchFromDatabase.GetString(1);
            _leaf = fetchFromDatabase.GetString(2);
            _tomato = fetchFromDatabase.GetString(3);
            _hotDogBun = fetchFromDatabase.GetString(4);
            _hotDogChicken = fetchFromDatabase.GetString(5);
            _sauce = fetchFromDatabase.GetString(6);
            _noodles = fetchFromDatabase.GetString(7);
            _cola = fetchFromDatabase.GetString(8);
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        if (levelUnlocked >= 3)
        {
            for (int i = 0; i < boosters.Length; i++)
            {
                boosters[i].SetActive(true);
            }
        }
        hdIngredient = getHDingredient();
        unlockedNewItems(levelUnlocked);
    }

    /// <summary>
    /// Runs one Items_Table query for each unlock id. Then, for each group whose unlock level is at
    /// most levelNo, it turns on that group's objects and loads their sprites by name from the
    /// first asset bundle.
    /// </summary>
    public void unlockedNewItems(int levelNo)
    {
        for (int i = 0; i < unlock.Length; i++)
        {
            IDataReader fetchFromDatabase = db.fetchFromDatabase("'Items_Table'", new string[1]
            {
                "Unlock_Level"
            }, "Ingredient_Id='" + unlock[i] + "'");
            while (fetchFromDatabase.Read())
            {
                // An id with no row leaves the earlier value, which starts at 0, so that group
                // shows for any non-negative levelNo.
                unlockLevel[i] = fetchFromDatabase.GetInt32(0);
            }
            fetchFromDatabase.Close();
            fetchFromDatabase = null;
        }

        // The cola machine sprite is named by its Toggle value followed by colaMachine, so cm 2
        // loads 2colaMachine; this runs for every levelNo.
        colaMach.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(cm + "colaMachine");

        if (levelNo >= getUnlockLevelBurger())
        {
            burgerPlate.SetActive(true);
            meatPlate.SetActive(true);
            // Sprite names put a fixed word before the id read in Init, such as Plate followed by
            // _burger.
            meatPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Meat" + _meat);
            burgerPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Plate" + _burger);
        }
        if (levelNo >= getUnlockLevelHotDogBun())
        {
            hotDogPlate.SetActive(true);
            hotdogMeatPlate.SetActive(true);
            hotdogFryPan.SetActive(true);
            hotdogMeatPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("HotDogMeat" + _hotDogChicken);
            hotDogPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Plate" + _hotDogBun);
        }
        if (levelNo >= getUnlockLevelNoodles())
        {
            NoodlesPlate.SetActive(true);
            NoodlesPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Plate" + _noodles);
        }
        if (levelNo >= getUnlockLevelLeaf())
        {
            leafPlate.SetActive(true);
            leafPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Plate" + _leaf);
            // Leaf and tomato also set the sprite of their first child, named by the bare id.
            leafPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(_leaf);
        }
        if (levelNo >= getUnlockLevelTomato())
        {
            tomatoPlate.SetActive(true);
            tomatoPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>("Plate" + _tomato);
            tomatoPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(_tomato);
        }
        if (levelNo >= getUnlockLevelSauce())
        {
            sauce.SetActive(true);
            sauce.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[0].LoadAsset<Sprite>(_sauce);
        }
        // The popcorn machine is only turned on; it gets no sprite here.
        if (levelNo >= getUnlockLevelPopCornMachine())
        {
            popcornMach.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the shared ingredients list and fills it with Item1 to Item4 of every
    /// Ingredient_Table row whose Item_Id is HD. It returns them concatenated with no separator, so
    /// values a, b, c, d give abcd.
    /// </summary>
    public string getHDingredient()
    {
        IDataReader iDataReader = null;
        try
        {
            // The id is wrapped in double quotes, where the other queries use single quotes.
            string iDValue = "Item_Id=\"" + "HD" + "\"";
            iDataReader = db.fetchFromDatabase("'Ingredient_Table'", new string[4]
            {
                "Item1",
                "Item2",
                "Item3",
                "Item4"
            }, iDValue);
            ingredients.Clear();
            while (iDataReader.Read())
            {
                for (int i = 0; i < 4; i++)
                {
                    ingredients.Add(iDataReader.GetString(i));
                }
            }
        }
        catch (System.Exception e)
        {
            // Exceptions are logged only in development builds and dropped otherwise.
            if (Debug.isDebugBuild)
            {
                Debug.Log(e.Message);
            }
        }
        finally
        {
            iDataReader.Close();
            iDataReader = null;
        }
        // The result is built from whatever the list holds after the query, so a failed lookup
        // returns what was read before the failure.
        StringBuilder stringBuilder = new StringBuilder();
        foreach (string ingredient in ingredients)
        {
            stringBuilder.Append(ingredient);
        }
        return stringBuilder.ToString();
    }
    /// <summary>
    /// Copies one Current_Items_Table row into the id fields; the parameter order follows the
    /// column order, not the order of the fields.
    /// </summary>
    public void setItemsFromDatabase(string tempColaMachine, string tempCola, string tempBurgerPan, string tempMeat, string tempBurgerTable, string tempBurger, string tempNoodlesTable, string tempNoodles, string temp_HotDogPan, string tempHotDogTable, string tempHotDogBun, string tempHotDogChicken, string tempSauce, string tempLeaf, string tempTomato, string tempPopCornMachine, string tempPopCorn, int level)
    {
        colaMachine = tempColaMachine;
        leaf = tempLeaf;
        tomato = tempTomato;
        burger = tempBurger;
        cola = tempCola;
        saucee = tempSauce;
        burgerpan = tempBurgerPan;
        burgermeat = tempMeat;
        hotDogBun = tempHotDogBun;
        hotDogpan = temp_HotDogPan;
        hotDogMeat = tempHotDogChicken;
        burgerTable = tempBurgerTable;
        hotDogTable = tempHotDogTable;
        noodles = tempNoodles;
        noodlesTable = tempNoodlesTable;
        popCorn = tempPopCorn;
        popCornMachine = tempPopCornMachine;
        level_no = level;
    }

    /// <summary>
    /// Diamonds and coins are kept in PlayerPrefs rather than the database; an unset key reads as
    /// 0.
    /// </summary>
    public int getDiamonds()
    {
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }

    /// <summary>
    /// Returns the value read in OnEnable; setMainLevel does not change it.
    /// </summary>
    public int getLevelUnlocked()
    {
        return levelUnlocked;
    }

    public string getLeaf()
    {
        return leaf;
    }

    public string getBurger()
    {
        return burger;
    }

    public string getTomato()
    {
        return tomato;
    }

    public string getBurgerMeat()
    {
        return burgermeat;
    }

    public string getHotDogBun()
    {
        return hotDogBun;
    }

    public string getHotDogMeat()
    {
        return hotDogMeat;
    }

    public string getCola()
    {
        return cola;
    }

    /// <summary>
    /// Returns the burger pan's Portion_At_Once, a count rather than an id like the string getters
    /// above.
    /// </summary>
    public int getBurgerPan()
    {
        return bp1;
    }

    public int getHotDogPan()
    {
        return hp1;
    }

    public int getBurgerTable()
    {
        return bt1;
    }

    public int getHotDogTable()
    {
        return ht1;
    }

    public int getNoodlesTable()
    {
        return nt1;
    }

    public string getNoodles()
    {
        return noodles;
    }

    public string getPopCorn()
    {
        return popCorn;
    }

    /// <summary>
    /// Returns the Toggle of the PopCornMachine upgrade row, not a portion count.
    /// </summary>
    public int getPopCornMachine()
    {
        return pm1;
    }

    public int getPopCornPortionAtOnce()
    {
        return pcp;
    }

    public int getColaPortionAtOnce()
    {
        return cp;
    }

    /// <summary>
    /// The image getters join the sprite parts read in Init in a fixed order with no separator, so
    /// a _burger of a and a _meat of b give ab.
    /// </summary>
    public string getBMImage()
    {
        return _burger + _meat;
    }

    public string getBLImage()
    {
        return _burger + _leaf;
    }

    public string getBTImage()
    {
        return _burger + _tomato;
    }

    public string getBLTImage()
    {
        return _burger + _leaf + _tomato;
    }

    public string getBMLImage()
    {
        return _burger + _meat + _leaf;
    }

    public string getBMTImage()
    {
        return _burger + _meat + _tomato;
    }

    /// <summary>
    /// Joins four parts in the order burger, meat, leaf, tomato; a null part adds nothing to the
    /// string.
    /// </summary>
    public string getBMLTImage()
    {
        return _burger + _meat + _leaf + _tomato;
    }

    public string getHHCImage()
    {
        return _hotDogBun + _hotDogChicken;
    }

    public string getHHCSImage()
    {
        return _hotDogBun + _hotDogChicken + _sauce;
    }

    public string getNSImage()
    {
        return _noodles + _sauce;
    }

    public string getCImage()
    {
        return _cola;
    }

    /// <summary>
    /// Audio levels are read from PlayerPrefs; an unset key gives 0.
    /// </summary>
    public float getMusic()
    {
        return PlayerPrefs.GetFloat("CFMusic");
    }

    public float getSound()
    {
        return PlayerPrefs.GetFloat("CFSound");
    }

    /// <summary>
    /// Each unlock getter reads unlockLevel at the index of its id in unlock and returns 0 until
    /// unlockedNewItems has run.
    /// </summary>
    public int getUnlockLevelBurger()
    {
        return unlockLevel[0];
    }

    public int getUnlockLevelMeat()
    {
        return unlockLevel[1];
    }

    public int getUnlockLevelHotDogBun()
    {
        return unlockLevel[2];
    }

    public int getUnlockLevelHotDogMeat()
    {
        return unlockLevel[3];
    }

    public int getUnlockLevelNoodles()
    {
        return unlockLevel[4];
    }

    public int getUnlockLevelLeaf()
    {
        return unlockLevel[5];
    }

    public int getUnlockLevelTomato()
    {
        return unlockLevel[6];
    }

    public int getUnlockLevelSauce()
    {
        return unlockLevel[7];
    }

    public int getUnlockLevelPopCornMachine()
    {
        return unlockLevel[8];
    }

    /// <summary>
    /// Loads the customer count, target coins and time for level_no from Level_Info; with no
    /// matching row, the earlier targets stay.
    /// </summary>
    public void setGameTargets()
    {
        string[] items = new string[3]
        {
            "Customer_No",
            "Target_Coins",
            "Level_Time"
        };
        // The level number is put into the condition without quotes, so it is matched as a number.
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Level_Info'", items, "Level_No=" + level_no);
        while (fetchFromDatabase.Read())
        {
            setTarget(fetchFromDatabase.GetInt32(0), fetchFromDatabase.GetInt32(1), fetchFromDatabase.GetInt32(2));
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
    }

    /// <summary>
    /// Builds the current level's orders. For each Order_Management row with a value in its LevelN
    /// column, it expands every comma-separated item code to its concatenated Ingredient_Table
    /// items and joins those back with commas into productList.
    /// </summary>
    public void setNewProducts()
    {
        string[] items = new string[40]
        {
            "Level1",
            "Level2",
            "Level3",
            "Level4",
            "Level5",
            "Level6",
            "Level7",
            "Level8",
            "Level9",
            "Level10",
            "Level11",
            "Level12",
            "Level13",
            "Level14",
            "Level15",
            "Level16",
            "Level17",
            "Level18",
            "Level19",
            "Level20",
            "Level21",
            "Level22",
            "Level23",
            "Level24",
            "Level25",
            "Level26",
            "Level27",
            "Level28",
            "Level29",
            "Level30",
            "Level31",
            "Level32",
            "Level33",
            "Level34",
            "Level35",
            "Level36",
            "Level37",
            "Level38",
            "Level39",
            "Level40"
        };
        // Only rows with a value in this level's column are read, so empty slots never become
        // orders.
        string iDValue = " Level" + level_no + " IS NOT NULL ";
        IDataReader fetchFromDatabase = db.fetchFromDatabase("Order_Management", items, iDValue);
        while (fetchFromDatabase.Read())
        {
            // Columns come back in the order of items, so LevelN sits at index N-1; level_no must
            // be from 1 to 40.
            products.Add(fetchFromDatabase.GetString(level_no - 1));
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        // Works on a snapshot of products. products and productList are appended to and never
        // cleared here, so each run adds to what is already there.
        var productCache = products.ToArray();
        for (int i = 0; i < productCache.Length; i++)
        {
            // Trace for the order BM,C: prod1 becomes BM and C, the four ingredients of each code
            // are concatenated, and productList gets those two strings joined by a comma.
            string[] array = productCache[i].Split(',');
            prod1.Clear();
            foreach (string value in array)
            {
                prod1.Add(value);
            }
            for (int j = 0; j < prod1.Count; j++)
            {
                IDataReader iDataReader = null;
                try
                {
                    string iDValue2 = "Item_Id=\"" + prod1[j] + "\"";
                    iDataReader = db.fetchFromDatabase("'Ingredient_Table'", new string[4]
                    {
                        "Item1",
                        "Item2",
                        "Item3",
                        "Item4"
                    }, iDValue2);
                    // Appends to the shared list, which has to be empty at this point; it is
                    // cleared at the end of each item.
                    while (iDataReader.Read())
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            ingredients.Add(iDataReader.GetString(k));
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    iDataReader.Close();
                    iDataReader = null;
                }
                StringBuilder stringBuilder = new StringBuilder();
                foreach (string ingredient in ingredients)
                {
                    stringBuilder.Append(ingredient);
                }
                string item = stringBuilder.ToString();
                prod2.Add(item);
                // Rejoined after every item, so once the inner loop ends it holds every expansion
                // for this order; Split always yields at least one code, so it is never null when
                // added.
                prod1String = string.Join(",", prod2.ToArray());
                ingredients.Clear();
            }
            productList.Add(prod1String);
            // Reset so the next order starts from an empty join.
            prod1String = null;
            prod2.Clear();
        }
    }
    /// <summary>
    /// The parameter order matches the column order queried in setGameTargets: customers, coins,
    /// time.
    /// </summary>
    public void setTarget(int cus, int tgt, int ltime)
    {
        no_customer = cus;
        target_Coins = tgt;
        gameTime = ltime;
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

    public List<string> getProducts()
    {
        return products;
    }

    public int getCFTotalCoins()
    {
        return PlayerPrefs.GetInt("CFTotalCoins");
    }

    public void setCFTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }

    public void setTotalDiamonds(int diamonds)
    {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }

    /// <summary>
    /// Rewrites the Level column of rows currently at oldLevel. level_no in memory stays the same,
    /// so the new level is picked up on the next OnEnable.
    /// </summary>
    public void setLevel(int newLevel, int oldLevel)
    {
        db.updateFieldstoDatabse("'Current_Items_Table'", new string[1]
        {
            "Level=" + newLevel
        }, "Level=" + oldLevel);
    }

    /// <summary>
    /// Runs a fresh query on each call and returns the Price of the last matching row, or 0 for an
    /// id with no row.
    /// </summary>
    public int getPrice(string item_id)
    {
        int result = 0;
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Price"
        }, "Ingredient_Id='" + item_id + "'");
        while (fetchFromDatabase.Read())
        {
            result = fetchFromDatabase.GetInt32(0);
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        return result;
    }

    /// <summary>
    /// Same lookup as getPrice, but for Preparation_Time.
    /// </summary>
    public int getPreparationTime(string item_id)
    {
        int result = 0;
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Items_Table'", new string[1]
        {
            "Preparation_Time"
        }, "Ingredient_Id='" + item_id + "'");
        while (fetchFromDatabase.Read())
        {
            result = fetchFromDatabase.GetInt32(0);
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        return result;
    }

    public int getLeafPrice()
    {
        return leafPrice;
    }

    public int getTomatoPrice()
    {
        return tomatoPrice;
    }

    public int getBurgerMeatPrice()
    {
        return burgerMeatPrice;
    }

    public int getHotDogMeatPrice()
    {
        return hotDogMeatPrice;
    }

    public int getBurgerPrice()
    {
        return burgerPrice;
    }

    public int getHotDogPrice()
    {
        return hotDogPrice;
    }

    public int getSaucePrice()
    {
        return saucePrice;
    }

    public int getNoodlesPrice()
    {
        return noodlesPrice;
    }

    public int getPopCornPrice()
    {
        return popCornPrice;
    }

    public int getColaPrice()
    {
        return colaPrice;
    }

    /// <summary>
    /// Updates the Main_Table row whose Level_Unlocked equals the cached mainLevel, then reads it
    /// back. The cache must match the stored value for the update to reach any row.
    /// </summary>
    public void setMainLevel(int level)
    {
        db.updateFieldstoDatabse("'Main_Table'", new string[1]
        {
            "Level_Unlocked=" + level
        }, "Level_Unlocked=" + getMainLevel());
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Main_Table'", new string[1]
        {
            "Level_Unlocked"
        }, null);
        while (fetchFromDatabase.Read())
        {
            mainLevel = fetchFromDatabase.GetInt32(0);
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
    }

    public int getMainLevel()
    {
        return mainLevel;
    }

    /// <summary>
    /// Returns the Stars of the last matching row, or 0 when the level has no score row.
    /// </summary>
    public int getStar(int level)
    {
        int result = 0;
        IDataReader fetchFromDatabase = db.fetchFromDatabase("'Score_table'", new string[1]
        {
            "Stars"
        }, "Level_No=" + level);
        while (fetchFromDatabase.Read())
        {
            result = fetchFromDatabase.GetInt32(0);
        }
        fetchFromDatabase.Close();
        fetchFromDatabase = null;
        return result;
    }

    /// <summary>
    /// Total_Coins is always overwritten, but Stars only rises: with 2 stored, a star of 3 writes
    /// 3, while a star of 1 leaves 2.
    /// </summary>
    public void setScoreTable(int level, int coins, int star)
    {
        db.updateFieldstoDatabse("'Score_Table'", new string[1]
        {
            "Total_Coins=" + coins
        }, "Level_No=" + level);
        if (star > getStar(level))
        {
            db.updateFieldstoDatabse("'Score_Table'", new string[1]
            {
                "Stars=" + star
            }, "Level_No=" + level);
        }
    }

    /// <summary>
    /// Marks both help screens as seen and clears MainGameController's colaFilling and paused
    /// flags. It then restarts the main coroutines and calls patienceBarResume on the first
    /// NewHelpFastFood customer before hiding the panel.
    /// </summary>
    public void BoosterHelpCloseButton()
    {
        PlayerPrefs.SetInt("CFTaphelp", 1);
        PlayerPrefs.SetInt("CFBoostersHelp", 1);
        MainGameController.colaFilling = false;
        MainGameController.paused = false;
        MainGameController.instance.StartingCoroutines();
        NewHelpFastFood.instance.customers[0].patienceBarResume();
        boostersHelpPanel.SetActive(false);
    }

    /// <summary>
    /// Chooses one upgrade to offer and stores its image, costs, full name, toggle and
    /// currentLevelNo in PlayerPrefs. The first pass visits items whose Toggle equals
    /// columnPosition and whose unlock level is within totalUnlockedLevels, remembers the first
    /// affordable one in itemShownIndex, and counts skipped items. The second pass, with
    /// loopCompleted set, jumps to itemShownIndex and writes that item if it qualifies, or steps
    /// forward if not. If nothing is affordable, itemShownIndex moves one past the item written, so
    /// repeated calls rotate through the items that qualify.
    /// </summary>
    public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority)
    {
        bool found = false;
        int columnPosition = 0;
        // The cursor lives in GameOverUpdate statics, and itemShownIndex carries over from one
        // call to the next.
        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;
        for (int j = 0; j < upgradeItems.Length; j++)
        {
            // On the second pass j jumps to the remembered item; an index at or past the end of
            // the array is wrapped to 0 by the next check.
            if (GameOverUpdate.loopCompleted)
            {
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length)
                {
                    j = GameOverUpdate.itemShownIndex;
                }
                else
                {
                    j = 0;
                }
            }
            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length)
            {
                j = 0;
                GameOverUpdate.itemShownIndex = 0;
            }
            // The offer keys are cleared on every iteration, so a loop that ends without writing
            // an item leaves them empty or 0.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);
            string activeItem = null;
            string imageName = null;
            string fullName = null;
            int toggle = 0;
            int itemUnlockLevel = 0;
            int neededCoins = 0;
            int neededDiamonds = 0;
            IDataReader fetchFromDatabase = db.fetchFromDatabase("'Upgrade_Table'", new string[4]
            {
                "Active_Item",
                "Toggle",
                "Unlock_Level",
                "Fullname"
            }, "Item='" + upgradeItems[j] + "'");
            while (fetchFromDatabase.Read())
            {
                activeItem = fetchFromDatabase.GetString(0);
                toggle = fetchFromDatabase.GetInt32(1);
                itemUnlockLevel = fetchFromDatabase.GetInt32(2);
                fullName = fetchFromDatabase.GetString(3);
            }
            fetchFromDatabase.Close();
            fetchFromDatabase = null;
            // An item qualifies when its Toggle matches the current column and its unlock level is
            // within totalUnlockedLevels. Trace with every Toggle at 0 and only item 2 affordable:
            // the first pass sets itemShownIndex to 2 and ends at j 6, then the second pass jumps
            // to 2 and writes it.
            if (toggle == columnPosition && itemUnlockLevel <= totalUnlockedLevels)
            {
                print(j + " !!!!!!!!!!!!!!! " + fullName + " ()()() " + (upgradeItems.Length - 1) + "  columnPosition = " + columnPosition);
                IDataReader fetchFromDatabase2 = db.fetchFromDatabase("'Items_Table'", new string[3]
                {
                    "Coins_For_Upgrade",
                    "Diamonds_For_Upgrade",
                    "Image_Name"
                }, "Ingredient_Id='" + activeItem + "'");
                while (fetchFromDatabase2.Read())
                {
                    neededCoins = fetchFromDatabase2.GetInt32(0);
                    neededDiamonds = fetchFromDatabase2.GetInt32(1);
                    imageName = fetchFromDatabase2.GetString(2);
                }
                fetchFromDatabase2.Close();
                fetchFromDatabase2 = null;
                // Only the first affordable item that qualifies is remembered.
                if (PlayerPrefs.GetInt("CFTotalCoins") >= neededCoins && PlayerPrefs.GetInt("CFTotalDiamonds") >= neededDiamonds && !found)
                {
                    found = true;
                    GameOverUpdate.itemShownIndex = j;
                }
                // On the second pass the first qualifying item reached is written and the search
                // stops; if nothing was affordable, itemShownIndex moves past it for the next
                // call.
                if (GameOverUpdate.loopCompleted)
                {
                    if (found)
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededDiamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                    }
                    else
                    {
                        PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
                        PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededDiamonds);
                        PlayerPrefs.SetString("CFUpgradeItemFullName", fullName);
                        PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
                        PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        GameOverUpdate.itemShownIndex = j + 1;
                        print(" Next item Shown Index " + GameOverUpdate.itemShownIndex);
                    }
                    break;
                }
                // A qualifying last item ends the first pass; j of -1 becomes 0 after the loop
                // increment, and the jump at the top then applies.
                if (j >= upgradeItems.Length - 1)
                {
                    print(j + " Item loop completed true +++++++++");
                    j = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    if (columnPosition == 3)
                    {
                        break;
                    }
                }
                continue;
            }
            // The last item did not qualify. If all six items before it were skipped too, the scan
            // restarts on the next Toggle value and stops once columnPosition reaches 3; otherwise
            // the second pass starts or moves on.
            if (j == upgradeItems.Length - 1)
            {
                print(j + " ******** " + (upgradeItems.Length - 1) + " ^^^^^^^ " + GameOverUpdate.itemUpgradedCountAtIndex + " ==== " + GameOverUpdate.loopCompleted + " +++ " + GameOverUpdate.itemShownIndex);
                if (GameOverUpdate.itemUpgradedCountAtIndex == (upgradeItems.Length - 1))
                {
                    print("Increasing column  [][][][][][][]");
                    j = -1;
                    columnPosition++;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    if (columnPosition == 3)
                    {
                        break;
                    }
                }
                else if (GameOverUpdate.loopCompleted)
                {
                    print(" loopCompleted ***-----------------*** ");
                    j = -1;
                    GameOverUpdate.itemShownIndex++;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
                else
                {
                    print(GameOverUpdate.itemShownIndex + " loopCompleting *********************** " + upgradeItems.Length);
                    j = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    if (columnPosition == 3)
                    {
                        break;
                    }
                }
            }
            else if (GameOverUpdate.loopCompleted)
            {
                print("Mid element loopCompleted ~~~~~~~~~~~~~~ ");
                // A skipped item on the second pass restarts the scan, which the top of the loop
                // sends to the next itemShownIndex.
                j = -1;
                GameOverUpdate.itemShownIndex++;
                GameOverUpdate.itemUpgradedCountAtIndex = 0;
            }
            else
            {
                print(j + " #################### " + fullName + " ==== " + GameOverUpdate.loopCompleted + " {}{}{} " + GameOverUpdate.itemUpgradedCountAtIndex);
                // First-pass count of skipped items, compared with 6 when the last item is
                // reached.
                GameOverUpdate.itemUpgradedCountAtIndex++;
                if (GameOverUpdate.loopCompleted)
                {
                    GameOverUpdate.itemShownIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Numbers the Ingredient_Table columns from Item_Id at 0 to Item3 at 3.
    /// </summary>
    private enum Ingredient_Table
    {
        Item_Id = 0,
        Item1 = 1,
        Item2 = 2,
        Item3 = 3
    }
}
