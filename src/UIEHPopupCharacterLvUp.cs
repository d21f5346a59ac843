/*
 * Shows a character's level-up result, with the previous and new level and HP side by side and the
 * matching character portrait. Open calls SetContents, which fills the labels only after a chain
 * of lookups succeeds: the current character, its table entry, one of its weapons, and that
 * weapon's info. If any lookup finds nothing, the labels keep whatever they held before. Both
 * buttons close the popup and then call CheckNext on the game result popup, so that screen
 * continues its own sequence. Show is a coroutine that plays the CharacterLvUp animation over a
 * white full-screen background and then reveals the Base panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIEHPopupCharacterLvUp : UIEventHandler 
{
    //---------------------------------------
    //--생성자
	//---------------------------------------
	public UIEHPopupCharacterLvUp()
    {

    }
  
    protected override void Awake()
    {
        base.Awake();
    }

	void Start () 
	{
        // The weapon name, damage and ability labels in both level columns are hidden once at
        // start, and nothing in this class turns them back on.
        transform.FindChild("Base/Level01/Label_GunName").gameObject.SetActive(false);
        transform.FindChild("Base/Level01/Label_WeaponDamage").gameObject.SetActive(false);
        transform.FindChild("Base/Level02/Label_WeaponDamage").gameObject.SetActive(false);
        transform.FindChild("Base/Level01/Label_Ability").gameObject.SetActive( false );
        transform.FindChild("Base/Level01/Label_AbilityValue").gameObject.SetActive( false );
        transform.FindChild("Base/Level02/Label_AbilityValue").gameObject.SetActive( false );
	}
	
	void Update () 
	{
		
	}

    //---------------------------------------
    //--팝업 초기화
    //---------------------------------------
    public override void Initialize()
    {
        base.Initialize();
    }

    //---------------------------------------
    //--팝업 열기 콜백함수
    //---------------------------------------
    public override void Open()
    {
        SetContents();
    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {

    }

    public void SetContents()
    {
        // Each step below is nested under a null check, so a missing character, table entry or
        // weapon leaves the popup unchanged rather than partly filled.
        MyCharacterList.CharacterInfo Info = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
        if (Info != null)
        {
            CharacterTable.CharacterInfo MyCharInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(Info.CharacterType);
            if (MyCharInfo != null)
            {
                MyWeaponList.MYWeaponInfo Info1 = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(Info.WeaponIndex1);
                if (Info1 == null)
                {
                    // If the first weapon slot has no entry in the owned-weapon list, the second
                    // slot is tried instead. With neither slot found, no labels are written.
                    Info1 = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(Info.WeaponIndex2);
                }

                if (Info1 != null)
                {
                    WeaponList.WeaponInfo WInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(Info1.WeaponSN);
                    // The labels are filled only when the weapon's info is found in the weapon
                    // list.
                    if (WInfo != null)
                    {
                        transform.FindChild("Base/Label_CharName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, MyCharInfo.CharaterSN);
                        // The left column shows the level below the current value. For example,
                        // with Lv2.MyVar at 5 this label reads level 4, and the HP line below uses
                        // GetHP(3).
                        transform.FindChild("Base/Level01/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + (Info.Lv2.MyVar - 1).ToString();
                        // GetHP is called with the shown level minus one in both columns: level 4
                        // reads GetHP(3) here, and level 5 reads GetHP(4) on the right.
                        transform.FindChild("Base/Level01/Label_HP").GetComponent<UILabel>().text = MyCharInfo.GetHP(Info.Lv2.MyVar - 2).ToString();

                        // The right column shows Lv2.MyVar itself, which is the level the
                        // character has now.
                        transform.FindChild("Base/Level02/Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + (Info.Lv2.MyVar).ToString();
                        transform.FindChild("Base/Level02/Label_HP").GetComponent<UILabel>().text = MyCharInfo.GetHP(Info.Lv2.MyVar - 1).ToString();

                        // 효과음 - 캐릭터 능력강화 상세 진입
                        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability, false);

                        // CharacterType 0 to 4 each switch on exactly one of the five portraits
                        // and switch off the rest. Any other value leaves the portraits as they
                        // were.
                        if (Info.CharacterType == 0)
                        {
                            transform.FindChild("Base/Chara/raymond").gameObject.SetActive(true);
                            transform.FindChild("Base/Chara/kali").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/psycho").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/dohee").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/shadow").gameObject.SetActive(false);
                        }
                        else if (Info.CharacterType == 1)
                        {
                            transform.FindChild("Base/Chara/raymond").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/kali").gameObject.SetActive(true);
                            transform.FindChild("Base/Chara/psycho").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/dohee").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/shadow").gameObject.SetActive(false);
                        }
                        else if (Info.CharacterType == 2)
                        {
                            transform.FindChild("Base/Chara/raymond").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/kali").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/psycho").gameObject.SetActive(true);
                            transform.FindChild("Base/Chara/dohee").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/shadow").gameObject.SetActive(false);
                        }
                        else if (Info.CharacterType == 3)
                        {
                            transform.FindChild("Base/Chara/raymond").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/kali").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/psycho").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/dohee").gameObject.SetActive(true);
                            transform.FindChild("Base/Chara/shadow").gameObject.SetActive(false);
                        }
                        else if (Info.CharacterType == 4)
                        {
                            transform.FindChild("Base/Chara/raymond").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/kali").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/psycho").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/dohee").gameObject.SetActive(false);
                            transform.FindChild("Base/Chara/shadow").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    //---------------------------------------
    //--버튼 집성 - 오른쪽 상단 '닫기' 버튼
    //---------------------------------------
    public void On_Close()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, true);
        // After this popup is gone, the game result popup's CheckNext is called so the result flow
        // moves on. On_Yes does the same thing.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
    }

    //---------------------------------------
    //--버튼 집성 - '승급' 버튼
    //---------------------------------------
    public void On_Yes()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, true);
        // The level-up button runs the same two steps as close. Neither button sends a request or
        // changes data.
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
    }



    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    public override void Process_Packet(RecvPacket packet)
    {
        
    }

    /// <summary>
    /// Hides Base and shows BGWhiteFULL while the clip plays, then swaps them back. It has to be
    /// run with StartCoroutine for the wait to take effect.
    /// </summary>
    IEnumerator Show() 
    {
        transform.Find("BGWhiteFULL").gameObject.SetActive( true );
        transform.Find( "Base" ).gameObject.SetActive( false );
        gameObject.animation.Play( "CharacterLvUp" );
        // The wait lasts exactly the clip's length, so the panel reappears when the animation
        // ends.
        float time = gameObject.animation[ "CharacterLvUp" ].length;
        
        yield return new WaitForSeconds( time );

        transform.Find("BGWhiteFULL").gameObject.SetActive( false );
        transform.Find( "Base" ).gameObject.SetActive( true );
    }
}
