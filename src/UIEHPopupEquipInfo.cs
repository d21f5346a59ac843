/*
 * Drives a popup that shows one or two equipment panels, fills them from the player's equipment
 * list, and routes the panel buttons to equip, unequip, level-up, compose, sell and lock actions.
 * Callers set the view with SetEquipIndex, and for the upgrade view also SetParameter, before
 * Open. Open places the panels and calls SetInfo on each shown one. In the two-panel view the left
 * panel is filled first and caches its two abilities, and the right panel compares against that
 * cache to show up or down arrows. Sell and lock requests set m_Request to block repeats, and the
 * lock result comes back through Process_Packet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupEquipInfo : UIEventHandler
{
	/// <summary>
	/// Blockers shown by On_LvLockInfo1/2 whenever the level-lock info is toggled. Tapping them
	/// runs On_LeftTouch/On_RightTouch, which hides the info and the blocker again. Open hides
	/// both.
	/// </summary>
	public GameObject				LeftTouch;			// 터치막기
	public GameObject				RightTouch;			// 터치막기

	/// <summary>
	/// Panel roots. Clear, SetInfo and the other methods reach their children by fixed paths, so
	/// every path they use must exist under both roots or the lookup chain throws.
	/// </summary>
	public GameObject				m_Left;
	public GameObject				m_Right;
	/// <summary>
	/// Callers never write this directly. SetEquipIndex maps caller Type 0 or 2 to 0, 1 or 2,
	/// depending on which stored indices are above -1, and maps caller Type 1 to 3.
	/// </summary>
	private int						m_Type;				// 0 : ( Left + Right ) 1 : Left Only, 2 : Right Only, 3 : Right + Upgrade Info
	/// <summary>
	/// An index of -1 means nothing is shown on that side. In tutorial mode, -1 and -2 select fixed
	/// sample items that SetInfo builds itself.
	/// </summary>
	private int						m_LeftEquipIndex;
	private int						m_RightEquipIndex;

	/// <summary>
	/// Written only by SetParameter and read only by SetUpgradeInfo. These values go into the main
	/// labels, while the item's current values go into the Upgrade labels.
	/// </summary>
	private int						m_Parameter1;		// Upgrade Info : Level
	private float					m_Parameter2;		// Upgrade Info : Level : Damage
	private float					m_Parameter3;		// Upgrade Info : Ability 01
	private float					m_Parameter4;		// Upgrade Info : Ability 02

	// 편조창 비교 정보
	private EEquipmentAbility		m_LeftAbiity01;
	/// <summary>
	/// This cache of the left item's two abilities is written by SetInfo when it fills m_Left.
	/// SetEquipIndex resets it when there is no left item. SetInfo reads it when filling m_Right,
	/// to choose the comparison arrows.
	/// </summary>
	private float					m_LeftAbiityValue01;
	private EEquipmentAbility		m_LeftAbiity02;
	private float					m_LeftAbiityValue02;

	/// <summary>
	/// Set when a sell or lock request is sent. The lock and sell handlers ignore clicks while it
	/// is true. Open clears it, and so does SetRequest, which runs after a lock response and is
	/// also passed as the wait-loading callback.
	/// </summary>
	private bool					m_Request	= false;

	/// <summary>
	/// Reused buffer. SellEquip clears it and adds the single right-panel index before each sell
	/// request.
	/// </summary>
	private List<int>				m_SellEquipList	= new List<int>();

	// Use this for initialization
	protected override void Awake()
	{
		// Both panels are reset to their empty layout before the first Open, so prefab defaults
		// never show for a side that SetInfo leaves untouched.
		base.Awake();
		Clear(m_Left);
		Clear(m_Right);
	}
	
	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Returns a panel to its empty state. It hides the action buttons and the selected mark,
	/// blanks the name, level, ammo, power and exp labels, and zeroes both gauges. It also hides
	/// the quality labels and the first five stars, and shows the unlocked-state Lock on button.
	/// Every path is looked up with FindChild, so a renamed child breaks this at Awake.
	/// </summary>
	void Clear(GameObject Item)
	{

		Item.transform.FindChild("Button/Equip").gameObject.SetActive(false);
		Item.transform.FindChild("Button/LevelUp").gameObject.SetActive(false);
		Item.transform.FindChild("Button/LevelUpDis").gameObject.SetActive(false);
		Item.transform.FindChild("Button/Relieve").gameObject.SetActive(false);
		Item.transform.FindChild("Button/Sell").gameObject.SetActive(false);
		Item.transform.FindChild("Selected").gameObject.SetActive(false);

		Item.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = string.Empty;

		Item.transform.FindChild("Info/Arrow 01").gameObject.SetActive(false);
		Item.transform.FindChild("Info/Arrow 02").gameObject.SetActive(false);

		Item.transform.FindChild("Info/Info/Label_Level").gameObject.GetComponent<UILabel>().text = string.Empty;
		Item.transform.FindChild("Info/Info/Label_Ammo").gameObject.GetComponent<UILabel>().text = string.Empty;
		Item.transform.FindChild("Info/Info/Label_Power").gameObject.GetComponent<UILabel>().text = string.Empty;
		Item.transform.FindChild("Info/Upgrade").gameObject.SetActive(false);
		Item.transform.FindChild("Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
		Item.transform.FindChild("Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0;
		Item.transform.FindChild("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = string.Empty;
		// The net result is that LevelUpDis is visible with its Font_Max face, even though it was
		// hidden a few lines up. SetInfo later hides it again and shows it only for level-15 items
		// of grade 4 or higher.
		Item.transform.FindChild("Button/LevelUpDis").gameObject.SetActive(true);
		Item.transform.FindChild("Button/LevelUpDis/Font").transform.gameObject.SetActive(false);
		Item.transform.FindChild("Button/LevelUpDis/Font_Max").transform.gameObject.SetActive(true);
		Item.transform.FindChild("Detail01").gameObject.SetActive(true);

		Item.transform.FindChild("Info/LabelQuality01").gameObject.SetActive(false);
		Item.transform.FindChild("Info/LabelQuality02").gameObject.SetActive(false);
		Item.transform.FindChild("Info/LabelQuality03").gameObject.SetActive(false);
		Item.transform.FindChild("Info/LabelQuality04").gameObject.SetActive(false);


		Item.transform.FindChild("Info/Info/Stars/star01").gameObject.SetActive(false);
		Item.transform.FindChild("Info/Info/Stars/star02").gameObject.SetActive(false);
		Item.transform.FindChild("Info/Info/Stars/star03").gameObject.SetActive(false);
		Item.transform.FindChild("Info/Info/Stars/star04").gameObject.SetActive(false);
		Item.transform.FindChild("Info/Info/Stars/star05").gameObject.SetActive(false);


		Item.transform.FindChild("Lock Icon").gameObject.SetActive(false);
		Item.transform.FindChild("Button/Lock off").transform.gameObject.SetActive(false);
		Item.transform.FindChild("Button/Lock on").transform.gameObject.SetActive(true);
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Must run before Open when the view is the upgrade view (caller Type 1, m_Type 3), because
	/// SetUpgradeInfo reads these fields and nothing else sets them.
	/// </summary>
	public void SetParameter(int Parameter1, float Parameter2, float Parameter3, float Parameter4)
	{
		m_Parameter1 = Parameter1;
		m_Parameter2 = Parameter2;
		m_Parameter3 = Parameter3;
		m_Parameter4 = Parameter4;
	}

	/// <summary>
	/// Works out m_Type and which indices to show. With Type 2, the stored indices are kept and
	/// only the mode is worked out again from them. For example, Type 0 with left 5 and right -1
	/// stores both indices and gives m_Type 1. With Type 0 and both indices at -1 outside the
	/// tutorial, no branch matches and m_Type keeps its earlier value.
	/// </summary>
	public void SetEquipIndex(int Type, int LeftEquipIndex, int RightEquipIndex)
	{
		if(Type == 2)
		{
			Type = 0;
		}
		else
		{
			m_LeftEquipIndex	= LeftEquipIndex;
			m_RightEquipIndex	= RightEquipIndex;
		}

		if(Type == 0)
		{
			// In the tutorial, a left index of -1 with a right index of -1 or -2 forces the
			// right-only view. SetInfo then builds the matching sample item from that right index.
			if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
			{
				if ((LeftEquipIndex == -1 && RightEquipIndex == -1) ||
					(LeftEquipIndex == -1 && RightEquipIndex == -2))
				{
					m_Type = 2;
				}
				else
				{
					if(m_LeftEquipIndex > -1 && m_RightEquipIndex > -1)
					{
						m_Type	= Type;
					}
					else if(m_LeftEquipIndex > -1)
					{
						m_Type = 1;
					}
					else if(m_RightEquipIndex > -1)
					{
						m_Type = 2;
					}
				}
			}
			else
			{
				if(m_LeftEquipIndex > -1 && m_RightEquipIndex > -1)
				{
					m_Type	= Type;
				}
				else if(m_LeftEquipIndex > -1)
				{
					m_Type = 1;
				}
				else if(m_RightEquipIndex > -1)
				{
					m_Type = 2;
				}
			}
		}
		else if(Type == 1)
		{
			m_Type = 3;
		}

		// Without a left item, the cached left abilities are reset. Otherwise values left over
		// from an earlier left item would still drive the right panel's comparison arrows.
		if (m_LeftEquipIndex == -1)
		{
			m_LeftAbiity01 = EEquipmentAbility.E_None;
			m_LeftAbiityValue01 = 0;
			m_LeftAbiity02 = EEquipmentAbility.E_None;
			m_LeftAbiityValue02 = 0;
		}

	}

	/// <summary>
	/// Lays out the panels for m_Type and fills them. Both panels in view puts left at x -165.38
	/// and right at x 211.2. A single panel is centred at x 8.5. Any other m_Type leaves the panels
	/// untouched. m_Request is cleared here, so a popup reopened after an unanswered request
	/// accepts clicks again.
	/// </summary>
	public override void Open()
	{
		m_Request = false;
		LeftTouch.SetActive(false);
		RightTouch.SetActive(false);

		if (m_Type == 0)
		{
			m_Left.SetActive(true);
			m_Right.SetActive(true);
			Vector3 Pos = m_Left.transform.localPosition;
			Pos.x = -165.38f;
			m_Left.transform.localPosition = Pos;

			Pos = m_Right.transform.localPosition;
			Pos.x = 211.2f;
			m_Right.transform.localPosition = Pos;

			// Left has to be filled before right. SetInfo on m_Left refreshes the ability cache
			// that the right panel's arrows compare against.
			SetInfo(m_Left, m_LeftEquipIndex);
			SetInfo(m_Right, m_RightEquipIndex);
		}
		else if(m_Type == 1)
		{
			m_Left.SetActive(true);
			m_Right.SetActive(false);

			Vector3 Pos = m_Left.transform.localPosition;
			Pos.x = 8.5f;
			m_Left.transform.localPosition = Pos;

			SetInfo(m_Left, m_LeftEquipIndex);
		}
		else if(m_Type == 2)
		{
			m_Left.SetActive(false);
			m_Right.SetActive(true);

			Vector3 Pos = m_Right.transform.localPosition;
			Pos.x = 8.5f;
			m_Right.transform.localPosition = Pos;

			SetInfo(m_Right, m_RightEquipIndex);
		}
		else if(m_Type == 3)
		{
			m_Left.SetActive(false);
			m_Right.SetActive(true);

			Vector3 Pos = m_Right.transform.localPosition;
			Pos.x = 8.5f;
			m_Right.transform.localPosition = Pos;

			SetInfo(m_Right, m_RightEquipIndex);
			// Runs after SetInfo so that its level, power and ability labels overwrite the values
			// SetInfo has just written.
			SetUpgradeInfo(m_Right, m_RightEquipIndex);
		}

	}

	public override void Close()
	{
	}

	/// <summary>
	/// Plays the click sound only when a sound manager exists, then deregisters the popup from the
	/// popup manager and deactivates it. On_Yes does exactly the same.
	/// </summary>
	public void On_Close()
	{
		if (ObjectManagerScript.SoundManagerScript)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}

		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		if (ObjectManagerScript.SoundManagerScript)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}

		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The silent variant, used after an action has already been carried out.
	/// </summary>
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	// 정보 Setting
	private void SetInfo(GameObject Item, int EquipIndex)
	{
		// Fills one panel from the record at EquipIndex, as one pass: buttons, name, category and
		// level, the grade gate, exp gauge, abilities with comparison arrows, quality label,
		// sprite, stars, then lock state. If no record is found, only LvLockInfo and the tutorial
		// marks change, and the panel keeps its previous content.
		Item.transform.FindChild("LvLockInfo").gameObject.SetActive(false);

		MyEquipmentList.MYEquipmentInfo EquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex);

		// In the tutorial, indices -1 and -2 are replaced by a record built from the equipment
		// table. Its EquipLv2 is the level (15 or 1) plus the record's EquipLvCheckSum, with Exp 0
		// and unlocked.
		if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
		{
			if (EquipIndex == -1)
			{
				EquipmentInfo = new MyEquipmentList.MYEquipmentInfo();
				EquipmentInfo.EquipnSN = 111;
				EquipmentTable.EquipmentInfo equipinfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipmentInfo.EquipnSN);
				EquipmentInfo.EquipLv2 = 15 + EquipmentInfo.EquipLvCheckSum;
				EquipmentInfo.Exp = 0;
				EquipmentInfo.Category = equipinfo.Category;
				EquipmentInfo.Grade = equipinfo.Grade;
				EquipmentInfo.IsLock = false;
			}
			else if (EquipIndex == -2)
			{
				EquipmentInfo = new MyEquipmentList.MYEquipmentInfo();
				EquipmentInfo.EquipnSN = 121;
				EquipmentTable.EquipmentInfo equipinfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipmentInfo.EquipnSN);
				EquipmentInfo.EquipLv2 = 1 + EquipmentInfo.EquipLvCheckSum;
				EquipmentInfo.Exp = 0;
				EquipmentInfo.Category = equipinfo.Category;
				EquipmentInfo.Grade = equipinfo.Grade;
				EquipmentInfo.IsLock = false;
			}
		}

		if (EquipmentInfo != null)
		{
			// Button Show
			Item.transform.Find("Button/compose").gameObject.SetActive(false);

			// A slot number above -1 means the item is currently worn. It then shows Relieve and
			// the Selected mark. Items that are not worn show Equip and Sell instead.
			if (DataManager.Instance().m_MyEquipmentList.GetEquipSlotByIndex(EquipIndex) > -1)
			{
				Item.transform.Find("Button/Equip").gameObject.SetActive(false);
				Item.transform.Find("Button/LevelUp").gameObject.SetActive(false);
				Item.transform.Find("Button/LevelUpDis").gameObject.SetActive(false);
				Item.transform.Find("Button/Relieve").gameObject.SetActive(true);
				Item.transform.Find("Button/Sell").gameObject.SetActive(false);
				Item.transform.Find("Selected").gameObject.SetActive(true);
				Item.transform.Find("Selected/Label_Name").gameObject.SetActive(false);
			}
			else
			{
				Item.transform.Find("Button/Equip").gameObject.SetActive(true);
				Item.transform.Find("Button/LevelUp").gameObject.SetActive(false);
				Item.transform.Find("Button/LevelUpDis").gameObject.SetActive(false);
				Item.transform.Find("Button/Relieve").gameObject.SetActive(false);
				Item.transform.Find("Button/Sell").gameObject.SetActive(true);
				Item.transform.Find("Selected").gameObject.SetActive(false);
			}

			Item.transform.Find("Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, EquipmentInfo.EquipnSN);

			// 방어구 종류
			Item.transform.Find("Info/Arrow 01").gameObject.SetActive(false);
			Item.transform.Find("Info/Arrow 02").gameObject.SetActive(false);
			// Despite their names, Label_Level holds the category name and Label_Ammo holds the
			// equipment level.
			Item.transform.Find("Info/Info/Label_Level").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetEquipCategoryName(EquipmentInfo.Category);
			Item.transform.Find("Info/Info/Label_Ammo").gameObject.GetComponent<UILabel>().text = EquipmentInfo.GetEquipLv().ToString();

			// 장비 권한 상태에 따른 Show
			if (DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < EquipmentInfo.Grade)
			{
				Item.transform.Find("equip_unlock").gameObject.SetActive(false);
				Item.transform.Find("equip_unlock").GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("equip_lock").gameObject.SetActive(true);
				Item.transform.Find("equip_lock").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5274, 0, new string[1] { ((EquipmentInfo.Grade - 1) * 10).ToString() });

				Item.transform.Find("Info/Info/Label_Power").GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("Info/Info/Label_Power_lock").GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipmentInfo.GetDefenceAbility());

				Item.transform.Find("LvLock").gameObject.SetActive(true);
				Item.transform.Find("LvLock_Title").gameObject.SetActive(true);

				Vector3 lockiconpos = Item.transform.Find("Label_Name").localPosition;
				// Places the LvLock title to the right of the centred name: name x + lineWidth/2 +
				// 20. For example, name at x 0 with lineWidth 200 puts the title at x 120.
				// SetLockInfo later places the lock icon relative to this title.
				lockiconpos.x += (Item.transform.Find("Label_Name").gameObject.GetComponent<UILabel>().lineWidth / 2) + 20;
				Item.transform.Find("LvLock_Title").localPosition = lockiconpos;

				SetLvLockInfo(Item, EquipmentInfo);
			}
			else
			{
				Item.transform.Find("equip_unlock").gameObject.SetActive(true);
				Item.transform.Find("equip_unlock").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5273, 0);
				Item.transform.Find("equip_lock").gameObject.SetActive(false);
				Item.transform.Find("equip_lock").GetComponent<UILabel>().text = string.Empty;

				Item.transform.Find("Info/Info/Label_Power").GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipmentInfo.GetDefenceAbility());
				Item.transform.Find("Info/Info/Label_Power_lock").GetComponent<UILabel>().text = string.Empty;

				Item.transform.Find("LvLock").gameObject.SetActive(false);
				Item.transform.Find("LvLock_Title").gameObject.SetActive(false);
			}

			// 경험치
			Item.transform.Find("Info/Upgrade").gameObject.SetActive(false);
			// Level 15 is treated as the cap. Grades below 4 show the compose button with an empty
			// gauge and the raw Exp. Grade 4 and higher show the disabled level-up button with its
			// Max face.
			if (EquipmentInfo.GetEquipLv() == 15)
			{
				if (EquipmentInfo.Grade < 4)
				{
					Item.transform.Find("Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
					Item.transform.Find("Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0;
					Item.transform.Find("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = EquipmentInfo.Exp.ToString() + "";
					Item.transform.Find("Button/compose").gameObject.SetActive(true);
				}
				else
				{
					Item.transform.Find("Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0;
					Item.transform.Find("Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0;
					Item.transform.Find("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = EquipmentInfo.Exp.ToString() + "";
					Item.transform.Find("Button/LevelUpDis").gameObject.SetActive(true);
					Item.transform.Find("Button/LevelUpDis/Font").transform.gameObject.SetActive(false);
					Item.transform.Find("Button/LevelUpDis/Font_Max").transform.gameObject.SetActive(true);
				}
			}
			else
			{
				// Progress within the current level. For example, Exp 150, GetExp 100 and
				// GetMaxExp 200 give fill (150-100)/(200-100) = 0.5 and the label "50/100".
				float MaxExp = ObjectManagerScript.EquipmentTableScript.GetMaxExp(EquipmentInfo.Grade, EquipmentInfo.GetEquipLv());
				float Exp = ObjectManagerScript.EquipmentTableScript.GetExp(EquipmentInfo.Grade, EquipmentInfo.GetEquipLv());
				float Value = ((EquipmentInfo.Exp - Exp) / (MaxExp - Exp));

				Item.transform.Find("Exp/Guage02").gameObject.GetComponent<UISprite>().fillAmount = Value;
				Item.transform.Find("Exp/Guage03").gameObject.GetComponent<UISprite>().fillAmount = 0;
				Item.transform.Find("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = ((int)(EquipmentInfo.Exp - Exp)).ToString() + "/" + ((int)(MaxExp - Exp)).ToString();

				Item.transform.Find("Button/LevelUp").gameObject.SetActive(true);
			}

			// 세부능력치
			Item.transform.Find("Detail01").gameObject.SetActive(true);
			// An ability slot is shown only when its enum value cast to int is above 0. The value
			// label is placed 10 units right of the name label's scaled right edge. For example,
			// width 120, scale 1 and x -50 put the value at x 80.
			if ((int)EquipmentInfo.GetAbility02() > 0)
			{
				Item.transform.Find("Detail01/Label_Abil 01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EquipmentInfo.GetAbility02());
				float LabelPos = Item.transform.Find("Detail01/Label_Abil 01").gameObject.GetComponent<UILabel>().width * Item.transform.Find("Detail01/Label_Abil 01").localScale.x + Item.transform.Find("Detail01/Label_Abil 01").localPosition.x;
				Vector3 LabelPos2 = Item.transform.Find("Detail01/Label_01").localPosition;
				LabelPos2.x = LabelPos + 10;
				Item.transform.Find("Detail01/Label_01").localPosition = LabelPos2;
				Item.transform.Find("Detail01/Label_01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility02(), EquipmentInfo.GetAbilityValue02());
				// Only the left panel writes the cache. The right panel reads it further down, so
				// these assignments must come before the right panel's SetInfo call.
				if (m_Left == Item)
				{
					m_LeftAbiity01 = EquipmentInfo.GetAbility02();
					m_LeftAbiityValue01 = EquipmentInfo.GetAbilityValue02();
				}
			}
			else
			{
				Item.transform.Find("Detail01/Label_Abil 01").gameObject.GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("Detail01/Label_01").gameObject.GetComponent<UILabel>().text = string.Empty;
				if (m_Left == Item)
				{
					m_LeftAbiity01 = EEquipmentAbility.E_None;
					m_LeftAbiityValue01 = 0;
				}
			}
			if ((int)EquipmentInfo.GetAbility03() > 0)
			{
				Item.transform.Find("Detail01/Label_Abil 02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(EquipmentInfo.GetAbility03());
				float LabelPos = Item.transform.Find("Detail01/Label_Abil 02").gameObject.GetComponent<UILabel>().width * Item.transform.Find("Detail01/Label_Abil 02").localScale.x + Item.transform.Find("Detail01/Label_Abil 02").localPosition.x;
				Vector3 LabelPos2 = Item.transform.Find("Detail01/Label_02").localPosition;
				LabelPos2.x = LabelPos + 10;
				Item.transform.Find("Detail01/Label_02").localPosition = LabelPos2;
				Item.transform.Find("Detail01/Label_02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility03(), EquipmentInfo.GetAbilityValue03());
				if (m_Left == Item)
				{
					m_LeftAbiity02 = EquipmentInfo.GetAbility03();
					m_LeftAbiityValue02 = EquipmentInfo.GetAbilityValue03();
				}
			}
			else
			{
				Item.transform.Find("Detail01/Label_Abil 02").gameObject.GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("Detail01/Label_02").gameObject.GetComponent<UILabel>().text = string.Empty;
				if (m_Left == Item)
				{
					m_LeftAbiity02 = EEquipmentAbility.E_None;
					m_LeftAbiityValue02 = 0;
				}
			}
			Item.transform.Find("Detail01/Label_Abil 03").gameObject.GetComponent<UILabel>().text = string.Empty;
			Item.transform.Find("Detail01/Label_03").gameObject.GetComponent<UILabel>().text = string.Empty;

			Item.transform.Find("Detail01/Arrow 01").gameObject.SetActive(false);
			Item.transform.Find("Detail01/Arrow 02").gameObject.SetActive(false);
			Item.transform.Find("Detail01/Arrow 03").gameObject.SetActive(false);

			// Arrows appear only when the left and right slots hold the same ability type. The
			// arrow points up when the right value is larger and down when it is smaller, and none
			// shows when they are equal. For example, left 5 and right 8 show the up arrow.
			if (m_Right == Item)
			{
				if (m_LeftAbiity01 != 0)
				{
					if (m_LeftAbiity01 == EquipmentInfo.GetAbility02())
					{
						if (m_LeftAbiityValue01 < EquipmentInfo.GetAbilityValue02())
						{
							Item.transform.Find("Detail01/Arrow 01").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 01/Icon_ArrowUp").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 01/Icon_ArrowDown").gameObject.SetActive(false);
						}
						else if (m_LeftAbiityValue01 > EquipmentInfo.GetAbilityValue02())
						{
							Item.transform.Find("Detail01/Arrow 01").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 01/Icon_ArrowUp").gameObject.SetActive(false);
							Item.transform.Find("Detail01/Arrow 01/Icon_ArrowDown").gameObject.SetActive(true);
						}
					}
				}

				if (m_LeftAbiity02 != 0)
				{
					if (m_LeftAbiity02 == EquipmentInfo.GetAbility03())
					{
						if (m_LeftAbiityValue02 < EquipmentInfo.GetAbilityValue03())
						{
							Item.transform.Find("Detail01/Arrow 02").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 02/Icon_ArrowUp").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 02/Icon_ArrowDown").gameObject.SetActive(false);
						}
						else if (m_LeftAbiityValue02 > EquipmentInfo.GetAbilityValue03())
						{
							Item.transform.Find("Detail01/Arrow 02").gameObject.SetActive(true);
							Item.transform.Find("Detail01/Arrow 02/Icon_ArrowUp").gameObject.SetActive(false);
							Item.transform.Find("Detail01/Arrow 02/Icon_ArrowDown").gameObject.SetActive(true);
						}
					}
				}
			}

			// The Upgrade block under Detail01 is reset on every fill. Only SetUpgradeInfo turns
			// it back on, and only in the upgrade view.
			Item.transform.Find("Detail01/Upgrade").gameObject.SetActive(false);
			Item.transform.Find("Detail01/Upgrade/Label_01").gameObject.GetComponent<UILabel>().text = string.Empty;
			Item.transform.Find("Detail01/Upgrade/Label_02").gameObject.GetComponent<UILabel>().text = string.Empty;
			Item.transform.Find("Detail01/Upgrade/Label_03").gameObject.GetComponent<UILabel>().text = string.Empty;
			Item.transform.Find("Detail01/Upgrade/Icon_Arrow 01").gameObject.SetActive(false);
			Item.transform.Find("Detail01/Upgrade/Icon_Arrow 02").gameObject.SetActive(false);
			Item.transform.Find("Detail01/Upgrade/Icon_Arrow 03").gameObject.SetActive(false);

			// 장비 이미지
			Item.transform.Find("Info/LabelQuality01").gameObject.SetActive(false);
			Item.transform.Find("Info/LabelQuality02").gameObject.SetActive(false);
			Item.transform.Find("Info/LabelQuality03").gameObject.SetActive(false);
			Item.transform.Find("Info/LabelQuality04").gameObject.SetActive(false);

			// The last digit of EquipnSN picks the quality label. For example, 121 % 10 = 1 shows
			// LabelQuality01.
			int Type = EquipmentInfo.EquipnSN % 10;
			Item.transform.Find("Info/LabelQuality0" + Type.ToString()).gameObject.SetActive(true);

			// This child name is used as the image holder for every item. MakePixelPerfect resizes
			// the sprite to the new sprite's native size after the swap.
			Item.transform.Find("Info/EquipImage/Sprite (Equip_Glove_1)").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(EquipmentInfo.EquipnSN).spriteName;
			Item.transform.Find("Info/EquipImage/Sprite (Equip_Glove_1)").GetComponent<UISprite>().MakePixelPerfect();

			Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(false);
			Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(false);
			Item.transform.Find("Info/Info/Stars/star03").gameObject.SetActive(false);
			Item.transform.Find("Info/Info/Stars/star04").gameObject.SetActive(false);
			Item.transform.Find("Info/Info/Stars/star05").gameObject.SetActive(false);
			Item.transform.Find("Info/Info/Stars/star06").gameObject.SetActive(false);
			// Shows star01 up to star0N for Grade N, from 1 to 6. Any other grade leaves all stars
			// hidden.
			if (EquipmentInfo.Grade == 1)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
			}
			else if (EquipmentInfo.Grade == 2)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(true);				
			}
			else if (EquipmentInfo.Grade == 3)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star03").gameObject.SetActive(true);
			}
			else if (EquipmentInfo.Grade == 4)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star03").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star04").gameObject.SetActive(true);
			}
			else if (EquipmentInfo.Grade == 5)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star03").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star04").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star05").gameObject.SetActive(true);
			}
			else if (EquipmentInfo.Grade == 6)
			{
				Item.transform.Find("Info/Info/Stars/star01").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star02").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star03").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star04").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star05").gameObject.SetActive(true);
				Item.transform.Find("Info/Info/Stars/star06").gameObject.SetActive(true);
			}

			// Must run after the name label and the LvLock title are set, because the lock icon is
			// positioned from them.
			SetLockInfo(Item, EquipIndex);

			// Tutorial samples get fixed power and exp text, written last so it overrides the
			// values computed above.
			if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
			{
				if (EquipIndex == -1)
				{
					Item.transform.Find("Info/Info/Label_Power").GetComponent<UILabel>().text = "34";
					Item.transform.Find("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = "1990";
				}
				else if (EquipIndex == -2)
				{
					Item.transform.Find("Info/Info/Label_Power").GetComponent<UILabel>().text = "34";
					Item.transform.Find("Exp/Label_Support").gameObject.GetComponent<UILabel>().text = "0/15";
				}
			}
		}
		// Hides the tutorial marks on both panels, not only on Item, and does so even when no
		// record was found.
		SetComposeTutorialMark();
	}

	/// <summary>
	/// Runs only when the item's current level differs from m_Parameter1. For example, with
	/// m_Parameter1 5 and a current level of 7, Label_Ammo shows "5" and Label_Ammo_Up shows "7".
	/// Power uses "{0:##0.#}", so 12.34 shows as "12.3". The Upgrade block is activated only if at
	/// least one ability slot is filled.
	/// </summary>
	private void SetUpgradeInfo(GameObject Item, int EquipIndex)
	{
		MyEquipmentList.MYEquipmentInfo EquipmentInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex);
		if (EquipmentInfo != null)
		{
			// Unpdate Info
			if (EquipmentInfo.GetEquipLv() != m_Parameter1)
			{
				Item.transform.Find("Info/Info/Label_Ammo").gameObject.GetComponent<UILabel>().text = m_Parameter1.ToString();
				Item.transform.Find("Info/Info/Label_Power").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", m_Parameter2);

				Item.transform.Find("Info/Upgrade").gameObject.SetActive(true);
				Item.transform.Find("Info/Upgrade/Label_Ammo_Up").gameObject.GetComponent<UILabel>().text = EquipmentInfo.GetEquipLv().ToString();
				Item.transform.Find("Info/Upgrade/Label_Power_Up").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", EquipmentInfo.GetDefenceAbility());

				Item.transform.Find("Detail01/Upgrade/Label_01").gameObject.GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("Detail01/Upgrade/Label_02").gameObject.GetComponent<UILabel>().text = string.Empty;
				Item.transform.Find("Detail01/Upgrade/Label_03").gameObject.GetComponent<UILabel>().text = string.Empty;

				Item.transform.Find("LvLock").gameObject.SetActive(false);
				Item.transform.Find("Info/Info/Label_Power_lock").GetComponent<UILabel>().text = string.Empty;

				bool Show = false;
				if ((int)EquipmentInfo.GetAbility02() > 0)
				{
					Item.transform.Find("Detail01/Upgrade/Icon_Arrow 01").gameObject.SetActive(true);
					Item.transform.Find("Detail01/Label_01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility02(), m_Parameter3);
					Item.transform.Find("Detail01/Upgrade/Label_01").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility02(), EquipmentInfo.GetAbilityValue02());
					Show = true;
				}
				if ((int)EquipmentInfo.GetAbility03() > 0)
				{
					Item.transform.Find("Detail01/Upgrade/Icon_Arrow 02").gameObject.SetActive(true);
					Item.transform.Find("Detail01/Label_02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility03(), m_Parameter4);
					Item.transform.Find("Detail01/Upgrade/Label_02").gameObject.GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(EquipmentInfo.GetAbility03(), EquipmentInfo.GetAbilityValue03());
					Show = true;
				}

				if (Show)
				{
					Item.transform.Find("Detail01/Upgrade").gameObject.SetActive(true);
				}
			}
		}
	}

	// 착용
	private void On_Use()
	{
		// Equips the right-panel item. It starts from the three currently selected slot indices
		// and replaces the one matching the item's category (0, 1 or 2) with m_RightEquipIndex. It
		// then updates local slots and icons, refreshes the main view, sends the full three-slot
		// selection, shows the wait overlay, and closes this popup and the buy popup.
		if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo() == null)
		{
			return;
		}

		MyEquipmentList.MYEquipmentInfo EquipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_RightEquipIndex);
		if (EquipInfo != null)
		{
			int Equip1	= GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(0);
			int Equip2	= GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(1);
			int Equip3	= GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(2);
			int Kind	= 0;
			if (EquipInfo.Category == 0)
			{
				Kind	= 0;
				Equip1	= m_RightEquipIndex;
			}
			else if (EquipInfo.Category == 1)
			{
				Kind	= 1;
				Equip2	= m_RightEquipIndex;
			}
			else if (EquipInfo.Category == 2)
			{
				Kind	= 2;
				Equip3	= m_RightEquipIndex;
			}

			int CurrentWearEquip	= ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().GetSlotEquipIndex(EquipInfo.Category);
			if(CurrentWearEquip > -1)
			{
				// The current wearer of that slot is cleared first, so its icon state is refreshed
				// before the new item takes the slot.
				UnUsedCurrentEquip(Kind, CurrentWearEquip);
			}

			DataManager.Instance().m_MyEquipmentList.SetEquipToSlot(Kind, m_RightEquipIndex);
			
			// 해당 포지션에 대한 Icon 처리
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select != null)
			{
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.activeSelf)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().SetUsedState(m_RightEquipIndex);
				}
			}

			// 정보 다시 갱신
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipnMiddleRefresh();

			CSDataProcessor.Instance().RequestEquipmentSelect(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), Equip1, Equip2, Equip3);
			m_PopupManger.Open_WaitLoading(2, true);

			ClosePopup();

			// 구매창 Close
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys != null)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Buys.GetComponent<UIEHPopupBuys>().ClosePopup();
			}
		}
	}

	/// <summary>
	/// Empties slot Slot locally by setting it to -1. Then, only if the main equipment panel exists
	/// and is visible, it refreshes the used-state icon of SelectEquipIndex.
	/// </summary>
	private void UnUsedCurrentEquip(int Slot, int SelectEquipIndex)
	{
		DataManager.Instance().m_MyEquipmentList.SetEquipToSlot(Slot, -1);

		if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select != null)
		{
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.activeSelf)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().SetUsedState(SelectEquipIndex);
			}
		}
	}

	// 해제
	private void On_UnUse()
	{
		// 현재 보유하고 있는 장비 체크하기
		if (DataManager.Instance().m_MyEquipmentList.GetMyNonEquipedEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount())
		{
			// Unequipping returns the item to the inventory. When the count of non-equipped items
			// has already reached the capacity, a guide popup is shown and nothing changes.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(6);
			return;
		}

		// Unequips the left-panel item. The local slot is set to -1 through UnUsedCurrentEquip,
		// but the request sends 0 for that category's slot, together with the other two current
		// selections. The main view and weapon selection are refreshed before the popup closes.
		MyEquipmentList.MYEquipmentInfo EquipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_LeftEquipIndex);
		if (EquipInfo != null)
		{
			// 편조창의 현재 착용 장비가 해제될 경우 기본 장비로 변경하여 연출 시켜야 한다.
			int Equip1 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(0);
			int Equip2 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(1);
			int Equip3 = GameScript.GetDataManager().m_MyEquipmentList.GetSelectEquipment(2);
			int Kind = 0;
			if (EquipInfo.Category == 0)
			{
				Kind	= 0;
				Equip1	= 0;
			}
			else if (EquipInfo.Category == 1)
			{
				Kind	= 1;
				Equip2	= 0;
			}
			else if (EquipInfo.Category == 2)
			{
				Kind	= 2;
				Equip3	= 0;
			}

			MyCharacterList.CharacterInfo CharInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();

			UnUsedCurrentEquip(Kind, m_LeftEquipIndex);
			
			// 정보 다시 갱신
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipnMiddleRefresh();

			CSDataProcessor.Instance().RequestEquipmentSelect(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), Equip1, Equip2, Equip3);
			m_PopupManger.Open_WaitLoading(2, true);
			
			// 무기선택창 Refresh
			if(ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select != null)
			{
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshEquipWeaponInfo();
			}

			ClosePopup();
		}
	}

	// 제조 : Left
	private void On_Compose1()
	{
		// Opens the compose popup for the left item. On_Compose2 does the same for the right item.
		if (ObjectManagerScript.SoundManagerScript)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmentCompose(m_LeftEquipIndex, false, -1);
	}

	// 제조 : Right
	private void On_Compose2()
	{
		if (ObjectManagerScript.SoundManagerScript)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmentCompose(m_RightEquipIndex, false, -1);
	}

	// 경험치 강화 : Left
	private void On_Upgrade01()
	{
		// Outside tutorial mode, if CheckTutorial reports false for EEquipLevelUp and the item is
		// below level 15, the level-up tutorial starts for this item instead and the popup stays
		// open. Otherwise the popup closes and the upgrade popup opens. The last tutorial argument
		// is true here and false in On_Upgrade02.
		if (!GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial &&
			!GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EEquipLevelUp))
		{
			MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_LeftEquipIndex);
			if(EquipInfo != null)
			{
				if(EquipInfo.GetEquipLv() < 15)
				{
					GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EEquipLevelUp, m_LeftEquipIndex, true);
					return;
				}
			}
		}

		ClosePopup();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL, m_LeftEquipIndex);
	}

	// 경험치 강화 : Right
	private void On_Upgrade02()
	{
		if (!GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial &&
			!GameObject.Find("Game").GetComponent<NewTutorialManager>().CheckTutorial(NewTutorialManager.TutorialType.EEquipLevelUp))
		{
			MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_RightEquipIndex);
			if(EquipInfo != null)
			{
				if(EquipInfo.GetEquipLv() < 15)
				{
					GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial(NewTutorialManager.TutorialType.EEquipLevelUp, m_RightEquipIndex, false);
					return;
				}
			}
		}

		ClosePopup();
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopEquipmenUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_LEVEL, m_RightEquipIndex);
	}

	// 판매 : Left
	private void On_Sell01()
	{
		// Shows only message 25246, which On_Sell02 also shows for worn items. No sale takes
		// place.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25246, 0));		
	}

	// 판매 : Right
	private void On_Sell02()
	{
		// Worn items get message 25246 and locked items get 25247. Otherwise a confirm dialog is
		// shown with the price, which is the grade's base price times level, scaled by the quality
		// digit.
		int Position	= DataManager.Instance().m_MyEquipmentList.GetEquipSlotByIndex(m_RightEquipIndex);
		if (Position > -1)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25246, 0));
			return;			
		}

		MyEquipmentList.MYEquipmentInfo EquipInfo = m_DataManager.m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_RightEquipIndex);
		if (EquipInfo != null)
		{
			if(EquipInfo.IsLock)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25247, 0));
				return;
			}

			int Gold	= DataManager.Instance().m_ServiceInfo.GetEquipSellPrice(EquipInfo.Grade);
			// Quality 1 gives base × level, 2 gives × level × 5, and 3 gives × level × 8. Other
			// digits keep the base price. For example, a base of 100 at level 10 with quality 2
			// gives 5000.
			int Quality	= EquipInfo.EquipnSN % 10;
			if(Quality == 1)
			{
				Gold	*= EquipInfo.GetEquipLv();
			}
			else if(Quality == 2)
			{
				Gold	= Gold * EquipInfo.GetEquipLv() * 5;
			}
			else if(Quality == 3)
			{
				Gold	= Gold * EquipInfo.GetEquipLv() * 8;
			}

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
							LocalizationTable.GetLocalizationText(1002, 0),
							LocalizationTable.GetLocalizationText(25303, 0, new string[1]{Gold.ToString()}),
							SellEquip,
							null,
							"취소", "확인", false);
		}
	}

	// 판매
	private void SellEquip()
	{
		// Confirm callback for the sell dialog. m_Request stays true after the request because
		// Process_Packet2 handles only the lock response, so it stays set until Open or SetRequest
		// clears it.
		if (m_Request)
		{
			return;
		}

		m_Request = true;

		m_SellEquipList.Clear();
		m_SellEquipList.Add(m_RightEquipIndex);
		CSDataProcessor.Instance().RequestEquipmentSell(m_SellEquipList);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2);
	}

	public override void Process_Packet(RecvPacket packet)
	{
		// A coroutine is used so that handling can wait on the loading overlay before applying the
		// result.
		StartCoroutine(Process_Packet2(packet));
	}

	/// <summary>
	/// Only S2C_EQUIP_LOCK_RES is handled, and every other command is ignored. It waits the seconds
	/// returned by Close_WaitLoading before the packet's data is applied.
	/// </summary>
	IEnumerator Process_Packet2(RecvPacket packet)
	{
		EPacketNum cmd = packet.GetPacketCommand();

		if (cmd == EPacketNum.S2C_EQUIP_LOCK_RES)
		{
			float remainTime = m_PopupManger.Close_WaitLoading();

			yield return new WaitForSeconds(remainTime);

			Process_EquipLock(packet);
			yield break;
		}
	}

	private void Process_EquipLock(RecvPacket Packet)
	{
		// Fields are read in order: an error code, then, only when the code is 1, the index and
		// the new lock state. Any other code opens the error popup. int.Parse throws on a field
		// that is not numeric.
		int ErrNum	= int.Parse(Packet.Read());
		if (ErrNum == 1)
		{
			int EquipIndex	= int.Parse(Packet.Read());
			int LockState	= int.Parse(Packet.Read());

			DataManager.Instance().m_MyEquipmentList.SetEquipLock(EquipIndex, LockState);

			// The left index is checked first, so when both panels show the same index only the
			// left panel is redrawn.
			if(EquipIndex == m_LeftEquipIndex)
			{
				SetLockInfo(m_Left, EquipIndex);
			}
			else if(EquipIndex == m_RightEquipIndex)
			{
				SetLockInfo(m_Right, EquipIndex);
			}

			// 장비 선택창 갱신
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select != null)
			{
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.activeSelf)
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshLockInfo(EquipIndex);
				}
			}
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(ErrNum);
		}

		// Runs on success and on error alike, so lock and sell buttons respond again after any
		// lock response.
		SetRequest(false);
	}

	public void SetInvisibleClose(bool InvisibleClose)
	{
		if (InvisibleClose)
		{
			transform.Find("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			transform.Find("Base/Icon_Close").gameObject.SetActive(true);
		}
	}

	// 잠금 정보 Setting
	private void SetLockInfo(GameObject Item, int EquipIndex)
	{
		// Places the lock icon and swaps the lock buttons. A locked item shows Lock off, the
		// button used to unlock, and an unlocked item shows Lock on. With no record for the index,
		// the panel is left as it is.
		MyEquipmentList.MYEquipmentInfo EquipmentInfo = GameScript.GetDataManager().m_MyEquipmentList.GetMyEquipmentInfoByIndex(EquipIndex);
		if (EquipmentInfo != null)
		{
			if (EquipmentInfo.IsLock)
			{
				Item.transform.Find("Lock Icon").gameObject.SetActive(true);
				if (Item.transform.Find("LvLock_Title").gameObject.activeSelf)
				{
					// When the LvLock title is visible, the icon sits 20 units right of it.
					// Otherwise it sits at name x + lineWidth/2 + 10, just past the centred name.
					Vector2 nLockIconPos2 = Item.transform.Find("LvLock_Title").transform.localPosition;
					nLockIconPos2.x = (nLockIconPos2.x + 20);
					Item.transform.Find("Lock Icon").transform.localPosition = nLockIconPos2;
				}
				else
				{
					Vector3 nLockIconPos = Item.transform.Find("Label_Name").localPosition;
					nLockIconPos.x = (nLockIconPos.x + Item.transform.Find("Label_Name").gameObject.GetComponent<UILabel>().lineWidth/2) + 10f;
					Item.transform.Find("Lock Icon").localPosition = nLockIconPos;
				}				

				Item.transform.Find("Button/Lock off").transform.gameObject.SetActive(true);
				Item.transform.Find("Button/Lock on").transform.gameObject.SetActive(false);	
			}
			else
			{
				Item.transform.Find("Lock Icon").gameObject.SetActive(false);
				Item.transform.Find("Button/Lock off").transform.gameObject.SetActive(false);
				Item.transform.Find("Button/Lock on").transform.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// While a request is pending, clicks are dropped. Otherwise a confirm dialog (text 25304) is
	/// shown, and confirming it calls EquipUnLockLeft. The OnLockOn variants use text 25305 and the
	/// lock calls, and the Right variants use the right index.
	/// </summary>
	void OnLockOffLeft()
	{
		if (m_Request)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
						LocalizationTable.GetLocalizationText(1002, 0),
						LocalizationTable.GetLocalizationText(25304, 0),
						EquipUnLockLeft, null, "취소", "확인", false);
	}

	void OnLockOnLeft()
	{
		if (m_Request)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
						LocalizationTable.GetLocalizationText(1002, 0),
						LocalizationTable.GetLocalizationText(25305, 0),
						EquipLockLeft, null, "취소", "확인", false);
	}

	void OnLockOffRight()
	{
		if (m_Request)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
						LocalizationTable.GetLocalizationText(1002, 0),
						LocalizationTable.GetLocalizationText(25304, 0),
						EquipUnLockRight, null, "취소", "확인", false);
	}

	void OnLockOnRight()
	{
		if (m_Request)
		{
			return;
		}

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(
						LocalizationTable.GetLocalizationText(1002, 0),
						LocalizationTable.GetLocalizationText(25305, 0),
						EquipLockRight, null, "취소", "확인", false);
	}

	void EquipLockLeft()
	{
		// The flag is set before sending so that repeat clicks are blocked until the response
		// arrives. Lock state 1 locks the item and 0 unlocks it. SetRequest is handed to the wait
		// overlay as its callback.
		m_Request	= true;
		CSDataProcessor.Instance().RequestEquipLock(m_LeftEquipIndex, 1);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	void EquipUnLockLeft()
	{
		m_Request	= true;
		CSDataProcessor.Instance().RequestEquipLock(m_LeftEquipIndex, 0);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	void EquipLockRight()
	{
		m_Request	= true;
		CSDataProcessor.Instance().RequestEquipLock(m_RightEquipIndex, 1);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	void EquipUnLockRight()
	{
		m_Request	= true;
		CSDataProcessor.Instance().RequestEquipLock(m_RightEquipIndex, 0);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, SetRequest);
	}

	public void SetRequest(bool Success)
	{
		// The argument is stored directly, whatever its name suggests: passing false re-enables
		// the sell and lock handlers.
		m_Request	= Success;
	}

	public void SetComposeTutorialMark()
	{
		m_Left.transform.Find("tutorial_mark").gameObject.SetActive(false);
		m_Right.transform.Find("tutorial_mark").gameObject.SetActive(false);
	}

	public void On_LvLockInfo1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		// Toggles the level-lock info, but always activates LeftTouch, even when the toggle hides
		// the info. The next tap on the blocker runs On_LeftTouch.
		if(!m_Left.transform.Find("LvLockInfo").gameObject.activeSelf)
		{
			m_Left.transform.Find("LvLockInfo").gameObject.SetActive(true);
		}
		else
		{
			m_Left.transform.Find("LvLockInfo").gameObject.SetActive(false);
		}
		LeftTouch.SetActive(true);
	}

	public void On_LvLockInfo2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		if (!m_Right.transform.Find("LvLockInfo").gameObject.activeSelf)
		{
			m_Right.transform.Find("LvLockInfo").gameObject.SetActive(true);
		}
		else
		{
			m_Right.transform.Find("LvLockInfo").gameObject.SetActive(false);
		}
		RightTouch.SetActive(true);
	}

	public void SetLvLockInfo(GameObject Item, MyEquipmentList.MYEquipmentInfo EquipmentInfo)
	{
		// Fills the level-lock info for an item above the account's grade: the grade icon, the
		// required level from GetAccountGradeToLV, the grade-keyed tag text, and the original
		// defence value. For example, a defence of 7.25 shows as "7.3" under the "{0:##0.#}"
		// format.
		string Grade = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterGrade(EquipmentInfo.Grade);

		Item.transform.FindChild("LvLockInfo/Labels/Info/GradeIcons/icon").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentGradeSprite(Grade);

		int Level = DataManager.Instance().m_MyUserInfo.GetAccountGradeToLV(EquipmentInfo.Grade);
		Item.transform.FindChild("LvLockInfo/Labels/Info/Label_levels").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25077, 0) + " " + Level;
		Item.transform.FindChild("LvLockInfo/Labels/Info/Label_Tag").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(18001, EquipmentInfo.Grade);

		float Damage = EquipmentInfo.GetDefenceAbility_Original();
		Item.transform.FindChild("LvLockInfo/Labels/Info/Label_Damage").GetComponent<UILabel>().text = string.Format("{0:##0.#}", Damage);
	}

	public void On_LeftTouch()
	{
		// Hides the info panel and then the blocker itself, so the next tap reaches the panel's
		// controls again.
		m_Left.transform.Find("LvLockInfo").gameObject.SetActive(false);
		LeftTouch.SetActive(false);
	}

	public void On_RightTouch()
	{
		m_Right.transform.Find("LvLockInfo").gameObject.SetActive(false);
		RightTouch.SetActive(false);
	}
}
