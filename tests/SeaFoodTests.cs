using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// SeaFood levels played from the map, as a player does it through the Player's commands.
	public class SeaFoodTests {
		static readonly string web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
		readonly HashSet<string> served = new HashSet<string>();

		/// A new install with SeaFood unlocked and downloaded from the map (its level screen open).
		static void Download() {
			Game.Start(web);
			Game.Run("set CFSeaFoodUnlocked 1");
			Game.Run("press seaFoodLock");
			Game.Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CFSeaFoodalreadyDownloaded"));
		}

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
		void PlayToTheEnd() {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeAll();
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapAndWon() {
			Download();
			Game.Run("press levels/0");
			Game.Run("wait 5");
			Assert.Equal("3", Scene());
			PlayToTheEnd();
			Game.Run("wait 3");
			Assert.Equal(new[] { "F", "J" }, served.OrderBy(o => o));
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 35);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.Equal("0", Scene());
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press seaFoodLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains("SeaFood") || e.StackTrace.Contains("MainGameController"));
		}

		/// Level 18 asks for crab with lemon, parsley and sauce, fish and prawn plain and with toppings, soup and juice.
		[Fact]
		public void EachDishIsMadeAndServedAndABurntFishCostsItsPrice() {
			Download();
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=18" }, "1=1");
			Game.Run("scene 0");
			Play(18, "seaFoodLock");
			Assert.True(Until(() => Orders().Length > 0, 30));
			ServeAll();
			Assert.True(Until(() => PlayerPrefs.GetInt("Earnings") > 10, 10));
			Game.Run("tap FishTray");
			Assert.True(Until(() => Item("FreshFish", "LastFish") != null, 20));
			Assert.Equal("called MovementSeaFood.CheckFishPlacement", Game.Run("call FreshFish CheckFishPlacement"));
			Assert.NotNull(Item("FreshFish", "LastFish"));
			int before = PlayerPrefs.GetInt("Earnings");
			Game.Run("call FreshFish ThrowBurntItemToDustbin");
			Game.Run("wait 2");
			Assert.Null(Item("FreshFish", "LastFish"));
			Assert.Equal(before - 10, PlayerPrefs.GetInt("Earnings"));
			PlayToTheEnd();
			Assert.Subset(served, new HashSet<string> { "CLKU", "F", "FL", "FK", "FLK", "P", "PL", "PK", "PLK", "S", "J" });
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains("SeaFood") || e.StackTrace.Contains("MainGameController"));
		}
	}
}
