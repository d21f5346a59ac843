/*
 * Drives one stage button on a mission map by switching named child objects under its transform on
 * and off. SetStageInfo is the entry point: it records the stage number and whether the stage is
 * selectable, shows the open or disabled look, lights the clear-star child that matches the saved
 * star count, and, for stages not yet cleared, marks a reward icon from the mission table. The
 * flags it leaves behind (m_Selectable, m_IsGameEnable, m_IsRewardShow, m_IsShow) gate the later
 * calls ShowRewardInfo, ShowClearRewardInfo, ShowFriendInfo and SetOpenMap, so SetStageInfo must
 * run first. SetFriendInfo fills the friend badge from shared user data.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("UI/Component/UIMissionStageInfo")]
public class UIMissionStageInfo : BaseBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Looks up the map panel's UIEHMainMissionMap component once; later calls keep the first
	/// result.
	/// </summary>
	public void SetMissionMap()
	{
		if(m_UIMainMissionMap == null)
			m_UIMainMissionMap = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainMissionMap>();
	}
	
	/// <summary>
	/// Rebuilds the whole button for stage MissionDetailIndex. Selectable picks the open or
	/// disabled look, and CurrentSelected adds the highlight on top. Every child path used below
	/// must exist under this transform, because each lookup result is used directly.
	/// </summary>
	public void SetStageInfo(int MissionDetailIndex, bool Selectable, bool CurrentSelected)
	{
		// While m_Selected is true, SelectStage returns at its first check; m_Selected is then
		// cleared so the button starts unselected.
		m_Selected = true;
		SelectStage();
		m_Selected = false;
		
		m_Selectable = Selectable;
		m_MissionDetailIndex = MissionDetailIndex;
		
		m_IsShow = false;
		// m_IsGameEnable is forced true here, so the branch below depends only on Selectable.
		m_IsGameEnable = true;
		
		transform.FindChild("Label_Stage").gameObject.GetComponent<UILabel>().text = MissionDetailIndex.ToString();
		
		bool Clear = false;
		// Open stage: the select background, the first icon and the first clear-star child are
		// shown, and the other variants are hidden before a star child is picked.
		if(Selectable && m_IsGameEnable)
		{
			transform.FindChild("Background/Select").gameObject.SetActive(true);
			transform.FindChild("Background/Selected").gameObject.SetActive(false);
			transform.FindChild("Background/Disable").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 01").gameObject.SetActive(true);
			transform.FindChild("Icon/Icon 02").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 03").gameObject.SetActive(false);
			transform.FindChild("Crear Star").gameObject.SetActive(true);
			transform.FindChild("Crear Star/Star_Crear01").gameObject.SetActive(true);
			transform.FindChild("Crear Star/Star_Crear02").gameObject.SetActive(false);
			transform.FindChild("Crear Star/Star_Crear03").gameObject.SetActive(false);
			transform.FindChild("Crear Star/Star_Crear04").gameObject.SetActive(false);
			
			// A null result means there is no saved score for this stage, which leaves only
			// Star_Crear01 lit and Clear false.
			MyMissionInfo.StageScoreInfo stageInfo = DataManager.Instance().m_MyMissionInfo.GetStageInfo(MissionDetailIndex);
			
			if(stageInfo != null)
			{
				// Star_Crear01 stays on and one extra child is added; for example, Star 2 lights
				// Star_Crear03 and sets Clear to true. A Star above 3 adds no child but still
				// counts as cleared by the check below.
				if(stageInfo.Star == 1)
					transform.FindChild("Crear Star/Star_Crear02").gameObject.SetActive(true);
				else
				if(stageInfo.Star == 2)
					transform.FindChild("Crear Star/Star_Crear03").gameObject.SetActive(true);
				else
				if(stageInfo.Star == 3)
					transform.FindChild("Crear Star/Star_Crear04").gameObject.SetActive(true);
				
				if(stageInfo.Star > 0)
					Clear = true;
			}
		}
		else
		{
			// Locked stage: the disabled background and the third icon are shown, and the whole
			// star group is hidden.
			transform.FindChild("Background/Select").gameObject.SetActive(false);
			transform.FindChild("Background/Selected").gameObject.SetActive(false);
			transform.FindChild("Background/Disable").gameObject.SetActive(true);
			transform.FindChild("Icon/Icon 01").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 02").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 03").gameObject.SetActive(true);
			transform.FindChild("Crear Star").gameObject.SetActive(false);
		}
		
		if(CurrentSelected)
		{
			// This runs after either branch, so the current stage shows both Select and Selected,
			// even on top of the Disable background of a locked stage.
			transform.FindChild("Background/Select").gameObject.SetActive(true);
			transform.FindChild("Background/Selected").gameObject.SetActive(true);
		}
		
		transform.FindChild("KakaoFriend").gameObject.SetActive(false);
		transform.FindChild("Item").gameObject.SetActive(false);
		// On every call the friend and item groups start hidden and m_IsRewardShow starts false;
		// rewards are then marked only for stages that are not cleared.
		m_IsRewardShow = false;
		if(!Clear)
		{
			MissionTable.MissionStageInfo stageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionDetailIndex);
			if(stageInfo != null)
			{
				if(stageInfo.ClearRewardItem > 0)
				{
					MissionTable.MissionClearItemRewardDetailInfo detailInfo = ObjectManagerScript.MissionTableScript.GetMissionClearItemRewardInfo(stageInfo.ClearRewardItem);
					if(detailInfo != null)
					{
						// A WATER reward shows Item01. A GOLD reward shows nothing and leaves
						// m_IsRewardShow unchanged.
						if(detailInfo.ItemType == CommonDefine.ItemTypeDef.WATER)
						{
							transform.FindChild("Item").gameObject.SetActive(true);
							transform.FindChild("Item/Item01").gameObject.SetActive(true);
							transform.FindChild("Item/Item02").gameObject.SetActive(false);
							m_IsRewardShow = true;
						}
						else
						if(detailInfo.ItemType == CommonDefine.ItemTypeDef.GOLD)
						{
							
						}
					}
				}
				// This is checked after the item reward, so when a stage has both, the box icon
				// Item02 replaces Item01.
				if(stageInfo.ClearRewardWeapon_Box > 0)
				{
					transform.FindChild("Item").gameObject.SetActive(true);
					transform.FindChild("Item/Item01").gameObject.SetActive(false);
					transform.FindChild("Item/Item02").gameObject.SetActive(true);
					m_IsRewardShow = true;
				}
			}
		}
		
		// Host starts hidden on every rebuild; SetOpenMap hides it the same way.
		transform.FindChild("Host").gameObject.SetActive(false);
	}
	
	UIEHMainMissionMap m_UIMainMissionMap;
	
	public void On_SelectStage()
	{
	}
	
	/// <summary>
	/// Returns early while the button is selected or when the stage can't be played.
	/// </summary>
	public void SelectStage()
	{
		if(m_Selected)
			return;

		if(!m_IsGameEnable)
			return;
	}
	
	/// <summary>
	/// Turns on the Selected background without changing m_Selected; FlickerCancelStage turns it
	/// back off.
	/// </summary>
	public void FlickerStage()
	{
		transform.FindChild("Background/Selected").gameObject.SetActive(true);
	}
	
	public void FlickerCancelStage()
	{
		transform.FindChild("Background/Selected").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears the selection flag and the Selected highlight together.
	/// </summary>
	public void SelectCancelStage()
	{
		m_Selected = false;
		FlickerCancelStage();
	}
	
	/// <summary>
	/// Returns false until SetStageInfo runs, because the field defaults to false; after any
	/// SetStageInfo call it returns true.
	/// </summary>
	public bool IsMissionStartEnable()
	{
		return m_IsGameEnable;
	}
	
	List<string> m_FriendList = new List<string>();
	/// <summary>
	/// Set to true by SetStageInfo and read by SelectStage, SetOpenMap and IsMissionStartEnable.
	/// </summary>
	bool m_IsGameEnable;

	/// <summary>
	/// Shows the friend badge for m_MissionDetailIndex, so it must follow SetStageInfo. m_IsShow
	/// records whether the badge has content, which ShowFriendInfo checks.
	/// </summary>
	private void SetFriendInfo()
	{
		m_FriendList.Clear();
		// The field now refers to the returned list, and the reordering below changes that list
		// itself.
		m_FriendList = UserShareData.Instance().GetUserIDByMissionNo(m_MissionDetailIndex);
		if(m_FriendList.Count == 0)
		{
			transform.FindChild("KakaoFriend").gameObject.SetActive(false);
			m_IsShow = false;
		}
		else
		{
			transform.FindChild("KakaoFriend").gameObject.SetActive(true);
			m_IsShow = true;
			bool isMe = false;
			// Moves the local user's ID to the front, so index 0, whose picture is loaded, is this
			// user when present; for example, [a, me, b] becomes [me, a, b]. Only the first match
			// moves, because of the break.
			for(int i = 0; i < m_FriendList.Count; i++)
			{
				if(m_FriendList[i] == DataManager.Instance().m_MyUserInfo.GetUserID())
				{
					m_FriendList.RemoveAt(i);
					m_FriendList.Insert(0, DataManager.Instance().m_MyUserInfo.GetUserID());
					isMe = true;
					break;
				}
			}
		
			// The picture frame and badge variant follow the list size: one entry uses the 01
			// children, two use 02, and three or more use 03. The Me badge replaces the other-user
			// badge when isMe is true.
			if(m_FriendList.Count == 1)
			{
				transform.FindChild("KakaoFriend/Picture01").gameObject.SetActive(true);
				transform.FindChild("KakaoFriend/Picture02").gameObject.SetActive(false);
				transform.FindChild("KakaoFriend/Picture03").gameObject.SetActive(false);
				if(isMe)
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(true);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(false);
				}
				else
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(true);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(false);
				}
					
				// Only the first entry's profile image is fetched, into the picture child that was
				// just shown.
				ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_FriendList[0], transform.FindChild("KakaoFriend/Picture01").gameObject, 50, 38, 38);
			}
			else
			if(m_FriendList.Count == 2)
			{
				transform.FindChild("KakaoFriend/Picture01").gameObject.SetActive(false);
				transform.FindChild("KakaoFriend/Picture02").gameObject.SetActive(true);
				transform.FindChild("KakaoFriend/Picture03").gameObject.SetActive(false);
				if(isMe)
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(true);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(false);
				}
				else
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(true);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(false);
				}
				ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_FriendList[0], transform.FindChild("KakaoFriend/Picture02").gameObject, 50, 38, 38);
			}
			else
			if(m_FriendList.Count >= 3)
			{
				transform.FindChild("KakaoFriend/Picture01").gameObject.SetActive(false);
				transform.FindChild("KakaoFriend/Picture02").gameObject.SetActive(false);
				transform.FindChild("KakaoFriend/Picture03").gameObject.SetActive(true);
				if(isMe)
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(true);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(false);
				}
				else
				{
					transform.FindChild("KakaoFriend/Me01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Me03").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao01").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao02").gameObject.SetActive(false);
					transform.FindChild("KakaoFriend/Kakao03").gameObject.SetActive(true);
				}
				ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_FriendList[0], transform.FindChild("KakaoFriend/Picture03").gameObject, 50, 38, 38);

			}
		}
	}
	private void On_ShowFriendInfo()
	{
	}
	
	/// <summary>
	/// Acts only when SetFriendInfo found entries; otherwise the group keeps its last state.
	/// </summary>
	public void ShowFriendInfo(bool Show)
	{
		if(Show)
		{
			if(m_IsShow)
				transform.FindChild("KakaoFriend").gameObject.SetActive(true);
		}
		else
		{
			if(m_IsShow)
				transform.FindChild("KakaoFriend").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Acts only when SetStageInfo marked a reward, so the item group stays hidden for cleared
	/// stages.
	/// </summary>
	public void ShowRewardInfo(bool Show)
	{
		if(Show)
		{
			if(m_IsRewardShow)
				transform.FindChild("Item").gameObject.SetActive(true);
		}
		else
		{
			if(m_IsRewardShow)
				transform.FindChild("Item").gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Fills an external reward panel for the stored stage by reading the mission table again. obj
	/// is hidden first and stays hidden unless one of the rewards below applies.
	/// </summary>
	public void ShowClearRewardInfo(GameObject obj)
	{
		obj.SetActive(false);
		if(m_IsRewardShow)
		{
			MissionTable.MissionStageInfo stageInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(m_MissionDetailIndex);
			if(stageInfo != null)
			{
				if(stageInfo.ClearRewardItem > 0)
				{
					MissionTable.MissionClearItemRewardDetailInfo detailInfo = ObjectManagerScript.MissionTableScript.GetMissionClearItemRewardInfo(stageInfo.ClearRewardItem);
					if(detailInfo != null)
					{
						if(detailInfo.ItemType == CommonDefine.ItemTypeDef.WATER)
						{
							obj.SetActive(true);
							// For a WATER reward, the count label shows the table's Amount.
							obj.transform.FindChild("Items/Count").GetComponent<UILabel>().text = detailInfo.Amount.ToString();
							obj.transform.FindChild("Items/Item_Icon/icon01").gameObject.SetActive(true);
							obj.transform.FindChild("Items/Item_Icon/icon02").gameObject.SetActive(false);
						}
						else
						if(detailInfo.ItemType == CommonDefine.ItemTypeDef.GOLD)
						{
							
						}
					}
				}
				
				// A weapon box overwrites the WATER values written above, showing a count of "1"
				// and icon02.
				if(stageInfo.ClearRewardWeapon_Box > 0)
				{
					obj.SetActive(true);
					obj.transform.FindChild("Items/Count").GetComponent<UILabel>().text = "1";
					obj.transform.FindChild("Items/Item_Icon/icon01").gameObject.SetActive(false);
					obj.transform.FindChild("Items/Item_Icon/icon02").gameObject.SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// Hides Host and resets the icon to the look SetStageInfo chose from the same two flags.
	/// </summary>
	public void SetOpenMap(bool Open)
	{
		transform.FindChild("Host").gameObject.SetActive(false);
		if(m_Selectable && m_IsGameEnable)
		{
			transform.FindChild("Icon/Icon 01").gameObject.SetActive(true);
			transform.FindChild("Icon/Icon 02").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 03").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Icon/Icon 01").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 02").gameObject.SetActive(false);
			transform.FindChild("Icon/Icon 03").gameObject.SetActive(true);
		}
	}
	
	bool m_Selectable;
	bool m_Selected;
	int m_MissionDetailIndex;
	
	/// <summary>
	/// m_IsShow is written by SetStageInfo and SetFriendInfo; m_IsRewardShow is written only by
	/// SetStageInfo.
	/// </summary>
	bool m_IsShow = false;
	bool m_IsRewardShow = false;
}
