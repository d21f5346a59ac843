/*
 * Detail popup for one ability slot of an owned weapon. Awake caches every label, sprite and
 * toggle it needs from fixed child paths. SetData fills them from the weapon's saved ability, the
 * ability description table and the gun list's value for the current level. The upgrade and delete
 * handlers open the matching popup for the same weapon and slot, and this popup then closes
 * itself.
 */
using UnityEngine;
using System.Net.Sockets;

public class UIEHPopupGunAbility : UIEventHandler {

    GameObject[] Grade = new GameObject[4];
	
	GameObject[] Star = new GameObject[6];
	
	UILabel Title;
    UILabel UpInfo;
    GameObject UpButtonOn;
    GameObject UpButtonOff;
	UISprite Icon;
	UILabel StarLabel;
	UILabel Level;
	UILabel Name;
    UILabel Data;
	UILabel Desc;

    int m_WeaponIndex;
    int m_Slot;

    protected override void Awake()
    {
        base.Awake();
        
        // Only the first grade-explanation label stays visible; SetData writes the level cap into
        // it.
        transform.FindChild("Base/Info/Label_GradeEX2").gameObject.SetActive(false);
        transform.FindChild("Base/Info/Label_GradeEX3").gameObject.SetActive(false);

        Title = transform.Find("Base/Title/Label").GetComponent<UILabel>();
        UpInfo = transform.FindChild("Base/Info/Label_GradeEX1").GetComponent<UILabel>();
        UpButtonOn = transform.Find("Base/Button/AbilityUp").gameObject;
        UpButtonOff = transform.Find("Base/Button/AbilityUp_Off").gameObject;
        Icon = transform.Find("Base/Ability01/Icon").GetComponent<UISprite>();
        // Grade holds four indicators, Label_Grade_1 to Label_Grade_4, and Star holds six objects,
        // star01 to star06. Each of these paths must exist under this object.
        for ( int n = 0 ; n < 4 ; n++ )
        {
            Grade[n] = transform.Find("Base/Info/Label_Grade_"+(n+1) ).gameObject;
        }
        StarLabel = transform.Find("Base/Info/LV").GetComponent<UILabel>();
        for ( int n = 0 ; n < 6 ; n++ )
        {
            Star[n] = transform.Find("Base/Ability01/Stars/star0"+(n+1) ).gameObject;
        }
        Level = transform.Find("Base/Info/Label_01").GetComponent<UILabel>();
        Name = transform.Find("Base/Info/Label_Font").gameObject.GetComponent<UILabel>();
        Data = transform.Find("Base/Info/Label_02").gameObject.GetComponent<UILabel>();
		Desc = transform.Find("Base/Info/Label_Info").gameObject.GetComponent<UILabel>();


    }

    public override void Initialize()
    {
        base.Initialize();

        m_WeaponIndex = 0;
        m_Slot = 0;
    }

