/*
 * Loads weapon stat, ability and ability-removal cost tables from an .xls workbook through ODBC
 * and answers lookups over them. Load reads the workbook only when running in the Windows editor.
 * It first reads the GUN sheet into GunInfoList, then one sheet per gun named after that gun's
 * Name to build m_All_GunLevelList, then the Ability and AbilityRemoveCost sheets, and finally
 * sets the reload flag. On any other platform it only regroups m_AbilityDescList, which must
 * already hold entries. Each reader counts the rows whose first cell parses as an integer, sizes
 * an array to that count, and fills it in a second pass that uses the same test.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

public class GunAbilityTable : BaseBehaviour
{
    /// <summary>
    /// Filled by ReadBasicInfo from the GUN sheet and used by Load only to drive the per-gun sheet
    /// reads.
    /// </summary>
    private GunInfo[] GunInfoList;
    public AbilityDeltePrice[] m_AbilityDeletePriceList;
    /// <summary>
    /// One entry per gun, in GUN sheet order; the getters search it by WeaponID and take the first
    /// match.
    /// </summary>
    public GunLevelData[] m_All_GunLevelList;
    public AbilityDesc[] m_AbilityDescList;
    /// <summary>
    /// Sub-lists of m_AbilityDescList holding only IsUse == 1 entries of Type 1, 2 and 3
    /// respectively; they share object references with the full list.
    /// </summary>
    private AbilityDesc[] m_AbilityRareList;
    private AbilityDesc[] m_AbilityUniqueList;
    private AbilityDesc[] m_AbilityLegendList;
    /// <summary>
    /// Lengths of the three sub-lists, reset and recounted on every regroup.
    /// </summary>
    private int m_AbilityRareCount;
    private int m_AbilityUniqueCount;
    private int m_AbilityLegendCount;

    /// <summary>
    /// Set true after a workbook load in the editor and never cleared here except through
    /// TableReload.
    /// </summary>
    private bool m_TableReload;

    /// <summary>
    /// Resolved under /Resources/Data by pathForDocumentsFile in every reader.
    /// </summary>
    string m_FileName = "BRARIVEL_GunAbilityTable.xls";

    [Serializable]
    public class GunInfo
    {
        public string Name;
        public EWeaponName WeaponID;
        public string CategoryName;
        public int Category;
        public int Grade;
        public string spriteName;
        public string getPlace;
        public int IsNew;
    }

    /// <summary>
    /// Per-level stats for one gun; each numeric field holds the sheet value plus a fixed offset,
    /// and the matching Get method subtracts that offset.
    /// </summary>
    [Serializable]
    public class GunLevelInfo
    {
        public int LV;
        public int Lv2;
        public float Attack2;
        public float FireRate2;
        public float Reload2;
        public float Range2;
        public int Magazine2;
        public float Penetration2;
        public float S_Range2;
        public float S_Slug2;
        public int Ammo2;
        public int Accurate;
        /// <summary>
        /// Each getter subtracts the offset Read added to the same field; for example, a sheet
        /// Attack of 25 is stored as 10259 and GetAttack returns 25.
        /// </summary>
        public int GetAccurate() { return (Accurate - 1045); }
        public float GetAttack() { return (Attack2 - 10234); }
        public float GetFireRate() { return (FireRate2 - 1387); }
        public float GetReload() { return (Reload2 - 12468); }
        public float GetRange() { return (Range2 - 1357); }
        public int GetMagazine() { return (Magazine2 - 1340); }
        public float GetPenetration() { return (Penetration2 - 387); }
        public float GetSRange() { return (S_Range2 - 304); }
        public float GetSSlug() { return (S_Slug2 - 204); }
        /// <summary>
        /// Returns a fixed value and ignores Ammo2, which Read never sets.
        /// </summary>
        public int GetAmmo() { return (99999999); }

    }

    /// <summary>
    /// Copies a gun's GunInfo fields and adds the levels read from that gun's own sheet, kept in
    /// sheet row order.
    /// </summary>
    [Serializable]
    public class GunLevelData
    {
        public EWeaponName WeaponID;
        public string Name;
        public string CategoryName;
        public int Category;
        public int Grade;
        public string spriteName;
        public string getPlace;
        public int IsNew;

        public List<GunLevelInfo> GunLevelList;
    }


    //½ºÅ³ ÆÁ
    [Serializable]
    public class AbilityDesc
    {
        public int Ability; //·£´ý´É·Â
        public int StarCount;   //º°°³¼ö
        public string Name; //ÀÌ¸§
        public string Lv1Comments;  //1·¾ Àû¿ë½Ã
        public string LvMaxComments;    //ÃÖ°í ·¾ À¸·Î Àû¿ë½Ã
        public string spriteName;   //ÀÌ¹ÌÁö ½ºÇÁ¶óÀÌÆ® ÀÌ¸§
        public string Comments; //¼³¸í
        /// <summary>
        /// Type 1, 2 and 3 choose the sub-list an entry goes into; any other value leaves the entry
        /// only in the full list.
        /// </summary>
        public int Type;    //ÆÛÁú Èñ±Í °ÝÀÚ
        /// <summary>
        /// Only entries with IsUse == 1 go into a sub-list or its count.
        /// </summary>
        public int IsUse;   //»ç¿ë
        public string Skill;    //½ºÅ³ Å°
        public int Value;   //½ºÅ³ °ª
        public int ValueType;   //½ºÅ³ ÅøÀû
    }

    //¼±ÅÃµÈ ´É·Â »èÁ¦½Ã ¼Ò¸ð ºñ¿ë
    [Serializable]
    public class AbilityDeltePrice
    {
        /// <summary>
        /// Taken from column 0 of the AbilityRemoveCost sheet; the three price slots are filled
        /// from columns 1 to 3 in that order.
        /// </summary>
        public int AbilityGrade;    //¾îºô¸®Æ¼ ´É·Â µî±Þ

        //ÆÛÁú, ¶õÀ¸, ·¹Àü²ö À¸·Î Á¦°ÅµÇ´Â °³¼ö  0:ÆÛÁú, 1:¶õ, 2:·¹
        public int[] AbilityDeletePrice = new int[3]; //0,1,2      0:ÆÛ, 1:¶õ, 2:·¹
    }

    /// <summary>
    /// The order matters: the per-gun loop reads GunInfoList, which ReadBasicInfo has just
    /// replaced.
    /// </summary>
    public void Load()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            ReadBasicInfo("GUN");

            // Sized to match GunInfoList, so index i holds the level data for gun i.
            m_All_GunLevelList = new GunLevelData[GunInfoList.Length];
            for (int i = 0; i < GunInfoList.Length; i++)
            {
                m_All_GunLevelList[i] = Read(GunInfoList[i]);
            }
            //ÃÑ¾îºô¸®Æ¼
            ReadAbilityInfo();
            ReadAbilityDeletePrice();

            m_TableReload = true;
        }
        else
        {
            // No file is read on this path; it regroups whatever m_AbilityDescList already holds
            // and leaves m_All_GunLevelList and m_AbilityDeletePriceList as they are.
            ReadAbilityInfoMobile();
        }
    }

    public void ReadAbilityDeletePrice()
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        // ODBC addresses an Excel sheet as [SheetName$].
        string strExcel = "SELECT * FROM [" + "AbilityRemoveCost" + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        // Every row is loaded into memory so the connection can be closed before parsing starts.
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();
        int iCount = 0;
        // First pass counts the rows whose column 0 parses as an integer, so blank or text rows
        // are skipped; for example, five rows with one blank give an array of 4.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                iCount = iCount + 1;
            }
        }

        m_AbilityDeletePriceList = new AbilityDeltePrice[iCount];
        int index = 0;
        //index 0ÀÌ ºñ¾î ÀÖÀ¸¹Ç·Î À§¿¡¼­ ÇÑÄ­ ¿Ã·ÁÁØ´Ù.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            // Uses the same test as the counting pass, so index never goes past iCount.
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                m_AbilityDeletePriceList[index] = new AbilityDeltePrice();

                m_AbilityDeletePriceList[index].AbilityGrade = nTmp;    //¾îºô¸®Æ¼ ´É·Â µî±Þ

                // Columns 1 to 3 go through Int32.Parse, which throws on a blank or non-numeric
                // cell and stops the load.
                m_AbilityDeletePriceList[index].AbilityDeletePrice[0] = System.Int32.Parse(dt.Rows[i][1].ToString());   //Ã¼ÀÎÁö¿î¶§ ÆÛ·¹ÀÌ Á¦°ÅµÇ¾î¾ß ÇÏ´Â °³¼ö
                m_AbilityDeletePriceList[index].AbilityDeletePrice[1] = System.Int32.Parse(dt.Rows[i][2].ToString());   //Ã¼ÀÎÁö¿î¶§ ³ë¸» ¶õÀÌ Á¦°ÅµÇ¾î¾ß ÇÏ´Â °³¼ö
                m_AbilityDeletePriceList[index].AbilityDeletePrice[2] = System.Int32.Parse(dt.Rows[i][3].ToString());   //Ã¼ÀÎÁö¿î¶§ ·¹ÀüµåÃ¼ÀÎÀÌ Á¦°ÅµÇ¾î¾ß ÇÏ´Â °³¼ö
                index++;
            }
        }
    }

    /// <summary>
    /// Returns the stored array itself, so callers share its entries.
    /// </summary>
    public AbilityDeltePrice[] GetAbilityDeletePrice()
    {
        return m_AbilityDeletePriceList;
    }

    /// <summary>
    /// Replaces GunInfoList with the rows of the named sheet; Load passes "GUN".
    /// </summary>
    public void ReadBasicInfo(string SheetName)
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        // Removing ']' keeps the name inside the bracketed sheet reference.
        string strExcel = "SELECT * FROM [" + SheetName.Replace("]", string.Empty) + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();
        int iCount = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                iCount = iCount + 1;
            }
        }

        GunInfoList = new GunInfo[iCount];
        int index = 0;

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                GunInfo info = new GunInfo();
                // The parsed column 0 is cast directly to EWeaponName.
                info.WeaponID = (EWeaponName)nTmp;
                info.Category = System.Int32.Parse(dt.Rows[i][1].ToString());
                info.Name = dt.Rows[i][2].ToString();
                info.Grade = System.Int32.Parse(dt.Rows[i][3].ToString());
                // Column 4 is not read; columns 5 to 8 follow.
                info.CategoryName = dt.Rows[i][5].ToString();
                info.spriteName = dt.Rows[i][6].ToString();
                info.getPlace = dt.Rows[i][7].ToString();
                info.IsNew = System.Int32.Parse(dt.Rows[i][8].ToString());

                GunInfoList[index++] = info;
            }
        }
    }

    /// <summary>
    /// Reads the sheet named after info.Name and returns a new GunLevelData with info's fields plus
    /// one GunLevelInfo per row whose column 0 parses as an integer; levels are neither sorted nor
    /// checked for duplicates.
    /// </summary>
    public GunLevelData Read(GunInfo info)
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        string strExcel = "SELECT * FROM [" + info.Name.Replace("]", string.Empty) + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();

        GunLevelData data = new GunLevelData();
        data.GunLevelList = new List<GunLevelInfo>();

        data.WeaponID = info.WeaponID;
        data.Name = info.Name;
        data.CategoryName = info.CategoryName;
        data.Category = info.Category;
        data.Grade = info.Grade;
        data.spriteName = info.spriteName;
        data.getPlace = info.getPlace;
        data.IsNew = info.IsNew;

        for (int i = 0; i < dt.Rows.Count; ++i)
        {
            int nLv = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nLv) == true)
            {
                GunLevelInfo GunLevelInfo = new GunLevelInfo();

                GunLevelInfo.LV = System.Int32.Parse(dt.Rows[i][0].ToString());
                // Each stat gets its own fixed offset here, and the matching Get method on
                // GunLevelInfo subtracts the same number, so the two must change together.
                GunLevelInfo.Attack2 = float.Parse(dt.Rows[i][1].ToString()) + 10234;
                GunLevelInfo.FireRate2 = float.Parse(dt.Rows[i][2].ToString()) + 1387;
                GunLevelInfo.Reload2 = float.Parse(dt.Rows[i][3].ToString()) + 12468;
                GunLevelInfo.Range2 = float.Parse(dt.Rows[i][4].ToString()) + 1357;
                GunLevelInfo.Magazine2 = System.Int32.Parse(dt.Rows[i][5].ToString()) + 1340;
                GunLevelInfo.Penetration2 = float.Parse(dt.Rows[i][6].ToString()) + 387;
                GunLevelInfo.S_Range2 = float.Parse(dt.Rows[i][7].ToString()) + 304;
                GunLevelInfo.S_Slug2 = float.Parse(dt.Rows[i][8].ToString()) + 204;
                // Column 9 is the last one read; Lv2 and Ammo2 are left at their defaults.
                GunLevelInfo.Accurate = System.Int32.Parse(dt.Rows[i][9].ToString()) + 1045;

                data.GunLevelList.Add(GunLevelInfo);
            }
        }

        return data;
    }

    /// <summary>
    /// Builds m_AbilityDescList from the Ability sheet and then the three sub-lists, using
    /// count-then-fill for both steps.
    /// </summary>
    private void ReadAbilityInfo()
    {
        string strpath = pathForDocumentsFile("/Resources/Data/" + m_FileName);
        string strConnection = "Driver={Microsoft Excel Driver (*.xls)}; DriverId=790; Dbq=" + strpath + ";";
        string strExcel = "SELECT * FROM [" + "Ability" + "$]";

        OdbcConnection objConn = new OdbcConnection(strConnection);
        OdbcCommand objCmdSelect = new OdbcCommand(strExcel, objConn);

        DataTable dt = new DataTable("YourData");

        objConn.Open();

        OdbcDataReader objReader = objCmdSelect.ExecuteReader();
        dt.Load(objReader);
        objReader.Close();

        objConn.Close();



        int iCount = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                iCount = iCount + 1;
            }
        }

        m_AbilityDescList = new AbilityDesc[iCount];
        // The counters are reset here so a second load does not add to the previous totals.
        m_AbilityRareCount = 0;
        m_AbilityUniqueCount = 0;
        m_AbilityLegendCount = 0;

        int index = 0;

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int nTmp = 0;
            if (Int32.TryParse(dt.Rows[i][0].ToString(), out nTmp) == true)
            {
                AbilityDesc info = new AbilityDesc();
                info.Ability = System.Int32.Parse(dt.Rows[i][0].ToString());
                info.Name = dt.Rows[i][1].ToString();
                info.Lv1Comments = dt.Rows[i][2].ToString();
                info.LvMaxComments = dt.Rows[i][3].ToString();
                info.spriteName = dt.Rows[i][4].ToString();
                info.Comments = dt.Rows[i][5].ToString();
                info.Type = System.Int32.Parse(dt.Rows[i][6].ToString());
                info.IsUse = System.Int32.Parse(dt.Rows[i][7].ToString());
                info.Skill = dt.Rows[i][8].ToString();
                info.Value = System.Int32.Parse(dt.Rows[i][9].ToString());
                info.ValueType = System.Int32.Parse(dt.Rows[i][10].ToString());

                // Every parsed row enters the full list, whatever its IsUse or Type.
                m_AbilityDescList[index++] = info;

                if (info.IsUse == 1)
                {
                    if (info.Type == 1)      //1:ÆÛÁú
                    {
                        ++m_AbilityRareCount;
                    }
                    else if (info.Type == 2)     //2:±ÝÀÇ ¹öÇÁ
                    {
                        ++m_AbilityUniqueCount;
                    }
                    else if (info.Type == 3)     //3:·¹Àü´õ¸®
                    {
                        ++m_AbilityLegendCount;
                    }
                }
            }
        }

        // The arrays are sized from the counts, and the next pass applies the same IsUse and Type
        // tests, so every write stays in range; for example, in-use Types 1, 1, 3 give lengths 2,
        // 0 and 1.
        m_AbilityRareList = new AbilityDesc[m_AbilityRareCount];
        m_AbilityUniqueList = new AbilityDesc[m_AbilityUniqueCount];
        m_AbilityLegendList = new AbilityDesc[m_AbilityLegendCount];

        int Rare = 0;
        int Unique = 0;
        int Legend = 0;

        for (int i = 0; i < m_AbilityDescList.Length; ++i)
        {
            if (m_AbilityDescList[i].IsUse == 1)
            {
                if (m_AbilityDescList[i].Type == 1)
                {
                    m_AbilityRareList[Rare++] = m_AbilityDescList[i];
                }

                if (m_AbilityDescList[i].Type == 2)
                {
                    m_AbilityUniqueList[Unique++] = m_AbilityDescList[i];
                }

                if (m_AbilityDescList[i].Type == 3)
                {
                    m_AbilityLegendList[Legend++] = m_AbilityDescList[i];
                }
            }
        }
    }

    /// <summary>
    /// Runs the same regrouping as the end of ReadAbilityInfo on the existing m_AbilityDescList,
    /// which must be non-null when this runs.
    /// </summary>
    private void ReadAbilityInfoMobile()
    {
        m_AbilityRareCount = 0;
        m_AbilityUniqueCount = 0;
        m_AbilityLegendCount = 0;

        for (int i = 0; i < m_AbilityDescList.Length; ++i)
        {
            if (m_AbilityDescList[i].IsUse == 1)
            {
                if (m_AbilityDescList[i].Type == 1)      //1:ÆÛÁú
                {
                    ++m_AbilityRareCount;
                }
                else if (m_AbilityDescList[i].Type == 2)     //2:±ÝÀÇ ¹öÇÁ
                {
                    ++m_AbilityUniqueCount;
                }
                else if (m_AbilityDescList[i].Type == 3)     //3:·¹Àü´õ¸®
                {
                    ++m_AbilityLegendCount;
                }
            }
        }

        m_AbilityRareList = new AbilityDesc[m_AbilityRareCount];
        m_AbilityUniqueList = new AbilityDesc[m_AbilityUniqueCount];
        m_AbilityLegendList = new AbilityDesc[m_AbilityLegendCount];

        int Rare = 0;
        int Unique = 0;
        int Legend = 0;

        for (int i = 0; i < m_AbilityDescList.Length; ++i)
        {
            if (m_AbilityDescList[i].IsUse == 1)
            {
                if (m_AbilityDescList[i].Type == 1)
                {
                    m_AbilityRareList[Rare++] = m_AbilityDescList[i];
                }

                if (m_AbilityDescList[i].Type == 2)
                {
                    m_AbilityUniqueList[Unique++] = m_AbilityDescList[i];
                }

                if (m_AbilityDescList[i].Type == 3)
                {
                    m_AbilityLegendList[Legend++] = m_AbilityDescList[i];
                }
            }
        }
    }

    /// <summary>
    /// Number of guns loaded; m_All_GunLevelList must already be set.
    /// </summary>
    public int GetTotalGunCount()
    {
        return m_All_GunLevelList.Length;
    }

    /// <summary>
    /// Indexes the array directly, so index must be in 0..GetTotalGunCount()-1.
    /// </summary>
    public GunLevelData GetGunLevelData(int index)
    {
        return m_All_GunLevelList[index];
    }

    /// <summary>
    /// Linear search that returns the level list of the first gun with this WeaponID, or null when
    /// none matches.
    /// </summary>
    public List<GunLevelInfo> GetGunLevelList(EWeaponName GunName)
    {
        for (int i = 0; i < m_All_GunLevelList.Length; ++i)
        {
            if (m_All_GunLevelList[i].WeaponID == GunName)
            {
                return m_All_GunLevelList[i].GunLevelList;
            }
        }

        return null;
    }

    /// <summary>
    /// Searches each gun with this WeaponID for a level whose LV equals Lv and returns null if
    /// either the gun or the level is missing.
    /// </summary>
    public GunLevelInfo GetGunLevelInfo(EWeaponName GunName, int Lv)
    {
        for (int i = 0; i < m_All_GunLevelList.Length; ++i)
        {
            if (m_All_GunLevelList[i].WeaponID == GunName)
            {
                for (int j = 0; j < m_All_GunLevelList[i].GunLevelList.Count; ++j)
                {
                    if (m_All_GunLevelList[i].GunLevelList[j].LV == Lv)
                    {
                        return m_All_GunLevelList[i].GunLevelList[j];
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns string.Empty rather than null when no gun matches.
    /// </summary>
    public string GetGunSpriteName(EWeaponName GunName)   //¾îºô¸®Æ¼ ÃÑ AI NAME
    {
        for (int i = 0; i < m_All_GunLevelList.Length; ++i)
        {
            if (m_All_GunLevelList[i].WeaponID == GunName)
            {
                return m_All_GunLevelList[i].spriteName;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Counts only guns whose IsNew is exactly 1.
    /// </summary>
    public int GetNewGunCount()
    {
        int NewCount = 0;

        for (int i = 0; i < m_All_GunLevelList.Length; ++i)
        {
            if (m_All_GunLevelList[i].IsNew == 1)
            {
                NewCount++;
            }
        }
        return NewCount;
    }

    /// <summary>
    /// Returns the first entry with this Ability number, or null; unlike the sub-lists, it also
    /// finds entries whose IsUse is not 1.
    /// </summary>
    public AbilityDesc GetAbilityDesc(int Ability)
    {
        for (int i = 0; i < m_AbilityDescList.Length; ++i)
        {
            if (m_AbilityDescList[i].Ability == Ability)
            {
                return m_AbilityDescList[i];
            }
        }

        return null;
    }

    public int GetAbilityRareCount()
    {
        return m_AbilityRareCount;
    }

    public int GetAbilityUniqueCount()
    {
        return m_AbilityUniqueCount;
    }

    public int GetAbilityLegendCount()
    {
        return m_AbilityLegendCount;
    }

    /// <summary>
    /// index must be below GetAbilityRareCount(); the Unique and Legend getters follow the same
    /// rule with their own counts.
    /// </summary>
    public AbilityDesc GetAbilityRareDesc(int index)
    {
        return m_AbilityRareList[index];
    }

    public AbilityDesc GetAbilityUniqueDesc(int index)
    {
        return m_AbilityUniqueList[index];
    }

    public AbilityDesc GetAbilityLegendDesc(int index)
    {
        return m_AbilityLegendList[index];
    }


    /// <summary>
    /// Puts a platform root in front of filename: on iOS the path held by the Game2 component on
    /// the object named "Game", on Android persistentDataPath, and elsewhere dataPath. For example,
    /// in the editor "/Resources/Data/BRARIVEL_GunAbilityTable.xls" becomes dataPath followed by
    /// that string.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath;
            // Only the iOS branch adds a missing leading slash; the other branches append filename
            // as given, so callers pass it with one.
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

            return path + filename;

        }
    }

    /// <summary>
    /// Freely readable and writable; Load only ever sets it to true.
    /// </summary>
    public bool TableReload
    {
        get { return m_TableReload; }
        set { m_TableReload = value; }
    }
}
