/*
 * Loads and saves player settings held in the GameOption object: sound, vibration, handedness,
 * quality, tutorial flags, language, terms agreement, user SN and last chosen characters. On
 * Android and Windows players the whole object goes through BinaryFormatter to gameoption.dat
 * under the persistent data path, and GameOptionBinder restricts loading to the GameOption type.
 * On iOS the same values are written as text, one per line, in the documents folder, and read back
 * in the same fixed order, so the read and write sequences must stay in step. After loading, the
 * user SN is passed to the DataManager user info and the language index selects a Localization
 * language name.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// m_GameOption starts with the field defaults of GameOption until LoadGameOption replaces it or
/// fills it in.
/// </summary>
public class MyGameOption
{
    /// <summary>
    /// Must stay Serializable for BinaryFormatter. A new field here also needs a matching line in
    /// both the iOS read and the iOS write sequence.
    /// </summary>
    [System.Serializable]
    public class GameOption
    {
        public float m_SlideValue = 0.5f;                   //슬라이드 값
        public bool m_BGMOnOff = true;                       //BGM 유무
        public bool m_EffectSoundOnOff = true;               //이펙트 사운드 온오프
        public bool m_VabrationOnOff = true;                 //진동 온오프
        public bool m_LeftHandMode = false;

        public float m_BGSoundValue = 1.0f;
        public float m_EffectSoundValue = 1.0f;

        public bool m_FriendSurvivor = true;

        public bool m_AlreadySawDoheeGrenadeTutorial = false;

        public bool  m_IsLowQuality = false;

        public bool m_AlreadySawShadowTutorial = false;

        public bool m_Alarm_Notification_Disable = false;

        /// <summary>
        /// On iOS this value goes through Game2.Encrypt when saved and Game2.Decrypt when loaded.
        /// On a Windows player in UI mode against the release server it is saved as 0.
        /// </summary>
        public int m_UserSN = 0;

        /// <summary>
        /// Index read at the end of LoadGameOption: 0 to 5 select a language name, and any other
        /// value leaves Localization.language unchanged.
        /// </summary>
        public int m_Language = 0;
        public bool m_AgreeTerms = false;

        /// <summary>
        /// Overwritten from the character list at every save; -1 when that list is null.
        /// </summary>
        public int m_LatestMissionCharacterType = -1;
        public int m_LatestDefenceCharacterType = -1;
    }

    /// <summary>
    /// Any type in the stream other than GameOption makes BindToType throw SerializationException,
    /// which LoadGameOption catches as a failed load.
    /// </summary>
    sealed class GameOptionBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(GameOption).FullName)
                return typeof(GameOption);
            throw new System.Runtime.Serialization.SerializationException(typeName);
        }
    }

    // 게임 셋팅 옵션.
    public GameOption m_GameOption = new GameOption();

    /// <summary>
    /// The iOS branch appends the name to Game2's documents path with a leading slash added when
    /// missing, so "gameoption.dat" becomes path + "/gameoption.dat". An empty filename makes
    /// Substring(0, 1) throw. The other branches use the parent folder of the platform path.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if ( Application.platform == RuntimePlatform.IPhonePlayer )
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            if (filename.Substring(0, 1) != "/".ToString())
                filename = "/".ToString() + filename;

            path += filename;
            return path;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // Cuts the last path segment, so "/a/b/files" becomes "/a/b".
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else		//    PC(Editor)
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }

    public void LoadGameOption()
    {
        bool bLoad = true;

        if ( Application.platform == RuntimePlatform.Android ||
             Application.platform == RuntimePlatform.WindowsPlayer )
        {
            if (File.Exists(Application.persistentDataPath + "/gameoption.dat"))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder must be set before Deserialize so that it filters every type read
                // from the stream.
                bf.Binder = new GameOptionBinder();
                FileStream file = File.Open(Application.persistentDataPath + "/gameoption.dat", FileMode.Open);

                try
                {
                    m_GameOption = (GameOption)bf.Deserialize(file);
                    bLoad = true;
                }
                catch (System.Exception)
                {
                    bLoad = false;
                }
                finally
                {          
                    // Closing in finally releases the file even when Deserialize throws.
                    file.Close();
                }
            }

            bLoad = false;
            if ( bLoad == false  )
            {
                SaveGameOption();
            }

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS reads the text format line by line in the same order that SaveGameOption writes
            // it.
            string path = pathForDocumentsFile("gameoption.dat");

            if(File.Exists(path))
            {
                FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader streamRead = new StreamReader(file);

                try
                {
                    // These first five lines have no fallback. At end of file ReadLine gives null
                    // rather than an empty string, so Parse throws and control goes to the catch.
                    m_GameOption.m_BGMOnOff = bool.Parse(streamRead.ReadLine());
                    m_GameOption.m_EffectSoundOnOff = bool.Parse(streamRead.ReadLine());
                    m_GameOption.m_SlideValue = float.Parse(streamRead.ReadLine());
                    m_GameOption.m_VabrationOnOff = bool.Parse(streamRead.ReadLine());
                    m_GameOption.m_LeftHandMode = bool.Parse(streamRead.ReadLine());

                    // An empty line falls back to the on/off flag. For example, BGM off with an
                    // empty line gives volume 0.0, and BGM on gives 1.0.
                    string strTemp = streamRead.ReadLine();
                    if ( strTemp != string.Empty )
                    {
                        m_GameOption.m_BGSoundValue = float.Parse(strTemp);
                    }
                    else
                    {
                        if (m_GameOption.m_BGMOnOff == true)
                        {
                            m_GameOption.m_BGSoundValue = 1.0f;
                        }
                        else
                        {
                            m_GameOption.m_BGSoundValue = 0.0f;
                        }
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_EffectSoundValue = float.Parse(strTemp);
                    }
                    else
                    {
                        if (m_GameOption.m_EffectSoundOnOff == true)
                        {
                            m_GameOption.m_EffectSoundValue = 1.0f;
                        }
                        else
                        {
                            m_GameOption.m_EffectSoundValue = 0.0f;
                        }
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_FriendSurvivor = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_FriendSurvivor = true;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_AlreadySawDoheeGrenadeTutorial = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_AlreadySawDoheeGrenadeTutorial = false;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_IsLowQuality = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_IsLowQuality = false;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_AlreadySawShadowTutorial = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_AlreadySawShadowTutorial = false;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_Alarm_Notification_Disable = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_Alarm_Notification_Disable = false;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        // The stored line is decoded with Game2.Decrypt before being parsed as an
                        // int.
                        m_GameOption.m_UserSN = System.Int32.Parse(GameObject.Find("Game").GetComponent<Game2>().Decrypt("", strTemp));
                    }
                    else
                    {
                        m_GameOption.m_UserSN = 0;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_Language = int.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_Language = 0;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_AgreeTerms = bool.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_AgreeTerms = false;
                    }

                    // Falls back to -1 when the line is empty, the same value SaveGameOption
                    // writes when no character list exists.
                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_LatestMissionCharacterType = int.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_LatestMissionCharacterType = -1;
                    }

                    strTemp = streamRead.ReadLine();
                    if (strTemp != string.Empty)
                    {
                        m_GameOption.m_LatestDefenceCharacterType = int.Parse(strTemp);
                    }
                    else
                    {
                        m_GameOption.m_LatestDefenceCharacterType = -1;
                    }

                    bLoad = true;
                }
                catch (System.Exception)
                {
                    // Fields assigned before the failing line keep their new values; the rest keep
                    // what they held before.
                    bLoad = false;
                }
                finally
                {
                    streamRead.Close();
                    file.Close();
                }
            }
            else
            {
                // A missing file is created from the current in-memory values.
                SaveGameOption();
            }
            // After a failed parse, the file is rewritten with the partly loaded values.
            if(bLoad == false)
            {
                SaveGameOption();
            }
        }

        // A Windows player in UI mode takes the user SN from GameConfig instead of from the saved
        // option.
        if (Application.platform == RuntimePlatform.WindowsPlayer && GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
        {
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetUserSN(GameObject.Find("Game").GetComponent<GameConfig>().m_Server_Connect_UserSN_OnlyUnity);
        }
        else
        {
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetUserSN(m_GameOption.m_UserSN);
        }		
		
		// Maps the index to a Localization language name: 0 English, 1 Korean, 2 Spanish, 3
		// Japanese, 4 Simplified, 5 Traditional.
		if(			 0 == m_GameOption.m_Language ) Localization.language = "English";
		else if( 1 == m_GameOption.m_Language ) Localization.language = "Korean";
		else if( 2 == m_GameOption.m_Language ) Localization.language = "Spanish";
		else if( 3 == m_GameOption.m_Language ) Localization.language = "Japanese";
		else if(  4 == m_GameOption.m_Language ) Localization.language = "Simplified";
		else if(  5 == m_GameOption.m_Language ) Localization.language = "Traditional";
    }

    /// <summary>
    /// Always rewrites the whole file. The Android and Windows branches serialize the object, and
    /// the iOS branch writes text lines in the order LoadGameOption reads them.
    /// </summary>
    public void SaveGameOption()
    {
        if ( Application.platform == RuntimePlatform.Android ||
             Application.platform == RuntimePlatform.WindowsPlayer )
        {
            // The SN is kept aside so it can be put back after writing. Zeroing it for the release
            // server then affects only the file, not the value in memory.
            int BackUpSN = m_GameOption.m_UserSN;
            if (Application.platform == RuntimePlatform.WindowsPlayer && GameObject.Find("Game").GetComponent<Game2>().m_UIMode == true)
            {
                if (GameObject.Find("Game").GetComponent<GameConfig>().m_ConnectServerType == GameConfig.ConnectServerType.ServiceReleaseServer)
                {
                    m_GameOption.m_UserSN = 0;
                }
            }

            // The last chosen characters are copied into m_GameOption from the character list at
            // save time, replacing any loaded values.
            if (GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList != null)
            {
                m_GameOption.m_LatestMissionCharacterType = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetLatestMissionCharacterType();
                m_GameOption.m_LatestDefenceCharacterType = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetLatestDefenceCharacterType();
            }
            else
            {
                m_GameOption.m_LatestMissionCharacterType = -1;
                m_GameOption.m_LatestDefenceCharacterType = -1;
            }

            BinaryFormatter bf = new BinaryFormatter();
            // File.Create replaces any existing gameoption.dat.
            FileStream file = File.Create(Application.persistentDataPath + "/gameoption.dat");
            if (file != null)
            {
                bf.Serialize(file, m_GameOption);
                file.Close();
            }

            m_GameOption.m_UserSN = BackUpSN;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // FileMode.Create truncates the existing file, so each save writes the full list of
            // lines.
            string path = pathForDocumentsFile("gameoption.dat");

            FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
            if (file != null)
            {
                StreamWriter streamWrite = new StreamWriter(file);
                streamWrite.WriteLine(m_GameOption.m_BGMOnOff);
                streamWrite.WriteLine(m_GameOption.m_EffectSoundOnOff);
                streamWrite.WriteLine(m_GameOption.m_SlideValue);
                streamWrite.WriteLine(m_GameOption.m_VabrationOnOff);
                streamWrite.WriteLine(m_GameOption.m_LeftHandMode);
                streamWrite.WriteLine(m_GameOption.m_BGSoundValue);
                streamWrite.WriteLine(m_GameOption.m_EffectSoundValue);
                streamWrite.WriteLine(m_GameOption.m_FriendSurvivor);
                streamWrite.WriteLine(m_GameOption.m_AlreadySawDoheeGrenadeTutorial);
                streamWrite.WriteLine(m_GameOption.m_IsLowQuality);
                streamWrite.WriteLine(m_GameOption.m_AlreadySawShadowTutorial);
                streamWrite.WriteLine(m_GameOption.m_Alarm_Notification_Disable);
                // The user SN is written encrypted, and LoadGameOption decrypts this line before
                // parsing it.
                streamWrite.WriteLine(GameObject.Find("Game").GetComponent<Game2>().Encrypt("<ENCRYPTION_KEY>", m_GameOption.m_UserSN.ToString()));
                streamWrite.WriteLine(m_GameOption.m_Language);
                streamWrite.WriteLine(m_GameOption.m_AgreeTerms);
                // On iOS the character types go straight to the file and m_GameOption's copies are
                // left unchanged.
                if (GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList != null)
                {
                    streamWrite.WriteLine(GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetLatestMissionCharacterType());
                    streamWrite.WriteLine(GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetLatestDefenceCharacterType());
                }
                else
                {
                    streamWrite.WriteLine(-1);
                    streamWrite.WriteLine(-1);
                }


                streamWrite.Close();
                file.Close();
            }
        }
    }

    /// <summary>
    /// Changes only the in-memory value; it reaches disk on the next SaveGameOption.
    /// </summary>
    public void SetUserSN(int RecvUserSN)
    {
        m_GameOption.m_UserSN = RecvUserSN;
    }
}
