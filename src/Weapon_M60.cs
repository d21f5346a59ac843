/*
 * Machine gun that draws its firing effect the same way as the other guns, from named shell,
 * muzzle and barrel children. Each Fire call also plays a one-shot Fire animation on the object
 * before handing off to Gun. When the Fire or ReloadStart animation ends, the animation callback
 * switches back to Wait, which keeps the gun from sitting on the last frame of either animation.
 */
using UnityEngine;

public class Weapon_M60 : Gun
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
		// The same MUZZLE child serves as both muzzle arguments.
		Transform MUZZLE2 = gameObject.transform.FindChild("MUZZLE").transform;
		Transform BarrelMUZZLE = gameObject.transform.FindChild("barrel").transform;

 
		GetComponent<GunEffect>().Fire(IsLowFrameDevice, BulletShellPos, m_MUZZLE, MUZZLE2, BarrelMUZZLE, target, ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item());

			// 継承先のエフェクト

		base.FireEffect (target, IsLowFrameDevice);

	}
	
	// 射撃
	public override bool Fire(Ray ray, int BulletNum, bool IsSubGun = false)
	{

		// 機関銃の射撃アニメーション


		GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Fire, WrapMode.Once);
        return base.Fire(ray, BulletNum, IsSubGun);

	}
	
	// リロード
	public override float ReLoad()
	{
        return base.ReLoad();
	}

	/// <summary>
	/// Searches the node first, then its children depth-first, and returns the first match or null.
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



	/// <summary>
	/// Only the Fire and ReloadStart endings lead to Wait; any other animation end does nothing.
	/// </summary>
	public override void AnimCallBack_AnimEnd (CP_AnimationPlayer.SendStruct_AnimEnd SS)
	{

		// 機関銃の射撃アニメ終了
		if (SS.AnimIndex == (int)CP_AnimationPlayer.eObjectAnimType.Fire) {

			GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Wait, WrapMode.Once);
		
		} else if (SS.AnimIndex == (int)CP_AnimationPlayer.eObjectAnimType.ReloadStart) {
			
			GetComponent<CP_AnimationPlayer> ().PlayAnimation_Object (CP_AnimationPlayer.eObjectAnimType.Wait, WrapMode.Once);
			
		}

	}


}
