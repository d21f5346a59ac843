using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 플레이어가 받은 메일 리스트를 담는다.
/// </summary>
public class MyMailList
{
	/// <summary>
	/// One inbox entry. Index is the key in whichever list it lands in.
	/// </summary>
	public class MailItemInfo
	{
		public int Index;
		public string Sender;
		public string Contents;
		public int AppendData1; // 아이템 넘버
		public int AppendData2; // 아이템 갯수
		public int AppendData3; // 아이템 유효기간

		public int	IsEventType;	// 이벤트 타입
		public int	EventIdx;		// 이벤트 인덱스
		/// <summary>
		/// A double, measured in server time.
		/// </summary>
		public double	SendTime;		// 발송 시간 (서버 시간 기준)
		
		public MailItemInfo()
		{
		}
	};

	private Dictionary<int, MailItemInfo> m_ItemPresentList = new Dictionary<int, MailItemInfo>();		// 선물 아이템 리스트
	private Dictionary<int, MailItemInfo> m_ItemHeartList = new Dictionary<int, MailItemInfo>();		// 하트 아이템 리스트

	public MyMailList()
	{
		
	}

	public void Init()
	{
		m_ItemPresentList.Clear();
		m_ItemHeartList.Clear();
	}

	public void AddItem(MailItemInfo info)
	{
		// The item type is AppendData1 divided by 100000 using integer division. For example,
		// 300012 / 100000 = 3. Entries of type HEART go to the heart list, and everything else
		// goes to the present list.
		if( info.AppendData1 / 100000 == CommonDefine.ItemTypeDef.HEART )
			m_ItemHeartList.Add(info.Index, info);
		else
			m_ItemPresentList.Add(info.Index, info);
	}

	/// <summary>
	/// Removes Index from both lists, since the caller does not need to know which list holds it. A
	/// missing Index is ignored.
	/// </summary>
	public void RemoveItem( int Index )
	{
		// 하트 리스트에도 확인하여 제거한다.
		m_ItemHeartList.Remove( Index );

		// 선물 리스트의 아이템을 제거한다.
		m_ItemPresentList.Remove( Index );
	}

	public int GetTotalPresentCount()
	{
		return m_ItemPresentList.Count;
	}

	public int GetTotalHeartCount()
	{
		return m_ItemHeartList.Count;
	}

	/// <summary>
	/// index is a position in enumeration order, not the mail Index key. Returns null when it is
	/// out of range.
	/// </summary>
	public MailItemInfo	GetMailPresentInfoByIndex(int index)
	{
		int _index = 0;
		foreach( KeyValuePair<int, MailItemInfo> pair in m_ItemPresentList )
		{
			if( _index == index )
				return pair.Value;
			_index++;
		}
		return null;
	}

	public MailItemInfo GetMailPresentInfo( int Index )
	{
		if( m_ItemPresentList.ContainsKey( Index ) == true )
			return m_ItemPresentList[Index];
		else
			return null;
	}

	// 하트 리스트 중에서 index번째 반환
	public MailItemInfo GetMailHeartInfoByIndex(int index)
	{
		int _index = 0;
		foreach( KeyValuePair<int, MailItemInfo> pair in m_ItemHeartList )
		{
			if( _index == index )
				return pair.Value;
			_index++;
		}

		return null;
	}

	// 하트 리스트 중에서 Index에 해당하는 아이템 반환
	public MailItemInfo GetMailHeartInfo( int Index )
	{
		if( m_ItemHeartList.ContainsKey( Index ) == true )
			return m_ItemHeartList[Index];
		else
			return null;
	}

    //! 메일 받을때 빈자리가 있는지 체크.
    public bool IsRecvEnableMail()
    {
        // Returns true as soon as any present is not a WEAPON_BOX. An empty present list returns
        // false.
        foreach (KeyValuePair<int, MailItemInfo> pair in m_ItemPresentList)
        {
            if (pair.Value.AppendData1 / 100000 != CommonDefine.ItemTypeDef.WEAPON_BOX)
                return true;
        }

        return false;
    }

}
