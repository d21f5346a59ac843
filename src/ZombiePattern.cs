/*
 * Holds inspector-set tuning values for a zombie's behaviour: ranged attack wait times, targeting
 * range, attack and weapon counts, melee threat time and animation speed, and the movement type
 * with its ranges. Start and Update are empty, so the component has no behaviour of its own and
 * only stores these values.
 */
using UnityEngine;

public class ZombiePattern : MonoBehaviour {
	
	public enum E_RangeAttackType
	{
		eRangeAttack_Range,
		eRangeAttack_PC,
		eRangeAttack_Default
	};
	public enum E_MoveType
	{
		eMove_Range,
		eMove_PC,
		eMove_Escape,
		eMove_Default,
		eMove_None,
	};
	/// <summary>
	/// Per-wave-point copy of the ranged attack settings, with its own sub-points and
	/// Moving/Setting flags; RWeaponCount defaults to 1 here, as it does on the component.
	/// </summary>
	[System.Serializable]
    public class WavePoint
    {
		public GameObject[] SubWavePoint;
		public bool Moving;
		public bool Setting;
		
		public float RAttackWaitTimeMin = 0.0f;
		public float RAttackWaitTimeMax = 0.0f;
		public float RAttackAnimSpeed;
		
		public E_RangeAttackType RAttackType;
		public float RAttackTargetMin = 0.0f;
		public float RAttackTargetMax = 0.0f;
		
		public int RAttackCount;
		public float RWeaponDistance;
		
		public int RWeaponCount = 1;
    }
	//------------------------------------
    public float RAttackWaitTimeMin = 0.0f;
    public float RAttackWaitTimeMax = 0.0f;
	public float RAttackAnimSpeed;
	
	public E_RangeAttackType RAttackType;
	public float RAttackTargetMin = 0.0f;
	public float RAttackTargetMax = 0.0f;
	
	public int RAttackCount;
	public float RWeaponDistance;
	public int RWeaponCount = 1;
	
	public WavePoint[] wavePoint;
	
	public float MAttack_Enter_Threat_Time = 2.0f;
	public float MAttackAnimSpeed = 3.0f;
	
	//------------------------------------
	public E_MoveType MoveType;
	public float MoveRangeMin = 0.0f;
	public float MoveRangeMax = 0.0f;
	
	public GameObject escapePoint;
	
	public float MoveToPC_Distance;
	public float MoveToPC_ResponseTime;
	
	//------------------------------------
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
