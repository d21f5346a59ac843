/*
 * Drives a stash popup that lists owned weapon items across three tabs: upgrade materials, special
 * ability materials split into three grade sub-tabs, and Portion items. Awake caches child objects
 * once, and Open initializes the three UIGunMaterialList components, resets to the upgrade tab and
 * clears its new flag. Each tab handler plays a click sound and calls ChangeNew to clear the flags
 * of the tab being left. It then updates the tab visuals and calls Refresh, which hides all list
 * items and rebuilds the active list. m_TabIndex and m_TabIndex2 are the shared state that
 * SetGunMaterialList, ShowToolTip and ChangeNew all branch on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEHPopupGunMaterial : UIEventHandler
{
	public GameObject MaterialList;
	public GameObject AbilityList;
	public GameObject PortionList;
	
	private GameObject MaterialBase;
	private GameObject AbilityBase;
	private GameObject PortionBase;
	private GameObject MaterialEmpty;
	private GameObject AbilityEmpty;
	private GameObject PortionEmpty;
	
	private GameObject Tooltip;
	private GameObject TooltipTitle;
	private GameObject TooltipText1;
	private GameObject TooltipText2;
	
	private GameObject TabMaterialSel;
	private GameObject TabMaterialSelLabel;
	private GameObject TabMaterialUnsel;
	private GameObject TabMaterialUnselLabel;
	
	private GameObject TabAbilitySel;
	private GameObject TabAbilitySelLabel;
	private GameObject TabAbilityUnsel;
	private GameObject TabAbilityUnselLabel;
	
	private GameObject TabPortionSel;
	private GameObject TabPortionSelLabel;
	private GameObject TabPortionUnsel;
	private GameObject TabPortionUnselLabel;
	
	private GameObject AbilityTab1;
	private GameObject AbilityTab2;
	private GameObject AbilityTab3;
	private GameObject AbilityCombine;
	
	private GameObject TutorialMark;

    private GameObject NewMaterial;
    private GameObject NewAbility;
    private GameObject NewPortion;

	
	/// <summary>
	/// Only 0, 1 and 3 are ever assigned. Adding a tab needs a matching branch in
	/// SetGunMaterialList, ShowToolTip and ChangeNew.
	/// </summary>
	private int m_TabIndex = 0; // 0: Upgrade, 1: Special ability, 3: Portion
	/// <summary>
	/// Selects the grade sub-tab: 0, 1 and 2 keep abilities whose quality is 2, 3 and 4
	/// respectively.
	/// </summary>
	private int m_TabIndex2 = 0; // 특수능 등급
	
	/// <summary>
	/// Scratch list of item indices for the active tab. It is cleared and refilled on every rebuild
	/// and passed item by item to the list component.
	/// </summary>
	private List<int> m_GunMaterialList = new List<int>();	
	
	/// <summary>
	/// All lookups run once here. If a listed child is renamed or moved in the prefab, Find returns
	/// null and the .gameObject access throws.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		MaterialBase = transform.Find("Base/power_parts").gameObject;
		AbilityBase = transform.Find("Base/ability").gameObject;
		PortionBase = transform.Find("Base/Portion").gameObject;
		
		MaterialEmpty = MaterialBase.transform.Find("Base_main/Empty_Labels").gameObject;
		AbilityEmpty = AbilityBase.transform.Find("Base_main/Empty_Labels").gameObject;
		PortionEmpty = PortionBase.transform.Find("Base_main/Empty_Labels").gameObject;
		
		Tooltip = transform.Find("Base/ToolTip").gameObject;
		TooltipTitle = transform.Find("Base/ToolTip/TitleText1").gameObject;
		TooltipText1 = transform.Find("Base/ToolTip/Text").gameObject;
		TooltipText2 = transform.Find("Base/ToolTip/TitleText2").gameObject;
		
		TabMaterialSel = transform.Find("Base/side_tab/Tab_power/selected").gameObject;
		TabMaterialSelLabel = transform.Find("Base/side_tab/Tab_power/Label_selected").gameObject;
		TabMaterialUnsel = transform.Find("Base/side_tab/Tab_power/Unselected").gameObject;
		TabMaterialUnselLabel = transform.Find("Base/side_tab/Tab_power/Label_Unselected").gameObject;
		
		TabAbilitySel = transform.Find("Base/side_tab/Tab_Abil/selected").gameObject;
		TabAbilitySelLabel = transform.Find("Base/side_tab/Tab_Abil/Label_selected").gameObject;
		TabAbilityUnsel = transform.Find("Base/side_tab/Tab_Abil/Unselected").gameObject;
		TabAbilityUnselLabel = transform.Find("Base/side_tab/Tab_Abil/Label_Unselected").gameObject;
		
		TabPortionSel = transform.Find("Base/side_tab/Tab_Upper/selected").gameObject;
		TabPortionSelLabel = transform.Find("Base/side_tab/Tab_Upper/Label_selected").gameObject;
		TabPortionUnsel = transform.Find("Base/side_tab/Tab_Upper/Unselected").gameObject;
		TabPortionUnselLabel = transform.Find("Base/side_tab/Tab_Upper/Label_Unselected").gameObject;
		
		AbilityTab1 = transform.Find("Base/ability/Tab Button/Button01/Selected").gameObject;
		AbilityTab2 = transform.Find("Base/ability/Tab Button/Button02/Selected").gameObject;
		AbilityTab3 = transform.Find("Base/ability/Tab Button/Button03/Selected").gameObject;
		AbilityCombine = transform.Find("Base/Button/Tab_combine").gameObject;
		
		TutorialMark = transform.Find("tutorial_mark").gameObject;

        NewMaterial = transform.Find("Base/side_tab/Tab_power/New").gameObject;
        NewAbility = transform.Find("Base/side_tab/Tab_Abil/New").gameObject;
        NewPortion = transform.Find("Base/side_tab/Tab_Upper/New").gameObject;
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public override void Open()
	{
		Tooltip.SetActive(false);
		MaterialList.GetComponent<UIGunMaterialList>().Initialize();
		AbilityList.GetComponent<UIGunMaterialList>().Initialize();
		PortionList.GetComponent<UIGunMaterialList>().Initialize();
		
		SetUpgrade();
		
		SetComposeTutorialMark();

        // Opening always lands on the upgrade tab, so its new flag is cleared before SetNewAlarm
        // refreshes the three tab badges.
        m_DataManager.m_ServiceInfo.SetStashNew(0, false);
        SetNewAlarm();
	}
	
	/// <summary>
	/// Puts the lists one depth above the popup panel and the tooltip above the lists, so the
	/// tooltip draws over list items.
	/// </summary>
	public override void SetOpenDepth(int CurrentDepth)
	{
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		MaterialList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		AbilityList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		PortionList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
		Tooltip.GetComponent<UIPanel>().depth = CurrentDepth + 2;
	}

	public void On_Close()
    {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		// Clears the new flags of whichever tab is showing before the popup closes.
		ChangeNew();
		ClosePopup();
	}
	
	private void ClosePopup()
    {   
        m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

    /// <summary>
    /// Each badge mirrors its stash flag: index 0 for materials, 1 for abilities and 2 for the
    /// Portion tab, whose m_TabIndex is 3.
    /// </summary>
    public void SetNewAlarm()
    {
        if(DataManager.Instance().m_ServiceInfo.GetStashNew(0))
        {
            NewMaterial.SetActive(true);
        }
        else
        {
            NewMaterial.SetActive(false);
        }

        if(DataManager.Instance().m_ServiceInfo.GetStashNew(1))
        {
            NewAbility.SetActive(true);
        }
        else
        {
            NewAbility.SetActive(false);
        }

        if(DataManager.Instance().m_ServiceInfo.GetStashNew(2))
        {
            NewPortion.SetActive(true);
        }
        else
        {
            NewPortion.SetActive(false);
        }
    }
	
	private void SetGunMaterialList()
	{
		m_GunMaterialList.Clear();
		
		// Keeps material types 0 to 8 that have a positive owned count. Example: owning only types
		// 2 and 5 gives the list [2, 5], so Init(2, 0) is followed by SetItem(2), SetItem(5) and
		// End, and the empty label is hidden.
		if(m_TabIndex == 0)
		{
			MaterialBase.SetActive(true);
			AbilityBase.SetActive(false);
			PortionBase.SetActive(false);
			
			int MaterialCount = 9;
			
			for(int i = 0; i < MaterialCount; ++i)
			{
				CommonDefine.EWeaponMaterialType MaterialType
					= (CommonDefine.EWeaponMaterialType)i;
				
				int count = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(MaterialType);
				
				if(count > 0)
				{
					m_GunMaterialList.Add(i);	
				}
			}
						
			MaterialCount = m_GunMaterialList.Count;
			
			// Init comes before the SetItem calls and End after them. The count passed to Init is
			// the filtered count, not 9.
			MaterialList.GetComponent<UIGunMaterialList>().Init(MaterialCount, m_TabIndex);
			
			for(int i = 0; i < MaterialCount; ++i)
			{
				MaterialList.GetComponent<UIGunMaterialList>().SetItem(m_GunMaterialList[i]);
			}
			
			MaterialList.GetComponent<UIGunMaterialList>().End();
			
			if(MaterialCount > 0)
			{
				MaterialEmpty.SetActive(false);
			}
			else
			{
				MaterialEmpty.SetActive(true);
			}			
		}
		else if(m_TabIndex == 1)
		{
			MaterialBase.SetActive(false);
			AbilityBase.SetActive(true);
			PortionBase.SetActive(false);
			
			int NormalAbilityCount = 17;
			
			// k is the tier and i+1 the ability. Abilities 1, 14 and 17 are skipped, leaving 14
			// per tier and at most 42 candidates. Each is encoded as 100*k + ability; for example,
			// tier 2 with ability 5 gives 205, which ShowToolTip splits back apart.
			for(int k = 1; k <= 3; ++k)
			{
				for(int i = 0; i < NormalAbilityCount; ++i)
				{
					int ability = i + 1;
				
					if((ability != 14) && (ability != 17) && (ability != 1))
					{
						int MaterialIndex = 100*k+(i+1);
						
						EWeaponAbility emp 
							= MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(MaterialIndex);
						
						int AbilityGrade 
							= DataManager.Instance().m_ServiceInfo.GetQualityByAbility(emp, EWeaponAbility.E_None);
						
						// An ability is kept only when its quality matches the selected sub-tab
						// and its owned count for that tier is positive.
						if( (m_TabIndex2 == 0 && AbilityGrade == 2) 
						|| (m_TabIndex2 == 1 && AbilityGrade == 3) 
						|| (m_TabIndex2 == 2 && AbilityGrade == 4) )
						{
							int count = DataManager.Instance().m_MyWeaponList.
							GetAbilityMaterialCount((EWeaponAbility)(i+1),k);
							if(count > 0)
							{
								m_GunMaterialList.Add(MaterialIndex);	
							}
						}
					}		
				}
			}
						
			NormalAbilityCount = m_GunMaterialList.Count;
			
			AbilityList.GetComponent<UIGunMaterialList>().Init(NormalAbilityCount, m_TabIndex);
			
			for(int i = 0; i < NormalAbilityCount; ++i)
			{
				AbilityList.GetComponent<UIGunMaterialList>().SetItem(m_GunMaterialList[i]);
			}
			
			AbilityList.GetComponent<UIGunMaterialList>().End();
			
			if(NormalAbilityCount > 0)
			{
				AbilityEmpty.SetActive(false);
			}
			else
			{
				AbilityEmpty.SetActive(true);
			}	
		}
		else if(m_TabIndex == 3)
		{
			MaterialBase.SetActive(false);
			AbilityBase.SetActive(false);
			PortionBase.SetActive(true);
			
			int PortionCount = 4;
			
			for(int i = 0; i < PortionCount; ++i)
			{
				// Portion types are enum values 1 to 4, but the stored index is i, from 0 to 3.
				// ShowToolTip adds that index to 5232, so type 1 gives key 5232.
				CommonDefine.EWeaponAwakenType PortionType
					= (CommonDefine.EWeaponAwakenType)(i+1);
				
				int count = DataManager.Instance().m_ServiceInfo.GetWeaponAwakenPosion(PortionType);
				
				if(count > 0)
				{
					m_GunMaterialList.Add(i);	
				}
			}
						
			PortionCount = m_GunMaterialList.Count;
			
			PortionList.GetComponent<UIGunMaterialList>().Init(PortionCount, m_TabIndex);
			
			for(int i = 0; i < PortionCount; ++i)
			{
				PortionList.GetComponent<UIGunMaterialList>().SetItem(m_GunMaterialList[i]);
			}
			
			PortionList.GetComponent<UIGunMaterialList>().End();
			
			if(PortionCount > 0)
			{
				PortionEmpty.SetActive(false);
			}
			else
			{
				PortionEmpty.SetActive(true);
			}	
		}
	}
	
	/// <summary>
	/// Hides the items of all three lists, not only the active one, so items from a previously
	/// viewed tab cannot stay on screen.
	/// </summary>
	public void Refresh()
	{
		MaterialList.GetComponent<UIGunMaterialList>().HideAll();
		AbilityList.GetComponent<UIGunMaterialList>().HideAll();
		PortionList.GetComponent<UIGunMaterialList>().HideAll();
		SetGunMaterialList();
	}
	
	/// <summary>
	/// With Enable false the tooltip is only hidden, and its texts are rewritten only when it is
	/// shown. An m_TabIndex other than 0, 1 or 3 leaves the tooltip untouched.
	/// </summary>
	public void ShowToolTip(bool Enable, int MaterialIndex)
	{
		if (m_TabIndex == 0)
		{
			Tooltip.SetActive(Enable);
			//강화재료
			if(Enable)
			{
				TooltipTitle.SetActive(true);
				TooltipText1.SetActive(true);
				TooltipText2.SetActive(false);
				
				TooltipTitle.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2072);
			    // The localization call receives MaterialIndex+1, so material type 0 passes 1.
			    TooltipText1.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25108, MaterialIndex+1);
			}
		}
		else if(m_TabIndex == 1)
		{
			Tooltip.SetActive(Enable);
			//특수능
			if(Enable)
			{
				TooltipTitle.SetActive(false);
				TooltipText1.SetActive(false);
				TooltipText2.SetActive(true);
				
				// Splits the encoded index: 205 gives tier 2 and ability 5. The text key is then
				// the ability's table value plus (2-1)*17.
				int count = MaterialIndex/100;
				int ability = MaterialIndex%100;

				GunAbilityTable.AbilityDesc temp = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(ability);
				TooltipText2.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(12001, temp.Ability + (count-1)*17);
			}			
		}
		else if(m_TabIndex == 3)
		{
			Tooltip.SetActive(Enable);
			if(Enable)
			{
				TooltipTitle.SetActive(false);
				TooltipText1.SetActive(false);
				TooltipText2.SetActive(true);
				
				TooltipText2.GetComponent<UILabel>().text 
					= LocalizationTable.GetLocalizationText(5232 + MaterialIndex, 0);
			}			
		}
	}
	
	/// <summary>
	/// Clears the new flags of the tab currently shown, then refreshes the badges. The handlers
	/// call it before switching, so the tab being left is marked as seen.
	/// </summary>
	private void ChangeNew()
	{
        if (m_TabIndex == 0)
        {
            m_DataManager.m_ServiceInfo.SetStashNew(0, false);
        }
        else if(m_TabIndex == 1)
        {
            // Walks 51 slots in three blocks of 17 and maps slot i to ability (i+1)%17. Slot 20
            // maps to ability 4, while slots 16, 33 and 50 map to 0. A slot is cleared when that
            // ability's grade equals m_TabIndex2+1.
            for (int i = 0; i < 51; ++i)
            {
                int emp = (i + 1) % 17;
                if (m_DataManager.m_ServiceInfo.GetAbilityGrade((EWeaponAbility)emp) == m_TabIndex2 + 1)
                {
                    m_DataManager.m_ServiceInfo.SetStashNew(1, false, i);
                }
            }
        }
        else if(m_TabIndex == 3)
        {
            m_DataManager.m_ServiceInfo.SetStashNew(2, false);
        }

        SetNewAlarm();
	}
	
	
	
	
	private void On_TabUpgrade()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ChangeNew();
		SetUpgrade();
	}
	
	private void SetUpgrade()
	{
		// Set before Refresh, because SetGunMaterialList chooses which list to rebuild from
		// m_TabIndex.
		m_TabIndex = 0;
		
		TabMaterialSel.SetActive(true);
		TabMaterialSelLabel.SetActive(true);
		TabMaterialUnsel.SetActive(false);
		TabMaterialUnselLabel.SetActive(false);
		
		TabAbilitySel.SetActive(false);
		TabAbilitySelLabel.SetActive(false);
		TabAbilityUnsel.SetActive(true);
		TabAbilityUnselLabel.SetActive(true);

        TabPortionSel.SetActive(false);
        TabPortionSelLabel.SetActive(false);
        TabPortionUnsel.SetActive(true);
        TabPortionUnselLabel.SetActive(true);
		
		AbilityCombine.SetActive(false);
		
		Refresh();
	}
	
	private void On_TabAbility()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ChangeNew();
		SetAbility();
	}
	
	/// <summary>
	/// Entering the ability tab always resets to the first grade sub-tab through SetAbility1, which
	/// also does the Refresh. The combine button is shown only on this tab.
	/// </summary>
	private void SetAbility()
	{
		m_TabIndex = 1;
		
		TabMaterialSel.SetActive(false);
		TabMaterialSelLabel.SetActive(false);
		TabMaterialUnsel.SetActive(true);
		TabMaterialUnselLabel.SetActive(true);
		
		TabAbilitySel.SetActive(true);
		TabAbilitySelLabel.SetActive(true);
		TabAbilityUnsel.SetActive(false);
		TabAbilityUnselLabel.SetActive(false);

        TabPortionSel.SetActive(false);
        TabPortionSelLabel.SetActive(false);
        TabPortionUnsel.SetActive(true);
        TabPortionUnselLabel.SetActive(true);
		
		AbilityCombine.SetActive(true);
		
		SetAbility1();
	}

    private void On_TabPortion()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ChangeNew();
        SetPortion();
    }

    private void SetPortion()
    {
        m_TabIndex = 3;

        TabMaterialSel.SetActive(false);
        TabMaterialSelLabel.SetActive(false);
        TabMaterialUnsel.SetActive(true);
        TabMaterialUnselLabel.SetActive(true);

        TabAbilitySel.SetActive(false);
        TabAbilitySelLabel.gameObject.SetActive(false);
        TabAbilityUnsel.SetActive(true);
        TabAbilityUnselLabel.SetActive(true);

        TabPortionSel.SetActive(true);
        TabPortionSelLabel.SetActive(true);
        TabPortionUnsel.SetActive(false);
        TabPortionUnselLabel.SetActive(false);

        AbilityCombine.SetActive(false);

        Refresh();
    }
	
	private void On_Tab1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ChangeNew();
		SetAbility1();
	}
	private void SetAbility1()
	{
		m_TabIndex2 = 0;
		
		AbilityTab1.SetActive(true);
		AbilityTab2.SetActive(false);
		AbilityTab3.SetActive(false);
		
		Refresh();
	}
	
	private void On_Tab2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ChangeNew();
		SetAbility2();
	}
	private void SetAbility2()
	{
		m_TabIndex2 = 1;
		
		AbilityTab1.SetActive(false);
		AbilityTab2.SetActive(true);
		AbilityTab3.SetActive(false);
		
		Refresh();
	}
	
	private void On_Tab3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ChangeNew();
		SetAbility3();
	}
	private void SetAbility3()
	{
		m_TabIndex2 = 2;
		
		AbilityTab1.SetActive(false);
		AbilityTab2.SetActive(false);
		AbilityTab3.SetActive(true);
		Refresh();
	}
	
	/// <summary>
	/// Opens the combine popup through the popup manager and leaves this popup open.
	/// </summary>
	public void On_SpecialAbilityCombine()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.Open_SpecialAbilityCombine();
	}
	
	/// <summary>
	/// Hides the tutorial mark on every call, with no condition.
	/// </summary>
	public void SetComposeTutorialMark()
	{
		TutorialMark.SetActive(false);
	}
}
