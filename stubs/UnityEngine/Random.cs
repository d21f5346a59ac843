// Part of the Unity engine stand-in: the shared random number generator.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random m_Generator = new System.Random(System.Environment.TickCount);

		// A float in [min, max]: both ends can come out.
		public static float Range(float min, float max)
		{
			float t = m_Generator.Next(0, 16777217) / 16777216f;
			return min + (max - min) * t;
		}

		// An int in [min, max): max never comes out; with min == max the result is min.
		public static int Range(int min, int max)
		{
			if (min < max)
			{
				return m_Generator.Next(min, max);
			}
			if (min > max)
			{
				return min - m_Generator.Next(0, min - max);
			}
			return min;
		}

		public static float RandomRange(float min, float max)
		{
			return Range(min, max);
		}

		public static int RandomRange(int min, int max)
		{
			return Range(min, max);
		}
	}
}
