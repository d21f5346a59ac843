/*
 * Runs a popup that buys an extra ability slot for a weapon. SetData stores the weapon and slot,
 * reads the price for the weapon's grade, and picks the description text for slot 1 or 2.
 * On_Unlock checks the player's WATER balance and sends the purchase while a wait-loading popup is
 * shown. After the loading effect ends, the reply updates the balance, writes the opened slot into
 * the local weapon list and refreshes open panels. m_Request blocks repeated sends until the reply
 * or the wait callback clears it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 스킬 슬롯 개방
/// 생성 일자 :  2013-09-24
/// </summary>

public class UIEHPopupGunAbilityUnlock : UIEventHandler
{
	//===================================================================================
	// Private variables.
	//===================================================================================
	
	int m_WeaponIndex		= 0;
	/// <summary>
	/// Slot chosen by the caller. Process_Buy writes into this slot rather than into the slot index
	/// read from the reply.
	/// </summary>
	int m_Slot				= 0;
	
	bool	m_Request		= false;
	/// <summary>
	/// Price from the weapon's grade, set in SetData. It stays at its previous value (0 after
	/// Initialize) if the weapon is not found.
	/// </summary>
	int		m_SlotPrice		= 0;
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
	/// Clears all state so a reused popup starts with no weapon, slot, price or pending request.
	/// </summary>
	public override void Initialize ()
	{
		base.Initialize();
		
		m_WeaponIndex	= 0;
		m_Slot			= 0;
		
		m_Request		= false;
		m_SlotPrice		= 0;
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
	
	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true);
		gameObject.SetActive(false);
	}
	
	public void On_Unlock()
	{		
		if(!m_Request) {
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
			
			// Unlike the delete popup, a failed price check simply returns and leaves this popup
			// open.
			if(!ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice((int)CommonDefine.ItemPriceTypeDef.WATER, m_SlotPrice)) {
				return;
			}
			
			// Only the weapon index is sent, so the slot is not part of the request.
			CSDataProcessor.Instance().RequestGunAbilitySlotBuy(m_WeaponIndex);
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( (int)UIEHPopupWaitLoading.EWaitMode.WaitResponse, true, RequestComplete);
			m_Request = true;
		}
	}
	
	//===================================================================================
	// Data init 
	//===================================================================================
	
	public void SetData(int WeaponIndex, int Slot)
	{
		m_WeaponIndex = WeaponIndex;
		m_Slot = Slot;
		
		MyWeaponList.MYWeaponInfo myWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		if(myWeaponInfo != null) {

			// The price depends only on the weapon's grade, not on which slot is being opened.
			m_SlotPrice = DataManager.Instance().m_ServiceInfo.GetSlotPrice(myWeaponInfo.Grade);
			transform.Find("Label_Name/Label_Price").GetComponent<UILabel>().text = m_SlotPrice.ToString();
			// Only slots 1 and 2 set a description. Any other slot leaves the label's existing
			// text.
			if(Slot == 1) {
				transform.FindChild("Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25095);
			}
			else if(Slot == 2) {
				transform.FindChild("Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25096);
			}
		}
	}
	
	//===================================================================================
	// Packet Control Functions.
	//===================================================================================
	
	public override void Process_Packet ( RecvPacket packet )
	{
		// Runs as a coroutine so the reply can wait for the loading effect to finish.
		StartCoroutine(Process_Packet2(packet));
	}
	
	IEnumerator Process_Packet2 ( RecvPacket packet )
	{
		// Only the slot-buy reply is handled, and any other command is ignored.
		if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_ABILITY_BUY_SLOT_RES) {
			// Close_WaitLoading returns the effect's remaining time, and processing waits that
			// long.
			float remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);			// Wait until Effect end.
			
			// Process.
			Process_Buy(packet);
		}
	}

	/*
	S2C_WEAPON_ABILITY_BUY_SLOT_RES ACK   		2014³â 05¿ù 30ÀÏ ¸ñPM 12:01:03
	Type	Size		Description
	Int		4		실패(0) 성공(1)
						0 실패(코인 부족)
						1 성공
						2 실패(크리스탈부족)
						3 전장장치에 엠블럼 1개 이상 장착됨
						4 무기 인덱스 틀림(엠블럼 1개)
						5 풀슬롯 전장장치
						6 서버오류
	Int		4		재화 종류
	Int		4		하나라도 오류나면 갱신된 돈
	Int		4		무기 인덱스
	Int		4		슬롯인덱스(2이상 1이하 인덱스 오류)
	Int		4		어빌리티 명시적 0
	*/
	void Process_Buy ( RecvPacket packet )
	{
		// Fields are read in the order of the reply layout above. Only result 1 reads the rest.
		int Result							= int.Parse( packet.Read( ) );
		if(Result == 1) {
			int ItemPriceType			= int.Parse( packet.Read( ) );
			int Price					= int.Parse( packet.Read( ) );
			
			int MyIndex					= int.Parse( packet.Read( ) );
			int SlotIndex				= int.Parse( packet.Read( ) );
			int AbilityMaterialDetailIndex= int.Parse( packet.Read( ) );
			
			// A nonzero detail index returns here, before any balance or weapon data is changed.
			if(AbilityMaterialDetailIndex != 0) {
				return;
			}

			// Ability, star and level are derived from the zero detail index and written into the
			// slot below.
			EWeaponAbility ItemAbility	= MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);
			int ItemStar				= MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);
			int ItemLv					= MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);

			// Price holds the balance returned by the server and is set into gold or WATER, and
			// into the main screen counter when that handler exists.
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

			// Uses m_Slot from SetData together with the weapon index from the reply.
			DataManager.Instance().m_MyWeaponList.SetWeaponAbility(m_Slot, MyIndex, ItemAbility,
			                                                       ItemLv, ItemStar);
			
			// ability animation start!
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().ShowAbilityEffect();
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunInfo();
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf) {
				// Unlike the equip and delete replies, this passes the weapon index and does not
				// refresh the character profile.
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshWeaponInfo(MyIndex);
			}
			m_EventHandlerMain.WeaponMiddleRefresh();			// 내 무기 리스트를 새로고침 한다.
			
			ClosePopup();
		}
		// Cleared after both success and failure results that reach this point.
		m_Request		= false;
	}
	
	// UI Open Callback 처리.
	void RequestComplete(bool Flag)
	{
		// Stores the wait popup's flag directly, which can re-enable or block On_Unlock.
		m_Request = Flag;
	}
}
