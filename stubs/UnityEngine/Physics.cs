// Stand-in for the Unity engine (a host these machines lack): a plain box physics, rotation
// ignored, written from the game's calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// A collider that is not a box gets a zero-size box at its position in this stub, while
		/// Unity gives each collider type its own shape and size.
		/// </summary>
		public virtual Bounds bounds => new Bounds { center = transform.position };
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				var scale = transform.lossyScale;
				var s = Vector3.Scale(size, scale);
				return new Bounds
				{
					center = transform.position + Vector3.Scale(center, scale),
					extents = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2
				};
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		/// <summary>
		/// The first collider that the body's box would hit moving by direction up to distance:
		/// triggers and the body's own box are passed through.
		/// </summary>
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			var own = collider;
			hitInfo = new RaycastHit();
			if (!own) return false;
			var b = own.bounds;
			return Physics.Cast(new Ray(b.center, direction), out hitInfo, distance, -1, b.extents,
				c => c.gameObject != gameObject && !c.isTrigger);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Gravity is a fixed downward constant here, while Unity's Physics.gravity is a settable
		/// Vector3 with (0, -9.81, 0) as its default.
		/// </summary>
		public const float gravity = -9.81f, skin = 0.01f, friction = 0.6f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) =>
			Raycast(new Ray(origin, direction), out _, distance, -1);
		public static bool Raycast(Ray ray, float distance, LayerMask mask) => Raycast(ray, out _, distance, mask);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) =>
			Cast(ray, out hit, distance, layerMask, Vector3.zero, c => true);

		static List<Collider> Colliders() =>
			Host.objects.Where(o => o).SelectMany(o => o.components.OfType<Collider>()).Where(c => c && c.enabled).ToList();

		static bool Within(float v, float min, float max) => v > min + 1e-3f && v < max - 1e-3f;

		/// <summary>
		/// Casts a box of the given half extents (zero for a ray) along the ray: the nearest box it
		/// enters, skipping the boxes it starts in or only touches.
		/// </summary>
		internal static bool Cast(Ray ray, out RaycastHit hit, float distance, int layerMask, Vector3 half, System.Func<Collider, bool> accept)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !accept(c)) continue;
				var b = c.bounds;
				Vector3 min = b.min - half, max = b.max + half;
				float enter = 0, exit = distance;
				bool inside = true, missed = false;
				for (int i = 0; i < 3 && !missed; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (!Within(o, min[i], max[i])) inside = false;
					if (Mathf.Abs(d) < 1e-6f) { missed = !Within(o, min[i], max[i]); continue; }
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					if (t1 > t2) (t1, t2) = (t2, t1);
					enter = System.Math.Max(enter, t1);
					exit = System.Math.Min(exit, t2);
					missed = enter >= exit;
				}
				if (inside || missed || enter > distance || enter >= hit.distance) continue;
				hit = new RaycastHit { distance = enter, point = ray.origin + ray.direction * enter, collider = c };
			}
			return hit.collider != null;
		}

		static bool Overlap(Bounds a, Bounds b, float margin)
		{
			for (int i = 0; i < 3; i++)
				if (Mathf.Abs(a.center[i] - b.center[i]) > a.extents[i] + b.extents[i] + margin) return false;
			return true;
		}

		/// <summary>One physics step: bodies move and are pushed out of solids, then contacts are reported.</summary>
		internal static void Step(float dt)
		{
			var colliders = Colliders();
			foreach (var body in Host.objects.Where(o => o).Select(o => o.rigidbody).Where(r => r).ToList())
			{
				if (body.useGravity) body.velocity.y += gravity * dt;
				body.transform.position += body.velocity * dt;
				var own = body.collider;
				if (!own || !own.enabled || own.isTrigger) continue;
				foreach (var other in colliders)
				{
					if (other.gameObject == body.gameObject || other.isTrigger) continue;
					Bounds a = own.bounds, b = other.bounds;
					if (!Overlap(a, b, -1e-4f)) continue;
					int axis = 0;
					float best = float.MaxValue, push = 0;
					for (int i = 0; i < 2; i++)
					{
						float dir = a.center[i] >= b.center[i] ? 1 : -1;
						float depth = a.extents[i] + b.extents[i] - Mathf.Abs(a.center[i] - b.center[i]);
						if (depth < best) { best = depth; axis = i; push = dir * depth; }
					}
					var pos = body.transform.position;
					pos[axis] += push;
					body.transform.position = pos;
					if (body.velocity[axis] * push < 0) body.velocity[axis] = 0;
					if (axis == 1 && push > 0)
					{
						float slow = friction * -gravity * dt;
						body.velocity.x = Mathf.Abs(body.velocity.x) <= slow ? 0 : body.velocity.x - Mathf.Sign(body.velocity.x) * slow;
					}
				}
			}
			Report(colliders);
		}

		static void Report(List<Collider> colliders)
		{
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.rigidbody && !b.rigidbody)) continue;
					if (Overlap(a.bounds, b.bounds, skin)) now.Add((a, b));
				}
			foreach (var pair in now)
				Send(pair, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2) Send(pair, "Exit");
			touching = now;
		}

		static void Send((Collider a, Collider b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			// Solid contacts get only Enter and Exit, while Unity also sends OnCollisionStay on
			// every step that two colliders stay in contact; the Collision passed holds only the
			// other collider, with no contact points or relative velocity.
			if (!trigger && phase == "Stay") return;
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
				if (self && other)
					self.gameObject.SendMessage(trigger ? "OnTrigger" + phase : "OnCollision" + phase,
						trigger ? (object)other : new Collision { collider = other });
		}

		internal static void Clear() => touching.Clear();
	}
}
