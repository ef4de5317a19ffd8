using System.Collections.Generic;
using UnityEngine;
using System.Data;
using UnityEngine.EventSystems;
using System.Text;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
/// <summary>
///  Purpose: Initialize the item needed for the game (eg. Coffee,Egg) in the game scene.
///           Reads the required value from database (Eg. No of customers,Target Coins,Game Time).
///           Manage the items for unlocking and upgrading (Decreasing preparation time).
///           Setting up the number of items are needed (Eg. No of portion in panCake pan at once.
///           No of portion in Table top etc.,)
/// </summary>
public class DBUSA : MonoBehaviour {

		public static DBUSA instance;

		ConnectDB db;
		string coffeeMachine;
		string coffee;
		string panCakePan;
		string panCakeBatter;
		string eggPan;
		string egg;
		string tableTop;
		string blueberry;
		string strawberry;
		string butter;
		string tomato;
		string donut;
		string donutMachine;

		string _coffee;
		string _coffeeMachine, _panCakeBatter, _egg, _blueberry, _strawberry, _butter, _tomato, _donut, _donutMachine;

		int[] unlockLevel = new int[7];
		string[] unlock = new string[]{"P0","B0","U0","S0","E0","T0","D0"};
		int level_no,no_customer,target_Coins,gameTime,coffeePrice,panCakeBatterPrice,eggPrice,blueberryPrice,strawberryPrice,
			butterPrice,tomatoPrice,donutPrice,pp1,cp1,dp1,dm1,tt1,ep1,diamonds,cm1;

		public int mainLevel;
		public int levelUnlocked;
		public int coffeePreparationTim, donutMachinePreparationTime, panCakePanPrearationTime,eggPanPrearationTime;

		//Lists...
		public List<string> ingredients;
		public List<string> products = new List<string> ();
		public List<string> prod1 = new List<string> ();
		public List<string> prod2 = new List<string> ();
		public List<string> productList = new List<string> ();
		public string prod1String;
		
	//GameOBJECTS ...
	public GameObject[] tableTopObj, panCakePanPosition, eggPanPosition;
	public GameObject coffeeMachineObj, panCakeObj, blueberryObj, butterObj, strawberryObj, eggObj, tomatoObj, donutMachineObj, coin, diamond;
	public GameObject[] plates;

	string[] upgradeItems = new string[]{ "CoffeeMachine", "PanCakePan", "TableTop", "EggPan", "DonutMachine" };
    
		void Awake () {

		if (instance == null) {
			instance = this;
		}

		 ItemPlacingUSA.plateSelected = new bool[] {
				true,
				true,
				true,
				true,
				true,
				true
         };

	  }

		void OnEnable(){
		 StartCoroutine (LoadingFromDB());
		}
			
