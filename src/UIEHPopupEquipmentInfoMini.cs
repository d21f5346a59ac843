/*
 * Fills a small equipment detail popup from one owned-equipment entry chosen by index. A caller
 * sets the index with SetEquipIndex before Open, because Open reads m_EquipIndex at once to look
 * up the entry. It then writes the entry's name, category, level, defence, grade stars, up to two
 * extra abilities and sprite into child labels found by path. The close and yes buttons both play
 * the click sound, unregister the popup from the popup manager and deactivate it.
 */
using UnityEngine;

public class UIEHPopupEquipmentInfoMini : UIEventHandler
{
    /// <summary>
    /// Stays 0 until SetEquipIndex is called, so an Open without that call looks up index 0.
    /// </summary>
    private int m_EquipIndex = 0;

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

	public override void Initialize()
	{
        base.Initialize();
	}

    /// <summary>
    /// Only stores the index; nothing is redrawn until Open runs SetMiniEquipInfo.
    /// </summary>
    public void SetEquipIndex(int EquipIndex)
    {
        m_EquipIndex = EquipIndex;
    }

	public override void Open()
	{
        // Every label is rebuilt on each open, so reopening with a new index replaces all of the
        // previous item's text.
        SetMiniEquipInfo();
	}
	
	public override void Close()
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}

	public void ClosePopup()
	{
		// The popup is unregistered from the manager before its object is deactivated.
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}


    public void SetMiniEquipInfo()
    {
        // The result is used without a null check, so m_EquipIndex must refer to an existing
        // entry.
        MyEquipmentList.MYEquipmentInfo equipinfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(m_EquipIndex);

        //장비이름
            transform.FindChild("Base/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, equipinfo.EquipnSN);

        // The child named Label_Level receives the category name, and Label_Ammo on the next line
        // receives the equipment level, so the label paths do not match their content by name.
        transform.FindChild("Base/Info/Info/Label_Level").GetComponent<UILabel>().text = ObjectManagerScript.UIManagerScript.GetUICommon().GetEquipCategoryName(equipinfo.Category);

        transform.FindChild("Base/Info/Info/Label_Ammo").GetComponent<UILabel>().text = equipinfo.GetEquipLv().ToString();
        // When the account grade is below the item grade, defence goes into the lock label and the
        // normal label is blanked, and otherwise the reverse, so only one label shows the value.
        // The format keeps at most one decimal: 12.34 shows as "12.3" and 12.0 as "12".
        if (DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < equipinfo.Grade)
        {
            transform.FindChild("Base/Info/Info/Label_Power").GetComponent<UILabel>().text = "";
            transform.FindChild("Base/Info/Info/Label_Power_lock").GetComponent<UILabel>().text = string.Format("{0:##0.#}", equipinfo.GetDefenceAbility());
        }
        else
        {
            transform.FindChild("Base/Info/Info/Label_Power").GetComponent<UILabel>().text = string.Format("{0:##0.#}", equipinfo.GetDefenceAbility());
            transform.FindChild("Base/Info/Info/Label_Power_lock").GetComponent<UILabel>().text = "";
        }

        //별
        {
            // Star i+1 maps to child star0(i+1) and is shown when Grade >= i+1. For example, grade
            // 3 lights star01 to star03 and hides star04 to star06, and a grade above 6 still
            // lights only the six stars.
            for (int i = 0; i < 6; i++)
            {
                if (equipinfo.Grade >= i + 1)
                {
                    transform.FindChild("Base/Info/Info/Stars/star0" + (i + 1)).gameObject.SetActive(true);
                }
                else
                {
                    transform.FindChild("Base/Info/Info/Stars/star0" + (i + 1)).gameObject.SetActive(false);
                }
            }
        }
            

        //상세 
        transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text = "";
        // Both detail labels start empty, so the ability-03 block can tell from an empty string
        // whether ability 02 already wrote text.
        transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text = "";
        // An ability id of 0 or less counts as an empty slot, and its labels stay blank.
        if (equipinfo.GetAbility02() > 0)
        {
            transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(
                        equipinfo.GetAbility02()
                    );

            transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(
                equipinfo.GetAbility02(), 
                equipinfo.GetAbilityValue02());

        }
        else
        {
            transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text = "";
            transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text = "";
        }

        if (equipinfo.GetAbility03() > 0)
        {
            // If ability 02 wrote a name, ability 03 is appended after a blank line. This keeps
            // names and values on matching rows in the two labels, for example "name2\n\nname3"
            // beside "value2\n\nvalue3". Otherwise ability 03 fills the label alone.
            if (transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text != string.Empty)
            {
                transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text += "\n\n";
                transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(
                    equipinfo.GetAbility03()
                    );
            }
            else
            {
                transform.FindChild("Base/Detail01/Label_Abil 01").GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityName(
                    equipinfo.GetAbility03()
                    );
            }

            if (transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text != string.Empty)
            {
                transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text += "\n\n";
                transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text += ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(
                    equipinfo.GetAbility03(),
                    equipinfo.GetAbilityValue03());
            }
            else
            {
                transform.FindChild("Base/Detail01/Label_01").GetComponent<UILabel>().text = ObjectManagerScript.EquipmentAbilityListScript.GetEquipmentAbilityValue(
                    equipinfo.GetAbility03(),
                    equipinfo.GetAbilityValue03());
            }
        }
        else
        {

        }


        //장비이미지
        transform.FindChild("Base/Info/EquipImage/Sprite (Equip_Glove_1)").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(equipinfo.EquipnSN).spriteName;
        // Resizes the sprite to the native size of the newly assigned sprite name.
        transform.FindChild("Base/Info/EquipImage/Sprite (Equip_Glove_1)").GetComponent<UISprite>().MakePixelPerfect();
    }
}
