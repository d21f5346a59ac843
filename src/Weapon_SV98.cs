/*
 * SV98 Gun with the same firing path as the pistol. FireEffect looks up the shell ejection,
 * "MUZZLE" and "barrel" children, hands them with the target and the player's power-up ratio to
 * the GunEffect on this object, then runs the base effect. Start, Update, Fire and ReLoad pass
 * straight through to Gun.
 */
using UnityEngine;

public class Weapon_SV98 : Gun
{
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}
	
	// Update is called once per frame
	protected override void Update ()
	{
		base.Update ();
	}

	#region FireEffect
	
	public override void FireEffect (Vector3 target, int IsLowFrameDevice)
	{		
		// These lookups run on every shot and expect each named object to be a direct child; a
		// missing one causes a NullReferenceException.
		Vector3 BulletShellPos = gameObject.transform.FindChild("bullet_shell_out_pos").transform.position;	
		Transform FrontPos = gameObject.transform.FindChild("MUZZLE").transform;
		Transform Muzzle = gameObject.transform.FindChild("MUZZLE").transform;
		Transform barrel = gameObject.transform.FindChild("barrel").transform;
		GetComponent<GunEffect>().Fire(IsLowFrameDevice, BulletShellPos, FrontPos, Muzzle, barrel, target, ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item());

		base.FireEffect(target, IsLowFrameDevice);

	}
	public override bool Fire( Ray ray, int BulletNum, bool IsSubGun = false)
	{
		return base.Fire(ray, BulletNum, IsSubGun);
	}
	public override float ReLoad()
	{
		return base.ReLoad();
	}
	
	#endregion
	
	/// <summary>
	/// Recursive depth-first search that returns the first transform named name, starting with
	/// current, or null when nothing matches.
	/// </summary>
	public Transform SearchHierarchyForBone(Transform current, string name)
	{
		if (current.name == name)
			
			return current;
		
		for(int i=0; i < current.GetChildCount(); i++)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			
			if (found != null)
			{
				return found;
			}
		}
		
		return null;
	}
	public override Vector3 GetFrontPos()
	{
		return gameObject.transform.FindChild("MUZZLE").transform.position;
	}

	
}
