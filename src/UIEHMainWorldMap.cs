/*
 * Drives the main map screen's world, act, mission, survival and host maps. It shows and hides
 * their container objects, fills each mission marker from saved scores and play states, and opens
 * the stage detail panel. Callers store a selection first, through SetInfo, SetActNum,
 * SetMissionNum or AutoChangeActMap. Later methods such as GetMissionDetailIndex, ChangeStageMap
 * and ChangeWorld read those stored 1-based world, act, mission and difficulty numbers as indices
 * into the serialized arrays. Update turns the press state set by On_PressBG and On_ReleaseBG into
 * clamped drags of the active container, and it animates the move-to-center and zoom armed by
 * CurrentSelectMssionGoToCenter. Coroutines count down host time, release a start-wait flag and
 * cycle survival path lights.
 */
using UnityEngine;
using System.Collections;



public class UIEHMainWorldMap : UIEventHandler
{

	/// <summary>
	/// Seconds that the center move and the zoom are scaled to. Update moves the container at
	/// m_MoveDist / m_MoveToCenterTime per second and shrinks the camera size by 0.3 /
	/// m_MoveToCenterTime per second, so with 0.5 both take about half a second. A value of zero
	/// gives an infinite float speed.
	/// </summary>
	public float m_MoveToCenterTime = 0.5f;



	/// <summary>
	/// Act selection page shown on the world map. On_PrevWorldMap and On_NextWorldMap keep it at 0
	/// or 1 and show the child whose name is Act_Set0 followed by the page plus one.
	/// </summary>
	int m_CurrentSelectActPageNum;

	#region WorldInfo
	/// <summary>
	/// Serialized data for one world; m_WorldMapInfoList holds one of these per world, indexed by
	/// world number minus one.
	/// </summary>
	[System.Serializable]
	public class WorldInfo
	{
		public GameObject m_WorldObj;			//세계 지도 대표 오브젝트
		public GameObject m_WholeActContainObj; // 해당 월드맵의 각 액트맵을 가지는 해당 월드의 액트 컨테이너

		/// <summary>
		/// Indexed by act number minus one. SetWorldNum always walks four entries, so any world it
		/// is called for needs at least four acts here.
		/// </summary>
		public ActInfo[] m_ActInfoList;
	}

	/// <summary>
	/// Data for one act: its button on the world map, plus the mission map that is shown when the
	/// act is chosen.
	/// </summary>
	[System.Serializable]
	public class ActInfo
	{
		public GameObject m_ActObj;
		public GameObject m_WholeMissionContainObj;	// 표현될 대상(액트 옆으로 표현되어)
		/// <summary>
		/// Indexed by mission number minus one. Code reads a UIWorldMap_MissionInfo component from
		/// each element, along with children such as Background/Selected, Lines, gold, Icon,
		/// ms_lock, Grade_Stars and LockOn.
		/// </summary>
		public GameObject[] m_MissionInfoList;
	}

	/// <summary>
	/// Survival mode map: one container that is dragged and centered as a whole, the round markers,
	/// and the light objects cycled along the unlocked path.
	/// </summary>
	[System.Serializable]
	public class SurvivalInfo
	{
		public GameObject m_WholeSurvivalContaiObj;
		public GameObject[] m_SurvivalInfoList;
		/// <summary>
		/// Holds the children of each unlocked round's light burst grid, in round order, and
		/// StartSurvivalLightLoad_Cont lights them one at a time. SurvivalWorldMapSetInfo replaces
		/// this list with a new one, while ChangeWorld clears and refills it in place.
		/// </summary>
		public System.Collections.Generic.List<GameObject> m_SurvivalLoadLightList;
	}

	/// <summary>
	/// Host mode map: the container and one marker per host, indexed by host number minus one.
	/// </summary>
	[System.Serializable]
	public class HostInfo
	{
		public GameObject m_WholeHostContaiObj;
		public GameObject[] m_HostInfoList;
	}

	/// <summary>
	/// Indexed by world number minus one; Start and ChangeWorld iterate over every entry.
	/// </summary>
	public WorldInfo[] m_WorldMapInfoList;
	public GameObject m_MissionDetailObject;	// 스테이지 상세 정보
	/// <summary>
	/// Used by SetDungeonNum, where element i shows the state text and score for difficulty i + 1.
	/// Each element needs Process and Score children that carry a UILabel.
	/// </summary>
	public GameObject[] m_MissionDetailObjList; // 스테이지 상세 정보

	public SurvivalInfo m_Survival;
	public HostInfo m_Host;

	#endregion

	// =============================================================================
	// World ( 월드맵 정보 )

	int m_Mission_WorldNum;
	/// <summary>
	/// Stored selection, all 1-based. GetMissionDetailIndex packs these four values into one
	/// number. They are set through SetInfo, SetActNum, SetMissionNum, SetMissionDetailNum,
	/// AutoChangeActMap and SetDungeonNum.
	/// </summary>
	int m_Mission_ActNum;			// (액트이름)
	int m_Mission_MissionNum;		// (스테이지 번호)
	int m_Mission_MissionDetailNum;	// (스테이지 난이도)

	/// <summary>
	/// Only stored and returned here. Initialize and the lobby branch of ChangeWorld set it true,
	/// and the act map changes set it false.
	/// </summary>
	bool m_IsMainRobby; // 드레그를 메인로비에서만 되도록 하기 위해


	/// <summary>
	/// Set by On_PressBG while the inner mission panel is up and no center move is running. While
	/// it is true, Update reads pointer input instead of advancing moves.
	/// </summary>
	bool m_IsPressBG;
	float m_PressTime;


	/// <summary>
	/// Records how a background press ended: DRAG_MODE once the pointer has moved the map,
	/// INITPOSITION_MODE otherwise. On_ReleaseBG calls the close handler unless the mode is
	/// DRAG_MODE, then sets NONE.
	/// </summary>
	public enum E_BGPressMode
	{
		NONE,
		DRAG_MODE,
		INITPOSITION_MODE
	}
	public E_BGPressMode m_BGPressMode;

	Vector3 m_MoveVector; // 이동할 대상 위치 값
	/// <summary>
	/// m_MoveDir is the unit direction and m_MoveDist the length from the container's position at
	/// the start of a center move to m_MoveVector. Update travels along the direction at a constant
	/// speed and zeroes all three when the move ends.
	/// </summary>
	Vector3 m_MoveDir;
	float m_MoveDist;
	/// <summary>
	/// True during a center move. On_PressBG and On_ReleaseBG ignore input while it is set.
	/// </summary>
	bool m_IsMovingMap;

	/// <summary>
	/// Camera on the child named Map, found in Start. Its orthographicSize is the zoom level, and
	/// its rays give the drag offsets.
	/// </summary>
	Camera m_MapCamera;
	/// <summary>
	/// m_MapCameraZoomStat asks Update to zoom in, and m_MapCameraZoom marks the zoom as done. The
	/// zoom therefore runs once, until ResetMap clears both flags.
	/// </summary>
	bool m_MapCameraZoomStat;
	bool m_MapCameraZoom;

	/// <summary>
	/// Pointer position when the press started. On PC, any later difference from it switches to
	/// dragging.
	/// </summary>
	Vector3 m_DragModeFirstClickPoint;
	/// <summary>
	/// Ray through the pointer at the previous drag step. Each drag step measures the offset from
	/// this ray's origin to the new one and then replaces it, so each offset covers only one frame.
	/// </summary>
	Ray ray;
	/// <summary>
	/// Per-act drag bounds for the mission container's local x and y. SetActNum copies one act's
	/// set into the m_CurrentActDragMapLimit fields, which DragInTouch and DragInPC clamp against.
	/// </summary>
	float m_Act1MapMoveLimit_Width_Max = 1.0f;
	float m_Act1MapMoveLimit_Width_Min = -1.2f;
	float m_Act1MapMoveLimit_Height_Max = 0.6f;
	float m_Act1MapMoveLimit_Height_Min = -0.5f;

	float m_Act2MapMoveLimit_Width_Max = 1.0f;
	float m_Act2MapMoveLimit_Width_Min = -1.2f;
	float m_Act2MapMoveLimit_Height_Max = 0.53f;
	float m_Act2MapMoveLimit_Height_Min = -0.52f;

	float m_Act3MapMoveLimit_Width_Max = 1.19f;
	float m_Act3MapMoveLimit_Width_Min = -1.24f;
	float m_Act3MapMoveLimit_Height_Max = 0.511f;
	float m_Act3MapMoveLimit_Height_Min = -0.42f;

	float m_Act4MapMoveLimit_Width_Max = 1.25f;
	float m_Act4MapMoveLimit_Width_Min = -1.31f;
	float m_Act4MapMoveLimit_Height_Max = 0.57f;
	/// <summary>
	/// Bottom bound for act 4; SetActNum reads it under this name.
	/// </summary>
	float m_Act41MapMoveLimit_Height_Min = -0.43f;

	/// <summary>
	/// Seconds since the center move began. Update ends the move at 0.65 seconds even if the target
	/// has not been reached.
	/// </summary>
	float m_MapMoveElapsedTime;
	float m_CurrentActDragMapLimit_Width_Max;
	float m_CurrentActDragMapLimit_Width_Min;
	float m_CurrentActDragMapLimit_Height_Max;
	float m_CurrentActDragMapLimit_Height_Min;

	/// <summary>
	/// Game time of the last update to m_HostRemainTime. UpdateHostReaminTime subtracts the game
	/// time that has passed since then.
	/// </summary>
	private double m_HostRemainTimeCheckTime;
	private double m_HostRemainTime;
	/// <summary>
	/// Time.time at the touch's Began phase. It tells a quick move, within 0.5 seconds, apart from
	/// a drag.
	/// </summary>
	private float m_TouchStartTime;

	/// <summary>
	/// Defence map root. ChangeStageMap hides it, and ChangeWorld shows its title line after a win.
	/// </summary>
	public GameObject m_DefenceMap;
	protected override void Awake()
	{
		base.Awake();	
	}

	// Use this for initialization
	void Start()
	{
		// The camera must sit on a child named Map. Update, the drag methods and ResetMap use it
		// without checking for null.
		m_MapCamera = transform.FindChild("Map").GetComponent<Camera>();
		// The screen starts on world 1, so m_WorldMapInfoList needs at least one entry.
		m_Mission_WorldNum = 1;

		// Hide every world, every act container and every mission map. Acts without a mission map
		// are skipped.
		for( int i = 0; i < m_WorldMapInfoList.Length; i++ )
		{
			m_WorldMapInfoList[i].m_WorldObj.SetActive(false);
			m_WorldMapInfoList[i].m_WholeActContainObj.SetActive(false);

			for( int j = 0; j < m_WorldMapInfoList[i].m_ActInfoList.Length; j++ )
			{
				if( m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj != null )
				{
					m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj.SetActive(false);	
				}
					
			}
		}

		m_MissionDetailObject.SetActive(false);

		// Only world 1's act container is shown at start.
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WholeActContainObj.SetActive(true);

	}

