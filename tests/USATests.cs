using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A USA level played from the map, as a player does it through the Player's commands: the restaurant unlocked,
	/// its bundle downloaded from the local web folder, the dishes made with its trays and machines and served.
	public class USATests {
		static readonly string[] toppings = { "B AddBlueberryToPlates", "S AddStrawberryToPlates", "U AddButterToPlates", "T AddKiwiToPlates" };

		static void Unlocked() {
			Game.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"));
			PlayerPrefs.SetInt("CFUSAFoodUnlocked", 1);
			Game.Run("scene 0");
		}

		/// Makes a dish and serves it: a plate with a cooked pancake or egg and the toppings of its tag, a donut from
		/// the machine, or a coffee from the glasses. A plate whose customer has left meanwhile goes to the dustbin.
		static void Serve(string dish) {
			if (!Orders().Contains(dish)) return;
			if (dish == "C") {
				Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
				Game.Run("call fullGlass(Clone) ServeItem");
			} else if (dish == "D") {
				Game.Run("tap DonutMachine");
				Assert.True(Until(() => GameObject.Find("Donut(Clone)") != null, 15));
				Game.Run("call Donut(Clone) ServeItem");
			} else {
				bool pancake = dish[0] == 'P';
				string raw = pancake ? "FreshPanCake" : "FreshEgg";
				Game.Run("tap PlateTray");
				Game.Run(pancake ? "tap PanCakeTray" : "tap EggTray");
				Assert.True(Until(() => Item(raw, pancake ? "PanCake" : "Egg") != null, 15));
				Game.Run("call " + raw + (pancake ? " CheckPanCakePlacement" : " CheckEggPlacement"));
				Game.Run("wait 0.5");
				foreach (char topping in dish.Substring(1)) {
					Game.Run("call " + toppings.First(t => t[0] == topping));
					Game.Run("wait 0.5");
				}
				Assert.NotNull(Item("Plate", dish));
				Game.Run(Orders().Contains(dish) ? "call Plate ServeItem" : "call Plate ThrowToDustbin");
			}
			Game.Run("wait 0.5");
		}
		static void PlayToTheEnd() {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				foreach (string order in Orders()) Serve(order);
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Unlocked();
			Play(1, "usaLock");
			Assert.Equal(1, PlayerPrefs.GetInt("CFUSAFoodalreadyDownloaded"));
			PlayToTheEnd();
			Game.Run("wait 3");
			int earned = PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips");
			Assert.True(earned >= 35);
			Assert.Equal(earned, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press usaLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void EveryDishKindIsServedAtLevelEightAndABurntPancakeCostsItsPriceInTheDustbin() {
			Unlocked();
			Game.Run("press usaLock");
			Game.Run("wait 1");
			// levels 1-7 won: every item is unlocked, the donut machine last
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=8" }, "1=1");
			Game.Run("scene 0");
			Play(8, "usaLock");
			string[] kinds = { "EBST", "D", "PBSU", "C" };
			for (int round = 0; round < 4 && !kinds.All(MainGameController.instance.itemsServed.Contains); round++) {
				Assert.True(Until(() => Orders().Length > 0, 30));
				Game.Run("wait 1");
				foreach (string order in Orders()) Serve(order);
			}
			foreach (string kind in kinds) Assert.Contains(kind, MainGameController.instance.itemsServed);
			Game.Run("tap PanCakeTray");
			Assert.True(Until(() => Item("FreshPanCake", "LastPanCake") != null, 30));
			int before = PlayerPrefs.GetInt("Earnings");
			Assert.True(before > 10);
			Game.Run("tap PlateTray");
			Game.Run("call FreshPanCake CheckPanCakePlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("Plate", "Plates"));
			Game.Run("call FreshPanCake ThrowBurntItemToDustbin");
			Game.Run("wait 1");
			Assert.Null(Item("FreshPanCake", "LastPanCake"));
			Assert.Equal(before - 10, PlayerPrefs.GetInt("Earnings"));
			Assert.Empty(Host.Errors);
		}
	}
}
