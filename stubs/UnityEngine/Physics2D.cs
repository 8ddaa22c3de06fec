// Plain stand-in for Unity's 2D physics, axis-aligned boxes only: gravity and velocity for bodies,
// landing on boxes from above, collision and trigger messages. Not a physics engine, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// NGUI's buttons carry 3D colliders; only enabled is used (a disabled one takes no clicks).
	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parentTransform) {
					Rigidbody2D body = t.go.GetComponent<Rigidbody2D>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal float left, right, bottom, top;

		// World box: position + offset, size x scale.
		internal void measure() {
			Vector3 s = transform.lossyScale, p = transform.position;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hw = Math.Abs(size.x * s.x) / 2, hh = Math.Abs(size.y * s.y) / 2;
			left = cx - hw;
			right = cx + hw;
			bottom = cy - hh;
			top = cy + hh;
		}

		internal bool overlaps(BoxCollider2D o) {
			measure();
			o.measure();
			return left < o.right && o.left < right && bottom < o.top && o.bottom < top;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
	}

	public class Collision2D {
		internal Collider2D other;

		public Collider2D collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		static Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> touching = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
		static Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> overlapping = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();

		internal static void clear() {
			colliders.Clear();
			bodies.Clear();
			touching.Clear();
			overlapping.Clear();
		}

		static bool live(Collider2D c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

		internal static void simulate(float dt) {
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			List<Rigidbody2D> owners = new List<Rigidbody2D>();
			foreach (Collider2D c in colliders) {
				if (c is BoxCollider2D box && live(c)) {
					boxes.Add(box);
					owners.Add(box.attachedRigidbody);
				}
			}

			// Bodies fall and move; a box that comes down onto another is set on top of it.
			Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> nowTouching = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
			foreach (Rigidbody2D body in bodies.ToArray()) {
				// Kinematic bodies are skipped outright here. In Unity, a kinematic Rigidbody2D
				// still moves by its velocity, only without gravity.
				if (body.destroyed || body.isKinematic || !body.gameObject.activeInHierarchy) continue;
				List<BoxCollider2D> own = new List<BoxCollider2D>();
				List<float> bottoms = new List<float>();
				for (int i = 0; i < boxes.Count; i++) {
					if (owners[i] == body && !boxes[i].isTrigger) {
						boxes[i].measure();
						own.Add(boxes[i]);
						bottoms.Add(boxes[i].bottom);
					}
				}
				// Only gravity.y is applied; Unity applies the whole gravity vector.
				body.velocity = new Vector2(body.velocity.x, body.velocity.y + gravity.y * body.gravityScale * dt);
				body.transform.position += (Vector3)body.velocity * dt;
				for (int k = 0; k < own.Count; k++) {
					for (int i = 0; i < boxes.Count; i++) {
						BoxCollider2D other = boxes[i];
						// Only landing from above is resolved: a box whose bottom began the step
						// below the other's top passes through. Unity separates boxes on any side.
						if (owners[i] == body || other.isTrigger || !own[k].overlaps(other) || bottoms[k] < other.top - 1e-4f) continue;
						body.transform.position += new Vector3(0, other.top - own[k].bottom, 0);
						if (body.velocity.y < 0) body.velocity = new Vector2(body.velocity.x, 0);
						nowTouching[(own[k].GetInstanceID(), other.GetInstanceID())] = (own[k], other);
					}
				}
			}
			Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> before = touching;
			touching = nowTouching;
			foreach (KeyValuePair<(int, int), (BoxCollider2D, BoxCollider2D)> pair in nowTouching) {
				BoxCollider2D self = pair.Value.Item1, other = pair.Value.Item2;
				if (!before.ContainsKey(pair.Key) && live(self) && live(other)) {
					Rigidbody2D body = self.attachedRigidbody;
					// Only the moving body's object gets OnCollisionEnter2D, and no stay or exit
					// messages are ever sent. Unity sends enter to both objects and also sends
					// stay and exit.
					if (body != null) body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { other = other });
				}
			}

			// Triggers: one side a trigger, one side on a body.
			Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> nowOverlapping = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
			for (int a = 0; a < boxes.Count; a++) {
				if (owners[a] == null) continue;
				for (int b = 0; b < boxes.Count; b++) {
					if (a == b || owners[b] == owners[a] || !(boxes[a].isTrigger || boxes[b].isTrigger) || !boxes[a].overlaps(boxes[b])) continue;
					int ia = boxes[a].GetInstanceID(), ib = boxes[b].GetInstanceID();
					(int, int) key = ia < ib ? (ia, ib) : (ib, ia);
					if (!nowOverlapping.ContainsKey(key)) nowOverlapping[key] = (boxes[a], boxes[b]);
				}
			}
			Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> was = overlapping;
			overlapping = nowOverlapping;
			foreach (KeyValuePair<(int, int), (BoxCollider2D, BoxCollider2D)> pair in nowOverlapping) {
				if (!was.ContainsKey(pair.Key)) send("OnTriggerEnter2D", pair.Value.Item1, pair.Value.Item2);
			}
			foreach (KeyValuePair<(int, int), (BoxCollider2D, BoxCollider2D)> pair in was) {
				if (!nowOverlapping.ContainsKey(pair.Key)) send("OnTriggerExit2D", pair.Value.Item1, pair.Value.Item2);
			}
		}

		static void send(string message, BoxCollider2D a, BoxCollider2D b) {
			if (!live(a) || !live(b)) return;
			a.gameObject.SendMessage(message, b);
			if (live(a) && live(b)) b.gameObject.SendMessage(message, a);
		}
	}
}
