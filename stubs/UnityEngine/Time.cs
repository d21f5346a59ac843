// Part of the Unity engine stand-in: Time, advanced by the frame loop one fixed step per frame.
namespace UnityEngine
{
	public sealed class Time
	{
		static float s_Time;
		static float s_DeltaTime;
		static float s_UnscaledTime;
		static float s_FixedTime;
		static float s_FixedDeltaTime = 0.02f;
		static float s_TimeScale = 1.0f;
		static int s_FrameCount;
		static bool s_InFixedStep;

		public static float time
		{
			get { return s_InFixedStep ? s_FixedTime : s_Time; }
		}

		public static float deltaTime
		{
			get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; }
		}

		public static float unscaledTime
		{
			get { return s_UnscaledTime; }
		}

		// The frame loop's own clock: unscaled time since the start.
		public static float realtimeSinceStartup
		{
			// Unlike Unity, which reads the system clock so the value grows even within one frame,
			// this value moves only when BeginFrame adds its step.
			get { return s_UnscaledTime; }
		}

		public static float timeSinceLevelLoad
		{
			get { return s_Time; }
		}

		public static float fixedTime
		{
			get { return s_FixedTime; }
		}

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void BeginFrame(float step)
		{
			s_FrameCount++;
			s_UnscaledTime += step;
			s_DeltaTime = step * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void BeginFixedStep()
		{
			s_FixedTime += s_FixedDeltaTime;
			s_InFixedStep = true;
		}

		internal static void EndFixedStep()
		{
			s_InFixedStep = false;
		}

		internal static void Reset()
		{
			s_Time = 0.0f;
			s_DeltaTime = 0.0f;
			s_UnscaledTime = 0.0f;
			s_FixedTime = 0.0f;
			s_FixedDeltaTime = 0.02f;
			s_TimeScale = 1.0f;
			s_FrameCount = 0;
			s_InFixedStep = false;
		}
	}
}
