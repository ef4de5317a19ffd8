using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A Chinese level played from the map, as a player does it through the Player's commands.
	public class ChineseTests {
		/// A new install with the Chinese restaurant unlocked; its bundle downloads from the local web folder.
		static void StartUnlocked() {
			Game.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web"));
			PlayerPrefs.SetInt("CFChineseFoodUnlocked", 1);
		}

		/// Makes and serves one order: tea and soup from their machines, a plate from a pot's item and its toppings.
		static void Serve(string order) {
			if (order == "T" || order == "U") {
				string item = order == "T" ? "fullGlass(Clone)" : "Soup(Clone)";
				if (order == "U") Game.Run("tap SoupStove");
				Assert.True(Until(() => GameObject.Find(item) != null, 15));
				Game.Run("call " + item + " ServeItem");
			} else {
				string[] kind = order[0] == 'C' ? new[] { "Chicken", "ChickenTray", "Chicken" } : order[0] == 'S'
					? new[] { "Springroll", "SpringrollTray", "SpringRoll" } : new[] { "Momos", "MomosTray", "Momos" };
				Game.Run("tap PlateTray");
				Game.Run("tap " + kind[1]);
				Assert.True(Until(() => Item("Fresh" + kind[0], kind[0]) != null, 15));
				Game.Run("call Fresh" + kind[0] + " Check" + kind[2] + "Placement");
				Game.Run("wait 0.5");
				foreach (char topping in order.Substring(1)) {
					Game.Run("call " + topping + (topping == 'L' ? " AddLeafToPlates" : topping == 'O' ? " AddOnionToPlates" : " AddSauceToPlates"));
					Game.Run("wait 0.5");
				}
				Assert.NotNull(Item("Plate", order));
				Game.Run("call Plate ServeItem");
			}
			Game.Run("wait 0.5");
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			StartUnlocked();
			Play(1, "chineseFoodLock");
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				foreach (string order in Orders()) Serve(order);
			}
			Game.Run("wait 3");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 30);
			Assert.Equal(PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips"), PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.True(GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1) >= 1);
			Game.Run("press chineseFoodLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Assert.Empty(Host.Errors);
		}

		/// Level 21 opens with a springroll with leaf, onion and sauce, then momos with tea, with leaf, with onion and soup.
		[Fact]
		public void EachOtherDishIsServedAndABurntChickenGoesOnlyToTheDustbin() {
			StartUnlocked();
			Game.Run("press chineseFoodLock");
			Game.Run("wait 1");
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Main_Table'", new[] { "Level_Unlocked=21" }, "1=1");
			Game.Run("scene 0");
			Play(21, "chineseFoodLock");
			string[] kinds = { "SLOA", "M", "T", "ML", "MO", "U" };
			foreach (string order in kinds) {
				Assert.True(Until(() => Orders().Contains(order), 60));
				Serve(order);
			}
			Assert.Equal(kinds.OrderBy(k => k), GameObject.Find("GameController").GetComponent<MainGameController>().itemsServed.OrderBy(k => k));
			Game.Run("tap ChickenTray");
			Assert.True(Until(() => Item("FreshChicken", "LastChicken") != null, 20));
			Game.Run("tap PlateTray");
			Game.Run("wait 1");
			Game.Run("call FreshChicken CheckChickenPlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("Plate", "Plates"));
			int earnings = PlayerPrefs.GetInt("Earnings");
			Game.Run("call FreshChicken ThrowBurntItemToDustbin");
			Game.Run("wait 1");
			Assert.Null(Item("FreshChicken", "LastChicken"));
			Assert.Equal(earnings - 10, PlayerPrefs.GetInt("Earnings"));
			Assert.Empty(Host.Errors);
		}
	}
}
