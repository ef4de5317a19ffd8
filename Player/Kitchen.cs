// Scenes 2..15: a restaurant's kitchen, one setup shared by the restaurants; what differs per restaurant is in
// the tables below and in its own method (FastFoodCounter ... IceCreamCounter). Names are the ones that the scripts look up or
// have assigned; buttons are named after the method that the scene wired to them.
using System.Collections.Generic;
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
			else if (restaurant == 4) BarbecueCounter(db, uiRoot);
			else if (restaurant == 5) PizzaCounter(db, uiRoot);
			else if (restaurant == 6) IndianCounter(db, uiRoot);
			else if (restaurant == 7) USACounter(db, uiRoot);
			else if (restaurant == 8) SushiCounter(db, uiRoot);
			else if (restaurant == 9) ChocolateCounter(db, uiRoot);
			else if (restaurant == 10) TribalCounter(db, uiRoot);
			else if (restaurant == 11) SaladCounter(db, uiRoot);
			else if (restaurant == 12) SnowCounter(db, uiRoot);
			else if (restaurant == 13) BeachCounter(db, uiRoot);
			else if (restaurant == 14) IceCreamCounter(db, uiRoot);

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
			Set(ui, "menuButton", made.Last(g => g.name == "pauseGame"));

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
		/// pools of plates (B0 burger buns, H0 breads, N0 noodle plates: layer 10, served), patties and eggs, the
		/// sauce bottle, the leaf and tomato trays, the popcorn machine, and the cola glasses and popcorn that come
		/// from Resources. A tray's tag gives ItemPlacing its role. Positions of slots come from the scripts themselves.
		static void FastFoodCounter(GameObject db, GameObject uiRoot) {
			var fastFood = Obj("FastFoodAudios", null, "FastFoodAudios");
			fastFood.AddComponent<AudioSource>();
			GameObject[] buns = Pool("B0", 3, uiRoot, "", 10), breads = Pool("H0", 3, uiRoot, "", 10);
			GameObject[] patties = Detected(Pool("FreshFill", 4, uiRoot, "4,1C"), "Fill");
			GameObject[] eggs = Detected(Pool("HotDogMeat", 4, uiRoot, "4,1C,1"), "HotDogFill");
			foreach (GameObject item in patties.Concat(eggs)) {
				Set(item, "burgerMeatBurstPos", new Vector3[4]);
				Set(item, "omletteBurstPos", new Vector3[4]);
			}
			GameObject bunTray = Tray("BunTray", "BurgerPlate", uiRoot), meatTray = Tray("MeatTray", "FreshFill", uiRoot);
			GameObject breadTray = Tray("BreadTray", "HotDogPlate", uiRoot), eggTray = Tray("EggTray", "HotDogMeat", uiRoot);
			Set(bunTray, "burgerPlate", buns); Set(meatTray, "freshFill", patties);
			Set(breadTray, "hotdogBunPlate", breads); Set(eggTray, "freshHotdogMeat", eggs);
			Set(db, "burgerPlate", bunTray); Set(db, "meatPlate", meatTray); Set(db, "hotDogPlate", breadTray); Set(db, "hotdogMeatPlate", eggTray);
			Set(db, "burgerPlates", buns); Set(db, "omlettePlates", breads);
			// Noodle plates: child 0 is the fire's particles (with their renderer, which Movement sorts).
			GameObject[] noodles = Pool("N0", 3, uiRoot, "1P", 10);
			foreach (GameObject plate in noodles) plate.transform.GetChild(0).gameObject.AddComponent<Renderer>();
			GameObject noodlesTray = Tray("NoodlesTray", "NoodlesPlate", uiRoot);
			Set(noodlesTray, "noodlesPlate", noodles);
			Set(db, "NoodlesPlate", noodlesTray); Set(db, "noodlesPlates", noodles);
			// The sauce bottle (Sauce: tapped, it pours on the first noodle plate without sauce); its capsule collider
			// touches the plate when the bottle is tilted over it. Place and size are guesses.
			GameObject sauce = Part(Part(Obj("Sauce", uiRoot, "Sauce"), 'S'), 'U');
			sauce.AddComponent<CapsuleCollider>();
			sauce.tag = "Sauce";
			sauce.transform.localPosition = new Vector3(2400, -300, 0);
			sauce.transform.localScale = new Vector3(500, 500, 1);
			sauce.SetActive(false);
			Set(db, "sauce", sauce);
			GameObject leaf = Topping("LeafTray", "L", "Leafs", "Leaf", uiRoot, -900), tomato = Topping("TomatoTray", "T", "Tomato", "Tomato", uiRoot, -1200);
			Set(db, "leafPlate", leaf.transform.parent.gameObject); Set(db, "tomatoPlate", tomato.transform.parent.gameObject);
			// The popcorn machine is its own sprite (popCornMachine) with its particles as child 0; a tap fills it.
			GameObject popcorn = OwnMachine("PopCornMachine", uiRoot, "1P", db, "popcornMach");
			Product("_FastFood", "PopCorn", "P", "Movement");
			// NewHelpFastFood's colliders, by its ShowHelp calls: 0 buns, 1 patties (level 1), 2 bread, 3 eggs (level 2),
			// 4 noodles (level 4), 7 the popcorn machine (level 18); 5 and 6, by the order of unlocking, leaf and tomato (guess).
			Set(db, "colliders", new[] { bunTray, meatTray, breadTray, eggTray, noodlesTray, leaf, tomato, popcorn }.Select(g => g.GetComponent<BoxCollider>()).ToArray());
			GameObject[] pans = Enumerable.Range(0, 4).Select(i => Shape(Part(Obj("HotDogPan" + i, uiRoot), 'S'), "1SA")).ToArray();
			Set(db, "hotDogPanPosition", pans);
			foreach (GameObject pan in pans) pan.SetActive(false);
			EmptyGlass("_FastFood", "1,1(1I)");
			Product("_FastFood", "fullGlass", "C", "Movement");
			GameObject boostersHelp = Obj("boostersHelpPanel", uiRoot);
			Set(db, "boostersHelpPanel", boostersHelp);
			Wire("BoosterHelpCloseButton", boostersHelp, db, "BoosterHelpCloseButton");
			boostersHelp.SetActive(false);
		}
		/// SeaFood's counter: the trays that ItemPlacingSeaFood serves by tag (PlateTray always out; the fish, prawn
		/// and crab trays DBSeaFood turns on by level), their pools (Plate: layer 10, served; FreshFish/Prawn/Crab:
		/// child 2 the burnt look, child 4 the detection that a plate reacts to), the lemon, parsley and sauce
		/// (L, K, U on their plates), the soup stove (PopCornMachine, with its particle as child 0) and the juice glasses.
		static void SeaFoodCounter(GameObject db, GameObject uiRoot) {
			Plates("SeaFood", 6, db, uiRoot);
			foreach (string kind in new[] { "Fish", "Prawn", "Crab" }) {
				GameObject[] items = Detected(Pool("Fresh" + kind, 3, uiRoot, "2,1SPW,1,1C", 0, "MovementSeaFood"), kind, small: true);
				GameObject tray = Tray(kind + "Tray", "Fresh" + kind, uiRoot, "ItemPlacingSeaFood");
				Set(tray, "fresh" + kind, items);
				Set(db, kind.ToLower() + "PlateObj", tray);
				hidden.Add(kind.ToLower() + "PotPosition");
				shapes[kind.ToLower() + "PotPosition"] = "S";
			}
			string[] toppings = { "lemonPlate", "L", "Lemon", "parsleyplate", "K", "Parsley", "saucePlate", "U", "Sauce" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject plate = Part(Obj(toppings[i], uiRoot), 'S');
				Item(toppings[i + 1], toppings[i + 1], plate, "MovementSeaFood", toppings[i + 2], "SCEWU");
				Set(db, toppings[i], plate);
				plate.SetActive(false);
			}
			// Guess: PopCornMachine sits on the soup stove itself, which is its popCornMachine.
			OwnMachine("SoupStove", uiRoot, "1P", db, "soupStoveObj");
			EmptyGlass("_SeaFood", "1,1(1I)");
			Product("_SeaFood", "Soup", "S", "MovementSeaFood", "SCUEW");
			Product("_SeaFood", "fullGlass", "J", "MovementSeaFood", "SCUEW");
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementSeaFood>() != null));
		}
		/// Chinese's counter: the Plates tray (on from the start) and the FreshChicken, FreshSpringroll and FreshMomos
		/// trays that DBChinese turns on by level, with their pools (Plate: layer 10, served; the fresh items with the
		/// detection child that a plate's trigger looks for); the leaf, onion and sauce plates, each holding its topping
		/// (L, O, A); the soup stove (PopCornMachine) and the tea glasses. Positions of slots come from ItemPlacingChinese.
		static void ChineseCounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementChinese");
			GameObject[] chickens = Detected(Pool("FreshChicken", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese"), "Chicken", small: true);
			GameObject[] springrolls = Detected(Pool("FreshSpringroll", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese"), "Springroll", small: true);
			GameObject[] momos = Detected(Pool("FreshMomos", 3, uiRoot, "2,1PS,1,1C", 0, "MovementChinese"), "Momos", small: true);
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
				Item(toppings[i + 1], toppings[i + 1], plate, "MovementChinese", toppings[i + 2], "SCE");
				Set(db, toppings[i], plate);
				plate.SetActive(false);
			}
			GameObject stove = OwnMachine("SoupStove", uiRoot, "1P", db, "soupStoveObj");
			stove.transform.position = new Vector3(6, -6, 0);
			GameObject soup = Product("_ChineseFood", "Soup", "U", "MovementChinese", "SCUEW");
			EmptyGlass("_ChineseFood", "1,1(1I)");
			GameObject full = Product("_ChineseFood", "fullGlass", "T", "MovementChinese");
			// Guess: the scene wired each item's TweenPosition On Finished to EnablingBoxCollider, the counterpart of RR
			// (which turns the colliders off for the tween back), called nowhere in src/.
			ColliderOnReturn(plates.Concat(chickens).Concat(springrolls).Concat(momos).Concat(new[] { soup, full }));
		}
		/// Barbecue's counter: the plate tray (always there) and the fish, veggies and chicken trays that DBBarbecue turns
		/// on by level, with their pools (Plate: layer 10, served) and grills; the lemon, leaf and sauce plates, each
		/// holding its item (L, K, S) that goes onto a plate; the ice-cream glasses and the juice mixer (PopCornMachine).
		/// A tray's tag gives ItemPlacingBarbecue its role. Positions of slots come from ItemPlacingBarbecue itself.
		static void BarbecueCounter(GameObject db, GameObject uiRoot) {
			Plates("Barbecue", 6, db, uiRoot);
			foreach (string item in new[] { "Fish", "Veggies", "Chicken" }) {
				GameObject[] pool = Detected(Pool("Fresh" + item, 3, uiRoot, "4,1C,1", 0, "MovementBarbecue"), item, small: true);
				GameObject tray = Tray(item + "Tray", "Fresh" + item, uiRoot, "ItemPlacingBarbecue");
				Set(tray, "fresh" + item, pool);
				Set(db, item.ToLower() + "PlateObj", tray);
				Set(db, item.ToLower() + "PanPosition", Enumerable.Range(0, 3).Select(i => Part(Obj(item + "Grill" + i, uiRoot), 'S')).ToArray());
			}
			// the lemon, leaf and sauce plates: where they stand on the counter is the scene's (a guess here)
			string[] toppings = { "lemonPlate", "L", "Lemon", "leafplate", "K", "Parsley", "saucePlate", "S", "Sauce" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject source = Part(Obj(toppings[i], uiRoot), 'S');
				source.transform.localPosition = new Vector3(1600, -1250 + 460 * (i / 3), 0);
				Item(toppings[i + 1], toppings[i + 1], source, "MovementBarbecue", toppings[i + 2]);
				source.SetActive(false);
				Set(db, toppings[i], source);
			}
			Set(db, "iceCreamMachineObj", Part(Obj("IceCreamMachine", uiRoot), 'S'));
			EmptyGlass("_BarbecueFood", "1A");
			Product("_BarbecueFood", "fullGlass", "I", "MovementBarbecue");
			// the juice mixer: a tap starts it (PopCornMachine in scene 5's role); child 0 its particles, child 1 the mixer
			GameObject mixer = OwnMachine("JuiceMixer", uiRoot, "1P,1A", db, "juiceMachineObj");
			Set(mixer, "mixerAnimator", mixer.transform.GetChild(1).gameObject);
			Product("_BarbecueFood", "Juice", "J", "MovementBarbecue");
			// an item's collider comes back when its move back ends (RR turns it off): the tween's wired end (a guess)
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementBarbecue>() != null));
		}
		/// Pizza's counter: the Plates tray (ItemPlacingPizza) with its pool of bases ("Base": white and black smoke,
		/// layer 10, served), the topping trays that DBPizza turns on by level (inactive until then), each with its
		/// topping as child 0 (named and tagged by its letter, with the detection collider that a base feels), the
		/// oven's four burners, its firewood, the cola glasses and the French fryer (PopCornMachine) with its fries.
		/// Positions (UI Root's units) keep the trays off the table top; slots and burners place items themselves.
		static void PizzaCounter(GameObject db, GameObject uiRoot) {
			hidden.Add("pizzaHelp1");
			hidden.Add("pizzaHelp2");
			GameObject[] bases = Pool("Base", 6, uiRoot, "2P", 10, "MovementPizza");
			// Guess: a base's collider, which MovementPizza.RR turns off, is on again when it is back in place (the
			// end of its position tween), so that the toppings reach it.
			ColliderOnReturn(bases);
			foreach (GameObject smoke in bases.SelectMany(b => new[] { b.transform.GetChild(0).gameObject, b.transform.GetChild(1).gameObject })) {
				smoke.AddComponent<ParticlesController>();
				smoke.SetActive(false);
			}
			GameObject plates = Tray("Plates", "Plates", uiRoot, "ItemPlacingPizza");
			plates.transform.localPosition = new Vector3(240, -1800, 0);
			Set(plates, "pizzaBase", bases);
			Set(db, "plates", bases);
			plates.SetActive(true);
			string[] toppings = { "chocolateCheeseObj H Chocolate", "strawberryPlateObj S Strawberry", "olivesPlateObj O Olives", "yellowCheeseObj Y Yellow",
				"mushroomPlateObj M Mushroom", "whiteCheeseObj W White", "pepperoniPlateObj P Pepperoni" };
			for (int i = 0; i < toppings.Length; i++) {
				string[] t = toppings[i].Split(' ');
				GameObject tray = Part(Obj(t[0], uiRoot), 'S');
				tray.transform.localPosition = new Vector3(-2600 + 400 * i, -1800, 0);
				GameObject topping = Item(t[1], t[1], tray, "MovementPizza", t[2], "SCE");
				topping.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
				Set(db, t[0], tray);
				tray.SetActive(false);
			}
			// Guess: the burners that take a raw pizza are the grill's burner positions, which DBPizza turns on
			// as many as the grill's portion (the rest stay off), where MovementPizza.burnerPosition puts a pizza.
			Vector3[] oven = { new Vector3(-2315, -992, 0), new Vector3(-1830, -364, 0), new Vector3(-3048, -914, 0), new Vector3(-2500, -337, 0) };
			GameObject[] burners = oven.Select((position, i) => {
				GameObject burner = Part(Obj("Burner" + i, uiRoot), 'C');
				burner.transform.localPosition = position;
				burner.tag = "Burner";
				burner.SetActive(false);
				return burner;
			}).ToArray();
			Set(db, "burners", burners);
			Set(db, "pizzaGrillBurnerPosition", burners);
			GameObject wood = Shape(Part(Part(Obj("Cutted_Woods", uiRoot, "MovementPizza"), 'S'), 'C'), "1(1A)");
			wood.transform.localPosition = new Vector3(-2400, 0, 0);
			wood.transform.GetChild(0).gameObject.SetActive(false);
			EmptyGlass("_PizzaFood", "");
			Product("_PizzaFood", "fullGlass", "C", "MovementPizza");
			Product("_PizzaFood", "FrenchFries", "F", "MovementPizza");
			// Guess: the fryer is its own popCornMachine (the sprite that it swaps, its particles as child 0).
			OwnMachine("FrenchFryer", uiRoot, "1P", db, "frenchFryerObj").transform.localPosition = new Vector3(1650, -1700, 0);
		}
		/// Indian's counter: the plate, batter and poori trays (ItemPlacingIndian by tag; DBIndian turns the poori tray
		/// on by level) with their pools (Plate: layer 10, served; FreshDosa; FreshPoori), the dosa pans (child 0: the
		/// spreading Animator) and poori pans, the bowls that DBIndian turns on by level, whose child 0 is the item that
		/// moves (H, S, U; M, E, O with a detection child that carries MovementIndian, as its OnTriggerStay reads; the
		/// masala bowl's children 1 and 2 are the level-5 demo's hints), the coffee glasses and the idly machine.
		/// Guesses: a pool item's TweenPosition calls EnablingBoxCollider when it ends (nothing else turns a plate's
		/// collider back on after ReleaseAndReposition); M, E and O carry the kinematic body that their detection needs
		/// against a dosa; the bowls are scaled like the items on the counter, the fillings beside the dosa pans; the
		/// machine's idly comes tagged IHS (its sprite is getIdly(), idly + chutney + sambar, and DBIndian turns IH and
		/// IS orders into IHS).
		static void IndianCounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementIndian");
			GameObject[] dosas = Detected(Pool("FreshDosa", 3, uiRoot, "4,1C,1A,1S", 0, "MovementIndian"), "Dosa", small: true);
			GameObject[] pooris = Detected(Pool("FreshPoori", 3, uiRoot, "4,1C", 0, "MovementIndian"), "Poori");
			ColliderOnReturn(plates.Concat(dosas).Concat(pooris));
			foreach (GameObject dosa in dosas) dosa.transform.GetChild(5).gameObject.SetActive(false);
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingIndian"), batterTray = Tray("BatterTray", "FreshDosa", uiRoot, "ItemPlacingIndian");
			GameObject pooriTray = Tray("PooriTray", "FreshPoori", uiRoot, "ItemPlacingIndian");
			Set(plateTray, "plate", plates); Set(batterTray, "freshDosa", dosas); Set(pooriTray, "freshPoori", pooris);
			plateTray.SetActive(true);
			batterTray.SetActive(true);
			Set(db, "plates", plates); Set(db, "dosa", dosas); Set(db, "batterTrayObj", batterTray); Set(db, "pooriTrayObj", pooriTray);
			GameObject[] dosaPans = Enumerable.Range(0, 3).Select(i => Shape(Part(Obj("DosaPan" + i, uiRoot), 'S'), "1A")).ToArray();
			GameObject[] pooriPans = Enumerable.Range(0, 3).Select(i => Shape(Part(Obj("PooriPan" + i, uiRoot), 'S'), "1S(1SA)")).ToArray();
			foreach (GameObject pan in dosaPans) pan.transform.GetChild(0).gameObject.SetActive(false);
			foreach (GameObject pan in dosaPans.Concat(pooriPans)) pan.SetActive(false);
			Set(db, "dosaPanPosition", dosaPans); Set(db, "pooriPanPosition", pooriPans);
			string[] bowls = { "chutneyObj", "sambarObj", "curryObj", "masalaObj", "eggObj", "onionObj" }, detections = { "MasalaDetection", "EggDetection", "OnionDetection" };
			for (int i = 0; i < bowls.Length; i++) {
				GameObject bowl = Part(Obj(bowls[i], uiRoot), 'S');
				bowl.transform.localPosition = i < 3 ? new Vector3(800 * i, -2200, 0) : new Vector3(-2000 + 500 * (i - 3), -2000, 0);
				bowl.transform.localScale = new Vector3(400, 400, 1);
				GameObject item = Item("HSUMEO"[i].ToString(), "HSUMEO"[i].ToString(), bowl, "MovementIndian", null, "SCE");
				GameObject detection = Obj(i < 3 ? "0" : detections[i - 3], item, i < 3 ? new string[0] : new[] { "MovementIndian" });
				Part(detection, 'C').tag = "Detection";
				if (i >= 3) {
					Part(Part(detection, 'S'), 'E');
					item.AddComponent<Rigidbody>().isKinematic = true;
				}
				if (bowls[i] == "masalaObj") {
					Shape(bowl, "2");
					bowl.transform.GetChild(1).gameObject.SetActive(false);
					bowl.transform.GetChild(2).gameObject.SetActive(false);
				}
				Set(db, bowls[i], bowl);
				bowl.SetActive(false);
			}
			EmptyGlass("_IndianFood", "");
			Product("_IndianFood", "fullGlass", "C", "MovementIndian");
			Product("_IndianFood", "Idly", "IHS", "MovementIndian");
			OwnMachine("IdlyMachine", uiRoot, "1P", db, "idlyMachineObj");
		}
		/// USA's counter: the Plates, FreshPanCake and FreshEgg trays (ItemPlacingUSA by tag) with their pools (Plate:
		/// layer 10, served; pancakes and eggs with the detection child that a plate looks for), the blueberry, butter,
		/// strawberry and tomato trays whose child B, S, U, T MovementUSA moves onto a plate, the donut machine
		/// (PopCornMachine) and the coffee glasses. DBUSA turns on the trays, pans and machine of the unlocked items.
		static void USACounter(GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", 6, uiRoot, "", 10, "MovementUSA");
			GameObject[] panCakes = Detected(Pool("FreshPanCake", 3, uiRoot, "4,1C", 0, "MovementUSA"), "PanCake");
			GameObject[] eggs = Detected(Pool("FreshEgg", 3, uiRoot, "4,1C", 0, "MovementUSA"), "Egg");
			// The scene's collider sizes are not in the repo: flat boxes (half as high as wide) keep a plate slot from
			// touching the one above it and still meet an item that moves onto the plate before the move ends.
			Vector3 flat = new Vector3(1, 0.5f, 1);
			foreach (GameObject plate in plates) plate.GetComponent<BoxCollider>().size = flat;
			// RR turns an item's collider off; the scene turns it on when the item's tween ends (guess: EnablingBoxCollider,
			// which nothing in the scripts calls for these items, wired to TweenPosition's On Finished).
			ColliderOnReturn(plates.Concat(panCakes).Concat(eggs));
			foreach (GameObject item in panCakes.Concat(eggs)) item.transform.GetChild(4).GetComponent<BoxCollider>().size = flat;
			GameObject plateTray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacingUSA"), panCakeTray = Tray("PanCakeTray", "FreshPanCake", uiRoot, "ItemPlacingUSA");
			GameObject eggTray = Tray("EggTray", "FreshEgg", uiRoot, "ItemPlacingUSA");
			Set(plateTray, "plate", plates); Set(panCakeTray, "freshPanCake", panCakes); Set(eggTray, "freshEgg", eggs);
			plateTray.SetActive(true);
			panCakeTray.SetActive(true);
			Set(db, "plates", plates); Set(db, "panCakeObj", panCakeTray); Set(db, "eggObj", eggTray);
			foreach (string topping in new[] { "Blueberry B", "Butter U", "Strawberry S", "Tomato T" }) {
				string[] words = topping.Split(' ');
				GameObject tray = Part(Obj(words[0] + "Tray", uiRoot), 'S');
				GameObject item = Item(words[1], words[1], tray, "MovementUSA", words[0], "SCE");
				// guess: sized in the UI Root's units like the items that ItemPlacingUSA scales (400 to 600)
				item.transform.localScale = new Vector3(400, 400, 1);
				item.transform.GetChild(0).GetComponent<BoxCollider>().size = flat;
				Set(db, words[0].ToLower() + "Obj", tray);
				if (words[0] != "Blueberry") tray.SetActive(false);
			}
			// DBUSA turns on as many pans as the database gives
			hidden.Add("panCakePanPosition"); hidden.Add("eggPanPosition");
			shapes["panCakePanPosition"] = shapes["eggPanPosition"] = "S";
			OwnMachine("DonutMachine", uiRoot, "1P", db, "donutMachineObj");
			ColliderOnReturn(new[] { Product("_USAFood", "Donut", "D", "MovementUSA", "SCUEW") });
			EmptyGlass("_USAFood", "");
			Product("_USAFood", "fullGlass", "C", "MovementUSA", "SCUEW");
		}
		/// Sushi's counter: the Plates tray (ItemPlacingSushi, by its tag) and its plates (layer 10, served); the wooden
		/// mat (tag Anim: bare) that takes rice, fish or veggies, whose animation lays a seaweed sheet on it at the end of
		/// each loop (its event PlaceSeaweed), and its child FreshSushi, the roll that goes onto a plate; the trays of
		/// fish, veggies, sauce, ginger, pork, egg and leaf, each with the item that moves (DBSushi shows them by level);
		/// the rice cooker, soup and noodle machines (SushiInstantMachine, by name) and the milk shake machine
		/// (PopCornMachine), with the prefabs that they make (soups and milk shakes are served: layer 10). Positions of
		/// slots come from the scripts themselves. A moving item finds its target through its child collider tagged Detection.
		static void SushiCounter(GameObject db, GameObject uiRoot) {
			GameObject SushiItem(string name, string tag, GameObject parent, string detection) {
				GameObject item = Item(name, tag, parent, "MovementSushi", detection);
				if (detection != null) item.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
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
			GameObject sushi = SushiItem("FreshSushi", "FreshSushi", mat, "Sushi");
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
				SushiItem(names[i], names[i], itemTray, detections[i]);
				Set(db, trays[i], itemTray);
				if (i == 0) Set(db, "fishTrayObj", itemTray.transform.GetChild(0).gameObject);
				else itemTray.SetActive(false);
			}
			string[] machines = { "RiceCooker", "SoupMachine", "NoodlesMachine" };
			string[][] fields = { new[] { "riceCookerObj", "riceMachineObj" }, new[] { "soupMachineObj" }, new[] { "noodlesMachineObj" } };
			for (int i = 0; i < machines.Length; i++) {
				GameObject machine = Machine(machines[i], uiRoot, "SushiInstantMachine", "1P");
				machine.transform.localPosition = new Vector3(new[] { -2600, 1500, 2300 }[i], -300, 0);
				foreach (string field in fields[i]) Set(db, field, machine);
				if (i > 0) machine.SetActive(false);
			}
			OwnMachine("MilkShakeMachine", uiRoot, "1P,2S").transform.localPosition = new Vector3(-3400, -300, 0);
			Resources.Register("_SushiFood/EmptyMilkShake", Prefab("EmptyMilkShake", "1", "S"));
			// guess: what a machine makes can be touched (its collider on) once its tween ends, as the scene wired it
			string[] made = { "Rice", "Soup", "Noodles", "MilkShake" }, tags = { "Rice", "M", "N", "J" };
			for (int i = 0; i < made.Length; i++) {
				GameObject prefab = Host.MakeAsset(SushiItem(made[i], tags[i], null, i == 0 || i == 2 ? made[i] : null));
				if (i % 2 == 1) prefab.layer = 10;
				ColliderOnReturn(new[] { prefab });
				Resources.Register("_SushiFood/" + made[i], prefab);
			}
			foreach (string help in new[] { "SushiPlateTapHelp", "SushiRiceTapHelp", "SushiRicePickHelp", "SushiFishPickHelp", "SushiSeaweedTapHelp",
				"SushiPickHelp", "RamenSoupTapHelp", "RamenNoodlesTapHelp", "RamenNoodlesPickHelp", "RamenNoodlesServeHelp", "MangoTapHelp" }) hidden.Add(help);
		}
		/// Chocolate's counter: the Plates tray (PlateTray) and the FreshChocolate (butter) and FreshCandy (gelatin) trays
		/// that ItemPlacingChocolate serves by tag, with their pools (Plate: layer 10, served; FreshChocolate/FreshCandy:
		/// child 2 the burnt look, child 4 the detection that the freezer reacts to, child 5 the sugar animation); the
		/// strawberry, kiwi, sugar, choco-powder and colour trays, each holding its item (T, K, S, P, O); the freezer
		/// (Fridge: slots 0-2 with light, smoke and lamp, child 3 the doors) with its FreezedItems; the cotton-candy
		/// machine (PopCornMachine) and the juice glasses. Positions of slots come from ItemPlacingChocolate.
		static void ChocolateCounter(GameObject db, GameObject uiRoot) {
			foreach (string help in new[] { "chocoButterTapHelp", "chocoBatterPickHelp", "chocoFreezerWaitHelp", "chocoFreezerReadyHelp", "chocolatePanPosition", "candyPanPosition" })
				hidden.Add(help);
			shapes["chocolatePanPosition"] = shapes["candyPanPosition"] = "S";
			Plates("Chocolate", 6, db, uiRoot);
			// Guess: the scene's butter and gelatin items are tagged W and Y (MovementChocolate.OnEnable takes their
			// detection child only for those tags, before ItemPlacingChocolate tags them).
			GameObject[] butters = Detected(Pool("FreshChocolate", 3, uiRoot, "4,1C,1A", 0, "MovementChocolate"), "Chocolate");
			GameObject[] gelatins = Detected(Pool("FreshCandy", 3, uiRoot, "4,1C,1A", 0, "MovementChocolate"), "Candy");
			foreach (GameObject item in butters.Concat(gelatins)) item.tag = item.name == "FreshChocolate" ? "W" : "Y";
			GameObject butterTray = Tray("ButterTray", "FreshChocolate", uiRoot, "ItemPlacingChocolate"), gelatinTray = Shape(Tray("GelatinTray", "FreshCandy", uiRoot, "ItemPlacingChocolate"), "1S");
			butterTray.SetActive(true);
			Set(butterTray, "freshChocolate", butters); Set(gelatinTray, "freshCandy", gelatins);
			Set(db, "butterTrayObj", butterTray); Set(db, "gelatinTrayObj", gelatinTray);
			// A tray shows its item (child 0, named and tagged as the item) with the detection child that a plate's trigger
			// looks for; they stand apart from the plates and the customers (guess). The sugar is the trays' sugar spoon.
			string[] trays = { "strawberryObj", "T", "Strawberry", "kiwiObj", "K", "Kiwi", "sugarObj", "S", "Sugar", "chocoPowderObj", "P", "Powder", "colorObj", "O", "Color" };
			for (int i = 0; i < trays.Length; i += 3) {
				GameObject tray = Part(Obj(trays[i], null), 'S');
				tray.transform.position = new Vector3(-8 + i, -8, 0);
				GameObject item = Item(trays[i + 1], trays[i + 1], tray, "MovementChocolate", trays[i + 2], "SCEWU");
				Set(db, trays[i], tray);
				if (trays[i + 1] == "S") { Set(butterTray, "sugarSpoon", item); Set(gelatinTray, "sugarSpoon", item); }
				if (trays[i + 1] != "S" && trays[i + 1] != "P") tray.SetActive(false);
			}
			// Guess: the freezer has a body for its trigger; its FreezedItems wait beside it on the UI Root.
			GameObject fridge = Machine("Freezer", null, "Fridge", "3(1S,2),1S");
			fridge.transform.position = new Vector3(3, -6, 0);
			fridge.AddComponent<Rigidbody>().isKinematic = true;
			for (int i = 0; i < 3; i++) fridge.transform.GetChild(i).gameObject.SetActive(false);
			GameObject[] frozen = Detected(Pool("FreezedItem", 3, uiRoot, "1,1C", 0, "MovementChocolate"), "FreezedItem", 1);
			for (int i = 0; i < 3; i++) frozen[i].transform.localPosition = new Vector3(900 + 200 * i, -2000, 0);
			Set(fridge, "freezedItem", frozen);
			Set(fridge, "dbchf", db);
			Set(db, "freezerObj", fridge);
			// Guess: PopCornMachine sits on the cotton-candy machine itself, which is its popCornMachine.
			OwnMachine("CottonCandyMachine", null, "1P,1", db, "cottonCandyMachineObj").transform.position = new Vector3(10, -8, 0);
			EmptyGlass("_ChocolateFood", "1,1(1I)");
			Product("_ChocolateFood", "CottonCandy", "N", "MovementChocolate", "SCUEW");
			Product("_ChocolateFood", "fullGlass", "J", "MovementChocolate", "SCUEW");
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementChocolate>() != null));
		}
		/// Tribal's counter: the Plates, FreshFish and FreshChicken trays (ItemPlacingTribal by tag; nothing in Tribal's
		/// code turns them on by level, so they are out from the start) with their pools (Plate: layer 10, served, also
		/// DBTribal.plates; FreshFish/FreshChicken: child 2 the burnt look, child 4 the detection that a plate reacts to);
		/// the lemon and green chilli (L, G on their plates, child 0 their detection); the ButterMilkPot, CoconutBunch and
		/// BambooRicePot machines (TribalInstantMachine by name, child 0 the particle) and the "_TribalFood/" products
		/// they make (B and O served, BR put on a plate); DBTribal.butterMilkHelp, hidden until the tutorial shows it.
		static void TribalCounter(GameObject db, GameObject uiRoot) {
			// Guess: a plate carries the kinematic body that MovementTribal gives it back (AddRigidbody), so that the
			// triggers of the items put on it reach it from its first use.
			foreach (GameObject plate in Plates("Tribal", 6, db, uiRoot)) plate.AddComponent<Rigidbody>().isKinematic = true;
			foreach (string kind in new[] { "Fish", "Chicken" }) {
				GameObject[] items = Detected(Pool("Fresh" + kind, 3, uiRoot, "4,1C", 0, "MovementTribal"), kind, small: true);
				GameObject tray = Tray(kind + "Tray", "Fresh" + kind, uiRoot, "ItemPlacingTribal");
				Set(tray, "fresh" + kind, items);
				tray.SetActive(true);
			}
			// The toppings and machines stand apart from the plates, the grills and the customers (guess).
			string[] toppings = { "lemonPlate", "L", "Lemon", "greenChilliPlate", "G", "GreenChilli" };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject plate = Part(Obj(toppings[i], null), 'S');
				plate.transform.position = new Vector3(-4 + i, -6, 0);
				Item(toppings[i + 1], toppings[i + 1], plate, "MovementTribal", toppings[i + 2], "SCEWU");
			}
			GameObject[] machine = new[] { "ButterMilkPot", "CoconutBunch", "BambooRicePot" }
				.Select(name => Machine(name, null, "TribalInstantMachine", "1P")).ToArray();
			for (int i = 0; i < machine.Length; i++) {
				machine[i].transform.position = new Vector3(3 + 2 * i, -6, 0);
				Set(machine[i], "butterMilkPot", machine[0]); Set(machine[i], "coconutBunch", machine[1]); Set(machine[i], "bambooRicePot", machine[2]);
			}
			Product("_TribalFood", "ButterMilk", "B", "MovementTribal", "SCUEW");
			Product("_TribalFood", "Coconut", "O", "MovementTribal", "SCUEW");
			Transform rice = Product("_TribalFood", "BambooRice", "BR", "MovementTribal", "SCUEW", "1C").transform.GetChild(0);
			rice.name = "BambooRiceDetection";
			rice.tag = "Detection";
			hidden.Add("butterMilkHelp");
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementTribal>() != null));
		}
		/// Salad's counter: the Plates tray (ItemPlacingSalad) with its plates (layer 10, served; also DBSalad.plates); the
		/// mango, strawberry, kiwi and cheese trays, each holding its item (M, S, K, C: child 0 the detection that a plate
		/// reacts to), the tomato, cucumber, leaf and capsicum plants, each holding its vegetable (T, U, L, A, also
		/// DBSalad.vegetableArray), which MouseDown washes at the basin (the paths twashing.., the water tap) and cuts on the
		/// board (tcutting.., its Animator); the juice machine (child 0 its animation, also MainGameController.colaMachine)
		/// and the juice glasses. DBSalad turns on the kiwi, cheese and vegetable trays by level; the tomato help and the water
		/// tap are hidden until the game shows them (NewHelp.MangoTapHelp is Sushi's and stays hidden here). Positions and
		/// sizes are guesses (UI Root's units) that keep the trays, the basin and the board apart from the plates and customers.
		static void SaladCounter(GameObject db, GameObject uiRoot) {
			foreach (string help in new[] { "tomatoHelp", "waterTap", "MangoTapHelp" }) hidden.Add(help);
			GameObject[] plates = Pool("Plate", 4, uiRoot, "", 10, "MovementSalad");
			GameObject plateTray = Tray("Plates", "Plates", uiRoot, "ItemPlacingSalad");
			plateTray.transform.localPosition = new Vector3(100, -2500, 0);
			plateTray.SetActive(true);
			Set(plateTray, "plate", plates);
			Set(db, "plates", plates);
			string[] items = { "mangoObj M Mango", "strawberryObj S Strawberry", "kiwiObj K Kiwi", "cheeseObj C Cheese",
				"tomatoObj T Tomato", "cucumberObj U Cucumber", "leafObj L Leaf", "capsicumObj A Capsicum" };
			var vegetables = new System.Collections.Generic.List<BoxCollider>();
			for (int i = 0; i < items.Length; i++) {
				string[] words = items[i].Split(' ');
				GameObject tray = Part(Obj(words[0], uiRoot), 'S');
				tray.transform.localPosition = new Vector3(i < 4 ? -2400 + 400 * i : 1500 + 400 * (i - 4), -2300, 0);
				tray.transform.localScale = new Vector3(300, 300, 1);
				GameObject item = Item(words[1], words[1], tray, "MovementSalad", words[2]);
				if (i >= 4) {
					item.AddComponent<Animator>().enabled = false;
					vegetables.Add(item.GetComponent<BoxCollider>());
				}
				Set(db, words[0], tray);
				if (i >= 2) tray.SetActive(false);
			}
			Set(db, "vegetableArray", vegetables.ToArray());
			// The wash basin and the cutting board: the end points of each vegetable's paths (capsicum's are "c").
			foreach (char letter in "tulc") {
				GameObject paths = Obj(letter + "Paths", null);
				iTweenPath washing = paths.AddComponent<iTweenPath>(), cutting = paths.AddComponent<iTweenPath>();
				washing.pathName = letter + "washing";
				washing.nodes.Add(new Vector3(5.5f, -1.5f, 0));
				cutting.pathName = letter + "cutting";
				cutting.nodes.Add(new Vector3(5.5f, -3.5f, 0));
			}
			GameObject machine = Shape(Part(Obj("JuiceMachine", uiRoot), 'S'), "1SA");
			machine.transform.localPosition = new Vector3(-2800, -700, 0);
			Set(db, "juiceMachineObj", Shared(machine, "colaMachine"));
			EmptyGlass("_SaladFood", "1P,1(1I)");
			Product("_SaladFood", "fullGlass", "J", "MovementSalad");
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementSalad>() != null));
		}
		/// Snow's counter: the Plates and FreshMeat trays (ItemPlacingSnow by tag; nothing in Snow's code turns them on by
		/// level) with their pools (Plate: layer 10, served, also DBSnow.plates; FreshMeat: children 0-3 the looks that the
		/// scripts switch as it roasts and burns, child 4 the detection that a plate reacts to); the grill chamber MeatGrill
		/// (ItemPlacingSnow, tag MeatGrill: a tap closes its door, child 0, DBSnow.meatGrillDoor; child 1 its smoke) and the
		/// iTweenPath paths "mg"+n that carry a meat from the tray into slot n; the leaf, tomato and lemon (L, T, N on their
		/// trays, child 0 their detection); the three tea machines (DBSnow.teaMachineObj, with their Animator) and the tea
		/// glasses; the soup vessel and the sewing machine (SnowInstantMachine by name: child 0 the particle, 1-3 the sewing
		/// machine's Animators) and the "_SnowFood/" soup and sweater they make. Positions of slots come from the scripts.
		static void SnowCounter(GameObject db, GameObject uiRoot) {
			// Guess: a plate carries the kinematic body that MovementSnow gives it back (AddRigidbody), so that the triggers
			// of the items put on it reach it from its first use.
			foreach (GameObject plate in Plates("Snow", 4, db, uiRoot)) plate.AddComponent<Rigidbody>().isKinematic = true;
			GameObject[] meats = Detected(Pool("FreshMeat", 3, uiRoot, "4,1C", 0, "MovementSnow"), "Meat", small: true);
			// Guess: the tray stands where MovementSnow puts a new meat (OnEnable), the start of the paths into the grill.
			GameObject meatTray = Tray("MeatTray", "FreshMeat", uiRoot, "ItemPlacingSnow");
			meatTray.transform.localPosition = new Vector3(-2843, -1576, 0);
			Set(meatTray, "freshMeat", meats);
			meatTray.SetActive(true);
			// Guess: the grill's collider is off until it holds meat (ItemPlacingSnow turns it on with a meat, off when roasted).
			GameObject grill = Machine("MeatGrill", uiRoot, "ItemPlacingSnow", "1A,1P");
			grill.tag = "MeatGrill";
			grill.GetComponent<BoxCollider>().enabled = false;
			Set(db, "meatGrillDoor", grill.transform.GetChild(0).gameObject);
			// Guess: each path goes straight from the tray to its slot of ItemPlacingSnow.meatPosition (world positions).
			Vector3[] slots = { new Vector3(-2795, -881, 0), new Vector3(-2795, -482, 0), new Vector3(-2795, -88, 0) };
			for (int i = 0; i < slots.Length; i++) {
				iTweenPath path = Obj("mg" + i, null).AddComponent<iTweenPath>();
				path.pathName = "mg" + i;
				path.nodes.Add(uiRoot.transform.TransformPoint(meatTray.transform.localPosition));
				path.nodes.Add(uiRoot.transform.TransformPoint(slots[i]));
			}
			// The toppings stand on their trays apart from the plates, the grill and the customers (guess), sized like the
			// counter's items; a topping's sprite shows only while it is carried (MovementSnow.InitialSortingLayer).
			string[] toppings = { "L", "Leaf", "T", "Tomato", "N", "Lemon" };
			for (int i = 0; i < toppings.Length; i += 2) {
				GameObject tray = Part(Obj(toppings[i + 1] + "Tray", uiRoot), 'S');
				tray.transform.localPosition = new Vector3(-1600 + 500 * i, -2300, 0);
				GameObject topping = Item(toppings[i], toppings[i], tray, "MovementSnow", toppings[i + 1], "SCEWU");
				topping.transform.localScale = new Vector3(400, 400, 1);
				BoxCollider detection = topping.transform.GetChild(0).GetComponent<BoxCollider>();
				detection.size = new Vector3(0.2f, 0.2f, 1);
				detection.enabled = false;
				topping.GetComponent<SpriteRenderer>().enabled = false;
			}
			GameObject[] teaMachines = Enumerable.Range(0, 3).Select(i => Part(Obj("TeaMachine" + i, uiRoot), 'A')).ToArray();
			Set(db, "teaMachineObj", teaMachines);
			EmptyGlass("_SnowFood", "");
			GameObject soupVessel = Machine("SoupMachine", uiRoot, "SnowInstantMachine", "1P");
			GameObject sewingMachine = Machine("SewingMachine", uiRoot, "SnowInstantMachine", "1P,3A");
			soupVessel.transform.localPosition = new Vector3(-200, -2000, 0);
			sewingMachine.transform.localPosition = new Vector3(1800, -500, 0);
			foreach (GameObject machine in new[] { soupVessel, sewingMachine }) Set(machine, "soupMachine", soupVessel);
			Set(db, "sewingMachineReference", sewingMachine);
			Product("_SnowFood", "fullGlass", "J", "MovementSnow", "SCUEW");
			Product("_SnowFood", "Soup", "S", "MovementSnow", "SCUEW");
			Product("_SnowFood", "Sweater", "W", "MovementSnow", "SCUEW");
			ColliderOnReturn(made.Where(g => g.GetComponent<MovementSnow>() != null));
		}
		/// Beach's counter: the Plates, FreshLobster and FreshOctopus trays (ItemPlacingBeach by tag; nothing in Beach's code
		/// turns them on by level, so they are out from the start) with their pools (Plate: layer 10, served, also
		/// DBBeach.plates; FreshLobster/FreshOctopus: children 0-3 the looks that grilling and burning switch, 4 the detection
		/// that a plate reacts to); the leaf, lemon and tomato trays (DBBeach.toppingTrays), each with its item (child 0 the
		/// detection); the juice glasses that MainGameController fills by itself (child 0 of the empty glass
		/// the juice's particles, child 1 the filling image) and the corn grill (PopCornMachine in scene 14's role, its
		/// particles as child 0) with its corn. Positions of slots come from ItemPlacingBeach and PopCornMachine.
		static void BeachCounter(GameObject db, GameObject uiRoot) {
			// Guess: a plate carries the kinematic body that MovementBeach gives it back (AddRigidbody), so that the
			// detection of the item put on it reaches it from its first use.
			foreach (GameObject plate in Plates("Beach", 6, db, uiRoot)) plate.AddComponent<Rigidbody>().isKinematic = true;
			foreach (string kind in new[] { "Lobster", "Octopus" }) {
				GameObject[] items = Detected(Pool("Fresh" + kind, 3, uiRoot, "4,1C", 0, "MovementBeach"), null, small: true);
				GameObject tray = Tray(kind + "Tray", "Fresh" + kind, uiRoot, "ItemPlacingBeach");
				Set(tray, "fresh" + kind, items);
				tray.SetActive(true);
			}
			// The leaf, lemon and tomato (E, M, B: the letters that ItemMatching reads on a plate) on their trays, which DBBeach
			// shows from their unlock level; they stand apart from the plates and grills (guess), sized like the counter's items.
			string[] toppings = { "Leaf", "E", "Lemon", "M", "Tomato", "B" };
			GameObject[] trays = new GameObject[toppings.Length / 2];
			for (int i = 0; i < toppings.Length; i += 2) {
				trays[i / 2] = Part(Obj(toppings[i] + "Tray", uiRoot), 'S');
				trays[i / 2].transform.localPosition = new Vector3(-1600 + 500 * i, -2300, 0);
				GameObject topping = Item(toppings[i], toppings[i + 1], trays[i / 2], "MovementBeach", toppings[i]);
				topping.transform.localScale = new Vector3(400, 400, 1);
				Detected(new[] { topping }, null, 0, small: true);
			}
			Set(db, "toppingTrays", trays);
			EmptyGlass("_BeachFood", "1P,1(1I)");
			Product("_BeachFood", "fullGlass", "J", "MovementBeach");
			Product("_BeachFood", "Corn", "C", "MovementBeach");
			// Guess: PopCornMachine sits on the corn grill itself, which is its popCornMachine.
			OwnMachine("CornGrill", uiRoot, "1P");
		}
		/// IceCream's counter: the GlassCups and PaperCups trays and the ConeMachine (ItemPlacingIceCream by tag; DBIceCream
		/// turns nothing on by level, so they are out from the start) with their pools of cups ("Plate", as MovementIceCream
		/// names them: layer 10, served; a glass cup's child 0 the hot chocolate's pour) and cones (child 0 the filling);
		/// the pink and green cream (P, G: child 0 of their tubs, whose child 1 is the scoop beside them), fruits (F) and
		/// sprinkles (S), each with the detection child that a cup's trigger looks for; the hot chocolate (H) on its machine,
		/// which refills it (child 1's image, child 2's particles); the coffee glasses (child 1 a Canvas; the coffee machines'
		/// lights, coffeeMachineObj, are the filling's). DBIceCream.glassCupsObjs and paperCupObjs are the pools;
		/// coneKeeper, the bunch of cones, shows when the machine has made them.
		static void IceCreamCounter(GameObject db, GameObject uiRoot) {
			GameObject[] glassCups = Pool("Plate", 2, uiRoot, "1A", 10, "MovementIceCream"), paperCups = Pool("Plate", 2, uiRoot, "", 10, "MovementIceCream");
			GameObject[] cones = Pool("Cone", 3, uiRoot, "1A", 10, "MovementIceCream");
			// Guess: an item's collider, which RR turns off when it comes out, is on again when its tween ends (EnablingBoxCollider,
			// which nothing in the scripts calls for cups and cones, wired to TweenPosition's On Finished in the scene).
			ColliderOnReturn(glassCups.Concat(paperCups).Concat(cones));
			foreach (GameObject item in glassCups.Concat(cones)) item.transform.GetChild(0).gameObject.SetActive(false);
			GameObject glassTray = Tray("GlassCups", "GlassCups", uiRoot, "ItemPlacingIceCream"), paperTray = Tray("PaperCups", "PaperCups", uiRoot, "ItemPlacingIceCream");
			Set(glassTray, "glassCup", glassCups); Set(paperTray, "paperCup", paperCups);
			Set(db, "glassCupsObjs", glassCups); Set(db, "paperCupObjs", paperCups);
			// Guess: the cone machine is one object, tapped to make cones (ConeMaker) and to take a made one (ItemPlacingIceCream);
			// child 0 its particles, children 1-3 what each machine's upgrade shows while it works.
			GameObject machine = Shape(Tray("ConeMachine", "ConeMachine", uiRoot, "ItemPlacingIceCream"), "1P,3");
			machine.AddComponent<ConeMaker>();
			for (int i = 1; i < 4; i++) machine.transform.GetChild(i).gameObject.SetActive(false);
			Set(machine, "cone", cones);
			Set(machine, "coneMachine", machine);
			foreach (GameObject tray in new[] { glassTray, paperTray, machine }) tray.SetActive(true);
			hidden.Add("coneKeeper");
			shapes["coneKeeper"] = "S";
			// The creams, fruits and sprinkles stand below the cups that they go onto, apart from each other and the customers
			// (guess); their detection boxes are off until one is carried (UpdateSortingLayer turns them on).
			string[] toppings = { "P", "PinkCream", "Pink", "G", "GreenCream", "Green", "F", "F", "Fruits", "S", "S", "Sprinkles" };
			float[] x = { -1.5f, -4.5f, -0.5f, -3.5f };
			for (int i = 0; i < toppings.Length; i += 3) {
				GameObject tub = Part(Obj(toppings[i + 2] + "Tray", null), 'S');
				tub.transform.position = new Vector3(x[i / 3], -4.5f, 0);
				GameObject item = Item(toppings[i], toppings[i + 1], tub, "MovementIceCream", toppings[i + 2]);
				item.transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
				if (i < 6) Part(Obj("1", tub), 'S');
			}
			GameObject chocolate = Part(Obj("HotChocolateMachine", null), 'S');
			chocolate.transform.position = new Vector3(0.5f, -4.5f, 0);
			Shape(Item("H", "H", chocolate, "MovementIceCream", "HotChocolate"), "1(1I),1(1,1P)");
			EmptyGlass("_IceCreamFood", "1,1(1I)").transform.GetChild(1).gameObject.AddComponent<Canvas>();
			Product("_IceCreamFood", "fullGlass", "J", "MovementIceCream");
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
		/// A tray of leaf or tomato (inactive until its level): child 0 is the item that Movement carries onto a burger
		/// (its sprite shows while it is carried; its child 0 is the detection that a plate's trigger finds), child 1
		/// the one that Movement looks up on waking. Returns the item.
		static GameObject Topping(string name, string item, string tag, string detection, GameObject uiRoot, float x) {
			GameObject tray = Part(Obj(name, uiRoot), 'S');
			tray.transform.localPosition = new Vector3(x, 0, 0);
			GameObject topping = Item(item, tag, tray, "Movement", detection);
			Obj("1", tray);
			tray.SetActive(false);
			return topping;
		}
		/// A tray that a tap takes items from (ItemPlacing, in the role that its tag gives), inactive until its level.
		static GameObject Tray(string name, string tag, GameObject uiRoot, string script = "ItemPlacing") {
			GameObject tray = Part(Part(Part(Obj(name, uiRoot, script), 'S'), 'C'), 'U');
			tray.tag = tag;
			Set(tray, "databaseObject", Named("DBMS", typeof(GameObject)));
			tray.SetActive(false);
			return tray;
		}
		/// The PlateTray (out from the start) and its pool of plates (layer 10, served), also the database's plates, with the
		/// restaurant's ItemPlacing and Movement scripts ("SeaFood": ItemPlacingSeaFood, MovementSeaFood). Returns the plates.
		static GameObject[] Plates(string restaurant, int count, GameObject db, GameObject uiRoot) {
			GameObject[] plates = Pool("Plate", count, uiRoot, "", 10, "Movement" + restaurant);
			GameObject tray = Tray("PlateTray", "Plates", uiRoot, "ItemPlacing" + restaurant);
			Set(tray, "plate", plates);
			Set(db, "plates", plates);
			tray.SetActive(true);
			return plates;
		}
		/// Tags each pool item's detection child (child 4, or the one given) Detection and names it "<detection>Detection"
		/// (a null detection keeps its name): the child whose trigger a plate reacts to. Small (a guess), its box meets only
		/// the plate that the item is carried onto, of plates that stand close together. Returns the pool.
		static GameObject[] Detected(GameObject[] pool, string detection, int child = 4, bool small = false) {
			foreach (GameObject item in pool) {
				item.transform.GetChild(child).tag = "Detection";
				if (detection != null) item.transform.GetChild(child).name = detection + "Detection";
				if (small) item.transform.GetChild(child).GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
			}
			return pool;
		}
		/// An item that a Movement script carries, with parts (see Part: by default sprite, collider, position tween, sound) and
		/// the detection child "<detection>Detection" (a box collider tagged Detection) that a plate's trigger finds (none for null).
		static GameObject Item(string name, string tag, GameObject parent, string script, string detection, string parts = "SCEU") {
			GameObject item = Obj(name, parent, script);
			foreach (char part in parts) Part(item, part);
			item.tag = tag;
			if (detection != null) Part(Obj(detection + "Detection", item), 'C').tag = "Detection";
			return item;
		}
		/// A machine on the counter: its script, sprite, collider and sound, and children (see Shape).
		static GameObject Machine(string name, GameObject parent, string script, string children) {
			return Shape(Part(Part(Part(Obj(name, parent, script), 'S'), 'C'), 'U'), children);
		}
		/// A machine that PopCornMachine runs as its own popCornMachine (child 0 its particles). Given a field, the database
		/// holds it there and it is inactive until the game turns it on; without one it is out from the start.
		static GameObject OwnMachine(string name, GameObject parent, string children, GameObject db = null, string field = null) {
			GameObject machine = Machine(name, parent, "PopCornMachine", children);
			Set(machine, "popCornMachine", machine);
			if (field != null) {
				Set(db, field, machine);
				machine.SetActive(false);
			}
			return machine;
		}
		/// The empty glass that the game fills (sprite, sound, children: see Shape), a prefab in the restaurant's Resources folder.
		static GameObject EmptyGlass(string folder, string children) {
			GameObject glass = Prefab("emptyGlass", children, "SU");
			Resources.Register(folder + "/emptyGlass", glass);
			return glass;
		}
		/// A ready product, a prefab in the restaurant's Resources folder that its Movement script carries to a customer:
		/// tagged by its order, on layer 10 (served).
		static GameObject Product(string folder, string name, string tag, string script, string parts = "SCUE", string children = "") {
			GameObject product = Prefab(name, children, parts);
			product.AddComponent(game.GetType(script, true));
			product.tag = tag;
			product.layer = 10;
			Resources.Register(folder + "/" + name, product);
			return product;
		}
		/// An item's way back to its place ends in EnablingBoxCollider (its tween's On Finished in the scene), which turns
		/// on again the collider that RR turned off.
		static void ColliderOnReturn(IEnumerable<GameObject> items) {
			foreach (GameObject item in items) item.GetComponent<TweenPosition>().onFinished.AddPersistentListener(item, "EnablingBoxCollider");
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
