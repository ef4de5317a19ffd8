using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A Chinese level played from the map, as a player does it through the Player's commands.
	public class ChineseTests {
		/// A plate of a dish: a plate from its tray, the item from its pot onto it, then its toppings.
		static void Make(string dish) {
			string[] kind = dish[0] == 'C' ? new[] { "Chicken", "ChickenTray", "Chicken" } : dish[0] == 'S'
				? new[] { "Springroll", "SpringrollTray", "SpringRoll" } : new[] { "Momos", "MomosTray", "Momos" };
			Game.Run("tap PlateTray");
			Game.Run("tap " + kind[1]);
			Assert.True(Until(() => Item("Fresh" + kind[0], kind[0]) != null, 15));
			Game.Run("call Fresh" + kind[0] + " Check" + kind[2] + "Placement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run("call " + topping + (topping == 'L' ? " AddLeafToPlates" : topping == 'O' ? " AddOnionToPlates" : " AddSauceToPlates"));
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Makes and serves one order: tea and soup from their machines, a plate made.
		static void Serve(string order) {
			if (order == "T" || order == "U") {
				string item = order == "T" ? "fullGlass(Clone)" : "Soup(Clone)";
				if (order == "U") Game.Run("tap SoupStove");
				Assert.True(Until(() => GameObject.Find(item) != null, 15));
				Game.Run("call " + item + " ServeItem");
			} else {
				Make(order);
				Game.Run("call Plate ServeItem");
			}
			Game.Run("wait 0.5");
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			StartUnlocked("ChineseFood");
			Play(1, "chineseFoodLock");
			Make("C");
			AssertThrownPlateServesOne("C");
			PlayToTheEnd(() => { foreach (string order in Orders()) Serve(order); });
			AssertWon(30);
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 30);
			AssertLevelTwoOpen("chineseFoodLock");
			Assert.Empty(Host.Errors);
		}

		/// Level 21 opens with a springroll with leaf, onion and sauce, then momos with tea, with leaf, with onion and soup.
		[Fact]
		public void EachOtherDishIsServedAndABurntChickenGoesOnlyToTheDustbin() {
			Download("ChineseFood", "chineseFoodLock");
			OpenAndPlay(21, "chineseFoodLock");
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
			AssertThrownFor(10, "FreshChicken ThrowBurntItemToDustbin");
			Assert.Null(Item("FreshChicken", "LastChicken"));
			Assert.Empty(Host.Errors);
		}

		/// A tea thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void ATeaThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("ChineseFood", "chineseFoodLock");
			Play(1, "chineseFoodLock");
			AssertDrinkThrownAway("T", DBChinese.instance.getTeaPrice());
			Assert.Empty(Host.Errors);
		}
	}
}
