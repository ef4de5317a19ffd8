// Part of the stand-in for the Unity engine: UnityEngine.UI, the components of the UI that the game uses.
// Text (a plain string), Image (sprite; fillAmount clamped to [0,1] as Unity does, which the level clock
// relies on), Button with onClick (and Button.Click, a tap on it), Slider, and the layout components,
// which only keep their values.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public abstract class Graphic : UIBehaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		string content = "";

		/// As Unity: null is kept as "".
		public string text {
			get { return content; }
			set { content = value ?? ""; }
		}
	}

	public class Image : Graphic {
		float fill = 1f;
		public Sprite sprite;

		/// As Unity: clamped to [0,1].
		public float fillAmount {
			get { return fill; }
			set { fill = value < 0f ? 0f : value > 1f ? 1f : value; }
		}
	}

	public class Selectable : UIBehaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent { }

		// Instantiate gives a copy its own event with the scene-wired listeners moved into the copy (Host.Remap).
		ButtonClickedEvent clicked = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return clicked; } }

		/// Stand-in: a tap on the button. As Unity, it clicks only when active, enabled and interactable.
		public bool Click() {
			if (!isActiveAndEnabled || !interactable) return false;
			onClick.Invoke();
			return true;
		}
	}

	public class Slider : Selectable {
		float current;

		/// Clamped to the slider's range, Unity's default [0,1].
		public float value {
			get { return current; }
			set { current = value < 0f ? 0f : value > 1f ? 1f : value; }
		}
	}

	public abstract class LayoutGroup : UIBehaviour {
		readonly RectOffset paddingOffsets = new RectOffset();

		public RectOffset padding { get { return paddingOffsets; } }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup {
		public float spacing;
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GridLayoutGroup : LayoutGroup {
		public Vector2 spacing;
	}

	public class LayoutElement : UIBehaviour {
		public float preferredWidth = -1f;
	}
}
