// Stand-in for the engine (UnityEngine): physics on box colliders — Collider, BoxCollider, Rigidbody,
// Collision, ForceMode and Physics (Raycast; Step moves bodies and sends trigger/collision messages).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public abstract class Collider : Component
	{
		internal static readonly List<Collider> all = new List<Collider>();

		public bool enabled = true;
		public bool isTrigger;

		protected Collider()
		{
			all.Add(this);
		}

		// The nearest Rigidbody on this object or its parents.
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// Axis-aligned world box: centre and half extents.
		internal abstract void WorldBox(out Vector3 center, out Vector3 extents);

		// Distance along a ray (unit direction) to where it enters this collider; false if it misses or
		// starts inside.
		internal abstract bool RayHit(Vector3 origin, Vector3 dir, out float distance);

		internal bool Live
		{
			get { return this != null && enabled && gameObject != null && gameObject.activeInHierarchy; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		void Box(out Vector3 wc, out Vector3 half, out Quaternion rot)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			rot = t.rotation;
			wc = t.position + rot * Vector3.Scale(center, s);
			Vector3 h = Vector3.Scale(size, s) * 0.5f;
			half = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
		}

		internal override void WorldBox(out Vector3 wc, out Vector3 extents)
		{
			Vector3 h;
			Quaternion rot;
			Box(out wc, out h, out rot);
			Vector3 ax = rot * Vector3.right, ay = rot * Vector3.up, az = rot * Vector3.forward;
			extents = new Vector3(
				Math.Abs(ax.x) * h.x + Math.Abs(ay.x) * h.y + Math.Abs(az.x) * h.z,
				Math.Abs(ax.y) * h.x + Math.Abs(ay.y) * h.y + Math.Abs(az.y) * h.z,
				Math.Abs(ax.z) * h.x + Math.Abs(ay.z) * h.y + Math.Abs(az.z) * h.z);
		}

		internal override bool RayHit(Vector3 origin, Vector3 dir, out float distance)
		{
			Vector3 wc, h;
			Quaternion rot;
			Box(out wc, out h, out rot);
			Quaternion inv = Quaternion.Inverse(rot);
			Vector3 o = inv * (origin - wc), d = inv * dir;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			int axis = -1;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < -h[i] || o[i] > h[i]) return false;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tMin) { tMin = t1; axis = i; }
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			if (axis < 0 || tMin < 0f) return false;
			distance = tMin;
			return true;
		}
	}

	/// <summary>
	/// Carries no contact data in this stub, unlike Unity's Collision, which gives contact points,
	/// the other collider and relative velocity.
	/// </summary>
	public class Collision
	{
	}

	public class Rigidbody : Component
	{
		internal static readonly List<Rigidbody> all = new List<Rigidbody>();

		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float maxAngularVelocity = 7f;
		public bool isKinematic;

		Vector3 pendingAccel;
		Vector3 pendingAngularAccel;

		public Rigidbody()
		{
			all.Add(this);
		}

		// Unit mass and inertia: Force acts as Acceleration, Impulse as VelocityChange.
		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			Vector3 f = transform.rotation * force;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) pendingAccel += f;
			else velocity += f;
		}

		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			if (isKinematic) return;
			Vector3 w = transform.rotation * torque;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) pendingAngularAccel += w;
			else angularVelocity += w;
			ClampSpin();
		}

		void ClampSpin()
		{
			float m = angularVelocity.magnitude;
			if (m > maxAngularVelocity && m > 0f) angularVelocity = angularVelocity * (maxAngularVelocity / m);
		}

		/// <summary>
		/// Only adds up the pending forces and moves the body. This stub has no gravity and no
		/// drag, unlike Unity, where a body falls under gravity by default and angular drag slows
		/// its spin.
		/// </summary>
		internal void Step(float dt)
		{
			velocity += pendingAccel * dt;
			angularVelocity += pendingAngularAccel * dt;
			pendingAccel = Vector3.zero;
			pendingAngularAccel = Vector3.zero;
			ClampSpin();
			Transform t = transform;
			t.position = t.position + velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0f)
				t.rotation = Quaternion.Normalize(Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * t.rotation);
		}
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Cast(origin, direction, maxDistance, DefaultRaycastLayers, out hit);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(origin, direction, maxDistance, layerMask, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray.origin, ray.direction, float.PositiveInfinity, DefaultRaycastLayers, out hitInfo);
		}

		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f) return false;
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (!c.RayHit(origin, dir, out d) || d > maxDistance) continue;
				if (found && d >= hitInfo.distance) continue;
				found = true;
				hitInfo.collider = c;
				hitInfo.distance = d;
				hitInfo.point = origin + dir * d;
			}
			return found;
		}

		static List<Collider> LiveColliders()
		{
			Collider.all.RemoveAll(c => c == null);
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Collider.all)
				if (c.Live) list.Add(c);
			return list;
		}

		// An overlapping pair from the last step (the same pair either way round).
		sealed class Contact
		{
			public Collider a, b;
			public bool trigger;

			public override bool Equals(object o)
			{
				Contact c = o as Contact;
				return c != null && ((ReferenceEquals(a, c.a) && ReferenceEquals(b, c.b)) || (ReferenceEquals(a, c.b) && ReferenceEquals(b, c.a)));
			}

			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
		}

		static readonly Dictionary<Contact, Contact> contacts = new Dictionary<Contact, Contact>();

		internal static void Step(float dt)
		{
			Rigidbody.all.RemoveAll(r => r == null);
			foreach (Rigidbody rb in Rigidbody.all.ToArray())
			{
				if (rb == null || rb.isKinematic || rb.gameObject == null || !rb.gameObject.activeInHierarchy) continue;
				rb.Step(dt);
			}

			List<Collider> live = LiveColliders();
			int n = live.Count;
			Vector3[] centers = new Vector3[n], extents = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				live[i].WorldBox(out centers[i], out extents[i]);
				bodies[i] = live[i].attachedRigidbody;
			}

			HashSet<Contact> now = new HashSet<Contact>();
			List<Contact> entered = new List<Contact>(), stayed = new List<Contact>();
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					Rigidbody ra = bodies[i], rbb = bodies[j];
					if (ra == null && rbb == null) continue;
					if (ra != null && (object)ra == (object)rbb) continue;
					Vector3 d = centers[i] - centers[j], e = extents[i] + extents[j];
					// The overlap test uses axis-aligned world boxes, so rotated boxes can touch
					// here while Unity, which tests their true shapes, reports no contact.
					// Overlapping solid bodies are never pushed apart, as Unity would push them.
					if (Math.Abs(d.x) > e.x || Math.Abs(d.y) > e.y || Math.Abs(d.z) > e.z) continue;
					Collider a = live[i], b = live[j];
					Contact key = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
					now.Add(key);
					Contact c;
					if (contacts.TryGetValue(key, out c))
					{
						// Only trigger pairs get a stay message, and exits below are sent only for
						// triggers. This stub never sends OnCollisionStay or OnCollisionExit,
						// which Unity sends for solid contacts.
						if (c.trigger) stayed.Add(c);
					}
					else
					{
						contacts[key] = key;
						entered.Add(key);
					}
				}
			}

			List<Contact> exited = new List<Contact>();
			foreach (Contact c in contacts.Keys)
				if (!now.Contains(c)) exited.Add(c);
			foreach (Contact c in exited)
				contacts.Remove(c);

			foreach (Contact c in entered)
			{
				if (c.trigger)
				{
					Send(c.a, "OnTriggerEnter", c.b);
					Send(c.b, "OnTriggerEnter", c.a);
				}
				else
				{
					Send(c.a, "OnCollisionEnter", new Collision());
					Send(c.b, "OnCollisionEnter", new Collision());
				}
			}
			foreach (Contact c in stayed)
			{
				Send(c.a, "OnTriggerStay", c.b);
				Send(c.b, "OnTriggerStay", c.a);
			}
			foreach (Contact c in exited)
			{
				// A collider disabled, deactivated or destroyed while inside leaves no exit, as in Unity.
				if (!c.trigger || !c.a.Live || !c.b.Live) continue;
				Send(c.a, "OnTriggerExit", c.b);
				Send(c.b, "OnTriggerExit", c.a);
			}
		}

		// To the collider's object and, if different, to its body's object; skipped once destroyed or
		// inactive.
		static void Send(Collider self, string message, object arg)
		{
			if (self == null || self.gameObject == null || !self.gameObject.activeInHierarchy) return;
			GameObject go = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != null && rb.gameObject != go)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
