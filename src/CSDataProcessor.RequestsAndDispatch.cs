/*
 * Sends client requests and dispatches server replies for CSDataProcessor. Each public Request
 * method checks m_Init, reads the current user's serial number from
 * DataManager.Instance().m_MyUserInfo, and hands that number and its own arguments to the matching
 * CSComs.Instance() call. Replies come back through Process_Packet, which compares the packet's
 * command code with a long if/else-if chain. A matching branch either calls a Process_ handler,
 * clears m_RequestLock, does both, or does nothing. m_RequestLock is only ever cleared here, never
 * set, and every packet then goes on to the UI manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class CSDataProcessor : BaseObject		// 20130628 : Client -> S : RecvPacket Data_Process Class Separation
{
    /// <summary>
    /// Every request below follows the same rule: it is sent only when m_Init is true, and
    /// otherwise it is dropped without a callback or error. It always goes with the current user's
    /// serial number from DataManager. None of these senders set m_RequestLock. They only send, and
    /// the matching reply is dispatched in Process_Packet.
    /// </summary>
    public void RequestUpgradeEquipment(int UpgradeType, int ProductCode, int BaseEquipIndex, List<int> MaterialWeapon)
    {
        // m_Init is read at call time. A request made while it is false is not kept or retried, so
        // the caller must call again after initialization.
        if (m_Init)
        {
            // The serial number is fetched fresh on every call, so a change of user takes effect
            // on the next request. MaterialWeapon is handed on without a null or empty check.
            CSComs.Instance().RequestUpgradeEquipment(DataManager.Instance().m_MyUserInfo.GetUserSN(), UpgradeType, ProductCode, BaseEquipIndex, MaterialWeapon, false);
        }
    }
    /// <summary>
    /// Same as RequestUpgradeEquipment, except the last argument to CSComs is true instead of
    /// false. Callers pick between the two variants by that flag alone.
    /// </summary>
    public void RequestUpgradeEquipment_t(int UpgradeType, int ProductCode, int BaseEquipIndex, List<int> MaterialWeapon)
    {
        // Same guard as the non-_t variant. Nothing in this method checks the upgrade arguments
        // before they are sent.
        if (m_Init)
        {
            // Only the trailing true differs from RequestUpgradeEquipment. The other arguments are
            // sent in the same order.
            CSComs.Instance().RequestUpgradeEquipment(DataManager.Instance().m_MyUserInfo.GetUserSN(), UpgradeType, ProductCode, BaseEquipIndex, MaterialWeapon, true);
        }
    }

    /// <summary>
    /// Status is an int forwarded unchanged, with no range check. The dispatcher's
    /// S2C_EQUIP_LOCK_RES branch has no data handler of its own.
    /// </summary>
    public void RequestEquipLock(int EquipIndex, int Status)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestEquipLock(DataManager.Instance().m_MyUserInfo.GetUserSN(), EquipIndex, Status);
        }
    }

    /// <summary>
    /// The dispatcher routes S2C_TAKE_COLLECT_GOLD_RES to Process_TakeCollectGold.
    /// </summary>
    public void RequestTakeCollectGold(int MissionIndex)
    {
        if (m_Init)
        {
            // MissionIndex is the only argument added to the serial number.
            CSComs.Instance().RequestTakeCollectGold(DataManager.Instance().m_MyUserInfo.GetUserSN(), MissionIndex);
        }
    }

    /// <summary>
    /// Takes the same argument as RequestTakeCollectGold but calls a separate CSComs method. The
    /// dispatcher routes S2C_TAKE_COLLECT_TUTORIAL_RES to Process_TakeGoldTutorial.
    /// </summary>
    public void RequestTakeGoldTutorial(int MissionIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestTakeGoldTutorial(DataManager.Instance().m_MyUserInfo.GetUserSN(), MissionIndex);
        }
    }

    /// <summary>
    /// Sends only the serial number. S2C_COLLECT_GOLD_MISSION_INFO_RES is parsed by
    /// Process_CollectGoldInfo.
    /// </summary>
    public void RequestCollectGoldInfoGold()
    {
        if (m_Init)
        {
            CSComs.Instance().RequestCollectGoldInfoGold(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// This asks for heart info. The reply is parsed by Process_CharacterHeartInfo.
    /// </summary>
    public void RequestCharacterHeartInfo()		// 심장 관련
    {
        if (m_Init)
        {
            CSComs.Instance().RequestCharacterHeartInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
        }
    }

    /// <summary>
    /// CheckType and Type are sent as given. S2C_REWARD_CROSS_RES goes to Process_CrossReward.
    /// </summary>
    public void RequestCrossReward(int CheckType, int Type)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestCrossReward(DataManager.Instance().m_MyUserInfo.GetUserSN(), CheckType, Type);
        }
    }

    public void RequestBuyWeaponSpecialAilityMaterial(int ProductCode)
    {
        if (m_Init)
        {
            // The dispatcher's S2C_WEAPON_SPECIAL_ABILITY_MATERIAL_BUY_RES branch only clears
            // m_RequestLock.
            CSComs.Instance().RequestBuyWeaponSpecialAilityMaterial(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    public void RequestEquipmentCompose(int EquipIndex1, int EquipIndex2)
    {
        if (m_Init)
        {
            // The two equipment indices are sent in argument order, and nothing here rejects equal
            // indices.
            CSComs.Instance().RequestEquipmentCompose(DataManager.Instance().m_MyUserInfo.GetUserSN(), EquipIndex1, EquipIndex2);
        }
    }

    /// <summary>
    /// WatchCount is forwarded as is. The reply comes back as S2C_AD_END_RES and is handed to the
    /// ad object's handler.
    /// </summary>
    public void RequestADEnd(int WatchCount)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestADEnd(DataManager.Instance().m_MyUserInfo.GetUserSN(), WatchCount);
        }
    }

    public void RequestAbilityMaterialCompose(int PriceType, int AbilityQuality, int Ability1, int Ability2, int Ability3)
    {
        if (m_Init)
        {
            // Three ability values are always sent, even when a caller has fewer to give, so such
            // a caller must fill the unused ones itself.
            CSComs.Instance().RequestAbilityMaterialCompose(DataManager.Instance().m_MyUserInfo.GetUserSN(), PriceType, AbilityQuality, Ability1, Ability2, Ability3);
        }
    }

    //뉴팩
    public void RequestBuyNewPackage(int ProductCode)
    {
        if (m_Init)
        {
            // The shown dispatcher has no branch named for this purchase, so its reply goes only
            // to the UI manager.
            CSComs.Instance().RequestBuyNewPackage(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    public void RequestBuyLamp(int ProductCode)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestBuyLamp(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    //강아지찾기
    public void RequestDogSearchBuyDog(int ProductCode)
    {
        if (m_Init)
        {
            // S2C_DOGSEARCH_BUY_DOG_RES has an empty branch, so only the UI reacts to it.
            CSComs.Instance().RequestDogSearchBuyDog(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    public void RequestDogSearchUnlockRegion(int Region)
    {
        if (m_Init)
        {
            // Region is forwarded unchecked.
            CSComs.Instance().RequestDogSearchUnlockRegion(DataManager.Instance().m_MyUserInfo.GetUserSN(), Region);
        }
    }

    public void RequestDogSearchStart(int Region, int DogIndex)
    {
        if (m_Init)
        {
            // Region and DogIndex are sent in that order.
            CSComs.Instance().RequestDogSearchStart(DataManager.Instance().m_MyUserInfo.GetUserSN(), Region, DogIndex);
        }
    }

    /// <summary>
    /// Type defaults to 0 when it is left out, so callers that pass only a region send 0.
    /// </summary>
    public void RequestDogSearchUpdateComplete(int Region, int Type = 0)
    {
        if (m_Init)
        {
            // With the default, RequestDogSearchUpdateComplete(3) sends Region 3 and Type 0.
            CSComs.Instance().RequestDogSearchUpdateComplete(DataManager.Instance().m_MyUserInfo.GetUserSN(), Region, Type);
        }
    }

    /// <summary>
    /// DogIndex is handed on unchanged. An empty or null list is sent as given, with no check here.
    /// </summary>
    public void RequestDogSearchLevelupSpecial(int BaseDogIndex, List<int> DogIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestDogSearchLevelupSpecial(DataManager.Instance().m_MyUserInfo.GetUserSN(), BaseDogIndex, DogIndex);
        }
    }

    public void RequestDogSearchCancel(int Region)
    {
        if (m_Init)
        {
            // Cancelling needs only the region.
            CSComs.Instance().RequestDogSearchCancel(DataManager.Instance().m_MyUserInfo.GetUserSN(), Region);
        }
    }

    public void RequestDogSearchDogInvenExt(int ProductCode)
    {
        if (m_Init)
        {
            // ProductCode is forwarded as is.
            CSComs.Instance().RequestDogSearchDogInvenExt(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }

    /// <summary>
    /// The list of dogs to sell is passed through as given. Duplicates and empty lists are not
    /// filtered here.
    /// </summary>
    public void RequestDogSearchDogSell(List<int> DogIndex)
    {
        if (m_Init)
        {
            CSComs.Instance().RequestDogSearchDogSell(DataManager.Instance().m_MyUserInfo.GetUserSN(), DogIndex);
        }
    }

	//점령전 구매 
    public void RequestCheckNewPackageItem(int ProductCode)
    {
		if (m_Init)
		{
			// Goes out through its own CSComs method, even though it takes a product code like
			// RequestBuyNewPackage.
			CSComs.Instance().RequestCheckNewPackageItem(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
		}
    }
	//점령전 부스터 구매 요청
	public void RequestCheckBuyVIPBooster(int ProductCode)
	{
		if (m_Init)
		{
			// ProductCode is forwarded unchanged.
			CSComs.Instance().RequestCheckBuyVIPBooster(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
		}
	}
	//점령전 부스터 만료 확증
	public void RequestExpireConfirmVIPBooster()
	{
		if (m_Init)
		{
			// Takes no arguments besides the serial number.
			CSComs.Instance().RequestExpireConfirmVIPBooster(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	// 20130926 : 총기 초월
    public void RequestTranscendWeapon ( int WeaponIndex, int SelectedWeaponIndex )
    {
        // Comparing with true tests the same thing as the plain m_Init checks above.
        if ( m_Init == true )
        {
            // The trailing false is the only difference from RequestTranscendWeapon_t.
            CSComs.Instance().RequestTranscendWeapon( DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, SelectedWeaponIndex, false );
        }
    }
    /// <summary>
    /// Same as RequestTranscendWeapon, except CSComs gets true as the last argument instead of
    /// false.
    /// </summary>
    public void RequestTranscendWeapon_t(int WeaponIndex, int SelectedWeaponIndex)
    {
        if (m_Init == true)
        {
            // Same CSComs method as RequestTranscendWeapon, with the flag set to true.
            CSComs.Instance().RequestTranscendWeapon(DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, SelectedWeaponIndex, true);
        }
    }


	// 20130820 : 초월 재료 판매
    public void RequestTranscendMaterialSell ( int MaterialType, int Count )
    {
        if ( m_Init == true )
        {
            // Count is not checked for zero or negative values here.
            // S2C_TRANSCEND_MATERIAL_SELL_RES has an empty dispatcher branch.
            CSComs.Instance().RequestTranscendMaterialSell( DataManager.Instance().m_MyUserInfo.GetUserSN(), MaterialType, Count );
        }
    }

	// 20130820 : 초월 재료 구매
    public void RequestTranscendMaterialBuy ( int MaterialType, int Count )
    {
        if ( m_Init == true )
        {
            // MaterialType and Count are passed straight through.
            CSComs.Instance().RequestTranscendMaterialBuy( DataManager.Instance().m_MyUserInfo.GetUserSN(), MaterialType, Count );
        }
    }

	// 20131030 : 계정 스킬
    public void RequestAccountSkillInfo ( int SkillInfo_01, int SkillInfo_02 )
    {
        if ( m_Init == true )
        {
            // Both skill values go out as given. S2C_ACCOUNT_SKILL_LEARN_INFO_RES has an empty
            // branch in the dispatcher.
            CSComs.Instance().RequestAccountSkillInfo( DataManager.Instance().m_MyUserInfo.GetUserSN(), SkillInfo_01, SkillInfo_02 );
        }
    }

    public void RequestRevivalUseWaterInfo(int ProductCode)
    {
        if (m_Init == true)
        {
            // ProductCode is forwarded unchanged.
            CSComs.Instance().RequestRevivalUseWaterInfo(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
        }
    }


	// 20131030 : 계정 스킬 교체
    public void RequestAccountChangeSkill ( int SkillInfo_01, int SkillInfo_02 )
    {
        if ( m_Init == true )
        {
            // Takes the same two arguments as RequestAccountSkillInfo but calls a separate CSComs
            // method.
            CSComs.Instance().RequestAccountChangeSkill( DataManager.Instance().m_MyUserInfo.GetUserSN(), SkillInfo_01, SkillInfo_02 );
        }
    }

	// 20131031 : 능력 문양(쪽지) 교체
    public void RequestGunAbilityEquip ( int WeaponIndex, int Slot, int AbilityType, int StarCount )
    {
        if ( m_Init == true )
        {
            // WeaponIndex and Slot pick the slot. AbilityType and StarCount describe what goes
            // into it.
            CSComs.Instance().RequestGunAbilityEquip( DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, Slot, AbilityType, StarCount );
        }
    }

	// 20131031 : 능력 문양(쪽지) 향상
    public void RequestGunAbilityUp ( int WeaponIndex, int Slot )
    {
        if ( m_Init == true )
        {
            // Takes only the weapon and slot, with no ability type.
            CSComs.Instance().RequestGunAbilityUp( DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, Slot );
        }
    }

	// 20131031 : 능력 문양(쪽지) 제거
    public void RequestGunAbilityDelete ( int WeaponIndex, int Slot )
    {
        if ( m_Init == true )
        {
            // Uses the same two arguments as RequestGunAbilityUp, sent to a different CSComs call.
            CSComs.Instance().RequestGunAbilityDelete( DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex, Slot );
        }
    }

	// 20131031 : 능력 문양(쪽지) 슬롯 확장 구매
    public void RequestGunAbilitySlotBuy ( int WeaponIndex )
    {
        if ( m_Init == true )
        {
            // Only the weapon index is sent.
            CSComs.Instance().RequestGunAbilitySlotBuy( DataManager.Instance().m_MyUserInfo.GetUserSN(), WeaponIndex );
        }
    }

	// 20131031 : 문양 재료 구매
    public void RequestGunAbilityKitBuy ( int AbilityType, int StarCount, int Count )
    {
        if ( m_Init == true )
        {
            // The ability type and star count pick the kit, and Count sets how many. None of these
            // is validated here.
            CSComs.Instance().RequestGunAbilityKitBuy( DataManager.Instance().m_MyUserInfo.GetUserSN(), AbilityType, StarCount, Count );
        }
    }

	// 20131031 : 문양 재료 판매
    public void RequestGunAbilityKitSell ( int AbilityType, int StarCount, int Count )
    {
        if ( m_Init == true )
        {
            // Has the same argument order as RequestGunAbilityKitBuy.
            CSComs.Instance().RequestGunAbilityKitSell( DataManager.Instance().m_MyUserInfo.GetUserSN(), AbilityType, StarCount, Count );
        }
    }

    //20140425 : 페이스북 엑세스 토큰 보냄
    public void RequestSetMyFacebookAccessToken(string FacebookAccessToken, string FacebookID)
    {
        if (m_Init == true)
        {
            // Both strings are passed without a null or empty check.
            // S2C_SET_FACEBOOK_ACCESS_TOKEN_RES is handled by Process_SetFacebookAccessToken.
            CSComs.Instance().RequestSetMyFacebookAccessToken(DataManager.Instance().m_MyUserInfo.GetUserSN(), FacebookAccessToken, FacebookID);
        }
    }

    // 20140428 : 페이스북 연동 API 통합
    public void RequestFacebookFriendToMyFriend(string FacebookID)
    {
        if (m_Init == true)
        {
            // FacebookID is forwarded unchanged.
            CSComs.Instance().RequestFacebookFriendToMyFriend(DataManager.Instance().m_MyUserInfo.GetUserSN(), FacebookID);
        }
    }

	//PVP 공용 정보 요청
	public void RequestPVPCommonInfo()
	{
		if(m_Init)
		{
			// S2C_PVP_COMMON_INFO_RES goes to Process_PVPCommonInfo.
			CSComs.Instance().RequestPVPCommonInfo(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	//PVP 랭커 정보
	public void RequestPVPGetRankerRecord()
	{
		if(m_Init)
		{
			// S2C_PVP_RANKER_INFO_RES goes to Process_PVPRankerInfo.
			CSComs.Instance().RequestPVPGetRankerRecord(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	//PVP 게임 시작
	public void RequestPVPGameStart(int StartStage, int CharacterInfo, int CharacterType)
	{
		if(m_Init)
		{
			// The three ints are sent in argument order.
			CSComs.Instance().RequestPVPGameStart(DataManager.Instance().m_MyUserInfo.GetUserSN(), StartStage, CharacterInfo, CharacterType);
		}
	}

	//PVP 게임 승리
	public void RequestPVPGameEnd(int StageNo, int TimeRecord, int Rank, List<int> IntervalRecord, int CharacterInfo, int Weapon01, int Weapon02)
	{
		if(m_Init)
		{
			// IntervalRecord is handed on as given, between Rank and CharacterInfo.
			// S2C_PVP_GAME_END_RES goes to Process_PVPGameResult.
			CSComs.Instance().RequestPVPGameEnd(DataManager.Instance().m_MyUserInfo.GetUserSN(), StageNo, TimeRecord, Rank, IntervalRecord, CharacterInfo, Weapon01, Weapon02);
		}
	}

	//PVP 입장권 충전
	public void RequestPVPTicketRecharge()
	{
		if(m_Init)
		{
			// S2C_PVP_TICKET_RECHARGE_RES is parsed by Process_PVPTicketRecharge.
			CSComs.Instance().RequestPVPTicketRecharge(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	//PVP 입장권 구매
	public void RequestBuyPVPTicket(int ProductCode)
	{
		if(m_Init)
		{
			// S2C_PVP_TICKET_BUY_RES has an empty branch, so only the UI sees it.
			CSComs.Instance().RequestBuyPVPTicket(DataManager.Instance().m_MyUserInfo.GetUserSN(), ProductCode);
		}
	}

	//PVP 보상상자 보상수령
	public void RequestGetRewardPVPTreasureBox()
	{
		if(m_Init)
		{
			// S2C_PVP_REWARDBOX_GETITEM_RES goes to Process_PVPGetPVPRewardBoxItem.
			CSComs.Instance().RequestGetRewardPVPTreasureBox(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}

	//PVP 보상상자 업그레이드
	public void RequestUpgradePVPTreasureBox()
	{
		if(m_Init)
		{
			// S2C_PVP_REWARDBOX_UPGRADE_RES has an empty branch.
			CSComs.Instance().RequestUpgradePVPTreasureBox(DataManager.Instance().m_MyUserInfo.GetUserSN());
		}
	}
	
	//PVP 금일 신기록 보상수령
	public void RequestPVPDayRankCheckComplete(int StageNo)
	{
		if(m_Init)
		{
			// StageNo is the only argument added.
			CSComs.Instance().RequestPVPDayRankCheckComplete(DataManager.Instance().m_MyUserInfo.GetUserSN(), StageNo);
		}
	}

	// 유저 이벤트 - 초대한 유저 아이들 보상
	public void RequestInviteIdleFriendReward( string FriendID, int RewardType )
	{
		if (m_Init)
		{
			// FriendID is a string and goes out unchecked, followed by RewardType.
			CSComs.Instance().RequestInviteIdleFriendReward( DataManager.Instance().m_MyUserInfo.GetUserSN(), FriendID, RewardType );
		}
	}

	/// <summary>
	/// The reply, S2C_GET_SERVER_EVENT_INFO_RES, is parsed by Process_GetServerEventInfo.
	/// </summary>
	public void RequestGetServerEventInfo()
	{
		if (m_Init)
		{
			// Sends only the serial number.
			CSComs.Instance().RequestGetServerEventInfo( DataManager.Instance().m_MyUserInfo.GetUserSN() );
		}
	}

	/// <summary>
	/// Routes one server reply by command code. Exactly one branch runs per packet, and then the
	/// packet always goes on to the UI manager if one exists. So a reply whose branch is empty, or
	/// that matches no branch, still reaches the UI. Command codes that match no branch are ignored
	/// here without error.
	/// </summary>
	public void Process_Packet( RecvPacket packet )
	{
		// 접속시 처리 
		if( packet.GetPacketCommand() == EPacketNum.S2C_SERVICE_CHECK_RES ) 
		{
			// Each test below calls GetPacketCommand again. A code near the end of the chain is
			// fetched once for every earlier branch it fails.
			Process_InitGameServiceCheck( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_USER_CREATETIME )
		{
			// The connection-time replies come first in the chain, and each goes to its own
			// handler.
			Process_UserCreateTime( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SERVICE_COMMON_INFO_RES  )
		{
			Process_ServiceCommonInfo( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SERVICE_CHECK_NOW_RES  )
		{
			Process_ServiceCheckNow( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_MY_INFO_RES)
		{
			// Routes the user's own info reply. Every Request method above depends on
			// DataManager's user info for its serial number.
			Process_MyInfo( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_GET_USER_SN_RES)
		{
			// Handles the reply that carries the user serial number.
			Process_GetUserSN( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_GAME_INFO_RES)
		{
			Process_GameInfo( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_INIT_GAME_RECORD_RES)
		{
			// Routes the initial game record reply.
			Process_GameRecord( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_GET_WEEKRANK_REWARD_RES )
		{
			Process_GetWeekReward( packet );
			// The week-reward reply clears the button lock only after Process_GetWeekReward
			// returns. If that handler throws, the lock stays set.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_WRITE_REVIEW_RES )
		{
			// The review reply carries nothing for this class to read. Its only effect here is to
			// release the button lock, so a new request can be sent.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_ENTER_EVENT_COUPON_RES )
		{
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_UPDATE_FRIEND_POINT_RES )
		{
			// Only the friend-point update is parsed here. The coupon branch above it is empty.
			Process_UpdateFriendPoint( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_SURVIVAL_GAMEEND_RES)
		{
			// 생존전 정보 변경
			Process_UpdateSurvivalResult( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_CHARACTER_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_INGAME_ITEM_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_SLOT_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false; // 20130313 : 버튼 락
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_LOCK_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_INVEN_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_PACKAGE_ITEM_RES)
		{
			// 20130124 : 버튼롴
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_DUNGEON_GAMEINFO_RES)
		{
			// The dungeon and mission info replies each have their own handler. Their game-end
			// replies are handled further down.
			Process_DungeonInfo( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_MISSION_RECORD_RES)
		{
			Process_MissionInfo( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_DUNGEON_GAMEEND_RES)
		{
			// 던전 정보 변경
			Process_UpdateDungeonResult( packet );
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_MISSION_GAMEEND_RES)
		{
			// 미션 정보 변경
			Process_UpdateMissionResult( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_SURVIVAL_RECORD_RES)
		{
			// 생존전 순위 받음
			Process_SurvivalRecordList( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_OPEN_RANDOMBOX_RES )
		{
			// Many purchase, sell, compose and reward replies do nothing here but clear
			// m_RequestLock. A new reply type of this kind needs its own branch with the same
			// line, or the lock is never released.
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_SELECT_RES )
		{
			// Weapon and equipment selection replies are parsed rather than just releasing the
			// lock.
			Process_WeaponSelect( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_SELECT_EQUIPMENT_RES )
		{
			Process_EquipmentSelect( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_FRIEND_GUN_USE_INFO_RES )
		{
			// Routes the friend gun use list reply.
			Process_FriendGunUseList( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_HUNTER_USE_LIST_RES )
		{
			Process_HunterUserList( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_COMPOSE_RES )
		{
			// Weapon compose is one of the lock-only replies, like the purchases above.
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_USER_SEND_TUTORIAL_REWARD_RES )
		{
			// The tutorial replies are each parsed by a separate handler. None of them clears
			// m_RequestLock.
			Process_TutorialReward( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_CHECK_TUTORIAL_RES )
		{
			Process_CheckTutorial( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_CHARACTER_TUTORIAL_RES )
		{
			Process_TutorialCharacter( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_ABILITY_TUTORIAL_COMPOSE_RES )
		{
			Process_AbilityTutorialCompose( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_HEART_TUTORIAL_RES )
		{
			Process_HeartTutorial( packet );
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_SELL_RES )
		{
			// Weapon sell, heart purchase, special material purchase and the water and gold
			// purchases below only release the lock.
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_HEART_RES )
		{
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_SPECIAL_ABILITY_MATERIAL_BUY_RES)
		{
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WATER_PAYLOAD_RES)
		{
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_GOLD_RES)
		{
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_BUY_WATER_RES)
		{
			m_RequestLock = false;
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_GET_WATER_INFO_RES)
		{
			// Water info is parsed, unlike the water purchase replies next to it.
			Process_WaterInfo(packet);
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_USER_SURVIVAL_CHAMP_FRIEND_RES )
		{
			// The three survival champion replies each go to their own handler.
			Process_SurvivalChampFriendList( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_USER_ADD_CHAMP_INFO_RES )
		{
			Process_GameSurvivalAddMyInfo( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_USER_UPDATE_CHAMP_INFO_RES )
		{
			Process_GameSurvivalUpdateMyInfo( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_UPGRADE_WEAPON_LEVEL_RES )
		{
			// Weapon level upgrade and weapon purchase replies only clear the lock.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_BUY_WEAPON_RES )
		{
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_FRIEND_CANDIDATE_LIST_RES )
		{
			// The friend-list replies each have one handler, and none touches m_RequestLock.
			Process_FriendCandidateList( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_RECV_FRIEND_LIST_RES )
		{
			Process_RecvFriendList( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SEND_FRIEND_LIST_RES )
		{
			Process_SendFriendList( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_FIND_FRIEND_RES )
		{
			Process_FindFriend( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_FRIEND_LIST_RES )
		{
			Process_FriendList( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_RECVED_FRIEND_CONFIRM_RES )
		{
			Process_RecvedFriendConfirm( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_REMOVE_FRIEND_RES )
		{
			Process_RemoveFriend( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_REJECT_RECVED_FRIEND_RES )
		{
			Process_RejectRecvedFriend( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_CANCEL_SEND_FRIEND_RES )
		{
			Process_CancelSendFriend( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_FRIEND_REGISTRATION_RES )
		{
			Process_FriendRegistration( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_MAIL_LIST_RES )
		{
			// Mail list, send and delete are parsed. Receiving a mail item only releases the lock.
			Process_MailList( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SEND_MAIL_RES )
		{
			Process_SendMail( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_RECV_MAIL_ITEM_RES )
		{
			// The mail item reply carries nothing this class reads, so clearing the lock is all
			// that happens here.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_DEL_MAIL_RES )
		{
			Process_DelMail( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_CHECK_ACHIEVE_ID_RES )
		{
			// Achievement and platform-ID replies each go to their own handler.
			Process_CheckAchieveID( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SET_GOOGLE_PLAY_ID_RES )
		{
			Process_SetGooglePlayID( packet );
		}
        else if (packet.GetPacketCommand() == EPacketNum.S2C_SET_GAME_CENTER_ID_RES)
        {
            Process_SetGameCenterID( packet );
        }
		else if( packet.GetPacketCommand() == EPacketNum.S2C_FREE_WEAPON_BOX_RES )
		{
			// The free weapon box reply only releases the lock.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_GUNBOOK_BONUS_RES )
		{
			// The gun-book bonus is parsed before the lock is released. If the handler throws, the
			// lock stays set.
			Process_GunBookCompleteBonus( packet );
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_GUNBOOK_HAVE_LIST_RES )
		{
			// The have-list reply follows the same order: parse, then clear the lock.
			Process_GunBookHaveList( packet );
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_WEAPON_GUNBOOK_NEW_BONUS_RES )
		{
			// The new-bonus reply releases the lock without being parsed.
			m_RequestLock = false;
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_GAME_EVENT_LIST_RES )
		{
			// Routes the game event list and the day quest update. The quest reward reply below
			// only releases the lock.
			Process_GameEventList( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_UPDATE_DAY_QUEST_RES )
		{
			Process_UpdateDayQuest( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_QUEST_REWARD_RES )
		{
			m_RequestLock = false;
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_GCM_REG_ID_RES )
		{
			// The push-notification registration and enable replies each have a handler.
			Process_GCMRegister( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_APNS_REG_ID_RES )
		{
			Process_APNSRegister( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_PUSH_ENABLE_RES )
		{
			Process_PushEnable( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_PUSH_ENABLE_STATUS_RES )
		{
			Process_PushEnableStatus( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_SURVIVAL_OPEN_INFO_RES )
		{
			// Routes survival open info and the withdrawal reply.
			Process_SurvivalOpenInfo( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_USER_WITHDRAWAL_RES )
		{
			Process_Withdrawal( packet );
		}
        else if (packet.GetPacketCommand() == EPacketNum.S2C_ONLY_CREATE_USER_ID_RES)
        {
            // Two account-creation replies are told apart by code: one that only creates the ID
            // and one that creates the user ID.
            Process_OnlyCreateUserID(packet);
        }
		else if (packet.GetPacketCommand() == EPacketNum.S2C_CREATE_USER_ID_RES )
		{
			Process_CreateUserID( packet );
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_APPLY_USER_NICK_RES )
		{
			// The nickname, password-finding and login replies follow, each with its own handler.
			Process_ApplyUserNickname( packet );
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_FIND_PASSWORD_RES)
		{
			Process_FindPassword( packet );
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_LOGIN_BY_USER_ID_RES)
		{
			Process_LogInByUserID( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_SET_FACEBOOK_ACCESS_TOKEN_RES )
		{
			Process_SetFacebookAccessToken( packet );
		}
		else if( packet.GetPacketCommand() == EPacketNum.S2C_INVITE_FRIEND_LIST_RES )
		{
			// The invite friend list reply is parsed here.
			Process_GetInviteFriendList( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_REWARD_CROSS_RES )
		{
			// Cross rewards are parsed here.
			Process_CrossReward( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_EQUIP_LOCK_RES )
		{
			// An equipment lock toggle has no data handler. Releasing the button lock is the only
			// client-side effect before the UI update below.
			m_RequestLock = false;
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_INFO_RES )
		{
			// Of the dog-search replies, only the info and random-levelup replies are parsed here.
			// The buy, special-levelup, start, unlock and complete replies only reach the UI.
			Process_DogSearchInfo2( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_BUY_DOG_RES )
		{
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_LEVELUP_SPECIAL_RES )
		{
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_LEVELUP_RANDOM_RES )
		{
			// Random level-up is parsed, while special level-up above has an empty branch.
			Process_DogSearchLevelupRandom( packet );
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_START_RES )
		{
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_UNLOCK_REGION_RES )
		{
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_DOGSEARCH_UPDATE_COMPLETE_RES )
		{
		}
		else if ( packet.GetPacketCommand() == EPacketNum.S2C_TRANSCEND_MATERIAL_SELL_RES )
		{
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_COMMON_INFO_RES)
		{
			// Common info, ranker info, game end, ticket recharge and reward box item replies are
			// parsed. Ticket purchase and box upgrade are not.
			Process_PVPCommonInfo(packet);
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_RANKER_INFO_RES)
		{
			Process_PVPRankerInfo(packet);
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_GAME_END_RES)
		{
			Process_PVPGameResult(packet);
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_TICKET_RECHARGE_RES)
		{
			Process_PVPTicketRecharge(packet);
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_TICKET_BUY_RES)
		{
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_REWARDBOX_GETITEM_RES)
		{
			Process_PVPGetPVPRewardBoxItem(packet);
		}
		else if(packet.GetPacketCommand()==EPacketNum.S2C_PVP_REWARDBOX_UPGRADE_RES)
		{
		}
		else if(packet.GetPacketCommand() == EPacketNum.S2C_EVENT_MISSION_VSME_GETREWARD_RES)
		{
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_TAKE_COLLECT_GOLD_RES)
		{
			// The collect-gold reply and the mission info reply have separate handlers.
			Process_TakeCollectGold(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_COLLECT_GOLD_MISSION_INFO_RES)
		{
			Process_CollectGoldInfo(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_GET_REPEAT_CLEAR_MISSION_REWARD_ITEM_RES)
		{
			// Routes the repeat-clear mission reward item reply.
			Process_GetRepeatClearMissionRewardItem(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_GET_SERVER_EVENT_INFO_RES)
		{
			Process_GetServerEventInfo(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_TAKE_COLLECT_TUTORIAL_RES)
		{
			// The tutorial gold reply has its own handler, separate from Process_TakeCollectGold.
			Process_TakeGoldTutorial(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_CHARACTER_HEART_INFO_RES)
		{
			// The heart info reply is parsed here.
			Process_CharacterHeartInfo(packet);
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_ACCOUNT_SKILL_LEARN_INFO_RES)
		{
		}
		else if (packet.GetPacketCommand() == EPacketNum.S2C_AD_END_RES)
		{
			// Ad-end replies go straight to the UIEventHandler on the object named "ADSPrefab".
			// GameObject.Find returns null when no active object has that name, and then the reply
			// only reaches the UI manager below.
			GameObject adsObject = GameObject.Find("ADSPrefab");
			// The name lookup happens on every ad-end reply.
			if (adsObject != null)
			{
				// The ad object's handler gets the same packet object, and the UI manager gets it
				// again afterwards.
				adsObject.GetComponent<UIEventHandler>().Process_Packet(packet);
			}
		}
        else if (packet.GetPacketCommand() == EPacketNum.S2C_FACEBOOK_INVITE_REQ)
        {
            // The two Facebook codes each go to their own handler.
            Process_FaceBookInvite(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.S2C_FACEBOOK_FRIEND_TO_MY_FRIEND_REQ)
        {
            // Routes the Facebook friend-to-my-friend code to its handler.
            Process_FaceFriendToMyFriend(packet);
        }
        else if (packet.GetPacketCommand() == EPacketNum.C2S_TEST_REQ)
		{
		}


		//UI 핸들러 패킷 처리
		if(ObjectManagerScript.UIManagerScript)
		{
			// This runs after the branch above, so anything that branch changed, m_RequestLock
			// included, is already set when the UI manager gets the packet. If the check fails,
			// the packet is not delivered to the UI at all.
			ObjectManagerScript.UIManagerScript.Process_Packet( packet );
		}
	}
}
