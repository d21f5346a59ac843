/*
 * Keeps an integer value per arcane type and builds platform-dependent file paths. The values live
 * in one dictionary: SetArcanePiecInfo writes to it and GetArcanePiecInfo reads from it.
 * pathForDocumentsFile does not touch that state.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class MyArcaneInfo : BaseObject 
{
	#region Constructor, Destructor, Awake, Start
	
	public MyArcaneInfo ()
	{
        Awake ();
	}
	#endregion // Constructor, Destructor, Awake, Start	
    #region NORMAL PROPERTY

    public enum ArcaneType
    {
        E_RANDOM        = 0,
        E_MACHINE       = 1,
        E_SPIRIT        = 2,
        E_POWER         = 3,
    }

    Dictionary<ArcaneType, int> m_MyArcanePiece = new Dictionary<ArcaneType, int>();
    #endregion

    #region NORMAL Method
    
    /// <summary>
    /// Casts the int to ArcaneType without a range check, so any int becomes a key. A repeated type
    /// overwrites the earlier value.
    /// </summary>
    public void SetArcanePiecInfo(int Type, int PiecInfo)
    {
        if (m_MyArcanePiece.ContainsKey((ArcaneType)Type) == false)
        {
            m_MyArcanePiece.Add((ArcaneType)Type, PiecInfo);
        }
        else
        {
            m_MyArcanePiece[(ArcaneType)Type] = PiecInfo;
        }
    }

    public int GetArcanePiecInfo(ArcaneType Type)
    {
        // Indexes the dictionary directly, so a type that was never set throws
        // KeyNotFoundException.
        return m_MyArcanePiece[Type];
    }

    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            // Reads the first character, so filename must be non-empty here.
            if (filename.Substring(0, 1) != "/".ToString())
            {
                filename = "/".ToString() + filename;
            }
            path += filename;

            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // Drops the last path segment; for example "/x/y/files" becomes "/x/y" before the name
            // is joined.
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        } 
    }

    #endregion // NORMAL Method
}
