// Stand-in for the Unity engine (not rebuilt): physics (flat ground at y = 0, Rigidbody moved by the frame loop, colliders, collisions).
namespace UnityEngine;

public enum ForceMode { Force }

public static class Physics
{
	public const int DefaultRaycastLayers = -5;
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	public static int solverIterationCount = 6;

	// The only thing to hit is the ground plane y = 0.
	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
	{
		var d = direction.normalized;
		if (d.y == 0 || origin.y * d.y > 0) return false;
		float t = -origin.y / d.y;
		if (t > maxDistance) return false;
		return true;
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity, angularVelocity;
	public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
	public bool useGravity = true, isKinematic;
	Vector3 force;

	public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => force += f / mass;

	// One step of the frame loop: gravity, forces, drag, then the move; the ground y = 0 stops a fall.
	internal void Step(float dt)
	{
		if (!isKinematic)
		{
			velocity += (force + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			angularVelocity = Vector3.ClampMagnitude(angularVelocity * Mathf.Clamp01(1 - angularDrag * dt), maxAngularVelocity);
			var p = transform.position + velocity * dt;
			if (p.y < 0) { p.y = 0; if (velocity.y < 0) velocity.y = 0; }
			transform.position = p;
			if (angularVelocity != Vector3.zero)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
		force = Vector3.zero;
	}
}

public class Collider : Component
{
	public bool isTrigger;
}
public class BoxCollider : Collider { }
public class SphereCollider : Collider { }
public class Collider2D : Behaviour { }
public class BoxCollider2D : Collider2D { }

public class Collision
{
	public GameObject gameObject { get; }
	public Transform transform => gameObject != null ? gameObject.transform : null;
	// Host side: a collision with the other object, as the physics engine would report it.
	public Collision(GameObject other)
	{
		gameObject = other;
	}
}
