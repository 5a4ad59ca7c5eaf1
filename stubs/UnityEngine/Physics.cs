// Plain stand-in for the Unity engine's physics: bodies keep velocities that forces and drag change,
// and a ray finds sphere colliders. No motion or contact is simulated: example/ types contacts in.
using System;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
		public float mass = 1;
		public float drag;

		public void AddForce(float x, float y, float z)
		{
			velocity = velocity + new Vector3(x, y, z) * (Player.step / mass);
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class PhysicMaterial : Object
	{
		public float bounciness;
	}

	static public class Physics
	{
		/// <summary>
		/// Only objects with a SphereCollider can be hit, as a sphere of that radius around the
		/// object's position, unlike Unity, where a ray tests every kind of collider.
		/// </summary>
		static public bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (GameObject g in Player.scene)
			{
				SphereCollider sphere = g.GetComponent<SphereCollider>();
				if (sphere == null || !g.activeInHierarchy)
					continue;
				Vector3 to = g.transform.position - origin;
				float r2 = sphere.radius * sphere.radius;
				float along = Vector3.Dot(to, d);
				float off2 = Vector3.Dot(to, to) - along * along;
				if (Vector3.Dot(to, to) <= r2 || along < 0 || off2 > r2)
					continue;
				float t = along - (float)Math.Sqrt(r2 - off2);
				if (t < nearest)
				{
					nearest = t;
					hitInfo.point = origin + d * t;
				}
			}
			return nearest < float.MaxValue;
		}
	}
}
