using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	/// Starts the Player as a new install would, in a fresh data folder, and runs its commands.
	public static class Game {
		/// The local folder that stands in for the web (tests/web beside the tests): the offers and the restaurants' bundles.
		public static readonly string Web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");

		public static void Start(string web = null) {
			Host.Reset();
			// a new install is a new process: the result's upgrade offer, which goes round through statics, starts again
			GameOverUpdate.loopCompleted = false;
			GameOverUpdate.itemShownIndex = 0;
			Host.DataPath = Path.Combine(Path.GetTempPath(), "cf-test-" + System.Guid.NewGuid().ToString("N"));
			Host.WebFolder = web;
			Player.Program.Start();
		}
		public static string Run(string line) { return Player.Program.Run(line); }

		/// Runs frames until the condition holds (or the time is up) and says whether it held.
		public static bool Until(Func<bool> condition, float seconds = 60) {
			for (float t = 0; t < seconds && !condition(); t += Host.FrameTime) Host.Frame();
			return condition();
		}
		/// The tags of the orders that the seated customers show.
		public static string[] Orders() { return MainGameController.activeProd.Where(p => p != null && p.activeInHierarchy).Select(p => p.tag).ToArray(); }
		public static bool Ended() { return GameObject.Find("gameCompletionWindow") != null; }
		public static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex.ToString(); }
		/// The active object of that name with that tag.
		public static GameObject Item(string name, string tag) { return Host.Named(name).FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		/// Sets the level in the restaurant's database that the loader on dbms reads (as the loaders' setLevel does), has
		/// the loader read it again (it reads when enabled), and returns what it read: level, customers, target coins and time.
		public static int[] ReadLevel(GameObject dbms, int level) {
			MonoBehaviour loader = dbms.GetComponents<MonoBehaviour>().First(m => m.GetType().GetMethod("getCustomers") != null);
			dbms.GetComponent<ConnectDB>().updateFieldstoDatabse("'Current_Items_Table'", new[] { "Level=" + level }, "1=1");
			loader.enabled = false;
			loader.enabled = true;
			Host.Run(1);
			return new[] { "getLevelNo", "getCustomers", "getTargetCoins", "getGameTime" }.Select(m => (int)loader.GetType().GetMethod(m).Invoke(loader, null)).ToArray();
		}

		/// From the map to the kitchen of that level of an unlocked (and downloaded) restaurant: its lock on the map,
		/// the level screen (levelsButton when the menu opens on the kitchen screen), scene 1, then its kitchen.
		public static void Play(int level, string shopLock = "fastFoodLock") {
			Run("press " + shopLock);
			Run("wait 1");
			if (GameObject.Find("kitchenScreen") != null) Run("press levelsButton");
			Run("press levels/" + (level - 1));
			Assert.Equal("1", Scene());
			Run("wait 5");
			Assert.Equal((PlayerPrefs.GetInt("StateSelected") + 1).ToString(), Scene());
		}

		/// A new install on the local web with that restaurant unlocked on the map (PlayerPrefs CF<key>Unlocked, with the key
		/// that MainUIScript gives it: SeaFood, ChineseFood, Barbeque ...): its lock downloads it.
		public static void StartUnlocked(string key) {
			Start(Web);
			PlayerPrefs.SetInt("CF" + key + "Unlocked", 1);
		}
		/// A new install with that restaurant unlocked and downloaded from the map: its lock pressed, its level screen open.
		public static void Download(string key, string shopLock) {
			StartUnlocked(key);
			Run("press " + shopLock);
			Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CF" + key + "alreadyDownloaded"));
		}
		/// Opens the levels up to that one (Main_Table.Level_Unlocked, as the won levels before it leave it) in the database
		/// of the restaurant chosen on the map (its lock pressed), and plays it from the map.
		public static void OpenAndPlay(int level, string shopLock = "fastFoodLock") {
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=" + level }, "1=1");
			Run("scene 0");
			Play(level, shopLock);
		}

		/// Plays the level to its end: serve serves the seated customers' orders each time they show some.
		public static void PlayToTheEnd(Action serve) {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				serve();
			}
		}
		/// Serves one order of the seated customers: a ready product (the name of its object, e.g. "fullGlass(Clone)") once
		/// it is there, else a plate that make makes, thrown in the dustbin when its customer left meanwhile; then waits.
		public static void ServeOrder(string order, string product, Action<string> make, float wait = 0.5f) {
			if (product != null) {
				Assert.True(Until(() => GameObject.Find(product) != null, 15));
				Run("call " + product + " ServeItem");
			} else {
				make(order);
				Run(Orders().Contains(order) ? "call Plate ServeItem" : "call Plate ThrowToDustbin");
			}
			Run("wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		/// Serves the first customers' orders once they show and waits for their coins: the earnings go above that.
		public static void ServeTheFirst(Action serve, int earnings, float seconds = 10) {
			Assert.True(Until(() => Orders().Length > 0, 30));
			serve();
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > earnings, seconds));
		}
		/// Serves the seated customers' orders each time they show some (waiting that long for them) until the earnings go
		/// above that.
		public static void ServeUntilEarned(Action serve, int earnings, float seconds = 30) {
			while (!Until(() => PlayerPrefs.GetInt("Earnings") > earnings, 3)) {
				Assert.True(Until(() => Orders().Length > 0, seconds));
				serve();
			}
		}
		/// Serves the seated customers' orders each time they show some (waiting that long for them) until each of those
		/// dishes has been served (MainGameController.itemsServed), in at most that many rounds.
		public static void ServeEach(string[] dishes, Action serve, float seconds = 30, int rounds = int.MaxValue) {
			for (int round = 0; dishes.Except(MainGameController.instance.itemsServed).Any(); round++) {
				Assert.True(round < rounds, "not served: " + string.Join(", ", dishes.Except(MainGameController.instance.itemsServed)));
				Assert.True(Until(() => Orders().Length > 0, seconds));
				serve();
			}
		}

		/// The result of a won level, 3 s after it shows: the earnings and tips, at least the level's target, are the coins
		/// that the new install now has.
		public static void AssertWon(int target) {
			Run("wait 3");
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= target);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
		}
		/// The level's end (endProcess) has counted a served dish into each of those achievements (Achievement_Id).
		public static void AssertAchievementsCounted(params string[] ids) {
			ConnectDB db = GameObject.Find("DBMS").GetComponent<ConnectDB>();
			foreach (string id in ids) {
				var served = db.fetchFromDatabase("'Achievement_Table'", new[] { "Item_Served" }, "Achievement_Id='" + id + "'");
				Assert.True(served.Read() && int.Parse(served.GetString(0)) > 0, "achievement " + id + " was not counted");
				served.Close();
			}
		}
		/// From the result of a won level 1 to the map (MenuClick): the level has its star, and the restaurant's lock and
		/// its level screen open level 2.
		public static void AssertLevelTwoOpen(string shopLock) {
			Run("press MenuClick");
			Run("wait 2");
			Assert.Equal("0", Scene());
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Run("press " + shopLock);
			Run("wait 1");
			Run("press levelsButton");
			Run("wait 1");
			Assert.Equal("pressed levels/1", Run("press levels/1"));
		}
		/// Throws away a plate (Pizza's is a Base, FastFood's burger B0 with its own throw) of that dish (made beforehand) once
		/// more than one seated customer wants it: it goes to one of them (ThrowToDustbin serves an item that a customer
		/// ordered), and the others' orders of it stay.
		public static void AssertThrownPlateServesOne(string dish, string plate = "Plate", string method = "ThrowToDustbin") {
			Assert.True(Until(() => Orders().Count(o => o == dish) > 1 && Orders().Length > 2, 60));
			int wanted = Orders().Count(o => o == dish);
			Run("call " + plate + " " + method);
			Run("wait 1");
			Assert.Equal(new[] { dish }, MainGameController.instance.itemsServed);
			Assert.Equal(wanted - 1, Orders().Count(o => o == dish));
		}
		/// Throws away the ready drink (filled by its machine) while no seated customer waits for one: it costs its price
		/// and goes, and its glass is filled again.
		public static void AssertDrinkThrownAway(string drink, int price, string glass = "fullGlass(Clone)") {
			Assert.True(Until(() => Orders().Length > 0 && !Orders().Contains(drink) && GameObject.Find(glass) != null, 60));
			PlayerPrefs.SetInt("Earnings", 50);
			AssertThrownFor(price, glass + " ThrowToDustbin");
			Assert.Null(GameObject.Find(glass));
			Assert.True(Until(() => GameObject.Find(glass) != null, 15));
		}
		/// Throws an item in the dustbin with the scene's call on it ("NAME METHOD"): it costs its price, taken from the
		/// earnings within that wait.
		public static void AssertThrownFor(int price, string call, int wait = 1) {
			int before = PlayerPrefs.GetInt("Earnings");
			Run("call " + call);
			Run("wait " + wait);
			Assert.Equal(before - price, PlayerPrefs.GetInt("Earnings"));
		}
		/// No error came from that restaurant's scripts (its name in the stack) or from MainGameController.
		public static void AssertNoErrorsIn(string restaurant) {
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains(restaurant) || e.StackTrace.Contains("MainGameController"));
		}
	}
}
