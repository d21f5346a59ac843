using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scroll list of registered friend indexes into GameFriendList. Each row counts down the friend's
/// spread-point wait (SpreadStartTime seconds from when the timer was set), paused time included.
/// </summary>
public class Friends_MyFriends_ItemList : UIScrollItemList
{
	private List<int>	m_ItemList;

	private int			m_Type;

	private float		m_TimerStartTime = 0.0f;	// SetSpeardPointTimer 시점
	private float		m_PauseTime = 0.0f;			// 백그라운드에 있었던 시간
	private int			m_SpreadPoint = 0;			// last send-point reply: the friend's points
	private int			m_MySpreadPoint = 0;		// and the player's own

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
	}

	public void Initialize()
	{
		if (!m_Instantiate)
		{
			Initialize(10, 0);

			m_ItemList = new List<int>();
		}
	}

	protected override GameObject LoadItemPrefab()
	{
		return Instantiate(Resources.Load("Prefabs/UI/Popup/DragItem/UIFriends_MyFriends_Item", typeof(GameObject))) as GameObject;
	}

	protected override void SetItemInfo(GameObject obj, int index)
	{
		// The countdown refreshes every pooled row; only those that hold a friend are set.
		if (index > m_ItemList.Count - 1)
			return;

		GameFriendList.GameRegisteredFriendInfo Info = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex(m_ItemList[index]);
		if (Info != null)
		{
			obj.GetComponent<Friends_MyFriends_Item>().SetFriend(m_ItemList[index], Info.UserSN);
			obj.transform.FindChild("Nickname").GetComponent<UILabel>().text = Info.NickName;
			obj.transform.FindChild("Record").GetComponent<UILabel>().text = Info.WeekRecord.ToString();

			int RemainTime = Info.SpreadStartTime - (int)(Time.realtimeSinceStartup - m_TimerStartTime + m_PauseTime);
			if (RemainTime > 0)
			{
				obj.transform.FindChild("Label_Time").GetComponent<UILabel>().text = (RemainTime / 60).ToString("00") + ":" + (RemainTime % 60).ToString("00");
			}
			else
			{
				obj.transform.FindChild("Label_Time").GetComponent<UILabel>().text = string.Empty;
			}
		}
	}

	public void Init(int Count, int Type)
	{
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

	protected override int GetItemCount()
	{
		return m_ItemList.Count;
	}

	/// <summary>
	/// Starts the countdown from now; the rows refresh once a second while the list is active.
	/// </summary>
	public void SetSpeardPointTimer()
	{
		m_TimerStartTime = Time.realtimeSinceStartup;
		m_PauseTime = 0.0f;

		StopCoroutine("SpreadPointTimer");
		StartCoroutine("SpreadPointTimer");
	}

	IEnumerator SpreadPointTimer()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
			End2();
		}
	}

	public void RePreshPauseTime(float PauseTime)
	{
		m_PauseTime += PauseTime;
		End2();
	}

	public void RePreshSpreadPoint(int SpreadPoint, int MySpreadPoint)
	{
		m_SpreadPoint = SpreadPoint;
		m_MySpreadPoint = MySpreadPoint;
		End2();
	}
}
