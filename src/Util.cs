using UnityEngine;

/// <summary>
/// Math helpers, reached through ObjectManager.Util.
/// </summary>
public class Util
{
	/// <summary>
	/// Heading of Dir on the ground plane in degrees, as a y rotation: 0 along +z, 90 along +x,
	/// -90 along -x, and 180 or -180 along -z.
	/// </summary>
	public float GetDegree(Vector3 Dir)
	{
		return Mathf.Atan2(Dir.x, Dir.z) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Heading from From to To.
	/// </summary>
	public float GetDegree(Vector3 To, Vector3 From)
	{
		return GetDegree(To - From);
	}
}
