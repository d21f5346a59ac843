/*
 * Drives the ten-day login bonus popup. When opened, it fills a header bonus and ten day slots
 * from the day bonus table, then marks the days already claimed and animates the newest one.
 * GetDayBonusState on the user info chooses between the first-day table lookups and the regular
 * ones. It also decides whether the bonus labels and the hot icons on even days are shown. UI_Item
 * and UI_Label are shared by every method and indexed by day minus one. Closing the popup may
 * chain into one follow-up popup, chosen from service and survival state.
 */
using UnityEngine;
using System.Collections;
using static CommonDefine;

public class UIEHPopupLoginBonus : UIEventHandler {

	/// <summary>
	/// UI_Item and UI_Label hold the slot and caption objects for days 1 to 10, at index day minus
	/// one; Awake fills both arrays and SetItemInfo looks them up again before using them.
	/// </summary>
	private GameObject[] UI_Item = new GameObject[10];
	private GameObject[] UI_Label = new GameObject[10];

	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();

		// For each day i+1, caches the slot and caption objects under Base/Item and writes the
		// grey caption from localization entry 25114 with the day number as its argument. It also
		// disables the Check in TweenScale so the stamp stays still until Show enables it for the
		// newest claimed day.
		for (int i = 0; i < 10; i++) 
		{
			UI_Item[i] = transform.FindChild("Base/Item/"+"Item_Day" + (i+1).ToString()).gameObject;
			UI_Label[i] = transform.FindChild("Base/Item/"+"Label_Day" + (i+1).ToString()).gameObject;

			UI_Label[i].transform.FindChild("Label_Grey").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText (25114, 0, new string[] {(i+1).ToString()});
			UI_Item[i].transform.FindChild ("Check in").GetComponent<TweenScale>().enabled = false;
		}
		// Starts with the bonus labels and the hot icons of days 2, 4, 6, 8 and 10 hidden;
		// SetBaseInfo turns them on only when GetDayBonusState is true.
		transform.FindChild("Base/bonusLabel/"+"Label_01").gameObject.SetActive(false);
		transform.FindChild("Base/bonusLabel/"+"Label_02").gameObject.SetActive(false);
		transform.FindChild("Base/Item/"+"Item_Day2/Hot_icon").gameObject.SetActive(false);
		transform.FindChild("Base/Item/"+"Item_Day4/Hot_icon").gameObject.SetActive(false);
		transform.FindChild("Base/Item/"+"Item_Day6/Hot_icon").gameObject.SetActive(false);
		transform.FindChild("Base/Item/"+"Item_Day8/Hot_icon").gameObject.SetActive(false);
		transform.FindChild("Base/Item/"+"Item_Day10/Hot_icon").gameObject.SetActive(false);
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

	/// <summary>
	/// Order matters: SetItemInfo hides every Success and Check in marker and resets the captions,
	/// so SetCurrentState must run after it or the claimed-day marks would be wiped.
	/// </summary>
	public override void Open ()
	{
		SetBaseInfo ();
		SetItemInfo ();
		SetCurrentState ();
	}

	public override void Close ()
	{
		
	}

