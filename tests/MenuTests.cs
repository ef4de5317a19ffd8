/*
 * These tests drive the menu scene as a player would. Each test restarts the game with Game.Start,
 * sends text commands through Game.Run (press, show, wait, scene, call, push, slide, notification)
 * and then checks PlayerPrefs, files and GameObject state. Game.Start(Web) starts the game with
 * the web folder reachable, so downloads and offers load. Without it, the tests expect the
 * no-connection messages. Most tests set up coins or database rows partway through and then check
 * how the menu reacts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Tests.Game;

namespace Tests {
	/// The menu's jobs (scene 0), as a player does them from the Player's start.
	public class MenuTests {
		static string Bundles { get { return Path.Combine(Web, "assets.example/media/mobile-apps/cookingfest/assetbundles/v1.20"); } }

		/// <summary>
		/// Gives the player 30000 coins and 40 diamonds. Tests call it after checking the too-few
		/// case, then assert on what is left over.
		/// </summary>
		static void Rich() { PlayerPrefs.SetInt("CFTotalCoins", 30000); PlayerPrefs.SetInt("CFTotalDiamonds", 40); }

		[Fact]
		public void StartingTheGameSetsTheDefaultsShowsTheCoinsTheLocksAndTheLanguage() {
			Game.Start();
			Assert.Equal("CFMusic = 1", Game.Run("pref CFMusic"));
			Assert.True(PlayerPrefs.HasKey("FastFoodHelp19"));
			// These prefs are set before scene 0 is reloaded so that the menu reads them when it
			// loads. The wait lets its setup run.
			PlayerPrefs.SetInt("CFTotalCoins", 250);
			PlayerPrefs.SetInt("CFSeaFoodUnlocked", 1);
			Game.Run("scene 0");
			Game.Run("wait 1");
			Assert.Contains("text=\"250\"", Game.Run("show Offers/coinText"));
			// A lock's first child turns active once its kitchen is unlocked (CFSeaFoodUnlocked =
			// 1). Chinese food was never unlocked, so its child stays inactive.
			Assert.StartsWith("0: active", Game.Run("show seaFoodLock/0"));
			Assert.Contains("inactive", Game.Run("show chineseFoodLock/0"));
			Assert.StartsWith("rightMark0: active", Game.Run("show rightMark0"));
			// FastFood's marker turns to play once a FastFood kitchen opens past level 1.
			Assert.StartsWith("0: inactive", Game.Run("show fastFoodLock/0"));
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			// Raises FastFood's saved main level to 2. The game then goes through scene 2 and back
			// to scene 0, so the menu is rebuilt from the new level.
			Game.Run("call DBMS setMainLevel 2");
			Game.Run("scene 2");
			Game.Run("wait 1");
			Game.Run("scene 0");
			Game.Run("wait 1");
			Assert.StartsWith("0: active", Game.Run("show fastFoodLock/0"));
			// Fails if anything was logged as an error during the whole run.
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void UnlockingARestaurantTakesCoinsAndDiamondsOrSaysThereAreTooFew() {
			Game.Start();
			Game.Run("press seaFoodLock");
			Game.Run("press unlockBtn");
			// With no coins, the first unlock press only shows the shortage panel and leaves the
			// unlock flag at 0.
			Assert.StartsWith("insufficientCoinDiamond: active", Game.Run("show insufficientCoinDiamond"));
			Assert.Equal(0, PlayerPrefs.GetInt("CFSeaFoodUnlocked"));
			Rich();
			Game.Run("press unlockBtn");
			// 30000 − 25000 leaves 5000 coins and 40 − 35 leaves 5 diamonds, so unlocking SeaFood
			// takes 25000 coins and 35 diamonds.
			Assert.Equal(5000, PlayerPrefs.GetInt("CFTotalCoins"));
			Assert.Equal(5, PlayerPrefs.GetInt("CFTotalDiamonds"));
			Assert.Equal(1, PlayerPrefs.GetInt("CFSeaFoodUnlocked"));
		}

		[Fact]
		public void ADownloadedRestaurantOpensItsLevelsAndAFailedOneSaysSo() {
			Game.Start();
			Rich();
			Game.Run("press seaFoodLock");
			Game.Run("press unlockBtn");
			// Without the web folder the download fails, so the no-connection panel shows and the
			// downloaded flag stays 0.
			Game.Run("wait 2");
			Assert.StartsWith("noInternetConnection: active", Game.Run("show noInternetConnection"));
			Assert.Equal(0, PlayerPrefs.GetInt("CFSeaFoodalreadyDownloaded"));

			// Restarting with Web makes the bundle reachable, and Rich is called again so the
			// unlock can be paid for.
			Game.Start(Web);
			Rich();
			Game.Run("press barbequeLock");
			Game.Run("press unlockBtn");
			Game.Run("wait 3");
			Assert.Equal(1, PlayerPrefs.GetInt("CFBarbequealreadyDownloaded"));
			// A successful download leaves the bundle under persistentDataPath/Resources and opens
			// the level screen.
			Assert.True(File.Exists(Application.persistentDataPath + "/Resources/_BarbecueFood.unity3d"));
			Assert.StartsWith("levelScreen: active", Game.Run("show levelScreen"));
		}

		[Fact]
		public void TheLevelPanelOpensLevelOneOnlyAndMarksTheGiftLevels() {
			Game.Start();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			// Only level 1 shows its number. Level 2 refuses the press, and the fifth level's slot
			// shows the coin gift image.
			Assert.Contains("text=\"1\"", Game.Run("show levels/0/1/0"));
			Assert.Contains("image=lb-gift-coin", Game.Run("show levels/4/2"));
			Assert.Equal("levels/1 cannot be pressed now", Game.Run("press levels/1"));
			Game.Run("press levels/0");
			// Pressing the first level loads build index 1.
			Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		}

		[Fact]
		public void AKitchenUpgradeCostsCoinsOrAsksForMore() {
			Game.Start();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			Game.Run("press kitchenButton");
			Game.Run("press kitchenItems/0");
			Game.Run("press Upgrade");
			Assert.StartsWith("insufficientCoinsOrDiamonds: active", Game.Run("show insufficientCoinsOrDiamonds"));
			Rich();
			// Show prints the text in quotes, so Split('"')[1] takes the number: `coins: active
			// text="100"` gives 100.
			int price = int.Parse(Game.Run("show coins").Split('"')[1]);
			Game.Run("press Upgrade");
			// The upgrade takes exactly the price shown, for example 30000 − 100 = 29900.
			Assert.Equal(30000 - price, PlayerPrefs.GetInt("CFTotalCoins"));
			Assert.True(price > 0);
			// The hierarchy figure must be larger than this first upgrade's price.
			Assert.True(int.Parse(Game.Run("show hirarchyCoins").Split('"')[1]) > price);
		}

		/// Beach's juice machine, upgraded twice from the kitchen screen, is at its second upgrade, and so is the juice's glass.
		[Fact]
		public void BeachsJuiceMachineUpgradesTake() {
			Download("BeachFood", "beachLock");
			Game.Run("press kitchenButton");
			Rich();
			for (int i = 0; i < 2; i++) {
				Game.Run("press kitchenItems/0");
				Game.Run("press Upgrade");
			}
			// Reads the juice row's Item1 straight from the Ingredient_Table. After two upgrades
			// it holds JV2.
			var read = GameObject.Find("kitchenMask").GetComponent<ConnectDB>().fetchFromDatabase("'Ingredient_Table'", new[] { "Item1" }, "Item_Id='J'");
			Assert.True(read.Read());
			Assert.Equal("JV2", read.GetString(0));
			read.Close();
			// The two upgrades cost 100 and then 300, leaving 29600 coins.
			Assert.Equal(30000 - 100 - 300, PlayerPrefs.GetInt("CFTotalCoins"));
		}

		[Fact]
		public void BillingAnswersUnpaidAndAPaidPurchaseGivesItsReward() {
			Game.Start();
			Game.Run("press purchaseDiamond750");
			Assert.Equal(0, PlayerPrefs.GetInt("CFTotalDiamonds"));
			// Until the product is marked paid, pressing the purchase gives nothing. Afterwards
			// each pack adds only its own currency.
			Prime31.GoogleIAB.SetPaidForTest("com.jaltedex.cookinggame.750diamonds");
			Game.Run("press purchaseDiamond750");
			Assert.Equal(750, PlayerPrefs.GetInt("CFTotalDiamonds"));
			Assert.Equal(0, PlayerPrefs.GetInt("CFTotalCoins"));
			Prime31.GoogleIAB.SetPaidForTest("com.jaltedex.cookinggame.50coins");
			Game.Run("press purchaseCoin50");
			Assert.Equal(50, PlayerPrefs.GetInt("CFTotalCoins"));
		}

		[Fact]
		public void OffersComeFromTheWebFolderAndTipsRotate() {
			Game.Start();
			Game.Run("wait 1");
			// With no web folder, the offers panel shows the connection hint.
			Assert.Contains("check your internet connection", Game.Run("show noInternetText"));
			Game.Start(Web);
			Game.Run("wait 2");
			// The sale's countdown reads as days and hours, such as "3d 5h", and its image is
			// saved under supersaleoffer.
			Assert.Matches("text=\"\\d+d \\d+h", Game.Run("show timeText"));
			Assert.True(File.Exists(Application.persistentDataPath + "/supersaleoffer/supersale.png"));
			Offers.instance.ShowTips();
			Game.Run("wait 0.1");
			Assert.Contains("Tips", Game.Run("show tipText"));
		}

		[Fact]
		public void FacebookAndTwitterGiveTheirRewardsOnce() {
			Game.Start();
			Game.Run("press FBLogin1");
			// The second login press adds nothing: 100 coins, not 200.
			Game.Run("press FBLogin1");
			Assert.Equal(100, PlayerPrefs.GetInt("CFTotalCoins"));
			Game.Run("press FBShare2");
			Game.Run("press Twitter");
			// After its first press, Twitter refuses further presses. The share and the tweet
			// together leave 2 diamonds.
			Assert.Equal("Twitter cannot be pressed now", Game.Run("press Twitter"));
			Assert.Equal(2, PlayerPrefs.GetInt("CFTotalDiamonds"));
		}

		[Fact]
		public void AnAchievementDoneCanBeClaimedForItsCoins() {
			Game.Start();
			Game.Run("press fastFoodLock");
			Game.Run("wait 1");
			// Sets Item_Served to its target in the database so that achievement 1 counts as done.
			// Reloading scene 0 rebuilds the list from that row.
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Achievement_Table'", new[] { "Item_Served=Item_Count_To_Achieve" }, "Achievement_Id=1");
			Game.Run("scene 0");
			Game.Run("wait 1");
			Assert.Contains("text=\"1\"", Game.Run("show achievementNotification/0"));
			int coins = int.Parse(Game.Run("show achievements/0/2/0").Split('"')[1]);
			// Achievement 2 is not done, so its claim button refuses the press.
			Assert.Equal("achievements/1/2/2 cannot be pressed now", Game.Run("press achievements/1/2/2"));
			Game.Run("press achievements/0/2/2");
			Assert.Equal(coins, PlayerPrefs.GetInt("CFTotalCoins"));
			// A claimed achievement shows its fourth child, and the player gains exactly the coins
			// its row showed.
			Assert.StartsWith("3: active", Game.Run("show achievements/0/3"));
			// FastFood's 6 and 7 count the same dish (BML): claiming one leaves the other to claim.
			GameObject.Find("DBMS").GetComponent<ConnectDB>().updateFieldstoDatabse("'Achievement_Table'", new[] { "Item_Served=Item_Count_To_Achieve" }, "Achievement_Id IN ('6','7')");
			Game.Run("scene 0");
			Game.Run("wait 1");
			coins += int.Parse(Game.Run("show achievements/5/2/0").Split('"')[1]) + int.Parse(Game.Run("show achievements/6/2/0").Split('"')[1]);
			// The scene is reloaded between the two claims so that the second row is read again
			// after the first one is paid.
			Game.Run("press achievements/5/2/2");
			Game.Run("scene 0");
			Game.Run("wait 1");
			Game.Run("press achievements/6/2/2");
			Assert.Equal(coins, PlayerPrefs.GetInt("CFTotalCoins"));
		}

		[Fact]
		public void ShareRateAndMailOpenWhatTheyAsk() {
			Game.Start();
			Game.Run("wait 1");
			// Mail cannot be pressed right after start.
			Assert.Equal("EmailUs cannot be pressed now", Game.Run("press EmailUs"));
			Game.Run("press OnShareTextWithImage");
			Assert.True(File.Exists(Application.persistentDataPath + "/MyImage.png"));
			// A rateus push opens the rating panel so that GiveStar can be pressed, and CFRateUs
			// becomes 1.
			Game.Run("push rateus=true");
			Game.Run("wait 1");
			Game.Run("press GiveStar");
			Assert.Equal(1, PlayerPrefs.GetInt("CFRateUs"));
		}

		[Fact]
		public void OpeningTheDailyNotificationPaysTheDayAndTheToggleTurnsThemOff() {
			Game.Start(Web);
			// Notification starts its set-up from a thread of its own: let it schedule before the clock is set back.
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return UTNotifications.Manager.Instance.Scheduled.Count > 0; }, 5));
			// Only notifications already scheduled can be opened, and number 3 is not among them.
			Assert.Equal("no notification 3 is scheduled", Game.Run("notification 3"));
			// Putting the saved server time 30 hours back makes opening notification 2 pay the
			// day: 200 coins, with day count 1.
			PlayerPrefs.SetString("CFOldServerDateTime", DateTime.Now.AddHours(-30).ToString());
			Game.Run("notification 2");
			Game.Run("wait 1");
			Assert.Equal(200, PlayerPrefs.GetInt("CFTotalCoins"));
			Assert.Equal(1, PlayerPrefs.GetInt("CFDaysCount"));
			Game.Run("press ChangeNotificationStatus");
			Assert.Equal(1, PlayerPrefs.GetInt("CFNotificationStatus"));
			// Turning notifications off sets CFNotificationStatus to 1 and clears everything that
			// was scheduled.
			Assert.Empty(UTNotifications.Manager.Instance.Scheduled);
		}

		[Fact]
		public void PushMessagesOpenTheOffersOrRateUs() {
			Game.Start();
			Game.Run("wait 1");
			Game.Run("push offers=true");
			Game.Run("wait 1");
			Assert.StartsWith("OfferScreen: active", Game.Run("show OfferScreen"));
			Assert.StartsWith("rateusPanel: inactive", Game.Run("show rateusPanel"));
			Game.Run("push rateus=true");
			Game.Run("wait 1");
			Assert.StartsWith("rateusPanel: active", Game.Run("show rateusPanel"));
		}

		[Fact]
		public void TheVolumeSlidersSetMusicAndSound() {
			Game.Start();
			Game.Run("wait 1");
			Game.Run("slide musicSlider 0.25");
			// The music slider sets the volume of the AudioSource on AssetDownloader, and the
			// sound slider acts on the main camera.
			Assert.Equal(0.25f, GameObject.Find("AssetDownloader").GetComponent<AudioSource>().volume);
			Game.Run("slide soundSlider 0");
			Assert.Equal(0.25f, Camera.main.GetComponent<AudioSource>().volume);
			// The volumes are only saved to CFMusic and CFSound when this button is pressed.
			Game.Run("press updatingMusic_Sound");
			Assert.Equal(0.25f, PlayerPrefs.GetFloat("CFMusic"));
			Assert.Equal(0f, PlayerPrefs.GetFloat("CFSound"));
		}
	}
}
