using System.IO;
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
	}
}
