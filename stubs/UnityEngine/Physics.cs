// Stand-in for UnityEngine's physics: colliders as simple shapes (world boxes), trigger and collision messages from
// overlaps each fixed step, raycasts against them; CharacterController and Rigidbody move the transform (ground at y = 0).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Treats every collider as a world box built from its center, extents and lossy scale. Step
	/// pairs enabled colliders where at least one moves, the roots differ and the pair is not
	/// ignored. It compares this step's overlaps with the last step's to send Enter, Stay or Exit.
	/// Raycasts and overlap queries test the same boxes.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual Vector3 Extents { get { return Vector3.one * 0.5f; } }
		/// <summary>
		/// Rotation is ignored here, unlike Unity, whose bounds enclose the rotated shape.
		/// </summary>
		public Bounds bounds { get { var s = transform.lossyScale; var e = Extents; return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(e.x * s.x), Mathf.Abs(e.y * s.y), Mathf.Abs(e.z * s.z)) * 2f); } }
		public Vector3 ClosestPointOnBounds(Vector3 p) { return bounds.ClosestPoint(p); }
		public bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Physics.Cast(this, ray, distance, out hit); }
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 Extents { get { return size * 0.5f; } } }
	public class SphereCollider : Collider { public float radius = 0.5f; internal override Vector3 Extents { get { return Vector3.one * radius; } } }
	public class CapsuleCollider : Collider { public float radius = 0.5f, height = 2f; public int direction = 1; internal override Vector3 Extents { get { return new Vector3(radius, Mathf.Max(radius, height * 0.5f), radius); } } }
	/// <summary>
	/// With no Extents override, this is a unit box whatever sharedMesh holds, unlike Unity, which
	/// uses the mesh.
	/// </summary>
	public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }
	public class TerrainCollider : Collider { }
	public class WheelCollider : Collider { }
	public class PhysicMaterial : Object { public float dynamicFriction, staticFriction, bounciness; }

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f;
		public bool detectCollisions = true;
		public Vector3 velocity;
		public CollisionFlags collisionFlags;
		public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }
		internal override Vector3 Extents { get { return new Vector3(radius, Mathf.Max(radius, height * 0.5f), radius); } }
		/// <summary>
		/// Only the ground at Physics.GroundHeight stops the motion. Unlike Unity, other colliders,
		/// slopeLimit and stepOffset are ignored and no OnControllerColliderHit is sent.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			var p = transform.position + motion;
			collisionFlags = CollisionFlags.None;
			if (p.y <= Physics.GroundHeight) { p.y = Physics.GroundHeight; collisionFlags = CollisionFlags.Below; }
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
			return collisionFlags;
		}
		/// <summary>
		/// Unlike Unity, which drops the y speed and applies gravity itself, this keeps y and adds
		/// a fixed 0.1 downward.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime + Vector3.down * 0.1f); return isGrounded; }
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f, sleepVelocity = 0.14f, sleepAngularVelocity = 0.14f;
		public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode) { if (!isKinematic) velocity += mode == ForceMode.Impulse ? f / mass : mode == ForceMode.VelocityChange ? f : f * Time.deltaTime / (mode == ForceMode.Acceleration ? 1f : mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
		public void AddTorque(Vector3 t) { }
		/// <summary>
		/// Unlike Unity, radius and the upwards modifier are ignored, and the force has no falloff
		/// and is always applied as an impulse.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 pos, float radius) { AddForce((transform.position - pos).normalized * force, ForceMode.Impulse); }
		public void AddExplosionForce(float force, Vector3 pos, float radius, float up) { AddExplosionForce(force, pos, radius); }
		public void AddExplosionForce(float force, Vector3 pos, float radius, float up, ForceMode mode) { AddExplosionForce(force, pos, radius); }
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return velocity == Vector3.zero; }
	}
	public class Joint : Component { public Rigidbody connectedBody; }
	public class CharacterJoint : Joint { }
	public class HingeJoint : Joint { public bool useSpring, useMotor, useLimits; }

	public struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }
	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		/// <summary>
		/// Notify never fills this, and relativeVelocity stays zero, unlike Unity, which reports
		/// contact points.
		/// </summary>
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}
	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point, normal, moveDirection;
		public float moveLength;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>The flat ground the CharacterController stands on.</summary>
		public static float GroundHeight = 0f;
		public const int DefaultRaycastLayers = ~4, AllLayers = -1, IgnoreRaycastLayer = 4;
		static readonly bool[,] ignoredLayers = new bool[32, 32];
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() { Array.Clear(ignoredLayers, 0, ignoredLayers.Length); ignoredPairs.Clear(); touching.Clear(); }
		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { if (a < 0 || b < 0 || a > 31 || b > 31) return; ignoredLayers[a, b] = ignoredLayers[b, a] = ignore; }
		public static bool GetIgnoreLayerCollision(int a, int b) { return ignoredLayers[a, b]; }
		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore) { if (ignore) { ignoredPairs.Add((a, b)); ignoredPairs.Add((b, a)); } else { ignoredPairs.Remove((a, b)); ignoredPairs.Remove((b, a)); } }

		static IEnumerable<Collider> Live() { return Object.FindObjectsOfType<Collider>().Where(c => c.enabled); }
		static bool Moves(Collider c) { return c is CharacterController || c.attachedRigidbody != null; }
		internal static void Step()
		{
			var cs = Live().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (!(Moves(a) || Moves(b)) || a.transform.root == b.transform.root) continue;
					if (ignoredLayers[a.gameObject.layer, b.gameObject.layer] || ignoredPairs.Contains((a, b))) continue;
					if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
				}
			foreach (var p in now) Notify(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Notify(p, "Exit");
			touching = now;
		}
		static void Notify((Collider a, Collider b) p, string phase)
		{
			if (!p.a || !p.b) return;
			if (p.a.isTrigger || p.b.isTrigger)
			{
				Deliver(p.a, "OnTrigger" + phase, p.b);
				if (p.a && p.b) Deliver(p.b, "OnTrigger" + phase, p.a);
			}
			else
			{
				Deliver(p.a, "OnCollision" + phase, new Collision { collider = p.b });
				if (p.a && p.b) Deliver(p.b, "OnCollision" + phase, new Collision { collider = p.a });
			}
		}
		static void Deliver(Collider c, string message, object arg)
		{
			var target = c.attachedRigidbody != null ? c.attachedRigidbody.gameObject : c.gameObject;
			target.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (target != c.gameObject) c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		internal static bool Cast(Collider c, Ray ray, float max, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			if (!c.bounds.IntersectRay(ray, out float d) || d > max) return false;
			// The normal is the reversed ray, not Unity's surface normal. An origin inside the box
			// hits at distance 0, where Unity reports no hit.
			hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			return true;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in Live())
				if (((1 << c.gameObject.layer) & layerMask) != 0 && !c.isTrigger && Cast(c, ray, maxDistance, out var h)) hits.Add(h);
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var all = RaycastAll(ray, maxDistance, layerMask);
			hit = all.FirstOrDefault();
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(ray, maxDistance, layerMask).Length > 0; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), maxDistance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) { return Raycast(start, end - start, (end - start).magnitude, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers) { return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			// This is a cube, not Unity's sphere, so colliders near its corners, up to about 1.73
			// × radius away, are returned too.
			var probe = new Bounds(position, Vector3.one * radius * 2f);
			return Live().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && c.bounds.Intersects(probe)).ToArray();
		}
	}
}

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		public Vector3 ClosestPoint(Vector3 p) { return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z)); }
		public void Encapsulate(Vector3 p) { var lo = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z)); var hi = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z)); center = (lo + hi) * 0.5f; extents = (hi - lo) * 0.5f; }
		public bool IntersectRay(Ray ray, out float distance)
		{
			float tmin = 0f, tmax = float.MaxValue;
			Vector3 o = ray.origin, d = ray.direction, lo = min, hi = max;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; } continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) { distance = 0; return false; }
			}
			distance = tmin; return true;
		}
	}
}
