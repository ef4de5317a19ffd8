/*
 * Builds and runs the kitchen upgrade screen for the shop number stored in PlayerPrefs under
 * "StateSelected". On enable it spawns one button per Upgrade_Table row, styles each by unlock
 * level and bought tier, and wires each click to show that item's stats. Selecting an item runs
 * upgradedStatus, which reads Upgrade_Table, then updateButton, which reads the current and next
 * tier from Items_Table, then UpdateUI, which copies the panel into the hierarchy widgets. Buying
 * relies on totalCoinsCheck and totalDiamondsCheck storing the cost in fields before toggle
 * compares it with the PlayerPrefs balances, deducts it, and rewrites tier codes in Upgrade_Table,
 * Current_Items_Table and Ingredient_Table. Because these steps pass state through fields such as
 * tempCoins, itemToggle, item, code and shopNo, the order in which they are called matters.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using I2.Loc;

/// <summary>
/// Expects a ConnectDB and an AudioSource on its own GameObject, a DatabaseUI on DBMS and a
/// MainUIScript on mainUI. It reads the Offers.instance and
/// AssetBundleManager.bundleManagerInstance singletons directly, so both must exist before the
/// object is enabled.
/// </summary>
public class Kitchen_Upgrade : MonoBehaviour {
	//private usage
	private ConnectDB db;
	/// <summary>
	/// Supplies the sound volume and the player's main level; the level decides whether each item
	/// is drawn as unlocked or locked.
	/// </summary>
	private DatabaseUI dbUI;
	public Text coinsScore;
	public Text diamondsScore;
	/// <summary>
	/// Object that carries the DatabaseUI component; OnEnable fetches that component from it once.
	/// </summary>
	public GameObject DBMS ;
	//--------------
	private MainUIScript mui;
	/// <summary>
	/// Object that carries the MainUIScript component, fetched once into mui on the first enable.
	/// </summary>
	public GameObject mainUI;
	

	/// <summary>
	/// buttons is the number of Upgrade_Table rows shown for the current shop and is set in
	/// OnEnable. shopNo is the raw "StateSelected" value, also used as a 1-based index into the
	/// shop asset bundles in updateButton.
	/// </summary>
	int buttons, shopNo;
	/// <summary>
	/// tempCoins and tempDiamonds hold the cost parsed from the panel texts by totalCoinsCheck and
	/// totalDiamondsCheck. itemToggle holds the bought tier of the item being purchased; toggle
	/// sets it and both database helpers read it.
	/// </summary>
	int tempCoins, tempDiamonds,itemToggle;
	/// <summary>
	/// coin and diamond are the upgrade cost read from Items_Table. The ...0 values describe the
	/// active tier and the ...1 values the next tier. zero is shown as the next tier's time
	/// whenever that tier has a price.
	/// </summary>
	int zero = 0, coin, diamond, tmpDiamond, tmpCoin, price0, price1, time0, time1, portion0, portion1;
	string updatedItem; int updatedToggle;
	/// <summary>
	/// item and code are filled by upgradedStatus from Upgrade_Table's Item and Active_Item
	/// columns. code is then used as the Ingredient_Id in Items_Table. imageName is the sprite key
	/// loaded from the shop bundle.
	/// </summary>
	string item, code, imageName;

	/// <summary>
	/// Container the spawned upgrade buttons are parented to in OnEnable.
	/// </summary>
	public GameObject parentForItemSelect;
	/// <summary>
	/// Stat rows for price, preparation time and portion. updateButton shows, hides and repositions
	/// them depending on which values are non-zero.
	/// </summary>
	public GameObject price, preparationTime, PortionAtOnce, kitchenPanelParent, panelPos;
	/// <summary>
	/// Balances written back to PlayerPrefs after a purchase.
	/// </summary>
	public int updateDiamonds, updateCoins;

	//storing values in prefabs

	public Image panelImage;
	/// <summary>
	/// Button on the detail panel, assigned in the inspector.
	/// </summary>
	public Button button;
	/// <summary>
	/// Detail panel texts. coins, diamonds and itemName are filled by updateButton and then copied
	/// to the hierarchy widgets by UpdateUI.
	/// </summary>
	public Text coins,diamonds, itemName, lockedItemName, unlockingLevel;
	/// <summary>
	/// Current-tier (0) and next-tier (1) values shown on the detail panel.
	/// </summary>
	public Text price0Text, price1Text, time0Text, time1Text, portion0Text, portion1Text;
	//------------------------

	//for hirarchy anims
	public GameObject hirarchyPanelImage;
	/// <summary>
	/// Hierarchy copies of the detail panel, kept in sync by UpdateUI.
	/// </summary>
	public Button hirarchyButton;
	public GameObject hirarchyCoins, hirarchyDiamonds, hirarchyItemName;
	/// <summary>
	/// Components cached from the hierarchy objects on the first OnEnable.
	/// </summary>
	Image hirarchyPanelImageSprite;
	Text hirarchyCoinsText, hirarchyDiamondsText, hirarchyItemNameText;
    //-------------------------

    // Use this for initialization
    IDataReader dr, dr1, dr2, dr3, dr4, dr5, dr6, dr7, dr8, dr9, dr10, dr11, dr12;
    /// <summary>
    /// Assigned by the inspector only; nothing in this class writes to it.
    /// </summary>
    private GameObject temp1;
    /// <summary>
    /// Every lookup treats parent's children as the spawned buttons, with child i matching
    /// Upgrade_Table row OFFSET i. parent must therefore be the container that parentForItemSelect
    /// places them in. unlockedPanel and lockedPanel are swapped by buttonClick.
    /// </summary>
    public GameObject parent, unlockedPanel, lockedPanel;
    /// <summary>
    /// Needs at least five entries, because upgradeButtonDisabling indexes 0 to 4.
    /// </summary>
    public GameObject[] disablingUpgrade;
    /// <summary>
    /// insufficientCoinsOrDiamonds is activated by toggle when either balance is below the cost.
    /// </summary>
    public GameObject upgradedImage, insufficientCoinsOrDiamonds;
    /// <summary>
    /// Click sound played through audio1 on each item button and in upgradee.
    /// </summary>
    public AudioClip buttonPress;
    private AudioSource audio1;
    /// <summary>
    /// Shop label sent with the analytics event; toggle sets it in each shop branch before logging.
    /// </summary>
    string shopName;

    /// <summary>
    /// Doubles single quotes so a name can sit inside a quoted SQL literal. For example "Chef's
    /// Pan" becomes "Chef''s Pan". A null input is returned as null.
    /// </summary>
    static string escapeQuotes(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Removes every spawned button so the next OnEnable builds a fresh set instead of adding
    /// duplicates. Destroy is deferred to the end of the frame, so childCount stays stable while
    /// the loop runs.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            Destroy(parent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Caches components on first use, builds the buttons from the database, opens the first item
    /// and then refreshes the tier icons and hierarchy copy. It runs again on every re-enable,
    /// after OnDisable has cleared the old buttons.
    /// </summary>
    void OnEnable () {
        // Each cache is filled only once; later enables reuse the stored references.
        if (dbUI == null)
        {
            dbUI = DBMS.GetComponent<DatabaseUI>();
        }
        if(db==null)
                     db = this.gameObject.GetComponent<ConnectDB>();
		//getting mainui 
		if(mui==null)
			mui = this.mainUI.GetComponent<MainUIScript>();
        //---------

        if (audio1 == null)
        {
            audio1 = this.GetComponent<AudioSource>();
        }
        // The volume is reapplied on every enable, so a changed sound setting takes effect the
        // next time the screen opens.
        audio1.volume = dbUI.getSound();

        //for coinsanim script
        if (hirarchyPanelImageSprite == null)
        {
            hirarchyPanelImageSprite = this.hirarchyPanelImage.GetComponent<Image> ();
		}
		// Caches the Text components of the hierarchy copies.
		if (hirarchyCoinsText == null) {
			hirarchyCoinsText = this.hirarchyCoins.GetComponent<Text> ();
		}
		if (hirarchyDiamondsText == null) {
			hirarchyDiamondsText = this.hirarchyDiamonds.GetComponent<Text> ();
		}
		if (hirarchyItemNameText == null) {
			hirarchyItemNameText = this.hirarchyItemName.GetComponent<Text> ();
		}
		//-----------------------

		shopNo = PlayerPrefs.GetInt ("StateSelected");
		// Maps the shop number to its row count. For example, shop 8 shows 17 rows and shop 11
		// shows 10. A number outside 1–14 leaves buttons at its previous value, which is 0 on the
		// first enable, so no buttons are built.
		if (shopNo == 1 || shopNo == 8) {
			buttons = 17;
		} else if (shopNo == 2 || shopNo == 3 || shopNo == 4 || shopNo == 5 || shopNo == 13) {
			buttons = 14;
		} else if (shopNo == 6 || shopNo == 9) {
			buttons = 15;
		} else if (shopNo == 7 || shopNo == 10) {
			buttons = 13;
		} else if (shopNo == 11) {
			buttons = 10;
		} else if (shopNo == 12) {
			buttons = 12;
		} else if (shopNo == 14) {
			buttons = 11;
		}
        // Makes sure the coin and diamond purchase buttons are visible while this screen is open.
        if (!Offers.instance.coinDiamondButtons.activeInHierarchy)
        {
            Offers.instance.coinDiamondButtons.SetActive(true);

        }
        // Each pass reads one row with LIMIT 1 OFFSET i, so button i corresponds to the i-th row
        // in the table's default order.
        for (int i = 0; i < buttons; i++)
        {
            // The prefab must have an Image and a Button on its root, a Text and a Localize on
            // child 0, tier icons on children 1–3, an object at child 4 that is shown at toggle 3,
            // and a marker at child 5.
            GameObject tmpPanelBack = Instantiate(Resources.Load("KitchenUpgradeButton", typeof(GameObject))) as GameObject;
            // SetParent keeps the world transform by default, so the scale is reset to 1
            // afterwards to undo any scaling inherited from the container.
            tmpPanelBack.transform.localPosition = parentForItemSelect.transform.position;
            tmpPanelBack.transform.SetParent(parentForItemSelect.transform);
            tmpPanelBack.transform.localScale = new Vector3(1f, 1f, 1f);

            //get all from current_upgrade table
            string tmpItemName = null;
            // These locals are declared inside the loop, so each button's click lambda captures
            // its own number and unlock level.
            int toggle, number = 0, tmpUnlockLevel = 0;
            if (db != null)
                dr = db.fetchFromDatabase("'Upgrade_Table' LIMIT 1 OFFSET " + i, new string[] { "Item", "FullName", "Toggle", "Number" ,"Unlock_Level"}, null);

            // The query is limited to one row, so this body runs at most once per button.
            while (dr.Read())
            {
                tmpItemName = dr.GetString(0);
                string tmp = dr.GetString(1);
                toggle = dr.GetInt16(2);
                number = dr.GetInt16(3);
                tmpUnlockLevel = dr.GetInt16(4);

                // Items at or below the player's main level get the unlocked background; the rest
                // get the locked one.
                if (tmpUnlockLevel <= dbUI.getMainLevel())
                {
                    tmpPanelBack.transform.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_2");
                } else if (tmpUnlockLevel > dbUI.getMainLevel()){
                    tmpPanelBack.transform.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_3");
                }
                // The label text and the Localize term are both set to FullName. upgradee and
                // toggle later read the term back to find the row again.
                tmpPanelBack.transform.GetChild(0).GetComponent<Text>().text = tmp;
                    // Shows the child-5 marker only when the item unlocks exactly at the current
                    // level and has no tiers bought yet.
                    if (tmpUnlockLevel == dbUI.getMainLevel()&&toggle==0)
                {
                        tmpPanelBack.transform.GetChild(5).gameObject.SetActive(true);
                    }

                tmpPanelBack.transform.GetChild(0).GetComponent<Localize>().Term = tmp;
                // All three tier icons are reset to inactive, then the first toggle of them are
                // lit. For example, toggle 2 lights icons 1 and 2 and leaves icon 3 inactive.
                for (int j = 0; j < 3; j++)
                {
                    tmpPanelBack.transform.GetChild(j + 1).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-inactive_icon");
                }
                for (int j = 0; j < toggle; j++)
                {
                    tmpPanelBack.transform.GetChild(j + 1).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
                }
                // On click, upgradedStatus fills the stats first, then buttonClick restyles the
                // list and switches panels, then the sound plays.
                tmpPanelBack.transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    upgradedStatus(tmp);
                    buttonClick(number, tmpUnlockLevel,tmp);
                    audio1.PlayOneShot(buttonPress);
                });
            }
            // Each reader is closed before the next row's query opens a new one.
            dr.Close();
            dr = null;
        }
		// Opening the first item on enable means the detail panel never shows stale values from
		// the last visit.
		parent.transform.GetChild (0).GetComponent<Button> ().onClick.Invoke ();
		//showing upgraded items
		newUpgradeCheck();

        // Copies the first item's freshly filled panel into the hierarchy widgets.
        UpdateUI()
;	}

	/// <summary>
	/// Mirrors the panel sprite, costs and item name onto the hierarchy copies. It has to run after
	/// updateButton has set those texts, which is why updateButton and OnEnable both call it at the
	/// end.
	/// </summary>
	void UpdateUI(){
				hirarchyPanelImageSprite.sprite = panelImage.sprite;
				hirarchyCoins.GetComponent<Text> ().text	 = coins.text;
				hirarchyDiamonds.GetComponent<Text>().text  = diamonds.text;
				hirarchyItemName.GetComponent<Text>().text  = itemName.text;
				// The Localize term is set too, so a localisation refresh resolves the copied name
				// from FullName rather than overwriting it.
				hirarchyItemName.GetComponent<Localize>().Term = itemName.text;
	}

	
	/// <summary>
	/// Restyles every button for a new selection. All rows go back to width 376, and the chosen row
	/// num becomes 403 wide, with the locked or unlocked detail panel chosen by tmpUnlockLevel.
	/// </summary>
	public void buttonClick(int num, int tmpUnlockLevel, string name){

		// Runs at the start, so the hierarchy copy reflects the values upgradedStatus has just
		// written.
		UpdateUI ();
		// These locals persist across loop passes, so if a query returns no row the previous row's
		// values are reused.
		int unlockLevel = 0; int toggle = 0;
		upgradeButtonDisabling (num);
		// The marker clears once the item has been viewed.
		if (parent.transform.GetChild (num).transform.GetChild (5).gameObject.activeInHierarchy) {
			parent.transform.GetChild (num).transform.GetChild (5).gameObject.SetActive (false);
		}
		// Re-reads every row because unlock level and toggle may have changed since the buttons
		// were built, for example after a purchase.
		for(int i=0; i<buttons; i++){
            if (db != null)
                dr1 = db.fetchFromDatabase("'Upgrade_Table' LIMIT 1 OFFSET " + i, new string[] { "Unlock_Level", "Toggle" }, null);
            while (dr1.Read())
            {
                unlockLevel = dr1.GetInt16(0);
                toggle = dr1.GetInt16(1);
            }

            dr1.Close();
            dr1 = null;
            
            if (unlockLevel <= dbUI.getMainLevel())
            {
                parent.transform.GetChild(i).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_2");
                parent.transform.GetChild(i).GetComponent<LayoutElement>().preferredWidth = 376;
                // A row with all three tiers bought gets its child 4 shown.
                if (toggle==3) {
                    parent.transform.GetChild(i).transform.GetChild(4).gameObject.SetActive(true);
                }
            } else if (unlockLevel > dbUI.getMainLevel())
            {
                // Locked rows get the locked background, grey label text and hidden tier icons
                // 1–3.
                parent.transform.GetChild(i).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_3");
                parent.transform.GetChild(i).GetComponent<LayoutElement>().preferredWidth = 376;
                // RGB about 0.26/0.27/0.25, a dark grey used for locked labels.
                parent.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = new Color(0.26f, 0.27f, 0.25f, 1f);
                for (int j = 1; j <= 3; j++)
                {
                    parent.transform.GetChild(i).transform.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        // The selected unlocked row gets the k-grid_1 background and the wider width, and the
        // unlocked detail panel is shown.
        if (tmpUnlockLevel <= dbUI.getMainLevel())
        {
            parent.transform.GetChild(num).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_1");
            parent.transform.GetChild(num).GetComponent<LayoutElement>().preferredWidth = 403;
            lockedPanel.SetActive(false);
            unlockedPanel.SetActive(true);

        }
        // The selected locked row shows its required level and name on the locked panel.
        if (tmpUnlockLevel > dbUI.getMainLevel())
        {
            unlockingLevel.text = tmpUnlockLevel.ToString() ;
            lockedItemName.text = name;
            // Sets the term to the raw FullName so localisation translates the locked item's name.
            lockedItemName.gameObject.GetComponent<Localize>().Term = name;
            parent.transform.GetChild(num).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-grid_3");
            parent.transform.GetChild(num).GetComponent<LayoutElement>().preferredWidth = 403;
            parent.transform.GetChild(num).GetChild(0).GetComponent<Text>().color = new Color(0.26f, 0.27f, 0.25f, 1f);
            for (int j = 1; j <= 3; j++)
            {
                parent.transform.GetChild(num).transform.GetChild(j).gameObject.SetActive(false);
            }
            unlockedPanel.SetActive(false);
            lockedPanel.SetActive(true);
        }

    }

	/// <summary>
	/// Reads the Toggle of row num and sets all five disablingUpgrade objects active while fewer
	/// than 3 tiers are bought, and inactive at 3 or more. num is used as the row offset.
	/// </summary>
	public void upgradeButtonDisabling(int num){
		int toggleNum = 0;
        if (db != null)
            dr2 = db.fetchFromDatabase("'Upgrade_Table' LIMIT 1 OFFSET " + num, new string[] { "Toggle" }, null);
        while (dr2.Read())
        {
            toggleNum = dr2.GetInt16(0);
        }
        dr2.Close();
        dr2 = null;
        // A missing row leaves toggleNum at 0, which counts as "not maxed".
        if (toggleNum<3){
			for(int i=0; i<5; i++){
				disablingUpgrade[i].SetActive(true);
			}
			
		}
		else if(toggleNum>=3){
			for(int i=0; i<5; i++){
				disablingUpgrade[i].SetActive(false);
			}
			
		}
	} 

	/// <summary>
	/// Lights the tier icons of the first 16 rows from their stored Toggle. It only sets icons
	/// active and never resets one to inactive.
	/// </summary>
	public void newUpgradeCheck(){
		string tmpupdatedItem=null;
		int tmpupdatedToggle = 0;
		for(int i=0;i<16;i++){
            if (db != null)
                dr3 = db.fetchFromDatabase("'Upgrade_Table' LIMIT 1 OFFSET " + i, new string[] { "Item", "Toggle" }, null);
            
            while (dr3.Read())
            {
                tmpupdatedItem = dr3.GetString(0);
                tmpupdatedToggle = dr3.GetInt16(1);
                for (int j = 0; j < tmpupdatedToggle; j++)
                {
                    parent.transform.GetChild(i).transform.GetChild(j + 1).GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
                }
            }
            dr3.Close();
            dr3 = null;
        }

	}

	/// <summary>
	/// Entry point for UI events. It takes the FullName from the given object's Localize term and
	/// shows that item's status.
	/// </summary>
	public void upgradee(GameObject text){
		string tmpItemName = text.GetComponent<Localize>().Term;
		audio1.PlayOneShot (buttonPress);
		upgradedStatus (tmpItemName);
	}

	/// <summary>
	/// Looks up the row by FullName to get the Item key, the active tier code and the row Number.
	/// It hides all three stat rows, lets updateButton show the relevant ones, then refreshes the
	/// upgrade controls using Number as the row offset.
	/// </summary>
	public void upgradedStatus(string name1){
		int itemNo = 0;
        if (db != null)
            dr4 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Item", "Active_Item", "Number" }, "FullName='" + escapeQuotes(name1) + "'");
		// If no row matches, item and code keep their values from the previous selection.
		while(dr4.Read()){
			item = dr4.GetString(0);
			code = dr4.GetString(1);
			itemNo = dr4.GetInt16 (2);

		}
		dr4.Close();
		dr4 = null;
		// Starting from all three hidden means only the branches in updateButton that activate a
		// row make it visible.
		price.SetActive (false);
		PortionAtOnce.SetActive (false);
		preparationTime.SetActive (false);
		updateButton (item, code);
		upgradeButtonDisabling (itemNo);

	}

	/// <summary>
	/// Returns the Price of the given Ingredient_Id, or 0 when no row has a non-null price. If
	/// several rows match, the last one read wins.
	/// </summary>
	public int gettingPrice(string code){
		int tmpPrice=0;
        if (db != null)
            dr5 = db.fetchFromDatabase("'Items_Table'", new string[] { "Price" }, "Ingredient_Id='"+escapeQuotes(code)+"'AND Price IS NOT NULL");
        while (dr5.Read())
        {
            tmpPrice = dr5.GetInt16(0);
        }
        dr5.Close();
        dr5 = null;
        return tmpPrice;
	}

	/// <summary>
	/// Returns the Preparation_Time of the given Ingredient_Id, or 0 when none is set.
	/// </summary>
	public int gettingTime(string code){
		int tmpTime=0;
        if (db != null)
            dr6 = db.fetchFromDatabase("'Items_Table'", new string[] { "Preparation_Time" }, "Ingredient_Id='" + escapeQuotes(code) + "'AND Preparation_Time IS NOT NULL");
        while (dr6.Read())
        {
            tmpTime = dr6.GetInt16(0);
        }
        dr6.Close();
        dr6 = null;
        return tmpTime;
	}

	/// <summary>
	/// Returns the Portion_At_Once of the given Ingredient_Id, or 0 when none is set.
	/// </summary>
	public int gettingPortionAtOnce(string code){
		int tmpPortionAtOnce=0;
        if (db != null)
            dr7 = db.fetchFromDatabase("'Items_Table'", new string[] { "Portion_At_Once" }, "Ingredient_Id='" + escapeQuotes(code) + "'AND Portion_At_Once IS NOT NULL");
        while (dr7.Read())
        {
            tmpPortionAtOnce = dr7.GetInt16(0);
        }
        dr7.Close();
        dr7 = null;
        return tmpPortionAtOnce;
	}

	/// <summary>
	/// Fills the detail panel for the active tier code. It reads the cost and image, shows the
	/// current price, time and portion, derives the next tier's Ingredient_Id from the code, shows
	/// that tier's values, and loads the panel sprite from the current shop's bundle.
	/// </summary>
	public void updateButton(string item, string code){
        if (db != null)
            dr8 = db.fetchFromDatabase("'Items_Table'", new string[] { "Coins_For_Upgrade", "Diamonds_For_Upgrade", "Image_Name" }, "Ingredient_Id='" + escapeQuotes(code) + "'");
        while (dr8.Read())
        {
            // Cost and image come from the active tier's Items_Table row. With no match, the
            // previous item's values stay in these fields.
            coin = dr8.GetInt32(0);
            diamond = dr8.GetInt32(1);
            imageName = dr8.GetString(2);
        }
        dr8.Close();
        dr8 = null;
        price0 = gettingPrice(code);
		price0Text.text = price0.ToString ();
		time0 = gettingTime (code);
		time0Text.text = time0.ToString ();
		portion0 = gettingPortionAtOnce (code);
		portion0Text.text = portion0.ToString ();

		// A zero value hides its row. Only price is reactivated unconditionally; time and portion
		// appear only in the combinations handled below.
		if (price0 == 0) {
			price.SetActive (false);
		}
		if(time0==0)   {
			preparationTime.SetActive (false);
		}
		if(portion0==0){
			PortionAtOnce.SetActive (false);
		}
		if (price0 != 0) {
			price.SetActive (true);
		}
		//If price == 0 and time != 0 and portion != 0
		if(price0 == 0 && time0 != 0 && portion0 != 0){
			PortionAtOnce.SetActive (true);
			// Moving the portion row fills the gap left by the hidden price row.
			PortionAtOnce.transform.position = price.transform.position;
			preparationTime.SetActive (true);
		}
		//If price != 0 and time != 0 and portion == 0
		else if(price0 != 0 && time0 != 0 && portion0 == 0){
			price.SetActive (true);
			preparationTime.SetActive (true);
		}
		//If price != 0 and time == 0 and portion != 0
		else if(price0 != 0 && time0 == 0 && portion0 != 0){
			// With no time, the portion row takes the time row's slot below the price.
			price.SetActive (true);
			PortionAtOnce.SetActive (true);
			PortionAtOnce.transform.position = preparationTime.transform.position;
		}
		//If price == 0 and time == 0 and portion != 0
		else if(price0 == 0 && time0 == 0 && portion0 != 0){
			// When only the portion is non-zero, it moves up into the price slot.
			PortionAtOnce.SetActive (true);
			PortionAtOnce.transform.position = price.transform.position;
		}



		// Splits the tier code at its first digit. For example, "XY2" gives prefix "XY" and number
		// "2", so the next tier id becomes "XY3".
		Match match = Regex.Match(code, @"\d");
		string prefix=null, unlockNum=null;
		if (match.Success) {
			int index = match.Index;
			prefix = code.Substring (0, index);
			unlockNum = code.Substring (index);
		}
		

		string tmpName = prefix + (int.Parse(unlockNum)+1);

		// The next tier's price is shown first, and the time text is reset to 0.
		price1 = gettingPrice (tmpName);
		price1Text.text = price1.ToString ();
		time1Text.text = zero.ToString();

		// Next-tier time and portion are read only when that tier has no price. Otherwise
		// portion1Text keeps whatever it showed before.
		if (price1 == 0) {
			time1 = gettingTime (tmpName);
			time1Text.text = time1.ToString ();

			portion1 = gettingPortionAtOnce (tmpName);
			portion1Text.text = portion1.ToString ();
		}
		// Display name is read back by the Item key taken from Upgrade_Table.
		string updateName=null;
        if (db != null)
            dr9 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "FullName" }, "Item='" + escapeQuotes(item) + "'");
        while (dr9.Read())
        {
            updateName = dr9.GetString(0);

        }
        dr9.Close();
        dr9 = null;
        coins.text = coin.ToString ();
		diamonds.text = diamond.ToString ();
		itemName.text = updateName;

        // Shop numbers start at 1 and the bundle array at 0, so shop 1 loads from bundle[0].
        if (db != null)
            panelImage.GetComponent<Image>().sprite = AssetBundleManager.bundleManagerInstance.bundle[shopNo - 1].LoadAsset<Sprite>(imageName);
        UpdateUI ();
	}

	/// <summary>
	/// Stores the coin cost shown in the given Text for toggle and InsufficientCoinsDiamondsCheck.
	/// int.Parse throws on non-numeric text.
	/// </summary>
	public void totalCoinsCheck(GameObject coins){
		tempCoins  = int.Parse(coins.GetComponent<Text>().text);
	}

	/// <summary>
	/// Stores the diamond cost shown in the given Text in the same way.
	/// </summary>
	public void totalDiamondsCheck(GameObject diamonds){
		tempDiamonds = int.Parse(diamonds.GetComponent<Text> ().text);
	}

	/// <summary>
	/// Compares the stored costs with the saved balances and opens a purchase screen. Coins are
	/// checked first, so when both are short only the coin screen opens.
	/// </summary>
	public void InsufficientCoinsDiamondsCheck(){
		// PlayerPrefs returns 0 for a missing key, so a fresh player has zero balances.
		tmpDiamond = PlayerPrefs.GetInt ("CFTotalDiamonds");
		tmpCoin = PlayerPrefs.GetInt ("CFTotalCoins");
		if (tempCoins > tmpCoin) {
			Offers.instance.CoinScreenClick ();
		} else if(tempDiamonds>tmpDiamond){
			Offers.instance.DiamondScreenClick ();
		}

	}

	/// <summary>
	/// Buys the next tier of the item whose FullName is in the given object's Localize term. It
	/// needs tempCoins and tempDiamonds set beforehand by the check methods.
	/// </summary>
	public void toggle(GameObject itemName){
        //this kitchen shop upgrade toggle is for the toggle value is retrieved from database.
        string tmpItemName = itemName.GetComponent<Localize>().Term;
        // Holds the row's Number, which is read but not used afterwards in this method.
        int tmpItemNum = 0;
        if (db != null)
            dr11 = db.fetchFromDatabase("'Upgrade_Table'", new string[] { "Toggle", "Number" }, "FullName='" + escapeQuotes(tmpItemName) + "'");
        while (dr11.Read())
        {
            // If no row matches, itemToggle keeps the tier from the previous purchase.
            itemToggle = dr11.GetInt32(0);
            tmpItemNum = dr11.GetInt16(1);
        }
        dr11.Close();
        dr11 = null;

        //gets the number of diamonds and coins in player prefs
        tmpDiamond = PlayerPrefs.GetInt("CFTotalDiamonds");
		// Balances are read fresh here rather than from earlier fields, so a purchase made
		// elsewhere is taken into account.
		tmpCoin = PlayerPrefs.GetInt ("CFTotalCoins");

		//in this kitchen sop upgrade buttons there is price as coins and diamonds, so below if block is used to check whether 
		//cost level is okay to purchase the upgrade from this shop
		if (tmpCoin >= tempCoins && tmpDiamond >= tempDiamonds) {

            //reducing the pricing from diamond and coins shop
            if (itemToggle < 3)
            {
                if (tmpDiamond >= tempDiamonds)
                {
                    // Deduction happens only while fewer than 3 tiers are bought. For example, 500
                    // coins against a cost of 120 stores 380. At tier 3 nothing is charged.
                    updateDiamonds = tmpDiamond - tempDiamonds;
                    PlayerPrefs.SetInt("CFTotalDiamonds", updateDiamonds);
                }
                if (tmpCoin >= tempCoins)
                {
                    updateCoins = tmpCoin - tempCoins;
                    PlayerPrefs.SetInt("CFTotalCoins", updateCoins);
                }
            }
            //done reducing the prices

			if (PlayerPrefs.GetInt ("StateSelected") == 1) {
                // Each shop branch maps a FullName to its button index, a Current_Items_Table
                // column with "=", and four quoted tier codes ending in 0–3. Machines go through
                // updatingMachinesToDatabase; ingredients go through updatingItemsToDatabase,
                // which also rewrites Ingredient_Table. A name with no matching branch changes
                // nothing but is still logged.
                shopName = "Fastfood";
                if (tmpItemName == "Cola Dispenser") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "ColaMachine=", "'CM0'","'CM1'","'CM2'","'CM3'");

				} else if (tmpItemName == "Cola") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Cola=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Burger Fry Pan") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "BurgerPan=", "'BP0'","'BP1'","'BP2'","'BP3'");

				} else if (tmpItemName == "Burger Patties") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "Meat=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Burger Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "BurgerTable=", "'BT0'","'BT1'","'BT2'","'BT3'");

				} else if (tmpItemName == "Burger Buns") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Burger=", "'B0'","'B1'","'B2'","'B3'");

				} else if (tmpItemName == "Omlette Grill Pan") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "HotDogPan=", "'HP0'","'HP1'","'HP2'","'HP3'");

				} else if (tmpItemName == "Bread Omlette Table Top") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "HotDogTable=", "'HT0'","'HT1'","'HT2'","'HT3'");

				} else if (tmpItemName == "Bread") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "HotDogBun=", "'H0'","'H1'","'H2'","'H3'");

				} else if (tmpItemName == "Eggs") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "HotDogChicken=", "'D0'","'D1'","'D2'","'D3'");

				} else if (tmpItemName == "Noodles") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Noodles=", "'N0'","'N1'","'N2'","'N3'");

				} else if (tmpItemName == "Noodles Table Top") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "NoodlesTable=", "'NT0'","'NT1'","'NT2'","'NT3'");

				} else if (tmpItemName == "Sauce") {
					updatingMachinesToDatabase (itemToggle, 12, tmpItemName, "Sauce=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Leaf") {
					// The plate column moves to the same tier as the ingredient, because both
					// calls receive the same itemToggle. Buying from tier 0 sets the plate to its
					// tier-1 code.
					updatingPlateToDatabase (itemToggle, "LeafPlate=","'LP1'","'LP2'","'LP3'");
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "Leaf=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Tomato") {
					updatingPlateToDatabase (itemToggle, "TomatoPlate=","'TP1'","'TP2'","'TP3'");
					updatingItemsToDatabase (itemToggle, 14, tmpItemName, "Tomato=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "PopCorn Fryer") {
					updatingMachinesToDatabase (itemToggle, 15, tmpItemName, "PopCornMachine=", "'PM0'","'PM1'","'PM2'","'PM3'");

				} else if (tmpItemName == "PopCorn") {
					updatingItemsToDatabase (itemToggle, 16, tmpItemName, "PopCorn=", "'P0'","'P1'","'P2'","'P3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 2) {
                // The button index passed to each helper must match the item's row position in
                // Upgrade_Table for this shop, or the wrong button's icons change.
                shopName = "Seafood";
                if (tmpItemName == "Juice Dispenser") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "JuiceDispenser=", "'JD0'","'JD1'","'JD2'","'JD3'");

				} else if (tmpItemName == "Mango Juice") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Juice=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Fish Pot") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "FishPot=", "'FP0'","'FP1'","'FP2'","'FP3'");

				} else if (tmpItemName == "Fish") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "Fish=", "'F0'","'F1'","'F2'","'F3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Lemon") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Lemon=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Parsley") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Parsley=", "'K0'","'K1'","'K2'","'K3'");

				} else if (tmpItemName == "Prawn Pot") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "PrawnPot=", "'PP0'","'PP1'","'PP2'","'PP3'");

				} else if (tmpItemName == "Prawn") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Prawn=", "'P0'","'P1'","'P2'","'P3'");

				} else if (tmpItemName == "Soup Stove") {
					updatingMachinesToDatabase (itemToggle, 9, tmpItemName, "SoupStove=", "'SS0'","'SS1'","'SS2'","'SS3'");

				} else if (tmpItemName == "Soup") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Soup=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Crab Pot") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "CrabPot=", "'CP0'","'CP1'","'CP2'","'CP3'");

				} else if (tmpItemName == "Crab") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Crab=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Sauce") {
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "Sauce=", "'U0'","'U1'","'U2'","'U3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 3) {
                shopName = "Chinesefood";
                if (tmpItemName == "Tea Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "TeaMachine=", "'TM0'","'TM1'","'TM2'","'TM3'");

				} else if (tmpItemName == "Tea") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Tea=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "Chicken") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Chicken=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Chicken Fry Pan") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "ChickenPan=", "'CP0'","'CP1'","'CP2'","'CP3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Leaf=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Vegetable Salad") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Onion=", "'O0'","'O1'","'O2'","'O3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "SpringRoll") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "SpringRoll=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "SpringRoll Fry Pan") {
					updatingMachinesToDatabase (itemToggle, 8, tmpItemName, "SpringRollPan=", "'SP0'","'SP1'","'SP2'","'SP3'");

				} else if (tmpItemName == "Sauce") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Sauce=", "'A0'","'A1'","'A2'","'A3'");

				} else if (tmpItemName == "Momos") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Momos=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Momos Fry Pan") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "MomosPan=", "'MP0'","'MP1'","'MP2'","'MP3'");

				} else if (tmpItemName == "Soup") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Soup=", "'U0'","'U1'","'U2'","'U3'");

				} else if (tmpItemName == "Soup Stove") {
					updatingMachinesToDatabase (itemToggle, 13, tmpItemName, "SoupStove=", "'SS0'","'SS1'","'SS2'","'SS3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 4) {
                shopName = "Barbecuefood";
                if (tmpItemName == "Ice Cream Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "IceCreamMachine=", "'IM0'","'IM1'","'IM2'","'IM3'");

				} else if (tmpItemName == "Ice Cream") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "IceCream=", "'I0'","'I1'","'I2'","'I3'");

				} else if (tmpItemName == "Fish") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Fish=", "'F0'","'F1'","'F2'","'F3'");

				} else if (tmpItemName == "Fish Frying Grill") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "FishPan=", "'FP0'","'FP1'","'FP2'","'FP3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Leaf=", "'K0'","'K1'","'K2'","'K3'");

				} else if (tmpItemName == "Lemon") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Lemon=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Veggies") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Veggies=", "'V0'","'V1'","'V2'","'V3'");

				} else if (tmpItemName == "Veggies Frying Grill") {
					updatingMachinesToDatabase (itemToggle, 8, tmpItemName, "VeggiesPan=", "'VP0'","'VP1'","'VP2'","'VP3'");

				} else if (tmpItemName == "Sauce") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Sauce=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Chicken") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Chicken=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Chicken Frying Grill") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "ChickenPan=", "'CP0'","'CP1'","'CP2'","'CP3'");

				} else if (tmpItemName == "Juice") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Juice=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Juice Machine") {
					updatingMachinesToDatabase (itemToggle, 13, tmpItemName, "JuiceMachine=", "'JM0'","'JM1'","'JM2'","'JM3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 5) {
                shopName = "Pizzafood";
                if (tmpItemName == "Cola Dispenser") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "ColaDispenser=", "'CM0'","'CM1'","'CM2'","'CM3'");

                } else if (tmpItemName == "Cola") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Cola=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Pizza Grill") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "PizzaGrill=", "'PG0'","'PG1'","'PG2'","'PG3'");

				} else if (tmpItemName == "Pizza Base") {
					// This shop's base is routed through the machine helper, so its codes are not
					// replaced in Ingredient_Table.
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "PizzaBase=", "'B0'","'B1'","'B2'","'B3'");

				} else if (tmpItemName == "Pizza Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "PizzaTableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Chocolate Cheese") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "ChocolateCheese=", "'H0'","'H1'","'H2'","'H3'");

				} else if (tmpItemName == "Strawberry") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Strawberry=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Kiwi") {
                    updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Olives=","'O0'","'O1'","'O2'","'O3'");

				} else if (tmpItemName == "Yellow Cheese") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "YellowCheese=", "'Y0'","'Y1'","'Y2'","'Y3'");

				} else if (tmpItemName == "Mushroom") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Mushroom=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "White Cheese") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "WhiteCheese=", "'W0'","'W1'","'W2'","'W3'");

				} else if (tmpItemName == "Pepperoni") {
					updatingItemsToDatabase (itemToggle, 11, tmpItemName, "Pepperoni=", "'P0'","'P1'","'P2'","'P3'");

				} else if (tmpItemName == "French Fryer") {
					updatingMachinesToDatabase (itemToggle, 12, tmpItemName, "FrenchFryer=", "'FF0'","'FF1'","'FF2'","'FF3'");

				} else if (tmpItemName == "French Fries") {
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "FrenchFries=", "'F0'","'F1'","'F2'","'F3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 6) {
                shopName = "Indianfood";
                if (tmpItemName == "Coffee Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "CoffeeMachine=", "'CM0'","'CM1'","'CM2'","'CM3'");

				} else if (tmpItemName == "Coffee") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Coffee=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Dosa Pan") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "DosaPan=", "'DP0'","'DP1'","'DP2'","'DP3'");

                } else if (tmpItemName == "Dosa Batter") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "DosaBatter=", "'D0'","'D1'","'D2'","'D3'");

				} else if (tmpItemName == "Table Top") {
                    updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Chutney") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Chutney=", "'H0'","'H1'","'H2'","'H3'");

				} else if (tmpItemName == "Sambar") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Sambar=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Poori Pan") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "PooriPan=", "'PP0'","'PP1'","'PP2'","'PP3'");

				} else if (tmpItemName == "Poori Dough") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Poori=", "'P0'","'P1'","'P2'","'P3'");

				} else if (tmpItemName == "Curry") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Curry=", "'U0'","'U1'","'U2'","'U3'");

				} else if (tmpItemName == "Potato Masala") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Masala=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Egg") {
					updatingItemsToDatabase (itemToggle, 11, tmpItemName, "Egg=", "'E0'","'E1'","'E2'","'E3'");

				} else if (tmpItemName == "Onion") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Onion=", "'O0'","'O1'","'O2'","'O3'");

				} else if (tmpItemName == "Idly Machine") {
					updatingMachinesToDatabase (itemToggle, 13, tmpItemName, "IdlyMachine=", "'IM0'","'IM1'","'IM2'","'IM3'");

				} else if (tmpItemName == "Idly") {
					updatingItemsToDatabase (itemToggle, 14, tmpItemName, "Idly=", "'I0'","'I1'","'I2'","'I3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 7) {
                shopName = "USAfood";
                if (tmpItemName == "Coffee Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "CoffeeMachine=", "'CM0'","'CM1'","'CM2'","'CM3'");

				} else if (tmpItemName == "Coffee") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Coffee=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "PanCake Pan") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "PanCakePan=", "'PP0'","'PP1'","'PP2'","'PP3'");

				} else if (tmpItemName == "PanCake") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "PanCake=", "'P0'","'P1'","'P2'","'P3'");

				} else if (tmpItemName == "Blueberry") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Blueberry=", "'B0'","'B1'","'B2'","'B3'");

                } else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 5, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Butter") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Butter=", "'U0'","'U1'","'U2'","'U3'");

				} else if (tmpItemName == "Strawberry") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Strawberry=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Scrumbled Egg Pan") {
					updatingMachinesToDatabase (itemToggle, 8, tmpItemName, "EggPan=", "'EP0'","'EP1'","'EP2'","'EP3'");

				} else if (tmpItemName == "Scrumbled Egg") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Egg=", "'E0'","'E1'","'E2'","'E3'");

				} else if (tmpItemName == "Kiwi") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Tomato=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "Donut Machine") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "DonutMachine=", "'DM0'","'DM1'","'DM2'","'DM3'");

				} else if (tmpItemName == "Donut") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Donut=", "'D0'","'D1'","'D2'","'D3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 8) {
                shopName = "Sushifood";
                if (tmpItemName == "Milk Shake Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "MilkShakeMachine=", "'JM0'","'JM1'","'JM2'","'JM3'");

				} else if (tmpItemName == "Fruits") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Fruits=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Rice Cooker") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "RiceCooker=", "'RC0'","'RC1'","'RC2'","'RC3'");

				} else if (tmpItemName == "Rice") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "Rice=", "'R0'","'R1'","'R2'","'R3'");

				} else if (tmpItemName == "Seaweed") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Seaweed=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Fish") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Fish=", "'F0'","'F1'","'F2'","'F3'");

                } else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Soy Sauce") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "SoySauce=", "'U0'","'U1'","'U2'","'U3'");

				} else if (tmpItemName == "Soup Machine") {
					updatingMachinesToDatabase (itemToggle, 8, tmpItemName, "SoupMachine=", "'SM0'","'SM1'","'SM2'","'SM3'");

				} else if (tmpItemName == "Miso Soup") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "MisoSoup=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Noodles Machine") {
					updatingMachinesToDatabase (itemToggle, 10, tmpItemName, "NoodlesMachine=", "'NM0'","'NM1'","'NM2'","'NM3'");

				} else if (tmpItemName == "Noodles") {
					updatingItemsToDatabase (itemToggle, 11, tmpItemName, "Noodles=", "'N0'","'N1'","'N2'","'N3'");

				} else if (tmpItemName == "Pork") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Pork=", "'P0'","'P1'","'P2'","'P3'");

				} else if (tmpItemName == "Sushi Fillings") {
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "Vegetables=", "'V0'","'V1'","'V2'","'V3'");

				} else if (tmpItemName == "Egg") {
					updatingItemsToDatabase (itemToggle, 14, tmpItemName, "Egg=", "'E0'","'E1'","'E2'","'E3'");

				} else if (tmpItemName == "Ginger") {
					updatingItemsToDatabase (itemToggle, 15, tmpItemName, "Ginger=", "'G0'","'G1'","'G2'","'G3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 16, tmpItemName, "Leaf=", "'L0'","'L1'","'L2'","'L3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 9) {
                shopName = "Chocolatefood";
                if (tmpItemName == "Juice") {
					updatingItemsToDatabase (itemToggle, 0, tmpItemName, "Juice=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Juice Machine") {
					updatingMachinesToDatabase (itemToggle, 1, tmpItemName, "JuiceMachine=", "'JM0'","'JM1'","'JM2'","'JM3'");

				} else if (tmpItemName == "Butter") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Butter=", "'B0'","'B1'","'B2'","'B3'");

				} else if (tmpItemName == "Sugar") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "Sugar=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Choco Powder") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "ChocoPowder=", "'H0'","'H1'","'H2'","'H3'");

				} else if (tmpItemName == "Chocolate Pan") {
					updatingMachinesToDatabase (itemToggle, 5, tmpItemName, "ChocolatePan=", "'HP0'","'HP1'","'HP2'","'HP3'");

				} else if (tmpItemName == "Freezer") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "Freezer=", "'FR0'","'FR1'","'FR2'","'FR3'");

                } else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Strawberry") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Strawberry=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "Gelatin") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Gelatin=", "'G0'","'G1'","'G2'","'G3'");

				} else if (tmpItemName == "Colors") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Colors=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Candy Pan") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "CandyPan=", "'CP0'","'CP1'","'CP2'","'CP3'");

				} else if (tmpItemName == "Kiwi") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Kiwi=", "'K0'","'K1'","'K2'","'K3'");

				} else if (tmpItemName == "Cotton Candy") {
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "CottonCandy=", "'N0'","'N1'","'N2'","'N3'");

				} else if (tmpItemName == "Cotton Candy Machine") {
					updatingMachinesToDatabase (itemToggle, 14, tmpItemName, "CottonCandyMachine=", "'NM0'","'NM1'","'NM2'","'NM3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 10) {
                shopName = "Tribalfood";
                if (tmpItemName == "Butter Milk Pot") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "ButterMilkPot=", "'BP0'","'BP1'","'BP2'","'BP3'");

				} else if (tmpItemName == "Butter Milk") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "ButterMilk=", "'B0'","'B1'","'B2'","'B3'");

				} else if (tmpItemName == "Fish") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Fish=", "'F0'","'F1'","'F2'","'F3'");

				} else if (tmpItemName == "Fish Grill") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "FishGrill=", "'FG0'","'FG1'","'FG2'","'FG3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Lemon") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Lemon=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Coconut Bunch") {
					updatingMachinesToDatabase (itemToggle, 6, tmpItemName, "CoconutBunch=", "'OB0'","'OB1'","'OB2'","'OB3'");

				} else if (tmpItemName == "Coconut") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Coconut=", "'O0'","'O1'","'O2'","'O3'");

				} else if (tmpItemName == "Chicken") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Chicken=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Chicken Grill") {
					updatingMachinesToDatabase (itemToggle, 9, tmpItemName, "ChickenGrill=", "'CG0'","'CG1'","'CG2'","'CG3'");

				} else if (tmpItemName == "Green Chilli") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "GreenChilli=", "'G0'","'G1'","'G2'","'G3'");

				} else if (tmpItemName == "Bamboo Rice") {
					updatingItemsToDatabase (itemToggle, 11, tmpItemName, "BambooRice=", "'R0'","'R1'","'R2'","'R3'");

				} else if (tmpItemName == "Bamboo Rice Pot") {
					updatingMachinesToDatabase (itemToggle, 12, tmpItemName, "BambooRicePot=", "'RP0'","'RP1'","'RP2'","'RP3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 11) {
                shopName = "Saladfood";
                if (tmpItemName == "Juice Machine") {
					// The machine helper sets Active_Item, the column and Toggle. This branch then
					// also replaces the code in Item1–Item4 itself. For example, from tier 0 the
					// helper writes Toggle 1, itemToggle is incremented to 1, and Toggle is
					// written again as 1.
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "JuiceMachine=", "'J0'","'J1'","'J2'","'J3'");
					if (itemToggle == 0) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'J0'","'J1')" } , " 1  =  1 ");
						}
						itemToggle++;
					} else if (itemToggle == 1) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'J1'","'J2')" } , " 1  =  1 ");
						}
						itemToggle++;
					} else if (itemToggle == 2) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'J2'","'J3')" } , " 1  =  1 ");
						}
						itemToggle++;
					}
					// Rewrites Toggle with the incremented itemToggle, which matches the value the
					// helper already stored for tiers 0–2.
					db.updateFieldstoDatabse (" Upgrade_Table ", new string[]{ "Toggle=" + itemToggle} , "FullName='" + escapeQuotes(tmpItemName) + "'");

				} else if (tmpItemName == "Mango") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Mango=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Strawberry") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Strawberry=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Tomato") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Tomato=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Leaf=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Cheese") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Cheese=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "Capsicum") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Capsicum=", "'A0'","'A1'","'A2'","'A3'");

				} else if (tmpItemName == "Kiwi") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Kiwi=", "'K0'","'K1'","'K2'","'K3'");

				} else if (tmpItemName == "Cucumber") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Cucumber=", "'U0'","'U1'","'U2'","'U3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 12) {
                shopName = "Snowfood";
                if (tmpItemName == "Tea Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "TeaMachine=", "'JM0'","'JM1'","'JM2'","'JM3'");

				} else if (tmpItemName == "Tea") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Tea=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Meat") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "Meat=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Meat Grill") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "MeatGrill=", "'MG0'","'MG1'","'MG2'","'MG3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Leaf=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Tomato") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Tomato=", "'T0'","'T1'","'T2'","'T3'");

				} else if (tmpItemName == "Soup Bowl") {
					updatingItemsToDatabase (itemToggle, 7, tmpItemName, "Soup=", "'S0'","'S1'","'S2'","'S3'");

				} else if (tmpItemName == "Soup Vessel") {
					// The vessel is routed through the item helper, so its SV codes are also
					// rewritten in Ingredient_Table.
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "SoupVessel=", "'SV0'","'SV1'","'SV2'","'SV3'");

				} else if (tmpItemName == "Lemon") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Lemon=", "'N0'","'N1'","'N2'","'N3'");

				} else if (tmpItemName == "Sweater") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Sweater=", "'W0'","'W1'","'W2'","'W3'");

				} else if (tmpItemName == "Sewing Machine") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "SewingMachine=", "'SM0'","'SM1'","'SM2'","'SM3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 13) {
                shopName = "Beachfood";
                if (tmpItemName == "Juice Machine") {
					// Same extra Ingredient_Table rewrite as the salad shop's juice machine, using
					// JV codes.
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "JuiceMachine=", "'JV0'","'JV1'","'JV2'","'JV3'");
					if (itemToggle == 0) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'JV0'","'JV1')" } , " 1  =  1 ");
						}
						itemToggle++;
					} else if (itemToggle == 1) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'JV1'","'JV2')" } , " 1  =  1 ");
						}
						itemToggle++;
					} else if (itemToggle == 2) {
						for (int i = 1; i <= 4; i++) {
							db.updateFieldstoDatabse (" Ingredient_Table ", new string[]{ "Item" + i + "=replace(Item" + i + ",'JV2'","'JV3')" } , " 1  =  1 ");
						}
						itemToggle++;
					}
					db.updateFieldstoDatabse (" Upgrade_Table ", new string[]{ "Toggle=" + itemToggle }, "FullName='" + escapeQuotes(tmpItemName) + "'");

				} else if (tmpItemName == "Juice") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Juice=", "'J0'","'J1'","'J2'","'J3'");

				} else if (tmpItemName == "Lobster Grill") {
					updatingMachinesToDatabase (itemToggle, 2, tmpItemName, "LobsterGrill=", "'LG0'","'LG1'","'LG2'","'LG3'");

				} else if (tmpItemName == "Lobster") {
					updatingItemsToDatabase (itemToggle, 3, tmpItemName, "Lobster=", "'L0'","'L1'","'L2'","'L3'");

				} else if (tmpItemName == "Table Top") {
					updatingMachinesToDatabase (itemToggle, 4, tmpItemName, "TableTop=", "'TT0'","'TT1'","'TT2'","'TT3'");

				} else if (tmpItemName == "Leaf") {
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "Leaf=", "'E0'","'E1'","'E2'","'E3'");

				} else if (tmpItemName == "Lemon") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "Lemon=", "'M0'","'M1'","'M2'","'M3'");

				} else if (tmpItemName == "Octopus Grill") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "OctopusGrill=", "'OG0'","'OG1'","'OG2'","'OG3'");

				} else if (tmpItemName == "Octopus") {
					updatingItemsToDatabase (itemToggle, 8, tmpItemName, "Octopus=", "'O0'","'O1'","'O2'","'O3'");

				} else if (tmpItemName == "Balls") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Balls=", "'A0'","'A1'","'A2'","'A3'");

				} else if (tmpItemName == "Tomato") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Tomato=", "'B0'","'B1'","'B2'","'B3'");

				} else if (tmpItemName == "Corn Grill") {
					updatingMachinesToDatabase (itemToggle, 11, tmpItemName, "CornGrill=", "'CG0'","'CG1'","'CG2'","'CG3'");

				} else if (tmpItemName == "Corn") {
					updatingItemsToDatabase (itemToggle, 12, tmpItemName, "Corn=", "'C0'","'C1'","'C2'","'C3'");

				} else if (tmpItemName == "T-Shirts") {
					updatingItemsToDatabase (itemToggle, 13, tmpItemName, "Tshirts=", "'T0'","'T1'","'T2'","'T3'");

				}
			} else if (PlayerPrefs.GetInt ("StateSelected") == 14) {
                shopName = "IceCreamfood";
                if (tmpItemName == "Coffee Machine") {
					updatingMachinesToDatabase (itemToggle, 0, tmpItemName, "CoffeeMachine=", "'JM0'", "'JM1'", "'JM2'", "'JM3'");

				} else if (tmpItemName == "Coffee") {
					updatingItemsToDatabase (itemToggle, 1, tmpItemName, "Coffee=", "'J0'", "'J1'", "'J2'", "'J3'");

				} else if (tmpItemName == "Strawberry Cream") {
					updatingItemsToDatabase (itemToggle, 2, tmpItemName, "PinkCream=", "'P0'", "'P1'", "'P2'", "'P3'");

				} else if (tmpItemName == "Glass Cup Table Top") {
					updatingMachinesToDatabase (itemToggle, 3, tmpItemName, "GlassCupTableTop=", "'GT0'", "'GT1'", "'GT2'", "'GT3'");

				} else if (tmpItemName == "Fruits") {
					updatingItemsToDatabase (itemToggle, 4, tmpItemName, "Fruits=", "'F0'", "'F1'", "'F2'", "'F3'");

				} else if (tmpItemName == "Hot Chocolate Machine") {
					// This machine is routed through the item helper, so its codes are replaced in
					// Ingredient_Table like an ingredient's.
					updatingItemsToDatabase (itemToggle, 5, tmpItemName, "HotChocolateMachine=", "'H0'", "'H1'", "'H2'", "'H3'");

				} else if (tmpItemName == "Pista Cream") {
					updatingItemsToDatabase (itemToggle, 6, tmpItemName, "GreenCream=", "'G0'", "'G1'", "'G2'", "'G3'");

				} else if (tmpItemName == "Paper Cup Table Top") {
					updatingMachinesToDatabase (itemToggle, 7, tmpItemName, "PaperCupTableTop=", "'PT0'", "'PT1'", "'PT2'", "'PT3'");

				} else if (tmpItemName == "Cone Machine") {
					updatingMachinesToDatabase (itemToggle, 8, tmpItemName, "ConeMachine=", "'CM0'", "'CM1'", "'CM2'", "'CM3'");

				} else if (tmpItemName == "Cone") {
					updatingItemsToDatabase (itemToggle, 9, tmpItemName, "Cone=", "'C0'", "'C1'", "'C2'", "'C3'");

				} else if (tmpItemName == "Sprinkles") {
					updatingItemsToDatabase (itemToggle, 10, tmpItemName, "Sprinkles=", "'S0'", "'S1'", "'S2'", "'S3'");

				}
			}

            // For most items itemToggle is still the tier held before the purchase, so buying from
            // tier 1 logs a count of 2. The juice-machine branches of shops 11 and 13 have already
            // incremented itemToggle, so the same purchase logs 3 there.
            AnalyticsKitchenUpgrade(shopName, tmpItemName, itemToggle + 1);

        } else if (tmpCoin < tempCoins || tmpDiamond < tempDiamonds)
        {
            // Shown when either balance is below its cost; nothing is deducted or written.
            insufficientCoinsOrDiamonds.SetActive(true);
        }
	}

    /// <summary>
    /// Logs a select_content event carrying the shop, item and count. The count is cast to long for
    /// the analytics parameter.
    /// </summary>
    public void AnalyticsKitchenUpgrade(string shopname, string itemname, int count )
    {
        // Parameter names are snake_case keys; dashboards that read them depend on these exact
        // strings.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventSelectContent,
            new Firebase.Analytics.Parameter("shop_name", (shopname)),
            new Firebase.Analytics.Parameter("item_name", (itemname)),
            new Firebase.Analytics.Parameter("count", (long)count)
            );
    }

    /// <summary>
    /// cond is the item's current tier, childNum its button index, temp its FullName, and itemName
    /// the Current_Items_Table column followed by "=". a1–a3 are the quoted tier-1 to tier-3 codes.
    /// Tier cond+1 is applied and Toggle becomes cond+1. At cond 3 or more only Toggle is rewritten
    /// with the same value.
    /// </summary>
    public void updatingMachinesToDatabase(int cond, int childNum, string temp, string itemName, string a, string a1, string a2, string a3){

		// With no database component, nothing happens, not even the icon change.
		if (db != null) {
			if (cond == 0) {
				// Lights tier icon 1 of this item's button.
				parent.transform.GetChild (childNum).transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a1 } , "FullName='" + escapeQuotes(temp) + "'");
				// The "1 = 1" condition applies the update to every row of Current_Items_Table.
				// For example, "Cola=" plus "'C1'" sets Cola='C1' everywhere.
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a1 } , " 1  =  1 ");
				// cond is a parameter copy, so this increment does not change the itemToggle
				// field.
				cond++;

			} else if(cond == 1) {
				parent.transform.GetChild (childNum).transform.GetChild (2).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a2 } , "FullName='" + escapeQuotes(temp) + "'");
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a2 } , " 1  =  1 ");
				cond ++;

			}else if(cond == 2) {
				parent.transform.GetChild (childNum).transform.GetChild (3).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a3 } , "FullName='" + escapeQuotes(temp) + "'");
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a3 } , " 1  =  1 ");
				cond ++;

			}

			// The new tier count is persisted here, so a later OnEnable lights that many icons.
			db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Toggle=" + cond } , "FullName='" + escapeQuotes(temp) + "'");

            // Reads the itemToggle field, which still holds the tier held before the purchase.
            // Buying from tier 2 therefore reaches tier 3 and shows child 4 immediately.
            if (itemToggle>= 2)
            {
                parent.transform.GetChild(childNum).transform.GetChild(4).gameObject.SetActive(true);
            }

		}
	}
    
    /// <summary>
    /// Same tier step as updatingMachinesToDatabase. It also replaces the old code with the new one
    /// inside columns Item1–Item4 of every Ingredient_Table row, so recipes refer to the upgraded
    /// ingredient.
    /// </summary>
    public void updatingItemsToDatabase(int cond, int childNum, string temp, string itemName, string a, string a1, string a2, string a3)
    {

		// Nothing is written and no icon changes when the database component is missing.
		if (db != null) {
			if (cond == 0) {
				parent.transform.GetChild (childNum).transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a1 } , "FullName='" + escapeQuotes(temp) + "'");
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a1 } , " 1  =  1 ");
				for (int j = 1; j <= 4; j++) {
					// The two array elements "Item1=replace(Item1,'C0'" and "'C1')" form
					// replace(Item1,'C0','C1') only when joined with a comma.
					db.updateFieldstoDatabse (" Ingredient_Table " , new string[]{ "Item" + j + "=replace(Item" + j + ","+ a , a1 + ")" } , " 1  =  1 ");
				}
				cond ++;

			} else if (cond == 1) {
				parent.transform.GetChild (childNum).transform.GetChild (2).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a2 } , "FullName='" + escapeQuotes(temp) + "'");
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a2 } , " 1  =  1 ");
				for (int j = 1; j <= 4; j++) {
					// The code replaced is the one written by the previous tier step, so the steps
					// must run in order 0, 1, 2 to keep Ingredient_Table consistent.
					db.updateFieldstoDatabse (" Ingredient_Table " , new string[]{ "Item" + j + "=replace(Item" + j + ","+ a1 , a2 + ")" } , " 1  =  1 ");
				}
				cond ++;

			} else if (cond == 2) {
				parent.transform.GetChild (childNum).transform.GetChild (3).gameObject.GetComponent<Image> ().sprite = AssetBundleManager.bundleManagerInstance.uiBundle.LoadAsset<Sprite>("k-active_icon");
				db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Active_Item=" + a3 } , "FullName='" + escapeQuotes(temp) + "'");
				db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a3 } , " 1  =  1 ");
				for (int j = 1; j <= 4; j++) {
					db.updateFieldstoDatabse (" Ingredient_Table " , new string[]{ "Item" + j + "=replace(Item" + j + ","+ a2 , a3 + ")" } , " 1  =  1 ");
				}
				// After the tier-3 replacement, Ingredient_Table holds only the top code for this
				// item.
				cond ++;

        }

			// The Toggle is written even when cond started at 3 or more and no branch ran.
			db.updateFieldstoDatabse (" Upgrade_Table " , new string[]{ "Toggle=" + cond } , "FullName='" + escapeQuotes(temp) + "'");


            // As in the machine helper, this reads the field, not cond.
            if (itemToggle >= 2)
            {
                parent.transform.GetChild(childNum).transform.GetChild(4).gameObject.SetActive(true);
            }
        }
	}

	/// <summary>
	/// Moves a plate column in every Current_Items_Table row to the tier after cond. Unlike the
	/// other helpers it checks neither db for null nor Toggle, and changes no icons.
	/// </summary>
	public void updatingPlateToDatabase(int cond, string itemName, string a1, string a2, string a3){
		// For example, cond 1 writes the a2 code, so the plate ends at tier 2, matching its
		// ingredient.
		if (cond == 0) {
			db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a1 } , " 1  =  1 ");
		} else if (cond == 1) {
			db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a2 } , " 1  =  1 ");
		} else if (cond == 2) {
			db.updateFieldstoDatabse (" Current_Items_Table " , new string[]{ itemName + a3 } , " 1  =  1 ");
		}

	}

}
