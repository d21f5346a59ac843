/*
 * In LateUpdate, turns this transform to face a point 30 units along the camera's trigger ray and
 * adds a sideways sway. SetUpperMoveDirection starts the sway; LateUpdate ramps it toward ±20 and
 * then eases it back to zero. SetSmoothingChanging snapshots the local rotation so the following
 * frames blend from it. SetEnable switches the update on or off and zeroes the sway while it is
 * off.
 */
using UnityEngine;

public class PlayerLookAtCrossHair : BaseBehaviour
{
	/// <summary>
	/// Angle offsets added to the final Euler rotation in LateUpdate. Pelvis_Y and Pelvis_Z are
	/// rewritten every frame.
	/// </summary>
	public float Pelvis_X = 0;
	public float Pelvis_Y = 0;
	public float Pelvis_Z = 0;
	
	/// <summary>
	/// Test_X through Test_Z4 receive copies of the rotations and positions computed in LateUpdate.
	/// </summary>
	public float Test_X = 0;
	public float Test_Y = 0;
	public float Test_Z = 0;
	
	public float Test_X2 = 0;
	public float Test_Y2 = 0;
	public float Test_Z2 = 0;
	
	public float Test_X3 = 0;
	public float Test_Y3 = 0;
	public float Test_Z3 = 0;
	
	public float Test_X4 = 0;
	public float Test_Y4 = 0;
	public float Test_Z4 = 0;
	
	/// <summary>
	/// Current sway angle in degrees, kept roughly between -20 and 20.
	/// </summary>
	public float Test_LeftRightMove_X = 0;
	
	private float	m_GunPelvisZ = 0;
	
	public float damping = 6.0f;
	
	private bool smooth = true;
	private Camera mainCamera;

