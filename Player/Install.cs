// What an installed game has on the device before its first start: the asset bundles that ship inside it
// (blank placeholder files: the stand-in's bundles give blank assets named as asked).
using System.IO;
using UnityEngine;

namespace Player {
	public static class Install {
		public static void Files() {
			string shipped = Application.dataPath + "!assets";
			Directory.CreateDirectory(shipped);
			foreach (string bundle in new[] { "uiasset.unity3d", "fastfood.unity3d" })
				if (!File.Exists(Path.Combine(shipped, bundle))) File.WriteAllText(Path.Combine(shipped, bundle), "placeholder bundle\n");
		}
	}
}
