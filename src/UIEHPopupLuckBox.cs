/*
 * Handles a luck box or luck bag reward popup. SetType chooses the view (type 1 shows selectable
 * boxes, type 2 a bag), and SetFriendID and SetItemList supply data before use. Picking a box
 * sends an idle-friend invite reward request for m_FriendID behind a wait popup; RecvReward then
 * closes this popup and opens the box result with the single returned item. In the bag view,
 * On_Open hands m_ItemList to the lucky bag notice popup.
 */
using UnityEngine;
using static CommonDefine;

public class UIEHPopupLuckBox : UIEventHandler 
{
	public GameObject[] m_BoxList;
	int m_Type;
	string m_FriendID;
	ItemDataParsor m_ItemList;
	bool m_OpenRequest;
	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	    
	}

	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize () 
	{
		base.Initialize();
	}

	public override void Open ()
	{
		// Any type other than 1 or 2 leaves both views as they were. For type 1, every box's
		// selected marker is cleared so each box can be picked again.
		if (m_Type == 1)
        {
            transform.Find("Base/LuckBox").gameObject.SetActive(true);
            transform.Find("Base/LuckBag").gameObject.SetActive(false);

            for (int i = 0; i < m_BoxList.Length; ++i)
            {
                m_BoxList[i].transform.FindChild("selected").gameObject.SetActive(false);
            }
        }
        else if (m_Type == 2)
        {
            transform.Find("Base/LuckBox").gameObject.SetActive(false);
            transform.Find("Base/LuckBag").gameObject.SetActive(true);
        }

		m_OpenRequest = false;
		
		CSDataProcessor.Instance().RequestMailList ();
	}

	public override void Close()
	{
		
	}

	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public void SetFriendID(string FriendID)
	{
		m_FriendID = FriendID;
	}

	public void SetItemList(ItemDataParsor ItemList)
	{
		m_ItemList = ItemList;
		
		int ItemTotCnt = m_ItemList.GetTotalCount ();		
		// Only counts of 1 and 3 change the bag art and the button text, which is localization
		// entry 25115 formatted with the count. Any other count keeps the previous view, though
		// the list is still stored.
		if (ItemTotCnt == 1)
		{
			transform.Find("Base/LuckBag/Bag_01").gameObject.SetActive(true);
			transform.Find("Base/LuckBag/Bag_03").gameObject.SetActive(false);
			transform.Find("Base/LuckBag/Button02/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25115, 0, new string[] {"1"});
		}
		else if (ItemTotCnt == 3)
		{
			transform.Find("Base/LuckBag/Bag_01").gameObject.SetActive(false);
			transform.Find("Base/LuckBag/Bag_03").gameObject.SetActive(true);
			transform.Find("Base/LuckBag/Button02/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25115, 0, new string[] {"3"});
		}
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup ();
	}

	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	public void On_SelectBox01()
	{
		// Ignores a box whose selected marker is already active in the hierarchy, or any press
		// while m_OpenRequest is set; otherwise marks the box and requests the reward.
		if(m_BoxList[0].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;

		if (m_OpenRequest == true)
			return;
		m_BoxList[0].transform.FindChild("selected").gameObject.SetActive(true);
		RequestOpenBox ();
	}

	public void On_SelectBox02()
	{
		if(m_BoxList[1].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;

		if (m_OpenRequest == true)
			return;
		m_BoxList[1].transform.FindChild("selected").gameObject.SetActive(true);
		RequestOpenBox ();
	}

	public void On_SelectBox03()
	{
		if(m_BoxList[2].transform.FindChild("selected").gameObject.activeInHierarchy == true)
			return;

		if (m_OpenRequest == true)
			return;
		m_BoxList[2].transform.FindChild("selected").gameObject.SetActive(true);
		RequestOpenBox ();
	}
	
	void On_List()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopLuckBoxNotice();
	}

	void RequestOpenBox()
	{
		if (m_OpenRequest == true)
			return;
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, null);
		CSDataProcessor.Instance().RequestInviteIdleFriendReward(m_FriendID, 0);
	}

	public void RecvReward(int ItemType, int ItemDetailType, int ItemAmount, string ItemName)
	{
		ClosePopup ();
		// Builds a one-item parser from the four reward fields so the box result popup can take it
		// like any item list.
		ItemDataParsor LuckBox = new ItemDataParsor ();
		LuckBox.Process_SetRewardItemInfo (ItemType, ItemDetailType, ItemAmount, ItemName);
		
		m_PopupManger.Open_OpenBox2 (LuckBox, 3);
	}

	public void On_Open()
	{
		ClosePopup ();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopLuckBagNotice (m_ItemList);
	}
}
