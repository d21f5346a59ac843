/*
 * Holds per-type tuning values as public fields that Unity serializes, so each zombie prefab sets
 * its own stats in the Inspector and zombie code reads them. ZombieRocket, for example, reads them
 * through GetZombieType(): it takes m_Height as its start height and passes the weapon type and
 * m_RAttack_Weapon_* values to each weapon it readies. Start and Update are empty, so the
 * component holds data only.
 */
using UnityEngine;

public class ZombieType : MonoBehaviour
{
    
    public float m_HP = 0.0f;
    public float m_SpeedWayVertical = 0.0f;
    public float m_SpeedWayHorizontal = 0.0f;
    public float m_Speed_esc = 0.0f;
    public float m_Speed_MAttack = 0.0f;
    public float m_Speed_HommingSurviver = 0.0f;
    /// <summary>
    /// Private and not serialized, so it keeps 0 and cannot be set in the Inspector.
    /// </summary>
    float m_Speed_GargoyleHommingPC = 0.0f;

    public float m_DefMAttack_Gap_Time = 0.0f;
    public float m_DefRAttack_Gap_Time = 0.0f;

    public float m_DefRAttack_Damage = 0.0f;
    public float m_SpeedThreat = 0.0f;
    public float m_SpeedEscapeAdd = 0.0f;
    public float m_Height = 0.0f;
    public float m_Hit_head = 0.0f;
    public float m_Hit_body = 0.0f;
    public float m_Hit_leg = 0.0f;
    public float m_Speed_Reduce_Hit_leg = 0.0f;
    public float m_Speed_Reduce_Min = 0.0f;
    /// <summary>
    /// These energy and race values have nonzero defaults, unlike most fields here, which start at
    /// 0.
    /// </summary>
    public float m_KillEnergy = 10.0f;
    public float m_BonusKillEnergy = 5.0f;
    public float m_Race_KillEnergy = 1.5f;
    public float m_Race_KillHeadShotBonus = 1.5f;
	public float m_Race_BonusKillEnergy = 1.5f;
    public float m_Race_BrarivelSpd = 3.0f;
    public float m_MAttack_Damage = 0.0f;
    public float m_MAttack_Enter_Threat_Time = 0.0f;
    public float m_MAttack_Range = 0.0f;
    public float m_MAttack_Power = 0.0f;
    public float m_RAttack_Power = 0.0f;
    public float m_MAttack_Ani_Speed = 0.0f;
    public float m_MAttack_Exit_Threat_Line = 0.0f;
    public float m_Homing_Stop_Line = 0.0f;
    public float m_Homing_Response_Time = 0.0f;

    public GameObject m_RAttack_Weapon = null;
    /// <summary>
    /// Copied into ShooterBall.m_WeaponType by ZombieRocket.WeaponReady. It defaults to 1 rather
    /// than 0.
    /// </summary>
    public int m_RAttack_WeaponType = 1;
    public float m_RAttack_Weapon_HP = 0.0f;
    public float m_RAttack_Weapon_Speed = 0.0f;
    public float m_RAttack_Weapon_Damage = 0.0f;
    public float m_RAttack_Wait_Time_Min = 0.0f;
    public float m_RAttack_Wait_Time_Max = 0.0f;
    public int m_RAttack_Count = 0;
    public float m_RAttack_Ani_Speed = 0.0f;
    public int m_RAttack_EA_Weapon = 0;
    public float m_RAttack_Gap_Weapons = 0;
    public float m_RAttack_KeepLazer_Time = 0.0f;
    public float m_RAttack_LazerRadius = 0.0f;
    
    public bool m_Movingshot_Waypoint = false;
    public bool m_Movingshot_Finalpoint = false;
    public int m_Movingshot_Count = 0;
    public float m_Movingshot_Time_Min = 0.0f;
    public float m_Movingshot_Time_Max = 0.0f;

    public int m_KillScore = 0;
    /// <summary>
    /// Small is 0 and the rest follow in order, so Middle, Big and AbsorbHP are 1, 2 and 3.
    /// </summary>
    public enum ESpiritType
    {
        Small = 0,
        Middle,
        Big,
        AbsorbHP,
    };

    public ESpiritType m_SpiritType ;
    public int m_DiffNumOnSameZombie = 0;

	// Use this for initialization
	void Start ()
    {        
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
