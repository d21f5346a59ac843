using UnityEngine;

/// <summary>
/// Crosshair move step and limits for each side, with separate limit values for defence and jump
/// mode.
/// </summary>
public class ConfigCrossHair : MonoBehaviour {
    /// <summary>
    /// Default is true, so crosshair movement is on unless turned off.
    /// </summary>
    public bool m_MoveEnable = true;
    // 크로스헤어 움직임 정의
    public float m_MoveDeltaLeft = 2.0f;  // 왼쪽으로 이동할 때 값
    public float m_MoveDeltaRight = 2.0f;  // 오른쪽으로 이동할 때 값
    public float m_DefenceMoveDeltaLeft = 2.0f;  // 왼쪽으로 이동할 때 값
    public float m_DefenceMoveDeltaRight = 2.0f;  // 오른쪽으로 이동할 때 값
    public float m_MoveLeftMax = 1f;   // 왼쪽 최대 제한 수준
    public float m_MoveRightMax = 1f;  // 오른쪽 최대 제한 수준

    public float m_MoveLeftMaxJumpMode = 1f;   // 왼쪽 최대 제한 수준
    public float m_MoveRightMaxJumpMode = 1f;  // 오른쪽 최대 제한 수준

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
