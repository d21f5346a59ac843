/*
 * Keeps fifteen on/off story flags in memory, saves them as one '&'-separated line in
 * StoryData.dat, and starts story scenes through a story UI object that is created on first use.
 * SetStory changes one flag and then rewrites the whole file through SaveStoryData. LoadStoryData
 * reads the line back into the same fields in the same order, and pathForDocumentsFile picks the
 * folder for each platform. StartStory creates or reactivates the story UI, tells UIEHStory which
 * story runs and calls its matching method. m_Story then blocks a second start until EndStory
 * clears it and hides the object.
 */
using System.IO;
using System;
using UnityEngine;

public class StoryManager : BaseBehaviour {
    /// <summary>
    /// Plain flag holder whose fields all start false, so a story counts as unset until SetStory or
    /// LoadStoryData changes it; the field order here is the order used in the saved line.
    /// </summary>
    public class StoryData {
        public bool Story1_2;
        public bool Story1_3;
        public bool Story1_8;
        public bool Story1_10;
        public bool Story2_1;
        public bool Story2_2;
        public bool Story2_7;
        public bool Story3_1;
        public bool Story3_3;
        public bool Story3_5;
        public bool Story3_9;
        public bool Story4_1;
        public bool Story4_4;
        public bool Story4_7;
        public bool Story4_10;
    }

    /// <summary>
    /// True from StartStory until EndStory; while it is true, further StartStory calls return
    /// without doing anything.
    /// </summary>
    public bool m_Story;
    /// <summary>
    /// Null until LoadObject first instantiates the story prefab, unless assigned in the inspector;
    /// after that the object is reused and only switched active or inactive.
    /// </summary>
    public GameObject m_StoryObject;
    public UIEHStory m_StoryScript;
    /// <summary>
    /// In-memory copy of the flags: CheckStory reads it, while SetStory and LoadStoryData write it.
    /// </summary>
    private StoryData m_StoryData = new StoryData();

    /// <summary>
    /// Values 1 to 15 follow the StoryData field order, so a flag's position in the saved line is
    /// its enum value minus one, e.g. Story2_1 (5) is field 4.
    /// </summary>
    public enum StoryType {
        ENone       = 0,
        Story1_2    = 1,
        Story1_3    = 2,
        Story1_8    = 3,
        Story1_10   = 4,
        Story2_1    = 5,
        Story2_2    = 6,
        Story2_7    = 7,
        Story3_1    = 8,
        Story3_3    = 9,
        Story3_5    = 10,
        Story3_9    = 11,
        Story4_1    = 12,
        Story4_4    = 13,
        Story4_7    = 14,
        Story4_10   = 15,
    }

    /// <summary>
    /// Returns the StoryData field that matches the type; ENone or any value outside the fifteen
    /// stories returns false.
    /// </summary>
    public bool CheckStory( StoryType Type ) {
        if (Type == StoryType.Story1_2) {
            return m_StoryData.Story1_2;
        }
        else if (Type == StoryType.Story1_3) {
            return m_StoryData.Story1_3;
        }
        else if (Type == StoryType.Story1_8) {
            return m_StoryData.Story1_8;
        }
        else if (Type == StoryType.Story1_10) {
            return m_StoryData.Story1_10;
        }
        else if (Type == StoryType.Story2_1) {
            return m_StoryData.Story2_1;
        }
        else if (Type == StoryType.Story2_2) {
            return m_StoryData.Story2_2;
        }
        else if (Type == StoryType.Story2_7) {
            return m_StoryData.Story2_7;
        }
        else if (Type == StoryType.Story3_1) {
            return m_StoryData.Story3_1;
        }
        else if (Type == StoryType.Story3_3) {
            return m_StoryData.Story3_3;
        }
        else if (Type == StoryType.Story3_5) {
            return m_StoryData.Story3_5;
        }
        else if (Type == StoryType.Story3_9) {
            return m_StoryData.Story3_9;
        }
        else if (Type == StoryType.Story4_1) {
            return m_StoryData.Story4_1;
        }
        else if (Type == StoryType.Story4_4) {
            return m_StoryData.Story4_4;
        }
        else if (Type == StoryType.Story4_7) {
            return m_StoryData.Story4_7;
        }
        else if (Type == StoryType.Story4_10) {
            return m_StoryData.Story4_10;
        }
        return false;
    }

