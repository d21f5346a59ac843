/*
 * Shows one owned weapon, chosen by m_WeaponIndex, in a popup with its level-up, compose,
 * transcend, ability, equip, sell and lock actions. A caller sets the weapon index, the display
 * mode through SetType and, for mode 1, a level through SetParameter, then calls Open. Open resets
 * the widgets in InitUI and fills them from the weapon record and the game tables through
 * SetGunInfo and SetGunStatInfo. Sell and lock requests raise m_BuyRequest until a wait-loading
 * callback or the lock response clears it. While the tutorial runs, indexes -1 and -2 show weapon
 * records built in code rather than looked up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Popup event handler whose state lives in the fields below between Open and the button callbacks.
/// Every widget is reached by a path string from this transform, so renaming or moving a child in
/// the prefab makes the matching Find return null and the call on it throw.
/// </summary>
public class UIEHPopupGunInfo : UIEventHandler
{
	/// <summary>
	/// Full-screen catcher that is shown while a detail panel or the level-lock panel is open;
	/// On_Touch hides it together with those panels.
	/// </summary>
	public GameObject Touch;
	/// <summary>
	/// Background that ShowEffect fades in for one second when an ability effect plays; Open hides
	/// it.
	/// </summary>
	public GameObject UI_BG;

	/// <summary>
	/// Receives the text the WeaponDetail01 name label holds when InitUI runs.
	/// </summary>
	string InitAttributesName;
	/// <summary>
	/// Index of the shown weapon in the player's list; -1 and -2 select the two records built in
	/// code while the tutorial is active.
	/// </summary>
	int m_WeaponIndex;
	/// <summary>
	/// True only when SetGunInfo found the weapon upgradable and below the level cap;
	/// On_UpgradeLevel opens the upgrade popup only then. Open clears it, and SetGunInfo sets it
	/// again only in the enabled branch.
	/// </summary>
	bool m_UpgradeLevelEnable;
	/// <summary>
	/// True when the weapon's level equals CommonDefine.MAX_WEAPON_Lv; it blocks both upgrade
	/// handlers.
	/// </summary>
	bool m_UpgradeLevelMax;
	int m_ProductCode;
	/// <summary>
	/// Grade and level cached by SetGunInfo and multiplied into the sell price in OnSell; if the
	/// weapon lookup fails they keep their previous values.
	/// </summary>
	int m_Grade;
	int m_Lv;
	/// <summary>
	/// True for the one second ShowEffect runs; sell, lock and level-up handlers return early while
	/// it is set.
	/// </summary>
	bool m_ShowEffect;
	/// <summary>
	/// Display mode read by Open: 0 shows plain info, 1 adds a level comparison, 3 opens both
	/// detail panels; any other value leaves the popup in the InitUI state.
	/// </summary>
	int m_Type;
	/// <summary>
	/// Level set by SetParameter; in mode 1 it is the level compared against the weapon's current
	/// level, and SetGunStatInfo always loads its second table row at this level.
	/// </summary>
	int m_Parameter;
	/// <summary>
	/// Set while a sell or lock request is outstanding so repeated taps send nothing; SetRequest
	/// clears it.
	/// </summary>
	bool m_BuyRequest;
	/// <summary>
	/// Tutorial marker objects, cached by Open and hidden by SetTutorialMark; SetGunInfo calls
	/// SetTutorialMark, so it needs Open to have run first.
	/// </summary>
	GameObject TutorialMark_Compose;
	GameObject TutorialMark_Limit;

	/// <summary>
	/// Reused holder for the single index sent by SellWeapon; it is cleared before each request.
	/// </summary>
	List<int> m_SellWeaponList = new List<int>();

	protected override void Awake()
	{
		base.Awake();
	}

	void Start () {
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Must be called before Open, which branches on the stored mode.
	/// </summary>
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	/// <summary>
	/// Resets the popup for the current m_WeaponIndex, m_Type and m_Parameter. Flags are cleared
	/// here because a popup can be reopened after an earlier request or effect.
	/// </summary>
	public override void Open()
	{
		m_BuyRequest = false;
		m_UpgradeLevelEnable = false;
		UI_BG.SetActive(false);
		m_ShowEffect = false;
		Touch.SetActive (false);
		// The marker parent is enabled and its two children cached before InitUI and SetGunInfo
		// run, since SetTutorialMark inside SetGunInfo dereferences these fields.
		transform.Find ("tutorial_mark").gameObject.SetActive (true);
		TutorialMark_Compose = transform.Find ("tutorial_mark/TT01").gameObject;
		TutorialMark_Limit = transform.Find ("tutorial_mark/TT02").gameObject;

		transform.Find ("Base/LvLockInfo").gameObject.SetActive (false);

		InitUI();

		// Hides the star rows of all three ability slots; SetAbilityInfo re-enables a row only for
		// a slot whose ability description is found.
		for (int i = 0; i < 3; i++) {
			transform.Find("Base/Spe_Ability/Icon_" + (i+1) + "/Stars").gameObject.SetActive(false);
		}
		transform.Find("Base/Button_Lv15").gameObject.SetActive(false);

		// The transcend badge starts hidden; SetGunInfo shows it only when the transcend level is
		// above zero, and SetGunUpgradeTranscendInfo adds its arrow and second number.
		transform.Find("Base/WeaponInfo/Lim_Font").gameObject.SetActive(false);
		transform.Find("Base/WeaponInfo/Lim_Font/Up_Text").gameObject.SetActive(false);
		transform.Find("Base/WeaponInfo/Lim_Font/Arrow2").gameObject.SetActive(false);

		// Mode 0 hides both detail panels before filling the info; SetGunInfo never toggles their
		// visibility, so they stay hidden.
		if (m_Type == 0)
		{
			transform.Find("Base/WeaponDetail01").gameObject.SetActive(false);
			transform.Find("Base/WeaponDetail02").gameObject.SetActive(false);
			transform.Find ("Base/Button/Sell").transform.gameObject.SetActive (true);
			SetGunInfo();
		}
		else if (m_Type == 1)
		{
			// SetGunUpgradeLevelInfo runs after SetGunInfo because it overwrites the level and
			// attack labels and WeaponDetail01 with the comparison between m_Parameter and the
			// current level; in the other order SetGunInfo would overwrite it again.
			SetGunInfo();
			transform.Find("Base/WeaponDetail01").gameObject.SetActive(false);
			transform.Find("Base/WeaponDetail02").gameObject.SetActive(true);
			transform.Find ("Base/Button/Sell").transform.gameObject.SetActive (true);
			SetGunUpgradeLevelInfo();
		}
		else if (m_Type == 3)
		{
			SetGunInfo();
			transform.Find("Base/WeaponDetail01").gameObject.SetActive(true);
			transform.Find("Base/WeaponDetail02").gameObject.SetActive(true);
			transform.Find ("Base/Button/Sell").transform.gameObject.SetActive (true);
		}

		// Enables Touch if any detail panel ended up visible, so a tap outside can close it; it
		// never hides Touch.
		SetTouch();
	}

	/// <summary>
	/// Puts every widget into the blank state: name and stat labels emptied, gun image, grade
	/// stars, quality labels, buttons and lock icons hidden. Later steps then only turn on what
	/// applies to the current weapon.
	/// </summary>
	void InitUI()
	{
		// Read from the label's current text before any other step in Open writes to the popup.
		InitAttributesName = transform.Find ("Base/WeaponDetail01/Label_Name").GetComponent<UILabel> ().text;
		transform.Find ("Base/Label_Name").GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponInfo/GunImage/Sprite (HK 416)").gameObject.SetActive (false);
		transform.Find ("Base/WeaponDetail01").gameObject.SetActive (false);
		transform.Find ("Base/WeaponDetail02").gameObject.SetActive (false);
		transform.Find ("Base/Button/Sell").transform.gameObject.SetActive (false);
		transform.Find ("Base/Button/Lock off").transform.gameObject.SetActive (false);
		transform.Find ("Base/Button/Lock on").transform.gameObject.SetActive (false);

		transform.Find ("Base/Max Level Complete").transform.gameObject.SetActive (false);

		transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level").gameObject.GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level_Up").gameObject.GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").gameObject.GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").gameObject.GetComponent<UILabel> ().text = string.Empty;

		transform.Find("Base/WeaponInfo/LabelQuality01").gameObject.SetActive(false);
		transform.Find("Base/WeaponInfo/LabelQuality02").gameObject.SetActive(false);
		transform.Find("Base/WeaponInfo/LabelQuality03").gameObject.SetActive(false);
		transform.Find("Base/WeaponInfo/LabelQuality04").gameObject.SetActive(false);
		// All six grade stars start hidden; SetGunInfo turns on as many as the table grade.
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star04").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star05").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star06").gameObject.SetActive(false);
		
		transform.Find("Base/Button/Equip").transform.gameObject.SetActive(false);
		transform.Find("Base/Button_Lv1n14/LevelUpDis").transform.gameObject.SetActive(false);
		transform.Find("Base/Button_Lv1n14/LevelUp").transform.gameObject.SetActive(false);
		transform.Find("Base/Button_Lv1n14/LevelUp2").transform.gameObject.SetActive(false);
		// Both title lock icons start hidden; SetGunInfo shows Title_Lock for a level lock and
		// SetLockInfo adds or places the user lock icon.
		transform.FindChild ("Base/Title_Lock").gameObject.SetActive (false);
		transform.FindChild ("Base/Title_Lock2").gameObject.SetActive (false);
		transform.FindChild ("Base/WeaponInfo/LvLock").gameObject.SetActive (false);
		transform.FindChild ("Base/WeaponDetail01/LvLock").gameObject.SetActive (false);
	}
	
	public override void Close()
	{
	}
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}
	
	/// <summary>
	/// Deregisters the popup with the popup manager and then deactivates it. Coroutines started on
	/// this object stop when it is deactivated.
	/// </summary>
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Behaves like ClosePopup after a click sound.
	/// </summary>
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Comparison level used by mode 1; set it before Open.
	/// </summary>
	public void SetParameter (int Parameter)
	{
		m_Parameter = Parameter;
	}

	public void SetWeaponIndex(int WeaponIndex)
	{
		m_WeaponIndex = WeaponIndex;
	}

	/// <summary>
	/// Sends an arcane-info request with a first argument of 0 and the current weapon index; the
	/// response is not handled in this class.
	/// </summary>
	public void On_SetArcane()
	{
		CSDataProcessor.Instance().RequestWeaponArcaneInfo (0, m_WeaponIndex);
	}

	/// <summary>
	/// Fills the main info area from the weapon record: experience gauge, name, level-lock marks,
	/// category, attack, image, grade stars, bullet icon, WeaponDetail01 stats, abilities, action
	/// buttons, equip state, transcend badge and lock icons. The upgrade and transcend views build
	/// on these labels afterwards.
	/// </summary>
	public void SetGunInfo()
	{
		// The comparison arrows and second values are cleared first, since only
		// SetGunUpgradeLevelInfo and the transcend views fill them.
		transform.Find ("Base/WeaponInfo/Info/Label/Attack/Arrow2").gameObject.SetActive (false);
		transform.Find ("Base/WeaponInfo/Info/Label/Level/Arrow2").gameObject.SetActive (false);
		transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level_Up").GetComponent<UILabel> ().text = string.Empty;

		transform.Find ("Base/WeaponDetail01/01/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponDetail01/01/Arrow2").gameObject.SetActive (false);
		transform.Find ("Base/WeaponDetail01/01/Label_Ammo_Lock").GetComponent<UILabel> ().text = string.Empty;
		transform.Find ("Base/WeaponDetail02/01/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;

		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

		// During the tutorial, index -1 gets a record built here: a level-15 weapon with the table
		// grade, first ability slot empty, other two locked, and no transcend. The level is
		// written as 15 plus WeaponLvCheckSum rather than as a plain 15.
		if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -1) {
			MyWeaponInfo = new MyWeaponList.MYWeaponInfo();
			MyWeaponInfo.WeaponSN = EWeaponName.E_Gun_Czech61;
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);
			MyWeaponInfo.WeaponLv2 = 15 + MyWeaponInfo.WeaponLvCheckSum;
			MyWeaponInfo.Exp = 0;
			MyWeaponInfo.Ability[0] = EWeaponAbility.E_None;
			MyWeaponInfo.SetAbilityLv(0,0);
			MyWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
			MyWeaponInfo.SetAbilityLv(1,0);
			MyWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
			MyWeaponInfo.SetAbilityLv(2,0);
			MyWeaponInfo.Category = curWeaponInfo.Category;
			MyWeaponInfo.Grade = curWeaponInfo.Grade;
			MyWeaponInfo.IsLock = false;
			MyWeaponInfo.transcendLv = 0;
			MyWeaponInfo.transcendValue = 0;
			MyWeaponInfo.transcendCount = 0;
		} else if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -2) {
			MyWeaponInfo = new MyWeaponList.MYWeaponInfo();
			MyWeaponInfo.WeaponSN = EWeaponName.E_Gun_Bear_G;
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);
			MyWeaponInfo.WeaponLv2 = 1 + MyWeaponInfo.WeaponLvCheckSum;
			MyWeaponInfo.Exp = 0;
			MyWeaponInfo.Ability[0] = EWeaponAbility.E_None;
			MyWeaponInfo.SetAbilityLv(0,0);
			MyWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
			MyWeaponInfo.SetAbilityLv(1,0);
			MyWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
			MyWeaponInfo.SetAbilityLv(2,0);
			MyWeaponInfo.Category = curWeaponInfo.Category;
			MyWeaponInfo.Grade = 2;
			MyWeaponInfo.IsLock = false;
			MyWeaponInfo.transcendLv = 0;
			MyWeaponInfo.transcendValue = 0;
			MyWeaponInfo.transcendCount = 0;
		}

		// If the index finds no record and no tutorial record was built, everything up to
		// SetTutorialMark is skipped and the InitUI blanks remain.
		if (MyWeaponInfo != null) {
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID (MyWeaponInfo.WeaponSN);
			if (curWeaponInfo != null) {
				// Account grade and weapon grade decide the level lock below: a weapon whose grade
				// exceeds the account grade is shown as locked.
				int accountGradeValue = DataManager.Instance().m_MyUserInfo.GetAccountGradeValue();
				int curGradeValue = MyWeaponInfo.Grade;
				float abilLimitValue = ObjectManagerScript.AccountTableScript.GetAccountWeaponLimitValue(accountGradeValue, curGradeValue) * 0.01F;

				transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Gauge").gameObject.SetActive(true);
				float PrevLevelMaxExp = ObjectManagerScript.GunExpTableScript.GetMaxExp(MyWeaponInfo.Grade, MyWeaponInfo.GetWeaponLv());
				float PrevLevelExp = ObjectManagerScript.GunExpTableScript.GetExp(MyWeaponInfo.Grade, MyWeaponInfo.GetWeaponLv());
				// From level 10 up the gauge is drawn full with the Max label instead of a count.
				// Below it, progress within the level is (Exp - GetExp) / (GetMaxExp - GetExp):
				// with Exp 150, GetExp 100 and GetMaxExp 300 the bar is 0.25 and the label reads
				// 50/200.
				if (MyWeaponInfo.GetWeaponLv() >= 10)
				{
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Gauge").GetComponent<UIProgressBar>().value = 1;
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Label_Ammo").GetComponent<UILabel>().text = string.Empty;
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Label_Max").gameObject.SetActive(true);
				}
				else
				{
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Gauge").GetComponent<UIProgressBar>().value = (MyWeaponInfo.Exp - PrevLevelExp) / (PrevLevelMaxExp - PrevLevelExp);
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Label_Ammo").GetComponent<UILabel>().text = (MyWeaponInfo.Exp - PrevLevelExp) + "/" + (PrevLevelMaxExp - PrevLevelExp);
					transform.Find ("Base/WeaponInfo/Info/Label/Exp_Gauge/Label_Max").gameObject.SetActive(false);
				}

				transform.Find ("Base/Label_Name").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(10001, (int)curWeaponInfo.WeaponID);
				transform.FindChild ("Label_lv_Lock").GetComponent<UILabel> ().text = string.Empty;
				transform.FindChild ("Label_lv_unlock").GetComponent<UILabel> ().text = string.Empty;
				// Level lock: the lock sprite is placed right of the name at half the label's
				// lineWidth plus 20, so a lineWidth of 200 puts it 120 units right of the name's
				// x. The lock text receives (grade - 1) * 10, which is 20 for grade 3.
				if (accountGradeValue < curGradeValue) {
					Vector3 pos = transform.Find("Base/Label_Name").localPosition;
					pos.x += ((transform.FindChild ("Base/Label_Name").gameObject.GetComponent<UILabel> ().lineWidth / 2 ) + 20);
					transform.FindChild ("Base/Title_Lock").transform.localPosition = pos;
					transform.FindChild ("Base/Title_Lock").gameObject.SetActive (true);
					transform.Find ("Base/Title_Lock").GetComponent<UISprite>().spriteName = "Item_Lv_Lock";
					transform.Find ("Base/Title_Lock").GetComponent<UISprite>().SetDimensions(24,23);
					transform.FindChild ("Base/WeaponInfo/LvLock").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponDetail01/LvLock").gameObject.SetActive (true);
					transform.FindChild ("Label_lv_Lock").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(25350, 0, new string[]{((curGradeValue - 1) * 10).ToString()});
					// Fills the level-lock info panel only in the locked case; On_LvLockInfo
					// toggles that panel.
					SetLvLockInfo (MyWeaponInfo);
				} else {
					transform.FindChild ("Label_lv_unlock").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (5237, 0);
				}

				// Categories 0 to 3 each pick a type text; any other value leaves the type label
				// untouched.
				if (curWeaponInfo.Category == 0) {
					transform.FindChild ("Base/Label_type").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (2199, 0);
				} else if (curWeaponInfo.Category == 1) {
					transform.FindChild ("Base/Label_type").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (2200, 0);
				} else if (curWeaponInfo.Category == 2) {
					transform.FindChild ("Base/Label_type").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (2201, 0);
				} else if (curWeaponInfo.Category == 3) {
					transform.FindChild ("Base/Label_type").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (2202, 0);
				}

				// Attack is computed by GunListScript at the current level and transcend, then
				// rounded half away from zero, so 12.5 shows as 13.
				int originalAttack = (int)System.Math.Round (ObjectManagerScript.GunListScript.GetUIDamage (MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv (), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int originalAttack2 = (int)System.Math.Round (ObjectManagerScript.GunListScript.GetUIDamageOriginal (MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv (), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level").gameObject.GetComponent<UILabel> ().text = MyWeaponInfo.GetWeaponLv ().ToString ();
				// For a grade under the account limit the attack goes into the lock-styled label
				// and the normal one is blanked; otherwise the reverse. Exactly one of the two
				// shows a number.
				if (ObjectManagerScript.AccountTableScript.GetIsAccountLimit (MyWeaponInfo.Grade)) {
					transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").gameObject.GetComponent<UILabel> ().text = string.Empty;
					transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_lock").gameObject.GetComponent<UILabel> ().text = originalAttack.ToString ();
				} else {
					transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").gameObject.GetComponent<UILabel> ().text = originalAttack.ToString ();
					transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_lock").gameObject.GetComponent<UILabel> ().text = string.Empty;
				}

				transform.Find ("Base/WeaponInfo/GunImage/Sprite (HK 416)").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/GunImage/Sprite (HK 416)").GetComponent<UISprite> ().spriteName = curWeaponInfo.spriteName;
				transform.Find ("Base/WeaponInfo/GunImage/Sprite (HK 416)").GetComponent<UISprite> ().MakePixelPerfect ();

				// All stars are hidden and then the first Grade stars turned on, from 1 to 6; a
				// grade outside that range shows none.
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (false);
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (false);
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive (false);
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star04").gameObject.SetActive (false);
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star05").gameObject.SetActive (false);
				transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star06").gameObject.SetActive (false);
				if (curWeaponInfo.Grade == 1) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
				} else if (curWeaponInfo.Grade == 2) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (true);
				} else if (curWeaponInfo.Grade == 3) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive (true);
				} else if (curWeaponInfo.Grade == 4) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star04").gameObject.SetActive (true);
				} else if (curWeaponInfo.Grade == 5) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star04").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star05").gameObject.SetActive (true);
				} else if (curWeaponInfo.Grade == 6) {
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star01").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star02").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star03").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star04").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star05").gameObject.SetActive (true);
					transform.FindChild ("Base/WeaponInfo/Info/Label/Grade/Stars/star06").gameObject.SetActive (true);
				} 
	
				// The bullet icon for categories 0 to 3 is shown and the others hidden; another
				// category changes none of the four.
				if (MyWeaponInfo.Category == 0) {
					transform.Find ("Base/Bullet_Icon/SMG").gameObject.SetActive (true);
					transform.Find ("Base/Bullet_Icon/AR").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SR").gameObject.SetActive (false);
				} else if (MyWeaponInfo.Category == 1) {
					transform.Find ("Base/Bullet_Icon/SMG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/AR").gameObject.SetActive (true);
					transform.Find ("Base/Bullet_Icon/SG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SR").gameObject.SetActive (false);
				} else if (MyWeaponInfo.Category == 2) {
					transform.Find ("Base/Bullet_Icon/SMG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/AR").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SG").gameObject.SetActive (true);
					transform.Find ("Base/Bullet_Icon/SR").gameObject.SetActive (false);
				} else if (MyWeaponInfo.Category == 3) {
					transform.Find ("Base/Bullet_Icon/SMG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/AR").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SG").gameObject.SetActive (false);
					transform.Find ("Base/Bullet_Icon/SR").gameObject.SetActive (true);
				}

				// Kept for OnSell's price: grade from the weapon table, level from the owned
				// record.
				m_Grade = curWeaponInfo.Grade;
				m_Lv = MyWeaponInfo.GetWeaponLv();
				// LevelUp false puts this level's stats, with the account-limit factor applied to
				// attack, into WeaponDetail01's Label_Ammo_Up fields.
				SetGunStatInfo(transform.Find("Base/WeaponDetail01").gameObject, MyWeaponInfo, MyWeaponInfo.GetWeaponLv(), false);
				SetAbilityInfo(MyWeaponInfo);
				
				m_UpgradeLevelMax = false;
				if (MyWeaponInfo.GetWeaponLv() == CommonDefine.MAX_WEAPON_Lv)
				{
					m_UpgradeLevelMax = true;
				}	

				// Button selection, first match wins: tutorial -1 shows the compose panel with
				// compose on and limit exceed off, tutorial -2 shows level-up, an upgradable
				// weapon below the cap shows level-up, and anything else gets the capped or
				// disabled layout.
				if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -1) {
					transform.Find ("Base/Button_Lv1n14/LevelUp").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv1n14/LevelUp2").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv1n14/LevelUpDis").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv15").gameObject.SetActive (true);
					transform.Find ("Base/Button_Lv15/Button_GunCom_On").gameObject.SetActive (true);
					transform.Find ("Base/Button_Lv15/Button_GunCom_Off").gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv15/Button_LimitExceed_On").gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv15/Button_LimitExceed_Off").gameObject.SetActive (true);
				}else if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -2) {
					transform.Find ("Base/Button_Lv1n14/LevelUp").transform.gameObject.SetActive (true);
					transform.Find ("Base/Button_Lv1n14/LevelUp2").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv1n14/LevelUpDis").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv15").gameObject.SetActive (false);
				}else if (GameScript.GetDataManager().m_MyWeaponList.CheckWeaponUpgradeEnable(m_WeaponIndex, 2)
					&& MyWeaponInfo.GetWeaponLv() < CommonDefine.MAX_WEAPON_Lv)
				{
					transform.Find("Base/Button_Lv1n14/LevelUp").transform.gameObject.SetActive(true);
					transform.Find("Base/Button_Lv1n14/LevelUp2").transform.gameObject.SetActive(false);
					transform.Find("Base/Button_Lv1n14/LevelUpDis").transform.gameObject.SetActive(false);
					m_UpgradeLevelEnable = true;	
				}
				else
				{
					transform.Find ("Base/Button_Lv1n14/LevelUp").transform.gameObject.SetActive (false);
					transform.Find ("Base/Button_Lv1n14/LevelUp2").transform.gameObject.SetActive (false);
					// At the level cap the Lv15 panel replaces level-up. Compose is on while the
					// grade is below MAX_WEAPON_UPGRADE_GRADE; limit exceed stays off below grade
					// 3.
					if (m_UpgradeLevelMax)
					{
						transform.Find("Base/Button_Lv15").gameObject.SetActive(true);
						if (curWeaponInfo.Grade < CommonDefine.MAX_WEAPON_UPGRADE_GRADE)
						{
							transform.Find("Base/Button_Lv15/Button_GunCom_On").gameObject.SetActive(true);
							transform.Find("Base/Button_Lv15/Button_GunCom_Off").gameObject.SetActive(false);
						}
						else
						{
							transform.Find("Base/Button_Lv15/Button_GunCom_On").gameObject.SetActive(false);
							transform.Find("Base/Button_Lv15/Button_GunCom_Off").gameObject.SetActive(true);
						}
						if (curWeaponInfo.Grade < 3)
						{
							transform.Find("Base/Button_Lv15/Button_LimitExceed_On").gameObject.SetActive(false);
							transform.Find("Base/Button_Lv15/Button_LimitExceed_Off").gameObject.SetActive(true);
						}
						else
						{
							// Transcend cap by grade: 3 for grade 3, 5 for 4, 8 for 5, 9 for 6. A
							// grade-4 weapon at transcend 4 still shows limit exceed on, and at 5
							// it shows off. A grade above 6 keeps the cap at 0, so the button is
							// always off.
							int TargetCount = 0;
							int curTranscendCount = 0;
							if(curWeaponInfo.Grade == 3){
								TargetCount = 3;
							}else if(curWeaponInfo.Grade == 4){
								TargetCount = 5;
							}else if(curWeaponInfo.Grade == 5){
								TargetCount = 8;
							}else if(curWeaponInfo.Grade == 6){
								TargetCount = 9;
							}

							if(MyWeaponInfo.GetWeaponTranscendLv() >= TargetCount){
								transform.Find("Base/Button_Lv15/Button_LimitExceed_On").gameObject.SetActive(false);
								transform.Find("Base/Button_Lv15/Button_LimitExceed_Off").gameObject.SetActive(true);
							}else{
								transform.Find("Base/Button_Lv15/Button_LimitExceed_On").gameObject.SetActive(true);
								transform.Find("Base/Button_Lv15/Button_LimitExceed_Off").gameObject.SetActive(false);
							}
						}
					}
					else
					{
						// Below the cap but not upgradable, the disabled level-up button is shown
						// with its normal font and the max font hidden.
						transform.Find("Base/Button_Lv1n14/LevelUpDis").transform.gameObject.SetActive(true);
						transform.Find("Base/Button_Lv1n14/LevelUpDis/Font").transform.gameObject.SetActive(true);
						transform.Find("Base/Button_Lv1n14/LevelUpDis/button_Base").transform.gameObject.SetActive(true);
						transform.Find("Base/Button_Lv1n14/LevelUpDis/Font_Max").transform.gameObject.SetActive(false);
					}
					m_UpgradeLevelEnable = false;
				}

				// Tutorial weapons always show Equip. Otherwise a slot index above -1 means the
				// weapon is equipped and Relieve is shown instead; RefreshEquipState uses the same
				// rule.
				if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -1) {
					transform.Find ("Base/Button/Equip").transform.gameObject.SetActive (true);
					transform.Find ("Base/Button/Relieve").transform.gameObject.SetActive (false);
				}else if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -2) {
					transform.Find ("Base/Button/Equip").transform.gameObject.SetActive (true);
					transform.Find ("Base/Button/Relieve").transform.gameObject.SetActive (false);
				}else if(DataManager.Instance().m_MyWeaponList.GetWeaponSlotByWeaponIndex(m_WeaponIndex) > -1){
					transform.Find("Base/Button/Equip").transform.gameObject.SetActive(false);
					transform.Find("Base/Button/Relieve").transform.gameObject.SetActive(true);
				}else{
					transform.Find("Base/Button/Equip").transform.gameObject.SetActive(true);
					transform.Find("Base/Button/Relieve").transform.gameObject.SetActive(false);
				}

				int TranscendLv = MyWeaponInfo.GetWeaponTranscendLv();
				// Only a positive transcend level shows the badge, as "+" and the level, for
				// example "+2"; the next-level text stays hidden here.
				if(TranscendLv > 0){
					transform.Find ("Base/WeaponInfo/Lim_Font").gameObject.SetActive (true);
					transform.Find ("Base/WeaponInfo/Lim_Font/Num").gameObject.GetComponent<UILabel>().text = "+"+TranscendLv.ToString();
					transform.Find ("Base/WeaponInfo/Lim_Font/Up_Text").gameObject.SetActive (false);
				}

				SetLockInfo();
			}
		}

		// Runs even when no record was found, so Open must have cached the marker objects before
		// this call.
		SetTutorialMark();
	}

	/// <summary>
	/// Toggles both detail panels together, deciding from WeaponDetail01 alone. Touch is turned on
	/// in both directions, so after closing it stays until On_Touch hides it.
	/// </summary>
	void On_Press_GunInfoButton()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		if(transform.FindChild("Base/WeaponDetail01").gameObject.active == false){
			transform.FindChild("Base/WeaponDetail01").gameObject.SetActive(true);
			transform.FindChild("Base/WeaponDetail02").gameObject.SetActive(true);
		}else{
			transform.FindChild("Base/WeaponDetail01").gameObject.SetActive(false);
			transform.FindChild("Base/WeaponDetail02").gameObject.SetActive(false);
		}
		Touch.SetActive (true);
	}
	
	/// <summary>
	/// Mode 1 view: WeaponDetail01 shows stats at level m_Parameter, WeaponDetail02 compares the
	/// current level with m_Parameter, and the main labels show m_Parameter with its attack, an
	/// arrow, then the current level with its attack.
	/// </summary>
	void SetGunUpgradeLevelInfo()
	{
		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);

		if (MyWeaponInfo != null)
		{			
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);
			if (curWeaponInfo != null)
			{
				// Stats at m_Parameter go into WeaponDetail01's single-value fields, with the
				// account-limit factor on attack.
				SetGunStatInfo(transform.Find("Base/WeaponDetail01").gameObject, MyWeaponInfo, m_Parameter, false);
				
				int originalAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, m_Parameter, MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int originalAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, m_Parameter), System.MidpointRounding.AwayFromZero);
				
				// LevelUp true takes its first row at the weapon's current level and compares it
				// with the m_Parameter row inside SetGunStatInfo.
				SetGunStatInfo (transform.Find("Base/WeaponDetail02").gameObject, MyWeaponInfo, MyWeaponInfo.GetWeaponLv(), true);
				int upgradedAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int upgradedAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);
				transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level").gameObject.GetComponent<UILabel> ().text = m_Parameter.ToString ();
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").gameObject.GetComponent<UILabel> ().text = originalAttack.ToString();
				transform.Find ("Base/WeaponInfo/Info/Label/Level/Arrow2").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Arrow2").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Info/Label/Level/Label_Level_Up").gameObject.GetComponent<UILabel> ().text = MyWeaponInfo.GetWeaponLv().ToString();
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").gameObject.GetComponent<UILabel> ().text = upgradedAttack.ToString();
			}
		}
	}

	/// <summary>
	/// Writes stat rows 01 to 06 into a detail panel. The first row comes from the table at
	/// WeaponLv, the second always at m_Parameter. With LevelUp false only the first row is shown,
	/// in each Label_Ammo_Up; with LevelUp true each row shows the m_Parameter value in Label_Ammo
	/// and, where the two differ, the WeaponLv value in Label_Ammo_Up with Arrow2. A missing first
	/// row writes nothing, and a missing second row skips the LevelUp branch.
	/// </summary>
	void SetGunStatInfo(GameObject obj, MyWeaponList.MYWeaponInfo MyWeaponInfo, int WeaponLv, bool LevelUp)
	{
		GunAbilityTable.GunLevelInfo curGunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo(MyWeaponInfo.WeaponSN, WeaponLv);
		GunAbilityTable.GunLevelInfo targetGunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo(MyWeaponInfo.WeaponSN, m_Parameter);
		
		if (curGunLevelInfo != null)
		{
			if (LevelUp == false)
			{
				// Attack = table attack + transcend base bonus (looked up only when the transcend
				// level is above zero) + transcendValue, times the account limit percentage. With
				// 100 + 10 + 5 and a limit of 80 the label shows 92.
				int TranscendLv = 0;
				if(MyWeaponInfo.transcendLv > 0){
					TranscendLv = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(MyWeaponInfo.Category,MyWeaponInfo.transcendLv);
				}
				float Attack = curGunLevelInfo.GetAttack();
				Attack += TranscendLv;
				Attack += MyWeaponInfo.transcendValue;
				Attack *= ObjectManagerScript.AccountTableScript.GetAccountWeaponLimitValue(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue(), MyWeaponInfo.Grade) * 0.01F;
				// As in SetGunInfo, a limited grade moves the attack into the lock-styled label
				// and blanks the normal one.
				if (ObjectManagerScript.AccountTableScript.GetIsAccountLimit(MyWeaponInfo.Grade)) {
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel>().text = string.Empty; 
					obj.transform.Find ("01/Label_Ammo_Lock").GetComponent<UILabel>().text = Attack.ToString ();
				} else {
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel>().text = Attack.ToString (); 
					obj.transform.Find ("01/Label_Ammo_Lock").GetComponent<UILabel>().text = string.Empty;
				}
				obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel>().text = curGunLevelInfo.GetFireRate().ToString();
				obj.transform.Find ("03/Label_Ammo_Up").GetComponent<UILabel>().text = curGunLevelInfo.GetReload().ToString();
				obj.transform.Find ("04/Label_Ammo_Up").GetComponent<UILabel>().text = curGunLevelInfo.GetRange().ToString();
				obj.transform.Find ("05/Label_Ammo_Up").GetComponent<UILabel>().text = curGunLevelInfo.GetMagazine().ToString();
			}
			else if (targetGunLevelInfo != null)
			{
				// The comparison adds the same transcend bonus to both rows, so only the table
				// difference between the two levels can show an arrow. Attack here is truncated to
				// int and has no account-limit factor.
				int TranscendLv = 0;
				if(MyWeaponInfo.transcendLv > 0){
					TranscendLv = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(MyWeaponInfo.Category,MyWeaponInfo.transcendLv);
				}
				int curAttack = (int)curGunLevelInfo.GetAttack();
				curAttack += TranscendLv;
				curAttack += MyWeaponInfo.transcendValue;
				int traAttack = (int)targetGunLevelInfo.GetAttack();
				traAttack += TranscendLv;
				traAttack += MyWeaponInfo.transcendValue;
				
				if (curAttack == traAttack)
				{
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("01/Arrow2").gameObject.SetActive (false);
					obj.transform.Find ("01/Label_Ammo").GetComponent<UILabel> ().text = traAttack.ToString();
				} else {
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = curAttack.ToString();
					obj.transform.Find ("01/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("01/Label_Ammo").GetComponent<UILabel> ().text = traAttack.ToString();
				}
				
				if (curGunLevelInfo.GetFireRate() == targetGunLevelInfo.GetFireRate())
				{
					obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("02/Arrow2").gameObject.SetActive (false);
					obj.transform.Find ("02/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetFireRate().ToString();
				} else {
					obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetFireRate().ToString();
					obj.transform.Find ("02/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("02/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetFireRate().ToString();
				}
				
				if (curGunLevelInfo.GetReload() == targetGunLevelInfo.GetReload())
				{
					obj.transform.Find ("03/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("03/Arrow2").gameObject.SetActive (false);
					obj.transform.Find ("03/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetReload().ToString();
				} else {
					obj.transform.Find ("03/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetReload().ToString();
					obj.transform.Find ("03/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("03/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetReload().ToString();
				}
				
				if (curGunLevelInfo.GetRange() == targetGunLevelInfo.GetRange())
				{
					obj.transform.Find ("04/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("04/Arrow2").gameObject.SetActive (false);
					obj.transform.Find ("04/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetRange().ToString();
				} else {
					obj.transform.Find ("04/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetRange().ToString();
					obj.transform.Find ("04/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("04/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetRange().ToString();
				}
				
				if (curGunLevelInfo.GetMagazine() == targetGunLevelInfo.GetMagazine())
				{
					obj.transform.Find ("05/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("05/Arrow2").gameObject.SetActive (false);
					obj.transform.Find ("05/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetMagazine().ToString();
				} else {
					obj.transform.Find ("05/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetMagazine().ToString();
					obj.transform.Find ("05/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("05/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetMagazine().ToString();
				}
			}
			
			// Row 06 shows penetration or slug. Slug is written second, so a weapon with both
			// shows the slug.
			if (LevelUp == false)
			{
				if (curGunLevelInfo.GetPenetration() > 0)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetPenetration().ToString();
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2124, 0);
				} else {
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
				}
				
				if (curGunLevelInfo.GetSSlug() > 0)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetSSlug().ToString();
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2123, 0);
				}
				else if (obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text == string.Empty)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
				}
			}
			else if (targetGunLevelInfo != null)
			{
				// Comparison form of row 06: the value shows alone when unchanged, or with arrow
				// and the WeaponLv value when it differs. With neither penetration nor slug, every
				// part of the row is cleared.
				if (curGunLevelInfo.GetPenetration() > 0)
				{
					if (curGunLevelInfo.GetPenetration() == targetGunLevelInfo.GetPenetration())
					{
						obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = curGunLevelInfo.GetPenetration().ToString();
						obj.transform.Find ("06/Arrow2").gameObject.SetActive(false);
						obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					}
					else
					{
						obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetPenetration().ToString();
						obj.transform.Find ("06/Arrow2").gameObject.SetActive(true);
						obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetPenetration().ToString();
					}
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2124, 0);
				} else {
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Arrow2").gameObject.SetActive(false);
				}
				
				if (curGunLevelInfo.GetSSlug() > 0)
				{
					if (curGunLevelInfo.GetSSlug() == targetGunLevelInfo.GetSSlug())
					{
						obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = curGunLevelInfo.GetSSlug().ToString();
						obj.transform.Find ("06/Arrow2").gameObject.SetActive(false);
						obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					}
					else
					{
						obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = targetGunLevelInfo.GetSSlug().ToString();
						obj.transform.Find ("06/Arrow2").gameObject.SetActive(true);
						obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetSSlug().ToString();
					}
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2123, 0);
				}
				else if (obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text == string.Empty)
				{
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Arrow2").gameObject.SetActive(false);
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Draws the three ability slots from MyWeaponInfo.Ability[0..2], each the same way: a positive
	/// value shows the ability sprite and stars, 0 shows the empty label, and E_Lock shows the lock
	/// icon. If a positive ability has no description, that slot keeps its previous widgets.
	/// </summary>
	void SetAbilityInfo(MyWeaponList.MYWeaponInfo MyWeaponInfo)
	{
		transform.Find ("Base/Spe_Ability").transform.gameObject.SetActive(true);

		// The > 0 test comes first, so the E_Lock branch below is reached only when E_Lock's
		// integer value is negative.
		if ((int)(MyWeaponInfo.Ability[0]) > 0)
		{
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeaponInfo.Ability[0]);
			if (AbilityDesc != null)
			{
				transform.Find ("Base/Spe_Ability/Icon_1/Empty/Label_Empty").gameObject.SetActive (false);
				transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_Abil").gameObject.SetActive (true);
				transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_Abil").GetComponent<UISprite> ().spriteName = AbilityDesc.spriteName;
				// Stars fill from the left: a count of 2 turns on star01 and star02 and hides
				// star03; counts of 3 or more show all three.
				int AbilityStarCount2 = MyWeaponInfo.GetAbilityStarCount (0);
				transform.Find ("Base/Spe_Ability/Icon_1/Stars").gameObject.SetActive (true);
				for (int i = 0; i < 3; i++)
				{
					if (AbilityStarCount2 >= i + 1)
					{
						transform.Find ("Base/Spe_Ability/Icon_1/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (true);
					} else {
						transform.Find ("Base/Spe_Ability/Icon_1/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (false);
					}
				}
			}
		}
		else if (MyWeaponInfo.Ability[0] == 0)
		{
			transform.Find ("Base/Spe_Ability/Icon_1/Stars").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_lock").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Label_Empty").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_Abil").gameObject.SetActive (false);
		} else if (MyWeaponInfo.Ability[0] == EWeaponAbility.E_Lock)
		{
			transform.Find ("Base/Spe_Ability/Icon_1/Stars").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_lock").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Label_Empty").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_1/Empty/Icon_Abil").gameObject.SetActive (false);
		}
		
		if ((int)(MyWeaponInfo.Ability[1]) > 0)
		{
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeaponInfo.Ability[1]);
			
			if (AbilityDesc != null)
			{
				transform.Find ("Base/Spe_Ability/Icon_2/Empty/Label_Empty").gameObject.SetActive (false);
				transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_Abil").gameObject.SetActive (true);
				transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_Abil").GetComponent<UISprite> ().spriteName = AbilityDesc.spriteName;
				transform.Find ("Base/Spe_Ability/Icon_2/Stars").gameObject.SetActive (true);
				int AbilityStarCount2 = MyWeaponInfo.GetAbilityStarCount (1);
				for (int i = 0; i < 3; i++)
				{
					if (AbilityStarCount2 >= i + 1)
					{
						transform.Find ("Base/Spe_Ability/Icon_2/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (true);
					} else {
						transform.Find ("Base/Spe_Ability/Icon_2/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (false);
					}
				}
			}
		}
		else if (MyWeaponInfo.Ability[1] == 0)
		{
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_lock").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Label_Empty").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_Abil").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_2/Stars").gameObject.SetActive (false);
		} else if (MyWeaponInfo.Ability[1] == EWeaponAbility.E_Lock)
		{
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_lock").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Label_Empty").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_2/Empty/Icon_Abil").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_2/Stars").gameObject.SetActive (false);
		}
		
		if ((int)(MyWeaponInfo.Ability[2]) > 0)
		{
			GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeaponInfo.Ability[2]);
			
			if (AbilityDesc != null)
			{
				transform.Find ("Base/Spe_Ability/Icon_3/Empty/Label_Empty").gameObject.SetActive (false);
				transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_Abil").gameObject.SetActive (true);
				transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_Abil").GetComponent<UISprite> ().spriteName = AbilityDesc.spriteName;
				transform.Find ("Base/Spe_Ability/Icon_3/Stars").gameObject.SetActive (true);
				int AbilityStarCount2 = MyWeaponInfo.GetAbilityStarCount (2);
				for (int i = 0; i < 3; i++)
				{
					if (AbilityStarCount2 >= i + 1)
					{
						transform.Find ("Base/Spe_Ability/Icon_3/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (true);
					} else {
						transform.Find ("Base/Spe_Ability/Icon_3/Stars/star0" + (i + 1).ToString ()).gameObject.SetActive (false);
					}
				}
			}
		}
		else if (MyWeaponInfo.Ability[2] == 0)
		{
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_lock").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Label_Empty").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_Abil").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_3/Stars").gameObject.SetActive (false);
		} else if (MyWeaponInfo.Ability[2] == EWeaponAbility.E_Lock)
		{
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_lock").gameObject.SetActive (true);
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Label_Empty").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_3/Empty/Icon_Abil").gameObject.SetActive (false);
			transform.Find ("Base/Spe_Ability/Icon_3/Stars").gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Blocked while the ability effect plays or at the level cap. When upgrading is not enabled
	/// the tap plays only the click sound.
	/// </summary>
	public void On_UpgradeLevel()
	{
		if (m_ShowEffect == true)
		{
			return;
		}

		if (m_UpgradeLevelMax == true)
		{
			return;
		}

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		if (m_UpgradeLevelEnable == true)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Pop_WeaponUpgrade_Global (CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL, m_WeaponIndex);
		} 
	}
	
	/// <summary>
	/// Opens guide 1 on a tap on the disabled level-up button; silent at the level cap, but not
	/// blocked by m_ShowEffect.
	/// </summary>
	public void On_UpgradeNoti()
	{
		if (m_UpgradeLevelMax == true)
		{
			return;
		}

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01 (1);
	}

	/// <summary>
	/// Checks run in order: a pending request, the effect, last weapon owned, equipped, locked. The
	/// last-weapon check shows its message before the click sound plays. Only a weapon passing all
	/// of them gets the confirmation popup.
	/// </summary>
	public void OnSell()
	{
		if (m_BuyRequest == true)
		{
			return;
		}

		if (m_ShowEffect == true)
		{
			return;
		}
		
		// A count of exactly 1 means this is the player's only weapon, which cannot be sold.
		if (GameScript.GetDataManager().m_MyWeaponList.GetWeaponCount() == 1)
		{
			m_PopupManger.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(5480, 0));
			return;
		}

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		bool IsLock = false;

		MyWeaponList.MYWeaponInfo tempMyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		if (tempMyWeaponInfo != null && tempMyWeaponInfo.IsLock == true)
		{
			IsLock = true;
		}
	
		// A slot index above -1 means the weapon is equipped, and selling is refused.
		if (DataManager.Instance().m_MyWeaponList.GetWeaponSlotByWeaponIndex(m_WeaponIndex) > -1)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25256, 0));
			return;
		}

		if (IsLock == true)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25257, 0));
			return;
		}

		// Price is the per-grade sell price times the level cached by SetGunInfo: 100 per level at
		// level 12 gives 1200.
		int SellPrice = DataManager.Instance().m_ServiceInfo.GetGunSellPrice(m_Grade);
		SellPrice = SellPrice * m_Lv;
		// SellWeapon is called only if the player confirms; the two trailing strings are the
		// button labels passed to the popup.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25258, 0, new string[]{SellPrice.ToString()}), new UIEHPopupBasic02.delegateResult(SellWeapon), null, "취소", "확인");
	}
	
	/// <summary>
	/// Sends the sale for the one weapon and raises m_BuyRequest until the wait-loading popup calls
	/// SetRequest.
	/// </summary>
	public void SellWeapon()
	{
		m_SellWeaponList.Clear();
		m_SellWeaponList.Add(m_WeaponIndex);
		CSDataProcessor.Instance().RequestWeaponSell(m_SellWeaponList);
		m_BuyRequest = true;
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}
	
	/// <summary>
	/// With no current character the tap returns without feedback; otherwise the equip popup gets
	/// the weapon index.
	/// </summary>
	public void On_Equip()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		if (DataManager.Instance ().m_MyCharacterList.GetCurrentCharacterInfo () == null) {
			return;
		}		

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGunEquip(m_WeaponIndex);
	}
	
	/// <summary>
	/// Unequips the weapon from the current character. The slot is cleared in both local lists
	/// before the server request, and the buttons flip at once without waiting for a reply.
	/// </summary>
	public void On_Relieve()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		// Refused when the weapon inventory count is already at or above its maximum; guide 3 is
		// shown instead.
		if (GameScript.GetDataManager().m_MyWeaponList.GetInventoryWeaponCount() >= GameScript.GetDataManager().m_MyWeaponList.GetMaxWeaponInvenCount())
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(3);
			return;
		}
		
		int weaponSlot = GameScript.GetDataManager().m_MyWeaponList.GetWeaponSlotByWeaponIndex(m_WeaponIndex);
		
		GameScript.GetDataManager().m_MyWeaponList.SetGunIndex(weaponSlot, 0);
		MyCharacterList.CharacterInfo curChararcterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
		GameScript.GetDataManager().m_MyCharacterList.SetCharacterWeaponIndex(curChararcterInfo.CharacterType, weaponSlot, 0);
		int mainIndex = curChararcterInfo.WeaponIndex1;
		int subIndex = curChararcterInfo.WeaponIndex2;
		// Slot 0 is the main weapon and slot 1 the sub weapon; only the emptied one is zeroed in
		// the request. With main 12, sub 7 and slot 1 the request sends 12 and 0.
		if (weaponSlot == 0)
		{
			mainIndex = 0;
		}
		if (weaponSlot == 1)
		{
			subIndex = 0;
		}
		CSDataProcessor.Instance().RequestWeaponSelect(curChararcterInfo.CharacterType, mainIndex, subIndex);
		m_PopupManger.Open_WaitLoading(2);
		
		// The weapon selection panel, if it exists, redraws its equipped weapons from the lists
		// just changed.
		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshEquipWeaponInfo();
		}
		
		// Czech, BearG로 선택한뒤 Relive 시에 적용
		MyWeaponList.MYWeaponInfo MyWeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfo(mainIndex);
		// Both lookups use GetMyWeaponInfo on the remaining main and sub indexes.
		MyWeaponList.MYWeaponInfo MyWeaponInfo2 = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfo(subIndex);
		// With both slots empty, the mission panel is told there is no start restriction.
		if(MyWeaponInfo == null && MyWeaponInfo2 == null){
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_MissionDetailObject.GetComponent<UIEHMainInnerMission>().SetStartConditionType(UIEHMainInnerMission.E_GAMESTARTIMPOSSIBLETYPE.NON);
		}
		
		transform.Find("Base/Button/Equip").transform.gameObject.SetActive(true);
		transform.Find("Base/Button/Relieve").transform.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Re-evaluates the Equip/Relieve pair from the weapon's current slot, with the same rule as
	/// SetGunInfo, for callers after an equip change.
	/// </summary>
	public void RefreshEquipState()
	{
		if (DataManager.Instance().m_MyWeaponList.GetWeaponSlotByWeaponIndex(m_WeaponIndex) > -1)
		{
			transform.Find("Base/Button/Equip").transform.gameObject.SetActive(false);
			transform.Find("Base/Button/Relieve").transform.gameObject.SetActive(true);
		}
		else
		{
			transform.Find("Base/Button/Equip").transform.gameObject.SetActive(true);
			transform.Find("Base/Button/Relieve").transform.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Wait-loading callback; clears m_BuyRequest whatever the Success value.
	/// </summary>
	public void SetRequest(bool Success)
	{
		m_BuyRequest = false;
	}
	
	public void Sound_GunAbility()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability);
	}

	/// <summary>
	/// Packets are handled in a coroutine so the wait-loading popup can finish before the screen
	/// changes.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
		StartCoroutine(Process_Packet2(packet));
	}
	
	IEnumerator Process_Packet2(RecvPacket packet)
	{
		// Only the weapon lock response is handled; every other packet is ignored.
		// Close_WaitLoading returns the time still needed before the loading popup is gone, and
		// the coroutine waits that long first.
		if (packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_LOCK_RES)
		{
			float remainTime = m_PopupManger.Close_WaitLoading();
			yield return new WaitForSeconds(remainTime);
			
			Process_WeaponLock(packet);
		}
	}
	
	/// <summary>
	/// Reads result, weapon index and lock flag in that order, matching the response layout;
	/// changing the order misreads the packet.
	/// </summary>
	private void Process_WeaponLock(RecvPacket packet)
	{
		int result = int.Parse(packet.Read());
		// Result 1 is success. Any other value is passed to the error popup and the local lock
		// state is left alone.
		if (result == 1)
		{
			int weaponIndex = int.Parse(packet.Read());
			int islock = int.Parse(packet.Read());
			DataManager.Instance().m_MyWeaponList.SetWeaponLock(weaponIndex, islock);
			SetLockInfo();
			
			// The selection panel is redrawn only while it exists and is active.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf == true)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshLockInfo(weaponIndex);
			}
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(result);
		}
		
		// Runs on success and failure, so a failed lock request still frees the buttons.
		SetRequest(true);
	}

	/// <summary>
	/// Asks for confirmation before locking; skipped while a request is pending or the effect
	/// plays.
	/// </summary>
	void OnLockOn()
	{
		if (m_BuyRequest == true)
		{
			return;
		}
		
		if (m_ShowEffect == true)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25306, 0), new UIEHPopupBasic02.delegateResult(WeaponLock), null, "취소", "확인");
	}

	/// <summary>
	/// Sends lock flag 1 for this weapon and holds m_BuyRequest until the wait-loading callback or
	/// the response clears it.
	/// </summary>
	void WeaponLock()
	{
		m_BuyRequest = true;
		CSDataProcessor.Instance().RequestWeaponLock(m_WeaponIndex, 1);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	/// <summary>
	/// Mirrors OnLockOn for unlocking, sending flag 0 after confirmation.
	/// </summary>
	void OnLockOff()
	{
		if (m_BuyRequest == true)
		{
			return;
		}
		
		if (m_ShowEffect == true)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25307, 0), new UIEHPopupBasic02.delegateResult(WeaponUnLock), null, "취소", "확인");
	}

	void WeaponUnLock()
	{
		m_BuyRequest = true;
		CSDataProcessor.Instance().RequestWeaponLock(m_WeaponIndex, 0);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	/// <summary>
	/// Draws the user lock state. Title_Lock can already hold the level-lock sprite from
	/// SetGunInfo, so a user lock then goes into Title_Lock2, 30 units further right. Otherwise
	/// Title_Lock itself becomes the lock icon. The Lock off/Lock on buttons show the action that
	/// would change the current state.
	/// </summary>
	void SetLockInfo()
	{
		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
        // Tutorial weapons are always drawn unlocked, with the Lock on button.
        if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -1) {
			transform.Find ("Base/Button/Lock off").transform.gameObject.SetActive (false);
			transform.Find ("Base/Button/Lock on").transform.gameObject.SetActive (true);
		}else if (GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true && m_WeaponIndex == -2) {
			transform.Find ("Base/Button/Lock off").transform.gameObject.SetActive (false);
			transform.Find ("Base/Button/Lock on").transform.gameObject.SetActive (true);	
		}else if (MyWeaponInfo != null)
		{
			if (MyWeaponInfo.IsLock == true) {
				if (transform.FindChild("Base/Title_Lock").gameObject.active) {
					if (transform.FindChild("Base/Title_Lock").GetComponent<UISprite> ().spriteName != "lock_icon") {
						transform.Find ("Base/Title_Lock2").gameObject.SetActive (true);
						// The cast drops the z value, so Title_Lock2 gets z 0 when the Vector2 is
						// assigned back to localPosition.
						Vector2 pos = (Vector2)transform.Find("Base/Title_Lock").transform.localPosition;
						pos.x += 30;
						transform.Find ("Base/Title_Lock2").transform.localPosition = pos;
					}
				}else{
					Vector3 pos = transform.Find("Base/Label_Name").localPosition;
					pos.x += ((transform.FindChild ("Base/Label_Name").gameObject.GetComponent<UILabel> ().lineWidth / 2 ) + 20);
					transform.Find ("Base/Title_Lock").gameObject.SetActive (true);
					transform.Find ("Base/Title_Lock").transform.localPosition = pos;
					transform.Find ("Base/Title_Lock").GetComponent<UISprite>().spriteName = "lock_icon";
					transform.Find ("Base/Title_Lock").GetComponent<UISprite>().SetDimensions(16,22);
				}
				transform.Find ("Base/Button/Lock off").transform.gameObject.SetActive (true);
				transform.Find ("Base/Button/Lock on").transform.gameObject.SetActive (false);
			} else {
				// When unlocking, only an icon whose sprite is lock_icon is hidden, so a
				// level-lock sprite in Title_Lock stays visible.
				if(transform.Find("Base/Title_Lock").gameObject.active && transform.Find("Base/Title_Lock2").gameObject.active){
					if(transform.Find("Base/Title_Lock2").GetComponent<UISprite>().spriteName == "lock_icon"){
						transform.Find("Base/Title_Lock2").gameObject.SetActive(false);
					}
				}else if (transform.Find("Base/Title_Lock").GetComponent<UISprite>().spriteName == "lock_icon") {
					transform.Find("Base/Title_Lock").gameObject.SetActive(false);
				}				
				transform.Find ("Base/Button/Lock off").transform.gameObject.SetActive (false);
				transform.Find ("Base/Button/Lock on").transform.gameObject.SetActive (true);
			}
		}
	}

	void On_Transcend()
	{
		m_PopupManger.Open_PopGunTranscend(m_WeaponIndex);
	}

	void On_Compose()
	{
		m_PopupManger.Open_Pop_WeaponUpgrade_Global (CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE, m_WeaponIndex);
	}

	/// <summary>
	/// Shows the result of a transcend: the badge goes from "+" PrevTranscendLv to "+" the new
	/// level, WeaponDetail01 shows stats with the previous transcend values, WeaponDetail02 the
	/// current attack, and the main attack label the new rounded attack.
	/// </summary>
	public void SetGunUpgradeTranscendInfo(int PrevTranscendLv, int PrevTranscendValue)
	{
		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		if (MyWeaponInfo != null)
		{			
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);
			if (curWeaponInfo != null)
			{
				transform.Find("Base/WeaponInfo/Lim_Font/Num").gameObject.GetComponent<UILabel>().text = "+" + PrevTranscendLv.ToString();
				transform.Find ("Base/WeaponInfo/Lim_Font/Up_Text").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Lim_Font/Up_Text/Num_UP").gameObject.GetComponent<UILabel>().text = "+" + MyWeaponInfo.GetWeaponTranscendLv().ToString();
				transform.Find ("Base/WeaponInfo/Lim_Font/Arrow2").gameObject.SetActive (true);
				
				int PrevTransLv = MyWeaponInfo.transcendLv - 1;
				int curTransLv = MyWeaponInfo.transcendLv;
				
				// The previous transcend level and value are passed in; the record itself already
				// holds the new values.
				SetGunStatInfoTranscend(transform.Find("Base/WeaponDetail01").gameObject, MyWeaponInfo, PrevTranscendLv, PrevTranscendValue, false);
				
				int originalAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, PrevTranscendLv, PrevTranscendValue), System.MidpointRounding.AwayFromZero);
				int originalAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);
				
				SetGunStatInfoTranscend (transform.Find("Base/WeaponDetail02").gameObject, MyWeaponInfo, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue, true);
				int upgradedAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int upgradedAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);
				// Only the arrow and new attack show in the main row; the plain and lock-styled
				// attack labels are blanked.
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Arrow2").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").gameObject.GetComponent<UILabel> ().text = upgradedAttack.ToString();
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_lock").gameObject.GetComponent<UILabel> ().text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Overload for a weapon whose transcend is not being compared: both badge numbers show the
	/// current level, and both panels are drawn with LevelUp false.
	/// </summary>
	public void SetGunUpgradeTranscendInfo()
	{
		MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		if (MyWeaponInfo != null)
		{			
			WeaponList.WeaponInfo curWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);
			if (curWeaponInfo != null)
			{
				transform.Find("Base/WeaponInfo/Lim_Font/Num").gameObject.GetComponent<UILabel>().text = "+" + MyWeaponInfo.GetWeaponTranscendLv().ToString();
				transform.Find ("Base/WeaponInfo/Lim_Font/Up_Text").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Lim_Font/Up_Text/Num_UP").gameObject.GetComponent<UILabel>().text = "+" + MyWeaponInfo.GetWeaponTranscendLv().ToString();
				transform.Find ("Base/WeaponInfo/Lim_Font/Arrow2").gameObject.SetActive (true);
				
				SetGunStatInfoTranscend(transform.Find("Base/WeaponDetail01").gameObject, MyWeaponInfo, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue, false);
				
				int originalAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int originalAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);
				
				SetGunStatInfoTranscend (transform.Find("Base/WeaponDetail02").gameObject, MyWeaponInfo, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue, false);
				int upgradedAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
				int upgradedAmmo = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIAmmo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv()), System.MidpointRounding.AwayFromZero);
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Arrow2").gameObject.SetActive (true);
				transform.Find ("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up").gameObject.GetComponent<UILabel> ().text = upgradedAttack.ToString();
			}
		}
	}
	
	/// <summary>
	/// Writes transcend stats into a panel at the weapon's current level. Attack = table attack +
	/// transcend base bonus (for TranscendLv above 0) + TranscendValue; 120 + 15 + 4 gives 139. The
	/// panel's name, WeaponDetail01 or WeaponDetail02, decides which rows are written.
	/// </summary>
	void SetGunStatInfoTranscend(GameObject obj, MyWeaponList.MYWeaponInfo MyWeaponInfo, int TranscendLv, int TranscendValue, bool LevelUp)
	{
		GunAbilityTable.GunLevelInfo curGunLevelInfo = ObjectManagerScript.GunAbilityTableScript.GetGunLevelInfo(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv());

		if (curGunLevelInfo != null)
		{
			// With LevelUp false only a WeaponDetail01 panel gets values; a WeaponDetail02 panel
			// gets nothing in this branch.
			if (LevelUp == false)
			{
				int TranscendDefatl = 0;
				if(TranscendLv > 0){
					TranscendDefatl = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(MyWeaponInfo.Category,TranscendLv);
				}
				float Attack = curGunLevelInfo.GetAttack();
				Attack += TranscendDefatl;
				Attack += TranscendValue;
				if(obj.name.Contains("WeaponDetail01")){
					obj.transform.Find ("01/Label_Ammo").GetComponent<UILabel> ().text = Attack.ToString();
					obj.transform.Find ("01/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = Attack.ToString();
					obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetFireRate().ToString();
					obj.transform.Find ("03/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetReload().ToString();
					obj.transform.Find ("04/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetRange().ToString();
					obj.transform.Find ("05/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetMagazine().ToString();
				}
			} else {
				transform.Find ("Base/WeaponDetail01/01/Label_Ammo_Lock").GetComponent<UILabel>().text = string.Empty;
				transform.Find ("Base/WeaponDetail01/LvLock").gameObject.SetActive(false);
				int TranscendDefatl = 0;
				if(TranscendLv > 0){
					TranscendDefatl = ObjectManagerScript.WeaponTranscendTableScript.GetUpgradeAbilityDefaultAbility(MyWeaponInfo.Category,TranscendLv);
				}
				float Attack = curGunLevelInfo.GetAttack();
				Attack += TranscendDefatl;
				Attack += TranscendValue;
				obj.transform.Find ("01/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("01/Arrow2").gameObject.SetActive (false);
				obj.transform.Find ("02/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("03/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("04/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("05/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("06/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("02/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("03/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("04/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("05/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("02/Arrow2").gameObject.SetActive (false);
				obj.transform.Find ("03/Arrow2").gameObject.SetActive (false);
				obj.transform.Find ("04/Arrow2").gameObject.SetActive (false);
				obj.transform.Find ("05/Arrow2").gameObject.SetActive (false);
				obj.transform.Find ("06/Arrow2").gameObject.SetActive (false);
				if(obj.name.Contains("WeaponDetail02")){
					obj.transform.Find ("01/Arrow2").gameObject.SetActive (true);
					obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = Attack.ToString();
				}
			}
			// On WeaponDetail01 this last block blanks row 01 and its arrow, then fills row 06
			// with penetration or slug, the slug written second so it wins when both are set.
			if(obj.name.Contains("WeaponDetail01")){
				obj.transform.Find ("01/Label_Ammo").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("01/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
				obj.transform.Find ("01/Arrow2").gameObject.SetActive (false);

				if (curGunLevelInfo.GetPenetration() > 0)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetPenetration().ToString();
					obj.transform.Find ("06/Label_Name").transform.GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2124, 0);
				} else {
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
				}
				
				if (curGunLevelInfo.GetSSlug() > 0)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = curGunLevelInfo.GetSSlug().ToString();
					obj.transform.Find ("06/Label_Name").transform.GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(2123, 0);
				}
				else if (obj.transform.Find ("06/Label_Name").transform.GetComponent<UILabel> ().text == null)
				{
					obj.transform.Find ("06/Label_Ammo_Up").GetComponent<UILabel> ().text = string.Empty;
					obj.transform.Find ("06/Label_Name").GetComponent<UILabel> ().text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Ability handlers pass the slot index, 0 to 2, with the weapon index to the matching popup;
	/// the number in each handler's name is the slot plus one, except On_AbilityUnLock, which is
	/// slot 0.
	/// </summary>
	private void On_AbilityInfo1()
	{
		m_PopupManger.Open_GunAbilityInfo(m_WeaponIndex, 0);
	}

	private void On_AbilityInfo2()
	{
		m_PopupManger.Open_GunAbilityInfo(m_WeaponIndex, 1);
	}

	private void On_AbilityInfo3()
	{
		m_PopupManger.Open_GunAbilityInfo(m_WeaponIndex, 2);
	}

	private void On_AbilityUnLock()
	{
		m_PopupManger.Open_GunAbilityUnlock(m_WeaponIndex, 0);
	}

	private void On_AbilityUnLock2()
	{
		m_PopupManger.Open_GunAbilityUnlock(m_WeaponIndex, 1);
	}

	private void On_AbilityUnLock3()
	{
		m_PopupManger.Open_GunAbilityUnlock(m_WeaponIndex, 2);
	}

	private void On_AbilityEquip1()
	{
		m_PopupManger.Open_GunAbilityEquip(m_WeaponIndex, 0);
	}

	private void On_AbilityEquip2()
	{
		m_PopupManger.Open_GunAbilityEquip(m_WeaponIndex, 1);
	}

	private void On_AbilityEquip3()
	{
		m_PopupManger.Open_GunAbilityEquip(m_WeaponIndex, 2);
	}

	/// <summary>
	/// Starts the one-second ability effect; the caller does not wait for it.
	/// </summary>
	public void ShowAbilityEffect()
	{
		StartCoroutine(ShowEffect());
	}
	
	/// <summary>
	/// m_ShowEffect blocks other handlers for the effect's length. The tween is reset before
	/// playing so a repeat starts from its first value.
	/// </summary>
	IEnumerator ShowEffect()
	{
		m_ShowEffect = true;
		
		Sound_GunAbility();
		
		UI_BG.SetActive(true);
		UI_BG.GetComponent<TweenAlpha>().ResetToBeginning();
		UI_BG.GetComponent<TweenAlpha>().PlayForward();
		
		// If the popup is deactivated during this wait, Unity stops the coroutine; Open then
		// resets UI_BG and m_ShowEffect.
		yield return new WaitForSeconds(1);
		
		UI_BG.SetActive(false);
		
		m_ShowEffect = false;
	}

	/// <summary>
	/// Hides both tutorial markers; it depends on Open having cached them.
	/// </summary>
	public void SetTutorialMark(){
		TutorialMark_Compose.SetActive (false);
		TutorialMark_Limit.SetActive (false);
	}


	/// <summary>
	/// Toggles the level-lock info panel; like the detail toggle, it leaves Touch on until
	/// On_Touch.
	/// </summary>
	public void On_LvLockInfo()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		if(transform.Find ("Base/LvLockInfo").gameObject.activeSelf == false){
			transform.Find ("Base/LvLockInfo").gameObject.SetActive(true);
		}else{
			transform.Find ("Base/LvLockInfo").gameObject.SetActive(false);
		}
		Touch.SetActive (true);
	}

	/// <summary>
	/// Fills the level-lock panel from the weapon grade: grade icon via the character list, the
	/// account level needed for that grade, a grade tag, and the rounded GetUIDamageOriginal
	/// attack.
	/// </summary>
	void SetLvLockInfo(MyWeaponList.MYWeaponInfo MyWeaponInfo)
	{
		string gradeT = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterGrade (MyWeaponInfo.Grade);
		transform.FindChild ("Base/LvLockInfo/Labels/Info/GradeIcons/icon").GetComponent<UISprite> ().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentGradeSprite (gradeT);
		int LVV = DataManager.Instance().m_MyUserInfo.GetAccountGradeToLV(MyWeaponInfo.Grade);
		transform.FindChild ("Base/LvLockInfo/Labels/Info/Label_levels").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(25077, 0) + " " + LVV.ToString();
		transform.FindChild ("Base/LvLockInfo/Labels/Info/Label_Tag").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText(18001, MyWeaponInfo.Grade);

		int originalAttack = (int) System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamageOriginal(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv(), MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue), System.MidpointRounding.AwayFromZero);
		transform.FindChild ("Base/LvLockInfo/Labels/Info/Label_Damage").GetComponent<UILabel> ().text = originalAttack.ToString();
	}

	/// <summary>
	/// Turns Touch on when either detail panel or the level-lock panel is active, and leaves it
	/// unchanged otherwise.
	/// </summary>
	public void SetTouch(){
		if (transform.FindChild ("Base/WeaponDetail01").gameObject.activeSelf || transform.FindChild ("Base/WeaponDetail02").gameObject.activeSelf || transform.Find ("Base/LvLockInfo").gameObject.activeSelf) {
			Touch.SetActive (true);
		}
	}

	/// <summary>
	/// Tap outside the panels: closes both detail panels and the level-lock panel, then hides the
	/// catcher itself.
	/// </summary>
	public void On_Touch()
	{
		transform.FindChild("Base/WeaponDetail01").gameObject.SetActive(false);
		transform.FindChild("Base/WeaponDetail02").gameObject.SetActive(false);
		transform.Find ("Base/LvLockInfo").gameObject.SetActive (false);
		Touch.SetActive (false);
	}
}
