/*
 * Shows the player's account popup: a header with grade icon, level, grade name and experience
 * bar, then a skill tree whose level labels, connecting lines, passive stars and per-row
 * damage/defence choices are switched on or off from the player's level and two saved skill bit
 * masks. SetAccountInfo reads the user data, unlocks tree nodes up to the current level, and then
 * calls RefreshAccountSkillInfo, which depends on those Lock states. SetTutorialUI draws the same
 * view but unlocks and selects everything. Tooltips and skill clicks are routed to child objects,
 * and SetOpenDepth layers the sub-panels above the popup.
 */
using UnityEngine;

public class UIEHPopupAccountInfo : UIEventHandler {

    #region Awake, Start, Update

    protected override void Awake() {
        base.Awake();
    }

    void Start() {

    }

    #endregion

    #region Initialize, Open, Close, SetOpenDepth

    public override void Initialize() {
        base.Initialize();
    }

    /// <summary>
    /// Before filling in the view, starts the EContract tutorial at step 0 when
    /// NewTutorialManager.CheckTutorial on the "Game" object returns false for it.
    /// </summary>
    public override void Open() {
		
		if( !GameObject.Find( "Game" ).GetComponent< NewTutorialManager >( ).CheckTutorial( NewTutorialManager.TutorialType.EContract ) )
		{
			GameObject.Find( "Game" ).GetComponent< NewTutorialManager >( ).StartTutorial( NewTutorialManager.TutorialType.EContract, 0, false ); 										
		}
        SetAccountInfo();
    }

    public override void Close() {
    }

