// Part of the Unity engine stand-in: Application. This machine is a Linux player; the data folders
// lie under UNITY_DATA_PATH (default: "UnityData" in the current folder).
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		static string s_Root;

		static string Root
		{
			get
			{
				if (s_Root == null)
				{
					string env = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
					s_Root = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "UnityData") : env);
				}
				return s_Root;
			}
		}

		static string Folder(string name)
		{
			string path = Path.Combine(Root, name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		// The game's data folder; Resources.Load reads its Resources/ subfolder.
		public static string dataPath
		{
			get { return Folder("Data"); }
		}

		public static string persistentDataPath
		{
			get { return Folder("Persistent"); }
		}

		public static string temporaryCachePath
		{
			get { return Folder("Cache"); }
		}

		public static int targetFrameRate { get; set; }

		public static void Quit()
		{
			FrameLoop.Quit();
		}

		public static void OpenURL(string url)
		{
		}
	}
}
