using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A USA level played from the map, as a player does it through the Player's commands: the restaurant unlocked,
	/// its bundle downloaded from the local web folder, the dishes made with its trays and machines and served.
	public class USATests {
		static readonly string[] toppings = { "B AddBlueberryToPlates", "S AddStrawberryToPlates", "U AddButterToPlates", "T AddKiwiToPlates" };

		/// A plate with a cooked pancake or egg and the toppings of its tag.
		static void Make(string dish) {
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
		}
		/// Makes a dish and serves it: a plate (Make), a donut from the machine, or a coffee from the glasses. A plate
		/// whose customer has left meanwhile goes to the dustbin.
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
				Make(dish);
				Game.Run(Orders().Contains(dish) ? "call Plate ServeItem" : "call Plate ThrowToDustbin");
			}
			Game.Run("wait 0.5");
		}
		static void ServeAll() { foreach (string order in Orders()) Serve(order); }

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			StartUnlocked("USAFood");
			Play(1, "usaLock");
			Assert.Equal(1, PlayerPrefs.GetInt("CFUSAFoodalreadyDownloaded"));
			Make("PB");
			AssertThrownPlateServesOne("PB");
			PlayToTheEnd(ServeAll);
			AssertWon(35);
			AssertLevelTwoOpen("usaLock");
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void EveryDishKindIsServedAtLevelEightAndABurntPancakeCostsItsPriceInTheDustbin() {
			Download("USAFood", "usaLock");
			// levels 1-7 won: every item is unlocked, the donut machine last
			OpenAndPlay(8, "usaLock");
			ServeEach(new[] { "EBST", "D", "PBSU", "C" }, () => { Game.Run("wait 1"); ServeAll(); }, 30, 4);
			Game.Run("tap PanCakeTray");
			Assert.True(Until(() => Item("FreshPanCake", "LastPanCake") != null, 30));
			Assert.True(PlayerPrefs.GetInt("Earnings") > 10);
			Game.Run("tap PlateTray");
			Game.Run("call FreshPanCake CheckPanCakePlacement");
			Game.Run("wait 1");
			Assert.NotNull(Item("Plate", "Plates"));
			AssertThrownFor(10, "FreshPanCake ThrowBurntItemToDustbin");
			Assert.Null(Item("FreshPanCake", "LastPanCake"));
			Assert.Empty(Host.Errors);
		}

		/// A coffee thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void ACoffeeThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			StartUnlocked("USAFood");
			Play(1, "usaLock");
			AssertDrinkThrownAway("C", DBUSA.instance.getCoffeePrice());
			Assert.Empty(Host.Errors);
		}
	}
}
