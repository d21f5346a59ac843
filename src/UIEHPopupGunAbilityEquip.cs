/*
 * Shows the ability materials the player owns, filtered by quality tab, and equips a selected one
 * into a weapon's ability slot. SetData stores the weapon and slot and sets the title. Open resets
 * the material list widget and selects the first tab, which rebuilds the list. SetSeletectedIndex
 * and ShowToolTip are public entry points for the selection and its tooltip. On_Equip sends the
 * request while a wait-loading popup is shown. The reply updates the weapon's ability, the
 * material stock and the open panels, then closes the popup.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupGunAbilityEquip : UIEventHandler
{
	//===================================================================================
	// Public variables.
	//===================================================================================
	
	public GameObject GunMaterialList;				// Available Materials for Gun Ability.

	//===================================================================================
	// Private variables.
	//===================================================================================

	UILabel Title;									// Pop Up Widnow Title, which is changed by Options.
	/// <summary>
	/// Shown only when the current tab has no owned materials.
	/// </summary>
	GameObject EmptyLabel;							// In case there is no Ability Material.
	
	GameObject Tooltip;								// Tooltip of Ability Material.
	/// <summary>
	/// Label inside Tooltip whose text ShowToolTip sets.
	/// </summary>
	GameObject TooltipText;
	
	// Locked > Type Tabs
	GameObject Tab1;								// Basic Tab.
	GameObject Tab2;								// Silver Tab.
	GameObject Tab3;								// Gold Tab.

	/// <summary>
	/// Material detail indices (100*star + ability id) for the current tab, rebuilt by
	/// SetAbilityMaterialList.
	/// </summary>
	System.Collections.Generic.List<int>	m_GunMaterialList = new System.Collections.Generic.List<int>();
	/// <summary>
	/// Tab 0, 1 or 2, which selects quality grade 2, 3 or 4 in SetAbilityMaterialList.
	/// </summary>
	int									m_TabIndex2		= 0;
	
	int									m_Slot			= 0;
	int									m_WeaponIndex	= 0;
	
	
	bool								m_Request		= false;
	/// <summary>
	/// Stays -1 until SetSeletectedIndex is called, and Initialize resets it to -1.
	/// </summary>
	int									m_SelectedMaterialIndex	= -1;

	//===================================================================================
	// Functions.
	//===================================================================================
	
	protected override void Awake()
	{
		base.Awake();
		
		// All widgets are looked up once here, so Open, the tabs and the tooltip depend on Awake
		// having run first.
		Title			= transform.Find("Base/Label").GetComponent<UILabel>();
		EmptyLabel		= transform.Find("Base/Item_Single/ItemList/Empty_Labels").gameObject;
		
		Tooltip			= transform.Find("Base/ToolTip").gameObject;
		TooltipText		= transform.Find("Base/ToolTip/TitleText2").gameObject;
		
		Tab1			= transform.Find("Base/Item_Single/Tab Button/Button01/Selected").gameObject;
		Tab2			= transform.Find("Base/Item_Single/Tab Button/Button02/Selected").gameObject;
		Tab3			= transform.Find("Base/Item_Single/Tab Button/Button03/Selected").gameObject;
		
		// The tooltip starts hidden and is shown only through ShowToolTip.
		Tooltip.SetActive(false);
	}
	
	public override void Initialize ()
	{
		base.Initialize();
		
		m_TabIndex2		= 0;
		m_Slot			= 0;
		m_WeaponIndex	= 0;
		
		m_Request		= false;
		m_SelectedMaterialIndex = -1;
	}
	
	public override void Open()
	{   
		// On_Tab1 already calls Refresh, which builds the list for tab 0. The next line builds it
		// once more for the same tab.
		GunMaterialList.GetComponent<UIGunMaterialList>().Initialize();
		On_Tab1();
		SetAbilityMaterialList();
	}
	
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// The list and tooltip panels sit one and two depths above the popup, so the tooltip draws
		// over the list.
		GunMaterialList.GetComponent<UIPanel>().depth = CurrentDepth+1;
		Tooltip.GetComponent<UIPanel>().depth = CurrentDepth+2;
	}
	
	//===================================================================================
	// UI Event Functions.
	//===================================================================================
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		ClosePopup();
	}
	
	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true);
		gameObject.SetActive(false);
	}
	

	public void SetData(int WeaponIndex, int Slot)
	{
		m_WeaponIndex	= WeaponIndex;
		m_Slot			= Slot;

		// The title shows the slot as 1-based, so Slot 0 appears as 1.
		Title.text		= LocalizationTable.GetLocalizationText(25094, 0, (Slot+1).ToString());
	}
	
	// 재료 리스트를 세팅한다.
	void SetAbilityMaterialList()
	{
		// Cleared first so that switching tabs keeps no entries from another grade.
		m_GunMaterialList.Clear();


		// For each star from 1 to 3, ability ids 1 to 17 are tried, skipping the three ability
		// values named in the condition.
		int maxCount=17;
		for(int star=1; star<=3; ++star) {
			for(int ab=0; ab < maxCount; ++ab) {
				if((ab+1) != (int)EWeaponAbility.E_Explosive && (ab+1) != (int)EWeaponAbility.E_ArmorPenetration &&
				   (ab+1) != (int)EWeaponAbility.E_None) {
					// Example: star 2 with ab 4 gives ability id 5 and detail index 205.
					int detailIndex				= 100*star + (ab+1);
					EWeaponAbility ability		= MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(detailIndex);
					int grade					= DataManager.Instance().m_ServiceInfo.GetQualityByAbility(ability, EWeaponAbility.E_None);

					// Only abilities whose quality matches the tab's grade are considered, and
					// only those with a count above zero are listed. Entries come out ordered by
					// star, then by ability id.
					if((m_TabIndex2 == 0 && grade == 2) || (m_TabIndex2 == 1 && grade == 3) || (m_TabIndex2 == 2 && grade == 4)) {
						int Count				= DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount((EWeaponAbility)(ab+1), star);
						if(Count > 0) {
							m_GunMaterialList.Add(detailIndex);
						}
					}
				}
			}
		}
		maxCount					= m_GunMaterialList.Count;
		// The widget is filled in three steps: Init with the count, one SetItem per entry, then
		// End.
		GunMaterialList.GetComponent<UIGunMaterialList>().Init(maxCount, 2);
		for(int i=0; i<maxCount; ++i) {
			GunMaterialList.GetComponent<UIGunMaterialList>().SetItem(m_GunMaterialList[i]);
		}
		GunMaterialList.GetComponent<UIGunMaterialList>().End();

		if(maxCount > 0) {
			EmptyLabel.SetActive(false);
		}
		else {
			EmptyLabel.SetActive(true);
		}
	}
	
	public void SetSeletectedIndex(int MaterialIndex)
	{
		m_SelectedMaterialIndex		= MaterialIndex;
	}

	public void On_Equip()
	{
		if(!m_Request) {
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
			
			MyWeaponList.MYWeaponInfo myWeaponInfo	= GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
			// Ability and star come from the selected detail index, the same value that was stored
			// in m_GunMaterialList.
			EWeaponAbility ability	= MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialIndex(m_SelectedMaterialIndex);
			int Star				= MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialIndex(m_SelectedMaterialIndex);
			
			// check if same
			if (ability == myWeaponInfo.Ability[0] || ability == myWeaponInfo.Ability[1] || ability == myWeaponInfo.Ability[2]) {
				// An ability already present in any of the three slots is refused with a message,
				// and no request is sent.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25251), null, false);
			}
			else {
				// When the first ability slot is empty, the request targets slot 0 whichever slot
				// was chosen. Otherwise both remaining branches use m_Slot.
				if(myWeaponInfo.Ability[0] == 0) {
					CSDataProcessor.Instance().RequestGunAbilityEquip(m_WeaponIndex, 0, (int)ability, Star);
				}else if(myWeaponInfo.Ability[1] == 0){
					CSDataProcessor.Instance().RequestGunAbilityEquip(m_WeaponIndex, m_Slot, (int)ability, Star);
				}else{
					CSDataProcessor.Instance().RequestGunAbilityEquip(m_WeaponIndex, m_Slot, (int)ability, Star);
				}
				// RequestComplete receives the wait popup's flag and writes it into m_Request.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)UIEHPopupWaitLoading.EWaitMode.WaitResponse, true, RequestComplete);
				m_Request = true;
			}
		}
	}

	//===================================================================================
	// Packet Control Functions.
	//===================================================================================
	
	public override void Process_Packet ( RecvPacket packet )
	{
		StartCoroutine(Process_Packet2(packet));
	}
	
	IEnumerator Process_Packet2 ( RecvPacket packet )
	{
		// Any other packet command is ignored by this popup.
		if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_ABILITY_ATTACH_RES) {
			// The reply is applied only after the wait popup's remaining effect time has passed.
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);			// Wait until Effect end.
			
			// Process.
			Process_GunAbilityEquip(packet);
		}
	}
	
	/*
	S2C_WEAPON_ABILITY_ATTACH_RES ACK   		2013³â 12¿ù 20ÀÏ ¹ÝPM 11:29:15
	Type	Size		Description
	Int		4		실패(0) 성공(1)
						0 서버 오류
						1 성공
						2 보석재료정해지지않음
						3 장착하지 않음.
						4 인벤번호 틀림.
						5 재료디테일인덱스 틀림.
						6 장착슬롯 틀림.
	Int		4		재료 인벤번호
	Int		4		인벤번호
	Int		4		재료장착슬롯(0,1,2)
	Int		4		재료디테일인덱스
	 */
	// We do not allow substract ability anymore(option3, 5)
	void Process_GunAbilityEquip ( RecvPacket packet )
	{
		// Reads follow the reply layout above, in order. Only result 1 reads the rest, and
		// m_Request is cleared whatever the result.
		int Result							= int.Parse( packet.Read( ) );

		if(Result == 1) {
			int MyIndex						= int.Parse( packet.Read( ) );

			int WeaponIndex					= int.Parse( packet.Read( ) );

			int Slot						= int.Parse( packet.Read( ) );
			int AbilityMaterialDetailIndex	= int.Parse( packet.Read( ) );

			// Ability, star and level are all decoded from the single detail index the server
			// returns.
			EWeaponAbility addOnAbility			= MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);
			int addOnAbilityStarCount			= MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);
			int addOnlvAbility					= MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);

			// Example: star 2 with ability id 5 gives flag index (2-1)*17 + (5-1) = 21.
			m_DataManager.m_ServiceInfo.SetStashNew(1, false, (addOnAbilityStarCount-1) * 17 + ((int)addOnAbility-1));

			// The weapon's slot is set from the reply's slot and weapon index, then the material
			// record is updated with the returned material index.
			DataManager.Instance().m_MyWeaponList.SetWeaponAbility(Slot, WeaponIndex, addOnAbility,
			                                                       addOnlvAbility, addOnAbilityStarCount);
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo(addOnAbility,
			                                                             addOnAbilityStarCount, MyIndex);
			
			
			// ability animation start!
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().ShowAbilityEffect();
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunInfo();
			// The weapon and character panels refresh only while the weapon select panel exists
			// and is active.
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshWeaponInfo(Slot );
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
			}
			m_EventHandlerMain.WeaponMiddleRefresh();			// 내 무기 리스트를 새로고침 한다.
			
			ClosePopup();
		}
		m_Request		= false;
	}
	
	//===================================================================================
	// Tooltip for Material Description.
	//===================================================================================
	
	public void ShowToolTip(bool Enable, int MaterialIndex)
	{
		Tooltip.SetActive(Enable);
		
		if(Enable) {
			// Example: MaterialIndex 205 splits into star 2 and ability 5, matching how
			// SetAbilityMaterialList builds the index.
			int star						= MaterialIndex/100;
			int ability						= MaterialIndex%100;

			GunAbilityTable.AbilityDesc AbilityDesc	= ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(ability);
			// The text key is the description's Ability value plus 17 for each star above 1. For
			// star 2 the offset is 17.
			TooltipText.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(12001, AbilityDesc.Ability + ((star-1) * 17));
		}
	}

	// UI Open Callback 처리.
	void RequestComplete(bool Flag)
	{
		m_Request = Flag;
	}

	//===================================================================================
	// On_Tab functions.
	//===================================================================================
	
	void On_Tab1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Each tab handler plays the click sound, shows only its own selected marker, stores its
		// index and rebuilds the list through Refresh.
		m_TabIndex2 = 0;
		Tab1.SetActive(true);
		Tab2.SetActive(false);
		Tab3.SetActive(false);
		Refresh();
	}
	
	void On_Tab2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Tab1.SetActive(false);
		Tab2.SetActive(true);
		Tab3.SetActive(false);
		m_TabIndex2 = 1;
		Refresh();
	}
	
	void On_Tab3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		Tab1.SetActive(false);
		Tab2.SetActive(false);
		Tab3.SetActive(true);
		m_TabIndex2 = 2;
		Refresh();
	}
	
	// Refresh
	public void Refresh()
	{
		// Hides every current item before rebuilding, so entries from the previous tab do not stay
		// visible.
		GunMaterialList.GetComponent<UIGunMaterialList>().HideAll();
		SetAbilityMaterialList();
	}
}
