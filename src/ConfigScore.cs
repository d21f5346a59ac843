using UnityEngine;

/// <summary>
/// Score tuning values for time, headshots, combos and avoid bonuses.
/// </summary>
public class ConfigScore : MonoBehaviour {
    // 시간에 따른 점수 가감 (0.05초) - 이 값이 너무 크면 무지막지한 점수가 깎임, 빌드해서 약 1분 단위 조절, 값이 작을 수록 잘함
    public int m_Time_Score = 1;

    // 헤드샷 보너스 점수
    public float m_HeadShotBonus = 1.0f;

    // 콤보 배열에 따른 보너스 점수
    public float[] m_Combo_Bonus;

    // 콤보 최대 도달 타수
    public int m_Combo_Limit = 30;


    // 콤보 타이머 - 값이 클수록 사격유지 쉬움
    public float m_Combo_Time = 3.0f;
   

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A combo of 0 or less, or an empty table, gives 0. Counts past the table length use the last
    /// entry, and a count of 1 maps to index 0.
    /// </summary>
    public float GetComboBonus(int ComboCount)
    {
        if(ComboCount <= 0 || m_Combo_Bonus.Length == 0)
            return 0;
        
        if(ComboCount > m_Combo_Bonus.Length)
            return m_Combo_Bonus[m_Combo_Bonus.Length - 1];

        return m_Combo_Bonus[ComboCount - 1] ;
    }

    // 미션성공 보너스
    public float m_MAvoidBonus;

    // 회피 보너스
    public float m_RAvoidBonus;

    // 장애물 회피 보너스
    public float m_OAvoidBonus;

    // 올클리어 보너스
    public float m_AllClearBonus;

    // 한번에 2명 이상 헤드샷 보너스
    public float m_MsShotBonus;
}
