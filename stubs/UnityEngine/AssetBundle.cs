// Part of the Unity engine stand-in: AssetBundle. Bundles are engine assets that this stand-in can't
// read, so a bundle holds no assets.
using System;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		internal AssetBundle()
		{
		}

		public Object mainAsset
		{
			get { return null; }
		}

		public Object Load(string name, Type type)
		{
			Debug.LogWarning("AssetBundle.Load: no asset '" + name + "'");
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Destroyed = true;
		}
	}
}
