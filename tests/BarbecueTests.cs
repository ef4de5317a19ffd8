using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Barbecue levels played from the menu, as a player does it through the Player's commands.
	public class BarbecueTests {
		static readonly string[] bases = { "Fish", "Veggies", "Chicken" };

		/// A new install with Barbecue unlocked on the map and downloaded from the local web folder.
		static void Unlocked() {
			Game.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"));
			Game.Run("set CFBarbequeUnlocked 1");
			Game.Run("scene 0");
			Game.Run("press barbequeLock");
			Game.Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CFBarbequealreadyDownloaded"));
		}

		/// Makes a plate: the grilled item (F fish, V veggies, C chicken) from its tray onto a plate, then its
		/// toppings (L lemon, K leaf, S sauce), as the scene's wiring calls them. With the grill empty, a tap puts
		/// an item on it for each of the next orders of that kind (two slots), as a quick player does.
		static void Make(string dish, int orders) {
			string item = bases.First(b => b[0] == dish[0]);
			if (Item("Fresh" + item, "Last" + item) != null) Game.Run("call Fresh" + item + " ThrowBurntItemToDustbin");
			Game.Run("wait 0.5");
			if (!Host.Named("Fresh" + item).Any(g => g.activeInHierarchy))
				for (int k = 0; k < Math.Min(orders, 2); k++) Game.Run("tap " + item + "Tray");
			Game.Run("tap PlateTray");
			Game.Run("wait 1");
			Assert.True(Until(() => Item("Fresh" + item, item) != null, 15));
			Game.Run("call Fresh" + item + " Check" + item + "Placement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run(topping == 'L' ? "call L AddLemonToPlates" : topping == 'K' ? "call K AddleafToPlates" : "call S AddSauceToPlates");
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Serves the orders of the seated customers that are still waiting: ice cream and juice as their machines
		/// make them, plates made; a plate whose customer has gone goes to the dustbin.
		static void ServeAll() {
			string[] orders = Orders();
			if (orders.Contains("J") && GameObject.Find("Juice(Clone)") == null) Game.Run("tap JuiceMixer");
			for (int i = 0; i < orders.Length; i++) {
				string order = orders[i];
				if (!Orders().Contains(order)) continue;
				if (order == "I" || order == "J") {
					string glass = order == "I" ? "fullGlass(Clone)" : "Juice(Clone)";
					if (order == "J" && GameObject.Find(glass) == null) Game.Run("tap JuiceMixer");
					Assert.True(Until(() => GameObject.Find(glass) != null, 15));
					Game.Run("call " + glass + " ServeItem");
				} else {
					Make(order, orders.Skip(i).Count(o => o[0] == order[0]));
					Game.Run("call Plate ServeItem");
					Game.Run("wait 0.5");
					if (Item("Plate", order) != null) Game.Run("call Plate ThrowToDustbin");
				}
				Game.Run("wait 0.5");
			}
		}
		static MainGameController Controller() { return GameObject.Find("GameController").GetComponent<MainGameController>(); }

		[Fact]
		public void LevelOnePlaysFromTheMapToAWonResult() {
			Unlocked();
			Play(1, "barbequeLock");
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeAll();
			}
			Game.Run("wait 3");
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 40);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.Equal("0", Scene());
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press barbequeLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		/// Level 16, the first with chicken, orders chicken plates plain and with lemon, leaf and sauce, fish and
		/// veggies with toppings, ice cream and juice; a fish left on the grill burns and goes only to the dustbin.
		[Fact]
		public void EachDishIsServedForCoinsAndABurntFishGoesToTheDustbinForItsPrice() {
			Unlocked();
			ConnectDB db = GameObject.Find("DBMS").GetComponent<ConnectDB>();
			db.updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=16" }, "1=1");
			// a plate at a time is slower than a player who works on several: the grills and machines take 3 s here
			db.updateFieldstoDatabse("'Items_Table'", new[] { "Preparation_Time=3" }, "Preparation_Time>3");
			Game.Run("scene 0");
			Play(16, "barbequeLock");
			while (!Until(() => PlayerPrefs.GetInt("Earnings") > 12, 3)) {
				Assert.True(Until(() => Orders().Length > 0, 60));
				ServeAll();
			}
			if (!Host.Named("FreshFish").Any(g => g.activeInHierarchy)) Game.Run("tap FishTray");
			Assert.True(Until(() => Item("FreshFish", "LastFish") != null, 25));
			Game.Run("tap PlateTray");
			Game.Run("wait 1");
			Game.Run("call FreshFish CheckFishPlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("FreshFish", "LastFish"));
			Assert.NotNull(Item("Plate", "Plates"));
			int before = PlayerPrefs.GetInt("Earnings");
			Game.Run("call FreshFish ThrowBurntItemToDustbin");
			Game.Run("wait 1");
			Assert.Null(Item("FreshFish", "LastFish"));
			Assert.Equal(before - 12, PlayerPrefs.GetInt("Earnings"));

			string[] kinds = { "C", "CL", "CK", "CS", "FS", "VS", "I", "J" };
			while (kinds.Except(Controller().itemsServed).Any()) {
				Assert.True(Until(() => Orders().Length > 0, 60));
				ServeAll();
			}
			Game.Run("wait 3");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 96);
			Assert.Empty(Host.Errors);
		}
	}
}
