// Part of the Unity engine stand-in: Gizmos, editor-only drawing; does nothing here.
namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name, bool allowScaling)
		{
		}
	}
}
