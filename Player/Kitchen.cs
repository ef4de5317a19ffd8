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
			else if (restaurant == 2) SeaFoodCounter(db, uiRoot);
			else if (restaurant == 3) ChineseCounter(db, uiRoot);
			else if (restaurant == 10) TribalCounter(db, uiRoot);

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
			GameObject boostersHelp = Obj("boostersHelpPanel", uiRoot);
			Set(db, "boostersHelpPanel", boostersHelp);
			Wire("BoosterHelpCloseButton", boostersHelp, db, "BoosterHelpCloseButton");
			boostersHelp.SetActive(false);
		}
		/// Chinese's counter: the Plates tray (on from the start) and the FreshChicken, FreshSpringroll and FreshMomos
		/// trays that DBChinese turns on by level, with their pools (Plate: layer 10, served; the fresh items with the
		/// detection child that a plate's trigger looks for); the leaf, onion and sauce plates, each holding its topping
		/// (L, O, A); the soup stove (PopCornMachine) and the tea glasses. Positions of slots come from ItemPlacingChinese.
		static void ChineseCounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementChinese");
			GameObject[] chickens = Pool("FreshChicken", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese");
			GameObject[] springrolls = Pool("FreshSpringroll", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese");
			GameObject[] momos = Pool("FreshMomos", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese");
			foreach (GameObject item in chickens.Concat(springrolls).Concat(momos)) {
				item.transform.GetChild(4).tag = "Detection";
				item.transform.GetChild(4).name = item.name.Substring(5) + "Detection";
			}
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingChinese"), chickenTray = Tray("ChickenTray", "FreshChicken", uiRoot, "ItemPlacingChinese");
			GameObject springrollTray = Tray("SpringrollTray", "FreshSpringroll", uiRoot, "ItemPlacingChinese"), momosTray = Tray("MomosTray", "FreshMomos", uiRoot, "ItemPlacingChinese");
			Set(plateTray, "plate", plates); Set(chickenTray, "freshChicken", chickens);
			Set(springrollTray, "freshSpringroll", springrolls); Set(momosTray, "freshMomos", momos);
			plateTray.SetActive(true);
			Set(db, "plates", plates);
			Set(db, "chickenPlateObj", chickenTray); Set(db, "springrollPlateObj", springrollTray); Set(db, "momosPlateObj", momosTray);
			// A topping plate shows its topping (child 0, named and tagged as the topping) with the detection child that a
			// plate's trigger looks for; they and the soup stove stand apart from the plates and the customers (guess).
			string[] toppings = { "leafPlate", "L", "Leaf", "onionPlate", "O", "Onion", "saucePlate", "A", "Sauce" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject plate = Part(Obj(toppings[i], null), 'S');
				plate.transform.position = new Vector3(-2 + i, -6, 0);
				GameObject topping = Part(Part(Part(Obj(toppings[i + 1], plate, "MovementChinese"), 'S'), 'C'), 'E');
				topping.tag = toppings[i + 1];
				Part(Obj(toppings[i + 2] + "Detection", topping), 'C').tag = "Detection";
				Set(db, toppings[i], plate);
				plate.SetActive(false);
			}
			GameObject stove = Shape(Part(Part(Part(Obj("SoupStove", uiRoot, "PopCornMachine"), 'S'), 'C'), 'U'), "1P");
			stove.transform.position = new Vector3(6, -6, 0);
			Set(stove, "popCornMachine", stove);
			Set(db, "soupStoveObj", stove);
			stove.SetActive(false);
			var soup = Prefab("Soup", "", "SCUEW");
			soup.AddComponent<MovementChinese>();
			soup.tag = "U";
			soup.layer = 10;
			Resources.Register("_ChineseFood/Soup", soup);
			Resources.Register("_ChineseFood/emptyGlass", Prefab("emptyGlass", "1,1(1I)", "SU"));
			var full = Prefab("fullGlass", "", "SCUE");
			full.AddComponent<MovementChinese>();
			full.tag = "T";
			full.layer = 10;
			Resources.Register("_ChineseFood/fullGlass", full);
			// Guess: the scene wired each item's TweenPosition On Finished to EnablingBoxCollider, the counterpart of RR
			// (which turns the colliders off for the tween back), called nowhere in src/.
			foreach (GameObject item in plates.Concat(chickens).Concat(springrolls).Concat(momos).Concat(new[] { soup, full }))
				item.GetComponent<TweenPosition>().onFinished.AddPersistentListener(item, "EnablingBoxCollider");
		}
		/// SeaFood's counter: the trays that ItemPlacingSeaFood serves by tag (PlateTray always out; the fish, prawn
		/// and crab trays DBSeaFood turns on by level), their pools (Plate: layer 10, served; FreshFish/Prawn/Crab:
		/// child 2 the burnt look, child 4 the detection that a plate reacts to), the lemon, parsley and sauce
		/// (L, K, U on their plates), the soup stove (PopCornMachine, with its particle as child 0) and the juice glasses.
		static void SeaFoodCounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementSeaFood");
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingSeaFood");
			plateTray.SetActive(true);
			Set(plateTray, "plate", plates);
			Set(db, "plates", plates);
			foreach (string kind in new[] { "Fish", "Prawn", "Crab" }) {
				GameObject[] items = Pool("Fresh" + kind, 3, uiRoot, "2,1SPW,1,1C", 0, "MovementSeaFood");
				foreach (GameObject item in items) {
					item.transform.GetChild(4).tag = "Detection";
					item.transform.GetChild(4).name = kind + "Detection";
				}
				GameObject tray = Tray(kind + "Tray", "Fresh" + kind, uiRoot, "ItemPlacingSeaFood");
				Set(tray, "fresh" + kind, items);
				Set(db, kind.ToLower() + "PlateObj", tray);
				hidden.Add(kind.ToLower() + "PotPosition");
				shapes[kind.ToLower() + "PotPosition"] = "S";
			}
			string[] toppings = { "lemonPlate", "L", "Lemon", "parsleyplate", "K", "Parsley", "saucePlate", "U", "Sauce" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject plate = Part(Obj(toppings[i], uiRoot), 'S');
				GameObject topping = Pool(toppings[i + 1], 1, plate, "1C", 0, "MovementSeaFood")[0];
				topping.transform.GetChild(0).tag = "Detection";
				topping.transform.GetChild(0).name = toppings[i + 2] + "Detection";
				topping.SetActive(true);
				Set(db, toppings[i], plate);
				plate.SetActive(false);
			}
			// Guess: PopCornMachine sits on the soup stove itself, which is its popCornMachine.
			GameObject stove = Shape(Part(Part(Part(Obj("SoupStove", uiRoot, "PopCornMachine"), 'S'), 'C'), 'U'), "1P");
			Set(stove, "popCornMachine", stove);
			Set(db, "soupStoveObj", stove);
			stove.SetActive(false);
			Resources.Register("_SeaFood/emptyGlass", Prefab("emptyGlass", "1,1(1I)", "SU"));
			foreach (string[] ready in new[] { new[] { "Soup", "S" }, new[] { "fullGlass", "J" } }) {
				GameObject prefab = Prefab(ready[0], "", "SCUEW");
				prefab.AddComponent<MovementSeaFood>();
				prefab.tag = ready[1];
				prefab.layer = 10;
				Resources.Register("_SeaFood/" + ready[0], prefab);
			}
			// An item's way back to its place ends in EnablingBoxCollider (its tween's On Finished in the scene).
			foreach (MovementSeaFood item in made.Select(g => g.GetComponent<MovementSeaFood>()).Where(m => m != null))
				item.GetComponent<TweenPosition>().onFinished.AddPersistentListener(item.gameObject, "EnablingBoxCollider");
		}
		/// Tribal's counter: the Plates, FreshFish and FreshChicken trays (ItemPlacingTribal by tag; nothing in Tribal's
		/// code turns them on by level, so they are out from the start) with their pools (Plate: layer 10, served, also
		/// DBTribal.plates; FreshFish/FreshChicken: child 2 the burnt look, child 4 the detection that a plate reacts to);
		/// the lemon and green chilli (L, G on their plates, child 0 their detection); the ButterMilkPot, CoconutBunch and
		/// BambooRicePot machines (TribalInstantMachine by name, child 0 the particle) and the "_TribalFood/" products
		/// they make (B and O served, BR put on a plate); DBTribal.butterMilkHelp, hidden until the tutorial shows it.
		static void TribalCounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementTribal");
			// Guess: a plate carries the kinematic body that MovementTribal gives it back (AddRigidbody), so that the
			// triggers of the items put on it reach it from its first use.
			foreach (GameObject plate in plates) plate.AddComponent<Rigidbody>().isKinematic = true;
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingTribal");
			Set(plateTray, "plate", plates);
			Set(db, "plates", plates);
			plateTray.SetActive(true);
			foreach (string kind in new[] { "Fish", "Chicken" }) {
				GameObject[] items = Pool("Fresh" + kind, 3, uiRoot, "4,1C", 0, "MovementTribal");
				foreach (GameObject item in items) {
					item.transform.GetChild(4).tag = "Detection";
					item.transform.GetChild(4).name = kind + "Detection";
				}
				GameObject tray = Tray(kind + "Tray", "Fresh" + kind, uiRoot, "ItemPlacingTribal");
				Set(tray, "fresh" + kind, items);
				tray.SetActive(true);
			}
			// The toppings and machines stand apart from the plates, the grills and the customers (guess).
			string[] toppings = { "lemonPlate", "L", "Lemon", "greenChilliPlate", "G", "GreenChilli" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject plate = Part(Obj(toppings[i], null), 'S');
				plate.transform.position = new Vector3(-4 + i, -6, 0);
				GameObject topping = Pool(toppings[i + 1], 1, plate, "1C", 0, "MovementTribal")[0];
				topping.transform.GetChild(0).tag = "Detection";
				topping.transform.GetChild(0).name = toppings[i + 2] + "Detection";
				topping.SetActive(true);
			}
			GameObject[] machine = new[] { "ButterMilkPot", "CoconutBunch", "BambooRicePot" }
				.Select(name => Shape(Part(Part(Part(Obj(name, null, "TribalInstantMachine"), 'S'), 'C'), 'U'), "1P")).ToArray();
			for (int i = 0; i < machine.Length; i++) {
				machine[i].transform.position = new Vector3(3 + 2 * i, -6, 0);
				Set(machine[i], "butterMilkPot", machine[0]); Set(machine[i], "coconutBunch", machine[1]); Set(machine[i], "bambooRicePot", machine[2]);
			}
			string[] products = { "ButterMilk", "B", "Coconut", "O", "BambooRice", "BR" };
			for (int i = 0; i < products.Length; i += 2) {
				GameObject product = Prefab(products[i], products[i] == "BambooRice" ? "1C" : "", "SCUEW");
				if (product.transform.childCount > 0) {
					product.transform.GetChild(0).name = "BambooRiceDetection";
					product.transform.GetChild(0).tag = "Detection";
				}
				product.AddComponent<MovementTribal>();
				product.tag = products[i + 1];
				product.layer = 10;
				Resources.Register("_TribalFood/" + products[i], product);
			}
			hidden.Add("butterMilkHelp");
			// An item's way back to its place ends in EnablingBoxCollider (its tween's On Finished in the scene).
			foreach (MovementTribal item in made.Select(g => g.GetComponent<MovementTribal>()).Where(m => m != null))
				item.GetComponent<TweenPosition>().onFinished.AddPersistentListener(item.gameObject, "EnablingBoxCollider");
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
