// Plain stand-in for Unity's orthographic Camera and the Screen size the host sets. Not Unity's code.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The active camera tagged MainCamera.
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public static class Screen {
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}
}
