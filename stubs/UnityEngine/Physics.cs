// Stand-in for the Unity engine (not rebuilt): physics (flat ground at y = 0, Rigidbody moved by the frame loop, colliders, collisions).
using System;

namespace UnityEngine;

public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

public struct RaycastHit
{
	public Vector3 point, normal;
	public float distance;
	public Collider collider;
	public Transform transform => collider != null ? collider.transform : null;
	public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
}

public static class Physics
{
	public const int DefaultRaycastLayers = -5;
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	public static int solverIterationCount = 6;

	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		Raycast(origin, direction, out _, maxDistance, layerMask);
	// The only thing to hit is the ground plane y = 0.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
	{
		hitInfo = default;
		var d = direction.normalized;
		if (d.y == 0 || origin.y * d.y > 0) return false;
		float t = -origin.y / d.y;
		if (t > maxDistance) return false;
		hitInfo = new RaycastHit { point = origin + d * t, normal = Vector3.up, distance = t };
		return true;
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity, angularVelocity;
	public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
	public bool useGravity = true, isKinematic;
	Vector3 force, torque;

	public Vector3 position { get => transform.position; set => transform.position = value; }
	public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
	public void MovePosition(Vector3 p) => transform.position = p;
	public void MoveRotation(Quaternion q) => transform.rotation = q;

	public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => Add(ref force, ref velocity, f, mode);
	public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * f, mode);
	public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force) => Add(ref torque, ref angularVelocity, t, mode);
	void Add(ref Vector3 acc, ref Vector3 vel, Vector3 f, ForceMode mode)
	{
		if (mode == ForceMode.Force) acc += f / mass;
		else if (mode == ForceMode.Acceleration) acc += f;
		else vel += mode == ForceMode.Impulse ? f / mass : f;
	}

	// One step of the frame loop: gravity, forces, drag, then the move; the ground y = 0 stops a fall.
	internal void Step(float dt)
	{
		if (!isKinematic)
		{
			velocity += (force + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			angularVelocity = Vector3.ClampMagnitude((angularVelocity + torque * dt) * Mathf.Clamp01(1 - angularDrag * dt), maxAngularVelocity);
			var p = transform.position + velocity * dt;
			if (p.y < 0) { p.y = 0; if (velocity.y < 0) velocity.y = 0; }
			transform.position = p;
			if (angularVelocity != Vector3.zero)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
		force = torque = Vector3.zero;
	}
}

public class Collider : Component
{
	public bool enabled = true, isTrigger;
	public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
}
public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
public class Collider2D : Behaviour { public bool isTrigger; }
public class BoxCollider2D : Collider2D { }

public class Collision
{
	public GameObject gameObject { get; }
	public Transform transform => gameObject != null ? gameObject.transform : null;
	public Collider collider { get; }
	public Rigidbody rigidbody { get; }
	public Vector3 relativeVelocity { get; }
	public Collision() { }
	// Host side: a collision with the other object, as the physics engine would report it.
	public Collision(GameObject other)
	{
		gameObject = other; collider = other.GetComponent<Collider>(); rigidbody = other.GetComponentInParent<Rigidbody>();
		relativeVelocity = rigidbody != null ? rigidbody.velocity : Vector3.zero;
	}
}
