// Plain stand-ins for Unity's Input and GUI.Button: the host feeds a click or a key for one frame.
// Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static bool pressed;
		static Vector3 pointer;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void press(Vector3 screenPosition) {
			pressed = true;
			pointer = screenPosition;
		}

		internal static void endFrame() {
			pressed = false;
			keys.Clear();
		}

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		// The host's clicks are mouse clicks; no touches come in.
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { return new Touch { position = pointer, phase = TouchPhase.Began }; }
	}

	public static class GUI {
		internal struct Drawn {
			public Rect rect;
			public string text;
		}

		internal static readonly List<Drawn> buttons = new List<Drawn>();

		// True when this frame's click lies in the rect (GUI space: y grows downward).
		public static bool Button(Rect position, string text) {
			buttons.Add(new Drawn { rect = position, text = text });
			Vector3 p = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(p.x, Screen.height - p.y));
		}
	}
}
