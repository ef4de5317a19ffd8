// What an installed game has on the device before its first start: the asset bundles that ship inside it
// (blank placeholder files: the stand-in's bundles give blank assets named as asked), and the restaurants'
// databases in Application.dataPath, each made from its SQL script (src/Assets/Databases/NAME.sql).
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Player {
	public static class Install {
		public static void Files() {
			string shipped = Application.dataPath + "!assets";
			Directory.CreateDirectory(shipped);
			foreach (string bundle in new[] { "uiasset.unity3d", "fastfood.unity3d" })
				if (!File.Exists(Path.Combine(shipped, bundle))) File.WriteAllText(Path.Combine(shipped, bundle), "placeholder bundle\n");
			string scripts = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Databases");
			if (!Directory.Exists(scripts)) return;
			foreach (string script in Directory.GetFiles(scripts, "*.sql")) {
				string file = Path.Combine(Application.dataPath, Path.GetFileNameWithoutExtension(script));
				if (!File.Exists(file)) Database(file, File.ReadAllText(script));
			}
		}

		/// Makes a database file from an SQL script.
		public static void Database(string file, string sql) {
			using (IDbConnection connection = new SqliteConnection("URI=file:" + file)) {
				connection.Open();
				using (IDbCommand command = connection.CreateCommand()) {
					command.CommandText = sql;
					command.ExecuteNonQuery();
				}
			}
		}
	}
}
