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
			else if (restaurant == 8) SushiCounter(db, uiRoot);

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
		/// Sushi's counter: the Plates tray (ItemPlacingSushi, by its tag) and its plates (layer 10, served); the wooden
		/// mat (tag Anim: bare) that takes rice, fish or veggies, whose animation lays a seaweed sheet on it at the end of
		/// each loop (its event PlaceSeaweed), and its child FreshSushi, the roll that goes onto a plate; the trays of
		/// fish, veggies, sauce, ginger, pork, egg and leaf, each with the item that moves (DBSushi shows them by level);
		/// the rice cooker, soup and noodle machines (SushiInstantMachine, by name) and the milk shake machine
		/// (PopCornMachine), with the prefabs that they make (soups and milk shakes are served: layer 10). Positions of
		/// slots come from the scripts themselves. A moving item finds its target through its child collider tagged Detection.
		static void SushiCounter(GameObject db, GameObject uiRoot) {
			GameObject Item(string name, GameObject parent, string detection) {
				GameObject item = Part(Part(Part(Part(Obj(name, parent, "MovementSushi"), 'S'), 'C'), 'E'), 'U');
				if (detection != null) {
					GameObject child = Part(Obj(detection + "Detection", item), 'C');
					child.tag = "Detection";
					child.GetComponent<BoxCollider>().enabled = false;
				}
				return item;
			}
			Obj("SushiAudios", null, "SushiAudios").AddComponent<AudioSource>();
			GameObject[] plates = Pool("Plate", 4, uiRoot, "", 10, "MovementSushi");
			foreach (GameObject plate in plates) {
				plate.tag = "Plates";
				// guess: the plates carry a body, as MovementSushi gives them one (RR, OnDisable), and their collider
				// covers the middle of the plate (the table's plates stand close together)
				plate.AddComponent<Rigidbody>().isKinematic = true;
				plate.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
			}
			GameObject tray = Tray("Plates", "Plates", uiRoot, "ItemPlacingSushi");
			tray.transform.localPosition = new Vector3(0, -1900, 0);
			tray.SetActive(true);
			GameObject mat = Part(Part(Obj("WoodenMat", uiRoot, "MovementSushi", "ItemPlacingSushi", "MouseDrag"), 'S'), 'C');
			mat.tag = "Anim";
			mat.transform.localPosition = new Vector3(-1644, -973, 0);
			mat.transform.localScale = new Vector3(970, 970, 1);
			// guess: the mat has a body, so that the rice, fish and veggies that reach it touch it
			mat.AddComponent<Rigidbody>().isKinematic = true;
			Animator roll = mat.AddComponent<Animator>();
			roll.events = new[] { "PlaceSeaweed" };
			roll.length = 1;
			roll.loop = true;
			GameObject sushi = Item("FreshSushi", mat, "Sushi");
			sushi.tag = "FreshSushi";
			sushi.transform.localScale = new Vector3(0.3f, 0.3f, 1);
			foreach (GameObject go in new[] { tray, mat }) { Set(go, "woodenMat", mat); Set(go, "plate", plates); }
			Set(db, "woodenMat", mat); Set(db, "plates", plates); Set(db, "PlatesObj", tray); Set(db, "dbsuf", db);

			// guess: each tray stands near what its item goes onto: the mat, the plates, the soups
			string[] trays = { "fishObj", "vegetableObj", "soySauceObj", "gingerObj", "porkObj", "eggObj", "leafObj" };
			string[] names = { "Fish", "Veg", "U", "G", "P", "E", "L" }, detections = { "Fish", "Veg", "Sauce", "Ginger", "Pork", "Egg", "Leaf" };
			Vector3[] at = { new Vector3(-1630, -1780, 0), new Vector3(-1260, -1780, 0), new Vector3(74, -963, 0), new Vector3(333, -963, 0),
				new Vector3(1556, -2074, 0), new Vector3(2037, -2074, 0), new Vector3(2519, -2074, 0) };
			for (int i = 0; i < trays.Length; i++) {
				GameObject itemTray = Part(Obj(detections[i] + "Tray", uiRoot), 'S');
				itemTray.transform.localPosition = at[i];
				Item(names[i], itemTray, detections[i]).tag = names[i];
				Set(db, trays[i], itemTray);
				if (i == 0) Set(db, "fishTrayObj", itemTray.transform.GetChild(0).gameObject);
				else itemTray.SetActive(false);
			}
			string[] machines = { "RiceCooker", "SoupMachine", "NoodlesMachine" };
			string[][] fields = { new[] { "riceCookerObj", "riceMachineObj" }, new[] { "soupMachineObj" }, new[] { "noodlesMachineObj" } };
			for (int i = 0; i < machines.Length; i++) {
				GameObject machine = Shape(Part(Part(Part(Obj(machines[i], uiRoot, "SushiInstantMachine"), 'S'), 'C'), 'U'), "1P");
				machine.transform.localPosition = new Vector3(new[] { -2600, 1500, 2300 }[i], -300, 0);
				foreach (string field in fields[i]) Set(db, field, machine);
				if (i > 0) machine.SetActive(false);
			}
			GameObject shake = Shape(Part(Part(Part(Obj("MilkShakeMachine", uiRoot, "PopCornMachine"), 'S'), 'C'), 'U'), "1P,2S");
			shake.transform.localPosition = new Vector3(-3400, -300, 0);
			Set(shake, "popCornMachine", shake);
			Resources.Register("_SushiFood/EmptyMilkShake", Prefab("EmptyMilkShake", "1", "S"));
			// guess: what a machine makes can be touched (its collider on) once its tween ends, as the scene wired it
			string[] made = { "Rice", "Soup", "Noodles", "MilkShake" }, tags = { "Rice", "M", "N", "J" };
			for (int i = 0; i < made.Length; i++) {
				GameObject prefab = Host.MakeAsset(Item(made[i], null, i == 0 || i == 2 ? made[i] : null));
				prefab.tag = tags[i];
				if (i % 2 == 1) prefab.layer = 10;
				prefab.GetComponent<TweenPosition>().onFinished.AddPersistentListener(prefab, "EnablingBoxCollider");
				Resources.Register("_SushiFood/" + made[i], prefab);
			}
			foreach (string help in new[] { "SushiPlateTapHelp", "SushiRiceTapHelp", "SushiRicePickHelp", "SushiFishPickHelp", "SushiSeaweedTapHelp",
				"SushiPickHelp", "RamenSoupTapHelp", "RamenNoodlesTapHelp", "RamenNoodlesPickHelp", "RamenNoodlesServeHelp", "MangoTapHelp" }) hidden.Add(help);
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
