// Plain stand-in for Unity's GameObject: components, tag, activation, messages. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		string tagName = "Untagged";
		readonly Transform trans;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			Engine.register(this);
		}

		public Transform transform { get { return trans; } }

		public string tag {
			get { return tagName; }
			// Any tag string is accepted here, unlike Unity, which throws when the tag is not
			// defined in the project's tag list.
			set { Engine.retag(this, tagName, value); tagName = value; }
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = trans; t != null; t = t.parentTransform) {
					if (!t.go.active) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value) { Engine.setActive(this, value); }

		public bool CompareTag(string t) { return tagName == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.addComponent(this, type, true); }

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) return t;
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) list.Add(t);
			}
			return list.ToArray();
		}

		// Like Unity's default, inactive objects and their children are left out.
		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			collect(trans, list);
			return list.ToArray();
		}

		static void collect<T>(Transform t, List<T> list) {
			if (!t.go.active) return;
			list.AddRange(t.go.GetComponents<T>());
			foreach (Transform child in t.children) collect(child, list);
		}

		// Calls the method of that name on every MonoBehaviour of this object.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Engine.invoke(c, methodName, value);
			}
		}

		// Active objects only, as in Unity.
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.findWithTag(tag); }

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}
}
