using UnityEngine;

/// <summary>
/// Kinds of equipment ability; MAXSIZE stays last so it gives the count.
/// </summary>
public enum EEquipmentAbility
{
    E_None = 0
    , E_eAttackBoost //공격력 강화
    , E_eFireRateBoost // 연사력 강화
    , E_eLightningAttack // 라이트 닝
    , E_eFireAttack // 방화
    , E_ePenetrationRate // 관통율
    , E_eReloadSpeed // 재장전 속도
    , E_eExtraScore // 획득 점수 증가
    , E_eExtraGold // 획득 골드 증가
    , E_eExtraBullet // 획득 탄창 증가
    
    , E_eDefensivePower //방어력 증가
    , E_eEtcDefensivePower // 방어력 기타
    , E_eExtraDefensivePower //획득 방어력 증가
    , E_eAbsorbHP // 타격시 체력 회복
    , E_eFireSkillDamageIncrease // 3컷 2컷 스킬 데미지 증가
    , E_eShieldAtCollision // 충돌시 보호막 획득
    , E_eAddDamageToHost
    , MAXSIZE

}