	// Update is called once per frame
	void Update()
	{
		
		// Defence mode uses neither dragging nor center moves, so all per-frame handling is
		// skipped.
		if ( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
			return;
		if( m_IsPressBG )
		{
			// Handheld devices read only the first touch; other devices use the left mouse button.
			if( SystemInfo.deviceType == DeviceType.Handheld )
			{
				Touch t = Input.touches[0];
				// A new touch records its start time and the ray under it, which is the reference
				// for the next drag step.
				if( t.phase == TouchPhase.Began )
				{
					m_TouchStartTime = Time.time;
					m_DragModeFirstClickPoint = t.position;
					ray = m_MapCamera.ScreenPointToRay(m_DragModeFirstClickPoint);
				}
				else if( t.phase == TouchPhase.Moved )
				{
					// A move within 0.5 seconds of touch start counts as a press without a drag.
					// Clearing m_TouchStartTime means later moves compare Time.time against zero,
					// so further movement in the same touch becomes a drag once the game has run
					// for more than 0.5 seconds.
					if( Time.time - m_TouchStartTime <= 0.5f )
					{
						m_BGPressMode = E_BGPressMode.INITPOSITION_MODE;
						m_TouchStartTime = 0;
					}
					else
					{
						m_BGPressMode = E_BGPressMode.DRAG_MODE;
						DragInTouch();
					}
				}

			}
			else
			{
				// Mouse press start: store the point and the ray. On later frames, any pointer
				// offset from the press point starts dragging, however small it is.
				if( Input.GetMouseButtonDown(0) )
				{

					m_DragModeFirstClickPoint = Input.mousePosition;
					ray = m_MapCamera.ScreenPointToRay(m_DragModeFirstClickPoint);
				}
				else
				{
					Vector3 dif = m_DragModeFirstClickPoint - Input.mousePosition;
					if( dif.sqrMagnitude != 0.0f )
					{
						m_BGPressMode = E_BGPressMode.DRAG_MODE;
						DragInPC();
					}

				}
			}


			// A press that has not dragged is left as INITPOSITION_MODE, which makes On_ReleaseBG
			// call the close handler.
			if(m_BGPressMode != E_BGPressMode.DRAG_MODE)
            {
				m_BGPressMode = E_BGPressMode.INITPOSITION_MODE;
            }

		}
		else
		{
			// With no press active, advance a running center move for the current mode's
			// container. The three branches differ only in which container they move.
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
			{
				if( m_IsMovingMap )
				{
					m_MapMoveElapsedTime += Time.deltaTime;

					// Speed is m_MoveDist / m_MoveToCenterTime. Example: a distance of 1.0 with
					// the default 0.5 seconds moves 2.0 units per second and arrives after about
					// 0.5 seconds.
					m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.Translate(m_MoveDir * (m_MoveDist / m_MoveToCenterTime) * Time.deltaTime);

					// The move ends when the container is within 0.001 squared (about 0.03 units)
					// of the target, or after 0.65 seconds. It then snaps to m_MoveVector so that
					// an overshoot in the last frame leaves no offset, and it clears the move
					// state.
					if( (m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition - m_MoveVector).sqrMagnitude <= 0.001f || m_MapMoveElapsedTime >= 0.65f )
					{
						m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition = m_MoveVector;
						m_IsMovingMap = false;
						m_MoveVector = Vector3.zero;
						m_MoveDir = Vector3.zero;
						m_MoveDist = 0.0f;
						m_MapMoveElapsedTime = 0.0f;
					}
				}
			}
			else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
			{
				if( m_IsMovingMap )
				{
					m_MapMoveElapsedTime += Time.deltaTime;

					m_Survival.m_WholeSurvivalContaiObj.transform.Translate(m_MoveDir * (m_MoveDist / m_MoveToCenterTime) * Time.deltaTime);

					if( (m_Survival.m_WholeSurvivalContaiObj.transform.localPosition - m_MoveVector).sqrMagnitude <= 0.001f || m_MapMoveElapsedTime >= 0.65f )
					{
						m_Survival.m_WholeSurvivalContaiObj.transform.localPosition = m_MoveVector;
						m_IsMovingMap = false;
						m_MoveVector = Vector3.zero;
						m_MoveDir = Vector3.zero;
						m_MoveDist = 0.0f;
						m_MapMoveElapsedTime = 0.0f;
					}
				}
			}
			else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
			{
				if( m_IsMovingMap )
				{
					m_MapMoveElapsedTime += Time.deltaTime;

					m_Host.m_WholeHostContaiObj.transform.Translate(m_MoveDir * (m_MoveDist / m_MoveToCenterTime) * Time.deltaTime);

					if( (m_Host.m_WholeHostContaiObj.transform.localPosition - m_MoveVector).sqrMagnitude <= 0.001f || m_MapMoveElapsedTime >= 0.65f )
					{
						m_Host.m_WholeHostContaiObj.transform.localPosition = m_MoveVector;
						m_IsMovingMap = false;
						m_MoveVector = Vector3.zero;
						m_MoveDir = Vector3.zero;
						m_MoveDist = 0.0f;
						m_MapMoveElapsedTime = 0.0f;
					}
				}

			}

			// The zoom runs once per request armed by a center move. The size drops by 0.3 /
			// m_MoveToCenterTime per second and stops at 0.7. Starting from the 1.0 that ResetMap
			// sets, the default gives 0.6 per second, which takes about half a second.
			if( m_MapCameraZoomStat && m_MapCameraZoom == false )
			{
				m_MapCamera.orthographicSize -= (0.3f / m_MoveToCenterTime) * Time.deltaTime;
				if( m_MapCamera.orthographicSize <= 0.7f )
				{
					m_MapCamera.orthographicSize = 0.7f;
					m_MapCameraZoom = true;
					m_MapCameraZoomStat = false;
				}
			}
		}

    }


    void On_LoginBonus()
    {
        m_PopupManger.Open_LoginBonus();
    }
	public void	Open()
	{

	}

	/// <summary>
	/// Sets up the lobby state: initializes the stage detail handler, hides the close button, marks
	/// the main map as the lobby and shows the event banners.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		m_MissionDetailObject.GetComponent<UIEventHandler>().Initialize();
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
		ObjectManagerScript.EventManagerScript.SetVisibleEvent();
	}

