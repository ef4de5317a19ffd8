/*
 * Charges the player for upgrading a kitchen item, then records the upgrade in a local database
 * and in analytics. UI callbacks first store the price by parsing coin and diamond label text.
 * toggle then reads the item's upgrade level from Upgrade_Table, deducts the saved totals in
 * PlayerPrefs and updates the upgrade panel on Game_Complition.instance. It then picks, per
 * selected state, which item to advance. The helper methods move an item one step through levels 0
 * to 3: they write its active code to Upgrade_Table and Current_Items_Table, may rename codes
 * inside Ingredient_Table, and store the new level in the Toggle column. The price fields and
 * toggleCount are instance state shared between these calls, so the price must be set before
 * toggle runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using I2.Loc;
using Firebase.Analytics;
using LitJson;

using System;
using System.Text;

public class GameOverUpdate : MonoBehaviour {
	public static bool insufficient = false;
	/// <summary>
	/// tempCoins and tempDiamonds hold the price parsed from UI labels, tmpCoin and tmpDiamond hold
	/// the player's saved totals, and toggleCount holds the item's current upgrade level as read
	/// from Upgrade_Table.
	/// </summary>
	int tempCoins, tempDiamonds, toggleCount, tmpDiamond, tmpCoin;

    /// <summary>
    /// Found on this same GameObject in OnEnable; every database read and write in this class goes
    /// through it.
    /// </summary>
    ConnectDB db;
	DatabaseUI dbms;
	public GameObject DBMS;
	/// <summary>
	/// Reader for the Toggle and Number columns of the item's Upgrade_Table row, used only inside
	/// toggle.
	/// </summary>
	IDataReader dr11;
	IDataReader dr4;
	/// <summary>
	/// Player totals after the deduction in toggle, written back to PlayerPrefs as they are
	/// computed.
	/// </summary>
	public int updateDiamonds, updateCoins;
	public GameObject insufficientCoinsOrDiamonds;

	string item, code;

	public GameObject UpgradeStatus, itsTimeToUpdateImage;
	public Image UpgradeItem;

    public static bool loopCompleted ;
    public static int itemUpgradedCountAtIndex ,updateItemsLength, itemShownIndex;

	/// <summary>
	/// References are looked up only while still null, so re-enabling the object does not repeat
	/// the lookups; db stays null if no ConnectDB is attached here.
	/// </summary>
	private void OnEnable()  
	{
		if (dbms == null) {
			dbms = DBMS.GetComponent<DatabaseUI>();
		}

		if (db == null) {
			db = this.gameObject.GetComponent<ConnectDB>();
		}
	}


	/// <summary>
	/// Parses the label's text as the coin price; int.Parse throws if the text is empty or not a
	/// plain integer, so the label must hold only digits.
	/// </summary>
	public void totalCoinsCheck(GameObject coins){
		tempCoins= int.Parse(coins.GetComponent<Text> ().text);
	}

	/// <summary>
	/// Same as the coin check, for the diamond price.
	/// </summary>
	public void totalDiamondsCheck(GameObject diamonds){
		tempDiamonds= int.Parse(diamonds.GetComponent<Text>().text);
	}



	/// <summary>
	/// Compares the stored price with the saved totals and opens at most one purchase screen,
	/// checking coins before diamonds; e.g. a price of 500 coins and 10 diamonds against totals of
	/// 300 and 5 opens only the coin screen.
	/// </summary>
	public void InsufficientCoinsDiamondsCheck(){

		tmpDiamond = PlayerPrefs.GetInt ("CFTotalDiamonds");
		tmpCoin = PlayerPrefs.GetInt ("CFTotalCoins");
		if (tempCoins > tmpCoin) {
			Offers.instance.CoinScreenClick ();
		} else if (tempDiamonds > tmpDiamond) {
			Offers.instance.DiamondScreenClick ();
		}
	}

	public void toggle(GameObject itemName){
		// The Localize term is the item's key and is compared with the hard-coded item names
		// below, so those strings must match the terms exactly.
		string temp = itemName.GetComponent<Localize>().Term;
        print(temp);
		// Single quotes are doubled so the name can sit inside the SQL string literal, e.g. It's
		// becomes It''s; a null term stays null.
		string fullName = temp == null ? temp : temp.Replace("'", "''");
		int cond = 0;
		if(db != null)
		{
			// Column 0 of the result is the item's current upgrade level (Toggle).
			dr11 = db.fetchFromDatabase ("'Upgrade_Table'",new string[]{"Toggle","Number" }, "FullName='"+fullName+"'");
		}
		// If several rows match, the last one read wins; if none match, toggleCount keeps the
		// value from an earlier call.
		while (dr11.Read()) {
			toggleCount =dr11.GetInt32(0);
			cond =dr11.GetInt16(1);
		}
		// The reader is closed and dropped before any update runs, so the next call starts from a
		// fresh query.
		dr11.Close();
		dr11 = null;

        // Totals are re-read here rather than taken from the earlier check, so purchases made
        // since then count.
        tmpDiamond = PlayerPrefs.GetInt ("CFTotalDiamonds");
		tmpCoin = PlayerPrefs.GetInt ("CFTotalCoins");

        // Both currencies must cover the price; otherwise only the insufficient-funds panel is
        // shown and nothing is charged or written.
        if (tmpCoin >= tempCoins && tmpDiamond >= tempDiamonds)
		{
			// Level 3 is the top: at that level nothing is charged and the panel is left as is.
			// The state branch below still runs, and for machine items it then only rewrites
			// Toggle=3.
			if (toggleCount < 3)
			{
                //deduct diamond
                if (tmpDiamond >= tempDiamonds)
                {
                    // The inner checks repeat the outer condition, so both deductions always
                    // happen here; e.g. totals of 1000 coins and 20 diamonds minus a price of 400
                    // and 5 leave 600 and 15.
                    updateDiamonds = tmpDiamond - tempDiamonds;
                    PlayerPrefs.SetInt("CFTotalDiamonds", updateDiamonds);
                }
                if (tmpCoin >= tempCoins)
                {
                    //deduct coins
                    updateCoins = tmpCoin - tempCoins;
                    PlayerPrefs.SetInt("CFTotalCoins", updateCoins);
                }

				// Dismisses the upgrade hint and records in PlayerPrefs that it has been seen.
				if (Game_Complition.instance.UpgradeHelp != null && Game_Complition.instance.UpgradeHelp.activeInHierarchy) {
					PlayerPrefs.SetInt ("CFUpgradeHelp", 1);
					Game_Complition.instance.UpgradeHelp.SetActive (false);
				}

				// Switches the panel to its finished look: the done sprite from the UI asset
				// bundle, zero prices, and a disabled button with its first two children hidden.
				Game_Complition.instance.UpgradeItemImage.sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite> ("l-done");
				Game_Complition.instance.UpgradeMeText.text = "Upgraded";
				// The localization term is set to the English text itself, so I2 resolves Upgraded
				// as a term.
				Game_Complition.instance.UpgradeMeText.GetComponent<Localize>().Term = Game_Complition.instance.UpgradeMeText.text.ToString ()  ;
				Game_Complition.instance.UpgradeCoinsText.text = 0.ToString();
				Game_Complition.instance.UpgradeDiamondText.text = 0.ToString();
				Game_Complition.instance.upgradeButton.interactable = false;
				Game_Complition.instance.upgradeButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				Game_Complition.instance.upgradeButton.gameObject.transform.GetChild(1).gameObject.SetActive(false);
				UpgradeItem.enabled = false;
				UpgradeStatus.SetActive (true);

				// The event values come from PlayerPrefs keys set outside this method, not from
				// this class's fields, so they reflect whatever those keys last held.
				Parameter[] AdParameters = {
					new Parameter(FirebaseAnalytics.ParameterLevel, (long)PlayerPrefs.GetInt("UPGRADEDINLEVEL")),
					new Parameter(FirebaseAnalytics.ParameterItemName, PlayerPrefs.GetString("CFUpgradeItemFullName")),
					new Parameter(FirebaseAnalytics.ParameterItemId,(long)PlayerPrefs.GetInt("CFUpgradeToggleCount")),
				};
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,AdParameters);
			}

            #region machineUpgrade

            // StateSelected picks the level set. Each item name maps to a column assignment prefix
            // and four item codes for levels 0 to 3, and toggleCount passes the current level.
            if (PlayerPrefs.GetInt("StateSelected") == 1)
                {
					// The same codes recur across states, such as CM0 to CM3 for several drink
					// machines, but each call writes only to the column named by its prefix.
					if (temp == "Cola Dispenser") {
						updatingMachinesToDatabase(toggleCount,0,temp,"ColaMachine=","'CM0'","'CM1'","'CM2'","'CM3'");
					} else if (temp == "Burger Fry Pan") {
						updatingMachinesToDatabase(toggleCount,2,temp,"BurgerPan=","'BP0'","'BP1'","'BP2'","'BP3'");
					} else if (temp == "Burger Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"BurgerTable=","'BT0'","'BT1'","'BT2'","'BT3'");
					} else if (temp == "Omlette Grill Pan") {
						updatingMachinesToDatabase(toggleCount,6,temp,"HotDogPan=","'HP0'","'HP1'","'HP2'","'HP3'");
					} else if (temp == "Bread Omlette Table Top") {
						updatingMachinesToDatabase(toggleCount,7,temp,"HotDogTable=","'HT0'","'HT1'","'HT2'","'HT3'");
					} else if (temp == "Noodles Table Top") {
						updatingMachinesToDatabase(toggleCount,11,temp,"NoodlesTable=","'NT0'","'NT1'","'NT2'","'NT3'");
					} else if (temp == "PopCorn Fryer") {
						updatingMachinesToDatabase(toggleCount,15,temp,"PopCornMachine=","'PM0'","'PM1'","'PM2'","'PM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 2) {
					if (temp == "Juice Dispenser") {
						updatingMachinesToDatabase(toggleCount,0,temp,"JuiceDispenser=","'JD0'","'JD1'","'JD2'","'JD3'");
					} else if (temp == "Fish Pot") {
						updatingMachinesToDatabase(toggleCount,2,temp,"FishPot=","'FP0'","'FP1'","'FP2'","'FP3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Prawn Pot") {
						updatingMachinesToDatabase(toggleCount,7,temp,"PrawnPot=","'PP0'","'PP1'","'PP2'","'PP3'");
					} else if (temp == "Soup Stove") {
						updatingMachinesToDatabase(toggleCount,9,temp,"SoupStove=","'SS0'","'SS1'","'SS2'","'SS3'");
					} else if (temp == "Crab Pot") {
						updatingMachinesToDatabase(toggleCount,11,temp,"CrabPot=","'CP0'","'CP1'","'CP2'","'CP3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 3) {
					if (temp == "Tea Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"TeaMachine=","'TM0'","'TM1'","'TM2'","'TM3'");
					} else if (temp == "Chicken Fry Pan") {
						updatingMachinesToDatabase(toggleCount,3,temp,"ChickenPan=","'CP0'","'CP1'","'CP2'","'CP3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,6,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "SpringRoll Fry Pan") {
						updatingMachinesToDatabase(toggleCount,8,temp,"SpringRollPan=","'SP0'","'SP1'","'SP2'","'SP3'");
					} else if (temp == "Momos Fry Pan") {
						updatingMachinesToDatabase(toggleCount,11,temp,"MomosPan=","'MP0'","'MP1'","'MP2'","'MP3'");
					} else if (temp == "Soup Stove") {
						updatingMachinesToDatabase(toggleCount,13,temp,"SoupStove=","'SS0'","'SS1'","'SS2'","'SS3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 4) {
					if (temp == "Ice Cream Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"IceCreamMachine=","'IM0'","'IM1'","'IM2'","'IM3'");
					} else if (temp == "Fish Frying Grill") {
						updatingMachinesToDatabase(toggleCount,3,temp,"FishPan=","'FP0'","'FP1'","'FP2'","'FP3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,6,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Veggies Frying Grill") {
						updatingMachinesToDatabase(toggleCount,8,temp,"VeggiesPan=","'VP0'","'VP1'","'VP2'","'VP3'");
					} else if (temp == "Chicken Frying Grill") {
						updatingMachinesToDatabase(toggleCount,11,temp,"ChickenPan=","'CP0'","'CP1'","'CP2'","'CP3'");
					} else if (temp == "Juice Machine") {
						updatingMachinesToDatabase(toggleCount,13,temp,"JuiceMachine=","'JM0'","'JM1'","'JM2'","'JM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 5) {
					if (temp == "Cola Dispenser") {
						updatingMachinesToDatabase(toggleCount,0,temp,"ColaDispenser=","'CM0'","'CM1'","'CM2'","'CM3'");
					} else if (temp == "Pizza Grill") {
						updatingMachinesToDatabase(toggleCount,2,temp,"PizzaGrill=","'PG0'","'PG1'","'PG2'","'PG3'");
					} else if (temp == "Pizza Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"PizzaTableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "French Fryer") {
						updatingMachinesToDatabase(toggleCount,12,temp,"FrenchFryer=","'FF0'","'FF1'","'FF2'","'FF3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 6) {
					if (temp == "Coffee Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"CoffeeMachine=","'CM0'","'CM1'","'CM2'","'CM3'");
					} else if (temp == "Dosa Pan") {
						updatingMachinesToDatabase(toggleCount,2,temp,"DosaPan=","'DP0'","'DP1'","'DP2'","'DP3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Poori Pan") {
						updatingMachinesToDatabase(toggleCount,7,temp,"PooriPan=","'PP0'","'PP1'","'PP2'","'PP3'");
					} else if (temp == "Idly Machine") {
						updatingMachinesToDatabase(toggleCount,13,temp,"IdlyMachine=","'IM0'","'IM1'","'IM2'","'IM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 7) {
					if (temp == "Coffee Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"CoffeeMachine=","'CM0'","'CM1'","'CM2'","'CM3'");
					} else if (temp == "PanCake Pan") {
						updatingMachinesToDatabase(toggleCount,2,temp,"PanCakePan=","'PP0'","'PP1'","'PP2'","'PP3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,5,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Scrumbled Egg Pan") {
						updatingMachinesToDatabase(toggleCount,8,temp,"EggPan=","'EP0'","'EP1'","'EP2'","'EP3'");
					} else if (temp == "Donut Machine") {
						updatingMachinesToDatabase(toggleCount,11,temp,"DonutMachine=","'DM0'","'DM1'","'DM2'","'DM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 8) {
					if (temp == "Milk Shake Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"MilkShakeMachine=","'JM0'","'JM1'","'JM2'","'JM3'");
					} else if (temp == "Rice Cooker") {
						updatingMachinesToDatabase(toggleCount,2,temp,"RiceCooker=","'RC0'","'RC1'","'RC2'","'RC3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,6,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Soup Machine") {
						updatingMachinesToDatabase(toggleCount,8,temp,"SoupMachine=","'SM0'","'SM1'","'SM2'","'SM3'");
					} else if (temp == "Noodles Machine") {
						updatingMachinesToDatabase(toggleCount,10,temp,"NoodlesMachine=","'NM0'","'NM1'","'NM2'","'NM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 9) {
					if (temp == "Juice Machine") {
						updatingMachinesToDatabase(toggleCount,1,temp,"JuiceMachine=","'JM0'","'JM1'","'JM2'","'JM3'");
					} else if (temp == "Chocolate Pan") {
						updatingMachinesToDatabase(toggleCount,5,temp,"ChocolatePan=","'HP0'","'HP1'","'HP2'","'HP3'");
					} else if (temp == "Freezer") {
						updatingMachinesToDatabase(toggleCount,6,temp,"Freezer=","'FR0'","'FR1'","'FR2'","'FR3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,7,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Candy Pan") {
						updatingMachinesToDatabase(toggleCount,11,temp,"CandyPan=","'CP0'","'CP1'","'CP2'","'CP3'");
					} else if (temp == "Cotton Candy Machine") {
						updatingMachinesToDatabase(toggleCount,14,temp,"CottonCandyMachine=","'NM0'","'NM1'","'NM2'","'NM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 10) {
					if (temp == "Butter Milk Pot") {
						updatingMachinesToDatabase(toggleCount,0,temp,"ButterMilkPot=","'BP0'","'BP1'","'BP2'","'BP3'");
					} else if (temp == "Fish Grill") {
						updatingMachinesToDatabase(toggleCount,3,temp,"FishGrill=","'FG0'","'FG1'","'FG2'","'FG3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Coconut Bunch") {
						updatingMachinesToDatabase(toggleCount,6,temp,"CoconutBunch=","'OB0'","'OB1'","'OB2'","'OB3'");
					} else if (temp == "Chicken Grill") {
						updatingMachinesToDatabase(toggleCount,9,temp,"ChickenGrill=","'CG0'","'CG1'","'CG2'","'CG3'");
					} else if (temp == "Green Chilli") {
						// Green Chilli goes through updatingItemsToDatabase, which also renames
						// its code inside the Ingredient_Table recipes.
						updatingItemsToDatabase(toggleCount,10,temp,"GreenChilli=","'G0'","'G1'","'G2'","'G3'");
					} else if (temp == "Bamboo Rice Pot") {
						updatingMachinesToDatabase(toggleCount,12,temp,"BambooRicePot=","'RP0'","'RP1'","'RP2'","'RP3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 11) {
					if (temp == "Juice Machine") {
						// The helper writes the level and codes first, and the ingredient codes J0
						// to J3 are renamed here. toggleCount was passed by value, so it still
						// holds the old level; it is incremented here for the final Toggle write,
						// which stores the same new level the helper already wrote.
						updatingMachinesToDatabase(toggleCount,0,temp,"JuiceMachine=","'J0'","'J1'","'J2'","'J3'");
						if (toggleCount == 0) {
							for (int i = 1; i <= 4; i++) {
								// The replace expression is split over two array entries at its
								// comma, and the where clause 1 = 1 applies it to every row, once
								// for each column Item1 to Item4.
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'J0'","'J1')"}," 1  =  1 ");
							}
							toggleCount++;
						} else if (toggleCount == 1) {
							for (int i = 1; i <= 4; i++) {
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'J1'","'J2')"}," 1  =  1 ");
							}
							toggleCount++;
						} else if (toggleCount == 2) {
							for (int i = 1; i <= 4; i++) {
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'J2'","'J3')"}," 1  =  1 ");
							}
							toggleCount++;
						}
						db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Toggle="+toggleCount}, "FullName='"+fullName+"'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,3,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 12) {
					if (temp == "Tea Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"TeaMachine=","'JM0'","'JM1'","'JM2'","'JM3'");
					} else if (temp == "Meat Grill") {
						updatingMachinesToDatabase(toggleCount,3,temp,"MeatGrill=","'MG0'","'MG1'","'MG2'","'MG3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Soup Vessel") {
						// Soup Vessel also goes through the items helper, so its SV code is
						// renamed in the ingredients too.
						updatingItemsToDatabase(toggleCount,8,temp,"SoupVessel=","'SV0'","'SV1'","'SV2'","'SV3'");
					} else if (temp == "Sewing Machine") {
						updatingMachinesToDatabase(toggleCount,11,temp,"SewingMachine=","'SM0'","'SM1'","'SM2'","'SM3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 13) {
					if (temp == "Juice Machine") {
						// Same pattern as the state 11 juice machine, using JV codes for the
						// ingredient renames.
						updatingMachinesToDatabase(toggleCount,0,temp,"JuiceMachine=","'JV0'","'JV1'","'JV2'","'JV3'");
						if (toggleCount == 0) {
							for (int i = 1; i <= 4; i++) {
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'JV0'","'JV1')"}," 1  =  1 ");
							}
							toggleCount++;
						} else if (toggleCount == 1) {
							for (int i = 1; i <= 4; i++) {
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'JV1'","'JV2')"}," 1  =  1 ");
							}
							toggleCount++;
						} else if (toggleCount == 2) {
							for (int i = 1; i <= 4; i++) {
								db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+",'JV2'","'JV3')"}," 1  =  1 ");
							}
							toggleCount++;
						}
						db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Toggle="+toggleCount}, "FullName='"+fullName+"'");
					} else if (temp == "Lobster Grill") {
						updatingMachinesToDatabase(toggleCount,2,temp,"LobsterGrill=","'LG0'","'LG1'","'LG2'","'LG3'");
					} else if (temp == "Table Top") {
						updatingMachinesToDatabase(toggleCount,4,temp,"TableTop=","'TT0'","'TT1'","'TT2'","'TT3'");
					} else if (temp == "Octopus Grill") {
						updatingMachinesToDatabase(toggleCount,7,temp,"OctopusGrill=","'OG0'","'OG1'","'OG2'","'OG3'");
					} else if (temp == "Corn Grill") {
						updatingMachinesToDatabase(toggleCount,11,temp,"CornGrill=","'CG0'","'CG1'","'CG2'","'CG3'");
					} 
				} else if (PlayerPrefs.GetInt("StateSelected") == 14) {
					if (temp == "Coffee Machine") {
						updatingMachinesToDatabase(toggleCount,0,temp,"CoffeeMachine=","'JM0'","'JM1'","'JM2'","'JM3'");
					} else if (temp == "Glass Cup Table Top") {
						updatingMachinesToDatabase(toggleCount,3,temp,"GlassCupTableTop=","'GT0'","'GT1'","'GT2'","'GT3'");
					} else if (temp == "Hot Chocolate Machine") {
						// Hot Chocolate Machine also renames its H code inside the ingredients.
						updatingItemsToDatabase(toggleCount,5,temp,"HotChocolateMachine=","'H0'","'H1'","'H2'","'H3'");
					} else if (temp == "Paper Cup Table Top") {
						updatingMachinesToDatabase(toggleCount,7,temp,"PaperCupTableTop=","'PT0'","'PT1'","'PT2'","'PT3'");
					} else if (temp == "Cone Machine") {
						updatingMachinesToDatabase(toggleCount,8,temp,"ConeMachine=","'CM0'","'CM1'","'CM2'","'CM3'");
					} 
				}

                #endregion


            } else 
		{
			// Shown only when a total is below the price; totals and database stay unchanged.
			insufficientCoinsOrDiamonds.SetActive(true);
		}
	}

	/// <summary>
	/// Advances one machine item by a single level, where cond is the current level and a1, a2 and
	/// a3 are the codes for levels 1 to 3. For cond 0 with itemName ColaMachine= and a1 'CM1',
	/// Active_Item becomes 'CM1', every row of Current_Items_Table gets ColaMachine='CM1', and
	/// Toggle becomes 1. At cond 3 or above only Toggle is rewritten, with an unchanged value.
	/// Nothing is written when db is null.
	/// </summary>
	public void updatingMachinesToDatabase(int cond, int childNum, string temp, string itemName, string a, string a1, string a2, string a3){
		if (db != null) {
			if (temp != null) {
				// Callers pass the unescaped term, which is escaped here for the FullName literal.
				temp = temp.Replace("'", "''");
			}
			if (cond == 0) {
				// itemName carries its trailing =, so itemName+a1 forms a full assignment such as
				// ColaMachine='CM1'.
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a1}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a1}," 1  =  1 ");
				cond++;
			} else if (cond == 1) {
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a2}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a2}," 1  =  1 ");
				cond++;
			} else if (cond == 2) {
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a3}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a3}," 1  =  1 ");
				cond++;
			} 
			// cond is a local copy, so the new level reaches later calls only through this Toggle
			// write.
			db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Toggle="+cond}, "FullName='"+temp+"'");	
		}
	}

	/// <summary>
	/// Performs the same level step as updatingMachinesToDatabase and also renames the old code to
	/// the new one inside Item1 to Item4 of every Ingredient_Table row. Here a is the level 0 code
	/// and serves as the first old code; e.g. cond 1 with a1 'G1' and a2 'G2' replaces G1 with G2
	/// in each ingredient column.
	/// </summary>
	public void updatingItemsToDatabase(int cond, int childNum, string temp, string itemName, string a, string a1, string a2, string a3){
		if (db != null) {
			if (temp != null) {
				temp = temp.Replace("'", "''");
			}
			if (cond == 0) {
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a1}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a1}," 1  =  1 ");
				for (int i = 1; i <= 4; i++) {
					// Old and new codes sit in separate array entries, split at the comma of the
					// replace call.
					db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+","+a,a1+")"}," 1  =  1 ");
				}
				cond++;
			} else if (cond == 1) {
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a2}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a2}," 1  =  1 ");
				for (int i = 1; i <= 4; i++) {
					db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+","+a1,a2+")"}," 1  =  1 ");
				}
				cond++;
			} else if (cond == 2) {
				db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Active_Item="+a3}, "FullName='"+temp+"'");
				db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a3}," 1  =  1 ");
				for (int i = 1; i <= 4; i++) {
					db.updateFieldstoDatabse(" Ingredient_Table ",new string[]{"Item"+i+"=replace(Item"+i+","+a2,a3+")"}," 1  =  1 ");
				}
				cond++;
			} 
			db.updateFieldstoDatabse(" Upgrade_Table ", new string[]{"Toggle="+cond}, "FullName='"+temp+"'");	
		}
	}

	/// <summary>
	/// Writes only the Current_Items_Table code for the next level. Unlike the helpers above, it
	/// requires db to be set and leaves Active_Item and Toggle in Upgrade_Table untouched, so the
	/// caller tracks the level.
	/// </summary>
	public void updatingPlateToDatabase(int cond, string itemName, string a1, string a2, string a3){
		if (cond == 0) {
			db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a1}," 1  =  1 ");
		} else if (cond == 1) {
			db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a2}," 1  =  1 ");
		} else if (cond == 2) {
			db.updateFieldstoDatabse(" Current_Items_Table ",new string[]{itemName+a3}," 1  =  1 ");
		} 
	}


}
