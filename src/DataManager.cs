using UnityEngine;

public class DataManager
{
    // Character ids, as AnimName.EPCCharacterType numbers them.
    public enum DEF_CHARACTER { RAYMOND = 1, KALI = 2, JOHNNY = 3, DOHEE = 4, SHADOW = 5 }
        //-----------------------------------------

		public MyArcaneInfo				m_MyArcaneInfo;//설치하는 무기 데이터
        public MyUserInfo				m_MyUserInfo;	// 유저의 정보
		public RecordList				m_RecordList;	// 전적 리스트
        public WeaponList				m_WeaponList;	// 구매가능한 무기 리스트
		public HunterList				m_HunterList;	// 구매가능한 헌터의 리스트
        public MyWeaponList				m_MyWeaponList;	// 자기가 가지고 있는 무기
		public MyEquipmentList			m_MyEquipmentList;//자기가 가지고 있는장비
		public MyGameInfo				m_MyGameInfo;	// 게임 정보 (게임을 시작해서 끝날때가지 정보처리)
        public MyGameResult				m_MyGameResultManager;// 게임의 결과
        public MyGameOption				m_MyGameOption;// 게임의 옵션
        public MyCharacterList			m_MyCharacterList;//자기가 가지고 있는 사냥꾼
        public MyItemInentory			m_MyItemInentory;//자기가 가지고 있는 소모형 아이템
		public MyMissionInfo			m_MyMissionInfo;//미션 리스트
        public ProductList				m_ProductList;//제품 리스트
        public MySurvivalRecord			m_MySurvivalRecord;//서바이벌 점수 정보
        public MyRewardInfo				m_MyRewardInfo;// 보상시스템
        public MyMailList               m_MyMailList;                   // 메일정보
        public GameServiceInfo          m_ServiceInfo;                  // 이벤트정보
        public FriendGunUseInfoList     m_FriendGunUseInfoList;         // 친구의 무기 사용정보
        public GameFriendList           m_GameFriendList;               // 게임에 연동된 친구 리스트
        public EventMissionInfo         m_EventMissionInfo;             // 현재진행중인 이벤트 미션정보        
        public MyLocalData              m_MyLocalData;                  // 로컬저장데이커    
        public MyQuestList              m_MyQuestList;                  // 개비퀘스트 리스트    
        public MyKakaoMessage           m_MyKakaoMessage;               // 카카오톡 메시지    
        public MyDogList                m_MyDogList;                    // 강아지 리스트
        public MyDogSearchInfo          m_MyDogSearchInfo;              // 강아지 수색정보
        public MyPVPGameInfo            m_MyPVPGameInfo;                // 개인전 게임 정보

        private bool                    m_IsFirstLoad   = true;

        /// <summary>
        /// Zero means no champion list has arrived yet, so refreshing stays off until
        /// RecvChampFriendList stamps a time.
        /// </summary>
        private float                   m_LastChampFriendUpdateTime     = 0.0f;             // 마지막 친구리스트 업데이트시간
        /// <summary>
        /// Zero means no mail list has arrived yet, so refreshing stays off until RecvMailList
        /// stamps a time.
        /// </summary>
        private float                   m_MailUpdateTime                = 0.0f;             // 마지막 메일 업데이트시간
                                                                                      
		//-----------------------------------------
		public DataManager() {}				// 생성자

		private static DataManager _instance = null;
		public static DataManager Instance(){
			
			// Created on the first call only. Every field stays null until Initialize runs.
			if(_instance == null){
				_instance = new DataManager();
			}
			return _instance;
		}

