/*
 * Runs a confirmation popup that removes the ability in one slot of a weapon for a gold price.
 * SetData stores the weapon index and slot and shows the price. On_Delete checks the player's gold
 * and sends the request while a wait-loading popup is shown. Process_Packet waits for that popup's
 * remaining effect time, then applies the reply to the local weapon list, the currency and any
 * open panels. m_Request blocks further sends until the reply or the wait-loading callback clears
 * it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 스킬재료 제거.
/// 생성 일자 :  2013-09-24
/// </summary>

public class UIEHPopupGunAbilityDelete : UIEventHandler
{
	//===================================================================================
	// Private variables.
	//===================================================================================

	int m_WeaponIndex = 0;
	int m_Slot = 0;

	/// <summary>
	/// Set when a request goes out and cleared after the reply or by RequestComplete. On_Delete
	/// does nothing while it is true.
	/// </summary>
	bool	m_Request = false;
	/// <summary>
	/// Gold cost computed in SetData. It stays at its previous value (0 after Initialize) if the
	/// weapon is not found, and CheckPrice runs against it before sending.
	/// </summary>
	int		m_DeletePrice = 0;

	//===================================================================================
	// Functions.
	//===================================================================================

	protected override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Resets all state so a reused popup starts with no weapon, slot, price or pending request.
	/// </summary>
	public override void Initialize ()
	{
		base.Initialize();
		
		m_WeaponIndex	= 0;
		m_Slot			= 0;

		m_Request		= false;
		m_DeletePrice	= 0;
	}	

	public override void Open()
	{   

	}
	
	public override void Close()
	{
		
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}

	//===================================================================================
	// UI Event Functions.
	//===================================================================================

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		ClosePopup();
	}

	/// <summary>
	/// Notifies the popup manager first, then hides the object. Used both for cancel and after a
	/// successful reply.
	/// </summary>
	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true);
		gameObject.SetActive(false);
	}

	public void On_Delete()
	{
		if(!m_Request) {
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
			
			// When the player lacks the gold, the popup closes without sending anything, and
			// m_Request stays false.
			if(!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice((int)CommonDefine.ItemPriceTypeDef.GOLD, m_DeletePrice)) {
				ClosePopup();		// 최상위 팝업을 닫아버리자.
				return;
			}
			
			CSDataProcessor.Instance().RequestGunAbilityDelete(m_WeaponIndex, m_Slot);
			// The wait popup reports back through RequestComplete, which overwrites m_Request with
			// the flag it passes.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)UIEHPopupWaitLoading.EWaitMode.WaitResponse, true, RequestComplete);
			m_Request = true;
		}
	}

	//===================================================================================
	// Packet Control Functions.
	//===================================================================================

	public void SetData(int WeaponIndex, int Slot)
	{
		m_WeaponIndex = WeaponIndex;
		m_Slot = Slot;

		MyWeaponList.MYWeaponInfo myWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		if(myWeaponInfo != null) {
			// The price depends on the star count and grade of the chosen slot, both taken from
			// the locally cached weapon.
			m_DeletePrice = DataManager.Instance().m_ServiceInfo.GetGunAbilityDeletePrice(myWeaponInfo._AbilityStarCount[Slot], myWeaponInfo.GetAbilityGrade(Slot));
			transform.Find("Label_SpeAbility/Label_Price").GetComponent<UILabel>().text = m_DeletePrice.ToString();
		}
	}

	//===================================================================================
	// Packet Control Functions.
	//===================================================================================

	public override void Process_Packet ( RecvPacket packet )
	{
		// Runs as a coroutine so the handler can wait for the loading effect before it touches any
		// data.
		StartCoroutine(Process_Packet2(packet));
	}

	IEnumerator Process_Packet2 ( RecvPacket packet )
	{
		if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_ABILITY_DETACH_RES) {
			// Close_WaitLoading returns how long its effect still runs, and the reply is applied
			// only after that delay.
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);			// Wait until Effect end.

			// Process.
			Process_Delete(packet);
		}
	}

	/*    
	S2C_WEAPON_ABILITY_DETACH_RES ACK   		2014³â 05¿ù 27ÀÏ ¼öPM 07:32:57
	Type	Size		Description
	Int		4		실패(0) 성공(1)
		 0 코인부족
		 1 성공
		 2 크리스탈부족
		 3 재료장착중임
		 4 서버에러
		 5 로그인상태아님
		 6 상대부족
	Int		4		재화 종류
	Int		4		하나라도 오류나면 갱신된 돈
	Int		4		인벤번호
	Int		4		재료장착슬롯 == 파츠장착슬롯(2)
	Int		4		재료디테일인덱스
	*/
	// We do not allow substract ability anymore (option 3, 5).
	void Process_Delete ( RecvPacket packet )
	{
		// Fields are read in the fixed order of the reply layout above, and reordering any read
		// would misassign every value after it. Only a result of 1 reads further.
		int Result							= int.Parse( packet.Read( ) );
		if(Result == 1) {
			int ItemPriceType			= int.Parse( packet.Read( ) );
			int Price					= int.Parse( packet.Read( ) );

			int MyIndex					= int.Parse( packet.Read( ) );
			int Slot					= int.Parse( packet.Read( ) );
			int AbilityMaterialDetailIndex= int.Parse( packet.Read( ) );

			// 100000 is treated the same as 0, so either value clears the slot below.
			if (AbilityMaterialDetailIndex == 100000)
				AbilityMaterialDetailIndex = 0;

			// AbilityMaterialDetailIndex == 0이면 탈착
			if(AbilityMaterialDetailIndex == 0) {
				// 탈착
				DataManager.Instance().m_MyWeaponList.SetWeaponAbility(Slot, MyIndex, EWeaponAbility.E_None, 0, 0);
			}
			
			// Price is written with the setters as the new balance, into gold or the other
			// currency. It also goes to the main screen counter when that handler exists.
			if(ItemPriceType == (int)CommonDefine.ItemPriceTypeDef.GOLD) {
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Price);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Price);
				}
			}
			else if(ItemPriceType == (int)CommonDefine.ItemPriceTypeDef.WATER) {
				DataManager.Instance().m_MyUserInfo.SetGameCash(Price);

				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Price);
				}
			}
			
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunInfo();
			// The weapon and character panels refresh only while the weapon select panel exists
			// and is active.
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshWeaponInfo(Slot);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());
			}
			m_EventHandlerMain.WeaponMiddleRefresh();			// 내 무기 리스트를 새로고침 한다.
			
			ClosePopup();
		}
		// Cleared for every reply, including failures, so the button works again. On a failed
		// result the popup stays open.
		m_Request	= false;	
	}

	// UI Open Callback 처리.
	void RequestComplete(bool Flag)
	{
		// Stores the flag from the wait popup directly.
		m_Request = Flag;
	}
}
