using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Beach levels played from the map, as a player does it through the Player's commands.
	public class BeachTests {
		/// A lobster (L) or octopus (O) plate: a plate from its tray (one plate at a time, so that `call Plate` names it),
		/// the item from its tray onto its grill, then, grilled, onto the plate, then each topping (E leaf, M lemon, B tomato).
		static void Make(string dish) {
			if (GameObject.Find("Plate") == null) Game.Run("tap PlateTray");
			string kind = dish[0] == 'L' ? "Lobster" : "Octopus";
			Game.Run("tap " + kind + "Tray");
			Assert.True(Until(() => Item("Fresh" + kind, kind) != null, 15));
			Game.Run("call Fresh" + kind + " Check" + kind + "Placement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				string name = topping == 'E' ? "Leaf" : topping == 'M' ? "Lemon" : "Tomato";
				Game.Run("call " + name + " Add" + name + "ToPlates");
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// BeachDB's prices of the items of a dish.
		static readonly Dictionary<char, int> prices = new Dictionary<char, int> { { 'L', 15 }, { 'O', 18 }, { 'E', 4 }, { 'M', 4 }, { 'B', 4 } };
		/// Serves the orders of the seated customers, each while its customer still waits: corn from its grill (started
		/// first, so that it grills while the plates are made; it holds one corn at a time), juice from its glass, the rest
		/// on a plate; a plate whose customer left meanwhile goes to the dustbin. A topped dish served adds its price, the
		/// sum of its items', to its customer's bill (Temp and the seat).
		static void ServeAll() {
			if (Orders().Contains("C") && GameObject.Find("Corn(Clone)") == null) Game.Run("tap CornGrill");
			foreach (string order in Orders()) {
				if (!Orders().Contains(order)) continue;
				if (order == "C" && GameObject.Find("Corn(Clone)") == null) Game.Run("tap CornGrill");
				string bill = "Temp" + MainGameController.activeProd.First(p => p.activeInHierarchy && p.tag == order).transform.root.GetComponent<CustomerController>().mySeatIndex;
				int before = PlayerPrefs.GetInt(bill), served = MainGameController.instance.itemsServed.Count(o => o == order);
				ServeOrder(order, order == "C" ? "Corn(Clone)" : order == "J" ? "fullGlass(Clone)" : null, Make);
				if (order.Length > 1 && MainGameController.instance.itemsServed.Count(o => o == order) > served)
					Assert.Equal(before + order.Sum(item => prices[item]), PlayerPrefs.GetInt(bill));
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapAndWon() {
			Download("BeachFood", "beachLock");
			Play(1, "beachLock");
			Assert.Equal("14", Scene());
			Make("L");
			AssertThrownPlateServesOne("L");
			PlayToTheEnd(ServeAll);
			Assert.Equal(new[] { "J", "L" }, MainGameController.instance.itemsServed.Distinct().OrderBy(o => o));
			AssertWon(60);
			// the result's upgrade offer: the juice machine's first upgrade takes (the juice's glass is JV1's)
			Assert.Contains("text=\"Juice Machine\"", Game.Run("show UpgradeItemName"));
			PlayerPrefs.SetInt("CFTotalCoins", 5000);
			Game.Run("press UpgradeButton");
			var juice = GameObject.Find("DBMS").GetComponent<ConnectDB>().fetchFromDatabase("'Ingredient_Table'", new[] { "Item1" }, "Item_Id='J'");
			Assert.True(juice.Read());
			Assert.Equal("JV1", juice.GetString(0));
			juice.Close();
			AssertLevelTwoOpen("beachLock");
			AssertNoErrorsIn("Beach");
		}

		/// Level 10 asks for every dish: lobster and octopus plates (with leaf, lemon, tomato: LEM, OE, OB), juice and corn.
		/// A lobster left on its grill burns, is refused by the plates and the customers and costs its price in the dustbin;
		/// a topping is refused by an empty plate.
		[Fact]
		public void EachDishIsMadeAndServedAndABurntLobsterCostsItsPrice() {
			Download("BeachFood", "beachLock");
			OpenAndPlay(10, "beachLock");
			ServeUntilEarned(ServeAll, 15);
			Game.Run("tap LobsterTray");
			Assert.True(Until(() => Item("FreshLobster", "LastLobster") != null, 25));
			Game.Run("tap PlateTray");
			Assert.Equal("called MovementBeach.CheckLobsterPlacement", Game.Run("call FreshLobster CheckLobsterPlacement"));
			Game.Run("call FreshLobster ServeItem");
			Game.Run("wait 1");
			Assert.NotNull(Item("FreshLobster", "LastLobster"));
			Assert.NotNull(Item("Plate", "Plates"));
			Game.Run("call Leaf AddLeafToPlates");
			Game.Run("wait 0.5");
			Assert.NotNull(Item("Plate", "Plates"));
			AssertThrownFor(15, "FreshLobster ThrowToDustbin", 2);
			Assert.Null(Item("FreshLobster", "LastLobster"));
			PlayToTheEnd(ServeAll);
			Assert.Subset(new HashSet<string>(MainGameController.instance.itemsServed), new HashSet<string> { "L", "J", "C", "OB", "OE", "LEM" });
			AssertNoErrorsIn("Beach");
		}
	}
}
