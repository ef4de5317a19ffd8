using UnityEngine;
using Xunit;

namespace Tests {
	public class MenuTests {
		[Fact]
		public void StartingTheGameSetsTheDefaultsAndTheCoinHeaderShowsTheCoins() {
			Game.Start();
			Assert.Equal("CFMusic = 1", Game.Run("pref CFMusic"));
			Assert.True(PlayerPrefs.HasKey("FastFoodHelp19"));
			PlayerPrefs.SetInt("CFTotalCoins", 250);
			Game.Run("wait 0.1");
			Assert.Contains("text=\"250\"", Game.Run("show Offers/coinText"));
			Assert.Empty(Host.Errors);
		}
	}
}
