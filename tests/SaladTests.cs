using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Salad levels played from the map, as a player does it through the Player's commands: fruit plates from the fruit
	/// trays, vegetable plates from the plants (each vegetable washed and cut first), the juice glasses.
	public class SaladTests {
		const string Fruits = "MSKC";
		static readonly string[] AddFruit = { "AddMangoToPlates", "AddStrawberryToPlates", "AddKiwiToPlates", "AddCheeseToPlates" };

		/// A plate (one at a time, so that `call Plate` names it; it takes things once it has come in) with each item of the dish: a fruit from its tray, a
		/// vegetable washed and cut by a first MouseDown (ready when its collider is on again), put on by a second one.
		static void Make(string dish) {
			if (Item("Plate", "Plates") == null) {
				Game.Run("tap Plates");
				Game.Run("wait 1");
			}
			foreach (char item in dish) {
				if (Fruits.Contains(item)) {
					Game.Run("call " + item + " " + AddFruit[Fruits.IndexOf(item)]);
				} else {
					BoxCollider vegetable = GameObject.Find(item.ToString()).GetComponent<BoxCollider>();
					Game.Run("call " + item + " MouseDown");
					Assert.False(vegetable.enabled);
					Assert.True(Until(() => vegetable.enabled, 10));
					Game.Run("call " + item + " MouseDown");
				}
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Serves the seated customers' orders while they wait: juice from the glass that fills by itself, the rest on a
		/// plate (one that the customer no longer waits for goes to the dustbin). A plate of one item alone is served to
		/// no one (MovementSalad.OrdersChecking), so its order waits until its customer leaves.
		static void ServeAll() {
			foreach (string order in Orders()) {
				if (!Orders().Contains(order) || order.Length == 1 && order != "J") continue;
				ServeOrder(order, order == "J" ? "fullGlass(Clone)" : null, Make);
			}
			Game.Run("wait 0.5");
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Download("SaladFood", "saladLock");
			Play(1, "saladLock");
			Assert.Equal("12", Scene());
			Make("MS");
			AssertThrownPlateServesOne("MS");
			PlayToTheEnd(ServeAll);
			AssertWon(40);
			AssertLevelTwoOpen("saladLock");
			AssertNoErrorsIn("Salad");
		}

		/// A first play of level 3 shows the tomato help with its first customer; washing a vegetable closes it, and a
		/// replay does not show it. Level 8 asks for a plate of all four vegetables (each washed and cut), fruit plates with
		/// each fruit and the cheese, and juice: each is served for coins. A mango plate, which no one orders there, costs
		/// its price in the dustbin.
		[Fact]
		public void EachOtherDishIsServedAndAPlateThrownAwayCostsItsPrice() {
			Download("SaladFood", "saladLock");
			OpenAndPlay(3, "saladLock");
			Assert.True(Until(() => GameObject.Find("tomatoHelp") != null, 30));
			Game.Run("call T MouseDown");
			Assert.Null(GameObject.Find("tomatoHelp"));
			Assert.Equal(1, PlayerPrefs.GetInt("SaladDemoCompleted"));
			Game.Run("press restart");
			Game.Run("wait 5");
			Assert.True(Until(() => Orders().Length > 0, 30));
			Assert.Null(GameObject.Find("tomatoHelp"));
			OpenAndPlay(8, "saladLock");
			ServeEach(new[] { "TULA", "MSK", "MC", "SC", "KC", "MSC", "J" }, ServeAll);
			// no coins on their way: each seat's takings are in (Coins.createStars)
			Assert.True(Until(() => Enumerable.Range(0, 4).All(seat => PlayerPrefs.GetInt("Temp" + seat) == 0), 30));
			Assert.True(PlayerPrefs.GetInt("Earnings") > 8);
			Make("M");
			AssertThrownFor(8, "Plate ThrowToDustbin");
			Assert.Null(Item("Plate", "M"));
			AssertNoErrorsIn("Salad");
		}

		/// A juice thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void AJuiceThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("SaladFood", "saladLock");
			Play(1, "saladLock");
			AssertDrinkThrownAway("J", DBSalad.instance.getjuicePrice());
			AssertNoErrorsIn("Salad");
		}
	}
}
