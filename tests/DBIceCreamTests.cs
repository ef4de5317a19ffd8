/*
 * Checks that the ice cream loader, added to a bare DBMS object beside ConnectDB in a fresh
 * install with restaurant 14 selected, reads level 1's customers, coins, time, orders, portions
 * and prices, then reads levels 4 and 40 with positive values.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class DBIceCreamTests {
		[Fact]
		public void TheIceCreamLoaderReadsLevelOneFromIceCreamDB() {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", 14);
			GameObject dbms = new GameObject("DBMS");
			dbms.AddComponent<ConnectDB>();
			DBIceCream db = dbms.AddComponent<DBIceCream>();
			// Waits at most 40 steps of 0.05 s, 2 s in all, leaving early once level 1 is read.
			for (int i = 0; i < 40 && db.getLevelNo() != 1; i++) Host.Run(0.05f);

			Assert.Equal(1, db.getLevelNo());
			Assert.Equal(new[] { 5, 40, 150 }, new[] { db.getCustomers(), db.getTargetCoins(), db.getGameTime() });
			Assert.Equal(new[] { "P", "G", "P,J", "G", "J" }, db.products.ToArray());
			// productList holds the same orders with 0 after each item, so "P,J" appears as
			// "P0,J0".
			Assert.Equal(new[] { "P0", "G0", "P0,J0", "G0", "J0" }, db.productList.ToArray());
			Assert.Equal(8, db.coffeePreparationTim);
			Assert.Equal(new[] { 1, 1, 3 }, new[] { db.getCoffeePortionAtOnce(), db.getPaperCupTablePortionAtOnce(), db.getIceCreamPortion() });
			Assert.Equal(new[] { 10, 8 }, new[] { db.getPinkCreamPrice(), db.getWhiteIceCreamPrice() });
			Assert.Equal("P0F0S0H0", db.getPFSHImage());
			foreach (int level in new[] { 4, 40 }) {
				int[] read = Game.ReadLevel(dbms, level);
				Assert.Equal(level, read[0]);
				Assert.DoesNotContain(read, n => n <= 0);
			}
		}
	}
}
