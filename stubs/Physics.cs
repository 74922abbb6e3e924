// Stand-in for the Unity 4 engine's physics: colliders, rigidbodies and ray casts against box
// colliders. Nothing is simulated: the host moves bodies, sets wheel rpm and hands collisions over.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.rigidbody != null)
						return t.rigidbody;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>Distance along the ray to the box's surface; false where the ray misses it or starts inside.</summary>
		internal bool Raycast (Ray ray, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint (ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint (ray.origin + ray.direction) - transform.InverseTransformPoint (ray.origin);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			for (int axis = 0; axis < 3; axis++) {
				if (Math.Abs (ds [axis]) < 1e-9f) {
					if (Math.Abs (os [axis]) > half [axis]) {
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (-half [axis] - os [axis]) / ds [axis], t2 = (half [axis] - os [axis]) / ds [axis];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
		public Collider otherCollider;
	}

	/// <summary>What a host hands to OnCollisionEnter: the other object and one contact point.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		public Collision (Collider thisCollider, Collider otherCollider)
		{
			gameObject = otherCollider.gameObject;
			contacts = new[] { new ContactPoint { thisCollider = thisCollider, otherCollider = otherCollider } };
		}
	}

	public static class Physics
	{
		/// <summary>The nearest box collider of an active object that the ray enters within its length.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit ();
			foreach (GameObject obj in Engine.scene.ToArray ()) {
				if (!obj.activeInHierarchy)
					continue;
				foreach (Component component in obj.components) {
					BoxCollider box = component as BoxCollider;
					float distance;
					if (box != null && box.Raycast (ray, out distance) && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
						hitInfo = new RaycastHit { collider = box, distance = distance, point = ray.GetPoint (distance) };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance);
		}
	}
}
