/*
 * Builds and switches the game's screen UI. It finds or instantiates the UI root and its Main,
 * Popup, InGame, Loading, debug and 3D preview sub-trees, scales each by 480/manualHeight of the
 * root, and hands their cameras to the object manager. ChangePage runs the page state machine: it
 * hides the page being left, shows the requested one, and moves camera depths so the background
 * draws behind or over other cameras. Incoming packets are passed to whichever UI handlers are
 * active. Initialize sets m_UIRoot, which every loader and page change reads, so it has to run
 * first.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using IgaworksUnityAOS;

public class UIManager : BaseBehaviour
{
	/// <summary>
	/// Page the UI is on now; ChangePage branches on this value together with the requested page.
	/// </summary>
	UIPageType m_CurrentPageType;
	/// <summary>
	/// Copied from m_CurrentPageType at the start of each ChangePage, so after an InGameDirect
	/// change, which leaves the current type alone, both fields hold the same value.
	/// </summary>
	UIPageType m_PrevPageType;
	
	public GameObject	    m_UIRoot;
	public GameObject		m_BGUI;					//메인 타이틀, 게임 타이틀에서 쓰는 배경화면 UI
	public GameObject		m_InGameUI;
	public GameObject		m_MainUI;
	public GameObject		m_PopupUI;
	public GameObject		m_LoadingUI;
	public GameObject		m_MainPageUI;

	public GameObject		m_DebugUI;
	
	/// <summary>
	/// Sub-tree last shown by ChangePage. It is hidden when switching to any page other than
	/// InGame, except on the InitLoading→Main and InGame→Main transitions.
	/// </summary>
	GameObject				m_CurrentPage;
	
	/// <summary>
	/// None is the zero default and is also what the UI-mode branch of Initialize sets; ChangePage
	/// has no branch for it.
	/// </summary>
	public enum UIPageType
	{
		eUI_Page_None = 0,
		eUI_Page_InitLoading = 1,
		eUI_Page_Main = 2,
		eUI_Page_GameLoading = 3,
		eUI_Page_InGame = 4,
		eUI_Page_InGameDirect = 5,
	}
	
	public PopupManager	UIPopupManagerScript;

	public GameObject		EventHandlerMain;
	public UIEventHandlerMain	EventHandlerMainScript;
	public UIEventHandlerLoading	EventHandlerLoadingScript;

	public InGameUIManager	InGameUIManagerScript;
	public GameObject		EventHandlerInGame;
	public UIEventHandlerInGame	EventHandlerInGameScript;
	
	public UITestEventHandler	EventHandlerTestScript;
	
	/// <summary>
	/// Objects registered as held-down buttons. IsButtonDownCheckList searches this list linearly.
	/// </summary>
	List<GameObject>	    m_ButtonDownCheckList;

	public GameObject UI_3DCharacter = null;
	public UICharacterManager UI_CharacterManagerScript;
	
	public GameObject UI_3DWeaponBox = null;
	public UI3DWeaponBox UI_3DWeaponBoxScript;

	public GameObject UI_3DDogBox = null;
	public UI3DDogBox UI_3DDogBoxScript;
	
	/// <summary>
	/// Created by Create_UI_GamePlayObject and set back to null by Destroy_UI_GamePlayObject. The
	/// Get* accessors need these pools to exist.
	/// </summary>
	ObjectPool			ObjectHPBarPool;
	ObjectPool			ObjectJumpZoneArrowPool;
    ObjectPool          ObjectDefHPBarPool;

	UI_State				m_CurrentState;

	UICommon m_UICommon = new UICommon();

	/// <summary>
	/// Hidden parent for pooled drag items. LoadDragItem2 creates it on its first run; later runs
	/// only hide it.
	/// </summary>
	GameObject				m_DragItemParent;
	DragItemPool			m_MainUIDragItemList = new DragItemPool();

	/// <summary>
	/// Picks which of BG01–BG04 SetBGIndex2 shows. Values outside 0–3 leave the current visibility
	/// as it is.
	/// </summary>
	int						m_BG_Index;

	UIEffectManager m_UIEffectManager;

	// 게임 최초 시작 시 인트로
    public GameObject m_Intro = null;
	public UIEHMainIntro EventHandlerIntroScript = null;

	// 무기 및 강아지 안내
	public GameObject m_WeaponGuideMain = null;
	public GameObject m_WeaponGuidePopup = null;
	private bool m_WeaponGuideMode = false;

	/// <summary>
	/// Game-loading page instance placed under m_LoadingUI. DisableLoadingUIBG destroys it and
	/// clears the field, and the non-PVP GameLoading path creates a new one only while this is
	/// null.
	/// </summary>
	GameObject m_LoadedLoadingPageObject;

	public GameObject m_MainUIAtlas;
	public GameObject m_EventUIAtlas;

	/// <summary>
	/// While this is false on Android, the InitLoading→Main page change calls PlugInLoad and
	/// returns before switching pages. It changes only through SetIsInitPluginLoad.
	/// </summary>
	bool m_IsInitPlugin = false;

	Vector3 m_LoadingUIBaseScale;
	bool m_IsLoadingUIBaseScaleSet = false;

	/// <summary>
	/// Captures m_LoadingUI's scale on the first call and returns that cached value afterwards, so
	/// each game-loading rescale starts from the original. Example: with a base of 1 and
	/// manualHeight 640, every load yields 0.75, instead of 0.75 and then 0.5625.
	/// </summary>
	Vector3 GetLoadingUIBaseScale()
	{
		if(!m_IsLoadingUIBaseScaleSet)
		{
			m_LoadingUIBaseScale = m_LoadingUI.transform.localScale;
			m_IsLoadingUIBaseScaleSet = true;
		}
		return m_LoadingUIBaseScale;
	}

	private void Awake()
	{
		// This private Awake hides the base one, so the base version is called explicitly.
		base.Awake();
		
		// Created in Awake so that Add, Remove and IsButtonDownCheckList work before Start runs.
		m_ButtonDownCheckList = new List<GameObject>();
	}
	
	// Use this for initialization
	void Start()
	{
	}

	
	// Update is called once per frame
	void Update()
	{
		// 메인 화면 자이로스코프
		if (ObjectManagerScript.UIManagerScript != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
		{
			// Both the map and its point marker are looked up by child name under the first
			// world-map entry's container on every frame.
			GameObject worldmap = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_WorldMapInfoList[0].m_WholeActContainObj.transform.FindChild("worldmap").gameObject;
			GameObject worldmapPoint = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_WorldMapInfoList[0].m_WholeActContainObj.transform.FindChild("worldmapPoint").gameObject;
			
			if (worldmap != null)
			{
				// Tilt parallax: the map's x and y are set to the accelerometer reading times
				// 0.05, and the marker moves 0.6 of that. Example: acceleration x = 0.5 puts the
				// map at x = 0.025 and the marker at 0.015; z keeps the map's current value.
				Vector3 PointerPos = worldmap.transform.localPosition;
				PointerPos.x = Input.acceleration.x * 0.05f;
				PointerPos.y = Input.acceleration.y * 0.05f;			
				worldmap.transform.localPosition = PointerPos;
				PointerPos.x *= 0.6f;
				PointerPos.y *= 0.6f;
				worldmapPoint.transform.localPosition = PointerPos;
			}
		}
	}

	public void Initialize()
	{
		GameObject uiRoot = null;
		GameObject prefab = null;
		GameObject uiTemp = null;
		
		// m_UIMode chooses the setup. The first branch prepares the background, loading page and
		// effects and leaves the page at None. The other branch loads the popup, in-game and debug
		// UI directly and hides the background and loading page.
		if (GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			// bg와 loading만 준비해두고 인게임으로 넘어감
			m_UIRoot = GameObject.Find("UI_Root");
			// Reuses a UI_Root already in the scene. Otherwise it instantiates the prefab and
			// renames it, so later GameObject.Find("UI_Root") calls match it instead of the
			// "(Clone)" name Instantiate gives.
			if (m_UIRoot == null)
			{
				uiRoot = Resources.Load("Prefabs/UI/New/UI_Root") as GameObject;
				m_UIRoot = Instantiate(uiRoot) as GameObject;
				
                m_UIRoot.name = "UI_Root";
			}
			
			m_BGUI = m_UIRoot.transform.FindChild("BG").gameObject;
			// Depth -4 keeps the background camera behind the UI cameras; ChangePage raises it to
			// 4 or 6 while a loading page shows.
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;
			
            // Random.Range with ints excludes the maximum, so this picks 0, 1 or 2 and BG04 is
            // never chosen here.
            m_BG_Index = UnityEngine.Random.Range(0, 3);
			SetBGIndex2();
			
			LoadDebugUI();

			// The loading page is shown and its handler initialized now, so later ChangePage
			// loading branches only reactivate it.
			m_LoadingUI = m_UIRoot.transform.FindChild("Loading/Camera/Loading").gameObject;
			EventHandlerLoadingScript = m_LoadingUI.GetComponent<UIEventHandlerLoading>();
			m_LoadingUI.SetActive(true);
			EventHandlerLoadingScript.Initialize();

			m_UIEffectManager = m_UIRoot.transform.FindChild("Effect").GetComponent<UIEffectManager>();
			m_UIEffectManager.Initialize();

			// Pages are not tracked yet; the first ChangePage records None as the previous page.
			m_CurrentPageType = UIPageType.eUI_Page_None;
		}
		else
		{
			m_UIRoot = GameObject.Find("UI_Root");
			if (m_UIRoot == null)
			{
				uiRoot = Resources.Load("Prefabs/UI/New/UI_Root") as GameObject;
				m_UIRoot = Instantiate(uiRoot) as GameObject;
				
				m_UIRoot.name = "UI_Root";
			}
			
			LoadPopupUI();
			LoadInGameUI();
							LoadDebugUI();
			
			// Background and loading are switched off because this branch goes straight to in-game
			// UI.
			m_UIRoot.transform.FindChild("BG").gameObject.SetActive(false);
			m_UIRoot.transform.FindChild("Loading").gameObject.SetActive(false);

			// Overwrites the scale LoadInGameUI applied, using a fixed 240 times 480/manualHeight.
			// Example: manualHeight 960 gives 120 on each axis.
			Vector3 newscale = new Vector3(240f, 240f, 240f);
			newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			
			m_InGameUI.transform.localScale = newscale;
			
			m_InGameUI.transform.localPosition = Vector3.zero;
		}
	}
	
	
	void LoadMainUI()
	{
		// Reuses a child named Main if one exists; otherwise it instantiates the prefab under the
		// root and names it Main so this lookup finds it next time.
		Transform mainUIAlreadyExist = m_UIRoot.transform.FindChild("Main");
		if (mainUIAlreadyExist == null)
		{
			m_MainUI = Instantiate(Resources.Load("Prefabs/UI/New/Main")) as GameObject;
			m_MainUI.transform.parent = m_UIRoot.transform;	
			m_MainUI.name = "Main";
		}
		else
		{
			m_MainUI = mainUIAlreadyExist.gameObject;
		}
		
		// Dividing by the root's x scale cancels the root's scale before the height ratio is
		// applied. Example: root scale 0.0025 and manualHeight 640 give 400, then 300 after the
		// ratio below.
		m_MainUI.transform.localScale = Vector3.one / m_UIRoot.GetComponent<UIRoot>().transform.localScale.x;
		// The object manager keeps this camera as CameraUIMain; ChangePage later enables its
		// AudioListener.
		GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().CameraUIMain = m_MainUI.transform.Find("Camera").gameObject.camera;
		m_MainPageUI = m_MainUI.transform.FindChild("Camera/MainPage").gameObject;
		EventHandlerMainScript = m_MainPageUI.GetComponent<UIEventHandlerMain>();
		
		Vector3 newscale = m_MainUI.transform.localScale;
		newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		
		m_MainUI.transform.localScale = newscale;
		
		m_MainUI.transform.localPosition = Vector3.zero;
	}
	
	
	void DestroyMainUI()
	{
		if (m_MainUI != null)
		{
			Destroy(m_MainUI);
		}
		
		// The handler references are cleared so callers that test them for null stop using the
		// destroyed page.
		EventHandlerMain = null;
		EventHandlerMainScript = null;
	}

	void LoadPopupUI()
	{
		// Same find-or-instantiate, root-cancel and height-ratio steps as LoadMainUI, applied to
		// the popup tree.
		Transform popupUIAlreadyExist = m_UIRoot.transform.FindChild("Popup");
		if (popupUIAlreadyExist == null)
		{
			m_PopupUI = Instantiate(Resources.Load("Prefabs/UI/New/Popup")) as GameObject;
			m_PopupUI.transform.parent = m_UIRoot.transform;	
			m_PopupUI.name = "Popup";
		}
		else
		{
			m_PopupUI = popupUIAlreadyExist.gameObject;
		}
		
		m_PopupUI.transform.localScale = Vector3.one / m_UIRoot.GetComponent<UIRoot>().transform.localScale.x;
		GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().CameraUIPopup = m_PopupUI.transform.Find("Camera").gameObject.camera;
		// Setting this here lets LoadInGameUI, which runs after this in Initialize, give the popup
		// manager its in-game setup.
		UIPopupManagerScript = m_PopupUI.transform.Find("Camera/Popup").gameObject.GetComponent<PopupManager>();
		
		Vector3 newscale = m_PopupUI.transform.localScale;
		newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		
		m_PopupUI.transform.localScale = newscale;;
		
		m_PopupUI.transform.localPosition = Vector3.zero;

	}
	
	void DestroyPopupUI()
	{
		if (m_PopupUI != null)
		{
			Destroy(m_PopupUI);
		}
		
	}

	void LoadInGameUI()
	{
		// Reuses a child named InGame or instantiates the prefab under the root.
		Transform inGameUIAlreadyExist = m_UIRoot.transform.FindChild("InGame");
		if (inGameUIAlreadyExist == null)
		{
			m_InGameUI = Instantiate( Resources.Load("Prefabs/UI/New/InGame") ) as GameObject;
			m_InGameUI.transform.parent = m_UIRoot.transform;
		}
		else
		{
			m_InGameUI = inGameUIAlreadyExist.gameObject;
		}
		
		GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().CameraInGame = m_InGameUI.transform.Find("Camera").gameObject.camera;
		
		// The height ratio multiplies whatever local scale the object has at this point.
		Vector3 newscale = m_InGameUI.transform.localScale;
		newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		
		m_InGameUI.transform.localScale = newscale;;
		
		m_InGameUI.transform.localPosition = Vector3.zero;
		
		// The in-game manager is initialized before its button handler is looked up. ChangePage's
		// InGame branch later calls GameStart on both.
		InGameUIManagerScript = m_InGameUI.transform.Find("Camera/InGame").GetComponent<InGameUIManager>();
		InGameUIManagerScript.Initialize();

		EventHandlerInGame = m_InGameUI.transform.Find("Camera/InGame/InGameNew/ButtonEventHandlerInGame").gameObject;
		EventHandlerInGameScript = EventHandlerInGame.GetComponent<UIEventHandlerInGame>();

		// Unity's bool conversion is false for a null or destroyed component, so the in-game popup
		// setup is skipped when no popup tree is loaded.
		if(UIPopupManagerScript)
		{
			UIPopupManagerScript.InitializeInGameUI();
		}
	}
	
	void DestroyInGameUI()
	{
		if(m_InGameUI != null)
		{
			Destroy(m_InGameUI);	
		}
		
		InGameUIManagerScript = null;
		EventHandlerInGameScript = null;
	}
	
	void LoadDebugUI()
	{
		// Skipped when GameConfig.m_ServiceRelease is set, which leaves m_DebugUI as it is; Print
		// does nothing while m_DebugUI is null.
		if(!GameObject.Find("Game").GetComponent<GameConfig>().m_ServiceRelease)
		{			
			m_DebugUI = GameObject.Find("UI_Test");
			if(m_DebugUI == null)
			{
				m_DebugUI = Instantiate( Resources.Load("Prefabs/UI/UI_Test") ) as GameObject;
			}
			
			m_DebugUI.name = "UI_Test";
			// The test handler comes from a scene object named EventHandler, not from m_DebugUI
			// itself.
			EventHandlerTestScript = GameObject.Find("EventHandler").GetComponent<UITestEventHandler>();
			m_DebugUI.SetActive(true);
		}
	}

	void LoadUI3DCharacter()
	{
		// Find-or-instantiate, then rename so the next Find matches. The character stays inactive
		// until Show_UI_3DCharacter(true).
		UI_3DCharacter = GameObject.Find("UI_3DCharacter");
		if(UI_3DCharacter == null)
		{
			UI_3DCharacter = Instantiate( Resources.Load("Prefabs/Character/PC/UI_CharacterManager") ) as GameObject;
		}
		UI_3DCharacter.name = "UI_3DCharacter";
		UI_CharacterManagerScript = UI_3DCharacter.GetComponent<UICharacterManager>();
		UI_3DCharacter.SetActive(false);
	}

	void Destroy_UI_3DCharacter()
	{
		if(UI_3DCharacter != null)
		{
			Destroy(UI_3DCharacter);
		}
	}

	void Load_UI3DWeaponBox()
	{
		// Same pattern as the 3D character. The box stays inactive until Show_3DWeaponBox(true).
		UI_3DWeaponBox = GameObject.Find("UI_WeaponBox");
		if(UI_3DWeaponBox == null)
		{
			UI_3DWeaponBox = Instantiate( Resources.Load("Prefabs/UI/UI_WeaponBox") ) as GameObject;
		}
		UI_3DWeaponBox.name = "UI_WeaponBox";
		UI_3DWeaponBoxScript = UI_3DWeaponBox.GetComponent<UI3DWeaponBox>();
		UI_3DWeaponBox.SetActive(false);
	}

	void Destroy_UI3DWeaponBox()
	{
		if(UI_3DWeaponBox != null)
		{
			Destroy(UI_3DWeaponBox);
		}
	}

	void Destroy_UI3DDogBox()
	{
		if(UI_3DDogBox != null)
		{
			Destroy(UI_3DDogBox);
		}
	}

	public void UnLoadInGameUI()
	{
		// In-game popups are unloaded before the in-game tree they belong to is destroyed.
		UIPopupManagerScript.UnloadInGamePopup();

		DestroyInGameUI();
	}
	
	/// <summary>
	/// Coroutine for returning to the main screen. It puts the background behind, picks the
	/// background from the next mission's chapter, and shows the wait popup for 0.1 s before
	/// re-enabling the main UI.
	/// </summary>
	public IEnumerator ReLoadMainUIReady()
	{
		m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;

		int LastChaptorNo = 0, LastDifficult = 0, LastStageNo = 0;
		DataManager.Instance().m_MyMissionInfo.FindNextMissionStage(out LastDifficult, out LastChaptorNo, out LastStageNo);

        // The chapter number becomes the background index directly; SetBGIndex2 changes the
        // picture only for 0–3.
        m_BG_Index = LastChaptorNo;
		SetBGIndex2();
		
		UIPopupManagerScript.Open_WaitLoading(3, false, null);

		yield return new WaitForSeconds(0.1f);

		m_MainUI.SetActive(true);
        UIPopupManagerScript.Close_WaitLoading(false);
	}
	
	/// <summary>
	/// Coroutine wrapper that finishes on its first step. Depth 10 keeps the popup camera above the
	/// main, in-game and background cameras.
	/// </summary>
	public IEnumerator LoadInitPopupUI()
	{
		LoadPopupUI();
	    UIPopupManagerScript.Initialize();
		
		m_PopupUI.transform.FindChild("Camera").gameObject.camera.depth = 10.0f;

		yield break;
	}
	
	public IEnumerator LoadInitMainUI()
	{
		// The Main tree must be loaded before its handler is initialized. The 3D character and
		// weapon box load inactive, and the GameLoading branch of ChangePage requires the
		// character to exist.
		LoadMainUI();
		
		EventHandlerMainScript.Initialize();
		LoadUI3DCharacter();
		Load_UI3DWeaponBox();
		
		yield break;
	}
	
	public void ShowChangeUI(bool Enable)
	{
	}

	public UIPageType GetCurrentPageType()
	{
		return m_CurrentPageType;
	}

	public UIPageType GetPrevPageType()
	{
		return m_PrevPageType;
	}
	/// <summary>
	/// Runs the same page-entry steps as the second half of ChangePage. It skips the leaving step,
	/// so it does not hide m_CurrentPage, start the transition coroutines or load the plugin.
	/// </summary>
	public void ChangePage_Cont(UIPageType page)
	{
		m_PrevPageType = m_CurrentPageType;

		if(page == UIPageType.eUI_Page_Main)
		{
			m_MainPageUI.SetActive(true);
			m_PopupUI.SetActive(true);

			m_PopupUI.transform.FindChild("Camera").gameObject.camera.depth = 10.0f;
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;
			GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().CameraUIMain.GetComponent<AudioListener>().enabled = true;

			UIPageType prePage = m_CurrentPageType;

			m_CurrentPage = m_MainPageUI;

			m_CurrentPageType = UIPageType.eUI_Page_Main;

			EventHandlerMainScript.Open();
		}
		else if(page == UIPageType.eUI_Page_InitLoading)
		{
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = 4.0f;

			m_LoadingUI.SetActive(true);

			m_CurrentPage = m_LoadingUI;
			m_CurrentPageType = UIPageType.eUI_Page_InitLoading;
		}
		else if(page == UIPageType.eUI_Page_GameLoading)
		{
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = 6.0f;

			m_LoadingUI.SetActive(true);

			m_CurrentPage = m_LoadingUI;
			m_CurrentPageType = UIPageType.eUI_Page_GameLoading;

			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				m_LoadedLoadingPageObject = Instantiate(Resources.Load("Prefabs/UI/Loading/GameLoading_PVP_5004", typeof(GameObject))) as GameObject;

				m_LoadedLoadingPageObject.GetComponent<UIEHLoadingPVP>().Initialize();
				m_LoadedLoadingPageObject.GetComponent<UIEHLoadingPVP>().SetInfo();
			}
			else
			{
				if(m_LoadedLoadingPageObject == null)
				{
					int MissionKey = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailIndex();
					MissionTable.MissionStageInfo curMSInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionKey);
					if(curMSInfo != null)
					{
						int randIndex = UnityEngine.Random.Range(0, curMSInfo.GameLoadingType.Count);
						// 게임로딩
						m_LoadedLoadingPageObject = Resources.Load("Prefabs/UI/Loading/GameLoading_" + curMSInfo.GameLoadingType[randIndex], typeof(GameObject)) as GameObject;
						if(m_LoadedLoadingPageObject == null)
						{
							m_LoadedLoadingPageObject = Resources.Load("Prefabs/UI/Loading/GameLoading_1000", typeof(GameObject)) as GameObject;
						}
						m_LoadedLoadingPageObject = Instantiate(m_LoadedLoadingPageObject) as GameObject;
					}
					else
					{
						// 게임로딩
						m_LoadedLoadingPageObject = Instantiate(Resources.Load("Prefabs/UI/Loading/GameLoading_1000", typeof(GameObject))) as GameObject;
					}
				}
			}

			if(m_LoadedLoadingPageObject != null)
			{
				m_LoadedLoadingPageObject.name = "GameLoading";
				m_LoadedLoadingPageObject.transform.parent = m_LoadingUI.transform;
				m_LoadedLoadingPageObject.transform.localPosition = Vector3.zero;
				m_LoadedLoadingPageObject.SetActive(true);
				
				Vector3 newScale = new Vector3(0.004167f, 0.004167f, 0.004167f);
				m_LoadedLoadingPageObject.transform.localScale = newScale;
			}
			
			Vector3 newscale = GetLoadingUIBaseScale();
			newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			
			m_LoadingUI.transform.localScale = newscale;
			
			UIPopupManagerScript.UnloadPopup();
			
			LoadInGameUI();
			
			UI_3DCharacter.SetActive(false);
			
			m_MainUI.SetActive(false);
			
			EventHandlerMainScript.GameStart();
			
			EventHandlerLoadingScript.StartGameLoading();
		}
		else if(page == UIPageType.eUI_Page_InGame)
		{
			InGameUIManagerScript.GameStart();
			
			EventHandlerInGameScript.Initialize();
			
			m_CurrentPage = m_InGameUI;
			m_CurrentPageType = UIPageType.eUI_Page_InGame;
		}
		else if(page == UIPageType.eUI_Page_InGameDirect)
		{
			InGameUIManagerScript.GameStart();
			EventHandlerInGameScript.Initialize();
		}
	}

	public void ChangePage(UIPageType page)
	{
		// InitLoading→Main resets the background to BG01 after 0.5 s. On Android, before
		// SetIsInitPluginLoad(true), it calls PlugInLoad and returns, leaving the page type as
		// InitLoading; the reset coroutine still starts on each such call.
		if(m_CurrentPageType == UIPageType.eUI_Page_InitLoading && page == UIPageType.eUI_Page_Main)
		{
			StartCoroutine(ChangeInitLoadingPost());

			if(Application.platform == RuntimePlatform.Android)
			{
				if(false == m_IsInitPlugin)
				{
					PlugInLoad();
					return;
				}
			}
		}
		else if(m_CurrentPageType == UIPageType.eUI_Page_InGame && page == UIPageType.eUI_Page_Main)
		{
			// InGame→Main drops the background camera to depth -1 after 0.1 s, which lets
			// SetBGIndex apply changes at once, and refreshes the world map.
			StartCoroutine(ChangeGameEndPost());
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().ChangeWorld();
		}
		else if(page != UIPageType.eUI_Page_InGame)
		{
			// Any other change hides the page being left, except a change to InGame, where the
			// loading page stays visible.
			if (m_CurrentPage) 
			{
				m_CurrentPage.SetActive(false);
			}
		}
		
		// Recorded before any branch runs; only the branches that set m_CurrentPageType change
		// what the next call records.
		m_PrevPageType = m_CurrentPageType;
		
		if(page == UIPageType.eUI_Page_Main)
		{
			m_MainPageUI.SetActive(true);
			m_PopupUI.SetActive(true);

			// The popup camera at 10 draws over everything, the background at -4 draws behind, and
			// the main UI camera gets the active AudioListener.
			m_PopupUI.transform.FindChild("Camera").gameObject.camera.depth = 10.0f;
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;
			GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().CameraUIMain.GetComponent<AudioListener>().enabled = true;

			UIPageType prePage = m_CurrentPageType;

			m_CurrentPage = m_MainPageUI;

			m_CurrentPageType = UIPageType.eUI_Page_Main;

			// Open is called after the page state is updated, so the handler sees Main as current.
			EventHandlerMainScript.Open();
		}
		else if(page == UIPageType.eUI_Page_InitLoading)
		{
			// Raising the background camera to depth 4 draws it over cameras with lower depths
			// while the init loading page shows.
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = 4.0f;

			m_LoadingUI.SetActive(true);

			m_CurrentPage = m_LoadingUI;
			m_CurrentPageType = UIPageType.eUI_Page_InitLoading;
		}
		else if(page == UIPageType.eUI_Page_GameLoading)
		{
			// Depth 6 puts the background in front of more cameras than the init loading case.
			m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = 6.0f;


			m_LoadingUI.SetActive(true);

			m_CurrentPage = m_LoadingUI;
			m_CurrentPageType = UIPageType.eUI_Page_GameLoading;

			// PVP instantiates the PVP loading prefab and initializes it every time. Other modes
			// reuse an existing instance or build one from the stage's loading types.
			if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				m_LoadedLoadingPageObject = Instantiate(Resources.Load("Prefabs/UI/Loading/GameLoading_PVP_5004", typeof(GameObject))) as GameObject;

				m_LoadedLoadingPageObject.GetComponent<UIEHLoadingPVP>().Initialize();
				m_LoadedLoadingPageObject.GetComponent<UIEHLoadingPVP>().SetInfo();
			}
			else
			{
				if(m_LoadedLoadingPageObject == null)
				{
					int MissionKey = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().GetMissionDetailIndex();
					MissionTable.MissionStageInfo curMSInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionKey);
					if(curMSInfo != null)
					{
						// Random.Range(0, Count) returns 0 to Count-1; for example, three loading
						// types give index 0, 1 or 2.
						int randIndex = UnityEngine.Random.Range(0, curMSInfo.GameLoadingType.Count);
						// 게임로딩
						m_LoadedLoadingPageObject = Resources.Load("Prefabs/UI/Loading/GameLoading_" + curMSInfo.GameLoadingType[randIndex], typeof(GameObject)) as GameObject;
						if(m_LoadedLoadingPageObject == null)
						{
							m_LoadedLoadingPageObject = Resources.Load("Prefabs/UI/Loading/GameLoading_1000", typeof(GameObject)) as GameObject;
						}
						m_LoadedLoadingPageObject = Instantiate(m_LoadedLoadingPageObject) as GameObject;
					}
					else
					{
						// 게임로딩
						m_LoadedLoadingPageObject = Instantiate(Resources.Load("Prefabs/UI/Loading/GameLoading_1000", typeof(GameObject))) as GameObject;
					}
				}
			}

			if(m_LoadedLoadingPageObject != null)
			{
				m_LoadedLoadingPageObject.name = "GameLoading";
				m_LoadedLoadingPageObject.transform.parent = m_LoadingUI.transform;
				m_LoadedLoadingPageObject.transform.localPosition = Vector3.zero;
				m_LoadedLoadingPageObject.SetActive(true);
				
				// This is a fixed scale, independent of manualHeight; the height ratio is applied
				// to the parent m_LoadingUI instead.
				Vector3 newScale = new Vector3(0.004167f, 0.004167f, 0.004167f);
				m_LoadedLoadingPageObject.transform.localScale = newScale;
			}
			
			// Starts from the cached base scale so repeated game loads don't compound the ratio.
			Vector3 newscale = GetLoadingUIBaseScale();
			newscale.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			newscale.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
			
			m_LoadingUI.transform.localScale = newscale;
			
			// Popups are unloaded and the in-game UI is built behind the loading page. Then the
			// main UI is hidden before the main and loading handlers are told the game is
			// starting.
			UIPopupManagerScript.UnloadPopup();
			
			LoadInGameUI();
			
			UI_3DCharacter.SetActive(false);

			m_MainUI.SetActive(false);
			
			EventHandlerMainScript.GameStart();
			
			EventHandlerLoadingScript.StartGameLoading();
		}
		else if(page == UIPageType.eUI_Page_InGame)
		{
			// GameStart on the in-game manager runs before the button handler is initialized. The
			// loading page is not hidden by ChangePage on this path.
			InGameUIManagerScript.GameStart();
			
			EventHandlerInGameScript.Initialize();
			
			m_CurrentPage = m_InGameUI;
			m_CurrentPageType = UIPageType.eUI_Page_InGame;
		}
		else if(page == UIPageType.eUI_Page_InGameDirect)
		{
			// Same start calls as InGame, but m_CurrentPage and m_CurrentPageType are left
			// unchanged.
			InGameUIManagerScript.GameStart();
			EventHandlerInGameScript.Initialize();
		}
	}
	
	public void SetInitLogin()
	{
		// Sets the login state without going through ChangePage, so m_CurrentPage and
		// m_PrevPageType are not updated. SetInitLogin2 differs only in the loading status it
		// sends.
		m_LoadingUI.SetActive(true);
		m_CurrentPageType = UIPageType.eUI_Page_InitLoading;
		m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;

		EventHandlerLoadingScript.ChangeLoadingState(UIEventHandlerLoading.ELoadingStatus.eLoading_Login, 0, 0, 0, 0);
	}

	public void SetInitLogin2()
	{
		m_LoadingUI.SetActive(true);
		m_CurrentPageType = UIPageType.eUI_Page_InitLoading;
		m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -4.0f;

		EventHandlerLoadingScript.ChangeLoadingState(UIEventHandlerLoading.ELoadingStatus.eLoading_Login2, 0, 0, 0, 0);
	}
	
	IEnumerator ChangeInitLoadingPost()
	{
		// The 0.5 s wait runs before the background switches to BG01.
		yield return new WaitForSeconds(0.5f);

		m_BG_Index = 0;
		SetBGIndex2();
	}

	public void ChangeInitLoadingDirect()
	{
		// Hides and cleans the loading page, then sets the background depth to -1, the value
		// SetBGIndex checks, before redrawing the current background index.
		m_LoadingUI.SetActive(false);

		EventHandlerLoadingScript.Clean();

		m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -1;

		SetBGIndex2();
	}

	IEnumerator ChangeGameEndPost()
	{
		yield return new WaitForSeconds(0.1f);

		// Depth -1 lets later SetBGIndex calls apply immediately.
		m_BGUI.transform.FindChild("Camera").gameObject.camera.depth = -1.0f;
	}

	public void EnableUIBG()
	{
		m_BGUI.SetActive(true);
	}

	public void DisableLoadingUIBG()
	{
		m_BGUI.SetActive(false);
		m_LoadingUI.SetActive(false);

		// Destroyed and cleared so the next non-PVP GameLoading builds a new loading page instead
		// of reusing this one.
		if(m_LoadedLoadingPageObject != null)
		{
			Destroy(m_LoadedLoadingPageObject);
			m_LoadedLoadingPageObject = null;
		}
	}
	
	IEnumerator ChangePagePost()
	{
		yield return new WaitForSeconds(0.5f);
	}
	
	public void Print(string str)
	{
		if (m_DebugUI != null)
		{
			// BroadcastMessage calls Print on every component in the debug UI hierarchy.
			m_DebugUI.BroadcastMessage("Print", str);	
		}
	}

	public void AddButtonDownCheckList(GameObject obj)
	{
		m_ButtonDownCheckList.Add(obj);	
	}
	
	public void RemoveButtonDownCheckList(GameObject obj)
	{
		m_ButtonDownCheckList.Remove(obj);	
	}
	
	public void ClearButtonDownCheckList()
	{
		m_ButtonDownCheckList.Clear();	
	}

	/// <summary>
	/// Compares by reference and skips null entries, so passing null returns false.
	/// </summary>
	public bool IsButtonDownCheckList(GameObject obj)
	{
		foreach(GameObject buttonObj in m_ButtonDownCheckList)
		{
			if(buttonObj != null)
			{
				if (obj == buttonObj)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	public void LoadingGage(int Percent)
	{
		EventHandlerLoadingScript.LoadingGage(Percent);
	}

	/// <summary>
	/// Requires Create_UI_GamePlayObject to have run; the three pool accessors share this
	/// requirement.
	/// </summary>
	public GameObject GetObjectHPBar()
	{
        return ObjectHPBarPool.Alloc();
	}

	public GameObject GetDefHPBar()
	{
        return ObjectDefHPBarPool.Alloc();
	}

	public GameObject GetObjectJumpZoneArrow()
	{
		return ObjectJumpZoneArrowPool.Alloc();
	}

	/// <summary>
	/// Main, popup and in-game handlers get the packet only while their root object is active, in
	/// that order. The in-game manager gets every packet whenever it exists.
	/// </summary>
	public void Process_Packet(RecvPacket packet)
	{
		if(m_MainPageUI != null && m_MainPageUI.activeSelf == true && EventHandlerMainScript != null)
		{
			EventHandlerMainScript.Process_Packet(packet);
		}
	
		if(m_PopupUI != null && m_PopupUI.activeSelf == true && UIPopupManagerScript != null)
		{
			UIPopupManagerScript.Process_Packet(packet);
		}

		if(m_InGameUI != null && m_InGameUI.activeSelf == true && EventHandlerInGameScript != null)
		{
			EventHandlerInGameScript.Process_Packet(packet);
		}

		if(InGameUIManagerScript != null)
		{
			if(InGameUIManagerScript != null)
			{
				InGameUIManagerScript.Process_Packet(packet);
			}
		}
	}
	
	/// <summary>
	/// Each pool is built from a Resources prefab with a size of 10 and placed under the in-game
	/// effect panel, so LoadInGameUI must have set EventHandlerInGameScript first.
	/// </summary>
	public void Create_UI_GamePlayObject()
	{
		ObjectHPBarPool = new ObjectPool();
		ObjectHPBarPool.Create((Resources.Load("Prefabs/UI/InGame/ObjectHPBar") as GameObject), 10, 0, EventHandlerInGameScript.Panel_Effect_UI);

		ObjectJumpZoneArrowPool = new ObjectPool();
		ObjectJumpZoneArrowPool.Create((Resources.Load("Prefabs/UI/InGame/ObjectJumpZoneArrow") as GameObject), 10, 0, EventHandlerInGameScript.Panel_Effect_UI);
		
        ObjectDefHPBarPool = new ObjectPool();
        ObjectDefHPBarPool.Create((Resources.Load("Prefabs/UI/InGame/DefHPBar") as GameObject), 10, 0, EventHandlerInGameScript.Panel_Effect_UI);
	}
	
	/// <summary>
	/// Only drops the pool references; this method does not destroy the pooled objects.
	/// </summary>
	public void Destroy_UI_GamePlayObject()
	{		
		ObjectHPBarPool = null;
		ObjectJumpZoneArrowPool = null;
        ObjectDefHPBarPool = null;
	}
	
	public UICommon GetUICommon()
	{
		return m_UICommon;
	}

	public void Show_UI_3DCharacter(bool Enable)
	{
		if(UI_3DCharacter != null)
		{
			UI_3DCharacter.SetActive(Enable);
			
			if(Enable)
			{
				UI_CharacterManagerScript.InitLight();
			}
		}
	}

	public void Show_3DWeaponBox(bool Enable)
	{
		if(UI_3DWeaponBox != null)
		{
			UI_3DWeaponBox.SetActive(Enable);
		}
	}

	public void Show_3DDogBox(bool Enable)
	{
		if(UI_3DDogBox != null)
		{
			UI_3DDogBox.SetActive(Enable);
		}
	}
	

	/// <summary>
	/// Returns the root's local scale unchanged; Vector3 is a struct, so callers get a copy.
	/// </summary>
	public Vector3 GetDefaultScale()
	{
		Vector3 newScale = m_UIRoot.transform.localScale;
		newScale.x = newScale.x;
		newScale.y = newScale.y;
		newScale.z = newScale.z;

		return newScale;
	}

	public void GameEnd()
	{
		InGameUIManagerScript.GameEnd();
	}

	public void LoadDragItem()
	{
		// Runs as a coroutine so the instantiation work below is spread over frames.
		StartCoroutine(LoadDragItem2());
	}

	IEnumerator LoadDragItem2()
	{
		// Later calls only hide the pool and report the drag items as ready to the Game object.
		if (m_DragItemParent != null)
		{
			m_DragItemParent.SetActive(false);
			GameObject.Find("Game").SendMessage("SetGameLoadingCheckInfo", GameManagerUI.GameLoadingCheckInfo.eDragItem);
			yield break;
		}

		m_DragItemParent = new GameObject();
        m_DragItemParent.name = "DragItemList";
		m_DragItemParent.transform.parent = m_UIRoot.transform;


		Vector3 OriSize = m_DragItemParent.transform.localScale;
		
		OriSize.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		OriSize.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
		OriSize.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
	
		m_DragItemParent.transform.localScale = OriSize;
		
		// The parent and each item are parked at y -50000, far outside the visible UI.
		Vector3 pos = new Vector3(0f, -50000f, 0f);
		
		m_DragItemParent.transform.localPosition = pos;

		UnityEngine.Object[] DragObject = Resources.LoadAll("Prefabs/UI/Main/DragItem/", typeof(GameObject));
		// Every GameObject prefab in the folder gets 10 copies, with a yield after each. Example:
		// 5 prefabs produce 50 instances over 50 frames.
		for(int i = 0; i < DragObject.Length; i++)
		{
			if(DragObject[i].GetType() == typeof(GameObject))
			{
				for(int j = 0; j < 10; j++)
				{
					GameObject obj = Instantiate(DragObject[i]) as GameObject;
					
					obj.name = DragObject[i].name;
					obj.transform.localPosition = pos;
					obj.transform.localScale = Vector3.one;
					
					OriSize = obj.transform.localScale;
					
					OriSize.x *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
					OriSize.y *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
					OriSize.z *= 480f / m_UIRoot.GetComponent<UIRoot>().manualHeight;
					
					obj.transform.localScale = OriSize;
					obj.SetActive(false);
					obj.transform.parent = m_DragItemParent.transform;
					
					// Removing the copy's own UIPanel means its widgets draw through the panel of
					// whatever parent they are later attached to.
					if( obj.GetComponent<UIPanel>() )
					{
						UnityEngine.Object.Destroy( obj.GetComponent<UIPanel>() );
					}
					
					m_MainUIDragItemList.AddItem( obj );
					yield return null;
				}
				
				DragObject[i] = null;
			}
		}

		m_DragItemParent.SetActive(false);

		// Signals the same loading check as the early-return path, so the loading flow sees drag
		// items as done either way.
		GameObject.Find("Game").SendMessage("SetGameLoadingCheckInfo", GameManagerUI.GameLoadingCheckInfo.eDragItem);

		DragObject = null;
		// Called after the loaded array is dropped so the now-unreferenced prefab assets can be
		// freed.
		Resources.UnloadUnusedAssets();
	}

	public GameObject GetDragItem(string Name)
	{
		return m_MainUIDragItemList.GetItem(Name);
	}

	public void ReleaseDragItem(GameObject obj)
	{
		// Returns the item hidden under the drag-item parent; LoadDragItem2 must already have
		// created that parent.
		obj.SetActive(false);
		obj.transform.parent = m_DragItemParent.transform;
		m_MainUIDragItemList.AddItem(obj);
	}

	public void ReleaseDragItemAll()
	{
		m_MainUIDragItemList.Release();
	}


	public bool IsBlocker(int Depth)
	{
		bool blocker = false;
		// True when the popup manager reports a blocker at this depth or when either weapon guide
		// object is visible.
		if(UIPopupManagerScript.IsPopupBlocker(Depth))
		{
			return true;
		}
		else if((m_WeaponGuideMain != null && m_WeaponGuideMain.activeSelf) || (m_WeaponGuidePopup != null && m_WeaponGuidePopup.activeSelf))
		{
			return true;
		}

		return blocker;
	}

	/// <summary>
	/// Stores the index but redraws only while the background camera depth is exactly -1. Example:
	/// during loading the depth is 4 or 6, so the index waits for the next SetBGIndex2 call.
	/// </summary>
	public void SetBGIndex(int Index)
	{
		m_BG_Index = Index;
		
		if(m_BGUI.transform.FindChild("Camera").gameObject.camera.depth == -1.0f)
		{
			SetBGIndex2();
		}
	}

	void SetBGIndex2()
	{
		// Activates the background and then shows exactly one of the four images for indexes 0–3.
		m_BGUI.SetActive(true);
		if(m_BG_Index == 0)
		{	
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG01").gameObject.SetActive(true);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG02").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG03").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG04").gameObject.SetActive(false);
		}
		else if(m_BG_Index == 1)
		{
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG01").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG02").gameObject.SetActive(true);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG03").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG04").gameObject.SetActive(false);
		}
		else if(m_BG_Index == 2)
		{
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG01").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG02").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG03").gameObject.SetActive(true);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG04").gameObject.SetActive(false);
		}
		else if(m_BG_Index == 3)
		{
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG01").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG02").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG03").gameObject.SetActive(false);
			m_BGUI.transform.FindChild("Camera/Change/Main_BG/BG04").gameObject.SetActive(true);
		}
	}

	public UIEffectManager GetUIEffectManager()
	{
		return m_UIEffectManager;
	}

	public void BeginIntro()
	{
		LoadIntroUI();
		EventHandlerIntroScript.Begin();
	}

	/// <summary>
	/// Created only once. It is placed under the main page at unit scale because that parent
	/// already carries the UI scaling.
	/// </summary>
	public void LoadIntroUI()
	{
		if(m_Intro == null)
		{
			GameObject intro = Instantiate(Resources.Load("Prefabs/UI/New/Main_Intro")) as GameObject;
			intro.transform.parent = m_MainPageUI.transform;
			intro.transform.localScale = Vector3.one;
			intro.transform.localPosition = Vector3.zero;
			intro.name = "Main_Intro";
			intro.GetComponent<UIEventHandler>().Initialize();

			m_Intro = intro;
			EventHandlerIntroScript = intro.GetComponent<UIEHMainIntro>();
		}
	}

	// Guide
	public void BeginWeaponAndDogGuide(UIEHMainWeaponGuide.EGuideType Type)
	{
	}

	public void LoadWeaponGuideUI()
	{
		// Both guides are created only once: the main guide under the main page and the popup
		// guide under Camera/Popup. IsBlocker treats either one being active as blocking.
		if(m_WeaponGuideMain == null)
		{
			GameObject WeaponGuide = Instantiate(Resources.Load("Prefabs/UI/New/Main_Guide")) as GameObject;
			WeaponGuide.transform.parent = m_MainPageUI.transform;
			WeaponGuide.transform.localScale = Vector3.one;
			WeaponGuide.transform.localPosition = Vector3.zero;
			WeaponGuide.name = "Main_Guide";
			WeaponGuide.GetComponent<UIEventHandler>().Initialize();

			GameObject PopupGuide = Instantiate(Resources.Load("Prefabs/UI/New/Pop_Guide")) as GameObject;
			PopupGuide.transform.parent = m_PopupUI.transform.Find("Camera/Popup").gameObject.transform;
			PopupGuide.transform.localScale = Vector3.one;
			PopupGuide.transform.localPosition = Vector3.zero;
			PopupGuide.name = "Pop_Guide";
			PopupGuide.GetComponent<UIEventHandler>().Initialize();

			m_WeaponGuideMain = WeaponGuide;
			m_WeaponGuidePopup = PopupGuide;
		}
	}

	public bool IsWeaponGuideMode()
	{
		return m_WeaponGuideMode;
	}

	public void EndWeaponGuideMode()
	{
		// End is called only on the guides that are currently visible, then the mode flag is
		// cleared.
		if(m_WeaponGuideMain != null && m_WeaponGuideMain.activeSelf)
		{
			m_WeaponGuideMain.GetComponent<UIEHMainWeaponGuide>().End();
		}

		if(m_WeaponGuidePopup != null && m_WeaponGuidePopup.activeSelf)
		{
			m_WeaponGuidePopup.GetComponent<UIEHPopupWeaponGuide>().End();
		}

		m_WeaponGuideMode = false;
	}


    /// <summary>
    /// Coupon success shows a localized popup and then requests the mail list. The failure handler
    /// below shows only a popup.
    /// </summary>
    void mOnSendCouponSucceed(string msg, int itemKey, string itemName, long quantity)
    {
        GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002, 0),
                                                                                                                                   LocalizationTable.GetLocalizationText(25243, 0),
                                                                                                                                   null, false );
        CSDataProcessor.Instance().RequestMailList();

    }
    void mOnSendCouponFailed(string msg)
    {
        GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002, 0),
                                                                                                                                   LocalizationTable.GetLocalizationText(3010, 0),
                                                                                                                                   null, false );
    }

    public void PlugInLoad()
    {
        // Starts the achievement manager's init coroutine on every platform. Only on Android does
        // it show the plugin popup and register the coupon callbacks. It does not set
        // m_IsInitPlugin.
        StartCoroutine(GameObject.Find( "Game" ).GetComponent<GameAchievementManager>().InitManager());

        if ( Application.platform == RuntimePlatform.Android )
        {
            IgaworksUnityPluginAOS.LiveOps.showPopUp( "abc" );

            IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
            IgaworksUnityPluginAOS.OnSendCouponFailed = mOnSendCouponFailed;
        }
    }

    void HandleIgaworksCouponValidationDidComplete(string result)
    {
        // Shows the same popup and mail refresh as mOnSendCouponSucceed.
        string[] Info = result.Split(',');
        
        GameObject.Find("Game").GetComponent<Game2>().GetObjectManager().UIManagerScript.UIPopupManagerScript.Open_PopupBasic01( LocalizationTable.GetLocalizationText(1002, 0),
                                                                                                                                   LocalizationTable.GetLocalizationText(25243, 0),
                                                                                                                                   null, false );

        CSDataProcessor.Instance().RequestMailList();
    }

	public bool GetIsInitPluginLoad()
	{
		return m_IsInitPlugin;
	}

	/// <summary>
	/// Setting this true lets the next InitLoading→Main ChangePage on Android switch pages instead
	/// of calling PlugInLoad.
	/// </summary>
	public void SetIsInitPluginLoad(bool b)
	{
		m_IsInitPlugin = b;
	}
}
