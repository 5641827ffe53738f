// Plain stand-in for the Unity engine's physics: sphere colliders, bodies moved by velocity and
// gravity each fixed step, trigger callbacks between overlapping colliders, and sphere sweeps.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A sphere of the given radius at the object's position.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;

		internal bool overlaps(Collider other)
		{
			float reach = radius + other.radius;
			return (transform.position - other.transform.position).magnitude <= reach;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;

		public Quaternion rotation
		{
			get { return transform.rotation; }
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}

		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + transform.rotation * force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;

		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static List<Collider> colliders()
		{
			var list = new List<Collider>();
			foreach (Collider col in EngineHost.activeComponents<Collider>())
				if (col.enabled)
					list.Add(col);
			return list;
		}

		/// <summary>
		/// Every collider that a sphere of this radius touches when swept from origin along
		/// direction without end.
		/// </summary>
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction)
		{
			Vector3 dir = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in colliders())
			{
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot(toCenter, dir);
				Vector3 nearest = along > 0 ? origin + dir * along : origin;
				if ((c.transform.position - nearest).magnitude <= radius + c.radius)
					hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}

		internal static void step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in EngineHost.liveObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null && !rb.isKinematic)
				{
					if (rb.useGravity)
						rb.velocity = rb.velocity + gravity * dt;
					go.transform.position = go.transform.position + rb.velocity * dt;
				}
				Rigidbody2D rb2 = go.GetComponent<Rigidbody2D>();
				if (rb2 != null)
				{
					rb2.velocity = rb2.velocity + (Vector2)(gravity * (rb2.gravityScale * dt));
					go.transform.position = go.transform.position + (Vector3)(rb2.velocity * dt);
				}
			}

			List<Collider> list = colliders();
			for (int i = 0; i < list.Count; i++)
				for (int j = i + 1; j < list.Count; j++)
				{
					Collider a = list[i];
					Collider b = list[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.overlaps(b))
					{
						triggerStay(a, b);
						triggerStay(b, a);
					}
				}
		}

		static void triggerStay(Collider self, Collider other)
		{
			if (self.destroyed || other.destroyed)
				return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && m.awoken)
					m.send("OnTriggerStay", other);
		}
	}
}
