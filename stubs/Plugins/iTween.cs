// Stand-in for the iTween plug-in and its iTweenPath add-on, written from what the game's scripts call:
// iTween.Hash, MoveTo (keys position, x, y, z, islocal, path, time, easetype, onstart, oncomplete,
// oncompleteparams), ScaleTo and RotateTo (a Hashtable or a value and a time), PunchScale and Stop;
// iTweenPath.GetPath/GetPathReversed by name.
// A tween is an iTween component on the tweened object. It takes its start value on its first Update,
// advances by Time.deltaTime (so Time.timeScale holds it), ends exactly on the target and then destroys
// itself. The callbacks go by SendMessage to the tweened object (which reaches non-public methods), without
// requiring a receiver. iTween.Stop(go), or destroying the component, cancels the callbacks still to come.
// A new tween of the same kind on the same object replaces the running one (whose callbacks are dropped),
// unless its arguments are the same, in which case the new one is dropped.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	enum Kind { Move, Scale, Rotate }

	static readonly List<iTween> running = new List<iTween>();

	Kind kind;
	Hashtable args;
	float time = 1f, elapsed;
	bool local, linear, started, finished;
	Vector3[] points;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0) Debug.LogError("Tween Error: Hash requires an even number of arguments!");
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] != null) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, Hash("scale", scale, "time", time), Kind.Scale);
	}

	/// "looptype" is not followed: the one looping caller (FlyingObject.rotate) is cosmetic; it ends on the target.
	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Rotate);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		Launch(target, Hash("rotation", rotation, "time", time), Kind.Rotate);
	}

	/// Cosmetic: a punch ends on the scale it started from, so it is over at once and leaves no component.
	public static void PunchScale(GameObject target, Hashtable args) {
	}

	public static void Stop(GameObject target) {
		foreach (iTween tween in running.ToArray())
			if (tween.gameObject == target) tween.TweenDispose();
	}

	static void Launch(GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable();
		foreach (DictionaryEntry e in args)
			tween.args[e.Key is string ? ((string)e.Key).ToLowerInvariant() : e.Key] = e.Value;
		if (tween.args.Contains("time")) tween.time = Convert.ToSingle(tween.args["time"]);
		tween.local = tween.args.Contains("islocal") && Convert.ToBoolean(tween.args["islocal"]);
		tween.linear = "linear".Equals(Convert.ToString(tween.args["easetype"]), StringComparison.OrdinalIgnoreCase);
		running.Add(tween);
	}

	void Update() {
		if (finished) return;
		// Only iTween's own calls start a tween; a copy that Instantiate made of a running one just goes.
		if (!running.Contains(this)) { finished = true; Destroy(this); return; }
		if (!started) TweenBegin();
		if (finished) return;
		elapsed += Time.deltaTime;
		if (elapsed >= time) TweenFinish();
		else TweenApply(Ease(elapsed / time));
	}

	void OnDestroy() {
		finished = true;
		running.Remove(this);
	}

	void TweenBegin() {
		started = true;
		foreach (iTween other in running.ToArray()) {
			if (other == this || other.kind != kind || !other.started || other.finished || other.gameObject != gameObject) continue;
			if (SameArgs(other.args, args)) { TweenDispose(); return; }
			other.TweenDispose();
		}
		Vector3 start = TweenGet();
		if (kind == Kind.Move && args["path"] is Vector3[]) {
			// As iTween does, the object goes from where it is to the path's first point, then along the path.
			Vector3[] path = (Vector3[])args["path"];
			points = new Vector3[path.Length + 1];
			points[0] = start;
			Array.Copy(path, 0, points, 1, path.Length);
		} else {
			string key = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
			Vector3 end = args[key] is Vector3 ? (Vector3)args[key] : start;
			if (args.Contains("x")) end.x = Convert.ToSingle(args["x"]);
			if (args.Contains("y")) end.y = Convert.ToSingle(args["y"]);
			if (args.Contains("z")) end.z = Convert.ToSingle(args["z"]);
			points = new[] { start, end };
		}
		TweenCallBack("onstart");
	}

	void TweenFinish() {
		TweenSet(points[points.Length - 1]);
		TweenDispose();
		TweenCallBack("oncomplete");
	}

	void TweenDispose() {
		finished = true;
		running.Remove(this);
		Destroy(this);
	}

	void TweenCallBack(string which) {
		if (args[which] == null) return;
		gameObject.SendMessage(Convert.ToString(args[which]), args[which + "params"], SendMessageOptions.DontRequireReceiver);
	}

	/// "linear" moves evenly; every other ease type used ("easeOutCubic") slows down towards the end.
	float Ease(float t) {
		if (linear) return t;
		float u = 1f - t;
		return 1f - u * u * u;
	}

	/// The point at this fraction of the way along the points, by length.
	void TweenApply(float fraction) {
		float total = 0f;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float left = fraction * total;
		for (int i = 1; i < points.Length; i++) {
			float length = Vector3.Distance(points[i - 1], points[i]);
			if (left <= length && length > 0f) { TweenSet(Vector3.Lerp(points[i - 1], points[i], left / length)); return; }
			left -= length;
		}
		TweenSet(points[points.Length - 1]);
	}

	Vector3 TweenGet() {
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void TweenSet(Vector3 value) {
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Rotate && local) transform.localEulerAngles = value;
		else if (kind == Kind.Rotate) transform.eulerAngles = value;
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	static bool SameArgs(Hashtable a, Hashtable b) {
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.Contains(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}
}

/// Named paths for iTween, as placed in a scene: each iTweenPath component holds a name and its nodes
/// (world positions). The registry holds the enabled ones and looks the name up when asked, so a path
/// whose name is set after the component is added is still found.
public class iTweenPath : MonoBehaviour {
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly List<iTweenPath> paths = new List<iTweenPath>();
	static readonly List<string> missing = new List<string>();

	void OnEnable() {
		if (!paths.Contains(this)) paths.Add(this);
	}

	void OnDisable() {
		paths.Remove(this);
	}

	void OnDestroy() {
		paths.Remove(this);
	}

	/// For a name that no path in the scene has, iTween answers null (and the caller's MoveTo fails).
	/// This stand-in answers a short plain path instead, (0,0,0) to (1,0,0), so that the cosmetic fliers
	/// (Butterfly) still fly and call back; the scene's own named paths must be put in by the host.
	public static Vector3[] GetPath(string requestedName) {
		foreach (iTweenPath path in paths)
			if (path != null && string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
				return path.nodes.ToArray();
		if (!missing.Contains(requestedName)) {
			missing.Add(requestedName);
			Debug.Log("iTweenPath: no path named " + requestedName + "; a plain two-point path stands in.");
		}
		return new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f) };
	}

	public static Vector3[] GetPathReversed(string requestedName) {
		Vector3[] path = GetPath(requestedName);
		Array.Reverse(path);
		return path;
	}
}
