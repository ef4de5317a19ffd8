using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Tribal levels played from the map, as a player does it through the Player's commands.
	public class TribalTests {
		bool helpShown;

		/// A fish, chicken or bamboo-rice plate: a plate from its tray (one plate at a time, so that `call Plate` names it),
		/// the grilled item or the rice from its machine, then each topping.
		static void Make(string dish) {
			if (GameObject.Find("Plate") == null) Game.Run("tap PlateTray");
			if (dish[0] == 'R') {
				if (GameObject.Find("BambooRice(Clone)") == null) Game.Run("tap BambooRicePot");
				Assert.True(Until(() => GameObject.Find("BambooRice(Clone)") != null, 15));
				Game.Run("call BambooRice(Clone) CheckBambooRicePlacement");
			} else {
				string main = dish[0] == 'F' ? "Fish" : "Chicken";
				Game.Run("tap " + main + "Tray");
				Assert.True(Until(() => Item("Fresh" + main, main) != null, 15));
				Game.Run("call Fresh" + main + " Check" + main + "Placement");
			}
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run(topping == 'L' ? "call L AddLemonToPlates" : "call G AddGreenChilliToPlates");
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Starts the machine of a butter milk or coconut order if none of that drink is there (a machine that is at work
		/// ignores the tap).
		void StartDrink(string order) {
			if (order == "B" && GameObject.Find("ButterMilk(Clone)") == null) {
				helpShown |= GameObject.Find("butterMilkHelp") != null;
				Game.Run("tap ButterMilkPot");
			} else if (order == "O" && GameObject.Find("Coconut(Clone)") == null) Game.Run("tap CoconutBunch");
		}
		/// Serves the orders of the seated customers, each while its customer still waits: butter milk and coconut from
		/// their machines (started first, so that they fill while the plates are made, and again for a second order of
		/// that drink), the rest on a plate; a plate whose customer left meanwhile goes to the dustbin.
		void ServeAll() {
			foreach (string order in Orders()) StartDrink(order);
			foreach (string order in Orders()) {
				if (!Orders().Contains(order)) continue;
				StartDrink(order);
				ServeOrder(order, order == "B" ? "ButterMilk(Clone)" : order == "O" ? "Coconut(Clone)" : null, Make);
			}
		}

		/// A first play of level 1 shows the butter milk help with the second customer; a tap on the pot closes it.
		[Fact]
		public void LevelOneIsPlayedFromTheMapAndWon() {
			Download("TribalFood", "tribalLock");
			Play(1, "tribalLock");
			Assert.Equal("11", Scene());
			Make("F");
			AssertThrownPlateServesOne("F");
			PlayToTheEnd(ServeAll);
			Assert.Equal(new[] { "B", "F" }, MainGameController.instance.itemsServed.Distinct().OrderBy(o => o));
			AssertWon(30);
			Assert.True(helpShown);
			Assert.Null(GameObject.Find("butterMilkHelp"));
			Assert.Equal(1, PlayerPrefs.GetInt("TribalDemoCompleted"));
			AssertLevelTwoOpen("tribalLock");
			AssertNoErrorsIn("Tribal");
		}

		/// Level 24 asks for every dish: fish, chicken and bamboo rice with and without lemon and green chilli, butter milk
		/// and coconut. A fish left on its grill burns, is refused by the plates and costs its price in the dustbin.
		[Fact]
		public void EachDishIsMadeAndServedAndABurntFishCostsItsPrice() {
			Download("TribalFood", "tribalLock");
			// a plate at a time is slower than a player who works on several: the grills and machines take 3 s here
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Items_Table'", new[] { "Preparation_Time=3" }, "Preparation_Time>3");
			OpenAndPlay(24, "tribalLock");
			ServeUntilEarned(ServeAll, 10);
			Game.Run("tap FishTray");
			Assert.True(Until(() => Item("FreshFish", "LastFish") != null, 20));
			Assert.Equal("called MovementTribal.CheckFishPlacement", Game.Run("call FreshFish CheckFishPlacement"));
			Assert.NotNull(Item("FreshFish", "LastFish"));
			AssertThrownFor(10, "FreshFish ThrowBurntItemToDustbin", 2);
			Assert.Null(Item("FreshFish", "LastFish"));
			PlayToTheEnd(ServeAll);
			Assert.Subset(new HashSet<string>(MainGameController.instance.itemsServed), new HashSet<string> { "F", "FL", "FG", "FLG", "C", "CL", "CG", "CLG", "R", "RL", "RG", "RLG", "B", "O" });
			AssertNoErrorsIn("Tribal");
		}
	}
}
