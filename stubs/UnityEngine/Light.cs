// Part of the Unity engine stand-in: lights, sky box and scene render settings. Nothing is drawn.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
		public static Color ambientLight;
	}
}
