/*
 * Holds an inspector-edited table of patch entries, each mapping a dotted key to per-bundle asset
 * version numbers. PatchInfo splits the key at its last dot into a client version and a numeric
 * patch version.
 */
using UnityEngine;

using System;
using System.Security.Cryptography;
using SimpleJSON;
using StringHash = System.Int32;

// 실제 버전 관리 매니저
public class VersionManager : MonoBehaviour
{
    [Serializable]
    public class VersionInfo
    {
        public DownloadResourceManager.AssetBundleType BundleIndex;
        public int AssetVersionNumber = 0;
        public string Description;
    }

    [Serializable]
    public class PatchInfo
    {
        public string key;
        public VersionInfo[] VersionInfoList;

        public string GetClientVersion()
        {
            string info = key;
            int split = info.LastIndexOf(".");
            string ret = info.Substring(0, split);
            return ret;
        }

        /// <summary>
        /// For key "1.2.3" the client version is "1.2" and the patch version is 3. A key with no
        /// dot makes Substring throw, and a non-numeric tail makes int.Parse throw.
        /// </summary>
        public int GetPatchVersion()
        {
            string info = key;
            int split = info.LastIndexOf(".");
            string major = info.Substring(0, split);
            int minor = int.Parse(info.Substring(split + 1));
            return minor;
        }
    }
    public PatchInfo[] PatchInfoList;
}
