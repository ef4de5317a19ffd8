// Part of the stand-in for the Unity engine: time, PlayerPrefs (a file in Host.DataPath), Application,
// Debug, Resources, AssetBundle and Sprite (blank placeholder assets named as asked), and SceneManager,
// which hands the build index to the host program's scene builder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		internal static void Advance(float dt) {
			unscaledDeltaTime = dt; deltaTime = dt * timeScale;
			time += deltaTime; unscaledTime += dt; frameCount++;
		}
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0; frameCount = 0; timeScale = 1; }
	}

	/// Unity's defaults (0, 0f, "") when a key is missing or holds another type; every change is saved at once.
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string File { get { return Path.Combine(Host.DataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File)) {
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						values[key] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static void Save() {
			lock (Host.Lock) {
			Directory.CreateDirectory(Host.DataPath);
			System.IO.File.WriteAllLines(File, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
				+ Uri.EscapeDataString(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
			}
		}
		static T Get<T>(string key, T fallback) { object v; lock (Host.Lock) return Values.TryGetValue(key, out v) && v is T ? (T)v : fallback; }
		static void Set(string key, object value) { lock (Host.Lock) { Values[key] = value; Save(); } }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { lock (Host.Lock) return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (Host.Lock) { Values.Remove(key); Save(); } }
		public static void DeleteAll() { lock (Host.Lock) { Values.Clear(); Save(); } }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WindowsEditor, OSXEditor }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// The desktop player: dataPath and persistentDataPath are folders of Host.DataPath; the network is reachable
	/// only when the host names a local web folder; OpenURL and Quit are printed.
	public static class Application {
		public static string dataPath { get { return Folder("Data"); } }
		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }
		static string Folder(string name) { string p = Path.Combine(Host.DataPath, name); Directory.CreateDirectory(p); return p; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get { return Host.WebFolder == null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string productName { get { return "Cooking Fest"; } }
		public static string version { get { return "1.0"; } }
		public static bool isEditor { get { return false; } }
		public static void OpenURL(string url) { Host.Log("OpenURL: " + url); }
		public static void Quit() { Host.Log("Application.Quit"); }
	}

	public interface ILogger { bool logEnabled { get; set; } }
	/// Debug.Log goes to the host's log while Debug.logger.logEnabled is on (ConnectDB turns it off, as on the device).
	public static class Debug {
		class Logger : ILogger { public bool logEnabled { get; set; } = true; }
		static readonly Logger unityLogger = new Logger();
		public static ILogger logger { get { return unityLogger; } }
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { if (unityLogger.logEnabled) Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { if (unityLogger.logEnabled) Host.Log("Error: " + message); }
		public static void LogException(Exception e) { Host.Log(e.ToString()); }
	}

	/// What the game loads from Resources: what the host registered under that path, else a blank placeholder
	/// asset of the asked type named after the path's last part.
	public static class Resources {
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { registered[path] = asset; }
		internal static void Clear() { registered.Clear(); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type) {
			Object found;
			if (registered.TryGetValue(path, out found) && type.IsInstanceOfType(found)) return found;
			return Placeholder(path.Split('/').Last(), type == typeof(Object) ? typeof(GameObject) : type);
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		internal static Object Placeholder(string name, Type type) {
			if (type == typeof(GameObject)) return Host.MakeAsset(new GameObject(name));
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}

	/// A bundle is a file in the device's folders (its content is not read); its assets are blank placeholders.
	public class AssetBundle : Object {
		public static AssetBundle LoadFromFile(string path) {
			if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
			return new AssetBundle { name = Path.GetFileName(path) };
		}
		public static AssetBundle LoadFromMemory(byte[] data) { return new AssetBundle { name = "memory" }; }
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public Object LoadAsset(string name, Type type) { return Resources.Placeholder(name, type == typeof(Object) ? typeof(GameObject) : type); }
		public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { return new[] { LoadAsset<T>(name) }; }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex { get; internal set; }
		/// The scenes' names as the Build Settings list them are not in the repo: a plain name per index.
		public string name { get { return buildIndex == 0 ? "MainMenu" : buildIndex == 1 ? "Loading" : "Restaurant" + (buildIndex - 1); } }
		public bool isLoaded { get { return true; } }
	}
	public enum LoadSceneMode { Single, Additive }

	/// Loading takes place at the end of the frame, when the host builds the scene of that build index.
	public static class SceneManager {
		public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }
		public static void LoadScene(int sceneBuildIndex) { Host.RequestScene(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Host.RequestScene(sceneBuildIndex); }
	}
}
