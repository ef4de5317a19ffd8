/*
 * Checks that the snow loader, added to a bare DBMS object in a fresh install with restaurant 12
 * selected, reads level 1's figures, orders, item names, grill time and price. It also checks a
 * tea cup's index from its position and a four-entry plateSelected, then reads levels 4 and 40
 * through Game.ReadLevel.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class DBSnowTests {
		[Fact]
		public void LoadsLevelOneOfTheSnowDatabase() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 12);
			var dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBSnow snow = dbms.AddComponent<DBSnow>();
			// The loop stops at any nonzero level, so a wrong level read still ends the wait, and
			// the next assert then fails.
			for (int i = 0; i < 20 && snow.getLevelNo() == 0; i++) Host.Run(0.05f);

			Assert.Equal(1, snow.getLevelNo());
			Assert.Equal(4, snow.getCustomers());
			Assert.Equal(30, snow.getTargetCoins());
			Assert.Equal(120, snow.getGameTime());
			Assert.Equal(new[] { "M", "J", "M,J", "M" }, snow.products);
			Assert.Equal(new[] { "M0", "J0", "M0,J0", "M0" }, snow.productList);
			Assert.Equal("M0", snow.getMeat());
			Assert.Equal(2, snow.getMeatGrill());
			Assert.Equal(10, snow.meatGrillPrearationTime);
			Assert.Equal(1, snow.getTeaPortionAtOnce());
			// The soup's name and its vessel's name are joined, so one assert checks both.
			Assert.Equal("S0SV0", snow.getSoup() + snow.getSoupVesselName());
			Assert.Equal(10, snow.getMeatPrice());
			Assert.Equal("M0L0T0N0", snow.getMLTNImage());
			Assert.Equal(1, snow.getTeaCupIndex(new Vector3(2961, -836, 0)));
			Assert.Equal(4, ItemPlacingSnow.plateSelected.Length);
			foreach (int level in new[] { 4, 40 }) {
				int[] read = Game.ReadLevel(dbms, level);
				Assert.Equal(level, read[0]);
				Assert.DoesNotContain(read, n => n <= 0);
			}
		}
	}
}
