using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A Chocolate level played from the map, as a player does it through the Player's commands.
	public class ChocolateTests {
		/// A plate of a chocolate (H) or candy (C) from its tray's pan through the freezer, then its strawberry (T) and kiwi (K).
		static void Make(string dish) {
			bool chocolate = dish[0] == 'H';
			string raw = chocolate ? "FreshChocolate" : "FreshCandy";
			Game.Run("tap PlateTray");
			Game.Run(chocolate ? "tap ButterTray" : "tap GelatinTray");
			Assert.True(Until(() => Item(raw, chocolate ? "LH" : "LC") != null, 15));
			Game.Run("call " + raw + " CheckFreezerPlacement");
			Assert.True(Until(() => Item("FreezedItem", chocolate ? "FH" : "FC") != null, 15));
			Game.Run("call FreezedItem CheckFrrezedItemPlacement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run("call " + topping + (topping == 'T' ? " AddStrawberryToPlates" : " AddKiwiToPlates"));
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Makes and serves one order: juice and cotton candy from their machines, a plate made.
		static void Serve(string order) {
			if (order == "J" || order == "N") {
				string item = order == "J" ? "fullGlass(Clone)" : "CottonCandy(Clone)";
				if (order == "N") Game.Run("tap CottonCandyMachine");
				Assert.True(Until(() => GameObject.Find(item) != null, 15));
				Game.Run("call " + item + " ServeItem");
			} else {
				Make(order);
				Game.Run("call Plate ServeItem");
			}
			Game.Run("wait 0.5");
		}
		static void ServeAll() { foreach (string order in Orders()) Serve(order); }
		static bool Shown(string name) { return GameObject.Find(name) != null; }

		/// The first play of level 1 shows the chocolate tutorial step by step; the level is won (coins, stars in
		/// Score_Table, level 2 open), and level 2 shows no tutorial (its HT plate thrown away goes to one of two customers
		/// who want it: level 1's tutorial serves an H first).
		[Fact]
		public void LevelOneIsPlayedFromTheMapWithItsTutorialToAWonResult() {
			StartUnlocked("ChocolateFood");
			Play(1, "chocolateLock");
			Assert.True(Until(() => Shown("chocoButterTapHelp"), 40));
			Assert.Equal(new[] { "H" }, Orders());
			Game.Run("tap PlateTray");
			Game.Run("tap ButterTray");
			Assert.False(Shown("chocoButterTapHelp"));
			Assert.True(Until(() => Shown("chocoBatterPickHelp"), 15));
			Game.Run("call FreshChocolate CheckFreezerPlacement");
			Assert.True(Until(() => Shown("chocoFreezerWaitHelp"), 2));
			Assert.True(Until(() => Shown("chocoFreezerReadyHelp"), 15));
			Game.Run("call FreezedItem CheckFrrezedItemPlacement");
			Game.Run("wait 0.5");
			Assert.Equal(1, PlayerPrefs.GetInt("ChocolateDemoCompleted"));
			Game.Run("call Plate ServeItem");
			PlayToTheEnd(ServeAll);
			AssertWon(40);
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 40);
			AssertLevelTwoOpen("chocolateLock");
			Assert.Equal("1", Scene());
			Game.Run("wait 5");
			Assert.Equal("10", Scene());
			Assert.Equal("called DBChocolate.getLevelNo = 2", Game.Run("call DBMS getLevelNo"));
			Assert.True(Until(() => Orders().Length > 0, 40));
			Assert.False(Shown("chocoButterTapHelp"));
			Make("HT");
			AssertThrownPlateServesOne("HT");
			Assert.Empty(Host.Errors);
		}

		/// Level 12's first eight customers ask for every other dish: candy, chocolate and candy with strawberry and/or
		/// kiwi, and cotton candy. Then a chocolate left on its pan burns and goes only to the dustbin, for its price.
		[Fact]
		public void EachOtherDishIsServedAndABurntChocolateGoesOnlyToTheDustbin() {
			Download("ChocolateFood", "chocolateLock");
			PlayerPrefs.SetInt("ChocolateDemoCompleted", 1);
			// pans, freezer and machines take 1 s: one plate after the other still serves the customers in their patience
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Items_Table'", new[] { "Preparation_Time=1" }, "Preparation_Time>0");
			OpenAndPlay(12, "chocolateLock");
			ServeEach(new[] { "C", "HT", "HK", "HTK", "CT", "CK", "CTK", "N" }, ServeAll, 60);
			Game.Run("tap ButterTray");
			Assert.True(Until(() => Item("FreshChocolate", "LastChocolate") != null, 20));
			Game.Run("call FreshChocolate CheckFreezerPlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("FreshChocolate", "LastChocolate"));
			AssertThrownFor(12, "FreshChocolate ThrowBurntItemToDustbin");
			Assert.Null(Item("FreshChocolate", "LastChocolate"));
			Assert.Empty(Host.Errors);
		}

		/// A juice thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void AJuiceThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("ChocolateFood", "chocolateLock");
			PlayerPrefs.SetInt("ChocolateDemoCompleted", 1);
			Play(1, "chocolateLock");
			AssertDrinkThrownAway("J", DBChocolate.instance.getJuicePrice());
			Assert.Empty(Host.Errors);
		}
	}
}
