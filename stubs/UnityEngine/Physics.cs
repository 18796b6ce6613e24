// Stand-in for the Unity engine (UnityEngine): physics (Rigidbody, colliders, collision and trigger messages, raycasts).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component {
		Vector3 pendingAcceleration, pendingVelocityChange;
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) {
			if (mode == ForceMode.Force) pendingAcceleration += force / mass;
			else if (mode == ForceMode.Acceleration) pendingAcceleration += force;
			else pendingVelocityChange += mode == ForceMode.Impulse ? force / mass : force;
		}
		// The force falls off linearly from the explosion's position to its radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 d = transform.position - explosionPosition;
			if (d.magnitude <= explosionRadius) AddForce(d.normalized * explosionForce * (1f - d.magnitude / explosionRadius));
		}

		/// <summary>
		/// Bodies only move here and nothing pushes overlapping colliders apart, unlike Unity,
		/// which resolves contacts so that solid bodies stop against each other.
		/// </summary>
		internal void Integrate(float dt) {
			if (!isKinematic) {
				velocity += pendingAcceleration * dt + pendingVelocityChange;
				if (useGravity) velocity += Physics.gravity * dt;
				transform.position += velocity * dt;
			}
			pendingAcceleration = pendingVelocityChange = Vector3.zero;
		}
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		// World shape: a sphere (radius > 0) or an axis-aligned box (half extents); none for a plain Collider.
		internal virtual bool Shape(out Vector3 center, out Vector3 half, out float radius) { center = half = Vector3.zero; radius = 0; return false; }
		internal Vector3 WorldCenter(Vector3 local) { return transform.position + transform.rotation * Vector3.Scale(local, transform.lossyScale); }
		internal bool Box(Vector3 local, Vector3 size, out Vector3 center, out Vector3 half, out float radius) {
			center = WorldCenter(local); radius = 0;
			Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f;
			Quaternion q = transform.rotation;
			// A rotated box becomes the larger axis-aligned box around it, so overlaps and raycast
			// hits can come sooner than in Unity, which tests the oriented box itself.
			half = Abs(q * new Vector3(s.x, 0, 0)) + Abs(q * new Vector3(0, s.y, 0)) + Abs(q * new Vector3(0, 0, s.z));
			return true;
		}
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override bool Shape(out Vector3 c, out Vector3 half, out float radius) { return Box(center, size, out c, out half, out radius); }
	}

	public class SphereCollider : Collider {
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override bool Shape(out Vector3 c, out Vector3 half, out float r) {
			Vector3 s = transform.lossyScale;
			c = WorldCenter(center); half = Vector3.zero;
			r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			return true;
		}
	}

	// Its capsule is taken as the box around it.
	public class CharacterController : Collider {
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		internal override bool Shape(out Vector3 c, out Vector3 half, out float r) { return Box(Vector3.zero, new Vector3(radius * 2, height, radius * 2), out c, out half, out r); }
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics {
		class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>> {
			public bool Equals(KeyValuePair<Collider, Collider> a, KeyValuePair<Collider, Collider> b) {
				return ReferenceEquals(a.Key, b.Key) && ReferenceEquals(a.Value, b.Value) || ReferenceEquals(a.Key, b.Value) && ReferenceEquals(a.Value, b.Key);
			}
			public int GetHashCode(KeyValuePair<Collider, Collider> p) { return RuntimeHelpers.GetHashCode(p.Key) ^ RuntimeHelpers.GetHashCode(p.Value); }
		}
		static readonly PairComparer pairs = new PairComparer();
		static HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>(pairs);
		// Pairs overlapping after the last step, with whether the pair is a trigger pair.
		static Dictionary<KeyValuePair<Collider, Collider>, bool> touching = new Dictionary<KeyValuePair<Collider, Collider>, bool>(pairs);

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2)); }

		// Nearest collider that the ray enters within maxDistance; colliders holding the origin are not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Solid s in Solids()) {
				float t = s.radius > 0 ? RaySphere(origin, d, s.center, s.radius) : RayBox(origin, d, s.center - s.half, s.center + s.half);
				if (t >= 0 && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = s.collider, distance = t, point = origin + d * t };
			}
			return hitInfo.collider != null;
		}
		static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r) {
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d), q = m.sqrMagnitude - r * r;
			if (q <= 0 || b > 0) return -1;
			float disc = b * b - q;
			return disc < 0 ? -1 : -b - Mathf.Sqrt(disc);
		}
		static float RayBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (di == 0) { if (oi < lo || oi > hi) return -1; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				near = Mathf.Max(near, Mathf.Min(t1, t2)); far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			return near > far || near <= 0 ? -1 : near;
		}

		// An enabled collider of a live object, with its body and world shape.
		class Solid {
			public Collider collider;
			public Rigidbody body;
			public Vector3 center, half;
			public float radius;
		}
		static List<Solid> Solids() {
			var list = new List<Solid>();
			foreach (GameObject go in StandIn.Live())
				foreach (Component c in go.components) {
					Collider col = c as Collider;
					if (col is null || !col.enabled || col.destroyed) continue;
					Solid s = new Solid { collider = col, body = col.attachedRigidbody };
					if (col.Shape(out s.center, out s.half, out s.radius)) list.Add(s);
				}
			return list;
		}

		internal static void Clear() {
			ignored.Clear();
			touching.Clear();
			gravity = new Vector3(0, -9.81f, 0);
		}

		// One fixed step: rigidbodies move, then pairs that start to touch get OnTriggerEnter or OnCollisionEnter
		// and collision pairs that part (both colliders still there) get OnCollisionExit, on both objects.
		internal static void Simulate(float dt) {
			foreach (GameObject go in new List<GameObject>(StandIn.Live()))
				foreach (Component c in go.components.ToArray())
					if (c is Rigidbody && !c.destroyed) ((Rigidbody)c).Integrate(dt);
			List<Solid> all = Solids();
			var now = new Dictionary<KeyValuePair<Collider, Collider>, bool>(pairs);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Solid a = all[i], b = all[j];
					var p = new KeyValuePair<Collider, Collider>(a.collider, b.collider);
					if (a.collider.gameObject == b.collider.gameObject || (a.body == null && b.body == null) || a.body == b.body || ignored.Contains(p)) continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					// As in Unity, a collision (not a trigger) needs a body that is not kinematic.
					if (!trigger && (a.body == null || a.body.isKinematic) && (b.body == null || b.body.isKinematic)) continue;
					if (Overlap(a, b)) now[p] = trigger;
				}
			// A pair gets one message per object only when it starts to touch; no OnTriggerStay or
			// OnCollisionStay is sent, while Unity sends these every step the pair keeps touching.
			foreach (var p in now)
				if (!touching.ContainsKey(p.Key)) {
					if (p.Value) {
						p.Key.Key.gameObject.Send("OnTriggerEnter", p.Key.Value);
						p.Key.Value.gameObject.Send("OnTriggerEnter", p.Key.Key);
					} else {
						p.Key.Key.gameObject.Send("OnCollisionEnter", new Collision { collider = p.Key.Value });
						p.Key.Value.gameObject.Send("OnCollisionEnter", new Collision { collider = p.Key.Key });
					}
				}
			var present = new HashSet<Collider>(all.ConvertAll(s => s.collider), ReferenceEqualityComparer.Instance);
			// Trigger pairs that part send nothing, unlike Unity, which calls OnTriggerExit on
			// both objects when a trigger pair separates.
			foreach (var p in touching)
				if (!p.Value && !now.ContainsKey(p.Key) && present.Contains(p.Key.Key) && present.Contains(p.Key.Value)) {
					p.Key.Key.gameObject.Send("OnCollisionExit", new Collision { collider = p.Key.Value });
					p.Key.Value.gameObject.Send("OnCollisionExit", new Collision { collider = p.Key.Key });
				}
			touching = now;
		}

		static bool Overlap(Solid a, Solid b) {
			if (a.radius > 0 && b.radius > 0) return (a.center - b.center).magnitude <= a.radius + b.radius;
			if (a.radius > 0) return SphereBox(a.center, a.radius, b.center, b.half);
			if (b.radius > 0) return SphereBox(b.center, b.radius, a.center, a.half);
			Vector3 d = a.center - b.center, h = a.half + b.half;
			return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y && Mathf.Abs(d.z) <= h.z;
		}
		static bool SphereBox(Vector3 c, float r, Vector3 bc, Vector3 h) {
			Vector3 d = c - bc;
			Vector3 closest = new Vector3(Mathf.Clamp(d.x, -h.x, h.x), Mathf.Clamp(d.y, -h.y, h.y), Mathf.Clamp(d.z, -h.z, h.z));
			return (d - closest).magnitude <= r;
		}
	}
}
