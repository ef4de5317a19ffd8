// Scene 0: the main menu and map, with the objects that live on through every scene. Names are the ones that
// the scripts look up or have assigned; the buttons call what the scene wired them to. Anything not named here
// is a blank placeholder made from the scripts' fields (see Scenes.Fill).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player {
	public static partial class Scenes {
		/// <summary>
		/// Order matters: the loop in Menu passes each lock's position plus one to startButton, so
		/// fastFoodLock gets 1 and pizzaLock, at index 4, gets 5.
		/// </summary>
		static readonly string[] locks = { "fastFoodLock", "seaFoodLock", "chineseFoodLock", "barbequeLock", "pizzaLock", "indianLock",
			"usaLock", "sushiLock", "chocolateLock", "tribalLock", "saladLock", "snowLock", "beachLock", "iceCreamLock" };
		/// <summary>
		/// The position is the slot index: the language at index i fills slot i of
		/// SelectedLanguage's _Language, and rightMark + i fills the same slot of rightMark.
		/// </summary>
		static readonly string[] languages = { "English", "French", "German", "Spanish", "Italian", "Portuguese", "Russian", "Turkish",
			"Japanese", "Korean", "Chinese", "Arabic", "Hindi", "Indonesian", "Thai", "Vietnamese" };
		/// <summary>
		/// Each name is used twice: once as the button's name and once as the InApp_NoAds method
		/// that button calls.
		/// </summary>
		static readonly string[] purchases = { "purchaseCoin50", "purchaseCoin2500", "purchaseCoin8000", "purchaseCoin15000", "purchaseCoin35000",
			"purchaseCoin100000", "purchaseCoin500000", "purchaseCoin1000000", "purchaseDiamond1", "purchaseDiamond10", "purchaseDiamond35",
			"purchaseDiamond60", "purchaseDiamond125", "purchaseDiamond300", "purchaseDiamond750", "purchaseDiamond5000", "purchaseExtraTime",
			"purchaseInstaCook", "purchaseBurnProofer", "purchaseCoinsDoubler", "purchaseBeginnersBundle", "purchaseChefsBundle",
			"purchaseSuperSaleOffer", "purchaseShopOffer", "purchaseBigOffer", "moreGames" };

		/// <summary>
		/// Builds the objects that persist across scenes first, then the menu objects. Several
		/// later steps find earlier objects by name or by their place in shared, so reordering the
		/// calls can change which object a lookup finds.
		/// </summary>
		static void Menu() {
			panel = true;
			// The persistent objects (their scripts keep them with DontDestroyOnLoad).
			GameObject offers = Obj("Offers", null, "Offers");
			offers.AddComponent<Canvas>();
			Set(offers, "coinText", Text("coinText", offers, PlayerPrefs.GetInt("CFTotalCoins").ToString()));
			Set(offers, "diamondText", Text("diamondText", offers, PlayerPrefs.GetInt("CFTotalDiamonds").ToString()));
			// Shape strings use the same child notation as Shape; here they describe the
			// placeholders built for these named fields.
			foreach (string screen in new[] { "coinScreen", "diamondScreen", "boosterScreen" }) shapes[screen] = "(1(1G))";
			// The chained assignment gives both offer fields the same one-text-child shape.
			shapes["coinsOfferObjects"] = shapes["diamondsOfferObjects"] = "(1T)";
			shapes["parentCombo"] = "H";
			GameObject combo = Prefab("comboOffer", "1B,1(1T),1(1T),1(1T)");
			Set(offers, "comboOffersPrefab", combo);
			Shared(Obj("coinDiamondButtons", offers));
			// Both buttons call the same handler; only their tags, NoAds and Offer, tell them
			// apart.
			Wire("noAdsButton", offers, offers, "CloseCoinDiamondComboOffers").tag = "NoAds";
			Wire("OffersButton", offers, offers, "CloseCoinDiamondComboOffers").tag = "Offer";
			Obj("freeButton", offers).AddComponent<Button>().gameObject.tag = "FbConnect";
			foreach (string click in new[] { "CoinScreenClick", "DiamondScreenClick", "BoosterScreenClick", "OfferScreenClick" }) Wire(click, offers, offers, click);

			GameObject downloader = Obj("AssetDownloader", null, "AssetBundleManager");
			downloader.AddComponent<AudioSource>();
			lengths["AssetBundleManager.bundle"] = 14;
			Obj("GlobalAudioSource", null, "GlobalAudioSource").AddComponent<AudioSource>();
			Obj("Notification", null, "Notification");
			GameObject inApp = Obj("InApp_NoAds", null, "InApp_NoAds");
			// Each purchase button calls the method that has its own name, for example
			// purchaseExtraTime calls purchaseExtraTime.
			foreach (string purchase in purchases) Wire(purchase, inApp, inApp, purchase);
			GameObject fb = Obj("FBholder", null, "FBholder");
			// Makes eight buttons, two per reward; the digit in the name is also the argument, so
			// FBShare2 calls FBShare with 2.
			foreach (string reward in new[] { "FBLogin", "FBShare", "FBInvite", "FBLike" })
				for (int kind = 1; kind <= 2; kind++) Wire(reward + kind, fb, fb, reward, kind);
			Wire("Twitter", fb, fb, "Twitter");
			// FBholder's own button fields are the wired buttons (it turns them off once paid): each with its two
			// children, the active and the done look.
			string[] fields = { "FbConnect", "fbConnectDiamond", "FbLike", "fbLikeDiamond", "fbInviteDiamond", "twitterDiamond" };
			// Parallel to fields, and both arrays hold six names: fields[i] gets the button named
			// buttons[i], so fbInviteDiamond gets FBInvite2.
			string[] buttons = { "FBLogin1", "FBLogin2", "FBLike1", "FBLike2", "FBInvite2", "Twitter" };
			// made.Last takes the most recently made object with that name, which is the button
			// just wired above.
			for (int i = 0; i < fields.Length; i++) Set(fb, fields[i], Shape(made.Last(g => g.name == buttons[i]), "2"));
			Wire("InstallApp", fb, fb, "InstallApp");
			Obj("FirebaseMessageTracker", null, "FirebaseMessageTracker");
			Obj("Ads", null, "Ads");

			// The menu.
			Obj("PlayerPrf", null, "PlayerPrf");
			GameObject db = Shared(Obj("DBMS", null, "ConnectDB", "DatabaseUI"));
			db.AddComponent<AudioSource>();
			GameObject language = Obj("SelectedLanguage", null, "SelectedLanguage");
			for (int i = 0; i < languages.Length; i++) {
				// Both arrays are filled by index, so each language's object and its rightMark
				// share slot i.
				Set(language, "_Language", i, Placeholder(languages[i], typeof(GameObject)));
				Set(language, "rightMark", i, Placeholder("rightMark" + i, typeof(GameObject)));
			}

			GameObject panels = Obj("AssetPanelRef", null, "AssetPanelRef");
			foreach (string panel in new[] { "noInternetConnection", "loadingPanel", "unlockPanel", "lockedStatus", "downloadingStatus", "rateusPanel" })
				Shared(Obj(panel, panels)).SetActive(false);
			// Taken right after the loop, so the last shared object is the final name in the list,
			// rateusPanel; moving this line below the next Shared calls would pick a different
			// object.
			GameObject rateUs = shared.Last();
			Shared(Shape(Obj("dailyRewardsPanel", panels), "1(8(1(5),1(4)))")).SetActive(false);
			Shared(Text("downloadingText", panels, "0%"));
			Shared(Obj("fillImage", panels)).AddComponent<Image>();
			rateUs.AddComponent<SendMail>();
			// The rate-us handlers live on the panel itself, next to the SendMail component added
			// just above.
			foreach (string click in new[] { "EmailUs", "GiveStar", "HidePanel" }) Wire(click, rateUs, rateUs, click);

			GameObject mainUI = Obj("MainUIScript", null, "MainUIScript");
			for (int shop = 1; shop <= locks.Length; shop++) {
				// Shop numbers start at 1, so the array is read at shop - 1.
				GameObject shopLock = Wire(locks[shop - 1], mainUI, mainUI, "startButton", shop);
				shopLock.AddComponent<Image>();
				// Each lock gets one child, which starts hidden.
				Shared(Shape(shopLock, "1")).transform.GetChild(0).gameObject.SetActive(false);
			}
			Obj("Map", null, "ShopController");
			Obj("tapHelp", Shared(Obj("tapHelpPanel", mainUI))).SetActive(true);
			// tapHelp stays active under its parent while the panel itself is hidden; First finds
			// the earliest object with that name.
			made.First(g => g.name == "tapHelpPanel").SetActive(false);
			shapes["insufficientCoinDiamond"] = "(1(3,1B))";
			// These are MainUIScript's coinText and diamondText, which show unlock prices; Offers
			// has its own fields with the same names holding the saved totals.
			Set(mainUI, "coinText", Text("unlockCoins", mainUI, "0"));
			Set(mainUI, "diamondText", Text("unlockDiamonds", mainUI, "0"));
			Wire("levelBackButton", mainUI, mainUI, "levelBackButton");

			GameObject levels = Shared(Obj("levelScreen", mainUI, "Level_Panel_Script"));
			levels.AddComponent<AudioSource>();
			Set(levels, "parent", Obj("levels", levels));
			shapes["gameCompleted"] = "(1(1T))";
			Wire("playButton", levels, levels, "playButton");
			levels.SetActive(false);
			GameObject levelButton = Prefab("LevelNoButton", "1(3I),1I(1T),1I", "BI");
			levelButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "1";
			// Registered under its name so that loads by that name return this template.
			Resources.Register("LevelNoButton", levelButton);

			GameObject kitchen = Shared(Obj("kitchenScreen", mainUI));
			GameObject upgrade = Shared(Obj("kitchenMask", kitchen, "ConnectDB", "Kitchen_Upgrade"));
			upgrade.AddComponent<AudioSource>();
			Set(upgrade, "mainUI", mainUI);
			GameObject items = Obj("kitchenItems", upgrade);
			Set(upgrade, "parent", items);
			Set(upgrade, "parentForItemSelect", items);
			lengths["Kitchen_Upgrade.disablingUpgrade"] = 5;
			shapes["hirarchyPanelImage"] = "I";
			GameObject coins = Text("coins", upgrade, "0"), diamonds = Text("diamonds", upgrade, "0"), itemName = Text("itemName", upgrade, "");
			Set(upgrade, "coins", coins); Set(upgrade, "diamonds", diamonds); Set(upgrade, "itemName", itemName);
			// The upgrade button is the shown panel's (hirarchyButton): UpdateUI copies the price and the name's term to
			// its texts, toggle reads that term, and upgradee (public, called by nothing) shows the next upgrade's price.
			GameObject shownCoins = Text("hirarchyCoins", upgrade, "0"), shownDiamonds = Text("hirarchyDiamonds", upgrade, "0"), shownName = Text("hirarchyItemName", upgrade, "");
			Set(upgrade, "hirarchyCoins", shownCoins); Set(upgrade, "hirarchyDiamonds", shownDiamonds); Set(upgrade, "hirarchyItemName", shownName);
			// All four handlers go on buttons named Upgrade. The object returned by the first call
			// is the one stored as hirarchyButton.
			GameObject buy = Wire("Upgrade", upgrade, upgrade, "totalCoinsCheck", shownCoins);
			Wire("Upgrade", upgrade, upgrade, "totalDiamondsCheck", shownDiamonds);
			Wire("Upgrade", upgrade, upgrade, "toggle", shownName);
			Wire("Upgrade", upgrade, upgrade, "upgradee", shownName);
			Set(upgrade, "hirarchyButton", buy);
			Wire("InsufficientCoinsDiamondsCheck", upgrade, upgrade, "InsufficientCoinsDiamondsCheck");
			// The shape gives six children: a text at 0, images at 1 to 3, and plain objects at 4
			// and 5. Those last two start hidden.
			GameObject upgradeButton = Prefab("KitchenUpgradeButton", "1T,3I,1,1", "IBL");
			upgradeButton.transform.GetChild(4).gameObject.SetActive(false);
			upgradeButton.transform.GetChild(5).gameObject.SetActive(false);
			Resources.Register("KitchenUpgradeButton", upgradeButton);
			kitchen.SetActive(false);
			// The two screens switch to each other: kitchenButton sits on the level screen and
			// shows the kitchen, and levelsButton sits on the kitchen and shows the levels, both
			// through OnClickShowFunction.
			Wire("kitchenButton", levels, mainUI, "OnClickShowFunction", kitchen);
			Wire("levelsButton", kitchen, mainUI, "OnClickShowFunction", levels);

			GameObject achievements = Shared(Obj("AchievementButton", mainUI, "New_Achievement_Script"));
			Set(mainUI, "achievementButton", achievements);
			shapes["achievementNotification"] = "(1T)";
			Set(achievements, "achievement_panel", Obj("achievements", achievements));
			// Child 2 of the row holds two texts followed by a button, so claim, at child 2's
			// index 2, is that button; child 3 is a plain object.
			GameObject row = Prefab("Achievement", "1T,1(1,1T,1T,1,1(1I)),1(2T,1B),1", "I");
			GameObject claim = row.transform.GetChild(2).GetChild(2).gameObject;
			claim.AddComponent<Achievement_Claim>();
			// The claim button calls its own handlers: claim and getAchievementName with child 2's
			// two texts, hidePanel with child 2 itself, and showPanel with child 3.
			Wire(claim, claim, "claim", row.transform.GetChild(2).GetChild(0).gameObject);
			Wire(claim, claim, "getAchievementName", row.transform.GetChild(2).GetChild(1).gameObject);
			Wire(claim, claim, "hidePanel", row.transform.GetChild(2).gameObject);
			Wire(claim, claim, "showPanel", row.transform.GetChild(3).gameObject);
			// Both panels start hidden.
			row.transform.GetChild(2).gameObject.SetActive(false);
			row.transform.GetChild(3).gameObject.SetActive(false);
			Resources.Register("Achievement", row);

			achievements.SetActive(false);
			// One object carries all three settings scripts, and each handler wired below runs on
			// it.
			GameObject settings = Obj("Settings", mainUI, "Menu", "NotificationToggle", "GeneralSharing");
			Set(mainUI, "settingsButton", settings);
			settings.SetActive(false);
			Shape(settings, "1I");
			Shared(Slide("musicSlider", settings, settings, "VolumeControlMusic"));
			Shared(Slide("soundSlider", settings, settings, "VolumeControlSound"));
			foreach (string click in new[] { "ChangeNotificationStatus", "OnShareTextWithImage", "scene2MusicSetting", "updatingMusic_Sound" }) Wire(click, settings, settings, click);
		}

		/// An asset that Instantiate copies (a prefab): an object with those parts and children (see Shape).
		static GameObject Prefab(string name, string children, string parts = "") {
			// Starts with no parent, adds one part for each character in parts, so "BI" adds two,
			// then adds the children before handing the object to Host.MakeAsset.
			GameObject go = Obj(name, null);
			foreach (char part in parts) Part(go, part);
			Shape(go, children);
			return Host.MakeAsset(go);
		}
	}
}
