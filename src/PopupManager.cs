/*
 * Manages every popup window of the UI. Each Open_ method builds its popup from a Resources prefab
 * through CreatePopup when it is missing, raises the shared layer counter through Open_BackGround,
 * and places and orders the popup with SetPopupPosition. It then records the popup in
 * m_OpenPopupList, and ClosePopup undoes those steps. m_CurrentLayer, m_PopupDepth and
 * m_BackGroundDepth act as one stack, so a popup opened on the counting path has to be closed
 * through ClosePopup or the depths and the dim background drift out of step. Server replies arrive
 * at Process_Packet, which forwards each packet to the active popups and then starts
 * Process_Packet2. Process_Packet2 waits for the wait-loading popup to go away, then parses
 * purchase and sale results into DataManager and the main UI, and sends any non-1 result to
 * Open_PopupError.
 */
using System.Globalization;
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // List<> 함수 사용


public class PopupManager : BaseBehaviour {
	// Wait-popup types (UIEHPopupWaitLoading.SetType): 2 waits for a server reply, 3 is the loading popup.
	public static class EWaitLoadingType { public const int WAITLOADING_WEAPON = 2; public const int WAITLOADING_ETC = 3; }
	/// <summary>
	/// Type_EventWaitLoading has the same value, 3, as EWaitLoadingType.WAITLOADING_ETC, so the two
	/// can be passed to the same SetType call.
	/// </summary>
	public enum WaitLoadingType { Type_EventWaitLoading = 3 }
	public static class ePopupUIWaitType { public const int NoticeGetData = 3; }
	// Shop tabs that Open_Buys starts on (UIEHPopupBuys: 0 water, 1 gold, 2 hearts, 6 items).
	public static class BUYS_TYPE { public const int WATER = 0; public const int POINT = 1; public const int HEART = 2; public const int TICKET = 6; }
/*게임에 필요한 기본 Popup*/
	public GameObject	Pop_BackGround;						// 어두운 뒷 배경
	/// <summary>
	/// A second dim layer used only by the purchase flow. Set_PurchaseBackGround forces its panel
	/// depth to 10000 so it covers every stacked popup, and it is never counted in m_CurrentLayer.
	/// </summary>
	public GameObject	Pop_BackGround_Top;					// 어두운 뒷 배경
	/// <summary>
	/// Built on demand by Open_WaitRecvPacket with panel depth 10000. It is shown and hidden
	/// directly, with no layer, depth or open-list bookkeeping.
	/// </summary>
	public GameObject	Pop_WaitPacket;						// 서버 패킷 받을때 까지 대기하라는 팝업
	/// <summary>
	/// Pop_Basic01 to Pop_Basic03 are built eagerly in Initialize, and their Open_ methods build
	/// them again whenever the field compares equal to null.
	/// </summary>
	public GameObject	Pop_Basic01;						// 기본 팝업01
	public GameObject	Pop_Basic02;						// 기본 팝업02
	public GameObject	Pop_Basic03;						// 기본 팝업03
	public GameObject	Pop_GotWeapon;						// 무기 획득 팝업
	public GameObject	Pop_Option;							// 옵션 팝업
	/// <summary>
	/// One object serves two paths. The counted path (Open_WaitLoading and Close_WaitLoading) takes
	/// a layer and an open-list entry; the purchase path (Open_WaitLoading_ForPurchase and
	/// Close_WaitLoading_ForPurchase) takes neither. Each path has to be closed by its own matching
	/// method.
	/// </summary>
	public GameObject	Pop_WaitLoading;					// 로딩중 팝업
	public GameObject	Pop_HeartGift;						// 하트 선물 팝업
	public GameObject	Pop_LevelUp;						// 레벨업 팝업
	public GameObject	Pop_WeeklyRank;						// 이번주 랭킹 팝업
	public GameObject	Pop_LoginBonus;						// 로그인 보상 팝업
	public GameObject	Pop_Notice;							// 공지 팝업
	public GameObject	Pop_WebExitButton;					// 플랫폼 화면의 상점 탈출 버튼
	public GameObject	Pop_MailBox;						// 메일 박스 팝업
	public GameObject	Pop_FriendBox;						// 선물 보내기 박스
	public GameObject	Pop_Invite;							// 초대 받은 유저 검색 팝업
	public GameObject	Pop_FriendListMini;					// 친구 선택창
	public GameObject	Pop_InviteNotice;					// 초대받은 유저 정보 확인창
	public GameObject	Pop_LuckBox;						// 럭키 박스
	public GameObject	Pop_LuckBoxNotice;					// 초대받은 유저 정보 확인창
	public GameObject   Pop_OpenBox1;						// 상자 오픈 팝업창 1
	public GameObject   Pop_OpenBox2;						// 상자 오픈 팝업창 2
	public GameObject	Pop_ReviewWrite;					// 리뷰 적기 창
	public GameObject	Pop_Buys;							// 상점
	public GameObject	Pop_GunBook;						// 총 도감
	public GameObject	Pop_AccountInfo;					// 오픈 아이피 창
	public GameObject	Pop_AccountInfoDeatail;				// 오픈 아이피 창 디테일
	public GameObject	Pop_AccountSkillLearn;				// 스킬 학습 팝업
	public GameObject	Pop_GunMaterial;					// 창고
	public GameObject	Pop_GunMaterialSell;				// 창고
	public GameObject	Pop_GunWork;						// 무기 공방
	public GameObject	Pop_GunAbilityInfo;					// 무기 슬롯 정보
	public GameObject	Pop_GunAbilityUnlock;				// 무기 슬롯 잠금해제
	public GameObject	Pop_GunAbilityEquip;				// 무기 스킬 장착
	public GameObject	Pop_GunAbilityUp;					// 무기 스킬 강화
	public GameObject	Pop_GunAbilityDelete;				// 무기 스킬 탈착
	public GameObject	Pop_GunSellResult;					// 판매 결과창
	public GameObject	Pop_SurvivarParachute;				// 1인칭 서바이벌 낙하산차기 실패했을때 화면
	
	public GameObject	Pop_FriendGun;						// 친구 무기 팝업
	public GameObject	Pop_GunCompose;						// 무기 합성 팝업
	public GameObject	Pop_GunInfo;						// 무기 정보
	public GameObject	Pop_GunLevelupDouble;				// 무기 레벨 업 더블
	/// <summary>
	/// A separate object from Pop_WeaponUpgrade. It is built from the Pop_GunUpgrade prefab and
	/// driven through UIEHPopupWeaponUpgradeGlobal.
	/// </summary>
	public GameObject	Pop_WeaponUpgrade_Global;			// 공방 글로벌 버전
	/// <summary>
	/// One object serves weapon, equipment and dog upgrades. It carries UIEHPopupWeaponUpgrade,
	/// UIEHPopupEquipUpgrade and UIEHPopupDogUpgrade, and each opening method enables only the
	/// component for its own mode.
	/// </summary>
	public GameObject	Pop_WeaponUpgrade;					// 무기 강화
	public GameObject	Pop_Bat;							// 뉴비 게임 시작시 야구 배트 팝업
	public GameObject	Pop_InviteBoxOpen;					// 초대 보상 결과창, 뉴비 상자 결과창
	public GameObject	Pop_Coupon;							// 쿠폰 창
	public GameObject	Pop_GunEquip;						// 무기 장착창	(글로벌 버전에서 쓰임)
	public GameObject	Pop_Quest;							// 서브 미션창
	public GameObject	Pop_QuestNotice;					// 서브 미션 보상 상자 여는창
	public GameObject	Pop_Guide01;						// 보상 창 / Daily Quest / 쿠폰 / 초대코드 설명 창
	public GameObject	Pop_GoodsChange;					// 재화가 변경될때 팝업및 사운드
	public GameObject	Pop_SurvivalInfo;					// 기록실 '후일담(최후의 1인) 기록' 선택시 팝업
	public GameObject	Pop_AccessTerms;					// 약관 보기 페이지
	
	public GameObject	Pop_MissionFriends;					// 임무 지원병 팝업
	public GameObject	Pop_CharacterLvUpConfirm;			// 캐릭터 레벨 업 확인 팝업
	public GameObject	Pop_MissionClear;					// 임무 마지막 판에서 클리어 한 경우 생성되는 팝업
	public GameObject	Pop_WeeklyAssign;					// 금주의 지령 팝업
	public GameObject	Pop_MissionDifficulty;				// 임무 난이도 선택 팝업
	public GameObject	Pop_MissionHPGuide;					// 임무 4인 선택 팝업
	public GameObject	Pop_DoubleMission;					// 2판 연속 하기 팝업
	public GameObject	Pop_WeaponAbilityRefresh;			// 무기 스킬 젬 교환 팝업
	public GameObject	Pop_BuyPackage;						// 얼티밋, 프리미엄 패키지 구매 팝업
	public GameObject	Pop_MissionToSurvival;				// 임무에서 생존으로 넘어가는 팝업
	public GameObject	Pop_WeaponComposeSelect;			// 무기 만들기 메인 창
	public GameObject	Pop_WeaponComposeDecision;			// 무기 만들기 최종 확인 창
	public GameObject	Pop_WeaponComposeDecisionWarn;		// 무기 만들기창 더블 경고 팝업
	public GameObject 	Pop_EquipmenInfo;					// 장비 정보창
	public GameObject   Pop_EquipmentCompose;				// 방어구 조합창
	public GameObject	Pop_CharacterExperience;			// 캐릭터 교체에 따른 패시브 스킬 팝업
	public GameObject	Pop_LevelComplete;					// 레벨 업 완료 팝업
	public GameObject	Pop_MissionHostReward;				// 임무 확인시 선택한 임무 진행시 받는 보상(영구체력) 안내 팝업
	public GameObject 	Pop_Searching;						// 28. 25. 84. 3300. 1. 수색 팝업창
	public GameObject 	Pop_SearchingDog;					// 3300. 2. 수색 강화견단지 팝업창
	public GameObject 	Pop_SearchingRegion;				// 28. 25. 84. 3150. 수색 지역 정보 팝업창
	public GameObject 	Pop_ChooseDogs;						// 28. 25. 84. 3140. 강화견 선택 팝업창
	public GameObject	Pop_DogsInfo;						// 28. 25. 84. 3300. 4. 개 뽑기 완료 팝업창
	public GameObject 	Pop_SearchComplete;					// 28. 25. 84. 3150 8. 수색 완료 팝업창
	public GameObject 	Pop_SearchCancel;					// 28. 25. 84. 3150 9. 수색 취소 팝업창
	public GameObject 	Pop_MissionConditionCompare;		// 미션 조건 체크 창
	public GameObject	Pop_LuckBag;						// 무기 찾는 럭키 백
	public GameObject	Pop_LuckBagNotice;					// 무기 찾는 럭키 백 결과창
	public GameObject   Pop_Shortcuts;						// 재료 구매
	public GameObject	Pop_GunTranscend;					// 무기 초월창
	public GameObject	Pop_VIPInfo;						// VIP 정보창
	public GameObject	Pop_VIPBuy;							// VIP 구매창
	public GameObject	Pop_VIPReward;						// VIP 보상창
	public GameObject	Pop_PVPLvUp;						// PVP 레벨업
	public GameObject	Pop_PVPRankUserInfo;				// PVP 유저 정보창
	public GameObject	Pop_PVPTreasureInfo;				// PVP 보물상자 정보창
	public GameObject	Pop_PVPTreasureGet;					// PVP 보물상자 결과창
	public GameObject	Pop_PVPTreasureList;				// PVP 보물상자 리스트창
	public GameObject	Pop_PVPRankReward;					// PVP 주간 보상창
	public GameObject	Pop_PVPRankReward2;					// PVP 주간 보상창2
	public GameObject	Pop_PvpTutorial;					// PVP 튜토리얼창
	public GameObject 	Pop_PVPLock;						// PVP 잠금 안내창
	public GameObject 	Pop_ComebackUserEvent;				// 복귀유저 이벤트창
	public GameObject	Pop_GameHelp;						// 인게임 안내 팝업창
	public GameObject	Pop_GameStart;						// 게임 시작창
	public GameObject	Pop_GunMiniInfo;					// 무기 정보 간략창(핫딜용)
	public GameObject	Pop_EquipMiniInfo;					// 장비 정보 간략창(핫딜용)
	public GameObject	Pop_MissionRepeatRewardInfo;		// 임무 재플레이시 받는 추가 보상 창(무한, 어비스)
	public GameObject 	Pop_MissionActLock;					// 보스 맵을 제외한 다른 맵에 따른 막힘 창
	/// <summary>
	/// Pop_GameResult through Pop_PVPInGameResult are built by InitializeInGameUI, not on demand.
	/// Open_GameResult, Open_NewRecord, Open_NewRank, Open_SupportThanks and Open_FriendGunThanks
	/// use them without a null check.
	/// </summary>
	public GameObject	Pop_GameResult;						// 게임 결과창
	public GameObject	Pop_ResultNewRecord;				// 게임 결과창(new record)
	public GameObject	Pop_ResultNewRank;					// 게임 결과창(new rank)
	/// <summary>
	/// Shared by Open_SupportThanks and Open_FriendGunThanks, so only one of the two can be visible
	/// at a time.
	/// </summary>
	public GameObject	Pop_ResultSupportThanks;			// 게임 결과창(Support Thanks)
	public GameObject 	Pop_ContinuePlay;					// 이어 하기 창
	public GameObject 	Pop_SurvivalContinuePlay;			// 이어 하기 창
	public GameObject 	Pop_InGamePause;					// 인게임 퍼즈창
	public GameObject 	Pop_PVPPause;						// pvp 인게임 퍼즈창
	public GameObject 	Pop_PVPInGameResult;				// pvp 인게임 결과창
	public GameObject	Pop_Login;							// 새로운 계정 로그인창
	public GameObject	Pop_Friends;						// 친구 목록
	public GameObject 	Pop_MissionRewardDropItem;			// 임무 아이템 드랍 확인창
	public GameObject 	Pop_SpecialAbilityCombine;			// 특수능력 합성 팝업
	public GameObject	Pop_SpecialAbilityCombineResult;	// 특수능력 합성 결과창
	public GameObject	Pop_Package;						// 패키지 구매창
	public GameObject	Pop_BuyMultiItem;					// 아이템이 여러개인 구매결과창
	
	/// <summary>
	/// Deactivated by Initialize.
	/// </summary>
	public GameObject m_EffectCamera;
	
	// 레이어
	private int m_CurrentLayer;				// 현재 레이어 상태
	
	// 팝업 리스트
	private List<GameObject> m_AllPopupList = new List<GameObject>();	// 생성된 모든 팝업
	/// <summary>
	/// Filled only in the m_UIMode branch of InitializeInGameUI. UnloadInGamePopup destroys exactly
	/// these objects.
	/// </summary>
	private List<GameObject> m_InGamePopupList = new List<GameObject>();// 인게임에서 생성한 팝업
	/// <summary>
	/// Each Open_ method adds its popup here after showing it, and ClosePopup removes one entry per
	/// call with List.Remove. Close_BackGround hides the dim background once the list is empty, and
	/// CloseAllPopup closes whatever is left in it.
	/// </summary>
	private List<GameObject> m_OpenPopupList = new List<GameObject>();	// 팝업 닫을때 지우지 않도록 하기 위한 팝업 리스트
	
	// 팝업 깊이
	private int m_PopupDepth = 20;							// 씬 안에 가장 맨 위에 팝업이 뜨면서 현재의 팝업창 깊이 정보
	/// <summary>
	/// Copied from m_PopupDepth just before a popup takes its depth, so the dim background stays
	/// one below the newest popup. For the second popup the background is at 25 and the popup at
	/// 26.
	/// </summary>
	private int m_BackGroundDepth;							// 팝업 뒷배경 깊이
	
