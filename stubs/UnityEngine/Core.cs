// Part of the stand-in for the Unity engine: the object model that the game's logic lives in.
// Object (fake null once destroyed), GameObject (name, tag, layer, activation, components),
// Component, Behaviour, MonoBehaviour (messages, coroutines, Invoke), Transform (hierarchy,
// local and world position and scale; rotation is only stored), colliders and Rigidbody.
// The lifecycle and the frame loop that drive these are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// Objects here keep Unity's fake-null equality, component lookup, messages and coroutines, all
	/// run through Host. A child's world position is its parent's position plus its local position
	/// times the parent's lossy scale, so rotation never moves a child, unlike Unity.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }
		public int GetInstanceID() { return id; }

		public static void Destroy(Object o) { Host.Destroy(o, false); }
		public static void Destroy(Object o, float delay) { if (delay <= 0) Host.Destroy(o, false); else Host.DestroyLater(o, delay); }
		public static void DestroyImmediate(Object o) { Host.Destroy(o, true); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Host.Instantiate(original, null); }
		public static Object Instantiate(Object original, Transform parent) { return Host.Instantiate(original, parent); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object o = Host.Instantiate(original, null);
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return o;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instantiate(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Instantiate(original, parent); }

		/// The components (or GameObjects) of this type on active objects of the scene, as a real T[].
		public static Object[] FindObjectsOfType(Type type) {
			IEnumerable<Object> found = type.IsAssignableFrom(typeof(GameObject))
				? Host.SceneObjects().Where(g => g.activeInHierarchy).Cast<Object>()
				: Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).Cast<Object>();
			Object[] list = found.ToArray();
			Array typed = Array.CreateInstance(type, list.Length);
			Array.Copy(list, typed, list.Length);
			return (Object[])typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset;
		bool active = true;
		Transform ownTransform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] types) {
			this.name = name;
			ownTransform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Host.Register(this);
			foreach (Type t in types)
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); } }
		public bool isStatic { get; set; }
		/// <summary>
		/// This is always the active scene, unlike Unity, where an object belongs to the scene it
		/// was loaded or created in.
		/// </summary>
		public Scene scene { get { return SceneManager.GetActiveScene(); } }

		public void SetActive(bool value) {
			if (value == active) return;
			active = value;
			Host.Refresh(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			if (c is MonoBehaviour) Serialized(c);
			c.owner = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		/// As Unity's serializer does, a script's public strings, arrays and lists are never null: "" or empty.
		static void Serialized(Component c) {
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= Host.Call(c, methodName, value == null ? null : new[] { value });
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// The first active object of the scene with this name (as Unity, inactive ones are skipped).
		public static GameObject Find(string name) {
			return Host.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, on, started;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (owner != null) Host.Refresh(this); }
		}
		public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.AnyInstance, null, Type.EmptyTypes, null).Invoke(this, null));
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine) {
			lock (Host.Lock) foreach (Coroutine c in coroutines.ToArray()) if (c.Root == routine) c.Stop();
		}
		public void StopAllCoroutines() { lock (Host.Lock) foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		/// Calls the named method of this script, of any access, after the delay (scaled game time).
		public void Invoke(string methodName, float time) { StartCoroutine(Invoking(methodName, time)); }
		/// <summary>
		/// The pending call is an ordinary coroutine here, so StopAllCoroutines cancels it too,
		/// unlike Unity, where Invoke is apart from coroutines and only CancelInvoke stops it.
		/// </summary>
		IEnumerator Invoking(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName, null);
		}
		public void CancelInvoke() { lock (Host.Lock) foreach (Coroutine c in coroutines.ToArray()) if (c.Root.GetType().Name.Contains("Invoking")) c.Stop(); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 world = position, scale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			// Only world position and scale are kept; localEulerAngles stays as it was, so the
			// world rotation changes with the new parent's, unlike Unity, which keeps the world
			// rotation as well.
			if (worldPositionStays) {
				position = world;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
			}
			Host.Refresh(owner);
		}
		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		/// <summary>
		/// The point is only scaled and moved, never rotated, unlike Unity. With the parent at
		/// (1,0,0) and lossy scale (2,2,2), local (1,0,0) gives (3,0,0) whatever the parent's
		/// rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 d = p - position, s = lossyScale;
			return new Vector3(Divide(d.x, s.x), Divide(d.y, s.y), Divide(d.z, s.z));
		}
		public Vector3 eulerAngles {
			// Angles are added axis by axis, which matches Unity's composed rotation only when
			// both rotations turn about the same single axis.
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public void Translate(Vector3 d) { position = position + d; }
		public void Rotate(Vector3 e) { localEulerAngles = localEulerAngles + e; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		/// <summary>
		/// A root object gives 0, unlike Unity, which gives its place among the scene's roots.
		/// </summary>
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetAsLastSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Add(this); } }
		public void SetAsFirstSibling() { if (parentTransform != null) { parentTransform.children.Remove(this); parentTransform.children.Insert(0, this); } }
		/// <summary>
		/// Only direct children with exactly this name match, so a path such as "a/b" finds
		/// nothing, unlike Unity.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
		public bool IsChildOf(Transform p) { return this == p || (parentTransform != null && parentTransform.IsChildOf(p)); }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}

	/// Triggers are computed by Host each frame from the enabled box and capsule colliders of active objects.
	public class Collider : Component {
		public bool enabled = true;
		/// <summary>
		/// A collider here is a trigger by default, unlike Unity, where a new collider starts with
		/// isTrigger false.
		/// </summary>
		public bool isTrigger = true;
	}
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f, height = 1;
		public int direction = 1;
	}
	public class Rigidbody : Component {
		public bool useGravity = true, isKinematic;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; set; }
		public float progress { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
	}

	/// A running coroutine: a stack of nested IEnumerators and what the top one waits for.
	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator Root;
		internal object waitingFor;
		internal float resumeAt;
		internal long waitOrder;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Root = routine; stack.Push(routine); }

		internal void Stop() { done = true; owner.coroutines.Remove(this); }

		/// True when what the coroutine waits for has come, in this phase of the frame.
		internal bool Ready(bool endOfFrame) {
			if (done) return false;
			if (waitingFor is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
			if (waitingFor is Coroutine) return ((Coroutine)waitingFor).done;
			if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
			return true;
		}

		/// Runs the coroutine up to its next yield.
		internal void Step() {
			while (!done) {
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Host.Report(e, owner); Stop(); return; }
				if (!more) {
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { stack.Push((IEnumerator)current); continue; }
				waitingFor = current;
				waitOrder = ++Host.waits;
				if (current is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
		}
	}
}
