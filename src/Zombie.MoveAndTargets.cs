/*
 * Moves, turns, arms and damages one zombie each frame, and manages its thrown weapons,
 * ranged-attack targets and death fall. Move steps the zombie toward a point at its current speed,
 * which the SetCurrentSpeed overloads choose from the zombie type's table and which a frost slow
 * scales. WeaponReady fills m_weaponList with weapons parented to the right hand. Throw then calls
 * SetTarget, which takes a point from GetRAttackTarget or a defence wall, spreads the weapons
 * around it, and releases them. Hit_Bomb lowers HP and, on a kill, starts the death action and
 * scoring. CheckDrop2 then lowers an airborne body to the ground frame by frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


public partial class Zombie : Character
{
    //------------------------------------------------------------------------
    //Action 함수
    //------------------------------------------------------------------------
    public bool Move(Vector3 Target, bool UseY = false, float Height = 0.0f)
    {
		// While attached to the PC the zombie does not steer itself at all, not even the zone
		// drift below; SetForceMoveDelta and ApplyForceMoveDelta move it instead.
		if( m_AttachPC )
        {
            return false;
        }

		// Rigidbody mode builds on the cached m_CurrentPosition rather than the transform, so both
		// the step and the zone drift below add up in this one vector.
		Vector3	v3Position = m_CurrentPosition;

		bool NowMoving = true;
		// When m_Stop is set, the steering block is skipped but NowMoving stays true, so the
		// method still reports true and the zone drifts below still apply.
		if( false == m_Stop )
		{
            Vector3 targetpos = Target;
            Vector3 Distance = targetpos - _Transform.position;

			if (false == UseY)
			{
				Distance.y = 0.0f;
			}
			else
			{
                targetpos.y = Height;
				Distance = targetpos - _Transform.position;
			}

            // 0.04 is the squared arrival radius, so the zombie counts as arrived within 0.2 units
            // of the target (on the ground plane unless UseY is set).
            if ( Distance.sqrMagnitude < 0.04f )
			{
				NowMoving = false;
			}

			if (NowMoving)
			{
				Distance.Normalize();
				// One frame's step: for example, at speed 5 and a deltaTime of 0.02 the step is
				// 0.1 units along the normalized direction.
				Distance *= Time.deltaTime * GetSpeed();
	            
	            Vector3 DeltaMove = Target - _Transform.position;
	            
				if (false == UseY)
				{
					DeltaMove.y = 0.0f;
				}
				else
				{
	                targetpos = Target;
	                targetpos.y = Height;
					DeltaMove = targetpos - _Transform.position;
				}
	            
				// Clamp the step to the remaining gap so the zombie lands on the target instead of
				// overshooting it. For example, a 0.1 step with 0.05 left becomes 0.05.
				if (Distance.sqrMagnitude > DeltaMove.sqrMagnitude)
				{
					Distance = DeltaMove;
				}


	            // The lift is added after the clamp, so a flying zombie rises by 3.06 units per
	            // second even on the frame it reaches the target.
	            if (m_FlyUp)
	            {
	                Distance.y += Time.deltaTime * 3.06f;
	            }
	            
				// In rigidbody mode the transform is left alone, and the new position is only
				// stored in m_CurrentPosition.
				if( m_rigidbodyMove )
				{
					v3Position += Distance;
					m_CurrentPosition = v3Position;
				}
				else
				{
					_Transform.Translate(Distance, Space.World);
				}
	        }
		}
	        
	        // Zone mode carries the zombie forward along z at the PC's current speed, so it keeps
	        // pace with a moving player. Only the z component is used, because x and y are zeroed.
	        if (m_OnMoveZoneMode)
	        {
	            float MovePcDelta = ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed();
	            Vector3 val = _Transform.position;
	            val.x = 0.0f;
	            val.y = 0.0f;
	            val.z = MovePcDelta * Time.deltaTime;
				if( m_rigidbodyMove )
				{
					// v3Position is written back to m_CurrentPosition here, so in rigidbody
					// mode this drift is applied with the rest of the movement.
					v3Position += val;
					m_CurrentPosition = v3Position;
				}
				else
				{
					_Transform.Translate(val, Space.World);
				}
	        }        
	    
	        // The escape-zone drift moves m_escapeZone by the same per-frame z distance, not the
	        // zombie itself.
	        if (m_OnEscapeZoneMove && m_escapeZoneMove)
	        {
	            float MovePcDelta = ObjectManagerScript.StageManagerScript.GetCurrentPCSpeed();
	            Vector3 val = transform.position;
	            val.x = 0.0f;
	            val.y = 0.0f;
	            val.z = MovePcDelta * Time.deltaTime;
	            m_escapeZone.Move(val);
	        }
	        
	        // True means the zombie was still more than 0.2 units from the target at the start of
	        // this call.
	        return NowMoving;
	    }
    
    /// <summary>
    /// Sets up a 0.1 second turn toward Target on the horizontal plane. The start and end Euler
    /// angles and the timer are stored for the rotation code that runs while m_RotateApply is true.
    /// The call is ignored while the zombie is higher than its type's m_Height.
    /// </summary>
    public void LookAt(Vector3 Target)
    {

        //좀비가 바닥에 보이지 않을 때.. PC를 바라보지 않도록 한다.
        if( transform.position.y > GetZombieType().m_Height )
            return;

        m_RotateApply = true;

		//Y축은 뺀다
		Target.y = _Transform.position.y;

		m_StartRotate = _Transform.rotation.eulerAngles;

		Vector3 Direction = Target - _Transform.position;
		m_EndRotate = Quaternion.LookRotation(Direction).eulerAngles;
		m_RotateCurrentTime = 0.0f;
		m_RotateTime = 0.1f;
    }
    
    /// <summary>
    /// Same as LookAt(Vector3) but with a caller-chosen turn duration in seconds.
    /// </summary>
    public void LookAt(Vector3 Target, float time)
    {

        //좀비가 바닥에 보이지 않을 때.. PC를 바라보지 않도록 한다.
        if (transform.position.y > GetZombieType().m_Height)
            return;

        m_RotateApply = true;

		//Y축은 뺀다
		Target.y = _Transform.position.y;

        m_StartRotate = _Transform.rotation.eulerAngles;

        Vector3 Direction = Target - _Transform.position;
        m_EndRotate = Quaternion.LookRotation(Direction).eulerAngles;
        m_RotateCurrentTime = 0.0f;
        m_RotateTime = time;

    }

    /// <summary>
    /// Turns head tracking on or off through the WeLookAtTarget component on the head bone. The
    /// call does nothing if the head has no such component.
    /// </summary>
    public void LookAtHead(bool Enable, GameObject Target)
    {
		if (_Transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject.GetComponent<WeLookAtTarget>() == true)
		{
        	if (Enable)
        	{
			_Transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject.
				GetComponent<WeLookAtTarget>().SetEnable(true); 
				_Transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject.
					GetComponent<WeLookAtTarget>().SetTarget(Target);
        	}
        	else
        	{
			_Transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").gameObject.
				GetComponent<WeLookAtTarget>().SetEnable(false);
				
			}
		}
    }
    
    //------------------------------------------------------------------------
    //캐릭터를 강제로 밀어낸다
    //------------------------------------------------------------------------
    public void SetForceMoveDelta(Vector3 MoveDelta)
    {
        // A push is only recorded while attached to the PC; otherwise the value is dropped.
        // ApplyForceMoveDelta applies it later.
        if( true == m_AttachPC )
        {
            m_ForceMoveDelta = MoveDelta;
        }
    }
    
    /// <summary>
    /// Adds the stored push to the transform and resyncs m_CurrentPosition, so rigidbody-mode
    /// movement does not snap the zombie back. The same delta is applied on every call until
    /// DetatchFromPC clears it.
    /// </summary>
    public void ApplyForceMoveDelta()
    {
        if (true == m_AttachPC)
        {
            _Transform.position += m_ForceMoveDelta;
			m_CurrentPosition = transform.position;
        }
    }


    public bool Enable
    {
        get { return m_Enable; }
        set { m_Enable = value; }
    }

    public void ActionStart()
    {
        m_ActionZombie.Start();
    }

	public	void	InitProperty()
	{
		// Copies the first melee property and formation set into the active fields that other code
		// reads.
		m_MAttackProperty		= m_MAttackProperty1;
		m_MAttackFomation		= m_MAttackFomation1;
		m_MAttackFomationCross	= m_MAttackFomationCross1;
	}

	public float LastMoveTargetX
	{
		set { m_LastMoveX = value; }
		get { return m_LastMoveX; }
	}

    //속도 설정
    public void SetCurrentSpeed(Map.MAPType mapType)
    {
		// Only the normal map type changes speed here. For any other map type m_speed is left as
		// it was.
		if (mapType == Map.MAPType.eMAPTYPE_NORMAL)
		{
			m_speed = m_ZombieType.m_Speed_MAttack;
		}
	}

    public void SetCurrentSpeed(float Speed)
    {
        m_speed = Speed;
    }

    /// <summary>
    /// Picks m_speed from the zombie type for the given mode. For escape speed, a survivor takes
    /// its value from a Survivor or Hunter component. If the mode matches no branch, the current
    /// m_speed is kept.
    /// </summary>
    public void SetCurrentSpeed(SpeedType SpeedType)
    {
		if (SpeedType == Zombie.SpeedType.eWayVertical)
		{
			m_speed = m_ZombieType.m_SpeedWayVertical;
		}
		else if( SpeedType == Zombie.SpeedType.eWayHorizontal )
		{
			m_speed = m_ZombieType.m_SpeedWayHorizontal;
		}
		else if( SpeedType == Zombie.SpeedType.eThreat )
		{
			m_speed = m_ZombieType.m_SpeedThreat;
		}
		else if( SpeedType == Zombie.SpeedType.eMAttack )
		{
			m_speed = m_ZombieType.m_Speed_MAttack;
		}
		else if( SpeedType == Zombie.SpeedType.eEsc )
		{
			if( m_Kind == EZombieKind.eZombieKind_Survivor )
			{
				if(gameObject.GetComponent<Survivor>())
				{
					m_speed = gameObject.GetComponent<Survivor>().m_SurvivorSpeedEscape;
				}
				else if(gameObject.GetComponent<Hunter>())
				{
					m_speed = gameObject.GetComponent<Hunter>().m_SurvivorSpeedEscape;
				}
			}
			else
			{
				m_speed = m_ZombieType.m_Speed_esc;
			}
		}
		else if( SpeedType == Zombie.SpeedType.eEscMove )
		{
			m_speed = m_ZombieType.m_SpeedEscapeAdd;
		}
		else if( SpeedType == Zombie.SpeedType.eHomingSurviver )
		{
			m_speed = m_ZombieType.m_Speed_HommingSurviver;
		}
		// The unslowed speed is saved so the frost slow is always taken from it and not stacked on
		// an already slowed value.
		m_OriginalSpeed = m_speed;
		if( m_IsFrostSlowState == true )
		{
			// The slow percent is the share of speed kept. For example, an original speed of 4
			// with a 50 percent slow gives 4 * 50 * 0.01 = 2.
			m_speed = (m_OriginalSpeed * m_FrostPillarComponent.m_SlowReduceSpeedPercent.MyVar) * 0.01f;
		}
    }


    //------------------------------------------------------------------------
    //연결되지 않은 상태로 만든다
    //------------------------------------------------------------------------
    public void DetatchFromPC()
    {
        // Clearing the delta too means a stale push cannot be applied if the zombie is attached
        // again later.
        m_AttachPC = false;
        m_ForceMoveDelta = Vector3.zero;
    }

    //------------------------------------------------------------------------
    //투척 무기 제작
    //------------------------------------------------------------------------
    public virtual	bool	WeaponReady(Vector3 AttackTarget)
    {
        // Prepares a single weapon.
        return WeaponReady(1, AttackTarget);
    }
    
    /// <summary>
    /// Attaches WeaponCount weapons from the ObjectManager pool to the right-hand finger bone and
    /// adds each to m_weaponList. It returns false only when the zombie type has no ranged weapon.
    /// A missing bone or an empty pool result skips that weapon but still returns true.
    /// </summary>
    public virtual	bool	WeaponReady(int WeaponCount, Vector3 AttackTarget)
    {
		// 원거리 공격 무기가 없는 경우
        if(GetZombieType().m_RAttack_Weapon == null )
		{
			return false;
		}
		
		for (int i = 0; i < WeaponCount; ++i)
        {
			Transform ObjTransform = gameObject.transform.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger0");
			if (ObjTransform)
            {
				GameObject Weapon = ObjectManagerScript.GetThrowWeapon(GetZombieType().m_RAttack_Weapon);
				
				if( Weapon )
				{
					Weapon.transform.parent = ObjTransform;
					// Hand-relative offset and a -90 degree z roll put the weapon in the grip. The
					// damage, HP and speed values come from the zombie type.
					Weapon.transform.localPosition = new Vector3(0.7f,0.3f, 0);
					Weapon.transform.Rotate(new Vector3(0,0,-90));
					Weapon.GetComponent<KichenKnife>().SetWeapon(m_StageLevelNum, m_MapSetIndex, GetZombieType().m_RAttack_Weapon_Damage,
																GetZombieType().m_RAttack_Weapon_HP,
																GetZombieType().m_RAttack_Weapon_Speed, 0.0f);
					m_weaponList.Add(Weapon);
				}
            }
        }
        return true;
	}
	//------------------------------------------------------------------------
    //투척 무기 던지기
    //------------------------------------------------------------------------
    public virtual void Throw()
    {
        // Targets must be assigned while the weapons are still in m_weaponList, so SetTarget runs
        // before they are unparented and thrown.
        SetTarget();

        foreach (GameObject wpn in m_weaponList)
        {
            wpn.transform.parent = null;
			wpn.GetComponent<ThrowWeapon>().Throw(null);
        }
        // Emptying the list keeps the thrown weapons from being targeted or thrown again by the
        // next call.
        m_weaponList.Clear();

    }

    //------------------------------------------------------------------------
    //투척 무기의 공격 지점을 플레이어 좌표로 맞춘다
    //------------------------------------------------------------------------

    public Vector3 GetRAttackWallTarget()
    {
        // Returns the position of the defence wall whose m_WallNum matches the first defence
        // action's TargetWallNum, or the nearest wall if none matches. With several matches, the
        // last one in the tag search result wins.
        Vector3 RWallTarget;


        GameObject[] DefenceWalls = GameObject.FindGameObjectsWithTag("Defence_Wall");

        GameObject trWallObject = null;
        for (int i = 0; i < DefenceWalls.Length; i++)
        {
            if (DefenceWalls[i].GetComponent<DefenceWall>().m_WallNum == m_DefenceActionSetList[0].ActionRAttack.TargetWallNum)
            {
                trWallObject = DefenceWalls[i];
            }
        }

        
        if (trWallObject == null)
        {
            // Nearest-wall search. The >= comparison means that among walls at equal distance the
            // last one found is chosen.
            float MAXDistance = Vector3.Distance(DefenceWalls[0].transform.position, transform.position);
            
            for (int i = 0; i < DefenceWalls.Length; i++)
            {
                if ( MAXDistance >= Vector3.Distance(DefenceWalls[i].transform.position, transform.position) )
                {
                    MAXDistance = Vector3.Distance(DefenceWalls[i].transform.position, transform.position);
                    trWallObject = DefenceWalls[i];
                }
            }
        }

        RWallTarget = trWallObject.transform.position;

        return RWallTarget;
    }

    /// <summary>
    /// Same lookup as the overload above, but with the wall number given by the caller.
    /// </summary>
    public Vector3 GetRAttackWallTarget(int WallNum)
    {
        Vector3 RWallTarget;


        GameObject[] DefenceWalls = GameObject.FindGameObjectsWithTag("Defence_Wall");
		
        GameObject trWallObject = null;
        for (int i = 0; i < DefenceWalls.Length; i++)
        {
            if (DefenceWalls[i].GetComponent<DefenceWall>().m_WallNum == WallNum)
            {
                trWallObject = DefenceWalls[i];
            }
        }


        if (trWallObject == null)
        {
            float MAXDistance = Vector3.Distance(DefenceWalls[0].transform.position, transform.position);

            for (int i = 0; i < DefenceWalls.Length; i++)
            {
                if (MAXDistance >= Vector3.Distance(DefenceWalls[i].transform.position, transform.position))
                {
                    MAXDistance = Vector3.Distance(DefenceWalls[i].transform.position, transform.position);
                    trWallObject = DefenceWalls[i];
                }
            }
        }

        RWallTarget = trWallObject.transform.position;

        return RWallTarget;
    }
    /// <summary>
    /// Gives each weapon in m_weaponList its own landing point. Weapon 0 goes to the base target
    /// and the rest are spread left and right of it in x. The whole spread is then shifted by
    /// MoveDist so the outermost weapon stays inside the zombie move range.
    /// </summary>
    protected void SetTarget()
    {
        Vector3 TargetPos = GetRAttackTarget();
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            // In defence mode a TargetWallNum of 0 means aim at the player; any other value aims
            // at that wall.
            if (m_DefenceActionSetList[0].ActionRAttack.TargetWallNum == 0)
            {
                TargetPos = ObjectManagerScript.Player.transform.position;
            }
            else
            {
                TargetPos = GetRAttackWallTarget(m_DefenceActionSetList[0].ActionRAttack.TargetWallNum);
            }
        }


        float RAttack_Gap_Weapons = GetZombieType().m_RAttack_Gap_Weapons;


        float leftX = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft();
        float rightX = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight();

        //-------------------------
        float	MoveDist = 0.0f;

        //정중앙 계산
        //정중앙 전에 겹치면 중앙으로 이동
        //정중앙 후에 겹치면 왼쪽으로 이동
        float newX = TargetPos.x;

        // Only the outermost weapon is checked, because it has the largest offset on its side. Its
        // index decides whether the spread's left or right end is the one at risk.
        if( m_weaponList.Count > 1)
        {

            int index = m_weaponList.Count - 1;
            //홀수이면 왼쪽으로 이동
            if (index % 2 == 1)
            {
                // With a gap of 1 and four weapons, index 3 is odd and sits 3/2+1 = 2 units left.
                // If that is 0.5 past leftX, MoveDist becomes +0.5 and the whole spread shifts
                // right.
                newX -= RAttack_Gap_Weapons * (index / 2 + 1);
                //왼쪽 끝에 부딪혔으면 오른쪽으로 이동
                if (newX < leftX)
                {
                    //왼쪽 이동
                    MoveDist = leftX - newX;
                }
            }
            //짝수이면 오른쪽으로 이동
            else
            {
                // With three weapons, index 2 is even and sits 2/2 = 1 unit right. Past rightX,
                // MoveDist is negative and shifts the spread left.
                newX += RAttack_Gap_Weapons * (index / 2);
                //오른쪽 벽에 부딪혔으면 왼쪽으로 이동
                if (newX > rightX)
                {
                    MoveDist = rightX - newX;
                }
                else if( m_weaponList.Count > 2 )
                {
                    // When the right end fits, the next-outermost weapon, which is on the left, is
                    // checked against leftX instead.
                    index = m_weaponList.Count - 2;
                    //홀수이면 왼쪽으로 이동
                    if (index % 2 == 1)
                    {
                        newX = TargetPos.x;
                        newX -= RAttack_Gap_Weapons * (index / 2 + 1);
                        if (newX < leftX)
                        {
                            MoveDist = leftX - newX;
                        }
                    }
                }
            }

        }

        
        //무기 여러개 생성 시 한 방향으로 치우치지 않도록 오른쪽(60도), 왼쪽(60도) 쌍으로 움직이게 설정
        for (int i = 1; i < m_weaponList.Count; i++)
        {
            Vector3 position = TargetPos;
            // Odd indexes go left at gap * (i/2 + 1) and even indexes go right at gap * (i/2).
            // With a gap of 1 the offsets for i = 1, 2, 3, 4 are -1, +1, -2, +2.
            if (i % 2 == 1)
            {
                position.x -= RAttack_Gap_Weapons * (i / 2 + 1);
            }
            else
            {
                position.x += RAttack_Gap_Weapons * (i / 2);
            }

            position.x += MoveDist;

            m_weaponList[i].GetComponent<ThrowWeapon>().SetTarget(position);
        }

        TargetPos.x += MoveDist;


        if (m_weaponList.Count > 0)
        {
            m_weaponList[0].GetComponent<ThrowWeapon>().SetTarget(TargetPos);
        }
    }

    //------------------------------------------------------------------------
    //지연 공격 시 목표지점 구하기
    //------------------------------------------------------------------------
    public Vector3 GetRAttackTarget()
    {
        // Computes the ranged-attack aim point for the current property's attack type. It returns
        // Vector3.zero when there is no property or the type matches no branch.
        Vector3 TargetPos = Vector3.zero;

		ZombiePropertyRAttack.E_RangeAttackType RAttackType;

		ZombiePropertyRAttack RAttackProperty = GetRAttackProperty();
        if( RAttackProperty != null )
        {
			RAttackType = RAttackProperty.m_RAttackType;

			// servivor 원숭이 (현재 Zone Area의 최소,최대값 이하에서 탄낭 나가는 위치의 x값만 +- 하는 구조!)
			 
			if( RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack )
			{
				float	Min	= 0.0f;
				float	Max	= 0.0f;

				// zombie shot 최대, 최소 비율 사용
				Min = m_RAttackRangeMin;
				Max = m_RAttackRangeMax;

				// 탄낭 x값이 PC 기준 -Max ~ -Min, Min ~ Max 범위 내로 설정되도록...
				float	qx	= UnityEngine.Random.Range( Min, Max );
				
				// The x comes from the ranged formation slot (m_RAttackRangeIndex and
				// m_RAttackRangeDir), and y and z come from the player's position.
				qx = GetRAttackFomation().GetRAttackRangeTarget(m_RAttackRangeIndex, m_RAttackRangeDir);
				TargetPos = ObjectManagerScript.Player.transform.position;
				TargetPos.x = qx;
			}
			else if( RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_PC )
			{
				float	Min	= 0.0f;
				float	Max	= 0.0f;
				
				// The range is placed around the player's x. If one end falls outside the zombie
				// move range, the window is slid inward by the overflow and then capped at the
				// other edge.
				Min = ObjectManagerScript.Player.transform.position.x + m_RAttackRangeMin;
				Max = ObjectManagerScript.Player.transform.position.x + m_RAttackRangeMax;

				if( Min < ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() )
				{
					Max += ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() - Min;

					Min = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft();

					if( Max > ObjectManagerScript.ConfigInputScript.GetZombieMoveRight() )
					{
						Max = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight();
					}
				}
				else if( Max > ObjectManagerScript.ConfigInputScript.GetZombieMoveRight() )
				{
					Min += ObjectManagerScript.ConfigInputScript.GetZombieMoveRight() - Max;

					Max = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight();

					if( Min < ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft() )
					{
						Max = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft();
					}
				}

				// 탄낭 x값이 PC 기준 -Max ~ -Min, Min ~ Max, 0.0f 범위 내로 설정되도록...
				float	qx	= UnityEngine.Random.Range( Min, Max );
				// The formation slot's x is clamped into the zombie move range, so the shot never
				// lands outside the area zombies can reach.
				qx = GetRAttackFomation().GetRAttackRangeTarget(m_RAttackRangeIndex, m_RAttackRangeDir);
					float	fLeftSafeArea = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft();
					float	fRightSafeArea = ObjectManagerScript.ConfigInputScript.GetZombieMoveRight();

				if( qx < fLeftSafeArea )
				{
					qx = fLeftSafeArea;
				}
				else if( qx > fRightSafeArea )
				{
					qx = fRightSafeArea;
				}

				TargetPos = ObjectManagerScript.Player.transform.position;
				TargetPos.x = qx;
			}
			else if( RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_Direct )
			{
				// Direct attacks fire straight ahead. The point keeps the zombie's own x and y,
				// takes the player's z, and shifts x by the property's m_RAttackRangeMin.
				TargetPos	= GetPosition();
				TargetPos.z	= ObjectManagerScript.Player.transform.position.z;

				TargetPos.x	+= RAttackProperty.m_RAttackRangeMin;
			}
		}

        return TargetPos;
    }


    //------------------------------------------------------------------------
    //투척 무기들의 공격 중지
    //------------------------------------------------------------------------
    public virtual void WeaponStop()
    {
    }

    /// <summary>
    /// Estimates where the animated body stands: halfway between the two foot bones, at the height
    /// of the left toe.
    /// </summary>
    public Vector3 GetCurrentAnimPosition()
    {
		Transform	ObjLeftFoot		= m_Animator.Find ("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot");
		Vector3		v3LeftFoot		= ObjLeftFoot.transform.position;

		Transform	ObjLeftToe		= m_Animator.Find ("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bip001 L Toe0/Bip001 L Toe01");
		Vector3		v3LeftToe		= ObjLeftToe.transform.position;

		Transform	ObjRightFoot	= m_Animator.Find ("Bip001/Bip001 Pelvis/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot");
		Vector3		v3RightFoot		= ObjRightFoot.transform.position;

		Vector3		v3Pos = (v3LeftFoot + v3RightFoot)*0.5f;
		v3Pos.y = v3LeftToe.y;
        return v3Pos;
    }


    public bool GetSkyZombieBombState()
    {
        return m_IsSkyZombieBomb;
    }

    //무기류 맞음
    public void Hit_Bomb(float damage, Vector3 bomb_pos, bool IsGrenade = false)
    {
        // The sky-bomb flag is set before the enable check, so a zombie hit while jumping down is
        // marked even when disabled.
        if (m_ActionZombie.IsJumpDown())
        {
            m_IsSkyZombieBomb = true;
        }

        if (false == m_Enable)
             return;

		if (GetZombieKind() == EZombieKind.eZombieKind_Item)
        {
            return;
        }

		// In PVP, HP is reset to 1 before damage is applied. A dead zombie that has a BombObject
		// component returns first.
		if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP )
		{
			if (m_CurrentHP <= 0.0f)
			{
				if (gameObject.GetComponent<BombObject>())
				{
					return;
				}
			}
			m_CurrentHP = 1.0f;
		}
        // This block handles hits on a zombie already at 0 HP: it does not take damage again but
        // is switched into the die-combo action.
        if (m_CurrentHP <= 0.0f)
        {
            if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie
                ||
                m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo)
            {
                bool isNotPlay = false;
                if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie)
                {
                    HeadShotKill();
                }

                //헤드샷이 나갈 때는 0.2초 이내일 때는 나가지 않는다.
                float CurrentTime = GetCurrentAnimTime();
                // Within the first 0.2 seconds of the current animation, a repeat hit is ignored
                // so the head-death animation is not restarted at once.
                if (CurrentTime >= 0.0f && CurrentTime < 0.2f)
                {
                    isNotPlay = true;
                }

                if (isNotPlay == true)
                    return;
            }
            
            // The root is snapped to the Bip01 bone and any running fall coroutine is stopped
            // before the new death action starts, so the two do not fight over the position.
            MoveToBip01Position();

            StopCoroutine("CheckDrop2");

            ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo, true);
            if (IsDieCombo())
            {
                HitInfo hitInfo;
                hitInfo.hitType	= EHitType.eHitType_Head;
                hitInfo.hitCollier	= null;
                hitInfo.damage	= 1000;
                hitInfo.SlugIndex	= 0;
                hitInfo.HitPoint		= Vector3.zero;
                hitInfo.PenentrationDelay	= 0.0f;

                PlaySkyCombo( hitInfo, true );
            }
			
            ObjectManagerScript.ItemManagerScript.KillZombie(_Transform.position);

            return;
        }

        //박격포인 경우 boss면 33.3퍼의 데미지만 입는다.
        if (IsGrenade && m_IsBossZombie)
            damage = m_Final_HP * 0.333f;

        m_CurrentHP -= damage;
        ShowHPBar(false);

        // A surviving zombie only plays a body-hit reaction; everything below runs once per kill.
        if (m_CurrentHP > 0.0f)
        {
            m_ActionZombie.Hit(EHitType.eHitType_Body);
        }
        else
        {
            ZombieKill(false);

            //점수 얻기
			int ScorePoint = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieScorePercent +
								 ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) * 0.01f));
			// Normal score is m_KillScore * (level percent + loop percent) * 0.01. For example,
			// 100 * (80 + 20) * 0.01 = 100. Defence mode replaces it with m_KillScore times the
			// defence level's percent, with no 0.01 factor.
			if( DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE )
			{
				ScorePoint = (int)(GetZombieType().m_KillScore * ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
			}
			ObjectManagerScript.ScoreManagerScript.Kill((int)GetZombieKind (), ScorePoint);


            // The direction runs from the bomb to the zombie, and its yaw picks the blow
            // direction. For example, a bomb at higher z gives a yaw of about 180, which maps to
            // 0.
            Vector3 AttackDirection = GetPosition() - bomb_pos;
            Quaternion quaternion = Quaternion.identity;
            quaternion.SetLookRotation(AttackDirection);
            AttackDirection = quaternion.eulerAngles;

            if (AttackDirection.y >= 135.0f && AttackDirection.y < 225.0f)
            {
                m_ActionZombie.m_BlowDir = 0.0f;
            }
            else if (AttackDirection.y >= 45.0f && AttackDirection.y < 135.0f)
            {
                m_ActionZombie.m_BlowDir = 1.0f;
            }
            else if (AttackDirection.y >= 225.0f && AttackDirection.y < 315.0f)
            {
                m_ActionZombie.m_BlowDir = -1.0f;
            }
            else
            {
                m_ActionZombie.m_BlowDir = 2.0f;
            }
            m_SkyComboCount = 0;

            StopCoroutine("CheckDrop2");
            // The fall routine is stopped again right before the sky-combo death action starts, so
            // only one fall can run.
            ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_SkyComboDie);

			ObjectManagerScript.InGameRewardScript.ItemDrop(gameObject);

            if (m_Shadow)
                m_Shadow.SetActive(false);

            DieBefore();

            //대형 만든거 삭제
            if (m_MAttackFomation != null)
                m_MAttackFomation.RemoveZombie(this);
			
			if( m_RAttackFomation != null )
				m_RAttackFomation.RemoveZombie(this);

            if (m_TargetSurvivorObj != null )
            {
                m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie(gameObject);
            }
		}
	}

    public void SetJumpMode(bool Enable)
    {
        if (m_ActionZombie != null)
        {
            m_ActionZombie.SetJumpMode(Enable);
        }
    }
    public bool JumpObstacle()
    {
        // Only runner zombies with an action component can jump obstacles. The return value tells
        // the caller whether the jump was started.
        if (m_Kind == EZombieKind.eZombieKind_Runner && m_ActionZombie != null)
        {
            m_ActionZombie.DoJumpObstacle();
            return true;
        }
        return false;

    }
    public void SetAttackHitChange(float StartTime)
    {
        if (m_ActionZombie != null)
		{
            m_ActionZombie.SetAttackHitChange(StartTime);
		}
	}

    public void WaitDrop_HeadEnd()
    {
        // A head-death zombie already on the ground plays its landing clip right away. In the air,
        // it first falls through CheckDrop2.
        if (_Transform.position.y <= 0.0f
            )
        {
            PlayAnimation(16, WrapMode.Once, false, 0.0f);
        }
        else
        {
            // Started by name, so the StopCoroutine("CheckDrop2") calls in Hit_Bomb can cancel it.
            StartCoroutine("CheckDrop2", true);
        }
    }


    public void WaitDrop_SkyComboEnd()
    {
        if (_Transform.position.y > 0.0f)
        {
            StartCoroutine("CheckDrop2", false);
        }
    }

    /// <summary>
    /// Lowers the zombie each frame until y reaches 0, then plays the landing clip and removes its
    /// sky-combo arrow. Each frame drops 5.9 * deltaTime + 0.1 units, for example 0.218 units at a
    /// deltaTime of 0.02.
    /// </summary>
    public IEnumerator CheckDrop2(bool IsHeadEnd)
    {
        float Acc = 5.9f;
        float Delta = 0.01f;
        Vector3 temp = _Transform.position;
        while (temp.y > 0.0f)
        {
            Delta = Acc * Time.deltaTime + 0.1f;

            temp.y = (temp.y - Delta);
            if (temp.y < 0.0f)
            {
                // Clamped to 0 so the body never sinks below the ground plane on the last step.
                temp.y = 0.0f;
            }

            _Transform.position = temp;
            if (temp.y <= 0.0f)
            {
                if (GetActionZombie().GetIsJumpSkyCombo() == true)
                {
                    PlayAnimation(35, 1.0f, WrapMode.Once, false, 0.02f, 0.9f);
                }
                else
                {
                    PlayAnimation(32, 1.0f, WrapMode.Once, false, 0.02f, 1.1f);
                }

                if (m_SkyComboArrow)
                {
                    ObjectManagerScript.ManagerEnemyScript.RemoveZombieList_NoItem_ForPassLastMap(gameObject);
                }

                DestroySkyComboArrow();
                yield break;
            }

            yield return null;
            // The position is read again after the yield, so movement applied by other code during
            // the frame is kept.
            temp = _Transform.position;
        }
    }

    public void StartFinalPoint()
	{
		m_FinalPointStart = true;
	}

    //무기  hit로 머리터진거 혹은 공중에서 죽었으면 true
    public bool IsDieCombo()
    {
		// Gargoyle, shooter and doctor shooter kinds count as a die-combo as soon as HP is at or
		// below 0. Every other kind counts only while in the die-combo or sky-combo-die action.
		if (m_Kind == EZombieKind.eZombieKind_Gargoyle ||
			m_Kind == EZombieKind.eZombieKind_Shooter ||
            m_Kind == EZombieKind.eZombieKind_DoctorShooter)
        {
            if (m_CurrentHP <= 0.0f)
            {
                return true;
            }
        }
        if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo
            ||
            m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_SkyComboDie)
            return true;


        return false;
    }

    public void StopRotateApply()
    {
        m_RotateApply = false;
    }

    //m_DistanceFromBip01만큼 떨어진 곳으로 움직인다. PC 방향대로.
    public void MoveToOriginPosition()
    {
        // Places the zombie behind the Bip01 bone, opposite its forward direction, at the length
        // of m_DistanceFromBip01. Only that vector's length is used, not its direction.
        Vector3 Distance = m_DistanceFromBip01;

        Vector3 PCDirection = m_Bip01.transform.forward * -1.0f;
        PCDirection.Normalize();
        Distance = PCDirection * Distance.magnitude;
        _Transform.position = m_Bip01.transform.position + Distance;
    }

    //죽을 때 Bip01 위치로 돌아간다
    public void MoveToBip01Position()
    {
        _Transform.position = m_Bip01.transform.position;
    }

    public void SetMAttackFomation1(ZombieFomation zombieFomation)
    {
        m_MAttackFomation1 = zombieFomation;
    }

    public void SetMAttackFomation2(ZombieFomation zombieFomation)
    {
        m_MAttackFomation2 = zombieFomation;
    }

    public ZombieFomation GetMAttackFomation1()
    {
        return m_MAttackFomation1;
    }

    public ZombieFomation GetMAttackFomation2()
    {
        return m_MAttackFomation2;
    }


    public ZombieFomation GetMAttackFomation()
    {
        return m_MAttackFomation;
    }

    public void SetRAttackFomation(ZombieFomation zombieFomation)
    {
        m_RAttackFomation = zombieFomation;
    }

    public ZombieFomation GetRAttackFomation()
    {
        return m_RAttackFomation;
    }



    /// <summary>
    /// Deactivating also makes the rigidbody kinematic, so physics does not move the body while it
    /// is hidden.
    /// </summary>
    public override void SetActive(bool Enable)
    {
        gameObject.SetActive(Enable);

        if (Enable == false)
        {
            if (gameObject.rigidbody != null)
            {
                gameObject.rigidbody.isKinematic = true;
            }
        }
    }

    /// <summary>
    /// Only depth 0 and 1 are visited. Started at 0, the root and its direct children are changed,
    /// while each child's call returns after the increment before reaching grandchildren.
    /// </summary>
    public void SetTransformActiveRecursively(Transform transform, bool active, int Depth)
    {

        SetTransformActive(transform, active, Depth);

        Depth++;
        if (Depth > 1)
            return;
        if( transform.childCount > 0 )
        {
            for (int i = 0 ; i < transform.childCount ; i ++)
            {
                SetTransformActiveRecursively(transform.GetChild(i), active,Depth);
            }
        }
        

    }


    public void SetTransformActive(Transform transform, bool active, int Depth)
    {
        // Objects with an animation or skinned mesh stay active. Instead, each of their components
        // except Animation is toggled through any "enabled" property that reflection finds, and
        // components without one are skipped.
        if (transform.GetComponents<Animation>().Length > 0 ||
            transform.GetComponents<SkinnedMeshRenderer>().Length > 0)
        {
            foreach (Component component in transform.GetComponents<Component>())
            {
                System.Type componentType = component.GetType();
                if (componentType == typeof(Animation))
                    continue;

                PropertyInfo enabledProperty = componentType.GetProperty("enabled",
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.GetField | BindingFlags.SetField);
                if (enabledProperty != null)
                {
                    enabledProperty.SetValue(component, active, null);
                }
            }
        }
        else if (transform.gameObject != gameObject &&
                 transform.name.CompareTo("Bip001") != 0 &&
                 transform.name.CompareTo("Collider") != 0)
        {
            transform.gameObject.active = active;
        }
    }

	public	CommonStruct.ProximityPassType	GetProximityPassState()
	{
		return	m_InProximityPassState;
	}

	public	void	SetProximityPassState(CommonStruct.ProximityPassType Type)
	{
		// The pass state only changes while the player is in the normal state; otherwise the call
		// is ignored.
		if (ObjectManagerScript.PlayerScript.IsPlayerNormalState())
		{
			m_InProximityPassState = Type;
		}
	}

	public	ActionZombie	GetActionZombie()
	{
		return	m_ActionZombie;
	}

	/// <summary>
	/// Records which map set, wave and wave count slot spawned this zombie. The getters below read
	/// these values back.
	/// </summary>
	public	void	SetWaveNum(int MapSetIndex, int WaveNum, int WaveCountIndex)
	{
		m_MapSetIndex = MapSetIndex;
		m_WaveNum = WaveNum;
		m_WaveCountIndex = WaveCountIndex;
	}
	
	public	int		GetWaveNum()
	{
		return	m_WaveNum;
	}
	
	public	int		GetWaveCountIndex()
	{
		return	m_WaveCountIndex;
	}
	
	//------------------------------------------------------------------------
	//맵 인덱스
	//------------------------------------------------------------------------
	public	int		GetMapSetIndex()
	{
		return	m_MapSetIndex;
	}
}
