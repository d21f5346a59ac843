/*
 * Base weapon that holds an ID, a name and a type. Init fetches the weapon manager, and Fire,
 * ReLoad and FireEffect are virtual hooks whose base versions do nothing beyond returning true or
 * 0.
 */
using UnityEngine;

public class Weapon : BaseBehaviour
{
	public EWeaponName m_WeaponID;      // 武器ID
	public string m_WeaponName;         // 武器名

    protected ManagerWeapon weaponManager;
	public EWeaponType m_WeaponType;

	protected void Awake()
	{
		base.Awake ();
	}

	public virtual void Init()
	{
		// Awake does not set weaponManager, so it stays unset until Init runs.
		weaponManager = ObjectManagerScript.WeaponManagerScript;
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}
				
	// 射撃エフェクト
	public virtual void FireEffect(Vector3 target, int IsLowFrameDevice)
	{
	}

	// 射撃
	public virtual bool Fire(Ray ray, int BulletNum, bool IsSubGun = false)
	{
        return true;
	}

	// リロード
	public virtual float ReLoad()
	{
		return 0;
	}
    
	// 武器の種類ゲット
	public EWeaponType GetWeaponType()
	{
		return m_WeaponType;
	}


	public override void AnimCallBack_AnimEnd (CP_AnimationPlayer.SendStruct_AnimEnd SS)
	{

	}

}
