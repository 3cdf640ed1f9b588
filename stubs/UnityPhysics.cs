// Stand-in for the game engine's physics, plain: colliders are axis-aligned boxes (rotation is
// not applied), rays and sphere casts hit the nearest enabled collider of an active object, trigger
// events pass between overlapping colliders when one side has a body, a character controller stops
// at solid colliders, and a body moves by its velocity (no gravity, no collisions of its own).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		public Rigidbody attachedRigidbody {
			get { for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>()) return t.GetComponent<Rigidbody>(); return null; }
		}
		internal virtual Vector3 Extents { get { return Vector3.one / 2; } }
		internal Vector3 Min (Vector3 at) { return at + center - Extents; }
		internal Vector3 Max (Vector3 at) { return at + center + Extents; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return size / 2; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;
		public void AddForceAtPosition (Vector3 force, Vector3 position) { velocity = velocity + force / mass * Time.deltaTime; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		internal override Vector3 Extents { get { return new Vector3(radius, height / 2, radius); } }

		// Moves one axis at a time, y first, stopping at the solid colliders in the way.
		public void Move (Vector3 motion) {
			Vector3 start = transform.position, pos = start;
			List<Collider> hits = new List<Collider>();
			isGrounded = false;
			foreach (int axis in new[] { 1, 0, 2 }) {
				float d = motion[axis];
				if (d == 0) continue;
				foreach (Collider c in Physics.Solid().Where(c => c.gameObject != gameObject)) {
					Vector3 lo = Min(pos), hi = Max(pos), clo = c.Min(c.transform.position), chi = c.Max(c.transform.position);
					bool across = true;
					for (int o = 0; o < 3; o++) if (o != axis && (hi[o] <= clo[o] || lo[o] >= chi[o])) across = false;
					if (!across) continue;
					// A collider is in the way when this one's centre is on the near side of it; one it has
					// grown into (standing up from a crouch) pushes it back out.
					float mid = (lo[axis] + hi[axis]) / 2;
					if (d > 0 && mid <= clo[axis] && hi[axis] + d > clo[axis]) { d = clo[axis] - hi[axis]; hits.Add(c); }
					if (d < 0 && mid >= chi[axis] && lo[axis] + d < chi[axis]) { d = chi[axis] - lo[axis]; hits.Add(c); if (axis == 1) isGrounded = true; }
				}
				pos[axis] += d;
			}
			transform.position = pos;
			velocity = (pos - start) / Time.deltaTime;
			foreach (Collider c in hits.Distinct())
				Host.SendAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, moveDirection = motion.normalized });
		}
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static IEnumerable<Collider> All () { return Host.Scene().SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled).ToArray(); }
		internal static IEnumerable<Collider> Solid () { return All().Where(c => !c.isTrigger); }

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) { return Cast(ray, 0, distance, out hitInfo); }
		public static bool SphereCast (Ray ray, float radius, float distance) { RaycastHit h; return Cast(ray, radius, distance, out h); }

		// The slab test against each box grown by the radius; a box that holds the origin is not hit.
		static bool Cast (Ray ray, float radius, float distance, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			foreach (Collider c in All()) {
				Vector3 lo = c.Min(c.transform.position) - Vector3.one * radius, hi = c.Max(c.transform.position) + Vector3.one * radius;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int face = 0;
				for (int a = 0; a < 3; a++) {
					if (ray.direction[a] == 0) { if (ray.origin[a] < lo[a] || ray.origin[a] > hi[a]) far = -1; continue; }
					float t1 = (lo[a] - ray.origin[a]) / ray.direction[a], t2 = (hi[a] - ray.origin[a]) / ray.direction[a];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; face = a; }
					if (t2 < far) far = t2;
				}
				if (near < 0 || near > far || near > distance || near >= hitInfo.distance) continue;
				Vector3 normal = Vector3.zero;
				normal[face] = ray.direction[face] > 0 ? -1 : 1;
				hitInfo = new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near), normal = normal };
			}
			return hitInfo.collider != null;
		}

		static bool Overlap (Collider a, Collider b) {
			Vector3 alo = a.Min(a.transform.position), ahi = a.Max(a.transform.position), blo = b.Min(b.transform.position), bhi = b.Max(b.transform.position);
			for (int i = 0; i < 3; i++) if (ahi[i] < blo[i] || alo[i] > bhi[i]) return false;
			return true;
		}
		static bool Body (Collider c) { return c is CharacterController || c.attachedRigidbody != null; }

		// Bodies move by their velocity; then each trigger pair that overlaps is told so, both sides.
		internal static void Step () {
			foreach (Rigidbody r in Host.Scene().SelectMany(g => g.comps.OfType<Rigidbody>()).ToArray())
				if (!r.isKinematic) r.transform.position += r.velocity * Time.deltaTime;
			Collider[] all = All().ToArray();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && (Body(all[i]) || Body(all[j])) && all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
						now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
			foreach (KeyValuePair<Collider, Collider> p in now) Tell(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> p in touching) if (!now.Contains(p) && p.Key && p.Value) Tell(p, "OnTriggerExit");
			touching = now;
		}
		static void Tell (KeyValuePair<Collider, Collider> p, string message) {
			if (p.Key && p.Value) Host.SendAll(p.Key.gameObject, message, p.Value);
			if (p.Key && p.Value) Host.SendAll(p.Value.gameObject, message, p.Key);
		}
	}
}
