// Part of the stand-in for the Unity engine: UnityEngine.Events (UnityAction, and UnityEvent with the listeners
// that a scene wires, which stay, and those that code adds, which RemoveAllListeners takes away) and
// UnityEngine.EventSystems (UIBehaviour, the base of the UI components, and EventSystem).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		readonly List<UnityAction> persistent = new List<UnityAction>();
		readonly List<UnityAction> runtime = new List<UnityAction>();

		public void AddListener(UnityAction call) { runtime.Add(call); }

		/// As Unity: removes only the listeners added from code, not the ones wired in the scene.
		public void RemoveAllListeners() { runtime.Clear(); }

		/// The scene-wired listeners, then those added from code, as the lists stood when Invoke began.
		public void Invoke() {
			List<UnityAction> calls = new List<UnityAction>(persistent);
			calls.AddRange(runtime);
			foreach (UnityAction call in calls) call();
		}

		/// Stand-in: wires a listener as a scene does (a persistent listener, which RemoveAllListeners keeps).
		public void AddPersistentListener(UnityAction call) { persistent.Add(call); }

		/// What Instantiate gives a copy: a new event of the same type with the scene-wired listeners only.
		internal UnityEvent CopyPersistent() {
			UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
			copy.persistent.AddRange(persistent);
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
