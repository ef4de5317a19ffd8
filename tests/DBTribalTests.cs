/*
 * Checks that the tribal loader, added to a bare DBMS object in a fresh install with restaurant 10
 * selected, reads level 1's figures, fish price, grill time and orders, then reads levels 4 and 40
 * with positive values.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class DBTribalTests {
		[Fact]
		public void TheTribalLoaderReadsLevelOneFromTribalDB() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 10);
			GameObject dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBTribal db = dbms.AddComponent<DBTribal>();
			// This is a single half-second run with no polling, so level 1 must be read within it.
			Host.Run(0.5f);
			Assert.Equal(1, db.getLevelNo());
			Assert.Equal(4, db.getCustomers());
			Assert.Equal(30, db.getTargetCoins());
			Assert.Equal(150, db.getGameTime());
			Assert.Equal(10, db.getFishPrice());
			Assert.Equal(6, db.fishGrillPrearationTime);
			Assert.Equal(new[] { "F", "B", "F,B", "F" }, db.products);
			Assert.Equal("F0,B0", db.productList[2]);
			foreach (int level in new[] { 4, 40 }) {
				int[] read = Game.ReadLevel(dbms, level);
				Assert.Equal(level, read[0]);
				Assert.DoesNotContain(read, n => n <= 0);
			}
		}
	}
}
