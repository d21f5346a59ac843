using UnityEngine;
using System.Collections.Generic;     // List<T>

/// <summary>
/// Popup that lists the items received from selling guns, one slot per reward with a positive
/// amount.
/// </summary>
public class UIEHPopupGunSellResult : UIEventHandler {
	public GameObject	GunSellResultList;	//슬롯 생성 게임오브젝트

	List<int>			m_GunSellResultList = new List<int>();

	#region Unity Function
	/// <summary>
	/// 초기화 함수
	/// </summary>
	protected override void Awake() {
		base.Awake();
	}
	/// <summary>
	/// 살아있을 때 처음 실행 됨
	/// </summary>
	void Start() {
	}
	/// <summary>
	/// 매 프레임 업데이트
	/// </summary>
	void Update() {
	}

	#endregion
	#region override Function

	/// <summary>
	/// 데이터 초기화 함수
	/// </summary>
	public override void Initialize() {
		base.Initialize();
	}

	/// <summary>
	/// 창 열림 후 실행 되는 함수
	/// </summary>
	public override void Open() {
		//스크롤 보정 함수 실행
		GunSellResultList.GetComponent<UIGunSellResultList>().Initialize();
	}

	/// <summary>
	/// 닫을 때
	/// </summary>
	public override void Close() {
	}

	/// <summary>
	/// 루트부모에서 깊이값 잰 다음 각 자식들에게 실행시키는 함수
	/// </summary>
	/// <param name="CurrentDepth">깊이값</param>
	public override void SetOpenDepth(int CurrentDepth) {
		//이벤트 핸들러 들어있는 오브젝트일 경우
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;

		//스크롤 리스트 깊이 갱신
		GunSellResultList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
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
	/// 판매 결과창에서 확인 버튼 눌렀을 때
	/// </summary>
	public void On_Yes() {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		ClosePopup();
	}

	#endregion

	/// <summary>
	/// GetResult is indexed by EGunSellResultItem and needs at least Max entries. StarCount is read
	/// in order, once for each gun entry with a positive amount.
	/// </summary>
	public void SetData(int[] GetResult, int[] StarCount) {
		// The first pass collects the indices with a positive amount, so the list can be sized
		// before any slot is filled.
		m_GunSellResultList.Clear();
		int ItemCount = 0;
		for (int i = 0; i < (int)CommonDefine.EGunSellResultItemMax.Max; i++) {
			if (GetResult[i] > 0) {
				m_GunSellResultList.Add(i);
			}
		}

		ItemCount = m_GunSellResultList.Count;

		//갯수에 따라 리스트 설정 갱신
		GunSellResultList.GetComponent<UIGunSellResultList>().Init(ItemCount);

		// The second pass must test the same condition as the first, so ItemCount stays within
		// m_GunSellResultList.
		ItemCount = 0;
		int CurrentGunStarCount = 0;
		for (int i = 0; i < (int)CommonDefine.EGunSellResultItemMax.Max; i++) {
			if (GetResult[i] > 0) {
				//기어 코인
				if (i == (int)CommonDefine.EGunSellResultItem.Item_GunCoin) {
					GunSellResultList.GetComponent<UIGunSellResultList>().SetItem(m_GunSellResultList[ItemCount++], GetResult[i],
																				 (int)CommonDefine.EGunSellResultType.GunCoin,
																				 0,
																				 1);
				}
				//강화재 
				else if (i >= (int)CommonDefine.EGunSellResultItem.Item_Gold && i <= (int)CommonDefine.EGunSellResultItem.Item_SpGun4 &&
						 i != (int)CommonDefine.EGunSellResultItem.Item_SpGun1 && i != (int)CommonDefine.EGunSellResultItem.Item_SpGun2) {
					// The material slot index is the offset from Item_Gold, so Item_Gold maps to
					// slot 0.
					GunSellResultList.GetComponent<UIGunSellResultList>().SetItem(m_GunSellResultList[ItemCount++], GetResult[i],
																				 (int)CommonDefine.EGunSellResultType.GunMaterial,
																				 (i - (int)CommonDefine.EGunSellResultItem.Item_Gold),
																				 1);
				}
				else if (i >= (int)CommonDefine.EGunSellResultItem.Item_Gun1) {
					// SpGun1 and SpGun2 sit at or above Item_Gun1 and are offset by one less than
					// the other guns. The material range up to Item_SpGun4 leaves them out, so
					// they are handled here as guns.
					if (i == (int)CommonDefine.EGunSellResultItem.Item_SpGun1 ||
						i == (int)CommonDefine.EGunSellResultItem.Item_SpGun2) {
						GunSellResultList.GetComponent<UIGunSellResultList>().SetItem(m_GunSellResultList[ItemCount++], GetResult[i],
																					 (int)CommonDefine.EGunSellResultType.Gun,
																					 (i - ((int)CommonDefine.EGunSellResultItem.Item_Gun1 - 1)),
																					 StarCount[CurrentGunStarCount++]);
					}
					else {
						// Each gun uses the next star count in order, whatever its item index is.
						GunSellResultList.GetComponent<UIGunSellResultList>().SetItem(m_GunSellResultList[ItemCount++], GetResult[i],
																					 (int)CommonDefine.EGunSellResultType.Gun,
																					 (i - (int)CommonDefine.EGunSellResultItem.Item_Gun1),
																					 StarCount[CurrentGunStarCount++]);
					}
				}
			}
		}

		//설정 갱신
		GunSellResultList.GetComponent<UIGunSellResultList>().End();
	}
}
