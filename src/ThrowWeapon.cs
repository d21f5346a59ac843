/*
 * A pooled projectile that a zombie throws at the player, flies by per-frame gravity integration
 * in Update and ends in one of several ways: it reaches the player (OnTriggerEnter), is shot down
 * (Hit), strikes a defence wall (HitDefenceWall), passes behind the player, or travels too far
 * after a bat hit. Setup runs SetParentZombie, SetWeapon and SetTarget before Throw, because Throw
 * reads the speed, target and parent those calls store. Every ending goes through Destroy2, which
 * hands the object back to the pool. Reset restores the flags when the object is reused.
 */
using UnityEngine;
using System.Collections;

public class ThrowWeapon : PoolObject {
    // Kinds of m_WeaponType: 10 the drunken zombie's bottle.
    public enum WeaponType { eGhost_DrunkenBottle = 10 }
    //== UserWeapon -> ZombieWeapon.
    protected bool m_throw = false;
    /// <summary>
    /// When false, Update does nothing and hits only release the throw effect; it is cleared while
    /// the bottle break animation plays and set again by Reset.
    /// </summary>
    protected bool m_Enable = true;
    /// <summary>
    /// Current velocity, with gravity added to it each frame while thrown.
    /// </summary>
    protected Vector3 m_velocity = new Vector3();
    protected Vector3 m_throwDir = new Vector3();
    /// <summary>
    /// Already scaled by the stage percent and by the player's defensive reduction in SetWeapon.
    /// </summary>
    protected float m_weapon_damage;
    /// <summary>
    /// Lowered by Hit; at zero or below the weapon breaks.
    /// </summary>
    protected float m_weapon_hp;
    /// <summary>
    /// Horizontal speed, used for the lead prediction and the flight time in Throw; SetWeapon
    /// overwrites the default.
    /// </summary>
    protected float m_weapon_speed = 5.0f;
    /// <summary>
    /// Aim point, stored by SetTarget with its height adjusted.
    /// </summary>
    protected Vector3 m_target = new Vector3();
    protected bool m_rotate = true;
    /// <summary>
    /// Read directly by a defence-mode Throw, by OnTriggerEnter on the player and by
    /// HitDefenceWall, so it must be set before those run.
    /// </summary>
    protected Zombie m_ParentZombie;

    /// <summary>
    /// Assigned the player in Start; this object receives WeaponHit.
    /// </summary>
    protected GameObject m_targetObject;
    protected GameObject m_ChildEffect;
    /// <summary>
    /// Changed only while the player is in normal state, and set back to None in Destroy2.
    /// </summary>
    protected CommonStruct.ProximityPassType m_InProximityPassState;	
    protected GameObject m_EffectObject;
    /// <summary>
    /// Type 1 or 2 falls with gravity -1.6 and other types with -1.5; 10 adds the bottle collider
    /// and break behaviour; 20 does not spin and stays at height -0.5.
    /// </summary>
    public int m_WeaponType = 1;
    /// <summary>
    /// Vertical acceleration per second; Start replaces the default according to the weapon type.
    /// </summary>
    protected float m_Gravity = -2.0f;

    /// <summary>
    /// While true, Update pushes the object along +z instead of leaving it at rest.
    /// </summary>
    protected bool m_BatHit = false;
    /// <summary>
    /// Effect handed in by Throw; each kind of impact force-destroys it and clears the reference.
    /// </summary>
    private GameObject m_ThrowEffect = null;
    /// <summary>
    /// Stage level used in OnTriggerEnter to look up the power percent.
    /// </summary>
    private int m_StageLevelNum;