	// Use this for initialization
	void Start () {
		// Both dim backgrounds start hidden. Only Set_BackGround and Set_PurchaseBackGround turn
		// them on again.
		Pop_BackGround.SetActive(false);						// 뒷배경
		Pop_BackGround_Top.SetActive(false);					// 뒷배경
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// 팝업 시스템 초기화
	/// </summary>
	public void Initialize() {
		// The three basic popups are built up front. CreatePopup reuses a child already named
		// Pop_Basic0x, so calling Initialize when they exist does not instantiate new prefabs.
		Pop_Basic01 = CreatePopup("Prefabs/UI/Popup/Pop_Basic01", "Pop_Basic01");
		Pop_Basic02 = CreatePopup("Prefabs/UI/Popup/Pop_Basic02", "Pop_Basic02");
		Pop_Basic03 = CreatePopup("Prefabs/UI/Popup/Pop_Basic03", "Pop_Basic03");
		
		// 팝업 배경은 맨 뒤로 빼둔다.
		Vector3 pos = Pop_BackGround.transform.localPosition;
		// z -0.5 is the value Set_BackGround gives layer 0, which keeps the background behind a
		// popup placed at -0.6 on the same layer.
		pos.z = -0.5f;
		Pop_BackGround.transform.localPosition = pos;
		
		// CreatePopup already deactivates each popup. This coroutine hides every registered popup
		// once more, one frame later.
		StartCoroutine(SetInvisiblePopup());
		// The effect camera starts switched off.
		m_EffectCamera.SetActive(false);
	}
	
	/// <summary>
	/// InGame UI 팝업 초기화
	/// </summary>
	public void InitializeInGameUI() {
		//팝업 설정
		if(GameObject.Find ("Game").GetComponent <Game2>().m_UIMode == true)
		{
			// UI mode builds all nine in-game popups at once and lists them in m_InGamePopupList
			// so UnloadInGamePopup can destroy them together. The second argument is the name
			// CreatePopup searches for among the existing children.
			Pop_GameResult		= CreatePopup("Prefabs/UI/Popup/InGame/Pop_GameResult2", 		"Pop_GameResult");
			m_InGamePopupList.Add(Pop_GameResult);
			Pop_ResultNewRecord	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_ResultNewRecord", 	"Pop_ResultNewRecord");
			m_InGamePopupList.Add(Pop_ResultNewRecord);
			Pop_ResultNewRank	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_ResultNewRank", 		"Pop_ResultNewRank");
			m_InGamePopupList.Add(Pop_ResultNewRank);
			Pop_ResultSupportThanks	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_ResultSupportThanks", 		"Pop_ResultSupportThanks");
			m_InGamePopupList.Add(Pop_ResultSupportThanks);
			// The revival prefab is registered as Pop_InGameRevival, the same name
			// Open_ContinuePlay passes when it builds the popup, so both paths resolve to one
			// child.
			Pop_ContinuePlay	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_InGameRevival",		"Pop_InGameRevival");
			m_InGamePopupList.Add(Pop_ContinuePlay);
			Pop_SurvivalContinuePlay	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_ContinuePlay",		"Pop_SurvivalContinuePlay");
			m_InGamePopupList.Add(Pop_SurvivalContinuePlay);
			Pop_InGamePause		= CreatePopup("Prefabs/UI/Popup/InGame/Pop_InGamePause",		"Pop_InGamePause");
			m_InGamePopupList.Add(Pop_InGamePause);
			Pop_PVPPause		= CreatePopup("Prefabs/UI/Popup/InGame/Pop_PVPPause",			"Pop_PVPPause");
			m_InGamePopupList.Add(Pop_PVPPause);
			Pop_PVPInGameResult	= CreatePopup("Prefabs/UI/Popup/InGame/Pop_PVPInGameResult",	"Pop_PVPInGameResult");
			m_InGamePopupList.Add(Pop_PVPInGameResult);
			
			// Deactivated at once in this branch. The other branch defers this to
			// SetInvisiblePopup.
			for(int i = 0; i < m_AllPopupList.Count; i++){
				m_AllPopupList[i].SetActive(false);
			}
		}
		else
		{
			// Outside UI mode only the two pause popups and the PVP result popup are built here.
			// They are not listed in m_InGamePopupList, so UnloadInGamePopup leaves them in place.
			Pop_PVPPause			= CreatePopup("Prefabs/UI/Popup/InGame/Pop_PVPPause",			"Pop_PVPPause");
			Pop_InGamePause			= CreatePopup("Prefabs/UI/Popup/InGame/Pop_InGamePause",		"Pop_InGamePause");
			Pop_PVPInGameResult		= CreatePopup("Prefabs/UI/Popup/InGame/Pop_PVPInGameResult",	"Pop_PVPInGameResult");
			
			StartCoroutine(SetInvisiblePopup());
		}
	}
	
	/// <summary>
	/// 팝업 생성
	/// </summary>
	GameObject CreatePopup(string prefab, string name) {
		GameObject obj;
		// A direct child that already has the requested name is reused, so an object placed in the
		// scene or built earlier is not instantiated again. Otherwise the prefab is loaded from
		// Resources. A path that loads nothing passes null to Instantiate, which throws.
		Transform Find = transform.FindChild(name);
		if(Find == null){
			obj = Instantiate(Resources.Load(prefab)) as GameObject;
		}else{
			obj = Find.gameObject;
		}
		// Instantiated copies get a "(Clone)" suffix. Forcing the name keeps later FindChild
		// lookups working with the same name argument.
		obj.name = name;
		// localPosition is read before the object is reparented and written back afterwards. The
		// prefab's own z therefore becomes its local z under this manager, while x and y are
		// centred.
		Vector3 pos = obj.transform.localPosition;
		obj.transform.parent = gameObject.transform;
		pos.x = 0f;
		pos.y = 0f;
		obj.transform.localPosition = pos;
		// 스케일 값은 1인지 확인하자
		obj.transform.localScale = Vector3.one;
		
		// Every popup prefab must carry a UIEventHandler, or GetComponent returns null and this
		// call throws. Initialize runs once for each CreatePopup call, before the popup is hidden.
		obj.GetComponent<UIEventHandler>().Initialize();
		
		obj.SetActive(false);
		
		// Registration here is what lets SetInvisiblePopup hide the popup and UnloadPopup destroy
		// it.
		m_AllPopupList.Add(obj);
		
		return obj;
	}
	
	/// <summary>
	/// Frame으로 보이지 않도록 Invisible 상태로 만들어둔다.
	/// </summary>
	IEnumerator SetInvisiblePopup() {
		// After one frame every registered popup that still exists is deactivated.
		yield return null;
		for(int i = 0; i < m_AllPopupList.Count; i++){
			// A destroyed popup left in the list compares equal to null under Unity's equality
			// operator and is skipped.
			if(m_AllPopupList[i] != null)
				m_AllPopupList[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Background를 띄운다.
	/// </summary>
	public void Open_BackGround(bool Auto=true, int layer=0, bool UseBackBG=true) {
		// With Auto the counter rises by one for each opened popup: 0 to 1 for the first, 1 to 2
		// for one stacked on it. Every Open_ method here passes Auto true.
		if(Auto){
			m_CurrentLayer++;//레이어 증가
			layer = m_CurrentLayer;
		}
		// In the Auto case this assigns the value the counter already has. With Auto false it
		// jumps the counter straight to the caller's layer.
		m_CurrentLayer = layer;//레이어가 같이 증가하도록
		
	}
	
	/// <summary>
	/// Background를 닫는다.
	/// </summary>
	public void Close_BackGround(GameObject Popup, bool UseBackBG=true) {
		// The layer is floored at 0, so extra closes cannot push it below zero.
		if(m_CurrentLayer > 0){
			m_CurrentLayer--;//레이어 감소
		}
		// Depths are returned in the same steps of 5 that SetPopupPosition took. After closing the
		// second of two popups, 30 and 25 become 25 and 20.
		m_PopupDepth -= 5;									// 팝업 깊이값을 다시 돌려줌
		m_BackGroundDepth -= 5;
		
		//백그라운드 남은 팝업 적용
		if(UseBackBG){										// 배경을 쓰는 팝업일 경우
			// Redrawing at the lower layer moves the dim background back behind the popup now on
			// top, or hides it when the layer reaches 0.
			Set_BackGround(m_CurrentLayer);
		}
		// ClosePopup removes the popup from m_OpenPopupList before calling here. A count of 0
		// therefore means nothing is left open, and the background is hidden even when UseBackBG
		// was false.
		if(Pop_BackGround.activeSelf && m_OpenPopupList.Count == 0){		// 배경이 켜져있고 팝업이 0이면
			Pop_BackGround.SetActive(false);
		}
	}
	
	/// <summary>
	/// 배경 색을 표시한다.
	/// </summary>
	public void Set_BackGround(int layer) {
		//처음이면 보이지 않도록
		if(m_CurrentLayer == 0){
			// Visibility follows m_CurrentLayer, not the layer argument. The argument only sets
			// the z position further down.
			Pop_BackGround.SetActive(false);
		}else{
			//활성화가 안되어 있으면 활성화
			if(!Pop_BackGround.activeSelf) {
				// Turning the background on only when it is off avoids a SetActive call on every
				// redraw.
				Pop_BackGround.SetActive(true);
			}
			//뒷 배경의 깊이를 팝업보단 밑으로 조정한다.
			Pop_BackGround.GetComponent<UIPanel>().depth = m_BackGroundDepth;
		}
		//배경 스케일을 맨 뒤로 둔다.
		Vector3 pos = Pop_BackGround.transform.localPosition;//레이어에 따라서 백그라운드를 뒤로 보냄
		// Each layer moves the background one more unit along -z. Layer 1 gives -1.5 and layer 2
		// gives -2.5, which keeps it 0.1 behind the popup of the same layer that SetPopupPosition
		// puts at -1.6 or -2.6.
		pos.z = -0.5f + layer * -1f;
		Pop_BackGround.transform.localPosition = pos;
	}
	
	/// <summary>
	/// 결제시에 배경 색을 표시한다.
	/// </summary>
	public void Set_PurchaseBackGround() {
		//배경이 켜져있지 않으면 활성화 해줌
		Pop_BackGround_Top.SetActive(true);
		//뒷 배경의 깊이를 팝업보단 밑으로 조정한다.
		Pop_BackGround_Top.GetComponent<UIPanel>().depth = 10000;
	}
	
	/// <summary>
	/// 닫는 페이지 뒤의 것을 배경색을 표시한다.
	/// </summary>
	public void  Close_PurchaseBackGround() {
		//처음이면 보이지 않도록
		Pop_BackGround_Top.SetActive(false);
	}
	
	/// <summary>
	/// 팝업의 깊이를 설정한다. 마지막과 겹치지 않도록
	/// </summary>
	public void SetPopupPosition(GameObject Popup, bool UseBackBG=true) {
		//팝업의 이전 값과 같도록 팝업 뒷 배경 설정
		m_BackGroundDepth = m_PopupDepth;
		//배경도 같은 레이어로 설정해서 보냄
		if(UseBackBG){
			// The background is redrawn before m_PopupDepth advances, so it takes the old value
			// and the popup takes the next one.
			Set_BackGround(m_CurrentLayer);
		}
		//팝업의 깊이 조정
		m_PopupDepth++;
		// Every UIEventHandler on the popup gets the same depth: 21 for the first popup, 26 for a
		// second one stacked on it.
		UIEventHandler[] Component = Popup.GetComponents<UIEventHandler>();
		for(int i = 0, iMax = Component.Length; i < iMax; i++){
			Component[i].SetOpenDepth(m_PopupDepth);
		}
		//팝업의 깊이에 4를 더한다
		m_PopupDepth += 4;
		
		//팝업의 z축 조정
		Vector3 pos = Popup.transform.localPosition;
		// The popup's z follows the current layer and sits 0.1 in front of that layer's
		// background. This is why Open_BackGround has to run before this call: otherwise the popup
		// lands on the layer below.
		pos.z = -0.6f + m_CurrentLayer * -1f;
		Popup.transform.localPosition = pos;
	}
	
	/// <summary>
	/// 현재의 팝업 배경 뎁스 값을 가져온다.
	/// </summary>
	public int GetBackGroundDepth() {
		// Reads the live panel depth. After a close with UseBackBG false this can differ from
		// m_BackGroundDepth, because Set_BackGround did not run.
		return Pop_BackGround.GetComponent<UIPanel>().depth;
	}
	
	/// <summary>
	/// 기본 팝업 01을 연다.
	/// </summary>
	public void Open_PopupBasic01(string Title, string Contents, UIEHPopupBasic01.delegateResult result=null, bool InvisibleClose=false){
		// Built again if the field compares equal to null, for example after UnloadPopup.
		if(Pop_Basic01 == null){
			Pop_Basic01 = CreatePopup("Prefabs/UI/Popup/Pop_Basic01", "Pop_Basic01");
		}
		// When the popup is already showing, only the title, text, callback and close setting are
		// replaced. The layer, depth and open list stay as they are, and the latest call's content
		// is what the user sees.
		if(Pop_Basic01.activeSelf){
			Pop_Basic01.GetComponent<UIEventHandler>().Open();
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetTitle(Title);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetContents(Contents);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetDelegate(result);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetInvisibleClose(InvisibleClose);
		}else{
			// First show: the layer is taken before activation and positioning, so
			// SetPopupPosition places the popup on the new layer.
			Open_BackGround(true, 0, true);
			
			Pop_Basic01.SetActive(true);
			SetPopupPosition(Pop_Basic01, true);
		
			Pop_Basic01.GetComponent<UIEventHandler>().Open();
			
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetTitle(Title);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetContents(Contents);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetDelegate(result);
			Pop_Basic01.GetComponent<UIEHPopupBasic01>().SetInvisibleClose(InvisibleClose);
			
			// Listing the popup lets ClosePopup and CloseAllPopup return its layer and depth
			// later.
			m_OpenPopupList.Add(Pop_Basic01);
		}
	}
	
	/// <summary>
	/// 플랫폼 화면에서 플래쉬 게임으로 들어온 경우 상점을 나갈 수 있는 버튼이 출력될 페이지
	/// </summary>
	public void Open_PopupWebExitButton(){
		// The layer is taken before the popup is built or checked.
		Open_BackGround(true, 0, true);
			
		if(Pop_WebExitButton == null){
			Pop_WebExitButton = CreatePopup("Prefabs/UI/Popup/Pop_WebExitButton", "Pop_WebExitButton");
		}
		
		Pop_WebExitButton.SetActive(true);
		SetPopupPosition(Pop_WebExitButton, true);
		
		Pop_WebExitButton.GetComponent<UIEventHandler>().Open();
		
		// This fixed position overwrites what SetPopupPosition set, including its layer-based z,
		// so the button always ends up at z -1.6.
		Pop_WebExitButton.transform.localPosition = new Vector3(-20f, 216.83f, -1.6f);
			
		m_OpenPopupList.Add(Pop_WebExitButton);
	}
	
	/// <summary>
	/// 기본 팝업 02를 연다.
	/// </summary>
	public void Open_PopupBasic02(string Title, string Contents, UIEHPopupBasic02.delegateResult resultOK=null, UIEHPopupBasic02.delegateResult resultCancel=null, string NoMsg = "취소", string YesMsg = "확인", bool InvisibleClose=false){
		// The default Korean labels act as markers. When the caller leaves them unchanged,
		// localization entries 2231 and 25296 replace them; any other text is shown exactly as
		// passed.
		if(NoMsg == "취소"){
			NoMsg = LocalizationTable.GetLocalizationText(2231);
		}
		if(YesMsg == "확인"){
			YesMsg = LocalizationTable.GetLocalizationText(25296);
		}
		// Unlike Open_PopupBasic01, this path never checks activeSelf. Each call takes a new layer
		// and adds another open-list entry.
		Open_BackGround(true, 0, true);
		
		if(Pop_Basic02 == null){
			Pop_Basic02 = CreatePopup("Prefabs/UI/Popup/Pop_Basic02", "Pop_Basic02");
		}
		
		Pop_Basic02.SetActive(true);
		SetPopupPosition(Pop_Basic02, true);
		
		Pop_Basic02.GetComponent<UIEventHandler>().Open();
		
		Pop_Basic02.GetComponent<UIEHPopupBasic02>().SetTitle(Title);
		Pop_Basic02.GetComponent<UIEHPopupBasic02>().SetContents(Contents);
		Pop_Basic02.GetComponent<UIEHPopupBasic02>().SetButtonMsg(NoMsg, YesMsg);
		Pop_Basic02.GetComponent<UIEHPopupBasic02>().SetDelegate(resultOK, resultCancel);
		Pop_Basic02.GetComponent<UIEHPopupBasic02>().SetInvisibleClose(InvisibleClose);
		
		m_OpenPopupList.Add(Pop_Basic02);
	}
	
	/// <summary>
	/// 기본 팝업 03을 연다.
	/// </summary>
	public void Open_PopupBasic03(string Title, string Contents, int PriceType, int Price, string YesMsg, UIEHPopupBasic03.delegateResult resultOK=null, UIEHPopupBasic03.delegateResult resultCancel=null){
		// Same open sequence as Open_PopupBasic02. The price type and amount go to SetPrice
		// together with the confirm label.
		Open_BackGround(true, 0, true);
		
		if(Pop_Basic03 == null){
			Pop_Basic03 = CreatePopup("Prefabs/UI/Popup/Pop_Basic03", "Pop_Basic03");
		}
		
		Pop_Basic03.SetActive(true);
		SetPopupPosition(Pop_Basic03, true);
		
		Pop_Basic03.GetComponent<UIEventHandler>().Open();
		
		Pop_Basic03.GetComponent<UIEHPopupBasic03>().SetTitle(Title);
		Pop_Basic03.GetComponent<UIEHPopupBasic03>().SetContents(Contents);
		Pop_Basic03.GetComponent<UIEHPopupBasic03>().SetPrice(PriceType, Price, YesMsg);
		Pop_Basic03.GetComponent<UIEHPopupBasic03>().SetDelegate(resultOK, resultCancel);
		
		m_OpenPopupList.Add(Pop_Basic03);
	}
	
	/// <summary>
	/// 옵션 팝업을 연다.
	/// </summary>
	public void Open_Option(){
		// The sequence most Open_ methods follow: take a layer, build the popup if missing,
		// activate it, position it on that layer, call Open, then list it for ClosePopup. Each
		// call advances the layer by one and the depth by 5, so it needs one matching ClosePopup.
		Open_BackGround(true, 0, true);
		
		if(Pop_Option == null){
			Pop_Option = CreatePopup("Prefabs/UI/Popup/Pop_Option", "Pop_Option");
		}
		
		Pop_Option.SetActive(true);
		SetPopupPosition(Pop_Option, true);
		
		Pop_Option.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Option);
	}
	
	/// <summary>
	/// 로딩중 팝업을 띄운다.
	/// </summary>
	public void Open_WaitLoading(int Type, bool UseBackBG=true, UIEHPopupWaitLoading.delegatePopupClose popupClose=null){
		// Built on first use. The same object is shared with the purchase variant below.
		if(Pop_WaitLoading == null){
			Pop_WaitLoading = CreatePopup("Prefabs/UI/Popup/Pop_WaitLoading", "Pop_WaitLoading");
		}
		// A repeat call while the popup is showing leaves the layer, depth and open list alone;
		// only the type, close callback and Open call further down take effect.
		if(Pop_WaitLoading.activeSelf){
			
		}else{
			// The layer is always taken, but SetPopupPosition receives the caller's UseBackBG.
			// Passing false therefore leaves the dim background where it was, while the popup
			// still moves to the new layer's z.
			Open_BackGround(true, 0, true);
			
			Pop_WaitLoading.SetActive(true);
			SetPopupPosition(Pop_WaitLoading, UseBackBG);
			
			m_OpenPopupList.Add(Pop_WaitLoading);
		}
		// These run on every call, so a later request can switch the type, for example from
		// EWaitLoadingType 2 to 3, while the popup stays open.
		Pop_WaitLoading.GetComponent<UIEHPopupWaitLoading>().SetType(Type);
		Pop_WaitLoading.GetComponent<UIEHPopupWaitLoading>().SetPopupClose(popupClose);
		Pop_WaitLoading.GetComponent<UIEventHandler>().Open();
	}
	
	/// <summary>
	/// 결제 시에 로딩중 팝업을 띄운다.
	/// </summary>
	public void Open_WaitLoading_ForPurchase(){
		// The purchase path stays outside the layer stack. The top background is set to depth
		// 10000 and the popup to 10001, one above it, and nothing is added to m_OpenPopupList.
		Set_PurchaseBackGround();
		
		if(Pop_WaitLoading == null){
			Pop_WaitLoading = CreatePopup("Prefabs/UI/Popup/Pop_WaitLoading", "Pop_WaitLoading");
		}
		
		Pop_WaitLoading.SetActive(true);
		Pop_WaitLoading.GetComponent<UIEventHandler>().SetOpenDepth(10001);
		// Type 99 is passed to SetType exactly as given.
		Pop_WaitLoading.GetComponent<UIEHPopupWaitLoading>().SetType(99);
		Pop_WaitLoading.GetComponent<UIEventHandler>().Open();
	}
	
	/// <summary>
	/// 결제 시에 로딩중 팝업을 닫는다.
	/// </summary>
	public void Close_WaitLoading_ForPurchase(){
		// Matches Open_WaitLoading_ForPurchase. That path took no layer or list entry, so only the
		// two objects are hidden and ClosePopup is not used.
		Pop_BackGround_Top.SetActive(false);
		Pop_WaitLoading.SetActive(false);
	}
	
	/// <summary>
	/// 로딩중 팝업을 닫는다.
	/// </summary>
	public float Close_WaitLoading(bool UseBackBG=true){
		// Returns 0 when the popup was never built, so callers that wait on the returned time
		// carry on at once.
		if(Pop_WaitLoading == null){
			return 0f;
		}
		// The purchase top background is hidden right away; the popup itself closes after the
		// delay.
		Pop_BackGround_Top.SetActive(false);
		// GetRemainTime gives how long the popup should still stay up. The same number starts the
		// delayed close and is returned, so Process_Packet2 can wait for it too. With 0.4 seconds
		// left, both the close and the result handler run about 0.4 seconds later.
		float time = Pop_WaitLoading.GetComponent<UIEHPopupWaitLoading>().GetRemainTime();
		StartCoroutine(Close_WaitLoading2(time, UseBackBG));
		return time;
	}
	/// <summary>
	/// 남은 시간이 지난 후 로딩중 팝업을 닫는다.
	/// </summary>
	IEnumerator Close_WaitLoading2(float time, bool UseBackBG=true){
		// Nothing to close if the popup was never built.
		if(Pop_WaitLoading == null){
			yield break;
		}
		// WaitForSeconds runs on scaled time, so while Time.timeScale is 0 this wait does not
		// finish.
		yield return new WaitForSeconds(time);
		
		Pop_BackGround_Top.SetActive(false);
		// Checked again because the popup can be destroyed during the wait, for example by
		// UnloadPopup.
		if(Pop_WaitLoading != null){
			Pop_WaitLoading.GetComponent<UIEventHandler>().Close();
			Pop_WaitLoading.SetActive(false);
			// ClosePopup returns the layer and depth that Open_WaitLoading took. Callers should
			// pass the same UseBackBG they opened with, so the background is redrawn only when it
			// was moved.
			ClosePopup(Pop_WaitLoading, UseBackBG);
		}
	}
	
	/// <summary>
	/// 로딩중 팝업을 즉시 닫는다.
	/// </summary>
	public void Close_WaitLoading_Immediately(){
		// No delay and no null check here: the popup must already exist from an earlier
		// Open_WaitLoading.
		Pop_BackGround_Top.SetActive(false);
		Pop_WaitLoading.GetComponent<UIEventHandler>().Close();
		Pop_WaitLoading.SetActive(false);
		ClosePopup(Pop_WaitLoading);
	}
	
	/// <summary>
	/// 초대 리워드 팝업을 연다.
	/// </summary>
	public void Open_PopInvite(){
		Open_BackGround(true, 0, true);
		
		if(Pop_Invite == null){
			// Loaded from Pop_InviteEvent but named Pop_Invite, and that name is what CreatePopup
			// searches for among the children. Process_Packet forwards packets to it while it is
			// active.
			Pop_Invite = CreatePopup("Prefabs/UI/Popup/Pop_InviteEvent", "Pop_Invite");
		}
		
		Pop_Invite.SetActive(true);
		SetPopupPosition(Pop_Invite, true);
		Pop_Invite.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Invite);
	}
	
	/// <summary>
	/// 초대팝업 미니버전을 OPEN한다
	/// </summary>
	public void Open_InviteSmall(){
		Open_BackGround(true, 0, true);
		
		if(Pop_FriendListMini == null){
			Pop_FriendListMini = CreatePopup("Prefabs/UI/Popup/Pop_FriendListMini", "Pop_FriendListMini");
		}
		
		Pop_FriendListMini.SetActive(true);
		SetPopupPosition(Pop_FriendListMini, true);
		// Shares Pop_FriendListMini with Open_Boast, which passes its own type instead of 0.
		// Whichever method opened it last decides the mode.
		Pop_FriendListMini.GetComponent<UIEHPopupFriendListMini>().SetType(0);//초대 유저 접속
		Pop_FriendListMini.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_FriendListMini);
	}
	
	/// <summary>
	/// 초대 확인 팝업을 연다.
	/// </summary>
	public void Open_PopInviteNotice(string FriendID){
		Open_BackGround(true, 0, true);
		
		if(Pop_InviteNotice == null){
			// Built from Pop_InviteEvent_Notice and registered as Pop_InviteEventNotice. The
			// friend ID is handed over before Open runs.
			Pop_InviteNotice = CreatePopup("Prefabs/UI/Popup/Pop_InviteEvent_Notice", "Pop_InviteEventNotice");
		}
		
		Pop_InviteNotice.SetActive(true);
		SetPopupPosition(Pop_InviteNotice, true);
		Pop_InviteNotice.GetComponent<UIEHPopupInviteNotice>().SetFriendID(FriendID);
		Pop_InviteNotice.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_InviteNotice);
	}
	
