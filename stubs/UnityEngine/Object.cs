// Plain stand-in for Unity's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour):
// written for this project from its callers, it is not Unity's code. Engine.cs runs the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public int GetInstanceID() { return id; }

		static bool alive(Object o) { return (object)o != null && !o.destroyed; }

		// As in Unity, a destroyed object compares equal to null and is false.
		public static implicit operator bool(Object o) { return alive(o); }
		public static bool operator ==(Object a, Object b) {
			if (!alive(a) || !alive(b)) return alive(a) == alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals is plain reference equality here, so a destroyed object never equals null through
		/// it. In Unity, Equals uses the same comparison as ==, so there it does.
		/// </summary>
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return id; }

		public static void Destroy(Object obj) { Engine.destroy(obj); }

		public static Object Instantiate(Object original) { return Engine.instantiate(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The rotation is ignored here; Unity sets the copy's rotation from it.
			return Engine.instantiate(original, position);
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public bool CompareTag(string t) { return go.CompareTag(t); }

		// Unity's old shortcut properties, still used by the scripts.
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component {
		[SerializeField] bool m_Enabled = true;
		internal bool awoken, started, live;
		internal Action update, fixedUpdate, lateUpdate, onGUI;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.enabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) {
			IEnumerator routine = Engine.invoke(this, methodName, null) as IEnumerator;
			return routine == null ? null : Engine.startCoroutine(this, routine, methodName);
		}

		// Stops only the coroutines that were started by this same name, as Unity does.
		public void StopCoroutine(string methodName) { Engine.stopCoroutines(this, methodName); }

		public void StopAllCoroutines() { Engine.stopCoroutines(this, null); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokeRepeating(this, methodName, time, repeatRate);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitFor;
		internal double resumeAt;
		internal int yieldedFrame;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
