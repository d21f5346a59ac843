/*
 * Horizontal list of weapons shown on a result screen, held in a UIPanel whose first child has a
 * UIGrid. Awake records the starting position and clip range. Init instantiates the weapon prefabs
 * once under the grid, and SetItem fills a slot. End moves the panel left in proportion to the
 * item count while shifting the clip range the opposite way. Update lays out the grid once after
 * each Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResultWeaponList : MonoBehaviour
{
    private GameObject m_CurrentSelectItem;
    /// <summary>
    /// Makes Init create the prefab instances only on its first call; later calls keep the same
    /// objects.
    /// </summary>
    private bool m_Instantiate;

    private List<GameObject> m_ItemList;
    private int m_Type;
    private bool m_Reposition;

    public Vector3 m_InitPos;

    private Vector4 m_ClipRange;

    private void Awake()
    {
        m_InitPos = gameObject.transform.localPosition;
        m_ClipRange = Vector4.zero;
        Vector4 InitClip = gameObject.GetComponent<UIPanel>().clipRange;

        m_ClipRange.x = InitClip.x;
        m_ClipRange.y = InitClip.y;
        m_ClipRange.z = InitClip.z;
        m_ClipRange.w = InitClip.w;
    }

    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {
        // Init clears m_Reposition, so the grid is laid out again on the next frame and then left
        // alone.
        if (m_Reposition == false)
        {
            gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();
            m_Reposition = true;
        }
    }

    public void Init(int Count)
    {
        m_Reposition = false;

        // Count takes effect only on the first call; later calls just request another layout.
        if (m_Instantiate == false)
        {
            m_ItemList = new List<GameObject>();

            for (int i = 0; i < Count; i++)
            {
                GameObject obj = Instantiate(Resources.Load("Prefabs/UI/InGame/DragItem/UIResultGotWeapon", typeof(GameObject))) as GameObject;

                m_ItemList.Add(obj);

                obj.transform.parent = gameObject.transform.GetChild(0);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                obj.GetComponent<UIResultWeapon>().SetItemList(this, i);
                // Each item drags the UIScrollView on this object's parent, so that parent must
                // have one.
                obj.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();

                // DestroyImmediate로 바꿈 (상점에서 구매시 GoodMoveEffect 가 프리팹으로 등록되있는데 이게 카운트에 들어가서 처리하는중에 destroy 해버리면 에러남... 거기서만 처리 안해줘서 그럼 )
                DestroyImmediate(obj.GetComponent<UIPanel>());
            }

            gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();

            m_Instantiate = true;
        }
    }

    public void SetItem(ItemDataParsor.ItemData Data, int index)
    {
        // index must be below the Count given to the first Init. The filled slot also becomes
        // m_CurrentSelectItem.
        GameObject currentObj = m_ItemList[index];

        currentObj.GetComponent<UIResultWeapon>().SetItemInfo(Data);
        m_CurrentSelectItem = currentObj;
    }

    public void End()
    {        
        Vector3 FinalPos = m_InitPos;
        // Each item past the first moves the panel 115 units left; with 4 items x becomes -345.
        FinalPos.x = -115.0f * (m_ItemList.Count - 1);
        gameObject.transform.localPosition = FinalPos;

        // The clip x moves by the same amount in the other direction, e.g. initial x 0 and final x
        // -345 give a clip x of 345, so the visible region stays in the same place on screen.
        m_ClipRange.x = m_InitPos.x - FinalPos.x;
        gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange;
    }
}
