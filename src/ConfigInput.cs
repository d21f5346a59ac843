using UnityEngine;

/// <summary>
/// Input tuning; the zombie lane bounds come from the crosshair limits.
/// </summary>
public class ConfigInput : MonoBehaviour 
{
    // 상하 이동 최대치
    public float m_MoveLeftMax = -5.0f;   // 왼쪽 최대 제한 수준
    public float m_MoveRightMax = 5.0f;  // 오른쪽 최대 제한 수준
    public float m_CrossHairUpDownSpeed = 1.0f;

    // 터치 민감도
    public float m_TouchSenstiveX = 0.1f;
    public float m_TouchSenstiveY = 0.1f;

    // 캐릭터 달리기 속도 (10 : 스트리머 기본, 15 : 기본, 20 : 좀비)
    public float m_CharacterMoveSpeed = 1.4f;


    // 디펜스 상하 이동 최대치
    public float m_DefenceCrossHairUpDownSpeed = 1.0f;

    // 터치 민감도
    public float m_DefenceTouchSenstiveX = 0.1f;
    public float m_DefenceTouchSenstiveY = 0.1f;

    // 캐릭터 달리기 속도 (10 : 스트리머 기본, 15 : 기본, 20 : 좀비)
    public float m_DefenceCharacterMoveSpeed = 1.4f;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Widens the left bound by 0.3 and rounds to one decimal: -5.0 gives -5.3.
    /// </summary>
    public float GetZombieMoveLeft()
    {
        float Temp = (m_MoveLeftMax - 0.3f);
        Temp = Mathf.Round(Temp * 10) / 10;

        return Temp;
    }
    /// <summary>
    /// Widens the right bound by 0.3 and rounds to one decimal: 5.0 gives 5.3.
    /// </summary>
    public float GetZombieMoveRight()
    {
        float Temp = (m_MoveRightMax + 0.3f);
        Temp = Mathf.Round(Temp * 10) / 10;

        return Temp;
        
    }

}
