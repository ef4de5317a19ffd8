using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Sushi levels played from the map, as a player does it through the Player's commands.
	public class SushiTests {
		readonly List<string> served = new List<string>();

		/// A new install with Sushi unlocked and downloaded from the map, its tutorials seen.
		static void Open() {
			Download("SushiFood", "sushiLock");
			foreach (string seen in new[] { "SushiDemoCompleted", "SushiMangoDemoCompleted", "RamenDemoCompleted" }) PlayerPrefs.SetInt(seen, 1);
		}

		/// What a machine made can be taken once it can be touched (its collider on).
		static bool Ready(string name, string tag) { GameObject item = Item(name, tag); return item != null && item.GetComponent<BoxCollider>().enabled; }

		/// Makes a dish with the trays and machines; returns the name of its object.
		static string Make(string dish) {
			string item;
			if (dish == "J") {
				Game.Run("tap MilkShakeMachine");
				Assert.True(Until(() => Ready("MilkShake(Clone)", "J"), 15));
				item = "MilkShake(Clone)";
			} else if (dish.StartsWith("M")) {
				Game.Run("tap SoupMachine");
				Assert.True(Until(() => Ready("Soup(Clone)", "M"), 15));
				if (dish.Contains("N")) {
					Game.Run("tap NoodlesMachine");
					Assert.True(Until(() => Ready("Noodles(Clone)", "N"), 15));
					Game.Run("call Noodles(Clone) AddNoodlesToSoup");
				}
				foreach (char topping in dish.Substring(Math.Min(2, dish.Length))) {
					Assert.True(Until(() => Item("Soup(Clone)", dish.Substring(0, dish.IndexOf(topping))) != null, 2));
					Game.Run("call " + topping + (topping == 'P' ? " AddPorkToSoup" : topping == 'E' ? " AddEggToSoup" : " AddLeafToSoup"));
				}
				Assert.True(Until(() => Item("Soup(Clone)", dish) != null, 2));
				item = "Soup(Clone)";
			} else {
				if (!Host.Named("Plate").Any(g => g.activeInHierarchy)) Game.Run("tap Plates");
				Game.Run("tap RiceCooker");
				Assert.True(Until(() => Ready("Rice(Clone)", "Rice"), 15));
				Game.Run("call Rice(Clone) AddRiceToSeaweed");
				Game.Run(dish[1] == 'F' ? "call Fish AddFishToSeaweed" : "call Veg AddVeggiesToSeaweed");
				Assert.True(Until(() => Item("FreshSushi", dish[1] == 'F' ? "WXY" : "WZY") != null, 3));
				Game.Run("tap WoodenMat");
				Game.Run("call FreshSushi AddFreshSushiToPlates");
				Assert.True(Until(() => Item("Plate", dish.Substring(0, 3)) != null, 2));
				Game.Run("call FreshSushi InitialSortingLayer");
				if (dish.Contains("U")) Game.Run("call U AddSauceToPlates");
				if (dish.Contains("G")) Game.Run("call G AddGingerToPlates");
				Assert.True(Until(() => Item("Plate", dish) != null, 2));
				item = "Plate";
			}
			return item;
		}
		/// Makes a dish and serves it to the customer who ordered it.
		void Serve(string dish) {
			string item = Make(dish);
			int before = MainGameController.instance.itemsServed.Count(t => t == dish);
			Game.Run("call " + item + " ServeItem");
			Assert.True(Until(() => MainGameController.instance.itemsServed.Count(t => t == dish) > before, 2));
			served.Add(dish);
		}
		/// Keeps the machines going and serves the order that waits longest.
		void ServeFirst() {
			foreach (string machine in new[] { "RiceCooker", "SoupMachine", "NoodlesMachine" }) Game.Run("tap " + machine);
			foreach (string dish in Orders().Take(1)) Serve(dish);
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Open();
			Play(1, "sushiLock");
			Make("RFS");
			AssertThrownPlateServesOne("RFS");
			PlayToTheEnd(ServeFirst);
			Assert.Equal(new[] { "J", "RFS" }, served.Distinct().OrderBy(d => d));
			AssertWon(40);
			AssertLevelTwoOpen("sushiLock");
			Assert.Empty(Host.Errors);
		}

		/// Level 7 (all items unlocked) orders the ramens with noodles and each topping, veggie sushi with sauce and
		/// ginger, and milk shakes.
		[Fact]
		public void TheOtherDishesAreMadeAndServedAtLevelSevenAndAnItemThrownAwayCostsItsPrice() {
			Open();
			OpenAndPlay(7, "sushiLock");
			ServeTheFirst(ServeFirst, 0, 60);
			Assert.True(Until(() => Ready("Rice(Clone)", "Rice"), 15));
			AssertThrownFor(5, "Rice(Clone) ThrowToDustbin");
			PlayToTheEnd(ServeFirst);
			Game.Run("wait 3");
			Assert.Equal(new[] { "J", "MNL", "MNLE", "MNPL", "MNPLE", "RVSUG" }, served.Distinct().OrderBy(d => d));
			Assert.True(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= 96);
			Assert.Empty(Host.Errors);
		}

		/// A roll thrown away costs its price and is back on the mat, where the next one is made; a milk shake thrown
		/// away while no customer waits for one costs its price and goes.
		[Fact]
		public void ARollOrAMilkShakeThrownAwayCostsItsPriceAndLeavesItsPlace() {
			Open();
			Play(1, "sushiLock");
			Game.Run("tap MilkShakeMachine");
			Game.Run("tap RiceCooker");
			Assert.True(Until(() => Ready("Rice(Clone)", "Rice"), 15));
			Game.Run("call Rice(Clone) AddRiceToSeaweed");
			Game.Run("call Fish AddFishToSeaweed");
			Assert.True(Until(() => Item("FreshSushi", "WXY") != null, 3));
			GameObject roll = Item("FreshSushi", "WXY");
			Vector3 onTheMat = roll.transform.position;
			DBSushi db = DBSushi.instance;
			PlayerPrefs.SetInt("Earnings", 50);
			AssertThrownFor(db.getRicePrice() + db.getFishPrice() + db.getSeaweedPrice(), "FreshSushi ThrowToDustbin");
			Assert.Equal(onTheMat, roll.transform.position);
			Assert.True(Until(() => Ready("MilkShake(Clone)", "J"), 15));
			Assert.DoesNotContain("J", Orders());
			AssertThrownFor(db.getJuicePrice(), "MilkShake(Clone) ThrowToDustbin");
			Assert.Null(Item("MilkShake(Clone)", "J"));
			Assert.Empty(Host.Errors);
		}
	}
}
