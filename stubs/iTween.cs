// Plain stand-in for iTween's camera fade and shake, with only the calls the project makes.
// Not iTween's code.
using UnityEngine;

public class iTween : MonoBehaviour {
	static iTween fader;

	// The fade overlay's opacity (0 clear, 1 black).
	public float alpha;
	float fromAlpha, toAlpha, fadeTime;
	float shakeTime;
	Vector3 amount, origin;
	float startTime;

	public static GameObject CameraFadeAdd(Texture2D texture, int depth) {
		if (fader == null) fader = new GameObject("iTween Camera Fade").AddComponent<iTween>();
		return fader.gameObject;
	}

	public static void CameraFadeTo(float amount, float time) {
		if (fader == null) return;
		fader.fromAlpha = fader.alpha;
		fader.toAlpha = amount;
		fader.fadeTime = time;
		fader.startTime = Time.time;
	}

	// Shakes the object by up to amount for the time, then puts it back where it was.
	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		iTween shake = target.GetComponent<iTween>();
		if (shake == null) {
			shake = target.AddComponent<iTween>();
			shake.origin = target.transform.localPosition;
		}
		shake.amount = amount;
		shake.shakeTime = time;
		shake.startTime = Time.time;
	}

	void Update() {
		float t = Time.time - startTime;
		if (this == fader) {
			alpha = Mathf.Clamp01(fadeTime > 0 ? t / fadeTime : 1f) * (toAlpha - fromAlpha) + fromAlpha;
		} else if (t < shakeTime) {
			float left = 1 - t / shakeTime;
			transform.localPosition = origin + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), 0) * left;
		} else {
			transform.localPosition = origin;
			Destroy(this);
		}
	}
}
