/*
 * Checks that the beach loader, added to a bare DBMS object beside ConnectDB in a fresh install
 * with restaurant 13 selected, reads level 1's figures, orders, item names, times, portions and
 * price, then reads levels 4 and 40 with positive values through Game.ReadLevel.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class DBBeachTests {
		[Fact]
		public void TheBeachLoaderReadsLevelOneFromBeachDB() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 13);
			GameObject dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBBeach beach = dbms.AddComponent<DBBeach>();
			// Runs at most 20 steps of 0.1 s, stopping early once level 1 is read; if it never is,
			// the asserts below fail.
			for (int i = 0; i < 20 && beach.getLevelNo() != 1; i++) Host.Run(0.1f);

			Assert.Equal(1, beach.getLevelNo());
			Assert.Equal(new[] { 5, 60, 180 }, new[] { beach.getCustomers(), beach.getTargetCoins(), beach.getGameTime() });
			Assert.Equal(new[] { "L", "J", "L,J", "L", "L,J" }, beach.products.ToArray());
			Assert.Equal("L0,JV0J0", beach.productList[2]);
			Assert.Equal("L0", beach.getLobster());
			Assert.Equal(8, beach.lobsterGrillPrearationTime);
			Assert.Equal(5, beach.juicePreparationTim);
			Assert.Equal(2, beach.getTablePortionAtOnce());
			Assert.Equal(15, beach.getLobsterPrice());
			foreach (int level in new[] { 4, 40 }) {
				int[] read = Game.ReadLevel(dbms, level);
				Assert.Equal(level, read[0]);
				Assert.DoesNotContain(read, n => n <= 0);
			}
		}
	}
}
