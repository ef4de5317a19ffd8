// Part of the stand-in for the Unity engine: the cosmetic side, which only keeps the values set on it.
// Colours and rectangles, renderers and sprites' colour, Animator, audio, particles, Camera, Canvas,
// TextMesh, textures, Screen, SystemInfo, QualitySettings, Caching, Input (keys pressed through
// Input.PressKey), the Android Java bridge (inert, it logs what it is asked) and the Inspector attributes.
// An Animator plays no clips; what the scene's default state does is given to it as events (its animation events,
// sent to the object's scripts when the state ends, and again at the end of each loop if it loops).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		/// As Unity: t is clamped to [0,1].
		public static Color Lerp(Color a, Color b, float t) {
			t = t < 0f ? 0f : t > 1f ? 1f : t;
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center; this.size = size;
		}
	}

	public class RectOffset {
		public int left, right;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public struct AnimatorStateInfo {
		/// No clips are played, so every state lasts 0 seconds.
		public float length { get { return 0f; } }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour {
		public float speed = 1f;
		/// Scene data: the animation events at the end of the default state, its length and whether it loops.
		public string[] events;
		public float length;
		public bool loop;
		float played;

		/// A frame of the default state (Time.deltaTime, so a pause holds it): at its end, its events.
		internal void Advance(float delta) {
			if (events == null || played > length) return;
			played += delta * speed;
			if (played < length) return;
			foreach (string e in events) gameObject.SendMessage(e, SendMessageOptions.DontRequireReceiver);
			played = loop ? 0f : length + 1f;
		}

		public void Play(string stateName) { }
		public void Rebind() { }
		public void SetBool(string name, bool value) { }
		public void SetInteger(string name, int value) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		float vol = 1f;
		public bool mute;
		public AudioClip clip;

		/// As Unity: clamped to [0,1].
		public float volume {
			get { return vol; }
			set { vol = value < 0f ? 0f : value > 1f ? 1f : value; }
		}

		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { }
		public void Pause() { }
		public void UnPause() { }
	}

	public sealed class AudioListener {
		public static bool pause { get; set; }
	}

	public class ParticleSystem : Component {
		public float startLifetime = 5f;
		public Color startColor = Color.white;
		float rate = 10f;

		public EmissionModule emission { get { return new EmissionModule(rate); } }

		public void Play() { }
		public void Stop() { }

		public struct EmissionModule {
			readonly float rate;

			internal EmissionModule(float rate) { this.rate = rate; }

			public MinMaxCurve rateOverTime { get { return new MinMaxCurve(rate); } }
		}

		public struct MinMaxCurve {
			public float constant;

			public MinMaxCurve(float constant) { this.constant = constant; }
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		/// As Unity: the enabled camera on an active object tagged "MainCamera", else null.
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				Camera cam = go == null ? null : go.GetComponent<Camera>();
				return cam != null && cam.enabled ? cam : null;
			}
		}

		/// An orthographic camera looking along +z: screen pixels against world units through orthographicSize.
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			float unit = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * unit, Screen.height / 2f + (p.y - c.y) * unit, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			float unit = Screen.height / 2f / orthographicSize;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / unit, c.y + (p.y - Screen.height / 2f) / unit, c.z + p.z);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public sealed class Canvas : Behaviour {
		public RenderMode renderMode;
		public Camera worldCamera;
		public int sortingOrder;
	}

	public sealed class CanvasGroup : Behaviour { }

	public sealed class TextMesh : Component {
		public string text = "";
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		byte[] image;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		/// Keeps the bytes; a PNG's size is read from its header, other data leaves the size as it was.
		public bool LoadImage(byte[] data) {
			if (data == null || data.Length == 0) return false;
			image = data;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') {
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return true;
		}

		/// The bytes last loaded, or none.
		public byte[] EncodeToPNG() { return image ?? new byte[0]; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	/// A landscape 16:9 phone screen.
	public sealed class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 160f; } }
		public static int sleepTimeout { get; set; }
	}

	public sealed class SystemInfo {
		public static string operatingSystem { get { return "Stand-in OS"; } }
		public static string deviceModel { get { return "Stand-in device"; } }
	}

	public sealed class QualitySettings {
		public static int antiAliasing { get; set; }
		public static int shadowCascades { get; set; }
	}

	public sealed class Caching {
		public static bool CleanCache() { return true; }
	}

	public enum KeyCode { Escape = 27, End = 279 }

	/// No device input: a key is down only in the frame after Input.PressKey, until Input.EndFrame.
	public sealed class Input {
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; }

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKey(KeyCode key) { return pressed.Contains(key); }

		/// Stand-in: the key counts as pressed (and held) until the end of the next frame.
		public static void PressKey(KeyCode key) { pressed.Add(key); }
		/// Stand-in: called by the engine's frame loop at the end of every frame.
		public static void EndFrame() { pressed.Clear(); }
	}

	/// There is no Java here: calls are logged and answer default values. A call for an object answers a new
	/// inert object, so chains go on, except getLaunchIntentForPackage: no other apps are installed.
	public class AndroidJavaObject : IDisposable {
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			Debug.Log("AndroidJavaObject new " + className + Describe(args));
		}
		AndroidJavaObject(string description, bool answered) { className = description; }

		public void Call(string methodName, params object[] args) { Asked("Call", methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Answer<T>("Call", methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>("CallStatic", methodName, args); }
		public T Get<T>(string fieldName) { return Answer<T>("Get", fieldName, null); }
		public T GetStatic<T>(string fieldName) { return Answer<T>("GetStatic", fieldName, null); }
		public void Dispose() { }

		void Asked(string kind, string member, object[] args) {
			Debug.Log("AndroidJavaObject " + className + " " + kind + " " + member + Describe(args));
		}

		T Answer<T>(string kind, string member, object[] args) {
			Asked(kind, member, args);
			if (typeof(T) == typeof(AndroidJavaObject) && member != "getLaunchIntentForPackage")
				return (T)(object)new AndroidJavaObject(className + "." + member, true);
			return default(T);
		}

		static string Describe(object[] args) {
			if (args == null || args.Length == 0) return "";
			string[] parts = new string[args.Length];
			for (int i = 0; i < args.Length; i++) parts[i] = args[i] == null ? "null" : args[i].ToString();
			return " (" + string.Join(", ", parts) + ")";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public readonly string header;

		public HeaderAttribute(string header) { this.header = header; }
	}
}
