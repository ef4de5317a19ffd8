/*
 * Loads the current level's setup from a database through the ConnectDB component on the same
 * GameObject and caches it for other scripts, which read it through the getters. The coroutine
 * started in OnEnable first reads the current item ids and level number, because every later
 * lookup (targets, recipes, preparation times, prices, portions) is keyed by them. Image names are
 * built by concatenating the cached item ids. ReadUpgradeStatus picks one upgrade item to offer
 * and shares its choice with GameOverUpdate's static fields and PlayerPrefs, which persist between
 * calls so the offered item can rotate.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Data;
using System.Text;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
/// <summary>
///  Purpose: Initialize the item needed for the game (eg. Coffee,Cone) in the game scene.
///           Reads the required value from database (Eg. No of customers,Target Coins,Game Time).
///           Reads the items as upgraded (preparation time, prices, images).
///           Setting up the number of items are needed (Eg. No of cups on the table top at once.
///           No of cones in cone machine etc.,)
/// </summary>
public class DBIceCream : MonoBehaviour {

		/// <summary>
		/// Set only in Awake, and only while null, so the first instance to wake keeps the slot.
		/// </summary>
		public static DBIceCream instance;

		ConnectDB db;
		string coffeeMachine;
		string coffee;
		string pinkCream;
		string glassCupTableTop;
		string fruits;
		string hotChocolateMachine;
		string greenCream;
		string paperCupTableTop;
		string coneMachine;
		string cone;
		string sprinkles;

		/// <summary>
		/// cp1, gt1, pt1, cn1 and ic1 hold Portion_At_Once for the coffee machine, glass cup table
		/// top, paper cup table top, cone machine and cone ids; cm1 holds the ConeMachine Toggle
		/// value from Upgrade_Table.
		/// </summary>
		int level_no,no_customer,target_Coins,gameTime,coffeePrice,pinkCreamPrice,fruitsPrice,hotChocolatePrice,greenCreamPrice,
			conePrice,sprinklesPrice,whiteIceCreamPrice,pinkIceCreamPrice,greenIceCreamPrice,cp1,gt1,pt1,cm1,cn1,ic1;

		int levelUnlocked;
		public int coffeePreparationTim, coneMachinePreparationTime, hotChocolateMachinePreparationTime;

		//Lists...
		List<string> ingredients = new List<string> ();
		/// <summary>
		/// Raw recipe strings for the current level, one per Order_Management row; this class only
		/// ever appends to it.
		/// </summary>
		public List<string> products = new List<string> ();
		List<string> prod1 = new List<string> ();
		List<string> prod2 = new List<string> ();
		/// <summary>
		/// One entry per products entry: each comma-separated item id is replaced by its
		/// concatenated Item1–Item4 ingredients.
		/// </summary>
		public List<string> productList = new List<string> ();
		string prod1String;

	//GameOBJECTS ...
	public GameObject[] coffeeMachineObj, glassCupsObjs, paperCupObjs;
	public GameObject coneKeeper;

	/// <summary>
	/// The order here defines the indexes that GameOverUpdate.itemShownIndex refers to, and each
	/// name is matched against Upgrade_Table's Item column.
	/// </summary>
	string[] upgradeItems = new string[]{ "CoffeeMachine", "GlassCupTableTop", "HotChocolateMachine", "PaperCupTableTop", "ConeMachine" };

		void Awake () {

		if (instance == null) {
			instance = this;
		}

		 // Every Awake resets these two static two-slot arrays to true, even when this object did
		 // not take the instance slot.
		 ItemPlacingIceCream.paperCupSelected = new bool[] {
				true,
				true
		 };

		 ItemPlacingIceCream.glassCupSelected = new bool[] {
				true,
				true
		 };

	  }

		/// <summary>
		/// Runs each time the component is enabled, so the database is re-read on every enable.
		/// </summary>
		void OnEnable(){
		 StartCoroutine (LoadingFromDB());
		}

	IEnumerator LoadingFromDB(){

		// In the scene at build index 0 the load waits an extra 0.1 seconds before starting.
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
				yield return new WaitForSeconds (0.1f);
		 }

			// Waits one more frame before touching the database component.
			yield return 0;

		 db = gameObject.GetComponent<ConnectDB> ();

	     string[] fil = new string[]{} ;

		 IDataReader reader = db.fetchFromDatabase ( "'Current_items_Table'",fil, null);

			// Each row overwrites all eleven ids and the level, so if several rows come back the
			// last one wins; column 11 is read as a 16-bit integer.
			while (reader.Read ()) {
					setItemsFromDatabase (
					reader.GetString (0),
					reader.GetString (1),
					reader.GetString (2),
					reader.GetString (3),
					reader.GetString (4),
					reader.GetString (5),
					reader.GetString (6),
					reader.GetString (7),
					reader.GetString (8),
					reader.GetString (9),
					reader.GetString (10),
					reader.GetInt16 (11)
					);
				}
		 // The steps below depend on the ids and level_no just stored, so they must stay after
		 // this read.
		 reader.Close ();
		 reader = null;

		 //Game targets...
		 setGameTargets ();

		 //Getting the desired products from the database.
		 setNewProducts ();

		 //Reading the preparation time from the database ...
		 coffeePreparationTim = getPreparationTime (coffeeMachine);
		 coneMachinePreparationTime = getPreparationTime (coneMachine);
		 hotChocolateMachinePreparationTime = getPreparationTime (hotChocolateMachine);

		//Reading the ingredients Price from the database.
		coffeePrice = getPrice (coffee);
		pinkCreamPrice = getPrice (pinkCream);
		fruitsPrice = getPrice (fruits);
		hotChocolatePrice = getPrice (hotChocolateMachine);
		greenCreamPrice = getPrice (greenCream);
		conePrice = getPrice (cone);
		sprinklesPrice = getPrice (sprinkles);

		//Ice creams in the cone (white, pink, green), the cone's sprite with its position...
		whiteIceCreamPrice = getPrice (cone + "0");
		// Ice cream prices use the cone id with a suffix of 0, 1 or 2; for a cone id X the keys
		// are X0, X1 and X2, and a key with no row gives 0.
		pinkIceCreamPrice = getPrice (cone + "1");
		greenIceCreamPrice = getPrice (cone + "2");

		//Reading the Level No from the database.
		 IDataReader reader3 = db.fetchFromDatabase ( "'Main_Table'", new string[]{"Level_Unlocked"}, null);

		 // If Main_Table returns no row, levelUnlocked keeps its previous value.
		 while (reader3.Read ()) {
			  levelUnlocked = reader3.GetInt32 (0);
		 }
		 reader3.Close ();
		 reader3 = null;

		 //Reading Items (To get portion at once)...
		 IDataReader rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + glassCupTableTop + "'");
		 // If no row matches, the portion value keeps whatever it held before (0 on the first
		 // load).
		 while (rdr.Read ()) {
			gt1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		 //Reading Items (To get portion at once)...
		 rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + paperCupTableTop + "'");
		 while (rdr.Read ()) {
			pt1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		 //Reading Items (To get portion at once)...
		 rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + cone + "'");
		 while (rdr.Read ()) {
			ic1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		 //Reading Items (To get upgrade toggle)...
		 IDataReader reader1 = db.fetchFromDatabase ("'Upgrade_Table'", new string[]{ "Toggle"}, "Item='ConeMachine'");
		 // cm1 is the toggle count, not a portion; getConeMachine returns this value.
		 while (reader1.Read ()) {
			cm1 = reader1.GetInt32 (0);
		 }
		 reader1.Close ();
		 reader1 = null;

		 //Reading Items (To get portion at once)...
		 reader1 = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + coneMachine + "'");
		 while (reader1.Read ()) {
			cn1 = reader1.GetInt32 (0);
		 }
		 reader1.Close ();
		 reader1 = null;

		//Reading Items (To get portion at once)...
		 IDataReader reader2 = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + coffeeMachine + "'");
		 while (reader2.Read ()) {
			cp1 = reader2.GetInt32 (0);
		 }
		 reader2.Close ();
		 reader2 = null;

		}

		/// <summary>
		/// Sets the items from database.
		/// </summary>
		void setItemsFromDatabase (string tempCoffeeMachine, string tempCoffee, string tempPinkCream, string tempGlassCupTableTop, string tempFruits, string tempHotChocolateMachine, string tempGreenCream, string tempPaperCupTableTop, string tempConeMachine, string tempCone, string tempSprinkles, int level) {

			 coffeeMachine = tempCoffeeMachine;

			 coffee = tempCoffee;

			 pinkCream = tempPinkCream;

			 glassCupTableTop = tempGlassCupTableTop;

			 fruits = tempFruits;

			 hotChocolateMachine = tempHotChocolateMachine;

			 greenCream = tempGreenCream;

			 paperCupTableTop = tempPaperCupTableTop;

			 coneMachine = tempConeMachine;

			 cone = tempCone;

			 sprinkles = tempSprinkles;

			 // level_no selects the Level_Info row in setGameTargets and the Level column in
			 // setNewProducts.
			 level_no = level;

		}

		/// <summary>
		/// Sets the game targets.
		/// </summary>
		void setGameTargets() {

			string[] menu = new string[]{ "Customer_No", "Target_Coins", "Level_Time" };

			// When no Level_Info row matches, the customer count, target and time keep their
			// earlier values.
			IDataReader reader = db.fetchFromDatabase ("'Level_Info'",menu, "Level_No=" + level_no);

			while (reader.Read ()) {
			     setTarget (reader.GetInt32 (0),
					reader.GetInt32 (1),
					reader.GetInt32 (2)
				);
				}
			reader.Close ();
			reader = null;

		}

		/// <summary>
		/// Sets the target.
		/// </summary>
		void setTarget (int cus,int tgt,int ltime) {
			    no_customer = cus;
			    target_Coins = tgt;
			    gameTime = ltime;
			}

		/// <summary>
		/// Sets the new products.
		/// </summary>
		void setNewProducts() {

			string[] menu = new string[]{ "Level1","Level2","Level3","Level4","Level5","Level6","Level7","Level8","Level9","Level10",
				"Level11","Level12","Level13","Level14","Level15","Level16","Level17","Level18","Level19","Level20",
				"Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30",
				"Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};

			// Only rows whose column for the current level is filled are returned.
			string query = " Level" + level_no + " IS NOT NULL " ;

			IDataReader reader = db.fetchFromDatabase ("Order_Management", menu,query);

			while (reader.Read ()) {
					// Level 1 maps to column index 0 (Level1), so level_no must lie between 1 and
					// 40 or the index is out of range.
					products.Add (reader.GetString(level_no - 1));
				}
			reader.Close ();
			reader = null;

			string[] words = products.ToArray ();

			//Splitting with ',' and put the mixing recipe into <List>prod2
			foreach (string word in words) {

				//Splitting here
				string[] mixing = word.Split (',');

				// prod1 is reused for every product row, so it is cleared before splitting the
				// next one.
				prod1.Clear ();
				for (int i = 0; i < mixing.Length; i++) {
				    prod1.Add (mixing [i]);
				}

				//Reading the ingredients from table.
				for (int k = 0; k < prod1.Count; k++) {

					IDataReader rdr = null;

				    try {
							// The item id is wrapped in double quotes inside the condition.
							string query1 = "Item_Id=" + "\"" + prod1 [k] + "\"";

							rdr = db.fetchFromDatabase ("'Ingredient_Table'", new string[]{ "Item1", "Item2", "Item3", "Item4" }, query1);
							while (rdr.Read ()) {

								// All four ingredient columns are appended; if more than one row
								// matches, every row's four values are appended.
								for (int i = 0; i < 4; i++) {
									ingredients.Add (rdr.GetString (i));
								}
							}
						} catch (Exception ex) {
							// A failed lookup is logged only in debug builds, and the loop goes on
							// using whatever was appended before the failure.
							if (Debug.isDebugBuild) {
								Debug.Log (ex.Message);
							}
						} finally {
							rdr.Close ();
							rdr = null;
						}

						StringBuilder builder = new StringBuilder ();
						foreach (string value in ingredients) {
							builder.Append (value);
						}

						var abbr = builder.ToString ();
						prod2.Add (abbr);

						// Re-joined after every id, so after the last id it holds the whole
						// recipe: a row "A,B" whose ingredients concatenate to abcd and efgh gives
						// "abcd,efgh".
						prod1String = string.Join (",", prod2.ToArray ());
						ingredients.Clear ();
				}
				//End<For>loop

				productList.Add (prod1String);
				// Cleared so the next product row starts from an empty recipe.
				prod1String = null;
				prod2.Clear ();

			}

	}

		/// <summary>
		/// Gets the preparation time.
		/// </summary>
		/// <returns>The preparation time.</returns>
		/// <param name="item_id">Item_id.</param>
		int getPreparationTime(string item_id) {
			    // Returns 0 when no row matches; with several rows the last one wins.
			    int prepTime = 0;
			IDataReader reader = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Preparation_Time"  }, "Ingredient_Id='" + item_id + "'");
				while (reader.Read ()) {
					prepTime = reader.GetInt32 (0);
				}
				reader.Close ();
				reader = null;
				return prepTime;
			}

		/// <summary>
		/// Gets the price.
		/// </summary>
		/// <returns>The price.</returns>
		/// <param name="item_id">Item_id.</param>
		int getPrice(string item_id) {
			    // Same rule as getPreparationTime: 0 when no row matches, last row when several
			    // do.
			    int prices = 0;
			string[] Item_menu = new string[]{ "Price" };
			IDataReader reader = db.fetchFromDatabase ("'Items_Table'",Item_menu, "Ingredient_Id='" + item_id + "'");
				while (reader.Read ()) {
					prices = reader.GetInt32 (0);
				}
				reader.Close ();
				reader = null;
				return prices;
			}

		public int getLevelUnlocked() {
			return levelUnlocked;
		}

		public string getCoffee() {
			return coffee;
		}

		public int getCoffeePortionAtOnce() {
			return cp1;
		}

		public string getHotChocolateMachine() {
			return hotChocolateMachine;
		}

		public string getCone() {
			return cone;
		}

		public int getConeMachine() {
			return cm1;
		}

		public int getConePortionAtOnce() {
			return cn1;
		}

		public int getIceCreamPortion() {
			return ic1;
		}

		public int getGlassCupTablePortionAtOnce() {
			return gt1;
		}

		public int getPaperCupTablePortionAtOnce() {
			return pt1;
		}

		public float getSound () {
			// PlayerPrefs.GetFloat returns 0 when the key has never been set.
			return PlayerPrefs.GetFloat ("CFSound");
		}


		//Database Values...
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

		//Prices...
		public int getCoffeePrice() {
			return coffeePrice;
		}

		public int getPinkCreamPrice() {
			return pinkCreamPrice;
		}

		public int getFruitsPrice() {
			return fruitsPrice;
		}

		public int getHotChocolatePrice() {
			return hotChocolatePrice;
		}

		public int getGreenCreamPrice() {
			return greenCreamPrice;
		}

		public int getConePrice() {
			return conePrice;
		}

		public int getSprinklesPrice() {
			return sprinklesPrice;
		}

		public int getWhiteIceCreamPrice() {
			return whiteIceCreamPrice;
		}

		public int getPinkIceCreamPrice() {
			return pinkIceCreamPrice;
		}

		public int getGreenIceCreamPrice() {
			return greenIceCreamPrice;
		}

		//Images (glass cup: P, paper cup: G, with F, S and H)...
		public string getPImage(){
			// Each image name joins the ids in a fixed order (cream, fruits, sprinkles, hot
			// chocolate machine), so a combination's name depends on that order.
			return pinkCream;
		}
		public string getPFImage(){
			return pinkCream+fruits;
		}
		public string getPSImage(){
			return pinkCream+sprinkles;
		}
		public string getPHImage(){
			return pinkCream+hotChocolateMachine;
		}
		public string getPFSImage(){
			return pinkCream+fruits+sprinkles;
		}
		public string getPFHImage(){
			return pinkCream+fruits+hotChocolateMachine;
		}
		public string getPSHImage(){
			return pinkCream+sprinkles+hotChocolateMachine;
		}
		public string getPFSHImage(){
			return pinkCream+fruits+sprinkles+hotChocolateMachine;
		}
		public string getGImage(){
			return greenCream;
		}
		public string getGFImage(){
			return greenCream+fruits;
		}
		public string getGSImage(){
			return greenCream+sprinkles;
		}
		public string getGHImage(){
			return greenCream+hotChocolateMachine;
		}
		public string getGFSImage(){
			return greenCream+fruits+sprinkles;
		}
		public string getGFHImage(){
			return greenCream+fruits+hotChocolateMachine;
		}
		public string getGSHImage(){
			return greenCream+sprinkles+hotChocolateMachine;
		}
		public string getGFSHImage(){
			return greenCream+fruits+sprinkles+hotChocolateMachine;
		}


		/// <summary>
		/// Sets the level.
		/// </summary>
		/// <param name="newLevel">New level.</param>
		/// <param name="oldLevel">Old level.</param>
		public void setLevel(int newLevel, int oldLevel) {
			     // Only the stored row changes; level_no and the cached values stay as they are
			     // until the load coroutine runs again.
			     db.updateFieldstoDatabse ("'Current_Items_Table'", new string[]{ "Level="+newLevel }, "Level="+oldLevel);
			}


		/// <summary>
		/// Reads the upgrade status. Reading the status of upgrade items. Like Coins,diamonds,preparation time,imagename. 
		/// </summary>
		/// <param name="currentLevelNo">Current level no.</param>
		/// <param name="totalUnlockedLevels">Total unlocked levels.</param>
		/// <param name="priority">If set to <c>true</c> priority.</param>
		public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority){

				// The least-cost candidate is tracked only for this call; it counts as found once
				// the first affordable eligible item is seen.
				bool isLeastCoinExists = false;

				int leastCoinItemCoins = 0;

				int leastCoinItemDiamonds = 0;

				int itemNotUpgraded = 0;

				// The search makes a first pass to find an affordable item, then a second pass
				// (loopCompleted true) in which it writes the chosen item's details to
				// PlayerPrefs.
				GameOverUpdate.loopCompleted = false;

				GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;


				// index is reset to -1 inside the loop so the for increment restarts it at 0; the
				// loop ends through a break or when it runs past the last item.
				for (int index = 0; index < upgradeItems.Length; index++){

					// In the second pass, each iteration jumps straight to itemShownIndex, which
					// keeps its value between calls.
					if (GameOverUpdate.loopCompleted) {

						if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) {

							index = GameOverUpdate.itemShownIndex;
						}

						else
							index = 0;
					}

					// Wraps the shown index, so after the last item the rotation restarts at
					// CoffeeMachine.
					if (GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
					
						index = 0;
					
						GameOverUpdate.itemShownIndex = 0;
					}
					

					// The upgrade keys are cleared every iteration, so if the loop ends without a
					// break they stay empty.
					PlayerPrefs.SetInt ("UPGRADEDINLEVEL", 0);

					PlayerPrefs.SetInt ("CFUpgradeToggleCount", 0);

					PlayerPrefs.SetString ("CFUpgradeItemImageName", string.Empty);

					PlayerPrefs.SetInt ("CFUpgradeItemNeededCoins", 0);

					PlayerPrefs.SetInt ("CFUpgradeItemNeededDiamonds", 0);

					PlayerPrefs.SetString ("CFUpgradeItemFullName", string.Empty);

					string activeItemID = null;
					string activeItemImageName = null;
					string activeItemFullName = null;

					int toggleCount = 0;
					int unlockLevelNo = 0;

					int neededCoinsForNextUpgrade = 0;
					int neededDiamondsForNextUpgrade = 0;

				    // With several matching rows the last one wins; with none, toggleCount and
				    // unlockLevelNo stay 0, so the item counts as eligible whenever
				    // totalUnlockedLevels is at least 0.
				    IDataReader reader = db.fetchFromDatabase ("'Upgrade_Table'", new string[]{ "Active_Item", "Toggle", "Unlock_Level", "Fullname" }, "Item='" + upgradeItems [index] + "'");

					while (reader.Read ()) {

						activeItemID = reader.GetString (0);
						toggleCount = reader.GetInt32 (1);
						unlockLevelNo = reader.GetInt32 (2);
						activeItemFullName = reader.GetString (3);
					}

					reader.Close ();
					reader = null;

					//toggleCount is indicating how many times item Upgrade Menu not Upgraded...

					if (toggleCount < 3 && unlockLevelNo <= totalUnlockedLevels) {

						// An item is eligible while its toggle count is under 3 and its unlock
						// level is within the unlocked levels.
						IDataReader r = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name"}, "Ingredient_Id='" + activeItemID + "'");

						while (r.Read ()) {
							neededCoinsForNextUpgrade = r.GetInt32 (0);
							neededDiamondsForNextUpgrade = r.GetInt32 (1);
							activeItemImageName = r.GetString (2);
						}
						r.Close ();
						r = null;

						// An affordable item replaces the candidate only if it costs no more in
						// both coins and diamonds; a first candidate costing 0 and 0 leaves both
						// at 0, so the next affordable item replaces it.
						if (PlayerPrefs.GetInt ("CFTotalCoins") >= neededCoinsForNextUpgrade && PlayerPrefs.GetInt ("CFTotalDiamonds") >= neededDiamondsForNextUpgrade) {

							if (leastCoinItemCoins == 0 && leastCoinItemDiamonds == 0) {
								leastCoinItemCoins = neededCoinsForNextUpgrade;
								leastCoinItemDiamonds = neededDiamondsForNextUpgrade;
								isLeastCoinExists = true;
								GameOverUpdate.itemShownIndex = index;
							}

							else if (neededDiamondsForNextUpgrade <= leastCoinItemDiamonds && neededCoinsForNextUpgrade <= leastCoinItemCoins) {
								leastCoinItemCoins = neededCoinsForNextUpgrade;
								leastCoinItemDiamonds = neededDiamondsForNextUpgrade;
								isLeastCoinExists = true;
								GameOverUpdate.itemShownIndex = index;
							}
						}
					
						// In the second pass the details written are those of the item at the
						// current index, and the search stops there.
						if (GameOverUpdate.loopCompleted) {
						if (isLeastCoinExists) {
								PlayerPrefs.SetString ("CFUpgradeItemImageName", activeItemImageName);
								PlayerPrefs.SetInt ("CFUpgradeItemNeededCoins", neededCoinsForNextUpgrade);
								PlayerPrefs.SetInt ("CFUpgradeItemNeededDiamonds", neededDiamondsForNextUpgrade);
								PlayerPrefs.SetString ("CFUpgradeItemFullName", activeItemFullName);
								PlayerPrefs.SetInt ("CFUpgradeToggleCount", toggleCount);
								PlayerPrefs.SetInt ("UPGRADEDINLEVEL", currentLevelNo);
								break;
							}
							else {

							// With no affordable item, the item at the shown index is offered, and
							// the index moves to the next item so a later call offers a different
							// one.
							PlayerPrefs.SetString ("CFUpgradeItemImageName", activeItemImageName);
							PlayerPrefs.SetInt ("CFUpgradeItemNeededCoins", neededCoinsForNextUpgrade);
							PlayerPrefs.SetInt ("CFUpgradeItemNeededDiamonds", neededDiamondsForNextUpgrade);
							PlayerPrefs.SetString ("CFUpgradeItemFullName", activeItemFullName);
							PlayerPrefs.SetInt ("CFUpgradeToggleCount", toggleCount);
							PlayerPrefs.SetInt ("UPGRADEDINLEVEL", currentLevelNo);
							GameOverUpdate.itemShownIndex = index+1;
							break;
							}
						}

						else {

						// Reaching the last eligible item in the first pass restarts the loop in
						// second-pass mode. Example: if items 1 and 3 are affordable and 3 is
						// cheaper in both, itemShownIndex becomes 3, the second pass jumps to
						// index 3, and PaperCupTableTop is written to PlayerPrefs.
						if (index >= upgradeItems.Length-1){
						index = -1;
						GameOverUpdate.loopCompleted = true;
						GameOverUpdate.itemUpgradedCountAtIndex = 0;
						itemNotUpgraded ++;
						}
					}
				}

					else if (index == upgradeItems.Length - 1) {

					// Counts passes that ended on the last item without writing anything.
					itemNotUpgraded ++;

					// After the fourth such pass the search gives up, which ends the loop when no
					// item is eligible.
					if (itemNotUpgraded > 3) {

							break;
					}

					if (GameOverUpdate.loopCompleted) {

					index = -1;
					GameOverUpdate.itemShownIndex ++;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;
					}

					else {
					index = -1;
					GameOverUpdate.loopCompleted = true;
					GameOverUpdate.itemUpgradedCountAtIndex = 0;
					}
					
					}

					else {

						// In the second pass, an ineligible item moves the shown index on and
						// restarts the loop, so the next iteration tries the following item.
						if (GameOverUpdate.loopCompleted) {

							index = -1;
							GameOverUpdate.itemShownIndex ++;
							GameOverUpdate.itemUpgradedCountAtIndex = 0;
						}

						else {
							// In the first pass, ineligible items only raise this count.
							GameOverUpdate.itemUpgradedCountAtIndex ++;
							
							if (GameOverUpdate.loopCompleted) {
								
								GameOverUpdate.itemShownIndex ++;
							}
						}
					}
			
				}//End of for loop...
	
			}
		

}