    public override void SetOpenDepth(int CurrentDepth)
    {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
    }

    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ClosePopup();
    }

    void ClosePopup()
    {
        m_PopupManger.ClosePopup(this.gameObject, true ,false);
        gameObject.SetActive(false);
    }

    public void SetData(int WeaponIndex, int Slot)
    {
        m_WeaponIndex = WeaponIndex;
        m_Slot = Slot;

        // Slot is zero-based, so slot 0 is titled with the number 1.
        Title.text = LocalizationTable.GetLocalizationText( 2125 ) + (Slot+1).ToString();

        MyWeaponList.MYWeaponInfo MyWeaponInfo = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
        // When there is no weapon for the index or no ability in the slot, the widgets keep
        // whatever an earlier call wrote.
        if (MyWeaponInfo != null && (int)MyWeaponInfo.Ability[m_Slot] > 0)
        {
            GunAbilityTable.AbilityDesc abilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc( (int)MyWeaponInfo.Ability[m_Slot] );

            // Lv is the level an upgrade would reach, one above the current ability level.
            int Lv = MyWeaponInfo.GetAbilityLv(m_Slot) + 1;

            // Level cap by weapon grade: Common 3, Rare 5, Epic and above 10, and 10 for any other
            // grade.
            int MaximumLv = 10;
            if (MyWeaponInfo.Grade == (int)MyWeaponList.MYWeaponInfo.ENUM_WEAPONGRADE.Common)
            {
                MaximumLv = 3;
            }
            if (MyWeaponInfo.Grade == (int)MyWeaponList.MYWeaponInfo.ENUM_WEAPONGRADE.Rare)
            {
                MaximumLv = 5;
            }
            if (MyWeaponInfo.Grade >= (int)MyWeaponList.MYWeaponInfo.ENUM_WEAPONGRADE.Epic)
            {
                MaximumLv = 10;
            }

            UpInfo.text = LocalizationTable.GetLocalizationText( 5369, 0, new string[] { MaximumLv.ToString() } );

            // Upgrade is offered while the next level is within the cap. A Rare ability at level 4
            // gives Lv 5 and shows the active button; at level 5 it gives Lv 6 and shows the
            // disabled one.
            if (Lv > MaximumLv)
            {
                UpButtonOn.SetActive( false );
                UpButtonOff.SetActive( true );
            }
            else
            {
                UpButtonOn.SetActive( true );
                UpButtonOff.SetActive( false );
            }

            Icon.spriteName = abilityDesc.spriteName;
            for ( int n = 0 ; n < 4 ; n++ )
            {
                Grade[n].SetActive( false );
            }
            // The description's Type picks the single grade indicator shown and must be 0 to 3.
            Grade[ abilityDesc.Type ].SetActive( true );

            StarLabel.text = LocalizationTable.GetLocalizationText( 25091, 0, new string[] { MyWeaponInfo._AbilityStarCount[m_Slot].ToString() } );
            // Only the first three of the six star objects are toggled. Star i shows when the
            // slot's star count is at least i+1, so a count of 2 lights stars 0 and 1; objects 3
            // to 5 keep their state.
            for ( int i = 0 ; i < 3 ; i++ )
            {
                if ( MyWeaponInfo._AbilityStarCount[m_Slot] >= i+1 )
                {
                    Star[i].SetActive( true );
                }
                else
                {
                    Star[i].SetActive( false );
                }
            }

            // Shows the current level, not the Lv used for the cap check.
            Level.text = MyWeaponInfo.GetAbilityLv( m_Slot ).ToString();
            string AbilityName = LocalizationTable.GetLocalizationText( 11001, abilityDesc.Ability );
            string propAddr;
            float propVal;
            int propType;
            string propName;
            float propVal2;
            int propType2;
            ObjectManagerScript.GunListScript.GetUIAbility( MyWeaponInfo.WeaponSN, MyWeaponInfo.Ability[m_Slot], MyWeaponInfo.GetAbilityLv( m_Slot ), out propAddr, out propVal, out propType , out propName, out propVal2, out propType2);

            Name.text = AbilityName.ToString()+"\n"+LocalizationTable.GetLocalizationText( 15001, abilityDesc.Ability );
            // propType picks the value format: 0 gives a percentage, 1 a "+ " prefix, and 2 and 3
            // localized templates; any other type leaves Data unchanged. "##0.#" keeps at most one
            // decimal, so 12.34 becomes "12.3" and 5 becomes "5".
            if ( propType == 0 )
            {
                Data.text = string.Format("{0:##0.#}", propVal ) + "%";
            }
            else if ( propType == 1 )
            {
                Data.text = "+ "+string.Format("{0:##0.#}", propVal );
            }
            else if ( propType == 2 )
            {
                Data.text = LocalizationTable.GetLocalizationText( 25092, 0, new string[] { string.Format("{0:##0.#}", propVal ) } );
            }
            else if ( propType == 3 )
            {
                Data.text = LocalizationTable.GetLocalizationText( 25093, 0, new string[] { string.Format("{0:##0.#}", propVal ) } );
            }
			Desc.text = LocalizationTable.GetLocalizationText( 14001, abilityDesc.Ability );
        }
    }

    void On_AbilityUpgrade()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        // The next popup opens with the same weapon and slot before this one closes and
        // deactivates.
        m_PopupManger.Open_GunAbilityUp( m_WeaponIndex, m_Slot );
        ClosePopup();
    }

    void On_AbilityDelete()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.Open_GunAbilityDelete( m_WeaponIndex, m_Slot );
        ClosePopup();
    }
}
