/*
 * Feeds DogUpgrade_Item rows to the scroll list base from two parallel lists, where entry i of
 * each list gives the upper and lower dog of row i. Callers run Initialize once, then Init, then
 * SetItem for each row. The base class asks for GetItemCount and calls SetItemInfo for each row it
 * shows. SetPosition stores the home position and clip range that End restores.
 */
using UnityEngine;
using System.Collections.Generic;

//UIScrollItemList를 받아 아이템이 필요하다면 Type값을 설정할 수 있는 클래스를 정의함.
public class DogUpgrade_ItemList : UIScrollItemList
{
	int m_Type;
	
    /// <summary>
    /// Parallel lists that must stay the same length; SetItem appends to both, and GetItemCount
    /// reads only the first.
    /// </summary>
    List<int> m_Dog01List;
	List<int> m_Dog02List;

    Vector3 m_InitPos2;
    Vector4 m_ClipRange2;
	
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
        base.Update();
        for (int i = 0; i < m_ScrollItemShowList.Count; i++)
        {
            if (m_ScrollItemShowList[i].activeInHierarchy == true)
            {
                // Rows are ticked from here so that each active row checks for clicks each frame.
                m_ScrollItemShowList[i].GetComponent<DogUpgrade_Item>().Update();
            }
        }
	}

    public void Initialize()
    {
        // Runs the base setup and creates the lists only while the base has not been instantiated
        // yet.
        if (m_Instantiate == false)
        {
            Initialize(10, 0);

            m_Dog01List = new List<int>();

            m_Dog02List = new List<int>();
        }
    }
    
    protected override GameObject LoadItemPrefab() 
    {
        return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIDogUpgrade", typeof(GameObject))) as GameObject;
    }

    //각각의 UIScrollItemInfo에서 아이템마다 GameObject를 얻어와 아이템의 정보를 설정하고 Prefab을 갱신한다.
    protected override void SetItemInfo(GameObject obj, int index)
    {
        obj.GetComponent<DogUpgrade_Item>().enabled = true;

        obj.GetComponent<DogUpgrade_Item>().SetType(m_Type);
        // Row index selects the matching pair of dog indexes; -1 in either list leaves that half
        // empty.
        obj.GetComponent<DogUpgrade_Item>().SetItemInfo(m_Dog01List[index], m_Dog02List[index]);

        obj.GetComponent<DogUpgrade_Item>().SetItemList(this, index);
    }

    public void SetItem(int DogIndex1, int DogIndex2)
    {
        m_Dog01List.Add(DogIndex1);
        m_Dog02List.Add(DogIndex2);
    }

    //현재 아이템의 개수를 반환한다.
    protected override int GetItemCount()
    {
        return m_Dog01List.Count;
    }
    
    public void Init(int Count, int Type)
    {
        m_Type = Type;
        // The lists are cleared after the base Init, so SetItem calls for the new contents must
        // come after this call.
        Init(Count);

        m_Dog01List.Clear();
        m_Dog02List.Clear();
    }

    public override void End()
    {
        base.End();

        // Moves the panel back to its stored position and shifts clipOffset against the move, so
        // the clipped area stays on screen: from (0,-120) back to (0,0), Move.y is 120 and
        // offset.y drops by 120.
        Vector3 Move = m_InitPos2 - gameObject.transform.localPosition;
        gameObject.transform.localPosition = m_InitPos2;
        gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange2;
        Vector2 Offset = gameObject.GetComponent<UIPanel>().clipOffset;
        Offset.x -= Move.x;
        Offset.y -= Move.y;
        gameObject.GetComponent<UIPanel>().clipOffset = Offset;

        ResetScrollItemBounds();
    }

    public void SetPosition(Vector3 InitPos, Vector4 ClipRange, Vector3 GridPos)
    {
        m_InitPos2 = InitPos;
        m_ClipRange2 = ClipRange;

        gameObject.transform.GetChild(0).GetComponent<UIGrid>().transform.localPosition = GridPos;
    }

    public void OnSelectFirstDog_ForGuide()
    {
        // Clicks the upper half of the first shown row, so at least one row must be shown.
        m_ScrollItemShowList[0].GetComponent<DogUpgrade_Item>().On_ClickSelect01();
    }
}