    /// <summary>
    /// Writes the state into the matching field and then saves every flag, so each call rewrites
    /// the file; with ENone or an unknown value no field changes, but the file is still rewritten.
    /// </summary>
    public void SetStory( StoryType Type, bool State ) {
        if (Type == StoryType.Story1_2) {
            m_StoryData.Story1_2 = State;
        }
        else if (Type == StoryType.Story1_3) {
            m_StoryData.Story1_3 = State;
        }
        else if (Type == StoryType.Story1_8) {
            m_StoryData.Story1_8 = State;
        }
        else if (Type == StoryType.Story1_10) {
            m_StoryData.Story1_10 = State;
        }
        else if (Type == StoryType.Story2_1) {
            m_StoryData.Story2_1 = State;
        }
        else if (Type == StoryType.Story2_2) {
            m_StoryData.Story2_2 = State;
        }
        else if (Type == StoryType.Story2_7) {
            m_StoryData.Story2_7 = State;
        }
        else if (Type == StoryType.Story3_1) {
            m_StoryData.Story3_1 = State;
        }
        else if (Type == StoryType.Story3_3) {
            m_StoryData.Story3_3 = State;
        }
        else if (Type == StoryType.Story3_5) {
            m_StoryData.Story3_5 = State;
        }
        else if (Type == StoryType.Story3_9) {
            m_StoryData.Story3_9 = State;
        }
        else if (Type == StoryType.Story4_1) {
            m_StoryData.Story4_1 = State;
        }
        else if (Type == StoryType.Story4_4) {
            m_StoryData.Story4_4 = State;
        }
        else if (Type == StoryType.Story4_7) {
            m_StoryData.Story4_7 = State;
        }
        else if (Type == StoryType.Story4_10) {
            m_StoryData.Story4_10 = State;
        }

        SaveStoryData();
    }

    /// <summary>
    /// Clears the running flag so StartStory can run again, and hides the story UI; it uses
    /// m_StoryObject directly, so the object must already exist from an earlier StartStory or from
    /// the inspector.
    /// </summary>
    public void EndStory() {
        m_Story = false;
        m_StoryObject.SetActive( false );
    }

    /// <summary>
    /// Ignores the call while a story is running; otherwise it marks one as running before loading
    /// the UI, so with ENone the flag is set and the UI shown even though no story method is
    /// called.
    /// </summary>
    public void StartStory( StoryType Type ) {
        if(m_Story == true) {
            return;
        }
        m_Story = true;

        // Must run before m_StoryScript is used, because LoadObject is where m_StoryScript is
        // first assigned.
        LoadObject();
        // The type is handed to the script before the matching story method runs, and each story
        // method is started with the argument 0.
        m_StoryScript.SetStoryType( Type );
        if (Type == StoryType.Story1_2) {
            m_StoryScript.Story1_2(0);
        } else if (Type == StoryType.Story1_3) {
            m_StoryScript.Story1_3(0);
        } else if (Type == StoryType.Story1_8) {
            m_StoryScript.Story1_8(0);
        } else if (Type == StoryType.Story1_10) {
            m_StoryScript.Story1_10(0);
        } else if (Type == StoryType.Story2_1) {
            m_StoryScript.Story2_1(0);
        } else if (Type == StoryType.Story2_2) {
            m_StoryScript.Story2_2(0);
        } else if (Type == StoryType.Story2_7) {
            m_StoryScript.Story2_7(0);
        } else if (Type == StoryType.Story3_1) {
            m_StoryScript.Story3_1(0);
        } else if (Type == StoryType.Story3_3) {
            m_StoryScript.Story3_3(0);
        } else if (Type == StoryType.Story3_5) {
            m_StoryScript.Story3_5(0);
        } else if (Type == StoryType.Story3_9) {
            m_StoryScript.Story3_9(0);
        } else if (Type == StoryType.Story4_1) {
            m_StoryScript.Story4_1(0);
        } else if (Type == StoryType.Story4_4) {
            m_StoryScript.Story4_4(0);
        } else if (Type == StoryType.Story4_7) {
            m_StoryScript.Story4_7(0);
        } else if (Type == StoryType.Story4_10) {
            m_StoryScript.Story4_10(0);
        }
    }

    /// <summary>
    /// On first use, instantiates the story prefab from Resources, parents it under the UI root at
    /// local position (1000, 1000, 0), initializes its UIEventHandler and then its UIEHStory, and
    /// caches both; later calls only reactivate the object that EndStory hid.
    /// </summary>
    private void LoadObject() {
        if( m_StoryObject == null ) {
            GameObject Object = Instantiate( Resources.Load( "Prefabs/UI/New/Story" ) ) as GameObject;
            Object.transform.parent = ObjectManagerScript.UIManagerScript.m_UIRoot.transform;
            Object.transform.localPosition = new Vector3( 1000.0f, 1000.0f, 0.0f );

            Object.GetComponent< UIEventHandler >().Initialize();
            m_StoryScript = Object.GetComponent< UIEHStory >();
            m_StoryScript.Init();
            m_StoryObject = Object;
        }
        else {
            m_StoryObject.SetActive( true );
        }
    }

