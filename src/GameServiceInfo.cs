/*
 * Holds service settings and live-ops data handed to the game client through its setters: sell and
 * upgrade prices, survival rewards, notices, timed event buffs, product sale windows, daily
 * purchase counts, VIP boost state, and "new" badges for the stash, shop and quest menus. Most
 * members are plain setters paired with getters, and the fixed-size arrays are allocated once in
 * the constructor and indexed by grade or type, often 0-based on the setter side and 1-based on
 * the getter side. Each time-dependent check reads the current game time from GameScript's time
 * manager and tests an inclusive start-to-end window. The stash badges are two-level: SetStashNew
 * keeps per-item flags and three category flags in step and then refreshes the UI alarms, and
 * AddWeaponMaterialInfo feeds it whenever material is gained. Several price and material tables
 * live as literals inside methods rather than in fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameServiceInfo : BaseObject
{
    /// <summary>
    /// Allocates and zeroes each fixed-size table, and these sizes are the ranges the indexers
    /// below depend on: a 5x5 survival reward table, 5 second-survival rewards, 6 gun grades, 4
    /// mission difficulties, 6 gear grades, 2 drone grades, 9 material types and 5 awaken types.
    /// </summary>
    public GameServiceInfo()
    {
        // Awake comes from BaseObject and runs before any of the fields below are set up.
        Awake();

        // 무기 슬롯 개수
        m_MaxWeaponSlotCount = new MyVar_int();
        // Five slots is the starting value until SetMaxWeaponSlotCount replaces it; the count is
        // kept inside a MyVar_int and is only read and written through its MyVar property.
        m_MaxWeaponSlotCount.MyVar = 5;

        // 생존 미션 현상금
        m_SurvivalReward = new int[5][];
        // The outer index is the Grade argument of SetSurvivalReward and the inner one the
        // RankGroup, both running 0 to 4.
        for (int i = 0; i < 5; ++i)
        {
            m_SurvivalReward[i] = new int[5];

            for (int j = 0; j < 5; ++j)
            {
                m_SurvivalReward[i][j] = 0;
                m_SurvivalReward[i][j] = 0;
            }
        }

        // 생존 미션 2 현상금
        m_SurvivalReward2 = new int[5];
        for (int i = 0; i < 5; ++i)
        {
            m_SurvivalReward2[i] = 0;
            m_SurvivalReward2[i] = 0;
        }

        // 총 판매가격
        m_GunSellPrice = new int[6];
        for (int i = 0; i < 6; ++i)
        {
            m_GunSellPrice[i] = 0;
            m_GunSellPrice[i] = 0;
        }

        // 의뢰 챕터 난이도
        m_MissionDifficultValue = new float[4];
        for (int i = 0; i < 4; ++i)
        {
            m_MissionDifficultValue[i] = 0;
            m_MissionDifficultValue[i] = 0;
        }

        // 기어 판매가격
        m_EquipSellPrice = new int[6];
        for (int i = 0; i < 6; ++i)
        {
            m_EquipSellPrice[i] = 0;
            m_EquipSellPrice[i] = 0;
        }

        // 기어 강화가격
        m_EquipLevelUpPrice = new int[6];
        for (int i = 0; i < 6; ++i)
        {
            m_EquipLevelUpPrice[i] = 0;
            m_EquipLevelUpPrice[i] = 0;
        }

        // 드론 판매가격
        m_DogSellPrice = new int[2];
        for (int i = 0; i < 2; ++i)
        {
            m_DogSellPrice[i] = 0;
            m_DogSellPrice[i] = 0;
        }

        // 무기 제조 재료 정보
        m_WeaponMaterialInfo = new int[9];
        for (int i = 0; i < 9; ++i)
        {
            m_WeaponMaterialInfo[i] = 0;
            m_WeaponMaterialInfo[i] = 0;
        }

        // 무기 각성 재료
        m_WeaponAwakenInfo = new int[5];
        for (int i = 0; i < 5; ++i)
        {
            m_WeaponAwakenInfo[i] = 0;
            m_WeaponAwakenInfo[i] = 0;
        }

        // Clears the stash badge flags; the bounds 3, 9, 51 and 4 equal the array lengths declared
        // at the end of the class and the loop bounds inside SetStashNew.
        for( int i = 0; i < 3; ++i )
            m_StashNew[i] = false;

        for (int i = 0; i < 9; ++i)
            m_MaterialNew[i] = false;

        for (int i = 0; i < 51; ++i)
            m_AbilityNew[i] = false;

        for (int i = 0; i < 4; ++i)
            m_PortionNew[i] = false;

    }

    /// <summary>
    /// Runs as a finalizer when the garbage collector reclaims the object, so the timing is not
    /// predictable; it hands the slot-count wrapper to RemoveValue and then drops the reference.
    /// </summary>
    ~GameServiceInfo()
    {
        if (m_MaxWeaponSlotCount != null)
        {
            m_MaxWeaponSlotCount.RemoveValue();
            m_MaxWeaponSlotCount = null;
        }
    }

    // 보관함 New 체크
    public bool IsStashNew()
    {
        // True when at least one of the three stash categories (0 materials, 1 abilities, 2
        // potions) carries a badge; SetStashNew is what keeps these category flags in line with
        // the per-item flags.
        for (int i = 0; i < 3; i++)
        {
            if (m_StashNew[i])
            {
                return true;
            }
        }
        return false;
    }

    public bool GetStashNew(int index)
    {
        // Only indexes 0 to 2 exist; anything else throws IndexOutOfRangeException.
        return m_StashNew[index];
    }
    
    /// <summary>
    /// Raises or clears a stash "new" badge: index picks the category and type the item inside it.
    /// Every call, raising or clearing, ends by refreshing the stash alarm on the main menu's top
    /// panel, so that panel must already exist.
    /// </summary>
    public void SetStashNew(int index, bool state, int type = 0)
    {
        // Raising sets the category flag and the item flag together. Example: SetStashNew(1, true,
        // 7) sets m_StashNew[1] and m_AbilityNew[7]. type has to fit the chosen category's array
        // (9, 51 or 4 entries) or the write throws.
        if (state)
        {        
            m_StashNew[index] = state;

            if (index == 0)
                m_MaterialNew[type] = state;
            else if (index == 1)
                m_AbilityNew[type] = state;
            else if (index == 2)
                m_PortionNew[type] = state;

            // When the gun material popup is open, it redraws its badges immediately; the null and
            // activeSelf checks keep a missing or hidden popup from being touched.
            if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial != null &&
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial.activeSelf == true)
                ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunMaterial.GetComponent<UIEHPopupGunMaterial>().SetNewAlarm();
        }
        else
        {
            if (state == false)
            {
                // Clearing materials or potions wipes the whole category at once, so the type
                // argument has no effect for index 0 and 2 when state is false.
                if (index == 0)
                {
                    m_StashNew[index] = state;

                    for (int i = 0; i < 9; i++)
                        m_MaterialNew[i] = state;
                }
                else if (index == 1)
                {
                    // Abilities are cleared one item at a time, and the category badge goes off
                    // only when the scan finds no ability flag still set. Example: with abilities
                    // 3 and 7 flagged, clearing 7 leaves m_StashNew[1] true; clearing 3 afterwards
                    // turns it off.
                    m_AbilityNew[type] = state;

                    bool _State = false;
                    for( int i = 0; i < 51; ++i )
                    {
                        if (m_AbilityNew[i])
                            _State = true;
                    }
                    if( _State == false )
                        m_StashNew[index] = state;
                }
                else if (index == 2)
                {
                    m_StashNew[index] = state;

                    for (int i = 0; i < 4; ++i)
                        m_PortionNew[i] = state;
                }
            }            
        }

        // 메인 메뉴 우측 상단 보관함 New 체크 
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetStashNewAlarm();
    }

    /// <summary>
    /// Per-item badge reads; valid indexes are 0 to 8 here, 0 to 50 for abilities and 0 to 3 for
    /// potions.
    /// </summary>
    public bool GetMaterialNew(int index)
    {
        return m_MaterialNew[index];
    }

    public bool GetAbilityNew(int index)
    {
        return m_AbilityNew[index];
    }
    public bool GetPortionNew(int index)
    {
        return m_PortionNew[index];
    }
    // 보관함 New 체크

    public class NoticeInfo
    { 
        public int      Num;
        /// <summary>
        /// Type also steers GetMinURLIndex, which only looks at Type 1 and above, and RemoveNotice,
        /// which can only drop Type 3 and above.
        /// </summary>
        public int      Type;       // 공지사항 타입
        /// <summary>
        /// This is the value GetMinURLIndex takes the minimum of.
        /// </summary>
        public int      ImgIndex;   // 서버 icon 인덱스
        public string   Contents;   // 공지내용
        public string   Link;       // 링크주소
    }

    public class EventBuffInfo
    {
        /// <summary>
        /// The buff checks compare this against 1 for mission buffs and 2 for survival buffs.
        /// </summary>
        public int      GameType;       // 이벤트 보너스가 적용되는 게임타입 (생존, 의뢰)
        /// <summary>
        /// Stored 1-based with 0 meaning every level or difficulty; the checks add one to the
        /// 0-based argument before comparing.
        /// </summary>
        public int      Diffcult;       // 생존 : 생졵 레벨 , 의뢰 : 난이도
        /// <summary>
        /// Also 1-based with 0 meaning every chapter, and only consulted when Diffcult is not 0.
        /// </summary>
        public int      Chaptor;        // 의뢰 : 챕터 (생존에서는 이용하지 않음)
        /// <summary>
        /// 0 makes the buff apply to every round.
        /// </summary>
        public int      Round;          // 생존 : 라운드
        public int      BonusType;      // 보너스 타입
        public int      BonusValue;     // 보너스 값
        
        /// <summary>
        /// Both ends are compared inclusively against the game-time clock.
        /// </summary>
        public double   StartTime;      // 시작시간
        public double   EndTime;        // 종료 시간
    }

    public class ProductEventInfo
    {
        public int      ProductNo;          // 상품번호
        /// <summary>
        /// Compared against a CommonDefine.CashEvent value cast to int.
        /// </summary>
        public int      EventType;          // 이벤트 타입
        public string   EventDesc;          // 이벤트 설명
        
        public double   StartTime;          // 시작시간
        public double   EndTime;            // 종료시간
    }

    public class ProductLimitSaleInfo
    {
        public int      ProductNo;          // 상품번호
        public string   ProductName;        // 상품이름
        public string   EventDesc;          // 이벤트 설명
        
        /// <summary>
        /// Window tested by IsEnableProductLimitSale; GetProductLimitSaleInfo returns the entry
        /// without looking at it.
        /// </summary>
        public double   StartTime;          // 시작시간
        public double   EndTime;            // 종료시간
    }

    public class InGameItemPriceInfo
    {
        /// <summary>
        /// Lookup key for GetInGameItemPriceInfo, where the first entry with a given number wins.
        /// </summary>
        public int      ProductNo;          // 상품번호
        public int      PriceType;
        public int      ProductPrice;
    }

    public class DayLimitProductInfo
    {
        /// <summary>
        /// Key for the update-or-append in SetDayLimitProductInfo; AddDayLimitProductInfo appends
        /// without checking it.
        /// </summary>
        public int      ProductCode;        // Table 번호
        public int      BuyCount;           // 구매 수량
    }

    public class ProductVIPMonthInfo
    {
        public int      VIPType;            // 상품종류
        /// <summary>
        /// Compared against game time by IsApplyVIPBoost and IsApplyLampBoost, turned into days by
        /// GetVIPBoostRemainTime, and read as seconds after 2000-01-01 00:00 by
        /// GetVIPBoostExpireTime.
        /// </summary>
        public double   EndTime;            // 종료시간
        /// <summary>
        /// SetVIPBoostExpireCheck writes 1 here.
        /// </summary>
        public int      ExpireCheck;        // 만료여부
    }
    /// <summary>
    /// Being a struct, each GetVIPRewardInfo call hands back a copy, so changing the returned value
    /// does not change the list entry.
    /// </summary>
    public struct VIPRewardInfo
    {
        public int      RewardVIPItemType;
        public int      RewardVIPItemDetailType;
        public int      RewardVIPAmount;
    }

    public void AddNotice(NoticeInfo info)
    {
        // Appends without checking for duplicates; insertion order is the order GetNoticeByIndex
        // sees.
        m_NoticeList.Add(info);
    }

    public int GetNoticeCount()
    {
        return m_NoticeList.Count;
    }

    public NoticeInfo GetNoticeByIndex(int Idx)
    {
        // Idx is 0-based and must be below GetNoticeCount; RemoveNotice shifts later entries down,
        // so indexes taken earlier can point elsewhere afterwards.
        return m_NoticeList[Idx];
    }

    public void SetServiceInfo(ServiceInfo info)
    {
        m_ServiceInfo = info;
    }

    public ServiceInfo GetServiceInfo()
    {
        return m_ServiceInfo;
    }

    public void SetCouponUse(int IsUse)
    {
        // Only 1 enables; 0 and any other value disable.
        if (IsUse == 1)
            m_IsCouponUse = true;
        else
            m_IsCouponUse = false;
    }

    public bool IsCouponUse()
    {
        return m_IsCouponUse;
    }

    public void SetFreeChargeUse(int IsUse)
    {
        // Only 1 enables, as with SetCouponUse.
        if (IsUse == 1)
            m_IsFreeChargeUse = true;
        else
            m_IsFreeChargeUse = false;
    }

    public bool IsFreeChargeUse()
    {
        return m_IsFreeChargeUse;
    }

    public void SetMaxWeaponSlotCount(int Count)
    {
        // Writes through the MyVar_int wrapper made in the constructor; it is never replaced, only
        // released by the finalizer.
        m_MaxWeaponSlotCount.MyVar = Count;
    }

    public int GetMaxWeaponSlotCount()
    {
        return m_MaxWeaponSlotCount.MyVar;
    }

    public void SetNoticeURL(string URL)
    {
        m_NoticeURL = URL;
    }

    /// <summary>
    /// Finds the smallest ImgIndex among notices of Type 1 or higher, starting from 100000000 as a
    /// "none seen" sentinel. Example: Type-1 notices with ImgIndex 7 and 3 plus a Type-0 notice
    /// with ImgIndex 1 give 3.
    /// </summary>
    public int GetMinURLIndex()
    {
        int MinIdx = 100000000;
        for (int i = 0; i < m_NoticeList.Count; i++)
        {
            if (m_NoticeList[i].Type >= 1)
            {
                if (m_NoticeList[i].ImgIndex < MinIdx)
                {
                    MinIdx = m_NoticeList[i].ImgIndex;
                }
            }
        }

        // No qualifying notice was found, so the result falls back to 0 instead of returning the
        // sentinel; an actual minimum of exactly 100000000 also ends up as 0.
        if (MinIdx == 100000000)
        {
            MinIdx = 0;
        }

        return MinIdx;
    }

    public void SetGunBookRewardCount(int Type, int Count)
    {
        // Type 0 to 3 select the SMG, AR, SG and SR counters in that order; any other Type changes
        // nothing.
        if (Type == 0)
        {
            m_SMG_CompleteBonusCount = Count;
        }
        else if (Type == 1)
        {
            m_AR_CompleteBonusCount = Count;
        }
        else if (Type == 2)
        {
            m_SG_CompleteBonusCount = Count;
        }
        else if (Type == 3)
        {
            m_SR_CompleteBonusCount = Count;
        }
    }

    public int GetGunBookRewardCount(int Type)
    {
        // Same Type mapping as SetGunBookRewardCount; unknown types read as 0.
        if (Type == 0)
        {
            return m_SMG_CompleteBonusCount;
        }
        else if (Type == 1)
        {
            return m_AR_CompleteBonusCount;
        }
        else if (Type == 2)
        {
            return m_SG_CompleteBonusCount;
        }
        else if (Type == 3)
        {
            return m_SR_CompleteBonusCount;
        }

        return 0;
    }

    public void SetRankResetTime(int RankResetTime)
    {
        m_RankResetTime = RankResetTime;
    }

    public int GetRankResetTime()
    {
        return m_RankResetTime;
    }

    public void SetSurvivalReward(int Grade, int RankGroup, int Count)
    {
        // Both indexes run 0 to 4, matching the 5x5 table allocated in the constructor.
        m_SurvivalReward[Grade][RankGroup] = Count;
    }

    public int GetSurvivalReward(int Grade, int RankGroup)
    {
        return m_SurvivalReward[Grade][RankGroup];
    }

    public void SetSurvivalReward2(int Grade, int Count)
    {
        // Grade here is 0 to 4, unlike the 1-based grades of the sell-price getters.
        m_SurvivalReward2[Grade] = Count;
    }

    public int GetSurvivalReward2(int Grade)
    {
        return m_SurvivalReward2[Grade];
    }

    public void SetGuestModeEnable(int GuestMode)
    {
        if (GuestMode == 1)
            m_GuestModeEnable = true;
        else
            m_GuestModeEnable = false;
    }

    public bool IsGuestModeEnable()
    {
        return m_GuestModeEnable;
    }

    public void SetGunSellPrice(int Index, int Price)
    {
        // The setter takes a 0-based Index while GetGunSellPrice takes a 1-based Grade: the value
        // stored by SetGunSellPrice(0, p) is what GetGunSellPrice(1) returns. Valid indexes are 0
        // to 5.
        m_GunSellPrice[Index] = Price;
    }

    public int GetGunSellPrice(int Grade)
    {
        // Grade 1 to 6; grade 0 reads index -1 and throws.
        return m_GunSellPrice[Grade-1];
    }

    /// <summary>
    /// Reads the ability upgrade cost from a table per grade, indexed by current level 0 to 9,
    /// where level 0 costs 0. Example: grade 3 at level 4 costs 10000. Grades other than 2, 3 and 4
    /// cost 0, and a level above 9 throws IndexOutOfRangeException.
    /// </summary>
    public int GetGunAbilityUpPrice(int CurGrade, int CurLv)
    {
        if (CurGrade == 2)
        {
            int[] PriceTable = { 0, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000 };
            return PriceTable[CurLv];
        }
        else if (CurGrade == 3)
        {
            int[] PriceTable = { 0, 4000, 6000, 8000, 10000, 12000, 14000, 16000, 18000, 20000 };
            return PriceTable[CurLv];
        }
        else if (CurGrade == 4)
        {
            int[] PriceTable = { 0, 6000, 9000, 12000, 15000, 18000, 21000, 24000, 27000, 30000 };
            return PriceTable[CurLv];
        }

        return 0;
    }

    /// <summary>
    /// Same shape as GetGunAbilityUpPrice with each entry a thousandth of the gold cost. Example:
    /// grade 4 at level 2 needs 9; unknown grades need 0.
    /// </summary>
    public int GetGunAbilityUpMaterial(int CurGrade, int CurLv)
    {
        if (CurGrade == 2)
        {
            int[] PriceTable = { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            return PriceTable[CurLv];
        }
        else if (CurGrade == 3)
        {
            int[] PriceTable = { 0, 4, 6, 8, 10, 12, 14, 16, 18, 20 };
            return PriceTable[CurLv];
        }
        else if (CurGrade == 4)
        {
            int[] PriceTable = { 0, 6, 9, 12, 15, 18, 21, 24, 27, 30 };
            return PriceTable[CurLv];
        }
        return 0;
    }

    /// <summary>
    /// Grade 2 to 4 with one to three stars picks a fixed cost, e.g. grade 3 with two stars costs
    /// 60; any other combination, zero stars included, returns 0.
    /// </summary>
    public int GetGunAbilityMaterialPrice(int CurGrade, int CurStarCount)
    {
        if (CurGrade == 2)
        {
            if (CurStarCount == 1)
                return 20;
            if( CurStarCount == 2 )
                return 25;
            if( CurStarCount == 3 )
                return 30;
        }
        else if (CurGrade == 3)
        {
            if (CurStarCount == 1)
                return 50;
            if( CurStarCount == 2 )
                return 60;
            if( CurStarCount == 3 )
                return 70;
        }
        else if (CurGrade == 4)
        {
            if (CurStarCount == 1)
                return 100;
            if( CurStarCount == 2 )
                return 120;
            if( CurStarCount == 3 )
                return 140;
        }

        return 0;
    }

    public int GetGunAbilityDeletePrice(int AbilityStarCount, EWeaponAbility Ability)
    {
        // Combines the ability's grade (1 to 3) with the 1-based star count to index the
        // delete-price table from GunAbilityTable. Example: E_Critical has grade 2, so three stars
        // read row 1, column 2. A star count of 0 indexes -1 and throws.
        int AbilityGrade = GetAbilityGrade(Ability);
        GunAbilityTable.AbilityDeltePrice[] _AbilityDeletePrice = ObjectManagerScript.GunAbilityTableScript.GetAbilityDeletePrice();
        int DeletePrice = _AbilityDeletePrice[AbilityGrade - 1].AbilityDeletePrice[AbilityStarCount - 1];

        return DeletePrice;        
      
    }

    public int GetSlotPrice(int GunGrade)
    {
        // Grades 1 to 6 cost 10 to 60 in steps of 10; grades outside that range throw.
        int[] PriceTable = { 10, 20, 30, 40, 50, 60 };
        return PriceTable[GunGrade-1];
    }

    public CommonDefine.EWeaponMaterialType GetMidGunComposeMaterial(int GunCategory)
    {
        // Category 0 to 3 picks the mid-tier material for SMG, AR, SG or SR; any other category
        // falls back to Low_All.
        CommonDefine.EWeaponMaterialType MatType = CommonDefine.EWeaponMaterialType.Low_All;

        if (GunCategory == 0)
            MatType = CommonDefine.EWeaponMaterialType.Mid_SMG;
        else if (GunCategory == 1)
            MatType = CommonDefine.EWeaponMaterialType.Mid_AR;
        else if (GunCategory == 2)
            MatType = CommonDefine.EWeaponMaterialType.Mid_SG;
        else if (GunCategory == 3)
            MatType = CommonDefine.EWeaponMaterialType.Mid_SR;

        return MatType;
    }
    public CommonDefine.EWeaponMaterialType GetHighGunComposeMaterial(int GunCategory)
    {
        // Same mapping as GetMidGunComposeMaterial but for the high-tier materials, with Low_All
        // again the fallback.
        CommonDefine.EWeaponMaterialType MatType = CommonDefine.EWeaponMaterialType.Low_All;

        if (GunCategory == 0)
            MatType = CommonDefine.EWeaponMaterialType.High_SMG;
        else if (GunCategory == 1)
            MatType = CommonDefine.EWeaponMaterialType.High_AR;
        else if (GunCategory == 2)
            MatType = CommonDefine.EWeaponMaterialType.High_SG;
        else if (GunCategory == 3)
            MatType = CommonDefine.EWeaponMaterialType.High_SR;

        return MatType;
    }

    /// <summary>
    /// Builds the material type number from a base per grade plus a category offset applied only
    /// from grade 3 up. Example: grade 3, category 2 gives 1 + 2 = 3; grade 5, category 3 gives 5 +
    /// 3 = 8; grades 1 and 2 always give 0 and category 0 adds nothing. GunGrade must be 1 to 5.
    /// </summary>
    public CommonDefine.EWeaponMaterialType GetGunComposeMaterial(int GunGrade, int GunCategory)
    {
        // The table is created fresh on each call, so the increments below never carry over to the
        // next call.
        int[] MatTable = { 0, 0, 1, 1, 5 };
        if (GunGrade >= 3)
        {
            if (GunCategory == 1)
                MatTable[GunGrade - 1]++;
            else if (GunCategory == 2)
                MatTable[GunGrade - 1] = MatTable[GunGrade - 1] + 2;
            else if (GunCategory == 3)
                MatTable[GunGrade - 1] = MatTable[GunGrade - 1] + 3;
        }
        return (CommonDefine.EWeaponMaterialType)MatTable[GunGrade - 1];
    }

    public int GetGunComposeMaterialCou(int GunGrade)
    {
        // Amount of material needed for grades 1 to 5, e.g. grade 4 needs 5 and grade 5 needs 3.
        int[] MatCouTable = { 1, 2, 3, 5, 3 };
        return MatCouTable[GunGrade - 1];
    }

    public void AddBuffInfo(EventBuffInfo Info)
    {
        m_EventBuffInfoList.Add(Info);
    }

    /// <summary>
    /// Looks for an active survival buff (GameType 2) whose BonusType equals Type. Round is 0-based
    /// and compared against the stored 1-based round, with a stored 0 matching any round. Example:
    /// Round 2 matches buffs stored with Round 3 or Round 0. The first match returns true.
    /// </summary>
    public bool IsSurvivalEventBuff(int Type, int Round)
    {
        // Game time is read once, so every entry is judged against the same instant.
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        for (int i = 0; i < m_EventBuffInfoList.Count; i++)
        {
            if (m_EventBuffInfoList[i].GameType == 2)
            {
                if (m_EventBuffInfoList[i].StartTime <= GameTime && GameTime <= m_EventBuffInfoList[i].EndTime)
                {
                    if (m_EventBuffInfoList[i].Round == 0 || m_EventBuffInfoList[i].Round == Round + 1)
                    {
                        if (m_EventBuffInfoList[i].BonusType == Type)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks for an active mission buff (GameType 1) with a matching BonusType. A stored Diffcult
    /// of 0 matches every difficulty and chapter; otherwise Diffcult, and Chaptor unless stored as
    /// 0, must equal the 0-based argument plus one. Example: Diffcult 1, Chaptor 4 matches buffs
    /// stored as (0, any), (2, 0) or (2, 5).
    /// </summary>
    public bool IsMissionEventBuff(int Type, int Diffcult, int Chaptor)
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        for (int i = 0; i < m_EventBuffInfoList.Count; i++)
        {
            if (m_EventBuffInfoList[i].GameType == 1)
            {
                if (m_EventBuffInfoList[i].StartTime <= GameTime && GameTime <= m_EventBuffInfoList[i].EndTime)
                {
                    // 전체일 경우
                    if (m_EventBuffInfoList[i].Diffcult == 0)
                    {
                        if (m_EventBuffInfoList[i].BonusType == Type)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // 난이도가 적용되면
                        if (m_EventBuffInfoList[i].Diffcult == (Diffcult + 1))
                        {
                            // 챕터가 전체이면
                            if (m_EventBuffInfoList[i].Chaptor == 0)
                            {
                                // 보너스 타입이 일치하면
                                if (m_EventBuffInfoList[i].BonusType == Type)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                // 챕터가 일치하면
                                if (m_EventBuffInfoList[i].Chaptor == (Chaptor + 1))
                                {
                                    if (m_EventBuffInfoList[i].BonusType == Type)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    public void SetWeaponLvUpRatio(float value)
    {
        m_WeaponLvUpRatio = value;
    }

    public float GetWeaponLvUpRatio()
    {
        return m_WeaponLvUpRatio;
    }

    public void SetMissionDifficultiValue(int Index, float Value)
    {
        // Index 0 to 3, matching the array made in the constructor.
        m_MissionDifficultValue[Index] = Value;
    }

    public float GetMissionDifficultiValue(int index)
    {
        return m_MissionDifficultValue[index];
    }

    public void AddProductEventInfo(ProductEventInfo Info)
    {
        m_ProductEventInfoList.Add(Info);
    }

    /// <summary>
    /// Returns the first entry with this product number and event type whose window contains the
    /// current game time, or null; matching entries outside their window are skipped, not returned.
    /// </summary>
    public ProductEventInfo IsProductEventInfo(int ProductNo, CommonDefine.CashEvent Type)
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        for (int iInfo = 0; iInfo < m_ProductEventInfoList.Count; iInfo++)
        {
            if (m_ProductEventInfoList[iInfo].ProductNo == ProductNo && m_ProductEventInfoList[iInfo].EventType == (int)Type)
            {
                if (m_ProductEventInfoList[iInfo].StartTime <= GameTime && GameTime <= m_ProductEventInfoList[iInfo].EndTime)
                {
                    return m_ProductEventInfoList[iInfo];
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// True if any product has an active event of this type, whatever its product number.
    /// </summary>
    public bool IsProductEventInfo(CommonDefine.CashEvent Type)
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        for (int iInfo = 0; iInfo < m_ProductEventInfoList.Count; iInfo++)
        {
            if (m_ProductEventInfoList[iInfo].EventType == (int)Type)
            {
                if (m_ProductEventInfoList[iInfo].StartTime <= GameTime && GameTime <= m_ProductEventInfoList[iInfo].EndTime)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void AddInGameItemPriceInfo(InGameItemPriceInfo Info)
    {
        m_InGamePriceInfoList.Add(Info);
    }

    public InGameItemPriceInfo GetInGameItemPriceInfo(int ProductNo)
    {
        // First entry whose ProductNo matches, or null; no time window is checked here.
        for (int i = 0; i < m_InGamePriceInfoList.Count; i++)
        {
            if (m_InGamePriceInfoList[i].ProductNo == ProductNo)
            {
                return m_InGamePriceInfoList[i];
            }
        }
        return null;
    }

    public void AddProductLimitSaleInfo(ProductLimitSaleInfo Info)
    {
        m_ProductLimitSaleList.Add(Info);
    }

    public ProductLimitSaleInfo GetProductLimitSaleInfo(int ProductNo)
    {
        for (int i = 0; i < m_ProductLimitSaleList.Count; i++)
        {
            if (m_ProductLimitSaleList[i].ProductNo == ProductNo)
            {
                return m_ProductLimitSaleList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Only the first entry with this ProductNo decides, by whether game time lies inside its
    /// window. A product with no entry at all counts as enabled, so unlisted products return true.
    /// </summary>
    public bool IsEnableProductLimitSale(int ProductNo)
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        for (int i = 0; i < m_ProductLimitSaleList.Count; i++)
        {
            if (m_ProductLimitSaleList[i].ProductNo == ProductNo)
            {
                if (m_ProductLimitSaleList[i].StartTime <= GameTime && GameTime <= m_ProductLimitSaleList[i].EndTime)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return true;
    }

    public void AddDayLimitProductInfo(DayLimitProductInfo Info)
    {
        m_DayLimitProductList.Add(Info);
    }

    public DayLimitProductInfo GetDayLimitProductInfo(int ProductCode)
    {
        for (int i = 0; i < m_DayLimitProductList.Count; i++)
        {
            if (m_DayLimitProductList[i].ProductCode == ProductCode)
            {
                return m_DayLimitProductList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Overwrites BuyCount on the first entry with this code, or appends a new entry when none
    /// exists, so repeated calls keep one entry per code.
    /// </summary>
    public void SetDayLimitProductInfo(int ProductCode, int DayBuyCount)
    {
        for (int i = 0; i < m_DayLimitProductList.Count; i++)
        {
            if (m_DayLimitProductList[i].ProductCode == ProductCode)
            {
                m_DayLimitProductList[i].BuyCount = DayBuyCount;
                return;
            }
        }

        DayLimitProductInfo Info = new DayLimitProductInfo();
        Info.ProductCode = ProductCode;
        Info.BuyCount = DayBuyCount;
        m_DayLimitProductList.Add(Info);
    }

    public void SetEquipSellPrice(int Index, int Price)
    {
        m_EquipSellPrice[Index] = Price;
    }

    public int GetEquipSellPrice(int Grade)
    {
        return m_EquipSellPrice[Grade - 1];
    }

    public void SetEquipLevelUpPrice(int Index, int Price)
    {
        m_EquipLevelUpPrice[Index] = Price;
    }

    public int GetEquipLevelUpPrice(int Grade)
    {
        return m_EquipLevelUpPrice[Grade - 1];
    }

    public void SetMissionBuyEvent(int Type)
    {
        m_SetupMissionBuyEvent = Type;
    }

    public int GetMissionBuyEvent()
    {
        return m_SetupMissionBuyEvent;
    }

    /// <summary>
    /// Removes notices of Type 3 and above whose bit 1 &lt;&lt; (Type + 1) is set in Flag. Example:
    /// Type 3 uses bit 16 and Type 4 bit 32, so Flag 16 removes Type-3 notices and keeps Type-4
    /// ones. Types 0 to 2 are never removed.
    /// </summary>
    public void RemoveNotice(int Flag)
    {
        for (int i = 0; i < m_NoticeList.Count; i++)
        {
            if (m_NoticeList[i].Type >= 3)
            {
                int NewFlag = 1 << (m_NoticeList[i].Type + 1);
                if ((Flag & NewFlag) > 0)
                {
                    m_NoticeList.RemoveAt(i);
                    // Steps back so the entry that slid into slot i after RemoveAt is still
                    // examined.
                    i--;
                }
            }
        }
    }

    public void SetEventQuestTime(double EventQuestStartTime, double EventQuestEndTime)
    {
        m_EventQuestStartTime = EventQuestStartTime;
        m_EventQuestEndTime = EventQuestEndTime;
    }

    public bool IsEventQuestApply()
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

        // Inclusive window check against the stored start and end set by SetEventQuestTime.
        if (m_EventQuestStartTime <= GameTime && GameTime <= m_EventQuestEndTime)
        {
            return true;
        }

        return false;
    }

    public double GetEventQuestEndTime()
    {
        return m_EventQuestEndTime;
    }

    /// <summary>
    /// Stores the latest counters behind the shop and quest badges. IsBuyNew, IsQuestNew and
    /// IsQuestMenuNew compare each against the matching counter saved in DataManager's local data
    /// and report new only when the value here is larger.
    /// </summary>
    public void SetBuyNewState(int BuyMenu, int BuyWeaponNew, int BuyEquipNew, int BuyEtcNew, int QuestNew, 
        int QuestTab01New, int QuestTab02New, int QuestTab03New)
    {
        m_BuyMenu       = BuyMenu;
        m_BuyWeaponNew  = BuyWeaponNew;
        m_BuyEquipNew   = BuyEquipNew;
        m_BuyEtcNew     = BuyEtcNew;

        m_QuestNew      = QuestNew;
        m_QuestTab01New = QuestTab01New;
        m_QuestTab02New = QuestTab02New;
        m_QuestTab03New = QuestTab03New;
    }

    public int GetBuyMenuState()
    {
        return m_BuyMenu;
    }

    public bool IsBuyNew()
    {
        int MyBuyMenu = DataManager.Instance().m_MyLocalData.m_Data.BuyMenu;

        // Example: m_BuyMenu 5 against a locally saved BuyMenu of 4 is new; equal or smaller
        // values are not.
        if (m_BuyMenu > MyBuyMenu)
        {
            return true;
        }

        return false;
    }

    public bool IsBuyNew(int Type)
    {
        // Type 0 covers weapons, 1 equipment and 2 other goods, each against its own saved
        // counter; any other Type returns false.
        if (Type == 0)
        {
            int MyBuyWeaponNew = DataManager.Instance().m_MyLocalData.m_Data.BuyWeaponNew;

            if (m_BuyWeaponNew > MyBuyWeaponNew)
            {
                return true;
            }

        }

        if (Type == 1)
        {
            int MyBuyEquipNew = DataManager.Instance().m_MyLocalData.m_Data.BuyEquipNew;

            if (m_BuyEquipNew > MyBuyEquipNew)
            {
                return true;
            }

        }

        if (Type == 2)
        {
            int MyBuyEtcNew = DataManager.Instance().m_MyLocalData.m_Data.BuyEtcNew;

            if (m_BuyEtcNew > MyBuyEtcNew)
            {
                return true;
            }
        }

        return false;
    }

    public int GetBuyNewState(int Type)
    {
        // Same Type mapping as IsBuyNew; unknown types return 0.
        if (Type == 0)
        {
            return m_BuyWeaponNew;
        }

        if (Type == 1)
        {
            return m_BuyEquipNew;
        }

        if (Type == 2)
        {
            return m_BuyEtcNew;
        }

        return 0;
    }

    public bool IsQuestNew()
    {
        int MyQuestNew = DataManager.Instance().m_MyLocalData.m_Data.QuestNew;

        if (m_QuestNew > MyQuestNew)
        {
            return true;
        }

        return false;        
    }

    public int GetQuestNew()
    {
        return m_QuestNew;
    }

    public bool IsQuestMenuNew(int Type)
    {
        // Type 0 to 2 select quest tabs 1 to 3, each compared with its saved counter; any other
        // Type returns false.
        if (Type == 0)
        {
            int MyQuest01New = DataManager.Instance().m_MyLocalData.m_Data.QuestTab01New;

            if (m_QuestTab01New > MyQuest01New)
            {
                return true;
            }
        }

        if (Type == 1)
        {
            int MyQuest02New = DataManager.Instance().m_MyLocalData.m_Data.QuestTab02New;

            if (m_QuestTab02New > MyQuest02New)
            {
                return true;
            }
        }

        if (Type == 2)
        {
            int MyQuest03New = DataManager.Instance().m_MyLocalData.m_Data.QuestTab03New;

            if (m_QuestTab03New > MyQuest03New)
            {
                return true;
            }
        }

        return false;    
    }

    public int GetQuestMenuNew(int Type)
    {
        // Same Type-to-tab mapping as IsQuestMenuNew; unknown types return 0.
        if (Type == 0)
        {
            return m_QuestTab01New;
        }

        if (Type == 1)
        {
            return m_QuestTab02New;
        }

        if (Type == 2)
        {
            return m_QuestTab03New;
        }

        return 0;
    }

    public void SetDogSellPrice(int Index, int Price)
    {
        // Index 0 or 1, read back by GetDogSellPrice as grade 1 or 2.
        m_DogSellPrice[Index] = Price;
    }

    public int GetDogSellPrice(int Grade)
    {
        return m_DogSellPrice[Grade - 1];
    }

    public void SetWeaponAwakenPosionInfo(CommonDefine.EWeaponAwakenType Index, int Count)
    {        
        // An Index outside 0 to 4 is ignored rather than thrown; the getter mirrors this by
        // returning 0.
        if ((int)Index > -1 && (int)Index < 5)
        {
            m_WeaponAwakenInfo[(int)Index] = Count;
        }
    }

    public void AddWeaponAwakenPosionInfo(CommonDefine.EWeaponAwakenType Index, int Count)
    {
        if ((int)Index > -1 && (int)Index < 5)
        {
            // Adds to the stored count; a negative Count subtracts, with no floor at zero.
            m_WeaponAwakenInfo[(int)Index] += Count;
        }
    }

    public int GetWeaponAwakenPosion(CommonDefine.EWeaponAwakenType Index)
    {
        if ((int)Index > -1 && (int)Index < 5)
        {
            return m_WeaponAwakenInfo[(int)Index];
        }
        else
        {
            return 0;
        }
    }

    public void SetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType Index, int Count)
    {
        // Same silent range check as the awaken setters, here over the 9 material types.
        if ((int)Index > -1 && (int)Index < 9)
        {
            m_WeaponMaterialInfo[(int)Index] = Count;
        }
    }

    public void AddWeaponMaterialInfo(CommonDefine.EWeaponMaterialType Index, int Count)
    {
        if ((int)Index > -1 && (int)Index < 9)
        {
            m_WeaponMaterialInfo[(int)Index] += Count;
        }
		
		// Marks this material type as new in the stash through the instance DataManager holds,
		// which also redraws the stash alarms.
		DataManager.Instance().m_ServiceInfo.SetStashNew(0, true, (int)Index);
    }

    public int GetWeaponMaterialInfo(CommonDefine.EWeaponMaterialType Index)
    {
        if ((int)Index > -1 && (int)Index < 9)
        {
            return m_WeaponMaterialInfo[(int)Index];
        }
        else
        {
            return 0;
        }
    }
      
    // 부스트 클래스 설정
    public void SetVIPBoostInfo(ProductVIPMonthInfo ProductVIPMonthInfo)
    {
        // Stored by reference; SetVIPBoostExpireCheck later writes into this same object.
        m_ProductVIPMonthInfo = ProductVIPMonthInfo;
    }

    public int GetVIPBoostType()
    {
        // m_ProductVIPMonthInfo is null until SetVIPBoostInfo runs, so this and every other VIP
        // reader below throw NullReferenceException before then.
        return m_ProductVIPMonthInfo.VIPType;
    }

    public bool IsApplyLampBoost()
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        // There is no start time, so any game time up to and including EndTime counts as active.
        if (GameTime <= m_ProductVIPMonthInfo.EndTime)
        {
            return true;
        }
        
        return false;
    }

    public bool IsApplyVIPBoost()
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);
        if (GameTime <= m_ProductVIPMonthInfo.EndTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Remaining whole days, rounded up by truncating and adding one, then capped at 30. Example:
    /// 129600 seconds left is 1.5 days, truncated to 1 and shown as 2; an expired boost is clamped
    /// to 0 seconds and still shows 1; 45 days left show 30.
    /// </summary>
    public int GetVIPBoostRemainTime()
    {
        double GameTime = GameScript.GetGameTimeManager().GetTime(GameTimeManager.TimeType.eTime_Game);

        double RemainTime = m_ProductVIPMonthInfo.EndTime - GameTime;

        if (RemainTime < 0)
            RemainTime = 0;

        int RemainDay = (int)(RemainTime / 86400);
        RemainDay++;

        if (RemainDay > 30)
            RemainDay = 30;

        return RemainDay;
    }
    
    public string GetVIPBoostExpireTime()
    {
        // EndTime is taken as seconds after 2000-01-01 00:00 and formatted as year, month, day,
        // hour and minute with Korean unit labels and no zero padding.
        DateTime myTime = DateTime.Parse("2000-01-01 00:00:00");
        myTime = myTime.AddSeconds(m_ProductVIPMonthInfo.EndTime);

        string ExpireTimeStr;
        ExpireTimeStr = myTime.Year.ToString() + "년" + myTime.Month.ToString() + "월 " + myTime.Day.ToString() + "일 " + myTime.Hour.ToString() + "시" + myTime.Minute.ToString() + "분";

        return ExpireTimeStr;
    }

    public int GetVIPBoostExpireCheck()
    {
        return m_ProductVIPMonthInfo.ExpireCheck;
    }

    public void SetVIPBoostExpireCheck()
    {
        // The flag stays 1 until a new ProductVIPMonthInfo object is set.
        m_ProductVIPMonthInfo.ExpireCheck = 1;
    }

    public void AddVIPRewardInfoList(VIPRewardInfo RewardInfo)
    {
        // Entries pile up until ClearVIPRewardInfo empties the list.
        m_VIPRewardInfoList.Add(RewardInfo);
    }

    public int GetVIPRewardCount()
    {
        return m_VIPRewardInfoList.Count;
    }

    public VIPRewardInfo GetVIPRewardInfo(int Index)
    {
        return m_VIPRewardInfoList[Index];
    }

    public void ClearVIPRewardInfo()
    {
        m_VIPRewardInfoList.Clear();
    }

    public void SetVIPFreeApply(int VIPFree)
    {
        m_VIPFree = VIPFree;
    }

    public int GetVIPFreeApply()
    {
        return m_VIPFree;
    }

    public void SetComebackUserEventApply(int ComebackUserEventApply, int ComebackUserWeapon)
    {
        m_ComebackUserEventApply = ComebackUserEventApply;
        m_ComebackUserWeapon = ComebackUserWeapon;

    }

    public int IsComebackUserEventApply()
    {
        // Returns the stored int unchanged rather than converting it to a bool.
        return m_ComebackUserEventApply;
    }

    public int GetComebackUserWeapon()
    {
        return m_ComebackUserWeapon;
    }
    /// <summary>
    /// Returns the higher of the two abilities' quality levels. Both default to 0, whose quality is
    /// 1, so a single-ability call never drops below 1. Example: E_HeadShot (4) with E_Critical (3)
    /// gives 4.
    /// </summary>
    public int GetQualityByAbility(EWeaponAbility Ability1 = 0, EWeaponAbility Ability2 = 0)
    {
        int Ability1Quality = GetQuality(Ability1);
        int Ability2Quality = GetQuality(Ability2);

        if (Ability1Quality >= Ability2Quality)
            return Ability1Quality;
        
        return Ability2Quality;
        
    }

    /// <summary>
    /// Grade 3 for the first four abilities, 2 for the next four, and 1 for everything else, listed
    /// or not; GetGunAbilityDeletePrice uses this as a 1-based row.
    /// </summary>
    public int GetAbilityGrade(EWeaponAbility Ability)
    {
        if (Ability == (EWeaponAbility.E_HeadShot)
        || Ability == (EWeaponAbility.E_FireShot)
        || Ability == (EWeaponAbility.E_FrostPillar)
        || Ability == (EWeaponAbility.E_CorpseExplosion))
            return 3;

        if (Ability == (EWeaponAbility.E_Adrenaline)
        || Ability == (EWeaponAbility.E_RegenerateAmmo)
        || Ability == (EWeaponAbility.E_LightningShot)
        || Ability == (EWeaponAbility.E_Critical))
            return 2;

        if (Ability == (EWeaponAbility.E_Training)
         || Ability == (EWeaponAbility.E_LastFever)
         || Ability == (EWeaponAbility.E_CloseCritical)
         || Ability == (EWeaponAbility.E_AdvancedRemainBullet)
         || Ability == (EWeaponAbility.E_AdvancedFirstBullet)
         || Ability == (EWeaponAbility.E_AdvancedBulletShell)
         || Ability == (EWeaponAbility.E_Penetration)
         || Ability == (EWeaponAbility.E_BodyShot)
         || Ability == (EWeaponAbility.E_RegenerateMagazine))
            return 1;

        return 1;
    }
    /// <summary>
    /// Same grouping as GetAbilityGrade raised by one (4, 3, 2), with E_Lock, 0 and every unlisted
    /// ability all at 1.
    /// </summary>
    private int GetQuality(EWeaponAbility Ability)
    {
        if (Ability == (EWeaponAbility.E_HeadShot)
        || Ability == (EWeaponAbility.E_FireShot)
        || Ability == (EWeaponAbility.E_FrostPillar)
        || Ability == (EWeaponAbility.E_CorpseExplosion))
            return 4;

        if (Ability == (EWeaponAbility.E_Adrenaline)
        || Ability == (EWeaponAbility.E_RegenerateAmmo)
        || Ability == (EWeaponAbility.E_LightningShot)
        || Ability == (EWeaponAbility.E_Critical))
            return 3;

        if (Ability == (EWeaponAbility.E_Training)
         || Ability == (EWeaponAbility.E_LastFever)
         || Ability == (EWeaponAbility.E_CloseCritical)
         || Ability == (EWeaponAbility.E_AdvancedRemainBullet)
         || Ability == (EWeaponAbility.E_AdvancedFirstBullet)
         || Ability == (EWeaponAbility.E_AdvancedBulletShell)
         || Ability == (EWeaponAbility.E_Penetration)
         || Ability == (EWeaponAbility.E_BodyShot)
         || Ability == (EWeaponAbility.E_RegenerateMagazine))
            return 2;

        if (Ability == (EWeaponAbility.E_Lock)
         || Ability == (0))
            return 1;

        return 1;
    }

    public void SetPVPRankResetTime(int RankResetTime)
    {
        m_PVPRankResetTime = RankResetTime;
    }

    public int GetPVPRankResetTime()
    {
        return m_PVPRankResetTime;
    }

    public void SetPVPRankResetTerm(int RankResetTerm)
    {
        m_PVPRankResetTerm = RankResetTerm;
    }

    public int GetPVPRankResetTerm()
    {
        return m_PVPRankResetTerm;
    }

    /// <summary>
    /// Plain data holder kept as-is by SetServiceInfo; its StartTime and EndTime are strings,
    /// unlike the double times of the event types above.
    /// </summary>
    public class ServiceInfo
    {
        public int Status;          // 서버 상태 정보  -1 서버 장애, 0 정상, 1 서버 점검
        public string StartTime;
        public string EndTime;
        public int VersionCheck;    // 버전 체크 필요 정보
        public string DisplayVersion; // 유저에게만 보여지는 버전 (서버에 보이는 것과 같아 보이게 을 하기 위함 )
        public string UpdateVersion; // 유저에게만 보여지는 버전 (서버에 보이는 것과 같아 보이게 을 하기 위함 )
        public string Comment;      // 서버에서 보여지는 공지사항
    }

    /// <summary>
    /// Filled by AddNotice, pruned by RemoveNotice and read by index.
    /// </summary>
    private List<GameServiceInfo.NoticeInfo> m_NoticeList = new List<GameServiceInfo.NoticeInfo>();             // 공지사항

    private ServiceInfo m_ServiceInfo;                      // 라인 서비스 정보

    private string      m_NoticeURL;                        // 공지사항 URL

    private bool        m_IsCouponUse;                      // 쿠폰 사용 가능 여부

    private bool        m_IsFreeChargeUse;                  // 프리 충전 사용 가능 여부

    /// <summary>
    /// Created in the constructor and released in the finalizer.
    /// </summary>
    private MyVar_int   m_MaxWeaponSlotCount;               // 무기 슬롯 개수

    private int         m_SMG_CompleteBonusCount = 0;
    private int         m_AR_CompleteBonusCount = 0;
    private int         m_SG_CompleteBonusCount = 0;
    private int         m_SR_CompleteBonusCount = 0;

    private int         m_RankResetTime;

    // 생존 미션 현상금
    private int[][]     m_SurvivalReward;

    // 생존 미션 2 현상금
    private int[]       m_SurvivalReward2;

    // 게스트 모드 활성화 여부
    private bool        m_GuestModeEnable;
    
    // 무기 판매가격
    private int[]       m_GunSellPrice;

    /// <summary>
    /// Stored exactly as given; no range is applied here.
    /// </summary>
    private float       m_WeaponLvUpRatio;

    // 무기 의뢰 챕터 난이도
    private List<EventBuffInfo> m_EventBuffInfoList = new List<EventBuffInfo>();
    /// <summary>
    /// Four entries, set and read by a 0-based index.
    /// </summary>
    private float[]     m_MissionDifficultValue;

    // 기어 판매가격
    private int[]       m_EquipSellPrice;

    // 기어 강화가격
    private int[]       m_EquipLevelUpPrice;

    // 드론 판매가격
    private int[]       m_DogSellPrice;

    private int         m_SetupMissionBuyEvent;

    // 무기 제조를 위한, 재료
    private int[]           m_WeaponMaterialInfo;

    // 판매 상품 이벤트 정보
    private List<ProductEventInfo> m_ProductEventInfoList = new List<ProductEventInfo>();

    // 제한 판매 상품 정보
    private List<ProductLimitSaleInfo> m_ProductLimitSaleList = new List<ProductLimitSaleInfo>();

    // 인게임 구매 가격 정보
    private List<InGameItemPriceInfo> m_InGamePriceInfoList = new List<InGameItemPriceInfo>();

    // 일일 구매 제한 상품 목록
    private List<DayLimitProductInfo> m_DayLimitProductList = new List<DayLimitProductInfo>();

    public bool     m_CrossFlag;

    // 이벤트 의뢰 TIme 정보
    private double  m_EventQuestStartTime;
    /// <summary>
    /// Both ends are inclusive in IsEventQuestApply.
    /// </summary>
    private double  m_EventQuestEndTime;

    private int     m_BuyMenu;
    private int     m_BuyWeaponNew;
    private int     m_BuyEquipNew;
    private int     m_BuyEtcNew;

    private int     m_QuestNew;
    private int     m_QuestTab01New;
    private int     m_QuestTab02New;
    private int     m_QuestTab03New;

    // 보관함 New 표시 체크 
    private bool[]   m_StashNew = new bool[3];
    /// <summary>
    /// Per-item stash flags; their lengths must match the constructor loops and the bounds used in
    /// SetStashNew.
    /// </summary>
    private bool[]   m_MaterialNew = new bool[9];
    private bool[]   m_AbilityNew = new bool[51];
    private bool[]   m_PortionNew = new bool[4];
    // 보관함 New 체크

    // 무기 각성 재료
    private int[]           m_WeaponAwakenInfo;

    // VIP 부스트 상품 정보
    private ProductVIPMonthInfo m_ProductVIPMonthInfo;

    private int             m_VIPFree;

    private int m_ComebackUserEventApply;
    private int m_ComebackUserWeapon;

    private List<VIPRewardInfo> m_VIPRewardInfoList = new List<VIPRewardInfo>();

    private int m_PVPRankResetTime;
    private int m_PVPRankResetTerm;

}
