// Stand-in of the Unity 4 engine (UnityEngine): plain physics (no solver, no gravity, no collision response) and cameras.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Moves by its velocity each fixed step, except along frozen axes.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
	}

	/// <summary>A box: its bounds come from its position, a size and the scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	/// <summary>Values only.</summary>
	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float steerAngle;
	}

	public static class Physics
	{
		static List<Collider> Boxes() { return Engine.SceneComponents(c => c is Collider && !(c is WheelCollider) && ((Collider)c).enabled && c.gameObject.activeInHierarchy).ConvertAll(c => (Collider)c); }

		internal static void Step(float dt)
		{
			foreach (Component c in Engine.SceneComponents(c => c is Rigidbody && c.gameObject.activeInHierarchy))
			{
				Rigidbody rb = (Rigidbody)c;
				Vector3 v = rb.velocity * dt;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				rb.transform.position = rb.transform.position + v;
			}
			List<Collider> boxes = Boxes();
			HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in boxes)
				if (trigger.isTrigger)
					foreach (Collider other in boxes)
						if (!other.isTrigger && other.transform.root != trigger.transform.root && trigger && other && trigger.bounds.Intersects(other.bounds))
						{
							current.Add((trigger, other));
							Engine.SendTrigger(trigger, other);
						}
			// Pairs no longer touching are dropped with no OnTriggerExit, which Unity would send.
			Engine.EndContacts(current);
		}

		/// <summary>The nearest collider box on the mask's layers.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider box in Boxes())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Bounds b = box.bounds;
				// near starts at 0, so a ray whose origin lies inside a box hits it at distance 0;
				// Unity's Raycast does not report a collider the ray starts inside.
				double near = 0, far = distance;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					double t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { distance = (float)near, point = origin + d * (float)near, collider = box };
			}
			return hit.collider != null;
		}
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public int eventMask = -1;
		public float nearClipPlane = 0.3f;
		public float orthographicSize = 1;

		/// <summary>The camera of the object named "MainCamera".</summary>
		public static Camera main { get { GameObject go = GameObject.Find("MainCamera"); return go ? go.camera : null; } }

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (s.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + s.z);
		}
	}
}
