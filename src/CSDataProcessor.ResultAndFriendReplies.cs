/*
 * Decodes server replies for survival and mission results, character weapon and equipment choices,
 * friend points, record lists and the friend lists, and copies the values into the DataManager
 * stores and the UI panels reached through ObjectManagerScript. Nearly every handler reads a
 * result code first, and only the value 1 leads on to reading the rest. Each later field is taken
 * with packet.Read in a fixed order, and most are parsed with int.Parse, so reading one field too
 * few or too many shifts every field after it. The code reaches data both through
 * DataManager.Instance() and through the Game2 component on the "Game" object. In several handlers
 * a store is only written after its earlier contents have been read back, so the order of those
 * calls matters.
 */
using System.Globalization;
using UnityEngine;

public partial class CSDataProcessor : BaseObject
{
    /// <summary>
    /// Handles the survival result reply. A success carries these fields in this order: the rule
    /// SN, a start round, per-round records, the clear stats, reward items, the remaining continue
    /// and bat counts, the hearts, and the highest unlocked round. Any code other than 1 reads
    /// nothing further.
    /// </summary>
    void Process_UpdateSurvivalResult(RecvPacket packet)
    {
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int RewardRuleSN = int.Parse(packet.Read());
            int StartRound = int.Parse(packet.Read()); 
            int nCount = int.Parse(packet.Read());
            
            // Record i belongs to round StartRound + i, so a start round of 3 with nCount 2
            // updates rounds 3 and 4. When nCount is 0 the loop reads no fields.
            for(int i=0;i<nCount;i++)
            {
                int RecordValue = int.Parse(packet.Read());
                DataManager.Instance().m_MySurvivalRecord.UpdateRoundRecord(StartRound +i, RecordValue);
            }
            int nClearCode = int.Parse(packet.Read());
            int nSurvivalCount = int.Parse(packet.Read());
            int nDeathCount = int.Parse(packet.Read());
            int nDistance = int.Parse(packet.Read());
            int nPoint = int.Parse(packet.Read());
            int ExtraPoint = int.Parse(packet.Read());
            // A single parser collects every reward entry, and each Process_ItemInfo call takes
            // that entry's fields from the packet. SetGameReward is only called when at least one
            // item arrived.
            ItemDataParsor item = new ItemDataParsor();
            int ItemCount = int.Parse(packet.Read());
            if (ItemCount > 0)
            {
                for (int i = 0; i < ItemCount; ++i)
                {
                    item.Process_ItemInfo(packet, true);
                }
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetGameReward(item);
            }
            int nRemainContinuousCount = int.Parse(packet.Read());
            int nRemainBat = int.Parse(packet.Read());

            // A count of -1 or lower leaves that inventory amount as it is. A count of 0 sets the
            // amount to zero.
            if (nRemainContinuousCount > -1)
                DataManager.Instance().m_MyItemInentory.SetItemAmount(CommonDefine.InGameItem_Continue_Code, nRemainContinuousCount);
            if (nRemainBat > -1)
                DataManager.Instance().m_MyItemInentory.SetItemAmount(CommonDefine.InGameItem_Bat_Code, nRemainBat);

            // The heart value sits between the inventory counts and the later fields, so it has to
            // be read here, even though it is only used in the SetSurvivalGameResult call below.
            int Heart = int.Parse(packet.Read()); // 하트
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGamePoint(nPoint);

            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetSurvivalGameResult(RewardRuleSN, nClearCode, nSurvivalCount, nDeathCount, nDistance, ExtraPoint, Heart);

            // The distance is read back from the result manager, so this line has to stay after
            // SetSurvivalGameResult. The round total fills the digits from 100000 upward: start
            // round 3, nCount 2 and distance 1234 give 5 * 100000 + 1234 = 501234. A distance
            // below 100000 keeps the two parts apart.
            int nScore = (StartRound + nCount) * 100000 + DataManager.Instance().m_MyGameResultManager.GetDistacne();

            DataManager.Instance().m_MySurvivalRecord.UpdateRecord(RewardRuleSN, nScore);

            // With no game friends there is no ranking to wait for, so the division is marked
            // complete at once and the champion record list is requested directly.
            if (DataManager.Instance().m_GameFriendList.GetGameFriendCount() == 0)
            {
                DataManager.Instance().m_MySurvivalRecord.SetDivisionComplete(true);
                RequestSurvivalChampRecordList();
            }

            DataManager.Instance().m_MyQuestList.RefreshEventQuestInfo();

            // This is the last field of the reply. A value of 0 or less leaves both the result's
            // unlock round and the stored maximum unlock round unchanged.
            int MaxUnlock = int.Parse(packet.Read());   // 언락된 안전지대.
            if (MaxUnlock > 0)
            {
                DataManager.Instance().m_MyGameResultManager.SetSurvivalRoundUnlock(MaxUnlock);
                DataManager.Instance().m_MySurvivalRecord.SetMaxUnlockRound(MaxUnlock);
            }
        }
        else
        {
            // On failure the error code is shown in a popup and the result manager is told of the
            // error, so the result screen does not wait for data that will never come.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(nResult);
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetResultError();
        }
    }

    void Process_CharacterUpgradeLevel(RecvPacket packet)
    {
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nCharType = int.Parse(packet.Read());
            int nLv = int.Parse(packet.Read());
            int nExp = int.Parse(packet.Read());
            int nMoney = int.Parse(packet.Read());            
        }
    }

    /// <summary>
    /// On success the rest of the packet is passed to Process_MissionRecord, which reads the
    /// remaining fields.
    /// </summary>
    void Process_MissionInfo(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Process_MissionRecord(packet);
        }
    }

    void Process_StartMissionCheck(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
        }
    }

    /// <summary>
    /// Handles the mission result reply. After the result code it reads thirteen fixed stats, then
    /// in order: game rewards, the continue count, the clear code, clear rewards, character exp and
    /// level, an optional gold entry, the weapon list, the equipment list and the account exp. It
    /// finishes with quest, alarm and tutorial updates. Every block has to be read in this order,
    /// even blocks whose values are not used.
    /// </summary>
    void Process_UpdateMissionResult(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nMissionIndex   = int.Parse(packet.Read());     // 임무 인덱스
            int nSuccess        = int.Parse(packet.Read());     // 임무 성공유무
            int nSurvivalCount  = int.Parse(packet.Read());     // 생존 횟수
            int nRecordRound    = int.Parse(packet.Read());
            int nRecordDistance = int.Parse(packet.Read());
            int nRepeatClearCount = int.Parse(packet.Read());   // 반복 클리어 횟수
            int nDeathCount     = int.Parse(packet.Read());
            int nPoint          = int.Parse(packet.Read());
            int nHp             = int.Parse(packet.Read());     // HP
            int nDistance       = int.Parse(packet.Read());     // 거리
            int nGamePoint      = int.Parse(packet.Read());     // 게임 포인트
            int nFriendPoint    = int.Parse(packet.Read());     // 친밀도
            int nHeartBoxCount  = int.Parse(packet.Read());     // 하트 보관함

            // The last played index and the repeat clear count are stored before any score work,
            // so later lookups by nMissionIndex find them in place.
            DataManager.Instance().m_MyMissionInfo.SetLastPlayMissionDetailIndex(nMissionIndex);
            DataManager.Instance().m_MyMissionInfo.UpdateRepeatClearMissionInfo(nMissionIndex, nRepeatClearCount);
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(nHeartBoxCount);


            // bNewRecord ends up true exactly when nSuccess is 1. The stored mission score is only
            // updated in that case.
            bool bNewRecord = false; // 신기록
            if (nSuccess == 1) // 성공
            {
                bNewRecord = true;
            }

            // Packed the same way as the survival score: round 7 with distance 2500 gives 702500.
            int nScore = nRecordRound * 100000 + nRecordDistance;
            // This lookup runs before UpdateMissionScore, so a null result means no score was
            // stored before this play. In that case mission number 1 of acts 1 to 4 or 101 asks
            // the server for the mission record list.
            MyMissionInfo.StageScoreInfo Prev_StageInfo = DataManager.Instance().m_MyMissionInfo.GetStageScoreInfo(nMissionIndex);
            if (Prev_StageInfo == null)
            {

                if(ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex)==1 || 
                    ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex)==2 || 
                    ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex)==3 || 
                    ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex)==4 || 
                    ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex)==101)
                {
                    if(ObjectManagerScript.GetMissionDetailIndexToMissionNum(nMissionIndex)==1)
                    {
                        RequestMissionRecord();
                    }
                }
            }

            // The game reward items come first. The mission clear rewards further down use their
            // own parser and are stored separately through SetMissionClearReward.
            int RewardCount = int.Parse(packet.Read());     // 보상 갯수
            if (RewardCount > 0)
            {
                ItemDataParsor item = new ItemDataParsor();
                for (int i = 0; i < RewardCount; ++i)
                {
                    item.Process_ItemInfo(packet, true);
                }
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetGameReward(item);
            }
            // A value above -1 overwrites the inventory amount kept under
            // CommonDefine.InGameItem_Bat_Code. A value of -1 or lower leaves it as it is.
            int nContinueCnt = int.Parse(packet.Read());    // 이어하기 아이템
            if (nContinueCnt > -1)
                DataManager.Instance().m_MyItemInentory.SetItemAmount(CommonDefine.InGameItem_Bat_Code, nContinueCnt);

            int nClearCode = int.Parse(packet.Read());      // 클리어 타입
            int MissionClearRewardCount = int.Parse(packet.Read());
            if (MissionClearRewardCount > 0)
            {
                ItemDataParsor item = new ItemDataParsor();
                for (int i = 0; i < MissionClearRewardCount; ++i)
                {
                    item.Process_ItemInfo(packet, true);
                }
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetMissionClearReward(item);
            }
            // The game point is set to the absolute value from the server, while the friend point
            // value is added to the current total.
            DataManager.Instance().m_MyUserInfo.SetGamePoint(nGamePoint);
            DataManager.Instance().m_MyUserInfo.AddFriendPoint(nFriendPoint);

            if (true == bNewRecord)
            {
                DataManager.Instance().m_MyMissionInfo.UpdateMissionScore(nMissionIndex, nSurvivalCount, nScore, bNewRecord);
            }

            // Only in mission mode is the mission index saved to local data and written out. The
            // world map is then pointed at that mission's act and at world 1.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
            {
                DataManager.Instance().m_MyLocalData.m_Data.LastPlayMissionIndex = nMissionIndex;
                DataManager.Instance().m_MyLocalData.Write();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetActNum(ObjectManagerScript.GetMissionDetailIndexToActNum(nMissionIndex));
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().SetWorldNum(1);
            }

            // Bat and xp are always passed to the game result as zero.
            int bat = 0;
            int xp = 0;
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetMissionGameResult(bNewRecord, nSurvivalCount, nRecordRound, nDeathCount, nPoint, nHp, nDistance, nFriendPoint, nClearCode, bat, xp); 
            DataManager.Instance().m_MyQuestList.UpdateMissionClearInfo();
            // These four fields are always read, even when newLv is not positive and the level
            // block below is skipped.
            int exp = int.Parse(packet.Read());

            int newLv = int.Parse(packet.Read());       // 캐릭터 -1 아니면 -레벨
            int MyMoney = int.Parse(packet.Read());
            int newSaveExp = int.Parse(packet.Read());

            // check level up
            if (newLv > 0)
            {
                // check level up
                bool bLevelUp = false;
                // This comparison has to run before UpdateLvExp overwrites the level. A current
                // level of 4 with newLv 5 counts as a level up. A newLv of 1 never does, and
                // neither does an unchanged level.
                if (DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().Lv2.MyVar != newLv && newLv > 1)
                    bLevelUp = true;

                DataManager.Instance().m_MyCharacterList.UpdateLvExp(newLv, newSaveExp);

                // 게임결과
                DataManager.Instance().m_MyGameResultManager.SetCharacterInfo(bLevelUp, MyMoney, exp, newLv);
            }
            DataManager.Instance().m_MyQuestList.UpdateCharacterLvQuest();
            // When Count is above zero, exactly one type and gold value pair is read. The value is
            // parsed with the invariant culture, so it always uses '.' as the decimal separator
            // whatever the device locale is.
            int Count = int.Parse(packet.Read());
            if (Count > 0)
            {
                int nType = int.Parse(packet.Read());
                double goldVal = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
                DataManager.Instance().m_MyMissionInfo.AddCollectGoldInfo(nType, goldVal);
                ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetGoldPush();
            }
            // Slot 0 holds the current character's WeaponIndex1 and slot 1 holds WeaponIndex2. A
            // slot that gets no matching entry stays zero.
            int[] nWeaponIndex = new int[2] { 0, 0 };
            int[] nWeaponLv = new int[2] { 0, 0 };
            int[] WeaponExp = new int[2] { 0, 0 };
            int[] nSaveExp = new int[2] { 0, 0 };

            for ( int i=0; i<2; ++i)
            {
                nWeaponIndex[i] = 0;
                nWeaponLv[i]   = 0;
                WeaponExp[i]   = 0;
                nSaveExp[i]  = 0;
            }

            int WeaponListCount = int.Parse(packet.Read());
            // Each entry is four fields. Every entry updates the weapon list, but only weapons
            // equipped by the current character fill a slot. If both slot indexes are equal, slot
            // 0 wins.
            for (int i = 0; i < WeaponListCount; ++i)
            {
                int nWpIndex        = int.Parse(packet.Read()); // 무기인덱스
                int nLv             = int.Parse(packet.Read()); // 레벨
                int AddWeaponExp    = int.Parse(packet.Read()); // 획득 경험치
                int nNewWeaponSaveExp = int.Parse(packet.Read()); // 경험치
                MyCharacterList.CharacterInfo MyCharInfo = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
                if (nWpIndex == MyCharInfo.WeaponIndex1)
                {
                    nWeaponIndex[0] = nWpIndex;
                    nWeaponLv[0] = nLv;
                    WeaponExp[0] = AddWeaponExp;
                    nSaveExp[0] = nNewWeaponSaveExp;
                }
                else if (nWpIndex == MyCharInfo.WeaponIndex2)
                {
                    nWeaponIndex[1] = nWpIndex;
                    nWeaponLv[1] = nLv;
                    WeaponExp[1] = AddWeaponExp;
                    nSaveExp[1] = nNewWeaponSaveExp;
                }

                DataManager.Instance().m_MyWeaponList.UpdateWeaponLv(nWpIndex, nLv, AddWeaponExp, nNewWeaponSaveExp);
            }
            // Only the gained exp per slot goes to the weapon list. The index, level and saved exp
            // arrays are filled but not passed on here.
            DataManager.Instance().m_MyWeaponList.SetResultWeaponAddExp(WeaponExp);

            // These arrays are indexed by the item's Category rather than by arrival order, so
            // Category has to be 0, 1 or 2.
            int[] nEquipIndex = new int[3];
            int[] nEquipLv = new int[3];
            int[] EquipExp = new int[3];
            int[] nEquipSaveExp = new int[3];
            for (int i = 0; i < 3; ++i)
            {
                nEquipIndex[i] = 0;
                nEquipLv[i] = 0;
                EquipExp[i] = 0;
                nEquipSaveExp[i] = 0;
            }

            int EquipListCount = int.Parse(packet.Read());
            // Each entry is seven fields, three of them rebirth values. All of them must be read
            // even though only the level, exp and rebirth values are stored.
            for (int i = 0; i < EquipListCount; ++i)
            {
                int nEqIndex    = int.Parse(packet.Read());
                int nEqLv       = int.Parse(packet.Read());
                int AddEquipExp = int.Parse(packet.Read());
                int nNewEquipSaveExp = int.Parse(packet.Read());
                int RebirthResetLvFlag = int.Parse(packet.Read());
                int RebirthResetLv     = int.Parse(packet.Read());
                int RebirthValue       = int.Parse(packet.Read());

                MyEquipmentList.MYEquipmentInfo pItem = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(nEqIndex);

                int nCategory = pItem.Category;
                nEquipIndex[nCategory] = nEqIndex;
                nEquipLv[nCategory] = nEqLv;
                EquipExp[nCategory] = AddEquipExp;
                nEquipSaveExp[nCategory] = nNewEquipSaveExp;

                DataManager.Instance().m_MyEquipmentList.SetMyEquipmentLv(nEqIndex, nEqLv, nNewEquipSaveExp, RebirthResetLvFlag, RebirthResetLv, RebirthValue);
            }
            DataManager.Instance().m_MyEquipmentList.SetResultEquipAddExp(EquipExp);

            int nUserNewExp = int.Parse(packet.Read());
            int nUserNewSaveExp = int.Parse(packet.Read());

            // The account level is read before and after the exp update. The menu alarm only shows
            // when the level actually went up.
            int nLastAccountLV = DataManager.Instance().m_MyUserInfo.GetAccountLV();
            DataManager.Instance().m_MyUserInfo.UpdateAccountEXP(nUserNewExp, nUserNewSaveExp);
            int nCurrentAccountLV = DataManager.Instance().m_MyUserInfo.GetAccountLV();

            if (nLastAccountLV < nCurrentAccountLV)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetAccountNewAlarm();
            }
            // The mission alarm is set on every successful reply, whether or not there is a new
            // record.
            DataManager.Instance().m_MyMissionInfo.SetNewAlarm(true);

            // During the tutorial, a player who has not yet received a heart gets the heart
            // tutorial request. Otherwise the tutorial moves on to its next step.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            {
                if (!GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.m_GetHeart)
                    Instance().RequestHeartTutorial();
                else
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.Next();
            }
        }
        else
        {
            // Besides the error popup and the result error, a running tutorial is ended so it does
            // not wait on a result that failed.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyGameResultManager.SetResultError();
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().EndTutorial();
            }
        }
    }

    /// <summary>
    /// On success the remaining fields are passed to Process_SurvivalRecord.
    /// </summary>
    void Process_SurvivalRecordList(RecvPacket packet)
    {
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            Process_SurvivalRecord(packet);
        }
    }

    /// <summary>
    /// The character list and the equipment list both get the new and the previous equipment for
    /// the category, so that each side can update its link. The middle info, the equipment list and
    /// the character profile are then refreshed before the wait popup closes.
    /// </summary>
    void Process_EquipmentSelect(RecvPacket packet)
    {
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nCharType = int.Parse(packet.Read());
            int nEquipCategory = int.Parse(packet.Read());
            int nNewEquip = int.Parse(packet.Read());
            int nLastEquip = int.Parse(packet.Read());

            DataManager.Instance().m_MyCharacterList.SetCharacterEquip(nCharType, nEquipCategory, nNewEquip, nLastEquip);
            DataManager.Instance().m_MyEquipmentList.SetCharacterEquipInfo(nCharType, nEquipCategory, nNewEquip, nLastEquip);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetEquipMiddleInfo();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshList();
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(nCharType);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
        }
        else
        {
        }
    }

    /// <summary>
    /// Both weapon slots, 0 and 1, are redrawn in the middle info, because the change may touch
    /// either slot.
    /// </summary>
    void Process_WeaponSelect(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nCharType = int.Parse(packet.Read());
            int nWeaponIndex = int.Parse(packet.Read());
            int nWeaponKind = int.Parse(packet.Read());

            DataManager.Instance().m_MyCharacterList.SetCharacterWeapon(nCharType, nWeaponIndex, nWeaponKind);
            DataManager.Instance().m_MyWeaponList.SetWeaponInfo(nCharType, nWeaponIndex, nWeaponKind);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetWeaponMiddleInfo(nCharType, 0);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().SetWeaponMiddleInfo(nCharType, 1);

            // The gun info popup and the character profile are only refreshed when that popup
            // exists and is active.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo.activeSelf)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().RefreshEquipState();
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().RefreshCenterProfile(nCharType);

            }
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
        }
    }

    /// <summary>
    /// nAddPoint is the amount gained and is only passed to the panels' AddFriendPoint calls.
    /// nNewPoint is the new total, and it is what gets stored.
    /// </summary>
    void Process_UpdateFriendPoint(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nAddPoint = int.Parse(packet.Read());
            int nNewPoint = int.Parse(packet.Read());
            DataManager.Instance().m_MyUserInfo.SetFriendPoint(nNewPoint);

            // Each panel is only updated when it exists and is active in the hierarchy, so hidden
            // screens are left untouched.
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeInHierarchy)
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(nAddPoint);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeInHierarchy)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().AddFriendPoint(nAddPoint);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WaitLoading != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WaitLoading.activeSelf)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);

            // Only one result popup is closed per reply, the new-rank popup before the new-record
            // one, and then the game result popup moves on when it is up.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRank != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRank.activeSelf == true)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.ClosePopup(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRank, true, false);
            }
            else if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRecord != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRecord.activeSelf == true)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.ClosePopup(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_ResultNewRecord, true, false);
            }
            // CheckNext runs after any result popup has been closed, so the game result screen can
            // go on to its next step.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.activeInHierarchy)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
        }
    }

    /// <summary>
    /// This reply has no result code. Its only field is the new game point total.
    /// </summary>
    void Process_UpdateGamePoint(RecvPacket packet)
    {
        int nGamePoint = int.Parse(packet.Read());
        GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGamePoint(nGamePoint);
    }

    /// <summary>
    /// This reply has no result code either. The list is reset before the entries are read, and End
    /// is called afterwards even when nCount is 0, which leaves an empty list.
    /// </summary>
    void Process_RecordList(RecvPacket packet)
    {
        int nCount = int.Parse(packet.Read());
        GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_RecordList.Reset();
        
        for( int i=0;i<nCount;i++)
        {
            // Each record is seven fields, and the nickname is the only one kept as a string.
            int nUserSN = int.Parse(packet.Read());
            string strNick = packet.Read();      
            int nMissionSN = int.Parse(packet.Read());
            int nSurvivalCount = int.Parse(packet.Read());
            int nPoint = int.Parse(packet.Read());
            int nDistance = int.Parse(packet.Read());
            int nTimestamp = int.Parse(packet.Read());
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_RecordList.AddRecord(nUserSN, strNick, nMissionSN, nSurvivalCount, nPoint, nDistance, nTimestamp);  
        }

        GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_RecordList.End();
    }

    /// <summary>
    /// On success the remaining fields are passed to Process_FriendGunUseInfo.
    /// </summary>
    void Process_FriendGunUseList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Process_FriendGunUseInfo(packet);
        }
    }

    /// <summary>
    /// On success the remaining fields are passed to Process_HunterUseInfo.
    /// </summary>
    void Process_HunterUserList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            Process_HunterUseInfo(packet);
        }
    }

    /// <summary>
    /// DeleteWeapon is given the first field as read. The money field is an absolute total, and it
    /// goes both to the user info and to the main screen.
    /// </summary>
    void Process_WeaponSell(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nCharType = int.Parse(packet.Read());
            int nMoney = int.Parse(packet.Read());
            DataManager.Instance().m_MyWeaponList.DeleteWeapon(nCharType);
            DataManager.Instance().m_MyUserInfo.SetGamePoint(nMoney);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(nMoney);

        }
    }

    /// <summary>
    /// The water count is stored as game cash. The main screen is only updated when its handler
    /// exists.
    /// </summary>
    void Process_WaterInfo(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nWaterNum = int.Parse(packet.Read());
            DataManager.Instance().m_MyUserInfo.SetGameCash(nWaterNum);
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(nWaterNum);
            }
        }
    }

    /// <summary>
    /// The champion friend list comes in two sections. The first adds base entries made of user SN,
    /// weekly record and grade. The second fills in details for users matched by SN through
    /// UpdateGameFriend. The list is reset first, and End and RecvChampFriendList run after both
    /// sections.
    /// </summary>
    void Process_SurvivalChampFriendList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            DataManager.Instance().m_GameFriendList.Init();

            int nCount = int.Parse(packet.Read());
            for (int i = 0; i < nCount; ++i)
            {
                GameFriendList.GameFriendInfo Temp = new GameFriendList.GameFriendInfo();
                Temp.UserSN = int.Parse(packet.Read());
                Temp.WeekRecord = int.Parse(packet.Read());
                Temp.Grade = int.Parse(packet.Read());
                DataManager.Instance().m_GameFriendList.AddGameFriend(Temp);
            }

            nCount = int.Parse(packet.Read());
            for (int i = 0; i < nCount; ++i)
            {
                GameFriendList.GameFriendSubInfo Temp = new GameFriendList.GameFriendSubInfo();

                int nUserSN = int.Parse(packet.Read());

                Temp.UserID       = packet.Read();
                Temp.UserNick       = packet.Read();
                Temp.ProfileURL     = packet.Read();

                int nCharType = int.Parse(packet.Read());
                // The character field packs type and level: 12045 gives type 12 and level 45.
                Temp.CharacterType = nCharType / 1000;
                Temp.CharacterLv    = nCharType % 1000;

                Temp.WeaponSN = int.Parse(packet.Read());
                Temp.WeaponLv = int.Parse(packet.Read());

                int nAbility = int.Parse(packet.Read());
                // Only the low five digits are kept, then split into ability and level: 1234567
                // becomes 34567, which gives ability 34 and level 567. The same decoding is
                // applied to all three abilities.
                nAbility = nAbility % 100000;
                Temp.WeaponAbility = nAbility / 1000;
                Temp.WeaponAbilityLv = nAbility % 1000;

                int nAbility2 = int.Parse(packet.Read());
                nAbility2 = nAbility2 % 100000;
                Temp.WeaponAbility2 = nAbility2 / 1000;
                Temp.WeaponAbilityLv2 = nAbility2 % 1000;

                int nAbility3 = int.Parse(packet.Read());
                nAbility3 = nAbility3 % 100000;
                Temp.WeaponAbility3 = nAbility3 / 1000;
                Temp.WeaponAbilityLv3 = nAbility3 % 1000;

                int nTranscendInfo = int.Parse(packet.Read());

                Temp.WeaponTranscendInfo = nTranscendInfo;

                Temp.Agree = int.Parse(packet.Read());
                DataManager.Instance().m_GameFriendList.UpdateGameFriend(nUserSN, Temp);
            }

            DataManager.Instance().m_GameFriendList.End();
            DataManager.Instance().RecvChampFriendList();
        }
        else
        {
            // A failed reply still resets and closes the list and calls RecvChampFriendList, so
            // anything waiting on it goes ahead with an empty list.
            DataManager.Instance().m_GameFriendList.Init();
            DataManager.Instance().m_GameFriendList.End();
            DataManager.Instance().RecvChampFriendList();

        }
    }

    void Process_GameSurvivalAddMyInfo(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
        }        
    }

    /// <summary>
    /// Only info type 3 carries a weekly score field. For any other type nothing more is read.
    /// </summary>
    void Process_GameSurvivalUpdateMyInfo(RecvPacket packet)
    {
        int nResult = int.Parse(packet.Read());
        if (nResult == 1)
        {
            int nInfotype = int.Parse(packet.Read());
            if(nInfotype==3)
            {
                int nWeeklyScore = int.Parse(packet.Read());
                DataManager.Instance().m_GameFriendList.UpdateMyInfoOpen(nWeeklyScore);
            }
        }
        else
        {

        }
    }


    void Process_SaveHunterUser(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
        }
    }

    void Process_UseSupportUser(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int reduceItem = int.Parse(packet.Read());
        }
        else
        {

        }
    }

    void Process_UpgradeWeaponLevel(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nCharType = int.Parse(packet.Read());
            int nWpIndex = int.Parse(packet.Read());
            int nWpLv = int.Parse(packet.Read());
            int nItemCnt = int.Parse(packet.Read());
            for (int i = 0; i < nItemCnt; i++)
            {
                int nItemSN = int.Parse(packet.Read());
            }
        }
        else if (Result == -1)
        {
        }
    }

    void Process_OtherUserInfo(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nSn = int.Parse(packet.Read());
            int nId = int.Parse(packet.Read());
            int nCharType = int.Parse(packet.Read());
            int nWeaponSN = int.Parse(packet.Read());
            int nWeaponLevel = int.Parse(packet.Read());
            int nEquipSN = int.Parse(packet.Read());
            int nEquipLevel = int.Parse(packet.Read());
            int nAccountLv = int.Parse(packet.Read());
        }
        else
        {

        }
    }

    /// <summary>
    /// The candidate list is reset only on success, so a failed reply keeps the earlier candidates.
    /// </summary>
    void Process_FriendCandidateList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            DataManager.Instance().m_GameFriendList.InitFriendCandidate();
            int nCnt = int.Parse(packet.Read());
            for (int i = 0; i < nCnt; ++i)
            {
                int nUserID = int.Parse(packet.Read());
                string strUserNick = packet.Read();
                DataManager.Instance().m_GameFriendList.AddFriendCandidate(nUserID, strUserNick);
            }
        }
    }

    /// <summary>
    /// As with the candidate list, the received requests are only cleared on success.
    /// </summary>
    void Process_RecvFriendList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            DataManager.Instance().m_GameFriendList.InitRecvFriend();
            int nCnt = int.Parse(packet.Read());
            for (int i = 0; i < nCnt; ++i)
            {
                int nUserID = int.Parse(packet.Read());
                string strUserNick = packet.Read();
                DataManager.Instance().m_GameFriendList.AddRecvFriend(nUserID, strUserNick);
            }
        }
    }

    /// <summary>
    /// Unlike the candidate and received lists, the sent list is cleared before the result is
    /// checked, so a failed reply leaves it empty.
    /// </summary>
    void Process_SendFriendList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        DataManager.Instance().m_GameFriendList.InitSendFriend();
        if (Result == 1)
        {
            int nCnt = int.Parse(packet.Read());
            for (int i = 0; i < nCnt; ++i)
            {
                int nUserID = int.Parse(packet.Read());
                string strUserNick = packet.Read();
                DataManager.Instance().m_GameFriendList.AddSendFriend(nUserID, strUserNick);
            }
        }
    }

    /// <summary>
    /// A found user is shown only when the friends popup is active. A failure calls FindFriendFail
    /// whether or not the popup is active.
    /// </summary>
    void Process_FindFriend(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nUserSn = int.Parse(packet.Read());
            string strNick = packet.Read();
            int nCode = int.Parse(packet.Read());
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().ResultFindFriend(nUserSn, strNick);
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().FindFriendFail();
        }
    }

    /// <summary>
    /// The registered list is cleared before the result check, so a failed reply leaves it empty.
    /// Each entry is thirteen fields, and the character and ability values are decoded just as in
    /// the champion friend list.
    /// </summary>
    void Process_FriendList(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        DataManager.Instance().m_GameFriendList.InitRegisteredFriendList();
        if (Result == 1)
        {
            int nCnt = int.Parse(packet.Read());
            for (int i = 0; i < nCnt; ++i)
            {
                int nUserSN = int.Parse(packet.Read());
                string strUserNick = packet.Read(); 
                GameFriendList.GameFriendSubInfo Temp = new GameFriendList.GameFriendSubInfo();
                int nAccountLv = int.Parse(packet.Read());
                int nHaveHeart = int.Parse(packet.Read());
                int nCharType = int.Parse(packet.Read());
                Temp.CharacterType = nCharType / 1000;
                Temp.CharacterLv = nCharType % 1000;

                Temp.WeaponSN = int.Parse(packet.Read());
                Temp.WeaponLv = int.Parse(packet.Read());

                int nAbility = int.Parse(packet.Read());
                nAbility = nAbility % 100000;
                Temp.WeaponAbility = nAbility / 1000;
                Temp.WeaponAbilityLv = nAbility % 1000;

                int nAbility2 = int.Parse(packet.Read());
                nAbility2 = nAbility2 % 100000;
                Temp.WeaponAbility2 = nAbility2 / 1000;
                Temp.WeaponAbilityLv2 = nAbility2 % 1000;

                int nAbility3 = int.Parse(packet.Read());
                nAbility3 = nAbility3 % 100000;
                Temp.WeaponAbility3 = nAbility3 / 1000;
                Temp.WeaponAbilityLv3 = nAbility3 % 1000;

                int nLoginTime = int.Parse(packet.Read());
                int nClearRate = int.Parse(packet.Read());
                int nWeeklyScore = int.Parse(packet.Read());

                DataManager.Instance().m_GameFriendList.AddRegisteredFriendList(nUserSN, strUserNick, nWeeklyScore, nAccountLv, nHaveHeart, Temp);
            }
        }
    }

    /// <summary>
    /// On success the user SN named in the reply is removed from the registered friend list.
    /// </summary>
    void Process_RemoveFriend(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nUserId = int.Parse(packet.Read());
            DataManager.Instance().m_GameFriendList.RemoveRegisteredFriendList(nUserId);
        }
    }


    /// <summary>
    /// The user is removed from the received requests, and the inbound tab is redrawn when the
    /// friends popup is active.
    /// </summary>
    void Process_RejectRecvedFriend(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nUserSn = int.Parse(packet.Read());
            DataManager.Instance().m_GameFriendList.RemoveRecvFriend(nUserSn);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Inbound();
        }
    }

    /// <summary>
    /// Results 1 and -1 are handled the same way: both read a user SN, remove it from the sent
    /// requests and redraw the request tab.
    /// </summary>
    void Process_CancelSendFriend(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nUserSn = int.Parse(packet.Read());
            DataManager.Instance().m_GameFriendList.CancelSendFriend(nUserSn);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Request();
        }
        else if (Result == -1)
        {
            int nUserSn = int.Parse(packet.Read());
            DataManager.Instance().m_GameFriendList.CancelSendFriend(nUserSn);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Request();
        }
    }

    /// <summary>
    /// On success the full friend list is requested again for the player's own SN, because the new
    /// friend's details only arrive with that reply. The request is then removed from the inbound
    /// list. A failure shows a basic popup built from two localization entries.
    /// </summary>
    void Process_RecvedFriendConfirm(RecvPacket packet)
    {
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            int nUserSn = int.Parse(packet.Read());
            string strUserNick = packet.Read();
            CSComs.Instance().RequestFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
            DataManager.Instance().m_GameFriendList.RemoveRecvFriend(nUserSn);

            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.active == true)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().On_Inbound();
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25201), null);
        }
    }
}
