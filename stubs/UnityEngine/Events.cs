// Part of the stand-in for the Unity engine: UnityEngine.Events (UnityAction, and UnityEvent with the listeners
// that a scene wires, which stay, and those that code adds, which RemoveAllListeners takes away) and
// UnityEngine.EventSystems (UIBehaviour, the base of the UI components, and EventSystem).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		/// A listener wired in a scene: a public method of a script on the target, with fixed arguments.
		class PersistentCall {
			public Object target;
			public string method;
			public object[] args;
			public void Run() {
				Component[] scripts = target is GameObject ? ((GameObject)target).GetComponents<MonoBehaviour>() : new[] { (Component)target };
				foreach (Component script in scripts) {
					MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
					if (m == null) continue;
					try { m.Invoke(script, args); } catch (TargetInvocationException e) { Host.Report(e.InnerException, script); }
					return;
				}
				Debug.LogError("No method " + method + " on " + target.name);
			}
		}
		readonly List<PersistentCall> persistent = new List<PersistentCall>();
		readonly List<UnityAction> runtime = new List<UnityAction>();

		public void AddListener(UnityAction call) { runtime.Add(call); }

		/// As Unity: removes only the listeners added from code, not the ones wired in the scene.
		public void RemoveAllListeners() { runtime.Clear(); }

		/// The scene-wired listeners, then those added from code, as the lists stood when Invoke began.
		public void Invoke() {
			List<PersistentCall> wired = new List<PersistentCall>(persistent);
			List<UnityAction> calls = new List<UnityAction>(runtime);
			foreach (PersistentCall call in wired) call.Run();
			foreach (UnityAction call in calls) call();
		}

		/// Stand-in: wires a listener as a scene does (a persistent listener, which RemoveAllListeners keeps).
		public void AddPersistentListener(Object target, string method, params object[] args) {
			persistent.Add(new PersistentCall { target = target, method = method, args = args });
		}

		/// What Instantiate gives a copy: a new event of the same type with the scene-wired listeners only,
		/// their targets and object arguments moved into the copy.
		internal UnityEvent CopyPersistent(Func<object, object> map) {
			UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
			foreach (PersistentCall call in persistent)
				copy.persistent.Add(new PersistentCall { target = (Object)map(call.target), method = call.method, args = call.args.Select(map).ToArray() });
			return copy;
		}
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour {
		public int pixelDragThreshold = 10;

		/// The EventSystem of the scene (on an active object), or null if the scene has none.
		public static EventSystem current {
			get { return (EventSystem)Object.FindObjectOfType(typeof(EventSystem)); }
		}
	}
}