	/// <summary>
	/// Fills the header bonus from table key 1, using GetFirstDayBonusInfoCommon when
	/// GetDayBonusState is true and GetBonusInfoCommon otherwise. It then shows or hides the bonus
	/// labels and even-day hot icons to match that state.
	/// </summary>
	public void SetBaseInfo()
	{	
		if(DataManager.Instance().m_MyUserInfo.GetDayBonusState())
		{
			DayBonusTable.DayBonusInfo Info = ObjectManagerScript.DayBonusTableScript.GetFirstDayBonusInfoCommon(1);
			
			// When no entry is found, the amount label and icon keep what they showed before,
			// while the label and hot-icon toggles below still apply.
			if (Info != null)
			{
				transform.FindChild("Base/Bonus/Label_DayBonus").GetComponent<UILabel>().text = Info.Amount.ToString();
				
				// Only GOLD and WATER rewards get a header icon; any other item type updates the
				// amount but leaves the previous sprite in place. MakePixelPerfect resizes the
				// sprite to the new image's native size.
				if (Info.ItemType == CommonDefine.ItemTypeDef.GOLD) 
				{			
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.GOLD);
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (Info.ItemType == CommonDefine.ItemTypeDef.WATER)
				{
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WATER);	
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			transform.FindChild("Base/bonusLabel/"+"Label_01").gameObject.SetActive(true);
			transform.FindChild("Base/bonusLabel/"+"Label_02").gameObject.SetActive(true);
			transform.FindChild("Base/Item/"+"Item_Day2/Hot_icon").gameObject.SetActive(true);
			transform.FindChild("Base/Item/"+"Item_Day4/Hot_icon").gameObject.SetActive(true);
			transform.FindChild("Base/Item/"+"Item_Day6/Hot_icon").gameObject.SetActive(true);
			transform.FindChild("Base/Item/"+"Item_Day8/Hot_icon").gameObject.SetActive(true);
			transform.FindChild("Base/Item/"+"Item_Day10/Hot_icon").gameObject.SetActive(true);
		}
		else
		{
			// Regular-table counterpart of the branch above; here the extra labels and hot icons
			// end up hidden.
			DayBonusTable.DayBonusInfo Info = ObjectManagerScript.DayBonusTableScript.GetBonusInfoCommon(1);
			
			if (Info != null)
			{
				transform.FindChild("Base/Bonus/Label_DayBonus").GetComponent<UILabel>().text = Info.Amount.ToString();
				
				if (Info.ItemType == CommonDefine.ItemTypeDef.GOLD) 
				{			
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.GOLD);
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (Info.ItemType == CommonDefine.ItemTypeDef.WATER)
				{
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(CommonDefine.ItemIconTypeDef.WATER);	
					transform.FindChild("Base/Bonus/Icon1").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			transform.FindChild("Base/bonusLabel/"+"Label_01").gameObject.SetActive(false);
			transform.FindChild("Base/bonusLabel/"+"Label_02").gameObject.SetActive(false);
			transform.FindChild("Base/Item/"+"Item_Day2/Hot_icon").gameObject.SetActive(false);
			transform.FindChild("Base/Item/"+"Item_Day4/Hot_icon").gameObject.SetActive(false);
			transform.FindChild("Base/Item/"+"Item_Day6/Hot_icon").gameObject.SetActive(false);
			transform.FindChild("Base/Item/"+"Item_Day8/Hot_icon").gameObject.SetActive(false);
			transform.FindChild("Base/Item/"+"Item_Day10/Hot_icon").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Resets all ten day slots and fills each with the reward for day i+1, read from
	/// GetFirstDayBonusInfo when GetDayBonusState is true and from GetBonusInfo otherwise. Every
	/// slot returns to the unclaimed look: Success and Check in hidden, grey caption set and yellow
	/// caption cleared.
	/// </summary>
	public void SetItemInfo()
	{
		if(DataManager.Instance().m_MyUserInfo.GetDayBonusState())
		{
			for (int i = 0; i < 10; i++)
			{
				UI_Item[i] = transform.FindChild("Base/Item/"+"Item_Day" + (i+1).ToString()).gameObject;
				UI_Label[i] = transform.FindChild("Base/Item/"+"Label_Day" + (i+1).ToString()).gameObject;
				
				UI_Item[i].transform.FindChild("Success").gameObject.SetActive(false);
				UI_Label[i].transform.FindChild("Label_Grey").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText (25114, 0, new string[] {(i+1).ToString()});
				UI_Label[i].transform.FindChild("Label_Yellow").gameObject.GetComponent<UILabel>().text = string.Empty;
				
				DayBonusTable.DayBonusInfo Info = ObjectManagerScript.DayBonusTableScript.GetFirstDayBonusInfo(i+1);
				
				// A missing table entry leaves both the icon and the count label untouched for
				// that day.
				if (Info != null)
				{
					// For gold and water, the icon code comes from the reward amount through the
					// common UI helper; weapon boxes, equipment and hearts each use one fixed icon
					// code. Any other item type keeps the previous sprite but still gets the count
					// label.
					if (Info.ItemType == CommonDefine.ItemTypeDef.GOLD) 
					{		
						int Code = CommonDefine.ItemIconTypeDef.NONE;
						Code = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(Info.Amount);
					
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.WATER)
					{
						int Code = CommonDefine.ItemIconTypeDef.NONE;
						Code = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(Info.Amount);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)			
					{
						int Code = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;					
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT)
					{
						int Code = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.HEART)
					{
						int Code = CommonDefine.ItemIconTypeDef.HEART_MID01;
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();										
					}

					UI_Item[i].transform.FindChild("Label_Count").GetComponent<UILabel>().text = Info.Amount.ToString();
				}		
				UI_Item[i].transform.FindChild ("Check in").gameObject.SetActive(false);
			}
		}
		else
		{
			for (int i = 0; i < 10; i++)
			{
				UI_Item[i] = transform.FindChild("Base/Item/"+"Item_Day" + (i+1).ToString()).gameObject;
				UI_Label[i] = transform.FindChild("Base/Item/"+"Label_Day" + (i+1).ToString()).gameObject;
				
				UI_Item[i].transform.FindChild("Success").gameObject.SetActive(false);
				UI_Label[i].transform.FindChild("Label_Grey").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText (25114, 0, new string[] {(i+1).ToString()});
				UI_Label[i].transform.FindChild("Label_Yellow").gameObject.GetComponent<UILabel>().text = string.Empty;
				
				// Same per-type icon choice as the loop above, but fed by the regular table
				// lookup.
				DayBonusTable.DayBonusInfo Info = ObjectManagerScript.DayBonusTableScript.GetBonusInfo(i+1);
				
				if (Info != null)
				{
					if (Info.ItemType == CommonDefine.ItemTypeDef.GOLD) 
					{		
						int Code = CommonDefine.ItemIconTypeDef.NONE;
						Code = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(Info.Amount);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.WATER)
					{
						int Code = CommonDefine.ItemIconTypeDef.NONE;
						Code = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(Info.Amount);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);
						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.WEAPON_BOX)			
					{
						int Code = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;					
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.EQUIPMENT)
					{
						int Code = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
					}
					else if (Info.ItemType == CommonDefine.ItemTypeDef.HEART)
					{
						int Code = CommonDefine.ItemIconTypeDef.HEART_MID01;
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().spriteName 
							= ObjectManagerScript.ProductTableScript.GetItemIconInfo(Code);						
						UI_Item[i].transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();										
					}

					UI_Item[i].transform.FindChild("Label_Count").GetComponent<UILabel>().text = Info.Amount.ToString();
				}		
				UI_Item[i].transform.FindChild ("Check in").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Marks days 1 through the absolute value of m_DayLoginCount as claimed: the Check in stamp
	/// and Success mark appear, the dark overlay sprite is hidden, and the caption moves from the
	/// grey label to the yellow one. For a count of 3, slots 0, 1 and 2 are marked and only slot 2
	/// (day 3) gets the delayed stamp animation. A count of 0 marks nothing and starts no
	/// animation, and -3 is handled like 3.
	/// </summary>
	private void SetCurrentState()
	{
		MyRewardInfo.DayLoginBonus Info = DataManager.Instance().m_MyRewardInfo.GetDayLoginBonusInfo();

        int CurrIndex = Mathf.Abs(Info.m_DayLoginCount);
        for (int i = 0; i < CurrIndex; ++i)
		{
			UI_Item[i].transform.FindChild ("Check in").gameObject.SetActive(true);
			UI_Item[i].transform.FindChild ("SlicedSprite (BASE BLACK-10x10)").gameObject.SetActive(false);
			UI_Item[i].transform.FindChild ("Success").gameObject.SetActive(true);
			
			UI_Label[i].transform.FindChild("Label_Grey").gameObject.GetComponent<UILabel>().text = string.Empty;
			UI_Label[i].transform.FindChild("Label_Yellow").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText (25114, 0, new string[] {(i+1).ToString()});

            if (i == CurrIndex - 1)
			{
				StartCoroutine(Show(i));
			}
		}
		// Runs whether or not any day was marked, after the display has been updated from the
		// reward info.
		DataManager.Instance().m_MyRewardInfo.CheckDayLoginBonusComplete();
	}

	/// <summary>
	/// Waits half a second, then enables the stamp tween that Awake disabled, sets it to 0.2
	/// seconds, rewinds it and plays it forward, so the newest day's stamp pops in after the popup
	/// appears.
	/// </summary>
	public IEnumerator Show(int i)
	{
		yield return new WaitForSeconds(0.5f);
		UI_Item[i].transform.FindChild ("Check in").GetComponent<TweenScale>().enabled = true;
		UI_Item[i].transform.FindChild ("Check in").GetComponent<TweenScale>().duration = 0.2f;
		UI_Item[i].transform.FindChild ("Check in").GetComponent<TweenScale>().ResetToBeginning();
		UI_Item[i].transform.FindChild ("Check in").GetComponent<TweenScale>().PlayForward();
	}

	/// <summary>
	/// On_Close and On_Yes behave the same: a click sound, then ClosePopup.
	/// </summary>
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup ();
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup ();
	}

	/// <summary>
	/// Closes this popup first, then opens at most one follow-up, taking the first check that
	/// returns a positive value in this order: comeback user event, free VIP info with the current
	/// boost type, VIP reward, survival round unlock notice. When none is positive, nothing further
	/// opens.
	/// </summary>
	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, true);
			
		if (DataManager.Instance().m_ServiceInfo.IsComebackUserEventApply() > 0)
		{
			m_PopupManger.Open_ComebackUserEvent();
		}
		else if (DataManager.Instance().m_ServiceInfo.GetVIPFreeApply() > 0)
		{
			m_PopupManger.Open_PopVIPInfo(0, DataManager.Instance().m_ServiceInfo.GetVIPBoostType());
		}
		else if (DataManager.Instance().m_ServiceInfo.GetVIPRewardCount() > 0)
		{
			m_PopupManger.Open_PopVIPReward(0);
		}
		else if(DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice() > 0)
		{
			m_PopupManger.Open_PopMissionToSurvival(1, 0, null);
		}
	}

	public override void Process_Packet (RecvPacket packet)
	{

	}
}
