using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	public class DatabaseTests {
		/// Each restaurant's kitchen loads level 1 from the database that the Player made from its script, then levels 4
		/// and 40 (Tribal, Snow, Beach and IceCream have their loaders' own tests).
		[Theory]
		[InlineData(1, "DatabaseManagement")]
		[InlineData(2, "DBSeaFood")]
		[InlineData(3, "DBChinese")]
		[InlineData(4, "DBBarbecue")]
		[InlineData(5, "DBPizza")]
		[InlineData(6, "DBIndian")]
		[InlineData(7, "DBUSA")]
		[InlineData(8, "DBSushi")]
		[InlineData(9, "DBChocolate")]
		[InlineData(11, "DBSalad")]
		public void EachKitchenReadsLevelsOneFourAndFortyFromItsDatabase(int restaurant, string loader) {
			Game.Start();
			PlayerPrefs.SetInt("StateSelected", restaurant);
			AssetBundleManager.bundleManagerInstance.bundle[restaurant - 1] = AssetBundle.LoadFromFile(Application.dataPath + "!assets/fastfood.unity3d");
			Game.Run("scene " + (restaurant + 1));
			Game.Run("wait 1");
			Assert.Equal("called " + loader + ".getLevelNo = 1", Game.Run("call DBMS getLevelNo"));
			foreach (int level in new[] { 4, 40 }) {
				int[] read = Game.ReadLevel(GameObject.Find("DBMS"), level);
				Assert.Equal(level, read[0]);
				Assert.DoesNotContain(read, n => n <= 0);
			}
			Assert.DoesNotContain(Host.Errors, e => e.StackTrace.Contains(loader));
		}
	}
}
