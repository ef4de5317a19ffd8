using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// A FastFood level played from the menu, as a player does it through the Player's commands.
	public class KitchenTests {
		static void SkipTutorials() { PlayerPrefs.SetInt("FastFoodLevel1", 1); PlayerPrefs.SetInt("FastFoodLevel2", 1); }

		/// Makes a dish on its plate and returns the plate: a burger (bun + cooked patty, then leaf L and tomato T), a
		/// bread omelette (bread + cooked egg), noodles (N, with sauce NS) or popcorn (P, from the machine).
		static string Make(string dish) {
			if (dish.StartsWith("N")) {
				Game.Run("tap NoodlesTray");
				Game.Run("wait 1");
				if (dish == "NS") {
					Game.Run("tap Sauce");
					Game.Run("wait 1.5");
				}
				return "N0";
			}
			if (dish == "P") {
				if (GameObject.Find("PopCorn(Clone)") == null) Game.Run("tap PopCornMachine");
				Assert.True(Until(() => GameObject.Find("PopCorn(Clone)") != null, 15));
				return "PopCorn(Clone)";
			}
			bool burger = dish.StartsWith("BM");
			Game.Run(burger ? "tap BunTray" : "tap BreadTray");
			Game.Run(burger ? "tap MeatTray" : "tap EggTray");
			string raw = burger ? "FreshFill" : "HotDogMeat", cooked = burger ? "Fill" : "HotDog";
			Assert.True(Until(() => Host.Named(raw).Any(g => g.activeInHierarchy && g.tag == cooked), 15));
			Game.Run("call " + raw + (burger ? " CheckMeatPlacement" : " CheckOmlettePlacement"));
			Game.Run("wait 0.5");
			if (dish.Contains("L")) Game.Run("call L AddLeafToBurger");
			if (dish.Contains("T")) Game.Run("call T AddTomatoToBurger");
			Game.Run("wait 0.5");
			return burger ? "B0" : "H0";
		}
		/// Serves every order of the seated customers that the level's dishes answer.
		static void ServeAll() {
			foreach (string order in Orders()) {
				if (order == "C") {
					Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
					Game.Run("call fullGlass(Clone) ServeItem");
				} else {
					Game.Run("call " + Make(order) + " ServeItem");
				}
				Game.Run("wait 0.5");
			}
		}

		[Fact]
		public void TheLoadingSceneShowsTipsAndOpensTheKitchen() {
			Game.Start();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			Game.Run("press levels/0");
			Assert.Equal("1", Scene());
			Game.Run("wait 0.5");
			Assert.Contains("text=\"Tips", Game.Run("show tipText"));
			Game.Run("wait 4.5");
			Assert.Equal("2", Scene());
			Assert.Equal("called DatabaseManagement.getLevelNo = 1", Game.Run("call DBMS getLevelNo"));
		}

		[Fact]
		public void LevelsOneAndTwoAreServedDishByDishAndWon() {
			Game.Start();
			SkipTutorials();
			Play(1);
			PlayToTheEnd(ServeAll);
			Game.Run("wait 2");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 30);
			Game.Run("press Reload");
			Game.Run("wait 5");
			Assert.Equal("called DatabaseManagement.getLevelNo = 2", Game.Run("call DBMS getLevelNo"));
			Assert.True(Until(() => Orders().Contains("HD"), 120));
			PlayToTheEnd(ServeAll);
			Game.Run("wait 2");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 40);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheResultSavesCoinsStarsAndTheScoreUnlocksLevelTwoAndOffersAnUpgrade() {
			Game.Start();
			SkipTutorials();
			Play(1);
			PlayToTheEnd(ServeAll);
			AssertWon(30);
			Assert.Contains("text=\"Cola Dispenser\"", Game.Run("show UpgradeItemName"));
			PlayerPrefs.SetInt("CFTotalCoins", 5000);
			Game.Run("press UpgradeButton");
			Assert.True(PlayerPrefs.GetInt("CFTotalCoins") < 5000);
			AssertLevelTwoOpen("fastFoodLock");
		}

		/// A replay that ends with fewer stars leaves the level's best (Score_Table) as it was.
		[Fact]
		public void ALostReplayKeepsTheLevelsStars() {
			Game.Start();
			SkipTutorials();
			Play(1);
			PlayToTheEnd(ServeAll);
			Game.Run("wait 3");
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			int stars = GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1);
			Assert.True(stars >= 1);
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Level_Info'", new[] { "Level_Time=20" }, "Level_No=1");
			Play(1);
			Assert.True(Until(Ended, 60));
			Game.Run("wait 3");
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Assert.Equal(stars, GameObject.Find("DBMS").GetComponent<DatabaseUI>().getStar(1));
		}

		[Fact]
		public void AnItemThrownInTheDustbinCostsItsPrice() {
			Game.Start();
			SkipTutorials();
			Play(1);
			ServeTheFirst(ServeAll, 0);
			Game.Run("tap BunTray");
			AssertThrownFor(5, "B0 ThrowBurgerToDustbin", 2);
		}

		/// A cola thrown in the dustbin while no one wants one costs its price. A burger thrown in the dustbin while two
		/// customers want one goes to one of them; the other still orders one.
		[Fact]
		public void ADishThrownWhileTwoCustomersWantItServesOneAndLeavesTheOthersOrder() {
			Game.Start();
			SkipTutorials();
			Play(1);
			AssertDrinkThrownAway("C", DatabaseManagement.instance.getColaPrice());
			Make("BM");
			AssertThrownPlateServesOne("BM", "B0", "ThrowBurgerToDustbin");
		}

		[Fact]
		public void NoodlesWithAndWithoutSauceBurgersWithLeafAndTomatoAndPopcornAreServedForCoins() {
			Game.Start();
			SkipTutorials();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			OpenAndPlay(19);
			ServeTheFirst(ServeAll, 10);
			Assert.DoesNotContain("N", Orders());
			Game.Run("tap NoodlesTray");
			AssertThrownFor(10, "N0 ThrowNoodlesToDustbin", 2);
			PlayToTheEnd(ServeAll);
			Game.Run("wait 2");
			// the level's end counts each served dish into its achievements: N, NS, BML (6 and 7), BMT, BMLT, P
			AssertAchievementsCounted("4", "5", "6", "7", "8", "9", "10");
			Assert.True(PlayerPrefs.GetInt("Earnings") >= 87);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void APattyLeftOnThePanBurnsUnlessProtected() {
			Game.Start();
			SkipTutorials();
			Play(1);
			Game.Run("tap MeatTray");
			Assert.True(Until(() => Item("FreshFill", "Fill") != null, 10));
			Assert.True(Until(() => Item("FreshFill", "LastFill") != null, 12));
			Game.Run("call FreshFill ThrowMeatToDustbin");
			Game.Run("wait 2");
			Assert.Null(Item("FreshFill", "LastFill"));
		}

		[Fact]
		public void BoostersCookAtOnceAndMoreTimeContinuesTheLevel() {
			Game.Start(Web);
			SkipTutorials();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Level_Info'", new[] { "Level_Time=20" }, "Level_No=3");
			OpenAndPlay(3);
			Game.Run("wait 3");
			Assert.NotNull(GameObject.Find("boostersHelpPanel"));
			Game.Run("press BoosterHelpCloseButton");
			Assert.Null(GameObject.Find("boostersHelpPanel"));
			Assert.True(Until(() => Orders().Length > 0, 15));
			Assert.Equal("pressed InstantCookButton", Game.Run("press InstantCookButton"));
			Assert.Equal(4, PlayerPrefs.GetInt("CFInstantCook"));
			Game.Run("tap MeatTray");
			Game.Run("wait 0.5");
			Assert.NotNull(Item("FreshFill", "Fill"));
			Assert.True(Until(() => GameObject.Find("continueGame") != null, 60));
			Game.Run("press IncreaseGameTime");
			Assert.Equal(4, PlayerPrefs.GetInt("CFOutOfTimeCount"));
			Game.Run("wait 5");
			Assert.Null(GameObject.Find("continueGame"));
			Assert.Null(GameObject.Find("gameCompletionWindow"));
		}

		/// The coin doubler's coins are saved with the result, also when the next level is opened at once.
		[Fact]
		public void TheCoinDoublerDoublesTheSavedCoins() {
			Game.Start();
			SkipTutorials();
			PlayerPrefs.SetInt("CFBoostersHelp", 1);
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Level_Info'", new[] { "Level_Time=20" }, "Level_No=3");
			OpenAndPlay(3);
			Game.Run("press CoinsDoublerButton");
			ServeTheFirst(ServeAll, 0);
			Assert.True(Until(Ended, 60));
			Game.Run("press Reload");
			Assert.Equal(2 * (PlayerPrefs.GetInt("Earnings") + PlayerPrefs.GetInt("Tips")), PlayerPrefs.GetInt("CFTotalCoins"));
		}

		/// Each time the level's time runs out its end counts the dishes served into the achievements; more time (+30 s) and
		/// its end count each dish once.
		[Fact]
		public void DishesServedBeforeMoreTimeAreCountedOnce() {
			Game.Start(Web);
			SkipTutorials();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			ConnectDB db = GameObject.Find("DBMS").GetComponent<ConnectDB>();
			db.updateFieldstoDatabse("'Level_Info'", new[] { "Level_Time=30" }, "Level_No=1");
			Play(1);
			ServeTheFirst(ServeAll, 0);
			string[] served = MainGameController.instance.itemsServed.ToArray();
			Assert.True(Until(() => GameObject.Find("continueGame") != null, 60));
			Game.Run("press IncreaseGameTime");
			Assert.True(Until(() => GameObject.Find("continueGame") != null, 60));
			Game.Run("press EndGame");
			Assert.True(Ended());
			foreach (string dish in served.Distinct()) {
				var count = db.fetchFromDatabase("'Achievement_Table'", new[] { "Item_Served" }, "Item_Name='" + dish + "'");
				Assert.True(count.Read());
				Assert.Equal(served.Count(d => d == dish).ToString(), count.GetString(0));
				count.Close();
			}
		}

		[Fact]
		public void PauseResumeRestartAndHome() {
			Game.Start();
			SkipTutorials();
			Play(1);
			// the back key presses the pause button (the scene's menuButton), also in FastFood, whose booster help it closes first
			Game.Run("key Escape");
			Assert.Equal(0f, Time.timeScale);
			Game.Run("press resume");
			Game.Run("press pauseGame");
			Assert.Equal(0f, Time.timeScale);
			Game.Run("press resume");
			Assert.Equal(1f, Time.timeScale);
			Game.Run("press restart");
			Assert.Equal("1", Scene());
			Game.Run("wait 5");
			Game.Run("press mainScreen");
			Game.Run("wait 2");
			Assert.Equal("0", Scene());
		}

		/// The level-1 tutorial turns off the colliders of the trays that it does not point at: a tap there does nothing.
		[Fact]
		public void TheTutorialLetsOnlyItsHighlightedTrayBeTapped() {
			Game.Start();
			Play(1);
			Assert.True(Until(() => GameObject.Find("burgerPlateMsg") != null, 30));
			Assert.Equal("MeatTray cannot be tapped now (its collider is off)", Game.Run("tap MeatTray"));
			Assert.Null(Item("FreshFill", "FreshFill"));
			Assert.Equal("tapped BunTray", Game.Run("tap BunTray"));
			Assert.NotNull(Item("B0", "Burger"));
			Assert.Equal("BunTray cannot be tapped now (its collider is off)", Game.Run("tap BunTray"));
			Assert.Equal("tapped MeatTray", Game.Run("tap MeatTray"));
			Assert.NotNull(Item("FreshFill", "FreshFill"));
		}

		[Fact]
		public void TheTutorialShowsOnTheFirstPlayOnly() {
			Game.Start();
			Play(1);
			Assert.True(Until(() => GameObject.Find("burgerPlateMsg") != null, 30));
			Game.Start();
			SkipTutorials();
			Play(1);
			Assert.False(Until(() => GameObject.Find("burgerPlateMsg") != null, 30));
		}
	}
}
