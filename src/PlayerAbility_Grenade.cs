/*
 * Throws one grenade at a time from the player toward the point under the camera's trigger ray.
 * ShotTheGrenade starts a coroutine that waits 0.2 seconds and then calls ShotTheGrenade_Func
 * every frame until it returns true. On its first call that function spawns the grenade, picks and
 * clamps a target through GetTargetPos, and starts Bomb_Cont, which sets off the blast after the
 * flight time. On later frames it moves the grenade in a straight line. m_pfGrenade and
 * m_UseGrenadeProcess together block a new throw until the current grenade is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerAbility_Grenade : BaseBehaviour
{
	private Player			m_PlayerScript;
	private GameObject		m_pfGrenade = null;
    public float m_GrenadeMoveSpeed = 40f;
	private Vector3			m_TargetPos;
	private Vector3			m_StartPos;
    /// <summary>
    /// Displacement applied this frame, which is the flight velocity times Time.deltaTime.
    /// </summary>
    public Vector3			m_MoveVector;
	private Camera			m_MainCamera = null;
    /// <summary>
    /// Overwritten on each throw with the clamped start-to-target distance, which sets both the
    /// flight time and the per-frame step.
    /// </summary>
    public float DestDistance = 25f;
    /// <summary>
    /// Bounds on the throw distance; m_MaxDist also limits the length of both raycasts in
    /// GetTargetPos.
    /// </summary>
    private float m_MinDist = 6f;
    private float m_MaxDist = 35f;
	
	/// <summary>
	/// Set when a grenade is spawned so that the target and timing are computed only once, on the
	/// first frame of its flight.
	/// </summary>
	private bool IsFirst = false;
    /// <summary>
    /// Covers the 0.2 second delay before the grenade exists, while m_pfGrenade is still null, so a
    /// second call cannot start another coroutine.
    /// </summary>
    private bool m_UseGrenadeProcess = false;
    /////////////////////////////////////////
    public PlayerAbility_Grenade()
    { // 생성자 입니다.
    }
    /////////////////////////////////////////
    void Start() 
	{
	}

    /////////////////////////////////////////
    void Update() {
	}
	/////////////////////////////////////////

	public void Init(Player player)
	{
		m_PlayerScript = player;
	}

    /////////////////////////////////////////
    public void ShotTheGrenade()
	{
		if(m_pfGrenade == null && m_UseGrenadeProcess == false )
        {
            StartCoroutine("ShotTheGrenade_Cont");
        }
	}
    /////////////////////////////////////////
    IEnumerator ShotTheGrenade_Cont()
    {
        m_UseGrenadeProcess = true;
        yield return new WaitForSeconds(0.2f);
        m_UseGrenadeProcess = false;
        while (true)
        {
            // The grenade is spawned in the same frame the flag is cleared, so no frame passes in
            // which both guards are open.
            bool IsEnd = ShotTheGrenade_Func();
            if (IsEnd == true)
            {
                break;
            }
            yield return null;
        }
    }
    /////////////////////////////////////////
    private Vector3 GetTargetPos()
	{
		m_MainCamera = ObjectManagerScript.CameraMain.GetComponent<Camera>();
		MainCamera cameraScript = m_MainCamera.GetComponent<MainCamera>();
		Ray ray = cameraScript.GetTriggerRay();

        int Mask;
        int Layer_Trigger = 31;
		
		// Hits on layers 11, 12, 13 and 17 take priority over both the background hit and the
		// ground estimate below.
		Mask = 1 << 11;
		Mask |= 1 << 12;
		Mask |= 1 << 13;
		Mask |= 1 << 17;
		
		RaycastHit[] hits = Physics.RaycastAll(ray.origin, ray.direction, m_MaxDist, Mask);

		List<RaycastHit> listHit = new List<RaycastHit>();

		bool bFirstHitFlag = false;
		if( hits.Length > 0  )
		{
			listHit.AddRange( hits );

			bFirstHitFlag = true;
        }
        /////////////////////////////
		RaycastHit hitInfo;
		
		//레이어의 비트만큼 쉬프트
		Mask = 1 << Layer_Trigger;//레이어로 비교
		
		// This is a separate single raycast against layer 31. A BG_Object hit here is used only
		// when the layer mask above found nothing.
		Physics.Raycast(ray, out hitInfo, m_MaxDist, Mask);
		if(hitInfo.collider != null && hitInfo.collider.CompareTag("BG_Object"))
		{
			if (listHit.Count == 0)
			{
				return (hitInfo.point);
			}
		}
        else
        {
            // With no BG_Object hit, intersect the line from the ray origin to its far end with
            // the plane y = 0. For origin (0,5,0) and end (0,-30,35), t = 5/35 and the result is
            // (0,0,5).
            Vector3 hitPos = Vector3.zero;

            Vector3 rayOrigin = ray.origin;
            Vector3 rayDirection = ray.origin + ray.direction * m_MaxDist;


            hitPos.x = (rayOrigin.x * rayDirection.y - rayDirection.x * rayOrigin.y) / (rayDirection.y - rayOrigin.y);
            hitPos.z = (rayOrigin.z * rayDirection.y - rayDirection.z * rayOrigin.y) / (rayDirection.y - rayOrigin.y);

            // If that ground point lies behind the player in z, the same line is intersected with
            // the plane y = 10 instead.
            if (hitPos.z < ObjectManagerScript.PlayerScript.GetPosition().z)
            {
                float TmpHeight = 10f;
                hitPos.x = (rayOrigin.x * (rayDirection.y - TmpHeight) + rayDirection.x * (TmpHeight - rayOrigin.y)) / (rayDirection.y - rayOrigin.y);
                hitPos.z = (rayOrigin.z * (rayDirection.y - TmpHeight) + rayDirection.z * (TmpHeight - rayOrigin.y)) / (rayDirection.y - rayOrigin.y);
                hitPos.y = TmpHeight;
            }


			if (listHit.Count == 0)
			{
				return (hitPos);
			}
			
		}
		
		// Sorted by ascending z, so the point returned is the layer hit with the lowest z.
		listHit.Sort(SortZ);
				
        return (listHit[0].point);
	}

    /////////////////////////////////////////
    public static int SortZ(RaycastHit a, RaycastHit b)
    {
        // Orders hits by ascending point.z; equal z returns 1.
        if (a.point.z >= b.point.z)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }
    /////////////////////////////////////////
    private bool ShotTheGrenade_Func()
	{
		if(m_pfGrenade == null)
		{
			IsFirst = true;
			// Spawned only when no grenade exists; later frames reuse this instance.
			m_pfGrenade = Instantiate(Resources.Load("Prefabs/Pet/Dog_Grenade", typeof(GameObject))) as GameObject;
			m_pfGrenade.GetComponent<StageObject>().SetStageLevelNum( ObjectManagerScript.StageManagerScript_Normal.GetCurrentCreateLevelIndex() );

			MyCharacterList.CharacterInfo	CharacterInfo	= GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
			if( CharacterInfo != null )
			{
				float	AbilityValue	= CharacterInfo.GetAbilityValue();

                // Each blast range is a third of the character's ability value, so 9 gives 3.
                // Without character info, the prefab's own ranges stay.
                float AtkGrade = AbilityValue / 3f;

				m_pfGrenade.GetComponent<BombObject>().m_Range_Core = AtkGrade;
				m_pfGrenade.GetComponent<BombObject>().m_Range_Mid = AtkGrade;
				m_pfGrenade.GetComponent<BombObject>().m_Range_Side = AtkGrade;
			}

			// The launch point is a fixed offset from the player's position, so it sits above the
			// ground.
			m_StartPos = m_PlayerScript.transform.position;
			m_StartPos.x += 0.47f;
			m_StartPos.y += 1.69f;
			m_StartPos.z += 0.2f;
            m_pfGrenade.transform.position = m_StartPos;
        }



		Player PlayerScript = m_PlayerScript;
		if (PlayerScript)
		{
			if(IsFirst == true)
			{
				m_TargetPos = GetTargetPos();
				// The target is flattened to the ground before clamping.
				m_TargetPos.y = 0.0f;
	
				if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{

				}
				else
				{
					// Outside defence mode the target x is clamped to [-3, 3], so 5 becomes 3.
					if(m_TargetPos.x < -3.0f)
						m_TargetPos.x = -3.0f;
					if(m_TargetPos.x > 3.0f)
						m_TargetPos.x = 3.0f;
				}
				
				// Because the start point is above the ground, this length includes the height
				// drop.
				DestDistance = (m_StartPos - m_TargetPos).magnitude;
				
				//최소 거리라면
				if(DestDistance <= m_MinDist)
				{
					//최소 거리 방향으로 타겟 선정
					m_TargetPos = m_StartPos + (m_TargetPos - m_StartPos).normalized * m_MinDist;
					
				   	// A distance of 6 or less is stretched to exactly 6 along the same direction.
				   	DestDistance = (m_StartPos - m_TargetPos).magnitude;
				}
				
				//최대 거리라면
				if(DestDistance >= m_MaxDist)
				{
					//최대 거리 방향으로 타겟 선정
					m_TargetPos = m_StartPos + (m_TargetPos - m_StartPos).normalized * m_MaxDist;
					
				   	// A distance of 35 or more is cut back to 35 along the same direction.
				   	DestDistance = (m_StartPos - m_TargetPos).magnitude;
				}
	
				// The rescaled target may have moved off y = 0, so it is flattened again.
				// DestDistance keeps the length measured before this step.
				m_TargetPos.y = 0.0f;
	
				// Flight time: 20 / 40 = 0.5 s. The same value sets the animation speed, here
				// (1/6)/0.5 ≈ 0.33, and the detonation delay.
				float bombTime = DestDistance/m_GrenadeMoveSpeed;
	
				m_pfGrenade.transform.FindChild("Body").animation["dog_grenade_test"].speed = (1.0f/6f)/bombTime;
				m_pfGrenade.transform.FindChild("Body").animation.Play("dog_grenade_test");

	            StartCoroutine("Bomb_Cont", bombTime);
				
				IsFirst = false;
			}

			Vector3 distance = m_TargetPos - m_StartPos;
			
			float SecPer = (DestDistance/m_GrenadeMoveSpeed);
			
			// distance / SecPer is the velocity that covers distance in SecPer seconds, so scaling
			// it by deltaTime gives a frame-rate-independent step.
			m_MoveVector = (distance/SecPer) * Time.deltaTime;
			m_pfGrenade.transform.Translate(m_MoveVector, Space.World);

			// Completion is reported by BombObject after Bomb_Cont has triggered the blast.
			// Returning true ends the coroutine loop.
			if(m_pfGrenade.GetComponent<BombObject>().GetBombComplete()==true)
			{
                Destroy(m_pfGrenade);
				m_pfGrenade = null;
				return true;
			}
			
			
			
		}
        return false;
	}
    /////////////////////////////////////////
    IEnumerator Bomb_Cont(float BombTime)
    {
        yield return new WaitForSeconds(BombTime);

        IsFirst = false;
        // Runs BombTime seconds after the target was set, wherever the grenade has flown by then.
        // The effect spawns at the grenade's Body child.
        m_pfGrenade.GetComponent<BombObject>().Bomb_Grenade(100.0f, true);
        ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.GrenadeBomb, m_pfGrenade.transform.FindChild("Body").transform.position, 0);
    }
    /////////////////////////////////////////
}
