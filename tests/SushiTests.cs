using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Sushi levels played from the map, as a player does it through the Player's commands.
	public class SushiTests {
		readonly List<string> served = new List<string>();

		/// A new install with Sushi unlocked and its tutorials seen; the map's lock downloads it from the local web.
		static void Open() {
			Game.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"));
			PlayerPrefs.SetInt("CFSushiFoodUnlocked", 1);
			foreach (string seen in new[] { "SushiDemoCompleted", "SushiMangoDemoCompleted", "RamenDemoCompleted" }) PlayerPrefs.SetInt(seen, 1);
			Game.Run("press sushiLock");
			Assert.True(Until(() => PlayerPrefs.GetInt("CFSushiFoodalreadyDownloaded") == 1, 10));
			Game.Run("scene 0");
		}

		/// What a machine made can be taken once it can be touched (its collider on).
		static bool Ready(string name, string tag) { GameObject item = Item(name, tag); return item != null && item.GetComponent<BoxCollider>().enabled; }

		/// Makes a dish with the trays and machines and serves it to the customer who ordered it.
		void Serve(string dish) {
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
		void PlayToTheEnd() {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeFirst();
			}
			Game.Run("wait 3");
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Open();
			Play(1, "sushiLock");
			PlayToTheEnd();
			Assert.Equal(new[] { "J", "RFS" }, served.Distinct().OrderBy(d => d));
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 40);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press sushiLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		/// Level 7 (all items unlocked) orders the ramens with noodles and each topping, veggie sushi with sauce and
		/// ginger, and milk shakes.
		[Fact]
		public void TheOtherDishesAreMadeAndServedAtLevelSevenAndAnItemThrownAwayCostsItsPrice() {
			Open();
			Game.Run("press sushiLock");
			Game.Run("wait 1");
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=7" }, "1=1");
			Game.Run("scene 0");
			Play(7, "sushiLock");
			Assert.True(Until(() => Orders().Length > 0, 30));
			ServeFirst();
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > 0, 60));
			int before = PlayerPrefs.GetInt("Earnings");
			Assert.True(Until(() => Ready("Rice(Clone)", "Rice"), 15));
			Game.Run("call Rice(Clone) ThrowToDustbin");
			Game.Run("wait 1");
			Assert.Equal(before - 5, PlayerPrefs.GetInt("Earnings"));
			PlayToTheEnd();
			Assert.Equal(new[] { "J", "MNL", "MNLE", "MNPL", "MNPLE", "RVSUG" }, served.Distinct().OrderBy(d => d));
			Assert.True(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips") >= 96);
			Assert.Empty(Host.Errors);
		}
	}
}
