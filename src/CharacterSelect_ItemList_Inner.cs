/*
 * Scroll list of character types shown inside the mission-detail view, built on UIScrollItemList
 * with the "UICharacterItem_Inner" prefab. Initialize creates the pool and the type list once;
 * Init records a type value and empties the list, SetItem appends character types, and the base
 * class binds shown objects through SetItemInfo. SetCurrentSelectItem turns on both selection
 * markers for the chosen type, and ResetCharacterSelectUI turns them off again. m_CurrentItem lets
 * purchase results reach the entry that started the buy, and ResetHeartInfo stops coroutines
 * running on every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSelect_ItemList_Inner : UIScrollItemList
{
    private List<int> m_ItemList;

    /// <summary>
    /// Stored by Init for each refill of the list.
    /// </summary>
    private int m_Type;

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
        // m_Instantiate keeps the pool from being rebuilt. m_ItemList only exists after this, so
        // Init, SetItem and GetItemCount depend on Initialize having run.
        if (m_Instantiate == false)
        {
            Initialize(10, 0);
            m_ItemList = new List<int>();
        }
    }

    protected override GameObject LoadItemPrefab()
    {
        return ObjectManagerScript.UIManagerScript.GetDragItem("UICharacterItem_Inner");
    }

    public virtual void ReleaseDragItem()
    {
        // Returns each shown object to the UI manager after deactivating it, then clears the list
        // so those objects are not reused from here.
        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            m_ScrollItemShowList[i].SetActive(false);
            ObjectManagerScript.UIManagerScript.ReleaseDragItem(m_ScrollItemShowList[i]);
        }

        m_ScrollItemShowList.Clear();
    }

    public void ResetCharacterSelectUI()
    {
        // Turns off both the highlight frame and the selected-level label on every child of the
        // first child; each child must contain both paths.
        for (int i = 0; i < transform.GetChild(0).GetChildCount(); i++)
        {
            if (transform.GetChild(0).GetChild(i).transform.FindChild("Button/Base_Primary_select").gameObject.active == true)
            {
                transform.GetChild(0).GetChild(i).transform.FindChild("Button/Base_Primary_select").gameObject.SetActive(false);
            }

            if (transform.GetChild(0).GetChild(i).transform.FindChild("Button/level/Label_Selectlevel").gameObject.active == true)
            {
                transform.GetChild(0).GetChild(i).transform.FindChild("Button/level/Label_Selectlevel").gameObject.SetActive(false);
            }
        }
    }

    public void ResetCharacter3DCharacter(GameObject CenterProfile)
    {
        // Hides any active clone named RTCharacter0(Clone) through RTCharacter4(Clone) under
        // CenterProfile; missing clones are skipped.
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

    public void ResetHeartInfo()
    {
        // Every child of the first child must carry CharacterSelect_Item_Inner, or GetComponent
        // returns null and the call throws.
        for (int i = 0; i < transform.GetChild(0).GetChildCount(); i++)
        {
            transform.GetChild(0).GetChild(i).transform.GetComponent<CharacterSelect_Item_Inner>().StopAllCoroutines();
        }
    }

    protected override void SetItemInfo(GameObject obj, int index)
    {
        obj.GetComponent<CharacterSelect_Item_Inner>().SetItemList(this, index);
        // The slot index selects a character type from m_ItemList, so index 0 binds the first type
        // added with SetItem.
        obj.GetComponent<CharacterSelect_Item_Inner>().SetItemInfo(m_ItemList[index]);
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
        // Type is recorded before the base pool is reset to Count; the type list is then emptied
        // so later SetItem calls start from the beginning.
        m_Type = Type;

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
        // The type is kept even if no shown entry has it. Only the first match gets its highlight
        // frame and selected-level label turned on; earlier selections stay on until
        // ResetCharacterSelectUI runs.
        m_CurrentSelectItemCharacterType = CurrentItemCharacterType;

        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            if (m_ScrollItemShowList[i].GetComponent<CharacterSelect_Item_Inner>().m_CharacterType == CurrentItemCharacterType)
            {
                m_ScrollItemShowList[i].transform.FindChild("Button/Base_Primary_select").gameObject.SetActive(true);
                m_ScrollItemShowList[i].transform.FindChild("Button/level/Label_Selectlevel").gameObject.SetActive(true);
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
        // Does nothing until an entry's BuyCharacter has registered itself as the current item.
        if (m_CurrentItem != null)
        {
            m_CurrentItem.GetComponent<CharacterSelect_Item_Inner>().SetItemInfo(ItemIndex);
        }
    }

    public void BuyRequestComplete()
    {
        if (m_CurrentItem != null)
        {
            m_CurrentItem.GetComponent<CharacterSelect_Item_Inner>().BuyRequestComplete(true);
        }
    }

    // Mask 문제를 해결하기 위한 방법으로 Tween을 사용하여 scale 사이즈를 키웠는데 여기서 문제가 생김.
    // 0으로 처리해서 딴칸에서는 보이지 않도록
    public void HideRaymond(bool Hide)
    {
        // Touches only the first shown entry, which must exist.
        if (Hide == true)
        {
            m_ScrollItemShowList[0].SetActive(false);
        }
        else
        {
            m_ScrollItemShowList[0].SetActive(true);
        }
    }
}
