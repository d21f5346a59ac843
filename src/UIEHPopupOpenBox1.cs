/*
 * Runs a popup where the player picks boxes and, once enough are picked, asks the server to open a
 * random box. SetBoxCount sets how many picks are needed. Open clears every box's "selected"
 * marker, the pending-request flag and the pick counter. Each pick handler marks its box and sends
 * the request when the target count is reached. The server reply goes through Process_Packet to
 * Process_OpenRandomBox. On success it updates friend points, collects the granted items, closes
 * this popup and opens the second results popup; on failure it shows an error popup.
 */
using static CommonDefine;
using UnityEngine;

public class UIEHPopupOpenBox1 : UIEventHandler
{
	public GameObject[] m_BoxList;
	
	/// <summary>
	/// Target pick count, stored with the same 21543 offset as m_SelectCount so the two compare
	/// directly.
	/// </summary>
	private int		m_EnableCount;
	private int		m_SelectCount;
	/// <summary>
	/// True from the moment a request is sent until its reply is processed; while set, every box
	/// pick is ignored.
	/// </summary>
	private bool	m_OpenRequest;

	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 초기화
	public override void Initialize()
	{
		base.Initialize();
	}
	
	// 열릴 때
	public override void Open()
	{
		for (int i = 0; i < m_BoxList.Length; ++i)
		{
			m_BoxList[i].transform.FindChild("selected").gameObject.SetActive(false);
		}
		
		m_OpenRequest = false;
		// Starting the counter at the offset matches m_EnableCount. With Count 2, the target is
		// 21545: the first pick gives 21544 and the second gives 21545, which sends the request.
		m_SelectCount = 21543;
	}

	// 닫힐 때
	public override void Close()
	{
	}

	// 선택할 박스 갯수 지정
	public void SetBoxCount( int Count )
	{
		m_EnableCount = Count + 21543;
	}

	#region [ 버튼 이벤트 ]
	
	// 닫기 버튼
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		m_PopupManger.ClosePopup(gameObject);
	}
	
	// 예 버튼
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_PopupManger.ClosePopup(gameObject);
	}

	// 박스 선택
	public void On_SelectBox01()
	{
		// Picking an already marked box returns early, so one box can't be counted twice.
		if (m_BoxList[0].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;
		
		if (m_OpenRequest == true)
			return;
		
		++m_SelectCount;
		
		m_BoxList[0].transform.FindChild("selected").gameObject.SetActive(true);
		
		// An equality test means only the pick that reaches the target sends the request;
		// m_OpenRequest then blocks further picks.
		if (m_SelectCount == m_EnableCount)
		{
			// 상품 구매 요청
			RequestOpenBox();
		}
	}
	
	// 박스 선택
	public void On_SelectBox02()
	{
		if (m_BoxList[1].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;
		
		if (m_OpenRequest == true)
			return;
		
		++m_SelectCount;
		
		m_BoxList[1].transform.FindChild("selected").gameObject.SetActive(true);
		
		if (m_SelectCount == m_EnableCount)
		{
			// 상품 구매 요청
			RequestOpenBox();
		}
	}
	
	// 박스 선택
	public void On_SelectBox03()
	{
		if (m_BoxList[2].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;
		
		if (m_OpenRequest == true)
			return;
		
		++m_SelectCount;
		
		m_BoxList[2].transform.FindChild("selected").gameObject.SetActive(true);
		
		if (m_SelectCount == m_EnableCount)
		{
			// 상품 구매 요청
			RequestOpenBox();
		}
	}

	// 오픈 박스 리퀘스트
	private void RequestOpenBox()
	{
		// Subtracting the offset recovers the Count given to SetBoxCount, e.g. 21545 - 21543 = 2.
		CSDataProcessor.Instance().RequestOpenRandomBox(m_EnableCount - 21543);
		
		m_OpenRequest = true;
	}

	#endregion

	#region [ 패킷 처리 ]

	public override void Process_Packet(RecvPacket packet)
	{
		if (packet.GetPacketCommand() == EPacketNum.S2C_OPEN_RANDOMBOX_RES)
		{
			Process_OpenRandomBox(packet);
		}
	}

	// 랜덤 박스 오픈 응답
	private void Process_OpenRandomBox(RecvPacket packet)
	{
		// Fields are read in sequence: the result code, then on success the friend points, the
		// item count and that many item entries. This order must match the reply packet.
		int Result = int.Parse(packet.Read());
		
		if(Result == 1)
		{
			int FPoint = int.Parse(packet.Read());
			DataManager.Instance().m_MyUserInfo.SetFriendPoint(FPoint);
			m_EventHandlerMain.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetFriendPointInfo();

			int	TotalCount = int.Parse(packet.Read());

			ItemDataParsor GetItemDataParsor = new ItemDataParsor();
			
			for (int i = 0; i < TotalCount; ++i)
			{
				GetItemDataParsor.Process_ItemInfo(packet);
			}
			
			m_PopupManger.ClosePopup(gameObject);

			m_PopupManger.Open_OpenBox2(GetItemDataParsor, 0);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);			
		}
		
		// The gift box alarm is refreshed after both success and failure.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetGiftBoxNewAlarm();
		
		m_OpenRequest = false;
	}
	
	#endregion
}
