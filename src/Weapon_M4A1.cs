/*
 * Gun whose FireEffect finds the shell ejection point, the muzzle and the barrel by child name. It
 * hands them to GunEffect.Fire with the player's item power-up ratio before the inherited effect
 * runs. Firing and reloading defer to Gun, and GetFrontPos gives the muzzle position.
 */
using UnityEngine;

public class Weapon_M4A1 : Gun
{
	protected override void Start()
	{
		base.Start();

	}

	protected override void Update()
	{
		base.Update();
	}

	// 射撃エフェクト
	public override void FireEffect(Vector3 target, int IsLowFrameDevice)
	{
		Vector3 BulletShellPos = gameObject.transform.FindChild("bullet_shell_out_pos").transform.position;
		Transform m_MUZZLE = gameObject.transform.FindChild("MUZZLE").transform;
		// MUZZLE fills both muzzle arguments.
		Transform MUZZLE2 = gameObject.transform.FindChild("MUZZLE").transform;
		Transform BarrelMUZZLE = gameObject.transform.FindChild("barrel").transform;

 
		GetComponent<GunEffect>().Fire(IsLowFrameDevice, BulletShellPos, m_MUZZLE, MUZZLE2, BarrelMUZZLE, target, ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item());

			// 継承先のエフェクト

		base.FireEffect (target, IsLowFrameDevice);

	}
	
	// 射撃
	public override bool Fire(Ray ray, int BulletNum, bool IsSubGun = false)
	{
        return base.Fire(ray, BulletNum, IsSubGun);
	}
	
	// リロード
	public override float ReLoad()
	{
        return base.ReLoad();
	}

	/// <summary>
	/// Recursive depth-first lookup that checks the current node before its children. It returns
	/// the first match, or null when none is found.
	/// </summary>
	public Transform SearchHierarchyForBone(Transform current, string name)
	{
		
		
		if(current.name == name)

			return current;
		
		
		
		for (int i = 0; i < current.GetChildCount(); i++)
		{
			
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			
			if (found != null)

				return found;
			
		}
		
		return null;
	}
	
	
	public override Vector3 GetFrontPos ()
	{
		
		return gameObject.transform.FindChild ("MUZZLE").transform.position;

	}
}
