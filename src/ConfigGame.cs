using UnityEngine;

/// <summary>
/// Tuning for colours, spawn rate, item pickup, healing and flicker timing.
/// </summary>
public class ConfigGame : MonoBehaviour {

    // 언데드 색상정의
    public Color m_UnbeatableColor_Addition;
    public Color m_UnbeatableColor_Main;

    // 맞았을 때 공격
    public Color m_HitColor_Addition;
    public Color m_HitColor_Main;

    // 총으로 공격하기
    public Color m_GunAbility_FireColor_Addition;
    public Color m_GunAbility_FireColor_Main;

    // 번개로 공격하기
    public Color m_GunAbility_LightningColor_Addition;
    public Color m_GunAbility_LightningColor_Main;

    // 프로스트 슬로우 공격 (도시 전용 총, 1타 짜리라 이걸 맞으면 슬로우로 바뀌고 색상으로 표시 -> 다른 건 슬로우 안걸림)
    public Color m_GunAbility_FrostSlowHitColor_Addition;
    public Color m_GunAbility_FrostSlowHitColor_Main;

    // 프로스트 필러 공격 (필러에 닿았을 때 색상 표시 -> 슬로우 계수 곱해짐)
    public Color m_GunAbility_FrostPillarColor_Addition;
    public Color m_GunAbility_FrostPillarColor_Main;

    // 평소 색상
    public Color m_DefaultMainColor_Zombie;
    public Color m_DefaultMainColor_City;

    // 강력한 1방일 때 노출되는 색
    public Color m_GunAbility_PowerShotColor_Addition;
    public Color m_GunAbility_PowerShotColor_Main;    

    // 피버에서 노출 되는 색
    public Color m_Color_LastFever_Addition;
    public Color m_Color_LastFever_MainColor;


    // 좀비군집 생성 주기 (게임 난이도) - 좀비 포메이션 (값이 작을수록 자주 생성, 기본 : 1)
    public float m_ZombieFomationTerm = 0.9f;    

    // 아이템 얻을 수 있는 범위
    public float m_GetItemDistance = 0.5f;  // 이 값 초과로 되면 아이템 먹을 수 있음

    // 아이템 먹었을 때 체력 회복량  (전체 체력의 % 수준으로 회복)
    public float m_IncreaseHP_Percent = 30.0f;

    // 아이템 먹었을 때 데미지 증가량  (전체 데미지의 % 수준으로 증가)
    public float m_IncreaseDamage_Percent = 30.0f;

    // 컨티뉴 회복 체력 비율
    public float m_ContinueHP_Percent = 50.0f;

    // 오브젝트 충돌시 데미지
    public float m_ObjectHitDamage = 40.0f;

    // 맞았을 때 색상 변경 시간
    public float m_Time_Hit = 0.1f;

    // 총으로 공격하기
    public float m_Time_Fire = 0.1f;

    // 번개로 공격하기
    public float m_Time_Lightning = 0.1f;

    // 슬로우 공격하기
    public float m_Time_FrostSlowHit = 0.1f;

    /// <summary>
    /// On and off times of the shot flicker, used only when m_IsShotFlicker is set.
    /// </summary>
    public float m_FlickerOnTime = 0.3f;
    public float m_FlickerOffTime = 0.3f;
    public bool m_IsShotFlicker = true;

    // 강력한 1방일 때 노출되는 색
    public float m_PowerShotCharacter_FlickerTime_On = 0.03f;
    public float m_PowerShotCharacter_FlickerTime_Off = 0.2f;


    /// <summary>
    /// Only used as a visual divider in the Inspector.
    /// </summary>
    public bool m______________________________________________;

    // Use this for initialization
    void Awake () {

	}
	
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

}
