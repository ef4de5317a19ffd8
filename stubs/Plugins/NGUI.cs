// Stand-in for the NGUI plug-in, written from what the game's scripts use: the tweens TweenPosition
// (transform.localPosition) and TweenScale (transform.localScale) through UITweener's duration,
// ResetToBeginning, PlayForward, PlayReverse and enabled; and UILabel, which the scripts only name.
// onFinished holds the calls that a scene wired to a tween's end (a UnityEvent's persistent listeners here).
// A tween runs while its component is enabled (enabling it starts it from where it stands), advances by
// Time.deltaTime, ends exactly on `to` (forward) or `from` (reverse) and then disables itself.
// As with NGUI, a component added at run time starts enabled, with from and to at their defaults.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public UnityEngine.Events.UnityEvent onFinished = new UnityEngine.Events.UnityEvent();

	float factor;
	bool forward = true;

	/// Back to the start: `from` is applied at once.
	public void ResetToBeginning() {
		factor = 0f;
		OnUpdate(0f);
	}

	public void PlayForward() {
		Play(true);
	}

	public void PlayReverse() {
		Play(false);
	}

	void Play(bool forward) {
		this.forward = forward;
		enabled = true;
	}

	void Update() {
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		if (forward ? factor >= 1f : factor <= 0f) {
			factor = forward ? 1f : 0f;
			OnUpdate(factor);
			enabled = false;
			onFinished.Invoke();
		} else {
			OnUpdate(factor);
		}
	}

	/// Applies the value at this factor: 0 is exactly `from`, 1 exactly `to`.
	protected abstract void OnUpdate(float factor);

	protected static Vector3 Between(Vector3 from, Vector3 to, float factor) {
		if (factor <= 0f) return from;
		if (factor >= 1f) return to;
		return Vector3.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate(float factor) {
		transform.localPosition = Between(from, to, factor);
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float factor) {
		transform.localScale = Between(from, to, factor);
	}
}

/// The scripts only name it: ItemPlacing.cs passes (UILabel)null where a GameObject is expected.
public class UILabel : MonoBehaviour {
	public string text;
}
