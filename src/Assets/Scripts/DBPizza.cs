/*
 * Loads one level's kitchen setup from a database when the component is enabled, and exposes the
 * results through getters. A coroutine reads the current item IDs and level number, then level
 * targets, order strings expanded into ingredient strings, preparation times, prices, portion
 * counts and upgrade toggles. Init then activates ingredient stations whose unlock level has been
 * reached. Results reach the rest of the scene through getters, static fields on other classes,
 * and PlayerPrefs keys. ReadUpgradeStatus scans a fixed upgrade list in a wrap-around pass and
 * writes the chosen upgrade offer to PlayerPrefs.
 */
using System.Text;
using System.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DBPizza : MonoBehaviour
{
    #region Reading
	/// <summary>
	/// Fetched at the start of LoadingFromDB, and every query and update goes through it; it is
	/// null until then, so the public setters and query methods must not be called before loading
	/// starts.
	/// </summary>
	private ConnectDB db;
	/// <summary>
	/// Item IDs copied from Current_items_Table by setItemsFromDatabase and used as Ingredient_Id
	/// keys into Items_Table; if the table has several rows, the last row read wins because each
	/// row overwrites them.
	/// </summary>
	string colaMachine = null;
	string cola = null;
	string pizzaBase = null;
	string pizzaGrill = null;
	string tableTop = null;
	string chocolateCheese = null;
	string strawberry = null;
	string olives = null;
	string yellowCheese = null;
	string mushroom = null;
	string whiteCheese = null;
	string pepperoni = null;
	string frenchFryer = null;
	string frenchFries = null;

	/// <summary>
	/// Sprite-name prefixes read by Init from Current_Items_Table; they build station sprite names
	/// and the pizza image names, except _chocolateCheese, which Init sets to "H" instead of the
	/// column value.
	/// </summary>
	string _cola = null;
	string _colaMachine = null;
    string _pizzaBase = null;
    string _chocolateCheese = null;
    string _strawberry = null;
    string _olives = null;
    string _yellowCheese = null;
    string _mushroom = null;
    string _whiteCheese = null;
    string _pepperoni = null;
    string _frenchFryer = null;
    string _frenchFries = null;

    /// <summary>
    /// Filled by unlockedNewItems so that entry i holds the Unlock_Level of unlock[i]; an entry
    /// stays 0 when no row matches, and 0 passes every levelNo &gt;= check.
    /// </summary>
    int[] unlockLevel = new int[8];

    /// <summary>
    /// Items_Table IDs whose Unlock_Level is read; their order must match the getUnlockLevel
    /// getters, from index 0 for chocolate cheese to index 7 for french fries.
    /// </summary>
    string[] unlock = new string[]{"H0", "S0", "O0", "Y0", "M0", "W0", "P0", "F0"};
	
	/// <summary>
	/// Taken from column 14 of the current items row; it selects the Level_Info row and the
	/// Order_Management column, so it must be between 1 and 40 for setNewProducts.
	/// </summary>
	int level_no = 0;
	int no_customer = 0;
	int target_Coins = 0;
	int gameTime=0;
	int chocolateStatus = 0;
	int colaPrice = 0;
	int pizzaBasePrice = 0;
	int chocolateCheesePrice = 0;
	int strawberryPrice = 0;
	int olivesPrice = 0;
	int yellowCheesePrice = 0;
	int mushroomPrice = 0;
	int whiteCheesePrice = 0;
	int pepperoniPrice = 0;
	int frenchFriesPrice = 0;

	/// <summary>
	/// pg1, cp1, fp1 and tt1 hold Portion_At_Once for the grill, cola machine, fryer and table-top
	/// IDs; ff1 and cm1 hold Upgrade_Table Toggle values; all stay 0 when no row matches.
	/// </summary>
	int pg1 = 0;
	int cp1 = 0;
	int fp1 = 0;
	int ff1 = 0;
	int tt1 = 0;
	int cm1 = 0;

	int diamonds;
    /// <summary>
    /// Toggle of the ChocolateCheese row in Upgrade_Table; it is inserted into the chocolate cheese
    /// sprite name, so a value of 1 gives "H1Cheese".
    /// </summary>
    int cs = 0;
	
	/// <summary>
	/// Holds the comma-joined ingredient strings of the product being built in setNewProducts, and
	/// is reset to null after each product is added.
	/// </summary>
	public string prod1String;
    /// <summary>
    /// products holds raw order strings, prod1 the item IDs of one order, and prod2 one ingredient
    /// string per item; productList receives one joined entry per order.
    /// </summary>
    public List<string> products = new List<string>();
    public List<string> prod1 = new List<string>();
    public List<string> prod2 = new List<string>();
    /// <summary>
    /// Scratch buffer for the five ingredient names of one item; it is cleared after every item.
    /// </summary>
    public List<string> ingredients;
    public List<string> productList = new List<string>();

	/// <summary>
	/// Upgrade_Table Item keys scanned in this order by ReadUpgradeStatus; the length of 4 also
	/// sets GameOverUpdate.updateItemsLength to 3.
	/// </summary>
	string[] upgradeItems = new string[] { "ColaDispenser", "PizzaGrill", "PizzaTableTop", "FrenchFryer" };
    #endregion

    #region Preparation Time
	/// <summary>
	/// Both are read from Main_Table.Level_Unlocked during loading; setMainLevel re-reads only
	/// mainLevel, so levelUnlocked keeps the value read at load.
	/// </summary>
	public int mainLevel;
    public int levelUnlocked;

	public int colaPreparationTim;
	public int frenchFriesPreparationTime;
	public int pizzaGrillPrearationTime;

	/// <summary>
	/// The first tt1 entries of tableTopObj are hidden, and the grill arrays are indexed from 0 to
	/// pg1 - 1, so they need at least pg1 elements.
	/// </summary>
	public GameObject[] tableTopObj, pizzaGrillBurnerPosition, pizzaGrillLockPosition;
	public GameObject colaMachineObj, strawberryPlateObj, mushroomPlateObj, pepperoniPlateObj, olivesPlateObj, frenchFryerObj,
						chocolateCheeseObj, yellowCheeseObj, whiteCheeseObj, coin, diamond;
	public GameObject[] plates, burners;

    #endregion

    
	public static bool isPizzaBusy = false;
	public List<GameObject> baseList = new List<GameObject> ();
    /// <summary>
    /// Awake only assigns it when it is empty, so a later DBPizza does not replace the first one.
    /// </summary>
    public static DBPizza instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        
            // These lines sit outside the if, so every DBPizza Awake resets the six plate and base
            // slots to free.
            ItemPlacingPizza.plateSelected = new bool[6] { true, true, true, true, true, true };
            ItemPlacingPizza.isBaseFree = new bool[6] { true, true, true, true, true, true };
		
    }
	
    void OnEnable()
	{
		// Resets the four burner slots each time the object is enabled, just before loading
		// restarts.
		MovementPizza.tmpBurnerPosition = new bool[]{false,false,false,false};
		StartCoroutine(LoadingFromDB());
    }
	
	private IEnumerator LoadingFromDB()
	{
		// In the scene with build index 0, loading waits 0.1 s; every scene then waits one frame
		// before the first query.
		if(SceneManager.GetActiveScene().buildIndex == 0)
			yield return new WaitForSeconds(0.1f);
			
		yield return 0;
        
		//======================GENERAL TABLES ===============================
		db = gameObject.GetComponent<ConnectDB>();

		// Columns are then read by position, so the table's column order must match the
		// setItemsFromDatabase parameters, with the level in column 14 read as a 16-bit integer.
		string[] fieldsIngredient ={ };
		
        IDataReader readerDb1 = db.fetchFromDatabase("'Current_items_Table'", fieldsIngredient, null);
		while (readerDb1.Read())
		{
            setItemsFromDatabase(readerDb1.GetString(0), readerDb1.GetString(1), readerDb1.GetString(2), readerDb1.GetString(3),
                                readerDb1.GetString(4), readerDb1.GetString(5), readerDb1.GetString(6), readerDb1.GetString(7),
                                readerDb1.GetString(8), readerDb1.GetString(9), readerDb1.GetString(10), readerDb1.GetString(11),
                                readerDb1.GetString(12), readerDb1.GetString(13), readerDb1.GetInt16(14));
        }
		readerDb1.Close();
		readerDb1 = null;
		
		// These must follow the loop above because both use level_no; with level_no still 0,
		// setNewProducts would read column index -1.
		setGameTargets();
		setNewProducts();
		
		// Each lookup returns 0 when the ID has no Items_Table row.
		colaPreparationTim = getPreparationTime(colaMachine);
		frenchFriesPreparationTime = getPreparationTime(frenchFryer);
		pizzaGrillPrearationTime = getPreparationTime(pizzaGrill);
		
		colaPrice = getPrice(cola);
		pizzaBasePrice = getPrice (pizzaBase);
		chocolateCheesePrice = getPrice (chocolateCheese);
		strawberryPrice = getPrice (strawberry);
		olivesPrice = getPrice (olives);
		yellowCheesePrice = getPrice (yellowCheese);
		mushroomPrice = getPrice (mushroom);
		whiteCheesePrice = getPrice (whiteCheese);
		pepperoniPrice = getPrice (pepperoni);
		frenchFriesPrice = getPrice (frenchFries);


		// If Main_Table has several rows, the last row read sets both fields.
		IDataReader readerd = db.fetchFromDatabase("'Main_Table'", new string[] {"Level_Unlocked"}, null);
		while(readerd.Read())
		{
			mainLevel = readerd.GetInt32(0);
            levelUnlocked = readerd.GetInt32(0);
		}
		readerd.Close();
		readerd = null;

        // Each of these values stays 0 when its query finds no row, and the last row wins when
        // several match.
        IDataReader rdr = db.fetchFromDatabase("'Items_Table'",new string[]{"Portion_At_Once"}, "Ingredient_Id='"+pizzaGrill+"'");
		while (rdr.Read()) {
			pg1 = rdr.GetInt32(0);
		}
		rdr.Close();
		rdr = null;
        IDataReader rdr3 = db.fetchFromDatabase("'Items_Table'",new string[]{"Portion_At_Once"}, "Ingredient_Id='"+tableTop+"'");
		while (rdr3.Read()) {
			tt1 = rdr3.GetInt32(0);
		}
		rdr3.Close();
		rdr3 = null;
        IDataReader rdr4 = db.fetchFromDatabase("'Upgrade_Table'",new string[]{"Toggle"}, "Item='FrenchFryer'");
		while (rdr4.Read()) {
			ff1 = rdr4.GetInt32(0);
		}
		rdr4.Close();
		rdr4 = null;
       IDataReader rdr5 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + frenchFryer + "'");
	
	
		while (rdr5.Read()) {
			fp1 = rdr5.GetInt32(0);
		}
		rdr5.Close();
		rdr5 = null;
        IDataReader rdr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + colaMachine + "'");
		while (rdr6.Read()) {
			cp1 = rdr6.GetInt32(0);
		}
		rdr6.Close();
		rdr6 = null;
        IDataReader rdr8 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='ColaDispenser'");
		while (rdr8.Read()) {
			cm1 = rdr8.GetInt32(0);
		}
		rdr8.Close();
		rdr8 = null;

        IDataReader rdr9 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle" }, "Item='ChocolateCheese'");
        while (rdr9.Read())
        {
            cs = rdr9.GetInt32(0);
        }
        rdr9.Close();
        rdr9 = null;


        // Uses the cola machine ID as the asset name in the Items bundle; unlockedNewItems assigns
        // the same sprite again.
        colaMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(colaMachine, typeof(Sprite)) as Sprite;
        // Runs last because unlockedNewItems needs tt1, pg1, cs, colaMachine and levelUnlocked,
        // all of which are set above.
        Init();

    }


    /// <summary>
    /// Reads the sprite prefixes by position in the requested column order, then shows stations for
    /// levelUnlocked from Main_Table rather than level_no.
    /// </summary>
    void Init(){
		IDataReader readerDb1 = db.fetchFromDatabase("'Current_Items_Table'", new string[]{"Cola","PizzaBase", "ChocolateCheese", "Strawberry", "Olives", "YellowCheese", "Mushroom", "WhiteCheese","Pepperoni","FrenchFryer","FrenchFries"},null);
        while(readerDb1.Read()){
			_cola = readerDb1.GetString(0);
			_pizzaBase = readerDb1.GetString(1); 
			_chocolateCheese = "H";
			_strawberry = readerDb1.GetString(3);
			_olives = readerDb1.GetString(4);
			_yellowCheese = readerDb1.GetString(5);
			_mushroom = readerDb1.GetString(6);
			_whiteCheese = readerDb1.GetString(7);
			_pepperoni = readerDb1.GetString(8);
			_frenchFryer = readerDb1.GetString(9);
			_frenchFries = readerDb1.GetString(10);
		}
		readerDb1.Close();
		readerDb1 = null;
		unlockedNewItems(levelUnlocked);
	}
	
	/// <summary>
	/// Parameter order follows the column order of the current items row: the grill comes third and
	/// the base fourth.
	/// </summary>
	public void setItemsFromDatabase(string tempColaMachine,string tempCola, string tempPizzaGrill, string tempPizzaBase, string tempTableTop,string tempChocolateCheese, 
		string tempStrawberry, string tempOlives, string tempYellowCheese,string tempMushroom, string tempWhiteCheese, string tempPepperoni, string tempFrenchFryer, string tempFrenchFries,
		int level){
		colaMachine = tempColaMachine;
		cola = tempCola;
		pizzaGrill = tempPizzaGrill;
        pizzaBase = tempPizzaBase;
		tableTop = tempTableTop;
		chocolateCheese = tempChocolateCheese;
		strawberry = tempStrawberry;
		olives = tempOlives;
		yellowCheese = tempYellowCheese;
		mushroom = tempMushroom;
		whiteCheese = tempWhiteCheese;
		pepperoni = tempPepperoni;
		frenchFryer = tempFrenchFryer;
		frenchFries = tempFrenchFries;
		level_no = level;
    }
	
	/// <summary>
	/// Leaves the customer count, target coins and time at their previous values (0 at first) when
	/// Level_Info has no row for level_no.
	/// </summary>
	public void setGameTargets(){
		string[] fields = {"Customer_No","Target_Coins","Level_Time"};
		IDataReader readerDb = db.fetchFromDatabase("'Level_Info'", fields, "Level_No=" +level_no);
		while(readerDb.Read())
		{
			setTarget(readerDb.GetInt32(0),readerDb.GetInt32(1),readerDb.GetInt32(2));
		}
		readerDb.Close();
		readerDb = null;
	}
	
	public void setTarget(int cus, int tgt, int ltime){
		no_customer = cus;
		target_Coins = tgt;
		gameTime = ltime;
	}
	
	/// <summary>
	/// Expands each order for level_no into ingredient strings: the order string is split on commas
	/// into item IDs, each ID's Item1 to Item5 are concatenated, and the per-item strings are
	/// joined with commas. For example, order "A,B", where A has items "x","y","","","" and B has
	/// "z","","","","", becomes "xy,z" in productList.
	/// </summary>
	public void setNewProducts(){
		string[] fields = {"Level1","Level2","Level3","Level4","Level5","Level6","Level7","Level8","Level9","Level10",
			"Level11","Level12","Level13","Level14","Level15","Level16","Level17","Level18","Level19","Level20",
			"Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30",
			"Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};
		
		// Only rows whose column for the current level is filled are returned; all forty columns
		// are fetched, and the column at level_no - 1 is read.
		string condition = " Level"+level_no+" IS NOT NULL ";
        IDataReader rdr = db.fetchFromDatabase("Order_Management", fields, condition);
        while (rdr.Read()) {
			products.Add(rdr.GetString(level_no-1));
		}
		rdr.Close();
		rdr = null;
		
		// Iterates over a copy made by ToArray, while productList keeps one entry for each
		// products entry, in the same order.
		foreach(string p in products.ToArray())
		{
			string[] split = p.Split(',');
		   
		    // Cleared for every order so that IDs from the previous order are not carried over.
		    prod1.Clear();
            for(int i = 0;i < split.Length;i++)
			{
				prod1.Add(split[i]);
			}
			
			for(int j = 0;j < prod1.Count;j++)
			{
				IDataReader rdr2 = null;
				try
				{
					// Double quotes enclose the ID here, unlike the single quotes used for
					// Items_Table lookups.
					string condition2 = "Item_Id=\"" + prod1[j]+"\"";
					rdr2 = db.fetchFromDatabase("'Ingredient_Table'", new string[]{"Item1","Item2","Item3","Item4","Item5"}, condition2);
					
					
					while (rdr2.Read()) {
						// Columns 0 to 4 are Item1 to Item5; if several Ingredient_Table rows
						// match, all of their items are appended.
						for(int k = 0;k<=4;k++)
						{
							ingredients.Add(rdr2.GetString(k));
						}
					}
				}
				catch(Exception e)
				{
					// The exception text is logged only in debug builds; in every case the item
					// still gets a prod2 entry built from whatever was appended before the
					// failure.
					if(Debug.isDebugBuild)
						Debug.Log(e.Message);
				}
				finally
				{
					rdr2.Close();
					rdr2 = null;
				}
				
				StringBuilder builder = new StringBuilder();
				foreach (string value in ingredients) 
				{
				   builder.Append(value);
				}
				string r = builder.ToString();
				
				prod2.Add(r);
				
				// Recomputed after every item, so after the last item of the order it holds the
				// full join.
				prod1String = string.Join(",", prod2.ToArray());
				
				
				// Emptied so that the next item's concatenation starts fresh.
				ingredients.Clear();
			}
			
			productList.Add(prod1String);
			prod1String = null;
			prod2.Clear();
		} 
		
	}
	
    #region Return Functions
    #region Preparation Time
	/// <summary>
	/// Returns 0 when no row matches, and the last row's value when several match; the ID is placed
	/// between single quotes in the condition text.
	/// </summary>
	public int getPreparationTime(string item_id){
		int temp = 0;
		IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] {"Preparation_Time"}, "Ingredient_Id='"+item_id+"'");
		while (rdr.Read()) {
			temp = rdr.GetInt32(0);
		}
		rdr.Close();
		rdr = null;
		return temp;
	}
    #endregion
	/// <summary>
	/// Follows the same pattern as getPreparationTime, reading the Price column instead.
	/// </summary>
	public int getPrice(string item_id){
		int temp = 0;
		IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] {"Price"}, "Ingredient_Id='"+item_id+"'");
		while (rdr.Read()) {
			temp = rdr.GetInt32(0);
		}
		rdr.Close();
		rdr = null;
		
		return temp;
	}
    #region Unlocked Items
    public void unlockedNewItems(int levelNo)
    {
		string[] fields = { "Unlock_Level" };
		// One query per unlock ID; an entry keeps its earlier value, 0 at first, when its ID has
		// no row.
		for(int i=0; i < unlock.Length; i++)
		{
			IDataReader rdr = db.fetchFromDatabase("'Items_Table'", fields, "Ingredient_Id='"+unlock[i]+"'");
			while (rdr.Read()) {
				unlockLevel[i] = rdr.GetInt32(0);
			}
			rdr.Close();
			rdr = null;
		}


		// Hides only the first tt1 table tops and leaves the rest untouched; with tt1 = 2 and four
		// objects, indices 0 and 1 are hidden.
		for(int i=0; i < tableTopObj.Length; i++)
		{
			if(i < tt1)
				tableTopObj[i].SetActive(false);
		}

			// For each of the first pg1 grill slots, the lock object is hidden and the burner is
			// shown.
			for(int j=0;j < getPizzaGrillPan();j++)
			{
				pizzaGrillLockPosition[j].SetActive(false);
				pizzaGrillBurnerPosition[j].SetActive(true);
			}


		colaMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(colaMachine, typeof(Sprite)) as Sprite;

        // Each block only activates a station and sets its sprites; nothing here deactivates a
        // station. The chocolate cheese sprite name is "H" + cs + "Cheese".
        if (levelNo >= getUnlockLevelChocolateCheese())
        {
            chocolateCheeseObj.SetActive(true);

			chocolateCheeseObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_chocolateCheese+getChocolateCheeseStatus()+"Cheese", typeof(Sprite)) as Sprite;
			chocolateCheeseObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset("CCheesealone", typeof(Sprite)) as Sprite;
        }

        // Tray sprites use prefix + "tray" and the child uses prefix + "alone"; with a prefix of
        // "X", the names are "Xtray" and "Xalone".
        if (levelNo >= getUnlockLevelStrawberry())
        {
			strawberryPlateObj.SetActive(true);

			strawberryPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_strawberry+"tray", typeof(Sprite)) as Sprite;
			strawberryPlateObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_strawberry+"alone", typeof(Sprite)) as Sprite;
        }

        if (levelNo >= getUnlockLevelOlives())
        {
			olivesPlateObj.SetActive(true);

			olivesPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_olives+"tray", typeof(Sprite)) as Sprite;
			olivesPlateObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_olives+"alone", typeof(Sprite)) as Sprite;
        }

        // The cheese stations use prefix + "Cheese" for the main sprite and a fixed name for the
        // child.
        if (levelNo >= getUnlockLevelYellowCheese())
        {
			yellowCheeseObj.SetActive(true);

			yellowCheeseObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_yellowCheese+"Cheese", typeof(Sprite)) as Sprite;
			yellowCheeseObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset("YCheesealone", typeof(Sprite)) as Sprite;
        }

        if (levelNo >= getUnlockLevelMushroom())
        {
			mushroomPlateObj.SetActive(true);

			mushroomPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_mushroom+"tray", typeof(Sprite)) as Sprite;
			mushroomPlateObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_mushroom+"alone", typeof(Sprite)) as Sprite;
        }

        if (levelNo >= getUnlockLevelWhiteCheese())
        {
			whiteCheeseObj.SetActive(true);

			whiteCheeseObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_whiteCheese+"Cheese", typeof(Sprite)) as Sprite;
			whiteCheeseObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset("WCheesealone", typeof(Sprite)) as Sprite;
        }
        
        if (levelNo >= getUnlockLevelPepperoni())
        {
			pepperoniPlateObj.SetActive(true);

			pepperoniPlateObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_pepperoni+"tray", typeof(Sprite)) as Sprite;
			pepperoniPlateObj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_pepperoni+"alone", typeof(Sprite)) as Sprite;
        }

        // The fryer uses its prefix alone as the sprite name, and no child sprite is set.
        if (levelNo >= getUnlockLevelFrenchFries())
        {
			frenchFryerObj.SetActive(true);

			frenchFryerObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[(int)AssetBundleManager.bundleCategory.Items].LoadAsset(_frenchFryer, typeof(Sprite)) as Sprite;
        }

       
    }
    #endregion
    /// <summary>
    /// Unity returns 0 from PlayerPrefs.GetInt when the key has never been written.
    /// </summary>
    public int getDiamonds()
    {
        return PlayerPrefs.GetInt("CFTotalDiamonds");
    }
    
	public int getLevelUnlocked(){
		return levelUnlocked;
	}
	
	public string getCola(){
		return cola;
	}
	/// <summary>
	/// Returns the Upgrade_Table Toggle read for ColaDispenser, not an item ID; getFrenchFryer does
	/// the same for FrenchFryer.
	/// </summary>
	public int getColaMachine(){
		return cm1;
	}
	public int getColaPortionAtOnce(){
		return cp1;
	}
	
	public int getPizzaGrillPan(){
		return pg1;
	}
	
	public string getPizzaBase(){
		return pizzaBase;
	}
	
	public string getChocolateCheese(){
		return chocolateCheese;
	}
	public int getChocolateCheeseStatus(){
		return cs;
	}
	
	public string getStrawberry(){
		return strawberry;
	}
	
	public string getOlives(){
		return olives;
	}
	
	public string getYellowCheese(){
		return yellowCheese;
	}
	
	public string getMushroom(){
		return mushroom;
	}
	
	public string getWhiteCheese(){
		return whiteCheese;
	}
	
	public string getPepperoni(){
		return pepperoni;
	}
	
	public string getFrenchFries(){
		return frenchFries;
	}
	
	public int getFrenchFryer(){
		return ff1;
	}
	public int getFrenchFryerPortionAtOnce(){
		return fp1;
	}
	
	public int getTablePortionAtOnce(){
		return tt1;
	}
    #region Unlock Levels
	
	/// <summary>
	/// Each getter reads the unlockLevel slot that matches the position of its ID in unlock.
	/// </summary>
	public int getUnlockLevelChocolateCheese(){
		return unlockLevel[0];
	}
	
	public int getUnlockLevelStrawberry(){
		return unlockLevel[1];
	}
	
	public int getUnlockLevelOlives(){
		return unlockLevel[2];
	}
	
	public int getUnlockLevelYellowCheese(){
		return unlockLevel[3];
	}
	
	public int getUnlockLevelMushroom(){
		return unlockLevel[4];
	}
	
	public int getUnlockLevelWhiteCheese(){
		return unlockLevel[5];
	}
	
	public int getUnlockLevelPepperoni(){
		return unlockLevel[6];
	}
	
	public int getUnlockLevelFrenchFries(){
		return unlockLevel[7];
	}

    #endregion    
	/// <summary>
	/// Volumes come from PlayerPrefs; GetFloat returns 0 for a missing key.
	/// </summary>
	public float getMusic(){
		return PlayerPrefs.GetFloat("CFMusic");
	}
	
	public float getSound(){
		return PlayerPrefs.GetFloat("CFSound");
	}
	
	public int getLevelNo(){
		return level_no;
	}
	
	public int getCustomers(){
		return no_customer;
	}
	
	public int getTargetCoins(){
		return target_Coins;
	}

	public int getGameTime(){
		return gameTime;
	}
	
	#region Values of Products
	public int getColaPrice(){
		return colaPrice;
	}
	
	public int getPizzaBasePrice(){
		return pizzaBasePrice;
	}
	
	public int getChocolateCheesePrice(){
		return chocolateCheesePrice;
	}
	
	public int getStrawberryPrice(){
		return strawberryPrice;
	}
	
	public int getOlivesPrice(){
		return olivesPrice;
	}
	
	public int getYellowCheesePrice(){
		return yellowCheesePrice;
	}
	
	public int getMushroomPrice(){
		return mushroomPrice;
	}
	
	public int getWhiteCheesePrice(){
		return whiteCheesePrice;
	}
	
	public int getPepperoniPrice(){
		return pepperoniPrice;
	}
	
	public int getFrenchFriesPrice(){
		return frenchFriesPrice;
	}
	#endregion
	#region Pizza Name Reading
	
	/// <summary>
	/// Each name joins the prefixes in a fixed order: base, then cheese, then topping, then olives.
	/// Before Init runs, the prefixes are null and C# concatenation treats them as empty, so
	/// getBHImage returns "H" only once Init has set _chocolateCheese.
	/// </summary>
	public string getBImage(){
		return _pizzaBase;
	}
	
	public string getBHImage(){
		return _pizzaBase+_chocolateCheese;
	}
	
	public string getBHOImage(){
		return _pizzaBase+_chocolateCheese+_olives;
	}
	
	public string getBHSImage(){
		return _pizzaBase+_chocolateCheese+_strawberry;
	}
	
	public string getBHSOImage(){
		return _pizzaBase+_chocolateCheese+_strawberry+_olives;
	}
	
	public string getBOImage(){
		return _pizzaBase+_olives;
	}
	
	public string getBSImage(){
		return _pizzaBase+_strawberry;
	}
	
	public string getBSOImage(){
		return _pizzaBase+_strawberry+_olives;
	}
	
	public string getBMImage(){
		return _pizzaBase+_mushroom;
	}
	
	public string getBMOImage(){
		return _pizzaBase+_mushroom+_olives;
	}
	
	public string getBYImage(){
		return _pizzaBase+_yellowCheese;
	}
	
	public string getBYMImage(){
		return _pizzaBase+_yellowCheese+_mushroom;
	}
	
	public string getBYMOImage(){
		return _pizzaBase+_yellowCheese+_mushroom+_olives;
	}
	
	public string getBYOImage(){
		return _pizzaBase+_yellowCheese+_olives;
	}
	
	public string getBPImage(){
		return _pizzaBase+_pepperoni;
	}
	
	public string getBWImage(){
		return _pizzaBase+_whiteCheese;
	}
	
	public string getBWPImage(){
		return _pizzaBase+_whiteCheese+_pepperoni;
	}
	#endregion

	
	/// <summary>
	/// Returns the live list, so changes made by callers affect this component.
	/// </summary>
	public List<string> getProducts(){		
		return products; //Returns list of all the products
	}
	public int getCFTotalCoins()
    {
		return PlayerPrefs.GetInt("CFTotalCoins");
    }
	
	#endregion
	
	#region Upadating of Main_Table's Values
	/// <summary>
	/// Updates the Main_Table row whose Level_Unlocked equals levelUnlocked, then reloads only
	/// mainLevel from the table.
	/// </summary>
	public void setMainLevel(int level){
		db.updateFieldstoDatabse ("'Main_Table'",new string[]{"Level_Unlocked="+level},"Level_Unlocked="+getLevelUnlocked());
		
		IDataReader readerd = db.fetchFromDatabase("'Main_Table'", new string[] {"Level_Unlocked"}, null);
		while(readerd.Read())
		{
			mainLevel = readerd.GetInt32(0);
		}
		
		readerd.Close();
		readerd = null;
	}
	public void setCFTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("CFTotalCoins", coins);
    }
    public void setTotalDiamonds(int diamonds)
    {
        PlayerPrefs.SetInt("CFTotalDiamonds", diamonds);
    }	
	#endregion
	
	#region Update Items Value
	
	/// <summary>
	/// Every Current_Items_Table row whose Level equals oldLevel is set to newLevel.
	/// </summary>
	public void setLevel(int newLevel,int oldLevel){
		db.updateFieldstoDatabse ("'Current_Items_Table'",new string[]{"Level="+newLevel},"Level="+oldLevel);
	}
	
	#endregion
	/// <summary>
	/// Picks the upgrade offer in two passes. The first pass, with loopCompleted false, visits
	/// every eligible item (Toggle below 3, Unlock_Level within totalUnlockedLevels) and records in
	/// itemShownIndex the cheapest one the player can afford. The second pass restarts at
	/// itemShownIndex, writes that item to the CFUpgrade keys and stops. Example: Cola 100/0 and
	/// Grill 50/0 with 200 coins; the first pass ends with itemShownIndex 1, and the second pass
	/// writes Grill.
	/// </summary>
	public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels,bool priority)
    {
        bool result = false;
        int index = 0;
        int tempNeededCoins = 0;
        int tempNeededDiamonds = 0;

        GameOverUpdate.loopCompleted = false;
        GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            // On the second pass, the scan jumps straight to the remembered index instead of going
            // in order.
            if (GameOverUpdate.loopCompleted)
            {
                if (GameOverUpdate.itemShownIndex <= upgradeItems.Length)
                {
                    i = GameOverUpdate.itemShownIndex;
                }
                else
                {
                    i = 0;
                }

            }

            // Wraps a stale index that is past the end back to the first item.
            if (GameOverUpdate.itemShownIndex >= upgradeItems.Length)
            {
                i = 0;
                GameOverUpdate.itemShownIndex = 0;
            }
            // The offer keys are cleared on every iteration, so only the iteration that breaks
            // leaves values; if the loop ends through the index > 3 break, the keys stay empty and
            // zero.
            PlayerPrefs.SetInt("UPGRADEDINLEVEL", 0);
            PlayerPrefs.SetInt("CFUpgradeToggleCount", 0);
            PlayerPrefs.SetString("CFUpgradeItemImageName", string.Empty);
            PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", 0);
            PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", 0);
            PlayerPrefs.SetString("CFUpgradeItemFullName", string.Empty);

            string tempImageName = null;
            string temp = null;
            string tempFullName = null;
            int tempToggle = 0;
            int tempUnlockLevel = 0;
            int tempCoins = 0;
            int tempDiamonds = 0;

            // With no matching row, the toggle and unlock level stay 0, so the item counts as
            // eligible.
            IDataReader readerDb = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Active_Item", "Toggle", "Unlock_Level", "Fullname" }, "Item='" + upgradeItems[i] + "'");
            while (readerDb.Read())
            {
                tempImageName = readerDb.GetString(0);
                tempToggle = readerDb.GetInt32(1);
                tempUnlockLevel = readerDb.GetInt32(2);
                tempFullName = readerDb.GetString(3);
            }
            readerDb.Close();
            readerDb = null;
            if (tempToggle < 3 && tempUnlockLevel <= totalUnlockedLevels)
            {
                IDataReader rdr = db.fetchFromDatabase("'Items_Table'", new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" }, "Ingredient_Id='" + tempImageName + "'");
                while (rdr.Read())
                {
                    tempCoins = rdr.GetInt32(0);
                    tempDiamonds = rdr.GetInt32(1);
                    temp = rdr.GetString(2);
                }
                rdr.Close();
                rdr = null;


                 // Balances come straight from PlayerPrefs, and both currencies must cover the
                 // cost.
                 if (PlayerPrefs.GetInt("CFTotalCoins") >= tempCoins && PlayerPrefs.GetInt("CFTotalDiamonds") >= tempDiamonds)
                { 
                    if(tempNeededCoins == 0 && tempNeededDiamonds == 0)
                    {
						tempNeededCoins= tempCoins;
						tempNeededDiamonds = tempDiamonds;
						
						result = true;
						GameOverUpdate.itemShownIndex = i;
					}
					else
					{
						// Replaces the best candidate only when it costs no more in either
						// currency; on a tie, the later item wins.
						if(tempDiamonds <= tempNeededDiamonds && tempCoins <= tempNeededCoins)
						{
							tempNeededCoins= tempCoins;
							tempNeededDiamonds = tempDiamonds;
							
							result = true;
							GameOverUpdate.itemShownIndex = i;
						}
					}
                }

                // In the second pass, the first eligible item reached is written, whether or not
                // anything was affordable.
                if (GameOverUpdate.loopCompleted)
                {

                    if (result)
                    {
						PlayerPrefs.SetString("CFUpgradeItemImageName", temp);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", tempCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", tempDiamonds);
						PlayerPrefs.SetString("CFUpgradeItemFullName", tempFullName);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", tempToggle);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                       
                        break;
                    }
                    else
                    {
						PlayerPrefs.SetString("CFUpgradeItemImageName", temp);
						PlayerPrefs.SetInt("CFUpgradeItemNeededCoins", tempCoins);
						PlayerPrefs.SetInt("CFUpgradeItemNeededDiamonds", tempDiamonds);
						PlayerPrefs.SetString("CFUpgradeItemFullName", tempFullName);
						PlayerPrefs.SetInt("CFUpgradeToggleCount", tempToggle);
						PlayerPrefs.SetInt("UPGRADEDINLEVEL", currentLevelNo);
                        // With nothing affordable, the shown item still becomes the offer, and
                        // itemShownIndex moves on so the next call offers the following item.
                        GameOverUpdate.itemShownIndex = i + 1;
                        break;
                    }
                }

                // At the end of the first pass, setting i to -1 restarts the loop at 0 after i++,
                // and the top of the loop then jumps to itemShownIndex.
                if (i >= upgradeItems.Length - 1)
                {
                    i = -1;
                    GameOverUpdate.loopCompleted = true;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                    index = index + 1;

                }
            }
            else if (i == upgradeItems.Length - 1)
            {
                index = index + 1;
                if (index > 3)
                {
                    break;
                }
                else
                {

                    if (GameOverUpdate.loopCompleted)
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
            }

            else
            {
                // During the second pass, a skipped item moves itemShownIndex forward, and the
                // jump at the top then lands on the next item; during the first pass, only the
                // skip counter grows.
                if (GameOverUpdate.loopCompleted)
                {
                    i = -1;
                    GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                    GameOverUpdate.itemUpgradedCountAtIndex = 0;
                }
                else
                {
                    GameOverUpdate.itemUpgradedCountAtIndex = GameOverUpdate.itemUpgradedCountAtIndex + 1;
                    if (GameOverUpdate.loopCompleted)
                    {
                        GameOverUpdate.itemShownIndex = GameOverUpdate.itemShownIndex + 1;
                    }

                }

            }
        }
    }
}
