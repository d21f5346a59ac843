// Part of the Unity engine stand-in: input. This machine has no touch screen, and nothing is pressed.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] m_Touches = new Touch[0];

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static Vector3 acceleration
		{
			get { return Vector3.zero; }
		}

		public static int touchCount
		{
			get { return m_Touches.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])m_Touches.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return m_Touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static float GetAxis(string axisName)
		{
			// Any axis name gives 0 here. Unity throws an ArgumentException for an axis that is
			// not set up.
			return 0f;
		}
	}
}
