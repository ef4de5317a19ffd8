/*
 * Loads the current level's setup for the sushi kitchen scene from a local database and
 * PlayerPrefs and serves it to the rest of the game through a static instance and many getters.
 * When the object is enabled, a coroutine reads the level's item ids. It then uses them to look up
 * targets, order lists, preparation times, prices, upgrade toggles and portions. Finally Init
 * reads image prefixes and shows or re-skins the scene objects that the unlocked level allows. The
 * reads must run in that order because level_no and the item ids from the first query feed every
 * later lookup, and the getters return 0 or null until then. Setters write progress back to the
 * database or PlayerPrefs, and ReadUpgradeStatus picks one upgrade to offer and leaves it in
 * PlayerPrefs for GameOverUpdate.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects a ConnectDB component on the same GameObject, which LoadingFromDB fetches with
/// GetComponent before any query.
/// </summary>
public class DBSushi : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to wake; later instances leave it pointing at the first, though
	/// they still run their own loading coroutine.
	/// </summary>
	public static DBSushi instance;

	ConnectDB db;
	//final value reading from Current_items_table(in database) 
	string juiceMachine;  //MilkShakeMachine
	string fruits;   //Fruits
	string riceCooker; //RiceCooker
	string rice;    //Rice
	string fish;    //Fish
	string vegetables;    //Vegetables
	string soySauce;    //SoySauce
	string ginger;    //Ginger
	string seaweed;   //Seaweed
	string tableTop;   //TableTop
	string soup; 	//Miso Soup
	string noodles;		//Noodles
	string soupMachine;  //SoupMachine
	string noodlesMachine;   //NoodlesMachine
	string pork;    //pork
	string egg;    //egg
	string leaf;    //leaf

	/// <summary>
	/// Image-name prefixes filled by Init; the sprite names and plate image names built below are
	/// these prefixes joined with fixed suffixes or with each other.
	/// </summary>
	string _juiceMachine;  //MilkShake Machine
	string _fruits;   //Fruits
	string _rice;    //Rice
	string _riceCooker;    //RiceCooker
	string _fish;    //Fish
	string _vegetables;    //Vegetables
	string _soySauce;    //SoySauce
	string _ginger;    //Ginger
	string _seaweed;   //Seaweed
	string _soup; 	//Miso Soup
	string _noodles;		//Noodles
	string _soupMachine;  //SoupMachine
	string _noodlesMachine;   //NoodlesMachine
	string _pork;    // pork
	string _egg;		//egg
	string _leaf;    //leaf

	int level_no; //loaded from Current_items_Table (in database) 
	int no_customer; //loaded from Level_Info
	int target_Coins; //loaded from Level_Info
	int gameTime; //loaded from Level_Info
	/// <summary>
	/// Prices filled from Items_Table by getPrice; a price is 0 when its item id has no row.
	/// </summary>
	int fruitsPrice;  //price
	int ricePrice;    //price
	int fishPrice;    //price
	int vegetablesPrice;    //price
	int soySaucePrice;    //price
	int gingerPrice;    //price
	int seaweedPrice;   //price
	int soupPrice;		//price
	int noodlesPrice;	//price
	int porkPrice;    //price
	int eggPrice;    	//price
	int leafPrice;    	//price
	/// <summary>
	/// Unlock level for each entry of unlock at the same index, filled in unlockedNewItems and read
	/// by the getUnlockLevel getters.
	/// </summary>
	int[] unlockLevel = new int[11];
	/// <summary>
	/// Items_Table ids whose Unlock_Level is read; their order must match the getUnlockLevel
	/// getters, e.g. index 1 feeds getUnlockLevelSauce and index 3 feeds getUnlockLevelNoodles.
	/// </summary>
	string[] unlock = {"J0", "U0", "M0", "N0","P0","V0","E0","G0","L0"};
	/// <summary>
	/// Both start from Main_Table's Level_Unlocked; setMainLevel later refreshes only mainLevel.
	/// </summary>
	public int mainLevel;
	public int levelUnlocked;
	/// <summary>
	/// The toggles jm1, rc1, sm1, nm1, frt1, ft1 and vt1 come from Upgrade_Table, and the portions
	/// jp1, rp1, sp1, np1 and tt1 come from Items_Table.
	/// </summary>
	int jm1;  //milkShake machine
	int jp1; //portion atOnce of fruit
	int rc1;  //riceCooker
	int rp1; //portion atOnce of sushi
	int sm1; //soupMachine
	int sp1;  //portionatonce
	int tt1; //tableTop
	int nm1; //noodles machine
	int np1; //noodles at once
	int ft1;
	int vt1;
	int diamonds;
	int frt1;
	/// <summary>
	/// Filled from Items_Table Preparation_Time for the machine ids; 0 when no row matches.
	/// </summary>
	public int ricePreparationTim, noodlesPreparationTime, soupPrearationTime, juicePreparationTime; //every plate preparation time
	/// <summary>
	/// products holds the raw comma-separated order strings for the level. productList holds, at
	/// the same index, that order with each product replaced by its concatenated ingredients;
	/// prod1, prod2 and prod1String are scratch state for setNewProducts.
	/// </summary>
	public List<string> products = new List<string>();
	public List<string> prod1 = new List<string>();
	public List<string> prod2 = new List<string>();
	public List<string> productList = new List<string>();
	public string prod1String;
	/// <summary>
	/// Must be non-null before setNewProducts runs, which fills it and clears it once per product.
	/// </summary>
	public List<string> ingredients;
	/// <summary>
	/// unlockedNewItems hides the first tt1 entries and leaves the rest active.
	/// </summary>
	public GameObject[] tableTopLockObj; //lock image of tableTop items
	public GameObject fishObj,fruitsObj, riceCookerObj; //for changing images.
	public GameObject seaweedObj, soySauceObj,soupMachineObj, noodlesMachineObj;
	public GameObject porkObj, vegetableObj,eggObj,gingerObj, leafObj;
	/// <summary>
	/// The order here fixes the indices that ReadUpgradeStatus stores in
	/// GameOverUpdate.itemShownIndex.
	/// </summary>
	string[] upgradeItems = new string[] { "MilkShakeMachine", "RiceCooker", "TableTop", "SoupMachine", "NoodlesMachine" };
	public GameObject coin, diamond,woodenMat;
	public GameObject[] plates,soupObjs;
	/// <summary>
	/// Also resets ItemPlacingSushi's static selection flags on each load, since static fields keep
	/// their values between scenes.
	/// </summary>
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		ItemPlacingSushi.soupSelected = new bool[]{true, true, true};
		ItemPlacingSushi.seaweedSelected = true;
		ItemPlacingSushi.ingredientAdding = true;
	}
	void OnEnable()
	{
		// Runs each time the object is enabled, so re-enabling repeats every query and appends
		// again to products and productList, which are never cleared.
		StartCoroutine(LoadingFromDB());
	}

	//escapes a text value for use inside a quoted sql literal
	static string escapeSql(string value, string quote)
	{
		// Doubles each quote character so the value can sit inside a literal delimited by that
		// character, e.g. a'b becomes a''b; null becomes an empty string.
		return value == null ? string.Empty : value.Replace(quote, quote + quote);
	}

	IEnumerator LoadingFromDB()
	{
		// In the first build scene the load first waits a tenth of a second, then also takes the
		// one-frame yield below.
		if(SceneManager.GetActiveScene().buildIndex == 0)
			yield return new WaitForSeconds(0.1f);

		// Defers the database reads to a later frame instead of running them inside OnEnable.
		yield return 0;
		db = gameObject.GetComponent<ConnectDB>();

		//current level-items which to show for cooking in game from database
		IDataReader reader = db.fetchFromDatabase("'Current_items_Table'", new string[0], null);
		while(reader.Read())
		{
			setItemsFromDatabase(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4),
				reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10),
				reader.GetString(11), reader.GetString(12), reader.GetString(13), reader.GetString(14), reader.GetString(15), reader.GetString(16), reader.GetInt16(17));
		}

		reader.Close();
		reader = null;

		//getting current level targets
		setGameTargets();

		//getting current level items
		setNewProducts();

		//getting items preparation time from Items_Table
		ricePreparationTim = getPreparationTime(riceCooker);
		soupPrearationTime = getPreparationTime(soupMachine);
		noodlesPreparationTime = getPreparationTime(noodlesMachine);
		juicePreparationTime = getPreparationTime(juiceMachine);

		//getting items price from Items_Table
		fruitsPrice = getPrice(fruits);
		ricePrice = getPrice(rice);
		fishPrice = getPrice(fish);
		vegetablesPrice = getPrice(vegetables);
		soySaucePrice = getPrice(soySauce);
		gingerPrice = getPrice(ginger);
		seaweedPrice = getPrice(seaweed);
		soupPrice = getPrice(soup);
		noodlesPrice = getPrice(noodles);
		porkPrice = getPrice(pork);
		eggPrice = getPrice(egg);
		leafPrice = getPrice(leaf);

		//main level reading from Main_Table
		IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[]{"Level_Unlocked"}, null);		 
		while(reader3.Read())
		{
			mainLevel = reader3.GetInt32(0);
			levelUnlocked = reader3.GetInt32(0);
		}

		reader3.Close();
		reader3 = null;

		// On the first play of level 1, before SushiDemoCompleted is set, these NewHelp references
		// are disabled so the tutorial controls them; NewHelp.instance must exist in that case.
		if(levelUnlocked == 1 && PlayerPrefs.GetInt("SushiDemoCompleted") != 1 && getLevelNo() ==1)
		{
			NewHelp.instance.PlatesObj.enabled = false;
			NewHelp.instance.dustbinObj.enabled = false;
			NewHelp.instance.riceMachineObj.enabled = false;
			NewHelp.instance.fishTrayObj.enabled = false;	
		}
		// Same check for level 4 and RamenDemoCompleted, which also disables the soup and noodle
		// machines.
		if(levelUnlocked == 4 && PlayerPrefs.GetInt("RamenDemoCompleted") != 1 && getLevelNo() ==4)
		{
			NewHelp.instance.PlatesObj.enabled = false;
			NewHelp.instance.dustbinObj.enabled = false;
			NewHelp.instance.riceMachineObj.enabled = false;
			NewHelp.instance.fishTrayObj.enabled = false;	
			NewHelp.instance.soupMachineObj.enabled = false;	
			NewHelp.instance.noodlesMachineObj.enabled = false;	
		}
		//Toggle for upgraded items
		IDataReader rdr1 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='RiceCooker'");
		// Each toggle and portion query keeps the last matching row's value; with no row the field
		// keeps its earlier value, which is 0 on the first load.
		while (rdr1.Read())
		{		
			rc1 = rdr1.GetInt32(0);	
		}
		rdr1.Close();
		rdr1 = null;
		
		// Portion lookups are keyed on item ids read from Current_items_Table and escaped with
		// escapeSql, while the Upgrade_Table lookups use fixed item names.
		IDataReader rdr2 = db.fetchFromDatabase("'Items_Table'", new string[]{"Portion_At_Once"}, "Ingredient_Id='" + escapeSql(riceCooker, "'") + "'");
		while (rdr2.Read())
		{		
			rp1 = rdr2.GetInt32(0);	
		}
		rdr2.Close();
		rdr2 = null;

		IDataReader rdr12 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='MilkShakeMachine'");
		while (rdr12.Read())
		{		
			jm1 = rdr12.GetInt32(0);	
		}
		rdr12.Close();
		rdr12 = null;
		
		IDataReader rdr13 = db.fetchFromDatabase("'Items_Table'", new string[]{"Portion_At_Once"}, "Ingredient_Id='" + escapeSql(juiceMachine, "'") + "'");
		while (rdr13.Read())
		{		
			jp1 = rdr13.GetInt32(0);	
		}
		rdr13.Close();
		rdr13 = null;
	
		IDataReader rdr14 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='Fruits'");
		while (rdr14.Read())
		{		
			frt1 = rdr14.GetInt32(0);	
		}
		rdr14.Close();
		rdr14 = null;
		
		IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='Fish'");
		while (rdr8.Read())
		{		
			ft1 = rdr8.GetInt32(0);	
		}
		rdr8.Close();
		rdr8 = null;
		
		IDataReader rdr9 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='Vegetables'");
		while (rdr9.Read())
		{		
			vt1 = rdr9.GetInt32(0);	
		}
		rdr9.Close();
		rdr9 = null;
		
		IDataReader rdr3 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='SoupMachine'");
		while (rdr3.Read())
		{		
			sm1 = rdr3.GetInt32(0);	
		}
		rdr3.Close();
		rdr3 = null;
		
		IDataReader rdr4 = db.fetchFromDatabase("'Items_Table'", new string[]{"Portion_At_Once"}, "Ingredient_Id='" + escapeSql(soupMachine, "'") + "'");
		while (rdr4.Read())
		{		
			sp1 = rdr4.GetInt32(0);	
		}
		rdr4.Close();
		rdr4 = null;
		
		IDataReader rdr5 = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Toggle"}, "Item='NoodlesMachine'");
		while (rdr5.Read())
		{	
			nm1 = rdr5.GetInt32(0);	
		}
		rdr5.Close();
		rdr5 = null;
		
		IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[]{"Portion_At_Once"}, "Ingredient_Id='" + escapeSql(noodlesMachine, "'") + "'");
		while (rdr6.Read())
		{		
			np1 = rdr6.GetInt32(0);	
		}
		rdr6.Close();
		rdr6 = null;
		
		// tt1 later decides how many tableTopLockObj entries unlockedNewItems hides.
		IDataReader rdr7 = db.fetchFromDatabase("'Items_Table'", new string[]{"Portion_At_Once"}, "Ingredient_Id='" + escapeSql(tableTop, "'") + "'");
		while (rdr7.Read())
		{		
			tt1 = rdr7.GetInt32(0);	
		}
		rdr7.Close();
		rdr7 = null;
		// Must come last because Init reads levelUnlocked and tt1, which are set above.
		Init();
	}
	/// <summary>
	/// Reads image prefixes and then applies unlocks; it depends on db, levelUnlocked and tt1
	/// having been set by LoadingFromDB.
	/// </summary>
	void Init()
	{

		//to write current level images from database
		IDataReader rdr = db.fetchFromDatabase("'Current_Items_Table'", new string[] {
			"MilkShakeMachine", "Fruits", "Fish", "SoySauce","SoupMachine","MisoSoup","NoodlesMachine","Noodles","Pork","Vegetables","Egg","Ginger","Leaf"}, null);
		// _rice and _seaweed get fixed prefixes instead of column values, and only the last row's
		// values are kept.
		while (rdr.Read())
		{
			_rice = "R";
			_seaweed = "S";
			_juiceMachine = rdr.GetString(0);
			_fruits =rdr.GetString(1);
			_fish = rdr.GetString(2);
			_soySauce =rdr.GetString(3);
			_soupMachine = rdr.GetString(4);
			_soup = rdr.GetString(5);
			_noodlesMachine = rdr.GetString(6);
			_noodles = rdr.GetString(7);
			_pork = rdr.GetString(8);
			_vegetables = rdr.GetString(9);
			_egg = rdr.GetString(10);
			_ginger = rdr.GetString(11);
			_leaf = rdr.GetString(12);
		}

		rdr.Close();
		rdr = null;

		//unlockedItems images
		unlockedNewItems(levelUnlocked);
	}

	//set current level-items which to show for cooking in game from database
	public void setItemsFromDatabase(string tempMilkShakeMachine, string tempFruits, string tempRiceCooker, string tempRice, 
		string tempSeaweed, string tempTableTop, string tempFish, string tempSauce, string tempSoupMachine, string tempSoup, 
		string tempNoodlesMachine, string tempNoodles, string tempPork, string tempVegetables, string tempEgg, string tempGinger, 
		string tempLeaf, int level)
	{
		// Parameters follow the column order read in LoadingFromDB, where fish and the sauce come
		// after tableTop; reordering either side without the other assigns ids to the wrong items.
		juiceMachine = tempMilkShakeMachine;
		fruits = tempFruits;
		riceCooker = tempRiceCooker;
		rice = tempRice;
		seaweed = tempSeaweed;
		tableTop = tempTableTop;
		fish = tempFish;
		soySauce = tempSauce;
		soupMachine = tempSoupMachine;
		soup = tempSoup;
		noodlesMachine = tempNoodlesMachine;
		noodles = tempNoodles;
		pork = tempPork;
		vegetables = tempVegetables;
		egg = tempEgg;
		ginger = tempGinger;
		leaf = tempLeaf;
		level_no = level;
	}

	//getting targets of current level
	public void setGameTargets()
	{
		// Needs level_no set first; with no matching Level_Info row the targets keep their
		// previous values.
		string[] fiels = {"Customer_No","Target_Coins","Level_Time"};
		//to get Targets of current level from database in another class
		IDataReader reader = db.fetchFromDatabase("'Level_Info'", fiels, "Level_No="+ level_no);
		while(reader.Read())
		{
			setTarget(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
		}
		reader.Close();
		reader = null;
	}

	// to be set in another class
	public void setTarget(int cus, int tgt, int ltime)
	{
		no_customer = cus;
		target_Coins = tgt;
		gameTime = ltime;
	}
	public void setNewProducts()
	{
		// Forty columns, Level1 to Level40; GetString(level_no-1) below picks this level's column
		// by position, so level_no must lie between 1 and 40.
		string[] fields = {"Level1","Level2","Level3","Level4","Level5","Level6","Level7","Level8","Level9","Level10","Level11","Level12","Level13","Level14","Level15","Level16","Level17","Level18","Level19",
			"Level20","Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30","Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};
		// Reads only rows that hold an order string for this level, e.g. level_no 3 filters on
		// Level3 and reads column index 2.
		string where = " Level" +level_no+" IS NOT NULL ";
		IDataReader reader = db.fetchFromDatabase("Order_Management", fields, where);
		while(reader.Read())
		{
			products.Add(reader.GetString(level_no-1));
		}
		reader.Close();
		reader = null;
		// Each order string is split on commas into product ids, each id is replaced by its
		// ingredients, and the results are joined again with commas. For example, order X,Y, where
		// X's items concatenate to ab and Y's to cd, adds ab,cd to productList.
		foreach(var s1 in products.ToArray())
		{
			string[] prodNames = s1.Split(',');

			prod1.Clear();
			//----------------------------------------
			for(int pN=0; pN< prodNames.Length; pN++)
			{
				prod1.Add(prodNames[pN]);
			}

			//--------------------------------------
			for(int k=0; k<prod1.Count; k++)
			{
				IDataReader rdr12 =null;
				try
				{
					string where1;
					// Item_Id is compared inside double quotes, so escapeSql doubles double quotes
					// here.
					where1 = "Item_Id=\""+ escapeSql(prod1[k], "\"") + "\"";
					rdr12 = db.fetchFromDatabase("'Ingredient_Table'", new string[]{"Item1","Item2","Item3","Item4","Item5"}, where1);

					while(rdr12.Read())
					{
						for(int m=0;m< 5; m++)
						{
							// All five Item columns are read as strings, so each matching row adds
							// five entries, which are joined with no separator below.
							ingredients.Add(rdr12.GetString(m));
						}
					}
				}
				catch(Exception ex)
				{
					// Lookup failures are logged only in debug builds.
					if(Debug.isDebugBuild)
						Debug.Log(ex.Message);
				}
				finally
				{
					rdr12.Close();
					rdr12 =null;
				}

				var strinsBuilder = new StringBuilder();

				foreach(var s in ingredients)
				{
					strinsBuilder.Append(s);
				}
				var stringsConvert = strinsBuilder.ToString();
				prod2.Add(stringsConvert);
				// Rebuilt after each product; only the value after the order's last product
				// reaches productList.
				prod1String = String.Join(",",prod2.ToArray());
				ingredients.Clear();
			}
			productList.Add(prod1String);
			prod1String = null;
			prod2.Clear();
		}
	}

	/// <summary>
	/// Returns 0 when no Items_Table row has this id, including a null id, which escapeSql turns
	/// into an empty string; with several rows the last one wins.
	/// </summary>
	public int getPreparationTime(string item_id)
	{
		int prepTime =0;
		IDataReader rdr12 = db.fetchFromDatabase("'Items_Table'", new string[]{"Preparation_Time"}, "Ingredient_Id='" + escapeSql(item_id, "'") + "'");
		while (rdr12.Read())
		{
			prepTime = rdr12.GetInt32(0);
		}
		rdr12.Close();
		rdr12 = null;

		return prepTime;
	}

	/// <summary>
	/// Same lookup as getPreparationTime but for Price: the last matching row wins and 0 means no
	/// row.
	/// </summary>
	public int getPrice(string item_id)
	{
		int price =0;
		IDataReader rdr12 = db.fetchFromDatabase("'Items_Table'", new string[]{"Price"}, "Ingredient_Id='" + escapeSql(item_id, "'") + "'");
		while (rdr12.Read())
		{
			price = rdr12.GetInt32(0);
		}
		rdr12.Close();
		rdr12 = null;

		return price;
	}
	/// <summary>
	/// Init calls this with levelUnlocked, so items appear according to the highest unlocked level,
	/// not the level being played.
	/// </summary>
	public void unlockedNewItems(int levelNo)
	{
		for(int x = 0; x < unlock.Length; x++)
		{
			// These ids are fixed literals from unlock and are used without escapeSql.
			IDataReader rdr12 = db.fetchFromDatabase("'Items_Table'", new string[]{"Unlock_Level"}, "Ingredient_Id='" + unlock[x] + "'");
			while (rdr12.Read())
			{
				unlockLevel[x] = rdr12.GetInt32(0);
			}
			rdr12.Close();
			rdr12 = null;
		}

		//to get tabeltop item images
		for(int k= 0; k< tableTopLockObj.Length; k++)
		{

			// Example: tt1 = 2 hides lock objects 0 and 1 and leaves the others shown.
			if(k < tt1)  //unlocked items
			{
				tableTopLockObj[k].SetActive(false);
			}
		}

		// Sprites come from asset bundle index 7 of AssetBundleManager, named by item prefix plus
		// a suffix such as tray or alone. The fish, fruits and seaweed sprites are set at every
		// level.
		fishObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_fish+"tray");
		fishObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_fish+"alone");

		fruitsObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_fruits+"tray");

		// The seaweed sprites use the seaweed item id, not the _seaweed prefix.
		seaweedObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(seaweed);

		seaweedObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(seaweed+"pop");
		//soySauce

		if(levelNo >= getUnlockLevelSauce())
		{
			soySauceObj.SetActive(true);
			soySauceObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_soySauce+"alone");
			soySauceObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_soySauce+"alone");
		}
		if(levelNo >= getUnlockLevelPork())
		{
			porkObj.SetActive(true);
			porkObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_pork+"tray");
			porkObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_pork+"alone");
		}
		if(levelNo >= getUnlockLevelVegetables())
		{
			vegetableObj.SetActive(true);
			vegetableObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_vegetables+"tray");
			vegetableObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_vegetables+"alone");
		}
		if(levelNo >= getUnlockLevelEgg())
		{
			eggObj.SetActive(true);
			eggObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_egg+"tray");
			eggObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_egg+"alone");
		}
		if(levelNo >= getUnlockLevelGinger())
		{
			gingerObj.SetActive(true);
			gingerObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_ginger+"alone");
			gingerObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_ginger+"alone");
		}
		if(levelNo >= getUnlockLevelLeaf())
		{
			leafObj.SetActive(true);
			leafObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_leaf+"tray");
			leafObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[7].LoadAsset<Sprite>(_leaf+"tray");
		}
		// Reaching the noodle unlock level shows both the noodle and the soup machines.
		if(levelNo >= getUnlockLevelNoodles())
		{		
			noodlesMachineObj.SetActive(true);	//enable game object
			soupMachineObj.SetActive(true); //enable game object
		}
	}

	/// <summary>
	/// Coin and diamond totals live in PlayerPrefs, not the database.
	/// </summary>
	public int getDiamonds()
	{
		return(PlayerPrefs.GetInt("CFTotalDiamonds"));
	}
	public int getLevelUnlocked()
	{
		return(levelUnlocked);
	}
	public string getJuice()
	{
		return(fruits);
	}

	/// <summary>
	/// Returns the Fruits upgrade toggle; the milkshake machine toggle comes from getJuiceMachine.
	/// </summary>
	public int getJuiceToggle()
	{
		return(frt1);
	}
	public int getJuiceMachine()
	{
		return(jm1);
	}
	public int getJuiceMachinePortionAtOnce()
	{
		return(jp1);
	}

	public string getRice()
	{
		return(rice);
	}
	public int getRiceCooker()
	{
		return(rc1);
	}
	public int getRicePortionAtOnce()
	{
		return(rp1);
	}

	public string getSeaweed()
	{
		return(seaweed);
	}

	public string getFish()
	{
		return(fish);
	}
	public string getSoySauce()
	{
		return(soySauce);
	}
	public string getSoup()
	{
		return(soup);
	}
	public int getSoupMachine()
	{
		return(sm1);
	}
	public int getSoupPortionAtOnce()
	{
		return(sp1);
	}

	public string getNoodles()
	{
		return(noodles);
	}
	public int getNoodlesMachine()
	{
		return(nm1);
	}
	public int getNoodlesPortionAtOnce()
	{
		return(np1);
	}

	public string getPork()
	{
		return(pork);
	}
	public string getVegetables()
	{
		return(vegetables);
	}
	public string getEgg()
	{
		return(egg);
	}
	public string getGinger()
	{
		return(ginger);
	}
	public string getLeaf()
	{
		return(leaf);
	}

	public int getTablePortionAtOnce()
	{
		return(tt1);
	}
	/// <summary>
	/// Indices follow the order of the unlock array.
	/// </summary>
	public int getUnlockLevelJuice()
	{
		return(unlockLevel[0]);
	}
	public int getUnlockLevelSauce()
	{
		return(unlockLevel[1]);
	}
	public int getUnlockLevelSoup()
	{
		return(unlockLevel[2]);
	}
	public int getUnlockLevelNoodles()
	{
		return(unlockLevel[3]);
	}
	public int getUnlockLevelPork()
	{
		return(unlockLevel[4]);
	}
	public int getUnlockLevelVegetables()
	{
		return(unlockLevel[5]);
	}
	public int getUnlockLevelEgg()
	{
		return(unlockLevel[6]);
	}
	public int getUnlockLevelGinger()
	{
		return(unlockLevel[7]);
	}
	public int getUnlockLevelLeaf()
	{
		return(unlockLevel[8]);
	}
	public float getMusic()
	{
		return(PlayerPrefs.GetFloat("CFMusic"));
	}
	public float getSound()
	{
		return(PlayerPrefs.GetFloat("CFSound"));
	}
	public int getLevelNo()
	{
		return(level_no);
	}
	public int getCustomers()
	{
		return(no_customer);
	}
	public int getTargetCoins()
	{
		return(target_Coins);
	}
	public int getGameTime()
	{
		return(gameTime);
	}
	public int getJuicePrice()
	{
		return(fruitsPrice);
	}
	public int getRicePrice()
	{
		return(ricePrice);
	}
	public int getFishPrice()
	{
		return(fishPrice);
	}
	public int getVegetablesPrice()
	{
		return(vegetablesPrice);
	}
	public int getSoySaucePrice()
	{
		return(soySaucePrice);
	}
	public int getGingerPrice()
	{
		return(gingerPrice);
	}
	public int getSeaweedPrice()
	{
		return(seaweedPrice);
	}
	public int getSoupPrice()
	{
		return(soupPrice);
	}
	public int getNoodlesPrice()
	{
		return(noodlesPrice);
	}
	public int getPorkPrice()
	{
		return(porkPrice);
	}
	public int getEggPrice()
	{
		return(eggPrice);
	}
	public int getLeafPrice()
	{
		return(leafPrice);
	}
	public int getFishToggle()
	{
		return(ft1);
	}
	public int getVegToggle()
	{
		return(vt1);
	}
	/// <summary>
	/// These image getters return fixed names and do not depend on the database.
	/// </summary>
	public string getWImage()
	{
		return("W");
	}
	public string getWYImage()
	{
		return("WY");
	}
	public string getYImage()
	{
		return("Y");
	}
	public string getMatImage()
	{
		return("Y");
	}

	public string getRImage()
	{
		return(_rice);
	}
	public string getSImage()
	{
		return(_seaweed);
	}
	public string getFImage()
	{
		return(_fish);
	}
	public string getUImage()
	{
		return(_soySauce);
	}
	public string getMImage()
	{
		return(_soup);
	}
	public string getPImage()
	{
		return(_pork);
	}
	public string getVImage()
	{
		return(_vegetables);
	}

	public string getEImage()
	{
		return(_egg);
	}
	public string getGImage()
	{
		return(_ginger);
	}
	public string getUGImage()
	{
		return(_soySauce+_ginger);
	}
	public string getLImage()
	{
		return(_leaf);
	}
	/// <summary>
	/// Plate names are made by joining prefixes; e.g. after Init reads a row, with _fish read as X
	/// this returns RXS.
	/// </summary>
	public string getRFSImage()
	{
		return(_rice+_fish+_seaweed);
	}
	public string getRFSUImage()
	{
		return(_rice+_fish+_seaweed+_soySauce);
	}
	public string getRFSGImage()
	{
		return(_rice+_fish+_seaweed+_ginger);
	}
	public string getRFSUGImage()
	{
		return(_rice+_fish+_seaweed+_soySauce+_ginger);
	}

	public string getRVSImage()
	{
		return(_rice+_vegetables+_seaweed);
	}
	public string getRVSUImage()
	{
		return(_rice+_vegetables+_seaweed+_soySauce);
	}
	public string getRVSGImage()
	{
		return(_rice+_vegetables+_seaweed+_ginger);
	}
	public string getRVSUGImage()
	{
		return(_rice+_vegetables+_seaweed+_soySauce+_ginger);
	}
	/// <summary>
	/// The noodle part is the literal N, so these names depend only on _soup and the topping
	/// prefixes, joined in the order shown.
	/// </summary>
	public string getMNImage()
	{
		return(_soup+"N");
	}
	public string getMNPImage()
	{
		return(_soup+"N"+_pork);
	}
	public string getMNEImage()
	{
		return(_soup+"N"+_egg);
	}
	public string getMNLImage()
	{
		return(_soup+"N"+_leaf);
	}
	public string getMNPEImage()
	{
		return(_soup+"N"+_pork+_egg);
	}
	public string getMNPLImage()
	{
		return(_soup+"N"+_pork+_leaf);
	}
	public string getMNPLEImage()
	{
		return(_soup+"N"+_pork+_leaf+_egg);
	}
	public string getMNLEImage()
	{
		return(_soup+"N"+_leaf+_egg);
	}
	public string getMPImage()
	{
		return(_soup+_pork);
	}
	public string getMEImage()
	{
		return(_soup+_egg);
	}
	public string getMLImage()
	{
		return(_soup+_leaf);
	}
	public string getMPEImage()
	{
		return(_soup+_pork+_egg);
	}
	public string getMPLImage()
	{
		return(_soup+_pork+_leaf);
	}
	public string getMPLEImage()
	{
		return(_soup+_pork+_leaf+_egg);
	}
	public string getMLEImage()
	{
		return(_soup+_leaf+_egg);
	}

	/// <summary>
	/// Returns the live list, so callers that change it change this object's state.
	/// </summary>
	public List<string> getProducts()
	{
		return(products);
	}
	public int getCFTotalCoins()
	{
		return(PlayerPrefs.GetInt("CFTotalCoins"));
	}

	/// <summary>
	/// Updates the Main_Table row whose Level_Unlocked matches the value loaded at startup, then
	/// re-reads mainLevel. levelUnlocked itself is not refreshed, so a later call matches the old
	/// value again.
	/// </summary>
	public void setMainLevel(int level)
	{
		db.updateFieldstoDatabse("'Main_Table'", new string[]{"Level_Unlocked="+ level}, "Level_Unlocked=" +getLevelUnlocked());
		IDataReader reader3 = db.fetchFromDatabase("'Main_Table'", new string[]{"Level_Unlocked"}, null);		 
		while(reader3.Read())
		{
			mainLevel = reader3.GetInt32(0);
		}
		reader3.Close();
		reader3 = null;
	}
	/// <summary>
	/// Overwrites the stored total; callers pass the new total, not an amount to add.
	/// </summary>
	public void setCFTotalCoins(int coins)
	{
		PlayerPrefs.SetInt("CFTotalCoins", coins);
	}
	public void setTotalDiamonds(int diamonds)
	{
		PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
	}
	//write highest level
	public void setLevel(int newLevel, int oldLevel)
	{
		// Rewrites Level in rows whose Level equals oldLevel; nothing is read back, so level_no
		// keeps its loaded value.
		db.updateFieldstoDatabse("'Current_Items_Table'", new string[]{"Level="+ newLevel}, "Level=" + oldLevel);
	}

	/// <summary>
	/// Chooses one of upgradeItems to offer and stores its image, cost, full name, toggle count and
	/// level in PlayerPrefs, keeping its progress in GameOverUpdate's static fields.
	/// </summary>
	public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority)
	{
		bool isApplicable = false;

		int redundant = 0; 
		int minimumCoins = 0;
		int minimumDiamonds = 0;

		// Works in two phases tracked by loopCompleted: the first sweep finds the cheapest
		// affordable upgrade, and the second starts at itemShownIndex and writes the first
		// eligible item.
		GameOverUpdate.loopCompleted = false;
		GameOverUpdate.updateItemsLength = upgradeItems.Length-1;

		for (int i = 0; i < upgradeItems.Length; i++)
		{
			// In the second phase every iteration jumps to itemShownIndex, so that static field,
			// not i, decides which item is checked.
			if(GameOverUpdate.loopCompleted)
			{
				if(GameOverUpdate.itemShownIndex <= upgradeItems.Length)
				{
					i = GameOverUpdate.itemShownIndex;
				}
				else
				{
					i = 0;
				}
			}

			// Wraps the shown index back to the first item, e.g. index 5 with five items becomes
			// 0.
			if(GameOverUpdate.itemShownIndex >= upgradeItems.Length)
			{
				i = 0;
				GameOverUpdate.itemShownIndex = 0;
			}

			// The offer keys are cleared on every iteration, so if the loop ends without writing
			// they stay empty or 0.
			PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
			PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
			PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
			PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
			PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
			PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);
			string activeItem1 = null;
			string imageName = null;
			string fullname = null;
			int toggle = 0;
			int unlockLevel = 0;
			int neededCoins = 0;
			int neededDiamonds = 0;

			//read toggle of every upgrade element
			IDataReader rdr = db.fetchFromDatabase("'Upgrade_Table'", new string[]{"Active_Item", "Toggle","Unlock_Level","Fullname"}, "Item='" + upgradeItems[i] + "'");
			while (rdr.Read())
			{
				activeItem1 = rdr.GetString(0);
				toggle = rdr.GetInt32(1);
				unlockLevel = rdr.GetInt32(2);
				fullname = rdr.GetString(3);
			}
			rdr.Close();
			rdr = null;

			// An item is eligible when it has fewer than 3 upgrades and its unlock level is within
			// totalUnlockedLevels.
			if ((toggle < 3) && unlockLevel <=totalUnlockedLevels) //if maximum upgrades are not done yet and item is unlocked.
			{

				IDataReader rdr1 = db.fetchFromDatabase("'Items_Table'", new string[]{"Coins_For_Upgrade","Diamonds_For_Upgrade","Image_Name"}, "Ingredient_Id='" + escapeSql(activeItem1, "'") + "'");
				while (rdr1.Read())
				{   
					neededCoins = rdr1.GetInt32(0);
					neededDiamonds = rdr1.GetInt32(1);

					imageName = rdr1.GetString(2);
				}
				rdr1.Close();
				rdr1 = null;

				if(    PlayerPrefs.GetInt("CFTotalCoins") >= neededCoins
				           && PlayerPrefs.GetInt("CFTotalDiamonds") >= neededDiamonds)
				{

					// Zero coins and zero diamonds mean there is no candidate yet. To replace the
					// current candidate, a later affordable item must cost no more in both
					// currencies, e.g. 100 coins and 2 diamonds beats 150 and 2 but not 80 and 3.
					if(minimumCoins == 0 && minimumDiamonds == 0)
					{
						minimumCoins = neededCoins;
						minimumDiamonds = neededDiamonds;
						isApplicable = true;

						GameOverUpdate.itemShownIndex = i;
					}
					else
					{
							if(neededDiamonds <=minimumDiamonds  && neededCoins <=minimumCoins)
							{
								minimumCoins = neededCoins;
								minimumDiamonds = neededDiamonds;
								isApplicable = true;

								GameOverUpdate.itemShownIndex = i;
							}
					}
				}

				// isApplicable stays true once any item was affordable. Both branches write the
				// current item and break; only the other branch also moves itemShownIndex on by
				// one for the next call.
				if(GameOverUpdate.loopCompleted)
				{
					if(isApplicable)
					{
						//show
						PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededDiamonds);
						PlayerPrefs.SetString("CFUpgradeItemFullName", fullname);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);

						break;
					}
					else
					{
						PlayerPrefs.SetString("CFUpgradeItemImageName", imageName);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", neededCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", neededDiamonds);
						PlayerPrefs.SetString("CFUpgradeItemFullName", fullname);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", toggle);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);

						GameOverUpdate.itemShownIndex = i+1;

						break;
					}
				}
				
				// At the end of the first sweep, setting i to -1 restarts the loop for the second
				// phase.
				if(i >= upgradeItems.Length-1)
				{
					//restart reading all items anf getting minimum from them
					i = -1;
					GameOverUpdate.loopCompleted = true;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;

					redundant++;
				}
			}
			else 
			{
				// Each time the last item turns out ineligible counts as one fruitless sweep;
				// after more than three the method stops and leaves the cleared PlayerPrefs
				// values.
				if(i == upgradeItems.Length-1)
				{
					//already maximum upgraded or  progress not available
					redundant++;
					if(redundant > 3) //if all elements are upgraded
					{
						break;
					}
					else if(GameOverUpdate.loopCompleted )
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
				else  if(GameOverUpdate.loopCompleted)
				{
					i = -1;
					GameOverUpdate.itemShownIndex++;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;

				}
				else
				{

					GameOverUpdate.itemUpgradedCountAtIndex++;

					if(GameOverUpdate.loopCompleted) 
					{
						GameOverUpdate.itemShownIndex++;
					}

				}
			}
		}
	}
}
