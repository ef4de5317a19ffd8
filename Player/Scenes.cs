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
			if (index == 0) Menu();
			foreach (GameObject go in made.ToArray()) Fill(go);
		}

		/// Scene 0: the main menu and map, with the objects that live on through every scene.
		static void Menu() {
			GameObject offers = Obj("Offers", null, "Offers");
			offers.AddComponent<Canvas>();
			Text("coinText", offers, PlayerPrefs.GetInt("CFTotalCoins").ToString());
			Text("diamondText", offers, PlayerPrefs.GetInt("CFTotalDiamonds").ToString());
			Link(offers, "coinText", "coinText"); Link(offers, "diamondText", "diamondText");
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
			Obj("MainUIScript", null, "MainUIScript");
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
		static GameObject Text(string name, GameObject parent, string text) {
			GameObject go = Obj(name, parent);
			go.AddComponent<Text>().text = text;
			return go;
		}

		/// Points the field of a script on the object at another object of the scene (or its component).
		static void Link(GameObject go, string field, string target) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				FieldInfo f = script.GetType().GetField(field);
				if (f == null) continue;
				GameObject other = made.First(g => g.name == target);
				f.SetValue(script, f.FieldType == typeof(GameObject) ? (object)other : other.GetComponent(f.FieldType));
			}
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
					if (!Fillable(element)) continue;
					if (!type.IsArray) {
						if ((UnityEngine.Object)f.GetValue(script) == null) f.SetValue(script, Placeholder(f.Name, type));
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
				if (c is Text) ((Text)c).text = "0";
				return c;
			}
			var asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