    /// <summary>
    /// Gives the skill panel one level above the popup and both tooltip panels two levels above, so
    /// tooltips draw over the skill tree.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth) {
        gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
        transform.FindChild("Skill_page/Skill").GetComponent<UIPanel>().depth = CurrentDepth + 1;
        transform.Find("Base/ToolTip").GetComponent<UIPanel>().depth = CurrentDepth + 2;
        transform.Find("Base/ToolTip02").GetComponent<UIPanel>().depth = CurrentDepth + 2;
    }

    #endregion

    public void On_Close() {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        
        ClosePopup();
    }

    public void ClosePopup() {
        m_PopupManger.ClosePopup(gameObject, true, true);
    }

    void On_ClickAccountInfoDetail() {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        
        m_PopupManger.Open_AccountInfoDetail();
    }

    /// <summary>
    /// Each int is a bit mask read from its lowest bit up, one bit per skill row at levels 5, 15
    /// and 25. A set bit marks that row's skill as selected and learned, a clear bit as unselected.
    /// Rows whose Lock icon is still active are left unchanged. For example SkillInfo01 = 5 (binary
    /// 101) selects damage at 5 and 25 and leaves 15 unselected.
    /// </summary>
    public void RefreshAccountSkillInfo(int SkillInfo01, int SkillInfo02) {
        for(int i = 5; i < 31; i += 10) {    
            bool DamageDisable = false;
            bool DefenceDisable = false;
            // The alarm is cleared first on every row so it only shows where the check at the end
            // of this pass turns it back on.
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/Alam_red").gameObject.SetActive(false);
            // True only when the lowest bit is 0: for 6, 6 >> 1 = 3 equals 3.0, but for 5, 5 >> 1
            // = 2 differs from 2.5.
            if(SkillInfo01 >> 1 == SkillInfo01 * 0.5) {
                if(!transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Lock").gameObject.active) {
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Unselected").gameObject.SetActive(true);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/IconBox_selected").gameObject.SetActive(false);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Damage_lines/OnLine_Bg").gameObject.SetActive(false);

                    
                    // Records an unlocked but unchosen damage skill, used with the defence result
                    // below.
                    DamageDisable = true;
                }
            }
            else {
                if(!transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Lock").gameObject.active) {
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Unselected").gameObject.SetActive(false);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/IconBox_selected").gameObject.SetActive(true);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Damage_lines/OnLine_Bg").gameObject.SetActive(true);

                    // Marks the whole row as learned; only the selected branch does this, so an
                    // unselected row never resets it to false here.
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i).GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);
                }
            }
            // Shifting moves the next row's bit into the lowest position for the next pass.
            SkillInfo01 >>= 1;

            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/Alam_red").gameObject.active = false;
            if(SkillInfo02 >> 1 == SkillInfo02 * 0.5) {

                if(!transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Lock").gameObject.active) {
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Unselected").gameObject.SetActive(true);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/IconBox_selected").gameObject.SetActive(false);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Defence_lines/OnLine_Bg").gameObject.SetActive(false);

                    DefenceDisable = true;
                }
            }
            else {
                if(!transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Lock").gameObject.active) {
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Unselected").gameObject.SetActive(false);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/IconBox_selected").gameObject.SetActive(true);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Defence_lines/OnLine_Bg").gameObject.SetActive(true);
                    transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i).GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);
                }
            }
            // Same shift for the defence mask, keeping both masks in step with the row index.
            SkillInfo02 >>= 1;
            
            // Both alarms show only when the row is unlocked and neither skill is chosen, for
            // example both masks having bit 0 clear at level 5.
            if(DamageDisable && DefenceDisable) {
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/Alam_red").gameObject.SetActive(true);
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/Alam_red").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Order matters: the unlock loops below hide the Lock icons first, and RefreshAccountSkillInfo
    /// at the end skips any row whose Lock is still active.
    /// </summary>
    public void SetAccountInfo() {
        transform.FindChild("Base/Player_info/Bar/Grade_icon/IconSprite").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
        transform.FindChild("Base/Player_info/Bar/Labels/Label_Lv").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25077) + " " + DataManager.Instance().m_MyUserInfo.GetAccountLV().ToString();
        transform.FindChild("Base/Player_info/Bar/Labels/Label_tag").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetAccountGradeName();

        int MyLv = DataManager.Instance().m_MyUserInfo.GetAccountLV();
        // Holds the experience range for the current level; MinExp and MaxExp bound the bar and
        // the percentage.
        AccountTable.AccountExpInfo NextLevelinfo = ObjectManagerScript.AccountTableScript.GetAccountExpInfo(MyLv);
        int MyExp = DataManager.Instance().m_MyUserInfo.GetAccountEXP();
        // Zero experience shows "0%" with the fill hidden, level 30 shows "MAX", and any other
        // case shows the share of the level's range. For example MinExp 100, MaxExp 300 and MyExp
        // 250 give 150 / 200 = 0.75, shown as "75%" after truncation to int.
        if(MyExp == 0) {
            transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = "0%";
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(false);
        }
        else if(MyLv == 30) {
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(false);
            transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = "MAX";
        }
        else {
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(true);
			transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = ((int)((MyExp - NextLevelinfo.MinExp) / (float)(NextLevelinfo.MaxExp - NextLevelinfo.MinExp) * 100.0f)).ToString() + "%";
        }

        // Set in all three cases, including when the fill object has just been hidden.
        transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").GetComponent<UIProgressBar>().value = (MyExp - NextLevelinfo.MinExp) / (float)(NextLevelinfo.MaxExp - NextLevelinfo.MinExp);


        // The level 1 label is always highlighted, since any account is at least at that node.
        transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_1").gameObject.SetActive(false);
        transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_1_Y").gameObject.SetActive(true);
        // Visits levels 5, 10, 15, 20, 25 and 30. Nodes at or below the player's level swap to
        // their highlighted label and lit line; nodes above keep whatever state the prefab already
        // had, as nothing is turned off here.
        for(int i = 5; i < 31; i += 5) {
            if(i <= MyLv) {
                transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_" + i).gameObject.SetActive(false);
                transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_" + i + "_Y").gameObject.SetActive(true);
                transform.FindChild("Skill_page/Skill/MainLines/S" + i + "_lines/OffLine_Bg").gameObject.SetActive(false);
                transform.FindChild("Skill_page/Skill/MainLines/S" + i + "_lines/OnLine_Bg").gameObject.SetActive(true);
            }
        }

        // Skill rows exist at levels 5, 15 and 25; reaching a row removes the Lock on both its
        // damage and defence icons and shows them as unselected until the masks are applied.
        for(int i = 5; i < 31; i += 10) {
            if(i <= MyLv) {
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Lock").gameObject.SetActive(false);
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Unselected").gameObject.SetActive(true);
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Lock").gameObject.SetActive(false);
                transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Unselected").gameObject.SetActive(true);
            }
        }

        // Passive stars sit at levels 10, 20 and 30 and are lit once the player reaches each one.
        for(int i = 10; i < 31; i += 10) {
            if(i <= MyLv) {
                transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/IconBox_selected").gameObject.SetActive(true);
                transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/Star").gameObject.SetActive(true);
                transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/Lock").gameObject.SetActive(false);
            }
        }

        // Applies the saved choices only after the Lock icons are updated, so newly unlocked rows
        // are included.
        RefreshAccountSkillInfo(DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo01(), DataManager.Instance().m_MyUserInfo.GetAccountSkillInfo02());
    }

    /// <summary>
    /// TooltipNum 1 uses ToolTip and any other value uses ToolTip02. When pos is given the tooltip
    /// moves 0.4 world units right and up from it, even when hiding. The name and value text are
    /// refreshed only when Enable is true.
    /// </summary>
    public void ShowToolTip(bool Enable, int SkillLevel, int SkillType, Transform pos = null, int TooltipNum = 1) {
        if(TooltipNum == 1) {
            transform.FindChild("Base/ToolTip").gameObject.SetActive(Enable);

            if(pos != null) {
                transform.FindChild("Base/ToolTip").gameObject.transform.position = new Vector3(pos.position.x + 0.4f, pos.position.y + 0.4f, pos.position.z);
            }
            if(Enable) {
                transform.FindChild("Base/ToolTip/Base/TitleText1").GetComponent<UILabel>().text = ObjectManagerScript.AccountTableScript.GetAccountSkillName(SkillLevel, SkillType);
                transform.FindChild("Base/ToolTip/Base/TitleText2").GetComponent<UILabel>().text = ObjectManagerScript.AccountTableScript.GetAccountSkillValue(SkillLevel, SkillType);
            }
        }
        else {
            transform.FindChild("Base/ToolTip02").gameObject.SetActive(Enable);

            if(pos != null) {
                transform.FindChild("Base/ToolTip02").gameObject.transform.position = new Vector3(pos.position.x + 0.4f, pos.position.y + 0.4f, pos.position.z);
            }
            if(Enable) {
                transform.FindChild("Base/ToolTip02/Base/TitleText1").GetComponent<UILabel>().text = ObjectManagerScript.AccountTableScript.GetAccountSkillName(SkillLevel, SkillType);
                transform.FindChild("Base/ToolTip02/Base/TitleText2").GetComponent<UILabel>().text = ObjectManagerScript.AccountTableScript.GetAccountSkillValue(SkillLevel, SkillType);
            }
        }
    }
    
    /// <summary>
    /// SkillType 0 routes to the damage skill and 1 to the defence skill; any other value is
    /// ignored.
    /// </summary>
    public void ClickAccountSkill(int SkillLv, int SkillType) {
        if(SkillType == 0) {
            ClickDamageSkill(SkillLv);
        }
        else if(SkillType == 1) {
            ClickDefenceSkill(SkillLv);
        }
    }

    /// <summary>
    /// SkillLv must match a row name (5, 15 or 25), as it is used directly in the child path.
    /// </summary>
    public void ClickDamageSkill(int SkillLv) {
        transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + SkillLv).GetComponent<UIAccountSkillInfo>().ClickDamageSkill();
    }

    public void ClickDefenceSkill(int SkillLv) {
        transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + SkillLv).GetComponent<UIAccountSkillInfo>().ClickDefenceSkill();
    }

    /// <summary>
    /// Repeats the header of SetAccountInfo but ignores the level when drawing the tree: every
    /// level node, passive star and skill row is unlocked, both skills on each row are shown
    /// selected and learned, and all alarms are cleared, without reading the saved skill masks.
    /// </summary>
    public void SetTutorialUI() {
        transform.FindChild("Base/Player_info/Bar/Grade_icon/IconSprite").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
        transform.FindChild("Base/Player_info/Bar/Labels/Label_Lv").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25077) + " " + DataManager.Instance().m_MyUserInfo.GetAccountLV().ToString();
        transform.FindChild("Base/Player_info/Bar/Labels/Label_tag").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetAccountGradeName();

        int MyLv = DataManager.Instance().m_MyUserInfo.GetAccountLV();
        AccountTable.AccountExpInfo NextLevelinfo = ObjectManagerScript.AccountTableScript.GetAccountExpInfo(MyLv);
        int MyExp = DataManager.Instance().m_MyUserInfo.GetAccountEXP();
        if(MyExp == 0) {
            transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = "0%";
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(false);
        }
        else if(MyLv == 30) {
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(false);
            transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = "MAX";
        }
        else {
            transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").gameObject.SetActive(true);
            transform.FindChild("Base/Player_info/Bar/Exp/Label_percent").GetComponent<UILabel>().text = ((int)((MyExp - NextLevelinfo.MinExp) / (float)(NextLevelinfo.MaxExp - NextLevelinfo.MinExp) * 100.0f)).ToString() + "%";
        }

        transform.FindChild("Base/Player_info/Bar/Exp/Exp_bar_filled").GetComponent<UIProgressBar>().value = (MyExp - NextLevelinfo.MinExp) / (float)(NextLevelinfo.MaxExp - NextLevelinfo.MinExp);


        transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_1").gameObject.SetActive(false);
        transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_1_Y").gameObject.SetActive(true);
        for(int i = 5; i < 31; i += 5) {
            transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_" + i).gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Label_Levels/Label_Level_" + i + "_Y").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/MainLines/S" + i + "_lines/OffLine_Bg").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/MainLines/S" + i + "_lines/OnLine_Bg").gameObject.SetActive(true);
        }

        for(int i = 5; i < 31; i += 10) {
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Lock").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Unselected").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Lock").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Unselected").gameObject.SetActive(true);
        }

        for(int i = 10; i < 31; i += 10) {
            transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/IconBox_selected").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/Star").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/PassiveSkills/" + i + "/Staroppen/icon/Lock").gameObject.SetActive(false);
        }

        // Sets directly the selected state that RefreshAccountSkillInfo would set for a set bit,
        // on both branches of every row.
        for(int i = 5; i < 31; i += 10) {

            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/Alam_red").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/Unselected").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Damege/icon/IconBox_selected").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Damage_lines/OnLine_Bg").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i).GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);

            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/Alam_red").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/Unselected").gameObject.SetActive(false);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/SkillGroup/skill_Defence/icon/IconBox_selected").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i + "/Line/Defence_lines/OnLine_Bg").gameObject.SetActive(true);
            transform.FindChild("Skill_page/Skill/Skill_line/Skillselect_" + i).GetComponent<UIAccountSkillInfo>().SetLearnSkill(true);
        }

    }
}
