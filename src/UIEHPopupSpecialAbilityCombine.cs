/*
 * Runs a popup where the player puts three ability materials of one quality tier into slots and
 * asks the server to combine them for gold or water. Open creates fresh slot records, empties the
 * slots, may start the compose tutorial, lists the materials for tab 0, and shows the player's
 * gold, water and heart counts. RegisterSpecialAbility fills the first free slot, lights that
 * slot's connector lines and sets the cost once all three slots are filled. The release handlers
 * empty one slot and return its count to the list. The combine handlers check the slots and the
 * player's funds before sending a compose request. RefreshWindow resets the slots and rebuilds the
 * list for the current tab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIEHPopupSpecialAbilityCombine : UIEventHandler
{
	/// <summary>
	/// Holds the SpecialAbilityCombine_ItemList component that shows the candidate materials. It is
	/// driven by Init, SetItem and End, and RecoverySpecialAbilityCount is called on it when a slot
	/// is released.
	/// </summary>
	public GameObject m_SpecialAbilityList;
	private bool m_Request = false;

	//====================================== Texture ========================================
	public GameObject[] m_SpecialAbilitySlot;

	/// <summary>
	/// SetSpecialAbilityCombieItemList sets this value, and RefreshWindow uses it to rebuild the
	/// same tab.
	/// </summary>
	private int m_TabIndex;			// 0 : Rare, 1: Unique

    //====================================== Cost ========================================
    public GameObject m_Btn_Rare;
    public GameObject m_Btn_Unique;

    /// <summary>
    /// The two cost labels show m_CostTotalGold and m_CostTotalWater through SetCostText. The
    /// current labels show what the player holds.
    /// </summary>
    public GameObject m_CostGold_Obj;
    public GameObject m_CostWater_Obj;
    public GameObject m_CurrentGold_Obj;
    public GameObject m_CurrentWater_Obj;
    public GameObject m_CurrentHeart_Obj;

    /// <summary>
    /// Each entry is encoded as level*100 + ability number, so 204 is level 2, ability 4. The list
    /// is cleared and rebuilt on every tab change.
    /// </summary>
    List<int> m_GunMaterialList = new List<int>();

    /// <summary>
    /// Slot 0 lights both Left lines, slot 1 lights Center and slot 2 lights both Right lines.
    /// m_LastLine is lit only when all three slots are filled.
    /// </summary>
    GameObject m_LeftLine1 = null;
    GameObject m_LeftLine2 = null;
    GameObject m_RightLine1 = null;
    GameObject m_RightLine2 = null;
    GameObject m_CenterLine = null;
    GameObject m_LastLine = null;

    /// <summary>
    /// These totals stay at zero until the third slot is filled, then hold the price of one combine
    /// for the tab.
    /// </summary>
    int m_CostTotalGold = 0;
    int m_CostTotalWater = 0;

    /// <summary>
    /// Shown only when the rebuilt material list has no entries.
    /// </summary>
    GameObject EmptyLabel = null;

    /// <summary>
    /// Holds one record per slot. When a slot is empty, SetEmptySlotState sets m_TabIndex to -1 and
    /// m_IsMaterialIndex to 0. When a slot is filled, they hold the source tab and the level*100 +
    /// ability code.
    /// </summary>
    [System.Serializable]
    public class SpecialAbilitySlotInfo
    {
        public int m_TabIndex;
        public bool m_IsRegisteredSlot;
        public int m_IsMaterialIndex;
    }


    // 슬롯갯수만큼
    SpecialAbilitySlotInfo[] m_SpecialAbilitySlotInfoList = new SpecialAbilitySlotInfo[3];
    //=============================================================================================
    protected override void Awake()
    {
        base.Awake();

        // Each path must exist under this object, because Transform.Find returns null and
        // .gameObject would then throw.
        m_LeftLine1 = transform.Find("Base/Combine/slot/slot_lineGameObject/Left_01").gameObject;
        m_LeftLine2 = transform.Find("Base/Combine/slot/slot_lineGameObject/Left_02").gameObject;
        m_RightLine1 = transform.Find("Base/Combine/slot/slot_lineGameObject/Right_01").gameObject;
        m_RightLine2 = transform.Find("Base/Combine/slot/slot_lineGameObject/Right_02").gameObject;
        m_CenterLine = transform.Find("Base/Combine/slot/slot_lineGameObject/Center").gameObject;
        m_LastLine = transform.Find("Base/Combine/slot/slot_lineGameObject/last").gameObject;

        EmptyLabel = transform.Find("Base/ability/ItemList/Empty_Labels").gameObject;

        // The lines start hidden so that only lines of registered slots ever show.
        m_LeftLine1.SetActive(false);
        m_LeftLine2.SetActive(false);
        m_RightLine1.SetActive(false);
        m_RightLine2.SetActive(false);
        m_CenterLine.SetActive(false);
        m_LastLine.SetActive(false);
    }

    //=============================================================================================
    public override void Initialize()
    {
        base.Initialize();

        m_SpecialAbilityList.GetComponent<SpecialAbilityCombine_ItemList>().Initialize();
    }

	//=============================================================================================
	public override void Open() 
	{
		m_Request = false;

        // The array starts with null elements, so this allocation must come before
        // SetEmptySlotState, which reads every element. Reopening the popup therefore discards
        // earlier selections.
        for (int i =0; i< m_SpecialAbilitySlotInfoList.Length;i++ )
            m_SpecialAbilitySlotInfoList[i] = new SpecialAbilitySlotInfo();

        for ( int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
            m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot = false;

        SetEmptySlotState();

        // This needs a scene object named Game carrying NewTutorialManager. The tutorial starts at
        // step 0 whenever CheckTutorial reports false for ability compose.
        if (GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EAbilityCompose) == false)
        {
            GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EAbilityCompose, 0, false);
        }

        // The popup always opens on the Rare tab.
        SetSpecialAbilityCombieItemList(0);

        // 비용창
        m_CurrentGold_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetGamePoint().ToString();
        m_CurrentWater_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetGameCash().ToString();
        m_CurrentHeart_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetHeartBoxCount().ToString();
	}

    //=============================================================================================
    public override void SetOpenDepth(int CurrentDepth)
    {
        // The list panel is kept one level above the popup so that it draws on top.
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;

        m_SpecialAbilityList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
    }
	//=============================================================================================
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // On_Close and On_Yes do the same thing: a click sound, closing through the popup manager,
        // then deactivating.
        m_PopupManger.ClosePopup(this.gameObject, true);
		gameObject.SetActive(false);
	}

	//=============================================================================================
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_PopupManger.ClosePopup(this.gameObject, true);
		gameObject.SetActive(false);
	}

    //============================================================================================= RefreshWindow
    public void SetSpecialAbilityCombieItemList(int TabIndex)
    {
        m_TabIndex = TabIndex;

        // Any TabIndex other than 0 or 1 leaves both highlights unchanged. It also matches no
        // quality below, so the list comes out empty.
        if (TabIndex == 0)
        {
            m_Btn_Rare.transform.FindChild("Selected").gameObject.SetActive(true);
            m_Btn_Unique.transform.FindChild("Selected").gameObject.SetActive(false);
        }
        else if (TabIndex == 1)
        {
            m_Btn_Rare.transform.FindChild("Selected").gameObject.SetActive(false);
            m_Btn_Unique.transform.FindChild("Selected").gameObject.SetActive(true);
        }


        // Ability numbers 1 to 17 are candidates; numbers 1, 14 and 17 are skipped below.
        int MaterialCount = 17;

        m_GunMaterialList.Clear();
        // 슬롯 생성 Max(1,2,3)
        for (int i = 1; i <= 3; ++i)
        {
            // The outer i is the material level, from 1 to 3. Every level is tried for each
            // ability number.
            for (int j = 0; j < MaterialCount; ++j)
            {
                if ((j + 1) != 14 && (j + 1) != 17 && (j+1) != 1)
                {
                    // For example, i = 2 and j = 3 give 204.
                    int MaterialIndex = ((100 * i) + (j + 1));
                    EWeaponAbility AbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(MaterialIndex);

                    // The tier comes from service data, not from i. Tab 0 keeps quality 2 and tab
                    // 1 keeps quality 3.
                    int QualityType = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(AbilityType, EWeaponAbility.E_None);

                    if ((TabIndex == 0 && QualityType == 2) || (TabIndex == 1 && QualityType == 3))
                    {
                        
                        // During the tutorial, only material 104 is listed, if its quality matches
                        // the tab, and owned counts are ignored.
                        if( GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true )
                        {
                            // STAGE_1_3
                            if( ((j+1) == 4) && i == 1)
                            {
                                m_GunMaterialList.Add(MaterialIndex);
                            }
                        }
                        else
                        {
                            // The count is looked up by ability number and level. Only materials
                            // the player owns at least one of are listed.
                            int Count = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount((EWeaponAbility)(j + 1), i);

                            if (Count > 0)
                            {
                                m_GunMaterialList.Add(MaterialIndex);
                            }
                        }
                    }
                }
            }
        }
        // MaterialCount is reused here as the number of listed materials.
        MaterialCount = m_GunMaterialList.Count;

        // The list is filled in a fixed order: Init with the size, one SetItem per entry in order,
        // then End.
        m_SpecialAbilityList.GetComponent<SpecialAbilityCombine_ItemList>().Init(MaterialCount);
        for (int i = 0; i < MaterialCount; ++i)
        {
            m_SpecialAbilityList.GetComponent<SpecialAbilityCombine_ItemList>().SetItem(TabIndex, m_GunMaterialList[i]);
        }

        m_SpecialAbilityList.GetComponent<SpecialAbilityCombine_ItemList>().End();

        if (MaterialCount > 0)
        {
            EmptyLabel.SetActive(false);
        }
        else
        {
            EmptyLabel.SetActive(true);
        }
    }

    /// <summary>
    /// Resets every slot's visuals and records and zeroes the cost labels. It does not hide the
    /// connector lines. The records must already be allocated, as Open does.
    /// </summary>
    public void SetEmptySlotState()
    {
        for (int i = 0; i < m_SpecialAbilitySlot.Length; ++i)
        {
            GameObject Obj = m_SpecialAbilitySlot[i];
            
            ChangeToEmptySlot(Obj);
        }

        for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
        {
            m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot = false;
            m_SpecialAbilitySlotInfoList[i].m_TabIndex = -1;
            m_SpecialAbilitySlotInfoList[i].m_IsMaterialIndex = 0;
        }

        m_CostTotalGold = 0;
        m_CostTotalWater = 0;
        SetCostText();
    }

    /// <summary>
    /// Hides the icon and stars and shows the placeholder label.
    /// </summary>
    public void ChangeToEmptySlot( GameObject Obj )
    {
        Obj.transform.FindChild("Icon_Abil").gameObject.SetActive(false);
        Obj.transform.FindChild("Stars").gameObject.SetActive(false);
        Obj.transform.FindChild("Label").gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns true if at least one slot is still free, and false only when all three are filled.
    /// </summary>
    public bool CheckRegisterEnable()
    {
        for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
        {
            if (m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot == false)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Tabs are never mixed. If any filled slot came from another tab, every slot is reset first,
    /// so a tab-1 material added after two tab-0 ones ends up alone in slot 0. If no slot is free,
    /// RegisterSlotIndex stays 0, so slot 0's visuals are redrawn while the records keep their
    /// earlier values.
    /// </summary>
    public void RegisterSpecialAbility(int TabIndex, int MaterialIndex)
    {
        int RegisterSlotIndex = 0;

        // 슬롯 등록된것과 Tab이 다르면 초기화 
        for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
        {
            if (m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot == true)
            {
                // 빈슬롯이 있고 Tab이 다르면 슬롯초기화 후 다시 등록
                if (TabIndex != m_SpecialAbilitySlotInfoList[i].m_TabIndex)
                {
                    SetEmptySlotState();
                    break;
                }
            }
        }

        // 빈 슬롯 찾기
        for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
        {
            // 비워져 있으면 등록
            if (m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot == false)
            {
                m_SpecialAbilitySlotInfoList[i].m_TabIndex = TabIndex;
                m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot = true;
                m_SpecialAbilitySlotInfoList[i].m_IsMaterialIndex = MaterialIndex;
                RegisterSlotIndex = i;
                break;
            }
        }

        // 라인 액티브
        if (RegisterSlotIndex == 0)
        {
            m_LeftLine1.SetActive(true);
            m_LeftLine2.SetActive(true);
        }
        else if (RegisterSlotIndex == 1)
        {
            m_CenterLine.SetActive(true);
        }
        else if (RegisterSlotIndex == 2)
        {
            m_RightLine1.SetActive(true);
            m_RightLine2.SetActive(true);
        }

        GameObject SlotObj = m_SpecialAbilitySlot[RegisterSlotIndex];

        // 슬롯 처리
        int QualityType = MaterialIndex/100;
        // The hundreds digit becomes the star count and the rest becomes the ability. For example,
        // 304 gives 3 stars for ability 4.
        EWeaponAbility AbilityType = (EWeaponAbility)(MaterialIndex % 100);

        SlotObj.transform.FindChild("Icon_Abil").gameObject.SetActive(true);
        SlotObj.transform.FindChild("Stars").gameObject.SetActive(true);

        GunAbilityTable.AbilityDesc TempAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)(AbilityType));
     
        SlotObj.transform.FindChild("Icon_Abil").GetComponent<UISprite>().spriteName = TempAbilityDesc.spriteName;
        // Shows the first QualityType of the six stars; with 3, star01 to star03 show.
        for (int i = 1; i <= 6; i++)
        {
            if (i <= QualityType)
            {
                SlotObj.transform.Find("Stars/star0" + i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                SlotObj.transform.Find("Stars/star0" + i.ToString()).gameObject.SetActive(false);
            }
        }

        SlotObj.transform.FindChild("Label").gameObject.SetActive(false);

        // 비용 처리
        m_CostTotalGold = 0;
        m_CostTotalWater = 0;

        // The totals are zeroed just above, so refilling a slot never adds the price twice. The
        // price is charged only when the third slot is filled, and the tab of that material picks
        // it.
        if( CheckRegisterEnable() == false)
        {
            m_LastLine.SetActive(true);

            if (TabIndex == 0)
            {
                //5000골드/200물
                m_CostTotalGold += 5000;
                m_CostTotalWater += 200;
            }
            else if (TabIndex == 1)
            {
                //50.000골드/500물
                m_CostTotalGold += 50000;
                m_CostTotalWater += 500;
            }
        }

        SetCostText();
    }

    /// <summary>
    /// Each release handler hides its own lines and m_LastLine, even if the slot was already empty.
    /// </summary>
    public void On_ReleaseSlot1()
    {
        ReleaseSlot(0);

        m_LeftLine1.SetActive(false);
        m_LeftLine2.SetActive(false);

        m_LastLine.SetActive(false);
    }

    public void On_ReleaseSlot2()
    {
        ReleaseSlot(1);

        m_CenterLine.SetActive(false);
        m_LastLine.SetActive(false);
    }

    public void On_ReleaseSlot3()
    {
        ReleaseSlot(2);

        m_RightLine1.SetActive(false);
        m_RightLine2.SetActive(false);

        m_LastLine.SetActive(false);
    }

    /// <summary>
    /// Does nothing for an empty slot. Otherwise it clears only the registered flag and gives the
    /// material back to the list. The stored tab still picks which price to subtract. Because the
    /// cost is nonzero only while all three slots are full, the first release takes, for example,
    /// 5000/200 to 0/0. Later releases find zero and subtract nothing.
    /// </summary>
    private void ReleaseSlot(int SlotIndex)
    {
        if (m_SpecialAbilitySlotInfoList[SlotIndex].m_IsRegisteredSlot == true)
        {
            int TabIndex = m_SpecialAbilitySlotInfoList[SlotIndex].m_TabIndex;

            m_SpecialAbilitySlotInfoList[SlotIndex].m_IsRegisteredSlot = false;
            ChangeToEmptySlot(m_SpecialAbilitySlot[SlotIndex]);

            int MaterialIndex = m_SpecialAbilitySlotInfoList[SlotIndex].m_IsMaterialIndex;

            m_SpecialAbilityList.GetComponent<SpecialAbilityCombine_ItemList>().RecoverySpecialAbilityCount(m_SpecialAbilitySlotInfoList[SlotIndex].m_TabIndex, MaterialIndex);

            if (TabIndex == 0)
            {
                //5000골드/200물
                if (m_CostTotalGold > 0)
                    m_CostTotalGold -= 5000;

                if (m_CostTotalWater > 0)
                    m_CostTotalWater -= 200;
            }
            else if (TabIndex == 1)
            {
                //50.000골드/500물
                if (m_CostTotalGold > 0)
                    m_CostTotalGold -= 50000;

                if (m_CostTotalWater > 0)
                    m_CostTotalWater -= 500;
            }

            SetCostText();
        }
    }

    //=============================================================================================
    // Tab Button
    public void On_ClickTab_Rare()
    {
        SetSpecialAbilityCombieItemList(0);
    }

    //=============================================================================================
    public void On_ClickTab_Unique()
    { 
        SetSpecialAbilityCombieItemList(1);
    }


    //=============================================================================================
    public void On_Combine_Water()
    {
        // In the tutorial, a tutorial compose request is sent without checking the slots or the
        // cost.
        if( GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
        {
            CSDataProcessor.Instance().RequestAbilityTutorialCompose();
        }
        else
        {
            bool IsFullSlot = true;

            // The first empty slot raises error -63 and returns, so IsFullSlot is always true by
            // the time it is checked below.
            for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
            {
                if (m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot == false)
                {
                    IsFullSlot = false;
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-63);
                    return;
                }
            }

            // The water cost is compared with GetGameCash, and a shortfall raises error -2.
            if (m_CostTotalWater > DataManager.Instance().m_MyUserInfo.GetGameCash())
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-2);
                return;
            }

            if (IsFullSlot == true)
            {
                // Slot 0's tab stands for all three slots, since registration keeps them on one
                // tab.
                int TabIndex = m_SpecialAbilitySlotInfoList[0].m_TabIndex;

                int selectedMaterialDetailIndex1 = 0;
                int selectedMaterialDetailIndex2 = 0;
                int selectedMaterialDetailIndex3 = 0;

                if (TabIndex == 0)
                {
                    // Each call passes the level (hundreds digit), the quality (2 for this tab),
                    // the ability number and 1. For example, 204 gives (2, 2, 4, 1).
                    selectedMaterialDetailIndex1 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex % 100, 1);
                    selectedMaterialDetailIndex2 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex % 100, 1);
                    selectedMaterialDetailIndex3 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex % 100, 1);

                    // The request carries the WATER price type and quality 2, then a wait screen
                    // opens.
                    CSDataProcessor.Instance().RequestAbilityMaterialCompose(CommonDefine.ItemPriceTypeDef.WATER, 2, selectedMaterialDetailIndex1, selectedMaterialDetailIndex2, selectedMaterialDetailIndex3);
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(3);

                }
                else if (TabIndex == 1)
                {
                    selectedMaterialDetailIndex1 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex % 100, 1);
                    selectedMaterialDetailIndex2 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex % 100, 1);
                    selectedMaterialDetailIndex3 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex % 100, 1);

                    CSDataProcessor.Instance().RequestAbilityMaterialCompose(CommonDefine.ItemPriceTypeDef.WATER, 3, selectedMaterialDetailIndex1, selectedMaterialDetailIndex2, selectedMaterialDetailIndex3);
                    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(3);
                }
            }
        }     
    }

    /// <summary>
    /// Follows the same steps as On_Combine_Water, with no tutorial branch. Gold is checked against
    /// GetGamePoint, a shortfall raises error -1, and the GOLD price type is sent.
    /// </summary>
    public void On_Combine_Gold()
    {
        bool IsFullSlot = true;

        for (int i = 0; i < m_SpecialAbilitySlotInfoList.Length; i++)
        {
            if (m_SpecialAbilitySlotInfoList[i].m_IsRegisteredSlot == false)
            {
                IsFullSlot = false;
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-63);
                return;
            }
        }

        if (m_CostTotalGold > DataManager.Instance().m_MyUserInfo.GetGamePoint())
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(-1);
            return;
        }

        if (IsFullSlot == true)
        {
            int TabIndex = m_SpecialAbilitySlotInfoList[0].m_TabIndex;

            int selectedMaterialDetailIndex1 = 0;
            int selectedMaterialDetailIndex2 = 0;
            int selectedMaterialDetailIndex3 = 0;

            if(TabIndex == 0)
            {
                selectedMaterialDetailIndex1 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex % 100, 1);
                selectedMaterialDetailIndex2 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex % 100, 1);
                selectedMaterialDetailIndex3 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex / 100, 2, m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex % 100, 1);

                CSDataProcessor.Instance().RequestAbilityMaterialCompose(CommonDefine.ItemPriceTypeDef.GOLD, 2, selectedMaterialDetailIndex1, selectedMaterialDetailIndex2, selectedMaterialDetailIndex3);
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(3);

            }
            else if(TabIndex == 1)
            {
                selectedMaterialDetailIndex1 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[0].m_IsMaterialIndex % 100, 1);
                selectedMaterialDetailIndex2 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[1].m_IsMaterialIndex % 100, 1);
                selectedMaterialDetailIndex3 = MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex / 100, 3, m_SpecialAbilitySlotInfoList[2].m_IsMaterialIndex % 100, 1);

                CSDataProcessor.Instance().RequestAbilityMaterialCompose(CommonDefine.ItemPriceTypeDef.GOLD, 3, selectedMaterialDetailIndex1, selectedMaterialDetailIndex2, selectedMaterialDetailIndex3);
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(3);
            }
        }
    }

    //=============================================================================================
    public void RefreshWindow()
    {
        // Empties the slots before rebuilding the list for the current tab, then updates the
        // holdings labels.
        SetEmptySlotState();
        SetSpecialAbilityCombieItemList(m_TabIndex);

        // 비용창
        m_CurrentGold_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetGamePoint().ToString();
        m_CurrentWater_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetGameCash().ToString();
        m_CurrentHeart_Obj.GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetHeartBoxCount().ToString();
    }

    //=============================================================================================
    public void SetCostText()
    {
        // Writes the current totals; both read 0 until all three slots are filled.
        m_CostGold_Obj.GetComponent<UILabel>().text = m_CostTotalGold.ToString();
        m_CostWater_Obj.GetComponent<UILabel>().text = m_CostTotalWater.ToString();
    }
}