	public float Distance = 30.0f;
	public bool MAXAxisApply = true;
	private Transform _transform;
	
	
	/// <summary>
	/// Sway direction: 0 eases back to rest, -1 raises the sway and 1 lowers it.
	/// </summary>
	private int m_UpperMoveDirection;
    /////////////////////////////////////////
    public PlayerLookAtCrossHair()
    { // 생성자 입니다.
    }
	/////////////////////////////////////////
    public override void Initialize()
    {
    }
    /////////////////////////////////////////
    void Start()
	{
		_transform = transform;
		// Frozen so that physics does not rotate the body against the rotation set each frame.
		if (rigidbody)
			rigidbody.freezeRotation = true;
        mainCamera = ObjectManagerScript.CameraMain;
    }
	/////////////////////////////////////////
	void LateUpdate()
	{
        // While disabled the sway is cleared, so it restarts from rest when enabled again.
        if( m_Enable == false )
        {
            Test_LeftRightMove_X = 0;
            m_UpperMoveDirection = 0;
            return;
        }

        Ray cameraRay = mainCamera.GetComponent<MainCamera>().GetTriggerRay();

		Vector3 targetPoint = cameraRay.origin + cameraRay.direction * Distance;
		
		if(smooth)
		{
            float fSpeed = 120.0f;
            float fMaxValue = 20.0f;
		    
            // 왼쪽 혹은 오른쪽 처리
			if(m_UpperMoveDirection == 0)
			{
				// 움직임 없음
			    // 제자리인
			    if(Test_LeftRightMove_X > 0)
			    {
				    // With no direction, the sway moves toward 0 at 120 per second and stops
				    // exactly at 0 without crossing it.
				    Test_LeftRightMove_X -= Time.deltaTime*fSpeed;
				    if(Test_LeftRightMove_X < 0)
				    {
					    Test_LeftRightMove_X = 0;
				    }
			    }
			    else if(Test_LeftRightMove_X < 0)
			    {
				    Test_LeftRightMove_X += Time.deltaTime*fSpeed;
				    if(Test_LeftRightMove_X > 0)
				    {
					    Test_LeftRightMove_X = 0;
				    }
			    }
			}
			else if(m_UpperMoveDirection == -1)
			{
                // At 60 fps each frame adds 2, so the sway passes 20 after about 11 frames. The
                // direction then resets to 0 and the sway eases back.
                Test_LeftRightMove_X += Time.deltaTime * fSpeed;
				if(Test_LeftRightMove_X > fMaxValue)
				{
					SetUpperMoveDirection(0);
				}
			}
			else if(m_UpperMoveDirection == 1)
			{
                Test_LeftRightMove_X -= Time.deltaTime * fSpeed;
				if(Test_LeftRightMove_X < -fMaxValue)
				{
					SetUpperMoveDirection(0);
				}
			}
			
            /////////////////////////////////////////
            // 회전에 의한 효과

			Vector3 targetLeftRight = new Vector3(0,0,0);
			targetLeftRight.z = Test_LeftRightMove_X;
				
			Pelvis_Y = Test_LeftRightMove_X;
			
			Pelvis_Z = m_GunPelvisZ;				
				
			
			Test_X3 = _transform.position.x;
			Test_Y3 = _transform.position.y;
			Test_Z3 = _transform.position.z;
			
			Test_X4 = _transform.localPosition.x;
			Test_Y4 = _transform.localPosition.y;
			Test_Z4 = _transform.localPosition.z;
		
			
			// Look direction from this transform to the target point.
			Quaternion targetRotation = Quaternion.LookRotation(targetPoint - _transform.position);
			Vector3 testRotation = targetRotation.eulerAngles;
						
			
			Vector3 finalRotation = testRotation;
			
			// Remaps the Euler axes (x from -z, z from -x) before the fixed -90 offsets on y and
			// z.
			if(MAXAxisApply)
			{
				finalRotation.y = testRotation.y;
				finalRotation.x = -testRotation.z;
				finalRotation.z = -testRotation.x;
				
			}
			
			finalRotation.x = finalRotation.x;
			finalRotation.y += -90;
			finalRotation.z += -90;
			
			finalRotation.x += Pelvis_Y;
			finalRotation.y += Pelvis_Z;
			finalRotation.z -= Pelvis_X;
			
			// During a smoothing window, the local rotation blends from the snapshot toward the
			// new one by elapsed/total. With a total of 0, as after SetEnable, no blending
			// happens.
			if(m_CurrentSmoothingChangingTime < m_TotalSmoothingChangingTime)
			{
				_transform.rotation = Quaternion.Euler(finalRotation);
				_transform.localRotation = Quaternion.Lerp( CurrentLocalRotation, _transform.localRotation, m_CurrentSmoothingChangingTime / m_TotalSmoothingChangingTime);
				
				m_CurrentSmoothingChangingTime += Time.deltaTime;
			}
			else
			{
				_transform.rotation = Quaternion.Euler(finalRotation);
			}
			
			Test_X = finalRotation.x;
			Test_Y = finalRotation.y;
			Test_Z = finalRotation.z;
			
			Test_X2 = _transform.localRotation.x;
			Test_Y2 = _transform.localRotation.y;
			Test_Z2 = _transform.localRotation.z;
		}
		else
		{ // 스무스가 아니라면
            transform.LookAt(targetPoint);
		}
	}
    /////////////////////////////////////////
    public void SetEnable(bool Enable)
    {
        m_Enable = Enable;
        SetSmoothingChanging(0.0f);
    }
    /////////////////////////////////////////
    public void SetUpperMoveDirection(int Direction)
    {
        // Every call plays the avoid sound, including the reset to 0 that LateUpdate makes at the
        // ±20 limit.
        if (m_UpperMoveDirection * -1 == Direction)
        {
            m_UpperMoveDirection = 0;
        }

        m_UpperMoveDirection = Direction;
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_char_avoid);
    }
    /////////////////////////////////////////
    Quaternion CurrentLocalRotation;
    float m_TotalSmoothingChangingTime = 0;
    float m_CurrentSmoothingChangingTime = 0;
	
	private bool m_Enable = true;

	/////////////////////////////////////////
	public void SetSmoothingChanging(float fTime)
	{
		// The snapshot must be taken before the next LateUpdate rewrites the rotation.
		CurrentLocalRotation = transform.localRotation;
		m_TotalSmoothingChangingTime = fTime;
				
		m_CurrentSmoothingChangingTime = 0;
	}
    /////////////////////////////////////////
    public void SetPelvisZ(float v)
	{
		m_GunPelvisZ = v;
	}
}
