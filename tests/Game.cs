using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	/// Starts the Player as a new install would, in a fresh data folder, and runs its commands.
	public static class Game {
		public static void Start(string web = null) {
			Host.Reset();
			Host.DataPath = Path.Combine(Path.GetTempPath(), "cf-test-" + System.Guid.NewGuid().ToString("N"));
			Host.WebFolder = web;
			Player.Program.Start();
		}
		public static string Run(string line) { return Player.Program.Run(line); }

		/// Runs frames until the condition holds (or the time is up) and says whether it held.
		public static bool Until(Func<bool> condition, float seconds = 60) {
			for (float t = 0; t < seconds && !condition(); t += Host.FrameTime) Host.Frame();
			return condition();
		}
		/// The tags of the orders that the seated customers show.
		public static string[] Orders() { return MainGameController.activeProd.Where(p => p != null && p.activeInHierarchy).Select(p => p.tag).ToArray(); }
		public static bool Ended() { return GameObject.Find("gameCompletionWindow") != null; }
		public static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex.ToString(); }
		/// The active object of that name with that tag.
		public static GameObject Item(string name, string tag) { return Host.Named(name).FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		/// Sets the level in the restaurant's database that the loader on dbms reads (as the loaders' setLevel does), has
		/// a new loader of its type, with the objects that the scene gave the old one, read it, and returns what it read:
		/// level, customers, target coins and time.
		public static int[] ReadLevel(GameObject dbms, int level) {
			MonoBehaviour old = dbms.GetComponents<MonoBehaviour>().First(m => m.GetType().GetMethod("getCustomers") != null);
			dbms.GetComponent<ConnectDB>().updateFieldstoDatabse("'Current_Items_Table'", new[] { "Level=" + level }, "1=1");
			Type type = old.GetType();
			UnityEngine.Object.DestroyImmediate(old);
			var loader = (MonoBehaviour)dbms.AddComponent(type);
			foreach (var f in type.GetFields().Where(f => !f.IsStatic && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType)))
				f.SetValue(loader, f.GetValue(old));
			Host.Run(1);
			return new[] { "getLevelNo", "getCustomers", "getTargetCoins", "getGameTime" }.Select(m => (int)type.GetMethod(m).Invoke(loader, null)).ToArray();
		}

		/// From the map to the kitchen of that level of an unlocked (and downloaded) restaurant: its lock on the map,
		/// the level screen (levelsButton when the menu opens on the kitchen screen), scene 1, then its kitchen.
		public static void Play(int level, string shopLock = "fastFoodLock") {
			Run("press " + shopLock);
			Run("wait 1");
			if (GameObject.Find("kitchenScreen") != null) Run("press levelsButton");
			Run("press levels/" + (level - 1));
			Assert.Equal("1", Scene());
			Run("wait 5");
			Assert.Equal((PlayerPrefs.GetInt("StateSelected") + 1).ToString(), Scene());
		}
	}
}
