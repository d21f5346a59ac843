/*
 * Poses the camera from ConfigCamera's CameraList and animates moves between settings.
 * ChangeCamera, ChangeIndexCamera and ChangeJumpModeCamera record the current local pose as the
 * start, pick a target pose and duration, and zero an elapsed counter. Update then slerps the pose
 * and lerps the FOV until the counter reaches the duration. Except when leaving jump mode, each
 * change also pushes the target's up/down limits to the crosshair manager. Other members snap to
 * the first setting, scale game time for supporting-fire events, and test whether points fall
 * inside the viewport.
 */
using UnityEngine;
using System.Collections;

public class MainCamera : BaseBehaviour
{
	/// <summary>
	/// Start and end FOV for Update's lerp. Only StartNitro and ChangeJumpModeCamera change them,
	/// so ChangeCamera and ChangeIndexCamera replay the last pair set.
	/// </summary>
	private float m_NextFov = 30.0f;
	private float m_CurrentFov = 30.0f;

	/// <summary>
	/// Elapsed time 1.0 already exceeds duration 0.1, so no transition runs until a change method
	/// sets the elapsed time to zero.
	/// </summary>
	private float m_ChangeCurrentTime = 1.0f;
	private float m_ChangeTime = 0.1f;

    public bool m_Zoom = false;

	private GameObject Player;

	/// <summary>
	/// The active CameraList slot, which is also where ChangeJumpModeCamera(false) returns.
	/// </summary>
	private int CurrentCameraIndex;
	private Vector3 CurrentPos;
	private Vector3 CurrentRot;
	private Vector3 NextPos;
	private Vector3 NextRot;

	/// <summary>
	/// Stored by StartJump or StartNitro and used only when ChangeJumpModeCamera(true) runs.
	/// </summary>
	private ConfigCamera.CameraSetting m_JumpModeCamera;


    public float m_InitFov = 30.0f;

	public override void Initialize()
	{
	}

	// Use this for initialization
	void Start ()
	{
		Player = GameObject.Find ("Player");
		
		StartCoroutine (Reset ());
	}

	// Update is called once per frame
	void Update ()
	{
		// The ratio can pass 1 on the last frame, and the Slerp and Lerp calls clamp it, so the
		// pose lands exactly on the target. For example, a 0.5 s move at 0.2 s frames uses 0.4,
		// 0.8, then 1.2, which is treated as 1. Time.deltaTime follows Time.timeScale, so the
		// slow-motion events below stretch these moves too.
		if (m_ChangeCurrentTime < m_ChangeTime) {
			m_ChangeCurrentTime += Time.deltaTime;

            ObjectManagerScript.CameraMain.transform.localPosition = Vector3.Slerp (CurrentPos, NextPos, m_ChangeCurrentTime / m_ChangeTime);
			ObjectManagerScript.CameraMain.transform.localRotation = Quaternion.Slerp (Quaternion.Euler(CurrentRot), Quaternion.Euler(NextRot), m_ChangeCurrentTime / m_ChangeTime);

			camera.fov = Mathf.Lerp (m_CurrentFov, m_NextFov, m_ChangeCurrentTime / m_ChangeTime);
		}
	}

    public float GetInitFov()
    {
        return m_InitFov;
    }

	// LateUpdate is called once per frame
	void LateUpdate () 
	{

	}
	
	public Ray GetTriggerRay()
	{
		Vector2 InCrossHairPos = ObjectManagerScript.CrossHairManagerScript.GetCrossHairPos ();

		// The crosshair position is a screen fraction, so (0.5, 0.5) on a 1920×1080 screen becomes
		// pixel (960, 540).
		Vector3 InPos = new Vector3 (Screen.width * InCrossHairPos.x, Screen.height * InCrossHairPos.y, 0);

		return camera.ScreenPointToRay (InPos);
	}

