/*
 * Shows one quest row inside a scrolling quest list and passes its button presses on to the quest
 * popup. The list calls SetItemList and then SetQuestInfo when it fills the row. SetQuestInfo
 * looks up the table entry (the daily table for type 0, the total table for type 1) and the
 * player's progress record. It then switches child objects between an in-progress look and a
 * completed look, and fills in the progress count, the reward icon and the target icon. The reward
 * and share handlers hand this row's GameObject, m_Type and m_QuestNo to the UIEHPopupQuest
 * component on the quest popup.
 */
using UnityEngine;

public class UIQuestItem : UIScrollItem  
{
	/// <summary>
	/// Row position and owning list, both set by the list through SetItemList.
	/// </summary>
	int 		m_Index;
	UIQuestItemList       m_ItemList;
	
	/// <summary>
	/// Picks the quest table: 0 reads daily quests and 1 reads total quests. Any other value leaves
	/// both lookups null, so the row keeps only the blank labels set at the top of SetQuestInfo.
	/// </summary>
	int m_Type;
	int m_QuestNo;
	
	bool m_OnRelease;
	Vector3 m_MousePos;
		
	// Use this for initialization
	void Start () 
	{
	
	}

	/// <summary>
	/// Forwards to the base class so UIScrollItem's per-frame behaviour still runs.
	/// </summary>
	void Update()
	{
		base.Update();
	}
	
	public void SetItemList(UIQuestItemList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}