	// Use this for initialization
	protected void Start (){
        m_throw = false;
		m_BatHit = false;
        m_targetObject = ObjectManagerScript.Player;

        // Gravity is set here, after the type is known, and before Throw uses it to compute the
        // launch velocity.
        if(m_WeaponType == 1 || m_WeaponType == 2){
            m_Gravity = -1.6f;
        }
        else{
            m_Gravity = -1.5f;
        }

        if(m_WeaponType == 20){
            m_rotate = false;
        }

        // In defence mode the stage manager is told about each thrown weapon as it starts.
        if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE){
            ObjectManagerScript.StageManagerScript_Defence.AddDefenceThrowWeapon(gameObject);
        }
    }

    protected void Update(){
        if(!m_Enable){
            return;
        }

        if (m_throw){
            // The bottle's collider width is 0.2*dist/15, clamped to the range 0.1 to 0.2: at 30
            // units it is 0.4 and becomes 0.2, at 9 units it is 0.12, and at 3 units it is 0.04
            // and becomes 0.1.
            if (m_WeaponType == 10){
                float dist = (ObjectManagerScript.Player.transform.position - transform.position).magnitude;
                float pos = (0.2f * dist) / 15.0f;

                if (pos > 0.2f){
                    pos = 0.2f;
                }
                else if (pos < 0.1f){
                    pos = 0.1f;
                }

                Vector3 size = transform.GetComponent<BoxCollider>().size;
                size.x = pos;
                size.z = pos;
                transform.GetComponent<BoxCollider>().size = size;
            }

            // Velocity is updated first, and this frame's displacement v*dt + 0.5*g*dt² then uses
            // the updated velocity.
            float deltaTime = Time.deltaTime;
            Vector3 gravity = new Vector3(0, m_Gravity, 0);
            m_velocity = m_velocity + gravity * deltaTime;

            Vector3 acceleration = m_velocity * deltaTime + 0.5f * gravity * deltaTime * deltaTime;

            //Zombie -> Target -> Player
            gameObject.transform.position += acceleration;

            // Spins at 800 degrees per second about the x axis.
            if (m_rotate)
                gameObject.transform.Rotate(new Vector3(-800.0f * Time.deltaTime, 0, 0));
 
            // Type 20 is held at height -0.5 after each move, so it slides along instead of
            // falling.
            if(m_WeaponType == 20){
                Vector3 pos = transform.position;
                pos.y = -0.5f;
                transform.position = pos;
            }

            // Once the weapon is more than 5 units behind the player on z, a pass inside the
            // proximity bound scores the parent's kill score, rounded half away from zero (12.5
            // gives 13), and the weapon is then removed.
            if (transform.position.z + 5 < ObjectManagerScript.PlayerScript.GetPosition().z){
                
                if(m_InProximityPassState == CommonStruct.ProximityPassType.InProximityPassBound){
                    if(ObjectManagerScript.PlayerScript.IsPlayerNormalState() && m_ParentZombie){
                        int Point = (int)System.Math.Round((double)m_ParentZombie.GetZombieType().m_KillScore, 0, System.MidpointRounding.AwayFromZero);
                        ObjectManagerScript.PlayerScript.IncreaseProximityPass_Throwing(Point);
                    }
                }
                
                m_throw = false;
                Destroy2();
            }
        }

		// After a bat hit the weapon moves forward at a third of the smash power per second and is
		// removed at 50 units from the player.
		if (m_BatHit){
			Vector3 pos = gameObject.transform.position;
			pos.z += Time.deltaTime * (ObjectManagerScript.ItemManagerScript.GetSmashPower() / 3.0f);
			gameObject.transform.position = pos;

			if ((ObjectManagerScript.PlayerScript.GetPosition() - pos).magnitude >= 50.0f) {
				Destroy2();
			}
		}
    }

    public void SetEnable(bool Enable){
        m_Enable = Enable;
    }

    /// <summary>
    /// Non-defence mode aims ahead of the moving player. With the weapon at z 40, the player at z
    /// 10 and both speeds 5, the time is 30/10 = 3 and the target z is 10+5*3 = 25, which the
    /// weapon also reaches by covering 15 units. Defence mode keeps the given target, sets
    /// non-bottle colliders to 1×1×1 and reports the end of the zombie's remote attack animation.
    /// </summary>
    public virtual void Throw(GameObject ThrowEffect = null){//== ~ kind of weapon move
        m_ThrowEffect = ThrowEffect;
        Vector3 target = m_target;

        //== 원거리 공격...
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE){
            if (m_WeaponType == 10) {
            } else {
                Vector3 targetSize = new Vector3(1.0f, 1.0f, 1.0f);
                GetComponent<BoxCollider>().size = targetSize;
            }
            m_ParentZombie.m_ActionZombie2.OnAnimEnd((int)CommonStruct.ActWhat.ATTACK_RemoteAttack);
        }
        else{
            // Get the player's velocity.
            float speed = ObjectManagerScript.PlayerScript.GetSpeed();

            float zPosition1 = this.gameObject.transform.position.z;

            float zPosition2 = ObjectManagerScript.Player.transform.position.z;

            float zDelta = zPosition1 - zPosition2;

            float timeSteps = zDelta / (m_weapon_speed + speed);

            // Calculate the player's future position.
            float desiredZ = zPosition2 + speed * timeSteps;

            // Set the target position to the new player position.
            target.z = desiredZ;
        }

        // Height is dropped so that direction and distance are horizontal only; the vertical
        // motion comes from velocityY.
        m_throwDir = target - this.gameObject.transform.position;
        m_throwDir.y = 0;

        float dist = m_throwDir.magnitude;

        // Normalize the vector. This ensures the magnitude of the vector is 1.
        m_throwDir.Normalize();

        //챔버가 날아가는 시간 open, velocity 성분 y, z 만들어주려고 half-baked
        float flightTime = dist / m_weapon_speed;
        // Vertical launch speed that reaches target height after flightTime under gravity: dy/t -
        // 0.5*g*t. With dy -1, t 2 and g -1.5 this gives -0.5+1.5 = 1.0, and 1.0*2 + 0.5*(-1.5)*4
        // = -1.
        float velocityY = (target.y - this.gameObject.transform.position.y) / flightTime - (0.5f * m_Gravity * flightTime);
        float velocityZ = (target.z - this.gameObject.transform.position.z) / (target.x - this.gameObject.transform.position.x);
        //챔버 날아가는 시간 close

        m_throw = true;
        m_BatHit = false;

        m_velocity.x = -0.500000f;
        m_velocity.y = 4.5f;
        m_velocity.z = -13.0f;
       
        m_velocity.Set(0, 0, 0);
        // The final velocity is the horizontal direction times the weapon speed, with the vertical
        // part replaced by velocityY.
        m_velocity = m_throwDir *  m_weapon_speed;
        m_velocity.y = velocityY;
	
        // Rotation is set to zero so each throw starts its spin from the same orientation.
        Vector3 localRot = this.gameObject.transform.rotation.eulerAngles;
        localRot.x = 0;
        localRot.y = 0;
        localRot.z = 0;
        this.gameObject.transform.localRotation = Quaternion.Euler(localRot);
    }

    //== 1. Zombie Weapon..
    public void Hit(Zombie.HitInfo info){
        // A disabled weapon (for example a bottle already breaking) only releases its throw effect
        // and takes no damage.
        if (!m_Enable){
            if (m_ThrowEffect != null){
                m_ThrowEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                m_ThrowEffect = null;
            }
            return;
        }

        m_weapon_hp -= info.damage;
        if (m_weapon_hp <= 0){
            if (m_ThrowEffect != null){
                m_ThrowEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                m_ThrowEffect = null;
            }

            // The bottle stops spinning, plays its break animation, and turns off its collider and
            // m_Enable so that nothing else affects it. breakBottle removes it after the animation
            // length. Other types are removed at once.
            if (m_WeaponType == 10){
                ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Drunken_Bottle_Break, this.transform.position, 0);
                m_rotate = false;
                this.gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);

                float animationLength = gameObject.animation["Alchohole_Bottle_Clash_01"].length;
                gameObject.animation["Alchohole_Bottle_Clash_01"].speed = 1.0f;
                gameObject.animation.Play("Alchohole_Bottle_Clash_01");

                gameObject.collider.enabled = false;
                m_Enable = false;
                StartCoroutine("breakBottle", animationLength);
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_item_broken);
            }
            else{
                Destroy2();
            }
        }
    }

    /// <summary>
    /// m_rotate is restored so the pooled object spins again when reused; m_Enable stays false
    /// until Reset.
    /// </summary>
    IEnumerator breakBottle(float AnimLength){
        yield return new WaitForSeconds(AnimLength);

        gameObject.animation.Stop("Alchohole_Bottle_Clash_01");
        m_rotate = true;
        Destroy2();
    }

    //== 설정해줘야 할 것.
    public void SetWeapon(int StageLevelNum, int MapsetIndex, float weapon_damage, float weapon_hp, float weapon_speed, float RAttack_Range){
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE){
            m_StageLevelNum = StageLevelNum;
            m_weapon_damage = weapon_damage * (ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieDamagePercent / 100.0f);
            m_weapon_damage = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetDefensiveFinalDamage(m_weapon_damage);
            m_weapon_hp = weapon_hp * (ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieHPPercent / 100.0f);
            m_weapon_speed = weapon_speed;
            m_throw = false;
            m_BatHit = false;
        }
        else{
            m_StageLevelNum = StageLevelNum;
            m_weapon_damage = weapon_damage * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(StageLevelNum, 0).ZombieDamagePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieDamagePercent()) / 100.0f);
            m_weapon_damage = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetDefensiveFinalDamage(m_weapon_damage);
            m_weapon_hp = weapon_hp * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(StageLevelNum, 0).ZombieHPPercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieHPPercent()) / 100.0f);
            m_weapon_speed = weapon_speed;
            m_throw = false;
            m_BatHit = false;
        }
    }

    public float GetDamage(){
        return m_weapon_damage;
    }

    //=== PlayerPosition
    public void SetTarget(Vector3 target){
        m_target = target;
        // In defence mode, Gargoyle and Shooter-kind parents raise the target by 1.4 when it is
        // not below the zombie, and other parents keep the given height. A missing parent, or
        // normal mode, fixes the height at 1.4.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE){
            if (m_ParentZombie != null){
                if (m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle ||
                    m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter ||
                    m_ParentZombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter){
                    
                    if (m_target.y >= m_ParentZombie.GetPosition().y){
                        m_target.y += 1.4f;
                    }
                }
            }
            else{
                m_target.y = 1.4f;
            }
        }
        else{
            m_target.y = 1.4f;
        }
    }

    /// <summary>
    /// Only the player collider counts. If the player's HP is already zero the weapon releases its
    /// effect but keeps flying.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if (!m_Enable){
            if (m_ThrowEffect != null){
                m_ThrowEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                m_ThrowEffect = null;
            }

            return;
        }

        if (other.CompareTag("Player_Collider")){
            if (m_ThrowEffect != null){
                m_ThrowEffect.GetComponent<PlaneEffectPool>().DestroyForce();
                m_ThrowEffect = null;
            }

            if (ObjectManagerScript.PlayerScript.GetCurrentHP() <= 0.0f)
                return;

            float zombie_RAttack_power = m_ParentZombie.GetZombieType().m_RAttack_Power;

            // Ranged power is scaled by the normal stage manager's power percents in every mode,
            // then reduced by the player's defence.
            zombie_RAttack_power = zombie_RAttack_power * 
                ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombiePowerPercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombiePowerPercent()) / 100.0f);

            zombie_RAttack_power = ObjectManagerScript.PlayerScript.m_EquipmentAbility.GetDefensiveFinalDamage(zombie_RAttack_power);

            m_targetObject.GetComponent<Player>().WeaponHit(m_weapon_damage, m_WeaponType, m_ParentZombie.GetComponent<Zombie>(), zombie_RAttack_power);
            m_throw = false;
            m_BatHit = false;

            if (m_WeaponType == 10){
                ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Drunken_Bottle_Hitted, m_targetObject.transform, true, 0);
            }

            Destroy2();
        }
    }

	/// <summary>
	/// Layer 24 objects move to layer 17, take the tag and shrink to a third (scale 3 becomes 1).
	/// The proximity state is then cleared, the object leaves the in-game pool list and its effect
	/// is released before the base Destroy.
	/// </summary>
	public void Destroy2(){
		if (gameObject.layer == 24){
			gameObject.layer = 17;
			gameObject.tag = "ZombieRangerKnife";
			Vector3 scale = transform.localScale / 3.0f;
			transform.localScale = scale;
		}

        m_InProximityPassState = CommonStruct.ProximityPassType.None;
		ObjectManagerScript.RemoveInGamePoolObject(gameObject);

        if(m_EffectObject){
            m_EffectObject.GetComponent<PlaneEffectPool>().DestroyForce();
            m_EffectObject = null;
        }

        Destroy();
    }

    /// <summary>
    /// Weapon stats are not reset here; SetWeapon supplies them again on reuse.
    /// </summary>
    public override void Reset(){
        m_throw = false;
        m_Enable = true;
		m_BatHit = false;
        gameObject.collider.enabled = true;
        transform.parent = null;
        SetParentZombie(null);
    }

    public CommonStruct.ProximityPassType GetProximityPassState(){
        return m_InProximityPassState;
    }

    public void SetProximityPassState(CommonStruct.ProximityPassType Type){
        if(ObjectManagerScript.PlayerScript.IsPlayerNormalState())
            m_InProximityPassState = Type;
    }

	public void SetParentZombie(Zombie ThisObj){
		m_ParentZombie = ThisObj;
	}

    public Zombie GetParentZombie(){
        return m_ParentZombie;
    }

    public void HitDefenceWall(GameObject Obj){
        // Wall HP is captured as an int before damage for the HP bar. Damage is the zombie's
        // defence ranged damage times the power percent: a wall at 100 with 20 damage at 150%
        // drops to 70.
        int CurrentHP = (int)Obj.GetComponent<DefenceWall>().m_WallHP;
        float DamageOfZombie = m_ParentZombie.GetZombieType().m_DefRAttack_Damage;

        //ZombiePower
        float AdjustedDamageOfZombie = DamageOfZombie * (ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombiePowerPercent / 100.0f);
        Obj.GetComponent<DefenceWall>().m_WallHP -= AdjustedDamageOfZombie;

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage(CurrentHP, (int)Obj.GetComponent<DefenceWall>().m_WallHP, Obj.GetComponent<DefenceWall>().m_WallNum, true);
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force((int)Obj.GetComponent<DefenceWall>().m_WallHP, Obj.GetComponent<DefenceWall>().m_WallNum, true);

        // Clamped to zero before ShowHPBar and before the destruction check below.
        if (Obj.GetComponent<DefenceWall>().m_WallHP < 0.0f){
            Obj.GetComponent<DefenceWall>().m_WallHP = 0.0f;
        }

        Obj.GetComponent<DefenceWall>().ShowHPBar(Obj.GetComponent<DefenceWall>().m_WallHP, false);

        GameObject DamageObject = Instantiate(Resources.Load("Prefabs/Effect/UI_Damage", typeof(GameObject))) as GameObject;
        DamageObject.transform.parent = GameObject.Find("2DEffect").transform;
        DamageObject.GetComponent<DamageUI>().SetEnable(true, Obj.transform.position, m_ParentZombie.GetZombieType().m_RAttack_Weapon_Damage, Color.green);


        m_throw = false;
        m_BatHit = false;

        if (m_WeaponType == 10){
            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Drunken_Bottle_Hitted, m_targetObject.transform, true, 0);
        }

        // A destroyed wall loses its tag, plays its break animation if it has one, leaves the wall
        // list, and may end the game.
        if (Obj.GetComponent<DefenceWall>().m_WallHP <= 0.0f){
            if (Obj){
                Obj.tag = "Untagged";

                //== 파괴 애니메이션
                if (Obj.GetComponent<UnityEngine.Animation>() != null){
                    Obj.GetComponent<UnityEngine.Animation>().Play("Door01_break");
                }
                //============

                //== 파괴 리스트에서 삭제....
                ObjectManagerScript.StageManagerScript_Defence.DeleteWallList(Obj);

                if (ObjectManagerScript.StageManagerScript_Defence.CheckGameOver()){
                    ObjectManagerScript.StageManagerScript_Defence.SetGameOver();
                }
            }
        }

        // The effect is released last, right before the weapon returns to the pool.
        if (m_ThrowEffect != null){
            m_ThrowEffect.GetComponent<PlaneEffectPool>().DestroyForce();
            m_ThrowEffect = null;
        }

        Destroy2();
    }
}
