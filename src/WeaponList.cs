/*
 * Builds a list of WeaponInfo entries, copied once from the gun ability table that
 * ObjectManagerScript exposes, and looks them up by index or weapon ID. Initialize must run before
 * Load because it creates the list. Load does nothing after a completed load, or while the table
 * is unavailable.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponList : BaseObject
{
    // Weapon categories (WeaponInfo.Category).
    public static class ECategory { public const int E_SMG = 0; public const int E_AR = 1; public const int E_SG = 2; public const int E_SR = 3; }
    /// <summary>
    /// One weapon entry. Load copies it field by field from a GunLevelData entry.
    /// </summary>
    public class WeaponInfo
    {
        public EWeaponName WeaponID;
        public EWeaponType Type;
        public int Category;
        public int Grade;
        public string Name;
        public string CategoyName;
        public string spriteName;
        public string getPlace;
        public int IsNew;
    }

    private List<WeaponInfo> m_WeaponList;
    /// <summary>
    /// Set only after a full copy. A Load that returns early because the table is missing can
    /// therefore be retried later.
    /// </summary>
    private bool m_DataLoad = false;

    /// <summary>
    /// Replaces the list with an empty one but does not reset m_DataLoad. Calling it after a
    /// completed Load leaves the list empty, and Load will not refill it.
    /// </summary>
    public void Initialize()
    {
        Awake();
        m_WeaponList = new List<WeaponInfo>();
    }

    public void Load()
    {
        if (m_DataLoad == true)
        {
            return;
        }
        if (ObjectManagerScript.GunAbilityTableScript == null)
        {
            return;
        }

        // Entries are copied in table order, so index i here matches GetGunLevelData(i).
        int weaponCount = ObjectManagerScript.GunAbilityTableScript.GetTotalGunCount();
        for (int i = 0; i < weaponCount; i++)
        {
            GunAbilityTable.GunLevelData tempData = ObjectManagerScript.GunAbilityTableScript.GetGunLevelData(i);
            WeaponInfo tempInfo = new WeaponInfo();
            tempInfo.WeaponID = tempData.WeaponID;
            tempInfo.Name = tempData.Name;
            tempInfo.CategoyName = tempData.CategoryName;
            tempInfo.Category = tempData.Category;
            tempInfo.Grade = tempData.Grade;
            tempInfo.spriteName = tempData.spriteName;
            tempInfo.getPlace = tempData.getPlace;
            tempInfo.IsNew = tempData.IsNew;
            AddWeaponInfo(tempInfo);
        }

        m_DataLoad = true;
    }

    public void AddWeaponInfo(WeaponInfo info)
    {
        m_WeaponList.Add(info);
    }

    public int GetWeaponCount()
    {
        return m_WeaponList.Count;
    }

    /// <summary>
    /// There is no bounds check, so an index outside the list throws an
    /// ArgumentOutOfRangeException.
    /// </summary>
    public WeaponInfo GetWeaponInfo(int index)
    {
        return m_WeaponList[index];
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching ID, or null when there is none.
    /// </summary>
    public WeaponInfo GetWeaponInfoByID(EWeaponName WeaponID)
    {
        for (int i = 0; i < m_WeaponList.Count; i++)
        {
            if (m_WeaponList[i].WeaponID == WeaponID)
                return m_WeaponList[i];
        }

        return null;
    }
}
