// What the scenes hold, as blank placeholders: the objects that the scripts look up (names, tags, children,
// layers) and their scripts, and for every public field that the scene assigned an object of its type.
// No art, no scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player {
	public static partial class Scenes {
		static readonly Assembly game = typeof(PlayerPrf).Assembly;
		static readonly List<GameObject> made = new List<GameObject>();
		/// The placeholders live on with the scripts that they were made for (the persistent ones outlive the scene).
		static GameObject placeholders;
		static readonly Dictionary<GameObject, MonoBehaviour> owners = new Dictionary<GameObject, MonoBehaviour>();
		static MonoBehaviour filling;
		/// Array lengths that a scene set, by "Class.field"; other arrays keep the length that the code gives them.
		static readonly Dictionary<string, int> lengths = new Dictionary<string, int>();
		/// Whether a GameObject field is a panel (scene 0: an inactive blank object) or, in a kitchen, a thing
		/// on the counter (null: active, with a sprite, a collider and a child; arrays of them have 6).
		static bool? panel;
		/// The children (see Shape) and parts that a scene gave the objects of some fields, by field name.
		static readonly Dictionary<string, string> shapes = new Dictionary<string, string>();

		public static void Build(int index) {
			made.Clear();
			shared.Clear();
			aliases.Clear();
			hidden.Clear();
			sliders.Clear();
			shapes.Clear();
			lengths.Clear();
			panel = null;
			if (placeholders == null) {
				placeholders = new GameObject("(placeholders)");
				placeholders.transform.position = new Vector3(100000, 100000, 0);
				UnityEngine.Object.DontDestroyOnLoad(placeholders);
			}
			foreach (var kept in owners.Where(o => o.Value == null).ToArray()) {
				UnityEngine.Object.DestroyImmediate(kept.Key);
				owners.Remove(kept.Key);
			}
			GameObject camera = Obj("Main Camera", null);
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioSource>();
			Obj("EventSystem", null).AddComponent<UnityEngine.EventSystems.EventSystem>();
			if (index == 0) Menu();
			else if (index == 1) Obj("SceneChanger", null, "SceneChanger");
			else if (index >= 2) Kitchen(index - 1);
			foreach (GameObject go in made.ToArray()) Fill(go);
			filling = null;
		}

		/// An object of the scene with those scripts of the game.
		static GameObject Obj(string name, GameObject parent, params string[] scripts) {
			var go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent.transform, false);
			foreach (string script in scripts) go.AddComponent(game.GetType(script, true));
			made.Add(go);
			return go;
		}
		/// Blank children, named by their index, by a shape: groups "N[parts][(inner)]" separated by commas, each
		/// N children with those parts (T text, I image, B button, G grid layout, H horizontal layout, L layout element, S sprite,
		/// C box collider, M text mesh, A animator, W scale tween, E position tween, P particles, V vertical layout, U audio, F Movement) and children
		/// of their own. "3" three children; "2T(1I)" two texts with an image each; "1(3I),1I(1T)" two children.
		static GameObject Shape(GameObject go, string shape) {
			var groups = new List<string>();
			for (int i = 0, depth = 0, from = 0; i <= shape.Length; i++) {
				if (i == shape.Length || shape[i] == ',' && depth == 0) { groups.Add(shape.Substring(from, i - from)); from = i + 1; }
				else if (shape[i] == '(') depth++;
				else if (shape[i] == ')') depth--;
			}
			foreach (string group in groups.Where(g => g != "")) {
				int digits = group.TakeWhile(char.IsDigit).Count(), open = group.IndexOf('(');
				string parts = group.Substring(digits, (open < 0 ? group.Length : open) - digits);
				for (int k = int.Parse(group.Substring(0, digits)); k > 0; k--) {
					GameObject child = Obj(go.transform.childCount.ToString(), go);
					foreach (char part in parts) Part(child, part);
					if (open >= 0) Shape(child, group.Substring(open + 1, group.Length - open - 2));
				}
			}
			return go;
		}
		static GameObject Part(GameObject go, char part) {
			switch (part) {
			case 'T': go.AddComponent<Text>().text = "0"; go.AddComponent<I2.Loc.Localize>(); break;
			case 'I': go.AddComponent<Image>(); break;
			case 'B': go.AddComponent<Button>(); break;
			case 'G': go.AddComponent<GridLayoutGroup>(); break;
			case 'H': go.AddComponent<HorizontalLayoutGroup>(); break;
			case 'L': go.AddComponent<LayoutElement>(); break;
			case 'S': go.AddComponent<SpriteRenderer>(); break;
			case 'C': go.AddComponent<BoxCollider>(); break;
			case 'M': go.AddComponent<TextMesh>(); break;
			case 'A': go.AddComponent<Animator>(); break;
			case 'W': go.AddComponent<TweenScale>(); break;
			case 'E': go.AddComponent<TweenPosition>(); break;
			case 'P': go.AddComponent<ParticleSystem>(); break;
			case 'V': go.AddComponent<VerticalLayoutGroup>(); break;
			case 'U': go.AddComponent<AudioSource>(); break;
			case 'F': go.AddComponent<Movement>(); break;
			}
			return go;
		}
		static GameObject Text(string name, GameObject parent, string text) {
			GameObject go = Obj(name, parent);
			go.AddComponent<Text>().text = text;
			go.AddComponent<I2.Loc.Localize>();
			return go;
		}

		/// Sets a field of the scripts on the object, as the scene assigned it.
		static void Set(GameObject go, string field, object value) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				FieldInfo f = script.GetType().GetField(field);
				if (f != null) f.SetValue(script, value is GameObject && f.FieldType != typeof(GameObject) ? ((GameObject)value).GetComponent(f.FieldType) : value);
			}
		}

		/// A button (made, or the existing object of that name) whose click calls a script's method, as a scene's
		/// persistent onClick listener does.
		static GameObject Wire(string name, GameObject parent, GameObject target, string method, params object[] args) {
			return Wire(made.FirstOrDefault(g => g.name == name && g.transform.parent == (parent == null ? null : parent.transform)) ?? Obj(name, parent), target, method, args);
		}
		static GameObject Wire(GameObject go, GameObject target, string method, params object[] args) {
			Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
			button.onClick.AddPersistentListener(target, method, args);
			return go;
		}
		/// A volume slider whose value change calls a script's method, with the slider as its argument, and saves.
		static GameObject Slide(string name, GameObject parent, GameObject target, string method) {
			GameObject go = Obj(name, parent);
			go.AddComponent<Slider>();
			var changed = new UnityEngine.Events.UnityEvent();
			changed.AddPersistentListener(target, method, go);
			changed.AddPersistentListener(target, "updatingMusic_Sound");
			sliders[go] = changed.Invoke;
			return go;
		}
		public static readonly Dictionary<GameObject, Action> sliders = new Dictionary<GameObject, Action>();

		static void Set(GameObject go, string field, int index, UnityEngine.Object value) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				FieldInfo f = script.GetType().GetField(field);
				if (f == null) continue;
				var array = (Array)f.GetValue(script);
				if (array == null || array.Length <= index) {
					Array longer = Array.CreateInstance(f.FieldType.GetElementType(), index + 1);
					if (array != null) Array.Copy(array, longer, array.Length);
					f.SetValue(script, array = longer);
				}
				array.SetValue(value, index);
			}
		}

		/// Every public field of the game's scripts on the object that the scene left empty gets a blank
		/// placeholder of its type: an inactive object for a GameObject (a panel), an active one carrying the
		/// component for a component, a blank asset for a sprite, clip or texture. Arrays are filled likewise.
		static void Fill(GameObject go) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				if (script.GetType().Assembly != game) continue;
				filling = script;
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					Type type = f.FieldType, element = type.IsArray ? type.GetElementType() : type;
					if (!typeof(UnityEngine.Object).IsAssignableFrom(element)) continue;
					if (!type.IsArray) {
						// a hidden single reference is the script's own state (what it detected), not scene data
						if (!Fillable(type) || f.IsDefined(typeof(HideInInspector), false)) continue;
						if ((UnityEngine.Object)f.GetValue(script) == null) f.SetValue(script, Named(f.Name, type) ?? Placeholder(f.Name, type, f.Name));
						continue;
					}
					var array = (Array)f.GetValue(script);
					int length;
					if (lengths.TryGetValue(script.GetType().Name + "." + f.Name, out length) && (array == null || array.Length != length)) {
						Array sized = Array.CreateInstance(element, length);
						if (array != null) Array.Copy(array, sized, Math.Min(length, array.Length));
						f.SetValue(script, array = sized);
					}
					if (array == null || array.Length == 0 && panel == null) f.SetValue(script, array = Array.CreateInstance(element, panel == null ? 6 : 0));
					for (int i = 0; i < array.Length && Fillable(element); i++)
						if ((UnityEngine.Object)array.GetValue(i) == null) array.SetValue(Placeholder(f.Name + i, element, f.Name), i);
				}
			}
		}
		/// An object that the scene assigned to every script's field of its name (any case).
		static GameObject Shared(GameObject go, params string[] names) {
			shared.Add(go);
			foreach (string alias in names) aliases[alias] = go;
			return go;
		}
		static readonly List<GameObject> shared = new List<GameObject>();
		static readonly Dictionary<string, GameObject> aliases = new Dictionary<string, GameObject>();
		/// Fields whose objects the scene kept hidden until the game shows them (blank and inactive).
		static readonly HashSet<string> hidden = new HashSet<string>();
		/// The object of the scene that has the field's name, or its component of the field's type.
		static UnityEngine.Object Named(string name, Type type) {
			GameObject go = shared.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
			if (go == null) aliases.TryGetValue(name, out go);
			if (go == null || type == typeof(GameObject)) return go;
			return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
		}
		static bool Fillable(Type type) {
			return typeof(UnityEngine.Object).IsAssignableFrom(type) && type != typeof(AssetBundle) && type != typeof(UnityEngine.Object)
				&& !type.IsAbstract && (type.Assembly != game || !typeof(MonoBehaviour).IsAssignableFrom(type));
		}
		static UnityEngine.Object Placeholder(string name, Type type, string field = null) {
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
				var go = new GameObject(name, typeof(RectTransform));
				go.transform.SetParent(placeholders.transform, false);
				owners[go] = filling;
				string shape;
				if (field != null && shapes.TryGetValue(field, out shape)) {
					int open = shape.IndexOf('(');
					foreach (char part in open < 0 ? shape : shape.Substring(0, open)) if (!char.IsDigit(part)) Part(go, part);
					if (open >= 0) Shape(go, shape.Substring(open + 1, shape.Length - open - 2));
				}
				bool hide = panel == true || field != null && hidden.Contains(field);
				if (!hide && type == typeof(GameObject) && go.transform.childCount == 0) Shape(Part(Part(go, 'S'), 'C'), "1S");
				if (type == typeof(GameObject)) { go.SetActive(!hide); return go; }
				Component c = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
				if (c is Text) { ((Text)c).text = "0"; go.AddComponent<I2.Loc.Localize>(); }
				return c;
			}
			var asset = type == typeof(Texture2D) ? new Texture2D(2, 2, TextureFormat.ARGB32, false) : (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
