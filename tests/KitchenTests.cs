using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// A FastFood level played from the menu, as a player does it through the Player's commands.
	public class KitchenTests {
		/// Runs frames until the condition holds (or the time is up) and says whether it held.
		static bool Until(Func<bool> condition, float seconds = 60) {
			for (float t = 0; t < seconds && !condition(); t += Host.FrameTime) Host.Frame();
			return condition();
		}
		static string[] Orders() { return MainGameController.activeProd.Where(p => p != null && p.activeInHierarchy).Select(p => p.tag).ToArray(); }
		static bool Ended() { return GameObject.Find("gameCompletionWindow") != null; }

		/// From the menu to the kitchen of that FastFood level (scene 1 then scene 2).
		static void Play(int level) {
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			Game.Run("press levels/" + (level - 1));
			Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
			Game.Run("wait 5");
			Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		}
		static void SkipTutorials() { PlayerPrefs.SetInt("FastFoodLevel1", 1); PlayerPrefs.SetInt("FastFoodLevel2", 1); }

		/// Makes a dish on its plate: a burger (bun + cooked patty) or a bread omelette (bread + cooked egg).
		static void Make(string dish) {
			bool burger = dish == "BM";
			Game.Run(burger ? "tap BunTray" : "tap BreadTray");
			Game.Run(burger ? "tap MeatTray" : "tap EggTray");
			string raw = burger ? "FreshFill" : "HotDogMeat", cooked = burger ? "Fill" : "HotDog";
			Assert.True(Until(() => Host.Named(raw).Any(g => g.activeInHierarchy && g.tag == cooked), 15));
			Game.Run("call " + raw + (burger ? " CheckMeatPlacement" : " CheckOmlettePlacement"));
			Game.Run("wait 0.5");
		}
		/// Serves every order of the seated customers that the level's dishes answer.
		static void ServeAll() {
			foreach (string order in Orders()) {
				if (order == "C") {
					Assert.True(Until(() => GameObject.Find("fullGlass(Clone)") != null, 15));
					Game.Run("call fullGlass(Clone) ServeItem");
				} else {
					Make(order);
					Game.Run("call " + (order == "BM" ? "B0" : "H0") + " ServeItem");
				}
				Game.Run("wait 0.5");
			}
		}
		static void PlayToTheEnd() {
			while (!Ended()) {
				Assert.True(Until(() => Orders().Length > 0 || Ended(), 60));
				ServeAll();
			}
		}

		[Fact]
		public void LevelsOneAndTwoAreWonWithTheirDishesSavedAndLevelTwoOpens() {
			Game.Start();
			SkipTutorials();
			Play(1);
			Assert.True(Until(() => Orders().Length > 0, 20));
			PlayToTheEnd();
			Game.Run("wait 2");
			Assert.True(PlayerPrefs.GetInt("CFTotalCoins") >= 30);
			Game.Run("press MenuClick");
			Game.Run("wait 2");
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			Game.Run("press levelsButton");
			Game.Run("wait 1");
			Assert.Contains("text=\"2\"", Game.Run("show levels/1/1/0"));
			Assert.Equal("pressed levels/1", Game.Run("press levels/1"));
			Game.Run("wait 5");
			PlayToTheEnd();
			Assert.Empty(Host.Errors);
		}
	}
}
