/*
 * Fills and closes the result popup shown after a PVP race. A caller passes SetRankData the
 * character types that finished first, second and third. It walks the three row objects named "1",
 * "2" and "3" and fills each with a profile picture, nickname, final lap time and character icon,
 * then calls SetWeaponData twice per row for the two weapon buttons. SetWeaponData takes weapon
 * data either from the two rival snapshots held in DataManager or from the player's own weapon
 * list, then looks the weapon up in the catalogue to draw its name, level, damage, abilities,
 * sprite and stars. OnClose ends the race on the PVP stage manager before hiding and releasing the
 * popup.
 */
using System;
using UnityEngine;

public class UIEHPopupPVPIngameResult : UIEventHandler
{
    /// <summary>
    /// Hands the popup back to the popup manager first and deactivates it afterwards; OnClose
    /// passes the same flags but does these two steps in the opposite order.
    /// </summary>
    private void ClosePopup()
    {
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, false);
        base.gameObject.SetActive(false);
    }

    public override void Close()
    {
    }

    /// <summary>
    /// Button handler: it plays the click sound and calls EndPVP_RaceOver on the PVP stage manager
    /// before the popup goes away, so dismissing the result is tied to ending the race on the stage
    /// manager.
    /// </summary>
    private void OnClose()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        ObjectManagerScript.StageManagerScript_PVP.EndPVP_RaceOver();
        base.gameObject.SetActive(false);
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, false);
    }

    public override void Open()
    {
    }

    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Fills one weapon button (WeaponObj) for one racer. For rivals, WeaponSequenceNum 0 picks the
    /// first stored weapon and any other value picks the second; for the player it is passed to
    /// GetGunInfo as the slot number. The data is first copied into a fresh MYWeaponInfo so the
    /// display code below treats rivals and the player the same way. If PVPCharacterType is none of
    /// the three handled types, the fresh object keeps its constructor values and the catalogue
    /// lookup uses whatever WeaponSN those leave.
    /// </summary>
    private void SetWeaponData(GameObject WeaponObj, int WeaponSequenceNum, StageManager_PVP.PVP_CharacterType PVPCharacterType)
    {
        MyWeaponList.MYWeaponInfo myWeaponInfo = new MyWeaponList.MYWeaponInfo();
        // gunInfo is set only in the player branch, and it is read again later for the player's
        // ability levels.
        MyWeaponList.MYWeaponInfo gunInfo = null;
        if (PVPCharacterType == StageManager_PVP.PVP_CharacterType.LettRival)
        {
            // Left rival snapshot. Rival weapons have no inventory slot, level checksum or
            // experience here, so those fields are set to 0 and only the stored ID, level, two
            // abilities, two ability levels and transcend values are copied.
            MyGameInfo.PVPRivalInfo pVPRivalInfo01 = DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01;
            if (WeaponSequenceNum == 0)
            {
                myWeaponInfo.WeaponSN = (EWeaponName)pVPRivalInfo01.Weapon01;
                myWeaponInfo.WeaponIndex = 0;
                myWeaponInfo.WeaponLv2 = pVPRivalInfo01.Weapon01Lv;
                myWeaponInfo.WeaponLvCheckSum = 0;
                myWeaponInfo.Exp = 0;
                myWeaponInfo.Ability[0] = (EWeaponAbility)pVPRivalInfo01.Weapon01Ability;
                myWeaponInfo.Ability[1] = (EWeaponAbility)pVPRivalInfo01.Weapon01Ability2;
                myWeaponInfo._AbilityLv[0] = pVPRivalInfo01.Weapon01AbilityLv;
                myWeaponInfo._AbilityLv[1] = pVPRivalInfo01.Weapon01AbilityLv2;
                myWeaponInfo.transcendLv = pVPRivalInfo01.Weapon01TrascendLv;
                myWeaponInfo.transcendValue = pVPRivalInfo01.Weapon01TrascendValue;
            }
            else
            {
                myWeaponInfo.WeaponSN = (EWeaponName)pVPRivalInfo01.Weapon02;
                myWeaponInfo.WeaponIndex = 0;
                myWeaponInfo.WeaponLv2 = pVPRivalInfo01.Weapon02Lv;
                myWeaponInfo.WeaponLvCheckSum = 0;
                myWeaponInfo.Exp = 0;
                myWeaponInfo.Ability[0] = (EWeaponAbility)pVPRivalInfo01.Weapon02Ability;
                myWeaponInfo.Ability[1] = (EWeaponAbility)pVPRivalInfo01.Weapon02Ability2;
                myWeaponInfo._AbilityLv[0] = pVPRivalInfo01.Weapon02AbilityLv;
                myWeaponInfo._AbilityLv[1] = pVPRivalInfo01.Weapon02AbilityLv2;
                myWeaponInfo.transcendLv = pVPRivalInfo01.Weapon02TrascendLv;
                myWeaponInfo.transcendValue = pVPRivalInfo01.Weapon02TrascendValue;
            }
        }
        else if (PVPCharacterType == StageManager_PVP.PVP_CharacterType.RightRival)
        {
            // Same copy as the left-rival branch, reading the right rival's snapshot instead.
            MyGameInfo.PVPRivalInfo pVPRivalInfo02 = DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02;
            if (WeaponSequenceNum == 0)
            {
                myWeaponInfo.WeaponSN = (EWeaponName)pVPRivalInfo02.Weapon01;
                myWeaponInfo.WeaponIndex = 0;
                myWeaponInfo.WeaponLv2 = pVPRivalInfo02.Weapon01Lv;
                myWeaponInfo.WeaponLvCheckSum = 0;
                myWeaponInfo.Exp = 0;
                myWeaponInfo.Ability[0] = (EWeaponAbility)pVPRivalInfo02.Weapon01Ability;
                myWeaponInfo.Ability[1] = (EWeaponAbility)pVPRivalInfo02.Weapon01Ability2;
                myWeaponInfo._AbilityLv[0] = pVPRivalInfo02.Weapon01AbilityLv;
                myWeaponInfo._AbilityLv[1] = pVPRivalInfo02.Weapon01AbilityLv2;
                myWeaponInfo.transcendLv = pVPRivalInfo02.Weapon01TrascendLv;
                myWeaponInfo.transcendValue = pVPRivalInfo02.Weapon01TrascendValue;
            }
            else
            {
                myWeaponInfo.WeaponSN = (EWeaponName)pVPRivalInfo02.Weapon02;
                myWeaponInfo.WeaponIndex = 0;
                myWeaponInfo.WeaponLv2 = pVPRivalInfo02.Weapon02Lv;
                myWeaponInfo.WeaponLvCheckSum = 0;
                myWeaponInfo.Exp = 0;
                myWeaponInfo.Ability[0] = (EWeaponAbility)pVPRivalInfo02.Weapon02Ability;
                myWeaponInfo.Ability[1] = (EWeaponAbility)pVPRivalInfo02.Weapon02Ability2;
                myWeaponInfo._AbilityLv[0] = pVPRivalInfo02.Weapon02AbilityLv;
                myWeaponInfo._AbilityLv[1] = pVPRivalInfo02.Weapon02AbilityLv2;
                myWeaponInfo.transcendLv = pVPRivalInfo02.Weapon02TrascendLv;
                myWeaponInfo.transcendValue = pVPRivalInfo02.Weapon02TrascendValue;
            }
        }
        else if (PVPCharacterType == StageManager_PVP.PVP_CharacterType.MyCharacter)
        {
            // The player's weapon comes from the live weapon list, keyed by the currently selected
            // character type and the slot number.
            gunInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), WeaponSequenceNum);
            // No weapon in that slot: the whole button is hidden and all label work is skipped.
            if (gunInfo == null)
            {
                WeaponObj.SetActive(false);
                return;
            }
            // Copied field by field into the local object, so the Grade and Category written below
            // land on this copy.
            myWeaponInfo.WeaponSN = gunInfo.WeaponSN;
            myWeaponInfo.WeaponIndex = gunInfo.WeaponIndex;
            myWeaponInfo.WeaponLv2 = gunInfo.WeaponLv2;
            myWeaponInfo.WeaponLvCheckSum = gunInfo.WeaponLvCheckSum;
            myWeaponInfo.Exp = gunInfo.Exp;
            myWeaponInfo.Ability[0] = gunInfo.Ability[0];
            myWeaponInfo.Ability[1] = gunInfo.Ability[1];
            myWeaponInfo._AbilityLv[0] = gunInfo._AbilityLv[0];
            myWeaponInfo._AbilityLv[1] = gunInfo._AbilityLv[1];
            myWeaponInfo.transcendLv = gunInfo.transcendLv;
            myWeaponInfo.transcendValue = gunInfo.transcendValue;
        }
        if (myWeaponInfo != null)
        {
            // Looks up catalogue data (grade, category, sprite, ID) for the weapon ID; an ID with
            // no catalogue entry leaves the button hidden and nothing else is drawn.
            WeaponList.WeaponInfo weaponInfoByID = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(myWeaponInfo.WeaponSN);
            if (weaponInfoByID == null)
            {
                WeaponObj.SetActive(false);
            }
            if (weaponInfoByID != null)
            {
                // Category must be set here, before the call to GetUIDamage below, which takes it
                // as an argument.
                myWeaponInfo.Grade = weaponInfoByID.Grade;
                myWeaponInfo.Category = weaponInfoByID.Category;
                // These labels are switched on during every call and all four quality labels are
                // switched off, so a button filled earlier ends up showing exactly one quality
                // label.
                WeaponObj.transform.Find("Label_Level").gameObject.SetActive(true);
                WeaponObj.transform.Find("Label_Damage").gameObject.SetActive(true);
                WeaponObj.transform.Find("Label_Ability1").gameObject.SetActive(true);
                WeaponObj.transform.Find("Label_Ability2").gameObject.SetActive(true);
                WeaponObj.transform.Find("Label_WeaponLabel").gameObject.SetActive(true);
                WeaponObj.transform.Find("LabelQuality01").gameObject.SetActive(false);
                WeaponObj.transform.Find("LabelQuality02").gameObject.SetActive(false);
                WeaponObj.transform.Find("LabelQuality03").gameObject.SetActive(false);
                WeaponObj.transform.Find("LabelQuality04").gameObject.SetActive(false);
                // The result is appended to "LabelQuality0", so 3 selects LabelQuality03; only 1
                // to 4 have matching children here, so GetQualityByAbility must return a value in
                // that range.
                int qualityByAbility = DataManager.Instance().m_ServiceInfo.GetQualityByAbility(myWeaponInfo.Ability[0], myWeaponInfo.Ability[1]);
                WeaponObj.transform.Find("LabelQuality0" + qualityByAbility).gameObject.SetActive(true);
                // The weapon name is written under the quality label that was just enabled, so it
                // has to be set after the quality has been chosen.
                WeaponObj.transform.Find("LabelQuality0" + qualityByAbility + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)weaponInfoByID.WeaponID);
                WeaponObj.transform.Find("Label_Level").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + myWeaponInfo.GetWeaponLv();
                // The float from GetUIDamage is rounded to a whole number with ties going away
                // from zero, so 12.5 shows as 13 and 12.4 shows as 12.
                int num = (int)Math.Round((double)ObjectManagerScript.GunListScript.GetUIDamage(myWeaponInfo.WeaponSN, myWeaponInfo.GetWeaponLv(), myWeaponInfo.Category, myWeaponInfo.transcendLv, myWeaponInfo.transcendValue), MidpointRounding.AwayFromZero);
                WeaponObj.transform.Find("Label_Damage").GetComponent<UILabel>().text = num.ToString();
                // Two ability slots map to Label_Ability1 and Label_Ability2; a slot whose ability
                // is None or lower gets an empty label.
                for (int i = 0; i < 2; i++)
                {
                    if (myWeaponInfo.Ability[i] > EWeaponAbility.None)
                    {
                        string weaponAbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(myWeaponInfo.Ability[i]);
                        // The player's level comes from gunInfo.GetAbilityLv, while rivals show
                        // the raw stored _AbilityLv value, because gunInfo is null for them.
                        if (PVPCharacterType == StageManager_PVP.PVP_CharacterType.MyCharacter)
                        {
                            WeaponObj.transform.Find("Label_Ability" + (i + 1)).gameObject.GetComponent<UILabel>().text = weaponAbilityName + " " + LocalizationTable.GetLocalizationText(25019, 0) + " " + gunInfo.GetAbilityLv(i);
                        }
                        else
                        {
                            WeaponObj.transform.Find("Label_Ability" + (i + 1)).gameObject.GetComponent<UILabel>().text = weaponAbilityName + " " + LocalizationTable.GetLocalizationText(25019, 0) + " " + myWeaponInfo._AbilityLv[i];
                        }
                    }
                    else
                    {
                        WeaponObj.transform.Find("Label_Ability" + (i + 1)).gameObject.GetComponent<UILabel>().text = string.Empty;
                    }
                }
                // The sprite is swapped to the catalogue sprite and then resized to that sprite's
                // native pixel size.
                WeaponObj.transform.Find("Sprite (HK 416)").gameObject.SetActive(true);
                WeaponObj.transform.Find("Sprite (HK 416)").GetComponent<UISprite>().spriteName = weaponInfoByID.spriteName;
                WeaponObj.transform.Find("Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
                // All six stars are hidden first, then Grade n shows star01 through starN; for
                // example, Grade 3 shows three stars, and a Grade outside 1 to 6 shows none.
                WeaponObj.transform.Find("Star/star01").gameObject.SetActive(false);
                WeaponObj.transform.Find("Star/star02").gameObject.SetActive(false);
                WeaponObj.transform.Find("Star/star03").gameObject.SetActive(false);
                WeaponObj.transform.Find("Star/star04").gameObject.SetActive(false);
                WeaponObj.transform.Find("Star/star05").gameObject.SetActive(false);
                WeaponObj.transform.Find("Star/star06").gameObject.SetActive(false);
                if (weaponInfoByID.Grade == 1)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                }
                else if (weaponInfoByID.Grade == 2)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star02").gameObject.SetActive(true);
                }
                else if (weaponInfoByID.Grade == 3)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star02").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star03").gameObject.SetActive(true);
                }
                else if (weaponInfoByID.Grade == 4)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star02").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star03").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star04").gameObject.SetActive(true);
                }
                else if (weaponInfoByID.Grade == 5)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star02").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star03").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star04").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star05").gameObject.SetActive(true);
                }
                else if (weaponInfoByID.Grade == 6)
                {
                    WeaponObj.transform.Find("Star/star01").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star02").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star03").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star04").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star05").gameObject.SetActive(true);
                    WeaponObj.transform.Find("Star/star06").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Fills the three result rows. The three arguments are the character types that placed first,
    /// second and third, and loop index i is matched against the argument for that place.
    /// </summary>
    public void SetRankData(StageManager_PVP.PVP_CharacterType Rank_1_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_2_PVP_CharacterType, StageManager_PVP.PVP_CharacterType Rank_3_PVP_CharacterType)
    {
        // The loop picks child "1", "2" or "3" by index, so all three rows must sit directly under
        // this object's transform.
        GameObject rankRow = null;
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                rankRow = base.transform.FindChild("1").gameObject;
            }
            else if (i == 1)
            {
                rankRow = base.transform.FindChild("2").gameObject;
            }
            else if (i == 2)
            {
                rankRow = base.transform.FindChild("3").gameObject;
            }
            // All five character icons are hidden before one is chosen, so each row shows at most
            // one icon even if it was filled before.
            rankRow.transform.FindChild("Image01/Use Character/Dohee").gameObject.SetActive(false);
            rankRow.transform.FindChild("Image01/Use Character/johnny").gameObject.SetActive(false);
            rankRow.transform.FindChild("Image01/Use Character/kali").gameObject.SetActive(false);
            rankRow.transform.FindChild("Image01/Use Character/raymond").gameObject.SetActive(false);
            rankRow.transform.FindChild("Image01/Use Character/shadow").gameObject.SetActive(false);
            // At most one branch runs per row, chosen by which type holds this place; a place
            // holding any other type leaves the row's picture and labels as they were and shows no
            // icon.
            if ((i == 0 && Rank_1_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.MyCharacter) || (i == 1 && Rank_2_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.MyCharacter) || (i == 2 && Rank_3_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.MyCharacter))
            {
                // The player's row uses the local profile image and nickname. Its lap time
                // index is 0, while the left rival uses 1 and the right rival uses 2.
                ObjectManagerScript.ImageManagerScript.GetMyImage(rankRow.transform.FindChild("Image01/KAKAO/Picture").gameObject, 200, 51, 51);
                rankRow.transform.FindChild("Image01/Label_Record/ID").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetUserNickName();
                rankRow.transform.FindChild("Image01/Label_Record/Record").GetComponent<UILabel>().text = ObjectManagerScript.StageManagerScript_PVP.GetFinalLapTimeStr(0);
                // The icon follows the character type on the live player object, tested with
                // separate ifs; a type that matches none of the five shows no icon.
                if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Dohee)
                {
                    rankRow.transform.FindChild("Image01/Use Character/Dohee").gameObject.SetActive(true);
                }
                if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.PsychoJohnny)
                {
                    rankRow.transform.FindChild("Image01/Use Character/johnny").gameObject.SetActive(true);
                }
                if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Kali)
                {
                    rankRow.transform.FindChild("Image01/Use Character/kali").gameObject.SetActive(true);
                }
                if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Raymond)
                {
                    rankRow.transform.FindChild("Image01/Use Character/raymond").gameObject.SetActive(true);
                }
                if (ObjectManagerScript.PlayerScript.m_PlayerCharacterType == AnimName.EPCCharacterType.Shadow)
                {
                    rankRow.transform.FindChild("Image01/Use Character/shadow").gameObject.SetActive(true);
                }
                // Button1 and Button2 show the player's slot 0 and slot 1 weapons.
                this.SetWeaponData(rankRow.transform.FindChild("Button1").gameObject, 0, StageManager_PVP.PVP_CharacterType.MyCharacter);
                this.SetWeaponData(rankRow.transform.FindChild("Button2").gameObject, 1, StageManager_PVP.PVP_CharacterType.MyCharacter);
            }
            else if ((i == 0 && Rank_1_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.LettRival) || (i == 1 && Rank_2_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.LettRival) || (i == 2 && Rank_3_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.LettRival))
            {
                // A rival's own picture is fetched only when its Agree flag is 1 and a URL is
                // stored; otherwise the default picture fills the same Picture object.
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.Agree == 1 && DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL != string.Empty)
                {
                    // Pre_GetProfileImage receives the rival's UserID and URL, with the row's
                    // Picture object as the target.
                    GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.URL, rankRow.transform.FindChild("Image01/KAKAO/Picture").gameObject, true, 200, 51, 51);
                }
                else
                {
                    GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(rankRow.transform.FindChild("Image01/KAKAO/Picture").gameObject, 200, 51, 51);
                }
                // Nickname comes from the left rival snapshot, and the lap time comes from lap
                // time index 1.
                rankRow.transform.FindChild("Image01/Label_Record/ID").GetComponent<UILabel>().text = DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.NickName;
                rankRow.transform.FindChild("Image01/Label_Record/Record").GetComponent<UILabel>().text = ObjectManagerScript.StageManagerScript_PVP.GetFinalLapTimeStr(1);
                // Stored rival character types are shifted by one before matching, so stored 0
                // shows raymond, 1 kali, 2 johnny, 3 Dohee and 4 shadow; any other stored value
                // shows no icon.
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 4)
                {
                    rankRow.transform.FindChild("Image01/Use Character/Dohee").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 3)
                {
                    rankRow.transform.FindChild("Image01/Use Character/johnny").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 2)
                {
                    rankRow.transform.FindChild("Image01/Use Character/kali").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 1)
                {
                    rankRow.transform.FindChild("Image01/Use Character/raymond").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo01.CharacterType + 1 == 5)
                {
                    rankRow.transform.FindChild("Image01/Use Character/shadow").gameObject.SetActive(true);
                }
                // The weapon buttons read the same left rival snapshot as the labels above.
                this.SetWeaponData(rankRow.transform.FindChild("Button1").gameObject, 0, StageManager_PVP.PVP_CharacterType.LettRival);
                this.SetWeaponData(rankRow.transform.FindChild("Button2").gameObject, 1, StageManager_PVP.PVP_CharacterType.LettRival);
            }
            else if ((i == 0 && Rank_1_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.RightRival) || (i == 1 && Rank_2_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.RightRival) || (i == 2 && Rank_3_PVP_CharacterType == StageManager_PVP.PVP_CharacterType.RightRival))
            {
                // Right-rival row: the same steps as the left rival, reading the second rival
                // snapshot and lap time index 2.
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.Agree == 1 && DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL != string.Empty)
                {
                    GameObject.Find("ImageManager").GetComponent<ImageManager>().Pre_GetProfileImage(DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.UserID, DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.URL, rankRow.transform.FindChild("Image01/KAKAO/Picture").gameObject, true, 200, 51, 51);
                }
                else
                {
                    GameObject.Find("ImageManager").GetComponent<ImageManager>().GetDefaultImage(rankRow.transform.FindChild("Image01/KAKAO/Picture").gameObject, 200, 51, 51);
                }
                rankRow.transform.FindChild("Image01/Label_Record/ID").GetComponent<UILabel>().text = DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.NickName;
                rankRow.transform.FindChild("Image01/Label_Record/Record").GetComponent<UILabel>().text = ObjectManagerScript.StageManagerScript_PVP.GetFinalLapTimeStr(2);
                // Same stored-number-plus-one icon mapping as the left rival.
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 4)
                {
                    rankRow.transform.FindChild("Image01/Use Character/Dohee").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 3)
                {
                    rankRow.transform.FindChild("Image01/Use Character/johnny").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 2)
                {
                    rankRow.transform.FindChild("Image01/Use Character/kali").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 1)
                {
                    rankRow.transform.FindChild("Image01/Use Character/raymond").gameObject.SetActive(true);
                }
                if (DataManager.Instance().m_MyGameInfo.m_PVPRivalInfo02.CharacterType + 1 == 5)
                {
                    rankRow.transform.FindChild("Image01/Use Character/shadow").gameObject.SetActive(true);
                }
                this.SetWeaponData(rankRow.transform.FindChild("Button1").gameObject, 0, StageManager_PVP.PVP_CharacterType.RightRival);
                this.SetWeaponData(rankRow.transform.FindChild("Button2").gameObject, 1, StageManager_PVP.PVP_CharacterType.RightRival);
            }
        }
    }
}
