using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Pizza levels played from the map, as a player does it through the Player's commands.
	public class PizzaTests {
		static readonly Dictionary<char, string> toppings = new Dictionary<char, string> { { 'H', "AddChocolateCheeseToBase" },
			{ 'S', "AddStrawberryToBase" }, { 'O', "AddOlivesToBase" }, { 'Y', "AddYellowCheeseToBase" }, { 'M', "AddMushroomToBase" },
			{ 'W', "AddWhiteCheeseToBase" }, { 'P', "AddPepperoniToBase" } };

		/// A base from the Plates tray with the dish's toppings, in the order of its letters ("BYMOR": Y, M, O).
		static void MakePizza(string dish) {
			Game.Run("tap Plates");
			Game.Run("wait 0.6");
			foreach (char topping in dish.Substring(1).TrimEnd('R')) {
				Game.Run("call " + topping + " " + toppings[topping]);
				Game.Run("wait 0.3");
			}
			Assert.NotNull(Item("Base", dish.Substring(0, dish.Length - 1)));
		}
		/// Serves cola from the dispenser or French fries from a tap on the fryer.
		static void ServeSide(string side) {
			string item = side == "C" ? "fullGlass(Clone)" : "FrenchFries(Clone)";
			if (side == "F" && GameObject.Find(item) == null) Game.Run("tap FrenchFryer");
			Assert.True(Until(() => GameObject.Find(item) != null, 15));
			Game.Run("call " + item + " ServeItem");
			Game.Run("wait 0.5");
		}
		/// Serves the seated customers' orders: a pizza goes into the oven and, baked, to its customer (the sides
		/// ordered meanwhile are served while it bakes); a baked pizza whose customer has gone is thrown away.
		static void ServeAll() {
			Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
			foreach (string order in Orders()) {
				if (!Orders().Contains(order)) continue;
				if (order == "C" || order == "F") {
					ServeSide(order);
					continue;
				}
				MakePizza(order);
				Game.Run("call Base ServeItem");
				foreach (string side in Orders().Where(o => o == "C" || o == "F")) ServeSide(side);
				Assert.True(Until(() => Item("Base", order) != null, 15));
				Game.Run("call Base ServeItem");
				Game.Run("wait 0.5");
				if (Item("Base", order) != null) Game.Run("call Base ThrowToDustbin");
				Game.Run("wait 0.5");
			}
		}

		[Fact]
		public void LevelOneIsWonFromTheMapAndSavesCoinsStarsAndLevelTwo() {
			Download("PizzaFood", "pizzaLock");
			PlayerPrefs.SetInt("PizzaDemoCompleted", 1);
			// the oven bakes in 1 s: a pizza baked before the first customer sits down goes onto the table top
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Items_Table'", new[] { "Preparation_Time=1" }, "Preparation_Time>1");
			OpenAndPlay(1, "pizzaLock");
			MakePizza("BHR");
			Game.Run("call Base ServeItem");
			Assert.True(Until(() => Item("Base", "BHR") != null, 5));
			Assert.Empty(Orders());
			Game.Run("call Base ServeItem");
			AssertThrownPlateServesOne("BHR", "Base");
			PlayToTheEnd(ServeAll);
			AssertWon(40);
			AssertLevelTwoOpen("pizzaLock");
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void EachOtherDishIsMadeAndServedForCoinsAndAThrownPizzaCostsItsPrice() {
			Download("PizzaFood", "pizzaLock");
			PlayerPrefs.SetInt("PizzaDemoCompleted", 1);
			OpenAndPlay(12, "pizzaLock");
			ServeTheFirst(ServeAll, 14);
			int before = PlayerPrefs.GetInt("Earnings");
			MakePizza("BHR");
			AssertThrownFor(14, "Base ThrowToDustbin");
			ServeEach(new[] { "BHSR", "BHOR", "BHSOR", "BYR", "BYOR", "BYMR", "BYMOR", "BWR", "BWPR", "F" }, ServeAll, 60);
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > before, 10));
			Assert.Empty(Host.Errors);
		}

		/// A cola thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void AColaThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("PizzaFood", "pizzaLock");
			PlayerPrefs.SetInt("PizzaDemoCompleted", 1);
			Play(1, "pizzaLock");
			AssertDrinkThrownAway("C", DBPizza.instance.getColaPrice());
			Assert.Empty(Host.Errors);
		}
	}
}