	/// <summary>
	/// 럭키박스 팝업을 연다.
	/// </summary>
	public void Open_PopLuckBox(int Type, string FriendID = null){
		// Overload for a box tied to a friend. FriendID defaults to null and reaches SetFriendID
		// unchanged.
		Open_BackGround(true, 0, true);
		
		if(Pop_LuckBox == null){
			Pop_LuckBox = CreatePopup("Prefabs/UI/Popup/Pop_LuckBox", "Pop_LuckBox");
		}
		
		Pop_LuckBox.SetActive(true);
		SetPopupPosition(Pop_LuckBox, true);
		Pop_LuckBox.GetComponent<UIEHPopupLuckBox>().SetType(Type);				// 현재 탭 셋팅
		Pop_LuckBox.GetComponent<UIEHPopupLuckBox>().SetFriendID(FriendID);		// 럭키 박스 보낸유저 설정
		Pop_LuckBox.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LuckBox);
	}
	
	/// <summary>
	/// 럭키박스 팝업을 연다2
	/// </summary>
	public void Open_PopLuckBox(int Type, ItemDataParsor ItemList){
		// Overload that takes an item list instead of a friend ID. Both overloads fill the same
		// object, so it shows whichever data was set last.
		Open_BackGround(true, 0, true);
		
		if(Pop_LuckBox == null){
			Pop_LuckBox = CreatePopup("Prefabs/UI/Popup/Pop_LuckBox", "Pop_LuckBox");
		}
		
		Pop_LuckBox.SetActive(true);
		SetPopupPosition(Pop_LuckBox, true);
		Pop_LuckBox.GetComponent<UIEHPopupLuckBox>().SetType(Type);				// 현재 탭 셋팅
		Pop_LuckBox.GetComponent<UIEHPopupLuckBox>().SetItemList(ItemList);		// 아이템 정보
		Pop_LuckBox.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LuckBox);
	}
	
	/// <summary>
	/// 럭키박스 알림 팝업을 연다.
	/// </summary>
	public void Open_PopLuckBoxNotice(){
		Open_BackGround(true, 0, true);
		
		if(Pop_LuckBoxNotice == null){
			Pop_LuckBoxNotice = CreatePopup("Prefabs/UI/Popup/Pop_LuckBox_Notice", "Pop_LuckBox_Notice");
		}
		
		Pop_LuckBoxNotice.SetActive(true);
		SetPopupPosition(Pop_LuckBoxNotice, true);
		Pop_LuckBoxNotice.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LuckBoxNotice);
	}
	
	/// <summary>
	/// 게임 시작 팝업을 연다.
	/// </summary>
	public void Open_GameStart(int Type, int Index){
		Open_BackGround(true, 0, true);
		
		if(Pop_GameStart == null){
			Pop_GameStart = CreatePopup("Prefabs/UI/Popup/Pop_GameStart", "Pop_GameStart");
		}
		
		Pop_GameStart.SetActive(true);
		SetPopupPosition(Pop_GameStart, true);
		// Type and Index are handed over together before Open.
		Pop_GameStart.GetComponent<UIEHPopupGameStart>().SetType(Type, Index);
		Pop_GameStart.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GameStart);
	}
	
	/// <summary>
	/// 무기 이름 미니 정보 팝업을 연다.
	/// </summary>
	public void Open_GunMiniInfo(int WeaponIndex){
		Open_BackGround(true, 0, true);
		
		if(Pop_GunMiniInfo == null){
			// The _Global prefab is registered under the shorter name Pop_GunInfoMini.
			Pop_GunMiniInfo = CreatePopup("Prefabs/UI/Popup/Pop_GunInfoMini_Global", "Pop_GunInfoMini");
		}
		
		Pop_GunMiniInfo.SetActive(true);
		SetPopupPosition(Pop_GunMiniInfo, true);
		Pop_GunMiniInfo.GetComponent<UIEHPopupGunInfoMini>().SetWeaponIndex(WeaponIndex);
		Pop_GunMiniInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunMiniInfo);
	}
	
	/// <summary>
	/// 장비 정보 미니 정보 팝업을 연다.
	/// </summary>
	public void Open_EquipMiniInfo(int EquipIndex){
		Open_BackGround(true, 0, true);
		
		if(Pop_EquipMiniInfo == null){
			// The _global equipment prefab is registered as Pop_Equip_InfoMini, and the equipment
			// index is set before Open.
			Pop_EquipMiniInfo = CreatePopup("Prefabs/UI/Popup/Pop_Equip_InfoMini_global", "Pop_Equip_InfoMini");
		}
		
		Pop_EquipMiniInfo.SetActive(true);
		SetPopupPosition(Pop_EquipMiniInfo, true);
		Pop_EquipMiniInfo.GetComponent<UIEHPopupEquipmentInfoMini>().SetEquipIndex(EquipIndex);
		Pop_EquipMiniInfo.GetComponent<UIEventHandler>().Open();
		m_OpenPopupList.Add(Pop_EquipMiniInfo);
	}
	
	/// <summary>
	/// 오픈전 액트 잠금 팝업을 연다.
	/// </summary>
	public void Open_MissionActLock(int ActNum){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionActLock == null){
			Pop_MissionActLock = CreatePopup("Prefabs/UI/Popup/Pop_ActLock", "Pop_MissionActLock");
		}
		
		Pop_MissionActLock.SetActive(true);
		SetPopupPosition(Pop_MissionActLock, true);
		// The act number goes to SetItem before Open.
		Pop_MissionActLock.GetComponent<UIEHPopupActLock>().SetItem(ActNum);
		Pop_MissionActLock.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionActLock);
	}
	
	/// <summary>
	/// 임무 재플레이 추가 보상 정보를 연다.
	/// </summary>
	public void Open_MissionRepeatReward(int MissionIndex){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionRepeatRewardInfo == null){
			Pop_MissionRepeatRewardInfo = CreatePopup("Prefabs/UI/Popup/Pop_MissionReplayReward", "Pop_MissionRepeatReward");
		}
		
		Pop_MissionRepeatRewardInfo.SetActive(true);
		SetPopupPosition(Pop_MissionRepeatRewardInfo, true);
		// The mission index goes to SetItem before Open.
		Pop_MissionRepeatRewardInfo.GetComponent<UIEHPopupMissionRepeatReward>().SetItem(MissionIndex);
		Pop_MissionRepeatRewardInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionRepeatRewardInfo);
	}
	
	
	
	/// <summary>
	/// 메일박스 팝업을 연다.
	/// </summary>
	public void Open_MailBox(){
		Open_BackGround(true, 0, true);
		
		if(Pop_MailBox == null){
			// Process_Packet forwards server packets to the mail box while it is active.
			Pop_MailBox = CreatePopup("Prefabs/UI/Popup/Pop_MailBox", "Pop_MailBox");
		}
		
		Pop_MailBox.SetActive(true);
		SetPopupPosition(Pop_MailBox, true);
		Pop_MailBox.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MailBox);
	}
	
	/// <summary>
	/// 임무 보상 아이템 드롭 팝업을 연다.
	/// </summary>
	public void Open_MissionRewardDropItem(System.Collections.Generic.List<int> GunList){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionRewardDropItem == null){
			Pop_MissionRewardDropItem = CreatePopup("Prefabs/UI/Popup/Pop_DropItem_Global", "Pop_MissionRewardDropItem");
		}
		
		Pop_MissionRewardDropItem.SetActive(true);
		SetPopupPosition(Pop_MissionRewardDropItem, true);
		// This popup is opened through its own Open(GunList), which receives the list, instead of
		// UIEventHandler.Open. Process_Packet also forwards packets to it while it is active.
		Pop_MissionRewardDropItem.GetComponent<UIEHPopupMissionRewardDropItem>().Open(GunList);
		
		m_OpenPopupList.Add(Pop_MissionRewardDropItem);
	}
	
	/// <summary>
	/// 특수 능력 조합용 팝업을 연다.
	/// </summary>
	public void Open_SpecialAbilityCombine(){
		Open_BackGround(true, 0, true);
		
		if(Pop_SpecialAbilityCombine == null){
			Pop_SpecialAbilityCombine = CreatePopup("Prefabs/UI/Popup/Pop_Ability_Kit_Combine", "Pop_SpecialAbilityCombine");
		}
		
		Pop_SpecialAbilityCombine.SetActive(true);
		SetPopupPosition(Pop_SpecialAbilityCombine, true);
		// Opened through UIEHPopupSpecialAbilityCombine.Open. Process_AbilityMaterialCompose later
		// calls RefreshWindow on this component.
		Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().Open();
		
		m_OpenPopupList.Add(Pop_SpecialAbilityCombine);
	}
	
	/// <summary>
	/// 특수 능력 조합 결과를 연다.
	/// </summary>
	public void Open_SpecialAbilityCombineResult(EWeaponAbility Type, int StarCount, int Count){
		Open_BackGround(true, 0, true);
		
		if(Pop_SpecialAbilityCombineResult == null){
			Pop_SpecialAbilityCombineResult = CreatePopup("Prefabs/UI/Popup/Pop_Ability_Kit_Combine_result", "Pop_SpecialAbilityCombineResult");
		}
		
		Pop_SpecialAbilityCombineResult.SetActive(true);
		SetPopupPosition(Pop_SpecialAbilityCombineResult, true);
		// Opened through the result component's Open with the ability type, star count and count.
		// Process_AbilityMaterialCompose always passes a count of 1.
		Pop_SpecialAbilityCombineResult.GetComponent<UIEHPopupSpecialAbilityCombineResult>().Open(Type, StarCount, Count);
		
		m_OpenPopupList.Add(Pop_SpecialAbilityCombineResult);
	}
	
	/// <summary>
	/// 선물보내기 팝업을 연다.
	/// </summary>
	public void Open_FriendBox(){
		if(Pop_FriendBox == null){
			Pop_FriendBox = CreatePopup("Prefabs/UI/Popup/Pop_FriendBox", "Pop_FriendBox");
		}
		// Like Open_PopupBasic01, an already visible friend box is only reopened, with no new
		// layer or list entry.
		if(Pop_FriendBox.activeSelf){
			Pop_FriendBox.GetComponent<UIEventHandler>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_FriendBox.SetActive(true);
			SetPopupPosition(Pop_FriendBox, true);
		
			Pop_FriendBox.GetComponent<UIEventHandler>().Open();
		
			m_OpenPopupList.Add(Pop_FriendBox);
		}
	}
	
	/// <summary>
	/// Opens the friend list from the Pop_Friends_Global prefab. Process_Packet forwards server
	/// packets to it while it is active.
	/// </summary>
	public void Open_Friends(){
		Open_BackGround(true, 0, true);
		
		if(Pop_Friends == null){
			Pop_Friends = CreatePopup("Prefabs/UI/Popup/Pop_Friends_Global", "Pop_Friends");
		}
		
		Pop_Friends.SetActive(true);
		SetPopupPosition(Pop_Friends, true);
		Pop_Friends.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Friends);
	}
	
	/// <summary>
	/// 패키지 구매창을 연다.
	/// </summary>
	public void Open_Package(int Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_Package == null){
			Pop_Package = CreatePopup("Prefabs/UI/Popup/Pop_Package", "Pop_Package");
		}
		
		Pop_Package.SetActive(true);
		SetPopupPosition(Pop_Package, true);
		// Open_Buys calls this with type 1 to show the first-visit package offer above the shop.
		Pop_Package.GetComponent<UIEHPopupPackage>().SetType(Type);
		Pop_Package.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Package);
	}
	
	/// <summary>
	/// 아이템이 여러가지인 구매창을 연다.
	/// </summary>
	public void Open_BuyMultiItem(){
		// The weapon and equipment box handlers call this when a purchase returns more than one
		// item, and fill it with SetBuyMultiItem right after it returns.
		Open_BackGround(true, 0, true);
		
		if(Pop_BuyMultiItem == null){
			Pop_BuyMultiItem = CreatePopup("Prefabs/UI/Popup/Pop_BuyMultiItem", "Pop_BuyMultiItem");
		}
		
		Pop_BuyMultiItem.SetActive(true);
		SetPopupPosition(Pop_BuyMultiItem, true);
		Pop_BuyMultiItem.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_BuyMultiItem);
	}
	
	/// <summary>
	/// 하트 선물 팝업을 연다.
	/// </summary>
	public void Open_SendHeartGift(){
		Open_BackGround(true, 0, true);
		
		if(Pop_HeartGift == null){
			Pop_HeartGift = CreatePopup("Prefabs/UI/Popup/Pop_HeartGift", "Pop_HeartGift");
		}
		
		Pop_HeartGift.SetActive(true);
		SetPopupPosition(Pop_HeartGift, true);
		Pop_HeartGift.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_HeartGift);
	}
	
	/// <summary>
	/// 레벨업 팝업을 연다.
	/// </summary>
	public void Open_LevelUp(int Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_LevelUp == null){
			Pop_LevelUp = CreatePopup("Prefabs/UI/Popup/Pop_LevelUp", "Pop_LevelUp");
		}
		
		Pop_LevelUp.SetActive(true);
		SetPopupPosition(Pop_LevelUp, true);
		// The level-up type is set before Open.
		Pop_LevelUp.GetComponent<UIEHPopupLevelUp>().SetType(Type);
		Pop_LevelUp.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LevelUp);
	}
	/// <summary>
	/// 주간 랭킹 팝업을 연다.
	/// </summary>
	public void Open_RankWeek(){
		Open_BackGround(true, 0, true);
		
		if(Pop_WeeklyRank == null){
			Pop_WeeklyRank = CreatePopup("Prefabs/UI/Popup/Pop_WeeklyRank_global", "Pop_WeeklyRank");
		}
		
		Pop_WeeklyRank.SetActive(true);
		SetPopupPosition(Pop_WeeklyRank, true);
		Pop_WeeklyRank.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_WeeklyRank);
	}
	
	
	
	
	/// <summary>
	/// 로그인 보상 팝업을 연다.
	/// </summary>
	public void Open_LoginBonus(){
		Open_BackGround(true, 0, true);
		
		if(Pop_LoginBonus == null){
			Pop_LoginBonus = CreatePopup("Prefabs/UI/Popup/Pop_LoginBonus", "Pop_LoginBonus");
		}
		
		Pop_LoginBonus.SetActive(true);
		SetPopupPosition(Pop_LoginBonus, true);
		Pop_LoginBonus.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LoginBonus);
	}
	
	/// <summary>
	/// 공지 팝업을 연다. (0: 게임 시작, 1: 로비)
	/// </summary>
	public void Open_Notice(int Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_Notice == null){
			Pop_Notice = CreatePopup("Prefabs/UI/Popup/Pop_Notice", "Pop_Notice");
		}
		
		Pop_Notice.SetActive(true);
		SetPopupPosition(Pop_Notice, true);
		// The notice type decides the context the notice is shown in.
		Pop_Notice.GetComponent<UIEHPopupNotice>().SetType(Type);
		// Listed before Open, which closes it at once when every notice is skipped today.
		m_OpenPopupList.Add(Pop_Notice);
		Pop_Notice.GetComponent<UIEventHandler>().Open();
	}
	
	/// <summary>
	/// 상자 오픈 팝업 1을 연다.
	/// </summary>
	public void Open_OpenBox1(int BoxCount){
		Open_BackGround(true, 0, true);
		
		if(Pop_OpenBox1 == null){
			Pop_OpenBox1 = CreatePopup("Prefabs/UI/Popup/Pop_OpenBox1", "Pop_OpenBox1");
		}
		
		Pop_OpenBox1.SetActive(true);
		SetPopupPosition(Pop_OpenBox1, true);
		
		// The box count is set before Open. Process_Packet forwards packets to this popup while it
		// is active.
		Pop_OpenBox1.GetComponent<UIEHPopupOpenBox1>().SetBoxCount(BoxCount);
		Pop_OpenBox1.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_OpenBox1);
	}
	
	/// <summary>
	/// 상자 오픈 팝업 2을 연다.
	/// </summary>
	public void Open_OpenBox2(ItemDataParsor Item, int Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_OpenBox2 == null){
			Pop_OpenBox2 = CreatePopup("Prefabs/UI/Popup/Pop_OpenBox2", "Pop_OpenBox2");
		}
		
		Pop_OpenBox2.SetActive(true);
		SetPopupPosition(Pop_OpenBox2, true);
		
		// Type is set before the item list on this popup.
		Pop_OpenBox2.GetComponent<UIEHPopupOpenBox2>().SetType(Type);
		Pop_OpenBox2.GetComponent<UIEHPopupOpenBox2>().SetItemList(Item);
		Pop_OpenBox2.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_OpenBox2);
	}
	
	/// <summary>
	/// 리뷰 적기 창을 연다.
	/// </summary>
	public void Open_ReviewWrite(int Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_ReviewWrite == null){
			Pop_ReviewWrite = CreatePopup("Prefabs/UI/Popup/Pop_ReviewWrite", "Pop_ReviewWrite");
		}
		
		Pop_ReviewWrite.SetActive(true);
		SetPopupPosition(Pop_ReviewWrite, true);
		// The review type is set before Open.
		Pop_ReviewWrite.GetComponent<UIEHPopupReviewWrite>().SetType(Type);
		Pop_ReviewWrite.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ReviewWrite);
	}
	
	/// <summary>
	/// 상점 팝업을 연다.
	/// </summary>
	public void Open_Buys(int StartTab) {
		if(Pop_Buys == null){
			Pop_Buys = CreatePopup("Prefabs/UI/Popup/Pop_Buys", "Pop_Buys");
		}
		
		// When the shop is already open, only the tab changes and the existing layer and list
		// entry are kept; the first open takes a layer. StartTab uses the BUYS_TYPE values, for
		// example 1, 0 or 2 from the Open_PopupError shortcuts.
		if(Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().SetTab(StartTab);
			Pop_Buys.GetComponent<UIEventHandler>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_Buys.SetActive(true);
			SetPopupPosition(Pop_Buys, true);
			
			Pop_Buys.GetComponent<UIEHPopupBuys>().SetTab(StartTab);
			Pop_Buys.GetComponent<UIEventHandler>().Open();
			
			m_OpenPopupList.Add(Pop_Buys);
		}
		
		// New Shop 상품이 한번도 구매가 이루어지지 않았을 경우 자동 팝업됨
		if(DataManager.Instance().m_MyUserInfo.GetIsPackageBuy(14008) == false)
		{
			// The package offer appears at most once per local save, and only while
			// GetIsPackageBuy(14008) is false. The flag is set to 1 and written to local storage
			// right after the offer opens.
			if(DataManager.Instance().m_MyLocalData.m_Data.FirstShopJoin == 0)
			{
				// Opened after the shop, so it takes the next layer and sits above it.
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Package(1);
				
				DataManager.Instance().m_MyLocalData.m_Data.FirstShopJoin = 1;
				DataManager.Instance().m_MyLocalData.Write();	
			}

		}
	}
	
	/// <summary>
	/// 총 도감 팝업을 연다.
	/// </summary>
	public void Open_GunBook() {
		Open_BackGround(true, 0, true);

		if(Pop_GunBook == null){
			Pop_GunBook = CreatePopup("Prefabs/UI/Popup/Pop_GunBook", "Pop_GunBook");
		}
		
		Pop_GunBook.SetActive(true);
		SetPopupPosition(Pop_GunBook, true);
		// Process_Packet forwards packets to the gun book while it is active.
		Pop_GunBook.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunBook);
	}
	
	/// <summary>
	/// 로그인 창을 연다.
	/// </summary>
	public void Open_Login(bool DisplayFacebookLoginBtn)
	{
		Open_BackGround(true, 0, true);
		
		if(Pop_Login == null){
			Pop_Login = CreatePopup("Prefabs/UI/Popup/Pop_LoginSignupPassword", "Pop_Login");
		}
		
		Pop_Login.SetActive(true);
		SetPopupPosition(Pop_Login, true);
		Pop_Login.GetComponent<UIEventHandler>().Open();
		// SetEtc receives the flag after Open has run. Process_Packet forwards login packets to
		// this popup while it is active.
		Pop_Login.GetComponent<UIEHPopupLogin>().SetEtc(DisplayFacebookLoginBtn);
		
		m_OpenPopupList.Add(Pop_Login);		
	}
	
	/// <summary>
	/// 오픈 아이피 창을 연다.
	/// </summary>
	public void Open_AccountInfo()
	{
		Open_BackGround(true, 0, true);
		
		if(Pop_AccountInfo == null){
			// Registered as Pop_Account. The detail method below registers its popup as
			// Pop_AccountInfo, so the two are separate children.
			Pop_AccountInfo = CreatePopup("Prefabs/UI/Popup/Pop_Account", "Pop_Account");
		}
		
		Pop_AccountInfo.SetActive(true);
		SetPopupPosition(Pop_AccountInfo, true);
		Pop_AccountInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_AccountInfo);		
	}
	
	/// <summary>
	/// 오픈 아이피 창을 연다.
	/// </summary>
	public void Open_AccountInfoDetail()
	{
		Open_BackGround(true, 0, true);
		
		if(Pop_AccountInfoDeatail == null){
			Pop_AccountInfoDeatail = CreatePopup("Prefabs/UI/Popup/Pop_AccountInfo", "Pop_AccountInfo");
		}
		
		Pop_AccountInfoDeatail.SetActive(true);
		SetPopupPosition(Pop_AccountInfoDeatail, true);
		Pop_AccountInfoDeatail.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_AccountInfoDeatail);		
	}
	
	/// <summary>
	///  스킬 학습 팝업을 연다.
	/// </summary>
	public void Open_AccountSkillLearn(GameObject gameobject, bool AlreadyLearn, int SkillLv, int SkillType)
	{
		Open_BackGround(true, 0, true);
		
		if(Pop_AccountSkillLearn == null){
			Pop_AccountSkillLearn = CreatePopup("Prefabs/UI/Popup/Pop_AccountSkillLearn", "Pop_AccountSkillLearn");
		}
		
		Pop_AccountSkillLearn.SetActive(true);
		SetPopupPosition(Pop_AccountSkillLearn, true);
		Pop_AccountSkillLearn.GetComponent<UIEventHandler>().Open();
		// The caller's object, learned flag, skill level and type are passed after Open.
		// Process_Packet forwards packets to this popup while it is active.
		Pop_AccountSkillLearn.GetComponent<UIEHPopupAccountSkillLearn>().SetData(gameobject, AlreadyLearn,  SkillLv,  SkillType);
		
		m_OpenPopupList.Add(Pop_AccountSkillLearn);		
	}

	/// <summary>
	/// 창고 팝업을 연다.
	/// </summary>
	public void Open_GunMaterial() {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunMaterial == null){
			// Built from Pop_Stash_Global. Process_AbilityMaterialCompose calls Refresh on this
			// popup without a null check, so it has to exist when that handler runs.
			Pop_GunMaterial = CreatePopup("Prefabs/UI/Popup/Pop_Stash_Global", "Pop_GunMaterial");
		}
		
		Pop_GunMaterial.SetActive(true);
		SetPopupPosition(Pop_GunMaterial, true);
		Pop_GunMaterial.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunMaterial);
	}
		
	/// <summary>
	/// 무기 공방 팝업을 연다.
	/// </summary>
	public void Open_GunWork() {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunWork == null){
			Pop_GunWork = CreatePopup("Prefabs/UI/Popup/Pop_GunWork", "Pop_GunWork");
		}
		
		Pop_GunWork.SetActive(true);
		SetPopupPosition(Pop_GunWork, true);
		// Process_Packet forwards packets to the workshop popup while it is active.
		Pop_GunWork.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunWork);
	}
	
	/// <summary>
	/// 무기 Slot 정보 팝업을 연다.
	/// </summary>
	public void Open_GunAbilityInfo(int WeaponIndex, int Slot) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunAbilityInfo == null){
			Pop_GunAbilityInfo = CreatePopup("Prefabs/UI/Popup/Pop_GunAbility_Info", "Pop_GunAbility_Info");
		}
		
		Pop_GunAbilityInfo.SetActive(true);
		SetPopupPosition(Pop_GunAbilityInfo, true);
		Pop_GunAbilityInfo.GetComponent<UIEventHandler>().Open();
		// In the ability-slot popups the weapon index and slot are handed over with SetData after
		// Open. Each of these popups also receives server packets through Process_Packet while
		// active.
		Pop_GunAbilityInfo.GetComponent<UIEHPopupGunAbility>().SetData(WeaponIndex, Slot);
		
		m_OpenPopupList.Add(Pop_GunAbilityInfo);
	}
	
	/// <summary>
	/// 무기 Slot Unlock 팝업을 연다.
	/// </summary>
	public void Open_GunAbilityUnlock(int WeaponIndex, int Slot) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunAbilityUnlock == null){
			Pop_GunAbilityUnlock = CreatePopup("Prefabs/UI/Popup/Pop_GunAbility_Unlock", "Pop_GunAbility_Unlock");
		}
		
		Pop_GunAbilityUnlock.SetActive(true);
		SetPopupPosition(Pop_GunAbilityUnlock, true);
		Pop_GunAbilityUnlock.GetComponent<UIEventHandler>().Open();
		Pop_GunAbilityUnlock.GetComponent<UIEHPopupGunAbilityUnlock>().SetData(WeaponIndex, Slot);
		
		m_OpenPopupList.Add(Pop_GunAbilityUnlock);
	}
	
	/// <summary>
	/// 무기 스킬 장착 팝업을 연다.
	/// </summary>
	public void Open_GunAbilityEquip(int WeaponIndex, int Slot) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunAbilityEquip == null){
			// Built from the Pop_Ability_Slot1 prefab and registered as Pop_GunAbility_Equip.
			Pop_GunAbilityEquip = CreatePopup("Prefabs/UI/Popup/Pop_Ability_Slot1", "Pop_GunAbility_Equip");
		}
		
		Pop_GunAbilityEquip.SetActive(true);
		SetPopupPosition(Pop_GunAbilityEquip, true);
		Pop_GunAbilityEquip.GetComponent<UIEventHandler>().Open();
		Pop_GunAbilityEquip.GetComponent<UIEHPopupGunAbilityEquip>().SetData(WeaponIndex, Slot);
		
		m_OpenPopupList.Add(Pop_GunAbilityEquip);
	}
		
	/// <summary>
	/// 무기 스킬 강화 팝업을 연다.
	/// </summary>
	public void Open_GunAbilityUp(int WeaponIndex, int Slot) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunAbilityUp == null){
			Pop_GunAbilityUp = CreatePopup("Prefabs/UI/Popup/Pop_GunAbility_Up", "Pop_GunAbility_Up");
		}
		
		Pop_GunAbilityUp.SetActive(true);
		SetPopupPosition(Pop_GunAbilityUp, true);
		Pop_GunAbilityUp.GetComponent<UIEventHandler>().Open();
		// Data arrives after Open, with the weapon index and slot.
		Pop_GunAbilityUp.GetComponent<UIEHPopupGunAbilityUp>().SetData(WeaponIndex, Slot);
	}
	
	/// <summary>
	/// 무기 스킬 철거 팝업을 연다.
	/// </summary>
	public void Open_GunAbilityDelete(int WeaponIndex, int Slot) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunAbilityDelete == null){
			Pop_GunAbilityDelete = CreatePopup("Prefabs/UI/Popup/Pop_GunAbility_Delete", "Pop_GunAbility_Delete");
		}
		
		Pop_GunAbilityDelete.SetActive(true);
		SetPopupPosition(Pop_GunAbilityDelete, true);
		Pop_GunAbilityDelete.GetComponent<UIEventHandler>().Open();
		// Data arrives after Open, with the weapon index and slot.
		Pop_GunAbilityDelete.GetComponent<UIEHPopupGunAbilityDelete>().SetData(WeaponIndex, Slot);
	}
	
	/// <summary>
	/// 무기 판매 결과 팝업을 연다.
	/// </summary>
	public void Open_GunSellResult(int[] GetResult, int[] StarCount) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunSellResult == null){
			Pop_GunSellResult = CreatePopup("Prefabs/UI/Popup/Pop_GunSellResult", "Pop_GunSellResult");
		}
		
		Pop_GunSellResult.SetActive(true);
		SetPopupPosition(Pop_GunSellResult, true);
		Pop_GunSellResult.GetComponent<UIEventHandler>().Open();
		// Process_WeaponSell builds both arrays: GetResult with 25 entries and StarCount with 3.
		Pop_GunSellResult.GetComponent<UIEHPopupGunSellResult>().SetData(GetResult, StarCount);
		
		m_OpenPopupList.Add(Pop_GunSellResult);
	}
	
	/// <summary>
	/// 최후의 1인 낙하산차기 미션 실패시 출력되는 팝업
	/// </summary>
	public void Open_SurvivarParachute() {
		Open_BackGround(true, 0, true);
		
		if(Pop_SurvivarParachute== null){
			Pop_SurvivarParachute = CreatePopup("prefabs/UI/Popup/Pop_SurvivarParachute", "Pop_SurvivarParachute");
		}
		
		Pop_SurvivarParachute.SetActive(true);
		SetPopupPosition(Pop_SurvivarParachute, true);
		// Process_Packet forwards packets to this popup while it is active.
		Pop_SurvivarParachute.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SurvivarParachute);
	}

	/// <summary>
	/// 친구 무기 팝업
	/// </summary>
	public void Open_FriendGun() {
		Open_BackGround(true, 0, true);
		if(Pop_FriendGun == null){
			Pop_FriendGun = CreatePopup("Prefabs/UI/Popup/Pop_FriendGun", "Pop_FriendGun");
		}
		Pop_FriendGun.SetActive(true);
		SetPopupPosition(Pop_FriendGun, true);
		Pop_FriendGun.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_FriendGun);
	}
	
	/// <summary>
	/// 무기 합성 팝업을 연다.
	/// </summary>
	public void Open_GunCompose(bool Reopen = false, int WeaponIndex = -1) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunCompose == null){
			Pop_GunCompose = CreatePopup("Prefabs/UI/Popup/Pop_GunCompose", "Pop_GunCompose");
		}
		
		Pop_GunCompose.SetActive(true);
		SetPopupPosition(Pop_GunCompose, true);
		// Reopen skips Open, so the popup keeps its current state, but the layer, depth and list
		// entry are still taken. A WeaponIndex of -1, the default, selects nothing.
		if(Reopen == false)
		{
			Pop_GunCompose.GetComponent<UIEventHandler>().Open();
		}
		if(WeaponIndex > -1)
		{
			Pop_GunCompose.GetComponent<UIEHPopupGunCompose>().SelectWeapon(WeaponIndex);
		}
		m_OpenPopupList.Add(Pop_GunCompose);
	}
	
	/// <summary>
	/// 무기 정보 팝업을 연다.
	/// </summary>
	public void Open_GunInfo(int WeaponIndex, int Type = 0, int Parameter = 0) {
		if(Pop_GunInfo == null){
			Pop_GunInfo = CreatePopup("Prefabs/UI/Popup/Pop_GunInfo_Global", "Pop_GunInfo");
		}

		// When already visible, the new parameter, weapon and type replace the shown ones and Open
		// runs again, without another layer.
		if(Pop_GunInfo.activeSelf){
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetParameter(Parameter);
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetWeaponIndex(WeaponIndex);
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetType(Type);
			Pop_GunInfo.GetComponent<UIEventHandler>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_GunInfo.SetActive(true);
			SetPopupPosition(Pop_GunInfo, true);
		
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetParameter(Parameter);
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetWeaponIndex(WeaponIndex);
			Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetType(Type);
			Pop_GunInfo.GetComponent<UIEventHandler>().Open();
			m_OpenPopupList.Add(Pop_GunInfo);
		}
	}
	
	/// <summary>
	/// 무기 레벨업 Double 팝업을 연다.
	/// </summary>
	public void Open_GunLevelUpDouble(CommonDefine.EUpgradeMode Type, int BaseWeaponIndex, int ProductCode, int Exp, int PriceType, float Price) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunLevelupDouble == null){
			Pop_GunLevelupDouble = CreatePopup("Prefabs/UI/Popup/Pop_GunLevelupDouble", "Pop_GunLevelupDouble");
		}
		
		Pop_GunLevelupDouble.SetActive(true);
		SetPopupPosition(Pop_GunLevelupDouble, true);
		Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().SetType(Type);
		// The mode goes in first, then the base weapon, product code, experience and price.
		Pop_GunLevelupDouble.GetComponent<UIEHPopupLevelUpDouble>().SetInfo(BaseWeaponIndex, ProductCode, Exp, PriceType, Price);
		Pop_GunLevelupDouble.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunLevelupDouble);
	}

	/// <summary>
	/// 무기 강화 팝업을 연다.
	/// </summary>
	public void Open_Pop_WeaponUpgrade_Global(CommonDefine.EUpgradeMode Type, int SelectWeaponIndex) {		
		if(Pop_WeaponUpgrade_Global == null){
			Pop_WeaponUpgrade_Global = CreatePopup("Prefabs/UI/Popup/Pop_GunUpgrade", "Pop_WeaponUpgrade_Global");
		}
		
		// Same reuse rule as the shop: a visible popup only receives the new mode and weapon.
		if(Pop_WeaponUpgrade_Global.activeSelf){
			Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetType(Type);
			Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetBaseWeaponIndex(SelectWeaponIndex);
			Pop_WeaponUpgrade_Global.GetComponent<UIEventHandler>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_WeaponUpgrade_Global.SetActive(true);
			SetPopupPosition(Pop_WeaponUpgrade_Global, true);
		
			Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetType(Type);
			Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().SetBaseWeaponIndex(SelectWeaponIndex);
			Pop_WeaponUpgrade_Global.GetComponent<UIEventHandler>().Open();
			
			m_OpenPopupList.Add(Pop_WeaponUpgrade_Global);
		}
	}
	
	/// <summary>
	/// 무기 강화 팝업을 연다.
	/// </summary>
	public void Open_WeaponUpgrade(CommonDefine.EUpgradeMode Type, int SelectWeaponIndex) {
		// On first creation all three upgrade components are initialized, because the equipment
		// and dog methods share this object and may be the first to open it.
		if(Pop_WeaponUpgrade == null){
			Pop_WeaponUpgrade = CreatePopup("Prefabs/UI/Popup/Pop_WeaponUpgrade_global", "Pop_WeaponUpgrade");
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Initialize();
		}
		// Only the weapon component stays enabled. Disabling a component stops Unity callbacks
		// such as Update, not direct method calls, and Process_Packet still calls Process_Packet
		// on all three components.
		Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().enabled = true;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().enabled = false;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().enabled = false;
		
		if(Pop_WeaponUpgrade.activeSelf){
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetBaseWeaponIndex(SelectWeaponIndex);
			// Opened through the weapon component's own Open, not UIEventHandler.Open.
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_WeaponUpgrade.SetActive(true);
			SetPopupPosition(Pop_WeaponUpgrade, true);
		
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetBaseWeaponIndex(SelectWeaponIndex);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Open();
			
			m_OpenPopupList.Add(Pop_WeaponUpgrade);
		}
	}
	
	/// <summary>
	/// 초보 배트 수령 팝업을 연다.
	/// </summary>
	public void Open_PopBat() {
		Open_BackGround(true, 0, true);
		
		if(Pop_Bat == null){
			Pop_Bat = CreatePopup("Prefabs/UI/Popup/Pop_Bat", "Pop_Bat");
		}
		
		Pop_Bat.SetActive(true);
		SetPopupPosition(Pop_Bat, true);
		Pop_Bat.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Bat);
	}
	
	
	/// <summary>
	/// 웹용 무료 쿠폰입력 팝업을 연다.
	/// </summary>
	public void Open_PopCoupon() {
		Open_BackGround(true, 0, true);
		
		if(Pop_Coupon == null){
			Pop_Coupon = CreatePopup("Prefabs/UI/Popup/Pop_Coupon", "Pop_Coupon");
		}
		
		Pop_Coupon.SetActive(true);
		SetPopupPosition(Pop_Coupon, true);
		// Process_Packet forwards packets to the coupon popup while it is active.
		Pop_Coupon.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Coupon);
	}
	
	/// <summary>
	/// 초대 상자결과창 팝업을 연다.
	/// </summary>
	public void Open_PopInviteBoxOpen(ItemDataParsor Item, int Type) {
		Open_BackGround(true, 0, true);
		
		if(Pop_InviteBoxOpen == null){
			Pop_InviteBoxOpen = CreatePopup("Prefabs/UI/Popup/Pop_InviteBoxOpen", "Pop_InviteBoxOpen");
		}
		
		Pop_InviteBoxOpen.SetActive(true);
		SetPopupPosition(Pop_InviteBoxOpen, true);
		// Process_BuyPackageItem opens this with type 0 when a bought package contains a weapon.
		Pop_InviteBoxOpen.GetComponent<UIEHPopupInviteBoxOpen>().SetItemInfo(Item, Type);
		Pop_InviteBoxOpen.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_InviteBoxOpen);
	}
	
	/// <summary>
	/// 무기 장착팝업을 연다.
	/// </summary>
	public void Open_PopGunEquip(int WeaponIndex) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunEquip == null){
			Pop_GunEquip = CreatePopup("Prefabs/UI/Popup/Pop_GunEquip", "Pop_GunEquip");
		}
		
		Pop_GunEquip.SetActive(true);
		SetPopupPosition(Pop_GunEquip, true);
		Pop_GunEquip.GetComponent<UIEHPopupGunEquip>().SetWeaponIndex(WeaponIndex);
		Pop_GunEquip.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunEquip);
	}
	
	/// <summary>
	/// 서브 미션창을 연다.
	/// </summary>
	public void Open_PopQuest(int Tab = 0) {
		Open_BackGround(true, 0, true);
		
		if(Pop_Quest == null){
			Pop_Quest = CreatePopup("Prefabs/UI/Popup/Pop_Quest", "Pop_Quest");
		}
		
		Pop_Quest.SetActive(true);
		SetPopupPosition(Pop_Quest, true);
		// The tab is chosen before Open; the default 0 is the first tab. Process_Packet forwards
		// packets to this popup while it is active.
		Pop_Quest.GetComponent<UIEHPopupQuest>().SetTab(Tab);
		Pop_Quest.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Quest);
	}
	
	/// <summary>
	/// 서브 미션 오픈 창을 연다.
	/// </summary>
	public void Open_PopQuestNotice(UIEHPopupBasic02.delegateResult resultOK) {
		Open_BackGround(true, 0, true);
		
		if(Pop_QuestNotice == null){
			Pop_QuestNotice = CreatePopup("Prefabs/UI/Popup/Pop_Quest_Notice", "Pop_QuestNotice");
		}
		
		Pop_QuestNotice.SetActive(true);
		SetPopupPosition(Pop_QuestNotice, true);
		Pop_QuestNotice.GetComponent<UIEventHandler>().Open();
		// The notice prefab carries UIEHPopupBasic02, so it takes that delegate type; only the OK
		// callback is set and cancel gets null.
		Pop_QuestNotice.GetComponent<UIEHPopupBasic02>().SetDelegate(resultOK, null );
		
		m_OpenPopupList.Add(Pop_QuestNotice);
	}	
	
	/// <summary>
	/// 보상 획드 창,Daily Quest 설명창, 쿠폰 설명창, 초대코드 설명창을 연다.
	/// </summary>
	public void Open_PopGuide01(int Type, UIEHPopupBasic02.delegateResult result = null) {
		Open_BackGround(true, 0, true);
		
		if(Pop_Guide01 == null){
			Pop_Guide01 = CreatePopup("Prefabs/UI/Popup/Pop_Guide01", "Pop_Guide01");
		}
		
		Pop_Guide01.SetActive(true);
		SetPopupPosition(Pop_Guide01, true);
		// Type and callback are both set before Open; the callback may stay null.
		Pop_Guide01.GetComponent<UIEHPopupGuide1>().SetType(Type);
		Pop_Guide01.GetComponent<UIEHPopupGuide1>().SetDelegate(result);
		Pop_Guide01.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Guide01);
	}
	
	/// <summary>
	/// 재화 변경 팝업창
	/// </summary>
	public void Open_PopGoodsChange(int Type, int Change){
		// Outside the layer stack: no background layer, no SetPopupPosition and no open-list
		// entry. Closing it with ClosePopup would return a layer and 5 depth it never took.
		if(Pop_GoodsChange == null){
			Pop_GoodsChange = CreatePopup("Prefabs/UI/Popup/Pop_GoodsChange", "Pop_GoodsChange");	
		}
		Pop_GoodsChange.SetActive(true);
		
		// Init receives the currency type and the amount of change before Open.
		Pop_GoodsChange.GetComponent<UIEHPopupGoodsChange>().Init(Type, Change);
		
		Pop_GoodsChange.GetComponent<UIEventHandler>().Open();
	}
	
	/// <summary>
	/// 기록실 '후일담(최후의 1인) 기록' 선택시 팝업
	/// </summary>
	public void Open_PopSurvivalInfo(){
		Open_BackGround(true, 0, true);
		
		if(Pop_SurvivalInfo == null){
			Pop_SurvivalInfo = CreatePopup("Prefabs/UI/Popup/Pop_SurvivalInfo", "Pop_SurvivalInfo");
		}
		
		Pop_SurvivalInfo.SetActive(true);
		SetPopupPosition(Pop_SurvivalInfo, true);
		Pop_SurvivalInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SurvivalInfo);
	}
	
	/// <summary>
	/// 기록실 '약관 보기' 선택시 팝업
	/// </summary>
	public void Open_AccessTerms(){
		Open_BackGround(true, 0, true);
		
		if(Pop_AccessTerms == null){
			Pop_AccessTerms = CreatePopup("Prefabs/UI/Popup/Pop_AccessTerms", "Pop_AccessTerms");
		}
		
		Pop_AccessTerms.SetActive(true);
		SetPopupPosition(Pop_AccessTerms, true);
		Pop_AccessTerms.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_AccessTerms);
	}
	
	// 임무 친구 팝업 창
	public void Open_PopMissionFriends(int MissionNo){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionFriends == null){
			Pop_MissionFriends = CreatePopup("Prefabs/UI/Popup/Pop_MissionFriends", "Pop_MissionFriends");
		}
		
		Pop_MissionFriends.SetActive(true);
		SetPopupPosition(Pop_MissionFriends, true);
		// The mission number is handed over before Open.
		Pop_MissionFriends.GetComponent<UIEHPopupMissionFriend>().SetMissionNo(MissionNo);
		Pop_MissionFriends.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionFriends);
	}
	
	/// <summary>
	/// 캐릭터 레벨 업의 팝업창
	/// </summary>
	public void Open_PopCharacterLvUpConfirm(int Lv, int Price, UIEHPopupCharacterLvConfirm.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_CharacterLvUpConfirm == null){
			Pop_CharacterLvUpConfirm = CreatePopup("Prefabs/UI/Popup/Pop_CharacterLvUpConfirm", "Pop_CharacterLvUpConfirm");
		}
		
		Pop_CharacterLvUpConfirm.SetActive(true);
		SetPopupPosition(Pop_CharacterLvUpConfirm, true);
		// The callback is set before the level and price.
		Pop_CharacterLvUpConfirm.GetComponent<UIEHPopupCharacterLvConfirm>().SetDelegate(result);
		Pop_CharacterLvUpConfirm.GetComponent<UIEHPopupCharacterLvConfirm>().SetInfo(Lv, Price);
		Pop_CharacterLvUpConfirm.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_CharacterLvUpConfirm);
	}
	
	/// <summary>
	/// 조건 비교 팝업
	/// </summary>
	public void Open_PopMissionConditionCompare(UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE Type){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionConditionCompare == null){
			Pop_MissionConditionCompare = CreatePopup("Prefabs/UI/Popup/Pop_MissionCompare", "Pop_MissionConditionCompare");
		}
		
		Pop_MissionConditionCompare.SetActive(true);
		SetPopupPosition(Pop_MissionConditionCompare, true);
		// The reason the game start is blocked is passed as the popup's type.
		Pop_MissionConditionCompare.GetComponent<UIEHPopupMissionCompare>().SetType(Type);
		Pop_MissionConditionCompare.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionConditionCompare);
	}
	
	/// <summary>
	/// 임무 클리어 팝업
	/// </summary>
	public void Open_PopMissionClear(){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionClear == null){
			Pop_MissionClear = CreatePopup("Prefabs/UI/Popup/Pop_MissionClear", "Pop_MissionClear");
		}
		
		Pop_MissionClear.SetActive(true);
		SetPopupPosition(Pop_MissionClear, true);
		Pop_MissionClear.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionClear);		
	}
	/// <summary>
	/// 금주의 지령 팝업
	/// </summary>
	public void Open_PopWeeklyAssign(){
		Open_BackGround(true, 0, true);
		
		if(Pop_WeeklyAssign == null){
			Pop_WeeklyAssign = CreatePopup("Prefabs/UI/Popup/Pop_WeeklyAssign", "Pop_WeeklyAssign");
		}
		
		Pop_WeeklyAssign.SetActive(true);
		SetPopupPosition(Pop_WeeklyAssign, true);
		Pop_WeeklyAssign.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_WeeklyAssign);
	}
	
	/// <summary>
	/// 임무 난이도 선택 팝업
	/// </summary>
	public void Open_PopMissionDifficulty(UIEHPopupMissionDiffculty.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionDifficulty == null){
			Pop_MissionDifficulty = CreatePopup("Prefabs/UI/Popup/Pop_MissionDifficulty", "Pop_MissionDifficulty");
		}
		
		Pop_MissionDifficulty.SetActive(true);
		SetPopupPosition(Pop_MissionDifficulty, true);
		// The callback reaches the difficulty popup before Open and may be null.
		Pop_MissionDifficulty.GetComponent<UIEHPopupMissionDiffculty>().SetDelegate(result);
		Pop_MissionDifficulty.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionDifficulty);
	}
	
	/// <summary>
	/// 임무 4인 선택 팝업
	/// </summary>
	public void Open_PopMissionHPGuide(){
		Open_BackGround(true, 0, true);
		if(Pop_MissionHPGuide == null){
			Pop_MissionHPGuide = CreatePopup("Prefabs/UI/Popup/Pop_MissionHPGuide", "Pop_MissionHPGuide");
		}
		
		Pop_MissionHPGuide.SetActive(true);
		SetPopupPosition(Pop_MissionHPGuide, true);
		Pop_MissionHPGuide.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionHPGuide);
	}
	
	/// <summary>
	/// 임무 2판 연속하기 옵션
	/// </summary>
	public void Open_PopDoubleMission(UIEHPopupDoubleMission.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_DoubleMission == null){
			Pop_DoubleMission = CreatePopup("Prefabs/UI/Popup/Pop_DoubleMission", "Pop_DoubleMission");
		}
		
		Pop_DoubleMission.SetActive(true);
		SetPopupPosition(Pop_DoubleMission, true);
		// The callback reaches the double-mission popup before Open and may be null.
		Pop_DoubleMission.GetComponent<UIEHPopupDoubleMission>().SetDelegate(result);
		Pop_DoubleMission.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_DoubleMission);
	}
	
	/// <summary>
	/// 패키지 결제창
	/// </summary>
	public void Open_PopBuyPackage(int ProductCode, UIEHPopupBuyPackage.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_BuyPackage == null){
			Pop_BuyPackage = CreatePopup("Prefabs/UI/Popup/Pop_BuyPackage", "Pop_BuyPackage");
		}
		
		Pop_BuyPackage.SetActive(true);
		SetPopupPosition(Pop_BuyPackage, true);
		// The product code is set first, then the callback.
		Pop_BuyPackage.GetComponent<UIEHPopupBuyPackage>().SetProductCode(ProductCode);
		Pop_BuyPackage.GetComponent<UIEHPopupBuyPackage>().SetDelegate(result);
		Pop_BuyPackage.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_BuyPackage);
	}
	
	/// <summary>
	/// 임무를 완료하여 서바이벌을 진행할 수 있는 요소 충족 팝업
	/// </summary>
	public void Open_PopMissionToSurvival(int Type, int Score, UIEHPopupMissionToSurvival.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionToSurvival == null){
			Pop_MissionToSurvival = CreatePopup("Prefabs/UI/Popup/Pop_MissionToSurvival", "Pop_MissionToSurvival");
		}
		
		Pop_MissionToSurvival.SetActive(true);
		SetPopupPosition(Pop_MissionToSurvival, true);
		// Type, survival score and callback are all set before Open.
		Pop_MissionToSurvival.GetComponent<UIEHPopupMissionToSurvival>().SetType(Type);
		Pop_MissionToSurvival.GetComponent<UIEHPopupMissionToSurvival>().SetSurvivalScore(Score);
		Pop_MissionToSurvival.GetComponent<UIEHPopupMissionToSurvival>().SetDelegate(result);
		Pop_MissionToSurvival.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionToSurvival);
	}

	/// <summary>
	/// 무기 만들기 메인 창
	/// </summary>
	public void Open_PopWeaponComposeSelect(int Grade, int Category, UIEHPopupWeaponComposeSelect.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_WeaponComposeSelect == null){
			Pop_WeaponComposeSelect = CreatePopup("Prefabs/UI/Popup/Pop_GunChoose02", "Pop_WeaponComposeSelect");
		}
		
		Pop_WeaponComposeSelect.SetActive(true);
		SetPopupPosition(Pop_WeaponComposeSelect, true);
		// Grade, category and callback are set before Open.
		Pop_WeaponComposeSelect.GetComponent<UIEHPopupWeaponComposeSelect>().SetGrade(Grade);
		Pop_WeaponComposeSelect.GetComponent<UIEHPopupWeaponComposeSelect>().SetCategory(Category);
		Pop_WeaponComposeSelect.GetComponent<UIEHPopupWeaponComposeSelect>().SetDelegate(result);
		Pop_WeaponComposeSelect.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_WeaponComposeSelect);
	}
	
	/// <summary>
	/// 무기 만들기 최종 확인 창
	/// </summary>
	public void Open_PopWeaponComposeDecision(int Category, int Level, int PriceType, int Price, UIEHPopupWeaponComposeDecision.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_WeaponComposeDecision == null){
			Pop_WeaponComposeDecision = CreatePopup("Prefabs/UI/Popup/Pop_GunChoose03", "Pop_WeaponComposeDecision");
		}
		
		Pop_WeaponComposeDecision.SetActive(true);
		SetPopupPosition(Pop_WeaponComposeDecision, true);
		// Only the OK callback is passed. The category, level and price arrive after Open through
		// SetContents.
		Pop_WeaponComposeDecision.GetComponent<UIEHPopupWeaponComposeDecision>().SetDelegate(result, null);
		Pop_WeaponComposeDecision.GetComponent<UIEventHandler>().Open();
		Pop_WeaponComposeDecision.GetComponent<UIEHPopupWeaponComposeDecision>().SetContents(Category, Level, PriceType, Price);
		
		m_OpenPopupList.Add(Pop_WeaponComposeDecision);
	}
	
	public void Open_PopWeaponComposeDecisionWarn(UIEHPopupWeaponComposeWarn.delegateResult result = null){
		Open_BackGround(true, 0, true);
		
		if(Pop_WeaponComposeDecisionWarn == null){
			Pop_WeaponComposeDecisionWarn = CreatePopup("Prefabs/UI/Popup/Pop_GunChoose01", "Pop_WeaponComposeDecisionWarn");
		}
		
		Pop_WeaponComposeDecisionWarn.SetActive(true);
		SetPopupPosition(Pop_WeaponComposeDecisionWarn, true);
		// Warning step of the weapon-making flow, built from Pop_GunChoose01.
		Pop_WeaponComposeDecisionWarn.GetComponent<UIEHPopupWeaponComposeWarn>().SetDelegate(result);
		Pop_WeaponComposeDecisionWarn.GetComponent<UIEventHandler>().Open();
		m_OpenPopupList.Add(Pop_WeaponComposeDecisionWarn);
	}
	/// <summary>
	/// 장비 정보창 팝업
	/// </summary>
	public void Open_PopEquipmenInfo(int Type, int LeftEquipIndex = -1, int RightEquipIndex = -1, int Parameter1 = -1, float Parameter2 = -1, float Parameter3 = -1, float Parameter4 = -1) {
		Open_BackGround(true, 0, true);
		
		if(Pop_EquipmenInfo == null){
			Pop_EquipmenInfo = CreatePopup("Prefabs/UI/Popup/Pop_Equip_Info_global", "Pop_EquipmenInfo");
		}
		
		Pop_EquipmenInfo.SetActive(true);
		SetPopupPosition(Pop_EquipmenInfo, true);
		
		// The parameters go in before the equipment indexes. Every optional value defaults to -1.
		// Process_Packet forwards packets to this popup while it is active.
		Pop_EquipmenInfo.GetComponent<UIEHPopupEquipInfo>().SetParameter(Parameter1, Parameter2, Parameter3, Parameter4);
		Pop_EquipmenInfo.GetComponent<UIEHPopupEquipInfo>().SetEquipIndex(Type, LeftEquipIndex, RightEquipIndex);		
		Pop_EquipmenInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_EquipmenInfo);
	}
	
	/// <summary>
	/// 장비 강화 팝업을 연다.
	/// </summary>
	public void Open_PopEquipmenUpgrade(CommonDefine.EUpgradeMode Type, int SelectEquipIndex) {
		// Same shared object and first-time initialization as Open_WeaponUpgrade.
		if(Pop_WeaponUpgrade == null){
			Pop_WeaponUpgrade = CreatePopup("Prefabs/UI/Popup/Pop_WeaponUpgrade_global", "Pop_WeaponUpgrade");
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Initialize();
		}
		// Only the equipment component stays enabled, and it receives the mode, index and Open.
		Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().enabled = false;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().enabled = true;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().enabled = false;
		
		if(Pop_WeaponUpgrade.activeSelf){
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SetBaseWeaponIndex(SelectEquipIndex);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_WeaponUpgrade.SetActive(true);
			SetPopupPosition(Pop_WeaponUpgrade, true);
		
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SetBaseWeaponIndex(SelectEquipIndex);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Open();
			
			m_OpenPopupList.Add(Pop_WeaponUpgrade);
		}
	}

	
	/// <summary>
	/// 장비 조합 팝업을 연다.
	/// </summary>
	public void Open_PopEquipmentCompose(int BaseEquipmentIndex, bool Reopen = false, int EquipmentIndex = -1) {
		Open_BackGround(true, 0, true);
		
		if(Pop_EquipmentCompose == null){
			Pop_EquipmentCompose = CreatePopup("Prefabs/UI/Popup/Pop_EquipsCompose", "Pop_EquipsCompose");
		}
		
		Pop_EquipmentCompose.SetActive(true);
		SetPopupPosition(Pop_EquipmentCompose, true);
		
		// Reopen skips both Open and SetBaseEquipment, so the earlier base item is kept. An
		// EquipmentIndex above -1 selects that equipment.
		if(Reopen == false)
		{
			Pop_EquipmentCompose.GetComponent<UIEventHandler>().Open();
			Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().SetBaseEquipment(BaseEquipmentIndex);
		}
		if(EquipmentIndex > -1)
		{
			Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().SelectEquipment(EquipmentIndex);
		}
		
		m_OpenPopupList.Add(Pop_EquipmentCompose);
	}

	/// <summary>
	/// 캐릭터 교체에 따른 패시브 스킬 팝업을 연다.
	/// </summary>
	public void Open_PopCharacterExperience(UIEHPopupCommonCheck.delegateResult result = null) {
		Open_BackGround(true, 0, true);
		
		if(Pop_CharacterExperience == null){
			Pop_CharacterExperience = CreatePopup("Prefabs/UI/Popup/Pop_CharacterExperience", "Pop_CharacterExperience");
		}
		
		Pop_CharacterExperience.SetActive(true);
		SetPopupPosition(Pop_CharacterExperience, true);
		// The callback reaches UIEHPopupCommonCheck before Open.
		Pop_CharacterExperience.GetComponent<UIEHPopupCommonCheck>().SetDelegate(result);
		Pop_CharacterExperience.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_CharacterExperience);
	}

	/// <summary>
	/// 레벨 업 완료 팝업을 연다.
	/// </summary>
	public void Open_PopLevelComplete(int RewardAmount) {
		Open_BackGround(true, 0, true);
		
		if(Pop_LevelComplete == null){
			Pop_LevelComplete = CreatePopup("Prefabs/UI/Popup/Pop_LevelComplete", "Pop_LevelComplete");
		}
		
		Pop_LevelComplete.SetActive(true);
		SetPopupPosition(Pop_LevelComplete, true);
		// The reward amount is set before Open.
		Pop_LevelComplete.GetComponent<UIEHPopupWeaponLvupComplete>().SetAmount(RewardAmount);
		Pop_LevelComplete.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LevelComplete);
	}

	/// <summary>
	/// 임무 시작 눌렀을때 선택한 임무에 따라서 보상 안내 팝업을 연다.
	/// </summary>
	public void Open_PopMissionHostReward(){
		Open_BackGround(true, 0, true);
		
		if(Pop_MissionHostReward == null){
			Pop_MissionHostReward = CreatePopup("Prefabs/UI/Popup/Pop_MissionHostReward", "Pop_MissionHostReward");
		}
		
		Pop_MissionHostReward.SetActive(true);
		SetPopupPosition(Pop_MissionHostReward, true);
		Pop_MissionHostReward.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_MissionHostReward);
	}
	
	/// <summary>
	/// 수색 지원병 팝업창을 연다.
	/// </summary>
	public void Open_PopSearching() {
		Open_BackGround(true, 0, true);
		
		if(Pop_Searching == null){
			Pop_Searching = CreatePopup("Prefabs/UI/Popup/Pop_Searching", "Pop_Searching");
		}
		
		Pop_Searching.SetActive(true);
		// Process_Packet forwards packets to this popup while it is active. The dog box, dog bag
		// and dog sale handlers refresh it when it is open.
		SetPopupPosition(Pop_Searching, true);
		Pop_Searching.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Searching);
	}
	
	/// <summary>
	/// 수색 지원병 내용 팝업창을 연다.
	/// </summary>
	public void Open_PopSearchingRegion(int Type, int RegionIndex) {
		Open_BackGround(true, 0, true);
		
		if(Pop_SearchingRegion == null){
			Pop_SearchingRegion = CreatePopup("Prefabs/UI/Popup/Pop_SearchingRegion", "Pop_SearchingRegion");
		}
		
		Pop_SearchingRegion.SetActive(true);
		SetPopupPosition(Pop_SearchingRegion, true);
		// Type and region index are set before Open. Process_Packet also forwards packets to this
		// popup while it is active.
		Pop_SearchingRegion.GetComponent<UIEHPopupSearchingRegion>().SetType(Type);
		Pop_SearchingRegion.GetComponent<UIEHPopupSearchingRegion>().SetRegionIndex(RegionIndex);
		Pop_SearchingRegion.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SearchingRegion);
	}
	
	/// <summary>
	/// 수색 팝업창을 연다.
	/// </summary>
	public void Open_PopSearchingChooseDog() {
		Open_BackGround(true, 0, true);
		
		if(Pop_ChooseDogs == null){
			Pop_ChooseDogs = CreatePopup("Prefabs/UI/Popup/Pop_SearchingChooseDogs", "Pop_ChooseDogs");
		}
		
		Pop_ChooseDogs.SetActive(true);
		SetPopupPosition(Pop_ChooseDogs, true);
		Pop_ChooseDogs.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ChooseDogs);
	}
	
	/// <summary>
	/// 수색 강화견단지 팝업창을 연다.
	/// </summary>
	public void Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode Type, int DogIndex) {
		Open_BackGround(true, 0, true);
		
		if(Pop_DogsInfo == null){
			Pop_DogsInfo = CreatePopup("Prefabs/UI/Popup/Pop_SearchingDogsInfo", "Pop_DogsInfo");
		}
		
		Pop_DogsInfo.SetActive(true);
		SetPopupPosition(Pop_DogsInfo, true);
		// The display mode and dog index are set before Open. Process_SellDog closes this popup
		// after a successful sale.
		Pop_DogsInfo.GetComponent<UIEHPopupSearchingDogInfo>().SetType(Type);
		Pop_DogsInfo.GetComponent<UIEHPopupSearchingDogInfo>().SetDogIndex(DogIndex);
		Pop_DogsInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_DogsInfo);
	}
	
	/// <summary>
	/// 수색 완료 팝업창을 연다.
	/// </summary>
	public void Open_PopSearchingComplete(int RegionIndex) {
		Open_BackGround(true, 0, true);
		
		if(Pop_SearchComplete == null){
			Pop_SearchComplete = CreatePopup("Prefabs/UI/Popup/Pop_SearchComplete", "Pop_SearchComplete");
		}
		
		Pop_SearchComplete.SetActive(true);
		SetPopupPosition(Pop_SearchComplete, true);
		// The region index is set before Open.
		Pop_SearchComplete.GetComponent<UIEHPopupSearchingComplete>().SetRegionIndex(RegionIndex);
		Pop_SearchComplete.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SearchComplete);
	}
	
	/// <summary>
	/// 수색 취소 팝업창을 연다.
	/// </summary>
	public void Open_PopSearchingCancel(int RegionIndex, UIEHPopupBasic02.delegateResult result) {
		Open_BackGround(true, 0, true);
		
		if(Pop_SearchCancel == null){
			Pop_SearchCancel = CreatePopup("Prefabs/UI/Popup/Pop_SearchCancel", "Pop_SearchCancel");
		}
		
		Pop_SearchCancel.SetActive(true);
		SetPopupPosition(Pop_SearchCancel, true);
		// Uses the UIEHPopupBasic02 delegate on this prefab, with no cancel callback.
		Pop_SearchCancel.GetComponent<UIEHPopupBasic02>().SetDelegate(result, null);
		Pop_SearchCancel.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SearchCancel);
	}

	/// <summary>
	/// 강화견단지 강화 팝업을 연다.
	/// </summary>
	public void Open_PopDogUpgrade(CommonDefine.EUpgradeMode Type, int SelectDogIndex) {
		// Same shared upgrade object and first-time initialization as the weapon and equipment
		// upgrade methods.
		if(Pop_WeaponUpgrade == null){
			Pop_WeaponUpgrade = CreatePopup("Prefabs/UI/Popup/Pop_WeaponUpgrade_global", "Pop_WeaponUpgrade");
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Initialize();
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Initialize();
		}
		
		// Third mode of the shared upgrade popup: only the dog component stays enabled and
		// receives the mode, dog index and Open.
		Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().enabled = false;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().enabled = false;
		Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().enabled = true;
		
		if(Pop_WeaponUpgrade.activeSelf){
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SetDogIndex(SelectDogIndex);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Open();
		}else{
			Open_BackGround(true, 0, true);
			Pop_WeaponUpgrade.SetActive(true);
			SetPopupPosition(Pop_WeaponUpgrade, true);
		
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SetType(Type);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SetDogIndex(SelectDogIndex);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Open();
			
			m_OpenPopupList.Add(Pop_WeaponUpgrade);
		}
	}

	/// <summary>
	/// 무기 초월창 팝업을 연다.
	/// </summary>
	public void Open_PopGunTranscend(int WeaponIndex) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GunTranscend == null){
			Pop_GunTranscend = CreatePopup("Prefabs/UI/Popup/Pop_GunTranscend_global", "Pop_GunTranscend");
		}
		
		Pop_GunTranscend.SetActive(true);
		SetPopupPosition(Pop_GunTranscend, true);
		// The weapon index is set before Open. Process_Packet forwards packets to this popup while
		// it is active.
		Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SetWeaponIndex(WeaponIndex);
		Pop_GunTranscend.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GunTranscend);
	}
	
	/// <summary>
	/// 무기 찾는 럭키 백 팝업
	/// </summary>
	public void Open_PopLuckBag() {
		Open_BackGround(true, 0, true);
		
		if(Pop_LuckBag == null){
			Pop_LuckBag = CreatePopup("Prefabs/UI/Popup/Pop_LuckBag_Event", "Pop_LuckBag");
		}
		
		Pop_LuckBag.SetActive(true);
		SetPopupPosition(Pop_LuckBag, true);
		// Process_Packet forwards packets to the luck bag while it is active, and Process_BuyWater
		// changes its request state when a water purchase fails.
		Pop_LuckBag.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_LuckBag);
	}
	
	/// <summary>
	/// 무기 찾는 럭키 백 결과창
	/// </summary>
	public void Open_PopLuckBagNotice(ItemDataParsor ItemList){
		Open_BackGround(true, 0, true);
		if(Pop_LuckBagNotice == null){
			Pop_LuckBagNotice = CreatePopup("Prefabs/UI/Popup/Pop_LuckBag_Notice", "Pop_LuckBagNotice");
		}
		
		Pop_LuckBagNotice.SetActive(true);
		SetPopupPosition(Pop_LuckBagNotice, true);
		Pop_LuckBagNotice.GetComponent<UIEventHandler>().Open();
		// The item list reaches the result popup after Open.
		Pop_LuckBagNotice.GetComponent<UIEHPopupLuckBagNotice>().SetItem(ItemList);
		
		m_OpenPopupList.Add(Pop_LuckBagNotice);
	}
	
	/// <summary>
	/// VIP 정보 팝업
	/// </summary>
	public void Open_PopVIPInfo(int Type, int VIPType) {
		Open_BackGround(true, 0, true);
		
		if(Pop_VIPInfo == null){
			Pop_VIPInfo = CreatePopup("Prefabs/UI/Popup/Pop_VIPInfo", "Pop_VIPInfo");
		}
		
		Pop_VIPInfo.SetActive(true);
		SetPopupPosition(Pop_VIPInfo, true);
		// Both type values are set before Open.
		Pop_VIPInfo.GetComponent<UIEHPopupVIPInfo>().SetType(Type);
		Pop_VIPInfo.GetComponent<UIEHPopupVIPInfo>().SetVIPType(VIPType);
		Pop_VIPInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_VIPInfo);
	}
	
	/// <summary>
	/// VIP 구매 팝업
	/// </summary>
	public void Open_PopVIPBuy(int ProductCode) {
		Open_BackGround(true, 0, true);
		
		if(Pop_VIPBuy == null){
			Pop_VIPBuy = CreatePopup("Prefabs/UI/Popup/Pop_VIPBuy", "Pop_VIPBuy");
		}
		
		Pop_VIPBuy.SetActive(true);
		SetPopupPosition(Pop_VIPBuy, true);
		// The product code is set before Open. Process_Packet forwards packets to this popup while
		// it is active.
		Pop_VIPBuy.GetComponent<UIEHPopupVIPBuy>().SetProductCode(ProductCode);
		Pop_VIPBuy.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_VIPBuy);
	}
	
	/// <summary>
	/// 바로 구매 팝업
	/// </summary>
	public void Open_PopShortcuts(CommonDefine.EMaterialsType Type, int DetailType) {
		Open_BackGround(true, 0, true);
		
		if(Pop_Shortcuts == null){
			Pop_Shortcuts = CreatePopup("Prefabs/UI/Popup/Pop_itemLink", "Pop_Shortcuts");
		}
		
		Pop_Shortcuts.SetActive(true);
		SetPopupPosition(Pop_Shortcuts, true);
		// Material type and detail type are passed together before Open.
		Pop_Shortcuts.GetComponent<UIEHPopupShortcuts>().SetType(Type, DetailType);
		Pop_Shortcuts.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_Shortcuts);
	}
	
	/// <summary>
	/// VIP 보상보기 팝업
	/// </summary>
	public void Open_PopVIPReward(int Type ){
		Open_BackGround(true, 0, true);
		
		if(Pop_VIPReward == null){
			Pop_VIPReward = CreatePopup("Prefabs/UI/Popup/Pop_VIPReward", "Pop_VIPReward");
		}
		
		Pop_VIPReward.SetActive(true);
		SetPopupPosition(Pop_VIPReward, true);
		Pop_VIPReward.GetComponent<UIEHPopupVIPReward>().SetType(Type);
		Pop_VIPReward.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_VIPReward);
	}
	
	
	/// <summary>
	/// 펍 랭킹 급별 상승 팝업
	/// </summary>
	public void Open_PopPVPLvUp(int StageNo ){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPLvUp == null){
			Pop_PVPLvUp = CreatePopup("Prefabs/UI/Popup/Pop_PVPClasslUp", "Pop_PVPLvUp");
		}
		
		Pop_PVPLvUp.SetActive(true);
		SetPopupPosition(Pop_PVPLvUp, true);
		// The stage number is set before Open.
		Pop_PVPLvUp.GetComponent<UIEHPopupPVPLvUp>().SetInfo(StageNo);
		Pop_PVPLvUp.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPLvUp);
	}
	
	/// <summary>
	/// 펍 유저 정보창
	/// </summary>
	public void Open_PVPRankUserInfo(int StageNo, int RankIndex){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPRankUserInfo == null){
			Pop_PVPRankUserInfo = CreatePopup("Prefabs/UI/Popup/Pop_PVPRankingUser_Info", "Pop_PVPRankUserInfo");
		}
		
		Pop_PVPRankUserInfo.SetActive(true);
		SetPopupPosition(Pop_PVPRankUserInfo, true);
		// Stage and rank index pick the ranker before Open.
		Pop_PVPRankUserInfo.GetComponent<UIEHPopupPVPRankUserInfo>().SetRankerIndex(StageNo, RankIndex);
		Pop_PVPRankUserInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPRankUserInfo);
	}
	
	/// <summary>
	/// 펍 보물상자 정보창
	/// </summary>
	public void Open_PVPTreasureInfo(){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPTreasureInfo == null){
			Pop_PVPTreasureInfo = CreatePopup("Prefabs/UI/Popup/Pop_PVPTreasure", "Pop_PVPTreasureInfo");
		}
		
		Pop_PVPTreasureInfo.SetActive(true);
		SetPopupPosition(Pop_PVPTreasureInfo, true);
		// Process_Packet forwards packets to the treasure info popup while it is active.
		Pop_PVPTreasureInfo.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPTreasureInfo);
	}
	
	/// <summary>
	/// 펍 보물상자 획득창
	/// </summary>
	public void Open_PVPTreasureGet(ItemDataParsor Item){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPTreasureGet == null){
			Pop_PVPTreasureGet = CreatePopup("Prefabs/UI/Popup/Pop_PVPTreasure_Get", "Pop_PVPTreasureGet");
		}
		
		Pop_PVPTreasureGet.SetActive(true);
		SetPopupPosition(Pop_PVPTreasureGet, true);
		// The item list is set before Open.
		Pop_PVPTreasureGet.GetComponent<UIEHPopupPVPTreasureGet>().SetItemList(Item);
		Pop_PVPTreasureGet.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPTreasureGet);
		
	}
	
	/// <summary>
	/// 펍 보물상자 리스트창
	/// </summary>
	public void Open_PVPTreasureList(int Grade){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPTreasureList == null){
			Pop_PVPTreasureList = CreatePopup("Prefabs/UI/Popup/Pop_PVPTreasure_List", "Pop_PVPTreasureList");
		}
		
		Pop_PVPTreasureList.SetActive(true);
		SetPopupPosition(Pop_PVPTreasureList, true);
		Pop_PVPTreasureList.GetComponent<UIEventHandler>().Open();
		// The grade reaches SetContents after Open.
		Pop_PVPTreasureList.GetComponent<UIEHPopupPVPTreasureList>().SetContents(Grade);
		
		m_OpenPopupList.Add(Pop_PVPTreasureList);
	}
	
	/// <summary>
	/// 펍 보상 확인창
	/// </summary>
	public void Open_PVPRankReward(){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPRankReward == null){
			Pop_PVPRankReward = CreatePopup("Prefabs/UI/Popup/Pop_PVPWeekRanking_Reward1", "Pop_PVPRankReward");
		}
		
		Pop_PVPRankReward.SetActive(true);
		SetPopupPosition(Pop_PVPRankReward, true);
		Pop_PVPRankReward.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPRankReward);
	}
	
	/// <summary>
	/// 펍 주간 랭킹 리셋창
	/// </summary>
	public void Open_PVPWeekRankReset(){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPRankReward2 == null){
			Pop_PVPRankReward2 = CreatePopup("Prefabs/UI/Popup/Pop_PVPWeekRanking_Reward2", "Pop_PVPRankReward2");
		}
		
		Pop_PVPRankReward2.SetActive(true);
		SetPopupPosition(Pop_PVPRankReward2, true);
		Pop_PVPRankReward2.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PVPRankReward2);
	}
	
	/// <summary>
	/// 펍 튜토리얼
	/// </summary>
	public void Open_PvpTutorial(){
		Open_BackGround(true, 0, true);
		
		if(Pop_PvpTutorial == null){
			Pop_PvpTutorial = CreatePopup("Prefabs/UI/Popup/Pop_PvpTutorial", "Pop_PvpTutorial");
		}
		
		Pop_PvpTutorial.SetActive(true);
		SetPopupPosition(Pop_PvpTutorial, true);
		Pop_PvpTutorial.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_PvpTutorial);
	}
	
	/// <summary>
	/// 펍 잠금 안내창
	/// </summary>
	public void Open_PVPLock(bool bLock){
		Open_BackGround(true, 0, true);
		
		if(Pop_PVPLock == null){
			Pop_PVPLock = CreatePopup("Prefabs/UI/Popup/Pop_PVPLock", "Pop_PVPLock");
		}
		
		Pop_PVPLock.SetActive(true);
		SetPopupPosition(Pop_PVPLock, true);
		
		Pop_PVPLock.GetComponent<UIEventHandler>().Open();
		
		// The lock flag reaches SetData after Open.
		Pop_PVPLock.GetComponent<UIEHPopupPVPLock>().SetData(bLock);
		
		m_OpenPopupList.Add(Pop_PVPLock);
	}
	
	
	/// <summary>
	/// 게임 안내창
	/// </summary>
	public void Open_GameHelp(int Type = 0) {
		Open_BackGround(true, 0, true);
		
		if(Pop_GameHelp == null){
			Pop_GameHelp = CreatePopup("Prefabs/UI/Popup/Pop_GameHelp", "Pop_GameHelp");
		}
		
		Pop_GameHelp.SetActive(true);
		SetPopupPosition(Pop_GameHelp, true);
		// The help type defaults to 0 and is set before Open.
		Pop_GameHelp.GetComponent<UIEHPopupGameHelp>().SetType(Type);
		Pop_GameHelp.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_GameHelp);
	}
	
	/// <summary>
	/// 복귀유저 이벤트 팝업
	/// </summary>
	public void Open_ComebackUserEvent() {
		Open_BackGround(true, 0, true);
		
		if(Pop_ComebackUserEvent == null){
			Pop_ComebackUserEvent = CreatePopup("Prefabs/UI/Popup/Pop_Comeback_User", "Pop_ComebackUserEvent");
		}
		
		Pop_ComebackUserEvent.SetActive(true);
		SetPopupPosition(Pop_ComebackUserEvent, true);
		Pop_ComebackUserEvent.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ComebackUserEvent);
	}
	
	/// <summary>
	/// 게임 종료 결과창
	/// </summary>
	public void Open_GameResult() {
		// 인게임 팝업들임, UI배경을 보여줌.
		ObjectManagerScript.UIManagerScript.EnableUIBG();
		
		// No Open_BackGround call here, and SetPopupPosition gets false. The layer counter does
		// not rise and the dim background stays put, while EnableUIBG supplies the backdrop
		// instead.
		Pop_GameResult.SetActive(true);
		SetPopupPosition(Pop_GameResult, false);
		// Opened through UIGameResult.Open. Process_Packet reaches packets through the same
		// component.
		Pop_GameResult.GetComponent<UIGameResult>().Open();
		
		m_OpenPopupList.Add(Pop_GameResult);
	}

	/// <summary>
	/// 게임 자랑 팝업을 연다.
	/// </summary>
	public void Open_Boast(int Type) {
		Open_BackGround(true, 0, true);
		
		if(Pop_FriendListMini == null){
			Pop_FriendListMini = CreatePopup("Prefabs/UI/Popup/Pop_FriendListMini", "Pop_FriendListMini");
		}
		
		Pop_FriendListMini.SetActive(true);
		SetPopupPosition(Pop_FriendListMini, true);
		// Same popup as Open_InviteSmall, with the caller's type in place of 0.
		Pop_FriendListMini.GetComponent<UIEHPopupFriendListMini>().SetType(Type);
		Pop_FriendListMini.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_FriendListMini);
	}
	
	/// <summary>
	/// 게임 New Record 팝업을 연다
	/// </summary>
	public void Open_NewRecord() {
		Open_BackGround(true, 0, true);
		
		// No null check: InitializeInGameUI in UI mode must have built this popup.
		Pop_ResultNewRecord.SetActive(true);
		SetPopupPosition(Pop_ResultNewRecord, true);
		Pop_ResultNewRecord.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ResultNewRecord);
	}
	
	/// <summary>
	/// 게임 New 등급 팝업을 연다
	/// </summary>
	public void Open_NewRank(int Type)
	{
		Open_BackGround(true, 0, true);
		
		Pop_ResultNewRank.SetActive(true);
		SetPopupPosition(Pop_ResultNewRank, true);
		// The rank type is set before Open. The popup comes from InitializeInGameUI.
		Pop_ResultNewRank.GetComponent<UIEHPopupResultNewRank>().SetType(Type);
		Pop_ResultNewRank.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ResultNewRank);
	}
	
	/// <summary>
	/// 게임 후 SUPPORT THANKS 팝업을 연다.
	/// </summary>
	public void Open_SupportThanks(){
		Open_BackGround(true, 0, true);
		
		Pop_ResultSupportThanks.SetActive(true);
		SetPopupPosition(Pop_ResultSupportThanks, true);
		Pop_ResultSupportThanks.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ResultSupportThanks);
	}
	
	/// <summary>
	/// 게임 후 Friend Gun Thanks 팝업을 연다.
	/// </summary>
	public void Open_FriendGunThanks(){
		Open_BackGround(true, 0, true);
		
		// Shows the same Pop_ResultSupportThanks object as Open_SupportThanks.
		Pop_ResultSupportThanks.SetActive(true);
		SetPopupPosition(Pop_ResultSupportThanks, true);
		Pop_ResultSupportThanks.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ResultSupportThanks);
	}
	
	/// <summary>
	/// 이어하기 팝업을 연다.
	/// </summary>
	public void Open_SurvivalContinuePlay(){
		Open_BackGround(true, 0, true);
		
		// Built with the same prefab and name that InitializeInGameUI uses, so either path
		// produces one child named Pop_SurvivalContinuePlay.
		if(Pop_SurvivalContinuePlay == null){
			Pop_SurvivalContinuePlay = CreatePopup("Prefabs/UI/Popup/InGame/Pop_ContinuePlay", "Pop_SurvivalContinuePlay");
		}
		
		Pop_SurvivalContinuePlay.SetActive(true);
		SetPopupPosition(Pop_SurvivalContinuePlay, true);
		Pop_SurvivalContinuePlay.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_SurvivalContinuePlay);
	}
	
	/// <summary>
	/// 이어하기 팝업을 연다.
	/// </summary>
	public void Open_ContinuePlay() {
		Open_BackGround(true, 0, true);
		
		if(Pop_ContinuePlay == null){
			// Built with the same prefab and name as InitializeInGameUI. Process_Packet reaches
			// this popup through UIEHPopupContinuePlay.
			Pop_ContinuePlay = CreatePopup("Prefabs/UI/Popup/InGame/Pop_InGameRevival", "Pop_InGameRevival");
		}
		
		Pop_ContinuePlay.SetActive(true);
		SetPopupPosition(Pop_ContinuePlay, true);
		Pop_ContinuePlay.GetComponent<UIEventHandler>().Open();
		
		m_OpenPopupList.Add(Pop_ContinuePlay);
	}
	
	/// <summary>
	/// 인게임 퍼즈 팝업을 연다.
	/// </summary>
	public void Open_InGamePause() {
		// PVP mode uses its own pause popup. Each branch returns early when its popup is already
		// visible, so repeated pause input does not stack layers.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			//이미 열려있으면 돌아가자
			if(Pop_PVPPause.activeSelf){
				return;
			}
			
			Open_BackGround(true, 0, true);
			
			Pop_PVPPause.SetActive(true);
			// false leaves the dim background unchanged while the layer counter still rises.
			SetPopupPosition(Pop_PVPPause, false);
			Pop_PVPPause.GetComponent<UIEventHandler>().Open();
			
			m_OpenPopupList.Add(Pop_PVPPause);
		}
		else
		{	
			//이미 열려있으면 돌아가자
			if(Pop_InGamePause.activeSelf){
				return;
			}
			
			Open_BackGround(true, 0, true);
			
			Pop_InGamePause.SetActive(true);
			SetPopupPosition(Pop_InGamePause, false);
			Pop_InGamePause.GetComponent<UIEventHandler>().Open();
			
			m_OpenPopupList.Add(Pop_InGamePause);
		}
	}
	
	/// <summary>
	/// 펍 인게임 결과창을 연다.
	/// </summary>
	public void Open_InGameResult(StageManager_PVP.PVP_CharacterType Rank_1_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_2_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_3_PVP_CharacterType) {
		//이미 열려있으면 돌아가자
		if(Pop_PVPInGameResult.activeSelf){
			// A visible result popup is left alone, so a second result does not stack another
			// layer.
			return;
		}
		
		Open_BackGround(true, 0, true);
		
		Pop_PVPInGameResult.SetActive(true);
		
		SetPopupPosition(Pop_PVPInGameResult, false);
		Pop_PVPInGameResult.GetComponent<UIEventHandler>().Open();
		
		// Rank data is set after Open, with the three character types for ranks 1, 2 and 3.
		Pop_PVPInGameResult.GetComponent<UIEHPopupPVPIngameResult>().SetRankData( Rank_1_PVP_CharacterType,  Rank_2_PVP_CharacterType,  Rank_3_PVP_CharacterType);
		
		m_OpenPopupList.Add(Pop_PVPInGameResult);
	}
	
	/// <summary>
	/// 팝업을 닫는다.
	/// </summary>
	public void ClosePopup(GameObject Popup, bool UseBackBG=true, bool DestroyNow=false) {
		// The order matters. The handler closes first, then the entry leaves m_OpenPopupList, and
		// only then does Close_BackGround check for an empty list to hide the background.
		Popup.GetComponent<UIEventHandler>().Close();
		m_OpenPopupList.Remove(Popup);
		Close_BackGround(Popup, UseBackBG);
		// DestroyNow destroys the object. The Pop_ field still holds it, but Unity's equality
		// makes it compare equal to null, so the next Open_ call rebuilds it through CreatePopup.
		// Setting Popup to null only clears the parameter.
		if(DestroyNow){
			Destroy(Popup);
			Popup = null;
		}else{
			// By default the popup is kept and hidden for reuse.
			Popup.SetActive(false);
		}
	}
	
	/// <summary>
	/// 모든 팝업을 닫는다.
	/// </summary>
	public void CloseAllPopup() {
		// Walks backwards because ClosePopup removes entries from this same list. Each pass
		// returns one layer and 5 depth, so three open popups take the depth from 35 back to 20.
		for(int i = m_OpenPopupList.Count-1; i > -1; i--) {
			// Deactivating first means the popup is already hidden when its handler's Close runs
			// inside ClosePopup.
			m_OpenPopupList[i].SetActive(false);
			ClosePopup(m_OpenPopupList[i]);
		}
	}
	
	/// <summary>
	/// 각 팝업에 서버 정보를 보낸다.
	/// </summary>
	public void Process_Packet(RecvPacket packet) {
		// 상자 오픈시 서버 패킷 처리
		if(Pop_OpenBox1 != null && Pop_OpenBox1.activeSelf){
			// Nothing is filtered here. Every popup below that exists and is active receives the
			// same packet, so several can react to one reply.
			Pop_OpenBox1.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 메일 시스템 패킷 처리
		if(Pop_MailBox != null && Pop_MailBox.activeSelf) {
			Pop_MailBox.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 임무 보상 창 처리
		if(Pop_MissionRewardDropItem != null && Pop_MissionRewardDropItem.activeSelf) {
			Pop_MissionRewardDropItem.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 특수 능력 조합시 패킷 처리
		if(Pop_SpecialAbilityCombine != null && Pop_SpecialAbilityCombine.activeSelf) {
			Pop_SpecialAbilityCombine.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 이어하기 패킷 처리
		if(Pop_ContinuePlay != null && Pop_ContinuePlay.activeSelf) {
			// The continue popup is reached through UIEHPopupContinuePlay, not UIEventHandler.
			Pop_ContinuePlay.GetComponent<UIEHPopupContinuePlay>().Process_Packet(packet);
		}
		
		// 초대확인 패킷
		if(Pop_Invite != null && Pop_Invite.activeSelf) {
			Pop_Invite.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 합성 패킷 처리
		if(Pop_GunCompose != null && Pop_GunCompose.activeSelf) {
			Pop_GunCompose.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 강화 글로벌 패킷
		if(Pop_WeaponUpgrade_Global != null && Pop_WeaponUpgrade_Global.activeSelf) {
			Pop_WeaponUpgrade_Global.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 강화 패킷 처리
		if(Pop_WeaponUpgrade != null && Pop_WeaponUpgrade.activeSelf) {
			// All three upgrade components receive the packet, whichever one is currently enabled.
			Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().Process_Packet(packet);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().Process_Packet(packet);
			Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().Process_Packet(packet);	
		}
		
		// 상점 패킷 처리
		if(Pop_Buys != null && Pop_Buys.activeSelf) {
			Pop_Buys.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 인게임 결과 패킷 처리
		if(Pop_GameResult != null && Pop_GameResult.activeSelf) {
			// The game result is reached through UIGameResult, the same component Open_GameResult
			// opens.
			Pop_GameResult.GetComponent<UIGameResult>().Process_Packet(packet);
		}
		
		// 총 도감 패킷 처리
		if(Pop_GunBook != null && Pop_GunBook.activeSelf) {
			Pop_GunBook.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 로그인 정보 패킷 처리
		if(Pop_Login != null && Pop_Login.activeSelf) {
			Pop_Login.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// VIP 구매창 패킷 처리
		if(Pop_VIPBuy != null && Pop_VIPBuy.activeSelf) {
			Pop_VIPBuy.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기창고
		if(Pop_GunMaterial != null && Pop_GunMaterial.activeSelf) {
			Pop_GunMaterial.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기창고
		if(Pop_GunMaterialSell != null && Pop_GunMaterialSell.activeSelf) {
			Pop_GunMaterialSell.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기공방
		if(Pop_GunWork != null && Pop_GunWork.activeSelf) {
			Pop_GunWork.GetComponent<UIEventHandler>().Process_Packet(packet);
		}		
		
		// 무기스킬
		if(Pop_GunAbilityInfo != null && Pop_GunAbilityInfo.activeSelf) {
			Pop_GunAbilityInfo.GetComponent<UIEventHandler>().Process_Packet(packet);
		}		
		
		// 무기스킬
		if(Pop_GunAbilityUnlock != null && Pop_GunAbilityUnlock.activeSelf) {
			Pop_GunAbilityUnlock.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 스킬 학습 팝업
		if(Pop_AccountSkillLearn != null && Pop_AccountSkillLearn.activeSelf) {
			Pop_AccountSkillLearn.GetComponent<UIEventHandler>().Process_Packet(packet);
		}	
		
		// 무기스킬장착
		if(Pop_GunAbilityEquip != null && Pop_GunAbilityEquip.activeSelf) {
			Pop_GunAbilityEquip.GetComponent<UIEventHandler>().Process_Packet(packet);
		}		
		
		// 무기스킬강화
		if(Pop_GunAbilityUp != null && Pop_GunAbilityUp.activeSelf) {
			Pop_GunAbilityUp.GetComponent<UIEventHandler>().Process_Packet(packet);
		}		
		
		// 무기스킬철거
		if(Pop_GunAbilityDelete != null && Pop_GunAbilityDelete.activeSelf) {
			Pop_GunAbilityDelete.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 웹 버전 무료 쿠폰
		if(Pop_Coupon != null && Pop_Coupon.activeSelf) {
			Pop_Coupon.GetComponent<UIEventHandler>().Process_Packet(packet);
		}

		// 서브 미션 팝업
		if(Pop_Quest != null && Pop_Quest.activeSelf) {
			Pop_Quest.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 정보창
		if(Pop_GunInfo != null && Pop_GunInfo.activeSelf) {
			Pop_GunInfo.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 장비 정보창
		if(Pop_EquipmenInfo != null && Pop_EquipmenInfo.activeSelf) {
			Pop_EquipmenInfo.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 방어구 조합
		if(Pop_EquipmentCompose != null && Pop_EquipmentCompose.activeSelf) {
			Pop_EquipmentCompose.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 강화견 단지 보내는 창
		if(Pop_SearchingRegion != null && Pop_SearchingRegion.activeSelf) {
			Pop_SearchingRegion.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 수색 보내기 창
		if(Pop_Searching != null && Pop_Searching.activeSelf) {
			Pop_Searching.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 찾는 럭키 백
		if(Pop_LuckBag != null && Pop_LuckBag.activeSelf) {
			Pop_LuckBag.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		if(Pop_LuckBagNotice != null && Pop_LuckBagNotice.activeSelf) {
			Pop_LuckBagNotice.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 무기 초월창
		if(Pop_GunTranscend != null && Pop_GunTranscend.activeSelf) {
			Pop_GunTranscend.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 펍 관련
		if(Pop_PVPTreasureInfo != null && Pop_PVPTreasureInfo.activeSelf){
			Pop_PVPTreasureInfo.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		if(Pop_SurvivarParachute != null && Pop_SurvivarParachute.activeSelf){
			Pop_SurvivarParachute.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 친구 리스트
		if(Pop_Friends != null && Pop_Friends.activeSelf){
			// Friend-list packets are the last popup forward. After this, Process_Packet2 starts
			// for the purchase and sale results.
			Pop_Friends.GetComponent<UIEventHandler>().Process_Packet(packet);
		}
		
		// 팝업 0.5초 끄기 체크
		StartCoroutine(Process_Packet2(packet));
	}
	
	/// <summary>
	/// 팝업 0.5초 끄기 체크
	/// </summary>
	IEnumerator Process_Packet2(RecvPacket packet) {
		// 무기상자
		if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_RES) {
			// Pattern for most results: Close_WaitLoading schedules the loading popup to close
			// after its remaining time and returns that time. Waiting the same time here makes the
			// handler run once the loading popup has gone.
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyWeaponBox(packet);
		}
		// 무기 슬롯
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_SLOT_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyWeaponSlot(packet);
		}
		// 무기 가방
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_INVEN_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyWeaponInven(packet);
		}
		// 리뷰 적기 보상
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WRITE_REVIEW_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_WriteReview(packet);
		}
		// 아이템 패키지
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_PACKAGE_ITEM_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyPackageItem(packet);
		}
		// 장비 상자
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_EQUIPMENT_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyEquipmentBox(packet);
		}
		// 장비 가방
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_EQUIPMENT_INVEN_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyEquipmentInven(packet);
		}
		// 냉수 구매
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WATER_RES) {
			// The water purchase uses the purchase loading path, which is closed at once with no
			// delay before the result is processed.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading_ForPurchase();
			Process_BuyWater(packet);
		}
		// 냉수 구매 payload
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WATER_PAYLOAD_RES) {
			// The payload reply leaves the loading popup as it is and goes straight to
			// PurchaseManager.
			Process_BuyWaterPayLoad(packet);
		}
		// 총기 판매
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_SELL_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_WeaponSell(packet);
		}
		// 장비 판매
		else if(packet.GetPacketCommand() == EPacketNum.S2C_SELL_EQUIPMENT_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_SellEquipment(packet);
		}
		// 강화견 상자
		else if(packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_BUY_DOG_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyDogBox(packet);
		}
		// 패키지 상자
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_NEWPACKAGE_ITEM_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyNewPakage(packet);
		}
		// 패키지 램프
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_LAMP_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyLamp(packet);
		}
		// 종결자 재료 구매
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_SPECIAL_ABILITY_MATERIAL_BUY_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyWeaponSpeicalAbilityMaterial(packet);
		}
		// 특수능력 합성
		else if(packet.GetPacketCommand() == EPacketNum.S2C_ABILITY_MATERIAL_COMPOSE_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_AbilityMaterialCompose(packet);
		}
		// 방어구 조합
		else if(packet.GetPacketCommand() == EPacketNum.S2C_COMPOSE_EQUIPMENT_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_EquipmentCompose(packet);
		}
		// 강화견 가방
		else if(packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_DOG_INVENTORY_EXT_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_BuyDogInven(packet);
		}
		// 강화견 팔기
		else if(packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_SELL_DOG_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_SellDog(packet);
		}
		// 펍 티켓 구매
		else if(packet.GetPacketCommand() == EPacketNum.S2C_PVP_TICKET_BUY_RES) {
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_PVPTicketBuy(packet);
		}
		// 패키지 && 상품목록 체크
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_CHECK_NEWPACKAGE_ITEM_RES) {
			// Commands not matched anywhere in this chain fall through, and the coroutine ends
			// without doing anything.
			float remainTime = Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			Process_CheckNewPackageItem(packet);
		}
	}
	

	/// <summary>
	/// 무기 상자 패킷 처리 S2C_BUY_WEAPON_RES
	/// </summary>
	void Process_BuyWeaponBox(RecvPacket packet) {
		// Success layout: result, product code, price type, new balance, item count, that many
		// item records, then the daily box purchase count. Any first value other than 1 is an
		// error code.
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			int productCode = int.Parse(packet.Read());
			// Two SendAdBrix2 events are sent per successful purchase, one carrying the product
			// code.
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Buy, "In-app Puchase_" + productCode);
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Pay");
			
			int PriceType = int.Parse(packet.Read());
			// Value is the balance after the purchase. It is stored as is, not subtracted.
			int Value = int.Parse(packet.Read());
			
			ItemDataParsor Parsor = new ItemDataParsor();
			int MaxCount = int.Parse(packet.Read());
			
			// A count of 0 reads no records, 1 leads to the single-box opening through the shop
			// below, and more than 1 opens the multi-item result with every parsed record.
			if(MaxCount > 0){
				for(int i = 0; i < MaxCount; i++){
					Parsor.Process_ItemInfo(packet, true);
				}
				
				if(MaxCount > 1){
					Open_BuyMultiItem();
					if(Pop_BuyMultiItem != null){
						Pop_BuyMultiItem.GetComponent<UIBuyMultiItem>().SetBuyMultiItem(Parsor);
					}
				}
			}
			
			// Only gold and water balances are stored. Any other price type leaves both untouched.
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.WeaponRefresh();
			
			// The daily count is the last field, read only after all item records. Record parsing
			// must consume exactly the record's own fields, or this read gets the wrong value.
			int BoxBuyCount = int.Parse(packet.Read());
			Pop_Buys.GetComponent<UIEHPopupBuys>().SetDayLimitInfo(BoxBuyCount);
			
			if(Pop_Buys != null && Pop_Buys.activeSelf && MaxCount == 1){
				// The first item's Parameter01 and Parameter02 drive the box animation, the second
				// cast to EWeaponName.
				Pop_Buys.GetComponent<UIEHPopupBuys>().BeginOpenBox(Parsor.GetItemInfo(0).Parameter01, (EWeaponName)Parsor.GetItemInfo(0).Parameter02);
			}
			
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
			}
		}else{
			// Error results are turned into a popup by Open_PopupError, and the shop is told the
			// purchase did not complete.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(false);
			}
		}
	}

	/// <summary>
	/// 무기 슬롯 패킷 처리
	/// </summary>
	void Process_BuyWeaponSlot(RecvPacket packet) {
		// Success layout: result, price type, new balance, new maximum weapon slot count.
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 가격 정보 차감
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			int MaxSlotCount = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.SetMaxWeaponSlotCount(MaxSlotCount);
			
			// 재화정보, 글로벌 재화 정보 갱신
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			// The main middle info is updated only while that panel is active.
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.activeSelf){
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().AddWeaponSlotInfo();
			}
			
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				Pop_Buys.GetComponent<UIEHPopupBuys>().RefreshWeaponSlotInfo();
			}
			// After a successful purchase the wait-loading popup is opened again with type 0.
			Open_WaitLoading(0, true);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 무기 가방 패킷 처리
	/// </summary>
	void Process_BuyWeaponInven(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 가격 정보 차감
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			int MaxInvenCount = int.Parse(packet.Read());
			// The old maximum is read before the new one is stored, so the weapon list adds only
			// the new empty slots. Going from 30 to 35 calls AddEmptyInven(35, 30).
			int PrevMaxInvenCount = DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount();
			GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyWeaponList.SetMaxWeaponInvenCount(MaxInvenCount);
			
			// 재화정보, 글로벌 재화 정보 갱신
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf){
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().AddEmptyInven(MaxInvenCount, PrevMaxInvenCount);
			}
			// RefreshSlotLabel runs even when the weapon panel is hidden.
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshSlotLabel();
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.activeSelf){
				// If the character screen is showing, its weapon tab is clicked so the inventory
				// is redrawn.
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickWeapon();
			}
			Open_WaitLoading(0, true);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 리뷰 적기 보상 패킷 처리
	/// </summary>
	void Process_WriteReview(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			ItemDataParsor Parsor = new ItemDataParsor();
			// One item record is parsed to read the reward. A failure result shows nothing.
			Parsor.Process_ItemInfo(packet, true);
			
			//리뷰 보상 획득 여부 => 1
			DataManager.Instance().m_MyUserInfo.SetWriteReview(1);
			
			// The confirmation uses localization entries 1002 and 25223.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25223));
			
		}
	}
	
	/// <summary>
	/// 아이템 패키지 처리
	/// </summary>
	void Process_BuyPackageItem(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 재화 정보 처리
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			// 아이템 정보 처리
			int MaxCount = int.Parse(packet.Read());
			ItemDataParsor Item = new ItemDataParsor();
			for(int i = 0; i < MaxCount; i++){
				Item.Process_ItemInfo(packet, true);
			}
			
			// 아이템 정보 전체 귀속 받아오기
			bool IsBoxOpen = false;
			// MaxCount is reused to hold the parser's total, which is what the scan below covers.
			MaxCount = Item.GetTotalCount();
			for( int i = 0 ; i < MaxCount ; ++i )
			{
				// One weapon among the items is enough. Records for gold, a weapon and a ticket
				// open the box result once.
				if(Item.GetItemInfo(i).Type == CommonDefine.ItemTypeDef.WEAPON)
					IsBoxOpen = true;
			}
			
			Open_WaitLoading(0, true);
	
			// The box result opens after the wait-loading popup, so it is stacked above it.
			if(IsBoxOpen){
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(Item, 0);			
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf) {
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 장비 상자 패킷 처리
	/// </summary>
	void Process_BuyEquipmentBox(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// Same layout as the weapon box reply, but with no daily count at the end: result,
			// product code, price type, balance, item count, records.
			int productCode = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Buy, "In-app Puchase_" + productCode);
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Pay");
			
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			ItemDataParsor Parsor = new ItemDataParsor();
			int MaxCount = int.Parse(packet.Read());
			
			if(MaxCount > 0){
				for(int i = 0; i < MaxCount; i++){
					Parsor.Process_ItemInfo(packet, true);
				}
				
				if(MaxCount > 1){
					Open_BuyMultiItem();
					if(Pop_BuyMultiItem != null){
						Pop_BuyMultiItem.GetComponent<UIBuyMultiItem>().SetBuyMultiItem(Parsor);
					}
				}
			}
			
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipRefresh();
			
			if(Pop_Buys != null && Pop_Buys.activeSelf && MaxCount == 1){
				// A single equipment item starts the shop's equipment box animation with the first
				// record's two parameters.
				Pop_Buys.GetComponent<UIEHPopupBuys>().BeginOpenBox2(Parsor.GetItemInfo(0).Parameter01, Parsor.GetItemInfo(0).Parameter02);
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}		
	}
	
	/// <summary>
	/// 장비 인벤 패킷 처리
	/// </summary>
	void Process_BuyEquipmentInven(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			int MaxInvenCount = int.Parse(packet.Read());
			// The old equipment maximum is read before the new one is stored, for
			// AddEmptyInven(new, old) below.
			int PrevMaxInvenCount = DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount();
			DataManager.Instance().m_MyEquipmentList.SetMaxEquipInvenCount(MaxInvenCount);
			
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.activeSelf){
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().AddEmptyInven(MaxInvenCount, PrevMaxInvenCount);
			}
			// The slot label is refreshed even when the equipment panel is hidden.
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshSlotLabel();
			Open_WaitLoading(0, true);
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.activeSelf){
				// If the character screen is showing, its equipment tab is clicked so the
				// inventory is redrawn.
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.transform.FindChild("Rightside_Inventory/Swap_Buttons").GetComponent<UIWeaponNEquipSwap>().On_ClickEquip();
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}

	/// <summary>
	/// 냉수 구매 패킷 처리 S2C_BUY_WATER_RES
	/// </summary>
	void Process_BuyWater(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// PurchaseManager receives the final result first on both branches, before any other
			// field is read.
			GameObject.Find("Game").GetComponent<PurchaseManager>().SetFinalResult(true);
			
			int ProductCode = int.Parse(packet.Read());
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Buy, "In-app Puchase_" + ProductCode);
			GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Pay");
			// Product codes 14008 and 14003, and separately 14012 and 14007, each send one more
			// first-time analytics event.
			if(ProductCode == 14008 ||
				ProductCode == 14003)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Buy_StarterPack");
			}
			if(ProductCode == 14012 ||
				ProductCode == 14007)
			{
				GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.FirstTime, "New_Buy_ThirstyPack");
			}
			// Codes 14003 to 14012 inclusive also request the new package from the server. 14005,
			// for example, triggers the request without either extra event.
			if(ProductCode >= 14003 && ProductCode <= 14012)
				CSDataProcessor.Instance().RequestBuyNewPackage(ProductCode);
			
			int CashValue = int.Parse(packet.Read());
			// The water balance from the packet replaces the stored one.
			DataManager.Instance().m_MyUserInfo.SetGameCash(CashValue);		// 새로운 냉수값만큼 갱신
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(CashValue);
			
			// 게임당 냉수 구매 EVENT 값 : 0인경우에 이벤드
			int CashChargeEventValue = int.Parse(packet.Read());
			// The stored flag is read before it is replaced, so a change from 0 to 1 can be
			// detected below.
			int CashChargeEvent = DataManager.Instance().m_MyUserInfo.GetCashChargeEvent();
			DataManager.Instance().m_MyUserInfo.SetCashChargeEvent(CashChargeEventValue);
			
			// The slot flag decides whether another field follows: only when it is 1 is the
			// maximum slot count read. The position of the later mail flag therefore depends on
			// it.
			int WeaponSlotCount = int.Parse(packet.Read());
			if(WeaponSlotCount == 1){
				int MaxSlotCount = int.Parse(packet.Read());
				DataManager.Instance().m_MyWeaponList.SetMaxWeaponSlotCount(MaxSlotCount);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.activeInHierarchy){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().AddWeaponSlotInfo();
				}
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25224));
			}

			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.activeSelf){
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().RefechSetSetWaterEvent();
			}
			
			// 게임당 냉수 구매 EVENT 값 : 처음으로 냉수 구입했는지 확인
			if(CashChargeEvent == 0 && CashChargeEventValue == 1 ){
				// Shop contents are rebuilt only on the first change of the flag from 0 to 1.
				if(Pop_Buys != null && Pop_Buys.activeSelf) {
					Pop_Buys.GetComponent<UIEHPopupBuys>().SetContents();
				}
			}
			
			// 패키지 메일이 왔는지 체크
			int MaxCount = int.Parse(packet.Read());
			// A mail flag of 1 requests the mail list again.
			if(MaxCount == 1)
			{
				CSDataProcessor.Instance().RequestMailList();
			}			
			
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
			}
		}else{
			GameObject.Find("Game").GetComponent<PurchaseManager>().SetFinalResult(false);
			
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
			
			// After a failed purchase the luck bag's request state is set to false.
			if(Pop_LuckBag != null && Pop_LuckBag.activeSelf)
			{
				Pop_LuckBag.GetComponent<UIEHPopupLuckBag>().SetRequest(false);
			}
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 냉수 구매 패킷 처리 S2C_BUY_WATER_PAYLOAD_RES
	/// </summary>
	void Process_BuyWaterPayLoad(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// The payload is passed on as a raw string. On failure PurchaseManager gets false with
			// an empty string.
			string Payload = packet.Read();
			GameObject.Find("Game").GetComponent<PurchaseManager>().SetPayload(true, Payload);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
			GameObject.Find("Game").GetComponent<PurchaseManager>().SetPayload(false, string.Empty);
		}
	}
	
	/// <summary>
	/// 총기 판매 패킷 처리 S2C_WEAPON_SELL_RES
	/// </summary>
	void Process_WeaponSell(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// GetResult layout: index 0 is the gold gained, indexes 1 to 9 are the sale result
			// values from the packet, and returned ability counts are written at 9 plus the
			// ability type value.
			int[] GetResult = new int[25];
			
			// 선택된 무기 정보 가져오기
			int WeaponDelectCount = int.Parse(packet.Read());
			int[] WeaponStarCount = new int[3];
			for(int i = 0; i < WeaponDelectCount; i++){
				int WeaponIndex = int.Parse(packet.Read());
				// 같은 무기의 데이터를 지우기전에 무기 별 갯수 가져옴
				MyWeaponList.MYWeaponInfo Info = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
				// The weapon's three ability star counts are read before DeleteWeapon runs.
				for(int j = 0; j < 3; j++) {
					WeaponStarCount[j] = Info.GetAbilityStarCount(j);
				}
				// 무기 리스트에서 무기 없애기
				DataManager.Instance().m_MyWeaponList.DeleteWeapon(WeaponIndex);
			}
			
			// 무기 가격 갱신
			int GainGold = int.Parse(packet.Read());
			// Gold gained is the new total minus the balance still stored: 1000 before and 1500
			// received gives 500. It has to be computed before SetGamePoint overwrites the
			// balance.
			GetResult[0] = GainGold - DataManager.Instance().m_MyUserInfo.GetGamePoint();
			DataManager.Instance().m_MyUserInfo.SetGamePoint(GainGold);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(GainGold);
			
			// 판매 결과 정보
			for(int i = 1; i < 10; ++i )
			{
				GetResult[i] = int.Parse(packet.Read());
			}			
			
			// 무기 강화 재화 갱신
			for(int i = 0; i < 9; i++){
				// Nine material counts follow, stored as absolute values for material types 0 to
				// 8.
				int ReceiveWeaponMaterialCount = int.Parse(packet.Read());
				DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)i, ReceiveWeaponMaterialCount);				
			}
			
			// 환불된 무기 스킬
			int ReturnCount = int.Parse(packet.Read());
			for(int i = 0; i < ReturnCount; i++){
				int DetailIndex = int.Parse(packet.Read());
				int Count = int.Parse(packet.Read());
				// Each returned detail index is turned into an ability type and star count, and
				// that many materials are added back.
				EWeaponAbility Type = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(DetailIndex);
				int StarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(DetailIndex);
				DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo(Type, StarCount, Count);
				
				GetResult[9+(int)Type] = Count;
			}
			
			// 열린 팝업 닫기 및 목록 갱신
			if(Pop_GunInfo != null && Pop_GunInfo.activeSelf)
				Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().ClosePopup();
			// After a sale the gun info and weapon upgrade popups close, and the weapon list is
			// refreshed if it is showing.
			if(Pop_WeaponUpgrade != null && Pop_WeaponUpgrade.activeSelf)
				Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().ClosePopup();
			
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshList();

			// The result popup opens last, stacked above whatever is still open.
			Open_GunSellResult(GetResult, WeaponStarCount);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
			if(Pop_GunInfo != null && Pop_GunInfo.activeSelf)
				Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetRequest(true);
			if(Pop_WeaponUpgrade != null && Pop_WeaponUpgrade.activeSelf)
				Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SetRequest(false);
		}
	}

	/// <summary>
	/// 장비 판매 패킷 처리
	/// </summary>
	void Process_SellEquipment(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 선택된 장비 정보 가져오기
			int EquipmentDeleteCount = int.Parse(packet.Read());
			for(int i = 0; i < EquipmentDeleteCount; i++){
				int EquipmentIndex = int.Parse(packet.Read());
				DataManager.Instance().m_MyEquipmentList.DeleteMyEquipment(EquipmentIndex);
			}
			
			// GainGold is the new total and is stored directly.
			int GainGold = int.Parse(packet.Read());
			DataManager.Instance().m_MyUserInfo.SetGamePoint(GainGold);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(GainGold);
			
			// The equipment info and equipment upgrade popups close after a successful sale, and
			// the list is refreshed if visible.
			if(Pop_EquipmenInfo != null && Pop_EquipmenInfo.activeSelf)
				Pop_EquipmenInfo.GetComponent<UIEHPopupEquipInfo>().ClosePopup();
			if(Pop_WeaponUpgrade != null && Pop_WeaponUpgrade.activeSelf)
				Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().ClosePopup();
				
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.activeSelf)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshList();	

		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		
		// The request guard is cleared on the equipment popups whether the sale worked or not.
		if(Pop_EquipmenInfo != null && Pop_EquipmenInfo.activeSelf)
			Pop_EquipmenInfo.GetComponent<UIEHPopupEquipInfo>().SetRequest(false);
		if(Pop_WeaponUpgrade != null && Pop_WeaponUpgrade.activeSelf)
			Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SetRequest(false);
	}
	
	/// <summary>
	/// 특수능력 합성 패킷 처리
	/// </summary>
	void Process_AbilityMaterialCompose(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			// 재료 소모
			int DetailIndex = int.Parse(packet.Read());
			// Three consumed materials follow as detail indexes. Each is turned into an ability
			// type and star count and reduced by one.
			int DetailIndex2 = int.Parse(packet.Read());
			int DetailIndex3 = int.Parse(packet.Read());
			
			EWeaponAbility AbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(DetailIndex);
			int StarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(DetailIndex);
			DataManager.Instance().m_MyWeaponList.SubtractAbilityMaterialInfo(AbilityType, StarCount, 1);
			
			EWeaponAbility AbilityType2 = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(DetailIndex2);
			int StarCount2 = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(DetailIndex2);
			DataManager.Instance().m_MyWeaponList.SubtractAbilityMaterialInfo(AbilityType2, StarCount2, 1);
			
			EWeaponAbility AbilityType3 = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(DetailIndex3);
			int StarCount3 = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(DetailIndex3);
			DataManager.Instance().m_MyWeaponList.SubtractAbilityMaterialInfo(AbilityType3, StarCount3, 1);
			
			// 특수 능력 지급
			int ResultDetailIndex = int.Parse(packet.Read());
			// The resulting material is added with count 1, and the same values go to the result
			// popup.
			EWeaponAbility ResultAbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(ResultDetailIndex);
			int ResultStarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(ResultDetailIndex);
			DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo(ResultAbilityType, ResultStarCount, 1);

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_SpecialAbilityCombineResult(ResultAbilityType, ResultStarCount, 1);
			// The combine window is refreshed through the manager reference, so it must have been
			// opened for this request.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().RefreshWindow();
			
			// Pop_GunMaterial has to exist here, because Refresh is called on it without a null
			// check.
			Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().Refresh();
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
	}
	
	/// <summary>
	/// 방어구 조합 패킷 처리
	/// </summary>
	void Process_EquipmentCompose(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// Success layout: result, price type, balance, the two consumed equipment indexes,
			// then one item record for the new equipment.
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			// 재료 소모
			int Send1 = int.Parse(packet.Read());
			int Send2 = int.Parse(packet.Read());
			
			DataManager.Instance().m_MyEquipmentList.DeleteMyEquipment(Send1);
			DataManager.Instance().m_MyEquipmentList.DeleteMyEquipment(Send2);
			
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			// 아이템 정보 처리
			ItemDataParsor Item = new ItemDataParsor();
			Item.Process_ItemInfo(packet, true);

			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipRefresh();
			
			// 방어구 조합 결과에 따른 효과 처리
			int Type = -1;
			if(Pop_EquipmentCompose != null){
				Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().StartEffect(Item.GetItemInfo(0).Parameter01);
				Type = Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().m_Type;
			}
			
			// 조합 결과를 서버에 보냄
			if(Type != -1){
				int Slot0;
				int Slot1;
				int Slot2;
				Slot0 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(0);
				Slot1 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(1);
				Slot2 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(2);
				int SelectSlotIndex = 0;
				
				// The composed type picks which slot is cleared. For VEST, Slot1 becomes -1 and
				// the request sends Slot0, -1, Slot2 for the current character. SelectSlotIndex
				// stays 0 if no type matches.
				if(Type == (int)CommonDefine.EADDProtectItemType.HELMET){
					SelectSlotIndex = (int)CommonDefine.EADDProtectItemType.HELMET;
					Slot0 = -1;
				}else if(Type == (int)CommonDefine.EADDProtectItemType.VEST){
					SelectSlotIndex = (int)CommonDefine.EADDProtectItemType.VEST;
					Slot1 = -1;
				}else if(Type == (int)CommonDefine.EADDProtectItemType.SUITE){
					SelectSlotIndex = (int)CommonDefine.EADDProtectItemType.SUITE;
					Slot2 = -1;
				}
				
				// 장비 슬롯 처리
				DataManager.Instance().m_MyEquipmentList.SetEquipToSlot(SelectSlotIndex, -1);
				
				// The new slot selection is sent to the server for the current character.
				CSDataProcessor.Instance().RequestEquipmentSelect(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), Slot0, Slot1, Slot2);
			}
			
			// 캐릭터 씬에서 새로 얻은 장비 받음
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType());

		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		
	}
	
	/// <summary>
	/// 종결자 재료 구매
	/// </summary>
	void Process_BuyWeaponSpeicalAbilityMaterial(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			int DetailIndex = int.Parse(packet.Read());
			int Count = int.Parse(packet.Read());
			
			DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo((EWeaponAbility)DetailIndex, Count, 1);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}

	/// <summary>
	/// 뉴 패키지 상자 패킷 처리  S2C_BUY_NEWPACKAGE_ITEM_RES
	/// </summary>
	void Process_BuyNewPakage(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// The product code is the only field read on success.
			int ProductCode = int.Parse(packet.Read());
					
			// 패키지 메일은 항상 한번 오기 때문에
			CSDataProcessor.Instance().RequestMailList();

			// 패키지 구매 정보 저장
			DataManager.Instance().m_MyUserInfo.SetBuyPakage(ProductCode, true);
			// The bottom panel's package button is switched on once the package is recorded as
			// bought.
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(true);				
						
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}		
	}
	
	/// <summary>
	/// 램프 구매 패킷 처리
	/// </summary>
	void Process_BuyLamp(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// The product code comes before the price fields here, unlike the box replies.
			int ProductCode = int.Parse(packet.Read());
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			//다회차 구매 통계 추가
			GameObject.Find ("Game").GetComponent <Game2>().SendAdBrix2( Game2.AdBrixType.Buy, "In-app Puchase_" + ProductCode.ToString() );
			GameObject.Find ("Game").GetComponent <Game2>().SendAdBrix2( Game2.AdBrixType.FirstTime, "New_Pay");
			
			// The mail list is requested again after a lamp purchase.
			CSDataProcessor.Instance().RequestMailList();
			if(Pop_Buys != null && Pop_Buys.activeSelf) {
				Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}		
	}

	/// <summary>
	/// 강화견 상자 패킷 처리 S2C_DOGSEARCH_BUY_DOG_RES
	/// </summary>
	void Process_BuyDogBox(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 가격 정보 차감
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			// 강화견 정보 갱신
			ItemDataParsor Item = new ItemDataParsor();
			// One item record describes the new dog.
			Item.Process_ItemInfo(packet, true);
		
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.activeSelf){
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshDog();
			}
			
			if(Pop_Buys != null && Pop_Buys.activeSelf){
				// A dog box shows its first item through the shop's third box animation.
				Pop_Buys.GetComponent<UIEHPopupBuys>().BeginOpenBox3(Item.GetItemInfo(0).Parameter01, Item.GetItemInfo(0).Parameter02);
			}
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}

	/// <summary>
	/// 강화견 가방 패킷 처리
	/// </summary>
	void Process_BuyDogInven(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 가격 정보 차감
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			int MaxInvenCount = int.Parse(packet.Read());
			// The old maximum is read before the new one is stored.
			int PrevMaxInvenCount = DataManager.Instance().m_MyDogList.GetMaxInvenCount();
			DataManager.Instance().m_MyDogList.SetMaxInvenCount(MaxInvenCount);
			
			// 재화정보, 글로벌 재화 정보 갱신
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			if(Pop_Searching != null && Pop_Searching.activeSelf){
				// Here AddEmptyInven receives the old count first, then the new one.
				Pop_Searching.GetComponent<UIEHPopupSearching>().AddEmptyInven(PrevMaxInvenCount, MaxInvenCount);
			}
			Open_WaitLoading(0, true);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 강화견 판매 패킷 처리
	/// </summary>
	void Process_SellDog(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			// 선택된 장비 정보 가져오기
			int DogDeleteCount = int.Parse(packet.Read());
			for(int i = 0; i < DogDeleteCount; i++){
				int DogIndex = int.Parse(packet.Read());
				// Each dog index listed in the reply is deleted from the local dog list.
				DataManager.Instance().m_MyDogList.DeleteMyDog(DogIndex);
			}
			
			int GainGold = int.Parse(packet.Read());
			DataManager.Instance().m_MyUserInfo.SetGamePoint(GainGold);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(GainGold);
			
			if(Pop_DogsInfo != null && Pop_DogsInfo.activeSelf)
				Pop_DogsInfo.GetComponent<UIEHPopupSearchingDogInfo>().ClosePopup();			
			
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.activeSelf){
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Searching.GetComponent<UIEHPopupSearching>().RefreshDog();
			}
			
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		
		// The dog info popup's request state is reset after either outcome.
		if(Pop_DogsInfo != null && Pop_DogsInfo.activeSelf)
			Pop_DogsInfo.GetComponent<UIEHPopupSearchingDogInfo>().SetRequest(false);
	}
	
	/// <summary>
	/// 펍 티켓 구매 패킷 처리
	/// </summary>
	void Process_PVPTicketBuy(RecvPacket packet) {
		int Result = int.Parse(packet.Read());
		if(Result == 1){
			int PriceType = int.Parse(packet.Read());
			int Value = int.Parse(packet.Read());
			if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
				DataManager.Instance().m_MyUserInfo.SetGamePoint(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(Value);
				}
			}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
				DataManager.Instance().m_MyUserInfo.SetGameCash(Value);
				if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null){
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(Value);
				}
			}
			
			int TicketCount = int.Parse(packet.Read());
			// Parsed with the invariant culture, so "." is the decimal separator whatever the
			// device locale.
			double ChargeTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
			
			DataManager.Instance().m_MyPVPGameInfo.SetTicketCount(TicketCount);
			DataManager.Instance().m_MyPVPGameInfo.SetTicketChargeTime(ChargeTime);
			
			// The ticket timer is told to reload the new count and charge time.
			GameScript.GetPVPTicketTimer().SetPVPTicketInfoRefresh();
			
			Open_WaitLoading(0, true);
		}else{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
		}
		
		if(Pop_Buys != null && Pop_Buys.activeSelf){
			Pop_Buys.GetComponent<UIEHPopupBuys>().BuyComplete(true);
		}
	}
	
	/// <summary>
	/// 패키지 && 상품목록 체크 패킷 처리
	/// </summary>
	void Process_CheckNewPackageItem(RecvPacket packet) {
		int Result = int.Parse(packet.Read());

		if(Result == 1){
			int ProductCode = int.Parse(packet.Read());

			// When the server accepts the check, the store purchase for that product code starts
			// in PurchaseManager.
			GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(ProductCode);
		}else{
			// A failed check does not go through Open_PopupError. It shows a fixed notice from
			// localization entries 1002 and 25272.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25272));
		}
	}
	
	/// <summary>
	/// Frame에서 처리 가능한 팝업이 열렸는지 체크
	/// </summary>
	public bool IsPopupBlocker() {
		// activeInHierarchy also needs every parent active, so a hidden manager reports no
		// blocker.
		if(Pop_BackGround.activeInHierarchy){
			return true;
		}
		return false;
	}
	/// <summary>
	/// Frame에서 처리 가능한 팝업이 열렸는지 체크(Depth 확인용)
	/// </summary>
	public bool IsPopupBlocker(int Depth) {
		// With a background depth of 25, a caller at depth 20 is blocked and one at 30 is not.
		if(Pop_BackGround.activeInHierarchy && Pop_BackGround.GetComponent<UIPanel>().depth > Depth){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 에러 코드에 따른 팝업 처리
	/// </summary>
	public void Open_PopupError(int ErrorCode){
		CommonDefine.EErrorCode Code = (CommonDefine.EErrorCode)ErrorCode;
		// The three not-enough-currency codes open a two-button popup. Its OK callback closes
		// every popup and opens the shop on the matching tab.
		if(Code == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_POINT){
			Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.UIManagerScript.GetUICommon().GetErrorMsg(ErrorCode), OpenBuyPoint, null, LocalizationTable.GetLocalizationText(25296), LocalizationTable.GetLocalizationText(25297));
		}else if(Code == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_CASH){
			Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.UIManagerScript.GetUICommon().GetErrorMsg(ErrorCode), OpenBuyCash, null, LocalizationTable.GetLocalizationText(25296), LocalizationTable.GetLocalizationText(25297));
		}else if(Code == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_HEART){
			Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.UIManagerScript.GetUICommon().GetErrorMsg(ErrorCode), OpenBuyHeart, null, LocalizationTable.GetLocalizationText(25296), LocalizationTable.GetLocalizationText(25297));
		}else if(Code == CommonDefine.EErrorCode.ErrorCode_ALREADY_DELETE_MAIL){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25225));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_GAME_DELETE_USER){
			// A deleted account gets a one-button notice whose callback logs out, with
			// InvisibleClose false.
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25226), Logout, false);
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_INVALLID_COUPON){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25227));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_USED_COUPON){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25228));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_ALREADY_COUPON_USE){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25229));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_MAX_USED_COUPON){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25230));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_GAME_PLAYCOUNT_INVALLID){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25231));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_GAME_START_INVALLID){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25231));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_WEAPONBOX_DAY_BUYCOUNT_OVER){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25232));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_ABILITY_MATERIAL){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25233));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_PORTION){
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25234));
		}
		else if(Code == CommonDefine.EErrorCode.ErrorCode_ALREADY_BUY) {
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(5363));
		}		
		else{
			// Any other code shows the message from UICommon.GetErrorMsg for that code.
			Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), ObjectManagerScript.UIManagerScript.GetUICommon().GetErrorMsg(ErrorCode));
		}
	}
	/// <summary>
	/// 포인트 구매팝업을 연다.
	/// </summary>
	void OpenBuyPoint() {
		// Everything is closed first so the shop opens on an empty popup stack. Tab 1 equals
		// BUYS_TYPE.POINT.
		CloseAllPopup();
		Open_Buys(1);
	}
	/// <summary>
	/// 냉수 구매팝업을 연다.
	/// </summary>
	void OpenBuyCash() {
		// Tab 0 equals BUYS_TYPE.WATER.
		CloseAllPopup();
		Open_Buys(0);
	}
	/// <summary>
	/// 하트 구매팝업을 연다.
	/// </summary>
	void OpenBuyHeart() {
		// Tab 2 equals BUYS_TYPE.HEART.
		CloseAllPopup();
		Open_Buys(2);
	}

	/// <summary>
	/// Callback for the deleted-account notice. It hands the logout to GameScript.
	/// </summary>
	void Logout() {
		GameScript.LogoutComplete();
	}
	
	/// <summary>
	/// 가격 정보를 체크
	/// </summary>
	public bool CheckPrice(int PriceType, float Price){
		// Compares the stored balance with the float price. 900 gold against a price of 1000 opens
		// the not-enough-point popup and returns false. Price types other than gold and water
		// always pass.
		if(PriceType == CommonDefine.ItemPriceTypeDef.GOLD){
			if(GameScript.GetDataManager().m_MyUserInfo.GetGamePoint() < Price){
				Open_PopupError((int)CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_POINT);
				return false;
			}
		}else if(PriceType == CommonDefine.ItemPriceTypeDef.WATER){
			if(GameScript.GetDataManager().m_MyUserInfo.GetGameCash() < Price){
				Open_PopupError((int)CommonDefine.EErrorCode.ErrorCode_NOT_ENOUGH_CASH);
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// 모든 팝업 Unload
	/// </summary>
	public void UnloadPopup() {
		// Destroys every popup registered through CreatePopup, in-game ones included. The Pop_
		// fields then compare equal to null, so later Open_ calls rebuild them.
		for(int i = 0; i < m_AllPopupList.Count; i++){
			Destroy(m_AllPopupList[i]);
			m_AllPopupList[i] = null;
		}
		m_AllPopupList.Clear();
		// The open list is emptied along with the destroyed popups.
		m_OpenPopupList.Clear();
	}
	
	/// <summary>
	/// 모든 인게임 팝업 Unload
	/// </summary>
	public void UnloadInGamePopup() {
		// Destroys only the popups listed in UI mode by InitializeInGameUI.
		for(int i = 0; i < m_InGamePopupList.Count; i++){
			Destroy(m_InGamePopupList[i]);
			m_InGamePopupList[i] = null;
		}
		m_InGamePopupList.Clear();
		// The whole open list is cleared, including entries for popups that are still alive.
		m_OpenPopupList.Clear();
	}
	
	/// <summary>
	/// 서버에서 응답 대기 중 Open
	/// </summary>
	public void Open_WaitRecvPacket() {
		// Built on first use only.
		if(Pop_WaitPacket == null){
			Pop_WaitPacket = CreatePopup("Prefabs/UI/Popup/Pop_WaitPacket", "Pop_WaitPacket");
			// Depth 10000 and world z -10000 are set once, at creation. The popup stays outside
			// the layer stack and the open list.
			Pop_WaitPacket.GetComponent<UIPanel>().depth = 10000;
			Vector3 pos = Pop_WaitPacket.transform.position;
			pos.z = -10000;
			Pop_WaitPacket.transform.position = pos;
		}
		// Shown without Open_BackGround, so it has no layer to return when it is hidden.
		Pop_WaitPacket.SetActive(true);
	}
	
	/// <summary>
	/// 서버에서 응답 대기 중 Close
	/// </summary>
	public void Close_WaitRecvPacket() {
		// An earlier Open_WaitRecvPacket must have built the popup, because there is no null
		// check.
		Pop_WaitPacket.SetActive(false);
	}
	
	
	/// <summary>
	/// 현재 팝업 리스트의 개수를 Return
	/// </summary>
	public int GetOpenPopupCount() {
		return m_OpenPopupList.Count;
	}
	
	/// <summary>
	/// 현재 팝업 리스트 Return
	/// </summary>
	public List<GameObject> GetOpenPopupList() {
		// Returns the live list, not a copy. Changes made by the caller change what ClosePopup and
		// CloseAllPopup see.
		return m_OpenPopupList;
	}
}
