/*
 * Loads one level's kitchen setup from a SQLite database and exposes it through getters, then
 * picks one upgradeable item for the game-over screen. On enable, a coroutine reads the current
 * item IDs and the level number first. It then uses them to query level targets, the level's
 * orders, preparation times, prices, portion counts and upgrade toggles. Last, it reads the names
 * that the image getters concatenate. Results live in private fields behind a static instance.
 * ReadUpgradeStatus runs on demand, shares a scan position with GameOverUpdate through its static
 * fields and passes its choice out through PlayerPrefs keys.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine.SceneManagement;
using UnityEngine;

public class DBSnow : MonoBehaviour {

	#region Shared
	/// <summary>
	/// Set by the first DBSnow to wake. A later instance leaves it pointing at the first one.
	/// </summary>
	public static DBSnow instance;
	#endregion

	#region Private
	/// <summary>
	/// Fetched from this GameObject in LoadingFromDB. Every query method here dereferences it, so a
	/// ConnectDB component must sit beside this one, and those methods only work once loading has
	/// reached that step.
	/// </summary>
	private ConnectDB db;
	/// <summary>
	/// Current item IDs taken by position from the current-items row. They key every Items_Table
	/// lookup for price, preparation time and portion count.
	/// </summary>
	private string teaMachine,
					tea,
					meat,
					meatGrill,
					tableTop,
					leaf,
					tomato,
					soup,
					soupVessel,
					lemon,
					sweater,
					sewingMachine;

	/// <summary>
	/// Copies of some of the same columns, read again by Init and concatenated by the image
	/// getters.
	/// </summary>
	private string _tea,
				  _meat,
				  _leaf,
				  _tomato,
				  _lemon,
				  _soupVessel;

	/// <summary>
	/// Filled during loading, and each keeps its previous value (0 on first load) when its query
	/// returns no row. mg1, tt1, sp1, tdp1 and smp1 come from Portion_At_Once in Items_Table; sv1,
	/// sm1 and tm1 come from Toggle in Upgrade_Table.
	/// </summary>
	private int level_no,
				no_customer,
				target_Coins,
				gameTime,
				teaPrice,
				meatPrice,
				leafPrice,
				tomatoPrice,
				lemonPrice,
				soupPrice,
				sweaterPrice,
				mg1,
				tt1,
				sv1,
				sp1,
				sm1,
				smp1,
				tm1,
				tdp1;

	[HideInInspector]
	public string prod1String;

	/// <summary>
	/// Matched exactly against rounded positions in getTeaCupIndex, and the array position is the
	/// index returned.
	/// </summary>
	private Vector3[] teaCupPosition = new Vector3[] {
		new Vector3(2374, -935, 0),
		new Vector3(2961, -836, 0),
		new Vector3(3508, -718, 0)
	};
	#endregion

	#region Public
	/// <summary>
	/// Holds the raw comma-separated dish lists for the current level, one per matching
	/// Order_Management row. It is appended to and never cleared, so each reload adds the rows
	/// again.
	/// </summary>
	public List<string> products = new List<string>();															//Storing the full Data into products List
	public List<string> ingredients = new List<string>();            //Contains Item01,02,03,04 from Ingredient_Table
	public List<string> prod1 = new List<string>();
	public List<string> prod2 = new List<string>();
	/// <summary>
	/// Has one entry per products entry, with each dish replaced by its concatenated ingredients
	/// and the dishes still comma-separated.
	/// </summary>
	public List<string> productList = new List<string>();
	[HideInInspector]
	public int levelUnlocked;
	[HideInInspector]
	public int teaPreparationTim,
				meatGrillPrearationTime,
				soupVesselPreparationTime,
				sewingMachinePrearationTime;

	[Header("-----Rounds To be managed-----")]
	public GameObject[] teaMachineObj;																			//One Tea Machine for each cup
	public Animator meatGrillDoor;
	public GameObject sewingMachineReference;
	public GameObject[] plates;

	//Updation
	private string[] upgradeItems = new string[] { "TeaMachine", "MeatGrill", "TableTop", "SoupVessel", "SewingMachine" };
	#endregion

	#region Unity_Default_Methods
	/// <summary>
	/// Also resets the static plate selection to four selected plates every time a DBSnow wakes,
	/// including one that does not become instance.
	/// </summary>
	private void Awake() {
		if (instance == null) {
			instance = this;
		}
		ItemPlacingSnow.plateSelected = new bool[]{ true, true, true, true }; // Plate in the scene
	}

	void OnEnable() {
		// Runs on every enable, so disabling and re-enabling reloads everything and appends to the
		// lists again.
		StartCoroutine(LoadingFromDB());
	}
	#endregion

	#region Game_Methods
	/// <summary>
	/// Waits 0.1 seconds when the active scene is build index 0, then one more frame, before the
	/// first query.
	/// </summary>
	IEnumerator LoadingFromDB() {
		if (SceneManager.GetActiveScene().buildIndex == 0) {
			yield return new WaitForSeconds(0.1f);
		}
		yield return 0;
		db = GetComponent<ConnectDB>();

		// Before starting Current_Items_Table and Main_Table maintained.
		string[] connString = new string[0];
		// An empty column list is passed and the row is read by position 0 to 12, so the table's
		// column order must match setItemsFromDatabase's parameters. If several rows come back,
		// the last row's values stay.
		IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", connString, null);
		while (reader.Read()) {
			setItemsFromDatabase(
				reader.GetString(0),		//teaMachine
				reader.GetString(1),		//tea
				reader.GetString(2),		//meat
				reader.GetString(3),		//meatGrill
				reader.GetString(4),		//tableTop
				reader.GetString(5),		//leaf
				reader.GetString(6),		//tomato
				reader.GetString(7),		//soup
				reader.GetString(8),		//soupVessel
				reader.GetString(9),		//lemon
				reader.GetString(10),		//sweater
				reader.GetString(11),		//sewingMachine
				reader.GetInt16(12)			//level_No
			);
		}
		reader.Close();
		reader = null;

		// Must come after the row above, because both this call and setNewProducts key on
		// level_no.
		setGameTargets();

		setNewProducts();

		//Setting Preparation Time for Item
		teaPreparationTim = getPreparationTime(teaMachine);
		meatGrillPrearationTime = getPreparationTime(meatGrill);
		soupVesselPreparationTime = getPreparationTime(soupVessel);
		sewingMachinePrearationTime = getPreparationTime(sewingMachine);

		teaPrice = getPrice(tea);
		meatPrice = getPrice(meat);
		leafPrice = getPrice(leaf);
		tomatoPrice = getPrice(tomato);
		lemonPrice = getPrice(lemon);
		soupPrice = getPrice(soup);
		sweaterPrice = getPrice(sweater);

		// The last row wins. If Main_Table is empty, levelUnlocked keeps its old value.
		IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[] { "Level_Unlocked" }, null);       //To check which level is Unlocked
		while (reader3.Read()) {
			levelUnlocked = reader3.GetInt32(0);   //For Switching all Levels
		}
		reader3.Close();
		reader3 = null;

		// Portion counts are looked up by the equipment's current ID, while the upgrade toggles
		// further down are looked up by fixed item names in Upgrade_Table.
		IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + meatGrill + "'");
		while (rdr.Read()) {
			mg1 = rdr.GetInt32(0);
		}
		rdr.Close();
		rdr = null;

		IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + tableTop + "'");
		while (rdr3.Read()) {
			tt1 = rdr3.GetInt32(0);
		}
		rdr3.Close();
		rdr3 = null;

		IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='SoupVessel'");
		while (rdr4.Read()) {
			sv1 = rdr4.GetInt32(0);
		}
		rdr4.Close();
		rdr4 = null;

		IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + soupVessel + "'");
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

		IDataReader rdr7 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='SewingMachine'");
		while (rdr7.Read()) {
			sm1 = rdr7.GetInt32(0);
		}
		rdr7.Close();
		rdr7 = null;

		IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='TeaMachine'");
		while (rdr8.Read()) {
			tm1 = rdr8.GetInt32(0);
		}
		rdr8.Close();
		rdr8 = null;

		IDataReader rdr9 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + sewingMachine + "'");
		while (rdr9.Read()) {
			smp1 = rdr9.GetInt32(0);
		}
		rdr9.Close();
		rdr9 = null;

		// Runs last and only fills the name fields used by the image getters.
		Init();

	}

	/// <summary>
	/// Reads six columns of the current-items row, and the last row wins. With no row, the fields
	/// stay as they were (null on first load), and the concatenating getters then treat them as
	/// empty.
	/// </summary>
	void Init() {
		IDataReader reader1 = db.fetchFromDatabase("'Current_Items_Table'", new string[] { "Tea", "Meat", "Leaf", "Tomato", "Lemon", "SoupVessel" }, null);
		while (reader1.Read()) {
			_tea = reader1.GetString(0);
			_meat = reader1.GetString(1);
			_leaf = reader1.GetString(2);
			_tomato = reader1.GetString(3);
			_lemon = reader1.GetString(4);
			_soupVessel = reader1.GetString(5);
		}
		reader1.Close();
		reader1 = null;
	}


	/// <summary>
	/// Called once per row read in LoadingFromDB, so with several rows only the final call's values
	/// remain.
	/// </summary>
	public void setItemsFromDatabase(string tempTeaMachine, string tempTea, string tempMeat, string tempMeatGrill,
									 string tempTableTop, string tempLeaf, string tempTomato, string tempSoup,
									 string tempSoupVessel, string tempLemon, string tempSweater,
									 string tempSewingMachine, int level) {

		teaMachine = tempTeaMachine;
		tea = tempTea;
		meat = tempMeat;
		meatGrill = tempMeatGrill;
		tableTop = tempTableTop;
		leaf = tempLeaf;
		tomato = tempTomato;
		soup = tempSoup;
		soupVessel = tempSoupVessel;
		lemon = tempLemon;
		sweater = tempSweater;
		sewingMachine = tempSewingMachine;
		level_no = level;
	}

	public void setGameTargets() {
		string[] connString = new string[] { "Customer_No", "Target_Coins", "Level_Time" };
		// level_no is an int, so the condition is numeric, for example Level_No=3.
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

	/// <summary>
	/// For level_no 3, the query keeps rows whose Level3 is not null. For example, a row
	/// "Dish01,Dish02" where Dish01's Item1 to Item4 are A, B, C, D and Dish02's are E, F, G, H
	/// adds "ABCD,EFGH" to productList.
	/// </summary>
	public void setNewProducts() {

		string[] cols = new string[] { "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level11", "Level12", "Level13", "Level14", "Level15", "Level16", "Level17", "Level18", "Level19", "Level20", "Level21", "Level22", "Level23", "Level24", "Level25", "Level26", "Level27", "Level28", "Level29", "Level30", "Level31", "Level32", "Level33", "Level34", "Level35", "Level36", "Level37", "Level38", "Level39", "Level40"};
		string condition = " Level" + level_no + " IS NOT NULL ";
		IDataReader reader = db.fetchFromDatabase("Order_Management", cols, condition);
		while (reader.Read()) {
			// The index is level_no − 1 because cols starts at Level1, so level 3 reads column
			// index 2. A level above 40 has no column in cols.
			products.Add(reader.GetString(level_no - 1));
		}
		reader.Close();
		reader = null;

		foreach (string prod1List in products.ToArray()) //Dish01,Dish02
		{
			string[] prodAddon = prod1List.Split(',');  //Dish01         ////Dish02
			// prod1 is rebuilt for each row, and prod2 and ingredients are cleared after use, so
			// each row's result starts empty.
			prod1.Clear();

			for (int i = 0; i < prodAddon.Length; i++) {
				prod1.Add(prodAddon[i]);   //Dish01
			}
			for (int i = 0; i < prod1.Count; i++) {
				IDataReader reader2 = null;
				try
				{
					string cond = "Item_Id=\"" + prod1[i] + "\"";    //Dish01
					reader2 = db.fetchFromDatabase("'Ingredient_Table'", new string[] { "Item1", "Item2", "Item3", "Item4" }, cond);
					while (reader2.Read()) {
						// Takes all four columns of every matching row. If a dish ID has several
						// rows, all their ingredients end up in one string.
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

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (string s in ingredients) {
					sb.Append(s);
				}

				var x = sb.ToString();

				prod2.Add(x);

				// Rebuilt after each dish, so after the last dish it holds the whole row joined
				// with commas.
				prod1String = string.Join(",", prod2.ToArray());

				ingredients.Clear();

			}
			productList.Add(prod1String);   //With , Values
			// Reset together with prod2 so the next row's join carries nothing over from this row.
			prod1String = null;
			prod2.Clear();
		}
	}

	/// <summary>
	/// Returns Preparation_Time from the last matching Items_Table row, or 0 when the ID has no
	/// row.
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
	/// Works like getPreparationTime but reads Price, again returning 0 for an unknown ID.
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

	public int getLevelUnlocked() {
		return levelUnlocked;
	}

	public string getTea() {
		return tea;
	}

	public int getTeaMachine() {
		return tm1;
	}

	public int getTeaPortionAtOnce() {
		return tdp1;
	}

	/// <summary>
	/// Each component is rounded before the exact compare, so (2374.4, −935.2, 0) matches index 0.
	/// A later match overwrites an earlier one, and no match returns 0, which looks the same as the
	/// first cup.
	/// </summary>
	public int getTeaCupIndex(Vector3 position) {
		int index = 0;
		for (int i = 0; i < teaCupPosition.Length; i++) {
			if (new Vector3(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.y), Mathf.RoundToInt(position.z)) == teaCupPosition[i]) {
				index = i;
			}
		}
		return index;
	}

	public string getMeat() {
		return meat;
	}

	public int getMeatGrill() {
		return mg1;
	}

	public string getSoup() {
		return soup;
	}

	public int getSoupVessel() {
		return sv1;
	}

	public string getSoupVesselName() {
		return _soupVessel;
	}

	public int getSoupPortionAtOnce() {
		return sp1;
	}

	public string getSweater() {
		return sweater;
	}

	public int getSewingMachine() {
		return sm1;
	}

	public int getSewingMachinePortionAtOnce() {
		return smp1;
	}

	public int getTablePortionAtOnce() {
		return tt1;
	}

	/// <summary>
	/// PlayerPrefs.GetFloat returns 0 when the key has never been set.
	/// </summary>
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

	public int getMeatPrice() {
		return meatPrice;
	}

	public int getLeafPrice() {
		return leafPrice;
	}

	public int getTomatoPrice() {
		return tomatoPrice;
	}

	public int getLemonPrice() {
		return lemonPrice;
	}

	public int getSoupPrice() {
		return soupPrice;
	}

	public int getSweaterPrice() {
		return sweaterPrice;
	}

	/// <summary>
	/// The image getters return the IDs themselves or their concatenation in the fixed order meat,
	/// leaf, tomato, lemon, so callers' names must follow that order.
	/// </summary>
	public string getTeaImage() {
		return _tea;
	}

	public string getLImage() {
		return _leaf;
	}

	public string getTImage() {
		return _tomato;
	}

	public string getNImage() {
		return _lemon;
	}

	public string getLTImage() {
		return _leaf + _tomato;
	}

	public string getLNImage() {
		return _leaf + _lemon;
	}

	public string getTNImage() {
		return _tomato + _lemon;
	}

	public string getLTNImage() {
		return _leaf + _tomato + _lemon;
	}

	public string getMImage() {
		return _meat;
	}

	public string getMLImage() {
		return _meat + _leaf;
	}

	public string getMTImage() {
		return _meat + _tomato;
	}

	public string getMNImage() {
		return _meat + _lemon;
	}

	public string getMLTImage() {
		return _meat + _leaf + _tomato;
	}

	public string getMLNImage() {
		return _meat + _leaf + _lemon;
	}

	public string getMTNImage() {
		return _meat + _tomato + _lemon;
	}

	public string getMLTNImage() {
		return _meat + _leaf + _tomato + _lemon;
	}
	#endregion

	#region Updating_methods
	/// <summary>
	/// Only rewrites the Level column of rows currently at oldLevel. level_no in memory stays as it
	/// is until LoadingFromDB runs again on the next enable.
	/// </summary>
	public void setLevel(int newLevel, int oldLevel)
	{
		db.updateFieldstoDatabse("'Current_Items_Table'", new string[] { "Level=" + newLevel }, "Level=" + oldLevel);
	}

	/// <summary>
	/// An item is upgradeable when its Toggle is below 3 and its unlock level is within
	/// totalUnlockedLevels. The first pass only records the index of the cheapest affordable item.
	/// After the last item, the loop restarts at the recorded index, writes the first upgradeable
	/// item it meets to the PlayerPrefs keys, and breaks.
	/// </summary>
	public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels,bool priority) {
		string[] fields;
		fields = new string[] { "Active_Item","Toggle","Unlock_Level","Fullname" };

		bool changed = false;
		int index = 0;
		int coin = 0;        // check min coin
		int diamond = 0;     // check min diamond

		// itemShownIndex is not reset here, so the second pass starts from the value left by the
		// previous call unless this call's first pass records an affordable item.
		GameOverUpdate.loopCompleted = false;

		GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;


		for (int i = 0; i < upgradeItems.Length ; i++)   // all types of items
		{
			// On the second pass the loop jumps to the stored index. An index equal to the array
			// length is wrapped to 0 by the check below.
			if (GameOverUpdate.loopCompleted)
			{
				if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) {
					i = GameOverUpdate.itemShownIndex; // Shows only diferent items not getting repeated
				}
				else {
					i = 0;
				}

			}
			if (GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
				i = 0;                                   // At max upgradeitems, Loop start again
				GameOverUpdate.itemShownIndex = 0;
			}
			// Cleared on every iteration, so if the loop ends without a break the keys stay empty
			// and UPGRADEDINLEVEL stays 0.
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


			// A missing row leaves toggleIndex and itemUnlockLevel at 0, which passes the
			// upgradeable check with a null activeItem.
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
					// The first affordable item is taken while both recorded costs are 0; after
					// that, an item must cost no more coins and no more diamonds. With 100 coins,
					// MeatGrill at 50/0 and TableTop at 30/0, the recorded index ends at 2, so the
					// second pass jumps to TableTop and writes its costs.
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


				// On the second pass, the item at the jumped-to index is written out. If this call
				// recorded no affordable item, itemShownIndex moves one past it so the next call
				// shows a different item.
				if (GameOverUpdate.loopCompleted)
				{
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
					if (i >= upgradeItems.Length - 1)
					{
						// Setting i to −1 makes the loop increment land on 0, and the check at the
						// top then jumps to itemShownIndex.
						i = -1;
						GameOverUpdate.loopCompleted = true;
						GameOverUpdate.itemUpgradedCountAtIndex = 0;
						index++;
					}
				}
			}
			else
			{
				if (i == upgradeItems.Length - 1)
				{
					// index counts arrivals at the last item. Once it passes 3 at a
					// non-upgradeable last item, the loop stops with the keys still cleared, which
					// ends a scan that finds nothing.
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
					// On the second pass, a non-upgradeable item moves itemShownIndex on by one
					// and restarts. The scan therefore walks forward until it finds an upgradeable
					// item or wraps to 0.
					i = -1;
					GameOverUpdate.itemShownIndex++;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;
				}
				else
				{
					// During the first pass, non-upgradeable items are only counted in
					// GameOverUpdate.itemUpgradedCountAtIndex.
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
