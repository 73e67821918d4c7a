// Stand-in for Unity's physics (UnityEngine): colliders are boxes, axis-aligned in their object's
// local units; raycasts, sphere overlaps, rigidbody motion on fixed steps, and the trigger and
// collision messages sent when colliders come to overlap or part; a character controller's fall
// stops on top of a solid collider. No forces between bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>
		/// Every collider here is a box of this center and size. In Unity only BoxCollider has
		/// these fields, and other colliders have their own shapes.
		/// </summary>
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal bool Live { get { return enabled && !destroyed && gameObject.Live; } }

		internal void WorldBounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				var corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				var p = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class CharacterController : Collider
	{
		float fallSpeed;
		bool grounded;
		public bool isGrounded { get { return grounded; } }
		public CharacterController() { size = new Vector3(1, 2, 1); }
		/// <summary>Moves by the vector given; a fall stops on top of the highest solid collider that it passes into.</summary>
		public void Move(Vector3 motion)
		{
			// Unity's Move slides the capsule against colliders in every direction and returns
			// collision flags. Here only a downward move is stopped, and sideways or upward moves
			// pass through solid colliders.
			transform.position += motion;
			grounded = false;
			if (motion.y >= 0) return;
			WorldBounds(out Vector3 min, out Vector3 max);
			float before = min.y - motion.y, top = float.NegativeInfinity;
			foreach (var c in Physics.Colliders())
			{
				if (c.isTrigger || c.gameObject == gameObject) continue;
				c.WorldBounds(out Vector3 cmin, out Vector3 cmax);
				if (min.x < cmax.x && max.x > cmin.x && min.z < cmax.z && max.z > cmin.z && cmax.y <= before + 1e-3f && cmax.y > min.y) top = Math.Max(top, cmax.y);
			}
			grounded = top > float.NegativeInfinity;
			if (grounded) transform.position += Vector3.up * (top - min.y);
		}
		/// <summary>Moves at the given speed per second on the ground plane, falling under gravity until it lands.</summary>
		public bool SimpleMove(Vector3 speed)
		{
			fallSpeed += Physics.gravity.y * Time.deltaTime;
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime + Vector3.up * fallSpeed * Time.deltaTime);
			if (grounded) fallSpeed = 0;
			return grounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 force;
		/// <summary>
		/// Force is added to velocity as if mass were 1, and Step adds no gravity. Unity divides by
		/// mass and applies gravity to bodies that use it.
		/// </summary>
		public void AddForce(Vector3 f) { force += f; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());
		static readonly Dictionary<KeyValuePair<Collider, Collider>, bool> touching = new Dictionary<KeyValuePair<Collider, Collider>, bool>(new PairComparer());

		class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>>
		{
			public bool Equals(KeyValuePair<Collider, Collider> a, KeyValuePair<Collider, Collider> b)
			{
				return ReferenceEquals(a.Key, b.Key) && ReferenceEquals(a.Value, b.Value) || ReferenceEquals(a.Key, b.Value) && ReferenceEquals(a.Value, b.Key);
			}
			public int GetHashCode(KeyValuePair<Collider, Collider> p) { return p.Key.GetHashCode() ^ p.Value.GetHashCode(); }
		}

		internal static List<Collider> Colliders()
		{
			return Engine.objects.Where(o => o.Live).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.Live).ToList();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2)); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
		/// <summary>The nearest hit; a collider that the ray starts inside is not hit, as in Unity.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float best = maxDistance;
			bool found = false;
			// Every layer is tested here; Unity's overload without a layer mask skips the Ignore
			// Raycast layer.
			foreach (var c in Colliders())
			{
				if (!Cast(c, origin, direction, out float dist) || dist > best) continue;
				best = dist;
				found = true;
				hitInfo = new RaycastHit { collider = c };
			}
			return found;
		}

		static bool Cast(Collider c, Vector3 origin, Vector3 dir, out float dist)
		{
			dist = 0;
			var t = c.transform;
			Vector3 o = t.InverseTransformPoint(origin) - c.center;
			Vector3 d = t.InverseTransformPoint(origin + dir) - c.center - o;
			Vector3 half = c.size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
				tmin = Math.Max(tmin, near);
				tmax = Math.Min(tmax, far);
			}
			if (tmin > tmax || tmin < 0) return false;
			dist = tmin;
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			var list = new List<Collider>();
			foreach (var c in Colliders())
			{
				if ((1 << c.gameObject.layer & layerMask) == 0) continue;
				Vector3 local = c.transform.InverseTransformPoint(position) - c.center, half = c.size * 0.5f;
				var closest = new Vector3(Mathf.Clamp(local.x, -half.x, half.x), Mathf.Clamp(local.y, -half.y, half.y), Mathf.Clamp(local.z, -half.z, half.z));
				if (Vector3.Distance(c.transform.TransformPoint(closest + c.center), position) <= radius) list.Add(c);
			}
			return list.ToArray();
		}

		internal static void Clear() { ignored.Clear(); touching.Clear(); }

		/// <summary>One fixed step: bodies move by their velocity, then overlaps begin or end.</summary>
		internal static void Step(float dt)
		{
			foreach (var o in Engine.objects.Where(o => o.Live).ToList())
				foreach (var body in o.GetComponents<Rigidbody>())
				{
					if (body.isKinematic) { body.force = Vector3.zero; continue; }
					body.velocity += body.force * dt;
					body.force = Vector3.zero;
					o.transform.position += body.velocity * dt;
				}
			var all = Colliders();
			var seen = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());
			var mins = new Vector3[all.Count];
			var maxs = new Vector3[all.Count];
			for (int i = 0; i < all.Count; i++) all[i].WorldBounds(out mins[i], out maxs[i]);
			// Unlike Unity, overlapping solids are not pushed apart and no Stay messages are sent.
			// A kinematic body touching a static collider still gets OnCollision messages here,
			// which Unity does not send.
			for (int i = 0; i < all.Count; i++)
			{
				var a = all[i];
				var body = a.attachedRigidbody;
				if (!(a is CharacterController) && body == null) continue;
				Vector3 amin = mins[i], amax = maxs[i];
				for (int j = 0; j < all.Count; j++)
				{
					var b = all[j];
					if (ReferenceEquals(a, b) || b.gameObject == a.gameObject) continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					if (seen.Contains(pair) || ignored.Contains(pair)) continue;
					if (body != null && ReferenceEquals(body, b.attachedRigidbody)) continue;
					seen.Add(pair);
					Vector3 bmin = mins[j], bmax = maxs[j];
					bool overlap = amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
					bool was = touching.TryGetValue(pair, out bool trigger);
					if (overlap && !was)
					{
						trigger = a.isTrigger || b.isTrigger;
						touching[pair] = trigger;
						var point = (Vector3.Max(amin, bmin) + Vector3.Min(amax, bmax)) * 0.5f;
						Contact(a, b, trigger, "Enter", point);
						Contact(b, a, trigger, "Enter", point);
					}
					else if (!overlap && was)
					{
						touching.Remove(pair);
						// Unlike Unity, a trigger pair that parts sends no OnTriggerExit here.
						if (!trigger) { Contact(a, b, false, "Exit", a.transform.position); Contact(b, a, false, "Exit", b.transform.position); }
					}
				}
			}
			foreach (var pair in touching.Keys.Where(p => !p.Key.Live || !p.Value.Live).ToList()) touching.Remove(pair);
		}

		static void Contact(Collider self, Collider other, bool trigger, string phase, Vector3 point)
		{
			object arg = other;
			if (!trigger)
			{
				var normal = (self.transform.position - other.transform.position).normalized;
				if (normal == Vector3.zero) normal = Vector3.up;
				arg = new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			var targets = new List<GameObject> { self.gameObject };
			var body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
			foreach (var go in targets)
				foreach (var b in go.GetComponents<MonoBehaviour>())
					if (!b.destroyed) Engine.Send(b, message, arg, true);
		}
	}
}
