using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Indian levels played from the map, as a player does it through the Player's commands: dosas and pooris on the
	/// table's plates with their fillings and bowls, the idly machine and the coffee glasses.
	public class IndianTests {
		/// A dosa (the batter, with M, E or O while it cooks) or a poori from its pan on a new plate, then chutney H, sambar S
		/// or curry U from their bowls.
		static void Make(string dish) {
			Game.Run("tap PlateTray");
			string item = dish[0] == 'D' ? "FreshDosa" : "FreshPoori", filling = new string(dish.Where(c => "MEO".Contains(c)).ToArray());
			Game.Run(dish[0] == 'D' ? "tap BatterTray" : "tap PooriTray");
			if (filling != "") {
				Game.Run("wait 1");
				Assert.NotNull(Item(item, "F"));
				Game.Run("call " + filling + " AddIngredientsToDosa");
			}
			Assert.True(Until(() => Item(item, dish[0] == 'D' ? "B" + filling : "Poori") != null, 15));
			Game.Run("call " + item + (dish[0] == 'D' ? " CheckDosaPlacement" : " CheckPooriPlacement"));
			Game.Run("wait 0.5");
			foreach (char side in dish.Where(c => "HSU".Contains(c))) {
				Game.Run("call " + side + (side == 'H' ? " AddChutneyToPlates" : side == 'S' ? " AddSamberToPlates" : " AddCurryToPlates"));
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Makes a dish and serves it: a plate made, the idly from its machine, the coffee's glass.
		static void Serve(string dish) {
			if (dish == "C") {
				Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
				Game.Run("call fullGlass(Clone) ServeItem");
			} else if (dish == "IHS") {
				Game.Run("tap IdlyMachine");
				Assert.True(Until(() => Item("Idly(Clone)", "IHS") != null, 15));
				Game.Run("call Idly(Clone) ServeItem");
			} else {
				Make(dish);
				Game.Run("call Plate ServeItem");
			}
			Game.Run("wait 0.5");
		}
		static void ServeAll() { foreach (string order in Orders()) Serve(order); }

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Download("IndianFood", "indianLock");
			Play(1, "indianLock");
			Make("DH");
			AssertThrownPlateServesOne("DH");
			PlayToTheEnd(ServeAll);
			AssertWon(35);
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 35);
			AssertLevelTwoOpen("indianLock");
			Assert.Empty(Host.Errors);
		}

		/// Level 40 orders every dish: each is made and served for coins; then of two dosas the first goes onto the front one
		/// of two plates, and the other, left on its pan, burns, stays off the plates and costs its price in the dustbin.
		[Fact]
		public void EveryDishIsServedAndABurntDosaGoesToTheDustbin() {
			Download("IndianFood", "indianLock");
			PlayerPrefs.SetInt("DosaDemoCompleted", 1);
			OpenAndPlay(40, "indianLock");
			string[] dishes = { "C", "DH", "DS", "DHS", "DHM", "DSM", "DHSM", "DHE", "DSE", "DHSE", "DHO", "DSO", "DHSO", "PH", "PU", "PHU", "IHS" };
			ServeEach(dishes, () => Serve(Orders()[0]));
			Assert.True(PlayerPrefs.GetInt("Earnings") > 10);
			Game.Run("tap PlateTray");
			Game.Run("tap PlateTray");
			Game.Run("tap BatterTray");
			Game.Run("tap BatterTray");
			Assert.True(Until(() => Item("FreshDosa", "B") != null, 10));
			// a cooked dosa goes onto the front plate of two (its detection box meets only that one)
			Game.Run("call FreshDosa CheckDosaPlacement");
			Game.Run("wait 0.5");
			Assert.Equal(new[] { "D", "Plates" }, Host.Named("Plate").Where(p => p.activeInHierarchy).OrderBy(p => p.transform.position.y).Select(p => p.tag));
			Assert.True(Until(() => Item("FreshDosa", "LastDosa") != null, 11));
			Game.Run("call FreshDosa CheckDosaPlacement");
			Game.Run("wait 0.5");
			Assert.NotNull(Item("Plate", "Plates"));
			AssertThrownFor(10, "FreshDosa ThrowBurntItemToDustbin");
			Assert.Null(Item("FreshDosa", "LastDosa"));
			Assert.Empty(Host.Errors);
		}

		/// A coffee thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void ACoffeeThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("IndianFood", "indianLock");
			Play(1, "indianLock");
			AssertDrinkThrownAway("C", DBIndian.instance.getCoffeePrice());
			Assert.Empty(Host.Errors);
		}
	}
}
