/*
 * Handlers that turn server replies about PvP, gold-collection missions, events, repeat-mission
 * rewards, friends and tutorials into client state and UI updates. Each handler pulls fields one
 * at a time from a RecvPacket through Read(), which yields strings that are parsed as int, double
 * or char, so the order of reads must match the order the server writes. Most replies begin with a
 * status code where 1 means success. Parsed values are pushed into the DataManager singleton's
 * sub-objects, then the matching UI panels, popups, timers or push notices are refreshed, and some
 * handlers send a follow-up request through CSComs.
 */
using System.Globalization;
using UnityEngine;

public partial class CSDataProcessor : BaseObject
{

    /// <summary>
    /// Only stores the flag and the type in m_IsAutoMode and m_AutoModeType for the rest of the
    /// class to read; nothing is validated.
    /// </summary>
    public void SetAutoMode(bool b, int Type)
    {
        m_IsAutoMode = b;
        m_AutoModeType = Type;
    }
    #region PVP

    /// <summary>
    /// Reads a 3×6 grid of grade points in group-major order: all six values of group 0 (slots 0 to
    /// 5), then group 1, then group 2, for 18 reads in the loop.
    /// </summary>
    private void Process_PVPNextGradeInfo(RecvPacket packet)
    {
        int Index = 0;
        // The six reads in each pass must stay in slot order 0..5, because the packet carries no
        // slot numbers.
        for (int i = 0; i < 3; ++i)
        {
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 0, Index);
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 1, Index);
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 2, Index);
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 3, Index);
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 4, Index);
            Index = int.Parse(packet.Read());
            DataManager.Instance().m_MyPVPGameInfo.SetNextGradePoint(i, 5, Index);
        }
        Index = int.Parse(packet.Read());
    }

    /// <summary>
    /// Fills three predicted-rank lists, numbered 0, 1 and 2. Each list is a count followed by that
    /// many rank, user SN and record triples, so a count of 0 adds nothing to that list but the
    /// next count is still read.
    /// </summary>
    private void Process_PVPPredictRankRecord(RecvPacket packet)
    {
        int Count = int.Parse(packet.Read());

        int Rank = 0;
        int UserSN = 0;
        int Record = 0;

        for (int i = 0; i < Count; ++i)
        {
            Rank = int.Parse(packet.Read());
            UserSN = int.Parse(packet.Read());
            Record = int.Parse(packet.Read());

            DataManager.Instance().m_MyPVPGameInfo.AddPVPPredictRankInfo(0, Rank, UserSN, Record);
        }

        // The second list's count follows directly after the last triple of the first list.
        Count = int.Parse(packet.Read());

        for (int i = 0; i < Count; ++i)
        {
            Rank = int.Parse(packet.Read());
            UserSN = int.Parse(packet.Read());
            Record = int.Parse(packet.Read());

            DataManager.Instance().m_MyPVPGameInfo.AddPVPPredictRankInfo(1, Rank, UserSN, Record);
        }

        Count = int.Parse(packet.Read());

        for (int i = 0; i < Count; ++i)
        {
            Rank = int.Parse(packet.Read());
            UserSN = int.Parse(packet.Read());
            Record = int.Parse(packet.Read());

            DataManager.Instance().m_MyPVPGameInfo.AddPVPPredictRankInfo(2, Rank, UserSN, Record);
        }

        int HighRankIndex = int.Parse(packet.Read());
    }

    /// <summary>
    /// On success, reads three ranker groups. Each is a count followed by entries of exactly 20
    /// fields, and every entry is appended to group i. Any other status reads nothing further.
    /// </summary>
    private void Process_PVPRankerInfo(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            MyPVPGameInfo.PVPRankerInfo TempInfo;
            int Count;

            int PartCheck_CharacterInfo;
            int PartCheck_WeaponInfo;
            int PartCheck_WeaponInfo2;

            int CharacterType;
            int CharacterLv;

            for (int i = 0; i < 3; i++)
            {
                Count = int.Parse(packet.Read());
                for (int j = 0; j < Count; j++)
                {
                    // A new info object is made for each entry so the added rankers are not one
                    // shared instance.
                    TempInfo = new MyPVPGameInfo.PVPRankerInfo();

                    TempInfo.Rank = int.Parse(packet.Read());
                    TempInfo.UserSN = int.Parse(packet.Read());
                    TempInfo.Record = int.Parse(packet.Read());
                    TempInfo.Win = int.Parse(packet.Read());
                    TempInfo.WinPoint = int.Parse(packet.Read());

                    // Three string fields come between the numeric fields and are used as read,
                    // without parsing.
                    TempInfo.UserID = packet.Read();
                    TempInfo.UserNick = packet.Read();
                    TempInfo.ProfileURL = packet.Read();

                    PartCheck_CharacterInfo = int.Parse(packet.Read());

                    // Character type and level are packed as type*1000 + level, e.g. 12045 gives
                    // type 12 and level 45.
                    CharacterType = PartCheck_CharacterInfo / 1000;
                    CharacterLv = PartCheck_CharacterInfo % 1000;

                    TempInfo.CharacterType = CharacterType;
                    TempInfo.CharacterLv = CharacterLv;

                    TempInfo.WeaponSN = int.Parse(packet.Read());
                    TempInfo.WeaponLv = int.Parse(packet.Read());

                    PartCheck_WeaponInfo = int.Parse(packet.Read());
                    // Only the low five digits carry ability data: the value is reduced mod 100000
                    // and then split as ability*1000 + level. For example 312007 becomes 12007,
                    // giving ability 12 and level 7.
                    PartCheck_WeaponInfo = PartCheck_WeaponInfo % 100000;

                    TempInfo.WeaponAbility = PartCheck_WeaponInfo / 1000;
                    TempInfo.WeaponAbilityLv = PartCheck_WeaponInfo % 1000;

                    PartCheck_WeaponInfo2 = int.Parse(packet.Read());
                    // The second ability slot is decoded the same way from its own packed field,
                    // reusing PartCheck_WeaponInfo as the scratch value.
                    PartCheck_WeaponInfo = PartCheck_WeaponInfo2 % 100000;

                    TempInfo.WeaponAbility2 = PartCheck_WeaponInfo / 1000;
                    TempInfo.WeaponAbilityLv2 = PartCheck_WeaponInfo % 1000;

                    TempInfo.WeaponTranscendInfo = int.Parse(packet.Read());

                    TempInfo.Weapon2SN = int.Parse(packet.Read());
                    TempInfo.Weapon2Lv = int.Parse(packet.Read());

                    // The second weapon's two ability fields use the same mod-100000 then /1000
                    // and %1000 decoding as the first weapon's.
                    PartCheck_WeaponInfo = int.Parse(packet.Read());
                    PartCheck_WeaponInfo = PartCheck_WeaponInfo % 100000;

                    TempInfo.Weapon2Ability = PartCheck_WeaponInfo / 1000;
                    TempInfo.Weapon2AbilityLv = PartCheck_WeaponInfo % 1000;

                    PartCheck_WeaponInfo2 = int.Parse(packet.Read());
                    PartCheck_WeaponInfo = PartCheck_WeaponInfo2 % 100000;

                    TempInfo.Weapon2Ability2 = PartCheck_WeaponInfo / 1000;
                    TempInfo.Weapon2AbilityLv2 = PartCheck_WeaponInfo % 1000;

                    TempInfo.Weapon2TranscendInfo = int.Parse(packet.Read());

                    // Agree is the last of the 20 fields in each entry. The entry is then filed
                    // under group i.
                    TempInfo.Agree = int.Parse(packet.Read());

                    DataManager.Instance().m_MyPVPGameInfo.AddPVPRankerInfo(i, TempInfo);
                }
            }
        }
    }

    /// <summary>
    /// On success, reads chapter, act, record, win point, leftover gold and a reward count. It then
    /// consumes the reward items, updates the stored PvP record and win points, raises the max
    /// stage if the server reports a higher one, and finally hands the result to the game-result
    /// manager.
    /// </summary>
    private void Process_PVPGameResult(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int ChapterNum = int.Parse(packet.Read());
            int ActNum = int.Parse(packet.Read());
            int Record = int.Parse(packet.Read());
            int WinPoint = int.Parse(packet.Read());

            int GetLeftGoldCoin = int.Parse(packet.Read());

            int RewardItemCount = int.Parse(packet.Read());

            // Reward items are consumed only when the count is positive. A count of 0 leaves any
            // previous game reward untouched.
            if (RewardItemCount > 0)
            {
                ItemDataParsor tempItemDataParsor = new ItemDataParsor();

                for (int i = 0; i < RewardItemCount; ++i)
                {
                    // Process_ItemInfo reads each item's fields from this same packet, so it must
                    // run before MaxStageNo is read below.
                    tempItemDataParsor.Process_ItemInfo(packet, true);
                }

                DataManager.Instance().m_MyGameResultManager.SetGameReward(tempItemDataParsor);
            }

            // The record is overwritten, while the win point is passed to an Add call that
            // accumulates onto the chapter's total.
            DataManager.Instance().m_MyPVPGameInfo.SetMyPVPRecord(ChapterNum, Record);
            DataManager.Instance().m_MyPVPGameInfo.AddMyPVPWinPoint(ChapterNum, WinPoint);
            
            int MaxStageNo = int.Parse(packet.Read());

            // The max stage only ever moves upward. An equal or lower value changes nothing and
            // raises no unlock notice.
            if (MaxStageNo > DataManager.Instance().m_MyPVPGameInfo.GetMaxStageNo())
            {
                DataManager.Instance().m_MyPVPGameInfo.SetMaxStageNo(MaxStageNo);
                DataManager.Instance().m_MyPVPGameInfo.SetNoticeUnlock(true);
            }

            DataManager.Instance().m_MyGameResultManager.SetPVPGameResult(Record, WinPoint, GetLeftGoldCoin, ActNum);
        }
    }

    /// <summary>
    /// On success, stores the ticket count and the elapsed recharge time, then asks the PvP ticket
    /// timer to refresh from those stored values.
    /// </summary>
    private void Process_PVPTicketRecharge(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int TicketItemCount = int.Parse(packet.Read());

            // The invariant culture makes the decimal point parse the same on every device locale.
            // A locale-specific parse could reject or misread the value.
            double ElapsedTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

            DataManager.Instance().m_MyPVPGameInfo.SetTicketCount(TicketItemCount);
            DataManager.Instance().m_MyPVPGameInfo.SetTicketChargeTime(ElapsedTime);

            // The refresh must come after both setters so the timer sees the new count and time.
            GameScript.GetPVPTicketTimer().SetPVPTicketInfoRefresh();
        }
    }

    #endregion

    #region ChapterMission:CollectGold
    /// <summary>
    /// On success, updates the collect-gold mission entry, adds the reward to the locally held game
    /// point, and, if the main UI exists, shows the reward on that mission's world-map node.
    /// </summary>
    private void Process_TakeCollectGold(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int CollectGoldMissionIndex = int.Parse(packet.Read());
            int CollectGoldMissionReward = int.Parse(packet.Read());
            double CollectGoldMissionRestTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

            DataManager.Instance().m_MyMissionInfo.UpdateCollectGoldInfo(CollectGoldMissionIndex, CollectGoldMissionReward, CollectGoldMissionRestTime);
            ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetGoldPush();

            // The new balance is computed on the client as the current points plus the reward,
            // rather than read from the packet.
            int SetMyGamePoint = DataManager.Instance().m_MyUserInfo.GetGamePoint();

            SetMyGamePoint += CollectGoldMissionReward;
            
            DataManager.Instance().m_MyUserInfo.SetGamePoint(SetMyGamePoint);

            // The map update is skipped when the main screen is not loaded, but the point total
            // above is still updated.
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(DataManager.Instance().m_MyUserInfo.GetGamePoint());

                int TempJunMissionIndex = CollectGoldMissionIndex;

                // The mission index packs chapter*100000 + act*100 + mission. For example 200305
                // gives chapter 2, a remainder of 305, act 3 and mission 5.
                int TempJunChapterNum = TempJunMissionIndex / 100000;
                TempJunMissionIndex = TempJunMissionIndex - (TempJunChapterNum * 100000);

                int TempJunActNum = TempJunMissionIndex / 100;
                TempJunMissionIndex = TempJunMissionIndex - (TempJunActNum * 100);

                int TempJunMissionNum = TempJunMissionIndex;

                // Chapter, act and mission numbers are 1-based, hence the -1 on each list index. A
                // decoded 0 would index -1.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Map.GetComponent<UIEHMainWorldMap>().m_WorldMapInfoList[TempJunChapterNum - 1].m_ActInfoList[TempJunActNum - 1].m_MissionInfoList[TempJunMissionNum - 1].GetComponent<UIWorldMap_MissionInfo>().ShowCollectGoldUI(CollectGoldMissionReward);
            }
        }
    }

    /// <summary>
    /// On success, reads a count of mission-index and rest-time pairs and adds each pair to the
    /// mission info. SetGoldPush is called once per entry, so a count of 0 schedules nothing.
    /// </summary>
    private void Process_CollectGoldInfo(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int CollectGoldInfoCount = int.Parse(packet.Read());

            for (int i = 0; i < CollectGoldInfoCount; i++)
            {
                int CollectGoldMissionIndex = int.Parse(packet.Read());
                double CollectGoldMissionRestTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

                // 골드 조각 보상 상자
                DataManager.Instance().m_MyMissionInfo.AddCollectGoldInfo(CollectGoldMissionIndex, CollectGoldMissionRestTime);
                ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetGoldPush();
            }
        }
    }
    #endregion

    #region ChallengingEvent

    /// <summary>
    /// Rebuilds the main event list from the reply. Each main event has seven fields followed by a
    /// count-prefixed list of sub-events with four fields each.
    /// </summary>
    private void Process_GetServerEventInfo(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());
        // The list is cleared before the status check, so a failed reply leaves it empty rather
        // than stale.
        ObjectManagerScript.EventManagerScript.ClearMainEventList();
        if (Success == 1)
        {
            var mainEventCnt = int.Parse(packet.Read());
            for (int i = 0; i < mainEventCnt; i++)
            {
                EventManager.MainEventInfo mainEventInfo = new EventManager.MainEventInfo();
                var mainEventidx = int.Parse(packet.Read());                                            //이벤트 인덱스
                var mainEventType = int.Parse(packet.Read());                                           //이벤트 타입
                var mainEventName = packet.Read();
                var mainUserStartTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
                var mainUserEndTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
                var mainURL = packet.Read();
                var mainImageFileName = packet.Read();

                mainEventInfo.MainEventIndex = mainEventidx;
                mainEventInfo.MainEventType = mainEventType;
                mainEventInfo.MainEventName = mainEventName;
                mainEventInfo.MainEventUserStartTime = mainUserStartTime;
                mainEventInfo.MainEventUserEndTime = mainUserEndTime;
                mainEventInfo.MainEventURL = mainURL;
                mainEventInfo.ImageFileName = mainImageFileName;
                // The sub-event count comes right after the main event's image file name, and its
                // entries are read before the next main event begins.
                var subEventCnt = int.Parse(packet.Read());
                for (int j = 0; j < subEventCnt; j++)
                {
                    EventManager.SubEventInfo subeventInfo = new EventManager.SubEventInfo();
                    var subevenrIdx = int.Parse(packet.Read());
                    var subEventName = packet.Read();
                    var subeventStime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
                    var subClear = int.Parse(packet.Read());

                    subeventInfo.SubEventIndex = subevenrIdx;
                    subeventInfo.SubEventName = subEventName;
                    // The third sub-event field is stored as the sub-event's end time.
                    subeventInfo.SubEventUserEndTime = subeventStime;
                    subeventInfo.SubEventClear = subClear;
                    mainEventInfo.SubEventInfoList.Add(subeventInfo);
                }
                // The main event is added only after all its sub-events are attached.
                ObjectManagerScript.EventManagerScript.AddMainEvent(mainEventInfo);
            }
        }
    }
    #endregion

    #region Repeat Clear Mission
    // Repeat Mission Reward
    private void Process_GetRepeatClearMissionRewardItem(RecvPacket packet)
    {
        // On success, marks the mission complete, applies one reward chosen by a type code, opens
        // the reward popup, clears the mission panel's repeat-reward state and refreshes the panel
        // for the current game mode.
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int MissionIndex = int.Parse(packet.Read());
            DataManager.Instance().m_MyMissionInfo.CompleteRepeatClearMissionInfo(MissionIndex);

            // Type 0 carries an absolute cash value, type 1 an absolute point value, and type 2 an
            // item record read by ItemDataParsor. Any other type reads nothing more.
            int ItemType = int.Parse(packet.Read());

            if (ItemType == 0)
            {
                int GameCash = int.Parse(packet.Read());
                // The value replaces the stored cash rather than being added to it.
                DataManager.Instance().m_MyUserInfo.SetGameCash(GameCash);

                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(GameCash);
                }
            }
            else if (ItemType == 1)
            {
                int GamePoint = int.Parse(packet.Read());
                DataManager.Instance().m_MyUserInfo.SetGamePoint(GamePoint);

                if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
                {
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(GamePoint);
                }
            }
            else if (ItemType == 2)
            {
                // For an item reward, Process_ItemInfo consumes the item's fields from the packet.
                ItemDataParsor ItemData = new ItemDataParsor();
                ItemData.Process_ItemInfo(packet, true);
            }

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_MissionRepeatReward(MissionIndex);
            
            // The selected difficulty is captured before the panel's repeat-reward state is reset,
            // so the same difficulty can be passed back when the panel is rebuilt.
            int CurrentClickedDifficulty = ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.GetCurrentSelectDifficuNum();

            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SetRepeatClearReward(false);
            
            // Only mission and defence modes refresh the panel. In other modes the popup still
            // opens but the panel info is not rebuilt.
            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_MISSION)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SetInnerMissionInfo(MissionIndex, CurrentClickedDifficulty, true);
            }
            else if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                int ActNum = ObjectManagerScript.GetMissionIndexToActNum(MissionIndex);
                int MissionNum = ObjectManagerScript.GetMissionIndexToMissionNum(MissionIndex);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Inner_Mission_Script.SetInnerDefenceInfo(1, 101, CurrentClickedDifficulty, 1, true);
            }
        }
    }
    #endregion

    // 조각보유 리스트
    private void Process_GunBookHaveList(RecvPacket packet)
    {
        // Builds a 32-bit mask with one bit per owned index. Bit index%32 is set for each index,
        // so indices 3 and 35 both set bit 3, giving 8. A count of 0 stores 0 explicitly.
        int count = int.Parse(packet.Read());

        if(count ==0)
        {
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGunBookBonusInfo(0);
        }
        else
        {
            int info = 0;
            for (int i = 0; i < count; i++)
            {

                int index = int.Parse(packet.Read());

                // The mask is stored after every index, so the stored value holds all bits seen so
                // far, and the last store holds all of them. A negative count stores nothing.
                info = info | (1 << (index % 32));
                GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetGunBookBonusInfo(info);

            }
        }
    }

	// FB 친구 > 친구에게 우정포인트 전송
    private void Process_FaceFriendToMyFriend(RecvPacket packet)
    {

        // 우정포인투 전송 성공
        int Success = int.Parse(packet.Read());

        // Status 1 requests a fresh friend list for the user and shows the success text. Codes -1
        // to -6 each show their own message under the same title, and any other code shows
        // nothing.
        if (Success == 1)
        {
            CSComs.Instance().RequestSendFriendList(DataManager.Instance().m_MyUserInfo.GetUserSN());
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25319), null, false);

        }
        else if (Success == -1)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25202), null, false);
        }
        else if (Success == -2)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25203), null, false);
        }
        else if (Success == -3)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25204), null, false);
        }
        else if (Success == -4)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25205), null, false);
        }
        else if (Success == -5)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25206), null, false);
        }
        else if (Success == -6)
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002), LocalizationTable.GetLocalizationText(25320), null, false);
        }
    }

    /// <summary>
    /// On success, stores the server's invite count, shows it in the friends popup and requests the
    /// mail list again. Any other status is ignored.
    /// </summary>
    private void Process_FaceBookInvite(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int InviteCount = int.Parse(packet.Read());
            DataManager.Instance().m_MyUserInfo.SetInviteCount(InviteCount);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_Friends.GetComponent<UIEHPopupFriends>().setInviteFriendCount(InviteCount);
            CSComs.Instance().RequestMailList();
        }
    }
    #region Tutorial

    /// <summary>
    /// On success, stores the heart count with its elapsed refill time, shows the stored count in
    /// the top goods bar, restarts the heart timer from the elapsed time and schedules a heart
    /// push.
    /// </summary>
    private void Process_CharacterHeartInfo(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int CharacterHeartCount = int.Parse(packet.Read());
            double ElapsedTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);

            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxTime(CharacterHeartCount, ElapsedTime);

            // The displayed count is read back from the user info after it has been set, so the
            // bar shows the stored value.
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(DataManager.Instance().m_MyUserInfo.GetHeartBoxCount(), true);

            GameObject.Find("Game").GetComponent<Game2>().GetHeartTimer().HeartBoxTimerStart(ElapsedTime);
            ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.SetHeartPush();
        }
    }
    #endregion

    #region NewTutorialManager : Set Tutorial Reward

    /// <summary>
    /// On success, stores the reward ticket count, then reads a single reward as type, index, count
    /// and a weapon-SN list string. It shows the reward in the box-open popup, updates the matching
    /// material stock, requests the mail list and refreshes the PvP treasure count if that panel is
    /// open.
    /// </summary>
    private void Process_PVPGetPVPRewardBoxItem(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int TicketItemCount = int.Parse(packet.Read());

            DataManager.Instance().m_MyPVPGameInfo.SetRewardTicketCount(TicketItemCount);

            int ItemType = int.Parse(packet.Read());
            int ItemIndex = int.Parse(packet.Read());
            int ItemCount = int.Parse(packet.Read());
            string WeaponSNListString = packet.Read();

            ItemDataParsor TempItemDataParsor = new ItemDataParsor();
            TempItemDataParsor.Process_SetRewardItemInfo(ItemType, ItemIndex, ItemCount, WeaponSNListString);
            // The parser built from the four fields is handed to the popup, with 3 passed as its
            // second argument.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(TempItemDataParsor, 3);
			
			// Material stock is updated only for a positive count of the two material types. Other
			// types only show the popup.
			if (ItemType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL && ItemCount > 0)
			{
				// The item index is 1-based while the material enum starts at 0, so index 1 maps
				// to enum value 0.
				DataManager.Instance().m_ServiceInfo.AddWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)(ItemIndex - 1), ItemCount);
			}
			else if(ItemType == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT && ItemCount > 0)
			{
                int StarCount = 0;
				EWeaponAbility Ability = EWeaponAbility.E_None;
				// Ability kits are added under E_None with star count 0, so they are counted as a
				// generic kit.
				DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo(Ability, StarCount, ItemCount);
			}

            CSComs.Instance().RequestMailList();

            // Only an active PvP panel is refreshed. A hidden one is left alone.
            if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_PVP.activeSelf)
            {
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_PVP.GetComponent<UIEHMainPVP>().SetTreasureCountInfo();
            }
        }
    }


    /// <summary>
    /// On success, requests the mail list and flags the tutorial reward, but only during an active
    /// gun-compose or equip-compose tutorial. Any other status opens the error popup with that
    /// code.
    /// </summary>
    private void Process_TutorialReward(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            CSComs.Instance().RequestMailList();
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial )
            {
                if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EGunCompose
                    || GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EEquipCompose )
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
        }
    }

    /// <summary>
    /// Reads 13 one-character tutorial flags in a fixed order. 'Y' sets the matching flag true and
    /// any other character sets it false. char.Parse needs each field to be exactly one character.
    /// </summary>
    private void Process_CheckTutorial(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            char GunLevelUp = char.Parse(packet.Read());
            if(GunLevelUp == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunLevelUp = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunLevelUp = false;
            }

            // Each flag is read right after the previous one. Moving a read shifts every later
            // flag into the wrong field.
            char GunLevelUp2 = char.Parse(packet.Read());
            if (GunLevelUp2 == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunLevelUp2 = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunLevelUp2 = false;
            }


            char GunCompose = char.Parse(packet.Read());
            if (GunCompose == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunCompose = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunCompose = false;
            }


            char GunTranscend = char.Parse(packet.Read());
            if (GunTranscend == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunTranscend = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GunTranscend = false;
            }

            char EquipmentLevelUp = char.Parse(packet.Read());
            if(EquipmentLevelUp == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_EquipLevelUp = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_EquipLevelUp = false;
            }

            char EquipmentCompose = char.Parse(packet.Read());
            if (EquipmentCompose == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_EquipCompose = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_EquipCompose = false;
            }


            char Contract = char.Parse(packet.Read());
            if (Contract == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Contract = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Contract = false;
            }

             char Ability = char.Parse(packet.Read());
            if (Ability == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_AbilityCompose = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_AbilityCompose = false;
            }

             char GoldCollect = char.Parse(packet.Read());
            if (GoldCollect == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GoldCollect = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_GoldCollect = false;
            }

            char Mission = char.Parse(packet.Read());
            if (Mission == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Mission = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Mission = false;
            }

            char Survival = char.Parse(packet.Read());
            if (Survival == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Survival = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Survival = false;
            }

            char Defense = char.Parse(packet.Read());
            if (Defense == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Defense = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Defense = false;
            }

            // The thirteenth flag is stored in m_Host.
            char pvp = char.Parse(packet.Read());
            if (pvp == 'Y')
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Host = true;
            }
            else
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_TutorialData.m_Host = false;
            }

            // The wait-loading popup is closed before the 'A' check, so it closes even when no
            // tutorial stage is started.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WaitLoading != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WaitLoading.activeSelf)
            {
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
            }
            // If any flag is 'A', every flag has already been stored but no tutorial stage starts.
            if(GunLevelUp == 'A' || GunLevelUp2 =='A' || GunCompose == 'A' || GunTranscend == 'A' || EquipmentLevelUp == 'A' || EquipmentCompose == 'A' || Contract == 'A'
                || Ability == 'A' || GoldCollect == 'A' || Mission == 'A' || Survival == 'A' || Defense == 'A' || pvp == 'A')
            {
                return;
            }
            // m_StartMode takes precedence, and StartTutorial3 runs only when m_StartMode is false
            // and m_StartMode2 is true.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_StartMode)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial2();
            }
            else if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_StartMode2)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().StartTutorial3();
            }
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
        }
    }

    /// <summary>
    /// On success, reads character data, a heart reward, a weapon and an equipment item, in that
    /// packet order. It adds the weapon and the equipment, then registers the character linked to
    /// their indices. On failure it shows the error and ends any active tutorial.
    /// </summary>
    private void Process_TutorialCharacter(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            //캐릭터 보상
            MyCharacterList.CharacterInfo TempInfo = new MyCharacterList.CharacterInfo();

            TempInfo.CharacterType = int.Parse(packet.Read());
            // These seven character fields are read in a fixed order, and the expiry time is
            // parsed with the invariant culture.
            int TempCharacterLevel = int.Parse(packet.Read());
            int TempCharacterLevel2 = int.Parse(packet.Read());
            int TempCharacterAbility = int.Parse(packet.Read());
            TempInfo.Ability = (ECharacterAbility)TempCharacterAbility;
            int TempCharacterPrice = int.Parse(packet.Read());
            int TempCharacterSkillCount = int.Parse(packet.Read());
            double ContractExpireTime = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
           
            //하트 보상 
            int HeartReward = int.Parse(packet.Read());
            // The heart reward replaces the heart count and the auto-refill count, rather than
            // being added to them.
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(HeartReward);
            GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxAutoRefilCount(HeartReward);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(HeartReward, true);
            //총기 보상 
            int TempWeaponIndex = int.Parse(packet.Read());
            int TempWeaponSN = int.Parse(packet.Read());
            
            MyWeaponList.MYWeaponInfo TempWeaponInfo = new MyWeaponList.MYWeaponInfo();
            TempWeaponInfo.WeaponIndex = TempWeaponIndex;
            TempWeaponInfo.WeaponSN = (EWeaponName)TempWeaponSN;
            // Unity's integer Range excludes the max, so the checksum is 10 to 9999. The level is
            // stored offset by it: a checksum of 500 stores WeaponLv2 as 501 for level 1.
            TempWeaponInfo.WeaponLvCheckSum = UnityEngine.Random.Range(10, 10000);
            TempWeaponInfo.WeaponLv2 = 1 + TempWeaponInfo.WeaponLvCheckSum;
            TempWeaponInfo.Exp = 0;

            // Slot 0 starts with no ability, and slots 1 and 2 start locked, all at level 0.
            TempWeaponInfo.Ability[0] = EWeaponAbility.E_None;
            TempWeaponInfo.SetAbilityLv(0, 0);
            TempWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
            TempWeaponInfo.SetAbilityLv(1, 0);
            TempWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
            TempWeaponInfo.SetAbilityLv(2, 0);

            // The acquisition date comes after the weapon SN in the packet and is reused for the
            // equipment below.
            TempWeaponInfo.GetDate = int.Parse(packet.Read());

            TempWeaponInfo.IsNew = true;
            TempWeaponInfo.IsNew2 = true;		// BM New 총기 획득표시.
            TempWeaponInfo.IsLock = false;

            TempWeaponInfo.transcendLv = 0;
            TempWeaponInfo.transcendValue = 0;
            TempWeaponInfo.transcendCount = 0;

            DataManager.Instance().m_MyWeaponList.AddMyWeaponInfo(TempWeaponInfo);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetWeaponNewAlarm();

            //장비 보상 
            int TempEquipIndex = 0;
            int TempEquipSN = 0;
            int TempWeaponIndex2 = 0;
            int TempCharacterIndex = 0;
            int TempCharacterSN = 0;
            int TempCharacterLv = 0;

            MyEquipmentList.MYEquipmentInfo TempEquipInfo = new MyEquipmentList.MYEquipmentInfo();
            TempEquipInfo.EquipIndex = int.Parse(packet.Read());
            TempEquipInfo.EquipnSN = int.Parse(packet.Read());
            // Equipment uses the same random-checksum offset, so level 1 is stored as 1 plus a
            // checksum of 10 to 9999.
            TempEquipInfo.EquipLvCheckSum = UnityEngine.Random.Range(10, 10000);
            TempEquipInfo.EquipLv2 = 1 + TempEquipInfo.EquipLvCheckSum;
            TempEquipInfo.Exp = 0;

            TempEquipInfo.Ability01 = EEquipmentAbility.E_None;
            TempEquipInfo.Ability02 = EEquipmentAbility.E_None;
            TempEquipInfo.Ability03 = EEquipmentAbility.E_None;
            TempEquipInfo.GetDate = TempWeaponInfo.GetDate;
            DataManager.Instance().m_MyEquipmentList.AddMyEquipmentInfo(TempEquipInfo);

            TempEquipIndex = TempEquipInfo.EquipIndex;
            TempEquipSN = TempEquipInfo.EquipnSN;

            // The character is linked to the new weapon and equipment indices. The second weapon,
            // character index and character SN arguments stay 0.
            DataManager.Instance().m_MyCharacterList.AddCharacterInfo(TempInfo.CharacterType, TempCharacterLevel, TempCharacterLevel2, 0, TempInfo, TempCharacterSkillCount, ContractExpireTime, TempWeaponIndex, TempWeaponIndex2, TempEquipIndex, TempCharacterIndex, TempCharacterSN);
            // The reward flag is set only during an active defense tutorial.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EDefense)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;

            }
        }
        else
        {
            // Error
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
            // A failed reply ends any running tutorial after the error popup is shown.
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().EndTutorial();
            }
        }
    }

    /// <summary>
    /// On success, decodes one detail index into an ability and a star count, adds one such
    /// material, shows the combine result and refreshes the gun-material popup. During the
    /// ability-compose tutorial it also flags the reward.
    /// </summary>
    private void Process_AbilityTutorialCompose(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            int AbilityMaterialDetailIndex = int.Parse(packet.Read());

            // The ability and the star count both come from the one detail index through static
            // helpers, so they always describe the same material.
            EWeaponAbility TempAbility = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);
            int TempStarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex(AbilityMaterialDetailIndex);

            DataManager.Instance().m_MyWeaponList.AddAbilityMaterialInfo(TempAbility, TempStarCount, 1);//합성은 겔러리에서 처리

            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_SpecialAbilityCombineResult(TempAbility, TempStarCount, 1);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().Refresh();

            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial && GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EAbilityCompose)
            {
                GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
            }
        }
        else
        {
            // Error
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
        }
    }

    /// <summary>
    /// On success, adds one heart locally and updates the goods bar. During a mission or defense
    /// tutorial it flags the reward, and it advances the tutorial script when m_PrevIngame is
    /// false.
    /// </summary>
    private void Process_HeartTutorial(RecvPacket packet)
    {
        int Success = int.Parse(packet.Read());

        if (Success == 1)
        {
            // The increment is done on the client from the stored count. The reply carries only
            // the status.
            DataManager.Instance().m_MyUserInfo.SetHeartBoxCount(DataManager.Instance().m_MyUserInfo.GetHeartBoxCount() + 1);
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top_Script.UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(DataManager.Instance().m_MyUserInfo.GetHeartBoxCount(), true);
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            {
                if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EMission || GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Type == NewTutorialManager.TutorialType.EDefense)
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Reward = true;
                // The script is advanced whenever a tutorial is active and m_PrevIngame is false,
                // whatever the tutorial type.
                if(!GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.m_PrevIngame)
                {
                    GameObject.Find("Game").GetComponent<NewTutorialManager>().m_NewTutorialScript.Next();
                }
            }
        }
        else
        {
            // Error
            if (GameObject.Find("Game").GetComponent<NewTutorialManager>().m_Tutorial)
            {
                // On failure the tutorial is ended before the error popup opens.
                GameObject.Find("Game").GetComponent<NewTutorialManager>().EndTutorial();
            }
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Success);
        }
    }
    #endregion
}
