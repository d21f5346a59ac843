/*
 * Keeps the player's mission progress in memory: per-act score records keyed by an act index,
 * repeat-clear reward counters, and timestamps for deferred gold collection. Score data arrives
 * through AddMissionDetailScore for bulk loads and through UpdateMissionScore after a play. Both
 * create the act record on first use, add to the running star total and raise m_LastActIndex. Each
 * act also carries a completion bitmask, which SetCompleteState and UpdateMissionScore keep in
 * step with the per-stage Complete flags. The state queries combine those flags and masks with the
 * mission table's prerequisite lists to decide whether an act or stage is locked, playable,
 * waiting or done.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyMissionInfo : BaseObject
{
	/// <summary>
	/// One record per mission and difficulty inside an act; Star and TryCount are unpacked from a
	/// single packed number by the loaders below.
	/// </summary>
	public class StageScoreInfo
	{
		public int MissionNum;
		public int DifficultyNum;
		public int Score;
		public int Star;
		public int TryCount;
		
		public bool Complete;

	}

	/// <summary>
	/// All stage records of one act. CompleteState holds one bit per mission/difficulty pair at
	/// index 3 * (MissionNum - 1) + (DifficultyNum - 1), so mission 2 at difficulty 3 is bit 5.
	/// </summary>
	public class MissionDetailScoreInfo
	{
		public int ActIndex;
		public int CompleteState;
		public List< StageScoreInfo > MissionDetailScoreInfoList;
	}

	/// <summary>
	/// GetString_MissionState turns Error, Play_Disable and any other unmatched value into the same
	/// error text.
	/// </summary>
	public enum MissionProcessState
	{
		Lock = 0,
		Play_Enable,
		Play_Wait,
		Complete,
		Error,
		Play_Disable,
	}
	
	/// <summary>
	/// Thirty low bits set: with ten missions of three difficulties the highest bit is 3 * 9 + 2 =
	/// 29, so this equals a CompleteState where every pair of the act is complete. The act unlock
	/// check compares against it exactly.
	/// </summary>
	private const int MAX_COMPLETE_STATE = 0x3FFFFFFF;	

	/// <summary>
	/// Holds the same MissionDetailScoreInfo objects as the dictionary below, in the order the acts
	/// were first added. Both record-creating paths append here together with the dictionary, so an
	/// edit made through either collection is seen in both.
	/// </summary>
	public List<MissionDetailScoreInfo> m_VIEW_MissionDetailScoreInfoList = new List<MissionDetailScoreInfo> ();
	/// <summary>
	/// Keyed by act index, which packs the world and act numbers that GetLastWorldNum and
	/// GetLastActNum take apart with / 1000 and % 1000.
	/// </summary>
	public Dictionary< int, MissionDetailScoreInfo > m_MissionDetailScoreInfoList = new Dictionary< int, MissionDetailScoreInfo > ();
	// 0. 비동기 식 후불제 보상을 위한 정보
	public class TakeCollectGoldInfo
	{
		public int MissionIndex;
		public double TakeCollectGoldTime;
	}
	/// <summary>
	/// Keyed by mission index; each entry stores the time kept for that mission's next deferred
	/// gold collection.
	/// </summary>
	public Dictionary< int, TakeCollectGoldInfo> m_TakeCollectGoldInfoList = new Dictionary<int, TakeCollectGoldInfo>();
	
	// 1. 미션 전체 구조
	private int m_MissionSize_World = 1; // 포레스트, 데저트
	/// <summary>
	/// Also used as the last act number of the preceding world when deciding whether act 1 of a
	/// world unlocks.
	/// </summary>
	private int m_MissionSize_Act = 4; // 맵의 개수
	private int m_MissionSize_Mission = 10; // 맵당 보스 10마리

	public class RepeatClearMissionInfo
	{
		public int MissionIndex;
		public bool RewardFlag;
		public int ClearCount;
	}

	/// <summary>
	/// Keyed by mission index and filled from packed numbers: a value from 100 to 199 flags a
	/// pending reward, and the last two digits are the clear count.
	/// </summary>
	public Dictionary< int , RepeatClearMissionInfo > m_RepeatClearMissionInfoList = new Dictionary< int , RepeatClearMissionInfo >();

	/// <summary>
	/// Highest act index that has a score record; both record-creating paths raise it.
	/// </summary>
	int m_LastActIndex = 0;
	/// <summary>
	/// Running sum of stars, added whenever a new stage record is created.
	/// </summary>
	int m_TotalStarCount = 0;
	/// <summary>
	/// Read and reset by IsNewMission.
	/// </summary>
	bool m_NewMission = false;

	bool m_NewAlarm = false;

	// 미션 상세 씬 돌아갈 때 맨 앞으로 안가고 현재 step 위치로 이동하기 위함 
	int m_LastPlayMissionDetialIndex = 0;		

	public MyMissionInfo()
	{
		Awake( );
	}

	/// <summary>
	/// Resets the score records and the counters tied to them. The repeat-clear and collect-gold
	/// tables are not touched; ClearRepatClearMissionInfo empties the repeat-clear table
	/// separately.
	/// </summary>
	public void Clear()
	{
		m_MissionDetailScoreInfoList.Clear();
		m_LastActIndex = 0;
		m_TotalStarCount = 0;
		m_NewMission = false;
	}
	
	/// <summary>
	/// Marks the reward as taken by clearing RewardFlag; an unknown mission index is ignored.
	/// </summary>
	public void CompleteRepeatClearMissionInfo( int MissionIndex )
	{
		if ( m_RepeatClearMissionInfoList.ContainsKey( MissionIndex ) )
		{
			m_RepeatClearMissionInfoList[ MissionIndex ].RewardFlag = false;
		}
	}

	public int GetLastPlayMissionDetailIndex()
	{
		return m_LastPlayMissionDetialIndex;
	}


	public void SetLastPlayMissionDetailIndex( int MissionDetailIndex )
	{
		m_LastPlayMissionDetialIndex = MissionDetailIndex;
	}


	/// <summary>
	/// Creates the entry on first sight, then applies the packed value. A value from 100 to 199
	/// sets RewardFlag, and any other value leaves the flag as it was. The last two digits replace
	/// ClearCount, so 107 sets the flag and a count of 7, while 7 keeps the flag and sets a count
	/// of 7.
	/// </summary>
	public void UpdateRepeatClearMissionInfo( int MissionDetailIndex , int RepeatClearMissionInfoNum )
	{
		int MissionIndex = ObjectManagerScript.GetMissionDetailIndexToMissionIndex( MissionDetailIndex );

		if ( m_RepeatClearMissionInfoList.ContainsKey( MissionIndex ) == false )
		{
			RepeatClearMissionInfo NewRepeatClearMissionInfo = new RepeatClearMissionInfo();
			NewRepeatClearMissionInfo.MissionIndex = MissionIndex;

			m_RepeatClearMissionInfoList.Add( MissionIndex , NewRepeatClearMissionInfo );
		}

		int ChkRewardFlag = RepeatClearMissionInfoNum / 100;

		if ( ChkRewardFlag == 1 )
		{
			m_RepeatClearMissionInfoList[ MissionIndex ].RewardFlag = true;			
		}

		m_RepeatClearMissionInfoList[ MissionIndex ].ClearCount = RepeatClearMissionInfoNum % 100;
	}

	/// <summary>
	/// Uses Dictionary.Add, which throws if the mission index already has an entry, so call it only
	/// for a mission not yet recorded.
	/// </summary>
	public void SetFirstMission( int MissionIndex )
	{
		RepeatClearMissionInfo NewRepeatClearMissionInfo = new RepeatClearMissionInfo();
		NewRepeatClearMissionInfo.MissionIndex = MissionIndex;

		m_RepeatClearMissionInfoList.Add( MissionIndex , NewRepeatClearMissionInfo );
	}

	/// <summary>
	/// When no entry exists, this returns a fresh object with a zero count and no reward. It is not
	/// stored, so changes made to it are lost.
	/// </summary>
	public RepeatClearMissionInfo GetRepeatClearMissionInfoList( int MissionIndex )
	{
		if ( m_RepeatClearMissionInfoList.ContainsKey( MissionIndex ) )
		{
			return m_RepeatClearMissionInfoList[ MissionIndex ];
		}

		RepeatClearMissionInfo InfoTmp = new RepeatClearMissionInfo();
		InfoTmp.MissionIndex = MissionIndex;
		InfoTmp.ClearCount = 0;

		return InfoTmp;
	}

	public void ClearRepatClearMissionInfo()
	{
		m_RepeatClearMissionInfoList.Clear();
	}

	/// <summary>
	/// Same packing as UpdateRepeatClearMissionInfo, but it builds a new entry and replaces any
	/// existing one, so RewardFlag can also become false here. ActIndex 1002 with MissionNum 4
	/// gives world 1, act 2, mission 4.
	/// </summary>
	public void AddRepeatClearMissionInfo( int ActIndex , int MissionNum , int RepeatClearMissionInfoNum )
	{
		int WorldNum = ActIndex / 1000;
		int ActNum = ActIndex % 1000;

		int MissionIndex = ObjectManagerScript.MakeMissionIndex( WorldNum , ActNum , MissionNum );

		RepeatClearMissionInfo InfoTmp = new RepeatClearMissionInfo();
		InfoTmp.MissionIndex = MissionIndex;

		int ChkRewardFlag = RepeatClearMissionInfoNum / 100;

		InfoTmp.RewardFlag = false;

		if ( ChkRewardFlag == 1 )
		{
			InfoTmp.RewardFlag = true;			
		}

		InfoTmp.ClearCount = RepeatClearMissionInfoNum % 100;

		if ( m_RepeatClearMissionInfoList.ContainsKey( MissionIndex ) )
		{
			m_RepeatClearMissionInfoList[ MissionIndex ] = InfoTmp;
		}
		else
		{
			m_RepeatClearMissionInfoList.Add( MissionIndex , InfoTmp );
		}
	}

	/// <summary>
	/// Appends a stage record during a bulk load without checking for an existing record of the
	/// same mission and difficulty, and adds its stars to the total on every call. StarAndTryCount
	/// 200013 gives 2 stars and 13 tries.
	/// </summary>
	public void AddMissionDetailScore( int ActIndex, int MissionNum, int DifficultyNum, int Score, int StarAndTryCount )
	{
		StageScoreInfo NewStaleScoreInfo = new StageScoreInfo();

		NewStaleScoreInfo.MissionNum = MissionNum;
		NewStaleScoreInfo.DifficultyNum = DifficultyNum;
		NewStaleScoreInfo.Score = Score;

		NewStaleScoreInfo.Star = StarAndTryCount / 100000;
		NewStaleScoreInfo.TryCount = StarAndTryCount % 100000;
		
		int WorldNum = ActIndex / 1000;
		int ActNum = ActIndex % 1000;

		m_TotalStarCount += NewStaleScoreInfo.Star;
		
		// On first use, the act record and its view-list entry are created, and m_LastActIndex
		// follows the highest act seen.
		MissionDetailScoreInfo NewMissionDetailInfo = GetMissionDetailInfo( ActIndex );
		
		if ( NewMissionDetailInfo == null )
		{
			NewMissionDetailInfo = new MissionDetailScoreInfo();
			NewMissionDetailInfo.MissionDetailScoreInfoList = new List<StageScoreInfo>();
			
			NewMissionDetailInfo.ActIndex = ActIndex;
			
			m_MissionDetailScoreInfoList.Add( NewMissionDetailInfo.ActIndex, NewMissionDetailInfo );
			m_VIEW_MissionDetailScoreInfoList.Add( NewMissionDetailInfo );
			
			if ( ActIndex > m_LastActIndex )
			{
				m_LastActIndex = ActIndex;
			}
		}
		//Data : 100000 , world : 1 , act : 1 , mission : 4 , Difficult : 3 [ Star : 2 ] [ 100000 ] [ 10000 ] [ 1 ] [ 1 ] [ 4 ] [ 3 ], 100002

		NewMissionDetailInfo.MissionDetailScoreInfoList.Add( NewStaleScoreInfo );
	}


	/// <summary>
	/// Merges one play result. The act comes from MissionDetailIndex, and the stage inside it is
	/// found by rebuilding a detail index from each record's mission and difficulty and comparing.
	/// </summary>
	public void UpdateMissionScore( int MissionDetailIndex , int Score, int StarAndTryCount , bool Complete )
	{		
		MissionDetailScoreInfo NewMissionDetailInfo = GetMissionDetailInfo( ObjectManagerScript.GetMissionDetailIndexToActIndex( MissionDetailIndex ) );

		if ( NewMissionDetailInfo != null )
		{
			bool ChkExistData = false;

			for	( int i = 0 ; i < NewMissionDetailInfo.MissionDetailScoreInfoList.Count ; i ++ )
			{
				int WorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum( MissionDetailIndex );
				int ActNum = ObjectManagerScript.GetMissionDetailIndexToActNum( MissionDetailIndex );
	
				int MissionNum = NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].MissionNum;
				int DifficultNum = NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].DifficultyNum;
	
				int ChkIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum , ActNum , MissionNum , DifficultNum );
	
				if ( ChkIndex == MissionDetailIndex )
				{
					// Score and Star only ever rise here: lower results keep the best values, and
					// the TryCount part of the argument is not applied to an existing record.
					if ( NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].Score < Score )
					{
						NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].Score = Score;
					}
	
					int ChkStar = StarAndTryCount / 100000;
	
					if ( NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].Star < ChkStar )
					{
						NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].Star = ChkStar;
					}
	
					// Complete is only ever switched on, and its bit is added just once; the test
					// above stops a second addition from carrying into the next bit.
					if ( Complete == true )
					{
						NewMissionDetailInfo.MissionDetailScoreInfoList[ i ].Complete = Complete;
	
						int ChkCompleteState = NewMissionDetailInfo.CompleteState;
	
						int BitIndex = 3 * ( MissionNum - 1 ) + ( DifficultNum - 1 );
						
						if ( ( ( 1 << BitIndex ) & ChkCompleteState ) == 0 )
						{
							ChkCompleteState += ( 1 << ( BitIndex & 0x1F ) );
							
							NewMissionDetailInfo.CompleteState = ChkCompleteState;
						}
					}
	
					ChkExistData = true;
					break;
				}
			}
	
			// No matching stage yet: a new record is filled from the packed argument, its bit is
			// set if it is complete, and its stars are counted into the total.
			if ( ChkExistData == false )
			{
				StageScoreInfo NewStaleScoreInfo = new StageScoreInfo();
	
				NewStaleScoreInfo.MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum( MissionDetailIndex );
				NewStaleScoreInfo.DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum( MissionDetailIndex );
				NewStaleScoreInfo.Score = Score;
	
				NewStaleScoreInfo.Star = StarAndTryCount / 100000;
				NewStaleScoreInfo.TryCount = StarAndTryCount % 100000;
	
				NewStaleScoreInfo.Complete = Complete;
				if ( Complete == true )
				{
					NewMissionDetailInfo.CompleteState |= ( 1 << ( 3 * ( NewStaleScoreInfo.MissionNum - 1 ) + ( NewStaleScoreInfo.DifficultyNum - 1 ) ) );
				}

				m_TotalStarCount += NewStaleScoreInfo.Star;

				NewMissionDetailInfo.MissionDetailScoreInfoList.Add( NewStaleScoreInfo );
			}
		}
		else
		{
			// No act record yet: it is created the same way AddMissionDetailScore does, then the
			// first stage record is added.
			NewMissionDetailInfo = new MissionDetailScoreInfo();
			NewMissionDetailInfo.MissionDetailScoreInfoList = new List<StageScoreInfo>();
			NewMissionDetailInfo.ActIndex = ObjectManagerScript.GetMissionDetailIndexToActIndex( MissionDetailIndex );
	
			m_MissionDetailScoreInfoList.Add( NewMissionDetailInfo.ActIndex , NewMissionDetailInfo );
			m_VIEW_MissionDetailScoreInfoList.Add( NewMissionDetailInfo );

			if ( NewMissionDetailInfo.ActIndex > m_LastActIndex )
			{
				m_LastActIndex = NewMissionDetailInfo.ActIndex;
			}
	
			StageScoreInfo NewStaleScoreInfo = new StageScoreInfo();
	
			NewStaleScoreInfo.MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum( MissionDetailIndex );
			NewStaleScoreInfo.DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum( MissionDetailIndex );
			NewStaleScoreInfo.Score = Score;
	
			NewStaleScoreInfo.Star = StarAndTryCount / 100000;
			NewStaleScoreInfo.TryCount = StarAndTryCount % 100000;
	
			NewMissionDetailInfo.MissionDetailScoreInfoList.Add( NewStaleScoreInfo );
	
			NewStaleScoreInfo.Complete = Complete;
			if ( Complete == true )
			{
				NewMissionDetailInfo.CompleteState |= ( 1 << ( 3 * ( NewStaleScoreInfo.MissionNum - 1 ) + ( NewStaleScoreInfo.DifficultyNum - 1 ) ) );
			}

			m_TotalStarCount += NewStaleScoreInfo.Star;
		}
	}

	/// <summary>
	/// Returns the act's bitmask, or 0 when the act has no record.
	/// </summary>
	public int GetCompleteState( int ActIndex )
	{
		MissionDetailScoreInfo ActInfoScoreInfo = GetMissionDetailInfo( ActIndex );

		if ( ActInfoScoreInfo != null )
		{
			return ActInfoScoreInfo.CompleteState;
		}

		return 0;
	}

	/// <summary>
	/// Overwrites the mask and re-derives every stage's Complete flag from it, so unlike
	/// UpdateMissionScore this can turn stages back to incomplete. Nothing happens for an act
	/// without a record.
	/// </summary>
	public void SetCompleteState( int ActIndex , int CompleteState )
	{
		MissionDetailScoreInfo ActInfoScoreInfo = GetMissionDetailInfo( ActIndex );

		if ( ActInfoScoreInfo != null )
		{
			ActInfoScoreInfo.CompleteState = CompleteState;

			for	( int i = 0 ; i < ActInfoScoreInfo.MissionDetailScoreInfoList.Count ; i ++ )
			{
				int BitIndex = 0;

				int MissionNum = ActInfoScoreInfo.MissionDetailScoreInfoList[ i ].MissionNum;
				int DifficultNum = ActInfoScoreInfo.MissionDetailScoreInfoList[ i ].DifficultyNum;

				BitIndex = 3 * ( MissionNum - 1 ) + ( DifficultNum - 1 );

				if ( ( CompleteState & ( 1 << BitIndex ) ) > 0 )
				{
					ActInfoScoreInfo.MissionDetailScoreInfoList[ i ].Complete = true;
				}
				else
				{
					ActInfoScoreInfo.MissionDetailScoreInfoList[ i ].Complete = false;
				}
			}	
		}
	}

	/// <summary>
	/// Returns null when the act has no record; callers check for it.
	/// </summary>
	public MissionDetailScoreInfo GetMissionDetailInfo( int ActIndex )
	{
		if ( m_MissionDetailScoreInfoList.ContainsKey( ActIndex ) )
		{
			return m_MissionDetailScoreInfoList[ ActIndex ];
		}

		return null;
	}
	
	public StageScoreInfo GetStageInfo( int MissionDetailIndex )
	{

		return null;
	}

	/// <summary>
	/// An act index of 2003 gives world 2 here and act 3 from GetLastActNum.
	/// </summary>
	public int GetLastWorldNum()
	{
		return m_LastActIndex / 1000;
	}
	
	public int GetLastActNum()
	{
		return m_LastActIndex % 1000;
	}
	
	/// <summary>
	/// Returns the highest MissionNum with a completed stage in the last act, at any difficulty. It
	/// returns 0 when nothing there is complete or the act has no record.
	/// </summary>
	public int GetLastMissionNum()
	{
		int ReturnValue = 0;

		if ( m_MissionDetailScoreInfoList.ContainsKey( m_LastActIndex ) )
		{
			for	( int i = 0 ; i < m_MissionDetailScoreInfoList[ m_LastActIndex ].MissionDetailScoreInfoList.Count ; i ++ )
			{
				if ( m_MissionDetailScoreInfoList[ m_LastActIndex ].MissionDetailScoreInfoList[ i ].Complete == true )
				{
					if ( m_MissionDetailScoreInfoList[ m_LastActIndex ].MissionDetailScoreInfoList[ i ].MissionNum > ReturnValue )
					{
						ReturnValue = m_MissionDetailScoreInfoList[ m_LastActIndex ].MissionDetailScoreInfoList[ i ].MissionNum;
					}					
				}
			}
		}

		return ReturnValue;
	}

	
	
	/// <summary>
	/// Splits the mission index as act index * 100 + mission number, so 100204 gives act 1002 and
	/// mission 4. It then returns that mission's highest completed difficulty, or 0.
	/// </summary>
	public int GetLastDifficultNum( int MissionIndex )
	{
		int ActIndex = MissionIndex / 100;
		int MissionNum = MissionIndex % 100;
		
		int ReturnValue = 0;
		
		if ( m_MissionDetailScoreInfoList.ContainsKey( ActIndex ) )
		{
			for	( int i = 0 ; i < m_MissionDetailScoreInfoList[ ActIndex ].MissionDetailScoreInfoList.Count ; i ++ )
			{
				if ( m_MissionDetailScoreInfoList[ ActIndex ].MissionDetailScoreInfoList[ i ].MissionNum == MissionNum &&
					 m_MissionDetailScoreInfoList[ ActIndex ].MissionDetailScoreInfoList[ i ].Complete == true )
				{
					if ( ReturnValue < m_MissionDetailScoreInfoList[ ActIndex ].MissionDetailScoreInfoList[ i ].DifficultyNum )
					{
						ReturnValue = m_MissionDetailScoreInfoList[ ActIndex ].MissionDetailScoreInfoList[ i ].DifficultyNum;
					}
				}
			}
		}
		
		return ReturnValue;
	}

	public int GetTotalStarCount()
	{
		return m_TotalStarCount;
	}
	
	public void FindNextMissionStage( out int UserCurrentDifficult, out int UserCurrentChaptorNo, out int UserCurrentStageNo )
	{
		UserCurrentDifficult = 0;
		UserCurrentChaptorNo = 0;
		UserCurrentStageNo = 0;
	}

	public bool IsNextStage( int CurrentDifficult, int CurrentChaptorNo, int CurrentStageNo )
	{
		bool IsNextStage = false;
				
		return IsNextStage;
	}

	/// <summary>
	/// Consume-once flag: returns true a single time and clears it, so later calls return false
	/// until the field is set true again.
	/// </summary>
	public bool IsNewMission()
	{
		if ( m_NewMission == true )
		{
			m_NewMission = false;
			return true;
		}

		return false;
	}
	
	public int GetStageStarCount( int ChaptorNo, int Difficult )
	{
		int ReturnValue = 0;

		return ReturnValue;
	}

	public bool IsMissionClear( int MissionNo )
	{
		int stageNo = ( MissionNo % 100 ) - 1;
		MissionNo /= 100;

		return false;
	}

	/// <summary>
	/// An act is playable if it already has score records, if it is world 1 act 1, or if the act
	/// before it has a CompleteState equal to MAX_COMPLETE_STATE. For act 1 of a later world, the
	/// previous world's act m_MissionSize_Act is the one checked. Everything else is locked.
	/// </summary>
	public string GetString_MissionState_Act( int WorldNum , int ActNum )
	{
		int ActIndex = ObjectManagerScript.MakeActIndex_ByWorldAct( WorldNum , ActNum );

		MissionDetailScoreInfo InfoTmp = GetMissionDetailInfo( ActIndex );

		if ( InfoTmp != null )
		{
			return GetString_MissionState( MissionProcessState.Play_Enable );
		}

		if ( WorldNum == 1 && ActNum == 1 )
		{
			return GetString_MissionState( MissionProcessState.Play_Enable );
		}

		if ( ActNum > 1 )
		{
			InfoTmp = GetMissionDetailInfo( ObjectManagerScript.MakeActIndex_ByWorldAct( WorldNum , ActNum - 1 ) );

			if ( InfoTmp != null && InfoTmp.CompleteState == MAX_COMPLETE_STATE )
			{
				return GetString_MissionState( MissionProcessState.Play_Enable );
			}

			return GetString_MissionState( MissionProcessState.Lock );
		}
		else
		{
			if ( WorldNum > 1 )
			{
				InfoTmp = GetMissionDetailInfo( ObjectManagerScript.MakeActIndex_ByWorldAct( WorldNum - 1 , m_MissionSize_Act ) );

				if ( InfoTmp != null && InfoTmp.CompleteState == MAX_COMPLETE_STATE )
				{
					return GetString_MissionState( MissionProcessState.Play_Enable );
				}

				return GetString_MissionState( MissionProcessState.Lock );
			}
			else
			{
				return GetString_MissionState( MissionProcessState.Lock );
			}
		}
	}

	/// <summary>
	/// Complete if the stage record says so. Otherwise, up to three prerequisite detail indexes
	/// from the mission table decide, with 0 meaning an empty slot; a missing table row locks the
	/// stage.
	/// </summary>
	public MissionProcessState GetType_MissionState_Mission( int WorldNum , int ActNum , int MissionNum , int DifficultNum )
	{
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum , ActNum , MissionNum , DifficultNum );
		
		StageScoreInfo InfoTmp = GetStageScoreInfo( MissionDetailIndex );
		
		if ( InfoTmp != null && InfoTmp.Complete == true )
		{
			return MissionProcessState.Complete;
		}

		MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );

		if ( MissionInfo != null )
		{
			int[] ConditionList = new int[ 3 ];
			ConditionList[ 0 ] = MissionInfo.Condition_Mission_1;
			ConditionList[ 1 ] = MissionInfo.Condition_Mission_2;
			ConditionList[ 2 ] = MissionInfo.Condition_Mission_3;
			
			bool AllClearOK = true;

			for	( int i = 0 ; i < ConditionList.Length ; i ++ )
			{
				int TmpDetailIndex = ConditionList[ i ];

				if ( TmpDetailIndex != 0 )
				{
					MyMissionInfo.StageScoreInfo ConditionInfo = GetStageScoreInfo( TmpDetailIndex );

					if ( ConditionInfo != null )
					{
						if ( ConditionInfo.Complete != true )
						{
							AllClearOK = false;
						}
					}
					else
					{
						AllClearOK = false;
					}
				}
			}

			// All listed prerequisites complete, or none listed at all, means the stage is
			// playable.
			if ( AllClearOK == true )
			{
				return MissionProcessState.Play_Enable;
			}
			else
			{
				// Otherwise the stage waits if every prerequisite mission is at least playable at
				// difficulty 1, checked by recursing into this method. The recursion ends only
				// when the table's prerequisite chains contain no cycle.
				bool WaitOK = true;
				
				for	( int i = 0 ; i < ConditionList.Length ; i ++ )
				{
					int TmpDetailIndex = ConditionList[ i ];
					
					if ( TmpDetailIndex != 0 )
					{
						int ConditionWorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum( TmpDetailIndex );
						int ConditionActNum = ObjectManagerScript.GetMissionDetailIndexToActNum( TmpDetailIndex );
						int ConditionMissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum( TmpDetailIndex );

						MyMissionInfo.MissionProcessState TmpState = GetType_MissionState_Mission( ConditionWorldNum , ConditionActNum , ConditionMissionNum , 1 );
	
						if ( TmpState != MissionProcessState.Complete && TmpState != MissionProcessState.Play_Enable )
						{
							WaitOK = false;
							break;
						}
					}
				}
				
				if ( WaitOK == true )
				{
					return MissionProcessState.Play_Wait;
				}
				else 
				{
					return MissionProcessState.Lock;
				}
			}		
		}
		else
		{
			return MissionProcessState.Lock;
		}
	}

	/// <summary>
	/// Same prerequisite check as GetType_MissionState_Mission, but without the waiting case:
	/// anything not complete and not fully unlocked reads as locked.
	/// </summary>
	public string GetString_MissionState_Mission( int WorldNum , int ActNum , int MissionNum , int DifficultNum )
	{
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum , ActNum , MissionNum , DifficultNum );

		StageScoreInfo InfoTmp = GetStageScoreInfo( MissionDetailIndex );

		if ( InfoTmp != null && InfoTmp.Complete == true )
		{
			return GetString_MissionState( MissionProcessState.Complete );
		}
		
		MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo( MissionDetailIndex );

		if ( MissionInfo != null )
		{
			int[] ConditionList = new int[ 3 ];
			ConditionList[ 0 ] = MissionInfo.Condition_Mission_1;
			ConditionList[ 1 ] = MissionInfo.Condition_Mission_2;
			ConditionList[ 2 ] = MissionInfo.Condition_Mission_3;
			
			bool AllClearOK = true;

			for	( int i = 0 ; i < ConditionList.Length ; i ++ )
			{
				int TmpDetailIndex = ConditionList[ i ];

				if ( TmpDetailIndex != 0 )
				{
					MyMissionInfo.StageScoreInfo ConditionInfo = GetStageScoreInfo( TmpDetailIndex );

					if ( ConditionInfo != null )
					{
						if ( ConditionInfo.Complete != true )
						{
							AllClearOK = false;
						}
					}
					else
					{
						AllClearOK = false;
					}
				}
			}

			if ( AllClearOK == true )
			{
				return GetString_MissionState( MissionProcessState.Play_Enable );
			}
			else
			{
				return GetString_MissionState( MissionProcessState.Lock );
			}
		}
		else
		{
			return GetString_MissionState( MissionProcessState.Lock );
		}
	}
	/// <summary>
	/// -1 marks a stage with no record, which keeps it distinct from a real score of 0.
	/// </summary>
	public int GetMissionDetailScore( int WorldNum , int ActNum , int MissionNum , int DifficultyNum )
	{
		int MissionDetailIndex = ObjectManagerScript.MakeMissionDetailIndex( WorldNum , ActNum , MissionNum , DifficultyNum );

		MyMissionInfo.StageScoreInfo TmpInfo = GetStageScoreInfo( MissionDetailIndex );

		if ( TmpInfo != null )
		{
			return TmpInfo.Score;
		}

		return -1;
	}
	public int GetMissionDetailScore( int MissionDetailIndex )
	{
		MyMissionInfo.StageScoreInfo TmpInfo = GetStageScoreInfo( MissionDetailIndex );
		
		if ( TmpInfo != null )
		{
			return TmpInfo.Score;
		}
		
		return -1;
	}
	
	/// <summary>
	/// -1 when no record exists for the stage.
	/// </summary>
	public int GetMissionDetailStar( int MissionDetailIndex )
	{
		MyMissionInfo.StageScoreInfo TmpInfo = GetStageScoreInfo( MissionDetailIndex );

		if ( TmpInfo != null )
		{
			return TmpInfo.Star;
		}
		
		return -1;
	}

	/// <summary>
	/// Maps a state to its display text; any value not listed falls through to the error text.
	/// </summary>
	public string GetString_MissionState( MissionProcessState State )
	{
		if ( State == MissionProcessState.Lock )
		{
			return "잠김";
		}
		else if ( State == MissionProcessState.Play_Enable )
		{
			return "가능";
		}
		else if ( State == MissionProcessState.Play_Wait )
		{
			return "대기";
		}
		else if ( State == MissionProcessState.Complete )
		{
			return "성공";
		}

		return "에러";
	}

	/// <summary>
	/// Searches the act's records in order and returns the first one with a matching mission and
	/// difficulty. It returns null when the act or the stage has no record.
	/// </summary>
	public StageScoreInfo GetStageScoreInfo( int MissionDetailIndex )
	{
		int ActIndex = ObjectManagerScript.GetMissionDetailIndexToActIndex( MissionDetailIndex );
		
		MissionDetailScoreInfo TmpInfo = GetMissionDetailInfo( ActIndex );

		int MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum( MissionDetailIndex ); 
		int DifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum( MissionDetailIndex );

		if ( TmpInfo != null )
		{
			for( int i = 0 ; i < TmpInfo.MissionDetailScoreInfoList.Count ; i ++ )
			{
				if ( TmpInfo.MissionDetailScoreInfoList[ i ].MissionNum == MissionNum && TmpInfo.MissionDetailScoreInfoList[ i ].DifficultyNum == DifficultyNum )
				{
					return TmpInfo.MissionDetailScoreInfoList[ i ];
				}
			}
		}
		else
		{
			return null;
		}

		return null;
	}


	/// <summary>
	/// Returns 0 when no time has been stored for the mission.
	/// </summary>
	public double GetMissionCollectGoldTime( int MissionIndex )
	{
		if ( m_TakeCollectGoldInfoList.ContainsKey( MissionIndex ) )
		{
			return m_TakeCollectGoldInfoList[ MissionIndex ].TakeCollectGoldTime;
		}
		return 0;
	}
	// 1. 현재 보상 정보가 없으면 추가.
	public void AddCollectGoldInfo( int MissionIndex, double TakeCollectGoldTime )
	{		
		// Any existing entry is removed first so the Add below cannot throw on a duplicate key;
		// the net effect is a replace.
		if ( m_TakeCollectGoldInfoList.ContainsKey( MissionIndex ) )
		{
			m_TakeCollectGoldInfoList.Remove( MissionIndex );
		}
		TakeCollectGoldInfo Info = new TakeCollectGoldInfo();
		Info.MissionIndex = MissionIndex;
		Info.TakeCollectGoldTime = TakeCollectGoldTime;
		m_TakeCollectGoldInfoList.Add( MissionIndex, Info );
	}
	/// <summary>
	/// Replaces the stored time the same way AddCollectGoldInfo does, then asks the world map panel
	/// to refresh that mission's collect time. The UI manager and the main map panel must therefore
	/// exist when this is called.
	/// </summary>
	public void UpdateCollectGoldInfo( int MissionIndex, int TakeGold, double NextTakeGoldTime )
	{
		if ( m_TakeCollectGoldInfoList.ContainsKey( MissionIndex ) )
		{
			m_TakeCollectGoldInfoList.Remove( MissionIndex );
		}
		TakeCollectGoldInfo Info = new TakeCollectGoldInfo();
		Info.MissionIndex = MissionIndex;
		Info.TakeCollectGoldTime = NextTakeGoldTime;
		m_TakeCollectGoldInfoList.Add( MissionIndex, Info );
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent< UIEHMainWorldMap >().UodateCollectGoldTime( MissionIndex );
	}
	
	public void SetNewAlarm( bool State )
	{
		m_NewAlarm = State;
	}

	public bool GetNewAlarm()
	{
		return m_NewAlarm;
	}

}
