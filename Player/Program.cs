// The host's part: what the Unity player does for the game. It installs the game's files in a data folder,
// loads scene 0, reads typed commands (from standard input or a file) and runs frames of the engine stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Messaging;
using UTNotifications;

namespace Player {
	public static class Program {
		const string Usage = "usage: mono Player/bin/Player.exe [--data DIR] [--web DIR] [COMMAND-FILE]";

		/// <summary>
		/// Each of --data and --web consumes the next argument. Any other argument starting with
		/// '-' prints the usage and returns 2, and so does either flag when nothing follows it. A
		/// bare argument names the command file; if several are given, the last one wins.
		/// </summary>
		public static int Main(string[] args) {
			string input = null;
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--data" && i + 1 < args.Length) Host.DataPath = Path.GetFullPath(args[++i]);
				else if (args[i] == "--web" && i + 1 < args.Length) Host.WebFolder = Path.GetFullPath(args[++i]);
				else if (args[i].StartsWith("-")) { Console.Error.WriteLine(Usage); return 2; }
				else input = args[i];
			}
			// Start has to run before the first command, because Find and every command work on
			// the objects of the loaded scene.
			Start();
			TextReader reader = input == null ? Console.In : new StreamReader(input);
			string line;
			// Each reply is printed on its own line. Reading stops at the end of the input or at a
			// line that is "quit" once trimmed, and Main then returns 0.
			while ((line = reader.ReadLine()) != null) {
				if (line.Trim() == "quit") break;
				Console.WriteLine(Run(line));
			}
			return 0;
		}

		/// Installs the game in Host.DataPath (as a device has it) and loads scene 0.
		public static void Start() {
			// The fixed seed 1 makes UnityEngine.Random produce the same draws on every run, so a
			// command file always gives the same replies.
			UnityEngine.Random.InitState(1);
			Install.Files();
			// SceneBuilder is assigned before LoadScene(0) so that loading scene 0 builds its
			// objects through Scenes.Build.
			Host.SceneBuilder = Scenes.Build;
			Host.LoadScene(0);
			Host.Frame();
		}

