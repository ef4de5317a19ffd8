using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// Snow levels played from the map, as a player does it through the Player's commands.
	public class SnowTests {
		/// A meat plate: a plate from its tray (one plate at a time, so that `call Plate` names it; it grows in for a second,
		/// and a meat put on it before that misses it), a roasted meat from the grill (if none is there or roasting, one
		/// is put in first, or two when more customers want meat), then each topping.
		static void Make(string dish) {
			if (Item("Plate", "Plates") == null) {
				Game.Run("tap PlateTray");
				Game.Run("wait 1");
			}
			if (Item("FreshMeat", "Meat") == null && Item("FreshMeat", "FreshMeat") == null)
				Grill(Math.Max(1, Math.Min(2, Orders().Count(o => o[0] == 'M'))));
			Assert.True(Until(() => Item("FreshMeat", "Meat") != null, 15));
			Game.Run("call FreshMeat CheckMeatPlacement");
			Game.Run("wait 0.5");
			foreach (char topping in dish.Substring(1)) {
				Game.Run("call " + topping + " Add" + (topping == 'L' ? "Leaf" : topping == 'T' ? "Tomato" : "Lemon") + "ToPlates");
				Game.Run("wait 0.5");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Meats into the grill, which roasts them behind its closed door for the database's 10 s: the door closes by
		/// itself when the grill is full (two meats), else on a tap.
		static void Grill(int meats) {
			for (int i = 0; i < meats; i++) Game.Run("tap MeatTray");
			Game.Run("wait 0.6");
			if (meats < 2) Game.Run("tap MeatGrill");
		}
		/// Serves the orders of the seated customers, each while its customer still waits: soup and sweater from their
		/// machines (started first, so that they are made while the plates are), tea from its glass, the rest on a plate;
		/// a plate whose customer left meanwhile goes to the dustbin.
		static void ServeAll() {
			foreach (string order in Orders()) {
				if (order == "S" && GameObject.Find("Soup(Clone)") == null) Game.Run("tap SoupMachine");
				else if (order == "W" && GameObject.Find("Sweater(Clone)") == null) Game.Run("tap SewingMachine");
			}
			foreach (string order in Orders()) {
				if (!Orders().Contains(order)) continue;
				ServeOrder(order, order == "J" ? "fullGlass(Clone)" : order == "S" ? "Soup(Clone)" : order == "W" ? "Sweater(Clone)" : null, Make);
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapAndWon() {
			Download("SnowFood", "snowLock");
			Play(1, "snowLock");
			Assert.Equal("13", Scene());
			Make("M");
			AssertThrownPlateServesOne("M");
			PlayToTheEnd(ServeAll);
			Assert.Equal(new[] { "J", "M" }, MainGameController.instance.itemsServed.Distinct().OrderBy(o => o));
			AssertWon(30);
			AssertLevelTwoOpen("snowLock");
			AssertNoErrorsIn("Snow");
		}

		/// Level 10 asks for every dish: meat plain and with leaf, tomato and lemon, tea, soup and sweater. Its first dish
		/// is made with a second meat in the grill, which closes by itself when full; that meat, left there, burns, is refused
		/// by the plates and costs its price in the dustbin.
		[Fact]
		public void EachDishIsMadeAndServedAndABurntMeatCostsItsPrice() {
			Download("SnowFood", "snowLock");
			OpenAndPlay(10, "snowLock");
			Assert.True(Until(() => Orders().Length > 0, 30));
			string first = Orders()[0];
			Grill(2);
			Make(first);
			Game.Run("call Plate ServeItem");
			Game.Run("tap PlateTray");
			Assert.True(Until(() => Item("FreshMeat", "LastMeat") != null, 12));
			Assert.Equal("called MovementSnow.CheckMeatPlacement", Game.Run("call FreshMeat CheckMeatPlacement"));
			Game.Run("wait 1");
			Assert.NotNull(Item("FreshMeat", "LastMeat"));
			Assert.NotNull(Item("Plate", "Plates"));
			AssertThrownFor(10, "FreshMeat ThrowBurntItemToDustbin", 2);
			Assert.Null(Item("FreshMeat", "LastMeat"));
			PlayToTheEnd(ServeAll);
			Assert.Subset(new HashSet<string>(MainGameController.instance.itemsServed), new HashSet<string> { "M", "ML", "MT", "MN", "MLT", "MLN", "MTN", "MLTN", "J", "S", "W" });
			AssertNoErrorsIn("Snow");
		}

		/// A tea thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void ATeaThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			Download("SnowFood", "snowLock");
			Play(1, "snowLock");
			AssertDrinkThrownAway("J", DBSnow.instance.getTeaPrice());
			AssertNoErrorsIn("Snow");
		}
	}
}
