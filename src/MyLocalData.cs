using System.IO;
using UnityEngine;

/// <summary>
/// 로컬에 보여지는 중요정보
/// </summary>
public class MyLocalData : BaseObject
{
	/// <summary>
	/// Each field is one line of LocalSaveData.txt. InitLoad and Write must list the fields in the
	/// same order, and a new field goes at the end of both so older files still load.
	/// </summary>
	public class MyLocalSaveData
	{
		public int UserSN;        // 유저 구분값 게스트로 시작하면 지속적으로 로컬에 저장되는 게스트 카운터를 가지고 있어야
		public int WriteReview;   // Shop에 들어 갔을때 Review를 쓰라는 txt를 보여줌.
		public int ChampRank;     // MyData의 ChampRank를 보여주기 위해서
		public int FriendRank;    // MyData의 FriendRank를 보여주기 위해서
		/// <summary>
		/// The done values for the tutorial steps differ: 1, 3, 5, 7, 9 and 11.
		/// </summary>
		public int TutorialPlay;	// 튜토리얼을 진행했는지 알려주는 변수 ( Play ) - 0 안함, 1 함 ( 시작대사 보고 다음 대사 넘기기를 눌렀을 때 시작대사 */
		public int TutorialUI;	// 튜토리얼을 진행했는지 알려주는 변수 ( UI ) - 2 안함, 3 함 ( UI 설명 보고 다음 대사 넘기기를 눌렀을 때 */
		public int TutorialCharacter;	// 튜토리얼을 진행했는지 알려주는 변수 ( Character 사용 ) - 4 안함, 5 함 ( Character 언급하는 대사 나왔을 때 과정 다 진행 후 */
		public int TutorialWeapon;	// 튜토리얼을 진행했는지 알려주는 변수 ( Weapon 사용 ) - 6 안함, 7 함 ( Weapon 언급하는 대사 나왔을 때 과정 다 진행 후 */
		public int TutorialHeart;	// 튜토리얼을 진행했는지 알려주는 변수 ( Heart ) - 8 안함, 9 함 ( Heart 언급하는 대사 나왔을 때 과정 다 진행 후 */
		public int TutorialGunBook;	// 튜토리얼을 진행했는지 알려주는 변수 ( GunBook ) - 10 안함, 11 함 ( 튜토리얼 마지막 멘트 출력했을 때 */
		public int PushState;   // push있는지. 0은 없는 상태. 1은 받겠다는 거
		public int IntroView;    // 인트로 무비 보여주는 변수
		public int SurvivalInfo; // 서바이벌 결과창에 정보보기 띄울지 말지.
		public int TutorialEquipment; // 튜토리얼 - 장비 설명 1
		public int TutorialEquipment2; // 튜토리얼 - 장비 설명 2
		public int IsWeaponNew;	// 무기에 N 표시할 지 여부 1이면 보여줌, 0이면 안보여줌.
		public int IsBuyNew;		// 구매 텝에 N 표시할 지 여부 1이면 보여줌, 0이면 안보여줌.
		public int IsBulletNew;		// 탄 정보에 N 표시할 지 여부 1이면 보여줌, 0이면 안보여줌.
		public int NewCharacter;	// 상성 관련 튜터리얼 했는지 1이면 보여줌, 0이면 안보여줌.
		public int CharacterDohee;	// 도희 영웅 재해석 튜터리얼 했는지 1이면 보여줌, 0이면 안보여줌.
		public int CharacterExperience; // 주인공 재해석 튜터리얼 했는지 1이면 보여줌, 0이면 안보여줌.
		public int IsQuestNew;	// 암호 해제영상 N 표시할 지 여부 1이면 보여줌, 0이면 안보여줌.
		public int CharacterShadow;	// 그림자 클론 튜터리얼 했는지 1이면 보여줌, 0이면 안보여줌.
		public int BuyMenu;		// 설명서 보여줘야 하는지
		public int BuyWeaponNew;		// BuyWeapon에서 설명서만 보여줘야 하는지
		public int BuyEquipNew;			// BuyEquipment에서 설명서만 보여줘야 하는지
		public int BuyEtcNew;			// BuyEtc에서 설명서만 보여줘야 하는지
		public int Dog01; // 애완동물 도입부
		public int Dog02; // 애완동물 중간에 도입부
		public int QuestNew; // Quest 관련
		public int QuestTab01New;
		public int QuestTab02New;
		public int QuestTab03New;
		public int VIPBoosterPopup;
		public int TutorialTranscend;
		public int StarterPackagePop;
		public int AdventureAlram;
		public int LastPlayMissionIndex;

		// 언어 저장하는 것
		public int SelectLanguage;

		// 구글 초기화 작업
		public int WithGoogle;
		// 최초 상점 입장
		public int FirstShopJoin;
		
		// 신병 패키지 팝업 출력
		public int FirstNewbiePackage;
		
		public MyLocalSaveData()
		{
	
		}
	};

	public MyLocalSaveData		m_Data = new MyLocalSaveData();

