/*
 * Drives one row of a scrolling selection list that shows up to two weapons or two equipment
 * pieces, in child slots Item01 and Item02. A caller sets the mode with SetType, attaches the list
 * with SetItemList, then fills the row with SetItemInfo, which activates the right sub-objects and
 * hands each slot to SetInfo or SetEquipInfo. Those fill labels, stars and icons, and decide per
 * slot whether it may be picked, keeping that in the shared select-disable, selected and offer-exp
 * fields. Update turns a short tap into On_ClickSelect01 or On_ClickSelect02, which toggle the
 * slot and report to the active popup, and OnUnSelect lets a popup clear a slot from outside.
 */
using UnityEngine;
using System;

/// <summary>
/// Awake and Update call the UIScrollItem versions before their own work, except that Update
/// returns first while the row is disabled.
/// </summary>
public class WeaponUpgrade_Item : UIScrollItem
{
	
	/// <summary>
	/// Index of the item in the first slot. A value below zero hides the slot and makes
	/// On_ClickSelect01 return at once. SetInfo and SetEquipInfo compare their argument with this
	/// field to tell which slot they are filling.
	/// </summary>
	private int m_WeaponIndex1;		
	/// <summary>
	/// Index of the item in the second slot, with the same rules as the first. OnUnSelect treats
	/// any index that is not the first slot's as this slot.
	/// </summary>
	private int m_WeaponIndex2;		
	
	/// <summary>
	/// Mode that every weapon-or-equipment branch reads, including the choice of popup that
	/// receives clicks. SetType must run before SetItemInfo, or the row is filled for the enum's
	/// default value.
	/// </summary>
	private CommonDefine.EUpgradeMode m_Type;
	/// <summary>
	/// Position passed in with the list through SetItemList.
	/// </summary>
	private int m_Index;		
	
	/// <summary>
	/// Owning list. While it is null, presses are ignored in Update. Its UIPanel depth is checked
	/// against the UI blocker.
	/// </summary>
	WeaponUpgrade_ItemList m_ItemList;
	
	/// <summary>
	/// True while the slot counts as picked. It is restored from the popup's own selection when the
	/// row is filled, and flipped by the click handlers and by OnUnSelect.
	/// </summary>
	private bool m_Selected1;		
	private bool m_Selected2;		
	
	/// <summary>
	/// Slot objects cached by SetItemInfo.
	/// </summary>
	GameObject m_Item01;
	GameObject m_Item02;
	
	/// <summary>
	/// Set by a press that the blocker let through. A release only counts when this is set, and
	/// every counted release clears it, hit or miss.
	/// </summary>
	bool	m_OnRelease;
	/// <summary>
	/// Screen position of the press. It is compared with the release position to tell a tap from a
	/// scroll drag.
	/// </summary>
	Vector3 m_MousePos;
	Vector3 m_CenterCheckPos;
	/// <summary>
	/// Experience the first slot offers. SetItemInfo resets it to -1 on each fill, and SetEquipInfo
	/// then sets it. The equipment popup receives it on select and on unselect.
	/// </summary>
	int 	m_UpgradeExp1;
	/// <summary>
	/// Experience the second slot offers, also reset to -1. SetEquipInfo sets it for equipment.
	/// SetInfo sets it only in level and select modes, and only for the second slot.
	/// </summary>
	int 	m_UpgradeExp2;
	
	/// <summary>
	/// Set while filling a slot that is equipped or locked, or that holds a grade 6 weapon in
	/// compose mode. The click handler for that slot then returns without doing anything.
	/// </summary>
	bool	m_SelectDisable1;
	bool	m_SelectDisable2;	
	
