using UnityEngine;

/// <summary>
/// Player settings for hand mode, sound, vibration and sensitivity.
/// </summary>
public class ConfigSystem : BaseBehaviour {

    // 조준점 왼손모드
    public bool m_LeftHandMode;

    // 데미지 노출 
    public bool m_DamageVisibleOnOff;

    // 볼륨 설정
    public float m_VolumeVol = 1.0f;

    // 효과음 설정
    public float m_EffectSoundVol = 1.0f;

    // 진동 설정
    public bool m_VabrationOnOff = true;

    //  감도 설정
    public float m_GameSensitivity = 0.5f;

    // dpi적정 값
    public float m_DpiReferenceValue = 3.3f;

    /// <summary>
    /// Default is true.
    /// </summary>
    public bool m_FriendSurvivor = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

}
