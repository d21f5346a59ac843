using UnityEngine;
using System.Collections;

/// <summary>
/// Popup that sells one kind of gun material for gold: type 0 is a transcend material, type 1 is an
/// ability kit, and the server reply updates gold and stock.
/// </summary>
public class UIEHPopupGunMaterialSell : UIEventHandler {
	//타입(0 : 기어, 1 : 기어 특성)
	private int m_Type;
	//색인
	private int m_Index;
	//최대 개수
	private int m_MaxCount;
	//판매 개수
	private int m_SellCount;
	//개당 지급 골드
	private int m_GoldPerMaterial;

	//0.2초 요청 방지
	private bool		m_Request;

	#region Unity Function
	/// <summary>
	/// 초기화 함수
	/// </summary>
	protected override void Awake() {
		base.Awake();
	}

	#endregion
	#region override Function

	/// <summary>
	/// 데이터 초기화 함수
	/// </summary>
	public override void Initialize() {
		base.Initialize();
		// -1 matches neither branch of SetData or SellGunMaterial, so selling does nothing until
		// SetData is called.
		m_Type = -1;
		m_Index = 0;
		m_SellCount = 1;
		m_MaxCount = 1;
		m_GoldPerMaterial = 0;
		m_Request = false;
	}

	/// <summary>
	/// 창 열림 후 실행 되는 함수
	/// </summary>
	public override void Open() {
		// Each opening starts the count back at 1, but the labels are only rewritten by SetData
		// and the arrow buttons, so SetData has to run after Open.
		m_SellCount = 1;
	}

	/// <summary>
	/// 루트부모에서 깊이값 잰 다음 각 자식들에게 실행시키는 함수
	/// </summary>
	/// <param name="CurrentDepth">깊이값</param>
	public override void SetOpenDepth(int CurrentDepth) {
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	#endregion
	#region EventTrigger Selected Functions
	/// <summary>
	/// 우측 닫기 버튼 눌렀을 때
	/// </summary>
	public void On_Close() {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}

	/// <summary>
	/// 팝업 닫는 함수 분리
	/// </summary>
	private void ClosePopup() {
		//팝업 매니저에게 닫았다고 알림
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 판매하기
	/// </summary>
	public void On_Yes() {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		SellGunMaterial();
	}

	/// <summary>
	/// 개수 +
	/// </summary>
	public void On_Right() {
		// The upper bound is the stock read in SetData, so the player can never request more than
		// is owned.
		if (m_SellCount < m_MaxCount) {
			m_SellCount++;
			transform.Find("Base/Label_Num").gameObject.GetComponent<UILabel>().text = m_SellCount.ToString();
			transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25103) + ": " + (m_SellCount * m_GoldPerMaterial).ToString();
		}
	}
	/// <summary>
	/// 개수 -
	/// </summary>
	public void On_Left() {
		// The count never drops below 1, so a request always sells at least one item.
		if (m_SellCount > 1) {
			m_SellCount--;
			transform.Find("Base/Label_Num").gameObject.GetComponent<UILabel>().text = m_SellCount.ToString();
			transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25103) + ": " + (m_SellCount * m_GoldPerMaterial).ToString();
		}
	}
	#endregion

	
	#region Private Functions

