using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Salad levels played from the map, as a player does it through the Player's commands: fruit plates from the fruit
	/// trays, vegetable plates from the plants (each vegetable washed and cut first), the juice glasses.
	public class SaladTests {
		static readonly string Web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
		const string Fruits = "MSKC";
		static readonly string[] AddFruit = { "AddMangoToPlates", "AddStrawberryToPlates", "AddKiwiToPlates", "AddCheeseToPlates" };

		/// A new install with Salad unlocked and downloaded from the map (its level screen open).
		static void Download() {
			Game.Start(Web);
			Game.Run("set CFSaladFoodUnlocked 1");
			Game.Run("press saladLock");
			Game.Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CFSaladFoodalreadyDownloaded"));
		}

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
				if (order == "J") {
					Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
					Game.Run("call fullGlass(Clone) ServeItem");
				} else {
					Make(order);
					Game.Run(Orders().Contains(order) ? "call Plate ServeItem" : "call Plate ThrowToDustbin");
				}
				Game.Run("wait 0.5");
			}
			Game.Run("wait 0.5");
		}
		static void PlayToTheEnd() {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeAll();
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Download();
			Game.Run("press levels/0");
			Game.Run("wait 5");
			Assert.Equal("12", Scene());
			PlayToTheEnd();
			Game.Run("wait 3");
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 40);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.Equal("0", Scene());
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press saladLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains("Salad") || e.StackTrace.Contains("MainGameController"));
		}

		/// A first play of level 3 shows the tomato help with its first customer; washing a vegetable closes it, and a
		/// replay does not show it. Level 8 asks for a plate of all four vegetables (each washed and cut), fruit plates with
		/// each fruit and the cheese, and juice: each is served for coins. A mango plate, which no one orders there, costs
		/// its price in the dustbin.
		[Fact]
		public void EachOtherDishIsServedAndAPlateThrownAwayCostsItsPrice() {
			Download();
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=3" }, "1=1");
			Game.Run("scene 0");
			Play(3, "saladLock");
			Assert.True(Until(() => GameObject.Find("tomatoHelp") != null, 30));
			Game.Run("call T MouseDown");
			Assert.Null(GameObject.Find("tomatoHelp"));
			Assert.Equal(1, PlayerPrefs.GetInt("SaladDemoCompleted"));
			Game.Run("press restart");
			Game.Run("wait 5");
			Assert.True(Until(() => Orders().Length > 0, 30));
			Assert.Null(GameObject.Find("tomatoHelp"));
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=8" }, "1=1");
			Game.Run("scene 0");
			Play(8, "saladLock");
			string[] dishes = { "TULA", "MSK", "MC", "SC", "KC", "MSC", "J" };
			List<string> served = MainGameController.instance.itemsServed;
			while (dishes.Except(served).Any()) {
				Assert.True(Until(() => Orders().Length > 0, 30));
				ServeAll();
			}
			// no coins on their way: each seat's takings are in (Coins.createStars)
			Assert.True(Until(() => Enumerable.Range(0, 4).All(seat => PlayerPrefs.GetInt("Temp" + seat) == 0), 30));
			int before = PlayerPrefs.GetInt("Earnings");
			Assert.True(before > 8);
			Make("M");
			Game.Run("call Plate ThrowToDustbin");
			Game.Run("wait 1");
			Assert.Null(Item("Plate", "M"));
			Assert.Equal(before - 8, PlayerPrefs.GetInt("Earnings"));
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains("Salad") || e.StackTrace.Contains("MainGameController"));
		}
	}
}
