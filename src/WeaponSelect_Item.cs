/*
 * Shows one row in the scrollable weapon-selection list and handles its clicks. SetItemInfo fills
 * the row from the player's weapon data and treats -1, -2 and -3 as blank, locked and
 * inventory-expansion rows. For an owned weapon it also records the equip slot and whether the
 * weapon is equipped. Clicks are ignored while the popup background is active; otherwise a -3 row
 * starts the expansion purchase, and a real weapon opens its info popup or is equipped or
 * unequipped according to m_State. On_ClickBuyInven stores the product code for the confirm
 * callback BuyWeaponInven, and m_BuyRequest stays true until the wait-loading popup reports back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WeaponSelect_Item : UIScrollItem
{
	/// <summary>
	/// Weapon index shown by this row, or -1 blank, -2 locked, -3 inventory-expansion slot.
	/// </summary>
	private int  m_WeaponIndex = 0;
	/// <summary>
	/// Equip slot of the shown weapon; -1 or lower means not equipped.
	/// </summary>
	private int  m_WeaponSlotNo = 0;

	/// <summary>
	/// None until SetItemInfo finds an owned weapon; then Selectable without a slot and Selected
	/// with one.
	/// </summary>
	public enum EState
	{
		None,
		Selectable,
		Selected,
	}

	EState 			m_State = EState.None;	

	private int 	m_Type = 0;
	private int		m_Index = 0;

	GameObject 		m_UIHelp 		= null;
	GameObject		m_UILevelUp 	= null;
	GameObject		m_UIAbilityUp 	= null;
	GameObject		m_UIAbilityTune = null;

	bool			m_Drag = false;

	WeaponSelect_ItemList m_ItemList;

	bool			m_DetailMode = false;

	bool m_OnRelease = false;

	Vector3	m_MousePos;
	Vector3 m_CenterCheckPos;

	// 구매 처리
	int		m_ProductCode = 0;

	// 렌더 테스쳐 처리
	bool m_RTCreate = false;

	/// <summary>
	/// True from sending the expansion request until the wait-loading callback; SetItemInfo also
	/// clears it.
	/// </summary>
	bool m_BuyRequest = false;

	// Use this for initialization
	public override void Initialize()
	{
	}
	
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}

	public void SetType(int Type)
	{
		m_Type = Type;
	}

	/// <summary>
	/// The list reference lets a detail click register this row as the list's current item.
	/// </summary>
	public void SetItemList(WeaponSelect_ItemList ItemList, int index)
	{
		m_ItemList		= ItemList;

		m_Index			= index;
	}

	public int GetWeaponID()
	{
		return  m_WeaponIndex;
	}

	public int GetWeaponSlotNo()
	{
		return m_WeaponSlotNo;
	}

	public void SetItemInfo( int WeaponIndex)
	{
		m_BuyRequest = false;

		m_WeaponIndex = WeaponIndex;
		// Only the owned-weapon branch below assigns a slot, so special rows and indexes with no
		// owned info keep -1.
		m_WeaponSlotNo = -1;

		// The New badge starts hidden; only an owned weapon flagged new turns it back on.
		transform.Find("New").gameObject.SetActive(false);

		// A blank row hides the same children as the locked row.
		if(WeaponIndex == -1)//블랭크
		{
			transform.FindChild("Button/Icon").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Limit").gameObject.SetActive(false);
			for(int i = 0 ; i < 4 ; ++i)
			{
				transform.FindChild("Button/LabelQuality0"+(i+1)).gameObject.SetActive(false);
			}
			transform.FindChild("Button/Label_Damage").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Level").gameObject.SetActive(false);
			transform.FindChild("Button/Star").gameObject.SetActive(false);
			transform.FindChild("Button/Weapon01_skill").gameObject.SetActive(false);
			transform.FindChild("Button/Slot").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Damage_down").gameObject.SetActive(false);
			transform.FindChild("Button/LvLock").gameObject.SetActive(false);
		}
		else if(WeaponIndex == -2)//잠금
		{
			transform.FindChild("Button/Icon").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Limit").gameObject.SetActive(false);
			for(int i = 0 ; i < 4 ; ++i)
			{
				transform.FindChild("Button/LabelQuality0"+(i+1)).gameObject.SetActive(false);
			}
			transform.FindChild("Button/Label_Damage").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Level").gameObject.SetActive(false);
			transform.FindChild("Button/Star").gameObject.SetActive(false);
			transform.FindChild("Button/Weapon01_skill").gameObject.SetActive(false);
			transform.FindChild("Button/Slot").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Damage_down").gameObject.SetActive(false);
			transform.FindChild("Button/LvLock").gameObject.SetActive(false);
		}
		else if(WeaponIndex == -3)//추가
		{
			transform.FindChild("Button/Icon").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Limit").gameObject.SetActive(false);
			for(int i = 0 ; i < 4 ; ++i)
			{
				transform.FindChild("Button/LabelQuality0"+(i+1)).gameObject.SetActive(false);
			}
			transform.FindChild("Button/Label_Damage").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Level").gameObject.SetActive(false);
			transform.FindChild("Button/Star").gameObject.SetActive(false);
			transform.FindChild("Button/Weapon01_skill").gameObject.SetActive(false);
			// Only the -3 row shows the Slot child, which marks the inventory-expansion button.
			transform.FindChild("Button/Slot").gameObject.SetActive(true);
			transform.FindChild("Button/Label_Damage_down").gameObject.SetActive(false);
			transform.FindChild("Button/LvLock").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Button/Icon").gameObject.SetActive(true);
			transform.FindChild("Button/Label_Limit").gameObject.SetActive(true);
			transform.FindChild("Button/Label_Damage").gameObject.SetActive(true);
			transform.FindChild("Button/Label_Level").gameObject.SetActive(true);
			transform.FindChild("Button/Star").gameObject.SetActive(true);
			transform.FindChild("Button/Weapon01_skill").gameObject.SetActive(true);
			transform.FindChild("Button/Slot").gameObject.SetActive(false);
			transform.FindChild("Button/Label_Damage_down").gameObject.SetActive(true);

			// All four quality labels are hidden first, then the one for the weapon category is
			// turned on below.
			for(int i = 0 ; i < 4 ; ++i)
			{
				transform.FindChild("Button/LabelQuality0"+(i+1)).gameObject.SetActive(false);
			}

			// If no owned info is found, the children enabled above keep their old text and
			// m_State keeps its previous value.
			MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);

			if(MyWeaponInfo != null)
			{
				WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeaponInfo.WeaponSN);

				// 데미지
				int Damage				= (int)Math.Round((double)ObjectManagerScript.GunListScript.GetUIDamage(MyWeaponInfo.WeaponSN, MyWeaponInfo.GetWeaponLv() ,MyWeaponInfo.Category, MyWeaponInfo.transcendLv, MyWeaponInfo.transcendValue),MidpointRounding.AwayFromZero);

				// 착용자 제한
				if(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < MyWeaponInfo.Grade)
				{
					// When the account grade is below the weapon grade, the damage moves to the
					// down label and the level lock shows; e.g. account grade 3 with a grade-4
					// weapon takes this branch.
					transform.FindChild("Button/Label_Damage").GetComponent<UILabel>().text = string.Empty;
					transform.FindChild("Button/Label_Damage_down").GetComponent<UILabel>().text = Damage.ToString();
					transform.FindChild("Button/LvLock").gameObject.SetActive(true);
				}
				else
				{
					transform.FindChild("Button/Label_Damage").GetComponent<UILabel>().text = Damage.ToString();
					transform.FindChild("Button/Label_Damage_down").GetComponent<UILabel>().text = string.Empty;
					transform.FindChild("Button/LvLock").gameObject.SetActive(false);
				}

				// 아이콘
				transform.FindChild("Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().spriteName 	= WeaponInfo.spriteName;
				// MakePixelPerfect resizes the sprite to the native size of the newly assigned
				// image.
				transform.FindChild("Button/Icon/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();

				// 기종 텍스트
				if(WeaponInfo.Category == 0)
				{
					// Category 0 uses the second quality label and category 1 the first;
					// categories 2 and 3 use the third and fourth. Any other category leaves all
					// four hidden.
					transform.FindChild("Button/LabelQuality02").gameObject.SetActive(true);
					transform.FindChild("Button/LabelQuality02/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)WeaponInfo.WeaponID);
				}
				else if(WeaponInfo.Category == 1)
				{
					transform.FindChild("Button/LabelQuality01").gameObject.SetActive(true);
					transform.FindChild("Button/LabelQuality01/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)WeaponInfo.WeaponID);
				}
				else if(WeaponInfo.Category == 2)
				{
					transform.FindChild("Button/LabelQuality03").gameObject.SetActive(true);
					transform.FindChild("Button/LabelQuality03/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)WeaponInfo.WeaponID);
				}
				else if(WeaponInfo.Category == 3)
				{
					transform.FindChild("Button/LabelQuality04").gameObject.SetActive(true);
					transform.FindChild("Button/LabelQuality04/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)WeaponInfo.WeaponID);
				}


				// 무기 레벨
				transform.FindChild("Button/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019, 0) + " " + MyWeaponInfo.GetWeaponLv();

				// 별
				transform.FindChild("Button/Star").gameObject.SetActive(true);
				// Stars one to six are cleared, then the first Grade stars light from the owned
				// weapon's grade; e.g. Grade 3 lights star01 to star03.
				for(int i = 1 ; i < 7 ; ++i)
				{
					transform.FindChild("Button/Star/star0"+(i)).gameObject.SetActive(false);
				}

				for(int i = MyWeaponInfo.Grade , j = 1 ; j < i + 1 ; ++j)
				{
					transform.FindChild("Button/Star/star0"+(j)).gameObject.SetActive(true);
				}

				// 추가 능력
				for(int i = 0 ; i < 3 ; ++i)
				{
					transform.FindChild("Button/Weapon01_skill/Skill_0"+(i+1)).gameObject.SetActive(false);
				}

				// Each of the three ability slots is shown: a positive ability shows its icon and
				// hides the lock, E_Lock shows only the lock, and zero hides both.
				for(int i = 0 ; i < 3 ; ++i)
				{
					transform.FindChild("Button/Weapon01_skill/Skill_0"+(i+1)).gameObject.SetActive(true);

					if((int)MyWeaponInfo.Ability[i] > 0)
					{
						GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)MyWeaponInfo.Ability[i]);

						transform.FindChild("Button/Weapon01_skill/Skill_0"+(i+1)+"/skill").gameObject.SetActive(true);
						transform.FindChild("Button/Weapon01_skill/Skill_0"+(i+1)+"/skill").GetComponent<UISprite>().spriteName = AbilityDesc.spriteName;

						transform.FindChild("Button/Weapon01_skill/Skill_0"+(i+1)+"/SkillLock").gameObject.SetActive(false);
					}
					else
					{
						if(MyWeaponInfo.Ability[i] == EWeaponAbility.E_Lock)
						{
							transform.Find("Button/Weapon01_skill/Skill_0"+(i+1).ToString()+"/skill").gameObject.SetActive(false);

							transform.Find("Button/Weapon01_skill/Skill_0"+(i+1).ToString()+"/SkillLock").gameObject.SetActive(true);
						}
						else if(MyWeaponInfo.Ability[i] == 0)
						{
							transform.Find("Button/Weapon01_skill/Skill_0"+(i+1).ToString()+"/skill").gameObject.SetActive(false);

							transform.Find("Button/Weapon01_skill/Skill_0"+(i+1).ToString()+"/SkillLock").gameObject.SetActive(false);
						}
					}
				}

				// This second pass clears the stars again and redraws them from the weapon table's
				// grade, so the table grade is what stays on screen. A grade outside 1 to 6 leaves
				// every star off.
				transform.Find("Button/Star/star01").gameObject.SetActive(false);
				transform.Find("Button/Star/star02").gameObject.SetActive(false);
				transform.Find("Button/Star/star03").gameObject.SetActive(false);
				transform.Find("Button/Star/star04").gameObject.SetActive(false);
				transform.Find("Button/Star/star05").gameObject.SetActive(false);
				transform.Find("Button/Star/star06").gameObject.SetActive(false);

				if(WeaponInfo.Grade == 1)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
				}
				else if(WeaponInfo.Grade == 2)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
					transform.Find("Button/Star/star02").gameObject.SetActive(true);
				}
				else if(WeaponInfo.Grade == 3)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
					transform.Find("Button/Star/star02").gameObject.SetActive(true);
					transform.Find("Button/Star/star03").gameObject.SetActive(true);
				}
				else if(WeaponInfo.Grade == 4)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
					transform.Find("Button/Star/star02").gameObject.SetActive(true);
					transform.Find("Button/Star/star03").gameObject.SetActive(true);
					transform.Find("Button/Star/star04").gameObject.SetActive(true);
				}
				else if(WeaponInfo.Grade == 5)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
					transform.Find("Button/Star/star02").gameObject.SetActive(true);
					transform.Find("Button/Star/star03").gameObject.SetActive(true);
					transform.Find("Button/Star/star04").gameObject.SetActive(true);
					transform.Find("Button/Star/star05").gameObject.SetActive(true);
				}
				else if(WeaponInfo.Grade == 6)
				{
					transform.Find("Button/Star/star01").gameObject.SetActive(true);
					transform.Find("Button/Star/star02").gameObject.SetActive(true);
					transform.Find("Button/Star/star03").gameObject.SetActive(true);
					transform.Find("Button/Star/star04").gameObject.SetActive(true);
					transform.Find("Button/Star/star05").gameObject.SetActive(true);
					transform.Find("Button/Star/star06").gameObject.SetActive(true);
				}

				// 초월 레벨
				int TranscendLv = MyWeaponInfo.GetWeaponTranscendLv();
				// Transcend level shows as a suffix such as "+ 2", and the label is blank at zero
				// or below.
				if(TranscendLv > 0)
				{
					transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ " + TranscendLv.ToString();
				}
				else
				{
					transform.Find("Button/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
				}

				// A slot of -1 or lower makes the row Selectable; any other slot marks it
				// Selected.
				int WeaponSlot = GameScript.GetDataManager().m_MyWeaponList.GetWeaponSlotByWeaponIndex(WeaponIndex);
				m_WeaponSlotNo = WeaponSlot;
				m_State = (WeaponSlot <= -1) ? EState.Selectable : EState.Selected;

				if(MyWeaponInfo.IsNew == true)
				{
					transform.Find("New").gameObject.SetActive(true);
				}
				else
				{
					transform.Find("New").gameObject.SetActive(false);
				}
			}
		}

		// 드래그 상태를 초기화 시켜줌
		m_Drag = false;
	}

	void On_Click_DetailInfo()
	{
		// While the popup background is up, the click is ignored. A -3 row starts the expansion
		// purchase, a real weapon becomes the list's current item before its info popup opens, and
		// blank or locked rows do nothing.
		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.active == true) return;

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		if(m_WeaponIndex == -3)
		{
			On_ClickBuyInven();
		}
		else if(m_WeaponIndex > -1)
		{
			m_ItemList.SetCurrentItem(gameObject);

			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunInfo(m_WeaponIndex, 0, 0);
		}
	}

	void On_Click_Button()
	{
		// Same guard as the detail click, but a real weapon goes to equip handling instead of the
		// info popup.
		if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_BackGround.active == true) return;

		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		if(m_WeaponIndex == -3)
		{
			On_ClickBuyInven();
		}
		else if(m_WeaponIndex >= 0)
		{
			On_ClickEquip();
		}
	}

	public void On_ClickEquip()
	{
		// Selected weapons are unequipped through the weapon-select panel, which receives this
		// row; Selectable ones open the equip popup. In state None nothing happens.
		if(m_State == EState.Selected)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().SelectUnEquipWeapon(gameObject, m_WeaponIndex);	
		}
		else if(m_State == EState.Selectable)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGunEquip(m_WeaponIndex);
		}
	}

	public void On_ClickUnselect()
	{
	}

	public void On_ClickBuy()
	{
		// 무기 구매창으로 이동
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_Buys(3);
	}

	public void On_ClickBuyInven()
	{
		List<ProductList.ProductInfo> ProductInfo = null;
		ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType(CommonDefine.ItemTypeDef.WEAPON_INVENTORY_EXT);

		// The confirm popup opens only when exactly one expansion product exists and it is priced
		// in gold or water. The two cases differ only in the message text, and confirming calls
		// BuyWeaponInven with the code saved here.
		if(ProductInfo.Count == 1)
		{
			m_ProductCode = ProductInfo[0].ProductCode;

			if(ProductInfo[0].PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25283, 0, new string[]{ProductInfo[0].Amount.ToString(), ProductInfo[0].Price.ToString()}), BuyWeaponInven, null, "취소", "확인", false);
			}
			else if(ProductInfo[0].PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25284, 0, new string[]{ProductInfo[0].Amount.ToString(), ProductInfo[0].Price.ToString()}), BuyWeaponInven, null, "취소", "확인", false);
			}
		}
	}

	public void On_ClickWeaponWork()
	{
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_GunWork();
	}

	public void SelectUnEquipWeapon()
	{
		// Marks the row unequipped locally without touching the data manager;
		// RefreshEquipWeaponInfo later compares the manager's slot against this value.
		m_WeaponSlotNo = -1;

		m_State = EState.Selectable;

		// Check 01 is hidden and Check 02 shown to mark the row as unequipped.
		transform.Find ("Buttons/Check 01").gameObject.SetActive(false);
		transform.Find ("Buttons/Check 02").gameObject.SetActive(true);
	}

	public void SetLv(int Lv)
	{
		// Writes to Label_WeaponLevel, a child that SetItemInfo never fills.
		transform.Find("Label_WeaponLevel").gameObject.GetComponent<UILabel>().text = Lv.ToString();
	}

	public void ChangeWeaponType(int Type)
	{
		m_Type = Type;
	}

	public void RefreshEquipWeaponInfo()
	{
		// Special rows have no slot to refresh.
		if(m_WeaponIndex < 0) return;

		int WeaponSlot = GameScript.GetDataManager().m_MyWeaponList.GetWeaponSlotByWeaponIndex(m_WeaponIndex);
		// Owner label and state change only when the manager's slot differs from the cached one;
		// -1 or lower clears the label and sets Selectable.
		if(WeaponSlot != m_WeaponSlotNo)
		{
			m_WeaponSlotNo = WeaponSlot;

			if(WeaponSlot <= -1)
			{
				transform.FindChild("Button_Gun/Label_Owner").gameObject.GetComponent<UILabel>().text = string.Empty;

				m_State = EState.Selectable;
			}
			else
			{
				transform.FindChild("Button_Gun/Label_Owner").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25031, 0);

				m_State = EState.Selected;
			}
		}
	}

	public void BuyWeaponInven()
	{
		ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_ProductCode);

		// Nothing is sent when the saved product code is unknown or CheckPrice fails.
		if(ProductInfo != null)
		{
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(ProductInfo.PriceType, ProductInfo.Price) == false)
			{
				return;	
			}
		}
		else
		{
			return;
		}

		// The flag is raised before the request goes out; BuyRequestComplete clears it whether or
		// not the purchase succeeded.
		m_BuyRequest = true;

		CSDataProcessor.Instance().RequestBuyWeaponInven(m_ProductCode);
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyRequestComplete);
	}

	public void BuyRequestComplete(bool Success)
	{
		m_BuyRequest = false;
	}
}
