// Part of the Unity engine stand-in: the screen, device and quality settings of this machine
// (a desktop with a 1280 x 720 window).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}

		public static float dpi
		{
			get { return 96f; }
		}
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType
		{
			get { return DeviceType.Desktop; }
		}
	}

	public static class QualitySettings
	{
		public static int GetQualityLevel()
		{
			return 0;
		}
	}
}
