using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// SeaFood levels played from the map, as a player does it through the Player's commands.
	public class SeaFoodTests {
		readonly HashSet<string> served = new HashSet<string>();

		/// A fish, prawn or crab plate: a plate from its tray, the cooked item from its pot, then each topping.
		static void Make(string dish) {
			string main = dish[0] == 'F' ? "Fish" : dish[0] == 'P' ? "Prawn" : "Crab";
			if (Item("Plate", "Plates") == null) Game.Run("tap PlateTray");
			Game.Run("tap " + main + "Tray");
			Assert.True(Until(() => Item("Fresh" + main, main) != null, 15));
			Game.Run("call Fresh" + main + " Check" + main + "Placement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run("call " + topping + " Add" + (topping == 'L' ? "Lemon" : topping == 'K' ? "Parsley" : "Sauce") + "ToPlates");
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Serves every order of the seated customers: juice from its glass, soup from the stove, the rest on a plate.
		void ServeAll() {
			foreach (string order in Orders()) {
				if (order == "J") {
					Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
					Game.Run("call fullGlass(Clone) ServeItem");
				} else if (order == "S") {
					Game.Run("tap SoupStove");
					Assert.True(Until(() => GameObject.Find("Soup(Clone)") != null, 15));
					Game.Run("call Soup(Clone) ServeItem");
				} else {
					Make(order);
					Game.Run("call Plate ServeItem");
				}
				Game.Run("wait 0.5");
				served.Add(order);
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapAndWon() {
			Download("SeaFood", "seaFoodLock");
			Play(1, "seaFoodLock");
			Assert.Equal("3", Scene());
			PlayToTheEnd(ServeAll);
			Assert.Equal(new[] { "F", "J" }, served.OrderBy(o => o));
			AssertWon(35);
			AssertLevelTwoOpen("seaFoodLock");
			AssertNoErrorsIn("SeaFood");
		}

		/// A fish plate thrown in the dustbin while two customers want one goes to one of them; the other still orders one.
		/// A juice thrown while no one wants one costs its price.
		[Fact]
		public void ADishThrownWhileTwoCustomersWantItServesOneAndLeavesTheOthersOrder() {
			Download("SeaFood", "seaFoodLock");
			Play(1, "seaFoodLock");
			Make("F");
			AssertThrownPlateServesOne("F");
			AssertDrinkThrownAway("J", DBSeaFood.instance.getJuicePrice());
		}

		/// Level 18 asks for crab with lemon, parsley and sauce, fish and prawn plain and with toppings, soup and juice.
		[Fact]
		public void EachDishIsMadeAndServedAndABurntFishCostsItsPrice() {
			Download("SeaFood", "seaFoodLock");
			OpenAndPlay(18, "seaFoodLock");
			ServeTheFirst(ServeAll, 10);
			Game.Run("tap FishTray");
			Assert.True(Until(() => Item("FreshFish", "LastFish") != null, 20));
			Assert.Equal("called MovementSeaFood.CheckFishPlacement", Game.Run("call FreshFish CheckFishPlacement"));
			Assert.NotNull(Item("FreshFish", "LastFish"));
			AssertThrownFor(10, "FreshFish ThrowBurntItemToDustbin", 2);
			Assert.Null(Item("FreshFish", "LastFish"));
			PlayToTheEnd(ServeAll);
			Assert.Subset(served, new HashSet<string> { "CLKU", "F", "FL", "FK", "FLK", "P", "PL", "PK", "PLK", "S", "J" });
			AssertNoErrorsIn("SeaFood");
		}
	}
}
