using UnityEngine;
using Xunit;

namespace Tests {
	public class MenuTests {
		[Fact]
		public void StartingTheGameSetsThePlayerDefaults() {
			Game.Start();
			Assert.Equal("CFMusic = 1", Game.Run("pref CFMusic"));
			Assert.Equal(1f, PlayerPrefs.GetFloat("CFSound"));
			Assert.True(PlayerPrefs.HasKey("FastFoodHelp19"));
		}
	}
}
