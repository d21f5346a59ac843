/*
 * Steers the camera in LateUpdate. Outside defence mode it turns toward m_pitch and m_pitchY,
 * strips roll, and MoveToCenter eases m_pitch to zero on request. Unless a fix flag is set, the
 * camera's x follows the player's x scaled by a left or right factor: StartJump's values while
 * jumping, ConfigCamera's otherwise, with a timed blend back afterward. In defence mode
 * AddSideMode and AddRotate turn the camera by input deltas, clamping accumulated offsets to the
 * stage's view angle.
 */
using UnityEngine;

public class MainCameraRotate : BaseBehaviour
{
	protected float m_pitch;
	protected float m_pitchY;
	
	protected Vector3 m_positionNormal;
	protected Vector3 m_positionRoll;

	protected bool m_zoomOut;
	protected float m_slerp;

	protected float m_FarCharacterLeft;
	protected float m_FarCharacterRight;

	/// <summary>
	/// When true, x-following is skipped outside jumps; m_Camera_CharacterFix does the same during
	/// a jump.
	/// </summary>
	protected bool m_CharacterFix;

	bool m_MoveToCenterFlag;
	float m_MoveToCenterDelta;


	bool m_Camera_CharacterFix;
	float m_Camera_LeftDelta;
	float m_Camera_RightDelta;
	
	bool m_IsJumpState;
	/// <summary>
	/// Stays set after EndJump until the blend back finishes; the count measures that blend against
	/// the total.
	/// </summary>
	bool m_JumpStateFlag;
	float m_RetunToOriginPositionTime_Total = 3.0f;
	float m_RetunToOriginPositionTime_Count;

    /// <summary>
    /// Rotation step multiplier: 1 normally, or the current gun's m_ZoomValue while MainCamera is
    /// zoomed.
    /// </summary>
    float m_ZommSpeed = 1f;
    //------------------건슬링요소-------------

    GameObject Player;
    GameObject CrossHairManager;

	public override void Initialize()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		m_positionNormal = new Vector3(0.8f, 1.5f, -0.5f);
		m_positionRoll = new Vector3(0.8f, 1.5f, -0.8f);
		
		m_zoomOut = false;
		m_slerp = 0.0f;
		
		m_FarCharacterLeft = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigCamera>().m_LeftDelta;
		m_FarCharacterRight = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigCamera>().m_RightDelta;
		m_CharacterFix = GameObject.Find ("_GD_ConfigManager").GetComponent<ConfigCamera>().m_CharacterFix;
		
		Player = ObjectManagerScript.Player;
		
		CrossHairManager = ObjectManagerScript.CrossHairManager;


