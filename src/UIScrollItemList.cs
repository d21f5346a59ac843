/*
 * Runs a recycling scroll list on an NGUI panel. A fixed set of item objects from LoadItemPrefab
 * shows a sliding window over GetItemCount data entries, and the list shifts the window as items
 * leave view. Initialize, or the frame-spread Initialize2, creates the items once under the first
 * child's UIGrid. It also gives each item bounds equal to the panel clip area widened by one cell
 * plus one unit on each side. End, End(StartIndex) or End2 fill items through SetItemInfo and
 * clear m_Reposition; the next Update re-arms every item. From then on an item leaving view calls
 * InvisibleTop or InvisibleBottom. These rotate m_ScrollItemShowList, keeping it in screen order,
 * and assign the next data index.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIScrollItemList : BaseBehaviour
{
	//목록
	protected List<GameObject> m_ScrollItemShowList = new List<GameObject>();
	protected List<GameObject> m_ScrollItemList;
	protected GameObject m_CurrentSelectItem;

	//누적데이터
	protected bool m_Instantiate = false;
	/// <summary>
	/// False after an End call until the next Update re-arms the items. InvisibleTop and
	/// InvisibleBottom ignore calls while it is false.
	/// </summary>
	protected bool m_Reposition = false;
	/// <summary>
	/// Data indices shown by the first and last list entries. A list with no data gives a bottom
	/// index of -1.
	/// </summary>
	protected int m_CurrentShowTopIndex = 0;
	protected int m_CurrentShowBottomIndex = 0;
	protected int m_TotalCount = 0;

	//표시 정보
	protected int m_ScrollDirection;

	//드래그 간격
	private float m_Height = 0;
	private float m_Left = 0;
	private float m_Right = 0;
	private float m_Up = 0;
	private float m_Bottom = 0;
	
	
	//수동 리포시션용
	private Vector3 m_InitPos;

	//초기 생성
	protected int m_CreateItemCount = 10;


	protected void Awake()
	{
		base.Awake();

		//초기 위치 저장
		m_InitPos = gameObject.transform.localPosition;
	}

	void Start()
	{
	}

	protected void Update()
	{
		//초기 영역 갱신
		if (m_Reposition == false)
		{
			m_Reposition = true;
			
			for (int i = 0; i < m_ScrollItemShowList.Count; ++i )
			{
				// Unity's object-to-bool check skips entries that have been destroyed.
				if (m_ScrollItemShowList[i] == true)
					m_ScrollItemShowList[i].GetComponent<UIScrollItem>().Reset();
			}

		}
	}


	public void Initialize( int CreateItemCount = 10, int ShowItemCount = 0 )
	{
		if(m_Instantiate == false)
		{
			m_CreateItemCount = CreateItemCount;
			
			//보여줄 목록을 생성한다.
			m_ScrollItemList = new List<GameObject>();
			
			// For an arrangement that is neither horizontal nor vertical, the direction keeps its
			// default of 0 and m_Height stays 0.
			if(gameObject.transform.GetChild(0).GetComponent<UIGrid>().arrangement == UIGrid.Arrangement.Horizontal)
			{
				m_ScrollDirection = 0;	//수평
				m_Height = gameObject.transform.GetChild(0).GetComponent<UIGrid>().cellWidth;
			}
			else if(gameObject.transform.GetChild(0).GetComponent<UIGrid>().arrangement == UIGrid.Arrangement.Vertical)
			{
				m_ScrollDirection = 1;	//수직
				m_Height = gameObject.transform.GetChild(0).GetComponent<UIGrid>().cellHeight;
			}

			// Clip range is center x, y and size z, w. Example: (0, 0, 400, 300) gives edges at x
			// ±200 and y ±150 in panel space.
			Vector4 ClipRange = GetComponent<UIPanel>().clipRange;
			Vector3 Left 	= Vector3.zero;
			Left.x 			= ClipRange.x - (ClipRange.z * 0.5f);

			Vector3 Right 	= Vector3.zero;
			Right.x 		= ClipRange.x + (ClipRange.z * 0.5f);

			Vector3 Top 	= Vector3.zero;
			Top.y 			= ClipRange.y + (ClipRange.w * 0.5f);

			Vector3 Bottom 	= Vector3.zero;
			Bottom.y 		= ClipRange.y - (ClipRange.w * 0.5f);

			float Left2;
			float Right2;

			if(m_ScrollDirection == 0)
			{
				// With cellWidth 100, the edges become -301 and 301, so an item only counts as
				// gone once it is a full cell beyond the clip edge. The result is then converted
				// to world space.
				Left.x 		= Left.x - (m_Height + 1);
				Right.x 	= Right.x + (m_Height + 1);

				Left 		= transform.TransformPoint(Left);
				Right 		= transform.TransformPoint(Right);

				m_Left 		= Left.x;
				m_Right 	= Right.x;

				Left2 		= m_Left;
				Right2 		= m_Right;
			}
			else
			{
				Top.y 		= Top.y + ( m_Height + 1);
				Bottom.y 	= Bottom.y - ( m_Height + 1);

                Top 	    = transform.TransformPoint(Top);
                Bottom 	    = transform.TransformPoint(Bottom);

                m_Up 		= Top.y;
                m_Bottom 	= Bottom.y;

                // Vertical bounds are passed as top and bottom in the left and right slots, which
                // matches how UIScrollItem reads them.
                Left2 		= m_Up;
                Right2 	    = m_Bottom;
			}


			for(int i = 0; i < m_CreateItemCount; ++i)
			{
				GameObject obj = LoadItemPrefab();
				
				m_ScrollItemShowList.Add(obj);
				obj.SetActive(false);						
				obj.transform.parent = gameObject.transform.GetChild(0);
				
				Vector3 vscale = Vector3.one;
				Vector3 poses = Vector3.zero;
				
				if(m_ScrollDirection == 0)
				{
					// Placeholder offsets of one unit per index. Real spacing comes later from the
					// grid reposition in Init or from End(StartIndex).
					poses.x += i;
				}
				else
				{
					poses.y -= i;
				}
				
				obj.transform.localPosition = poses;
				obj.transform.localScale = vscale;
				// Points the drag handler at the UIScrollView on this object's parent.
				obj.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();

				// Removes any UIPanel the prefab carries from the new instance.
				DestroyImmediate(obj.GetComponent<UIPanel>());

				obj.GetComponent<UIScrollItem>().SetList( this );
				obj.GetComponent<UIScrollItem>().SetDirection(m_ScrollDirection,Left2,Right2);

				obj.SetActive(false);
			}

			m_Instantiate = true;
		}
	}

	/// <summary>
	/// Same setup as Initialize, but it yields one frame after each item. m_Instantiate turns true
	/// only after the last item, so callers can poll LoadComplete.
	/// </summary>
	public IEnumerator Initialize2( int CreateItemCount = 10, int ShowItemCount = 0 )
	{
		if(m_Instantiate == false)
		{
			m_CreateItemCount = CreateItemCount;
			
			//보여줄 목록을 생성한다.
			m_ScrollItemList = new List<GameObject>();
			
			if(gameObject.transform.GetChild(0).GetComponent<UIGrid>().arrangement == UIGrid.Arrangement.Horizontal)
			{
				m_ScrollDirection = 0;	//수평
				m_Height = gameObject.transform.GetChild(0).GetComponent<UIGrid>().cellWidth;
			}
			else if(gameObject.transform.GetChild(0).GetComponent<UIGrid>().arrangement == UIGrid.Arrangement.Vertical)
			{
				m_ScrollDirection = 1;	//수직
				m_Height = gameObject.transform.GetChild(0).GetComponent<UIGrid>().cellHeight;
			}
			
			Vector4 ClipRange = GetComponent<UIPanel>().clipRange;
			Vector3 Left 	= Vector3.zero;
			Left.x 			= ClipRange.x - (ClipRange.z * 0.5f);
			
			Vector3 Right 	= Vector3.zero;
			Right.x 		= ClipRange.x + (ClipRange.z * 0.5f);
			
			Vector3 Top 	= Vector3.zero;
			Top.y 			= ClipRange.y + (ClipRange.w * 0.5f);
			
			Vector3 Bottom 	= Vector3.zero;
			Bottom.y 		= ClipRange.y - (ClipRange.w * 0.5f);
			
			float Left2;
			float Right2;
			
			if(m_ScrollDirection == 0)
			{
				Left.x 		= Left.x - (m_Height + 1);
				Right.x 	= Right.x + (m_Height + 1);
				
				Left 		= transform.TransformPoint(Left);
				Right 		= transform.TransformPoint(Right);
				
				m_Left 		= Left.x;
				m_Right 	= Right.x;
				
				Left2 		= m_Left;
				Right2 		= m_Right;
			}
			else
			{
				Top.y 		= Top.y + (m_Height + 1);
				Bottom.y 	= Bottom.y - (m_Height + 1);
				
				Top 		= transform.TransformPoint(Top);
				Bottom 		= transform.TransformPoint(Bottom);
				
				m_Up 		= Top.y;
				m_Bottom 	= Bottom.y;
				
				Left2 		= m_Up;
				Right2 		= m_Bottom;
			}
			

			for(int i = 0; i < m_CreateItemCount; ++i)
			{
				GameObject obj = LoadItemPrefab();
				
				m_ScrollItemShowList.Add(obj);
				obj.SetActive(false);						
				obj.transform.parent = gameObject.transform.GetChild(0);
				
				Vector3 vscale = Vector3.one;
				Vector3 poses = Vector3.zero;
				
				if(m_ScrollDirection == 0)
				{
					poses.x += i;
				}
				else
				{
					poses.y -= i;
				}
				
				obj.transform.localPosition = poses;
				obj.transform.localScale = vscale;
				obj.GetComponent<UIDragScrollView>().scrollView = gameObject.transform.parent.gameObject.GetComponent<UIScrollView>();

				DestroyImmediate(obj.GetComponent<UIPanel>());
				
				obj.GetComponent<UIScrollItem>().SetList( this );
				obj.GetComponent<UIScrollItem>().SetDirection(m_ScrollDirection,Left2,Right2);
				
				obj.SetActive(false);

				yield return null;
			}
			
			m_Instantiate = true;
		}
	}


	//아이템의 영역을 다시 계산한다.
	protected void ResetScrollItemBounds()
	{
		//스크롤 영역 계산
		Vector4 ClipRange = GetComponent<UIPanel>().clipRange;
		Vector3 Left 	= Vector3.zero;
		Left.x 			= ClipRange.x - (ClipRange.z * 0.5f);

		Vector3 Right 	= Vector3.zero;
		Right.x 		= ClipRange.x + (ClipRange.z * 0.5f);
		
		Vector3 Top 	= Vector3.zero;
		Top.y 			= ClipRange.y + (ClipRange.w * 0.5f);

		Vector3 Bottom 	= Vector3.zero;
		Bottom.y 		= ClipRange.y - (ClipRange.w * 0.5f);

		float Left2;
		float Right2;

		if(m_ScrollDirection == 0)
		{
			Left.x 		= Left.x - (m_Height + 1);
			Right.x 	= Right.x + (m_Height + 1);
			
			Left 		= transform.TransformPoint(Left);
			Right 		= transform.TransformPoint(Right);
			
			m_Left 		= Left.x;
			m_Right 	= Right.x;

			Left2 		= m_Left;
			Right2 	    = m_Right;
		}
		else
		{
            Top.y 		= Top.y + ( m_Height + 1);
			Bottom.y 	= Bottom.y - ( m_Height + 1);
			
			Top 		= transform.TransformPoint(Top);
			Bottom 	    = transform.TransformPoint(Bottom);
			
			m_Up 		= Top.y;
			m_Bottom 	= Bottom.y;

			Left2 		= m_Up;
			Right2 		= m_Bottom;
		}

		//아이템 영역 계산
		for(int i = 0; i < m_CreateItemCount; ++i)
		{
            m_ScrollItemShowList[i].GetComponent<UIScrollItem>().SetList( this );
			m_ScrollItemShowList[i].GetComponent<UIScrollItem>().SetDirection(m_ScrollDirection,Left2,Right2);
		}
	}
	

	public void Reload()
	{
		// Rebuilds items only when the list is empty, for example after ReleaseDragItem. It skips
		// the drag, panel and binding steps that Initialize performs; ResetDragScrollList and
		// ResetScrollItemBounds cover the drag and binding parts.
		if(m_ScrollItemShowList.Count == 0)
		{
			for(int i = 0; i < m_CreateItemCount; ++i)
			{
				GameObject obj = LoadItemPrefab();
				
				m_ScrollItemShowList.Add(obj);
				obj.SetActive(false);						
				obj.transform.parent = gameObject.transform.GetChild(0);
				
				Vector3 vscale = Vector3.one;
				Vector3 poses = Vector3.zero;
				
				if(m_ScrollDirection == 0)
				{
					poses.x += i;
				}
				else
				{
					poses.y -= i;
				}
				
				obj.transform.localPosition = poses;
				obj.transform.localScale = vscale;
			}
		}
	}


	//새로 로드된 아이템을 스크롤 리스트에 설정한다.
	protected void ResetDragScrollList()
	{
		//아이템 영역 계산
		for(int i = 0; i < m_CreateItemCount; ++i)
		{
			// Uses the UIScrollView on this object itself, not on its parent as Initialize does.
			m_ScrollItemShowList[i].GetComponent<UIDragScrollView>().scrollView = gameObject.GetComponent<UIScrollView>();
		}
	}
	
	public bool LoadComplete()
	{
		return m_Instantiate;
	}

	public virtual void ReleaseDragItem() {
		for(int i = 0; i < m_ScrollItemShowList.Count; ++i)
        {
			// Destroys every item object. OnDestroy calls this so the items go with the list.
			Destroy (m_ScrollItemShowList[i]);
        }
        m_ScrollItemShowList.Clear();
	}

	protected virtual void OnDestroy()
	{
        ReleaseDragItem();
	}


	/// <summary>
	/// Subclasses supply the item instance. The creation loops use the returned object immediately.
	/// </summary>
	protected virtual GameObject LoadItemPrefab()
	{
		return null;
	}
	

	int SortbyPos(GameObject a , GameObject b)
	{
		// Horizontal sorts by ascending x and vertical by descending y, putting the leftmost or
		// top item first. Ties return 1.
		if(m_ScrollDirection == 0)
		{
			if(a.transform.position.x < b.transform.position.x)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}
		else
		{
			if(a.transform.position.y > b.transform.position.y) 
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}
		
	}

	
	protected virtual int GetItemCount()
	{
		return 0;
	}
	


	protected void Init(int Count)
	{
		//스크롤 정지
		GetComponent<UIScrollView>().Stop();


		float time1 = Time.realtimeSinceStartup;
		//모든 아이템 활성화
		for(int i = 0; i < m_ScrollItemShowList.Count; ++i)
		{
			m_ScrollItemShowList[i].SetActive(true);
		}
		float time2 = Time.realtimeSinceStartup;

		//아이템 위치 정렬
		gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();

		

		float time3 = Time.realtimeSinceStartup;

		//정렬 순서
		m_ScrollItemShowList.Sort(SortbyPos);

		float time4 = Time.realtimeSinceStartup;

		//표지목록에 없는 것은 정리
		for(int i = Count; i < m_ScrollItemShowList.Count; ++i)
		{
			m_ScrollItemShowList[i].SetActive(false);
		}
		float time5 = Time.realtimeSinceStartup;
	}

	public virtual void End()
	{
		// Shows min(total, created) items with data 0 to Count-1. For example, 4 data entries and
		// 10 items fill entries 0 to 3.
		m_TotalCount = GetItemCount();
		int Count = m_CreateItemCount;

		//아이템의 총량이 생성량보다 작을 경우 총량만큼 생성됨
		if(m_TotalCount < Count)
		{
			Count = m_TotalCount;
		}

		for(int i = 0 ; i < Count ; ++i)
		{
			m_ScrollItemShowList[i].SetActive(true);
			SetItemInfo(m_ScrollItemShowList[i],i);
		}
		
		m_CurrentShowTopIndex = 0;
		m_CurrentShowBottomIndex = Count - 1;

		m_Reposition = false;

		
		// Moves the panel back to m_InitPos and shifts clipOffset by the same difference. Example:
		// a panel that moved to local y 250 from 0 gives a difference of -250, and clipOffset.y
		// rises by 250.
		Vector3 ReSetClip = m_InitPos - gameObject.transform.localPosition;
		gameObject.transform.localPosition = m_InitPos;
		Vector2 ReClip = gameObject.GetComponent<UIPanel>().clipOffset;
		ReClip.x -= ReSetClip.x;
		ReClip.y -= ReSetClip.y;
		gameObject.GetComponent<UIPanel>().clipOffset = ReClip;
	}

	public virtual void End(int StartIndex)
	{
		m_TotalCount = GetItemCount();
		int Count = m_CreateItemCount;
		
		//아이템의 총량이 생성량보다 작을 경우 총량만큼 생성됨
		if(m_TotalCount < Count)
		{
			Count = m_TotalCount;
		}
		
		//표시될 아이템 시작 인덱스
		int CurrentIndex = StartIndex - 2;
		if(CurrentIndex < 0)
		{
			CurrentIndex = 0;
		}
		
		//표시될 아이템 마지막 인덱스
		int TopIndex = CurrentIndex + Count; 
		if(TopIndex > m_TotalCount)
		{
			TopIndex = m_TotalCount;
		}
		
		//출력정보
		float posOffset = m_Height;
		if(CurrentIndex == 0)
		{
			posOffset = 0;
		}
		Vector3 poses = Vector3.zero;
		int useCount = TopIndex - CurrentIndex;
		// When the window runs past the end, the used entries are shifted to the back of the list.
		// Example: StartIndex 48 gives data 46 to 49 in entries 6 to 9.
		int ShowCount = Count - useCount;
		
		for(int i = 0 ; i < useCount ; ++i)
		{
			m_ScrollItemShowList[ShowCount].SetActive(true);
			SetItemInfo(m_ScrollItemShowList[ShowCount], i + CurrentIndex);
			
			poses = m_ScrollItemShowList[ShowCount].transform.localPosition;
			
			if(m_ScrollDirection == 0)
			{
				poses.x = m_Height * i - posOffset;
			}
			else
			{
				poses.y = -m_Height * i + posOffset;
			}
			
			m_ScrollItemShowList[ShowCount].transform.localPosition = poses;
			
			ShowCount++;
		}
		
		if(useCount < Count)
		{
			//비워졌던 아이템 갯수
			int remainCount = Count - useCount;
			//재활용되는 첫 인덱스
			int remainStartIndex = remainCount - 1;
			//이전 번호
			int CurrentIndex2 = CurrentIndex - 1;

			for(int i = 0 ; i < remainCount ; ++i)
			{
				m_ScrollItemShowList[remainStartIndex].SetActive(true);
				
				SetItemInfo(m_ScrollItemShowList[remainStartIndex], CurrentIndex2--);
				poses = m_ScrollItemShowList[remainStartIndex].transform.localPosition;
				
				if(m_ScrollDirection == 0)
				{
					poses.x = -m_Height * (i + 2);
				}
				else
				{
					poses.y = m_Height * (i + 2);
				}
				
				m_ScrollItemShowList[remainStartIndex].transform.localPosition = poses;

				remainStartIndex--;
			}
			
			//출력 시작 인덱스 감소
			CurrentIndex -= remainCount;
		}
		
		m_CurrentShowTopIndex = CurrentIndex;
		m_CurrentShowBottomIndex = TopIndex - 1;
		
		m_Reposition = false;
		
		
		Vector3 ReSetClip = m_InitPos - gameObject.transform.localPosition;
		gameObject.transform.localPosition = m_InitPos;
		Vector2 ReClip = gameObject.GetComponent<UIPanel>().clipOffset;
		ReClip.x -= ReSetClip.x;
		ReClip.y -= ReSetClip.y;
		gameObject.GetComponent<UIPanel>().clipOffset = ReClip;
	}


	//리셋된 아이템에 정보 갱신
	public virtual void End2()
	{
		// Refreshes the data of every entry from m_CurrentShowTopIndex without moving any of them.
		// The item count is re-read first.
		m_TotalCount = GetItemCount();
		for(int i = 0 ; i < m_ScrollItemShowList.Count ; ++i)
		{
			SetItemInfo(m_ScrollItemShowList[i], i + m_CurrentShowTopIndex);
		}
		
		m_Reposition = false;
	}
	
	
	protected virtual void SetItemInfo(GameObject obj, int index)
	{

	}
	
	public void InvisibleTop(GameObject obj)
	{
		if(m_Reposition == false)
		{
			return;	
		}
		
		// No recycling happens when all data fits in the items or the last entry is already shown.
		if(m_TotalCount <= m_CreateItemCount)
		{
			return;	
		}
		
		if( m_CurrentShowBottomIndex >= m_TotalCount -1 )
		{
			return;
		}
		
		//보여지는 번호 갱신
		m_CurrentShowTopIndex = m_CurrentShowTopIndex + 1;
		m_CurrentShowBottomIndex = m_CurrentShowBottomIndex + 1;
		
		Vector3 pos = Vector3.zero;
		
		//순서 교체
		GameObject obj2 =m_ScrollItemShowList[0];
		
		for(int i = 0 ; i < m_CreateItemCount -1 ; ++i)
		{
			m_ScrollItemShowList[i] = m_ScrollItemShowList[i + 1];
		}
		
		m_ScrollItemShowList[m_CreateItemCount - 1] = obj2;
		
		
		pos = m_ScrollItemShowList[m_CreateItemCount - 2].transform.localPosition;
		
		if(m_ScrollDirection == 0)
		{
			pos.x += m_Height;
		}
		else
		{
			pos.y += -m_Height;
		}
		
		m_ScrollItemShowList[m_CreateItemCount - 1].transform.localPosition = pos;
		
		SetItemInfo(m_ScrollItemShowList[m_CreateItemCount - 1], m_CurrentShowBottomIndex);
	}
	
	public void InvisibleBottom(GameObject obj)
	{
		if(m_Reposition == false)
		{
			return;	
		}
		
		if(m_TotalCount <= m_CreateItemCount)
		{
			return;	
		}
		
		// Mirror of InvisibleTop: it stops at data index 0. Otherwise it moves the last entry to
		// the front, one cell before entry 1, and gives it the new top index.
		if( m_CurrentShowTopIndex <= 0 )
		{
			return;	
		}
		
		//보여지는 번호 갱신
		m_CurrentShowTopIndex = m_CurrentShowTopIndex - 1;
		m_CurrentShowBottomIndex = m_CurrentShowBottomIndex - 1;
		
		Vector3 pos = Vector3.zero;
		
		//순서 교체
		GameObject obj2 =m_ScrollItemShowList[m_CreateItemCount - 1];
		
		for(int i = m_CreateItemCount - 1 ; i > 0 ; --i)
		{
			m_ScrollItemShowList[i] = m_ScrollItemShowList[i - 1];
		}
		
		m_ScrollItemShowList[0] = obj2;
		
		pos = m_ScrollItemShowList[1].transform.localPosition;
		
		if(m_ScrollDirection == 0)
		{
			pos.x -= m_Height;
		}
		else
		{
			pos.y -= -m_Height;
		}

		m_ScrollItemShowList[0].transform.localPosition = pos;
		
		SetItemInfo(m_ScrollItemShowList[0], m_CurrentShowTopIndex);
	}
}