    /// <summary>
    /// Builds a full path for each platform. On iOS it appends the filename to the documents path
    /// held by Game2 on the object named Game, adding a leading slash if missing, so
    /// 'StoryData.dat' becomes that path plus '/StoryData.dat'. On Android and elsewhere it drops
    /// the last segment of persistentDataPath or dataPath and combines the filename with the
    /// parent, e.g. '/x/y/files' gives '/x/y/StoryData.dat'.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if( Application.platform == RuntimePlatform.IPhonePlayer ) {
            string path = GameObject.Find( "Game" ).GetComponent< Game2 >().m_iOSDocumentsPath;
            if( filename.Substring( 0, 1 ) != "/".ToString() ) {
                filename = "/".ToString() + filename;
            }
            path = path + filename;
            return path;
        }
        else if( Application.platform == RuntimePlatform.Android ) {
            string path = Application.persistentDataPath;
            path = path.Substring( 0, path.LastIndexOf( '/' ) );
            return Path.Combine( path, filename );
        }
        else {
            string path = Application.dataPath;
            path = path.Substring( 0, path.LastIndexOf('/' ) );
	        return Path.Combine( path, filename );
        }
    }

    /// <summary>
    /// Reads StoryData.dat if it exists; a missing file leaves every flag as it is. Each line is
    /// split on '&amp;' and its first fifteen fields are parsed in StoryData order, so a later line
    /// overwrites an earlier one, and an empty line stops the reading.
    /// </summary>
    public void LoadStoryData() {
        string FilePath = pathForDocumentsFile( "StoryData.dat" );

        if( File.Exists( FilePath ) ) {
            FileStream FStream = new FileStream( FilePath, FileMode.Open, FileAccess.Read );
            StreamReader SReader = new StreamReader( FStream );
            // Any exception, such as a line with fewer than fifteen fields or a field that
            // bool.Parse rejects, ends loading at once; fields already set from that line keep
            // their new values, and the finally block still closes the reader and the stream.
            try {
                while( true ) {
                    string Line = SReader.ReadLine();
                    if( Line == string.Empty ) {
                        break;
                    }

                    string[] StoryState       = Line.Split( '&' );

                    // bool.Parse accepts the 'True' and 'False' text that SaveStoryData writes,
                    // ignoring case.
                    m_StoryData.Story1_2      = bool.Parse( StoryState[ 0 ] );
                    m_StoryData.Story1_3      = bool.Parse( StoryState[ 1 ] );
                    m_StoryData.Story1_8      = bool.Parse( StoryState[ 2 ] );
                    m_StoryData.Story1_10     = bool.Parse( StoryState[ 3 ] );
                    m_StoryData.Story2_1      = bool.Parse( StoryState[ 4 ] );
                    m_StoryData.Story2_2      = bool.Parse( StoryState[ 5 ] );
                    m_StoryData.Story2_7      = bool.Parse( StoryState[ 6 ] );
                    m_StoryData.Story3_1      = bool.Parse( StoryState[ 7 ] );
                    m_StoryData.Story3_3      = bool.Parse( StoryState[ 8 ] );
                    m_StoryData.Story3_5      = bool.Parse( StoryState[ 9 ] );
                    m_StoryData.Story3_9      = bool.Parse( StoryState[ 10 ] );
                    m_StoryData.Story4_1      = bool.Parse( StoryState[ 11 ] );
                    m_StoryData.Story4_4      = bool.Parse( StoryState[ 12 ] );
                    m_StoryData.Story4_7      = bool.Parse( StoryState[ 13 ] );
                    m_StoryData.Story4_10     = bool.Parse( StoryState[ 14 ] );
                }
            }
            catch( Exception ) {
                return;
            }
            finally {
                SReader.Close();
                FStream.Close();
            }
        }
    }

    /// <summary>
    /// Writes all fifteen flags as one line, e.g. 'True&amp;False&amp;...&amp;False', in the order
    /// LoadStoryData expects; FileMode.Create replaces any existing file, so each save leaves a
    /// single line.
    /// </summary>
    public void SaveStoryData() {
        string FilePath = pathForDocumentsFile( "StoryData.dat" );

        FileStream FStream      = new FileStream( FilePath, FileMode.Create, FileAccess.Write );
        if( FStream != null ) {
            StreamWriter SWriter    = new StreamWriter( FStream );
            // Joining a bool to a string uses its ToString, which gives 'True' or 'False'.
            string Data = m_StoryData.Story1_2  + "&" + 
                          m_StoryData.Story1_3  + "&" + 
                          m_StoryData.Story1_8  + "&" + 
                          m_StoryData.Story1_10 + "&" + 
                          m_StoryData.Story2_1  + "&" + 
                          m_StoryData.Story2_2  + "&" + 
                          m_StoryData.Story2_7  + "&" + 
                          m_StoryData.Story3_1  + "&" + 
                          m_StoryData.Story3_3  + "&" + 
                          m_StoryData.Story3_5  + "&" + 
                          m_StoryData.Story3_9  + "&" + 
                          m_StoryData.Story4_1  + "&" + 
                          m_StoryData.Story4_4  + "&" + 
                          m_StoryData.Story4_7  + "&" + 
                          m_StoryData.Story4_10;
            // WriteLine ends the data with a line break, and closing the writer flushes the text
            // into the file before the stream is closed.
            SWriter.WriteLine( Data );
            SWriter.Close();
            FStream.Close();
        }
    }
}
