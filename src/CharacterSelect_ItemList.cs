/*
 * Scroll list of character types for the character-select panel, built on UIScrollItemList.
 * Initialize creates the pool and the type list once; Init and SetItem fill m_ItemList, and the
 * base class calls GetItemCount and SetItemInfo to bind shown objects to those types.
 * m_CurrentItem remembers which entry started a purchase, so RefreshItemInfo and
 * BuyRequestComplete can be routed to that entry. The reset helpers turn off selection markers and
 * the 3D profile clones under a given CenterProfile.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelect_ItemList : UIScrollItemList
{
    private List<int> m_ItemList;

    public GameObject m_CurrentItem;

    public int m_CurrentSelectItemCharacterType = -1;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // 스크롤뷰 업데이트
        base.Update();
    }

    public void Initialize()
    {
        // m_Instantiate keeps repeated calls from rebuilding the pool. m_ItemList is created only
        // here, so Init, SetItem and GetItemCount need Initialize to have run first.
        if (m_Instantiate == false)
        {
            Initialize(10, 0);
            m_ItemList = new List<int>();
        }
    }

    protected override GameObject LoadItemPrefab()
    {
        return ObjectManagerScript.UIManagerScript.GetDragItem("UICharacterItem");
    }

    public virtual void ReleaseDragItem()
    {
        // Each shown object is deactivated and handed back to the UI manager, then the list is
        // cleared so the returned objects are not touched again.
        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            m_ScrollItemShowList[i].SetActive(false);
            ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
        }

        m_ScrollItemShowList.Clear();
    }

    public void ResetCharacterSelectUI()
    {
        // Walks the children of this object's first child and turns off each one's "Select"
        // marker; every child must have a "Select" child.
        for (int i = 0; i < transform.GetChild(0).GetChildCount(); i++)
        {
            if (transform.GetChild(0).GetChild(i).transform.FindChild("Select").gameObject.active == true)
            {
                transform.GetChild(0).GetChild(i).transform.FindChild("Select").gameObject.SetActive(false);
            }
            
            if (transform.GetChild(0).GetChild(i).transform.FindChild("Select").gameObject.active == true)
            {
                transform.GetChild(0).GetChild(i).transform.FindChild("Select").gameObject.SetActive(false);
            }
            
        }
    }

    public void ResetCharacter3DCharacter(GameObject CenterProfile)
    {
        // Checks only the clones named RTCharacter0(Clone) through RTCharacter4(Clone); missing
        // ones are skipped and active ones are hidden.
        for (int i = 0; i < 5; i++)
        {
            if (CenterProfile.transform.FindChild("RTCharacter" + i + "(Clone)") != null)
            {
                if (CenterProfile.transform.FindChild("RTCharacter" + i + "(Clone)").gameObject.active == true)
                {
                    CenterProfile.transform.FindChild("RTCharacter" + i + "(Clone)").gameObject.SetActive(false);
                }
            }
        }
    }

    protected override void SetItemInfo(GameObject obj, int index)
    {
        obj.GetComponent<CharacterSelect_Item>().SetItemList(this, index);
        // The slot index picks a character type from m_ItemList, e.g. index 2 binds the third type
        // added through SetItem.
        obj.GetComponent<CharacterSelect_Item>().SetItemInfo(m_ItemList[index]);
    }

    public List<int> GetItemList()
    {
        return m_ItemList;
    }

    protected override int GetItemCount()
    {
        return m_ItemList.Count;
    }

    public void Init(int Count, int Type)
    {
        // The base pool is reset to Count before the type list is emptied, so SetItem calls made
        // after this rebuild the list from the start.
        Init(Count);

        m_ItemList.Clear();
    }

    public void SetItem(int ItemIndex)
    {
        m_ItemList.Add(ItemIndex);
    }

    public override void End()
    {
        base.End();
    }

    public void SetCurrentSelectItem(int CurrentItemCharacterType)
    {
        // The type is stored even when no shown entry matches. Only the first match gets its
        // "Select" marker turned on, and other markers are left as they are, so
        // ResetCharacterSelectUI is what clears them.
        m_CurrentSelectItemCharacterType = CurrentItemCharacterType;

        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            if (m_ScrollItemShowList[i].GetComponent<CharacterSelect_Item>().m_CharacterType == CurrentItemCharacterType)
            {
                m_ScrollItemShowList[i].transform.FindChild("Select").gameObject.SetActive(true);
                break;
            }
        }
    }

    public int GetCurrentSelectItem()
    {
        return m_CurrentSelectItemCharacterType;
    }

    public void SetCurrentItem(GameObject CurrentItem)
    {
        m_CurrentItem = CurrentItem;
    }

    public void RefreshItemInfo(int ItemIndex)
    {
        // Null until some entry's BuyCharacter registers itself, in which case nothing is
        // refreshed.
        if (m_CurrentItem != null)
        {
            m_CurrentItem.GetComponent<CharacterSelect_Item>().SetItemInfo(ItemIndex);
        }
    }

    public void BuyRequestComplete()
    {
        if (m_CurrentItem != null)
        {
            m_CurrentItem.GetComponent<CharacterSelect_Item>().BuyRequestComplete(true);
        }
    }

    // Mask 문제를 해결하기 위한 방법으로 Tween을 사용하여 scale 사이즈를 키웠는데 여기서 문제가 생김.
    // 0으로 처리해서 딴칸에서는 보이지 않도록
    public void HideRaymond(bool Hide)
    {
        // Acts only on the first shown entry, so at least one shown item must exist.
        if (Hide == true)
        {
            m_ScrollItemShowList[0].SetActive(false);
        }
        else
        {
            m_ScrollItemShowList[0].SetActive(true);
        }
    }

    // 선택된 아이템 UI를 켜기 위하여 만듬
    public GameObject GetItemListObj(int Index)
    {
        // Index is not bounds-checked; it must fall within the currently shown entries.
        return m_ScrollItemShowList[Index];
    }
}
