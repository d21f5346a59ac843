/*
 * Runs step-by-step UI tutorials drawn over the game's existing screens. One step counter is
 * shared by all tutorials: each Next call increments it and starts the coroutine for the current
 * tutorial type with the new value, so each tutorial is a chain of if/else branches keyed by step
 * number. A typical step hides the previous callout, lifts the real control it wants pressed into
 * this overlay with AddObject, points a touch marker at it and types a localized line into a
 * tooltip. A later step calls RemoveObject to give the control back its parent and screen
 * position, and the final step of each chain calls NewTutorialManager.EndTutorial. Init must run
 * once before any tutorial starts, because it caches the targets by hierarchy path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from UIEventHandler. The m_PopupManger, m_DataManager and ObjectManagerScript members
/// used throughout are not declared here, so they come from that base class.
/// </summary>
public class UIEHNewTutorial : UIEventHandler
{
	/// <summary>
	/// Pieces of the overlay assigned in the inspector. Clear hides all of them except m_BGButton,
	/// which it shows, so each step only switches on the few pieces it needs.
	/// </summary>
	public GameObject m_BGButton;
	public GameObject m_BG;
	/// <summary>
	/// Speech-bubble callouts. Init caches each one's Tooltip/Label child as m_LeftTopLabel or
	/// m_RightTopLabel, and TypingText writes into those labels.
	/// </summary>
	public GameObject m_LeftTop;
	public GameObject m_RightTop;
	public GameObject m_Character;
	/// <summary>
	/// Pointing markers placed over the control to press. m_TouchNotice_Back is used only for the
	/// back button in DefenseTutorial. Init sets both arrow animations to loop.
	/// </summary>
	public GameObject m_TouchNotice;
	public GameObject m_TouchNotice_Back;
	public GameObject m_Portion;
	public GameObject m_LevelupInfo;
	public GameObject m_AccountIcons;
	/// <summary>
	/// Highlight rings. ShowObject can rescale them, and the scale persists, so the steps that
	/// scale m_Circle set it back to Vector3.one before moving on.
	/// </summary>
	public GameObject m_Circle;
	public GameObject m_Circle2;
	public GameObject m_Circle3;
	public GameObject m_Arrow;
	public GameObject m_Time;
	public GameObject m_EquipComposeSlot;
	public GameObject m_HostTitle;
	/// <summary>
	/// Gold pickup used only by GoldCollectTutorial. TakeGold plays the animation on its gold/gold
	/// child.
	/// </summary>
	public GameObject m_Gold;
	public GameObject m_SurvivalRank;
	
	/// <summary>
	/// Cached in Init from the two callouts, so TypingText calls never repeat the path lookup.
	/// </summary>
	private UILabel m_LeftTopLabel;
	private UILabel m_RightTopLabel;
	
	/// <summary>
	/// Targets in other panels, resolved by hierarchy path in Init. Each Find(...).gameObject call
	/// throws if its path does not exist at that moment.
	/// </summary>
	private GameObject m_CharacterButton;
	private GameObject m_FirstGunSlot;
	
	/// <summary>
	/// Camera that draws the world map. Map objects are passed to AddObject together with this
	/// camera, so their viewport position is computed with the camera that actually renders them.
	/// </summary>
	private Camera m_MapCamera;
	private GameObject m_Act1;
	private GameObject m_Mission1;
	private GameObject m_Mission1_BG;
	private GameObject m_Mission1_Name;
	private GameObject m_Mission1_Icon;
	private GameObject m_Mission1_Stars;
	private GameObject m_Normal;
	private GameObject m_ItemList;
	private GameObject m_StartButton;
	private GameObject m_Survival1;
	private GameObject m_Ranking;
	private GameObject m_RoundInfo;
	
	private GameObject m_BackButton;
	private GameObject m_ModeButton;
	private GameObject m_DefenseButton;
	private GameObject m_Defense1;
	private GameObject m_Defense1_1;
	private GameObject m_Defense1_1_1;
	private GameObject m_DefenseStart;
	
	/// <summary>
	/// Unlike the fields around it, m_Host and its three icons are not resolved in Init.
	/// HostTutorial step 5 picks them from today's host index.
	/// </summary>
	private GameObject m_Host;
	private GameObject m_Host_Icon1;
	private GameObject m_Host_Icon2;
	private GameObject m_Host_Icon3;
	private GameObject m_HostTime;
	private GameObject m_HostNormal;
	private GameObject m_HostItem;
	
	private GameObject m_Mission2;
	private GameObject m_Mission2_BG;
	private GameObject m_Mission2_Name;
	private GameObject m_Mission2_Icon;
	private GameObject m_Mission2_Stars;
	
	/// <summary>
	/// Scratch slots for step-specific targets. A slot passed to AddObject must keep pointing at
	/// the same object until RemoveObject is called on it, because the restore is keyed by the
	/// object reference.
	/// </summary>
	private GameObject m_TempButton;
	private GameObject m_TempButton2;
	private GameObject m_TempButton3;
	private GameObject m_TempButton4;
	private GameObject m_TempButton5;
	private GameObject m_TempButton6;
	
	/// <summary>
	/// Found on the Game object in Init. Its EndTutorial call closes every chain.
	/// </summary>
	private NewTutorialManager TutorialManagerScript;
	private NewTutorialManager.TutorialType m_TutorialType;
	
	/// <summary>
	/// Step counter shared by every tutorial. Next increments it before dispatch, and Clear sets it
	/// back to 0.
	/// </summary>
	private int m_Count = 0;
	/// <summary>
	/// Original parent and rendering camera of each object currently lifted into the overlay.
	/// Dictionary.Add throws on a duplicate key, so an object cannot be added a second time without
	/// a RemoveObject in between.
	/// </summary>
	private Dictionary<GameObject, Transform> m_AddObject = new Dictionary<GameObject, Transform>();
	private Dictionary<GameObject, Camera> m_CameraInfo = new Dictionary<GameObject, Camera>();
	
	/// <summary>
	/// While false, On_Next ignores taps so that only the highlighted control is meant to move the
	/// chain on. Next itself does not check this flag.
	/// </summary>
	private bool m_BGButtonActive = true;
	/// <summary>
	/// True while Typing is revealing a line. The next Next call then completes the line instead of
	/// advancing the step.
	/// </summary>
	private bool m_Typing = false;
	/// <summary>
	/// Exposed through GetTempButtonActive. This class only sets it inside steps, and Clear resets
	/// it to true.
	/// </summary>
	private bool m_TempButtonActive = true;
	private UILabel m_TypingLabel;
	private string m_TypingText;
	
	/// <summary>
	/// Set true by some steps and reset by Clear. This class writes m_PrevIngame, m_GetHeart and
	/// m_Ingame but never reads them.
	/// </summary>
	public bool m_PrevIngame = false;
	public bool m_GetHeart = false;
	public bool m_Ingame = false;
	/// <summary>
	/// This class reads m_MissionSuccess, m_WeaponIndex, m_EquipIndex and m_IsLeft but never
	/// assigns them, and Clear leaves them as they are, so they must be set before the matching
	/// tutorial runs.
	/// </summary>
	public bool m_MissionSuccess = false;
	public int m_WeaponIndex = 0;
	public int m_EquipIndex = 0;
	public bool m_IsLeft = false;
	/// <summary>
	/// Re-entry guard for TakeGold. It is cleared at the end of TakeGoldSound, not by Clear.
	/// </summary>
	public bool m_IsCollecting  = false;
	
	protected override void Awake()
	{
		// The rename happens before base.Awake runs, so whatever base.Awake does already finds the
		// child under the name tuto.
		transform.Find("Camera/Button/tuto").gameObject.name = "tuto";
		base.Awake();
	}
	
	/// <summary>
	/// Resolves every cross-panel target once. Requires the main UI panels, the first act of the
	/// first world map with at least two missions, the first survival entry and the defense stage
	/// list to exist already. A missing path throws NullReferenceException at the .gameObject
	/// access.
	/// </summary>
	public void Init()
	{
		m_LeftTopLabel = m_LeftTop.transform.Find("Tooltip/Label").GetComponent<UILabel>();
		m_RightTopLabel = m_RightTop.transform.Find("Tooltip/Label").GetComponent<UILabel>();
		
		m_CharacterButton = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.transform.Find("Main_BottomMenu/character").gameObject;
		m_FirstGunSlot = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.transform.Find("Ca_Info/Weapon/MainWeapon02").gameObject;
		
		m_MapCamera = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.transform.Find("Map").GetComponent<Camera>();
		// Index [0] of the world map and act lists, and missions [0] and [1] below, assume those
		// lists are already populated.
		m_Act1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[0].m_ActObj;
		m_Mission1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[0].m_MissionInfoList[0];
		m_Mission1_BG = m_Mission1.transform.Find("Background").gameObject;
		m_Mission1_Name = m_Mission1.transform.Find("Label_Name").gameObject;
		m_Mission1_Icon = m_Mission1.transform.Find("Icon").gameObject;
		m_Mission1_Stars = m_Mission1.transform.Find("Grade_Stars").gameObject;
		m_Normal = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_MissionRightSide.transform.Find("Grade/grade_grid/Nomal").gameObject;
		m_ItemList = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_MissionRightSide.transform.Find("Under/DropItem_List/Base_Primary_left/ItemList/grid").gameObject;
		m_StartButton = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_MissionRightSide.transform.Find("Under/Inner_button").gameObject;
		
		m_Survival1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_Survival.m_SurvivalInfoList[0].transform.Find("Background").gameObject;
		m_Ranking = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_SurvivalLeftSide.transform.Find("Side_Surv/Rank_labels").gameObject;
		m_RoundInfo = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_SurvivalRightSide.transform.Find("Surv_info").gameObject;

		m_BackButton = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.transform.Find("Main_Cancel/Button").gameObject;
		m_ModeButton = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom_Script.UI_ModeSelect;
		m_DefenseButton = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Adventure_Script.m_DefenceMode.transform.Find("Box").gameObject;
		m_Defense1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_DefenceMap.transform.Find("Def_road/def_01").gameObject;
		// Looks up an instantiated clone, so the defense stage grid must already be filled when
		// Init runs.
		m_Defense1_1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.DefenceMapList.transform.Find("Grid/UIDefStage(Clone)").gameObject;
		m_Defense1_1_1 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_DefenceRightSide.transform.Find("Grade/grade_grid/Nomal").gameObject;
		m_DefenseStart = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_DefenceRightSide.transform.Find("Under/Inner_button").gameObject;
		
		m_HostTime = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_HostLeftSide.transform.Find("PlayReward").gameObject;
		m_HostNormal = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_HostRightSide.transform.Find("Grade/grade_grid/Nomal").gameObject;
		m_HostItem = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.m_HostRightSide.transform.Find("Under/DropItem_List/Base_Primary_left/ItemList/grid").gameObject;
		
		m_Mission2 = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_WorldMapInfoList[0].m_ActInfoList[0].m_MissionInfoList[1];
		m_Mission2_BG = m_Mission2.transform.Find("Background").gameObject;
		m_Mission2_Name = m_Mission2.transform.Find("Label_Name").gameObject;
		m_Mission2_Icon = m_Mission2.transform.Find("Icon").gameObject;
		m_Mission2_Stars = m_Mission2.transform.Find("Grade_Stars").gameObject;
		
		// GameObject.Find only sees active objects, so the Game object must be active at this
		// point.
		TutorialManagerScript = GameObject.Find("Game").GetComponent<NewTutorialManager>();
		
		// Puts the overlay into its idle state before the first tutorial starts: counter at 0,
		// background button shown, every other piece hidden.
		Clear();
		
		// The two arrow animations are set to loop once, here, so the steps that show a marker do
		// not have to start them again.
		m_TouchNotice.transform.Find("arrow").animation.wrapMode = WrapMode.Loop;
		m_TouchNotice.transform.Find("arrow").animation.Play();
		m_TouchNotice_Back.transform.Find("arrow").animation.wrapMode = WrapMode.Loop;
		m_TouchNotice_Back.transform.Find("arrow").animation.Play();
	}
	
	/// <summary>
	/// Resets the counter, the typing state, both gate flags and the three in-game flags, then
	/// hides every overlay piece except m_BGButton. The step-0 branch of each chain calls it, which
	/// is how a chain restarts from a clean state.
	/// </summary>
	private void Clear()
	{
		m_Count = 0;
		m_Typing = false;
		m_BGButtonActive = true;
		m_TempButtonActive = true;
		
		m_PrevIngame = false;
		m_GetHeart = false;
		m_Ingame = false;
		
		ShowObject(m_BGButton);
		HideObject(m_BG);
		HideObject(m_LeftTop);
		HideObject(m_RightTop);
		HideObject(m_Character);
		HideObject(m_TouchNotice);
		HideObject(m_TouchNotice_Back);
		HideObject(m_Portion);
		HideObject(m_LevelupInfo);
		HideObject(m_AccountIcons);
		HideObject(m_Circle);
		HideObject(m_Circle2);
		HideObject(m_Circle3);
		HideObject(m_Arrow);
		HideObject(m_Time);
		HideObject(m_EquipComposeSlot);
		HideObject(m_HostTitle);
		HideObject(m_Gold);
		HideObject(m_SurvivalRank);
	}
	
	/// <summary>
	/// Only selects which chain Next dispatches to. It does not reset m_Count, so step 0 still has
	/// to run to clear the counter.
	/// </summary>
	public void SetTutorialType(NewTutorialManager.TutorialType Type)
	{
		m_TutorialType = Type;
	}
	
	public NewTutorialManager.TutorialType GetTutorialType()
	{
		return m_TutorialType;
	}
	
	public bool GetTempButtonActive()
	{
		return m_TempButtonActive;
	}
	
	/// <summary>
	/// Entry point for background taps. It adds the m_BGButtonActive gate on top of the checks that
	/// Next makes itself.
	/// </summary>
	public void On_Next()
	{
		// activeSelf tests this overlay's own flag, so taps are ignored while the overlay object
		// is switched off.
		if(!transform.gameObject.activeSelf)
			return;
		
		if(!m_BGButtonActive)
			return;
		
		Next();
	}
	
	/// <summary>
	/// Moves the current tutorial on by one step. Other code can call it directly to advance even
	/// while background taps are blocked.
	/// </summary>
	public void Next()
	{
		if(!transform.gameObject.activeSelf)
			return;

		// A tap during typing finishes the line: the coroutine is stopped by name, which works
		// because TypingText started it by name, the full text is shown, and m_Count does not
		// change.
		if(m_Typing)
		{
			m_Typing = false;
			StopCoroutine("Typing");
			m_TypingLabel.text = m_TypingText;
			return;
		}
		
		// The increment comes before dispatch, so after Clear the first Next runs step 1 and Next
		// never passes 0. Each step is its own coroutine, so a step still waiting in
		// WaitForSeconds keeps running if another step is started meanwhile.
		m_Count++;
		// A type with no branch here still increments the counter but starts nothing.
		if(m_TutorialType == NewTutorialManager.TutorialType.EGunLevelUp)
		{
			StartCoroutine("GunLevelUpTutorial", m_Count);		
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EGunLevelUp2)
		{
			StartCoroutine("GunLevelUpTutorial2", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EGunCompose)
		{
			StartCoroutine("GunComposeTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EGunTranscend)
		{
			StartCoroutine("GunTranscendTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EEquipLevelUp)
		{
			StartCoroutine("EquipLevelUpTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EEquipCompose)
		{
			StartCoroutine("EquipComposeTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EContract)
		{
			StartCoroutine("ContractTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EAbilityCompose)
		{
			StartCoroutine("AbilityComposeTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EGoldCollect)
		{
			StartCoroutine("GoldCollectTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EMission)
		{
			StartCoroutine("MissionTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.ESurvival)
		{
			StartCoroutine("SurvivalTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EDefense)
		{
			StartCoroutine("DefenseTutorial", m_Count);
		}
		else if(m_TutorialType == NewTutorialManager.TutorialType.EHost)
		{
			StartCoroutine("HostTutorial", m_Count);
		}
	}
	
	/// <summary>
	/// Stores the target label and full text in fields shared with Next, which uses them to
	/// complete the line on a tap, then starts Typing by name so that it can be stopped by name.
	/// </summary>
	private void TypingText(UILabel label, string TypingText)
	{
		m_TypingLabel = label;
		m_TypingText = TypingText;
		StartCoroutine("Typing", label);
	}
	
	/// <summary>
	/// Reveals the stored text one character every 0.025 s, so a 40-character line takes about 1 s.
	/// An empty string skips the loop and leaves m_Typing false almost at once.
	/// </summary>
	private IEnumerator Typing(UILabel label)
	{
		m_Typing = true;
		label.text = string.Empty;
		for(int i = 0; i < m_TypingText.Length; i++)
		{
			label.text += m_TypingText[i];
			yield return new WaitForSeconds(0.025f);
		}
		// Reached only when every character has been shown. A Next call in the meantime stops the
		// coroutine before this line and clears the flag itself.
		m_Typing = false;
	}
	
	/// <summary>
	/// Lifts a UI object into the overlay under Camera/Base while keeping it at the same spot on
	/// screen. The camera defaults to the nearest Camera above the object. Map objects pass
	/// m_MapCamera instead.
	/// </summary>
	private void AddObject(GameObject Origin, Camera camera = null)
	{
		// Both dictionaries take the object as key, so adding an object that is already lifted
		// throws here before anything is moved.
		m_AddObject.Add(Origin, Origin.transform.parent);
		if(camera == null)
		{
			m_CameraInfo.Add(Origin, Origin.transform.GetComponentInParent<Camera>());
		}
		else
		{
			m_CameraInfo.Add(Origin, camera);
		}
		Origin.transform.parent = transform.Find ("Camera/Base");
		// Tells NGUI that the parent changed, so the widgets under the object refresh their panel.
		NGUITools.MarkParentAsChanged(Origin);
	
		// Converts world to viewport with the original camera, then viewport to world with the
		// overlay camera. A button at viewport (0.5, 0.2) under the map camera ends up at (0.5,
		// 0.2) under the overlay camera, so it does not jump on screen.
		Vector3 tempViewport = m_CameraInfo[Origin].WorldToViewportPoint(Origin.transform.position);
		Origin.transform.position = transform.Find("Camera").GetComponent<Camera>().ViewportToWorldPoint(tempViewport);
	}
	
	/// <summary>
	/// Reverses AddObject. An object that is not currently lifted is ignored, so a second call on
	/// the same object does nothing.
	/// </summary>
	private void RemoveObject(GameObject Obj)
	{
		if(m_AddObject.ContainsKey(Obj))
		{
			Obj.transform.parent = m_AddObject[Obj];
			NGUITools.MarkParentAsChanged(Obj);
		
			// Reverse of the conversion in AddObject: viewport from the overlay camera, then world
			// from the recorded original camera. The dictionary entries are removed only after
			// they have been used.
			Vector3 tempViewport = transform.Find("Camera").GetComponent<Camera>().WorldToViewportPoint(Obj.transform.position);
			Obj.transform.position = m_CameraInfo[Obj].ViewportToWorldPoint(tempViewport);
			m_AddObject.Remove(Obj);
			m_CameraInfo.Remove(Obj);
		}
	}
	
	private void ShowObject(GameObject Obj)
	{
		Obj.SetActive(true);
	}
	
	/// <summary>
	/// Shows Obj at the world position of Pos. A scale of 0 keeps that axis, and any other value
	/// replaces it and stays until something resets it. For example, ShowObject(m_Circle, x, 3, 3)
	/// leaves the circle at 3×3 until AbilityComposeTutorial step 8 sets it back to one.
	/// </summary>
	private void ShowObject(GameObject Obj, GameObject Pos, float ScaleX = 0, float ScaleY = 0)
	{
		Obj.SetActive(true);
		Obj.transform.position = Pos.transform.position;
		if(ScaleX != 0)
			Obj.transform.localScale = new Vector3(ScaleX, Obj.transform.localScale.y, Obj.transform.localScale.z);
		if(ScaleY != 0)
			Obj.transform.localScale = new Vector3(Obj.transform.localScale.x, ScaleY, Obj.transform.localScale.z);
	}
	
	private void HideObject(GameObject Obj)
	{
		Obj.SetActive(false);
	}
	
	/// <summary>
	/// Weapon level-up chain, steps 0–11: intro character, three lines, then presses on the
	/// character menu button, the first gun slot, the LevelUp button of gun info, the LevelUp
	/// button of the upgrade popup and the result confirm button, then a closing line and
	/// EndTutorial.
	/// </summary>
	public IEnumerator GunLevelUpTutorial(int Count)
	{
		if(Count == 0)
		{
			// Clear inside step 0 sets m_Count back to 0, so the following Next runs step 1
			// whatever the counter held before.
			Clear();
			
			ShowObject(m_BG);
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			// The line depends on m_MissionSuccess: a plain lookup when it is true,
			// GetLocalizationText2 with extra arguments when it is false. The else-if only repeats
			// the negated test, so exactly one branch runs.
			if(m_MissionSuccess)
			{
				TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40102, 3));
			}
			else if(!m_MissionSuccess)
			{
				TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText2(40102, 3, 1, null));
			}
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40102, 4));
		}
		else if(Count == 3)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40102, 5));
		}
		else if(Count == 4)
		{
			HideObject(m_RightTop);
			
			// Background taps stop here. Step 5 has to come from a Next call other than On_Next,
			// which is what leaves the lifted button as the only way on.
			m_BGButtonActive = false;
			AddObject(m_CharacterButton);
			ShowObject(m_TouchNotice, m_CharacterButton);
		}
		else if(Count == 5)
		{
			// The character button goes back to its own panel before background taps are enabled
			// again.
			RemoveObject(m_CharacterButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40102, 7));
		}
		else if(Count == 6)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			AddObject(m_FirstGunSlot);
			ShowObject(m_TouchNotice, m_FirstGunSlot.transform.Find("Button/Bg").gameObject);
		}
		else if(Count == 7)
		{
			RemoveObject(m_FirstGunSlot);
			HideObject(m_TouchNotice);
			
			// The popup button is looked up only after the half-second wait, so its path must
			// exist by then.
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_GunInfo.transform.Find("Base/Button_Lv1n14/LevelUp").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Font").gameObject);
		}
		else if(Count == 8)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Button/Button_Lv1n14/LevelUp").gameObject;
			AddObject(m_TempButton);
			ShowObject (m_TouchNotice, m_TempButton);
		}
		else if(Count == 9)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			//레벨업 대기
			HideObject(m_BG);
			// m_BG stays hidden for the whole 4.5 s wait and is shown again before the result
			// popup's Button is lifted and marked.
			yield return new WaitForSeconds(4.5f);
			ShowObject(m_BG);
			m_TempButton = m_PopupManger.Pop_Basic01.transform.Find("Button").gameObject;
			AddObject(m_TempButton);
			ShowObject (m_TouchNotice, m_TempButton);
		}
		else if(Count == 10)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40102, 12));
		}
		else if(Count == 11)
		{
			// EndTutorial hands control back. m_Count is left as it is until the next Clear.
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Second level-up chain, steps 0–16, on the weapon in m_WeaponIndex: it opens gun info for
	/// that weapon, lifts LevelUp, explains a material slot and the gun slot, then walks through
	/// choosing a material weapon from the list and confirming the upgrade.
	/// </summary>
	public IEnumerator GunLevelUpTutorial2(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			// Background taps stay blocked for all 4.5 s of waits, so step 1 cannot start before
			// the gun info popup has been reopened and the character is shown.
			m_BGButtonActive = false;
			yield return new WaitForSeconds(3.5f);
			m_PopupManger.CloseAllPopup();
			yield return new WaitForSeconds(0.5f);
			m_PopupManger.Open_GunInfo(m_WeaponIndex, 0, 0);
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;
			
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 2));
		}
		else if(Count == 2)
		{
			HideObject(m_RightTop);

			m_BGButtonActive = false;
			m_TempButton = m_PopupManger.Pop_GunInfo.transform.Find("Base/Button_Lv1n14/LevelUp").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Font").gameObject);
		}
		else if(Count == 3)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);

			yield return new WaitForSeconds(0.5f);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 4));
		}
		else if(Count == 4)
		{
			HideObject(m_RightTop);

			m_BGButtonActive = false;
			m_TempButtonActive = false;
			// This material slot stays lifted through step 5, which copies its icon sprite name
			// and label text into m_Portion. Step 6 removes it before m_TempButton is reassigned.
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Iteminfo/Slot_item/ItemBox_left/grid/Icon_Gunsmith_03").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Base_white01").gameObject);
		}
		else if(Count == 5)
		{
			HideObject(m_TouchNotice);

			m_BGButtonActive = true;
			ShowObject(m_Portion);
			m_Portion.transform.Find("Base/Icon").GetComponent<UISprite>().spriteName = m_TempButton.transform.Find("Icon").GetComponent<UISprite>().spriteName;
			m_Portion.transform.Find("Base/Label").GetComponent<UILabel>().text = m_TempButton.transform.Find("Label").GetComponent<UILabel>().text;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 6));
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			HideObject(m_Portion);
			HideObject(m_RightTop);

			m_BGButtonActive = false;
			// Slot_Gun stays lifted from step 6 through step 10, where the marker is placed on it
			// again, and step 11 removes it. m_TempButton must not be reassigned in between.
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Iteminfo/Slot_Gun").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 7)
		{
			HideObject(m_TouchNotice);

			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 8));
		}
		else if(Count == 8)
		{
			ShowObject(m_LevelupInfo);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 9));
		}
		else if(Count == 9)
		{
			HideObject(m_LevelupInfo);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 10));
		}
		else if(Count == 10)
		{
			HideObject(m_RightTop);

			m_BGButtonActive = false;
			// m_TempButtonActive, set false at step 4, goes back to true here, just as the gun
			// slot becomes the target again.
			m_TempButtonActive = true;
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 11)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);

			yield return new WaitForSeconds(0.5f);
			// Looks up the first instantiated row of the upgrade list, so after the wait the list
			// must already contain a UIWeaponUpgrade_global clone.
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().UI_WeaponListUpgrade.transform.Find("WeaponGrid/UIWeaponUpgrade_global(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Item01").gameObject);
		}
		else if(Count == 12)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().UI_BottomInfo.transform.Find("Button_Choose").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 13)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Button/Button_Lv1n14/LevelUp").gameObject;
			AddObject(m_TempButton);
			ShowObject (m_TouchNotice, m_TempButton);
		}
		else if(Count == 14)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			//레벨업 대기
			HideObject(m_BG);
			// Same 4.5 s wait with the background hidden as in the first level-up chain, followed
			// by the result confirm button.
			yield return new WaitForSeconds(4.5f);
			ShowObject(m_BG);
			m_TempButton = m_PopupManger.Pop_Basic01.transform.Find("Button").gameObject;
			AddObject(m_TempButton);
			ShowObject (m_TouchNotice, m_TempButton);
		}
		else if(Count == 15)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40103, 17));
		}
		else if(Count == 16)
		{
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Gun compose chain, steps 0–10: opens gun info with weapon index -1, lifts the compose
	/// button, circles a material slot, presses through the compose select and decision popups,
	/// plays the compose effect, then rewards the player.
	/// </summary>
	public IEnumerator GunComposeTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			// Taps stay blocked for the 4.5 s of waits while the popups are closed and gun info is
			// reopened.
			m_BGButtonActive = false;
			yield return new WaitForSeconds(3.5f);
			m_PopupManger.CloseAllPopup();
			yield return new WaitForSeconds(0.5f);
			m_PopupManger.Open_GunInfo(-1, 0, 0);
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;
			
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40104, 2));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40104, 3));
		}
		else if(Count == 3)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			m_TempButton = m_TempButton = m_PopupManger.Pop_GunInfo.transform.Find("Base/Button_Lv15/Button_GunCom_On").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 4)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;
			m_TempButtonActive = false;
			// The material slot is only circled, not marked, and background taps stay enabled, so
			// steps 5 and 6 advance from the background.
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Iteminfo/Slot_item/ItemBox_Center/grid/Icon_Gunsmith_01").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_Circle, m_TempButton.transform.Find("Base_white01").gameObject);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40104, 6));
		}
		else if(Count == 5)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40104, 7));
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			HideObject(m_Circle);
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			m_TempButtonActive = true;
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade_Global.transform.Find("Base/Button/Button_Lv1n14/LevelUp").gameObject;
			AddObject(m_TempButton);
			ShowObject (m_TouchNotice, m_TempButton);
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_WeaponComposeSelect.transform.Find("Base/Gun04").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Button02/Label_Price").gameObject);
		}
		else if(Count == 8)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButtonActive = false;
			m_TempButton = m_PopupManger.Pop_WeaponComposeDecision.transform.Find("Button02").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 9)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			// Both compose popups are closed before the effect is started on the upgrade popup
			// underneath.
			m_PopupManger.ClosePopup(m_PopupManger.Pop_WeaponComposeDecision, true);
			m_PopupManger.ClosePopup(m_PopupManger.Pop_WeaponComposeSelect, true);
			
			//합성 연출
			m_PopupManger.Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().m_NewWeaponIndex = -2; //연출용. 실제 합성은 하지 않음
			m_PopupManger.Pop_WeaponUpgrade_Global.GetComponent<UIEHPopupWeaponUpgradeGlobal>().StartComposeEffect();
			HideObject(m_BG);
			// Background hidden for the 3 s effect, then shown again for the closing line.
			yield return new WaitForSeconds(3f);
			ShowObject(m_BG);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40104, 11));
		}
		else if(Count == 10)
		{
			// All popups are closed before EndTutorial. The notice popup and the reward request
			// come after it, with the numbers passed through as they stand.
			m_PopupManger.CloseAllPopup();
			
			TutorialManagerScript.EndTutorial();
			
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5478, 0));
			CSDataProcessor.Instance().RequestTutorialReward(21, 5024, 333);
		}
	}
	
	/// <summary>
	/// Equipment level-up chain, steps 0–8. m_IsLeft decides both which argument of
	/// Open_PopEquipmenInfo carries m_EquipIndex and which half of the popup the LevelUp button is
	/// taken from, so the two choices always match.
	/// </summary>
	public IEnumerator EquipLevelUpTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);

			m_BGButtonActive = false;
			// Taps stay blocked while popups close and the equipment info popup opens, one second
			// in total.
			m_PopupManger.CloseAllPopup();
			yield return new WaitForSeconds(0.5f);
			if(m_IsLeft)
			{
				m_PopupManger.Open_PopEquipmenInfo(0,m_EquipIndex,-1,-1,-1f,-1f,-1f);
			}
			else
			{
				m_PopupManger.Open_PopEquipmenInfo(0,-1,m_EquipIndex,-1,-1f,-1f,-1f);
			}
			
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;

			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40105, 2));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40105, 3));
		}
		else if(Count == 3)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40105, 4));
		}
		else if(Count == 4)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			// Base 01 goes with m_EquipIndex passed as the second argument in step 0, Base 02 with
			// it passed as the third.
			if(m_IsLeft)
			{
				m_TempButton = m_PopupManger.Pop_EquipmenInfo.transform.Find("Base 01/Button/LevelUp").gameObject;
			}
			else
			{
				m_TempButton = m_PopupManger.Pop_EquipmenInfo.transform.Find("Base 02/Button/LevelUp").gameObject;
			}
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 5)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			// Looks up the first instantiated row of the equipment upgrade list, which must exist
			// after the half-second wait.
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UI_ListUpgrade.transform.Find("WeaponGrid/UIWeaponUpgrade_global(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Item01").gameObject);
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UI_BottomInfo.transform.Find("Button_Upgrade").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			// Background hidden for the 3 s upgrade wait, then the closing line is typed.
			HideObject(m_BG);
			yield return new WaitForSeconds(3f);
			ShowObject(m_BG);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40105, 8));
		}
		else if(Count == 8)
		{
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Equipment compose chain, steps 0–9: opens equipment info with every index at -1, then
	/// presses compose, an empty compose slot, a list row, Choose and OK, plays the effect and
	/// gives the reward.
	/// </summary>
	public IEnumerator EquipComposeTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			m_BGButtonActive = false;
			yield return new WaitForSeconds(3.5f);
			m_PopupManger.CloseAllPopup();
			yield return new WaitForSeconds(0.5f);
			m_PopupManger.Open_PopEquipmenInfo(0,-1,-1,-1,-1f,-1f,-1f);
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;

			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40106, 2));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40106, 3));
		}
		else if(Count == 3)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			// Unlike the level-up chain, the compose button is always taken from Base 02.
			m_TempButton = m_PopupManger.Pop_EquipmenInfo.transform.Find("Base 02/Button/compose").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 4)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_EquipmentCompose.transform.Find("Base/Slot2").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Base/Empty02").gameObject);
			
			// m_EquipComposeSlot is shown next to the marker and hidden again at step 5.
			ShowObject(m_EquipComposeSlot);
		}
		else if(Count == 5)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			HideObject(m_EquipComposeSlot);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UI_ListUpgrade.transform.Find("WeaponGrid/UIWeaponUpgrade_global(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Item01").gameObject);
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_TempButton = m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UI_BottomInfo.transform.Find("Button_Choose").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_TempButtonActive = false;
			m_TempButton = m_PopupManger.Pop_EquipmentCompose.transform.Find("Base/Button/OK/").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("button_Base").gameObject);
		}
		else if(Count == 8)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			// The effect plays while the background is hidden for 3 s. Background taps come back
			// only after it ends.
			m_PopupManger.Pop_EquipmentCompose.GetComponent<UIEHPopupEquipCompose>().StartEffect(-2);
			//합성 연출
			HideObject(m_BG);
			yield return new WaitForSeconds(3f);
			ShowObject(m_BG);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40106, 9));
		}
		else if(Count == 9)
		{
			// Same ending as the gun compose chain: popups closed, EndTutorial, then the notice
			// popup and the reward request.
			m_PopupManger.CloseAllPopup();
			
			TutorialManagerScript.EndTutorial();
			
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5479, 0));
			CSDataProcessor.Instance().RequestTutorialReward(41, 402, 334);
		}
	}
	
	/// <summary>
	/// Skill panel chain, steps 0–8. It never sets m_BGButtonActive to false, so every step
	/// advances from the background; parts of the account popup are only lifted for display.
	/// </summary>
	public IEnumerator ContractTutorial(int Count)
	{
		if(Count == 0)
		{
			// The account popup is prepared before Clear: tutorial UI on, the tooltip of node 10
			// shown, and the popup's own tooltip hidden.
			m_PopupManger.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().SetTutorialUI();
			m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/PassiveSkills/10/Staroppen").GetComponent<UIAccountSkillDetailInfo>().ShowToolTip(true);
			m_PopupManger.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ShowToolTip(false,10,2,null,1);
			
			Clear();
			
			ShowObject(m_BG);
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 2));
		}
		else if(Count == 2)
		{
			ShowObject(m_AccountIcons);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 3));
		}
		else if(Count == 3)
		{
			HideObject(m_AccountIcons);
			
			m_TempButtonActive = false;
			m_TempButton = m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/PassiveSkills").gameObject;
			AddObject(m_TempButton);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 4));
		}
		else if(Count == 4)
		{
			// Shows the popup tooltip with the same arguments that step 5 passes to hide it again.
			m_PopupManger.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ShowToolTip(true,10,2,null,1);
			m_TempButton2 = m_PopupManger.Pop_AccountInfo.transform.Find("Base/ToolTip/Base").gameObject;
			AddObject(m_TempButton2);
			ShowObject(m_Circle, m_TempButton2);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 5));
		}
		else if(Count == 5)
		{
			// Both lifted objects go back before m_TempButton is reassigned below.
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			m_PopupManger.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ShowToolTip(false,10,2,null,1);
			HideObject(m_Circle);
			
			m_TempButton = m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/Skill_line").gameObject;
			AddObject(m_TempButton);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 6));
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			// Three skill nodes from different rows are lifted together and all put back at step
			// 7.
			m_TempButton = m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/Skill_line/Skillselect_5/SkillGroup/skill_Damege").gameObject;
			m_TempButton2 = m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/Skill_line/Skillselect_15/SkillGroup/skill_Defence").gameObject;
			m_TempButton3 = m_PopupManger.Pop_AccountInfo.transform.Find("Skill_page/Skill/Skill_line/Skillselect_25/SkillGroup/skill_Damege").gameObject;
			AddObject(m_TempButton);
			AddObject(m_TempButton2);
			AddObject(m_TempButton3);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 7));
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40107, 8));
		}
		else if(Count == 8)
		{
			m_PopupManger.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ClosePopup();
			
			TutorialManagerScript.EndTutorial();
		}
		
		// The only yield in this method. It makes the method an iterator, which StartCoroutine
		// needs; every step finishes in one frame.
		yield return null;

	}
	
	/// <summary>
	/// Special ability combine chain, steps 0–10: fills the combine list, lifts a list row, then
	/// both ability slots, then the combine slot and button, and finally the result popup's button.
	/// </summary>
	public IEnumerator AbilityComposeTutorial(int Count)
	{
		if(Count == 0)
		{

			// The combine list is filled for argument 0 before Clear, so its rows exist when step
			// 4 looks one up.
			m_PopupManger.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().SetSpecialAbilityCombieItemList(0);
			
			Clear();
			
			ShowObject(m_BG);
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40110, 2));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40110, 3));
		}
		else if(Count == 3)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40110, 4));
		}
		else if(Count == 4)
		{
			HideObject(m_RightTop);
			m_BGButtonActive = false;
			// This row stays lifted until step 8, which removes it together with the combine slot
			// and button.
			m_TempButton = m_PopupManger.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().m_SpecialAbilityList.
				transform.Find("Grid/UISpecialAbilityCombine(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("sellButton/Sprite").gameObject);
		}
		else if(Count == 5)
		{
			// Steps 5 and 6 only lift the first and then the second ability slot. No text changes
			// and the marker stays where step 4 placed it.
			m_TempButton2 = m_PopupManger.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().m_SpecialAbilitySlot[0];
			AddObject(m_TempButton2);
		}
		else if(Count == 6)
		{
			m_TempButton3 = m_PopupManger.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().m_SpecialAbilitySlot[1];
			AddObject(m_TempButton3);
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			HideObject(m_TouchNotice);
			
			m_TempButton2 = m_PopupManger.Pop_SpecialAbilityCombine.transform.Find("Base/Combine/slot").gameObject;
			AddObject(m_TempButton2);
			// Scales the circle to 3×3 around the slot. Step 8 sets it back to one after hiding
			// it.
			ShowObject(m_Circle, m_TempButton2.transform.Find("abilslot_02").gameObject, 3, 3);
			
			m_TempButton3 = m_PopupManger.Pop_SpecialAbilityCombine.transform.Find("Base/buttons/Button03_On").gameObject;
			AddObject(m_TempButton3);
			ShowObject(m_TouchNotice, m_TempButton3.transform.Find("button_1").gameObject);
		}
		else if(Count == 8)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			HideObject(m_Circle);
			m_Circle.transform.localScale = Vector3.one;
			HideObject(m_TouchNotice);
			
			// Waits 3 s before looking up the result popup's button, so that popup must be open by
			// then.
			yield return new WaitForSeconds(3f);
			m_TempButton = m_PopupManger.Pop_SpecialAbilityCombineResult.transform.Find("Base/Button").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 9)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40110, 11));
		}
		else if(Count == 10)
		{
			TutorialManagerScript.EndTutorial();
			// The combine popup is refreshed after EndTutorial.
			m_PopupManger.Pop_SpecialAbilityCombine.GetComponent<UIEHPopupSpecialAbilityCombine>().RefreshWindow();
		}
	}
	
	/// <summary>
	/// Gun transcend chain, steps 0–8: picks the target gun, lifts a list row, then the strengthen
	/// button and the plus-gun slot, and finally three gun info labels for display.
	/// </summary>
	public IEnumerator GunTranscendTutorial(int Count)
	{
		if(Count == 0)
		{
			// Sets the target gun before Clear, so the list row looked up in step 4 exists.
			m_PopupManger.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SetTargetGun();
			
			Clear();
			
			ShowObject(m_BG);
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40109, 2));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40109, 3));
		}
		else if(Count == 3)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40109, 4));
		}
		else if(Count == 4)
		{
			HideObject(m_RightTop);
			m_BGButtonActive = false;
			m_TempButton = m_PopupManger.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().UI_TargetWeaponList.transform.Find("Grid/UIGunTranscend(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton.transform.Find("Item01/State/Select/Base_Primary").gameObject);
		}
		else if(Count == 5)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_TempButton = m_PopupManger.Pop_GunTranscend.transform.Find("Base/Strong/Button03_On").gameObject;
			AddObject(m_TempButton);
			m_TempButton2 = m_PopupManger.Pop_GunTranscend.transform.Find("Base/Gun_Info/Plus_Gun").gameObject;
			AddObject(m_TempButton2);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 6)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			HideObject(m_TouchNotice);
			
			// Waits 3 s before lifting the gun info labels. Background taps, blocked since step 4,
			// come back right after.
			yield return new WaitForSeconds(3f);
			
			m_BGButtonActive = true;
			
			// Three gun info labels are lifted with no marker or text. Step 7 puts them back and
			// types the closing line.
			m_TempButton = m_PopupManger.Pop_GunInfo.transform.Find("Base/WeaponInfo/Lim_Font").gameObject;
			AddObject(m_TempButton);
			m_TempButton2 = m_PopupManger.Pop_GunInfo.transform.Find("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").gameObject;
			AddObject(m_TempButton2);
			m_TempButton3 = m_PopupManger.Pop_GunInfo.transform.Find("Base/WeaponDetail02/01/Label_Ammo_Up").gameObject;
			AddObject(m_TempButton3);
		}
		else if(Count == 7)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40109, 8));
		}
		else if(Count == 8)
		{
			m_PopupManger.CloseAllPopup();
			
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Gold collect chain, steps 0–6: highlights the second mission on the map, then shows the gold
	/// pickup, lets the player collect it through TakeGold and types a closing line.
	/// </summary>
	public IEnumerator GoldCollectTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			m_BGButtonActive = false;
			yield return new WaitForSeconds(1f);
			m_BGButtonActive = true;

			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40108, 2));
		}
		else if(Count == 2)
		{
			m_TempButtonActive = false;
			// The parts of the second mission are lifted with m_MapCamera so they keep their map
			// position, and the circle goes on the icon.
			AddObject(m_Mission2_BG, m_MapCamera);
			AddObject(m_Mission2_Name, m_MapCamera);
			AddObject(m_Mission2_Icon, m_MapCamera);
			AddObject(m_Mission2_Stars, m_MapCamera);
			ShowObject(m_Circle, m_Mission2_Icon);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40108, 3));
		}
		else if(Count == 3)
		{
			RemoveObject(m_Mission2_BG);
			RemoveObject(m_Mission2_Name);
			RemoveObject(m_Mission2_Icon);
			RemoveObject(m_Mission2_Stars);
			HideObject(m_Circle);
			
			// m_Gold is shown first and then used as the circle's position, which moves only the
			// circle.
			ShowObject(m_Gold);
			ShowObject(m_Circle, m_Gold);
			
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40108, 4));
		}
		else if(Count == 4)
		{
			HideObject(m_Circle);
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			m_TempButtonActive = true;
			// Background taps are blocked with the marker on the gold. Step 5 needs a Next call
			// from elsewhere.
			ShowObject(m_TouchNotice, m_Gold);
		}
		else if(Count == 5)
		{
			// After TakeGold, half a second passes before the gold is hidden and background taps
			// come back.
			TakeGold();
			m_TempButtonActive = false;
			
			yield return new WaitForSeconds(0.5f);
			HideObject(m_Gold);
			HideObject(m_TouchNotice);
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40108, 6));
		}
		else if(Count == 6)
		{
			TutorialManagerScript.EndTutorial();
		}
		
		// Final yield, reached after every step, including the steps that already waited.
		yield return null;
	}
	
	/// <summary>
	/// Ignores re-entry while m_IsCollecting is true. TakeGoldSound clears the flag about 1.4 s
	/// later (0.4 s of sound plus 1.0 s) after sending the gold request. Stop followed by Play
	/// restarts the animation from its start.
	/// </summary>
	private void TakeGold()
	{
		if(m_IsCollecting)
			return;
		
		m_IsCollecting = true;
		
		StartCoroutine("TakeGoldSound");
		
		m_Gold.transform.FindChild("gold/gold").GetComponent<Animation>().Stop("Mission_GetGold_01");
		m_Gold.transform.FindChild("gold/gold").GetComponent<Animation>().Play("Mission_GetGold_01");
	}
	
	private IEnumerator TakeGoldSound()
	{
		// The gold sound plays for 0.4 s, then the request is sent 1.0 s after the sound stops.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_gold, true);
		yield return new WaitForSeconds(0.4f);
		ObjectManagerScript.SoundManagerScript.StopUISound(SoundManager.EUISoundType.se_ui_result_gold);
		
		yield return new WaitForSeconds(1.0f);
		
		CSDataProcessor.Instance().RequestTakeGoldTutorial(1001021);

		m_IsCollecting = false;
	}
	
	/// <summary>
	/// Mission chain, steps 0–24: act and mission on the map, grade and drop list, mission start,
	/// then the game start popup's character tab and info, an item slot, and finally the start
	/// button, which hides the whole overlay.
	/// </summary>
	public IEnumerator MissionTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			ShowObject(m_Character);
			// Makes character type 0 current. DefenseTutorial uses type 1 instead.
			DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(0);
			
			// With no hearts in the box, hearts are requested and m_PrevIngame and m_GetHeart are
			// set for other code to read.
			if(m_DataManager.m_MyUserInfo.GetHeartBoxCount() == 0)
			{
				m_PrevIngame = true;
				m_GetHeart = true;
				CSDataProcessor.Instance().RequestHeartTutorial();
			}
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40101, 3));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40101, 4));
		}
		else if(Count == 3)
		{
			m_BGButtonActive = false;
			// The act button belongs to the map, so it is lifted with the map camera.
			AddObject(m_Act1, m_MapCamera);
			ShowObject(m_TouchNotice, m_Act1.transform.Find("Active").gameObject);
		}
		else if(Count == 4)
		{
			// Background and callout stay hidden during the 0.8 s wait. Background taps, blocked
			// at step 3, come back only afterwards.
			HideObject(m_BG);
			HideObject(m_RightTop);
			RemoveObject(m_Act1);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.8f);
			m_BGButtonActive = true;
			
			ShowObject(m_BG);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40101, 7));
		}
		else if(Count == 5)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40101, 8));
		}
		else if(Count == 6)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40101, 9));
		}
		else if(Count == 7)
		{
			m_BGButtonActive = false;
			AddObject(m_Mission1_BG, m_MapCamera);
			AddObject(m_Mission1_Name, m_MapCamera);
			AddObject(m_Mission1_Icon, m_MapCamera);
			AddObject(m_Mission1_Stars, m_MapCamera);
			ShowObject(m_TouchNotice, m_Mission1_Icon);
		}
		else if(Count == 8)
		{
			HideObject(m_RightTop);
			RemoveObject(m_Mission1_BG);
			RemoveObject(m_Mission1_Name);
			RemoveObject(m_Mission1_Icon);
			RemoveObject(m_Mission1_Stars);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 12));
		}
		else if(Count == 9)
		{
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 13));
		}
		else if(Count == 10)
		{
			m_BGButtonActive = false;
			m_TempButtonActive = false;
			// m_Normal is lifted with the camera found above it, since no camera is passed.
			AddObject(m_Normal);
			ShowObject(m_TouchNotice, m_Normal);
		}
		else if(Count == 11)
		{
			RemoveObject(m_Normal);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 14));
			AddObject(m_ItemList);
			ShowObject(m_Circle, m_ItemList);
		}
		else if(Count == 12)
		{
			RemoveObject(m_ItemList);
			HideObject(m_Circle);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 15));
		}
		else if(Count == 13)
		{
			m_BGButtonActive = false;
			m_TempButtonActive = true;
			AddObject(m_StartButton);
			ShowObject(m_TouchNotice, m_StartButton);
		}
		else if(Count == 14)
		{
			RemoveObject(m_StartButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 16));

		}
		else if(Count == 15)
		{
			HideObject(m_LeftTop);
			
			m_BGButtonActive = false;
			m_TempButtonActive = false;
			// First instantiated character tab in the game start popup.
			m_TempButton = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterTabItemList.transform.Find("grid/UI_C_Tab(Clone)").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 16)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			// Lifts six parts of the game start popup. Every depth++ here must be matched by a
			// depth-- in step 17 on the same ten sprites, and m_TempButton3 still holds Ca_Info at
			// that point because nothing reassigns it in between.
			m_TempButton = m_PopupManger.Pop_GameStart.transform.Find("Base/Bg_Base/RightSide").gameObject;
			m_TempButton2 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("button_character").gameObject;
			m_TempButton3 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("Ca_Info").gameObject;
			m_TempButton4 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("AttackNDefence").gameObject;
			m_TempButton5 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("C_Face").gameObject;
			m_TempButton6 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("Label_Content").gameObject;
			AddObject(m_TempButton);
			AddObject(m_TempButton2);
			AddObject(m_TempButton3);
			AddObject(m_TempButton4);
			AddObject(m_TempButton5);
			AddObject(m_TempButton6);
			ShowObject(m_Circle3, m_TempButton5);
			// Each of these ten slot background sprites is raised by one depth level while lifted
			// and lowered by one in step 17.
			m_TempButton3.transform.Find("Weapon/MainWeapon01/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon01/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor01/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor01/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor02/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor02/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor03/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor03/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
		}
		else if(Count == 17)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			RemoveObject(m_TempButton4);
			RemoveObject(m_TempButton5);
			RemoveObject(m_TempButton6);
			HideObject(m_Circle3);
			// Undoes the ten increments of step 16, one for one, after the lifted parts have gone
			// back.
			m_TempButton3.transform.Find("Weapon/MainWeapon01/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon01/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor01/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor01/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor02/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor02/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor03/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor03/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 19));
		}
		else if(Count == 18)
		{
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 20));
		}
		else if(Count == 19)
		{
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 21));
		}
		else if(Count == 20)
		{
			m_BGButtonActive = false;
			m_TempButtonActive = true;
			m_TempButton = m_PopupManger.Pop_GameStart.transform.Find("Base/Item_Select_right/item_s_grid/items_01").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 21)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40101, 22));
		}
		else if(Count == 22)
		{
			m_BGButtonActive = false;
			m_TempButton = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_MissionStartButton;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 23)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			// m_BGButton is hidden as well, and only Clear shows it again, so background taps
			// cannot advance from here. m_Ingame is set for other code.
			HideObject(m_BG);
			HideObject(m_BGButton);
			HideObject(m_LeftTop);
			
			m_Ingame = true;
		}
		else if(Count == 24)
		{
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Survival chain, steps 0–8: lifts the first survival entry from the map, then circles the
	/// high score and round info parts with changing scales.
	/// </summary>
	public IEnumerator SurvivalTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40112, 1));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40112, 2));
		}
		else if(Count == 3)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			AddObject(m_Survival1, m_MapCamera);
			ShowObject(m_TouchNotice, m_Survival1);
		}
		else if(Count == 4)
		{
			RemoveObject(m_Survival1);
			HideObject(m_TouchNotice);
			
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;
			AddObject(m_Ranking);
			ShowObject(m_SurvivalRank);
			// Circle at 1.5×1.5 around the high score. Each later step sets its own scale, and
			// step 7 sets it back to one.
			ShowObject(m_Circle, m_Ranking.transform.Find("HighScore").gameObject, 1.5f, 1.5f);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40112, 4));
		}
		else if(Count == 5)
		{
			RemoveObject(m_Ranking);
			HideObject(m_SurvivalRank);
			HideObject(m_Circle);
			HideObject(m_RightTop);
			
			AddObject(m_RoundInfo);
			ShowObject(m_Circle, m_RoundInfo.transform.Find("info/Info_text/Sprite").gameObject, 2f, 1.5f);
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40112, 5));
		}
		else if(Count == 6)
		{
			HideObject(m_Circle);
			// The circle moves to the second round info element and is rescaled to 2.5×1.
			ShowObject(m_Circle, m_RoundInfo.transform.Find("info/Info_text/Parachute_01").gameObject, 2.5f, 1f);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40112, 6));
		}
		else if(Count == 7)
		{
			HideObject(m_Circle);
			m_Circle.transform.localScale = Vector3.one;
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40112, 7));
		}
		else if(Count == 8)
		{
			// m_RoundInfo stays lifted from step 5 until here.
			RemoveObject(m_RoundInfo);
			
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Defense chain, steps 0–20: back button, mode select, defense mode and first map, stage and
	/// grade, start, then character tab 1, character info, an item slot and the defense start
	/// button.
	/// </summary>
	public IEnumerator DefenseTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			ShowObject(m_Character);
			// Character request, one second with taps blocked, then character type 1 becomes
			// current.
			CSDataProcessor.Instance().RequestTutorialCharacter();
			
			m_BGButtonActive = false;
			yield return new WaitForSeconds(1f);
			m_BGButtonActive = true;
			
			DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(1);
		}
		else if(Count == 1)
		{
			// The heart check runs at step 1 here, after the one-second wait of step 0, while
			// MissionTutorial runs it at step 0.
			if(m_DataManager.m_MyUserInfo.GetHeartBoxCount() == 0)
			{
				m_PrevIngame = true;
				m_GetHeart = true;
				CSDataProcessor.Instance().RequestHeartTutorial();
			}
			
			HideObject(m_Character);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40111, 2));
		}
		else if(Count == 2)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			AddObject(m_BackButton);
			// The back button uses its own marker, m_TouchNotice_Back, and not m_TouchNotice.
			ShowObject(m_TouchNotice_Back, m_BackButton);
		}
		else if(Count == 3)
		{
			RemoveObject(m_BackButton);
			HideObject(m_TouchNotice_Back);
			AddObject(m_ModeButton);
			// Scales the marker to 0.6×0.6 for the mode button. Step 4 sets it back to one after
			// hiding it.
			ShowObject(m_TouchNotice, m_ModeButton.transform.Find("Background_grad").gameObject, 0.6f, 0.6f);
		}
		else if(Count == 4)
		{
			RemoveObject(m_ModeButton);
			HideObject(m_TouchNotice);
			m_TouchNotice.transform.localScale = Vector3.one;
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40111, 5));
		}
		else if(Count == 5)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			AddObject(m_DefenseButton);
			ShowObject(m_TouchNotice, m_DefenseButton);
		}
		else if(Count == 6)
		{
			RemoveObject(m_DefenseButton);
			HideObject(m_TouchNotice);
			
			AddObject(m_Defense1, m_MapCamera);
			ShowObject(m_TouchNotice, m_Defense1);
		}
		else if(Count == 7)
		{
			RemoveObject(m_Defense1);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40111, 8));
		}
		else if(Count == 8)
		{
			HideObject(m_RightTop);
			
			m_BGButtonActive = false;
			m_TempButtonActive = false;
			AddObject(m_Defense1_1);
			ShowObject(m_TouchNotice, m_Defense1_1);
		}
		else if(Count == 9)
		{
			RemoveObject(m_Defense1_1);
			HideObject(m_TouchNotice);
			
			AddObject(m_Defense1_1_1);
			ShowObject(m_TouchNotice, m_Defense1_1_1);
		}
		else if(Count == 10)
		{
			RemoveObject(m_Defense1_1_1);
			HideObject(m_TouchNotice);
			
			m_TempButtonActive = true;
			AddObject(m_DefenseStart);
			ShowObject(m_TouchNotice, m_DefenseStart);
		}
		else if(Count == 11)
		{
			RemoveObject(m_DefenseStart);
			HideObject(m_TouchNotice);

			m_BGButtonActive = true;
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40111, 12));
		}
		else if(Count == 12)
		{
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40111, 13));
		}
		else if(Count == 13)
		{
			HideObject(m_LeftTop);
			
			m_BGButtonActive = false;
			m_TempButtonActive = false;
			// Tab 1 matches the character type made current in step 0.
			m_TempButton = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().GetCharacterTab(1);
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 14)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_BGButtonActive = true;
			m_TempButton = m_PopupManger.Pop_GameStart.transform.Find("Base/Bg_Base/RightSide").gameObject;
			m_TempButton2 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("button_character").gameObject;
			m_TempButton3 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("Ca_Info").gameObject;
			m_TempButton4 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("AttackNDefence").gameObject;
			m_TempButton5 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("C_Face").gameObject;
			m_TempButton6 = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_CharacterInfoPart.transform.Find("Label_Content").gameObject;
			AddObject(m_TempButton);
			AddObject(m_TempButton2);
			AddObject(m_TempButton3);
			AddObject(m_TempButton4);
			AddObject(m_TempButton5);
			AddObject(m_TempButton6);
			ShowObject(m_Circle3, m_TempButton5);
			// Same ten depth increments as in MissionTutorial step 16, undone one for one in step
			// 15.
			m_TempButton3.transform.Find("Weapon/MainWeapon01/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon01/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor01/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor01/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor02/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor02/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor03/Button/Base_Primary").GetComponent<UISprite>().depth++;
			m_TempButton3.transform.Find("Armor/MainArmor03/None_Label/Base_Primary").GetComponent<UISprite>().depth++;
		}
		else if(Count == 15)
		{
			RemoveObject(m_TempButton);
			RemoveObject(m_TempButton2);
			RemoveObject(m_TempButton3);
			RemoveObject(m_TempButton4);
			RemoveObject(m_TempButton5);
			RemoveObject(m_TempButton6);
			HideObject(m_Circle3);
			// Lowers the ten sprites raised in step 14, after the lifted parts have gone back.
			m_TempButton3.transform.Find("Weapon/MainWeapon01/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon01/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Weapon/MainWeapon02/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor01/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor01/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor02/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor02/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor03/Button/Base_Primary").GetComponent<UISprite>().depth--;
			m_TempButton3.transform.Find("Armor/MainArmor03/None_Label/Base_Primary").GetComponent<UISprite>().depth--;
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40111, 16));
		}
		else if(Count == 16)
		{
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40111, 17));
		}
		else if(Count == 17)
		{
			m_BGButtonActive = false;
			m_TempButtonActive = true;
			m_TempButton = m_PopupManger.Pop_GameStart.transform.Find("Base/Item_Select_right/item_s_grid/items_02").gameObject;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 18)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			m_TempButton = m_PopupManger.Pop_GameStart.GetComponent<UIEHPopupGameStart>().m_DefenceStartButton;
			AddObject(m_TempButton);
			ShowObject(m_TouchNotice, m_TempButton);
		}
		else if(Count == 19)
		{
			RemoveObject(m_TempButton);
			HideObject(m_TouchNotice);
			
			// As in the mission chain, hiding m_BGButton stops background taps until the next
			// Clear.
			HideObject(m_BG);
			HideObject(m_BGButton);
			HideObject(m_LeftTop);
			
			m_Ingame = true;
		}
		else if(Count == 20)
		{
			TutorialManagerScript.EndTutorial();
		}
	}
	
	/// <summary>
	/// Host chain, steps 0–10: dialogue, an arrow with the background hidden, the timer, then
	/// today's host entry on the map, its title and timer, and the grade and drop list in the host
	/// panel.
	/// </summary>
	public IEnumerator HostTutorial(int Count)
	{
		if(Count == 0)
		{
			Clear();
			
			ShowObject(m_BG);
			
			ShowObject(m_Character);
		}
		else if(Count == 1)
		{
			HideObject(m_Character);
			
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40113, 1));
		}
		else if(Count == 2)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40113, 2));
		}
		else if(Count == 3)
		{
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40113, 3));
		}
		else if(Count == 4)
		{
			// Step 4 hides the background and shows only the arrow. Background taps are still
			// enabled.
			HideObject(m_BG);
			HideObject(m_RightTop);
			
			ShowObject(m_Arrow);
		}
		else if(Count == 5)
		{
			// Today's host index becomes a 1-based day. For example, 100103 gives Day 3 and
			// m_HostInfoList[2]. Day must be at least 1 for the lookup below.
			int HostIndex = DataManager.Instance().m_MyGameInfo.m_DungeonTodayIndex;
			int Day = HostIndex - 100100;
			
			m_Host = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map_Script.m_Host.m_HostInfoList[Day - 1];
			m_Host_Icon1 = m_Host.transform.Find("Host_On/MainIcon/Icon_on").gameObject;
			m_Host_Icon2 = m_Host.transform.Find("Host_On/MainIcon/icon").gameObject;
			m_Host_Icon3 = m_Host.transform.Find("Host_On/MainIcon/NameLine").gameObject;
			
			HideObject(m_Arrow);
			ShowObject(m_BG);
			ShowObject(m_Time);
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40113, 5));
		}
		else if(Count == 6)
		{
			HideObject(m_Time);
			HideObject(m_RightTop);
			
			AddObject(m_Host_Icon1, m_MapCamera);
			AddObject(m_Host_Icon2, m_MapCamera);
			AddObject(m_Host_Icon3, m_MapCamera);
			ShowObject(m_TouchNotice, m_Host_Icon1);
		}
		else if(Count == 7)
		{
			// Selects the stage directly before putting the icons back, so no tap on the real icon
			// is needed.
			m_Host.GetComponent<UIWorldMap_HostInfo>().On_SelectStage();
			
			RemoveObject(m_Host_Icon1);
			RemoveObject(m_Host_Icon2);
			RemoveObject(m_Host_Icon3);
			HideObject(m_TouchNotice);
			
			// Taps are blocked for the 0.5 s wait, then the title and timer are circled.
			m_BGButtonActive = false;
			yield return new WaitForSeconds(0.5f);
			m_BGButtonActive = true;
			m_TempButtonActive = false;
			ShowObject(m_RightTop);
			TypingText(m_RightTopLabel, LocalizationTable.GetLocalizationText(40113, 7));
			
			ShowObject(m_HostTitle);
			ShowObject(m_Circle, m_HostTitle.transform.Find("Base/title/Mission_Label").gameObject);
			// The timer panel stays lifted until step 8 removes it.
			AddObject(m_HostTime);
			ShowObject(m_Circle2, m_HostTime.transform.Find("Clear_charge_Guage/Base_Primary_left/Label_Time").gameObject);
		}
		else if(Count == 8)
		{
			HideObject(m_HostTitle);
			HideObject(m_Circle);
			RemoveObject(m_HostTime);
			HideObject(m_Circle2);
			HideObject(m_RightTop);
			
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40113, 8));
			
			// Grade and drop list are circled together and both put back at step 9.
			AddObject(m_HostNormal);
			ShowObject(m_Circle, m_HostNormal);
			AddObject(m_HostItem);
			ShowObject(m_Circle2, m_HostItem);
		}
		else if(Count == 9)
		{
			RemoveObject(m_HostNormal);
			HideObject(m_Circle);
			RemoveObject(m_HostItem);
			HideObject(m_Circle2);
			
			ShowObject(m_LeftTop);
			TypingText(m_LeftTopLabel, LocalizationTable.GetLocalizationText(40113, 9));
		}
		else if(Count == 10)
		{
			// Last host step. The overlay pieces still showing are cleared by the next Clear.
			TutorialManagerScript.EndTutorial();
		}
	}
}
