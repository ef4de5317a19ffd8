// Scenes 2..15: a restaurant's kitchen, one setup shared by the restaurants; what differs per restaurant is in
// the tables below and in its own method (FastFood's counter). Names are the ones that the scripts look up or
// have assigned; buttons are named after the method that the scene wired to them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player {
	public static partial class Scenes {
		/// The restaurant's database loader on "DBMS", by StateSelected - 1.
		static readonly string[] loaders = { "DatabaseManagement", "DBSeaFood", "DBChinese", "DBBarbecue", "DBPizza", "DBIndian",
			"DBUSA", "DBSushi", "DBChocolate", "DBTribal", "DBSalad", "DBSnow", "DBBeach", "DBIceCream" };
		/// Kitchen objects that the scene showed only when the game turns them on (panels, windows, help messages).
		static readonly string[] hiddenInKitchens = { "gameCompletionWindow", "pauseWindow2", "continueGame", "dustbinEffect", "dustbinScore",
			"boostersHelpPanel", "insuficientCoinsDiamonds", "burstMsg", "CompletedPanel", "rateUsPanel", "bonusImage", "UpgradeHelp",
			"coinsDoubler", "freeDiamondsPanel", "NewGameOverUpdatePanel", "menuPanel", "kitchenPanel", "gameCompletionPanel",
			"bonusPopUpCoinPanel", "bonusPopUpDiamondPanel", "pauseWindow", "pausewindow", "bonusQuestionMark", "settingsPanel", "levelPanel",
			"insufficientCoinsOrDiamonds", "gameCompleted", "installAppPopup", "freeDiamonds", "backgroundPanel", "itsTimeToUpdateImage",
			"burgerPlateMsg", "bmpMsg1", "bmpMsg2", "bmpMsg4", "colaMsg1", "colaMsg2", "hdPlateMsg", "hdmpMsg1", "hdmpMsg2", "npMsg1", "npMsg2",
			"sauceNMsg", "leafMsg", "tomatoMsg", "popcornMsg1", "popcornMsg2" };

		static void Kitchen(int restaurant) {
			foreach (string name in hiddenInKitchens) hidden.Add(name);
			shapes["dustbinScore"] = "M";
			shapes["emptyStar1"] = shapes["emptyStar2"] = shapes["emptyStar3"] = "IW(1P)";
			shapes["coinImage"] = shapes["earningImage"] = shapes["tipsImage"] = "A";
			shapes["popUpBonusCoin"] = "(1(1(1,1T)))";
			shapes["popUpBonusDiamond"] = "(1(2(1,1T)))";
			shapes["bonusCoins"] = shapes["bonusDiamonds"] = shapes["menu"] = "(1T)";
			shapes["freeDiamondsButton"] = "B";

			GameObject uiRoot = Shared(Obj("UI Root", null), "uiRoot");
			uiRoot.transform.localScale = Vector3.one * 0.0027f;
			GameObject db = Shared(Obj("DBMS", null, "ConnectDB", loaders[restaurant - 1], restaurant == 1 ? "NewHelpFastFood" : "NewHelp", "DatabaseUI", "GameOverUpdate"));
			db.AddComponent<AudioSource>();
			if (restaurant == 1) FastFoodCounter(db, uiRoot);
			else if (restaurant == 7) USACounter(db, uiRoot);

			GameObject dustbin = Shared(Shape(Obj("Dustbin", null, "Dustbin"), "2"));
			Part(Part(Part(dustbin, 'S'), 'C'), 'U').transform.position = new Vector3(8, -4, 0);
			dustbin.transform.GetChild(1).gameObject.SetActive(false);

			GameObject controller = Shared(Obj("GameController", null, "MainGameController"));
			controller.AddComponent<AudioSource>();
			var game = controller.GetComponent<MainGameController>();
			game.enabled = false;
			game.availableSeats = new bool[4];
			game.customers = Enumerable.Range(1, 10).Select(i => i.ToString()).ToList();
			Set(controller, "dustbin", dustbin);

			GameObject[] stars = Enumerable.Range(1, 4).Select(i => Obj("Star" + i, null, "StarsParticleSystem")).ToArray();
			GameObject[] coins = Enumerable.Range(1, 4).Select(i => Part(Part(Shape(Obj("Coin" + i, null, "Coins"), "1"), 'S'), 'A')).ToArray();
			foreach (GameObject coin in coins) {
				coin.transform.GetChild(0).gameObject.SetActive(false);
				coin.GetComponent<Coins>().coinsPrice = new int[4];
				Set(coin, "movingStars", stars);
			}
			Set(controller, "coinsObj", coins);
			Set(controller, "cusObj", Enumerable.Range(1, 10).Select(i => Customer(i, game, coins)).ToArray());
			foreach (GameObject go in stars.Concat(coins)) go.SetActive(false);

			// The game's screen: header, boosters, pause and result windows.
			GameObject ui = Obj("GameUI", null, "MainUIScript", "EventsMainGame", "Menu_buttonScript");
			Set(ui, "DBMS", db);
			foreach (string bar in new[] { "gameTimeHealthBar", "coinsProgressBar" }) {
				GameObject go = Obj(bar, ui);
				go.AddComponent<Image>().fillAmount = 0;
				Set(controller, bar, go);
			}
			GameObject window = Shared(Obj("gameCompletionWindow", ui));
			GameObject result = Obj("Result", window, "Game_Complition");
			result.AddComponent<AudioSource>();
			Obj("gameOverParticles", window).AddComponent<AudioSource>().gameObject.SetActive(false);
			Set(result, "canvas", ui);
			Wire("Reload", result, result, "Reload");
			Wire("MenuClick", result, result, "MenuClick");
			GameObject upgradeCoins = Text("UpgradeCoinsText", result, "0"), upgradeDiamonds = Text("UpgradeDiamondText", result, "0"), upgradeName = Text("UpgradeItemName", result, "");
			Set(result, "UpgradeCoinsText", upgradeCoins); Set(result, "UpgradeDiamondText", upgradeDiamonds); Set(result, "UpgradeItemName", upgradeName);
			GameObject upgrade = Shape(Wire("UpgradeButton", result, db, "totalCoinsCheck", upgradeCoins), "2");
			Wire(upgrade, db, "totalDiamondsCheck", upgradeDiamonds);
			Wire(upgrade, db, "toggle", upgradeName);
			Set(result, "upgradeButton", upgrade);
			window.SetActive(false);
			GameObject[] boosters = { Booster("InstantCookButton", "instantCookText", "ActivateInstantCookBooster", ui, controller),
				Booster("BurnProtectionButton", "overBurntProtectionText", "ActivateOverBurntProtectionBooster", ui, controller),
				Booster("CoinsDoublerButton", "coinsDoublerText", "ActivateCoinsDoublerBooster", ui, controller) };
			Set(db, "boosters", boosters);
			GameObject more = Shared(Obj("continueGame", ui));
			Wire("IncreaseGameTime", more, controller, "IncreaseGameTime");
			Wire("EndGame", more, controller, "EndGame");
			more.SetActive(false);
			foreach (string click in new[] { "pauseGame", "resume", "restart", "mainScreen" }) Wire(click, ui, ui, click);

			GameObject panel = Obj("TargetPanel", null, "Target_Panel_Moving");
			panel.AddComponent<AudioSource>();
		}

		/// A customer: the root object that walks to a seat, with its order bubble (three icons on layer 10),
		/// patience bar (HealthBar) and the coins that it leaves.
		static GameObject Customer(int number, MainGameController game, GameObject[] coins) {
			GameObject customer = Shape(Obj("Customer" + number, null, "CustomerController"), "1A");
			Part(customer, 'S').AddComponent<BoxCollider>().size = new Vector3(2, 4, 1);
			customer.AddComponent<Rigidbody>().isKinematic = true;
			GameObject bubble = Shape(Obj("msgBubble", customer), "1(1(1(3IW)))");
			foreach (Transform icon in Enumerable.Range(0, 3).Select(i => bubble.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i))) {
				icon.gameObject.AddComponent<OrderChecking>();
				icon.gameObject.layer = 10;
				icon.gameObject.SetActive(false);
			}
			GameObject progress = Shape(Obj("progress", customer), "1(1V)");
			GameObject bar = Obj("healthBar", progress, "HealthBar");
			bar.AddComponent<Image>();
			var script = customer.GetComponent<CustomerController>();
			script.msgBubble = bubble; script.progress = progress; script.healthBarObj = bar; script.mgc = game;
			script.healthbar = bar.GetComponent<HealthBar>();
			script.coins = coins.ToList();
			customer.SetActive(false);
			return customer;
		}

		/// FastFood's counter: the trays that DatabaseManagement turns on by level (inactive until then), their
		/// pools of plates (B0 burger buns, H0 breads: layer 10, served), patties and eggs, and the cola glasses.
		/// A tray's tag gives ItemPlacing its role. Positions of slots come from ItemPlacing itself.
		static void FastFoodCounter(GameObject db, GameObject uiRoot) {
			var fastFood = Obj("FastFoodAudios", null, "FastFoodAudios");
			fastFood.AddComponent<AudioSource>();
			GameObject[] buns = Pool("B0", 3, uiRoot, "", 10), breads = Pool("H0", 3, uiRoot, "", 10);
			GameObject[] patties = Pool("FreshFill", 4, uiRoot, "4,1C"), eggs = Pool("HotDogMeat", 4, uiRoot, "4,1C,1");
			foreach (GameObject item in patties.Concat(eggs)) {
				item.transform.GetChild(4).tag = "Detection";
				item.transform.GetChild(4).name = item.name == "FreshFill" ? "FillDetection" : "HotDogFillDetection";
				Set(item, "burgerMeatBurstPos", new Vector3[4]);
				Set(item, "omletteBurstPos", new Vector3[4]);
			}
			GameObject bunTray = Tray("BunTray", "BurgerPlate", uiRoot), meatTray = Tray("MeatTray", "FreshFill", uiRoot);
			GameObject breadTray = Tray("BreadTray", "HotDogPlate", uiRoot), eggTray = Tray("EggTray", "HotDogMeat", uiRoot);
			Set(bunTray, "burgerPlate", buns); Set(meatTray, "freshFill", patties);
			Set(breadTray, "hotdogBunPlate", breads); Set(eggTray, "freshHotdogMeat", eggs);
			Set(db, "burgerPlate", bunTray); Set(db, "meatPlate", meatTray); Set(db, "hotDogPlate", breadTray); Set(db, "hotdogMeatPlate", eggTray);
			Set(db, "burgerPlates", buns); Set(db, "omlettePlates", breads);
			GameObject[] pans = Enumerable.Range(0, 4).Select(i => Shape(Part(Obj("HotDogPan" + i, uiRoot), 'S'), "1SA")).ToArray();
			Set(db, "hotDogPanPosition", pans);
			foreach (GameObject pan in pans) pan.SetActive(false);
			var empty = Prefab("emptyGlass", "1,1(1I)", "SU");
			Resources.Register("_FastFood/emptyGlass", empty);
			var full = Prefab("fullGlass", "", "SCUEF");
			full.tag = "C";
			full.layer = 10;
			Resources.Register("_FastFood/fullGlass", full);
		}
		/// USA's counter: the Plates, FreshPanCake and FreshEgg trays (ItemPlacingUSA by tag) with their pools (Plate:
		/// layer 10, served; pancakes and eggs with the detection child that a plate looks for), the blueberry, butter,
		/// strawberry and tomato trays whose child B, S, U, T MovementUSA moves onto a plate, the donut machine
		/// (PopCornMachine) and the coffee glasses. DBUSA turns on the trays, pans and machine of the unlocked items.
		static void USACounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementUSA");
			GameObject[] panCakes = Pool("FreshPanCake", 3, uiRoot, "4,1C", 0, "MovementUSA"), eggs = Pool("FreshEgg", 3, uiRoot, "4,1C", 0, "MovementUSA");
			// The scene's collider sizes are not in the repo: flat boxes (half as high as wide) keep a plate slot from
			// touching the one above it and still meet an item that moves onto the plate before the move ends.
			Vector3 flat = new Vector3(1, 0.5f, 1);
			foreach (GameObject plate in plates) plate.GetComponent<BoxCollider>().size = flat;
			// RR turns an item's collider off; the scene turns it on when the item's tween ends (guess: EnablingBoxCollider,
			// which nothing in the scripts calls for these items, wired to TweenPosition's On Finished).
			foreach (GameObject item in plates.Concat(panCakes).Concat(eggs)) item.GetComponent<TweenPosition>().onFinished.AddPersistentListener(item, "EnablingBoxCollider");
			foreach (GameObject item in panCakes.Concat(eggs)) {
				item.transform.GetChild(4).tag = "Detection";
				item.transform.GetChild(4).name = item.name == "FreshPanCake" ? "PanCakeDetection" : "EggDetection";
				item.transform.GetChild(4).GetComponent<BoxCollider>().size = flat;
			}
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingUSA"), panCakeTray = Tray("PanCakeTray", "FreshPanCake", uiRoot, "ItemPlacingUSA");
			GameObject eggTray = Tray("EggTray", "FreshEgg", uiRoot, "ItemPlacingUSA");
			Set(plateTray, "plate", plates); Set(panCakeTray, "freshPanCake", panCakes); Set(eggTray, "freshEgg", eggs);
			plateTray.SetActive(true);
			panCakeTray.SetActive(true);
			Set(db, "plates", plates); Set(db, "panCakeObj", panCakeTray); Set(db, "eggObj", eggTray);
			foreach (string topping in new[] { "Blueberry B", "Butter U", "Strawberry S", "Tomato T" }) {
				string[] words = topping.Split(' ');
				GameObject tray = Part(Obj(words[0] + "Tray", uiRoot), 'S');
				GameObject item = Shape(Part(Part(Part(Obj(words[1], tray, "MovementUSA"), 'S'), 'C'), 'E'), "1C");
				item.tag = words[1];
				// guess: sized in the UI Root's units like the items that ItemPlacingUSA scales (400 to 600)
				item.transform.localScale = new Vector3(400, 400, 1);
				item.transform.GetChild(0).tag = "Detection";
				item.transform.GetChild(0).name = words[0] + "Detection";
				item.transform.GetChild(0).GetComponent<BoxCollider>().size = flat;
				Set(db, words[0].ToLower() + "Obj", tray);
				if (words[0] != "Blueberry") tray.SetActive(false);
			}
			// DBUSA turns on as many pans as the database gives
			hidden.Add("panCakePanPosition"); hidden.Add("eggPanPosition");
			shapes["panCakePanPosition"] = shapes["eggPanPosition"] = "S";
			GameObject machine = Shape(Part(Part(Part(Obj("DonutMachine", uiRoot, "PopCornMachine"), 'S'), 'C'), 'U'), "1P");
			Set(machine, "popCornMachine", machine);
			Set(db, "donutMachineObj", machine);
			machine.SetActive(false);
			var donut = Prefab("Donut", "", "SCUEW");
			donut.AddComponent<MovementUSA>();
			donut.GetComponent<TweenPosition>().onFinished.AddPersistentListener(donut, "EnablingBoxCollider");
			donut.tag = "D";
			donut.layer = 10;
			Resources.Register("_USAFood/Donut", donut);
			Resources.Register("_USAFood/emptyGlass", Prefab("emptyGlass", "", "SU"));
			var full = Prefab("fullGlass", "", "SCUEW");
			full.AddComponent<MovementUSA>();
			full.tag = "C";
			full.layer = 10;
			Resources.Register("_USAFood/fullGlass", full);
		}
		/// Inactive items of a pool: the parts that Movement uses, and children (see Shape).
		static GameObject[] Pool(string name, int count, GameObject parent, string children, int layer = 0, string script = "Movement") {
			return Enumerable.Range(0, count).Select(i => {
				GameObject item = Shape(Part(Part(Part(Part(Part(Obj(name, parent, script), 'S'), 'C'), 'E'), 'W'), 'U'), children);
				item.tag = name;
				item.layer = layer;
				item.SetActive(false);
				return item;
			}).ToArray();
		}
		/// A tray that a tap takes items from (ItemPlacing, in the role that its tag gives), inactive until its level.
		static GameObject Tray(string name, string tag, GameObject uiRoot, string script = "ItemPlacing") {
			GameObject tray = Part(Part(Part(Obj(name, uiRoot, script), 'S'), 'C'), 'U');
			tray.tag = tag;
			Set(tray, "databaseObject", Named("DBMS", typeof(GameObject)));
			tray.SetActive(false);
			return tray;
		}

		/// A booster button (shown from level 3) with its count text; a tap calls the game controller.
		static GameObject Booster(string name, string text, string method, GameObject parent, GameObject controller) {
			GameObject button = Wire(name, parent, controller, method);
			button.AddComponent<Image>();
			Set(controller, text, Text(text, button, "0"));
			button.SetActive(false);
			return button;
		}
	}
}