	private BRARIVELFileStream		m_FS = new BRARIVELFileStream();
	private string				m_FileName = "LocalSaveData.txt";
	private int					m_ChampRank;
	private int					m_FriendRank;
	private int					m_ReviewState;
	private string				m_GuestID = string.Empty; // 게스트 ID

	private string				m_GuestInfo = "GuestInfo.txt";

	public MyLocalData()
	{
		Awake();
	}

	public void InitLoad()
	{
		// All fields are reset to 0 only when the file opens. If it does not open, m_Data keeps
		// its current values.
		if( m_FS.Open(m_FileName, FileAccess.Read) == true )
		{
			m_Data.UserSN = 0;
			m_Data.WriteReview = 0;
			m_Data.ChampRank = 0;
			m_Data.FriendRank = 0;
			m_Data.TutorialPlay = 0;
			m_Data.TutorialUI = 0;
			m_Data.TutorialCharacter = 0;
			m_Data.TutorialWeapon = 0;
			m_Data.TutorialHeart = 0;
			m_Data.TutorialGunBook = 0;
			m_Data.PushState = 0;
			m_Data.IntroView = 0;
			m_Data.SurvivalInfo = 0;
			m_Data.TutorialEquipment = 0;
			m_Data.TutorialEquipment2 = 0;
			m_Data.IsWeaponNew = 0;
			m_Data.IsBuyNew = 0;
			m_Data.IsBulletNew = 0;
			m_Data.NewCharacter = 0;
			m_Data.CharacterDohee = 0;
			m_Data.CharacterExperience = 0;
			m_Data.IsQuestNew = 0;
			m_Data.CharacterShadow = 0;
			m_Data.BuyMenu = 0;
			m_Data.BuyWeaponNew = 0;
			m_Data.BuyEquipNew = 0;
			m_Data.BuyEtcNew = 0;
			m_Data.Dog01 = 0;
			m_Data.Dog02 = 0;
			m_Data.QuestNew = 0;
			m_Data.QuestTab01New = 0;
			m_Data.QuestTab02New = 0;
			m_Data.QuestTab03New = 0;
			m_Data.VIPBoosterPopup = 0;
			m_Data.TutorialTranscend = 0;
			m_Data.StarterPackagePop = 0;
            m_Data.LastPlayMissionIndex = 0;
			m_Data.AdventureAlram = 0;
			m_Data.SelectLanguage = 0;
			m_Data.WithGoogle = 0;
			m_Data.FirstShopJoin = 0;
			m_Data.FirstNewbiePackage = 0;

			int nValue = 0;
			string strLine;
			strLine = m_FS.ReadLine();
			// A missing line or a non-numeric line leaves the field at 0. A file written before
			// later fields were added loads those fields as 0.
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.UserSN = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.WriteReview = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.ChampRank = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.FriendRank = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialPlay = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialUI = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialCharacter = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialWeapon = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialHeart = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialGunBook = nValue;
			}


			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.PushState = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.IntroView = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.SurvivalInfo = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialEquipment = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialEquipment2 = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.IsWeaponNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.IsBuyNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.IsBulletNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.NewCharacter = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.CharacterDohee = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.CharacterExperience = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.IsQuestNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.CharacterShadow = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.BuyMenu = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.BuyWeaponNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.BuyEquipNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.BuyEtcNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.Dog01 = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.Dog02 = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.QuestNew = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.QuestTab01New = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.QuestTab02New = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.QuestTab03New = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.VIPBoosterPopup = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.TutorialTranscend = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.StarterPackagePop = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
                m_Data.LastPlayMissionIndex = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.AdventureAlram = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.SelectLanguage = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.WithGoogle = nValue;
			}

			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.FirstShopJoin = nValue;
			}
			
			strLine = m_FS.ReadLine();
			if( int.TryParse(strLine, out nValue) == true )
			{
				m_Data.FirstNewbiePackage = nValue;
			}

			// The rank copies are taken at load time. Later changes to m_Data.ChampRank or
			// FriendRank are not seen by GetChampRank or GetFriendRank until the next load.
			m_ChampRank = m_Data.ChampRank;
			m_FriendRank = m_Data.FriendRank;
			m_ReviewState = m_Data.WriteReview;

			m_FS.Close();
		}

		// The guest id is in its own file, separate from LocalSaveData.txt. If that file cannot be
		// opened, m_GuestID keeps its previous value.
		if( m_FS.Open(m_GuestInfo, FileAccess.Read) == true )
		{
			string strLine;
			strLine = m_FS.ReadLine();
			// An empty file gives an empty guest id rather than null.
			if( strLine != null )
			{
				m_GuestID = strLine;
			}
			else
			{
				m_GuestID = string.Empty;
			}
			m_FS.Close();
		}
	}

	/// <summary>
	/// Rewrites the whole file in InitLoad's order. Nothing changed in m_Data is saved until this
	/// is called.
	/// </summary>
	public void Write()
	{
		if (m_FS.Open(m_FileName, FileAccess.Write) == true)
		{
			m_FS.WriteLine(m_Data.UserSN.ToString());
			m_FS.WriteLine(m_Data.WriteReview.ToString());
			m_FS.WriteLine(m_Data.ChampRank.ToString());
			m_FS.WriteLine(m_Data.FriendRank.ToString());
			m_FS.WriteLine(m_Data.TutorialPlay.ToString());
			m_FS.WriteLine(m_Data.TutorialUI.ToString());
			m_FS.WriteLine(m_Data.TutorialCharacter.ToString());
			m_FS.WriteLine(m_Data.TutorialWeapon.ToString());
			m_FS.WriteLine(m_Data.TutorialHeart.ToString());
			m_FS.WriteLine(m_Data.TutorialGunBook.ToString());
			m_FS.WriteLine(m_Data.PushState.ToString());
			m_FS.WriteLine(m_Data.IntroView.ToString());
			m_FS.WriteLine(m_Data.SurvivalInfo.ToString());
			m_FS.WriteLine(m_Data.TutorialEquipment.ToString());
			m_FS.WriteLine(m_Data.TutorialEquipment2.ToString());
			m_FS.WriteLine(m_Data.IsWeaponNew.ToString());
			m_FS.WriteLine(m_Data.IsBuyNew.ToString());
			m_FS.WriteLine(m_Data.IsBulletNew.ToString());
			m_FS.WriteLine(m_Data.NewCharacter.ToString());
			m_FS.WriteLine(m_Data.CharacterDohee.ToString());
			m_FS.WriteLine(m_Data.CharacterExperience.ToString());
			m_FS.WriteLine(m_Data.IsQuestNew.ToString());
			m_FS.WriteLine(m_Data.CharacterShadow.ToString());
			m_FS.WriteLine(m_Data.BuyMenu.ToString());
			m_FS.WriteLine(m_Data.BuyWeaponNew.ToString());
			m_FS.WriteLine(m_Data.BuyEquipNew.ToString());
			m_FS.WriteLine(m_Data.BuyEtcNew.ToString());
			m_FS.WriteLine(m_Data.Dog01.ToString());
			m_FS.WriteLine(m_Data.Dog02.ToString());
			m_FS.WriteLine(m_Data.QuestNew.ToString());
			m_FS.WriteLine(m_Data.QuestTab01New.ToString());
			m_FS.WriteLine(m_Data.QuestTab02New.ToString());
			m_FS.WriteLine(m_Data.QuestTab03New.ToString());
			m_FS.WriteLine(m_Data.VIPBoosterPopup.ToString());
			m_FS.WriteLine(m_Data.TutorialTranscend.ToString());
			m_FS.WriteLine(m_Data.StarterPackagePop.ToString());
			m_FS.WriteLine(m_Data.LastPlayMissionIndex.ToString());
			m_FS.WriteLine(m_Data.AdventureAlram.ToString());
			m_FS.WriteLine(m_Data.SelectLanguage.ToString());
			m_FS.WriteLine(m_Data.WithGoogle.ToString());
			m_FS.WriteLine(m_Data.FirstShopJoin.ToString());
			m_FS.WriteLine(m_Data.FirstNewbiePackage.ToString());

			m_FS.Close();
		}
	}

	/// <summary>
	/// Gets the writhe review state.
	/// </summary>
	/// <returns>The writhe review state.</returns>
	public int GetWritheReviewState()
	{
		// Reads the live m_Data value, not the m_ReviewState copy taken at load.
		return m_Data.WriteReview;
	}

	/// <summary>
	/// Sets the check writhe review area state.
	/// </summary>
	/// <param name="State">State.</param>
	public void SetWriteReviewState( int State )
	{
		m_Data.WriteReview = State;
	}

	/// <summary>
	/// Gets the champion rank.
	/// </summary>
	/// <returns>The champion rank.</returns>
	public int GetChampRank()
	{
		return m_ChampRank;
	}

	/// <summary>
	/// Gets the friend rank.
	/// </summary>
	/// <returns>The friend rank.</returns>
	public int GetFriendRank()
	{
		return m_FriendRank;
	}

	/// <summary>
	/// Clear
	/// </summary>
	public void Clear( int UserSN )
	{
		m_Data.UserSN = UserSN;
		m_Data.WriteReview = 0;
		m_Data.ChampRank = 0;
		m_Data.FriendRank = 0;
		m_Data.PushState = 0;
	}

	public string GetGuestID()
	{
		return m_GuestID;
	}

	/// <summary>
	/// The guest id is kept in memory even when the file cannot be opened, so it is lost on restart
	/// in that case.
	/// </summary>
	public void WriteGuestID( string GuestID )
	{
		m_GuestID = GuestID;
		if( m_FS.Open(m_GuestInfo, FileAccess.Write) == true )
		{
			m_FS.WriteLine( m_GuestID );
			m_FS.Close();
		}
	}
}
