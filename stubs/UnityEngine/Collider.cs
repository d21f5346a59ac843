// Part of the Unity engine stand-in: colliders and bodies. Nothing is simulated; settings are kept.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	// Moves its transform by the given motion, as nothing can block it here.
	public class CharacterController : Collider
	{
		public Vector3 center;

		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool freezeRotation;

		public Vector3 position
		{
			get { return transform.position; }
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
		}

		public void Sleep()
		{
		}
	}
}
