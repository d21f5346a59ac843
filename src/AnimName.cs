/// <summary>
/// Holds enums that name player characters, guns, gun actions, player and zombie animation clips,
/// player action events, animation order slots and extra animation types. There is no logic here,
/// so each member's number comes only from its declaration order or from an explicit assignment.
/// </summary>
public class AnimName
{
    /// <summary>
    /// MAX_SIZE is 6: Common plus the five named characters. none and PC_01 are aliases that reuse
    /// 0 and 1, so turning either value back into a name can yield either alias.
    /// </summary>
    public enum EPCCharacterType
    {
        Common = 0,
        Raymond = 1,
        Kali = 2,
        PsychoJohnny = 3,
        Dohee = 4,
        Shadow = 5,
        MAX_SIZE = 6,
        none = Common,
        PC_01 = Raymond,
    }

    /// <summary>
    /// Values are explicit and not contiguous (1 to 4, then 100), so they cannot index arrays
    /// directly. No member is 0, so a default field of this type matches no name.
    /// </summary>
    public enum EPCGunType
    {
        CZ61 = 1,
        M4A1 = 2,
        SV98 = 3,
        M870 = 4,
        LONG_SWORD = 100,
    }

    /// <summary>
    /// MAX_SIZE becomes 6, the count of the entries before it, so it can size arrays indexed by
    /// this enum.
    /// </summary>
    public enum EPCGunActionType
    {
        Stand = 0,
        Run,
        Fire,
        Reload,
        Fire_Sub,
        UIStand,
        MAX_SIZE,
    }

    /// <summary>
    /// Stand through Reload share 0 to 3 with EPCGunActionType. From 4 on the two differ (MoveLeft
    /// here, Fire_Sub there), so their values are not interchangeable past Reload.
    /// </summary>
    public enum EPCAniName
    {
        Stand = 0,
        Run,
        Fire,
        Reload,
        MoveLeft,
        MoveRight,
        Hit_RAttack,
        Hit_MAttack,
        Hit_Obstacle,
        JumpJump,
        JumpStay,
        JumpLanding,
        Weapon_Change,
        Hit_MAttackDie,
        Hit_RAttackDie,
        RunLeft,
        RunRight,
    }

    /// <summary>
    /// Explicit values run from 0 to 38 without gaps, and the trailing comments name the clip or
    /// situation each one belongs to.
    /// </summary>
    public enum EPCActionType
    {
        M_ATTACKED = 0,             // B_14_damaged_M
        R_ATTACKED = 1,             // B_16_damaged_R
        OBJECT_ATTACKED = 2,        // B_18_damaged_Obstacle
        M_ATTACKED_DIE = 3,         // B_82_Die_Crush_M
        R_ATTACKED_DIE = 4,         // B_83_Die_Rush_R
        WEAPON_CHANGE = 5,          // B_96_Weapon_Change
        M_DIE_SLAPPED = 6,          // B_97_Die_LongDistance
        JUMP_START = 7,               
        JUMP_STAY = 8,
        JUMP_LANDING = 9,
        PARACHUTE_FLY = 10, 
        PARACHUTE_LANDING = 11, 
        DIE_SUPPORTING_FIRE = 12,   // 근접 좀비 사망으로 지원사격
        SMASH_LEFT = 13,            // 중거리 좀비의 damaged_Mid Left 애니
        SMASH_RIGHT = 14,           // 중거리 좀비의 damaged_Mid Right 애니
        DIE_NO_MORE_HP = 15,        // HP 소진으로 인한 죽음
        ATTACKED_LEFT = 16,         // 장거리 좀비의 Attack_Long left
        ATTACKED_RIGHT = 17,        // 장거리 좀비의 Attack_Long right
        LOW_HEALTH_RUN = 18,        // 캐릭터 HP가 일정 이하가 되어 숨거나 돌아다니면서 힐을 힘
        SHORT_JUMP = 19,            // 단거리 이동할때 짧게 점프함
        DIE_NO_MORE_HP_SUPPORTING_FIRE = 20, // HP 소진으로 인한 죽음 + 지원사격
        BIKE_JUMP_IN = 21,
        BIKE_RIDE = 22,
        BIKE_END = 23,
        BIKE_WHEELIE = 24,
        DIE_CONTINUE_ATTACKED_NEXT_PLAYER = 25,
        DIE_CONTINUE_ATTACKED_DIE_PLAYER = 26,
        DIE_CONTINUE_HP_NEXT_PLAYER = 27,
        DIE_CONTINUE_HP_DIE_PLAYER = 28,
        MISSION_SUCCESS_WITH_DEATHANGEL = 29,
        BIG_JUMP_ACT = 30,
        OBJECT_HIT_DIE = 31,
        KALI_DODGE_SHOT = 32,
        THROW_GRENADE = 33,
        SHADOW_BLADE = 34,
        SHADOW_AUTO_DEFENCE = 35,

