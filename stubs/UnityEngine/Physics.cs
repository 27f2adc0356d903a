// Stand-in for the Unity engine, written for this project: plain physics of boxes with no
// rotation. Bodies move by their velocity; triggers report entries, solid boxes push the moving
// body out along the shallowest axis and report the contact.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		VelocityChange
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Min
		{
			get { return transform.position + center - size * 0.5f; }
		}

		internal Vector3 Max
		{
			get { return transform.position + center + size * 0.5f; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;

		public Vector3 position
		{
			get { return transform.position; }
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += mode == ForceMode.VelocityChange ? force : force / mass * Time.deltaTime;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			return layerName == "Ground" ? 8 : layerName == "Default" ? 0 : -1;
		}
	}

	public static class Physics
	{
		private static readonly Vector3 s_gravity = new Vector3(0, -9.81f, 0);
		private const float Touch = 0.001f;
		private static HashSet<KeyValuePair<BoxCollider, BoxCollider>> s_pairs = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		internal static void Reset()
		{
			s_pairs.Clear();
		}

		private static List<T> Live<T>()
		{
			List<T> live = new List<T>();
			foreach (GameObject go in Engine.s_objects)
			{
				if (go.m_live && !go.m_destroyed)
				{
					live.AddRange(go.GetComponents<T>());
				}
			}
			return live;
		}

		private static Collision Hit(GameObject other, Vector3 point)
		{
			Collision collision = new Collision();
			collision.gameObject = other;
			collision.contacts = new ContactPoint[] { new ContactPoint { point = point } };
			return collision;
		}

		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<BoxCollider> colliders = Live<BoxCollider>();
			List<Rigidbody> bodies = Live<Rigidbody>();
			foreach (Rigidbody body in bodies)
			{
				if (body.useGravity)
				{
					body.velocity += s_gravity * dt;
				}
				body.transform.position += body.velocity * dt;
			}
			HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
			List<Rigidbody> done = new List<Rigidbody>();
			foreach (Rigidbody body in bodies)
			{
				done.Add(body);
				BoxCollider mine = body.GetComponent<BoxCollider>();
				if (mine == null)
				{
					continue;
				}
				foreach (BoxCollider other in colliders)
				{
					// A box switched off by an earlier message of this step takes no further part.
					Rigidbody otherBody = other.GetComponent<Rigidbody>();
					if (other.gameObject == body.gameObject || (otherBody != null && done.Contains(otherBody)) || !mine.gameObject.m_live || !other.gameObject.m_live)
					{
						continue;
					}
					Collide(body, mine, other, touching);
				}
			}
			foreach (KeyValuePair<BoxCollider, BoxCollider> pair in s_pairs)
			{
				if (!touching.Contains(pair) && !pair.Key.isTrigger && !pair.Value.isTrigger && pair.Key != null && pair.Value != null)
				{
					Engine.SendAll(pair.Key.gameObject, "OnCollisionExit", Hit(pair.Value.gameObject, pair.Key.transform.position));
					Engine.SendAll(pair.Value.gameObject, "OnCollisionExit", Hit(pair.Key.gameObject, pair.Key.transform.position));
				}
			}
			s_pairs = touching;
		}

		private static void Collide(Rigidbody body, BoxCollider mine, BoxCollider other, HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching)
		{
			Vector3 aMin = mine.Min, aMax = mine.Max, bMin = other.Min, bMax = other.Max;
			int axis = 0;
			Vector3 depth = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				depth[i] = Mathf.Min(aMax[i], bMax[i]) - Mathf.Max(aMin[i], bMin[i]);
				if (depth[i] < depth[axis])
				{
					axis = i;
				}
			}
			KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider>(mine, other);
			bool trigger = mine.isTrigger || other.isTrigger;
			if (depth[axis] <= (trigger ? 0 : -Touch))
			{
				return;
			}
			touching.Add(pair);
			bool entered = !s_pairs.Contains(pair);
			if (trigger)
			{
				if (entered)
				{
					Engine.SendAll(body.gameObject, "OnTriggerEnter", other);
					Engine.SendAll(other.gameObject, "OnTriggerEnter", mine);
				}
				return;
			}
			// Pushed out along the shallowest axis, away from the other box's centre.
			bool below = aMin[axis] + aMax[axis] < bMin[axis] + bMax[axis];
			if (depth[axis] > 0)
			{
				Vector3 move = Vector3.zero;
				move[axis] = below ? -depth[axis] : depth[axis];
				body.transform.position += move;
				Vector3 velocity = body.velocity;
				velocity[axis] = 0;
				body.velocity = velocity;
			}
			Vector3 point = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				point[i] = (Mathf.Max(aMin[i], bMin[i]) + Mathf.Min(aMax[i], bMax[i])) / 2;
			}
			point[axis] = below ? bMin[axis] : bMax[axis];
			string message = entered ? "OnCollisionEnter" : "OnCollisionStay";
			Engine.SendAll(body.gameObject, message, Hit(other.gameObject, point));
			Engine.SendAll(other.gameObject, message, Hit(body.gameObject, point));
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, -1);
		}

		// The nearest box along the ray whose layer is in the mask; a box that holds the origin
		// is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Live<BoxCollider>())
			{
				Vector3 min = box.Min, max = box.Max;
				if ((layerMask & (1 << box.gameObject.layer)) == 0 || (origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y && origin.z >= min.z && origin.z <= max.z))
				{
					continue;
				}
				float enter = 0, exit = float.MaxValue;
				for (int i = 0; i < 3 && enter <= exit; i++)
				{
					if (dir[i] == 0)
					{
						exit = origin[i] < min[i] || origin[i] > max[i] ? -1 : exit;
						continue;
					}
					float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
					enter = Mathf.Max(enter, Mathf.Min(t1, t2));
					exit = Mathf.Min(exit, Mathf.Max(t1, t2));
				}
				if (enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.point = origin + dir * enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