	/// <summary>
	/// Opens an act's mission map and selects a stage in one step, starting from a packed mission
	/// detail index. The UI changes are the same as in ChangeActMap. The index is then split into
	/// mission and difficulty numbers, which are stored with ActNum and passed to that mission
	/// marker's AutoSelectStage with false.
	/// </summary>
	public void AutoChangeActMap(int ActNum, int MissionDetailIndex)
	{

		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WorldObj.SetActive(false);
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WholeActContainObj.SetActive(false);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

		// 액트 맵 표현
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum- 1].m_WholeMissionContainObj.SetActive(true);
		// Puts the title back at a fixed local position; ChangeActMap and ResetMap use the same
		// value.
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line/title").localPosition = new Vector3(-362.5418f, 0, 0);
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(true);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);

		ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.SetModeSelectButton(false);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetActArrow(false);
		// 원하는 맵 쪽 정보 얻어오기
		int MissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(MissionDetailIndex);
		int DifficultNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(MissionDetailIndex);

		// The world number is kept; only act, mission and difficulty change. The drag bounds are
		// not updated here; that happens in SetActNum.
		m_Mission_ActNum = ActNum; // 액트번호
		m_Mission_MissionNum = MissionNum;
		m_Mission_MissionDetailNum = DifficultNum; // 스테이지 난이도


		// MissionNum is 1-based, so index MissionNum - 1 picks the marker.
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[MissionNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(DifficultNum, false);
	}



	/// <summary>
	/// Switches from the world map to one act's mission map. It hides the world and its act
	/// container, shows that act's map with its title, and hides lobby items: account info, event
	/// banners, tutorial marks, the ad banner, the mode button and the act arrow. It neither stores
	/// ActNum nor refreshes the markers; SetActNum does both.
	/// </summary>
	public void ChangeActMap(int ActNum)
	{

		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WorldObj.SetActive(false);
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WholeActContainObj.SetActive(false);

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

		// 액트 맵 표현
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.SetActive(true);
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line/title").localPosition = new Vector3(-362.5418f, 0, 0);
		m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(true);

		// 계정 정보 숨기기
		 ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);

		// 이벤트 배너 숨기기
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(false);

		ObjectManagerScript.EventManagerScript.SetInvisibleEvent();
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetTutorialMarkVisible_Top(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

		//AD배너 off
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

		// 모드 변경버튼 off

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.SetModeSelectButton(false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.SetActArrow(false);
	}

	/// <summary>
	/// Stops the gold collection animation on every mission marker of the given act in the current
	/// world.
	/// </summary>
	public void StopGetCollectGoldAnim(int ActNum)
	{
		int len = m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList.Length;
		for( int i = 0; i < len; i++ )
		{
			m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].GetComponent<UIWorldMap_MissionInfo>().StopGetGoldAnimation();
		}
	}



	/// <summary>
	/// Opens the stage detail panel for the stored world, act and mission. In survivor mode it
	/// picks the survivor open type, opens the detail at difficulty 1 and checks whether the game
	/// can start. Otherwise it refreshes the act with SetActNum and opens the detail at
	/// DifficultNum. It then hides the act title line, fills in the three difficulty scores and
	/// enables the bottom menu.
	/// </summary>
	public void AutoChangeStageMap(int MissionNum, int DifficultNum, bool IsSurvivor = false, bool FailedGameResult = false)
	{
		if( IsSurvivor == true )
		{
            // The open type follows which map child is active. If both children are active, the
            // second call wins and the type is 1.
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.transform.FindChild("World1-ActMap").gameObject.active == true)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetSurvivorOpenType(0);
            }
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.transform.FindChild("MissionMap1").gameObject.active == true)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetSurvivorOpenType(1);
            }
			m_MissionDetailObject.SetActive(true);
			int missionDetailIndex = ObjectManagerScript.MakeMissionIndex(m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum);
			m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, 1, true);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item.SetActive(false);
			 // The detail object is read through the main map panel's UIEHMainWorldMap, and the
			 // start check runs on it.
			 ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().
				m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().CheckPossibleGameStart();
		}
		else
		{

			SetActNum(m_Mission_ActNum);
			m_MissionDetailObject.SetActive(true);
		
			int missionDetailIndex = ObjectManagerScript.MakeMissionIndex(m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum);
			// The two SetInnerMissionInfo calls differ only in the fourth argument, true, which is
			// passed when the result was not a failure.
			if( FailedGameResult )
			{
				m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, DifficultNum, true);
			}
			else
			{
				m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, DifficultNum, true, true);
			}
            m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[m_Mission_ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(false);
			// Scores for difficulties 1, 2 and 3. Throughout this class, a score above 0 counts as
			// cleared.
			int easyGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 1 );
			int normalGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 2 );
			int hardGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 3 );

			m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetGameDifficultScore( easyGrade, normalGrade, hardGrade );


			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList( true );
			//덱선택 버튼 숨기기
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
		}
	}

	/// <summary>
	/// Opens the stage detail for the stored selection without being given a difficulty. Survivor
	/// mode uses difficulty 1 and hides the item panel. Otherwise the act is refreshed and the
	/// difficulty is derived from the scores.
	/// </summary>
	public void ChangeStageMap(int MissionNum, bool IsSurvivor = false)
	{
		if( IsSurvivor == true )
		{
			
			int missionDetailIndex = ObjectManagerScript.MakeMissionIndex(m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum);
			m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, 1, true);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item.SetActive(false);
		}
		else
		{
			SetActNum(m_Mission_ActNum);
			m_MissionDetailObject.SetActive(true);
		
			int missionDetailIndex = ObjectManagerScript.MakeMissionIndex(m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum);
			int easyGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 1 );
			int normalGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 2 );
			int hardGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, m_Mission_MissionNum, 3 );
			
			// Picks the step after the highest cleared difficulty, capped at 3. Nothing cleared
			// gives 1, easy cleared gives 2, and normal or hard cleared gives 3. Example: scores
			// 150, 0, 0 give 2.
			int difficulty= 1;
			if( easyGrade > 0 )
				difficulty = 2;
			if( normalGrade > 0 )
				difficulty= 3;
			if( hardGrade > 0 )
				difficulty= 3;


			m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, difficulty, true);

			m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[m_Mission_ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(false);
			// The defence map is hidden whenever a normal mission stage opens.
			m_DefenceMap.gameObject.SetActive(false);

			m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetGameDifficultScore( easyGrade, normalGrade, hardGrade );
		}
	}



	/// <summary>
	/// Opens the detail for a host at difficulty 1 with the last argument false.
	/// AutoChangeHostStageMap passes a chosen difficulty and true instead.
	/// </summary>
	public void ChangeHostStageMap(int HostIndex)
	{
		m_MissionDetailObject.gameObject.SetActive(true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerHostInfo(HostIndex, 1, false);

	}

	/// <summary>
	/// Opens the survival detail for a round. AutoChangeSurvivaStageMap differs only in passing
	/// true as the last argument.
	/// </summary>
	public void ChangeSurvivaStageMap(int Round)
	{
		m_MissionDetailObject.gameObject.SetActive(true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerSurvivalInfo(Round, true, false);

	}

	public void AutoChangeSurvivaStageMap(int Round)
	{
		m_MissionDetailObject.gameObject.SetActive(true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerSurvivalInfo(Round, true, true);
	}


	public void AutoChangeHostStageMap(int HostIndex, int Difficult)
	{
		m_MissionDetailObject.gameObject.SetActive(true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerHostInfo(HostIndex, Difficult, true);
	}

	/// <summary>
	/// Opens the defence detail. The difficulty follows the same rule as in ChangeStageMap, but it
	/// uses the scores of world 1, act 101, mission 1. Those fixed act and mission numbers are also
	/// passed to SetInnerDefenceInfo, together with DefenceWorldNum.
	/// </summary>
	public void ChangeDefenceActMap(int DefenceWorldNum)
	{
		m_MissionDetailObject.gameObject.SetActive(true);
		int easyGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(1, 101, 1, 1);
		int normalGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(1, 101, 1, 2);
		int hardGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(1, 101, 1, 3);
		int Difficult = 1;
		if( easyGrade > 0 )
			Difficult = 2;
		if( normalGrade > 0 )
			Difficult = 3;
		if( hardGrade > 0 )
			Difficult = 3;
		
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerDefenceInfo(DefenceWorldNum, 101, 1, Difficult, true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetDefenceMapList();
	}

	/// <summary>
	/// Starts the host countdown: stores the remaining seconds and the current game time, then
	/// restarts CurrentHostRemainTime. Both the stop and the start use the string form, so stopping
	/// first leaves a single countdown running.
	/// </summary>
	public void SetHostRemainTime(double RemainTime)
	{
		m_HostRemainTime = RemainTime;
		m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

		StopCoroutine("CurrentHostRemainTime");
		StartCoroutine("CurrentHostRemainTime", m_HostRemainTime);
	}

	/// <summary>
	/// Corrects the countdown by the game time that has passed since the last check. Example: 120
	/// seconds left, checked at game time 1000, now 1007.5, gives 112.5. The checkpoint then moves
	/// to now and the coroutine restarts.
	/// </summary>
	public void UpdateHostReaminTime()
	{
		double newtime = 0.0;
		double checktime = 0.0;

		newtime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		checktime = newtime - m_HostRemainTimeCheckTime;
		

		m_HostRemainTime = m_HostRemainTime - checktime;
		m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);


		StopCoroutine("CurrentHostRemainTime");
		StartCoroutine("CurrentHostRemainTime", m_HostRemainTime);
	}

	public double GetHostRemainTime()
	{
		return m_HostRemainTime;
	}

	/// <summary>
	/// Counts down once per WaitForSeconds second, which follows Time.timeScale, and refreshes the
	/// checkpoint on each tick. The loop runs while the value is at least 0, so starting from 3 it
	/// goes 2, 1, 0, -1 before ending, and the value is then set to 0.
	/// </summary>
	IEnumerator CurrentHostRemainTime(double RemainTime)
	{
		while( m_HostRemainTime >= 0)
		{
			yield return new WaitForSeconds(1.0f);
			m_HostRemainTime = m_HostRemainTime - 1.0f;
			m_HostRemainTimeCheckTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
		}
		m_HostRemainTime = 0;
	}

	/// <summary>
	/// The three world map changers only forward the call to the main event handler.
	/// </summary>
	public void ChangeHostWorldMap()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.ChangeHostWorldMap();
	}


	public void ChangeSurvivalWorldMap()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.ChangeSurvivalWorldMap();
	}

	public void ChangeDefenceWorldMap()
	{


		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.ChangeDefenceWorldMap();
	}

	// -----------------------------------------------------------------------
	// --------------------------- WORLD -------------------------------------
	public int GetWorldNum()
	{
		return m_Mission_WorldNum;
	}

	/// <summary>
	/// Stores the world number and sets each of the world's first four act buttons to OFF, On or
	/// Active according to saved progress.
	/// </summary>
	public void SetWorldNum(int WorldNum)
	{
		m_Mission_WorldNum = WorldNum;

		for( int i = 0; i < 4; ++i )
		{
			int ActNum = i + 1;

			bool NoPrevActLock = false;

			// Act N opens when mission 10 of act N - 1 has a difficulty 1 score above 0. Act 1 is
			// always open.
			if( ActNum > 1 )
			{
				int AlreadyClear = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( WorldNum, ActNum - 1, 10, 1 );

				if( AlreadyClear > 0 )
					NoPrevActLock = true;
			}

			if( ActNum == 1 || NoPrevActLock )
			{
				// The last played index is reduced to its act number, and 0 means nothing has been
				// played, which makes act 1 Active. Example: last played in act 2 with act 2 open
				// makes act 2 Active and act 1 On.
				int lastplayindex = DataManager.Instance().m_MyLocalData.m_Data.LastPlayMissionIndex;
				int lastplayact = 0;
				if( lastplayindex != 0 )
				{
					lastplayact = ObjectManagerScript.GetMissionDetailIndexToActNum( lastplayindex );
				}


				if( lastplayact == ActNum || (lastplayact == 0 && ActNum == 1) )
				{
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "OFF" ).gameObject.SetActive( false );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "On" ).gameObject.SetActive( false );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "Active" ).gameObject.SetActive( true );
				}
				else
				{
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "OFF" ).gameObject.SetActive( false );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "On" ).gameObject.SetActive( true );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "Active" ).gameObject.SetActive( false );
					
				}

				
			}
			else
			{
				// Locked act: only the OFF child is shown.
				m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "OFF" ).gameObject.SetActive( true );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "On" ).gameObject.SetActive( false );
					m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[i].m_ActObj.transform.Find( "Active" ).gameObject.SetActive( false );
			}


		}

	}


	// --------------------------- WORLD -------------------------------------
	// -----------------------------------------------------------------------

	public void SetInfo( int WorldNum, int ActNum, int StageNum, int DifficultNum )
	{
		// Stores the full selection without refreshing the markers or the drag bounds; SetActNum
		// does both.
		m_Mission_WorldNum = WorldNum;
		m_Mission_ActNum = ActNum;
		m_Mission_MissionNum = StageNum;
		SetMissionDetailNum(DifficultNum);
	}

	public int GetMissionNum()
	{
		return m_Mission_MissionNum;
	}


	public int GetActNum()
	{
		return m_Mission_ActNum;
	}

	/// <summary>
	/// Makes an act current and refreshes every mission marker in it from saved data, then sets the
	/// act's star count and recolors its mission lines. ChangeStageMap, AutoChangeStageMap and
	/// ChangeWorld call it before showing the act, so the markers and drag bounds match it.
	/// </summary>
	public void SetActNum( int ActNum )
	{
		// Copy the act's drag bounds. An act outside 1 to 4 keeps the bounds left by the previous
		// call.
		if( ActNum == 1 )
			{
				m_CurrentActDragMapLimit_Width_Max = m_Act1MapMoveLimit_Width_Max;
				m_CurrentActDragMapLimit_Width_Min = m_Act1MapMoveLimit_Width_Min;
                m_CurrentActDragMapLimit_Height_Max = m_Act1MapMoveLimit_Height_Max;
				m_CurrentActDragMapLimit_Height_Min = m_Act1MapMoveLimit_Height_Min;
			}
			else if(ActNum == 2)
			{
				m_CurrentActDragMapLimit_Width_Max = m_Act2MapMoveLimit_Width_Max;
				m_CurrentActDragMapLimit_Width_Min = m_Act2MapMoveLimit_Width_Min;
                m_CurrentActDragMapLimit_Height_Max = m_Act2MapMoveLimit_Height_Max;
				m_CurrentActDragMapLimit_Height_Min = m_Act2MapMoveLimit_Height_Min;
			}
			else if(ActNum == 3)
			{
				m_CurrentActDragMapLimit_Width_Max = m_Act3MapMoveLimit_Width_Max;
				m_CurrentActDragMapLimit_Width_Min = m_Act3MapMoveLimit_Width_Min;
                m_CurrentActDragMapLimit_Height_Max = m_Act3MapMoveLimit_Height_Max;
				m_CurrentActDragMapLimit_Height_Min = m_Act3MapMoveLimit_Height_Min;
			}
			else if(ActNum == 4)
			{
				m_CurrentActDragMapLimit_Width_Max = m_Act4MapMoveLimit_Width_Max;
				m_CurrentActDragMapLimit_Width_Min = m_Act4MapMoveLimit_Width_Min;
                m_CurrentActDragMapLimit_Height_Max = m_Act4MapMoveLimit_Height_Max;
				m_CurrentActDragMapLimit_Height_Min = m_Act41MapMoveLimit_Height_Min;
			}


			m_Mission_ActNum = ActNum;


			// Last played mission detail index from local data; it is 0 when nothing has been
			// played.
			int lastplay = DataManager.Instance().m_MyLocalData.m_Data.LastPlayMissionIndex;
			int clearCount = 0;
			for (int i= 0; i < m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList.Length; i++)
			{
				int MissionNum = i + 1;

				// Base index for difficulty 1. A last played index equal to it or to either of the
				// next two values marks this mission as selected.
				int missiondetail = ObjectManagerScript.MakeMissionDetailIndex(m_Mission_WorldNum, ActNum, MissionNum, 1);

				if (lastplay == missiondetail || lastplay == missiondetail + 1 || lastplay == missiondetail + 2)
				{
					m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].transform.Find("Background/Selected").gameObject.SetActive(true);
					m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].transform.Find("Background/Selected/shield 03").gameObject.SetActive(true);
				}
				else
				{
					m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].transform.Find("Background/Selected").gameObject.SetActive(false);
				}
				// The marker is given its world, act and mission before its state is read below.
				m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].gameObject.GetComponent<UIWorldMap_MissionInfo>().SetInfo(m_Mission_WorldNum, ActNum, MissionNum);

				// The saved state for difficulty 1 decides how the marker looks below.
				MyMissionInfo.MissionProcessState LastState = DataManager.Instance().m_MyMissionInfo.GetType_MissionState_Mission(m_Mission_WorldNum, ActNum, MissionNum, 1);

				GameObject missionInfoObj = m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[i].gameObject;
				// Line backgrounds start hidden; they are turned on again further down, only for
				// Complete missions.
				if ( missionInfoObj.transform.FindChild("Lines").GetChildCount() > 0)
				{
					for (int j = 0; j < missionInfoObj.transform.FindChild("Lines").GetChildCount(); j++)
					{
						missionInfoObj.transform.FindChild("Lines").GetChild(j).transform.FindChild("Line_Bg").gameObject.SetActive(false);
					}
				}


				missionInfoObj.transform.FindChild("gold/GoldGetBox/GoldGetLabel").GetComponent<UILabel>().text = string.Empty;

				missionInfoObj.transform.Find("New_icon_label").gameObject.SetActive(false);
				// The marker's previous state is read before SetMissionState replaces it. The New
				// icon shows only when the alarm is set, the mission is not the first one, and the
				// state has just changed to Play_Enable.
				if( m_DataManager.m_MyMissionInfo.GetNewAlarm() )
				{
					MyMissionInfo.MissionProcessState CurrentState = missionInfoObj.GetComponent<UIWorldMap_MissionInfo>().GetMissionState();
					if (MissionNum != 1 && CurrentState != LastState && LastState == MyMissionInfo.MissionProcessState.Play_Enable)
					{
						missionInfoObj.transform.Find("New_icon_label").gameObject.SetActive(true);
					}
				}

				missionInfoObj.GetComponent<UIWorldMap_MissionInfo>().SetMissionState(LastState);

				missionInfoObj.transform.FindChild("ms_lock").gameObject.SetActive(false);

				missionInfoObj.transform.FindChild("gold/goldguage_normal").GetComponent<UISprite>().type = UISprite.Type.Filled;
				missionInfoObj.transform.FindChild("gold/goldguage_normal").GetComponent<UISprite>().invert = true;

				int easyGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, MissionNum, 1 );
				int normalGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, MissionNum, 2 );
				int hardGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, MissionNum, 3 );


				// Each mission adds its highest cleared difficulty to the star count: 3 for hard,
				// 2 for normal, 1 for easy, 0 for none.
				if( hardGrade > 0 )
					clearCount += 3;
				else if( normalGrade > 0 )
					clearCount += 2;
				else if( easyGrade > 0 )
					clearCount += 1;

				#region 임무 정보 표시

				// Gold missions hide the gauge and show the uncounted gold. While collection is
				// running, the gold is shown and the uncounted icon is hidden once any difficulty
				// has a score. Other missions hide gold entirely. The state branches below hide
				// gold again for every state except Complete.
				if( missionInfoObj.GetComponent<UIWorldMap_MissionInfo>().IsCollectGoldMission() == true )
				{
					missionInfoObj.transform.FindChild("gold/goldguage_normal").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("gold/gold_uncount").gameObject.SetActive(true);

					if( missionInfoObj.GetComponent<UIWorldMap_MissionInfo>().IsPlayingCollectGold() == true )
					{
						missionInfoObj.transform.FindChild( "gold/gold" ).gameObject.SetActive( true );
						if( hardGrade > 0 )
						{
							missionInfoObj.transform.FindChild("gold/gold_uncount").gameObject.SetActive(false);
						}
						else if( normalGrade > 0 )
						{
							missionInfoObj.transform.FindChild("gold/gold_uncount").gameObject.SetActive(false);
						}
						else if( easyGrade > 0 )
						{
							missionInfoObj.transform.FindChild("gold/gold_uncount").gameObject.SetActive(false);
						}

					}
				}
				else
				{
					missionInfoObj.transform.FindChild("gold").gameObject.SetActive(false);
				}

				missionInfoObj.transform.FindChild("Background/Select/shield 01").gameObject.SetActive(false);
				missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(false);

				missionInfoObj.transform.FindChild("Label_Name").GetComponent<UILabel>().text = MissionNum.ToString();

	
				// 클리어 / 도전가능 / 충전중 / 블럭
				if (LastState == MyMissionInfo.MissionProcessState.Play_Disable)
				{
					// Locked: hide the icon, the stars and the gold, and show the lock and the
					// Down background.
					missionInfoObj.transform.FindChild("Icon").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("ms_lock").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("gold").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Grade_Stars").gameObject.SetActive( false );
				}
				else if (LastState == MyMissionInfo.MissionProcessState.Play_Enable)
				{
					// Playable: show the icon and the stars. The star sprite follows the highest
					// cleared difficulty, from GradeStar_03 for hard down to GradeStar_00 for
					// none.
					missionInfoObj.transform.FindChild("Icon").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("ms_lock").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Grade_Stars").gameObject.SetActive( true );

					if( hardGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_03";
					else if( normalGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_02";
					else if( easyGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_01";
					else
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_00";


					missionInfoObj.transform.FindChild("Background/Select/shield 01").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("gold").gameObject.SetActive(false);
				}
				else if (LastState == MyMissionInfo.MissionProcessState.Play_Wait)
				{
					// Waiting: the icon is shown without stars, with the Down background on.
					missionInfoObj.transform.FindChild("Icon").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("ms_lock").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("gold").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Background/Select/shield 01").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("Grade_Stars").gameObject.SetActive( false );

				}
				else if (LastState == MyMissionInfo.MissionProcessState.Complete)
				{
					// Complete: the same star and background setup as for playable, and every line
					// background under Lines is shown. The gold set earlier is left as it is.
					missionInfoObj.transform.FindChild("Icon").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("ms_lock").gameObject.SetActive(false);
					missionInfoObj.transform.FindChild("Grade_Stars").gameObject.SetActive( true );

					if( hardGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_03";
					else if( normalGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_02";
					else if( easyGrade > 0 )
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_01";
					else
						missionInfoObj.transform.FindChild("Grade_Stars/icon_/2star").GetComponent<UISprite>().spriteName = "GradeStar_00";


					missionInfoObj.transform.FindChild("Background/Select/shield 01").gameObject.SetActive(true);
					missionInfoObj.transform.FindChild("Background/Select/Down").gameObject.SetActive(false);

					if( missionInfoObj.transform.FindChild("Lines").GetChildCount() > 0 )
					{
						for( int j = 0; j < missionInfoObj.transform.FindChild("Lines").GetChildCount(); j++ )
						{
							missionInfoObj.transform.FindChild("Lines").GetChild(j).transform.FindChild("Line_Bg").gameObject.SetActive(true);
						}
					}

				}

				#endregion

			}
			// Writes the cleared stars over the maximum, which is three per mission. Example: 10
			// missions with 3 hard, 2 normal-only and 1 easy-only clears give 9 + 4 + 1 = 14,
			// shown as 14/30.
			m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj.transform.FindChild("title_Line/title/StarCount/Label_number").GetComponent<UILabel>().text = clearCount.ToString() + "/" + (m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList.Length * 3).ToString();

			// With no last played mission, the first marker is highlighted, so the act needs at
			// least one mission.
			if (lastplay == 0)
            {
				m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[0].transform.Find("Background/Selected").gameObject.SetActive(true);
				m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[0].transform.Find("Background/Selected/shield 03").gameObject.SetActive(true);
			}
			GameObject missionContainObj = m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[ActNum - 1].m_WholeMissionContainObj;
			// The default GetComponentsInChildren call skips inactive objects, so only active
			// MyMissionLine components under the act map are recolored, after all markers have
			// been updated.
			MyMissionLine[] Lines = missionContainObj.GetComponentsInChildren<MyMissionLine>();
			foreach(MyMissionLine line in Lines)
            {
				line.SetMissionLineColor();
            }
	}

	public void SetMissionNum( int MissionNum )
	{
		m_Mission_MissionNum = MissionNum;
	}

	public void SetMissionDetailNum( int DifficultyNum )
	{
		 m_Mission_MissionDetailNum = DifficultyNum;
	}

	public int GetMissionDetailDifficultyNum()
	{
		return m_Mission_MissionDetailNum;
	}

	/// <summary>
	/// Packs the stored selection as world * 1000000 + act * 1000 + mission * 10 + difficulty.
	/// Example: world 1, act 2, mission 5, difficulty 3 gives 1000000 + 2000 + 50 + 3 = 1002053.
	/// The fields stay separate only while act is below 1000, mission below 100 and difficulty
	/// below 10.
	/// </summary>
	public int GetMissionDetailIndex()
	{
		int MissionDetailIndex = 0;

		MissionDetailIndex += m_Mission_WorldNum * 1000000;
		MissionDetailIndex += m_Mission_ActNum * 1000;
		MissionDetailIndex += m_Mission_MissionNum * 10;
		MissionDetailIndex += m_Mission_MissionDetailNum;
		return MissionDetailIndex;
	}

	/// <summary>
	/// Asks the server processor to check a dungeon start for the stored dungeon detail index.
	/// </summary>
	public void DungeonGameStartCheck()
	{
		CSDataProcessor.Instance().RequestDungeonGameStartCheck(DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex);
	}

	/// <summary>
	/// Shows the wait popup, starts a five-second timer that clears the wait-for-start flag, then
	/// sends the start check for the packed selection. Nothing here stops the timer, so the flag is
	/// cleared after five seconds unless something stops GameStartCheck_Cont by name.
	/// </summary>
	public void GameStartCheck()
	{
		m_PopupManger.Open_WaitLoading(2);
		StartCoroutine("GameStartCheck_Cont");
		CSDataProcessor.Instance().RequestMissionGameStartCheck(GetMissionDetailIndex());
	}

	IEnumerator GameStartCheck_Cont()
	{
		yield return new WaitForSeconds(5.0f);
		DataManager.Instance().m_MyGameInfo.SetWaitMissionStart( false );
	}

	/// <summary>
	/// Rebuilds the map when the view returns to it, according to the current game mode. It then
	/// checks, in order, tutorials, a deferred in-game tutorial, the review popup, the newbie
	/// package popup and an automatic restart.
	/// </summary>
	public void ChangeWorld()
	{


		// Start from a blank map: every world, every act container, every mission map and the
		// stage detail are hidden.
		for (int i = 0; i < m_WorldMapInfoList.Length; i++)
		{
			m_WorldMapInfoList[i].m_WorldObj.SetActive(false);
			m_WorldMapInfoList[i].m_WholeActContainObj.SetActive(false);

			for (int j = 0; j < m_WorldMapInfoList[i].m_ActInfoList.Length; j++)
			{
				if (m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj != null)
				{
					m_WorldMapInfoList[i].m_ActInfoList[j].m_WholeMissionContainObj.SetActive(false);
				}

			}
		}

		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

		m_MissionDetailObject.SetActive(false);

		// Mission mode: reset position and zoom, refresh the act and show its mission map. A win
		// and a loss do the same, except that a loss also reopens the inner mission panel and
		// reselects the stage just played at its stored difficulty.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
		{
			ResetMap(CommonDefine.EGameMode.GAME_MODE_MISSION);

			if( DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() )
			{
				//성공 했을 때는 액트 선택창에 가있는다.

				SetActNum(GetActNum());

				m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.SetActive(true);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StopGetCollectGoldAnim(GetActNum());

				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
			}
			else
			{
				SetActNum(GetActNum());

				m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.SetActive(true);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StopGetCollectGoldAnim(GetActNum());

				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(true);

				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
			
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.gameObject.SetActive( true );

				m_WorldMapInfoList[GetWorldNum()- 1].m_ActInfoList[GetActNum() - 1].m_MissionInfoList[GetMissionNum() - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(GetMissionDetailDifficultyNum(), true);
			}

		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// Defence: a win shows the title line. A loss reopens the inner panel with the
			// selection that panel already holds, split into its four numbers.
			if( DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() )
			{
				m_DefenceMap.transform.FindChild("title_Line").gameObject.SetActive(true);
			}
			else
			{
				int MissionDetailIndex = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectMissionDetailIndex();
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.gameObject.SetActive(true);

				int NewWorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(MissionDetailIndex);
				int NewActNum = ObjectManagerScript.GetMissionDetailIndexToActNum(MissionDetailIndex);
				int NewMissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(MissionDetailIndex);

				int NewDifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(MissionDetailIndex);
				
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SetInnerDefenceInfo(NewWorldNum, NewActNum, NewMissionNum, NewDifficultyNum, true);
			}
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			// Host mode resets its container and refreshes the labels of the current host.
			ResetMap(CommonDefine.EGameMode.GAME_MODE_DUNGEON);

			RefreshHostClearInfo();
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			// Survival: reset, then rebuild the light list in place from the unlocked rounds. A
			// running light loop reads this field on every step, so it picks up the rebuilt list.
			ResetMap(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.SetActive(true);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetEnableBottomMenuList(true);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().UI_AD.SetActive(false);

			m_Survival.m_SurvivalLoadLightList.Clear();
			int len = m_Survival.m_SurvivalInfoList.Length;
			for( int i = 0; i < len; ++i )
			{
				m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().SetRound();

				if( m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetUnLockRound() )
				{
					
					if( m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid() != null )
					{
						for( int j = 0; j <  m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid().transform.childCount; ++j )
						{
							m_Survival.m_SurvivalLoadLightList.Add(m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid().transform.GetChild( j ).gameObject );
						}
					}
				}
			}

			
		}
		else
		{
			// Any other mode returns to the world lobby: the act container, account info, event
			// banners, close button and ad state.
			m_WorldMapInfoList[m_Mission_WorldNum - 1].m_WholeActContainObj.SetActive(true);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_AccountInfo.SetActive(true);

			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetIsMainRobby(true);
			ObjectManagerScript.EventManagerScript.SetVisibleEvent();
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().SetCloseButtonState(false);

			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetPackageButton(false);
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().RefreshAccountInfo();
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().SetADEnableByIsReadyAD();

		}


		// Selection after the result; the checks below compare it with fixed act, mission and
		// difficulty numbers.
		int ActNum = GetActNum();
		int MissionNum = GetMissionNum();
		int Diff = GetMissionDetailDifficultyNum();

		bool IsTutorialPlay = false;

        // These branches form a single else-if chain. Only the first branch whose outer condition
        // holds is entered, even if its tutorial was already seen and nothing starts. For act 1,
        // mission 1, difficulty 1, the gun level tutorial starts when the first gun's level is
        // below 10, at step 1 after a win and step 0 after a loss.
        if( ActNum == 1 && MissionNum == 1 && Diff == 1 && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
        {
            MyWeaponList.MYWeaponInfo _myWeaponInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo( DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 0 );
            if( _myWeaponInfo != null )
            {
                if( _myWeaponInfo.GetWeaponLv() < 10 && GameObject.Find( "Game" ).GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EGunLevelUp ) == false )
                {

                    if( DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() )
                    {
                    //성공
                        GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EGunLevelUp, 1 );
                         
                    }
                    else
                    {
                        GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EGunLevelUp, 0 );

                    }
                    IsTutorialPlay = true;
                }
            }
				
        }
        else if( ActNum == 1 && MissionNum == 2 && Diff == 1 && DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
        {
				if( GameObject.Find( "Game" ).GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EGoldCollect ) == false )
				{
					GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EGoldCollect, 0 );
					IsTutorialPlay = true;
				}
			
        }
        else if( ActNum == 1 && MissionNum == 10 && Diff == 1 && DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
        {
            if( GameObject.Find( "Game" ).GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EGunCompose ) == false )
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EGunCompose, 0 );
                IsTutorialPlay = true;
            }
        }
        else if( ActNum == 1 && MissionNum == 4 && Diff == 1 && DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
        {
            // Act 1, mission 4: the defence tutorial starts only when the player has no character
            // of type 1.
            MyCharacterList.CharacterInfo CharacterInfo = DataManager.Instance().m_MyCharacterList.GetCharacterInfoByCharacterType(1);
            if( CharacterInfo == null )
            {
                if( GameObject.Find( "Game" ).GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EDefense ) == false )
                {
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EDefense, 0 );
                    IsTutorialPlay = true;
                }
            }
        }
        else if( ActNum == 2 && MissionNum == 1 && Diff == 1 && DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
        {
            if( GameObject.Find( "Game" ).GetComponent<NewTutorialManager>().CheckTutorial( NewTutorialManager.TutorialType.EEquipCompose ) == false )
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial( NewTutorialManager.TutorialType.EEquipCompose, 0 );
                IsTutorialPlay = true;
            }
        }

		else if (ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.m_AfterIngameTutorial == false)
		{
			// Reached only when no earlier branch matched. The loading handler's deferred tutorial
			// reports whether it showed something.
			IsTutorialPlay = ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.AfterIngameTutorial();
		}

		else if (DataManager.Instance().m_MyUserInfo.IsWriteReview() == false && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION && DataManager.Instance().m_MyLocalData.GetWritheReviewState() < 2)
		{
			// Review popup, for users who have not written a review, in mission mode, while the
			// stored review state is below 2. After 1-2 on difficulty 1 it opens form 0 unless the
			// state is 1; after 1-5 it opens form 1.
			if (ActNum == 1 && MissionNum == 2 && Diff == 1)
			{
				if (DataManager.Instance().m_MyLocalData.GetWritheReviewState() != 1)
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_ReviewWrite(0);
					IsTutorialPlay = true;
				}
			}
			if (ActNum == 1 && MissionNum == 5 && Diff == 1)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_ReviewWrite(1);
				IsTutorialPlay = true;
			}
		}

        // Separate from the chain above. After 1-5 on difficulty 1, if package 14008 has not been
        // bought and the first newbie package flag is 0, the package popup opens. The flag is then
        // saved to local data, so the popup does not open a second time.
        if (ActNum == 1 && MissionNum == 5 && Diff == 1 && DataManager.Instance().m_MyUserInfo.GetIsPackageBuy(14008) == false && DataManager.Instance().m_MyLocalData.m_Data.FirstNewbiePackage == 0)
        {
		    ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Package(1);
            DataManager.Instance().m_MyLocalData.m_Data.FirstNewbiePackage = 1;
		    DataManager.Instance().m_MyLocalData.Write();
            DataManager.Instance().m_MyUserInfo.SetIsOpenPackagePopup(true);
            IsTutorialPlay = true;
        }

        // Only when no popup or tutorial has started and the guide popup is not showing, a mission
        // restart reopens the inner panel, reselects the last stage and starts it.
        if ( IsTutorialPlay == false )
		{
			if (!(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Guide01 != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Guide01.activeSelf == true))
			{
				if (DataManager.Instance().m_MyGameInfo.m_IsRestart == true && DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.gameObject.activeSelf == false)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.gameObject.SetActive(true);

					m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_MissionInfoList[GetMissionNum() - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(GetMissionDetailDifficultyNum(), true);
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.On_Start();
				}
			}
		}



		// After a win on 1-4, 1-7 or 1-9 at difficulty 1, the adventure alarm flag is set once and
		// saved.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
		{
			if ((ActNum == 1 && MissionNum == 4 && Diff == 1) || (ActNum == 1 && MissionNum == 7 && Diff == 1) || (ActNum == 1 && MissionNum == 9 && Diff == 1))
			{
				if (DataManager.Instance().m_MyGameResultManager.GetMissionSuccess() && DataManager.Instance().m_MyLocalData.m_Data.AdventureAlram == 0)
				{
					DataManager.Instance().m_MyLocalData.m_Data.AdventureAlram = 1;
					DataManager.Instance().m_MyLocalData.Write();
				}

			}
		}
	}
	/// <summary>
	/// Splits a mission index into world, act and mission numbers and tells that marker to update
	/// its gold collection time. All three numbers must be 1-based and within range.
	/// </summary>
	public void UodateCollectGoldTime(int MissionIndex)
	{
		int WorldNum = ObjectManagerScript.GetMissionIndexToWorldNum(MissionIndex);
		int ActNum = ObjectManagerScript.GetMissionIndexToActNum(MissionIndex);
		int MissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(MissionIndex);

		m_WorldMapInfoList[WorldNum - 1].m_ActInfoList[ActNum - 1].m_MissionInfoList[MissionNum - 1].GetComponent<UIWorldMap_MissionInfo>().UpdateCollectGoldTime();
	}

	/// <summary>
	/// Selects a dungeon as mission DungeonNum of world 1, act 1, and fills each detail entry with
	/// the state text and score for difficulty i + 1.
	/// </summary>
	public void SetDungeonNum( int DungeonNum )
	{
		m_Mission_WorldNum = 1;
		m_Mission_ActNum = 1;
		m_Mission_MissionNum = DungeonNum;

		int Num = m_MissionDetailObjList.Length;

		for( int i = 0; i < Num; ++i )
		{
			int DifficultyNum = i + 1;

			m_MissionDetailObjList[i].transform.FindChild("Process").GetComponent<UILabel>().text = DataManager.Instance().m_MyMissionInfo.GetString_MissionState_Mission( m_Mission_WorldNum, m_Mission_ActNum, DungeonNum, DifficultyNum );
			m_MissionDetailObjList[i].transform.FindChild("Score").GetComponent<UILabel>().text = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( m_Mission_WorldNum, m_Mission_ActNum, DungeonNum, DifficultyNum ).ToString();
		}
	}

	/// <summary>
	/// Hides any open mission map of the current world, then opens the detail for the dungeon as
	/// world 1, act 1, the stored mission and difficulty 1, with the three scores and the remaining
	/// time.
	/// </summary>
	public void ChangeDungeonMap( double remainTime )
	{
		//현재 맵 꺼버리기
		for( int i = 0; i < m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList.Length; i++ )
		{
			if( m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[i].m_WholeMissionContainObj != null )
			{
				if( m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[i].m_WholeMissionContainObj.gameObject.activeSelf == true )
				{
					m_WorldMapInfoList[m_Mission_WorldNum - 1].m_ActInfoList[i].m_WholeMissionContainObj.SetActive(false);
				}
			}
		}
		m_MissionDetailObject.SetActive(true);

		int missionDetailIndex = ObjectManagerScript.MakeMissionIndex(1, 1, m_Mission_MissionNum);

		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerMissionInfo(missionDetailIndex, 1, true);

		int easyGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 1, m_Mission_MissionNum, 1 );
		int normalGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 1, m_Mission_MissionNum, 2 );
		int hardGrade = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore( 1, 1, m_Mission_MissionNum, 3 );
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetGameDifficultScore( easyGrade, normalGrade, hardGrade );

		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetDungeonRemainTime( remainTime );


	}



	public bool GetIsMainRobby()
	{
		return m_IsMainRobby;
	}

	public void SetIsMainRobby(bool b)
	{
		m_IsMainRobby = b;
	}

	/// <summary>
	/// Goes back from act page 1 to page 0; at page 0 nothing changes. The current page's Act_Set
	/// object is hidden before the index changes, and the new page's object is shown after.
	/// </summary>
	void On_PrevWorldMap()
	{
		if( m_CurrentSelectActPageNum == 0 )
		{
			return;
		}

		int WorldNum = GetWorldNum();
		m_WorldMapInfoList[WorldNum - 1].m_WholeActContainObj.transform.FindChild("Act_Set0" + (m_CurrentSelectActPageNum + 1)).gameObject.SetActive(false);
		m_CurrentSelectActPageNum--;
		m_WorldMapInfoList[WorldNum - 1].m_WholeActContainObj.transform.FindChild("Act_Set0" + (m_CurrentSelectActPageNum + 1)).gameObject.SetActive(true);
	}

	/// <summary>
	/// Moves forward to page 1 only, so the names used are Act_Set01 and Act_Set02.
	/// </summary>
	void On_NextWorldMap()
	{
		if( m_CurrentSelectActPageNum == 1 )
		{
			return;
		}

		int WorldNum = GetWorldNum();
		m_WorldMapInfoList[WorldNum - 1].m_WholeActContainObj.transform.FindChild("Act_Set0" + (m_CurrentSelectActPageNum + 1)).gameObject.SetActive(false);
		m_CurrentSelectActPageNum++;
		m_WorldMapInfoList[WorldNum - 1].m_WholeActContainObj.transform.FindChild("Act_Set0" + (m_CurrentSelectActPageNum + 1)).gameObject.SetActive(true);
	}



	/// <summary>
	/// Puts every mission map of the first world back at local zero; other worlds are not changed.
	/// </summary>
	public void InitMissionMapPosition()
	{
		for( int i = 0; i < m_WorldMapInfoList[0].m_ActInfoList.Length; i++ )
		{
			if( m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj != null )
			{
				m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj.transform.localPosition = Vector3.zero;
			}

		}
	}

	/// <summary>
	/// Returns the first active mission map of the first world, or null when none is active.
	/// </summary>
	GameObject GetCurrentMissionMap()
	{
		for( int i = 0; i < m_WorldMapInfoList[0].m_ActInfoList.Length; i++ )
		{
			if( m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj != null )
			{
				if( m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj.activeSelf == true )
				{
					return m_WorldMapInfoList[0].m_ActInfoList[i].m_WholeMissionContainObj;
				}
			}
		}
		return null;
	}

	public void SetActArrow( bool b )
	{
		transform.FindChild( "Act_Arrow" ).gameObject.SetActive( b );
	}

	/// <summary>
	/// Shows a basic popup with two localized texts.
	/// </summary>
	public void On_LockAct()
	{

		m_PopupManger.Open_PopupBasic01( LocalizationTable.GetLocalizationText( 2018, 0 ), LocalizationTable.GetLocalizationText( 25240, 0 ) );
	}

	/// <summary>
	/// Starts a background press only in the inner mission view and only while no center move is
	/// running, so a press during a move is ignored.
	/// </summary>
	void On_PressBG()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		return;


		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.activeSelf == true )
		{
			if( m_IsMovingMap == false )
			{

				m_IsPressBG = true;
			}

		}
	}

	/// <summary>
	/// Ends a press. A press that never dragged calls the main close handler, while a drag just
	/// ends. Position and zoom are left as they are.
	/// </summary>
	void On_ReleaseBG()
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		return;

		if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission.activeSelf == true )
		{
			if( m_IsMovingMap == false )
			{
				m_IsPressBG = false;
				m_PressTime = 0;
                m_TouchStartTime = 0;



				if( m_BGPressMode != E_BGPressMode.DRAG_MODE )//원래 위치로
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OnCloseButton();
				}
					



				m_BGPressMode = E_BGPressMode.NONE;

			}

		}
	}

	/// <summary>
	/// Splits the index into its four numbers and opens the defence detail with both trailing flags
	/// true.
	/// </summary>
	public void AutoOpenGameStartPopup_Defence(int MissionDetailIndex)
	{
		int AutoWorldNum = ObjectManagerScript.GetMissionDetailIndexToWorldNum(MissionDetailIndex);
		int AutoActNum = ObjectManagerScript.GetMissionDetailIndexToActNum(MissionDetailIndex);
		int AutoMissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(MissionDetailIndex);
		int AutoDifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(MissionDetailIndex);

		m_MissionDetailObject.gameObject.SetActive(true);
		m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetInnerDefenceInfo(AutoWorldNum, AutoActNum, AutoMissionNum, AutoDifficultyNum, true, true);
	}

	/// <summary>
	/// In the current world and act, picks the marker for the index's mission and lets it
	/// auto-select the index's difficulty.
	/// </summary>
	public void AutoOpenGameStartPopup(int MissionDetailIndex)
	{
		int AutoMissionNum = ObjectManagerScript.GetMissionDetailIndexToMissionNum(MissionDetailIndex);
		int AutoDifficultyNum = ObjectManagerScript.GetMissionDetailIndexToDifficultyNum(MissionDetailIndex);


		m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_MissionInfoList[AutoMissionNum - 1].GetComponent<UIWorldMap_MissionInfo>().AutoSelectStage(AutoDifficultyNum, false);
	}

	/// <summary>
	/// The host number is the dungeon index minus 100100, and the difficulty is the detail index
	/// minus ten times the dungeon index. Example: dungeon 100102 with detail 1001023 gives host 2
	/// and difficulty 3, which selects marker element 1.
	/// </summary>
	public void AutoOpenGameStartPopup_Host()
	{
		int HostIndex = DataManager.Instance().m_MyGameInfo.m_DungeonIndex - 100100;
		int Difficult = DataManager.Instance().m_MyGameInfo.m_DungeonDetailIndex - DataManager.Instance().m_MyGameInfo.m_DungeonIndex * 10;
		m_Host.m_HostInfoList[HostIndex - 1].GetComponent<UIWorldMap_HostInfo>().AutoSelectStage( HostIndex, Difficult  );

	}

	/// <summary>
	/// Uses the round the inner panel holds, which must be 1-based.
	/// </summary>
	public void AutoOpenGameStartPopup_Survival()
	{
		int Round = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetSelectSurvivalRound();

		m_Survival.m_SurvivalInfoList[Round - 1].GetComponent<UIWorldMap_SurvivalInfo>().AutoSelectStage(Round);
	}

	/// <summary>
	/// Clears the lock markers, returns the mode's container to local zero with its title shown,
	/// resets the camera size to 1.0 and clears all press, move and zoom state. Mission mode also
	/// puts the title back at its fixed position. For any other mode, only the lock markers are
	/// handled.
	/// </summary>
	public void ResetMap( CommonDefine.EGameMode Mode = CommonDefine.EGameMode.GAME_MODE_MISSION )
	{
		InvisibleLockOn( Mode );
		if( Mode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition = Vector3.zero;
			m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.FindChild("title_Line").gameObject.SetActive(true);
			m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.FindChild("title_Line/title").localPosition = new Vector3(-362.5418f, 0, 0);
			m_MapCamera.orthographicSize = 1.0f;
			m_MapCameraZoom = false;
			m_MapCameraZoomStat = false;
			m_IsPressBG = false;
			m_PressTime = 0;
			m_MapMoveElapsedTime = 0.0f;
			m_IsMovingMap = false;
			m_BGPressMode = E_BGPressMode.NONE;
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			m_Survival.m_WholeSurvivalContaiObj.transform.localPosition = Vector3.zero;
			m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);
			m_MapCamera.orthographicSize = 1.0f;
			m_MapCameraZoom = false;
			m_MapCameraZoomStat = false;
			m_IsPressBG = false;
			m_PressTime = 0;
			m_MapMoveElapsedTime = 0.0f;
			m_IsMovingMap = false;
			m_BGPressMode = E_BGPressMode.NONE;
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{
			m_Host.m_WholeHostContaiObj.transform.localPosition = Vector3.zero;
			m_Host.m_WholeHostContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);
			m_MapCamera.orthographicSize = 1.0f;
			m_MapCameraZoom = false;
			m_MapCameraZoomStat = false;
			m_IsPressBG = false;
			m_PressTime = 0;
			m_MapMoveElapsedTime = 0.0f;
			m_IsMovingMap = false;
			m_BGPressMode = E_BGPressMode.NONE;
		}
		
	}

	void On_ClickBG()
	{

	}

	/// <summary>
	/// Hides the LockOn child on every marker in the mode's list: the current act's missions, the
	/// survival rounds or the hosts.
	/// </summary>
	public void InvisibleLockOn( CommonDefine.EGameMode Mode = CommonDefine.EGameMode.GAME_MODE_MISSION )
	{
		if( Mode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			for( int i = 0; i < m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_MissionInfoList.Length; i++ )
			{
				m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_MissionInfoList[i].transform.FindChild("LockOn").gameObject.SetActive(false);
			}
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			for( int i = 0; i < m_Survival.m_SurvivalInfoList.Length; i++ )
			{
				m_Survival.m_SurvivalInfoList[i].transform.FindChild("LockOn").gameObject.SetActive(false);
			}
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{
			for( int i = 0; i < m_Host.m_HostInfoList.Length; i++ )
			{
				m_Host.m_HostInfoList[i].transform.FindChild("LockOn").gameObject.SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Shows LockOn on one marker, with either Active or UnActive inside it. UnActive is used for
	/// missions that are locked or waiting, for locked survival rounds, and for hosts other than
	/// today's, where today's host is the today index minus 100100.
	/// </summary>
	public void VisibleLockOn(GameObject Obj, CommonDefine.EGameMode Mode = CommonDefine.EGameMode.GAME_MODE_MISSION )
	{
		
		if( Mode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			Obj.transform.FindChild("LockOn").gameObject.SetActive(true);

			if( Obj.GetComponent<UIWorldMap_MissionInfo>().GetMissionState() == MyMissionInfo.MissionProcessState.Play_Disable || Obj.GetComponent<UIWorldMap_MissionInfo>().GetMissionState() == MyMissionInfo.MissionProcessState.Play_Wait )
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(false);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(true);
			}
			else
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(true);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(false);
			}
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			Obj.transform.FindChild("LockOn").gameObject.SetActive(true);

			if( Obj.GetComponent<UIWorldMap_SurvivalInfo>().GetUnLockRound() == false )
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(false);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(true);
			}
			else
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(true);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(false);
			}
		}
		else if( Mode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{
			int TodayDungeonIndex = DataManager.Instance().m_MyGameInfo.m_DungeonTodayIndex;
			int TodayDungeonNum = TodayDungeonIndex - 100100;

			Obj.transform.FindChild("LockOn").gameObject.SetActive(true);
			if(Obj.GetComponent<UIWorldMap_HostInfo>().m_HostNum != TodayDungeonNum)
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(false);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(true);
			}
			else
			{
				Obj.transform.FindChild("LockOn/Active").gameObject.SetActive(true);
				Obj.transform.FindChild("LockOn/UnActive").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Arms a move that shifts the container so the chosen marker comes to its center, starts the
	/// zoom and puts the lock marker on the target. All lock markers are cleared first, so only the
	/// target shows one.
	/// </summary>
	public void CurrentSelectMssionGoToCenter(GameObject TargetObj, CommonDefine.EGameMode Mode = CommonDefine.EGameMode.GAME_MODE_MISSION)
	{
		InvisibleLockOn(Mode);
		if (Mode == CommonDefine.EGameMode.GAME_MODE_MISSION)
		{
			// The target is parented to the container for a moment so that its localPosition is
			// measured in container space; setting parent this way keeps its world position.
			// Negating x and y gives the container position that cancels the marker's offset, and
			// z is kept. Example: a marker at (0.4, -0.2, 0) with the container at zero gives the
			// target (-0.4, 0.2, 0), a distance of about 0.447. The original parent is restored
			// before the move starts.
			Transform OriginTargetParent = TargetObj.transform.parent;

			TargetObj.transform.parent = m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform;




			Vector3 MoveVector = TargetObj.transform.localPosition;
			MoveVector.x = MoveVector.x * (-1.0f);
			MoveVector.y = MoveVector.y * (-1.0f);

			m_MoveVector = MoveVector;

			m_MoveDir = (m_MoveVector - m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition).normalized;
			m_MoveDist = Vector3.Distance(m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition, m_MoveVector);



			TargetObj.transform.parent = OriginTargetParent;
			m_IsMovingMap = true;

			m_MapCameraZoomStat = true;
		}
		else if (Mode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			// Survival and host maps hide their title line during the move; in mission mode the
			// title is left for ResetMap to handle.
			m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line").gameObject.SetActive(false);

			Transform OriginTargetParent = TargetObj.transform.parent;

			TargetObj.transform.parent = m_Survival.m_WholeSurvivalContaiObj.transform;
			Vector3 MoveVector = TargetObj.transform.localPosition;
			MoveVector.x = MoveVector.x * (-1.0f);
			MoveVector.y = MoveVector.y * (-1.0f);

			m_MoveVector = MoveVector;

			m_MoveDir = (m_MoveVector - m_Survival.m_WholeSurvivalContaiObj.transform.localPosition).normalized;
			m_MoveDist = Vector3.Distance(m_Survival.m_WholeSurvivalContaiObj.transform.localPosition, m_MoveVector);


			TargetObj.transform.parent = OriginTargetParent;
			m_IsMovingMap = true;

			m_MapCameraZoomStat = true;
		}
		else if (Mode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			m_Host.m_WholeHostContaiObj.transform.FindChild("title_Line").gameObject.SetActive(false);

			Transform OriginTargetParent = TargetObj.transform.parent;

			TargetObj.transform.parent = m_Host.m_WholeHostContaiObj.transform;

			Vector3 MoveVector = TargetObj.transform.localPosition;
			MoveVector.x = MoveVector.x * (-1.0f);
			MoveVector.y = MoveVector.y * (-1.0f);

			m_MoveVector = MoveVector;

			m_MoveDir = (m_MoveVector - m_Host.m_WholeHostContaiObj.transform.localPosition).normalized;
			m_MoveDist = Vector3.Distance(m_Host.m_WholeHostContaiObj.transform.localPosition, m_MoveVector);
			
			

			TargetObj.transform.parent = OriginTargetParent;
			m_IsMovingMap = true;

			m_MapCameraZoomStat = true;
		}


		VisibleLockOn(TargetObj, Mode);
	}

	public bool GetIsMovingMap()
	{
		return m_IsMovingMap;
	}

	/// <summary>
	/// Drags the current mode's container with the first touch. The offset between the previous and
	/// new ray origins is added to the container's local x and y, the result is clamped, and the
	/// stored ray is replaced. Example: a previous origin x of 0.2 and a new one of 0.5 give
	/// WidthDif -0.3, so x grows by 0.3; a result of 1.1 in act 1 is clamped to 1.0.
	/// </summary>
	void DragInTouch()
	{
		Touch t = Input.touches[0];

		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			Ray newRay = m_MapCamera.ScreenPointToRay(t.position);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			// The bounds come from SetActNum, so it must have run for the current act. Before its
			// first call all bounds are 0, and the map stays at 0.
			if( m_CurrentActDragMapLimit_Width_Max <= MovingVector.x )
			{
				MovingVector.x = m_CurrentActDragMapLimit_Width_Max;
			}
			else if( m_CurrentActDragMapLimit_Width_Min >= MovingVector.x )
			{
				MovingVector.x = m_CurrentActDragMapLimit_Width_Min;
			}


			if( m_CurrentActDragMapLimit_Height_Max <= MovingVector.y )
			{
				MovingVector.y = m_CurrentActDragMapLimit_Height_Max;
			}
			else if( m_CurrentActDragMapLimit_Height_Min >= MovingVector.y )
			{
				MovingVector.y = m_CurrentActDragMapLimit_Height_Min;
			}

			m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(t.position);
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			Ray newRay = m_MapCamera.ScreenPointToRay(t.position);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_Survival.m_WholeSurvivalContaiObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			// Survival uses fixed bounds: x from -1.21 to 1.23, y from -0.3 to 0.49.
			if( 1.23f <= MovingVector.x )
			{
				MovingVector.x = 1.23f;
			}
			else if( -1.21f >= MovingVector.x )
			{
				MovingVector.x = -1.21f;
			}


			if( 0.49f <= MovingVector.y )
			{
				MovingVector.y = 0.49f;
			}
			else if( -0.3f >= MovingVector.y )
			{
				MovingVector.y = -0.3f;
			}

			m_Survival.m_WholeSurvivalContaiObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(t.position);
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{

			Ray newRay = m_MapCamera.ScreenPointToRay(t.position);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_Host.m_WholeHostContaiObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			// Host bounds: x from -1.14 to 1.046, y from -0.29 to 0.39.
			if( 1.046f <= MovingVector.x )
			{
				MovingVector.x = 1.046f;
			}
			else if( -1.14f >= MovingVector.x )
			{
				MovingVector.x = -1.14f;
			}


			if( 0.39f <= MovingVector.y )
			{
				MovingVector.y = 0.39f;
			}
			else if( -0.29f >= MovingVector.y )
			{
				MovingVector.y = -0.29f;
			}

			m_Host.m_WholeHostContaiObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(t.position);
		}
		
	}

	/// <summary>
	/// Same as DragInTouch, but with the mouse position; each mode uses the same bounds.
	/// </summary>
	void DragInPC()
	{
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION )
		{
			Ray newRay = m_MapCamera.ScreenPointToRay(Input.mousePosition);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			if( m_CurrentActDragMapLimit_Width_Max <= MovingVector.x )
			{
				MovingVector.x = m_CurrentActDragMapLimit_Width_Max;
			}
			else if( m_CurrentActDragMapLimit_Width_Min >= MovingVector.x )
			{
				MovingVector.x = m_CurrentActDragMapLimit_Width_Min;
			}


			if( m_CurrentActDragMapLimit_Height_Max <= MovingVector.y )
			{
				MovingVector.y = m_CurrentActDragMapLimit_Height_Max;
			}
			else if( m_CurrentActDragMapLimit_Height_Min >= MovingVector.y )
			{
				MovingVector.y = m_CurrentActDragMapLimit_Height_Min;
			}

			m_WorldMapInfoList[GetWorldNum() - 1].m_ActInfoList[GetActNum() - 1].m_WholeMissionContainObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(Input.mousePosition);
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL )
		{
			Ray newRay = m_MapCamera.ScreenPointToRay(Input.mousePosition);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_Survival.m_WholeSurvivalContaiObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			if( 1.23f <= MovingVector.x )
			{
				MovingVector.x = 1.23f;
			}
			else if( -1.21f >= MovingVector.x )
			{
				MovingVector.x = -1.21f;
			}


			if( 0.49f <= MovingVector.y )
			{
				MovingVector.y = 0.49f;
			}
			else if( -0.3f >= MovingVector.y )
			{
				MovingVector.y = -0.3f;
			}

			m_Survival.m_WholeSurvivalContaiObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(Input.mousePosition);
		}
		else if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON )
		{

			Ray newRay = m_MapCamera.ScreenPointToRay(Input.mousePosition);
			float WidthDif = ray.origin.x - newRay.origin.x;
			float HeightDif = ray.origin.y - newRay.origin.y;

			Vector3 MovingVector = m_Host.m_WholeHostContaiObj.transform.localPosition;
			MovingVector.x -= WidthDif;
			MovingVector.y -= HeightDif;

			if( 1.046f <= MovingVector.x )
			{
				MovingVector.x = 1.046f;
			}
			else if( -1.14f >= MovingVector.x )
			{
				MovingVector.x = -1.14f;
			}


			if( 0.39f <= MovingVector.y )
			{
				MovingVector.y = 0.39f;
			}
			else if( -0.29f >= MovingVector.y )
			{
				MovingVector.y = -0.29f;
			}

			m_Host.m_WholeHostContaiObj.transform.localPosition = MovingVector;


			ray = m_MapCamera.ScreenPointToRay(Input.mousePosition);
		}
	}

	/// <summary>
	/// Updates today's host label: Label_Today while m_DungeonPay is false, Label_Com once it is
	/// true. The host number is the dungeon index minus 100100.
	/// </summary>
	public void RefreshHostClearInfo()
	{
		int TodayDungeonIndex = DataManager.Instance().m_MyGameInfo.m_DungeonIndex;
		int TodayDungeonNum = TodayDungeonIndex - 100100;
		if(!DataManager.Instance().m_MyGameInfo.m_DungeonPay)
		{
			m_Host.m_HostInfoList[TodayDungeonNum- 1].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Today").gameObject.SetActive(true);
			m_Host.m_HostInfoList[TodayDungeonNum - 1].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Com").gameObject.SetActive(false);
		}
		else
		{
			m_Host.m_HostInfoList[TodayDungeonNum- 1].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Today").gameObject.SetActive(false);
			m_Host.m_HostInfoList[TodayDungeonNum - 1].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Com").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the On look for today's host and the Off look for all others, and sets today's label
	/// as RefreshHostClearInfo does. It then starts the host tutorial if mission 1-1-7 on
	/// difficulty 1 has a score and the tutorial has not been seen.
	/// </summary>
	public void HostWorldMapSetInfo()
	{
		m_Host.m_WholeHostContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);
		//현재 오픈된 던전을 중심으로 보여준다.
		int TodayDungeonIndex = DataManager.Instance().m_MyGameInfo.m_DungeonIndex;
		int TodayDungeonNum = TodayDungeonIndex - 100100;

		for( int i = 0; i < m_Host.m_HostInfoList.Length; i++ )
		{
			if( ( i + 1 ) == TodayDungeonNum )
			{
				m_Host.m_HostInfoList[i].transform.FindChild("Host_On").gameObject.SetActive(true);
				m_Host.m_HostInfoList[i].transform.FindChild("Host_Off").gameObject.SetActive(false);

				if(!DataManager.Instance().m_MyGameInfo.m_DungeonPay)
				{
					m_Host.m_HostInfoList[i].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Today").gameObject.SetActive(true);
					m_Host.m_HostInfoList[i].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Com").gameObject.SetActive(false);
				}
				else
				{
					m_Host.m_HostInfoList[i].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Today").gameObject.SetActive(false);
					m_Host.m_HostInfoList[i].transform.FindChild("Host_On/MainIcon/NameLine/Labels/Label_Com").gameObject.SetActive(true);
				}
			}
			else
			{
				m_Host.m_HostInfoList[i].transform.FindChild("Host_On").gameObject.SetActive(false);
				m_Host.m_HostInfoList[i].transform.FindChild("Host_Off").gameObject.SetActive(true);
			}
				
		}

		int NormalMissionScore = DataManager.Instance().m_MyMissionInfo.GetMissionDetailScore(1, 1, 7, 1);

		if (NormalMissionScore > 0)
		{
			if (!GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EHost))
				GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EHost, 0);
		}

    }

	/// <summary>
	/// Fills the survival title with the player's friend rank and grade rank, then rebuilds the
	/// light list and starts the light loop if the list is not empty.
	/// </summary>
	public void SurvivalWorldMapSetInfo()
	{
		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line").gameObject.SetActive(true);

		int FriendCount = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendListCount();

		UILabel Rank_FriendLabel =  m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/FriendRank/Label01").GetComponent<UILabel>();

		UILabel Rank_FriendNum =  m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/FriendRank/Label_Number").GetComponent<UILabel>();

		// With no registered friends, the label shows NoLeague and the number is empty.
		if( FriendCount == 0 )
		{
			Rank_FriendLabel.text = "NoLeague";
			Rank_FriendNum.text = string.Empty;
		}
		else
		{
			int MyFriendRankNum = 0;
			int totalCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();
		
			RankFriendInfo myInfo = new RankFriendInfo();

			// Finds the player's own entry in the friend list and builds a ranking entry from its
			// name and week record.
			for( int i = 0; i < totalCount; ++i )
			{
				GameFriendList.GameFriendInfo Temp = DataManager.Instance().m_GameFriendList.GetGameFriendInfo( i );

				if( Temp.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					myInfo.m_UserSN = Temp.UserSN;
					myInfo.m_Name = Temp.SubInfo.UserNick;
					myInfo.m_Score = Temp.WeekRecord;
				}
			}

			GameFriendList.GameRegisteredFriendInfo addInfo = new GameFriendList.GameRegisteredFriendInfo();

			if( myInfo != null )
			{
				addInfo.UserSN = myInfo.m_UserSN;
				addInfo.WeekRecord = myInfo.m_Score;
				addInfo.NickName = myInfo.m_Name;
			}

			// The player's entry is added to the registered list, the ranking is sorted, the
			// player's position is read by index, and the entry is removed again. The label
			// appends th to every rank, so rank 1 shows as 1th.
			System.Collections.Generic.List<GameFriendList.GameRegisteredFriendInfo> TempFriendRankingList = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriend();
			TempFriendRankingList.Add( addInfo );

			DataManager.Instance().m_GameFriendList.SortFriendRank();

			// This loop runs over FriendCount plus the player, who was added after it was read.
			for( int i = 0; i < FriendCount + 1; ++i )
			{
				GameFriendList.GameRegisteredFriendInfo Temp = DataManager.Instance().m_GameFriendList.GetGameRegisteredFriendByIndex( i );

				if( Temp.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					MyFriendRankNum = i + 1;
				}
			}

			TempFriendRankingList.Remove( addInfo );



			Rank_FriendNum.text = MyFriendRankNum.ToString() + "th";
		}

		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/diamond").gameObject.SetActive(false);
		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/sapphire").gameObject.SetActive(false);
		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/Ruby").gameObject.SetActive(false);
		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/silver").gameObject.SetActive(false);
		m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/gold").gameObject.SetActive(false);

		

		// FriendCount is reused for the full friend list. The grade rank is the player's position
		// in that list, plus one.
		FriendCount = DataManager.Instance().m_GameFriendList.GetGameFriendCount();
		UILabel Rank_GradeLabel =  m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Label01").GetComponent<UILabel>();

		UILabel Rank_GradeNum =  m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Label_Number").GetComponent<UILabel>();

		if( FriendCount == 0 )
		{
			Rank_GradeLabel.text = "NoLeague";
			Rank_GradeNum.text = string.Empty;
		}
		else
		{
			int MyFriendRankNum = 0;
			for( int i = 0; i < FriendCount; ++i )
			{
				GameFriendList.GameFriendInfo Temp = DataManager.Instance().m_GameFriendList.GetGameFriendInfo( i );

				if( Temp.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
				{
					MyFriendRankNum = i + 1;
				}
			}
			//MyGrade( 0 = 다이아, 1 = 루비, 2 = 사파이어, 3 = 골드, 4 = 실버 )

			int MyGrade = DataManager.Instance().m_GameFriendList.GetMyGrade();

			// Each grade from 0 to 4 shows exactly one icon, with the label taken from
			// localization entry 25011 at that grade. Any other value leaves all icons hidden and
			// the label unchanged.
			if( MyGrade == 0 )
			{
				Rank_GradeLabel.text = LocalizationTable.GetLocalizationText( 25011, 0);
				m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/diamond").gameObject.SetActive(true);

			}
			else if( MyGrade == 1 )
			{
				Rank_GradeLabel.text = LocalizationTable.GetLocalizationText( 25011, 1);
				m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/Ruby").gameObject.SetActive(true);

			}
			else if( MyGrade == 2 )
			{
				Rank_GradeLabel.text = LocalizationTable.GetLocalizationText( 25011, 2);
				m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/sapphire").gameObject.SetActive(true);

			}
			else if( MyGrade == 3 )
			{
				Rank_GradeLabel.text = LocalizationTable.GetLocalizationText( 25011, 3);
				m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/gold").gameObject.SetActive(true);

			}
			else if( MyGrade == 4 )
			{
				Rank_GradeLabel.text = LocalizationTable.GetLocalizationText( 25011, 4);
				m_Survival.m_WholeSurvivalContaiObj.transform.FindChild("title_Line/Rank_labels/GradeRank/Grade_Icon/silver").gameObject.SetActive(true);

			}

			Rank_GradeNum.text = MyFriendRankNum.ToString() + "th";
		}




		int Count = m_Survival.m_SurvivalInfoList.Length;
		// A new list replaces the old one. A running light loop reads the field on every step, so
		// it moves to the new list.
		m_Survival.m_SurvivalLoadLightList = new System.Collections.Generic.List<GameObject>();
		for( int i = 0; i < Count; ++i )
		{
			m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().SetRound();

			if( m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetUnLockRound() )
			{

				if( m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid() != null )
				{
					for( int j = 0; j <  m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid().transform.childCount; ++j )
					{
						m_Survival.m_SurvivalLoadLightList.Add(m_Survival.m_SurvivalInfoList[i].GetComponent<UIWorldMap_SurvivalInfo>().GetLightBurst_grid().transform.GetChild( j ).gameObject );
					}
				}
			}
		}

		// The lights run only when at least one was collected.
		if( m_Survival.m_SurvivalLoadLightList.Count > 0 )
		{
			StartSurvivalLightLoad();
		}
	}


	/// <summary>
	/// Stops the light loop. It is started and stopped by name, so these calls refer to the same
	/// coroutine.
	/// </summary>
	public void StopSurvivalLigthLoad()
	{
		StopCoroutine("StartSurvivalLightLoad_Cont");
	}

	/// <summary>
	/// Stops any running loop before starting a new one, so only one instance runs.
	/// </summary>
	public void StartSurvivalLightLoad()
	{
		StopCoroutine("StartSurvivalLightLoad_Cont");
		StartCoroutine("StartSurvivalLightLoad_Cont");
	}



	/// <summary>
	/// Lights each collected object for 0.1 seconds in list order, then starts over, for as long as
	/// the survival container is active.
	/// </summary>
	IEnumerator StartSurvivalLightLoad_Cont()
	{
		while( m_Survival.m_WholeSurvivalContaiObj.activeSelf )
		{

			for( int i = 0; i < m_Survival.m_SurvivalLoadLightList.Count; i++ )
			{
				m_Survival.m_SurvivalLoadLightList[i].gameObject.SetActive(true);

				yield return new WaitForSeconds(0.1f);

				m_Survival.m_SurvivalLoadLightList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Plays the click sound and opens the survival info popup.
	/// </summary>
	void On_Info()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick );
		m_PopupManger.Open_PopSurvivalInfo();
	}

	/// <summary>
	/// Coroutines stop when the GameObject is deactivated. On re-enable, the survival light loop is
	/// therefore restarted when survival mode is current, its container is active and there are
	/// lights to cycle.
	/// </summary>
	void OnEnable()
	{
        if (DataManager.Instance().m_MyGameInfo != null)
        {
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
            {
                if (m_Survival.m_WholeSurvivalContaiObj.activeSelf == true)
                {
                    if (m_Survival.m_SurvivalLoadLightList.Count > 0)
                    {
                        StartSurvivalLightLoad();
                    }

                }
            }
        }
	}

	void OnDisable()
	{
	}
}