	/// <summary>
	/// 기어 강화재 정보 설정
	/// </summary>
	/// <param name="Type">타입</param>
	/// <param name="Index">색인</param>
	public void SetData(int Type, int Index) {
		m_Type = Type;
		m_Index = Index;

		//기어 초월재, 기어 특성재 타입에 따라 분리
		if (m_Type == 0) {
			
			//트랜센드 재료 타입으로 변환
			CommonDefine.EWeaponMaterialType materialType = (CommonDefine.EWeaponMaterialType)m_Index;

			// For type 0 the index is cast straight to EWeaponMaterialType, so it must be a valid
			// value of that enum.
			m_MaxCount = DataManager.Instance().m_ServiceInfo.GetWeaponMaterialInfo(materialType);

			//지급재화 가져오기
			m_GoldPerMaterial = ObjectManagerScript.WeaponTranscendTableScript.GetSellPrice(m_Index);

			//UI갱신
			transform.Find("Base/Label_Num").gameObject.GetComponent<UILabel>().text = m_SellCount.ToString();
			transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25103) + ": " + (m_SellCount * m_GoldPerMaterial).ToString();
		}
		else if(m_Type == 1) {
			//정보 분리
			int tmpValue = m_Index;
			// A type 1 index packs two values: hundreds and up are the ability value, and the last
			// two digits are the ability type. For example, 305 gives value 3 and type 5.
			int abilityValue = tmpValue / 100;
			EWeaponAbility abilityType = (EWeaponAbility)(tmpValue % 100);

			//최대 가능 판매 개수 확인
			m_MaxCount = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount(abilityType, abilityValue);

			// If the kit type is none of Low, Middle or High, no price is set here and the earlier
			// price stays in place.
			GunAbilityTable.AbilityDesc abilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)abilityType);

			//특성재 종류에 따른 지급 골드 확인
			if(abilityDesc.Type == (int)CommonDefine.EWeaponAbilityKitType.Low) {
				m_GoldPerMaterial = 500;
			}
			else if(abilityDesc.Type == (int)CommonDefine.EWeaponAbilityKitType.Middle) {
				m_GoldPerMaterial = 1000;
			}
			else if(abilityDesc.Type == (int)CommonDefine.EWeaponAbilityKitType.High) {
				m_GoldPerMaterial = 2000;
			}

			//UI갱신
			transform.Find("Base/Label_Num").gameObject.GetComponent<UILabel>().text = m_SellCount.ToString();
			transform.Find("Base/Label_Gold").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25103) + ": " + (m_SellCount * m_GoldPerMaterial).ToString();
		}
	}

	/// <summary>
	/// 서버에게 판매요청
	/// </summary>
	private void SellGunMaterial() {
		//동일한 패킷을 0.2초 이내에 중복으로 보낼 수 없도록 전면 UI 붙임
		if(!m_Request) {
			//초월재료 일 때
			if (m_Type == 0) {
				//판매요청
				CSDataProcessor.Instance().RequestTranscendMaterialSell(m_Index, m_SellCount);
				// The wait popup covers the screen while the request is in flight. RequestComplete
				// is its close callback and sets m_Request from the flag it is handed.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)CommonDefine.EWaitType.WaitTime, true, new UIEHPopupWaitLoading.delegatePopupClose(RequestComplete));
				// This flag blocks a second sell request until a reply arrives or the wait popup
				// clears it.
				m_Request = true;
			}
			else if(m_Type == 1) {
				//정보 분리
				int tmpValue = m_Index;
				// This split must match the one in SetData, since the server gets the type and the
				// value separately.
				int abilityValue = tmpValue / 100;
				EWeaponAbility abilityType = (EWeaponAbility)(tmpValue % 100);
				//판매요청
				CSDataProcessor.Instance().RequestGunAbilityKitSell((int)abilityType, abilityValue, m_SellCount);
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading((int)CommonDefine.EWaitType.WaitTime, true, new UIEHPopupWaitLoading.delegatePopupClose(RequestComplete));
				m_Request = true;
			}
			
		}
	}

	#endregion
	#region Process Packet
	
	/// <summary>
	/// 서버와 패킷 주고 받는 함수
	/// </summary>
	/// <param name="packet">서버에서 온 패킷</param>
	public override void Process_Packet(RecvPacket packet) {
		// This runs as a coroutine so the result can wait for the loading popup's remaining
		// display time.
		StartCoroutine(Process_Packet2(packet));
	}

	IEnumerator Process_Packet2(RecvPacket packet) {
		//강화재 판매
		if (packet.GetPacketCommand() == EPacketNum.S2C_TRANSCEND_MATERIAL_SELL_RES) {
			//로딩창 종료
			var remainTime = m_PopupManger.Close_WaitLoading(true);
			// The result is applied only after the loading popup has finished closing.
			yield return new WaitForSeconds(remainTime);
			Process_Sell(packet);
		}
		//특성재 판매
		else if (packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_ABILITY_SELL_KIT_RES) {
			//로딩창 종료
			var remainTime = m_PopupManger.Close_WaitLoading(true);
			yield return new WaitForSeconds(remainTime);
			Process_Sell2(packet);
		}
	}

	/// <summary>
	/// 강화재 판매 처리
	/// </summary>
	/// <param name="packet">서버에서 온 패킷</param>
	private void Process_Sell(RecvPacket packet) {
		//결과 분리
		int Result = (int.Parse(packet.Read()));

		//결과에 따라 강화재 갯수 갱신
		if (Result == (int)CommonDefine.ProcessResult.Success) {

			//재료 종류, 재료 개수, 게임재화 분리
			int materialType = int.Parse(packet.Read());
			// Both the stock and the gold come back from the server as absolute totals and
			// overwrite local data; they are not differences.
			int materialCount = int.Parse(packet.Read());
			int gamePoint = int.Parse(packet.Read());

			//게임재화 갱신
			DataManager.Instance().m_MyUserInfo.SetGamePoint(gamePoint);

			//메인 UI 화면 갱신
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(gamePoint);
			}

			//재료 개수 갱신
			DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)materialType, materialCount);

			//기어 재료 UI갱신
			m_PopupManger.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().Refresh();

			//창 닫기
			ClosePopup();
		}

		//중복 방지 해제
		m_Request = false;
	}


	/// <summary>
	/// 특성재 판매 처리
	/// </summary>
	/// <param name="packet">서버에서 온 패킷</param>
	private void Process_Sell2(RecvPacket packet) {
		//결과 분리
		int Result = (int.Parse(packet.Read()));

		//결과에 따라 특성재 갯수 갱신
		if (Result == (int)CommonDefine.ProcessResult.Success) {

			//정보 분리
			int abilityType = int.Parse(packet.Read());
			int abilityValue = int.Parse(packet.Read());
			int kitCount = int.Parse(packet.Read());
			int gamePoint = int.Parse(packet.Read());

			//게임재화 갱신
			DataManager.Instance().m_MyUserInfo.SetGamePoint(gamePoint);

			//메인 UI 화면 갱신
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(gamePoint);
			}

			//개수 갱신
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo((EWeaponAbility)abilityType, abilityValue, kitCount);

			//기어 재료 UI갱신
			m_PopupManger.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().Refresh();

			//창 닫기
			ClosePopup();
		}

		//중복 방지 해제
		m_Request = false;
	}

	#endregion
	/// <summary>
	/// 요청 상태 변경 함수
	/// </summary>
	/// <param name="Flag">요청 상태</param>
	private void RequestComplete(bool Flag) {
		// This lets the wait popup release the duplicate guard, for example after a timeout with
		// no reply.
		m_Request = Flag;
	}
}
