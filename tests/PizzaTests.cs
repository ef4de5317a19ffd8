using System;
using System.Collections.Generic;
using System.IO;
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

		/// A new install with Pizza unlocked on the map (its bundle downloads from the local web folder), tutorial done.
		static void StartUnlocked() {
			Game.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"));
			PlayerPrefs.SetInt("CFPizzaFoodUnlocked", 1);
			PlayerPrefs.SetInt("PizzaDemoCompleted", 1);
			Game.Run("scene 0");
		}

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
			StartUnlocked();
			Play(1, "pizzaLock");
			while (!Ended()) ServeAll();
			Game.Run("wait 3");
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 40);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press pizzaLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void EachOtherDishIsMadeAndServedForCoinsAndAThrownPizzaCostsItsPrice() {
			StartUnlocked();
			Play(1, "pizzaLock");
			Game.Run("call DBMS setMainLevel 12");
			Game.Run("scene 0");
			Play(12, "pizzaLock");
			ServeAll();
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > 14, 10));
			int before = PlayerPrefs.GetInt("Earnings");
			MakePizza("BHR");
			Game.Run("call Base ThrowToDustbin");
			Game.Run("wait 1");
			Assert.Equal(before - 14, PlayerPrefs.GetInt("Earnings"));
			string[] dishes = { "BHSR", "BHOR", "BHSOR", "BYR", "BYOR", "BYMR", "BYMOR", "BWR", "BWPR", "F" };
			List<string> served = MainGameController.instance.itemsServed;
			while (!Ended() && dishes.Except(served).Any()) ServeAll();
			Assert.Empty(dishes.Except(served));
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > before, 10));
			Assert.Empty(Host.Errors);
		}
	}
}
