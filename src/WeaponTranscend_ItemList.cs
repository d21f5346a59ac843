/*
 * Holds the weapon indexes for the transcend material list and binds them to rows built from the
 * UIGunTranscend prefab. Callers run Initialize once, then Init with a count and mode, then
 * SetItem for each weapon.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponTranscend_ItemList : UIScrollItemList
{
    int m_Type;
    List<int> m_Weapon01List;
    List<int> m_Weapon02List;

    Vector3 m_InitPos2;
    Vector4 m_ClipRange2;
    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
    }

    void Update()
    {
        base.Update();

        // After base.Update, each active shown row's Update is also called from here.
        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            if (m_ScrollItemShowList[i].activeInHierarchy)
            {
                m_ScrollItemShowList[i].GetComponent<WeaponTranscend_Item>().Update();
            }
        }
    }

    /// <summary>
    /// 생성 직후 바로 호출되는 초기화 함수(아이템들을 모두 생성하고 List에 추가한다.
    /// </summary>
    public void Initialize()
    {
        // m_Instantiate stops rows and the list from being created twice. Init and SetItem need
        // this call first, because m_Weapon01List is null before it.
        if (m_Instantiate == false)
        {
            Initialize(10, 0);

            m_Weapon01List = new List<int>();
        }
    }


    protected override GameObject LoadItemPrefab()
    {
        return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIGunTranscend", typeof(GameObject))) as GameObject;
    }


    protected override void SetItemInfo(GameObject obj, int index)
    {
        obj.GetComponent<WeaponTranscend_Item>().enabled = true;
        // The type is set before SetItemInfo because the row's fill branches on it; SetItemList
        // comes last and also re-enables the row.
        obj.GetComponent<WeaponTranscend_Item>().SetType(m_Type);
        obj.GetComponent<WeaponTranscend_Item>().SetItemInfo(m_Weapon01List[index]);
        obj.GetComponent<WeaponTranscend_Item>().SetItemList(this, index);
    }

    public void SetItem(int WeaponIndex1)
    {
        m_Weapon01List.Add(WeaponIndex1);
    }

    protected override int GetItemCount()
    {
        return m_Weapon01List.Count;
    }

    public void Init(int Count, int Type)
    {
        m_Type = Type;
        Init(Count);

        m_Weapon01List.Clear();
    }

    public override void End()
    {
        base.End();
        // The panel goes back to its stored position and the clip offset shifts by the same delta.
        // For example, moving from y 100 back to 0 adds 100 to clipOffset.y, so the visible window
        // stays on the same content.
        Vector3 val = m_InitPos2 - gameObject.transform.localPosition;
        gameObject.transform.localPosition = m_InitPos2;
        gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange2;
        Vector2 cliprange = gameObject.GetComponent<UIPanel>().clipOffset;

        cliprange.x -= val.x;
        cliprange.y -= val.y;
        gameObject.GetComponent<UIPanel>().clipOffset = cliprange;

        ResetScrollItemBounds();
    }

    public void SetPosition(Vector3 InitPos, Vector4 ClipRange, Vector3 GridPos)
    {
        m_InitPos2 = InitPos;
        m_ClipRange2 = ClipRange;
        base.gameObject.transform.GetChild(0).GetComponent<UIGrid>().transform.localPosition = GridPos;
    }


    public void OnSelectFirstWeapon_ForGuide()
    {
        m_ScrollItemShowList[0].GetComponent<WeaponTranscend_Item>().On_ClickSelect01();
    }
}