		//-----------------------------------------------------
		// Wake
		public void Initialize()
		{
			m_RecordList			= new RecordList();			// 전적 리스트 생성
            m_WeaponList			= new WeaponList();			// 무기 리스트 생성
			m_WeaponList.Initialize();
			m_MyUserInfo			= new MyUserInfo();			// 자신의 정보 생성
            m_MyWeaponList          = new MyWeaponList();       // 가지고 있는 무기 생성
			m_MyEquipmentList       = new MyEquipmentList();	// 가지고 있는 장비 생성
			m_HunterList			= new HunterList();			// 헌터 리스트 생성
			m_MyGameInfo			= new MyGameInfo();			// 게임정보 생성
            m_MyArcaneInfo			= new MyArcaneInfo();		// 설치 무기 정보 생성
			m_MyGameResultManager	= new MyGameResult();		// 게임결과 생성
			m_MyGameOption			= new MyGameOption();		// 게임 옵션정보 생성
			
			// iOS플랫폼에서는 여기서 로드하지 않고 다큐먼츠 경로를 받은 뒤 Update에서 로드한다.
			if( Application.platform != RuntimePlatform.IPhonePlayer )
			{
				m_MyGameOption.LoadGameOption();		// 게임 옵션 정보 불러오기
				// Cleared here so Update never reloads on other platforms. On iOS it stays true
				// until Update loads.
				m_IsFirstLoad = false;
			}

			m_MyCharacterList		= new MyCharacterList();	// 캐릭터 리스트 생성
			m_MyItemInentory		= new MyItemInentory();		// 가지고 있는 소모성 아이템 생성
			m_MyMissionInfo			= new MyMissionInfo();		// 미션 정보 생성
			m_ProductList			= new ProductList();		// 제품 리스트 생성
            m_MySurvivalRecord      = new MySurvivalRecord();	// 생존전 전적정보 생성
			m_MyRewardInfo			= new MyRewardInfo();		// 보상 정보
            m_MyMailList            = new MyMailList();         // 메일정보
            m_ServiceInfo           = new GameServiceInfo();    // 서비스정보
            m_FriendGunUseInfoList  = new FriendGunUseInfoList(); // 친구리스트 무기사용 정보
            m_GameFriendList        = new GameFriendList();     // 게임에 연동된 친구리스트
            m_EventMissionInfo      = new EventMissionInfo();   // 현재진행중인 이벤트 미션정보
            m_MyLocalData           = new MyLocalData();        // 로컬 데이터 정보    
            
            // iOS플랫폼에서는 여기서 로드하지 않고 다큐먼츠 경로를 받은 뒤 Update에서 로드한다.
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                m_MyLocalData.InitLoad();        // 로컬 데이터 로드
                m_IsFirstLoad = false;
            }

            m_MyQuestList           = new MyQuestList();        // 개비퀘스트 리스트    
            m_MyKakaoMessage        = new MyKakaoMessage();     // 카카오톡 메시지 
            m_MyDogList             = new MyDogList();          // 강아지 리스트 
            m_MyDogSearchInfo       = new MyDogSearchInfo();    // 강아지 수색정보
            m_MyPVPGameInfo         = new MyPVPGameInfo();      // 개인전 게임 정보
		}


        /// <summary>
        /// On iOS, options and local data load here rather than in Initialize, on the first call
        /// after the Game2 component on the "Game" object reports a documents path. That object
        /// must exist and carry Game2. Loading clears m_IsFirstLoad, so it happens only once.
        /// </summary>
        public void Update()
        { 
            // 첫 로딩인데, 다큐먼즈폴더를 받았을 경우
            if (m_IsFirstLoad && Application.platform == RuntimePlatform.IPhonePlayer && GameObject.Find("Game").GetComponent<Game2>().m_iOSDocumentsPath != string.Empty)
            {
				// 게임 옵션정보생성
				m_MyGameOption.LoadGameOption();
                m_MyLocalData.InitLoad();
                m_IsFirstLoad = false;
            }
        }
    
        // 챔피언 리스트 받은 시점
        public void RecvChampFriendList()
        {
            // realtimeSinceStartup keeps counting while timeScale is zero, so paused time counts
            // toward the ten minutes.
            m_LastChampFriendUpdateTime     = Time.realtimeSinceStartup;
        }          

        // 메일리스트 받은 시점
        public void RecvMailList()
        {
            m_MailUpdateTime                = Time.realtimeSinceStartup;
        }

        // 데이터 갱신 체크
        public void CheckDataRefresh()
        {
            // 챔피언 정보 갱신
            if (m_LastChampFriendUpdateTime > 0.0f && Instance().m_GameFriendList.GetGameFriendCount() > 0 && Time.realtimeSinceStartup - m_LastChampFriendUpdateTime > 600.0f)
            {
                // Runs only after a first list has arrived, while there is at least one game
                // friend, and once more than 600 seconds (ten minutes) have passed since the last
                // stamp. For example, a list stamped at 100.0 s is requested again after 700.0 s.
                CSDataProcessor.Instance().RequestSurvivalChampRecordList();
                // Stamped when the request is sent, so a slow or failed reply does not cause a
                // resend on every check. A reply stamps it again through RecvChampFriendList.
                m_LastChampFriendUpdateTime     = Time.realtimeSinceStartup;
            }

            // 메일 정보 갱신
            if (m_MailUpdateTime > 0.0f && Time.realtimeSinceStartup - m_MailUpdateTime > 600.0f)
            {
                // Same 600-second rule as the champion list, but with no friend-count condition.
                CSDataProcessor.Instance().RequestMailList();
                m_MailUpdateTime                = Time.realtimeSinceStartup;
            }
        }   
    
}//class
