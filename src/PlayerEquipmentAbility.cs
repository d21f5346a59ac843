/*
 * Holds the player's equipment ability values and the flags that mark which abilities are active.
 * ResetAbility must run first: it stores the player and builds one entry per ability type, each
 * starting at a random offset. SetEquipmentAbility adds the equipped values from DataManager and
 * raises the matching flags, and GetEquipmentAbilityValue subtracts the offset again. The defence
 * methods combine these values into a damage figure derived from max HP.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerEquipmentAbility : MonoBehaviour
{
	private Player		m_PlayerScript;
	
	public bool m_IsUse_AttackBoost = false; //공격력 증가.
	public bool m_IsUse_FireRateBoost = false; //연사력 증가.
	public bool m_IsUse_LightningAttack = false; //번개 공격.
	public bool m_IsUse_FireAttack = false; //화염 공격.
	public bool m_IsUse_PenetrationRate = false; //관통력 증가.
	public bool m_IsUse_ReloadSpeed = false; //장전속도 증가.
	public bool m_IsUse_ExtraScore = false; //획득 점수 추가.
	public bool m_IsUse_ExtraGold = false; //획득 재료 추가.
	public bool m_IsUse_ExtraBullet = false; //획득 탄약 추가.
	public bool m_IsUse_DefensivePower = false; //방어력 강화.
	public bool m_IsUse_EtcDefensivePower = false; //기타 방어력 강화.
	public bool m_IsUse_ExtraDefensivePower = false; //추가 방어력.
	public bool m_IsUse_AbsorbHP = false; //공격력 만큼 HP흡수.
	public bool m_IsUse_FireSkillDamageIncrease = false; //화염 탄환 대미지 증가.
	public bool m_IsUse_ShieldAtCollision = false; //충돌시 실드 획득.
	public bool m_IsUse_AddDamageToHost = false; //히트한 반대 부위에 %대미지

	/// <summary>
	/// Percentage bonus on total defence from account skills. The default of 1 means +1%.
	/// </summary>
	private float AccountSkillDefenceValue = 1.0f;
    /// <summary>
    /// One ability's stored value, kept as the real value plus m_RandomValue.
    /// </summary>
    struct EquipmentAbilityInfo
    {
        public EEquipmentAbility m_AbilityType;
        public float m_AbilityValue;
        public bool m_UseAbility;
        public int m_RandomValue;
    };
    List<EquipmentAbilityInfo> m_AbilityInfoList = new List<EquipmentAbilityInfo>();
    /////////////////////////////////////////
    public PlayerEquipmentAbility()
    { // 생성자 입니다.
    }
    /////////////////////////////////////////
    void Start()
	{
	}
	/////////////////////////////////////////
	void Update()
	{
	}
    /////////////////////////////////////////
    public void SetAccountDefenceValue(float Value)
    {
        AccountSkillDefenceValue = Value;
    }
    /////////////////////////////////////////
    public void ResetAbility(Player PlayerScript)
	{
		m_PlayerScript = PlayerScript;
		
		m_IsUse_AttackBoost = false; //공격력 증가.
		m_IsUse_FireRateBoost = false; //연사력 증가.
		m_IsUse_LightningAttack = false; //번개 공격.
		m_IsUse_FireAttack = false; //화염 공격.
		m_IsUse_PenetrationRate = false; //관통력 증가.
		m_IsUse_ReloadSpeed = false; //장전속도 증가.
		m_IsUse_ExtraScore = false; //획득 점수 추가.
		m_IsUse_ExtraGold = false; //획득 재료 추가.
		m_IsUse_ExtraBullet = false; //획득 탄약 추가.
		m_IsUse_DefensivePower = false; //방어력 강화.
		m_IsUse_EtcDefensivePower = false; //기타 방어력 강화.
		m_IsUse_ExtraDefensivePower = false; //추가 방어력.
		m_IsUse_AbsorbHP = false; //공격력 만큼 HP흡수.
		m_IsUse_FireSkillDamageIncrease = false; //화염 탄환 대미지 증가.
		m_IsUse_ShieldAtCollision = false; //충돌시 실드 획득.
		m_IsUse_AddDamageToHost = false; //히트한 반대 부위에 %대미지		

		// The list is rebuilt from scratch, so values added by an earlier SetEquipmentAbility are
		// dropped.
		m_AbilityInfoList.Clear();

        // This is a struct, so each Add stores an independent copy of this one variable.
        EquipmentAbilityInfo AbilityInfo = new EquipmentAbilityInfo();
        // Every integer from E_eAttackBoost to E_eAddDamageToHost, inclusive, is cast to the enum
        // and gets its own entry.
        for (int i = (int)EEquipmentAbility.E_eAttackBoost; i <= (int)EEquipmentAbility.E_eAddDamageToHost; ++i)
        {
            
            AbilityInfo.m_AbilityType = (EEquipmentAbility)i;
            // Integer RandomRange gives -100 to 99. The value starts equal to this offset, so its
            // real part begins at 0.
            AbilityInfo.m_RandomValue = Random.RandomRange(-100, 100);
            AbilityInfo.m_AbilityValue = 0.0f + AbilityInfo.m_RandomValue;
            AbilityInfo.m_UseAbility = false;
            m_AbilityInfoList.Add(AbilityInfo);
        }
	}
    /////////////////////////////////////////
    public void SetEquipmentAbility()
    {
        for (int i = 0; i < m_AbilityInfoList.Count; ++i)
        {
            // List elements are struct copies, so a change is kept only by writing it back below.
            EquipmentAbilityInfo AbilityInfo = m_AbilityInfoList[i];

            float AddValue = DataManager.Instance().m_MyEquipmentList.GetAbilityValue(AbilityInfo.m_AbilityType);
            // Abilities with no equipped value keep their flag false.
            if (AddValue == 0)
                continue;

            // Adds onto the stored value, so calling this twice without ResetAbility counts the
            // equipment twice.
            AbilityInfo.m_AbilityValue += AddValue;
            
            AbilityInfo.m_UseAbility = true;

            m_AbilityInfoList[i] = AbilityInfo;

            // Raises the public flag for the type; types without a case are stored without a flag.
            switch (AbilityInfo.m_AbilityType)
            {
                case EEquipmentAbility.E_eAttackBoost:
                    m_IsUse_AttackBoost = true;
                    break;
                case EEquipmentAbility.E_eFireRateBoost:
                    m_IsUse_FireRateBoost = true;
                    break;
                case EEquipmentAbility.E_eLightningAttack:
                    m_IsUse_LightningAttack = true;
                    break;
                case EEquipmentAbility.E_eFireAttack:
                    m_IsUse_FireAttack = true;
                    break;
                case EEquipmentAbility.E_ePenetrationRate:
                    m_IsUse_PenetrationRate = true;
                    break;
                case EEquipmentAbility.E_eReloadSpeed:
                    m_IsUse_ReloadSpeed = true;
                    break;
                case EEquipmentAbility.E_eExtraScore:
                    m_IsUse_ExtraScore = true;
                    break;
                case EEquipmentAbility.E_eExtraGold:
                    m_IsUse_ExtraGold = true;
                    break;
                case EEquipmentAbility.E_eExtraBullet:
                    m_IsUse_ExtraBullet = true;
                    break;
                case EEquipmentAbility.E_eDefensivePower:
                    m_IsUse_DefensivePower = true;
                    break;
                case EEquipmentAbility.E_eEtcDefensivePower:
                    m_IsUse_EtcDefensivePower = true;
                    break;
                case EEquipmentAbility.E_eExtraDefensivePower:
                    m_IsUse_ExtraDefensivePower = true;
                    break;
                case EEquipmentAbility.E_eAbsorbHP:
                    m_IsUse_AbsorbHP = true;
                    break;
                case EEquipmentAbility.E_eShieldAtCollision:
                    m_IsUse_ShieldAtCollision = true;
                    break;
                case EEquipmentAbility.E_eAddDamageToHost:
                    m_IsUse_AddDamageToHost = true;
                    break;
                case EEquipmentAbility.E_eFireSkillDamageIncrease:
                    m_IsUse_FireSkillDamageIncrease = true;
                    break;

            }
        }
    }
    /////////////////////////////////////////
    public float GetEquipmentAbilityValue(EEquipmentAbility Type)
    {
        for (int i = 0; i < m_AbilityInfoList.Count; ++i)
        {
            EquipmentAbilityInfo AbilityInfo = m_AbilityInfoList[i];

            if (AbilityInfo.m_AbilityType == Type)
            {
                // Removes the random offset: an offset of -37 plus an equipped 12 stores -25 and
                // returns 12. A type with no entry, as before ResetAbility, returns 0.
                return (AbilityInfo.m_AbilityValue - AbilityInfo.m_RandomValue);
            }

        }
        return 0.0f;
    }
    /////////////////////////////////////////
    public float GetTotalDefensiveValue()
    {
        float DefensiveTotalValue = 0f;
        DefensiveTotalValue += GetEquipmentAbilityValue(EEquipmentAbility.E_eDefensivePower);
        DefensiveTotalValue += GetEquipmentAbilityValue(EEquipmentAbility.E_eEtcDefensivePower);
        DefensiveTotalValue += GetEquipmentAbilityValue(EEquipmentAbility.E_eExtraDefensivePower);

        // Scales by 1 + account value / 100, so a total of 50 with account 20 gives 60.
        DefensiveTotalValue = DefensiveTotalValue + (DefensiveTotalValue * (AccountSkillDefenceValue * 0.01f));
        return DefensiveTotalValue;
    }
    /////////////////////////////////////////
    public float GetDefensiveFinalDamage(float Damage)
    {
        // Test path, used only outside UI mode: damage is reduced by def / (def + 100), so def 100
        // halves it.
        if ( m_PlayerScript.m_Test_UseDefensive == true && GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false  )
        {
            float def = m_PlayerScript.m_Test_DefensiveValue;
            Damage = Damage - (Damage * (def / (def + 100.0f)));
            return Damage;
        }

        float TmpValue = Damage;
        // Otherwise the result is a percentage of max HP chosen by damage minus defence. Damage
        // 100 with defence 20 gives 15 + 64 = 79%.
        float fReduceRate = 15.0f + (TmpValue - GetTotalDefensiveValue()) * 0.8f;
        // The rate is clamped to 10..80%. Damage 50 with defence 60 gives 7, which is raised to
        // 10%.
        if (fReduceRate < 10.0f)
        {
            fReduceRate = 10.0f;
        }
        else if( fReduceRate > 80.0f )
        {
            fReduceRate = 80.0f;
        }
        
        // The incoming damage only picks the rate; the value returned is that share of max HP.
        TmpValue = m_PlayerScript.GetMaxHP() * fReduceRate * 0.01f;

        return TmpValue;
    }    
}
