// Plain stand-in for the part of Unity that runs a loaded scene: the life cycle of objects and
// behaviours, coroutines, InvokeRepeating, Instantiate, Destroy and the frame loop. Written for this
// project, not Unity's code. The host builds a scene with new GameObject/AddComponent, then calls
// Load once and Step or Run for each frame; Reset unloads everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, List<GameObject>> tagged = new Dictionary<string, List<GameObject>>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loaded;
		internal static int frame;
		internal static double now;
		internal static bool quit;

		class Invocation {
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		public static bool quitting { get { return quit; } }

		// Unloads the scene (OnDisable and OnDestroy as Unity does) and starts the clock again.
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parentTransform == null) destroyTree(go);
			}
			objects.Clear();
			tagged.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invocations.Clear();
			doomed.Clear();
			Physics2D.clear();
			Input.endFrame();
			GUI.buttons.Clear();
			PlayerPrefs.unload();
			loaded = false;
			quit = false;
			frame = 0;
			now = 0;
		}

		// The scene is built: every active object gets Awake and OnEnable, in the order it was made.
		public static void Load() {
			loaded = true;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.activeInHierarchy) activateObject(go);
			}
		}

		public static void Run(float seconds) {
			int frames = (int)Math.Round(seconds / frameTime);
			for (int i = 0; i < frames && !quit; i++) Step();
		}

		// One frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, OnGUI, destruction.
		public static void Step() {
			// Every frame lasts exactly frameTime and FixedUpdate plus one physics step run once
			// per frame; Unity instead runs FixedUpdate zero or more times depending on real
			// elapsed time.
			frame++;
			now += frameTime;
			GUI.buttons.Clear();
			runStarts();
			foreach (Behaviour b in behaviours.ToArray()) call(b, b.fixedUpdate);
			Physics2D.simulate(frameTime);
			resume(c => c.waitFor is WaitForFixedUpdate);
			runStarts();
			foreach (Behaviour b in behaviours.ToArray()) call(b, b.update);
			// Anything yielded here that is not a WaitForSeconds (a nested Coroutine, for example)
			// resumes on the next frame; in Unity, yielding a started coroutine waits until that
			// coroutine has finished.
			resume(c => !(c.waitFor is WaitForFixedUpdate) && !(c.waitFor is WaitForEndOfFrame) && c.yieldedFrame < frame
				&& (!(c.waitFor is WaitForSeconds) || now >= c.resumeAt - 1e-6));
			runInvocations();
			foreach (Behaviour b in behaviours.ToArray()) call(b, b.lateUpdate);
			// OnGUI is called once per frame here, while Unity calls it several times per frame,
			// once for each GUI event.
			foreach (Behaviour b in behaviours.ToArray()) call(b, b.onGUI);
			resume(c => c.waitFor is WaitForEndOfFrame);
			while (doomed.Count > 0) {
				Object o = doomed[0];
				doomed.RemoveAt(0);
				if (o is GameObject go) destroyTree(go);
				else destroyComponent((Component)o);
			}
			Input.endFrame();
		}

		// Input for the next frame, as the host feeds it.
		public static void Click(Vector3 screenPosition) { Input.press(screenPosition); }

		public static void Key(KeyCode key) { Input.keys.Add(key); }

		// Clicks the middle of the GUI.Button with that text drawn in the last frame.
		public static bool ClickButton(string text) {
			foreach (GUI.Drawn b in GUI.buttons) {
				if (b.text == text) {
					Click(new Vector3(b.rect.center.x, Screen.height - b.rect.center.y, 0));
					return true;
				}
			}
			return false;
		}

		public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		static void call(Behaviour b, Action message) {
			if (message == null || !b.live || !b.started || b.destroyed) return;
			try {
				message();
			} catch (Exception e) {
				report(e);
			}
		}

		static void runStarts() {
			foreach (Behaviour b in behaviours.ToArray()) {
				if (b.live && !b.started && !b.destroyed) {
					b.started = true;
					invoke(b, "Start", null);
				}
			}
		}

		internal static void report(Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			// Only the first three lines of the exception text are logged, while Unity logs the
			// full stack trace.
			string[] lines = e.ToString().Split('\n');
			Debug.LogError(string.Join("\n", lines, 0, Math.Min(lines.Length, 3)).TrimEnd());
		}

		// --- objects, tags and components

		internal static void register(GameObject go) { objects.Add(go); }

		internal static void retag(GameObject go, string oldTag, string newTag) {
			if (tagged.TryGetValue(oldTag, out List<GameObject> list)) list.Remove(go);
			if (!tagged.TryGetValue(newTag, out list)) tagged[newTag] = list = new List<GameObject>();
			list.Add(go);
		}

		internal static GameObject findWithTag(string tag) {
			// Any tag string is accepted here, and a tag never assigned gives null. Unity throws
			// instead for a tag that is not defined in the project.
			if (tagged.TryGetValue(tag, out List<GameObject> list)) {
				foreach (GameObject go in list) {
					if (!go.destroyed && go.activeInHierarchy) return go;
				}
			}
			return null;
		}

		internal static Component addComponent(GameObject go, Type type, bool lifeCycle) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null) {
				b.update = bind(b, "Update");
				b.fixedUpdate = bind(b, "FixedUpdate");
				b.lateUpdate = bind(b, "LateUpdate");
				b.onGUI = bind(b, "OnGUI");
				behaviours.Add(b);
			}
			if (c is Collider2D col) Physics2D.colliders.Add(col);
			if (c is Rigidbody2D body) Physics2D.bodies.Add(body);
			if (lifeCycle && b != null && loaded && go.activeInHierarchy) {
				awake(b);
				if (b.enabled && go.activeInHierarchy) enable(b);
			}
			return c;
		}

		static Action bind(Behaviour b, string name) {
			MethodInfo m = find(b.GetType(), name);
			if (m == null || m.GetParameters().Length != 0 || m.ReturnType != typeof(void)) return null;
			return (Action)Delegate.CreateDelegate(typeof(Action), b, m);
		}

		static MethodInfo find(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1) {
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		// Calls a message by name, with or without its one argument; exceptions are printed.
		internal static object invoke(Component c, string name, object arg) {
			MethodInfo m = find(c.GetType(), name);
			if (m == null) return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (Exception e) {
				report(e);
				return null;
			}
		}

		// --- activation

		static void awake(Behaviour b) {
			if (b.awoken) return;
			b.awoken = true;
			invoke(b, "Awake", null);
		}

		static void enable(Behaviour b) {
			if (b.live) return;
			b.live = true;
			invoke(b, "OnEnable", null);
		}

		static void disable(Behaviour b) {
			if (!b.live) return;
			b.live = false;
			invoke(b, "OnDisable", null);
		}

		static void activateObject(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (!go.activeInHierarchy) return;
				awake(b);
				if (b.enabled && go.activeInHierarchy) enable(b);
			}
		}

		static void activateTree(Transform t) {
			if (t.go.destroyed || !t.go.activeInHierarchy) return;
			activateObject(t.go);
			foreach (Transform child in t.children.ToArray()) activateTree(child);
		}

		static void deactivateTree(Transform t) {
			if (!t.go.active) return;
			foreach (Component c in t.go.components.ToArray()) {
				if (c is Behaviour b) {
					disable(b);
					if (b is MonoBehaviour mb) stopCoroutines(mb, null);
				}
			}
			foreach (Transform child in t.children.ToArray()) deactivateTree(child);
		}

		internal static void setActive(GameObject go, bool value) {
			if (go.active == value) return;
			if (!value && loaded && go.activeInHierarchy) deactivateTree(go.transform);
			go.active = value;
			if (value && loaded && !go.destroyed) activateTree(go.transform);
		}

		internal static void hierarchyChanged(GameObject go, bool was) {
			if (!loaded || go.destroyed || was == go.activeInHierarchy) return;
			if (was) deactivateTree(go.transform);
			else activateTree(go.transform);
		}

		internal static void enabledChanged(Behaviour b) {
			if (!loaded || b.destroyed || !b.awoken) return;
			if (b.enabled && b.go.activeInHierarchy) enable(b);
			else disable(b);
		}

		// --- Instantiate and Destroy

		// Copies the whole hierarchy and every serialized field; references into the copied
		// hierarchy are pointed at the copies, as Unity does.
		internal static Object instantiate(Object original, Vector3? position) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = cloneTree(src, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component c) copyFields(c, (Component)pair.Value, map);
			}
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			if (loaded && copy.activeInHierarchy) activateTree(copy.transform);
			return map[original];
		}

		static GameObject cloneTree(GameObject src, Dictionary<Object, Object> map) {
			GameObject dst = new GameObject(src.name);
			dst.active = src.active;
			dst.tag = src.tag;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.components) {
				if (!(c is Transform) && !c.destroyed) map[c] = addComponent(dst, c.GetType(), false);
			}
			foreach (Transform child in src.transform.children) {
				if (child.go.destroyed) continue;
				Transform t = cloneTree(child.go, map).transform;
				t.parentTransform = dst.transform;
				dst.transform.children.Add(t);
			}
			return dst;
		}

		static void copyFields(Component src, Component dst, Dictionary<Object, Object> map) {
			for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (serialized(f)) f.SetValue(dst, copyValue(f.GetValue(src), map));
				}
			}
		}

		static bool serialized(FieldInfo f) {
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && serializable(f.FieldType);
		}

		static bool serializable(Type t) {
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsArray) return serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return serializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object copyValue(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (v is Array a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(copyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(copyValue(item, map));
				return copy;
			}
			return v;
		}

		// Safe with null; the object goes at the end of the frame.
		internal static void destroy(Object obj) {
			if ((object)obj == null || obj.destroyed || doomed.Contains(obj)) return;
			doomed.Add(obj);
		}

		static void destroyTree(GameObject go) {
			if (go.destroyed) return;
			Transform t = go.transform;
			if (t.parentTransform != null) t.parentTransform.children.Remove(t);
			t.parentTransform = null;
			destroyRecursive(go);
		}

		static void destroyRecursive(GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) destroyRecursive(child.go);
			foreach (Component c in go.components.ToArray()) destroyComponent(c);
			objects.Remove(go);
			if (tagged.TryGetValue(go.tag, out List<GameObject> list)) list.Remove(go);
			go.destroyed = true;
		}

		static void destroyComponent(Component c) {
			if (c.destroyed) return;
			if (c is Behaviour b) {
				disable(b);
				if (b is MonoBehaviour mb) stopCoroutines(mb, null);
				if (b.awoken) invoke(b, "OnDestroy", null);
				behaviours.Remove(b);
			}
			if (c is Collider2D col) Physics2D.colliders.Remove(col);
			if (c is Rigidbody2D body) Physics2D.bodies.Remove(body);
			if (!(c is Transform)) c.go.components.Remove(c);
			c.destroyed = true;
		}

		// --- coroutines and InvokeRepeating

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			if (!owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(co);
			advance(co);
			return co;
		}

		static void advance(Coroutine co) {
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				report(e);
				more = false;
			}
			if (!more || co.done) {
				co.done = true;
				coroutines.Remove(co);
				return;
			}
			co.waitFor = co.routine.Current;
			co.yieldedFrame = frame;
			if (co.waitFor is WaitForSeconds w) co.resumeAt = now + w.seconds;
		}

		static void resume(Predicate<Coroutine> due) {
			foreach (Coroutine co in coroutines.ToArray()) {
				if (!co.done && due(co)) advance(co);
			}
		}

		internal static void stopCoroutines(MonoBehaviour owner, string name) {
			foreach (Coroutine co in coroutines.ToArray()) {
				if (ReferenceEquals(co.owner, owner) && (name == null || co.methodName == name)) {
					co.done = true;
					coroutines.Remove(co);
				}
			}
		}

		internal static void invokeRepeating(MonoBehaviour owner, string method, float time, float rate) {
			invocations.Add(new Invocation { owner = owner, method = method, next = now + time, rate = rate });
		}

		static void runInvocations() {
			foreach (Invocation inv in invocations.ToArray()) {
				if (inv.owner.destroyed) {
					invocations.Remove(inv);
					continue;
				}
				if (!inv.owner.go.activeInHierarchy) continue;
				while (now >= inv.next - 1e-6 && !inv.owner.destroyed) {
					inv.next += Math.Max(inv.rate, frameTime);
					invoke(inv.owner, inv.method, null);
				}
			}
		}
	}
}
