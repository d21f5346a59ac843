/*
 * Keeps the player's in-game items in a dictionary keyed by item code, and tracks an auto-use flag
 * for items whose Type is 1, saving it to a small text file. Items come in through AddItem,
 * SetItem or SetItemAmount. AddItem and SetItemAmount fill Type from the product list's Param01.
 * EndItem must run after the adds: AddItem clears IsAutoUse, and LoadUseInfo then restores the
 * flags from the file, or sets every type 1 flag when the file can't be opened. SaveUseInfo writes
 * the flags back, and GetAutoUseItemList gathers the codes of type 1 items that are owned and
 * switched on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// ClassName: MyItemInentory.
/// <para>
/// 플레이어가 가지고 있는 인게임 아이템을 담습니다.
/// </para>
/// </summary>
public class MyItemInentory : BaseObject
{
    /// <summary>
    /// One inventory entry. Type stays 0 unless a product entry supplies it, and only Type 1
    /// entries take part in auto-use saving, loading and listing.
    /// </summary>
    public class InventoryItemInfo
    {
        public int ItemCode;
        public int Amount;

        // 아이템의 종류
        public int Type;
        // 인게임 아이템은 true 와 false switch가 가능한 거
        public bool IsAutoUse;

        public InventoryItemInfo()
        {
        }
    }

    /// <summary>
    /// Keyed by ItemCode; lookups, saving and listing all walk this one dictionary.
    /// </summary>
    private Dictionary<int, InventoryItemInfo> m_ItemList = new Dictionary<int, InventoryItemInfo>();
    /// <summary>
    /// Reused buffer returned by GetAutoUseItemList; each call clears and refills it, so a list a
    /// caller holds changes on the next call.
    /// </summary>
    private List<int> m_AutoUseItemList = new List<int>();
    private BRARIVELFileStream m_FS;

    /// <summary>
    /// File read by LoadUseInfo and written by SaveUseInfo, one number per line.
    /// </summary>
    private string m_FileName = "ingameitem.txt";

    public MyItemInentory()
    {
        Awake();
        m_FS = new BRARIVELFileStream();
    }

    public void Init()
    {
        // Only the item dictionary is cleared; the auto-use buffer is rebuilt on every
        // GetAutoUseItemList call.
        m_ItemList.Clear();
    }

    /// <summary>
    /// Adds the item.
    /// </summary>
    /// <param name="info">Info.</param>
    public void AddItem(InventoryItemInfo info)
    {
        // Type comes from the product's Param01; with no matching product the entry keeps its
        // current Type, 0 for a new object.
        ProductList.ProductInfo _Product;
        _Product = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.INGAME_ITEM, info.ItemCode);
        if (_Product != null)
        {
            info.Type = _Product.Param01;
        }
        // The passed object is changed before the key check, so its flag is reset even when the
        // code is a duplicate; the real value comes later from LoadUseInfo or SetItemAmount.
        info.IsAutoUse = false;
        // A duplicate ItemCode is ignored and the first entry stays.
        if (m_ItemList.ContainsKey(info.ItemCode) == false)
        {
            m_ItemList.Add(info.ItemCode, info);
        }
    }

    public void EndItem()
    {
        // Call after all items are added, since the false set in AddItem would wipe flags loaded
        // earlier.
        LoadUseInfo();
    }

    /// <summary>
    /// 아이템 설정한다.
    /// 없을때는 추가하고 있을때는 덮어쓴다.
    /// </summary>
    /// <param name="ItemCode">Item code.</param>
    /// <param name="info">Info.</param>
    public void SetItem(int ItemCode, InventoryItemInfo info)
    {
        // Adds or replaces under the given key without looking up Type or touching IsAutoUse; the
        // key need not equal info.ItemCode.
        m_ItemList[ItemCode] = info;
    }

    /// <summary>
    /// 아이템 수량을 셋팅
    /// 추가로 아이템 type에 따라서 사용여부를 셋팅
    /// </summary>
    /// <param name="ItemCode">Item code.</param>
    /// <param name="Amount">Amount.</param>
    public void SetItemAmount(int ItemCode, int Amount)
    {
        if( m_ItemList.ContainsKey( ItemCode ) == true )
        {
            int nOldAmount = m_ItemList[ItemCode].Amount;
            m_ItemList[ItemCode].Amount = Amount;
            // style에 해당하는 아이템은 처음에 셋팅해줄때도 true로
            if (nOldAmount == 0 && Amount > 0 && m_ItemList[ItemCode].Type == 1)
            {
                m_ItemList[ItemCode].IsAutoUse = true;
                // Saving goes through the DataManager's inventory reference, which writes its
                // whole dictionary to the file.
                DataManager.Instance().m_MyItemInentory.SaveUseInfo();
            }
        }
        else
        {
            InventoryItemInfo info = new InventoryItemInfo();
            info.ItemCode = ItemCode;
            info.Amount = Amount;
            ProductList.ProductInfo _Product;
            _Product = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.INGAME_ITEM, info.ItemCode);
            if (_Product != null)
            {
                info.Type = _Product.Param01;
            }
            // AddItem repeats the product lookup and sets IsAutoUse to false, so the flag must be
            // set after this call.
            AddItem( info );
            if (info.Type == 1)
            {
                info.IsAutoUse = true;
                DataManager.Instance().m_MyItemInentory.SaveUseInfo();
            }
        }
    }


    /// <summary>
    /// 인게임 아이템을 인덱스로 가져온다.
    /// </summary>
    /// <returns>The by type.</returns>
    /// <param name="index">Index.</param>
    public InventoryItemInfo GetItemInfoByIndex(int index)
    {
        // Counts entries in the dictionary's enumeration order, so each call may walk the whole
        // dictionary; a negative index, or one at or past the count, returns null.
        int _index = 0;
        
        foreach (KeyValuePair<int, InventoryItemInfo> pair in m_ItemList)
        {
            if (_index == index)
                return pair.Value;
            _index++;
        }

        return null;
    }


    /// <summary>
    /// 아이템 코드를 가지고 아이템 리스트에서 해당 아이템을 돌려주지만
    /// 없으면 null 을 돌려준다.
    /// </summary>
    /// <returns>The item info item code.</returns>
    /// <param name="ItemCode">Item code.</param>
    public InventoryItemInfo GetItemInfoItemCode(int ItemCode)
    {
        if (m_ItemList.ContainsKey(ItemCode) == true)
            return m_ItemList[ItemCode];
        else
            return null;
    }


    public List<int> GetAutoUseItemList()
    {
        // An item is listed only if Amount is above 0, Type is 1 and IsAutoUse is true.
        m_AutoUseItemList.Clear();

        foreach (KeyValuePair<int, InventoryItemInfo> pair in m_ItemList )
        {
            if (pair.Value.Amount > 0 && pair.Value.Type == 1 && pair.Value.IsAutoUse == true)
            {
                m_AutoUseItemList.Add(pair.Value.ItemCode);
            }
        }

        return m_AutoUseItemList;
    }

    /// <summary>
    /// Load the specified ingameitem.txt.
    /// </summary>
    private void LoadUseInfo()
    {
        // When the file opens, only codes listed in it are switched on; other entries keep the
        // false set by AddItem.
        if (m_FS.Open(m_FileName, FileAccess.Read))
        {
            string strLine;
            strLine = m_FS.ReadLine();
            while (strLine != null)
            {
                int nItemCode = int.Parse(strLine);
                if (nItemCode == 1)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1031);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                else if (nItemCode == 2)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1032);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                else if (nItemCode == 3)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1033);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                else if (nItemCode == 4)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1034);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                else if (nItemCode == 5)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1035);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                else if (nItemCode == 6)
                {
                    InventoryItemInfo info = GetItemInfoItemCode(1036);
                    if (info != null)
                    {
                        info.IsAutoUse = true;
                    }
                }
                strLine = m_FS.ReadLine();
            }
            m_FS.Close();
        }
        // 파일이 없는 경우는 전체다 다 true로 셋팅해둔다.
        else
        {
            // With no file to open, every type 1 item is switched on, whatever its Amount.
            foreach (KeyValuePair<int, InventoryItemInfo> pair in m_ItemList)
            {
                if ( pair.Value.Type == 1 )
                {
                    pair.Value.IsAutoUse = true;
                }
            }
        }
    }

    /// <summary>
    /// Save the specified ingameitem.txt.
    /// </summary>
    public void SaveUseInfo()
    {
        if (m_FS.Open(m_FileName, FileAccess.Write))
        {
            foreach (KeyValuePair<int, InventoryItemInfo> pair in m_ItemList)
            {
                // Only switched-on type 1 items are written, using the reverse of the load
                // mapping: 1031 becomes 1, and so on up to 1036, which becomes 6.
                if (pair.Value.Type == 1 && pair.Value.IsAutoUse == true)
                {
                    string strValue = string.Empty;
                    if (pair.Value.ItemCode == 1031)
                    {
                        strValue = "1";
                    }
                    else if (pair.Value.ItemCode == 1032)
                    {
                        strValue = "2";
                    }
                    else if (pair.Value.ItemCode == 1033)
                    {
                        strValue = "3";
                    }
                    else if (pair.Value.ItemCode == 1034)
                    {
                        strValue = "4";
                    }
                    else if (pair.Value.ItemCode == 1035)
                    {
                        strValue = "5";
                    }
                    else if (pair.Value.ItemCode == 1036)
                    {
                        strValue = "6";
                    }

                    m_FS.WriteLine(strValue);
                }
            }
            m_FS.Close();
        }
    }
}
