/*
 * Lists friends' guns so the player can pick one before starting a game. Open starts LoadUI, which
 * on the first open shows a wait indicator, waits one fixed step, initializes the list panel and
 * sets m_LoadUI. Every open then clears the selection. Open also shows the Mission button for
 * mission and dungeon modes or the Survival button for survival mode. SelectItem keeps at most one
 * entry selected, and GetSelectWeaponFriendSN reports its friend SN or -1.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupFriendGun : UIEventHandler
{
    /// <summary>
    /// List panel object; its UIPanel is given a depth one above this popup's panel.
    /// </summary>
    public GameObject UI_FriendGunList;

	private GameObject m_CurrentSelectFriend = null;
	
    Vector3 rotate;

    private System.Collections.Generic.List<UIFriendGun.FriendGunInfo> m_FriendTempList	= new System.Collections.Generic.List<UIFriendGun.FriendGunInfo>();

	protected override void Awake()
	{
        base.Awake();
        transform.Find("Base/Buy_Loading").gameObject.SetActive(false);

	}

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_LoadUI == false)
		{

		}
	}

	public override void Initialize()
	{
        base.Initialize();
	}

	public override void Open()
	{
		StartCoroutine(LoadUI());

		// In any other game mode both buttons keep their previous active state.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION || 
            DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DUNGEON)
		{
			transform.Find("Base/Button/Mission").gameObject.SetActive(true);
			transform.Find("Base/Button/Survival").gameObject.SetActive(false);
		}
		else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_SURVIVAL)
		{
			transform.Find("Base/Button/Mission").gameObject.SetActive(false);
			transform.Find("Base/Button/Survival").gameObject.SetActive(true);
		}
	}

   IEnumerator LoadUI()
	{
		if (m_LoadUI == false)
		{
            m_PopupManger.Open_WaitLoading(3, false);

			// List initialization runs after one fixed-step wait, between opening and closing the
			// wait-loading indicator.
			yield return new WaitForSeconds(Time.fixedDeltaTime);
            UI_FriendGunList.GetComponent<UIFriendGunList>().Initialize();

            m_PopupManger.Close_WaitLoading();


			m_LoadUI = true;
		}
		
		// The selection is cleared on every open, not only the first.
		m_CurrentSelectFriend = null;
        SetFriendGunList();

		yield return null;
	}
	
	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		GetComponent<UIPanel>().depth = CurrentDepth;
        // The list draws above the popup's own panel: an open depth of 10 gives the list a depth
        // of 11.
        UI_FriendGunList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

    public void SetFriendGunList()
    {
    }

	public void On_Close()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}
	
	public void ClosePopup()
	{
        // Close is ignored until the first load has finished, so the popup cannot be dismissed
        // while the list is still initializing.
        if (m_LoadUI == false)
        {
            return;
        }

		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	public void On_Start()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		// The game starts through the main bottom panel, and this popup does not close itself
		// first.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GameStart();
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}

	public void SelectItem(GameObject Item)
	{
        // Picking a different item cancels the previous one. Picking the same item again only
        // calls Select on it again.
        if (m_CurrentSelectFriend != null && m_CurrentSelectFriend != Item)
        {
            m_CurrentSelectFriend.GetComponent<UIFriendGun>().SelectCancel();
        }
		
		m_CurrentSelectFriend = Item;
        m_CurrentSelectFriend.GetComponent<UIFriendGun>().Select();

	}

	public void SelectCancelItem(GameObject Item)
	{
		// Cancels the given item and clears the selection even if that item was not the current
		// one.
		Item.GetComponent<UIFriendGun>().SelectCancel();
		m_CurrentSelectFriend = null;
	}

	public int GetSelectWeaponFriendSN()
	{
		if (m_CurrentSelectFriend != null)
		{
			return m_CurrentSelectFriend.GetComponent<UIFriendGun>().GetSelectWeaponFriendSN();

		}

		// -1 means no friend gun is selected.
		return -1;
	}

	public int SortByGunRemainTime(UIFriendGun.FriendGunInfo a, UIFriendGun.FriendGunInfo b)
	{
		// Entries with at least 43200 seconds remaining are ordered by rounded UI damage, with
		// weaker guns sorting later; otherwise the shorter remaining time sorts later. Equal
		// values return 0.
		if (a.remaintime >= 43200d && b.remaintime >= 43200d)
		{
			WeaponList.WeaponInfo AWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(a.WeaponSN);
			WeaponList.WeaponInfo BWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(b.WeaponSN);
			if (AWeaponInfo != null && BWeaponInfo != null)
			{
				// Damage is rounded half away from zero before comparing, so 12.5 and 13.4 both
				// become 13 and compare equal. When only one entry has 43200 or more seconds left,
				// the else branch compares remaining time instead.
				int APower = (int)System.Math.Round((double)ObjectManagerScript.GunListScript.GetUIDamage(a.WeaponSN, a.WeaponLevel, AWeaponInfo.Category, a.TranscendLv, a.TranscendValue), System.MidpointRounding.AwayFromZero);
				int BPower = (int)System.Math.Round((double)ObjectManagerScript.GunListScript.GetUIDamage(b.WeaponSN, b.WeaponLevel, BWeaponInfo.Category, b.TranscendLv, b.TranscendValue), System.MidpointRounding.AwayFromZero);
				return BPower.CompareTo(APower);
			}
		}
		else
		{
			return b.remaintime.CompareTo(a.remaintime);
		}
		// Reached only when either weapon lookup returns null.
		return -1;
	}

}
