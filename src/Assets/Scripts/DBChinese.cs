/*
 * Loads one kitchen level's setup from a SQLite database through the ConnectDB component on the
 * same GameObject, caches it, and applies it to the scene. When the object is enabled, a coroutine
 * reads the current item ids and level number first, because the level targets, order lists,
 * prices, preparation times, portion counts and unlock levels are all queried with them. It then
 * activates pots, plates and table tops and gives them sprites from asset bundle 2, named after
 * those ids. Getters expose the cached values, and the image getters join ids into sprite names.
 * The update methods write progress to the database and coin and diamond totals to PlayerPrefs.
 * ReadUpgradeStatus picks an upgrade to offer and shares its search position with GameOverUpdate's
 * static fields.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Other scripts reach the loaded data through the static instance; every getter returns zero or
/// null until LoadingFromDB has run.
/// </summary>
public class DBChinese : MonoBehaviour {

	#region Shared
	/// <summary>
	/// Set only by the first Awake, so a later copy of this component does not replace it.
	/// </summary>
	public static DBChinese instance;
	#endregion

	#region Private
	/// <summary>
	/// Assigned in LoadingFromDB after its first yield, so any method here that queries the
	/// database needs that coroutine to have started.
	/// </summary>
	private ConnectDB db;
	/// <summary>
	/// Item ids from the first query, read by column position. They are used as Ingredient_Id keys
	/// into Items_Table, and the pot and tea machine ids are also sprite names.
	/// </summary>
	private string teaMachine,
					tea,
					chickenPot,
					chicken,
					tableTop,
					onion,
					leaf,
					springrollPot,
					springroll,
					soupStove,
					soup,
					momosPot,
					momos,
					sauce;

	/// <summary>
	/// Re-read by column name in Init and used as stems of sprite names, for example _chicken +
	/// "tray" or the concatenations in the image getters.
	/// </summary>
	private string _tea,
				  _chicken,
				  _onion,
				  _leaf,
				  _springroll,
				  _soup,
				  _momos,
				  _sauce,
				  _soupStove;

	/// <summary>
	/// level_no selects the Level_Info row and the Order_Management column. cp1, srp1, mp1, tt1,
	/// sp1 and tdp1 hold Portion_At_Once for the chicken, spring roll and momos pots, the table
	/// top, the soup stove and the tea machine. sm1 and tm1 hold the Upgrade_Table Toggle of
	/// SoupStove and TeaMachine.
	/// </summary>
	private int level_no,
				no_customer,
				target_Coins,
				gameTime,
				teaPrice,
				chickenPrice,
				springrollPrice,
				momosPrice,
				onionPrice,
				leafPrice,
				soupPrice,
				saucePrice,
				cp1,
				mp1,
				srp1,
				tt1,
				sm1,
				sp1,
				tm1,
				tdp1,
				diamonds;

	[HideInInspector]
	public string prod1String;

	/// <summary>
	/// Parallel to unlock: entry i holds the Unlock_Level of unlock[i]. An entry stays 0 when no
	/// row matches, which makes that item count as unlocked at every level.
	/// </summary>
	private int[] unlockLevel = new int[7];

	/// <summary>
	/// Index order fixes the getters: 0 chicken, 1 spring roll, 2 momos, 3 onion, 4 leaf, 5 soup, 6
	/// sauce.
	/// </summary>
	private string[] unlock = { "C0", "S0", "M0", "O0", "L0", "U0", "A0" };
	#endregion

	#region Public
	public List<string> products = new List<string>();															//Storing the full Data into products List
	public List<string> ingredients;            //Contains Item01,02,03,04 from Ingredient_Table
    public List<string> prod1 = new List<string>();
	public List<string> prod2 = new List<string>();
	/// <summary>
	/// One entry per row of products, at the same index; each entry is the comma-joined ingredient
	/// strings of that row's dishes.
	/// </summary>
	public List<string> productList = new List<string>();
	[HideInInspector]
	public int mainLevel;
	[HideInInspector]
	public int levelUnlocked;
	[HideInInspector]
	public int teaPreparationTim,
				soupPreparationTime,
				chickenPotPrearationTime,
				springrollPotPrearationTim,
				momosPotPrearationTim;
	[HideInInspector]

	[Header("-----Rounds To be managed-----")]
	public GameObject[] chickenPotPosition;																     	//Active one Chicken Pot
	public GameObject[] springrollPotPosition;																	//Active one SpringRoll Pot
	public GameObject[] momosPotPosition;																       	//Active one Momos Pot
	public GameObject[] tableTopObj;
	public GameObject teaMachineObj;
	public GameObject chickenPlateObj;
	public GameObject springrollPlateObj;
	public GameObject momosPlateObj;
	public GameObject soupStoveObj;
	public GameObject onionPlate;
	public GameObject leafPlate;
	public GameObject saucePlate;
	public GameObject coin;
	public GameObject diamond;
	public GameObject[] plates;

	//Updation
	private string[] upgradeItems = new string[] { "TeaMachine", "ChickenPan", "TableTop", "SpringRollPan", "MomosPan", "SoupStove" };
	#endregion

	#region Unity_Default_Methods
	private void Awake() {
		if (instance == null) {
			instance = this;
		}
		// Reset to six selected plates on every Awake, whatever a previous scene left.
		ItemPlacingChinese.plateSelected = new bool[]{ true, true, true, true, true, true }; // Plate in the scene
	}

	void OnEnable() {
		// Each enable runs the whole load again.
		StartCoroutine(LoadingFromDB());
	}
    #endregion

    #region Game_Methods
    IEnumerator LoadingFromDB() {
        if (SceneManager.GetActiveScene().buildIndex == 0) {
            // In the scene with build index 0, the load waits 0.1 seconds before the frame wait
            // below.
            yield return new WaitForSeconds(0.1f);
        }
        // Waits one frame before fetching ConnectDB and querying.
        yield return 0;
		db = GetComponent<ConnectDB>();

		// Before starting Current_Items_Table and Main_Table maintained.
		string[] connString = new string[0];
		// An empty column list; values are read by position in the order given to
		// setItemsFromDatabase. If several rows come back, the last one wins.
		IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", connString, null);
		while (reader.Read()) {
			setItemsFromDatabase(
				reader.GetString(0),		//teaMachine
				reader.GetString(1),		//tea			
				reader.GetString(2),		//chicken
				reader.GetString(3),		//chickenPot
				reader.GetString(4),		//leaf
				reader.GetString(5),  		//onion
				reader.GetString(6),  		//tableTop
				reader.GetString(7),		//springroll
				reader.GetString(8),		//springrollPot
				reader.GetString(9),		//sauce
				reader.GetString(10),		//momos
				reader.GetString(11),		//momosPot
				reader.GetString(12),		//soup
				reader.GetString(13),		//soupStove
				reader.GetInt16(14)			//level_No
			);
		}
		reader.Close();
		reader = null;

        // Must follow the first query, because both calls build their queries from level_no.
        setGameTargets();

		setNewProducts();

		//Setting Preparation Time for Item
		teaPreparationTim = getPreparationTime(teaMachine);
		soupPreparationTime = getPreparationTime(soupStove);
		chickenPotPrearationTime = getPreparationTime(chickenPot);
		springrollPotPrearationTim = getPreparationTime(springrollPot);
		momosPotPrearationTim = getPreparationTime(momosPot);

		teaPrice = getPrice(tea);
		chickenPrice = getPrice(chicken);
		springrollPrice = getPrice(springroll);
		momosPrice = getPrice(momos);
		onionPrice = getPrice(onion);
		leafPrice = getPrice(leaf);
		soupPrice = getPrice(soup);
		saucePrice = getPrice(sauce);

		// mainLevel and levelUnlocked start equal; only mainLevel is refreshed later, in
		// setMainLevel.
		IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null);       //To check which level is Unlocked
		while (reader3.Read()) {
			mainLevel = reader3.GetInt32(0);
			levelUnlocked = reader3.GetInt32(0);   //For Switching all Levels
		}
		reader3.Close();
		reader3 = null;

		// The pot ids read above are the lookup keys. Without a row, cp1 keeps its previous value
		// and the activation loop below uses it.
		IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + chickenPot + "'");
		while (rdr.Read()) {
			cp1 = rdr.GetInt32(0);
		}
		rdr.Close();
		rdr = null;

		for (int i = 0; i < getChickenPot(); i++) {
			chickenPotPosition[i].SetActive(true);
			chickenPotPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(chickenPot);
		}

		IDataReader rdr1 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + springrollPot + "'");
		while (rdr1.Read()) {
			srp1 = rdr1.GetInt32(0);
		}
		rdr1.Close();
		rdr1 = null;
		for (int i = 0; i < getSpringrollPot(); i++) {
            // The spring roll pots use a fixed threshold of level 6. The spring roll plate in
            // unlockedNewItems uses the database Unlock_Level instead.
            if (getLevelUnlocked() >= 6)
			{
				springrollPotPosition[i].SetActive(true);
				springrollPotPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(springrollPot);
			}
			
		}

		IDataReader rdr2 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + momosPot + "'");
		while (rdr2.Read()) {
			mp1 = rdr2.GetInt32(0);
		}
		rdr2.Close();
		rdr2 = null;

		for (int i = 0; i < getMomosPot(); i++) {
			// The momos pots use a fixed threshold of level 16, checked against the unlocked level
			// and not the current level.
			if (getLevelUnlocked() >= 16){
				momosPotPosition[i].SetActive(true);
				momosPotPosition[i].GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(momosPot);
			}
		}

		// tt1 must be read before Init, because unlockedNewItems hides that many table tops.
		IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + tableTop + "'");
		while (rdr3.Read()) {
			tt1 = rdr3.GetInt32(0);
		}
		rdr3.Close();
		rdr3 = null;

		IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='SoupStove'");
		while (rdr4.Read()) {
			sm1 = rdr4.GetInt32(0);
		}
		rdr4.Close();
		rdr4 = null;

		IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + soupStove + "'");
		while (rdr5.Read()) {
			sp1 = rdr5.GetInt32(0);
		}
		rdr5.Close();
		rdr5 = null;

		IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + teaMachine + "'");
		while (rdr6.Read()) {
			tdp1 = rdr6.GetInt32(0);
		}
		rdr6.Close();
		rdr6 = null;

        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='TeaMachine'");
		while (rdr8.Read()) {
			tm1 = rdr8.GetInt32(0);
		}
		rdr8.Close();
		rdr8 = null;

		// Runs last so that tt1 and the item ids are already set.
		Init();

	}

	void Init() {
		// Reads by column name, so column order in the table does not matter here, unlike the
		// positional query in LoadingFromDB.
		IDataReader reader1 = db.fetchFromDatabase("'Current_Items_Table'", new string[] { "Tea", "Chicken", "Onion", "Leaf", "SpringRoll", "Soup", "SoupStove", "Momos", "Sauce" }, null);
		while (reader1.Read()) {
			_tea = reader1.GetString(0);
			_chicken = reader1.GetString(1);
			_onion = reader1.GetString(2);
			_leaf = reader1.GetString(3);
			_springroll = reader1.GetString(4);
			_soup = reader1.GetString(5);
			_soupStove = reader1.GetString(6);
			_momos = reader1.GetString(7);
			_sauce = reader1.GetString(8);
		}
		reader1.Close();
		reader1 = null;
		// Passes the highest unlocked level, not the current level_no, so the plates reflect
		// overall progress.
		unlockedNewItems(levelUnlocked);
	}


	/// <summary>
	/// Parameter order matches the column positions of the first query in LoadingFromDB, not the
	/// order of the assignments below.
	/// </summary>
	public void setItemsFromDatabase(string tempTeaMachine, string tempTea, string tempChicken, string tempChickenPot,
									 string tempLeaf, string tempOnion, string tempTableTop, string tempSpringRoll,
									 string tempSpringRollPot, string tempSauce, string tempMomos,
									 string tempMomosPot, string tempSoup, string tempSoupStove, int level) {

		teaMachine = tempTeaMachine;
		tea = tempTea;
		chicken = tempChicken;
		chickenPot = tempChickenPot;
		springroll = tempSpringRoll;
		springrollPot = tempSpringRollPot;
		momos = tempMomos;
		momosPot = tempMomosPot;
		tableTop = tempTableTop;
		leaf = tempLeaf;
		onion = tempOnion;
		sauce = tempSauce;
		soup = tempSoup;
		soupStove = tempSoupStove;
		level_no = level;
	}

	public void setGameTargets() {
		string[] connString = new string[] { "Customer_No", "Target_Coins", "Level_Time" };
		// level_no is added to the condition unquoted; the last matching row sets the targets, and
		// they keep their old values if no row matches.
		IDataReader reader = db.fetchFromDatabase("'Level_Info'", connString, "Level_No=" + level_no);
		while (reader.Read()) {
			setTarget(
				reader.GetInt32(0),		//customer
				reader.GetInt32(1),		//Target_Coins
				reader.GetInt32(2)		//Level_Time
			);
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

		// The 40 columns are requested in order, so column Level{n} is at index n - 1. level_no
		// must be between 1 and 40.
		string[] cols = new string[] { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level11", "Level12", "Level13", "Level14", "Level15", "Level16", "Level17", "Level18", "Level19", "Level20", "Level21", "Level22", "Level23", "Level24", "Level25", "Level26", "Level27", "Level28", "Level29", "Level30", "Level31", "Level32", "Level33", "Level34", "Level35", "Level36", "Level37", "Level38", "Level39", "Level40"};
		// Skips rows with no order for this level, so each returned row has a value at the read
		// column.
		string condition = " Level" + level_no + " IS NOT NULL ";
		IDataReader reader = db.fetchFromDatabase("Order_Management", cols, condition);
		while (reader.Read()) {
			products.Add(reader.GetString(level_no - 1));
		}
		reader.Close();
		reader = null;

		foreach (string prod1List in products.ToArray()) //Dish01,Dish02
        {
            // For example "Dish01,Dish02" gives two dish ids; every dish gets its own ingredient
            // lookup below.
            string[] prodAddon = prod1List.Split(',');  //Dish01         ////Dish02
			prod1.Clear();
		
			for (int i = 0; i < prodAddon.Length; i++) {
				prod1.Add(prodAddon[i]);   //Dish01
			}
			for (int i = 0; i < prod1.Count; i++) {
                IDataReader reader2 = null;
                try
                {
                    string cond = "Item_Id=\"" + prod1[i] + "\"";    //Dish01
                    // Item1 to Item4 of every matching row are appended, so ingredients can hold
                    // more than four values.
                    reader2 = db.fetchFromDatabase("'Ingredient_Table'", new string[] { "Item1", "Item2", "Item3", "Item4" }, cond);
                    while (reader2.Read()) {
                        for (int j = 0; j < 4; j++)
                        {
                            ingredients.Add(reader2.GetString(j));  //From Ingredient_Table... Item1, Item2, Item3, Item4....
                        }
                    }
                }
                catch (Exception e) {
                    if (Debug.isDebugBuild) {
                        Debug.Log(e.Message);
					}
				}
                finally {
                    reader2.Close();
                    reader2 = null;
                }

				// Joins the dish's ingredients with no separator: Item1 to Item4 of "a", "b", "c",
				// "d" give "abcd". A dish with no row adds an empty string.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (string s in ingredients) {
					sb.Append(s);
				}

				var x = sb.ToString();

				prod2.Add(x);

				// Rebuilt after each dish, so after the last dish it holds every dish of the row,
				// for example "abcd,efgh".
				prod1String = string.Join(",", prod2.ToArray());

				ingredients.Clear();

			}
			productList.Add(prod1String);   //With , Values
			// Reset along with prod2 so the next order row starts empty.
			prod1String = null;
			prod2.Clear();
		}
	}

	/// <summary>
	/// Returns 0 when no row matches; with several rows, the last one wins.
	/// </summary>
	public int getPreparationTime(string item_id) {
		int preparationTime = 0;
		string[] connString = new string[] { "Preparation_Time" };
		IDataReader reader = db.fetchFromDatabase("'Items_Table'", connString, "Ingredient_Id='" + item_id + "'");
		while (reader.Read()) {
			preparationTime = reader.GetInt32(0); //Preparation_Time for Item
		}
		reader.Close();
		reader = null;
		return preparationTime;
	}

	/// <summary>
	/// Same lookup as getPreparationTime on the Price column, also 0 when no row matches.
	/// </summary>
	public int getPrice(string item_id) {
		int price = 0;
		string[] connString = new string[] { "Price" };
		IDataReader reader = db.fetchFromDatabase("'Items_Table'", connString, "Ingredient_Id='" + item_id + "'");
		while (reader.Read()) {
			price = reader.GetInt32(0);
		}
		reader.Close();
		reader = null;
		return price;
	}

	/// <summary>
	/// Fills unlockLevel from the database, then shows and skins each ingredient plate whose unlock
	/// level is at or below levelNo. Sprite names are the item stem plus a suffix such as "tray",
	/// "plate", "alone" or "cutted".
	/// </summary>
	public void unlockedNewItems(int levelNo) {

		//To check New Items Unlocked
		string[] connString;

		for (int i = 0; i < unlock.Length; i++) {

			connString = new string[] { "Unlock_Level" };
			IDataReader reader5 = db.fetchFromDatabase("'Items_Table'", connString, "Ingredient_Id='" + unlock[i] + "'");
			while (reader5.Read()) {
				unlockLevel[i] = reader5.GetInt32(0);
			}
			reader5.Close();
			reader5 = null;
		}

		//Controlling the sprite of SpawnPoints for the items
		for (int i = 0; i < tableTopObj.Length; i++) {
			// Hides the first tt1 table tops and leaves the rest as they are; with tt1 of 2,
			// indices 0 and 1 are hidden.
			if (i < tt1) {
				tableTopObj[i].SetActive(false);
			}
		}
		// The tea machine gets its sprite at every level, without an unlock check.
		teaMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(teaMachine);

		if (levelNo >= getUnlockLevelChicken()) {
			chickenPlateObj.SetActive(true);
			chickenPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_chicken + "tray");
		}

		if (levelNo >= getUnlockLevelSpringRoll()) {  // Adding condition to make spring roll after level 6
			springrollPlateObj.SetActive(true);
			springrollPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_springroll + "tray");
		}
		if (levelNo >= getUnlockLevelMomos()) { // Adding condition to make momos after level 16
			momosPlateObj.SetActive(true);
			momosPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_momos + "tray");
		}
		if (levelNo >= getUnlockLevelOnion()) {
			onionPlate.SetActive(true);
			onionPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_onion + "plate");
			// The plate's first child shows the single ingredient; the parent shows the plate
			// sprite.
			onionPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_onion + "alone");
		}
		if (levelNo >= getUnlockLevelLeaf()) {
			leafPlate.SetActive(true);
			leafPlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_leaf + "plate");
			leafPlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_leaf + "alone");
		}
		if (levelNo >= getUnlockLevelSauce()) {
			saucePlate.SetActive(true);
			saucePlate.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_sauce + "cutted");
			saucePlate.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_sauce + "alone");
		}
		// Soup uses index 5 of unlockLevel and takes its sprite from the soup stove id.
		if (levelNo >= getUnlockLevelSoup()) {
			soupStoveObj.SetActive(true);
			soupStoveObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[2].LoadAsset<Sprite>(_soupStove);
		}
	}

	public int getDiamonds() {
		// PlayerPrefs.GetInt returns 0 for a key that was never set.
		return PlayerPrefs.GetInt("CFTotalDiamonds");
	}

	public int getLevelUnlocked() {
		return levelUnlocked;
	}

	public string getTea() {
		return tea;
	}

	public int getTeaMachine() {
		// Returns the Upgrade_Table Toggle of TeaMachine, not an item id; getSoupMachine does the
		// same for SoupStove.
		return tm1;
	}

	public int getTeaPortionAtOnce() {
		return tdp1;
	}

	public int getChickenPot() {
		return cp1;
	}

	public string getChicken() {
		return chicken;
	}

	public int getSpringrollPot() {
		return srp1;
	}

	public string getSpringroll() {
		return springroll;
	}

	public int getMomosPot() {
		return mp1;
	}

	public string getMomos() {
		return momos;
	}

	public string getSoup() {
		return soup;
	}

	public int getSoupMachine() {
		return sm1;
	}

	public int getSoupPortionAtOnce() {
		return sp1;
	}

	public int getTablePortionAtOnce() {
		return tt1;
	}

	/// <summary>
	/// Each unlock getter returns one slot of unlockLevel, in the order of the unlock array.
	/// </summary>
	public int getUnlockLevelChicken() {
		return unlockLevel[0];
	}

    public int getUnlockLevelSpringRoll() {
		return unlockLevel[1];
	}

	public int getUnlockLevelMomos() {
		return unlockLevel[2];
	}
	public int getUnlockLevelOnion() {
		return unlockLevel[3];
	}

	public int getUnlockLevelLeaf() {
		return unlockLevel[4];
	}

	public int getUnlockLevelSoup() {
		return unlockLevel[5];
	}

	public int getUnlockLevelSauce() {
		return unlockLevel[6];
	}

	public float getMusic() {
		// PlayerPrefs.GetFloat returns 0 for a key that was never set, as does getSound.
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

	public int getTeaPrice() {
		return teaPrice;
	}

	public int getChickenPrice() {
		return chickenPrice;
	}

	public int getSpringrollPrice() {
		return springrollPrice;
	}

	public int getMomosPrice() {
		return momosPrice;
	}

	public int getOnionPrice() {
		return onionPrice;
	}

	public int getLeafPrice() {
		return leafPrice;
	}

	public int getSoupPrice() {
		return soupPrice;
	}

	public int getSaucePrice() {
		return saucePrice;
	}

	public string getOImage() {
		return _onion;
	}

	public string getLImage() {
		return _leaf;
	}

	public string getAImage() {
		return _sauce;
	}

	public string getCImage() {
		return _chicken;
	}



	/// <summary>
	/// Combination sprite names always join the base item first, then leaf, onion and sauce in that
	/// order, leaving out the absent ones.
	/// </summary>
	public string getCOImage() {
		return _chicken + _onion;
	}

	public string getCLImage() {
		return _chicken + _leaf;
	}

	public string getCAImage() {
		return _chicken + _sauce;
	}

	public string getCLOImage() {
		return _chicken + _leaf + _onion;
	}

	public string getCOAImage() {
		return _chicken + _onion + _sauce;
	}

	public string getCLAImage() {
		return _chicken + _leaf + _sauce;
	}

	/// <summary>
	/// With stems "c", "l", "o" and "a", this returns "cloa"; a sprite with exactly that name must
	/// exist in the bundle.
	/// </summary>
	public string getCLOAImage() {
		return _chicken + _leaf + _onion + _sauce;
	}

	public string getSImage() {
		return _springroll;
	}

	public string getSOImage() {
		return _springroll + _onion;
	}

	public string getSLImage() {
		return _springroll + _leaf;
	}

	public string getSAImage() {
		return _springroll + _sauce;
	}

	public string getSLOImage() {
		return _springroll + _leaf + _onion;
	}

	public string getSOAImage() {
		return _springroll + _onion + _sauce;
	}

	public string getSLAImage() {
		return _springroll + _leaf + _sauce;
	}

	public string getSLOAImage() {
		return _springroll + _leaf + _onion + _sauce;
	}

	public string getMImage() {
		return _momos;
	}

	public string getMOImage() {
		return _momos + _onion;
	}

	public string getMLImage() {
		return _momos + _leaf;
	}

	public string getMAImage() {
		return _momos + _sauce;
	}

	public string getMLOImage() {
		return _momos + _leaf + _onion;
	}

	public string getMOAImage() {
		return _momos + _onion + _sauce;
	}

	public string getMLAImage() {
		return _momos + _leaf + _sauce;
	}

	public string getMLOAImage() {
		return _momos + _leaf + _onion + _sauce;
	}

	/// <summary>
	/// Combinations without a base item follow the same leaf, onion, sauce order.
	/// </summary>
	public string getLOImage() {
		return _leaf + _onion;
	}

	public string getLAImage() {
		return _leaf + _sauce;
	}

	public string getOAImage() {
		return _onion + _sauce;
	}

	public string getLOAImage() {
		return _leaf + _onion + _sauce;
	}

	public List<string> getProducts() {
		return products;
	}

    public int getCFTotalCoins() {
		return PlayerPrefs.GetInt("CFTotalCoins");
	}
	#endregion

	#region Updating_methods
	public void setMainLevel(int level) {
        // Changes rows whose Level_Unlocked equals the value loaded at startup. levelUnlocked is
        // not updated here, so a later call matches on that same value.
        db.updateFieldstoDatabse("'Main_Table'", new string[] { "Level_Unlocked="+ level}, "Level_Unlocked="+getLevelUnlocked());

		IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null); //To check which level is Unlocked
		while (reader3.Read()) {
			mainLevel = reader3.GetInt32(0);
		}
		reader3.Close();
		reader3 = null;
	}

	public void setCFTotalCoins(int coins) {
		PlayerPrefs.SetInt("CFTotalCoins", coins);
	}

	public void setTotalDiamonds(int diamonds) {
		PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
	}

	public void setLevel(int newLevel, int oldLevel)
	{
		// Rewrites the Level column only in rows that still hold oldLevel.
		db.updateFieldstoDatabse("'Current_Items_Table'", new string[] { "Level=" + newLevel }, "Level=" + oldLevel);
	}

	/// <summary>
	/// Finds an upgrade to offer and stores its image, cost, full name and toggle count in
	/// PlayerPrefs. A first pass over all six items records the affordable one with the lowest
	/// cost. A second pass starting at that index stores the first eligible item and stops. If
	/// nothing was affordable, itemShownIndex moves one past the item shown, so later calls go
	/// through the items in turn.
	/// </summary>
	public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels,bool priority) {
		string[] fields;
		fields = new string[] { "Active_Item","Toggle","Unlock_Level","Fullname" };

		bool changed = false;
		int index = 0;
		int coin = 0;        // check min coin
		int diamond = 0;     // check min diamond
		
		// Clearing the flag makes each call start with the cost-comparison pass.
		GameOverUpdate.loopCompleted = false;

		// The last valid index, 5.
		GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;


		for (int i = 0; i < upgradeItems.Length ; i++)   // all types of items
		{
			if (GameOverUpdate.loopCompleted)
			{
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) {
					// In the second pass every iteration jumps to the stored index, so the loop
					// counter only matters during the first pass.
					i = GameOverUpdate.itemShownIndex; // Shows only diferent items not getting repeated
                }
                else {
					i = 0;
				}
				
			}
			// An index past the last item wraps back to the first.
			if (GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
				i = 0;                                   // At max upgradeitems, Loop start again
				GameOverUpdate.itemShownIndex = 0;
			}
			// Cleared at every step, so if the search gives up these keys stay empty or zero.
			PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
			PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
			PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
			PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
			PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
			PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);

			string activeItem = null;
			string imageName = null;
			string fullname = null;
			int toggleIndex = 0;
			int itemUnlockLevel = 0;
			int neededCoins = 0;
			int neededPackages = 0;


			IDataReader reader = db.fetchFromDatabase("'Upgrade_Table'", fields, "Item='" + upgradeItems[i] + "'");
			while (reader.Read())
			{
				activeItem = reader.GetString(0);
				toggleIndex = reader.GetInt32(1);
				itemUnlockLevel = reader.GetInt32(2);
				fullname = reader.GetString(3);
			}
			reader.Close();
			reader = null;

			// Eligible when Toggle is below 3 and the item's unlock level has been reached.
			if (toggleIndex < 3 && itemUnlockLevel <= totalUnlockedLevels)
			{
				string[] costFields = new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" };

				IDataReader reader1 = db.fetchFromDatabase("'Items_Table'", costFields, "Ingredient_Id='" + activeItem + "'");
				while (reader1.Read())
				{
					neededCoins = reader1.GetInt32(0);
					neededPackages = reader1.GetInt32(1);
					imageName = reader1.GetString(2);
				}
				reader1.Close();
				reader1 = null;
				if (PlayerPrefs.GetInt("CFTotalCoins") >= neededCoins && PlayerPrefs.GetInt("CFTotalDiamonds") >= neededPackages)
				{
					// Keeps the cheapest affordable item. For example, 100 coins for TeaMachine
					// and then 50 coins for ChickenPan, both with no diamonds, leave coin at 50
					// and the index at 1. A later item replaces it only if it costs no more in
					// both coins and diamonds.
					if (coin == 0 && diamond == 0)
					{
						coin = neededCoins;
						diamond = neededPackages;
						changed = true;
						GameOverUpdate.itemShownIndex = i;
					}
					else if (neededPackages <= diamond && neededCoins <= coin)
					{
						coin = neededCoins;
						diamond = neededPackages;
						changed = true;
						GameOverUpdate.itemShownIndex = i;
					}
				}


				if (GameOverUpdate.loopCompleted)
				{
					// No affordable item was found, so the first eligible item from the stored
					// index is shown, and the index moves past it for the next call.
					if (!changed)
					{
						PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededPackages);
						PlayerPrefs.SetString("CFUpgradeItemFullName", fullname);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleIndex);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
						GameOverUpdate.itemShownIndex = i + 1;
						break;
					}
					else 
					{
						// changed can still be true from the first pass, so this stores the
						// details of the eligible item at the current index.
						PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededPackages);
						PlayerPrefs.SetString("CFUpgradeItemFullName", fullname);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", toggleIndex);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
						break;
					}
				}
				else
				{
					// End of the first pass: setting i to -1 restarts at item 0 after the
					// increment, now in second-pass mode.
					if (i >= upgradeItems.Length - 1)
					{
						i = -1;
						GameOverUpdate.loopCompleted = true;
						GameOverUpdate.itemUpgradedCountAtIndex = 0;
						index++;
					}
				}
			}
			else
			{
				// An ineligible last item ends a pass. The index counter stops the search after
				// more than three passes, which ends it when no item is eligible.
				if (i == upgradeItems.Length - 1)
				{
					index++;
					if (index > 3)
					{
						break;
					}
					else if (GameOverUpdate.loopCompleted)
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
				else if (GameOverUpdate.loopCompleted)
				{
					i = -1;
					GameOverUpdate.itemShownIndex++;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;
				}
				else
				{
					GameOverUpdate.itemUpgradedCountAtIndex++;
					if (GameOverUpdate.loopCompleted)
					{
						GameOverUpdate.itemShownIndex++;
					}
				}
			}
		}
	}
	#endregion
}
