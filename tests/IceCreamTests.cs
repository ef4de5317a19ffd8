using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// IceCream levels played from the map, as a player does it through the Player's commands: the restaurant unlocked,
	/// its bundle downloaded from the local web folder, the dishes made with its cups, toppings and machines and served.
	public class IceCreamTests {
		/// A cup of the dish: a glass cup with pink cream, fruits and hot chocolate (P, PH, PFH, PF) or a paper cup with green
		/// cream and sprinkles (G, GS); one cup at a time, so that `call Plate` names it. The hot chocolate goes on once its
		/// machine has filled it again (its collider is on).
		static void Make(string dish) {
			bool glass = dish[0] == 'P';
			Game.Run(glass ? "tap GlassCups" : "tap PaperCups");
			Game.Run("wait 1");
			Game.Run(glass ? "call P AddPinkCreamToGlassCups" : "call G AddGreenCreamToPaperCups");
			Game.Run("wait 1");
			if (dish.Contains('F')) Game.Run("call F AddFruitsToPlates");
			if (dish.Contains('S')) Game.Run("call S AddSprinklesToPlates");
			Game.Run("wait 1");
			if (dish.Contains('H')) {
				Assert.True(Until(() => GameObject.Find("H").GetComponent<BoxCollider>().enabled, 15));
				Game.Run("call H AddHotChocolateToPlates");
				Game.Run("wait 1");
			}
			Assert.NotNull(Item("Plate", dish));
		}
		/// Serves the seated customers' orders: the cone machine started first (it works while the rest is made), coffee from
		/// the glasses, the cups, then the cones. A cup whose customer left meanwhile goes to the dustbin.
		static void ServeAll() {
			if (Orders().Any(o => o.EndsWith("C"))) Game.Run("tap ConeMachine");
			foreach (string order in Orders()) {
				if (!Orders().Contains(order) || order.EndsWith("C")) continue;
				ServeOrder(order, order == "J" ? "fullGlass(Clone)" : null, Make, 1);
			}
			ServeCones();
		}
		/// A cone's flavour is its place on the machine (white, pink, green): each tap takes a made cone to the next free
		/// place and starts the next one, until the cone of the farthest place that an order asks for is out. Then the cones
		/// go in their places' order (`call Cone` reaches the first place's): to the customer who wants it, or the dustbin.
		static void ServeCones() {
			string[] cones = Orders().Where(o => o.EndsWith("C")).ToArray();
			if (cones.Length == 0) return;
			string last = cones.OrderBy(c => "WXY".IndexOf(c[0])).Last();
			for (int taps = 0; Item("Cone", last) == null; taps++) {
				Assert.True(taps < 6);
				if (ConeMaker.coneCount >= 1) Game.Run("tap ConeMachine");
				Assert.True(Until(() => Item("Cone", last) != null || ConeMaker.coneCount >= 1, 15));
			}
			GameObject cone;
			for (int served = 0; (cone = Host.Named("Cone").FirstOrDefault(c => c.activeInHierarchy)) != null; served++) {
				Assert.True(served < 3);
				Game.Run(Orders().Contains(cone.tag) ? "call Cone ServeItem" : "call Cone ThrowToDustbin");
				Game.Run("wait 1");
			}
		}

		[Fact]
		public void LevelOneIsPlayedFromTheMapToAWonResult() {
			StartUnlocked("IceCreamFood");
			Play(1, "iceCreamLock");
			Assert.Equal(1, PlayerPrefs.GetInt("CFIceCreamFoodalreadyDownloaded"));
			Make("P");
			AssertThrownPlateServesOne("P");
			PlayToTheEnd(ServeAll);
			AssertWon(40);
			AssertLevelTwoOpen("iceCreamLock");
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void EveryOtherDishIsServedAtLevelFourAndACupThrownAwayCostsItsPrice() {
			Download("IceCreamFood", "iceCreamLock");
			// levels 1-3 won: the cone machine unlocks at 4
			OpenAndPlay(4, "iceCreamLock");
			ServeEach(new[] { "GS", "PH", "PFH", "WC", "XC", "YC" }, ServeAll, 30, 10);
			// a glass cup of pink cream and fruits, which no one orders: its coins' worth goes
			Make("PF");
			Assert.True(Until(() => MainGameController.instance.coinsInScene.Count == 0, 5));
			Assert.True(PlayerPrefs.GetInt("Earnings") > 14);
			AssertThrownFor(14, "Plate ThrowToDustbin");
			Assert.Null(Item("Plate", "PF"));
			// the level's end counts each served dish into its achievements: GS, PH, PFH (6 and 7), WC, XC, YC
			PlayToTheEnd(ServeAll);
			Game.Run("wait 2");
			AssertAchievementsCounted("4", "5", "6", "7", "8", "9", "10");
			// a cone made and left in the machine stays in its level: the level played again makes its own first
			for (int plays = 0; plays < 2; plays++) {
				Run("scene 0");
				Play(4, "iceCreamLock");
				Game.Run("tap ConeMachine");
				Game.Run(plays == 0 ? "wait 11" : "wait 4");
			}
			Assert.Null(Item("Cone", "WC"));
			Assert.Empty(Host.Errors);
		}

		/// A coffee thrown away while no customer waits for one costs its price and goes, and its glass is filled again.
		[Fact]
		public void ACoffeeThrownAwayCostsItsPriceAndItsGlassIsFilledAgain() {
			StartUnlocked("IceCreamFood");
			Play(1, "iceCreamLock");
			AssertDrinkThrownAway("J", DBIceCream.instance.getCoffeePrice());
			Assert.Empty(Host.Errors);
		}
	}
}