	/// <summary>
	/// Set by SetDisable and cleared by SetItemList. While it is set, Update returns before even
	/// the base update, so no taps are handled.
	/// </summary>
	bool	m_Disable;
	
	
	public WeaponUpgrade_Item()
	{
		
	}
	# region base method
	/// <summary>
	/// Both slots start hidden until SetItemInfo fills them.
	/// </summary>
	void	Awake()
	{
		base.Awake();
		
		transform.Find("Item01").gameObject.SetActive(false);	
		transform.Find("Item02").gameObject.SetActive(false);	
	}
	
	
	public override void Initialize()
	{
		
	}
	void Start()
	{
		// The centre line is converted to screen coordinates at Start. A tap above it goes
		// to Item01 and a tap below it goes to Item02. The split is taken again on each tap,
		// so it follows the row when it moves.
		m_CenterCheckPos = transform.Find("CenterLine").transform.position;
		m_CenterCheckPos = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CenterCheckPos);
	}
	
	/// <summary>
	/// A tap is split across two frames. A mouse-down records the position, and a mouse-up raycasts
	/// to this row and checks the distance moved before choosing a slot.
	/// </summary>
	public	void	Update()
	{
		if (m_Disable == true)	
			return;
		
		base.Update();
		
		if (Input.GetMouseButtonDown(0) == true)	
		{
			if (m_ItemList == null) 
				return;			
			
			UIPanel panel = m_ItemList.GetComponent<UIPanel>();	
			// A press is recorded only when the list panel's depth is not behind a blocker and the
			// row is active in the hierarchy. Otherwise the following release does nothing.
			if (ObjectManagerScript.UIManagerScript.IsBlocker(panel.depth) == false)
			{
				if (gameObject.activeInHierarchy == true)			
				{
					m_OnRelease = true;	
					m_MousePos = Input.mousePosition;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0) == true)	
		{
			if (m_OnRelease == true)	
			{
				Camera cam = null;
				
				// During the tutorial the ray comes from the camera under the tutorial object
				// instead of the popup UI camera.
				if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)	//	튜토리얼일때
					cam = GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialObject.transform.Find("Camera").GetComponent<Camera>();
				else
					cam = ObjectManagerScript.CameraUIPopup;
				
				RaycastHit hitInfo;
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				// Only colliders that match the layer mask can be hit. On a miss, hitInfo keeps
				// its default value, so collider is null and the checks below skip selection.
				Physics.Raycast(ray, out hitInfo, Mathf.Infinity, 2097152);
				
				if (hitInfo.collider != null)
				{
					if (hitInfo.collider.gameObject == this.gameObject)	
					{
						// Example: press at (100,200) and release at (106,208) gives a distance of
						// exactly 10, which fails the strict test and is treated as a scroll.
						float distance = (m_MousePos - Input.mousePosition).magnitude;
						if (distance < 10.0f)	// 스크롤이 아닌 클릭일 때만..
						{
							// The split point is recomputed with the same camera that cast the
							// ray, so the above/below test uses the row's current on-screen
							// position.
							m_CenterCheckPos = cam.WorldToScreenPoint(transform.Find("CenterLine").transform.position);
							if (Input.mousePosition.y > m_CenterCheckPos.y)	//	터치한 아이템이 센터선 위 쪽이면..
							{						
								On_ClickSelect01();
							}
							else	//	센터선 아래 쪽이면..
							{
								On_ClickSelect02();
							}	
						}
					}
				}
				
				m_OnRelease = false;
			}
		}
	}
	
	
	public void SetType(int Type)
	{
		// The int is cast straight to the enum with no range check. A value that matches no listed
		// mode leaves slots unfilled and clicks unrouted.
		m_Type = (CommonDefine.EUpgradeMode) Type;
	}
	
	
	public void SetItemList(WeaponUpgrade_ItemList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
		// Re-enables the row, undoing SetDisable.
		m_Disable = false;
	}
	
	public void SetDisable()
	{
		m_Disable = true;
	}
	
	public int GetWeaponID1()
	{
		return m_WeaponIndex1;
	}
	public int GetWeaponID2()
	{
		return m_WeaponIndex2;
	}
	# endregion
	
	/// <summary>
	/// Activates both slots. In weapon modes it shows each slot's Weapon child and hides Equipment,
	/// and in equipment modes it does the reverse. Any other mode leaves both children as they
	/// were. SetItemInfo then hides a slot again if its index is negative.
	/// </summary>
	private void Init()
	{
		transform.Find("Item01").gameObject.SetActive(true);	
		transform.Find("Item02").gameObject.SetActive(true);
		
		if( m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
			m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
			m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
			m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND ||
			m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
			m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
		{
			transform.Find("Item01").gameObject.SetActive(true);	
			transform.Find("Item02").gameObject.SetActive(true);	
			
			transform.Find("Item01").transform.Find("Weapon").gameObject.SetActive(true);
			transform.Find("Item01").transform.Find("Equipment").gameObject.SetActive(false);
			
			transform.Find("Item02").transform.Find("Weapon").gameObject.SetActive(true);
			transform.Find("Item02").transform.Find("Equipment").gameObject.SetActive(false);
		}
		else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
				m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
				m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
		{
			transform.Find("Item01").transform.Find("Weapon").gameObject.SetActive(false);
			transform.Find("Item01").transform.Find("Equipment").gameObject.SetActive(true);
			
			transform.Find("Item02").transform.Find("Weapon").gameObject.SetActive(false);
			transform.Find("Item02").transform.Find("Equipment").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Order matters here: Init runs first, then the indexes are stored and the flags reset, then
	/// the slots are filled. SetInfo and SetEquipInfo compare against m_WeaponIndex1/2 and may set
	/// the disable, selected and exp fields that were just cleared.
	/// </summary>
	public void	SetItemInfo(int WeaponIndex1, int WeaponIndex2)
	{
		Init();
		
		m_WeaponIndex1 = WeaponIndex1;
		m_WeaponIndex2 = WeaponIndex2;
		
		m_Selected1 = false;
		m_Selected2 = false;
		
		// -1 marks the offer exp as not yet computed for this fill.
		m_UpgradeExp1 = -1;
		m_UpgradeExp2 = -1;
		
		m_SelectDisable1 = false;
		m_SelectDisable2 = false;	
		
		m_Item01 = transform.Find("Item01").gameObject;
		m_Item02 = transform.Find("Item02").gameObject;
		
		// A negative index hides the slot. A non-negative index in a mode outside both the weapon
		// and equipment lists leaves the slot shown but unfilled.
		if (WeaponIndex1 > -1)
		{
			transform.Find("Item01").gameObject.SetActive(true);	
			
			if ( m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND ||
				 m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
			{
				SetInfo(transform.Find("Item01").gameObject, WeaponIndex1);
			}
			else if ( m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					  m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					  m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
			{
				SetEquipInfo(transform.Find("Item01").gameObject, WeaponIndex1);
			}
		}
		else
		{
			transform.Find("Item01").gameObject.SetActive(false);		
		}
		
		
		if(WeaponIndex2 > -1)
		{
			transform.Find("Item02").gameObject.SetActive(true);	
			
			if ( m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND ||
				 m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
				 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
			{
				SetInfo(transform.Find("Item02").gameObject, WeaponIndex2);
			}
			else if ( m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					  m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					  m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
			{
				SetEquipInfo(transform.Find("Item02").gameObject, WeaponIndex2);
			}
		}
		else
		{
			transform.Find("Item02").gameObject.SetActive(false);		
		}
	}
	
	/// <summary>
	/// Fills one weapon slot from the player's weapon record. It sets the name, level, rounded
	/// damage, ability icons, grade stars and category icon. It also decides whether the slot can
	/// be picked and restores its selected state from the upgrade popup.
	/// </summary>
	private void	SetInfo(GameObject Item, int WeaponIndex)
	{
		MyWeaponList.MYWeaponInfo	weaponInfo	= GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
		
		// 튜토리얼일때 관련
		if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)	
		{
			// In the tutorial, the fields of the returned record are overwritten with a fixed gun
			// chosen by grade. Grades outside 1 to 4 keep their own gun but still get the reset
			// below.
			if (weaponInfo.Grade == 1)
			{
				weaponInfo.WeaponSN = EWeaponName.E_Gun_Czech61;
			}
			else if (weaponInfo.Grade == 2)
			{
				weaponInfo.WeaponSN = EWeaponName.E_Gun_MiniPistol;
			}
			else if (weaponInfo.Grade == 3)
			{
				weaponInfo.WeaponSN = EWeaponName.E_Gun_LC_MK1;
			}
			else if (weaponInfo.Grade == 4)
			{
				weaponInfo.WeaponSN = EWeaponName.E_Gun_S_L_35;
			}
			
			WeaponList.WeaponInfo weaponinfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(weaponInfo.WeaponSN);
			
			// The level field is written as 1 plus WeaponLvCheckSum. Experience is zeroed, the
			// first ability is emptied, the other two are locked, and the transcend data is
			// cleared.
			weaponInfo.WeaponLv2 = 1 + weaponInfo.WeaponLvCheckSum;
			weaponInfo.Exp = 0;
			weaponInfo.Ability[0] = EWeaponAbility.E_None;
			weaponInfo.SetAbilityLv(0, 0);
			weaponInfo.Ability[1] = EWeaponAbility.E_Lock;
			weaponInfo.SetAbilityLv(1, 0);
			weaponInfo.Ability[2] = EWeaponAbility.E_Lock;
			weaponInfo.SetAbilityLv(2, 0);
			weaponInfo.Category		= weaponinfo.Category;
			weaponInfo.IsLock 		= false;
			weaponInfo.transcendLv		= 0;
			weaponInfo.transcendValue	= 0;
			weaponInfo.transcendCount	= 0;
		}
		
		// 끝		
		if (weaponInfo != null)
		{
			Item.transform.Find("Label_EXP 01").gameObject.SetActive(true);	
			Item.transform.Find("Label_EXP 02").gameObject.SetActive(true);	
			
			WeaponList.WeaponInfo	weaponinfo		= GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(weaponInfo.WeaponSN);
			// Damage is rounded half away from zero before display. For example, 12.5 shows as 13.
			int currentDamage = (int)System.Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(weaponInfo.WeaponSN, weaponInfo.GetWeaponLv(), weaponInfo.Category, weaponInfo.transcendLv, weaponInfo.transcendValue), MidpointRounding.AwayFromZero);
			// Quality id comes from the first two abilities. It selects which LabelQuality0N child
			// the lock branch below measures.
			int id = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(weaponInfo.Ability[0], weaponInfo.Ability[1]);
			
			Item.transform.Find("LabelQuality01").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality02").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality03").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality04").gameObject.SetActive(false);
			
			Item.transform.FindChild("Label_WeaponName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponinfo.WeaponID);
			
			Item.transform.Find("Weapon/Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + weaponInfo.GetWeaponLv().ToString();
			Item.transform.Find("Weapon/Label_Damage").gameObject.GetComponent<UILabel>().text = currentDamage.ToString();			
			
			Item.transform.Find("Weapon_skill").gameObject.SetActive(true);
			
			// Each of the three ability slots maps to Skill_01..03. The tests run in order, so any
			// value above zero takes the icon branch. Zero hides both the icon and the lock, and
			// E_Lock shows only the lock sprite.
			for (int i=0;i<3;i++)
			{
				if ((int)weaponInfo.Ability[i] > 0)
				{
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(true);
					
					GunAbilityTable.AbilityDesc gunAbilityTable = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)weaponInfo.Ability[i]);
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.GetComponent<UISprite>().spriteName = gunAbilityTable.spriteName;
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skilllock").gameObject.SetActive(false);
				}
				else if (weaponInfo.Ability[i] == 0)
				{
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(false);
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skilllock").gameObject.SetActive(false);
				}	
				else if (weaponInfo.Ability[i] == EWeaponAbility.E_Lock)
				{
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skill").gameObject.SetActive(false);
					Item.transform.Find("Weapon_skill/Skill_0" + (i+1).ToString() + "/skilllock").gameObject.SetActive(true);
				}	
			}
			
			Item.transform.Find("Weapon/Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponinfo.spriteName;
			Item.transform.Find("Weapon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect ();
			
			
			// The slot starts in the plain selectable state. The checks below may switch it to
			// SelectDisable.
			Item.transform.Find("Selected").gameObject.SetActive(false);				
			
			Item.transform.Find("State/SelectDisable").gameObject.SetActive(false);	
			Item.transform.Find("State/Select").gameObject.SetActive(true);	
			Item.transform.Find("State/Selected").gameObject.SetActive(false);		
			
			// Equipped slot for this weapon. Any value above -1 means it is equipped.
			int 		weaponuse = GameScript.GetDataManager().m_MyWeaponList.GetWeaponSlotByWeaponIndex(WeaponIndex);
			bool		bSelect = false;
			
			// In the tutorial every weapon stays selectable, so both the equipped and the locked
			// checks are skipped.
			if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)	//	튜토리얼일때
			{
			}
			else if (m_Type != CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
			{
				// Transcend mode also skips these checks, so equipped or locked weapons stay
				// selectable there.
				if (weaponuse > -1)
				{
					// The flag is matched by index. If both slots hold the same index, only the
					// first slot's flag is set.
					if (m_WeaponIndex1 == WeaponIndex)
					{
						m_SelectDisable1 = true;
					}	
					else if (m_WeaponIndex2 == WeaponIndex)
					{
						m_SelectDisable2 = true;								
					}
					
					bSelect = true;
					
					Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);	
					Item.transform.Find("State/Select").gameObject.SetActive(false);	
					Item.transform.Find("State/Selected").gameObject.SetActive(false);		
					
					Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25032, 0);
				}
				
				
				// A locked weapon is always blocked. Its label text is used only when the equipped
				// check has not already claimed the slot, so the equipped text wins when both
				// apply.
				if (weaponInfo.IsLock == true)	
				{
					
					if (m_WeaponIndex1 == WeaponIndex)
					{
						m_SelectDisable1 = true;
					}	
					else if (m_WeaponIndex2 == WeaponIndex)
					{
						m_SelectDisable2 = true;								
					}
					
					// Offset is half the name label width plus a margin. Example: a width of 60
					// gives 30+20=50, and a width of 100 gives 50+30=80.
					Vector3 LQ_pos = Item.transform.Find("LabelQuality0" + id.ToString()).localPosition;
					float LN_Width = Item.transform.Find("LabelQuality0" + id.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().lineWidth;
					if (LN_Width < 80f)
						LN_Width = LN_Width / 2f + 20f;	
					else
						LN_Width = LN_Width / 2f + 30f;	
					LQ_pos.x += (LN_Width);
					
					if (bSelect == false)
					{
						Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);	
						Item.transform.Find("State/Select").gameObject.SetActive(false);	
						Item.transform.Find("State/Selected").gameObject.SetActive(false);	
						
						Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25033, 0);
					}
					
					bSelect = true;
				}
			}
			
			// In compose mode, a grade 6 weapon that is not already blocked is blocked with its
			// own label text.
			if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE)
			{
				if (bSelect == false)
				{
					if (weaponInfo.Grade == 6)	
					{
						if (m_WeaponIndex1 == WeaponIndex)
						{
							m_SelectDisable1 = true;
						}	
						else if (m_WeaponIndex2 == WeaponIndex)
						{
							m_SelectDisable2 = true;								
						}
						
						bSelect = true;
						
						Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);	
						Item.transform.Find("State/Select").gameObject.SetActive(false);	
						Item.transform.Find("State/Selected").gameObject.SetActive(false);		
						
						Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25034, 0);
					}
				}
			}
			
			
			// 무기강화
			if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL || m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
			{
				Item.transform.Find("Label_EXP 01").gameObject.SetActive(true);	
				Item.transform.Find("Label_EXP 02").gameObject.SetActive(true);	
				
				// The base weapon's grade comes from the upgrade popup, and the table turns the
				// pair of grades into a percentage. The EXP 01 label shows it, for example as
				// "25%".
				int		BaseWeaponGrade = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().GetBaseWeaponGrade();
				
				int 	AwakenPercent	= ObjectManagerScript.WeaponTranscendTableScript.GetAwakenPercent(BaseWeaponGrade, weaponInfo.Grade);
				
				Item.transform.Find("Label_EXP 01").GetComponent<UILabel>().text = AwakenPercent.ToString() + "%";
				
				// Only the second slot gets an offer exp value on this weapon path. The first slot
				// keeps -1.
				if (m_WeaponIndex2 == WeaponIndex)
				{
					m_UpgradeExp2 = ObjectManagerScript.GunExpTableScript.GetOfferExp(weaponInfo.Grade, weaponInfo.GetWeaponLv());
				}
			}
			else
			{
				Item.transform.Find("Label_EXP 01").gameObject.SetActive(false);	
				Item.transform.Find("Label_EXP 02").gameObject.SetActive(false);		
			}
			
			// Weapons use the "Stars guns" row and equipment uses "Stars". Stars light from star01
			// upward, so grade 3 shows star01 to star03. A grade outside 1 to 6 leaves all six
			// hidden.
			Item.transform.Find("Stars").gameObject.SetActive(false);	
			Item.transform.Find("Stars guns").gameObject.SetActive(true);
			
			Item.transform.Find("Stars guns/star01").gameObject.SetActive(false);
			Item.transform.Find("Stars guns/star02").gameObject.SetActive(false);
			Item.transform.Find("Stars guns/star03").gameObject.SetActive(false);
			Item.transform.Find("Stars guns/star04").gameObject.SetActive(false);
			Item.transform.Find("Stars guns/star05").gameObject.SetActive(false);
			Item.transform.Find("Stars guns/star06").gameObject.SetActive(false);
			
			if (weaponInfo.Grade == 1)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
			}	
			else if (weaponInfo.Grade == 2)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star02").gameObject.SetActive(true);
			}
			else if (weaponInfo.Grade == 3)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star02").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star03").gameObject.SetActive(true);
			}
			else if (weaponInfo.Grade == 4)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star02").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star03").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star04").gameObject.SetActive(true);
			}
			else if (weaponInfo.Grade == 5)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star02").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star03").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star04").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star05").gameObject.SetActive(true);
			}
			else if (weaponInfo.Grade == 6)
			{
				Item.transform.Find("Stars guns/star01").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star02").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star03").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star04").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star05").gameObject.SetActive(true);
				Item.transform.Find("Stars guns/star06").gameObject.SetActive(true);
			}
			
			// A category outside the four listed leaves the four sub-icons as they were before.
			Item.transform.Find("Weapon/Bullet_Icon").gameObject.SetActive(true);
			
			if (weaponInfo.Category == WeaponList.ECategory.E_SMG)
			{
				Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(true);
				Item.transform.Find("Weapon/Bullet_Icon/AR").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SG").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SR").	gameObject.SetActive(false);
			}
			else if(weaponInfo.Category == WeaponList.ECategory.E_AR)
			{
				Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/AR").	gameObject.SetActive(true);
				Item.transform.Find("Weapon/Bullet_Icon/SG").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SR").	gameObject.SetActive(false);
			}
			else if(weaponInfo.Category == WeaponList.ECategory.E_SG)
			{
				Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/AR").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SG").	gameObject.SetActive(true);
				Item.transform.Find("Weapon/Bullet_Icon/SR").	gameObject.SetActive(false);
			}
			else if(weaponInfo.Category == WeaponList.ECategory.E_SR)
			{
				Item.transform.Find("Weapon/Bullet_Icon/SMG").gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/AR").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SG").	gameObject.SetActive(false);
				Item.transform.Find("Weapon/Bullet_Icon/SR").	gameObject.SetActive(true);
			}
			
			// Selection is restored only when the upgrade popup exists. These lines use paths
			// under this row instead of Item, so the slot changed is the one whose index matches.
			// Both checks run, so a duplicated index marks both slots.
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade)
			{
				bool bSelected = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().IsSelectecItem(WeaponIndex);
				if (bSelected == true)
				{
					if (WeaponIndex == m_WeaponIndex1)
					{
						m_Selected1 = true;
						
						transform.Find("Item01/State/Select").gameObject.SetActive(false);	
						transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);				
						transform.Find("Item01/State/Selected").gameObject.SetActive(true);			
						
						transform.Find("Item01/Selected").gameObject.SetActive(true);			
					}
					
					if (WeaponIndex == m_WeaponIndex2)
					{
						m_Selected2 = true;
						
						transform.Find("Item02/State/Select").gameObject.SetActive(false);	
						transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);				
						transform.Find("Item02/State/Selected").gameObject.SetActive(true);			
						
						transform.Find("Item02/Selected").gameObject.SetActive(true);			
					}
				}
			}
			
			// The transcend level shows as "+ N" only when it is above zero. Otherwise the label
			// is cleared.
			int transcendLv	= weaponInfo.GetWeaponTranscendLv();
			if (transcendLv > 0)
			{
				Item.transform.Find("Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + transcendLv.ToString();
			}
			else
			{
				Item.transform.Find("Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Fills one equipment slot: name, defence, level, two ability lines, sprite, descending stars,
	/// the selectable state and the offer exp.
	/// </summary>
	private	void	SetEquipInfo(GameObject Item, int EquipIndex)
	{
		MyEquipmentList.MYEquipmentInfo equipInfo = null;
		// The name label is cleared first. It stays blank because the name text goes into the
		// quality child below.
		Item.transform.FindChild("Label_WeaponName").GetComponent<UILabel>().text = string.Empty;
		
		// 튜토리얼 관련
		if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)	
		{	
			// The tutorial builds fresh records for indexes 0 and 1 only. Any other index leaves
			// equipInfo null, so the rest of the method is skipped.
			if (EquipIndex == 0)
			{
				equipInfo = new MyEquipmentList.MYEquipmentInfo();
				equipInfo.EquipnSN = 211;
				
				EquipmentTable.EquipmentInfo equipmentInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(equipInfo.EquipnSN);
				
				// Tutorial levels are written as 1 and 15 plus EquipLvCheckSum.
				equipInfo.EquipLv2 = 1 + equipInfo.EquipLvCheckSum;
				equipInfo.Exp = 0;
				equipInfo.Category		= equipmentInfo.Category;
				equipInfo.Grade			= equipmentInfo.Grade;
				equipInfo.IsLock 		= false;
			}
			else if (EquipIndex == 1)
			{
				equipInfo = new MyEquipmentList.MYEquipmentInfo();
				equipInfo.EquipnSN = 111;
				
				EquipmentTable.EquipmentInfo equipmentInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(equipInfo.EquipnSN);
				
				equipInfo.EquipLv2 = 15 + equipInfo.EquipLvCheckSum;
				equipInfo.Exp = 0;
				equipInfo.Category		= equipmentInfo.Category;
				equipInfo.Grade			= equipmentInfo.Grade;
				equipInfo.IsLock 		= false;
			}
		}
		else
		{
			// Outside the tutorial, a lookup that returns null also leaves the slot's other
			// children untouched.
			equipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex);
		}
		// 끝
		
		if (equipInfo != null)
		{
			Item.transform.Find("Weapon_skill").gameObject.SetActive(false);
			
			Item.transform.Find("Label_EXP 01").gameObject.SetActive(false);
			Item.transform.Find("Label_EXP 02").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality01").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality02").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality03").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality04").gameObject.SetActive(false);
			
			// Quality is the last decimal digit of the serial number. For example, 211 gives 1,
			// which activates LabelQuality01 and labels it with the name text for 211.
			int Quality = (equipInfo.EquipnSN % 10);
			Item.transform.Find("LabelQuality0" + Quality.ToString()).gameObject.SetActive(true);
			Item.transform.Find("LabelQuality0" + Quality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text 
				= LocalizationTable.GetLocalizationText(16001, equipInfo.EquipnSN);
			
			// 튜토리얼 관련
			if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
			{
				if (EquipIndex == 0)
				{
					// Tutorial defence values are fixed strings and are not computed.
					Item.transform.Find("Equipment/Label_Defence").gameObject.GetComponent<UILabel>().text = "15";
				}
				else if (EquipIndex == 1)
				{
					Item.transform.Find("Equipment/Label_Defence").gameObject.GetComponent<UILabel>().text = "34";
				}
			}
			// 끝
			else
			{
				// "{0:##0.#}" keeps at most one decimal. For example, 12.34 shows as "12.3" and 12
				// shows as "12".
				Item.transform.Find("Equipment/Label_Defence").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", equipInfo.GetDefenceAbility());
			}
			
			Item.transform.Find("Equipment/Label_Lv").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + equipInfo.GetEquipLv().ToString();
			
			// The second ability fills the first label and the third ability fills the second. An
			// ability value of zero or below clears its label.
			if ((int)equipInfo.GetAbility02() > 0)
			{
				Item.transform.Find("Equipment/Label_Ability01").gameObject.GetComponent<UILabel>().text 
					= ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(equipInfo.GetAbility02()) 
						+ " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(equipInfo.GetAbility02(), equipInfo.GetAbilityValue02());
			}
			else
			{
				Item.transform.Find("Equipment/Label_Ability01").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			if ((int)equipInfo.GetAbility03() > 0)
			{
				Item.transform.Find("Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text 
					= ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(equipInfo.GetAbility03()) 
						+ " " + ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(equipInfo.GetAbility03(), equipInfo.GetAbilityValue03());
			}
			else
			{
				Item.transform.Find("Equipment/Label_Ability02").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			Item.transform.Find("Equipment/Equipment").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(equipInfo.EquipnSN).spriteName;			
			Item.transform.Find("Equipment/Equipment").GetComponent<UISprite>().MakePixelPerfect ();
			
			// Offer exp goes to the first slot's field when the index matches it, and to the
			// second slot otherwise. Quality scales it: quality 1 keeps it, 2 multiplies by 4 and
			// 3 by 5, so a base of 50 becomes 50, 200 or 250. Any other quality keeps the base
			// value.
			if (m_WeaponIndex1 == EquipIndex)
			{
				m_UpgradeExp1 = ObjectManagerScript.EquipmentTableScript.GetOfferExp(equipInfo.Grade, equipInfo.GetEquipLv());
				
				if ( Quality == 1 )
					m_UpgradeExp1 = m_UpgradeExp1 * 1;
				else if ( Quality == 2 )
					m_UpgradeExp1 = m_UpgradeExp1 * 4;
				else if ( Quality == 3 )
					m_UpgradeExp1 = m_UpgradeExp1 * 5;				
			}
			else
			{
				m_UpgradeExp2 = ObjectManagerScript.EquipmentTableScript.GetOfferExp(equipInfo.Grade, equipInfo.GetEquipLv());
				
				if ( Quality == 1 )
					m_UpgradeExp2 = m_UpgradeExp2 * 1;
				else if ( Quality == 2 )
					m_UpgradeExp2 = m_UpgradeExp2 * 4;
				else if ( Quality == 3 )
					m_UpgradeExp2 = m_UpgradeExp2 * 5;
			}			
			
			// Equipment stars light from star06 downward, so grade 2 shows star06 and star05.
			Item.transform.Find("Stars").gameObject.SetActive(true);
			Item.transform.Find("Stars guns").gameObject.SetActive(false);
			
			Item.transform.FindChild("Stars/star01").gameObject.SetActive(false);
			Item.transform.FindChild("Stars/star02").gameObject.SetActive(false);
			Item.transform.FindChild("Stars/star03").gameObject.SetActive(false);
			Item.transform.FindChild("Stars/star04").gameObject.SetActive(false);
			Item.transform.FindChild("Stars/star05").gameObject.SetActive(false);
			Item.transform.FindChild("Stars/star06").gameObject.SetActive(false);
			
			if (equipInfo.Grade == 1)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
			}	
			else if (equipInfo.Grade == 2)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star05").gameObject.SetActive(true);
			}
			else if (equipInfo.Grade == 3)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star05").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star04").gameObject.SetActive(true);
			}
			else if (equipInfo.Grade == 4)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star05").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star04").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star03").gameObject.SetActive(true);
			}
			else if (equipInfo.Grade == 5)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star05").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star04").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star03").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star02").gameObject.SetActive(true);
			}
			else if (equipInfo.Grade == 6)
			{
				Item.transform.FindChild("Stars/star06").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star05").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star04").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star03").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star02").gameObject.SetActive(true);
				Item.transform.FindChild("Stars/star01").gameObject.SetActive(true);
			}
			
			Item.transform.Find("Selected").gameObject.SetActive(false);				
			
			Item.transform.Find("State/SelectDisable").gameObject.SetActive(false);	
			Item.transform.Find("State/Select").gameObject.SetActive(true);	
			Item.transform.Find("State/Selected").gameObject.SetActive(false);		
			
			bool		bSelect = false;
			
			// Equipped slot for this piece. Any value above -1 blocks the slot outside the
			// tutorial.
			int 		equipSlot = DataManager.Instance().m_MyEquipmentList.GetEquipSlotByIndex(EquipIndex);
			
			if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)	//	튜토리얼일때
			{
			}
			else if (equipSlot > -1)
			{
				if (m_WeaponIndex1 == EquipIndex)
				{
					m_SelectDisable1 = true;
				}	
				else if (m_WeaponIndex2 == EquipIndex)
				{
					m_SelectDisable2 = true;								
				}
				
				bSelect = true;
				
				Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);	
				Item.transform.Find("State/Select").gameObject.SetActive(false);	
				Item.transform.Find("State/Selected").gameObject.SetActive(false);		
				
				Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25032, 0);		//	장착 중
			}
			
			
			// Unlike the equipped check, the lock check is not skipped in the tutorial. The built
			// tutorial records set IsLock to false, though. The width offset follows the same rule
			// as the weapon path.
			if (equipInfo.IsLock == true)	
			{
				if (m_WeaponIndex1 == EquipIndex)
				{
					m_SelectDisable1 = true;
				}	
				else if (m_WeaponIndex2 == EquipIndex)
				{
					m_SelectDisable2 = true;								
				}
				
				Vector3 LQ_pos = Item.transform.Find("LabelQuality0" + Quality.ToString()).localPosition;
				float LN_Width = Item.transform.Find("LabelQuality0" + Quality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().lineWidth;
				
				if (LN_Width < 80f)
					LN_Width = LN_Width / 2f + 20f;	// LN_Width 절반 값 + 여백 20 넣어줌
				else
					LN_Width = LN_Width / 2f + 30f;
				
				LQ_pos.x += (LN_Width);
				
				if (bSelect == false)
				{
					Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);	
					Item.transform.Find("State/Select").gameObject.SetActive(false);	
					Item.transform.Find("State/Selected").gameObject.SetActive(false);	
					
					Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25033, 0);		//	잠금 상태
				}
				bSelect = true;
			}
			
			//강화나, 합성나 선택했을때 선택된 리스트
			bool	bSelected	= ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().IsSelectecItem(EquipIndex);
			// The selection is read through the Pop_WeaponUpgrade object's equipment component.
			// Unlike the weapon path, there is no null check on the popup here.
			if (bSelected == true)
			{
				if (EquipIndex == m_WeaponIndex1)
				{
					m_Selected1 = true;
					
					transform.Find("Item01/State/Select").gameObject.SetActive(false);	
					transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);				
					transform.Find("Item01/State/Selected").gameObject.SetActive(true);			
					
					transform.Find("Item01/Selected").gameObject.SetActive(true);			
				}
				
				if (EquipIndex == m_WeaponIndex2)
				{
					m_Selected2 = true;
					
					transform.Find("Item02/State/Select").gameObject.SetActive(false);	
					transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);				
					transform.Find("Item02/State/Selected").gameObject.SetActive(true);			
					
					transform.Find("Item02/Selected").gameObject.SetActive(true);			
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the first slot. It does nothing if the slot is empty or blocked. Unselecting resets
	/// the markers first and then tells the popup; selecting asks the popup first and changes the
	/// markers only if it accepts.
	/// </summary>
	public void On_ClickSelect01()
	{
		if (m_WeaponIndex1 < 0)
		{
			return;
		}
		
		if (m_SelectDisable1)
			return;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		
		// Transcend mode calls SelectWeapon on unselect as well as on select.
		if (m_Selected1 == true)
		{
			m_Selected1 = false;
			
			transform.Find("Item01/State/Select").gameObject.SetActive(true);	
			transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);				
			transform.Find("Item01/State/Selected").gameObject.SetActive(false);			
			
			transform.Find("Item01/Selected").gameObject.SetActive(false);			
			
			if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_WeaponIndex1);
			}
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().UnSelectWeapon(this.gameObject, m_WeaponIndex1);
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UnSelectWeapon(this.gameObject, m_WeaponIndex1, m_UpgradeExp1);
		}
		else
		{
			bool		bSuccess = false;
			
			// In transcend mode no result is returned, so bSuccess stays false and the first
			// slot's selected flag and markers are not set here.
			if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
			{	
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_WeaponIndex1);
			}
			else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
			     	m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
				bSuccess = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SelectWeapon(this.gameObject, m_WeaponIndex1);
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
				bSuccess = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SelectWeapon(this.gameObject, m_WeaponIndex1, m_UpgradeExp1);
			
			if (bSuccess == true)
			{
				m_Selected1 = true;
				
				transform.Find("Item01/State/Select").gameObject.SetActive(false);	
				transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);				
				transform.Find("Item01/State/Selected").gameObject.SetActive(true);			
				
				transform.Find("Item01/Selected").gameObject.SetActive(true);			
			}
		}
		
		// After any click that passed the guards, one tutorial step is advanced whether or not the
		// popup accepted it.
		if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial == true)
		{
			GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.Next();
		}	
		
	}
	
	/// <summary>
	/// Mirrors On_ClickSelect01 for the second slot and uses m_UpgradeExp2. Unlike the first slot,
	/// it advances no tutorial step.
	/// </summary>
	public void On_ClickSelect02()
	{
		if (m_WeaponIndex2 < 0)
		{
			return;
		}
		
		if (m_SelectDisable2)
			return;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);			
		
		if (m_Selected2 == true)
		{
			m_Selected2 = false;
			
			transform.Find("Item02/State/Select").gameObject.SetActive(true);	
			transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);				
			transform.Find("Item02/State/Selected").gameObject.SetActive(false);			
			
			transform.Find("Item02/Selected").gameObject.SetActive(false);			
			
			if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_WeaponIndex2);
			}
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||  
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().UnSelectWeapon(this.gameObject, m_WeaponIndex2);
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().UnSelectWeapon(this.gameObject, m_WeaponIndex2, m_UpgradeExp2);
		}
		else
		{
			bool		bSuccess = false;
			
			if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_TRANSCEND)
			{	
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunTranscend.GetComponent<UIEHPopupGunTranscend>().SelectWeapon(m_WeaponIndex2);
			}
			else if (m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_LEVEL ||
			         m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_COMPOSE || 
					 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELL ||
					 m_Type == CommonDefine.EUpgradeMode.UI_ARCANE_GRANT ||
					 m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_WEAPON_SELECT)
				bSuccess = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().SelectWeapon(this.gameObject, m_WeaponIndex2);
			else if(m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL || 
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_SELL ||
					m_Type == CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE)
				bSuccess = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupEquipUpgrade>().SelectWeapon(this.gameObject, m_WeaponIndex2, m_UpgradeExp2);
			
			if (bSuccess == true)
			{
				m_Selected2 = true;
				
				transform.Find("Item02/State/Select").gameObject.SetActive(false);	
				transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);				
				transform.Find("Item02/State/Selected").gameObject.SetActive(true);			
				
				transform.Find("Item02/Selected").gameObject.SetActive(true);			
			}		
		}
	}
	
	/// <summary>
	/// Clears the selected state for the slot whose index matches. Any index that does not match
	/// the first slot clears the second slot, even if the second slot holds a different index.
	/// </summary>
	public void	OnUnSelect(int WeaponIndex)
	{
		if (m_WeaponIndex1 == WeaponIndex)
		{
			m_Selected1 = false;
			
			transform.Find("Item01/State/Select").gameObject.SetActive(true);	
			transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);				
			transform.Find("Item01/State/Selected").gameObject.SetActive(false);			
			
			transform.Find("Item01/Selected").gameObject.SetActive(false);			
		}
		else
		{
			m_Selected2 = false;
			
			transform.Find("Item02/State/Select").gameObject.SetActive(true);	
			transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);				
			transform.Find("Item02/State/Selected").gameObject.SetActive(false);			
			
			transform.Find("Item02/Selected").gameObject.SetActive(false);			
		}
	}
	
	/// <summary>
	/// Scales an offer exp by how many grades the base weapon is above the material, through a
	/// linear level penalty. A difference of 1, or anything outside 2 to 4, returns the input
	/// unchanged, and so does level 1 or below. Results round half away from zero.
	/// </summary>
	private int GetWeaponOfferExp(int UpgradeExp, int BaseWeaponGrade, int Lv, int Grade)
	{
		int		checkGradeLv	= BaseWeaponGrade - Grade;
		
		switch(checkGradeLv)
		{
		case 1:		//	1성 차이면 최대치
			
			break;
		case 2:		//	2성 차이면 2레벨 감소부터
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 5 gives 0.8 - 4*0.03214286 = about 0.6714, so 67.
				Calc	*= 	0.8f - ((Lv - 1) * 0.03214286f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		case 3:		//	3성 차이면 레벨1부터 감소시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 15 gives 0.7 - 14*0.02142857 = 0.4, so 40.
				Calc	*= 0.7f - ((Lv - 1) * 0.02142857f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		case 4:		//	4성 차이면 레벨1부터 조금 감소시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 15 gives 0.6 - 14*0.007142859 = 0.5, so 50.
				Calc	*= 0.6f - ((Lv - 1) * 0.007142859f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		}
		
		return UpgradeExp;
	}
	
	/// <summary>
	/// Same scheme as GetWeaponOfferExp with a separate set of factors, and it also handles a grade
	/// difference of 5. A difference of 1, or anything outside 2 to 5, returns the input unchanged,
	/// as does level 1 or below.
	/// </summary>
	private int GetWeaponOfferExp6(int UpgradeExp, int BaseWeaponGrade, int Lv, int Grade)	//	6성 재료 부분	
	{
		int		checkGradeLv	= BaseWeaponGrade - Grade;
		
		switch(checkGradeLv)
		{
		case 1:		//	1성 차이면 최대치
			
			break;
		case 2:		//	2성 차이면 레벨2부터 조금 감소 시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 15 gives 1 - 14*0.01428571 = 0.8, so 80.
				Calc	*= 1f - ((Lv - 1) * 0.01428571f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		case 3:		//	3성 차이면 레벨1부터 감소시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// These are the same factors as the two-grade case of GetWeaponOfferExp. For
				// example, level 5 turns 100 into 67.
				Calc	*= 0.8f - ((Lv - 1) * 0.03214286f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		case 4:		//	4성 차이면 레벨1부터 더 크게 감소 시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 15 gives 0.7 - 14*0.025 = 0.35, so 35.
				Calc	*= 0.7f - ((Lv - 1) * 0.025f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		case 5:		//	5성 차이면 레벨1부터 코드 최대 감소 시작
			if (Lv > 1)	
			{
				float	Calc	= UpgradeExp;
				// Example: 100 exp at level 15 gives 0.6 - 14*0.01785714 = 0.35, so 35.
				Calc	*= 0.6f - ((Lv - 1) * 0.01785714f);
				
				UpgradeExp	= (int)Math.Round(Calc, MidpointRounding.AwayFromZero);
			}
			break;
		}
		
		return UpgradeExp;
	}
}