		/// Runs one command line and returns what it prints.
		public static string Run(string line) {
			// Only spaces separate words, and empty entries are dropped: "  tap   Pot " becomes
			// ["tap", "Pot"].
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// a note: a line that starts with '#', or the words from one that starts with '#' (NAME#N keeps its '#')
			words = words.TakeWhile(w => !w.StartsWith("#")).ToArray();
			if (words.Length == 0) return "";
			// a player's input comes after the Start of what was turned on in the last frame, as in Unity
			if (new[] { "tap", "press", "drag", "call", "slide" }.Contains(words[0])) Host.Starts();
			// A missing word throws IndexOutOfRangeException, a bad number FormatException, and an
			// unknown object or enum name ArgumentException; for these only the message comes
			// back. Any other exception is passed to Host.Report before its message is returned.
			try {
				switch (words[0]) {
				case "scene": Host.LoadScene(int.Parse(words[1])); Host.Frame(); return "scene " + words[1];
				case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); return "time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture);
				// An inactive object is refused before Host.Tap is reached. If Tap returns false,
				// the object is active but its collider is off.
				case "tap": GameObject tapped = Find(words[1]); if (!tapped.activeInHierarchy) return words[1] + " cannot be tapped now";
					return Frame(Host.Tap(tapped) ? "tapped " + words[1] : words[1] + " cannot be tapped now (its collider is off)");
				case "press": return Press(words[1]);
				case "drag": return Drag(Find(words[1]), Find(words[2]));
				case "call": return Call(Find(words[1]), words[2], words.Skip(3).ToArray());
				case "pref": return Pref(words[1]);
				// The value is every word after the key, joined by single spaces. "set coins 42"
				// stores the int 42, while "set name a b" stores the string "a b".
				case "set": int number; string value = string.Join(" ", words.Skip(2));
					if (int.TryParse(value, out number)) PlayerPrefs.SetInt(words[1], number); else PlayerPrefs.SetString(words[1], value);
					return Pref(words[1]);
				case "slide": return Slide(Find(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture));
				// The frame runs only when Open succeeds; an unscheduled id returns without one.
				case "notification": return Manager.Instance.Open(int.Parse(words[1])) ? Frame("opened notification " + words[1]) : "no notification " + words[1] + " is scheduled";
				// Each word KEY=VALUE becomes one entry: a word with no '=' maps to "", and
				// "a=b=c" keeps only "b". A repeated key makes ToDictionary throw
				// ArgumentException, which comes back as an error line.
				case "push": FirebaseMessaging.Deliver(words.Skip(1).Select(w => w.Split('=')).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : ""), "Cooking Fest", "message"); return Frame("pushed " + string.Join(" ", words.Skip(1)));
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); return Frame("key " + words[1]);
				// Lists each active object that has a component of that type name, one per line,
				// or a single "no active" line when none does.
				case "find": return string.Join("\n", Host.All().Where(g => g.activeInHierarchy && g.GetComponent(words[1]) != null).Select(Show).DefaultIfEmpty("no active " + words[1]));
				// A name containing '/' or '#' is resolved by Find to one object. A plain name
				// shows every object of that name, whether active or not.
				case "show": return string.Join("\n", (words[1].IndexOfAny(new[] { '/', '#' }) >= 0 ? new[] { Find(words[1]) } : Host.Named(words[1])).Select(Show).DefaultIfEmpty(words[1] + ": no such object"));
				default: return "unknown command: " + words[0] + " (scene, wait, tap, press, drag, call, slide, key, notification, push, pref, set, show, find, quit)";
				}
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
				return "error: " + e.Message;
			} catch (Exception e) {
				Host.Report(e, null);
				return "error: " + e.Message;
			}
		}

		/// The object of that name, the active one first; "NAME#N" names the Nth active one; a path "A/B" names a child B of A.
		static GameObject Find(string name) {
			string[] path = name.Split('/'), nth = path[0].Split('#');
			// Candidates are sorted active first. Without '#', this takes the first of them, so an
			// inactive object is used only when no active one exists. With "#N", N-1 candidates
			// are skipped and the next must be active: with two active objects and one inactive,
			// "Pot#3" finds nothing and throws.
			GameObject go = Host.Named(nth[0]).OrderBy(g => g.activeInHierarchy ? 0 : 1).Skip(nth.Length > 1 ? int.Parse(nth[1]) - 1 : 0).FirstOrDefault(g => nth.Length == 1 || g.activeInHierarchy);
			for (int i = 1; go != null && i < path.Length; i++) {
				int index;
				// Each path step is tried first as a child's name and then as a child index, so
				// "Panel/2" reaches the third child when no child is named "2".
				Transform child = go.transform.Find(path[i]) ?? (int.TryParse(path[i], out index) && index < go.transform.childCount ? go.transform.GetChild(index) : null);
				go = child == null ? null : child.gameObject;
			}
			if (go == null) throw new ArgumentException("no such object: " + name);
			return go;
		}

		/// <summary>
		/// Runs one engine frame and then returns the reply unchanged, so the reply comes after the
		/// frame's effects.
		/// </summary>
		static string Frame(string answer) { Host.Frame(); return answer; }

		/// Moves a slider to a value, which calls what the scene wired to its change.
		static string Slide(GameObject go, float value) {
			Slider slider = go.GetComponent<Slider>();
			Action changed;
			// Only sliders the scene registered count, and the Action is the change wiring the
			// scene gave them.
			if (slider == null || !Scenes.sliders.TryGetValue(go, out changed)) return go.name + " is not a slider";
			if (!slider.isActiveAndEnabled || !slider.interactable) return go.name + " cannot be moved now";
			// The value is set before the handler runs so that the handler reads it. The reply
			// reads slider.value back rather than echoing the input.
			slider.value = value;
			changed();
			return Frame(go.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture));
		}

		static string Press(string name) {
			GameObject go = Find(name);
			Button button = go.GetComponent<Button>();
			if (button == null) return name + " is not a button";
			// When Click returns false, no frame runs.
			return button.Click() ? Frame("pressed " + name) : name + " cannot be pressed now";
		}

		/// Carries an object onto another, lets the triggers fire, then releases it (OnMouseUp).
		static string Drag(GameObject item, GameObject target) {
			// The item keeps its own z but takes the target's x and y. The frame in between lets
			// triggers fire before OnMouseUp, and the item stays where it was dropped.
			Host.Send(item, "OnMouseDown");
			item.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, item.transform.position.z);
			Host.Frame();
			Host.Send(item, "OnMouseUp");
			Host.Frame();
			return "dragged " + item.name + " onto " + target.name;
		}

		/// Calls a script's method as a scene's event wiring does: numbers, true/false, or an object's name.
		static string Call(GameObject go, string method, string[] args) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				// The first script on the object that has a method of this name and argument count
				// is used, whether the method is public or not.
				MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
				object result;
				// An exception inside the method is reported against the script, and the reply
				// still says "called".
				try { result = m.Invoke(script, values); } catch (TargetInvocationException e) { Host.Report(e.InnerException, script); result = null; }
				// A returned IEnumerator is started as a coroutine on the script. It, like a null
				// or void result, adds no "= value" to the reply.
				if (result is System.Collections.IEnumerator) script.StartCoroutine((System.Collections.IEnumerator)result);
				Host.Frame();
				return "called " + script.GetType().Name + "." + method + (result == null || result is System.Collections.IEnumerator ? "" : " = " + result);
			}
			return go.name + " has no method " + method + " taking " + args.Length + " arguments";
		}
		static object Convert(string text, Type type) {
			// Object arguments go through Find, so "Pot#2" and paths work. An object without the
			// wanted component yields null.
			if (type == typeof(GameObject)) return Find(text);
			if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
			if (type.IsEnum) return Enum.Parse(type, text);
			// Other values are converted with the invariant culture: "1.5" becomes the float 1.5
			// and "true" becomes a bool.
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		static string Pref(string key) {
			// A non-empty string value wins, then a nonzero float; the int is shown only when both
			// of those read as their defaults.
			if (!PlayerPrefs.HasKey(key)) return key + " is not set";
			string s = PlayerPrefs.GetString(key);
			float f = PlayerPrefs.GetFloat(key);
			return key + " = " + (s != "" ? s : f != 0 ? f.ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString());
		}

		/// An object's state: active, tag, position, and what its UI parts show.
		public static string Show(GameObject go) {
			Vector3 p = go.transform.position;
			// activeSelf being true while activeInHierarchy is false means an ancestor is
			// inactive.
			string text = go.name + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent)" : "inactive")
				+ " tag=" + go.tag + " position=" + p;
			Text label = go.GetComponent<Text>();
			if (label != null) text += " text=\"" + label.text + "\"";
			Image image = go.GetComponent<Image>();
			// The fill amount appears only when it is below 1.
			if (image != null) text += " image=" + (image.sprite == null ? "none" : image.sprite.name) + (image.fillAmount < 1 ? " fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) text += " sprite=" + sprite.sprite.name;
			Button button = go.GetComponent<Button>();
			if (button != null && !button.interactable) text += " (not interactable)";
			Slider slider = go.GetComponent<Slider>();
			if (slider != null) text += " value=" + slider.value.ToString(CultureInfo.InvariantCulture);
			// Types whose namespace starts with UnityEngine are left out, and a type with no
			// namespace is listed.
			string scripts = string.Join(",", go.GetComponents<MonoBehaviour>().Where(m => !m.GetType().Namespace?.StartsWith("UnityEngine") ?? true).Select(m => m.GetType().Name));
			if (scripts != "") text += " scripts=" + scripts;
			if (go.transform.childCount > 0) text += " children=" + go.transform.childCount;
			// Lists the tags of active objects under this one that carry an OrderChecking
			// component; IsChildOf also counts the object itself.
			string orders = string.Join(",", Host.All().Where(g => g.activeInHierarchy && g.GetComponent("OrderChecking") != null && g.transform.IsChildOf(go.transform)).Select(g => g.tag));
			if (orders != "") text += " orders=" + orders;
			return text;
		}
	}
}