        //------------방어건 각도 계산지점
        m_DeltaValue  = ObjectManagerScript.StageManagerScript.m_DefencePlayerRotation.y;
        // The offsets start at the stage's player rotation. A start of 10 with a view angle of 30
        // allows 20 degrees of positive turn and 40 degrees of negative turn.
        m_DeltaValue2 = ObjectManagerScript.StageManagerScript.m_DefencePlayerRotation.x;
	}

	void Update ()
	{
	}
	
	// LateUpdate is called once per frame
	void LateUpdate ()
	{
        float PreviousRotationY = transform.rotation.y;


		// Rotating by the target angles minus the current Euler angles aims the camera at m_pitch
		// and m_pitchY.
		if(DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			// roll（ピッチ）
			transform.Rotate(new Vector3(m_pitch - transform.rotation.eulerAngles.x, m_pitchY - transform.rotation.eulerAngles.y, 0f), Space.Self);
			
			// ロールがかからないように回転を真っ直ぐな状態にする
			Vector3 q = transform.localRotation.eulerAngles;
			q.z = 0f;
			transform.localRotation = Quaternion.Euler(q);
		}
		
		MoveToCenter ();
	
        //------------------------카메라 이동------------------------
		if(m_IsJumpState)
		{
			if(!m_Camera_CharacterFix)
			{
				float DeltaValue = 0;
				if(Player.transform.position.x < 0)
				{
					DeltaValue = m_Camera_LeftDelta;
				}
				else
				{
					DeltaValue = m_Camera_RightDelta;
				}
				
				Vector3 NextPos = new Vector3(Player.transform.position.x * DeltaValue, transform.position.y, transform.position.z);
				transform.position = NextPos;
			}
		}
		else 			
		{
			if(!m_CharacterFix)
			{
				// The factor depends on the player's side of x = 0. A player at x -2 with factor
				// 0.5 puts the camera at x -1; y and z are kept.
				float DeltaValue = 0;
				if(Player.transform.position.x < 0)
				{
					DeltaValue = m_FarCharacterLeft;
				}
				else
				{	
					DeltaValue = m_FarCharacterRight;
				}
				
				Vector3 NextPos = new Vector3(Player.transform.position.x * DeltaValue, transform.position.y, transform.position.z);
				
                // Each frame lerps from the current position by count/total, so the first frame
                // does not move and the camera closes in faster than linearly. Once the count
                // reaches the total, the camera snaps and the flag clears.
                if (m_JumpStateFlag)
                {
                    if (m_RetunToOriginPositionTime_Count < m_RetunToOriginPositionTime_Total)
                    {
                        transform.position = Vector3.Lerp(transform.position, NextPos, m_RetunToOriginPositionTime_Count / m_RetunToOriginPositionTime_Total);
                        m_RetunToOriginPositionTime_Count += Time.deltaTime;
                    }
                    else
                    {
                        m_JumpStateFlag = false;
                        transform.position = NextPos;
                    }
                }
                else
                {
                    transform.position = NextPos;
                }
			}
		}
	}

    /// <summary>
    /// 대기모드 화면 각도를 넘어가지 못하게 회전계산
    /// </summary>
    //방어모드 전용
    //자동 이동계산과 비슷 카메라 회전가능 계산
    //Get으로 각도 받음
    float m_DeltaValue;
    float m_DeltaValue2;
    public void Reset_TargetDefenceCamera(ConfigCamera.CameraSetting DefenceCamera)
    {
        gameObject.transform.localRotation = Quaternion.Euler(DefenceCamera.Camera_Rot);

        ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(DefenceCamera.MoveUpMax, DefenceCamera.MoveDownMax);
    }

    enum E_DEFENCE_CAMERA_STATE //화면 각도 최대 값에 도달했을때 누름 했을때
    {
        NONE,
        MAX_LEFT,
        MAX_RIGHT,
    }
    E_DEFENCE_CAMERA_STATE m_Defence_Camera_State = E_DEFENCE_CAMERA_STATE.NONE;

    public void AddSideMode(float fDelta)   //x축으로 회전
    {
        if (((MainCamera)ObjectManagerScript.CameraMain.GetComponent("MainCamera")).m_Zoom)
        {
            m_ZommSpeed = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue;
        }
        else
        {
            m_ZommSpeed = 1f;
        }

        //카메라 회전 각도
        Vector3 q = transform.localRotation.eulerAngles;
        if (q.y >= 180) //최대 360 돔
        {
            q.y = q.y - 360;
        }
        // The offset is advanced before the check. At ±GetDefenceViewAngle().x it is clamped and
        // nothing turns. For example, limit 30, offset 28 and step 5 give 33, which clamps to 30
        // with no rotation that call.
        m_DeltaValue += fDelta * m_ZommSpeed;    //미리계산설절
        if (fDelta < 0) //-
        {
            if (m_DeltaValue <= -ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().x)
            {
                m_DeltaValue = -ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().x;
                return;
            }
            q.y += fDelta * m_ZommSpeed;
        }
        else //+
        {
            if (m_DeltaValue >= ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().x)
            {
                m_DeltaValue = ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().x;
                return;
            }
            q.y += fDelta * m_ZommSpeed;
        }
        q.z = 0f;
        transform.localRotation = Quaternion.Euler(q);
    }

    public void AddRotate(float fDelta) //y축으로 회전
    {
        if (((MainCamera)ObjectManagerScript.CameraMain.GetComponent("MainCamera")).m_Zoom)
        {
            m_ZommSpeed = ObjectManagerScript.PlayerScript.GetCurrentGun().GetComponent<Gun>().m_ZoomValue;
        }
        else
        {
            m_ZommSpeed = 1f;
        }

        Vector3 q = transform.localRotation.eulerAngles;
        if (q.x >= 180) //최대 360 돔
        {
            q.x = q.x - 360;
        }
        // The same scheme as AddSideMode, applied to pitch against GetDefenceViewAngle().y.
        m_DeltaValue2 += fDelta * m_ZommSpeed;
        if (fDelta < 0) //-
        {
            if (m_DeltaValue2 <= -ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().y)
            {
                m_DeltaValue2 = -ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().y;
                return;
            }
            q.x += fDelta * m_ZommSpeed;
        }
        else    //+
        {
            if (m_DeltaValue2 >= ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().y)
            {
                m_DeltaValue2 = ObjectManagerScript.StageManagerScript_Defence.GetDefenceViewAngle().y;
                return;
            }
            q.x += fDelta * m_ZommSpeed;
        }
        q.z = 0;
        transform.localRotation = Quaternion.Euler(q);
    }

    // 자동 이동 계산

    public void SetMoveToCenter(bool flag)
	{

		// 자동 이동계산 코드
		m_MoveToCenterFlag = flag;
	}
	public void MoveToCenter ()
	{
		
		// 인게임 카메라 회전 이벤트
		if (m_MoveToCenterFlag)
		{

			if(m_pitch == 0)
			{
				m_MoveToCenterFlag = false;
			}
			else
			{
				//0을 향해 가도록함
				float nDelta = 0 - m_pitch;
				// Each frame moves m_pitch toward 0 by deltaTime × m_MoveToCenterDelta × 10 and
				// stops on crossing zero. A step from 0.3 that would reach -0.2 sets 0 instead and
				// clears the flag.
				if(nDelta < 0)
				{
					m_pitch -= Time.deltaTime * m_MoveToCenterDelta * 10;
					
					if(m_pitch < 0)
					{
						m_pitch = 0;
						m_MoveToCenterFlag = false;
					}
				}
				else if(nDelta > 0)
				{
					m_pitch += Time.deltaTime * m_MoveToCenterDelta * 10;
					
					if(m_pitch > 0)
					{
						m_pitch = 0;
						m_MoveToCenterFlag = false;
					}
				}
			}
		}
	}
	
	public void StartJump(bool CharacterFix, float LeftDelta, float RightDelta)
	{
		m_RetunToOriginPositionTime_Count = 0;
		
		m_IsJumpState = true;
		m_JumpStateFlag = true;
		
		m_Camera_CharacterFix = CharacterFix;
		m_Camera_LeftDelta = LeftDelta;
		m_Camera_RightDelta = RightDelta;
	}
	
	public void EndJump()
	{
		// m_JumpStateFlag stays set, so unless m_CharacterFix is on, the next frames blend back
		// from a count restarted at 0.
		m_RetunToOriginPositionTime_Count = 0;
		m_IsJumpState = false;
		
	}
}