    IEnumerator LoadingFromDB(){

        if (SceneManager.GetActiveScene ().buildIndex == 0) {
				yield return new WaitForSeconds (0.1f);
		 }

			yield return 0;

		 db = gameObject.GetComponent<ConnectDB> ();

	     string[] fil = new string[]{} ;

		 IDataReader reader = db.fetchFromDatabase ( "'Current_items_Table'",fil, null);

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
					reader.GetString (11),
					reader.GetString (12),
					reader.GetInt16 (13)
					);
				}
		 reader.Close ();
		 reader = null;

		 //Game targets...
		 setGameTargets ();

		 //Getting the desired products from the database.
		 setNewProducts ();

		 //Reading the preparation time from the database ...
		 coffeePreparationTim = getPreparationTime (coffeeMachine);
		 donutMachinePreparationTime = getPreparationTime (donutMachine);
		 panCakePanPrearationTime = getPreparationTime (panCakePan);
		 eggPanPrearationTime = getPreparationTime (eggPan);

		//Reading the ingredients Price from the database.
		coffeePrice = getPrice (coffee);
		panCakeBatterPrice = getPrice (panCakeBatter);
		eggPrice = getPrice (egg);
		blueberryPrice = getPrice (blueberry);
		strawberryPrice = getPrice (strawberry);
		butterPrice = getPrice (butter);
		tomatoPrice = getPrice (tomato);
		donutPrice = getPrice (donut);

		//Reading the Level No from the database.
		 IDataReader reader3 = db.fetchFromDatabase ( "'Main_Table'", new string[]{"Level_Unlocked"}, null);
		 
		 while (reader3.Read ()) {
		      mainLevel= reader3.GetInt32 (0);
			  levelUnlocked = reader3.GetInt32 (0);
		 }
		 reader3.Close ();
		 reader3 = null;

		 //Reading Items (To get portion at once)...
		 IDataReader rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + panCakePan + "'");
		 while (rdr.Read ()) {
			pp1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		//Reading Items (To get portion at once)...
		 rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + eggPan + "'");
		 while (rdr.Read ()) {
		 	ep1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		 //Reading Items (To get portion at once)...
		 rdr = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + tableTop + "'");
		 while (rdr.Read ()) {
			tt1 = rdr.GetInt32 (0);
		 }
		 rdr.Close ();
		 rdr = null;

		 //Reading Items (To get upgrade toggle)...
		 IDataReader reader1 = db.fetchFromDatabase ("'Upgrade_Table'", new string[]{ "Toggle"}, "Item='DonutMachine'");
		 while (reader1.Read ()) {
			dm1 = reader1.GetInt32 (0);
		 }
		 reader1.Close ();
		 reader1 = null;

		 //Reading Items (To get portion at once)...
		 reader1 = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Portion_At_Once"}, "Ingredient_Id='" + donutMachine + "'");
		 while (reader1.Read ()) {
			dp1 = reader1.GetInt32 (0);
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

		//Reading Items (To get upgrade toggle)...
		 reader2 = db.fetchFromDatabase ("'Upgrade_Table'", new string[]{ "Toggle"}, "Item='CoffeeMachine'");
		 while (reader2.Read ()) {
			cm1 = reader2.GetInt32 (0);
		  }
		 reader2.Close ();
		 reader2 = null;
		
		 coffeeMachineObj.GetComponent<SpriteRenderer>().sprite = AssetBundleManager.bundleManagerInstance.bundle[6].LoadAsset<Sprite>(coffeeMachine);
			
		 Init ();

		}
        
		void Init () {
	           
			IDataReader reader = db.fetchFromDatabase ("'Current_Items_Table'", new string[]{ "Coffee", "PanCake", "Blueberry", "Butter", "Strawberry", "Egg", "Tomato", "Donut" }, null);
				
				while (reader.Read ())
				{
						_coffee= reader.GetString (0);
						_panCakeBatter = reader.GetString (1);
						_blueberry = reader.GetString (2);
						_butter = reader.GetString (3);
						_strawberry = reader.GetString (4);
						_egg = reader.GetString (5);
						_tomato = reader.GetString (6);
						_donut = reader.GetString (7);
				}
				reader.Close ();
				reader = null;
            
				//Unlock the Items depends on Level...
				 unlockedNewItems (levelUnlocked);
			}		   

		/// <summary>
		/// Sets the items from database.
		/// </summary>
		/// <param name="tempCoffeeMachine">Temporary coffee machine.</param>
		/// <param name="tempCoffee">Temporary coffee.</param>
		/// <param name="tempPanCakePan">Temporary pan cake pan.</param>
		/// <param name="tempPanCake">Temporary pan cake.</param>
		/// <param name="tempBlueberry">Temporary blueberry.</param>
		/// <param name="tempTableTop">Temporary table top.</param>
		/// <param name="tempButter">Temporary butter.</param>
		/// <param name="tempStrawberry">Temporary strawberry.</param>
		/// <param name="tempEggPan">Temporary egg pan.</param>
		/// <param name="tempEgg">Temporary egg.</param>
		/// <param name="tempTomato">Temporary tomato.</param>
		/// <param name="tempDonutMachine">Temporary donut machine.</param>
		/// <param name="tempDonut">Temporary donut.</param>
		/// <param name="level">Level.</param>
		public void setItemsFromDatabase (string tempCoffeeMachine, string tempCoffee, string tempPanCakePan, string tempPanCake, string tempBlueberry, string tempTableTop, string tempButter, string tempStrawberry, string tempEggPan, string tempEgg, string tempTomato, string tempDonutMachine, string tempDonut, int level) {
             
			 coffeeMachine = tempCoffeeMachine;

			 coffee = tempCoffee;

			 panCakePan = tempPanCakePan;

			 panCakeBatter = tempPanCake;

			 blueberry = tempBlueberry;

			 tableTop = tempTableTop;

			 butter = tempButter;

			 strawberry = tempStrawberry;

			 eggPan = tempEggPan;

			 egg = tempEgg;

			 tomato = tempTomato;

			 donutMachine = tempDonutMachine;

			 donut = tempDonut;

			 level_no = level;

		}

		/// <summary>
		/// Sets the game targets.
		/// </summary>
		public void setGameTargets() {
			
			string[] menu = new string[]{ "Customer_No", "Target_Coins", "Level_Time" };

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
		/// <param name="cus">Cus.</param>
		/// <param name="tgt">Tgt.</param>
		/// <param name="ltime">Ltime.</param>
		public void setTarget (int cus,int tgt,int ltime) {
			    no_customer = cus;
			    target_Coins = tgt;
			    gameTime = ltime;
			}
		
		/// <summary>
		/// Sets the new products.
		/// </summary>
		public void setNewProducts() {

			string[] menu = new string[]{ "Level1","Level2","Level3","Level4","Level5","Level6","Level7","Level8","Level9","Level10",
				"Level11","Level12","Level13","Level14","Level15","Level16","Level17","Level18","Level19","Level20",
				"Level21","Level22","Level23","Level24","Level25","Level26","Level27","Level28","Level29","Level30",
				"Level31","Level32","Level33","Level34","Level35","Level36","Level37","Level38","Level39","Level40"};
		
			string query = " Level" + level_no + " IS NOT NULL " ;
			     
			IDataReader reader = db.fetchFromDatabase ("Order_Management", menu,query);

			while (reader.Read ()) {
					products.Add (reader.GetString(level_no - 1));
				}
			reader.Close ();
			reader = null;

			string[] words = products.ToArray ();

			//Splitting with ',' and put the mixing recipe into <List>prod2
			foreach (string word in words) {
				
				//Splitting here
				string[] mixing = word.Split (',');

				prod1.Clear ();
				for (int i = 0; i < mixing.Length; i++) {
				    prod1.Add (mixing [i]);
				}
					
				//Reading the ingredients from table.
				for (int k = 0; k < prod1.Count; k++) {

					IDataReader rdr = null;
					
				    try {
							string query1 = "Item_Id=" + "\"" + prod1 [k] + "\"";

							rdr = db.fetchFromDatabase ("'Ingredient_Table'", new string[]{ "Item1", "Item2", "Item3", "Item4" }, query1);
							while (rdr.Read ()) {

								for (int i = 0; i < 4; i++) {
									ingredients.Add (rdr.GetString (i));
								}
							}
						} catch (Exception ex) {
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

						prod1String = string.Join (",", prod2.ToArray ());
						ingredients.Clear ();
				}
				//End<For>loop

				productList.Add (prod1String);
				prod1String = null;
				prod2.Clear ();

			}

	}

		/// <summary>
		/// Gets the preparation time.
		/// </summary>
		/// <returns>The preparation time.</returns>
		/// <param name="item_id">Item_id.</param>
		public int getPreparationTime(string item_id) {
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
		public int getPrice(string item_id) {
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

        /// <summary>
        /// Unlockeds the new items.
        /// </summary>
        /// <param name="levelNo">Level no.</param>
		public void unlockedNewItems(int levelNo){
			
			//Unlocks the ingredients by reading the database...
				for (int i = 0; i < unlock.Length; i++) {
						IDataReader reader = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Unlock_Level" }, "Ingredient_Id='" + unlock [i] + "'");
						while (reader.Read ()) {
							unlockLevel[i] = reader.GetInt32 (0);
						}
						reader.Close ();
						reader = null;
				}

            //Sets the desired pefabs.
			 for (int i = 0; i < tableTopObj.Length; i++) {
     			    if (i < tt1) {
						tableTopObj[i].SetActive (false);
				    }
			}

			//PanCake pan unlock ...
			  for (int i = 0; i < getPanCakePan(); i++) {
				panCakePanPosition [i].SetActive (true);
				panCakePanPosition [i].GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (panCakePan);
			   }
	             
			//EggPan Unlocks...
			   for (int i = 0; i < getEggPan(); i++) {
				if (levelNo >= getUnlockLevelEgg ()) {
					eggPanPosition [i].SetActive (true);
					eggPanPosition [i].GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (eggPan);
				}
				}


			//Coffee machine Unlocks...
			coffeeMachineObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (coffeeMachine);

			//PanCake batter unlocks...
			panCakeObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (panCakeBatter+"tray");
			
			//Blueberry unlocks...
			blueberryObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (blueberry+"pop");
			blueberryObj.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (blueberry+"alone");

			//Butter unlocks...
			if (levelNo >= getUnlockLevelButter ()) {
						butterObj.SetActive (true);
						butterObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (butter + "tray");
					    butterObj.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (butter + "alone");
				        
			}

			//Strawberry unlocks...
			if (levelNo >= getUnlockLevelStrawberry ()) {
				strawberryObj.SetActive (true);
				strawberryObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (strawberry+"pop");
				strawberryObj.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (strawberry + "alone");
			}

			//Egg unlocks...
			if (levelNo >= getUnlockLevelEgg()) {
				eggObj.SetActive (true);
				eggObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (egg+"pop");
			}

			//Tomato unlocks...
			if (levelNo >= getUnlockLevelTomato ()) {
				tomatoObj.SetActive (true);
				tomatoObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (tomato + "tray");
				tomatoObj.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (tomato+"alone");
			}

			//Donut unlocks...
			if (levelNo >= getUnlockLevelDonut ()) {
				donutMachineObj.SetActive (true);
				donutMachineObj.GetComponent<SpriteRenderer> ().sprite = AssetBundleManager.bundleManagerInstance.bundle [6].LoadAsset<Sprite> (donutMachine);
		    }
	
	    }

		/// <summary>
		/// Gets the diamonds.
		/// </summary>
		/// <returns>The diamonds.</returns>
		public int getDiamonds() {
		return PlayerPrefs.GetInt ("CFTotalDiamonds");   
	    }

		/// <summary>
		/// Gets the level unlocked.
		/// </summary>
		/// <returns>The level unlocked.</returns>
		public int getLevelUnlocked() {
			return levelUnlocked;
		}

		/// <summary>
		/// Gets the coffee.
		/// </summary>
		/// <returns>The coffee.</returns>
		public string getCoffee() {
			return coffee;
		}

		/// <summary>
		/// Gets the coffee machine.
		/// </summary>
		/// <returns>The coffee machine.</returns>
		public int getCoffeeMachine() {
			return cm1;
		}

		/// <summary>
		/// Gets the coffee portion at once.
		/// </summary>
		/// <returns>The coffee portion at once.</returns>
		public int getCoffeePortionAtOnce() {
			return cp1;
		}

		/// <summary>
		/// Gets the pan cake pan.
		/// </summary>
		/// <returns>The pan cake pan.</returns>
		public int getPanCakePan() {
			return pp1;
		}

		/// <summary>
		/// Gets the pan cake batter.
		/// </summary>
		/// <returns>The pan cake batter.</returns>
		public string getPanCakeBatter() {
			return panCakeBatter;
		}

		/// <summary>
		/// Gets the blueberry.
		/// </summary>
		/// <returns>The blueberry.</returns>
		public string getBlueberry() {
			return blueberry;
		}

		/// <summary>
		/// Gets the strawberry.
		/// </summary>
		/// <returns>The strawberry.</returns>
		public string getStrawberry() {
			return strawberry;
		}

		/// <summary>
		/// Gets the egg.
		/// </summary>
		/// <returns>The egg.</returns>
		public string getEgg() {
			return egg;
		}

		/// <summary>
		/// Gets the egg pan.
		/// </summary>
		/// <returns>The egg pan.</returns>
		public int getEggPan() {
			return ep1;
		}

		/// <summary>
		/// Gets the butter.
		/// </summary>
		/// <returns>The butter.</returns>
		public string getButter() {
			return butter;
		}

		/// <summary>
		/// Gets the tomato.
		/// </summary>
		/// <returns>The tomato.</returns>
		public string getTomato() {
			return tomato;
		}

		/// <summary>
		/// Gets the donut.
		/// </summary>
		/// <returns>The donut.</returns>
		public string getDonut() {
			return donut;
		}

		/// <summary>
		/// Gets the donut machine.
		/// </summary>
		/// <returns>The donut machine.</returns>
		public int getDonutMachine() {
			return dm1;
		}

		/// <summary>
		/// Gets the donut portion at once.
		/// </summary>
		/// <returns>The donut portion at once.</returns>
		public int getDonutPortionAtOnce() {
			return dp1;
		}

		/// <summary>
		/// Gets the table portion at once.
		/// </summary>
		/// <returns>The table portion at once.</returns>
		public int getTablePortionAtOnce() {
			return tt1;
		}

		/// <summary>
		/// Gets the unlock level butter.
		/// </summary>
		/// <returns>The unlock level butter.</returns>
		public int getUnlockLevelButter(){
			return unlockLevel [2];
		}

		/// <summary>
		/// Gets the unlock level strawberry.
		/// </summary>
		/// <returns>The unlock level strawberry.</returns>
		public int getUnlockLevelStrawberry(){
			return unlockLevel [3];
		}

		/// <summary>
		/// Gets the unlock level egg.
		/// </summary>
		/// <returns>The unlock level egg.</returns>
		public int getUnlockLevelEgg(){
			return unlockLevel [4];
		}

		/// <summary>
		/// Gets the unlock level tomato.
		/// </summary>
		/// <returns>The unlock level tomato.</returns>
		public int getUnlockLevelTomato(){
			return unlockLevel [5];
		}

		/// <summary>
		/// Gets the unlock level donut.
		/// </summary>
		/// <returns>The unlock level donut.</returns>
		public int getUnlockLevelDonut(){
			return unlockLevel [6];
		}

		/// <summary>
		/// Gets the music.
		/// </summary>
		/// <returns>The music.</returns>
		public float getMusic () {
			return PlayerPrefs.GetFloat ("CFMusic");
		}

		/// <summary>
		/// Gets the sound.
		/// </summary>
		/// <returns>The sound.</returns>
		public float getSound () {
			return PlayerPrefs.GetFloat ("CFSound");
		}


		//Database Values...
		/// <summary>
		/// Gets the level no.
		/// </summary>
		/// <returns>The level no.</returns>
		public int getLevelNo() {
			return level_no;
		}

		/// <summary>
		/// Gets the customers.
		/// </summary>
		/// <returns>The customers.</returns>
		public int getCustomers() {
			return no_customer;
		}

		/// <summary>
		/// Gets the target coins.
		/// </summary>
		/// <returns>The target coins.</returns>
		public int getTargetCoins() {
			return target_Coins;
		}

		/// <summary>
		/// Gets the game time.
		/// </summary>
		/// <returns>The game time.</returns>
		public int getGameTime() {
			return gameTime;
		}
		
		/// <summary>
		/// Gets the coffee price.
		/// </summary>
		/// <returns>The coffee price.</returns>
		public int getCoffeePrice() {
			return coffeePrice;
		}

		/// <summary>
		/// Gets the pan cake batter price.
		/// </summary>
		/// <returns>The pan cake batter price.</returns>
		public int getPanCakeBatterPrice() {
			return panCakeBatterPrice;
		}

		/// <summary>
		/// Gets the egg price.
		/// </summary>
		/// <returns>The egg price.</returns>
		public int getEggPrice() {
			return eggPrice;
		}

		/// <summary>
		/// Gets the blueberry price.
		/// </summary>
		/// <returns>The blueberry price.</returns>
		public int getBlueberryPrice() {
			return blueberryPrice;
		}

		/// <summary>
		/// Gets the strawberry price.
		/// </summary>
		/// <returns>The strawberry price.</returns>
		public int getStrawberryPrice() {
			return strawberryPrice;
		}

		/// <summary>
		/// Gets the butter price.
		/// </summary>
		/// <returns>The butter price.</returns>
		public int getButterPrice() {
			return butterPrice;
		}
		
		/// <summary>
		/// Gets the tomato price.
		/// </summary>
		/// <returns>The tomato price.</returns>
		public int getTomatoPrice() {
			return tomatoPrice;
		}

		/// <summary>
		/// Gets the donut price.
		/// </summary>
		/// <returns>The donut price.</returns>
		public int getDonutPrice() {
			return donutPrice;
		}


		/// <summary>
		/// Gets the P image.
		/// </summary>
		/// <returns>The P image.</returns>
		public string getPImage(){
			return _panCakeBatter;
		}

		/// <summary>
		/// Gets the E image.
		/// </summary>
		/// <returns>The E image.</returns>
		public string getEImage(){
			return _egg;
		}

		/// <summary>
		/// Gets the D image.
		/// </summary>
		/// <returns>The D image.</returns>
		public string getDImage(){
			return _donut;
		}

		/// <summary>
		/// Gets the C image.
		/// </summary>
		/// <returns>The C image.</returns>
		public string getCImage(){
			return _coffee;
		}

		/// <summary>
		/// Gets the B image.
		/// </summary>
		/// <returns>The B image.</returns>
		public string getBImage(){
			return _blueberry;
		}

		/// <summary>
		/// Gets the S image.
		/// </summary>
		/// <returns>The S image.</returns>
		public string getSImage(){
			return _strawberry;
		}

		/// <summary>
		/// Gets the U image.
		/// </summary>
		/// <returns>The U image.</returns>
		public string getUImage(){
			return _butter;
		}
	
		/// <summary>
		/// Gets the T image.
		/// </summary>
		/// <returns>The T image.</returns>
		public string getTImage(){
			return _tomato;
		}

		/// <summary>
		/// Gets the PB image.
		/// </summary>
		/// <returns>The PB image.</returns>
		public string getPBImage(){
			return _panCakeBatter+_blueberry;
		}
		/// <summary>
		/// Gets the PS image.
		/// </summary>
		/// <returns>The PS image.</returns>
		public string getPSImage(){
			return _panCakeBatter+_strawberry;
		}
		/// <summary>
		/// Gets the PU image.
		/// </summary>
		/// <returns>The PU image.</returns>
		public string getPUImage(){
			return _panCakeBatter+_butter;
		}
		/// <summary>
		/// Gets the EB image.
		/// </summary>
		/// <returns>The EB image.</returns>
		public string getEBImage(){
			return _egg+_blueberry;
		}
		/// <summary>
		/// Gets the ES image.
		/// </summary>
		/// <returns>The ES image.</returns>
		public string getESImage(){
			return _egg+_strawberry;
		}
		/// <summary>
		/// Gets the ET image.
		/// </summary>
		/// <returns>The ET image.</returns>
		public string getETImage(){
			return _egg+_tomato;
		}
		/// <summary>
		/// Gets the PBS image.
		/// </summary>
		/// <returns>The PBS image.</returns>
		public string getPBSImage(){
			return _panCakeBatter+_blueberry+_strawberry;
		}
		/// <summary>
		/// Gets the PSU image.
		/// </summary>
		/// <returns>The PSU image.</returns>
		public string getPSUImage(){
			return _panCakeBatter+_strawberry+_butter;
		}
		/// <summary>
		/// Gets the PBU image.
		/// </summary>
		/// <returns>The PBU image.</returns>
		public string getPBUImage(){
			return _panCakeBatter+_blueberry+_butter;
		}
		/// <summary>
		/// Gets the EBS image.
		/// </summary>
		/// <returns>The EBS image.</returns>
		public string getEBSImage(){
			return _egg+_blueberry+_strawberry;
		}
		/// <summary>
		/// Gets the EST image.
		/// </summary>
		/// <returns>The EST image.</returns>
		public string getESTImage(){
			return _egg+_strawberry+_tomato;
		}
		/// <summary>
		/// Gets the EBT image.
		/// </summary>
		/// <returns>The EBT image.</returns>
		public string getEBTImage(){
			return _egg+_blueberry+_tomato;
		}
		/// <summary>
		/// Gets the PBSU image.
		/// </summary>
		/// <returns>The PBSU image.</returns>
		public string getPBSUImage(){
			return _panCakeBatter+_blueberry+_strawberry+_butter;
		}
		/// <summary>
		/// Gets the EBST image.
		/// </summary>
		/// <returns>The EBST image.</returns>
		public string getEBSTImage(){
			return _egg+_blueberry+_strawberry+_tomato;
		}
		/// <summary>
		/// Gets the BS image.
		/// </summary>
		/// <returns>The BS image.</returns>
		public string getBSImage(){
			return _blueberry+_strawberry;
		}
		/// <summary>
		/// Gets the SU image.
		/// </summary>
		/// <returns>The SU image.</returns>
		public string getSUImage(){
			return _strawberry+_butter;
		}
		/// <summary>
		/// Gets the BU image.
		/// </summary>
		/// <returns>The BU image.</returns>
		public string getBUImage(){
			return _blueberry+_butter;
		}
		/// <summary>
		/// Gets the BSU image.
		/// </summary>
		/// <returns>The BSU image.</returns>
		public string getBSUImage(){
			return _blueberry+_strawberry+_butter;
		}

		/// <summary>
		/// Gets the ST image.
		/// </summary>
		/// <returns>The ST image.</returns>
		public string getSTImage(){
			return _strawberry+_tomato;
		}
		/// <summary>
		/// Gets the BT image.
		/// </summary>
		/// <returns>The BT image.</returns>
		public string getBTImage(){
			return _blueberry+_tomato;
		}

		/// <summary>
		/// Gets the BST image.
		/// </summary>
		/// <returns>The BST image.</returns>
		public string getBSTImage(){
			return _blueberry+_strawberry+_tomato;
		}


		/// <summary>
		/// Gets the products.
		/// </summary>
		/// <returns>The products.</returns>
		public List<string> getProducts() {
			return products;
		}

		/// <summary>
		/// Gets the C F total coins.
		/// </summary>
		/// <returns>The C F total coins.</returns>
		public int getCFTotalCoins() {
			return PlayerPrefs.GetInt ("CFTotalCoins");
		}

		/// <summary>
		/// Sets the main level.
		/// </summary>
		/// <param name="level">Level.</param>
		public void setMainLevel(int level) {
			     db.updateFieldstoDatabse ("'Main_Table'", new string[]{ "Level_Unlocked="+level }, "Level_Unlocked=" +getLevelUnlocked());

				IDataReader reader3 = db.fetchFromDatabase ( "'Main_Table'", new string[]{"Level_Unlocked"}, null);

				while (reader3.Read ()) {
					mainLevel= reader3.GetInt32 (0);
				}
				reader3.Close ();
				reader3 = null;
			}

		/// <summary>
		/// Sets the C F total coins.
		/// </summary>
		/// <param name="coins">Coins.</param>
		public void setCFTotalCoins(int coins) {
			     PlayerPrefs.SetInt ("CFTotalCoins", coins);
		}

		/// <summary>
		/// Sets the total diamonds.
		/// </summary>
		/// <param name="diamonds">Diamonds.</param>
		public void setTotalDiamonds(int diamonds) {
			     PlayerPrefs.SetInt ("CFTotalDiamonds", diamonds);
		}


		/// <summary>
		/// Sets the level.
		/// </summary>
		/// <param name="newLevel">New level.</param>
		/// <param name="oldLevel">Old level.</param>
		public void setLevel(int newLevel, int oldLevel) {
			     db.updateFieldstoDatabse ("'Current_Items_Table'", new string[]{ "Level="+newLevel }, "Level="+oldLevel);
			}


		/// <summary>
		/// Reads the upgrade status. Reading the status of upgrade items. Like Coins,diamonds,preparation time,imagename. 
		/// </summary>
		/// <param name="currentLevelNo">Current level no.</param>
		/// <param name="totalUnlockedLevels">Total unlocked levels.</param>
		/// <param name="priority">If set to <c>true</c> priority.</param>
		public void ReadUpgradeStatus(int currentLevelNo, int totalUnlockedLevels, bool priority){

				bool isLeastCoinExists = false;

				int leastCoinItemCoins = 0;

				int leastCoinItemDiamonds = 0;

				int itemNotUpgraded = 0;

				GameOverUpdate.loopCompleted = false;

				GameOverUpdate.updateItemsLength = upgradeItems.Length - 1;


				for (int index = 0; index < upgradeItems.Length; index++){

					if (GameOverUpdate.loopCompleted) {

						if (GameOverUpdate.itemShownIndex <= upgradeItems.Length) {

							index = GameOverUpdate.itemShownIndex;
						}

						else
							index = 0;
					}

					if (GameOverUpdate.itemShownIndex >= upgradeItems.Length) {
					
						index = 0;
					
						GameOverUpdate.itemShownIndex = 0;
					}
					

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

						IDataReader r = db.fetchFromDatabase ("'Items_Table'", new string[]{ "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name"}, "Ingredient_Id='" + activeItemID + "'");

						while (r.Read ()) {
							neededCoinsForNextUpgrade = r.GetInt32 (0);
							neededDiamondsForNextUpgrade = r.GetInt32 (1);
							activeItemImageName = r.GetString (2);
						}
						r.Close ();
						r = null;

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

						if (index >= upgradeItems.Length-1){
						index = -1;
						GameOverUpdate.loopCompleted = true;
						GameOverUpdate.itemUpgradedCountAtIndex = 0;
						itemNotUpgraded ++;
						}
					}
				}

					else if (index == upgradeItems.Length - 1) {

					itemNotUpgraded ++;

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

						if (GameOverUpdate.loopCompleted) {

							index = -1;
							GameOverUpdate.itemShownIndex ++;
							GameOverUpdate.itemUpgradedCountAtIndex = 0;
						}

						else {
							GameOverUpdate.itemUpgradedCountAtIndex ++;
							
							if (GameOverUpdate.loopCompleted) {
								
								GameOverUpdate.itemShownIndex ++;
							}
						}
					}
			
				}//End of for loop...
	
			}
		

}
