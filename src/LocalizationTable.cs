/*
 * Loads localized text from an XML file into a static dictionary and returns the entry's text for
 * the language named in Localization.language. ReadLocalizationInfo fills the instance array
 * m_LocalizationList from the file's Set nodes. InsertLocalizationList then copies that array into
 * the shared dictionary, so it must run after the array holds data. Load reads the file only in
 * the Windows editor; elsewhere the array keeps whatever it already holds. The static lookups
 * build string keys from integers joined by underscores, and some replace &1, &2 placeholders with
 * caller values.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;

public class LocalizationTable : BaseBehaviour
{	
    // Main keys of the text groups.
    public enum TableType { GUN_ABILITY_NAME = 11001, WEAPON_MATERIAL = 19001, WEAPON_AWAKEM = 20001, COMMON_TEXT = 25018 }
    /// <summary>
    /// One table row: its Key plus one text per supported language; a language absent from the XML
    /// leaves its field null.
    /// </summary>
    [Serializable]
    public class LocalizationInfo
    {     
        public string Key;

        public string Korean;
        public string English;
        public string Spanish;
        public string Japanese;

        public string Simplified;
        public string Traditional;
    }

    public LocalizationInfo[] m_LocalizationList;
	private string m_FileName = "LocalizationTableXml.xml";
	
	public LocalizationTable () 
	{
	}
	
	/// <summary>
	/// Static, so every instance and every static lookup shares one table; rows inserted later with
	/// the same Key replace earlier ones.
	/// </summary>
	public static Dictionary<string, LocalizationTable.LocalizationInfo> m_LocalizationDictionaryList = new Dictionary<string, LocalizationTable.LocalizationInfo>();
	
	public void Start () {
		
	}
	
	/// <summary>
	/// On any platform other than the Windows editor nothing is read here.
	/// </summary>
	public void Load() {
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			ReadLocalizationInfo();
		}
	}
	
	public void InsertLocalizationList() {
		for (int i = 0; i < m_LocalizationList.Length; i++)
		{
		    // Indexer assignment rather than Add, so duplicate keys overwrite instead of throwing;
		    // a null Key throws.
		    m_LocalizationDictionaryList[m_LocalizationList[i].Key] = m_LocalizationList[i];
		}
	}
	
	/// <summary>
	/// Returns the whole row with all languages, or null when the key is absent.
	/// </summary>
	public static LocalizationTable.LocalizationInfo GetLocalizationString(string Key)
    {
		if (m_LocalizationDictionaryList.ContainsKey(Key) == true)
			return m_LocalizationDictionaryList[Key];
        else
            return null;
	}
	
	/// <summary>
	/// Example: MainKey 25018, SubKey 3 gives key "25018_3"; text "Hit &amp;1 for &amp;2" with
	/// values {"5","10"} becomes "Hit 5 for &amp;2", then "Hit 5 for 10".
	/// </summary>
	public static string GetLocalizationText(int MainKey, int SubKey, params string[] values) {
		string key = MainKey.ToString() + "_" + SubKey.ToString();
		string retVal = string.Empty;
		if (m_LocalizationDictionaryList.ContainsKey(key) == true) {
			if(Localization.language == "Korean")
			retVal = m_LocalizationDictionaryList[key].Korean;
			else if(Localization.language == "English")
			retVal = m_LocalizationDictionaryList[key].English;
			else if(Localization.language == "Spanish")
			retVal = m_LocalizationDictionaryList[key].Spanish;
			else if(Localization.language == "Japanese")
			retVal = m_LocalizationDictionaryList[key].Japanese;
			else if(Localization.language == "Simplified")
			retVal = m_LocalizationDictionaryList[key].Simplified;
			else if(Localization.language == "Traditional")
			retVal = m_LocalizationDictionaryList[key].Traditional;
		}
		else
			return string.Empty;
		
		// Each values[i] replaces only the first "&" followed by i+1 in the text produced so far;
		// if any placeholder is missing the whole result is empty, and that includes the case
		// where no language matched and the text stayed empty.
		for (int i = 0; i < values.Length; ++i)
		{
			int index = retVal.IndexOf("&" + (i + 1));
			if(index == -1)
				return string.Empty;
			
			string lhs = retVal.Substring(0, index);
			string rhs = retVal.Substring(index+2);
			retVal = lhs + values[i] + rhs;
		}
        return retVal;
	}
	
	/// <summary>
	/// Key has three parts, e.g. "25018_1_2"; a null value skips substitution and returns the text
	/// with any &amp;1 left in place.
	/// </summary>
	public static string GetLocalizationText2(int MainKey, int SubKey1, int SubKey2, string value = null) {
		string key = MainKey.ToString() + "_" + SubKey1.ToString() + "_" + SubKey2.ToString();
		string retVal = string.Empty;
		if (m_LocalizationDictionaryList.ContainsKey(key) == true) {
			if(Localization.language == "Korean")
			retVal = m_LocalizationDictionaryList[key].Korean;
			else if(Localization.language == "English")
			retVal = m_LocalizationDictionaryList[key].English;
			else if(Localization.language == "Spanish")
			retVal = m_LocalizationDictionaryList[key].Spanish;
			else if(Localization.language == "Japanese")
			retVal = m_LocalizationDictionaryList[key].Japanese;
			else if(Localization.language == "Simplified")
			retVal = m_LocalizationDictionaryList[key].Simplified;
			else if(Localization.language == "Traditional")
			retVal = m_LocalizationDictionaryList[key].Traditional;
		}
		else
			return string.Empty;
		
		if(value != null)
		{
			int index = retVal.IndexOf("&1");
			if(index == -1)
				return string.Empty;
			
			string lhs = retVal.Substring(0, index);
			string rhs = retVal.Substring(index+2);
			retVal = lhs + value + rhs;
		}
		
        return retVal;
	}
	
		/// <summary>
		/// Four-part key with no placeholder substitution.
		/// </summary>
		public static string GetLocalizationText3(int MainKey, int SubKey1, int SubKey2, int SubKey3) {
		string key = MainKey.ToString() + "_" + SubKey1.ToString() + "_" + SubKey2.ToString() + "_" + SubKey3.ToString();
		string retVal = string.Empty;
		if (m_LocalizationDictionaryList.ContainsKey(key) == true) {
			if(Localization.language == "Korean")
			retVal = m_LocalizationDictionaryList[key].Korean;
			else if(Localization.language == "English")
			retVal = m_LocalizationDictionaryList[key].English;
			else if(Localization.language == "Spanish")
			retVal = m_LocalizationDictionaryList[key].Spanish;
			else if(Localization.language == "Japanese")
			retVal = m_LocalizationDictionaryList[key].Japanese;
			else if(Localization.language == "Simplified")
			retVal = m_LocalizationDictionaryList[key].Simplified;
			else if(Localization.language == "Traditional")
			retVal = m_LocalizationDictionaryList[key].Traditional;
		}
		else
			return string.Empty;
		
        return retVal;
	}
	
	/// <summary>
	/// A call with exactly two ints binds here rather than to the params overload;
	/// GetLocalizationText(25018) looks up "25018_0". The stored field is returned as is, so it is
	/// null when that language was absent from the XML.
	/// </summary>
	public static string GetLocalizationText(int MainKey, int SubKey = 0) {
		string key = MainKey.ToString() + "_" + SubKey.ToString();
		if (m_LocalizationDictionaryList.ContainsKey(key) == true) {
			if(Localization.language == "Korean")
			return m_LocalizationDictionaryList[key].Korean;
			else if(Localization.language == "English")
			return m_LocalizationDictionaryList[key].English;
			else if(Localization.language == "Spanish")
			return m_LocalizationDictionaryList[key].Spanish;
			else if(Localization.language == "Japanese")
			return m_LocalizationDictionaryList[key].Japanese;
			else if(Localization.language == "Simplified")
			return m_LocalizationDictionaryList[key].Simplified;
			else if(Localization.language == "Traditional")
			return m_LocalizationDictionaryList[key].Traditional;
		}
		// Reached both for a missing key and for a language name matching none of the six.
		return string.Empty;

	}
	
	/// <summary>
	/// Replaces m_LocalizationList with a new array sized to the Set nodes; the dictionary is
	/// untouched until InsertLocalizationList runs.
	/// </summary>
	public void ReadLocalizationInfo() {
        // Path and XmlDocument 
        string filePath = pathForDocumentsFile("/Resources/Data/"+ m_FileName);

        // Xml Document 읽기
        XmlDocument SetDoc = new XmlDocument();
        // Stops the loader from resolving external resources such as DTDs referenced by the file.
        SetDoc.XmlResolver = null;
        SetDoc.Load(filePath);

        // 요소노드 Set 리스트 받기
        XmlNodeList SetNodeList = SetDoc.SelectNodes("Language/Set");
        m_LocalizationList = new LocalizationTable.LocalizationInfo[SetNodeList.Count];

        // Xml TableInfo 읽기
        int i = 0;
        foreach (XmlNode SetNode in SetNodeList)
        {
            LocalizationTable.LocalizationInfo localizationInfo = new LocalizationTable.LocalizationInfo();
            // A Set without a Key child makes this indexer return null and throw.
            localizationInfo.Key = SetNode["Key"].InnerText.ToString();
            // SelectSingleNode checks the child exists before it is read; a missing language is
            // left null.
            if(SetNode.SelectSingleNode("Korean") != null)
                localizationInfo.Korean = SetNode["Korean"].InnerText.ToString();
            if(SetNode.SelectSingleNode("English") != null)
                localizationInfo.English = SetNode["English"].InnerText.ToString();
            if(SetNode.SelectSingleNode("Spanish") != null)
                localizationInfo.Spanish = SetNode["Spanish"].InnerText.ToString();
            if(SetNode.SelectSingleNode("Japanese") != null)
                localizationInfo.Japanese = SetNode["Japanese"].InnerText.ToString();
            if(SetNode.SelectSingleNode("Simplified") != null)
                localizationInfo.Simplified = SetNode["Simplified"].InnerText.ToString();
            if(SetNode.SelectSingleNode("Traditional") != null)
                localizationInfo.Traditional = SetNode["Traditional"].InnerText.ToString();
			
            m_LocalizationList[i]= localizationInfo;
            i++;
        }
       
	}
    
    /// <summary>
    /// The caller must pass a leading slash on Android and desktop, where filename is appended as
    /// is; in the Windows editor Application.dataPath is the project's Assets folder, giving
    /// ".../Assets/Resources/Data/LocalizationTableXml.xml".
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS uses the documents path held by the Game2 component on the object named Game, so
            // that object must exist in the scene.
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;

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
            return path + filename;
        }
        else
        {
            string path = Application.dataPath;
            string file = path + filename;
            return file;
        }
    }


}
