using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Barbecue levels played from the menu, as a player does it through the Player's commands.
	public class BarbecueTests {
		static readonly string[] bases = { "Fish", "Veggies", "Chicken" };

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

		[Fact]
		public void LevelOnePlaysFromTheMapToAWonResult() {
			Download("Barbeque", "barbequeLock");
			Play(1, "barbequeLock");
			Make("F", 1);
			AssertThrownPlateServesOne("F");
			PlayToTheEnd(ServeAll);
			AssertWon(40);
			AssertLevelTwoOpen("barbequeLock");
			Assert.Empty(Host.Errors);
		}

		/// An ice cream thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void AnIceCreamThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("Barbeque", "barbequeLock");
			Play(1, "barbequeLock");
			AssertDrinkThrownAway("I", DBBarbecue.instance.getIceCreamPrice());
			Assert.Empty(Host.Errors);
		}

		/// Level 16, the first with chicken, orders chicken plates plain and with lemon, leaf and sauce, fish and
		/// veggies with toppings, ice cream and juice; a fish left on the grill burns and goes only to the dustbin.
		[Fact]
		public void EachDishIsServedForCoinsAndABurntFishGoesToTheDustbinForItsPrice() {
			Download("Barbeque", "barbequeLock");
			// a plate at a time is slower than a player who works on several: the grills and machines take 3 s here
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Items_Table'", new[] { "Preparation_Time=3" }, "Preparation_Time>3");
			OpenAndPlay(16, "barbequeLock");
			ServeUntilEarned(ServeAll, 12, 60);
			if (!Host.Named("FreshFish").Any(g => g.activeInHierarchy)) Game.Run("tap FishTray");
			Assert.True(Until(() => Item("FreshFish", "LastFish") != null, 25));
			Game.Run("tap PlateTray");
			Game.Run("wait 1");
			Game.Run("call FreshFish CheckFishPlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("FreshFish", "LastFish"));
			Assert.NotNull(Item("Plate", "Plates"));
			AssertThrownFor(12, "FreshFish ThrowBurntItemToDustbin");
			Assert.Null(Item("FreshFish", "LastFish"));

			ServeEach(new[] { "C", "CL", "CK", "CS", "FS", "VS", "I", "J" }, ServeAll, 60);
			Game.Run("wait 3");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 96);
			Assert.Empty(Host.Errors);
		}
	}
}