	//----카메라 변경-----
	public void ChangeCamera(float ChangeTime)
	{
		CurrentPos = gameObject.transform.localPosition;
		CurrentRot = gameObject.transform.localRotation.eulerAngles;

		// Cycles forward and wraps, so with three settings index 2 goes to 0. Unlike
		// ChangeIndexCamera, it does not wait for a running move; it restarts from the camera's
		// current pose.
		CurrentCameraIndex ++;
		if (CurrentCameraIndex >= ObjectManagerScript.ConfigCameraScript.CameraList.Length) {
			CurrentCameraIndex = 0;
		}

		NextPos = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Pos;
		NextRot = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Rot;

        ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveUpMax, ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveDownMax);

		m_ChangeCurrentTime = 0;
		m_ChangeTime = ChangeTime;
	}

	public void ChangeIndexCamera(int CameraIndex, float ChangeTime, bool ForceUpdate = false)
	{
		// Only indices above Length are reset here. An index equal to Length is compared with the
		// current index as it is and then wrapped below. With three settings, 5 and 3 both end at
		// 0.
		if (CameraIndex > ObjectManagerScript.ConfigCameraScript.CameraList.Length) {
			CameraIndex = 0;
		}

		// ForceUpdate lets the same index rerun the move and reapply the crosshair limits.
		if (CameraIndex == CurrentCameraIndex && !ForceUpdate) {
			return;
		}

		// A request made while a move is still running is dropped, not queued.
		if (m_ChangeCurrentTime < m_ChangeTime)
		{
			return;
		}

		CurrentPos = gameObject.transform.localPosition;
		CurrentRot = gameObject.transform.localRotation.eulerAngles;

		CurrentCameraIndex = CameraIndex;
		if (CurrentCameraIndex >= ObjectManagerScript.ConfigCameraScript.CameraList.Length) {
			CurrentCameraIndex = 0;
		}
		
		NextPos = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Pos;
		NextRot = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Rot;
		
        ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveUpMax, ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveDownMax);

		m_ChangeCurrentTime = 0;
		m_ChangeTime = ChangeTime;
	}

	public void ChangeIndexCamera_Immediately()
	{
		// Setting elapsed equal to duration stops Update's interpolation. The FOV is not snapped
		// and keeps its last value.
		m_ChangeCurrentTime = m_ChangeTime;
        ObjectManagerScript.CameraMain.transform.localPosition = NextPos;
        ObjectManagerScript.CameraMain.transform.localRotation = Quaternion.Euler(NextRot);
	}

	public void StartJump(ConfigCamera.CameraSetting JumpCameraData)
	{
		m_JumpModeCamera = JumpCameraData;		
	}
    
    /// <summary>
    /// The enable branch of ChangeJumpModeCamera replaces this start FOV with the live one, so the
    /// zoom runs from the current FOV to Fov.
    /// </summary>
    public void StartNitro(ConfigCamera.CameraSetting JumpCameraData, float Fov)
    {
        m_CurrentFov = 30;
        m_NextFov = Fov;

        m_JumpModeCamera = JumpCameraData;
    }
	
	public void ChangeJumpModeCamera(bool Enable, float ChangeTime)
	{
        if (Enable)
        {
            CurrentPos = gameObject.transform.localPosition;
            CurrentRot = gameObject.transform.localRotation.eulerAngles;

            m_CurrentFov = camera.fov;

            NextPos = m_JumpModeCamera.Camera_Pos;
            NextRot = m_JumpModeCamera.Camera_Rot;

            ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(m_JumpModeCamera.MoveUpMax, m_JumpModeCamera.MoveDownMax);
        }
        else
        {
            // Returns to the active setting at FOV 30 but leaves the jump crosshair limits in
            // place. ResetCameraMaxValue restores the setting's limits.
            m_CurrentFov = camera.fov;
            m_NextFov = 30;

            CurrentPos = gameObject.transform.localPosition;
            CurrentRot = gameObject.transform.localRotation.eulerAngles;

            NextPos = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Pos;
            NextRot = ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].Camera_Rot;
        }

        m_ChangeCurrentTime = 0;
        m_ChangeTime = ChangeTime;
	}

    public void ResetCameraMaxValue()
    {
        ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveUpMax, ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveDownMax);
    }

	public IEnumerator Reset ()
	{
		// Waiting one frame makes the reset started from Start take effect on the following frame.
		yield return null;

		Reset_Immediately ();
	}
	public void ResetStart()
	{
		StartCoroutine ("Reset");
	}
	
	public void Reset_Immediately ()
	{
        // In defence mode the pose is left unchanged. Otherwise the camera snaps to the first
        // setting, but only if the list has one.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
        }
        else
        {
            if (ObjectManagerScript.ConfigCameraScript.CameraList.Length > 0)
            {
                gameObject.transform.localPosition = ObjectManagerScript.ConfigCameraScript.CameraList[0].Camera_Pos;
                gameObject.transform.localRotation = Quaternion.Euler(ObjectManagerScript.ConfigCameraScript.CameraList[0].Camera_Rot);

                CurrentPos = gameObject.transform.localPosition;
                CurrentRot = gameObject.transform.localRotation.eulerAngles;
                CurrentCameraIndex = 0;
                ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveUpMax, ObjectManagerScript.ConfigCameraScript.CameraList[CurrentCameraIndex].MoveDownMax);
            }
        }
	}


    public void Reset_TargetDefenceCamera(ConfigCamera.CameraSetting DefenceCamera)
    {
        // Sets only the position; MainCameraRotate's method of the same name sets the rotation.
        gameObject.transform.localPosition = DefenceCamera.Camera_Pos;

        CurrentPos = gameObject.transform.localPosition;
        CurrentRot = gameObject.transform.localRotation.eulerAngles;

        ObjectManagerScript.CrossHairManagerScript.ChangeMaxValue(DefenceCamera.MoveUpMax, DefenceCamera.MoveDownMax);
    }

    public void CameraEvent_SupportingFire_AttackZombieDie()
    {
        // Only CameraEvent_SupportingFire_AllZombieDie_End sets the time scale back to 1.
        Time.timeScale = 0.1f;
    }

    public void CameraEvent_SupportingFire_AttackZombieDie_Effect()
    {
        ObjectManagerScript.PlayerScript.StartSupportingFireDieZombieEffect();
    }


    public void CameraEvent_SupportingFire_AllZombieDie_Start()
    {
        Time.timeScale = 0.05f;

        ObjectManagerScript.PlayerScript.StartAllSupportingFireDieZombieEffect();
    }

    public void CameraEvent_SupportingFire_AllZombieDie_End()
    {
        Time.timeScale = 1f;
    }


    public bool CheckDef_ZombieInCamera(Transform ObjPos)
    {
        // Viewport edges are inclusive, so x = 1.0 counts as inside and 1.01 does not. All three
        // checks use Camera.main rather than this component's camera.
        Vector3 screenPos = Camera.main.WorldToViewportPoint(ObjPos.position);

        if (screenPos.x < 0) {return false;}
        if (screenPos.x > 1) {return false;}
        if (screenPos.y < 0) {return false;}
        if (screenPos.y > 1) {return false;}
        
        
		return true;
    }

    /// <summary>
    /// 월드 Pos로 카메라안에 들어왔는지 체크. 화면 안에 들어온 오브젝트는 true
    /// </summary>
    public bool CheckDef_WallInCamera(Vector3 ObjPos)
    {
        Vector3 screenPos = Camera.main.WorldToViewportPoint(ObjPos);

        if (screenPos.x < 0) { return false; }
        if (screenPos.x > 1) { return false; }
        if (screenPos.y < 0) { return false; }
        if (screenPos.y > 1) { return false; }

        return true;
    }

    public bool CheckDef_WallInCamera(Transform ObjPos)
    {
        Vector3 screenPos = Camera.main.WorldToViewportPoint(ObjPos.position);

        if (screenPos.x < 0) { return false; }
        if (screenPos.x > 1) { return false; }
        if (screenPos.y < 0) { return false; }
        if (screenPos.y > 1) { return false; }

        return true;
    }
}
