/*
 * Marks a spot on the stage where the player jumps. It fetches a UI arrow from the UI manager and
 * keeps it hidden until the player comes within 30 units along z. When a jump begins, it pushes
 * its inspector settings to the camera rig and the player. CheckStart runs the full jump, while
 * ShortJumpStart only sets up the main camera's short-jump mode. Initialize fetches a new arrow if
 * Clear has released the old one, so Clear followed by Initialize gives the zone a fresh arrow.
 */
using UnityEngine;

public class JumpZone : StageObject {
    public bool m_Camera_CharacterFix;				//캐릭터를 고정시킬 것인가?
    public float m_Camera_LeftDelta;
    public float m_Camera_RightDelta;
    public bool m_Jump_UnlimitedAmmo;				//무한 장전 사용 유무

    public enum EJumpType
    {
        eBulletTimeJump,
        eShortJump,
    }
    public EJumpType m_JumpType = EJumpType.eShortJump;

    private GameObject m_Arrow = null;
    /// <summary>
    /// Stays false until the player first comes close in Update; while it is false, ShowArrow
    /// leaves the arrow hidden.
    /// </summary>
    private bool m_ArrowShow = false;

    public ConfigCamera.CameraSetting JumpModeCamera;		//카메라 무비 파라메터, Arrow형식
    public ConfigCamera.CameraSetting ShortJumpModeCamera;	//카메라 무비 파라메터, Small Arrow형식

    public float m_Jump_MaxHeight = 3;
    public float m_Jump_MaxDistance = 10;
    public float m_Jump_BulletTime = 0.5f;
	public float m_Jump_TakeoffDist = 1;
	public float m_Jump_LandingDist = 1;
    public bool m_Jump_ZombieStop = true;
    public float m_JumpMoveSpeedRatio = 0.6f;

    public float m_Height = 1.5f;
    public float m_Length = 1.5f;
    public float m_Jump_PowerupRatio = 1.0f;
    public float m_Jump_ZombieSpdRatio = 1.0f;

    public float m_ShortJumpTime = 0.2f;

    // Use this for initialization
    void Start () {
        // Every zone needs these four named children; they go into the escape lists inherited from
        // StageObject.
        m_L_EscapeList.Add(transform.FindChild("L_Escape").gameObject);
        m_L_EscapeList.Add(transform.FindChild("L_Escape2").gameObject);
        m_R_EscapeList.Add(transform.FindChild("R_Escape").gameObject);
        m_R_EscapeList.Add(transform.FindChild("R_Escape2").gameObject);

        if (m_Arrow == null)
        {
            m_Arrow = ObjectManagerScript.UIManagerScript.GetObjectJumpZoneArrow();
        }
        ShowArrow();
    }
    public override void Initialize()
    {
        base.Initialize();
        if (m_Arrow == null)
        {
            m_Arrow = ObjectManagerScript.UIManagerScript.GetObjectJumpZoneArrow();
        }
        // Hiding the arrow and clearing the flag makes a reused zone wait for the player to
        // approach again, so the ShowArrow call below returns at once.
        m_ArrowShow = false;
        m_Arrow.GetComponent<ObjectUI>().SetEnable(false);        

        ShowArrow();

        var characterCollider = this.transform.FindChild("CharacterCollider");
        if (characterCollider)
        {
            characterCollider.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
        base.Update();
        if (!m_ArrowShow)
        {
            // Only the z gap counts: with the player at z 100 and the zone at z 125 the gap is 25,
            // which is under 30, so the arrow appears and this check stops running.
            if (Mathf.Abs(ObjectManagerScript.PlayerScript.GetPosition().z - transform.position.z) < 30)
            {
                m_ArrowShow = true;
                ShowArrow();
            }
        }
    }

    public void Ride()
    {
    }

	void OnTriggerEnter (Collider other) {
        base.OnTriggerEnter(other);
	}
	public float ShortJumpStart(ref float JumpTime)
	{
		// Gives the main camera the small-arrow settings and switches it to jump mode for
		// m_ShortJumpTime seconds; the caller gets the bullet time through JumpTime and the short
		// jump length as the return value.
		ObjectManagerScript.CameraMain.GetComponent<MainCamera> ().StartJump (ShortJumpModeCamera);
		ObjectManagerScript.CameraMain.GetComponent<MainCamera> ().ChangeJumpModeCamera (true, m_ShortJumpTime);
			
		JumpTime = m_Jump_BulletTime;
		return m_ShortJumpTime;
	}
    public bool CheckStart(Player player)
    {
        // The player's CameraAxis child gets the character-fix flag and the left and right deltas
        // before the main camera switches to the full jump setting.
        var cameraObject = ObjectManagerScript.Player.transform.FindChild("CameraAxis").gameObject;
        if (cameraObject)
        {
            cameraObject.GetComponent<MainCameraRotate>().StartJump(m_Camera_CharacterFix, m_Camera_LeftDelta, m_Camera_RightDelta);
        }

        ObjectManagerScript.CameraMain.GetComponent<MainCamera>().StartJump(JumpModeCamera);

        player.SetJumpMoveSpeedRatio(m_JumpMoveSpeedRatio);

        player.SetUnlimitedMagazine(m_Jump_UnlimitedAmmo);
        // Ammo is made unlimited for every jump, while the magazine follows the zone's own
        // setting.
        player.SetUnlimitedAmmo(true);

        player.SetPowerUpRatio_Jump(m_Jump_PowerupRatio);
        player.SetZombieSpeedRatio(m_Jump_ZombieSpdRatio);

        player.JumpStart(m_Jump_TakeoffDist, m_Jump_LandingDist, m_Jump_MaxHeight, m_Jump_MaxDistance, m_Jump_BulletTime, m_Jump_ZombieStop, m_Height, m_Length, true);

        // Always reports success.
        return true;
    }
    private void ShowArrow()
    {
        if (!m_ArrowShow) {
            return;
        }

        // Each time it is shown, the arrow is moved under the 2D effect root and given this fixed
        // uniform scale, then enabled and tied to this zone's transform.
        m_Arrow.transform.parent = ObjectManagerScript._2DEffect.transform;
        var scaleSize = new Vector3(0.0091674f, 0.0091674f, 0.0091674f);
        m_Arrow.transform.localScale = scaleSize;
        m_Arrow.GetComponent<ObjectUI>().SetEnable(true, transform);
    }

    public override void Clear ()
	{
		if (m_Arrow != null)
		{
			m_Arrow.GetComponent<ObjectUI>().Destroy();
            // Nulling the reference makes the next Initialize fetch a new arrow from the UI
            // manager.
            m_Arrow = null;
		}
		base.Clear ();
	}
    public override void Hit(float damage)
    {
        // A hit only plays a concrete impact sound; the zone takes no damage.
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_concrete);
    }
}