	public void SetQuestInfo(int Type, int QuestNo)
	{
		m_Type 		= Type;
		m_QuestNo 	= QuestNo;
		
		
		// Blanks both name labels before the lookup. A reused row whose quest is not found then
		// shows no name left over from the quest it showed before.
		transform.FindChild("Label_Name").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Label_Name_Complete").gameObject.SetActive(true);
		transform.FindChild("Label_Name_Complete").GetComponent<UILabel>().text = string.Empty;
		
		QuestTable.QuestInfo pQuestInfo = null;
		
		MyQuestList.DailyQuest	pMyQuestInfo = null;
		
		if(m_Type == 0)
		{
			// The table entry is found by quest number, and then the player's progress record is
			// found by the entry's own QuestNo.
			pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfoByQuestNo(m_QuestNo);
			
			pMyQuestInfo = DataManager.Instance().m_MyQuestList.GetDailyQuestInfo(pQuestInfo.QuestNo);
			
			// Daily rows hide the share button container entirely. Total rows show it with the
			// pressed-down child active until the reward branch below turns the normal child on.
			transform.FindChild("But_facebook").gameObject.SetActive(false);
		}
		else if(m_Type == 1)
		{
			pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(m_QuestNo);
			
			pMyQuestInfo = DataManager.Instance().m_MyQuestList.GetTotalQuestInfo(pQuestInfo.QuestNo);
			
			transform.FindChild("But_facebook").gameObject.SetActive(true);
			transform.FindChild("But_facebook/But_Nor").gameObject.SetActive(false);
			transform.FindChild("But_facebook/But_Down").gameObject.SetActive(true);
		}
		
		// Both the table entry and the progress record are needed. Without either one, only the
		// reset at the top of the method applies.
		if(pQuestInfo != null && pMyQuestInfo != null)
		{
			// A completed quest gets the second background and white pair, the completion button,
			// no reward button, an empty count, and the pressed-down share button.
			if(pMyQuestInfo.Complete == true)
			{
				// 미션 완료 상태
				transform.FindChild("Label_Name").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild("Label_Name_Complete").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(21001, pQuestInfo.QuestNo);
				transform.FindChild("Base_BG01").gameObject.SetActive(false);
				transform.FindChild("Base_BG02").gameObject.SetActive(true);
				transform.FindChild("Base_white01").gameObject.SetActive(false);
				transform.FindChild("Base_white02").gameObject.SetActive(true);
				
				transform.FindChild("Button_Complete").gameObject.SetActive(true);
				transform.FindChild("Button_Reward").gameObject.SetActive(false);
				
				transform.FindChild("Quest_Count").GetComponent<UILabel>().text = string.Empty;
				
				transform.FindChild("But_facebook/But_Nor").gameObject.SetActive(false);
				transform.FindChild("But_facebook/But_Down").gameObject.SetActive(true);
			}
			else
			{
				// 미션 진행중
				transform.FindChild("Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(21001, pQuestInfo.QuestNo);
				transform.FindChild("Label_Name_Complete").GetComponent<UILabel>().text = string.Empty;
				transform.FindChild("Base_BG01").gameObject.SetActive(true);
				transform.FindChild("Base_BG02").gameObject.SetActive(false);
				transform.FindChild("Base_white01").gameObject.SetActive(true);
				transform.FindChild("Base_white02").gameObject.SetActive(false);
				
				transform.FindChild("Button_Complete").gameObject.SetActive(false);
				
				
				// The reward can be claimed once the recorded progress reaches the target. With
				// Record 5 and MyVar 5, the reward button shows, the count is cleared and the
				// share button switches to normal. With MyVar 3, the label reads "3/5" and the
				// reward button stays hidden.
				if(pQuestInfo.Record <= pMyQuestInfo.Record2.MyVar)
				{
					transform.FindChild("Button_Reward").gameObject.SetActive(true);
					transform.FindChild("Quest_Count").GetComponent<UILabel>().text = string.Empty;
					// On daily rows the But_facebook parent is inactive, so switching its children
					// here does not make them visible.
					transform.FindChild("But_facebook/But_Nor").gameObject.SetActive(true);
					transform.FindChild("But_facebook/But_Down").gameObject.SetActive(false);
				}
				else
				{
					// In this branch the share children stay as set above, so a total quest keeps
					// its pressed-down share button.
					transform.FindChild("Button_Reward").gameObject.SetActive(false);
					transform.FindChild("Quest_Count").GetComponent<UILabel>().text = pMyQuestInfo.Record2.MyVar.ToString() + "/" + pQuestInfo.Record.ToString();
				}				
			}
				
			// 보상 정보 표시
			transform.FindChild("Amount").GetComponent<UILabel>().text = pQuestInfo.Amount.ToString();
			// Only the water, gold and weapon box item types are handled here. For any other type,
			// the Icon children keep whatever state the row already had.
			if(pQuestInfo.ItemType == CommonDefine.ItemTypeDef.WATER)
			{
				transform.FindChild("Icon/Icon").gameObject.SetActive(true);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WATER);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild("Icon/Label").GetComponent<UILabel>().text = string.Empty;
			}
			else if(pQuestInfo.ItemType == CommonDefine.ItemTypeDef.GOLD)
			{															   
				transform.FindChild("Icon/Icon").gameObject.SetActive(true);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.GOLD);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild("Icon/Label").GetComponent<UILabel>().text = string.Empty;
			}
			else if(pQuestInfo.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				transform.FindChild("Icon/Icon").gameObject.SetActive(true);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WEAPONBOX);
				transform.FindChild("Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
				
				// The weapon box is the only reward that gets a caption under its icon.
				transform.FindChild("Icon/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25048, 0);
			}
			
			// 퀘스트 대상 아이콘 표시
			transform.FindChild("Icon_Quest/Icon_Main").gameObject.SetActive(false);
			// The target icon is shown only when RecordType falls outside 1001–1005 inclusive. A
			// RecordType of 1003 keeps it hidden, while 1006 shows the sprite named by IconName.
			if(!(pQuestInfo.RecordType >= 1001 && pQuestInfo.RecordType <= 1005))
			{
				transform.FindChild("Icon_Quest/Icon_Main").gameObject.SetActive(true);
				transform.FindChild("Icon_Quest/Icon_Main").GetComponent<UISprite>().spriteName = pQuestInfo.IconName;
				transform.FindChild("Icon_Quest/Icon_Main").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
	}
	
	/// <summary>
	/// Asks the quest popup for this quest's reward and then marks this row as the popup's selected
	/// item.
	/// </summary>
	void On_Reward()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().RequestQuestReward(this.gameObject, m_Type, m_QuestNo);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().SelectQuestItem(this.gameObject);
	}
	
	void On_FaceBook()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
		
		// If there is no Facebook login, a notice popup opens with On_FacebookLogin as its
		// callback. Otherwise a two-button confirmation popup opens with DoubleReward as its first
		// callback.
		if(ObjectManagerScript.LoginManagerScript.m_LoginSuccess_Facebook == false)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopQuestNotice(On_FacebookLogin);			
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5345, 0), DoubleReward, null, "취소", "확인", false);
		}
	}
	
	/// <summary>
	/// Selects this row in the quest popup before the friend-selector request with argument 2 is
	/// started.
	/// </summary>
	void DoubleReward()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().SelectQuestItem(this.gameObject);
		
		ObjectManagerScript.LoginManagerScript.CallAppRequestAsFriendSelector(2);
	}
	
	public void RequestRewardDouble()
	{
		// Sets the popup's double-reward flag before the double-reward request is sent.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().m_IsDoubleReward = true;
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Quest.GetComponent<UIEHPopupQuest>().RequestQuestRewardDouble(this.gameObject, m_Type, m_QuestNo);
	}
	
	public void On_FacebookLogin()
	{
		// Raises the popup background panel's depth by 5 before the login opens; for example, 10
		// becomes 15. NGUI draws higher-depth panels on top. The depth is not put back here.
		int nDepth = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth;
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.GetComponent<UIPanel>().depth = nDepth+5;
		ObjectManagerScript.LoginManagerScript.OpenFacebookNewLogin();
	}
	
	/// <summary>
	/// Looks up only the table entry, not the progress record, and applies the same completed look
	/// as SetQuestInfo's Complete branch. It does not touch the But_facebook container's own
	/// visibility, so daily rows keep it hidden.
	/// </summary>
	public void CompleteReward()
	{
		QuestTable.QuestInfo pQuestInfo = null;
		
		if(m_Type == 0)
		{
			pQuestInfo = ObjectManagerScript.QuestTableScript.GetDayQuestInfoByQuestNo(m_QuestNo);
		}
		else if(m_Type == 1)
		{
			pQuestInfo = ObjectManagerScript.QuestTableScript.GetTotalQuestInfoByQuestNo(m_QuestNo);
		}
		
		if(pQuestInfo != null)
		{
			// 미션 완료 상태
			transform.FindChild("Label_Name").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Label_Name_Complete").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(21001, pQuestInfo.QuestNo);
			transform.FindChild("Base_BG01").gameObject.SetActive(false);
			transform.FindChild("Base_BG02").gameObject.SetActive(true);
			transform.FindChild("Base_white01").gameObject.SetActive(false);
			transform.FindChild("Base_white02").gameObject.SetActive(true);
			
			transform.FindChild("Button_Complete").gameObject.SetActive(true);
			transform.FindChild("Button_Reward").gameObject.SetActive(false);
			
			transform.FindChild("Quest_Count").GetComponent<UILabel>().text = string.Empty;

			transform.FindChild("But_facebook/But_Nor").gameObject.SetActive(false);
			transform.FindChild("But_facebook/But_Down").gameObject.SetActive(true);
		}
	}
}
