// Plain stand-ins for NGUI's widgets (label, sprite, panel, button, grid, scroll view,
// centre-on-child, event listener, UI camera): they keep their state and draw nothing. Not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
}

// Runs the callbacks wired to it when it gets the OnClick message.
public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() { EventDelegate.Execute(onClick); }
}

// Lines up its active children in a row, cellWidth apart.
public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;

	public void Reposition() {
		int i = 0;
		foreach (Transform child in GetComponentsInChildren<Transform>()) {
			if (child.parent == transform) child.localPosition = new Vector3(cellWidth * i++, 0, 0);
		}
	}
}

public class UIScrollView : MonoBehaviour {
	public delegate void OnDragNotification();

	public OnDragNotification onDragFinished;
}

public class UICenterOnChild : MonoBehaviour {
	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target) { centeredObject = target.gameObject; }
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() {
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

// The camera that draws the UI; NGUI's coordinates are this camera's world.
public class UICamera : MonoBehaviour {
	public static Camera currentCamera;

	void Awake() { currentCamera = GetComponent<Camera>(); }
}

public class EventDelegate {
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}
