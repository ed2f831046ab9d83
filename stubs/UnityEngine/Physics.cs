// Stand-in for the Unity engine: box colliders, rigidbodies and the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Reduces physics to box overlap: each step builds world-space boxes for live colliders, tests
	/// those under a Rigidbody against all others, and sends enter messages for pairs that were not
	/// touching in the step before.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Vector3 center { get; set; }

		/// <summary>The box this collider takes up, in its own axes.</summary>
		internal virtual Vector3 BoxSize { get { return Vector3.zero; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
	}

	/// <summary>Taken as its bounding box.</summary>
	public class CapsuleCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override Vector3 BoxSize
		{
			get
			{
				float d = 2 * radius, h = Math.Max(height, d);
				return new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d);
			}
		}
	}

	/// <summary>Taken as its bounding box.</summary>
	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal override Vector3 BoxSize { get { return Vector3.one * (2 * radius); } }
	}

	/// <summary>
	/// Holds no state and moves nothing here, whereas a Unity Rigidbody simulates velocity and
	/// gravity.
	/// </summary>
	public class Rigidbody : Component { }

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	/// <summary>
	/// Overlap of oriented boxes in world space. Messages go only to pairs in which one side carries a
	/// Rigidbody, once when they start to overlap.
	/// </summary>
	internal static class Physics
	{
		static HashSet<long> contacts = new HashSet<long>();

		class Box
		{
			public Collider collider;
			public Rigidbody body;
			public Vector3 center, min, max;
			public Vector3[] axes;
			public float[] half;
		}

		internal static void Clear() { contacts.Clear(); }

		static Box Bounds(Collider c)
		{
			Transform t = c.transform;
			Quaternion r = t.rotation;
			Vector3 s = Vector3.Scale(t.lossyScale, c.BoxSize);
			Box b = new Box { collider = c, body = c.attachedRigidbody, center = t.TransformPoint(c.center) };
			b.axes = new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
			b.half = new[] { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2 };
			Vector3 ext = Vector3.zero;
			for (int i = 0; i < 3; i++)
				ext += new Vector3(Math.Abs(b.axes[i].x), Math.Abs(b.axes[i].y), Math.Abs(b.axes[i].z)) * b.half[i];
			b.min = b.center - ext;
			b.max = b.center + ext;
			return b;
		}

		internal static void Step()
		{
			List<Box> boxes = new List<Box>(), moving = new List<Box>();
			foreach (Collider c in Engine.colliders)
				if (c.enabled && !c.IsDestroyed && c.owner.activeInHierarchy) {
					Box b = Bounds(c);
					boxes.Add(b);
					if (b.body != null) moving.Add(b);
				}
			HashSet<long> now = new HashSet<long>();
			List<Box[]> entered = new List<Box[]>();
			foreach (Box a in moving)
				foreach (Box b in boxes) {
					if (a == b || a.body == b.body) continue;
					long key = Key(a.collider, b.collider);
					if (now.Contains(key) || !Overlap(a, b)) continue;
					now.Add(key);
					if (!contacts.Contains(key)) entered.Add(new[] { a, b });
				}
			// Pairs dropped from the set get no message, whereas Unity also sends OnTriggerExit,
			// OnCollisionExit and the Stay messages.
			contacts = now;
			foreach (Box[] pair in entered) {
				Collider a = pair[0].collider, b = pair[1].collider;
				if (a.isTrigger || b.isTrigger) {
					Engine.SendToObject(a.owner, "OnTriggerEnter", b);
					Engine.SendToObject(b.owner, "OnTriggerEnter", a);
				} else {
					Engine.SendToObject(a.owner, "OnCollisionEnter", new Collision { collider = b });
					Engine.SendToObject(b.owner, "OnCollisionEnter", new Collision { collider = a });
				}
			}
		}

		static long Key(Collider a, Collider b)
		{
			return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
		}

		/// <summary>The separating axis test for two oriented boxes.</summary>
		static bool Overlap(Box a, Box b)
		{
			if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y || a.max.z < b.min.z || b.max.z < a.min.z)
				return false;
			float[,] r = new float[3, 3], abs = new float[3, 3];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++) {
					r[i, j] = Vector3.Dot(a.axes[i], b.axes[j]);
					abs[i, j] = Math.Abs(r[i, j]) + 1e-6f;
				}
			Vector3 d = b.center - a.center;
			float[] t = { Vector3.Dot(d, a.axes[0]), Vector3.Dot(d, a.axes[1]), Vector3.Dot(d, a.axes[2]) };
			float[] ha = a.half, hb = b.half;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(t[i]) > ha[i] + hb[0] * abs[i, 0] + hb[1] * abs[i, 1] + hb[2] * abs[i, 2]) return false;
			for (int j = 0; j < 3; j++)
				if (Math.Abs(t[0] * r[0, j] + t[1] * r[1, j] + t[2] * r[2, j]) > ha[0] * abs[0, j] + ha[1] * abs[1, j] + ha[2] * abs[2, j] + hb[j]) return false;
			for (int i = 0; i < 3; i++) {
				int i1 = (i + 1) % 3, i2 = (i + 2) % 3;
				for (int j = 0; j < 3; j++) {
					int j1 = (j + 1) % 3, j2 = (j + 2) % 3;
					float ra = ha[i1] * abs[i2, j] + ha[i2] * abs[i1, j];
					float rb = hb[j1] * abs[i, j2] + hb[j2] * abs[i, j1];
					if (Math.Abs(t[i2] * r[i1, j] - t[i1] * r[i2, j]) > ra + rb) return false;
				}
			}
			return true;
		}
	}
}
