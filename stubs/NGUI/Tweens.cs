// Plain stand-ins for NGUI's tweens: from, to, delay and duration, tweened over game time from the
// first frame, then the finish callbacks and the tween switches itself off. Not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float startTime = -1f;

	public void SetOnFinished(EventDelegate.Callback del) {
		onFinished.Clear();
		onFinished.Add(new EventDelegate(del));
	}

	void Update() {
		if (startTime < 0) startTime = Time.time;
		float factor = duration > 0 ? (Time.time - startTime - delay) / duration : 1f;
		if (factor < 0) return;
		OnUpdate(Mathf.Clamp01(factor));
		if (factor >= 1) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenTransform : UITweener {
	public Transform from;
	public Transform to;

	protected override void OnUpdate(float factor) {
		if (from != null && to != null) transform.position = Vector3.Lerp(from.position, to.position, factor);
	}
}
