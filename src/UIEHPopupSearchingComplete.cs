/*
 * Shows the result popup after a dog search finishes, filling in the region title, the rewarded
 * dog's name, level and sprite, and one or two reward items from the shared search data. Open
 * starts LoadUI, which resets the per-open flags and calls SetInfo; SetInfo may start the
 * ShowAddExp coroutine to animate the experience gain. While that animation runs (m_ShowEffect) or
 * a level-cap warning is pending (m_DefaultLvFull), the close, yes and restart handlers do
 * nothing. On_Restart closes the popup and sends a new search request for the same region and dog,
 * with m_Request blocking repeat sends until the loading popup's callback resets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupSearchingComplete : UIEventHandler
{
	private int				m_Type = 0;
	/// <summary>
	/// Used both for the region table lookup in SetInfo and as the region number for the
	/// search-info lookup and restart request in On_Restart.
	/// </summary>
	private int				m_RegionIndex = 0;
	/// <summary>
	/// Set when a restart request is sent; SetRequestComplete, passed as the wait-loading callback,
	/// overwrites it with the flag it receives.
	/// </summary>
	private bool			m_Request = false;
	
	/// <summary>
	/// True while ShowAddExp is animating; input handlers ignore clicks until it clears.
	/// </summary>
	private bool			m_ShowEffect = false;
	
	/// <summary>
	/// True when the dog reached the default level cap during this search; it holds input until
	/// ShowAddExp opens the warning popup and clears it.
	/// </summary>
	private bool			m_DefaultLvFull = false;

	protected override void Awake()
	{
		base.Awake();
	
		// Blanks every text and gauge so stale values from the prefab never show before SetInfo
		// fills them in.
		transform.Find("Base/Dogs/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Dogs/Level").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Dogs/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Dogs/Exp/Label_AddExp").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Dogs/Exp/Guage02").GetComponent<UISprite>().fillAmount = 0;
		transform.Find("Base/Dogs/Exp/Guage03").GetComponent<UISprite>().fillAmount = 0;
		
		transform.Find("Base/Reward/Label_Amount").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Reward/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
		
		transform.Find("Base/Reward2/Item1/Label_Amount").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Reward2/Item1/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Reward2/Item2/Label_Amount").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Reward2/Item2/Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public override void Open()
	{
		StartCoroutine(LoadUI());	
	}
	
	IEnumerator LoadUI()
	{
		// LoadUI has no yield before SetInfo, so the whole setup runs inside the StartCoroutine
		// call in Open.
		if (m_LoadUI == false)
			m_LoadUI = true;
		
		// Flags are reset on every open because the same popup object is reused after ClosePopup
		// deactivates it.
		m_Request = false;
		
		m_DefaultLvFull = false;
		
		SetInfo();
		
		yield break;
	}
	
	public override void Close()
	{
	}
	
	public override void SetOpenDepth(int CurrentDepth)
	{
		// Puts this popup's panel at the depth the caller passes in, which decides where it draws
		// among other panels.
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		// Clicks are still acknowledged with a sound but ignored while the exp animation runs or
		// the level-cap warning is pending.
		if (m_DefaultLvFull || m_ShowEffect)
			return;
	
		ClosePopup();
	}
	
	public void ClosePopup()
	{
		// Unregisters from the popup manager first, then hides the object.
		m_PopupManger.ClosePopup(this.gameObject, true, false);
		this.gameObject.SetActive(false);
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		if (m_DefaultLvFull || m_ShowEffect)
			return;
		
		ClosePopup();
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	public void SetRegionIndex(int Index)
	{
		m_RegionIndex = Index;
	}
	
	private void SetInfo()
	{
		SearchDogTable.DogRegionInfo RegionInfo = ObjectManagerScript.SearchDogTableScript.GetRegionInfoByIndex(m_RegionIndex);
		if (RegionInfo != null)
		{
			transform.Find("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25049, RegionInfo.RegionNo);
		}
		
		// The rewarded dog is looked up by the reward index kept in the search info; if it or its
		// table entry is missing, the dog and reward sections keep the blanks set in Awake.
		MyDogList.MYDogInfo MyDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(DataManager.Instance().m_MyDogSearchInfo.GetRewardDogIndex());
		if (MyDogInfo != null)
		{
			SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(MyDogInfo.DogSN);
			if (DogInfo != null)
			{
				transform.Find("Base/Dogs/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25143, DogInfo.DogSN);
				transform.Find("Base/Dogs/Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + MyDogInfo.GetDogLv().ToString();
				transform.Find("Base/Dogs/Dog").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
				transform.Find("Base/Dogs/Dog").GetComponent<UISprite>().MakePixelPerfect();
				
				int CurrentLv = MyDogInfo.GetDogLv();
				// Only a level that changed during this search and landed exactly on the default
				// cap counts as newly full; a dog already at the cap before the search does not
				// set the flag.
				if (CurrentLv != DataManager.Instance().m_MyDogSearchInfo.GetCurrentDogLv() && 
					CurrentLv == CommonDefine.MAX_Dog_Default_Lv)
				{	// 정해진 레벨까지 다 찼을경우 경고알림창 뿌린다.
					m_DefaultLvFull = true;
				}
				
				// The gain is animated only when the level before the search was under the cap;
				// otherwise the gauge is drawn full with the max text and no "+exp" label.
				if (DataManager.Instance().m_MyDogSearchInfo.GetCurrentDogLv() < CommonDefine.MAX_Dog_Default_Lv)
				{
					StartCoroutine(ShowAddExp());
				}
				else
				{
					transform.Find("Base/Dogs/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25144, 0);
					transform.Find("Base/Dogs/Exp/Guage02").GetComponent<UISprite>().fillAmount = 1.0f;
					transform.Find("Base/Dogs/Exp/Label_AddExp").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
				
				// One reward uses the single layout and two use the paired layout; any other count
				// leaves both groups as they were.
				if (DataManager.Instance().m_MyDogSearchInfo.GetRewardItemCount() == 1)
				{
					transform.Find("Base/Reward").gameObject.SetActive(true);
					transform.Find("Base/Reward2").gameObject.SetActive(false);
					
					SetItemInfo(transform.Find("Base/Reward").gameObject, 0);
				}
				else if (DataManager.Instance().m_MyDogSearchInfo.GetRewardItemCount() == 2)
				{
					transform.Find("Base/Reward").gameObject.SetActive(false);
					transform.Find("Base/Reward2").gameObject.SetActive(true);
					
					SetItemInfo(transform.Find("Base/Reward2/Item1").gameObject, 0);
					SetItemInfo(transform.Find("Base/Reward2/Item2").gameObject, 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Fills one reward slot from reward info 0 or 1; any other index keeps type 0, count 0 and an
	/// empty name.
	/// </summary>
	private void SetItemInfo(GameObject obj, int index)
	{
		int			type = 0;
		int			subType = 0;
		int			count = 0;
		string		name = string.Empty;
		
		bool		isSpecialIcon = false;
		
		if (index == 0)
			DataManager.Instance().m_MyDogSearchInfo.GetRewardItemInfo(out type, out subType, out count, out name);
		else if (index == 1)
			DataManager.Instance().m_MyDogSearchInfo.GetRewardItemInfo2(out type, out subType, out count, out name);
		
		if (type == CommonDefine.ItemTypeDef.INGAME_ITEM)
		{
			// In-game items take their icon from the product list; every other type picks an icon
			// type below and resolves it through the product table.
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(type, subType);
			if (ProductInfo != null)
			{
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			int icon = CommonDefine.ItemIconTypeDef.NONE;
			if (type == CommonDefine.ItemTypeDef.GOLD)
			{
				icon = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(count);
			}
			else if (type == CommonDefine.ItemTypeDef.WATER)
			{
				icon = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(count);
			}
			else if (type == CommonDefine.ItemTypeDef.WEAPON)
			{
				icon = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}
			else if (type == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				icon = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}
			else if (type == CommonDefine.ItemTypeDef.FRIEND_POINT)
			{
				icon = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
			}
			else if (type == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT || 
						type == CommonDefine.ItemTypeDef.EQUIPMENT || type == CommonDefine.ItemTypeDef.EQUIPMENT_BOX)
			{
				icon = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
			}
			else if (type == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX)
			{
				icon = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}
			else if (type == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
			{
				icon = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;
			}
			else if (type == CommonDefine.ItemTypeDef.RANDOM_BOX_HEART)
			{
				icon = CommonDefine.ItemIconTypeDef.HEART_MID01;
			}
			else if (type == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
			{
				// subType is shifted down by one before the cast to the material enum; the table's
				// material name replaces the reward name.
				string spriteName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)(subType-1)).spriteName;
				name = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)(subType-1)).Name;
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = spriteName;
				// Table sprites get a fixed 76 by 76 size instead of MakePixelPerfect, and
				// isSpecialIcon skips the generic icon step.
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().width = 76;
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().height = 76;
				
				isSpecialIcon = true;
			}
			else if (type == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT)
			{
				// If no ability description is found, isSpecialIcon stays false and the generic
				// icon lookup runs with icon still NONE.
				GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(subType);
				if (AbilityDesc != null)
				{
					name = AbilityDesc.Name;
					obj.transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = AbilityDesc.spriteName;
					obj.transform.FindChild("Item/Item").GetComponent<UISprite>().width = 76;
					obj.transform.FindChild("Item/Item").GetComponent<UISprite>().height = 76;
					isSpecialIcon = true;
				}
			}
			
			if (!isSpecialIcon)
			{
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(icon);
				obj.transform.FindChild("Item/Item").GetComponent<UISprite>().MakePixelPerfect();

			}
		}
		
		obj.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = name;
		obj.transform.FindChild("Label_Amount").gameObject.GetComponent<UILabel>().text = count.ToString();
	}
	
	private void On_Restart()
	{
		if (m_Request)
			return;
	
		if (m_DefaultLvFull || m_ShowEffect)
			return;
		
		// A restart goes ahead only when search info exists for this region; otherwise the click
		// does nothing.
		MyDogSearchInfo.DogSearchInfo SearchInfo = DataManager.Instance().m_MyDogSearchInfo.GetSearchInfoByRegionNo(m_RegionIndex);
		if (SearchInfo != null)
		{
			// The popup closes before m_Request is set; the flag still blocks repeats because this
			// instance's field stays set until the callback runs.
			ClosePopup();
			
			m_Request = true;
			
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)UIEHPopupWaitLoading.EWaitLoadingCloseType.Searching, true, SetRequestComplete);
			
			// The new search reuses the same region and the same rewarded dog index.
			CSDataProcessor.Instance().RequestDogSearchStart(m_RegionIndex, DataManager.Instance().m_MyDogSearchInfo.GetRewardDogIndex());
		}
	}
	
	
	
	public void SetRequestComplete(bool flag)
	{
		m_Request = flag;
	}
	
	private IEnumerator ShowAddExp()
	{
		m_ShowEffect = true;
		
		MyDogList.MYDogInfo MyDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(DataManager.Instance().m_MyDogSearchInfo.GetRewardDogIndex());
		if (MyDogInfo != null)
		{
			SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(MyDogInfo.DogSN);
			if (DogInfo != null)
			{
				int PrevLv = DataManager.Instance().m_MyDogSearchInfo.GetCurrentDogLv();
				int PrevExp = DataManager.Instance().m_MyDogSearchInfo.GetCurrentDogExp();
				
				int AddExp = DataManager.Instance().m_MyDogSearchInfo.GetDogAddExp();
				if (AddExp > 0)
				{
					transform.Find("Base/Dogs/Exp/Label_AddExp").gameObject.GetComponent<UILabel>().text = "+" + AddExp.ToString();
			
					// MinExp and MaxExp bound the current level, so the label and gauge show
					// progress inside that level and not total experience.
					float MinExp = ObjectManagerScript.SearchDogTableScript.GetMinExp(MyDogInfo.Grade, PrevLv);
					float MaxExp = ObjectManagerScript.SearchDogTableScript.GetMaxExp(MyDogInfo.Grade, PrevLv);
				
					float CurrentExp = PrevExp;
					string ExpStr = ((int)(CurrentExp - MinExp)).ToString() + "/" + ((int)(MaxExp - MinExp)).ToString();
					float ExpGuage = (CurrentExp - MinExp) / (MaxExp - MinExp);
				
					transform.Find("Base/Dogs/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = ExpStr;
					transform.Find("Base/Dogs/Exp/Guage02").GetComponent<UISprite>().fillAmount = ExpGuage;
					transform.Find("Base/Dogs/Exp/Guage03").GetComponent<UISprite>().fillAmount = 0;
				
					int RemainExp = AddExp;
				
					float showTime = 0.5f;
					// The step is sized so the count-up takes roughly showTime seconds at one step
					// per 1/60 second. For AddExp 100 the divisor is 30, giving 3 per step and
					// about 34 steps; for AddExp 20 the result truncates to 0 and is raised to 1,
					// giving 20 steps.
					int AddNum = (int)(AddExp / (60 * showTime));
					if (AddNum == 0)
						AddNum = 1;
				
					// The score sound is played looping and is stopped after the loop, whichever
					// way the loop ends.
					ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_score, true);
					
					yield return new WaitForSeconds(0.016667f);
				
					while(true)
					{
						if (RemainExp <= 0)
							break;
		
						// Crossing MaxExp raises the level and reloads the bounds, so the gauge
						// restarts from the new level's minimum.
						if (CurrentExp >= MaxExp)
						{	// 레벨업
							PrevLv++;
							
							MinExp = ObjectManagerScript.SearchDogTableScript.GetMinExp(MyDogInfo.Grade, PrevLv);
							MaxExp = ObjectManagerScript.SearchDogTableScript.GetMaxExp(MyDogInfo.Grade, PrevLv);
						}

						// Reaching the default cap ends the count-up early, with the max text and
						// a full gauge, even if experience remains.
						if (PrevLv == CommonDefine.MAX_Dog_Default_Lv)
						{	// 정해진 레벨까지 다 찼을경우 루프 빠져나간다.
							transform.Find("Base/Dogs/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25144, 0);
							transform.Find("Base/Dogs/Exp/Guage02").GetComponent<UISprite>().fillAmount = 1.0f;
														
							break;
						}
						
						RemainExp -= AddNum;
						CurrentExp += AddNum;
			
						ExpStr = ((int)(CurrentExp - MinExp)).ToString() + "/" + ((int)(MaxExp - MinExp)).ToString();
						ExpGuage = (CurrentExp - MinExp) / (MaxExp - MinExp);
						
						// Only the upper end is clamped, because the last step can pass MaxExp
						// before the next pass does the level-up.
						if (ExpGuage > 1)
							ExpGuage = 1;

						transform.Find("Base/Dogs/Exp/Label_Exp").gameObject.GetComponent<UILabel>().text = ExpStr;
						transform.Find("Base/Dogs/Exp/Guage02").GetComponent<UISprite>().fillAmount = ExpGuage;
					
						yield return new WaitForSeconds(0.016667f);
					}
					
					ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_score);
					
					// The level-cap warning opens only after the animation ends; clearing the flag
					// here lets the close and yes buttons work again.
					if (m_DefaultLvFull)
					{	// 정해진 레벨까지 다 찼을경우 경고알림창 뿌린다.
						ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode.UI_LVFULL, DataManager.Instance().m_MyDogSearchInfo.GetRewardDogIndex());
						
						m_DefaultLvFull = false;
					}
				}
			}
		}
		// Cleared on every path, including no dog, no table entry or zero gain, so input is never
		// left blocked by this flag.
		m_ShowEffect = false;
		
		yield break;
	}
}
