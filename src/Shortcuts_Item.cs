/*
 * Draws one shortcut row. SetItemInfo fetches the reward list for (Type, DetailType) from the
 * mission table and reads the entry at this row's index. The codes 1, 2, 5, 6 and 7 each get a
 * fixed label and icon. Any other code is split into act, mission and difficulty numbers, which
 * set the icon and the title. A lock flag turns on the "off" overlay and blocks clicks. On_Click
 * fetches the list again and passes the entry to PageShortcuts.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class Shortcuts_Item : UIScrollItem
{
	
	private		ShortcutsSelect_ItemList m_ItemList;

	private	int m_Type;
	private int m_DetailType;
	private int m_Index;
	private	bool	m_IsLock;
	
	// Use this for initialization
	public override void Initialize()
	{
	}

	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{

		base.Update();
	}

	public	void	SetType(int Type)
	{
		m_Type = Type;
	}	
	public	void	SetItemList(ShortcutsSelect_ItemList ItemList,int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}	

	public	void	SetItemInfo(int Type,int DetailType ,bool IsLock)
	{

		m_DetailType = DetailType;
		m_IsLock = IsLock;
		
		// The entry is read at m_Index, so SetItemList must run before this call, and the list
		// must have more entries than m_Index.
		List<int> ShortcutsList = ObjectManagerScript.MissionTableScript.GetShortcutsRewardList(Type, DetailType);

		
			// Only these five codes get a fixed label and icon. Every other value takes the
			// mission path below.
			if(ShortcutsList[m_Index] == 2)
			{
				transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4005, 0);
				transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "icon_radioactive01";
				
			}else if(ShortcutsList[m_Index] == 1)
			{
				transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(7086, 0);
				transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "host_icon02";

			}else if(ShortcutsList[m_Index] == 6)
			{
				transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1008, 0);
				transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "option04";

			}else if(ShortcutsList[m_Index] == 5)
			{
				transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1006, 0);
				transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "option13";

			}else if(ShortcutsList[m_Index] == 7)
			{
				transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2179, 0);
				transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "icon_defense";

			}else
			{
				// ObjectManagerScript splits the entry into act, mission and difficulty numbers.
				int ActNum = ObjectManagerScript.GetMissionDetailIndexToActNum(ShortcutsList[m_Index]);
				int MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(ShortcutsList[m_Index]);
				int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(ShortcutsList[m_Index]);
				
				// Only acts 1 to 4 have an icon. For any other act the sprite keeps whatever the
				// reused row showed before.
				if(ActNum == 1)
				{
					transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "Icon_Act01";
				}else if(ActNum == 2)
				{
					transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "icon_act_02";
				}else if(ActNum == 3)
				{
					transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "icon_act_03";
				}else if(ActNum == 4)
				{
					transform.FindChild("Base/Material/Icon_parts").GetComponent<UISprite>().spriteName = "icon_act_04";
				}
				
				// The difficulty picks the title's localization entry, filled with the act and
				// mission numbers. For difficulties other than 1 to 3 the label keeps its previous
				// text.
				if(DifficultyNum == 1)
				{
					transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4006, 0) + " " + LocalizationTable.GetLocalizationText(5416, 0, new string[]{ActNum.ToString(), MissionNum.ToString()} );
				}else if(DifficultyNum == 2)
				{
					transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4006, 0) + " " + LocalizationTable.GetLocalizationText(5417, 0, new string[]{ActNum.ToString(), MissionNum.ToString()} );
				}else if(DifficultyNum == 3)
				{
					transform.FindChild("Base/Material/Label_name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(4006, 0) + " " + LocalizationTable.GetLocalizationText(5418, 0, new string[]{ActNum.ToString(), MissionNum.ToString()} );
				}
				
			}

			// The overlay is hidden first, because rows are reused and the last lock state must
			// not carry over.
			transform.FindChild("Base/Material/off").gameObject.SetActive(false);
			if(IsLock)
			{
				transform.FindChild("Base/Material/off").gameObject.SetActive(true);
			}
	}

	private	void	On_Click()
	{
		// A locked row ignores clicks entirely.
		if(m_IsLock)
		{
			return;
		}

		// This uses m_Type, which is set through SetType, together with the stored detail type.
		List<int> ShortcutsList = ObjectManagerScript.MissionTableScript.GetShortcutsRewardList(m_Type, m_DetailType);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.PageShortcuts(ShortcutsList[m_Index],m_Type);
	}


	private	void	On_Click2()
	{
		// This second click hook does exactly what On_Click does.
		On_Click();
	}
}
