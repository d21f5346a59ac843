/*
 * Compares the player's attack and defence with what the selected mission requires. The values
 * come from the mission detail view on the world map and from the mission table. SetType must be
 * called before Open, because the stored type decides which player stat goes to the highlighted
 * label. Start hands the type on to the mission join warning popup and closes this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupMissionCompare : UIEventHandler {
	/// <summary>
	/// Which stat, or both, fell short. It picks between the plain Label_number and the
	/// Label_number_W for each stat.
	/// </summary>
	UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE m_Type;
	//-------------------------------------------------------
	// PUBLIC METHODS.
	//-------------------------------------------------------

	////////////////////////////////////////////
	// default
	////////////////////////////////////////////
	protected override void Awake() {
		base.Awake ();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	////////////////////////////////////////////
	// 초기화
	////////////////////////////////////////////
	public override void Initialize() {
		base.Initialize ();

		// Initialize blanks every number label, so the popup shows nothing until Open fills it.
		transform.FindChild("Base/sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Base/sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text = string.Empty;

		transform.FindChild("Base/sidetab_Attack/player/Label_number").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Base/sidetab_Armor/player/Label_number").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Base/sidetab_Attack/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;
		transform.FindChild("Base/sidetab_Armor/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;
	}
	////////////////////////////////////////////
	// Open, Close
	////////////////////////////////////////////
	public override void Open(){
		SetCompareInfo();
	}

	IEnumerator LoadUI(){
		if(m_LoadUI == false)
		{
			m_PopupManger.Open_WaitLoading(3, false);
			yield return new WaitForSeconds(Time.fixedDeltaTime);
			m_PopupManger.Close_WaitLoading(false);
			m_LoadUI = true;
		}
	}

	void SetCompareInfo()
	{
		// The player's attack, defence and the selected mission index are all read from the
		// mission detail object, so that view must already hold the current selection.
		int Damage = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetCurrentMaxDamage();
		int DefencePower = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetCurrentMainDefencePower();
		int MissionNo = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().GetSelectMissionDetailIndex();
		MissionTable.MissionStageInfo MissionInfo = ObjectManagerScript.MissionTableScript.GetMissionStageInfo(MissionNo);
		// The requirements come from the mission table entry, and the recommended labels always
		// show them.
		int MissionDamage = MissionInfo.Condition_Damage;
		int MissionDefencePower = MissionInfo.Condition_DefencePower;

		transform.FindChild("Base/sidetab_Attack/recm/Label_number").GetComponent<UILabel>().text = MissionDamage.ToString();
		transform.FindChild("Base/sidetab_Armor/recm/Label_number").GetComponent<UILabel>().text = MissionDefencePower.ToString();


		// Each player stat is written to exactly one of its two labels, and the other label is
		// cleared. A stat that fell short goes to the _W label. In the default branch neither stat
		// is marked.
		if(m_Type == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.DAMAGE_LOW)
		{
			transform.FindChild("Base/sidetab_Attack/player/Label_number").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Base/sidetab_Armor/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;

			transform.FindChild("Base/sidetab_Attack/player/Label_number_W").GetComponent<UILabel>().text = Damage.ToString();
			transform.FindChild("Base/sidetab_Armor/player/Label_number").GetComponent<UILabel>().text = DefencePower.ToString();
		}
		else if(m_Type == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.DEFENCEPOWER_LOW)
		{
			transform.FindChild("Base/sidetab_Attack/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Base/sidetab_Armor/player/Label_number").GetComponent<UILabel>().text = string.Empty;

			transform.FindChild("Base/sidetab_Attack/player/Label_number").GetComponent<UILabel>().text = Damage.ToString();
			transform.FindChild("Base/sidetab_Armor/player/Label_number_W").GetComponent<UILabel>().text = DefencePower.ToString();
		}
		else if(m_Type == UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.DAMAGE_DEFNECEPOWER_LOW)
		{
			transform.FindChild("Base/sidetab_Attack/player/Label_number").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Base/sidetab_Armor/player/Label_number").GetComponent<UILabel>().text = string.Empty;

			transform.FindChild("Base/sidetab_Attack/player/Label_number_W").GetComponent<UILabel>().text = Damage.ToString();
			transform.FindChild("Base/sidetab_Armor/player/Label_number_W").GetComponent<UILabel>().text = DefencePower.ToString();
		}
		else
		{
			transform.FindChild("Base/sidetab_Attack/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Base/sidetab_Armor/player/Label_number_W").GetComponent<UILabel>().text = string.Empty;

			transform.FindChild("Base/sidetab_Attack/player/Label_number").GetComponent<UILabel>().text = Damage.ToString();
			transform.FindChild("Base/sidetab_Armor/player/Label_number").GetComponent<UILabel>().text = DefencePower.ToString();
		}
	}

	public override void Close() {
	}
	
	public override void SetOpenDepth(int CurrentDepth) {
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	
	////////////////////////////////////////////
	// On_Close
	////////////////////////////////////////////
	public void On_Close(){
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		ClosePopup();
	}
	
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);		
	}

	public void SetType(UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE Type)
	{
		m_Type = Type;
	}

	////////////////////////////////////////////
	// On_Start
	////////////////////////////////////////////
	public void On_Start(){		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		// The type is passed on as an int, so the warning popup sees the same shortfall this popup
		// showed.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.OpenMissionJoinWarningPopup((int)m_Type);
		// Closed after the warning popup opens.
		ClosePopup();
	}

	public override void Process_Packet(RecvPacket packet)
	{
		
	}

	void On_UpgradeHelp(){
		// Opens game help page 1.
		m_PopupManger.Open_GameHelp(1);
	}
}
