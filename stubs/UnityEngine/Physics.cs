// Stand-in for the Unity engine (not Unity's code): the camera, clicks cast into the level, and a
// plain 2D physics step (gravity, landing on colliders, trigger entries).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera of size 5 on the 1280 x 720 screen: 72 px a unit.</summary>
	public class Camera : Behaviour
	{
		const float pixelsPerUnit = 72;

		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera; this takes the first active
		/// object with that tag, so it gives null when that object has no Camera.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 point)
		{
			var at = transform.position;
			return new Ray(new Vector3(at.x + (point.x - Screen.width / 2f) / pixelsPerUnit, at.y + (point.y - Screen.height / 2f) / pixelsPerUnit, at.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			var at = transform.position;
			return new Vector3((point.x - at.x) * pixelsPerUnit + Screen.width / 2f, (point.y - at.y) * pixelsPerUnit + Screen.height / 2f, point.z - at.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>A box of the given size on x and y around its object's position.</summary>
	public class Collider : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector2 force) => velocity = velocity + force / mass * Engine.frameTime;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active Collider in front of the ray whose box holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit
			{
				collider = Engine.Active().SelectMany(o => o.components.OfType<Collider>())
					.Where(c => c.transform.position.z >= ray.origin.z && Holds(c.transform.position, c.size, ray.origin))
					.OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
			return hit.collider;
		}

		static bool Holds(Vector3 centre, Vector2 size, Vector3 point) =>
			Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
	}

	public static class Physics2D
	{
		const float gravity = -9.81f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>An active Collider2D on a layer in the mask within radius of the point, else null.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, point) <= radius);

		static float Distance(Collider2D box, Vector2 point)
		{
			var centre = box.transform.position;
			float dx = Math.Max(0, Math.Abs(point.x - centre.x) - box.size.x / 2);
			float dy = Math.Max(0, Math.Abs(point.y - centre.y) - box.size.y / 2);
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		static List<Collider2D> Colliders() => Engine.Active().SelectMany(o => o.components.OfType<Collider2D>()).ToList();

		internal static void Step()
		{
			var colliders = Colliders();
			// Kinematic bodies stay where they are here; in Unity they still move by their
			// velocity, only without gravity or forces.
			foreach (var body in Engine.Active().Select(o => o.rigidbody2D).Where(b => b != null && !b.isKinematic).ToList())
			{
				body.velocity.y += gravity * Engine.frameTime;
				var from = body.transform.position;
				var to = new Vector3(from.x + body.velocity.x * Engine.frameTime, from.y + body.velocity.y * Engine.frameTime, from.z);
				var own = body.GetComponent<Collider2D>();
				var half = own ? own.size / 2 : new Vector2(0, 0);
				// Only landing from above is handled: solid colliders never block from the sides
				// or below, and no OnCollisionEnter2D is sent, unlike Unity.
				foreach (var ground in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject && body.velocity.y < 0))
				{
					var centre = ground.transform.position;
					float top = centre.y + ground.size.y / 2;
					if (from.y - half.y >= top - 0.001f && to.y - half.y < top && Math.Abs(to.x - centre.x) < half.x + ground.size.x / 2)
					{
						to.y = top + half.y;
						body.velocity.y = 0;
					}
				}
				body.transform.position = to;
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody2D || b.rigidbody2D) && a.gameObject != b.gameObject && a.Overlaps(b))
						now.Add((a, b));
				}
			// Only entries are reported; Unity would also send OnTriggerStay2D and
			// OnTriggerExit2D.
			var entered = now.Where(pair => !touching.Contains(pair)).ToList();
			touching = now;
			foreach (var (a, b) in entered)
			{
				Send(a.gameObject, b);
				Send(b.gameObject, a);
			}
		}

		static void Send(GameObject target, Collider2D other)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, "OnTriggerEnter2D", other);
		}
	}
}
