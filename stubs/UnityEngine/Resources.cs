// Part of the Unity engine stand-in: Resources, loading the text assets that lie under
// Application.dataPath/Resources on disk. Anything else (prefabs, materials ...) is not there:
// the load logs its path and returns null, as Unity does for a missing asset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static Dictionary<string, TextAsset> s_Loaded = new Dictionary<string, TextAsset>();

		static string Folder
		{
			get { return Path.Combine(Application.dataPath, "Resources"); }
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Folder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			foreach (string f in files)
			{
				if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full) && !f.EndsWith(".meta"))
					return f;
			}
			return null;
		}

		static TextAsset LoadText(string file)
		{
			TextAsset asset;
			if (!s_Loaded.TryGetValue(file, out asset))
			{
				asset = new TextAsset(File.ReadAllBytes(file));
				asset.name = Path.GetFileNameWithoutExtension(file);
				s_Loaded[file] = asset;
			}
			return asset;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = FindFile(path);
			if (file != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
				return LoadText(file);
			Debug.LogWarning("Resources.Load: no " + systemTypeInstance.Name + " at 'Resources/" + path + "'");
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> found = new List<Object>();
			string dir = Path.Combine(Folder, path);
			if (Directory.Exists(dir) && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
				{
					if (!f.EndsWith(".meta"))
						found.Add(LoadText(f));
				}
			}
			if (found.Count == 0)
				Debug.LogWarning("Resources.LoadAll: no " + systemTypeInstance.Name + " under 'Resources/" + path + "'");
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Unloads nothing and leaves every TextAsset in s_Loaded, unlike Unity, which frees
			// assets that nothing references any more.
			return new AsyncOperation();
		}
	}
}
