/*
 * Lets the player put a chosen weapon into an equipment slot. Open starts a coroutine that, on the
 * first open only, shows a loading indicator, waits one fixed timestep, initializes the weapon
 * list and sets m_LoadUI. Every open then rebuilds the slot list. A caller sets the weapon with
 * SetWeaponIndex before EquipGun runs; EquipGun updates local data, sends a weapon-select request,
 * refreshes the related screens and closes the popup. Close requests are ignored until the first
 * load has finished.
 */
using UnityEngine;
using System.Collections;

//------------------------------------------------------------------------------
// 무기 선택 팝업
//------------------------------------------------------------------------------

public class UIEHPopupGunEquip : UIEventHandler
{
	// GunList 참조 연결.
	public GameObject UI_GunList;

	/// <summary>
	/// Weapon that EquipGun places into the given slot; it stays 0 until SetWeaponIndex is called.
	/// </summary>
	private int m_WeaponIndex = 0;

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

	// 초기화.
	public override void Initialize ()
	{
		base.Initialize ();
    }

	public void SetWeaponIndex(int WeaponIndex)
	{
		m_WeaponIndex = WeaponIndex;
	}

    // 프리팹 오픈 1단계(PopupManager - OpenPopup).
    public override void Open ()
	{
        // LOAD UI 1프레임 딜레이.
        StartCoroutine(LoadUI());
    }

    IEnumerator LoadUI()
    {
        if (!m_LoadUI)
        {
            m_PopupManger.Open_WaitLoading(3);     // WeaponInfo Group
            // Waiting one fixed timestep lets the popup and loading indicator appear before the
            // list initialization runs.
            yield return new WaitForSeconds(Time.fixedDeltaTime);
            UI_GunList.GetComponent<UISlotWeaponList>().Initialize();

            m_PopupManger.Close_WaitLoading();
            // This flag limits list initialization to the first open and also gates ClosePopup and
            // On_Yes.
            m_LoadUI = true;
        }

        // 슬롯 세팅은 UI_Open마다 해줍니다.
        SetGunSlotList();


        yield break;
    }

	// 프리팹 오픈 2단계(PopupManager - OpenPopup).
	public override void Close () {
	}

	// 팝업 깊이 설정.
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// The list panel sits one depth above the popup, e.g. popup depth 10 gives the list 11, so
		// the list draws over it.
		UI_GunList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	// 무기 슬롯 세팅.
	public void SetGunSlotList()
	{
		// The list is rebuilt as Init, then one SetItem for each index from 0 to count-1, then
		// End; with a count of 0, only Init and End run.
		int WeaponSlotCount = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();

		UI_GunList.GetComponent<UISlotWeaponList> ().Init (WeaponSlotCount);

		for (int i = 0; i < WeaponSlotCount; i++)
		{
			UI_GunList.GetComponent<UISlotWeaponList> ().SetItem (i);
		}

		UI_GunList.GetComponent<UISlotWeaponList> ().End ();
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		ClosePopup();
	}

	public void ClosePopup()
	{
        // Before the first load completes, close requests are dropped so the popup cannot close in
        // the middle of loading.
        if (!m_LoadUI)
            return;

        m_PopupManger.ClosePopup(gameObject);
    }

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (!m_LoadUI)
            return;

        m_PopupManger.ClosePopup(gameObject);

		// Only when the gun info popup exists and is active are its equip state and the center
		// character profile refreshed.
		if(m_PopupManger.Pop_GunInfo != null && m_PopupManger.Pop_GunInfo.activeSelf)
		{
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().RefreshEquipState();
			
			
			MyCharacterList.CharacterInfo _info = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(_info.CharacterType);
		}
	}
	
	public override void Process_Packet( RecvPacket packet )
	{
		
	}

	public void EquipGun(int SlotIndex)
	{
		MyCharacterList.CharacterInfo info = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();

		// Starts from the character's current pair and replaces only the one for SlotIndex, e.g.
		// current (4,7), slot 1, weapon 9 sends (4,9); any other slot value sends the pair
		// unchanged.
		int WeaponIndex1 = info.WeaponIndex1;
		int WeaponIndex2 = info.WeaponIndex2;

		if(SlotIndex==0)
		{
			WeaponIndex1 = m_WeaponIndex;
		}
		if(SlotIndex==1)
		{
			WeaponIndex2 = m_WeaponIndex;
        }

		// If the mission start was blocked for lack of a weapon, equipping one clears that block.
		if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetStartImpossibleType()  == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON_WEAPON)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetStartConditionType(UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON);
		}

		// Local data is updated before the request and the refreshes, so the refreshed lists show
		// the new choice.
		GameScript.GetDataManager().m_MyWeaponList.SetGunIndex(SlotIndex, m_WeaponIndex);
		GameScript.GetDataManager().m_MyCharacterList.SetCharacterWeaponIndex(info.CharacterType, SlotIndex, m_WeaponIndex);

		CSDataProcessor.Instance().RequestWeaponSelect(info.CharacterType, WeaponIndex1, WeaponIndex2);

		m_PopupManger.Open_WaitLoading(2, true);     // Equip Group

		// 무기 선택 슬롯 갱신.
		UI_GunList.GetComponent<UISlotWeaponList> ().RefreshEquipWeaponInfo ();
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshEquipWeaponInfo();

		// 팝업 닫기.
		ClosePopup();

		// 무기 가이드 모드 중지.
		if(ObjectManagerScript.UIManagerScript.IsWeaponGuideMode())
			ObjectManagerScript.UIManagerScript.EndWeaponGuideMode();
	}
}
