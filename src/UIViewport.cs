using UnityEngine;

/// <summary>
/// If you have a virtual camera that acts like a viewport, it can be useful to link it to a uiPanel.
/// This is exactly what this script does.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;

	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 wpos1 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 wpos2 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the bottom edge comes from bottomRight. Corners at
			// (100,500) and (300,200) on a 1000x1000 screen give x 0.1, y 0.2, width 0.2, height
			// 0.3.
			Rect rect = new Rect(wpos1.x / Screen.width, wpos2.y / Screen.height,
				(wpos2.x - wpos1.x) / Screen.width, (wpos1.y - wpos2.y) / Screen.height);

			// fullSize is the orthographic size when the viewport spans the full screen height.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
