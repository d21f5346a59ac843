/*
 * Tracks one WWW loader per asset bundle type in a dictionary and builds each download URL from a
 * patch version string, the type name and a platform suffix. GetAssetBundleLoader reuses an
 * existing entry or starts a cached download, while GetForceDownLoader always replaces the entry
 * with a plain request. GetAssetBundle reads an entry, and DestroyAssetBundle unloads its bundle
 * and removes it, so the next loader call starts again. pathForDocumentsFile maps a file name to a
 * per-platform location.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

///////////////////////////////////////////////////////////////////////////////////
public class DownloadResourceManager : BaseBehaviour
{
    /// <summary>
    /// Member names go into the URL through ToString, so renaming one changes the file requested.
    /// </summary>
    public enum AssetBundleType
    {
        dmgdatatable,
        missionpack,
        AssetBundleType_MAXSIZE
    }

    public WWW m_LocalizationPack = null;
    private Dictionary<AssetBundleType, WWW> m_AssetBundleList = new Dictionary<AssetBundleType, WWW>();

    void Start()
    {
    }
	
	
    void Update()
    {
	
    }

    public string pathForDocumentsFile(string filename)
    {
        // iOS needs a GameObject named "Game" with a Game2 component; "save.dat" becomes that
        // documents path plus "/save.dat".
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Initialize path for iOS
            string path = (GameObject.Find("Game").GetComponent<Game2>()).m_iOSDocumentsPath;

            // Initialize sub path.
            if (filename.Substring(0, 1) != "/".ToString())
                filename = "/".ToString() + filename;

            // Combine path for iOS
            path += filename;

            // Return combined path
            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Get CTS Unity directory path
            string path = Application.persistentDataPath;
            // Drops the last path segment, so "/x/y/files" becomes "/x/y".
            path = path.Substring(0, path.LastIndexOf('/'));

            // Combine path for Android.
            return System.IO.Path.Combine(path, filename);


        }

        // Get CTS Unity directory path
        string defaultPath = Application.dataPath;
        // Elsewhere the parent folder of Application.dataPath is used.
        defaultPath = defaultPath.Substring(0, defaultPath.LastIndexOf('/'));

        // Combine filename and CTS Unity project directory path.
        return System.IO.Path.Combine(defaultPath, filename);
    }

    public void DestroyAssetBundle(AssetBundleType BundleType, bool IsAllUnload = true)
    {
        if (m_AssetBundleList.ContainsKey(BundleType) == true)
        {
            // A null entry stays in the dictionary and nothing is unloaded.
            if (m_AssetBundleList[BundleType] != null)
            {
                // Unload(true) also destroys objects already loaded from the bundle; false keeps
                // them alive.
                m_AssetBundleList[BundleType].assetBundle.Unload(IsAllUnload);
                m_AssetBundleList.Remove(BundleType);
            }
            
        }
    }

    public WWW GetAssetBundle(AssetBundleType BundleType)
    {
        if (m_AssetBundleList.ContainsKey(BundleType) == true)
        {
            if (m_AssetBundleList[BundleType] == null)
                return null;

            return m_AssetBundleList[BundleType];
        }

        return null;
    }

    public WWW GetAssetBundleLoader(AssetBundleType Type, string PatchVersionStr, int AssetVersionNumber)
    {
        // An existing entry is returned as is, ignoring the version arguments passed now.
        if (m_AssetBundleList.ContainsKey(Type) == false)
        {
            string PathStr = "http://cdn.patch-server.example/" + PatchVersionStr.ToString() + "/";

            // Any platform other than iOS, the editor included, gets "_android"; missionpack on
            // iOS requests "missionpack_ios.unity3d".
            string platformStr = "_android";

            if (Application.platform == RuntimePlatform.Android)
                platformStr = "_android";
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                platformStr = "_ios";

            PathStr = PathStr + Type.ToString() + platformStr + ".unity3d";

            // The cache is keyed by URL and AssetVersionNumber, so a higher number triggers a new
            // download.
            m_AssetBundleList[Type] = WWW.LoadFromCacheOrDownload(PathStr, AssetVersionNumber);
        }

        return m_AssetBundleList[Type];
    }

    public WWW GetForceDownLoader(AssetBundleType Type, string PatchVersionStr, int AssetVersionNumber)
    {
        string PathStr = "http://cdn.patch-server.example/" + PatchVersionStr.ToString() + "/";

        string platformStr = "_android";

        if (Application.platform == RuntimePlatform.Android)
            platformStr = "_android";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            platformStr = "_ios";

        PathStr = PathStr + Type.ToString() + platformStr + ".unity3d";

        // Overwrites any entry for this type and skips the version cache.
        m_AssetBundleList[Type] = new WWW(PathStr);

        return m_AssetBundleList[Type];
    }
}
