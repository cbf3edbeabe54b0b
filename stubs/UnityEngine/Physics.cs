// The engine's stand-in (Unity is not here): box colliders, triggers, mouse clicks, raycasts and movement.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box of size, centred on the transform's position
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		/// <summary>
		/// The box ignores the transform's rotation and scale, unlike a Unity BoxCollider, whose
		/// box follows both.
		/// </summary>
		float Low(int i) { return transform.position[i] - size[i] / 2; }
		float High(int i) { return transform.position[i] + size[i] / 2; }

		internal bool Overlaps(Collider other)
		{
			for (int i = 0; i < 3; i++)
				if (Low(i) >= other.High(i) || other.Low(i) >= High(i)) return false;
			return true;
		}

		// Distance along the ray to the box; a box that holds the origin is not hit
		internal bool Hit(Vector3 origin, Vector3 direction, out float near)
		{
			float far = float.PositiveInfinity;
			bool inside = true;
			near = 0;
			for (int i = 0; i < 3; i++)
			{
				bool within = origin[i] >= Low(i) && origin[i] <= High(i);
				inside &= within;
				if (Math.Abs(direction[i]) < 1e-8f)
				{
					if (!within) return false;
					continue;
				}
				float a = (Low(i) - origin[i]) / direction[i], b = (High(i) - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return !inside && near <= far;
		}
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Grounded here means only y at or below 0, and Move below checks against no collider,
		/// unlike Unity, where the controller collides with colliders and reports ground contact.
		/// </summary>
		public bool isGrounded { get { return transform.position.y <= 0; } }

		// Moves, and stops at the ground (y = 0)
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool updatePosition = true, updateRotation = true;
		public Vector3 velocity;
		Vector3 target;
		bool hasPath;

		public Vector3 destination { get { return hasPath ? target : transform.position; } set { SetDestination(value); } }

		public float remainingDistance { get { return Flat(destination - transform.position).magnitude; } }

		/// <summary>
		/// Always returns true and leads to a straight walk at constant speed, unlike Unity, which
		/// plans a path over a baked NavMesh and accelerates.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasPath = true;
			return true;
		}

		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

		// Walks the ground (x, z) towards the destination at speed
		internal void Step()
		{
			Vector3 way = Flat(destination - transform.position);
			velocity = Vector3.zero;
			if (!updatePosition || way.magnitude < 1e-4f) return;
			velocity = way.normalized * speed;
			transform.position += way.normalized * Math.Min(speed * Time.deltaTime, way.magnitude);
			if (updateRotation) transform.rotation = Quaternion.LookRotation(way);
		}
	}

	public static class Physics
	{
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();
		static GameObject pressed;

		internal static void Clear()
		{
			touching.Clear();
			pressed = null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box hit; boxes on layer 2 (Ignore Raycast) are not
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float t;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c.gameObject.layer != 2 && c.Hit(origin, d, out t) && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
			return hitInfo.collider != null;
		}

		// One physics step: agents move, triggers meet and part, the mouse presses what it is over
		internal static void Step()
		{
			foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>()) agent.Step();

			Collider[] all = Object.FindObjectsOfType<Collider>();
			List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
						now.Add(new KeyValuePair<Collider, Collider>(all[i], all[j]));
			foreach (KeyValuePair<Collider, Collider> pair in now)
				Tell(touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair);
			foreach (KeyValuePair<Collider, Collider> pair in touching.Except(now).ToArray())
				if (pair.Key != null && pair.Value != null) Tell("OnTriggerExit", pair);
			touching = now;

			RaycastHit hit;
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				pressed = hit.collider.gameObject;
				pressed.Call("OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				pressed.Call("OnMouseUp");
				pressed = null;
			}
		}

		static void Tell(string message, KeyValuePair<Collider, Collider> pair)
		{
			pair.Key.gameObject.Call(message, pair.Value);
			pair.Value.gameObject.Call(message, pair.Key);
		}
	}
}
