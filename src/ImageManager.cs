/*
 * Caches profile and notice textures in memory and on disk, and assigns them to UITexture
 * components. Profile images are keyed by user ID in m_ImageList. They come from Resources, from
 * files in a platform cache folder read back in Awake, or from URL downloads that can be written
 * back to that folder under the same key. Notice images are keyed by serial number in
 * m_NoticeImageList, saved as "Notice_" plus the number, and tracked in m_NoticeImageInfoList so a
 * released texture can be reloaded from its file. A caller that asks before a texture exists gets
 * the default photo, which is polled for until it loads.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class ImageManager : BaseBehaviour
{
	
    string DefaultPhoto = "ExternPhoto/default";

    /// <summary>
    /// Count of profile downloads in flight; GetProfileImage increments it before each request and
    /// decrements it when the request finishes, whether it succeeded or failed.
    /// </summary>
    int m_CurrentDownloadSize;
    /// <summary>
    /// GetProfileImage waits one frame at a time while the in-flight count is above this value, so
    /// a new download starts only once 100 or fewer are running.
    /// </summary>
    int m_MaxDownloadSize = 100;
	
    /// <summary>
    /// Own user ID set by GetMyImage(string, string); while it stays empty, GetMyImage(GameObject)
    /// shows the default photo.
    /// </summary>
    string m_MyKakaoUserID = string.Empty;

    //Image
    List<NoticeImageInfo> m_NoticeImageInfoList = new List<NoticeImageInfo>();

    /// <summary>
    /// Decoded notice textures keyed by notice serial number. Entries are added with Add, so
    /// loading the same number twice throws, and ReleaseNoticeImg destroys and clears them all.
    /// </summary>
    Dictionary<int, Texture2D> m_NoticeImageList = new Dictionary<int, Texture2D>();

    // 유저 프로필 URL리스트
    Dictionary<string, string> m_ProfileURLList = new Dictionary<string, string>();
	
    // 이미지 리스트
    Dictionary<string, Texture2D> m_ImageList = new Dictionary<string, Texture2D>();
	
    // Kakao 이름 리스트
    Dictionary<string, string> m_UserNameList = new Dictionary<string, string>();
	
    Dictionary<string, Texture2D> m_ProfileImageList = new Dictionary<string, Texture2D>();

    /// <summary>
    /// Holds each ID once, since AddFriendList checks Contains before adding.
    /// </summary>
    List<string> m_FriendList = new List<string>();

    // 첫 프로필 로드 여부
    bool m_IsFirstProfileLoaded;

    //---------------------------------------------------------------------------------------------
    // Unity
    //---------------------------------------------------------------------------------------------

    public class NoticeImageInfo
    {
        /// <summary>
        /// Serial number that also names the cache file, as "Notice_" plus this number.
        /// </summary>
        public int NoticeSN;
        public string URL;
        /// <summary>
        /// Set true only once the image is in memory or saved to disk; a failed download adds no
        /// entry at all.
        /// </summary>
        public bool LoadComplete;
        /// <summary>
        /// Full path from GetNoticeFullPath, which GetNoticeImage reads to rebuild the texture
        /// after ReleaseNoticeImg.
        /// </summary>
        public string FileName;
    }

    static int testc = 0;

    void Awake()
    {
        base.Awake();

        // Cache folders are created before the file scans below, because DirectoryInfo.GetFiles
        // throws on a folder that does not exist.
        if (Application.platform == RuntimePlatform.Android)
        {
            string ProfilePath = Application.temporaryCachePath + "/profiles/";
            if (!Directory.Exists(ProfilePath))
                Directory.CreateDirectory(ProfilePath);

            string NoticePath = Application.temporaryCachePath + "/notice/";
            if (!Directory.Exists(NoticePath))
                Directory.CreateDirectory(NoticePath);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the cache lives under the documents path held by the Game object's Game2
            // component rather than under temporaryCachePath.
            string DocPath = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            if (!Directory.Exists(DocPath + "/profiles"))
            {
                DirectoryInfo Dir = new DirectoryInfo(DocPath);
                Dir.CreateSubdirectory("profiles");
            }

            string NoticeDocPath = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            if (!Directory.Exists(NoticeDocPath + "/notice"))
            {
                DirectoryInfo Dir = new DirectoryInfo(NoticeDocPath);
                Dir.CreateSubdirectory("notice");
            }
        }

        m_UserNameList[DefaultPhoto] = "생존자";
        // The coroutine has no yield before it ends, so StartCoroutine runs it to completion at
        // once and the default texture is already in m_ImageList when Awake returns.
        StartCoroutine(LoadImage_OnUnityInternalFile(DefaultPhoto, DefaultPhoto, null));

        // Six sample member portraits with names are loaded only in the Windows editor;
        // GetRandomMemberImage picks among these keys and falls back to the default photo on other
        // platforms.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            string Member1 = "ExternPhoto/Member1";
            m_UserNameList[Member1] = "홍길동";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member1, Member1, null));

            string Member2 = "ExternPhoto/Member2";
            m_UserNameList[Member2] = "고민호";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member2, Member2, null));

            string Member3 = "ExternPhoto/Member3";
            m_UserNameList[Member3] = "한서윤";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member3, Member3, null));

            string Member4 = "ExternPhoto/Member4";
            m_UserNameList[Member4] = "오준혁";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member4, Member4, null));

            string Member5 = "ExternPhoto/Member5";
            m_UserNameList[Member5] = "정하늘";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member5, Member5, null));

            string Member6 = "ExternPhoto/Member6";
            m_UserNameList[Member6] = "유다은";
            StartCoroutine(LoadImage_OnUnityInternalFile(Member6, Member6, null));
        }

        // Each cached profile file is loaded with its file name as key, which is the user ID that
        // GetProfileImage saved it under.
        if (Application.platform == RuntimePlatform.Android)
        {
            string ProfilePath = Application.temporaryCachePath + "/profiles/";
            DirectoryInfo Dir = new DirectoryInfo(ProfilePath);
            FileInfo[] Files = Dir.GetFiles();
            foreach (FileInfo File_ in Files)
            {
                System.TimeSpan Age = System.DateTime.Now.Subtract(File_.CreationTime);
                // Android profile files more than 1800 seconds (30 minutes) old by creation time
                // are deleted instead of loaded, so they are downloaded again; the iOS branch
                // below has no age limit.
                if (Age.TotalSeconds > 1800d)
                    File.Delete(File_.FullName);
                else
                    StartCoroutine(LoadCacheImage(File_.FullName, File_.Name.ToString()));
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string ProfilePath = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/profiles/";
            DirectoryInfo Dir = new DirectoryInfo(ProfilePath);
            FileInfo[] Files = Dir.GetFiles();
            foreach (FileInfo File_ in Files)
            {
                StartCoroutine(LoadCacheImage(File_.FullName, File_.Name.ToString()));
            }
        }

        // Runs after the folders above exist; on platforms other than Android and iOS it loads
        // nothing.
        LoadNoticeCacheImage();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Removes a cached file and its in-memory entry; type 0 selects the profiles folder and type 1
    /// the notice folder.
    /// </summary>
    public void DeleteCachedImage(string Key, int type)
    {
        string Path = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (type == 0)
                Path = Application.temporaryCachePath + "/profiles/";
            else if (type == 1)
                Path = Application.temporaryCachePath + "/notice/";

            // Any other type leaves Path empty, so Key is checked as a path on its own.
            if (File.Exists(Path + Key))
                File.Delete(Path + Key);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (type == 0)
                Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/profiles/";
            else if (type == 1)
                Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/notice/";

            if (File.Exists(Path + Key))
                File.Delete(Path + Key);
        }

        // Runs on every platform, so in the editor only the m_ImageList entry goes and no file is
        // touched.
        m_ImageList.Remove(Key);
    }

    /// <summary>
    /// Applies the default photo with the given depth and size (50, and 51 by 51, unless stated);
    /// if it is not loaded yet, a coroutine waits for it.
    /// </summary>
    public void GetDefaultImage(GameObject Obj, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (m_ImageList.ContainsKey(DefaultPhoto))
        {
            // Unity's bool conversion is false both for null and for destroyed objects, so a
            // destroyed target is skipped.
            if (Obj)
            {
                Obj.GetComponent<UITexture>().mainTexture = m_ImageList[DefaultPhoto];
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }
        }
        else
        {
            StartCoroutine(GetDefaultImage_Cont(Obj, Depth, Width, Height));
        }
    }

    /// <summary>
    /// Polls once per frame until the default photo appears in m_ImageList, then applies it. If Obj
    /// was destroyed while waiting, no texture is assigned. It keeps looping for as long as the key
    /// is missing.
    /// </summary>
    IEnumerator GetDefaultImage_Cont(GameObject Obj, int Depth = 50, int Width = 51, int Height = 51)
    {
        while (true)
        {
            if (m_ImageList.ContainsKey(DefaultPhoto))
            {
                if (Obj)
                {
                    Obj.GetComponent<UITexture>().mainTexture = m_ImageList[DefaultPhoto];
                    Obj.GetComponent<UITexture>().depth = Depth;
                    Obj.GetComponent<UITexture>().width = Width;
                    Obj.GetComponent<UITexture>().height = Height;
                }
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Shows the texture stored under m_MyKakaoUserID, falling back to the default photo while no
    /// ID is set or while its download has not completed.
    /// </summary>
    public void GetMyImage(GameObject Obj, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (m_MyKakaoUserID != string.Empty)
        {
            if (m_ImageList.ContainsKey(m_MyKakaoUserID))
            {
                Obj.GetComponent<UITexture>().mainTexture = m_ImageList[m_MyKakaoUserID];
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }
            else
            {
                GetDefaultImage(Obj, Depth, Width, Height);
            }
        }
        else
        {
            GetDefaultImage(Obj, Depth, Width, Height);
        }
    }

    /// <summary>
    /// Records the own ID first so GetMyImage(GameObject) can find the texture, then downloads it
    /// with no target object and saves it to the profile cache.
    /// </summary>
    public void GetMyImage(string KakaoUserID, string ProfileURL)
    {
        m_MyKakaoUserID = KakaoUserID;
        StartCoroutine(GetProfileImage(KakaoUserID, ProfileURL, null, true));
    }

    /// <summary>
    /// Checks only the in-memory notice dictionary, not the notice folder on disk.
    /// </summary>
    public bool CheckHasCachedImage(int Key)
    {
        if (m_NoticeImageList.ContainsKey(Key))
            return true;

        return false;
    }

    /// <summary>
    /// Decodes a cached profile file into m_ImageList under KakaoUserID and skips any name
    /// containing "Notice". It has no yield before its end, so it completes inside StartCoroutine.
    /// </summary>
    public IEnumerator LoadCacheImage(string FullPath, string KakaoUserID)
    {
        byte[] data = File.ReadAllBytes(FullPath);

        int NoticeDivIndex = KakaoUserID.IndexOf("Notice");
        if (NoticeDivIndex == -1)
        {
            // LoadImage replaces the 64 by 64 placeholder size and format with those of the
            // decoded image, and Compress(true) then compresses it at high quality.
            Texture2D tDynamicTx = new Texture2D(64, 64, TextureFormat.DXT5, false);
            tDynamicTx.LoadImage(data);
            tDynamicTx.Compress(true);
            m_ImageList[KakaoUserID] = tDynamicTx;
        }

        data = null;
        yield break;
    }

    /// <summary>
    /// Starts LoadCacheNotice for every file in the platform notice folder; that method ignores
    /// names without "Notice".
    /// </summary>
    void LoadNoticeCacheImage()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string NoticePath = Application.temporaryCachePath + "/notice/";
            DirectoryInfo Dir = new DirectoryInfo(NoticePath);
            FileInfo[] Files = Dir.GetFiles();
            foreach (FileInfo File_ in Files)
            {
                StartCoroutine(LoadCacheNotice(File_.FullName, File_.Name.ToString()));
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string NoticePath = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/notice/";
            DirectoryInfo Dir = new DirectoryInfo(NoticePath);
            FileInfo[] Files = Dir.GetFiles();
            foreach (FileInfo File_ in Files)
            {
                StartCoroutine(LoadCacheNotice(File_.FullName, File_.Name.ToString()));
            }
        }
    }

    public IEnumerator LoadCacheNotice(string FullPath, string FileName)
    {
        byte[] data = File.ReadAllBytes(FullPath);

        int NoticeDivIndex = FileName.IndexOf("Notice");
        if (NoticeDivIndex != -1)
        {
            Texture2D tDynamicTx = new Texture2D(420, 280, TextureFormat.DXT5, false);
            tDynamicTx.LoadImage(data);
            tDynamicTx.Compress(true);

            // The 7 skips the "Notice_" prefix: for "Notice_42" the index is 0 and the substring
            // is "42". int.Parse throws if the rest is not a number, and Add throws if that number
            // is already loaded.
            string NoticeSN = FileName.Substring(NoticeDivIndex + 7);
            m_NoticeImageList.Add(int.Parse(NoticeSN), tDynamicTx);
        }

        data = null;
        yield break;
    }

    /// <summary>
    /// Overwrites any earlier name stored for the same ID.
    /// </summary>
    public void SaveNickName(string UserID, string Nick)
    {
        m_UserNameList[UserID] = Nick;
    }

    /// <summary>
    /// Loads a texture from Resources by InternalFileName and stores it under Key, or reuses the
    /// stored one, then applies it to Obj with the given depth and size.
    /// </summary>
    public IEnumerator LoadImage_OnUnityInternalFile(string InternalFileName, string Key, GameObject Obj, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (m_ImageList.ContainsKey(Key))
        {
            Obj.GetComponent<UITexture>().mainTexture = m_ImageList[Key];
            Obj.GetComponent<UITexture>().depth = Depth;
            Obj.GetComponent<UITexture>().width = Width;
            Obj.GetComponent<UITexture>().height = Height;
        }
        else
        {
            // Resources.Load returns null when nothing exists at that path, and that null is still
            // stored under Key.
            Texture2D tDynamicTx = Resources.Load(InternalFileName) as Texture2D;

            m_ImageList[Key] = tDynamicTx;

            if (Obj != null)
            {
                Obj.GetComponent<UITexture>().mainTexture = tDynamicTx;
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }
        }
        yield break;
    }

    public void GetRandomMemberImage(GameObject Obj, ref string Nick, ref string UserID, int Depth = 50, int Width = 51, int Height = 51)
    {
        // The int overload of Random.Range excludes its upper bound, so Index is 0 to 5 and Key
        // runs from Member1 to Member6; for example, Index 2 gives "ExternPhoto/Member3".
        int Index = Random.Range(0, 6);
        string Key = "ExternPhoto/Member" + (Index + 1).ToString();

        if (m_ImageList.ContainsKey(Key))
        {
            Obj.GetComponent<UITexture>().mainTexture = m_ImageList[Key];
            Obj.GetComponent<UITexture>().depth = Depth;
            Obj.GetComponent<UITexture>().width = Width;
            Obj.GetComponent<UITexture>().height = Height;

            // Nick falls back to a fixed name when none is stored; UserID is not written anywhere
            // in this method.
            if (m_UserNameList.ContainsKey(Key))
                Nick = m_UserNameList[Key];
            else
                Nick = "개발자";
        }
        else
        {
            GetDefaultImage(Obj, Depth, Width, Height);
        }
    }

    /// <summary>
    /// Delegates to GetRandomMemberImage and returns false in every case.
    /// </summary>
    public bool GetRandomProfileImage(GameObject Obj, ref string Nick, ref string UserID, int Depth = 50, int Width = 51, int Height = 51)
    {
        GetRandomMemberImage(Obj, ref Nick, ref UserID, Depth, Width, Height);
        return false;
    }

    /// <summary>
    /// Returns the stored nickname, or an empty string for an unknown ID.
    /// </summary>
    public string GetKakaoNickName(string KakaoUserID)
    {
        if (m_UserNameList.ContainsKey(KakaoUserID))
            return m_UserNameList[KakaoUserID];

        return string.Empty;
    }

    public bool CheckImageContain(string ImageID)
    {
        if (m_ImageList.ContainsKey(ImageID))
            return true;

        return false;
    }

    /// <summary>
    /// Shows only what is already in memory and starts no download; an unknown ID gets the default
    /// photo.
    /// </summary>
    public void GetKakaoProfileImage(string KakaoUserID, GameObject Obj, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (m_ImageList.ContainsKey(KakaoUserID))
        {
            if (Obj)
            {
                Obj.GetComponent<UITexture>().mainTexture = m_ImageList[KakaoUserID];
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }
        }
        else
        {
            GetDefaultImage(Obj, Depth, Width, Height);
        }
    }

    /// <summary>
    /// Null or empty URLs return without touching Obj, unlike GetProfileImage, which shows the
    /// default photo for them. Otherwise the URL is recorded for the user before the download
    /// starts.
    /// </summary>
    public void Pre_GetProfileImage(string KakaoUserID, string ProfileURL, GameObject Obj, bool SaveCache, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (ProfileURL == null)
            return;

        if (ProfileURL == string.Empty)
            return;

        m_ProfileURLList[KakaoUserID] = ProfileURL;
        StartCoroutine(GetProfileImage(KakaoUserID, ProfileURL, Obj, SaveCache, Depth, Width, Height));
    }

    /// <summary>
    /// Applies the stored texture for KakaoUserID, or downloads it from ProfileURL, stores it under
    /// that ID, applies it, and optionally writes it to the profile cache. A download error shows
    /// the default photo and stores nothing, so a later call tries again.
    /// </summary>
    public IEnumerator GetProfileImage(string KakaoUserID, string ProfileURL, GameObject Obj, bool SaveCache, int Depth = 50, int Width = 51, int Height = 51)
    {
        if (ProfileURL == null || ProfileURL == string.Empty)
        {
            GetDefaultImage(Obj, Depth, Width, Height);
            yield break;
        }

        if (m_ImageList.ContainsKey(KakaoUserID))
        {
            if (Obj)
            {
                Obj.GetComponent<UITexture>().mainTexture = m_ImageList[KakaoUserID];
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }
        }
        else
        {
            // While more than m_MaxDownloadSize requests are running, waits a frame and checks
            // again.
            while (m_CurrentDownloadSize > m_MaxDownloadSize)
                yield return null;

            m_CurrentDownloadSize++;
            WWW tLoad = new WWW(ProfileURL);
            yield return tLoad;
            // Decremented before the error check, so a failed request still frees its slot.
            m_CurrentDownloadSize--;

            if (tLoad.error != null)
            {
                GetDefaultImage(Obj, Depth, Width, Height);
                yield break;
            }

            Texture2D tDynamicTx = new Texture2D(64, 64, TextureFormat.DXT5, false);
            tLoad.LoadImageIntoTexture(tDynamicTx);
            tDynamicTx.Compress(true);
            m_ImageList[KakaoUserID] = tDynamicTx;

            if (Obj != null)
            {
                Obj.GetComponent<UITexture>().mainTexture = tDynamicTx;
                Obj.GetComponent<UITexture>().depth = Depth;
                Obj.GetComponent<UITexture>().width = Width;
                Obj.GetComponent<UITexture>().height = Height;
            }

            // The raw downloaded bytes are written, not re-encoded, with the user ID as file name,
            // which is the key Awake restores the image under on a later launch.
            if (SaveCache)
                SaveImageToCache2(tLoad.bytes, KakaoUserID, 0);

            tLoad.Dispose();
            tLoad = null;
        }
    }

    /// <summary>
    /// Encodes the texture to PNG and writes it to the profiles folder on Android and iOS, or to
    /// StreamingAssets under dataPath elsewhere, replacing any file with that name.
    /// </summary>
    void SaveImageToCache(Texture2D Tex, string FileName)
    {
        byte[] bytes = Tex.EncodeToPNG();
        string Path = string.Empty;
        FileStream Stream;

        if (Application.platform == RuntimePlatform.Android)
        {
            Path = Application.temporaryCachePath + "/profiles/";
            Stream = File.Open(Path + FileName, FileMode.Create);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/profiles/";
            Stream = File.Open(Path + FileName, FileMode.Create);
        }
        else
        {
            Path = Application.dataPath + "/StreamingAssets/";
            Stream = File.Open(Path + FileName, FileMode.Create);
        }

        BinaryWriter Writer = new BinaryWriter(Stream);
        Writer.Write(bytes);
        Stream.Close();
    }

    /// <summary>
    /// Writes the bytes as given. On Android and iOS, type 0 picks the profiles folder and type 1
    /// the notice folder; other platforms always use StreamingAssets under dataPath.
    /// FileMode.Create replaces an existing file.
    /// </summary>
    void SaveImageToCache2(byte[] bytes, string FileName, int type)
    {
        string Path = string.Empty;
        FileStream Stream;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (type == 0)
                Path = Application.temporaryCachePath + "/profiles/";
            else if (type == 1)
                Path = Application.temporaryCachePath + "/notice/";

            Stream = File.Open(Path + FileName, FileMode.Create);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (type == 0)
                Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/profiles/";
            else if (type == 1)
                Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/notice/";

            Stream = File.Open(Path + FileName, FileMode.Create);
        }
        else
        {
            Path = Application.dataPath + "/StreamingAssets/";
            Stream = File.Open(Path + FileName, FileMode.Create);
        }

        BinaryWriter Writer = new BinaryWriter(Stream);
        Writer.Write(bytes);
        Stream.Close();
    }

    /// <summary>
    /// Yields the request so a caller can wait on it as a coroutine.
    /// </summary>
    IEnumerator WaitWWW(WWW www)
    {
        yield return www;
    }

    /// <summary>
    /// Deletes cached notice files numbered below the smallest serial in m_NoticeImageInfoList. For
    /// serials 5, 3 and 8 the minimum is 3, so Notice_0, Notice_1 and Notice_2 are removed. An
    /// empty list or a minimum of 0 removes nothing.
    /// </summary>
    public void DeleteNoUseNoticeImage()
    {
        if (m_NoticeImageInfoList.Count == 0)
            return;

        int MinNoticeSN = m_NoticeImageInfoList[0].NoticeSN;
        for (int i = 1; i < m_NoticeImageInfoList.Count; i++)
        {
            if (m_NoticeImageInfoList[i].NoticeSN < MinNoticeSN)
                MinNoticeSN = m_NoticeImageInfoList[i].NoticeSN;
        }

        if (MinNoticeSN == 0)
            return;

        for (int i = 0; i < MinNoticeSN; i++)
        {
            string Key = "Notice_" + i.ToString();
            DeleteCachedImage(Key, 1);
        }
    }

    /// <summary>
    /// Builds the same path that SaveImageToCache2 writes for type 1 on each platform; for serial
    /// 12 on Android it is temporaryCachePath + "/notice/Notice_12".
    /// </summary>
    public string GetNoticeFullPath(int NoticeSN)
    {
        string Path = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
            Path = Application.temporaryCachePath + "/notice/";
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath + "/notice/";
        else
            Path = Application.dataPath + "/StreamingAssets/";

        return Path + "Notice_" + NoticeSN.ToString();
    }

    public void AddNoticeImage(int NoticeSN, string URL)
    {
        StartCoroutine(AddNoticeImage_Cont(NoticeSN, URL));
    }

    /// <summary>
    /// Records a notice. If its texture is already in memory, nothing is downloaded; otherwise it
    /// is downloaded, saved to the notice folder and kept in memory. On a download error it returns
    /// before adding the entry, so GetNoticeImage later returns null for that serial.
    /// </summary>
    IEnumerator AddNoticeImage_Cont(int NoticeSN, string URL)
    {
        NoticeImageInfo info = new NoticeImageInfo();
        info.NoticeSN = NoticeSN;
        info.URL = URL;
        info.LoadComplete = false;

        if (CheckHasCachedImage(NoticeSN))
        {
            info.LoadComplete = true;
            info.FileName = GetNoticeFullPath(NoticeSN);
        }
        else
        {
            WWW tLoad = new WWW(URL);
            yield return tLoad;

            if (tLoad.error != null)
                yield break;

            // 420 by 280 is only the starting size; LoadImageIntoTexture replaces it with the size
            // of the downloaded image.
            Texture2D tDynamicTx = new Texture2D(420, 280, TextureFormat.DXT5, false);
            tLoad.LoadImageIntoTexture(tDynamicTx);
            tDynamicTx.Compress(true);

            SaveImageToCache2(tLoad.bytes, "Notice_" + NoticeSN.ToString(), 1);

            info.LoadComplete = true;
            info.FileName = GetNoticeFullPath(NoticeSN);
            m_NoticeImageList.Add(NoticeSN, tDynamicTx);

            tLoad.Dispose();
            tLoad = null;
        }

        // Reached on both the cached path and the downloaded path.
        m_NoticeImageInfoList.Add(info);
    }

    /// <summary>
    /// Returns the texture from memory, or rebuilds it from the file recorded for the first
    /// matching entry in m_NoticeImageInfoList and keeps it in memory. Returns null when the serial
    /// is in neither.
    /// </summary>
    public Texture2D GetNoticeImage(int NoticeSN)
    {
        Texture2D Tex = null;

        if (m_NoticeImageList.ContainsKey(NoticeSN))
        {
            Tex = m_NoticeImageList[NoticeSN];
        }
        else
        {
            for (int i = 0; i < m_NoticeImageInfoList.Count; i++)
            {
                if (m_NoticeImageInfoList[i].NoticeSN == NoticeSN)
                {
                    // ReadAllBytes throws if the recorded file no longer exists, for example after
                    // DeleteNoUseNoticeImage has removed it.
                    byte[] data = File.ReadAllBytes(m_NoticeImageInfoList[i].FileName);
                    Tex = new Texture2D(420, 280, TextureFormat.DXT5, false);
                    Tex.LoadImage(data);
                    Tex.Compress(true);
                    m_NoticeImageList.Add(NoticeSN, Tex);
                    break;
                }
            }
        }

        return Tex;
    }

    /// <summary>
    /// Destroys every notice texture with allowDestroyingAssets set, and clears the dictionary so
    /// no destroyed texture is returned; GetNoticeImage can then reload the textures from their
    /// files.
    /// </summary>
    public void ReleaseNoticeImg()
    {
        foreach (KeyValuePair<int, Texture2D> Pair in m_NoticeImageList)
        {
            Object.DestroyImmediate(Pair.Value, true);
        }
        m_NoticeImageList.Clear();
    }

    public void ResetFirstProfileLoad()
    {
        m_IsFirstProfileLoaded = false;
    }

    public void AddFriendList(string KakaoID)
    {
        if (!m_FriendList.Contains(KakaoID))
            m_FriendList.Add(KakaoID);
    }

    /// <summary>
    /// Clears per-user data for a new session but puts the default photo back into m_ImageList, so
    /// GetDefaultImage applies it at once instead of polling for a key that would not return.
    /// </summary>
    public void Loadout()
    {
        m_ProfileURLList.Clear();

        Texture2D DefaultTex = null;
        if (m_ImageList.ContainsKey(DefaultPhoto))
            DefaultTex = m_ImageList[DefaultPhoto];

        // Member textures loaded in the editor are dropped here too, so GetRandomMemberImage falls
        // back to the default photo afterwards.
        m_ImageList.Clear();

        if (DefaultTex != null)
            m_ImageList[DefaultPhoto] = DefaultTex;

        // Also removes the name stored for the default photo key in Awake.
        m_UserNameList.Clear();
        m_FriendList.Clear();
        m_ProfileImageList.Clear();
    }
}