        // PVP 스피어와 공을 쥐고 움직일 때 사용
        PVP_GOALIN      = 36,
        PVP_READY       = 37,
        
        NONE_WEAPON = 38,
    }

    /// <summary>
    /// Implicit values run from Stand at 0 to Appear at 39, so inserting a member mid-list shifts
    /// every later value.
    /// </summary>
    public enum EZombieAniName
    {
        Stand = 0,
        Move,
        MoveClose,
        MoveLeft,
        MoveRight,
        MAttack,
        Die,
        DieHead,
        Hit,
        RAttack,
        Jump,
        DieBlow_F,
        DieBlow_L,
        DieBlow_R,
        DieBlow_B,
        RAttackReady,
        DieHeadEnd,
        MAttackDie,
        MAttackDie_Bite,
        Die_Kick,
        Die_Run,
        Knockback,
        AttackSurvivor,
        Die_SupportingFire,
        Run,
        Smashed_Fly,
        Thanks,
        BurserkerEscape,
        MoveBack,
        HitClose,
        HitHead,
        HitShield,
        SkyCombo,
        DieSkyComboEnd,
        LastSkyComboHit,
        JumpSkyCombo,
        Stand2,
        Move2,
        Away,
        Appear,
    }

    /// <summary>
    /// The first six entries copy EPCGunActionType up to UIStand (0 to 5). The rest follow
    /// EPCActionType in the same order, so an action's slot is its EPCActionType value plus 6. For
    /// example, WEAPON_CHANGE (5) lines up with Weapon_Change (11), and NONE_WEAPON (38) with
    /// NONE_WEAPON (44).
    /// </summary>
    public enum EPCAnimOrderIndex
    {
        Stand = 0,
        Run,
        Fire,
        Reload,
        Fire_Sub,
        UIStand,
        M_Attacked,
        R_Attacked,
        Object_Attacked,
        M_Attacked_Die,
        R_Attacked_Die,
        Weapon_Change,
        M_Die_Slapped,
        Jump_Start,
        Jump_Stay,
        Jump_Landing,
        Parachute_Fly,
        Parachute_Landing,
        Die_Supporting_Fire,
        Smash_Left,
        Smash_Right,
        Die_No_More_HP,
        Attacked_Left,
        Attacked_Right,
        Low_Health_Run,
        Short_Jump,
        Die_No_More_HP_Supporting_Fire,
        BIKE_JUMP_IN,
        BIKE_RIDE,
        BIKE_END,
        BIKE_WHEELIE,
        DIE_CONTINUE_ATTACKED_NEXT_PLAYER,
        DIE_CONTINUE_ATTACKED_DIE_PLAYER,
        DIE_CONTINUE_HP_NEXT_PLAYER,
        DIE_CONTINUE_HP_DIE_PLAYER,
        MISSION_SUCCESS_WITH_DEATHANGEL,
        BIG_JUMP_ACT,
        OBJECT_HIT_DIE,
        KALI_DODGE_SHOT,
        THROW_GRENADE,        
        SHADOW_BLADE,
        SHADOW_AUTO_DEFENCE,

        // PVP 스피어와 공을 쥐고 움직일 때 사용
        PVP_GOALIN,
        PVP_READY,

        NONE_WEAPON,
        /// <summary>
        /// An alias for Stand (0) that marks where the player action slots begin; it adds no new
        /// value.
        /// </summary>
        eIndex_PlayerActionOrderStart = Stand,
    }

    /// <summary>
    /// MAX_SIZE becomes 3, the count of the entries before it.
    /// </summary>
    public enum EETCAnimType
    {
        RESCUE_DIE_HP_FRIEND = 0,
        PARACHUTE_LANDING,
        couple_attacked_die_support_hunter,
        MAX_SIZE,
    }
}
