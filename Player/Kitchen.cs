// Scenes 2..15: a restaurant's kitchen, one setup shared by the restaurants; what differs per restaurant is in
// the tables below. Names are the ones that the scripts look up or have assigned.
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		/// The restaurant's database loader on "DBMS", by StateSelected - 1.
		static readonly string[] loaders = { "DatabaseManagement", "DBSeaFood", "DBChinese", "DBBarbecue", "DBPizza", "DBIndian",
			"DBUSA", "DBSushi", "DBChocolate", "DBTribal", "DBSalad", "DBSnow", "DBBeach", "DBIceCream" };

		static void Kitchen(int restaurant) {
			GameObject db = Shared(Obj("DBMS", null, "ConnectDB", loaders[restaurant - 1]));
			db.AddComponent<AudioSource>();
			Obj("NewHelp", null, restaurant == 1 ? "NewHelpFastFood" : "NewHelp");
		}
	}
}
