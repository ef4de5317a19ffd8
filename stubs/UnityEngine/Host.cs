// Part of the stand-in for the Unity engine: the runtime that the Unity player is, for the host program
// (Player/) and the tests. It keeps the scene's objects, runs the lifecycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), the coroutines and the trigger messages frame by frame, delivers taps, loads scenes
// through the host's scene builder, and holds the folders that stand in for the device and the web.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Host {
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly object Lock = new object();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> fromOtherThreads = new List<Coroutine>();
		static readonly Dictionary<long, bool> touching = new Dictionary<long, bool>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static int building, mainThread = Thread.CurrentThread.ManagedThreadId;
		static int? pendingScene;
		static AsyncOperation pendingOperation;

		/// The folder of the device's files: PlayerPrefs, Application.dataPath (Data/) and persistentDataPath (persistent/).
		public static string DataPath = Path.Combine(Path.GetTempPath(), "CookingFest");
		/// The local folder that stands in for the web: a URL's host/path is a file below it. Null: no network.
		public static string WebFolder;
		/// Builds the objects of a scene, given its build index; set by the host program.
		public static Action<int> SceneBuilder;
		/// Where Debug.Log and what the engine reports go.
		public static Action<string> Log = Console.WriteLine;
		/// The exceptions that the game's code threw (Unity logs them and goes on; so does this).
		public static readonly List<Exception> Errors = new List<Exception>();
		/// Unity's frame rate on a phone when the game sets none (Application.targetFrameRate): 30 a second. The game
		/// moves its customers a fixed step a frame, so its helps' timing rests on it.
		public static float FrameTime = 1f / 30;
		internal static int activeScene = -1;
		/// Coroutines resume in the order in which they began to wait, as Unity's scheduler does.
		internal static long waits;

		/// Ends a run as quitting does (OnDisable, OnDestroy) and forgets its objects, coroutines and settings.
		public static void Reset() {
			foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null)) Destroy(go, true);
			lock (Lock) {
				foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
				objects.Clear(); toDestroy.Clear(); fromOtherThreads.Clear();
			}
			touching.Clear(); Errors.Clear(); building = 0; pendingScene = null; pendingOperation = null; activeScene = -1;
			Time.Reset(); PlayerPrefs.Reload(); Resources.Clear(); UTNotifications.Manager.Reset();
			mainThread = Thread.CurrentThread.ManagedThreadId;
		}

		internal static IEnumerable<GameObject> SceneObjects() { lock (Lock) return objects.Where(g => !g.destroyed && !g.asset).ToArray(); }
		internal static void Register(GameObject go) { lock (Lock) objects.Add(go); }

		/// While building, components get no messages; EndBuild then wakes the whole scene, as a scene load does.
		public static void BeginBuild() { building++; }
		public static void EndBuild() {
			if (--building > 0) return;
			foreach (GameObject go in SceneObjects()) Refresh(go, false);
		}
		/// Takes an object out of the scene: it becomes an asset (a prefab) that Instantiate copies.
		public static GameObject MakeAsset(GameObject go) {
			go.asset = true;
			foreach (Transform t in go.transform.children) MakeAsset(t.gameObject);
			return go;
		}

		internal static void Added(Component c) {
			if (c.owner.asset || building > 0) return;
			Refresh(c);
		}

		/// Brings each component of the object and its children to its state: Awake once the object is active,
		/// OnEnable/OnDisable as it turns on and off, coroutines stopped when the object goes inactive.
		internal static void Refresh(GameObject go, bool children = true) {
			if (go.asset || building > 0) return;
			foreach (Component c in go.components.ToArray()) Refresh(c);
			if (children) foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
		}
		internal static void Refresh(Component c) {
			GameObject go = c.owner;
			if (go.asset || building > 0 || c.destroyed) return;
			bool active = go.activeInHierarchy;
			if (active && !c.awoken && c is MonoBehaviour) { c.awoken = true; Call(c, "Awake", null); }
			bool on = active && (!(c is Behaviour) || ((Behaviour)c).enabled);
			if (!(c is MonoBehaviour)) { c.on = on; return; }
			if (on && !c.on) { c.on = true; Call(c, "OnEnable", null); }
			else if (!on && c.on) { c.on = false; Call(c, "OnDisable", null); }
			if (!go.activeInHierarchy) ((MonoBehaviour)c).StopAllCoroutines();
		}

		/// Sends a message to a component: its method of that name, of any access; false when it has none.
		internal static bool Call(Component c, string name, object[] args) {
			Type type = c.GetType();
			MethodInfo[] found;
			string key = type.FullName + ":" + name;
			lock (methods) {
				if (!methods.TryGetValue(key, out found)) {
					var list = new List<MethodInfo>();
					for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
						list.AddRange(t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
					methods[key] = found = list.ToArray();
				}
			}
			int count = args == null ? 0 : args.Length;
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == count) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			try {
				object result = method.Invoke(c, method.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, c);
			}
			return true;
		}
		public static void Report(Exception e, Object where) {
			lock (Errors) Errors.Add(e);
			Log(e.GetType().Name + ": " + e.Message + " (in " + (where == null ? "?" : where.GetType().Name + " on " + where.name) + ")\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var c = new Coroutine(owner, routine);
			if (Thread.CurrentThread.ManagedThreadId != mainThread) {
				lock (Lock) fromOtherThreads.Add(c);
				return c;
			}
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			lock (Lock) owner.coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void Destroy(Object o, bool now) {
			if ((object)o == null || o.destroyed) return;
			if (o is AssetBundle || !(o is GameObject || o is Component)) { o.destroyed = true; return; }
			if (!now) { lock (Lock) if (!toDestroy.Contains(o)) toDestroy.Add(o); return; }
			GameObject go = o as GameObject;
			if (go != null) {
				Disable(go);
				foreach (Transform t in go.transform.children.ToArray()) Destroy(t.gameObject, true);
				foreach (Component c in go.components.ToArray()) Destroy(c, true);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				lock (Lock) objects.Remove(go);
				return;
			}
			var comp = (Component)o;
			if (comp.on) { comp.on = false; if (comp is MonoBehaviour) Call(comp, "OnDisable", null); }
			if (comp is MonoBehaviour) { ((MonoBehaviour)comp).StopAllCoroutines(); if (comp.awoken) Call(comp, "OnDestroy", null); }
			comp.destroyed = true;
			if (!(comp is Transform)) comp.owner.components.Remove(comp);
		}
		/// As Unity: a destroyed object's scripts are all disabled (OnDisable) before any of its components is gone.
		static void Disable(GameObject go) {
			foreach (Transform t in go.transform.children.ToArray()) Disable(t.gameObject);
			foreach (Component c in go.components.ToArray()) if (c.on) { c.on = false; if (c is MonoBehaviour) Call(c, "OnDisable", null); }
		}
		internal static void DestroyLater(Object o, float delay) {
			GameObject carrier = new GameObject("Destroy timer");
			carrier.AddComponent<Timer>().Begin(o, delay);
		}
		class Timer : MonoBehaviour {
			public void Begin(Object o, float delay) { StartCoroutine(Run(o, delay)); }
			IEnumerator Run(Object o, float delay) { yield return new WaitForSeconds(delay); Object.Destroy(o); Object.Destroy(gameObject); }
		}

		/// A deep copy of an object with its children and components; references inside the copy point into it.
		internal static Object Instantiate(Object original, Transform parent) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (!(original is GameObject || original is Component)) {
				var copy = (Object)Activator.CreateInstance(original.GetType());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject clone = Copy(source, map);
			clone.name = source.name + "(Clone)";
			foreach (Object o in map.Values.ToArray()) if (o is Component && !(o is Transform)) Remap((Component)o, map);
			if (parent != null) clone.transform.SetParent(parent, false);
			building--;
			if (building == 0) Refresh(clone);
			return map[original];
		}
		static GameObject Copy(GameObject source, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag; go.layer = source.layer;
			if (!source.activeSelf) go.SetActive(false);
			Transform st = source.transform, t = go.transform;
			t.localPosition = st.localPosition; t.localScale = st.localScale; t.localEulerAngles = st.localEulerAngles;
			map[source] = go; map[st] = t;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType());
				for (Type type = c.GetType(); type != typeof(Object) && type != null; type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
						if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(Object) && !f.IsInitOnly) f.SetValue(copy, f.GetValue(c));
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children) Copy(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					Object mapped;
					if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(c, mapped);
					else if (v is Events.UnityEvent)
						f.SetValue(c, ((Events.UnityEvent)v).CopyPersistent(o => o is Object && map.TryGetValue((Object)o, out mapped) ? mapped : o));
					else if (v is Object[] && !f.IsInitOnly) {
						var array = (Object[])((Object[])v).Clone();
						for (int i = 0; i < array.Length; i++) if ((object)array[i] != null && map.TryGetValue(array[i], out mapped)) array[i] = mapped;
						f.SetValue(c, array);
					}
				}
		}

		/// Loads a scene now: every object that is not kept (DontDestroyOnLoad) goes, the host builds the new one.
		public static void LoadScene(int index) {
			foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.keep)) Destroy(go, true);
			activeScene = index;
			BeginBuild();
			try { if (SceneBuilder != null) SceneBuilder(index); }
			finally { EndBuild(); }
		}
		internal static AsyncOperation RequestScene(int index) {
			pendingScene = index;
			return pendingOperation = new AsyncOperation();
		}

		/// One frame: Start for new scripts, triggers, Update, animation events, coroutines, end of frame, destroys, scene loads.
		public static void Frame() {
			Time.Advance(FrameTime);
			List<Coroutine> late;
			lock (Lock) { late = fromOtherThreads.ToList(); fromOtherThreads.Clear(); }
			foreach (Coroutine c in late) if (c.owner.gameObject.activeInHierarchy) { lock (Lock) c.owner.coroutines.Add(c); c.Step(); }
			Component[] all = SceneObjects().SelectMany(g => g.components).ToArray();
			Starts(all);
			Triggers();
			foreach (Component c in all) if (c.on && c.started && !c.destroyed && c is MonoBehaviour) Call(c, "Update", null);
			foreach (Component c in all) if (c.on && !c.destroyed && c is Animator) ((Animator)c).Advance(Time.deltaTime);
			RunCoroutines(false);
			RunCoroutines(true);
			List<Object> dying;
			lock (Lock) { dying = toDestroy.ToList(); toDestroy.Clear(); }
			foreach (Object o in dying) Destroy(o, true);
			Input.EndFrame();
			if (pendingScene != null) {
				int index = pendingScene.Value;
				AsyncOperation operation = pendingOperation;
				pendingScene = null;
				LoadScene(index);
				operation.isDone = true; operation.progress = 1;
			}
		}
		/// Start of the scripts enabled since the last frame: Unity runs them before a frame's input events and Updates.
		public static void Starts() { Starts(SceneObjects().SelectMany(g => g.components).ToArray()); }
		static void Starts(Component[] all) {
			foreach (Component c in all) if (c.on && !c.started && !c.destroyed && c is MonoBehaviour) { c.started = true; Call(c, "Start", null); }
		}
		/// Runs frames for this many seconds of real time (game time follows Time.timeScale).
		public static void Run(float seconds) {
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
		}
		static void RunCoroutines(bool endOfFrame) {
			Coroutine[] running;
			lock (Lock) running = SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().SelectMany(m => m.coroutines).OrderBy(c => c.waitOrder).ToArray();
			foreach (Coroutine c in running) if (c.Ready(endOfFrame)) c.Step();
		}

		/// OnTriggerEnter/Stay/Exit between enabled box and capsule colliders of active objects whose bounds overlap,
		/// when one of the two has a Rigidbody. The game is 2D: only x and y are compared, and a collider turns with
		/// its object about z (Sauce tilts its bottle to pour).
		static void Triggers() {
			var boxes = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(b => (b is BoxCollider || b is CapsuleCollider) && b.enabled && !b.destroyed).ToArray();
			var bounds = boxes.Select(b => {
				var box = b as BoxCollider;
				var capsule = b as CapsuleCollider;
				Vector3 size = box != null ? box.size : Vector3.zero;
				if (capsule != null) {
					float length = Math.Max(capsule.height, 2 * capsule.radius), width = 2 * capsule.radius;
					size = new Vector3(capsule.direction == 0 ? length : width, capsule.direction == 1 ? length : width, 0);
				}
				Vector3 s = b.transform.lossyScale, offset = Vector3.Scale(s, box != null ? box.center : capsule.center), half = Vector3.Scale(s, size) * 0.5f;
				double angle = b.transform.eulerAngles.z * Math.PI / 180;
				float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle), x = Math.Abs(half.x), y = Math.Abs(half.y);
				Vector3 c = b.transform.position + new Vector3(offset.x * cos - offset.y * sin, offset.x * sin + offset.y * cos, 0);
				float hx = Math.Abs(cos) * x + Math.Abs(sin) * y, hy = Math.Abs(sin) * x + Math.Abs(cos) * y;
				return new[] { c.x - hx, c.x + hx, c.y - hy, c.y + hy };
			}).ToArray();
			bool[] body = boxes.Select(HasBody).ToArray();
			var now = new Dictionary<long, bool>();
			var messages = new List<Action>();
			for (int i = 0; i < boxes.Length; i++) {
				if (!body[i]) continue;
				for (int j = 0; j < boxes.Length; j++) {
					if (j == i || body[j] && j < i) continue;
					Collider a = boxes[i], b = boxes[j];
					float[] p = bounds[i], q = bounds[j];
					if (p[0] > q[1] || q[0] > p[1] || p[2] > q[3] || q[2] > p[3] || a.gameObject == b.gameObject) continue;
					long key = Key(a, b);
					now[key] = true;
					string message = touching.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter";
					messages.Add(() => { Touch(a, b, message); Touch(b, a, message); });
				}
			}
			foreach (long key in touching.Keys.Where(k => !now.ContainsKey(k)).ToArray()) {
				Collider a = boxes.FirstOrDefault(x => x.id == (int)(key >> 32)), b = boxes.FirstOrDefault(x => x.id == (int)(key & 0xffffffff));
				if (a != null && b != null) messages.Add(() => { Touch(a, b, "OnTriggerExit"); Touch(b, a, "OnTriggerExit"); });
			}
			touching.Clear();
			foreach (long k in now.Keys) touching[k] = true;
			foreach (Action m in messages) m();
		}
		static long Key(Collider a, Collider b) { return ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id); }
		static bool HasBody(Component c) {
			for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject.GetComponent<Rigidbody>() != null) return true;
			return false;
		}
		static void Touch(Collider self, Collider other, string message) {
			if (self.destroyed || other.destroyed) return;
			foreach (Component c in self.gameObject.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Call(c, message, new object[] { other });
		}

		/// A tap on an object: OnMouseDown, then OnMouseUp, to its scripts.
		/// A tap reaches an object only through an enabled collider, as in Unity; says whether it did.
		public static bool Tap(GameObject go) {
			Collider collider = go.GetComponent<Collider>();
			if (collider != null && !collider.enabled) return false;
			Send(go, "OnMouseDown"); Send(go, "OnMouseUp"); Send(go, "OnMouseUpAsButton");
			return true;
		}
		public static void Send(GameObject go, string message) {
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).isActiveAndEnabled) Call(c, message, null);
		}
		/// Every object of the scene (active or not) with this name, for the host's commands.
		public static GameObject[] Named(string name) { return SceneObjects().Where(g => g.name == name).ToArray(); }
		public static GameObject[] All() { return SceneObjects().ToArray(); }
	}
}
