// Part of the Unity engine stand-in: physics queries. Nothing is simulated, so a ray never hits.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return new RaycastHit[0];
		}

		/// <summary>
		/// Empty here, unlike Unity, where it stops the two colliders from colliding with each
		/// other.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}
	}
}
