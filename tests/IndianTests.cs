using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Indian levels played from the map, as a player does it through the Player's commands: dosas and pooris on the
	/// table's plates with their fillings and bowls, the idly machine and the coffee glasses.
	public class IndianTests {
		static readonly string Web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");

		/// A new install with Indian unlocked and downloaded from the map (the level screen opens).
		static void Unlocked() {
			Game.Start(Web);
			PlayerPrefs.SetInt("CFIndianFoodUnlocked", 1);
			Game.Run("scene 0");
			Game.Run("press indianLock");
			Game.Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CFIndianFoodalreadyDownloaded"));
			Game.Run("scene 0");
		}

		/// Makes a dish on a new plate and serves it: a dosa (the batter, with M, E or O while it cooks) or a poori from
		/// its pan, then chutney H, sambar S or curry U from their bowls; the idly from its machine; the coffee's glass.
		static void Serve(string dish) {
			if (dish == "C") {
				Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
				Game.Run("call fullGlass(Clone) ServeItem");
			} else if (dish == "IHS") {
				Game.Run("tap IdlyMachine");
				Assert.True(Until(() => Item("Idly(Clone)", "IHS") != null, 15));
				Game.Run("call Idly(Clone) ServeItem");
			} else {
				Game.Run("tap PlateTray");
				string item = dish[0] == 'D' ? "FreshDosa" : "FreshPoori", filling = new string(dish.Where(c => "MEO".Contains(c)).ToArray());
				Game.Run(dish[0] == 'D' ? "tap BatterTray" : "tap PooriTray");
				if (filling != "") {
					Game.Run("wait 1");
					Assert.NotNull(Item(item, "F"));
					Game.Run("call " + filling + " AddIngredientsToDosa");
				}
				Assert.True(Until(() => Item(item, dish[0] == 'D' ? "B" + filling : "Poori") != null, 15));
				Game.Run("call " + item + (dish[0] == 'D' ? " CheckDosaPlacement" : " CheckPooriPlacement"));
				Game.Run("wait 0.5");
				foreach (char side in dish.Where(c => "HSU".Contains(c))) {
					Game.Run("call " + side + (side == 'H' ? " AddChutneyToPlates" : side == 'S' ? " AddSamberToPlates" : " AddCurryToPlates"));
					Game.Run("wait 0.5");
				}
				Assert.NotNull(Item("Plate", dish));
				Game.Run("call Plate ServeItem");
			}
			Game.Run("wait 0.5");
		}
		static void ServeAll() { foreach (string order in Orders()) Serve(order); }

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			Unlocked();
			Play(1, "indianLock");
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeAll();
			}
			Game.Run("wait 3");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 35);
			Assert.Equal(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips"), PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press indianLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		/// Level 40 orders every dish: each is made and served for coins; then a dosa left on its pan burns, stays off
		/// the plates and costs its price in the dustbin.
		[Fact]
		public void EveryDishIsServedAndABurntDosaGoesToTheDustbin() {
			Unlocked();
			PlayerPrefs.SetInt("DosaDemoCompleted", 1);
			Game.Run("press indianLock");
			Game.Run("wait 1");
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=40" }, "1=1");
			Game.Run("scene 0");
			Play(40, "indianLock");
			string[] dishes = { "C", "DH", "DS", "DHS", "DHM", "DSM", "DHSM", "DHE", "DSE", "DHSE", "DHO", "DSO", "DHSO", "PH", "PU", "PHU", "IHS" };
			var served = GameObject.Find("GameController").GetComponent<MainGameController>().itemsServed;
			while (dishes.Except(served).Any()) {
				Assert.True(Until(() => Orders().Length > 0, 30));
				Serve(Orders()[0]);
			}
			Assert.True(PlayerPrefs.GetInt("Earnings") > 10);
			Game.Run("tap PlateTray");
			Game.Run("tap BatterTray");
			Assert.True(Until(() => Item("FreshDosa", "B") != null, 10));
			Assert.True(Until(() => Item("FreshDosa", "LastDosa") != null, 11));
			Game.Run("call FreshDosa CheckDosaPlacement");
			Game.Run("wait 0.5");
			Assert.NotNull(Item("Plate", "Plates"));
			int before = PlayerPrefs.GetInt("Earnings");
			Game.Run("call FreshDosa ThrowBurntItemToDustbin");
			Game.Run("wait 1");
			Assert.Null(Item("FreshDosa", "LastDosa"));
			Assert.Equal(before - 10, PlayerPrefs.GetInt("Earnings"));
			Assert.Empty(Host.Errors);
		}
	}
}
