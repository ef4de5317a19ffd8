// What the scenes hold, as blank placeholders: the objects that the scripts look up (names, tags, children,
// layers) and their scripts, and for every public field that the scene assigned an object of its type.
// No art, no scene files. A script whose class is not in the build yet is left out of its object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player {
	public static class Scenes {
		static readonly Assembly game = typeof(PlayerPrf).Assembly;
		static readonly List<GameObject> made = new List<GameObject>();
		static GameObject placeholders;
		/// Array lengths that a scene set, by "Class.field"; other arrays keep the length that the code gives them.
		static readonly Dictionary<string, int> lengths = new Dictionary<string, int>();

		public static void Build(int index) {
			made.Clear();
			placeholders = new GameObject("(placeholders)");
			GameObject camera = Obj("Main Camera", null);
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioSource>();
			Obj("EventSystem", null).AddComponent<UnityEngine.EventSystems.EventSystem>();
			if (index == 0) Menu();
			foreach (GameObject go in made.ToArray()) Fill(go);
		}

		/// Scene 0: the main menu and map, with the objects that live on through every scene.
		static void Menu() {
			GameObject offers = Obj("Offers", null, "Offers");
			offers.AddComponent<Canvas>();
			Text("coinText", offers, PlayerPrefs.GetInt("CFTotalCoins").ToString());
			Text("diamondText", offers, PlayerPrefs.GetInt("CFTotalDiamonds").ToString());
			Obj("AssetDownloader", null, "AssetBundleManager").AddComponent<AudioSource>();
			Obj("GlobalAudioSource", null, "GlobalAudioSource").AddComponent<AudioSource>();
			Obj("Notification", null, "Notification");
			Obj("InApp_NoAds", null, "InApp_NoAds");
			Obj("FBholder", null, "FBholder");
			Obj("FirebaseMessageTracker", null, "FirebaseMessageTracker");
			Obj("PlayerPrf", null, "PlayerPrf");
			GameObject language = Obj("SelectedLanguage", null, "SelectedLanguage");
			string[] languages = { "English", "French", "German", "Spanish", "Italian", "Portuguese", "Russian", "Turkish",
				"Japanese", "Korean", "Chinese", "Arabic", "Hindi", "Indonesian", "Thai", "Vietnamese" };
			for (int i = 0; i < languages.Length; i++) {
				Set(language, "_Language", i, Placeholder(languages[i], typeof(GameObject)));
				Set(language, "rightMark", i, Placeholder("rightMark" + i, typeof(GameObject)));
			}
			Obj("AssetPanelRef", null, "AssetPanelRef");
			Shape(Obj("dailyRewardsPanel", null), "1(8(2(5,4)))").SetActive(false);
			Obj("MainUIScript", null, "MainUIScript");
			Obj("tapHelp", Obj("tapHelpPanel", null));
			Obj("Map", null, "ShopController");
			Obj("DBMS", null, "ConnectDB", "DatabaseUI").SetActive(false);
		}

		/// An object of the scene with those scripts (the ones that are in the build).
		static GameObject Obj(string name, GameObject parent, params string[] scripts) {
			var go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent.transform, false);
			foreach (string script in scripts) {
				Type type = game.GetType(script);
				if (type != null) go.AddComponent(type);
			}
			made.Add(go);
			return go;
		}
		/// Blank children, named by their index, by a shape: "3" three children, "2(4)" two with four each,
		/// "2(5,4)" two, the first with five and the second with four.
		static GameObject Shape(GameObject go, string shape) {
			int open = shape.IndexOf('(');
			int count = int.Parse(open < 0 ? shape : shape.Substring(0, open));
			var inner = new List<string>();
			if (open >= 0)
				for (int i = open + 1, depth = 0, from = i; i < shape.Length; i++) {
					if (shape[i] == '(') depth++;
					else if (shape[i] == ')' && depth-- == 0 || shape[i] == ',' && depth == 0) { inner.Add(shape.Substring(from, i - from)); from = i + 1; }
				}
			for (int k = 0; k < count; k++) {
				GameObject child = Obj(k.ToString(), go);
				if (inner.Count > 0 && (inner.Count == 1 || k < inner.Count)) Shape(child, inner[inner.Count == 1 ? 0 : k]);
			}
			return go;
		}
		static GameObject Text(string name, GameObject parent, string text) {
			GameObject go = Obj(name, parent);
			go.AddComponent<Text>().text = text;
			return go;
		}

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
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					Type type = f.FieldType, element = type.IsArray ? type.GetElementType() : type;
					if (!Fillable(element) || f.IsDefined(typeof(HideInInspector), false)) continue;
					if (!type.IsArray) {
						if ((UnityEngine.Object)f.GetValue(script) == null) f.SetValue(script, Named(f.Name, type) ?? Placeholder(f.Name, type));
						continue;
					}
					var array = (Array)f.GetValue(script);
					int length;
					if (lengths.TryGetValue(script.GetType().Name + "." + f.Name, out length) && (array == null || array.Length != length)) {
						Array sized = Array.CreateInstance(element, length);
						if (array != null) Array.Copy(array, sized, Math.Min(length, array.Length));
						f.SetValue(script, array = sized);
					}
					if (array == null) f.SetValue(script, array = Array.CreateInstance(element, 0));
					for (int i = 0; i < array.Length; i++)
						if ((UnityEngine.Object)array.GetValue(i) == null) array.SetValue(Placeholder(f.Name + i, element), i);
				}
			}
		}
		/// The object of the scene that has the field's name, or its component of the field's type.
		static UnityEngine.Object Named(string name, Type type) {
			GameObject go = made.FirstOrDefault(g => g.name == name);
			if (go == null || type == typeof(GameObject)) return go;
			return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
		}
		static bool Fillable(Type type) {
			return typeof(UnityEngine.Object).IsAssignableFrom(type) && type != typeof(AssetBundle) && type != typeof(UnityEngine.Object)
				&& !type.IsAbstract && (type.Assembly != game || !typeof(MonoBehaviour).IsAssignableFrom(type));
		}
		static UnityEngine.Object Placeholder(string name, Type type) {
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
				var go = new GameObject(name, typeof(RectTransform));
				go.transform.SetParent(placeholders.transform, false);
				if (type == typeof(GameObject)) { go.SetActive(false); return go; }
				Component c = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
				if (c is Text) { ((Text)c).text = "0"; go.AddComponent<I2.Loc.Localize>(); }
				return c;
			}
			var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
