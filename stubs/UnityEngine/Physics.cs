// Stand-in for the Unity engine: physics components as plain state (no simulation) and a ray test against box colliders.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
	}

	/// <summary>Plain state: whoever plays the physics sets velocity and sleep.</summary>
	public sealed class Rigidbody : Component
	{
		bool sleeping;
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>The sum of the relative torques added.</summary>
		public Vector3 relativeTorque { get; set; }
		public bool IsSleeping() { return sleeping; }
		public void Sleep() { sleeping = true; }
		public void AddRelativeTorque(Vector3 torque) { relativeTorque = relativeTorque + torque; sleeping = false; }
	}

	public sealed class ConstantForce : Behaviour
	{
		public Vector3 relativeForce { get; set; }
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public sealed class HingeJoint : Component { }

	/// <summary>What OnCollisionEnter receives from whoever plays the physics.</summary>
	public class Collision
	{
		public Vector3 impactForceSum { get; set; }
	}

	/// <summary>A wheel: its values are set by whoever plays the physics; groundHit (null: in the air) is what GetGroundHit gives.</summary>
	public sealed class WheelCollider : Collider
	{
		public Vector3 center { get; set; }
		public float suspensionDistance { get; set; } = 0.3f;
		public float radius { get; set; } = 0.5f;
		public float steerAngle { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float rpm { get; set; }
		public WheelHit? groundHit { get; set; }
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit ?? default(WheelHit);
			return groundHit.HasValue;
		}
	}

	public struct WheelHit
	{
		public Vector3 point { get; set; }
		public float sidewaysSlip { get; set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public class Physics
	{
		/// <summary>The nearest hit within maxDistance on an active box collider (axis-aligned: position, size * scale), the origin not inside it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider box in (BoxCollider[])Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				Transform t = box.transform;
				Vector3 c = t.position, s = Vector3.Scale(box.size, t.lossyScale) * 0.5f;
				Vector3 lo = c - new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), hi = c + new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				float near = float.MinValue, far = float.MaxValue;
				if (!Slab(origin.x, d.x, lo.x, hi.x, ref near, ref far) || !Slab(origin.y, d.y, lo.y, hi.y, ref near, ref far) || !Slab(origin.z, d.z, lo.z, hi.z, ref near, ref far)) continue;
				if (near < 0 || near > maxDistance || near >= best) continue;
				best = near;
				hitInfo = new RaycastHit { point = origin + d * near };
			}
			return best != float.MaxValue;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return o >= lo && o <= hi;
			float a = (lo - o) / d, b = (hi - o) / d;
			if (a > b) { float x = a; a = b; b = x; }
			near = Math.Max(near, a);
			far = Math.Min(far, b);
			return near <= far;
		}
	}
}
