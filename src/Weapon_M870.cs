/*
 * Shotgun whose FireEffect runs the usual muzzle effect and then draws m_BulletTraceSize traces
 * from the muzzle. The traces go to points spaced evenly on a circle around the target, with
 * radius m_BulletTraceRange. In GAME_MODE_DEFENCE the circle is wider and is tilted by the camera
 * axis yaw.
 */
using UnityEngine;

public class Weapon_M870 : ShotGun
{
	/// <summary>
	/// With 0 the trace loop does not run, so no traces are drawn.
	/// </summary>
	public int m_BulletTraceSize = 10;
    public float m_BulletTraceRange = 1.5f;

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
		Transform MUZZLE2 = gameObject.transform.FindChild("MUZZLE").transform;
		Transform BarrelMUZZLE = gameObject.transform.FindChild("barrel").transform;

 
		GetComponent<GunEffect>().Fire(IsLowFrameDevice, BulletShellPos, m_MUZZLE, MUZZLE2, BarrelMUZZLE, target, ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item());
		
		// The camera axis yaw is read only in defence mode.
		GameObject CameraParent = ObjectManagerScript.Player.transform.FindChild("CameraAxis").gameObject; // 親が何故かPlayerだったのでそちらから取得

        
        // ShotGunの弾トレース表示
        for (int i = 0; i < m_BulletTraceSize; ++i)
        {
            // 弾の軌跡の方向を円状に調整を行う
            Vector3 OffSet = Vector3.zero;
            // With 10 traces the angle step is 2π/10. Trace 0 is offset (0, 1.5), and trace 1 is
            // offset (sin 36° * 1.5 ≈ 0.88, cos 36° * 1.5 ≈ 1.21).
            OffSet.x += Mathf.Sin(Mathf.PI * 2.0f / m_BulletTraceSize * i) * m_BulletTraceRange;
            OffSet.y += Mathf.Cos(Mathf.PI * 2.0f / m_BulletTraceSize * i) * m_BulletTraceRange;

			// 審判モードならば弾丸の軌跡のオフセットをもっと大きくする
			if (DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				// In defence mode the radius is tripled, to 4.5 with the default range, and the x
				// offset is also pushed into z by the sine of the camera axis yaw.
				OffSet = Vector3.zero;
				OffSet.x += Mathf.Sin(Mathf.PI * 2.0f / m_BulletTraceSize * i) * (m_BulletTraceRange * 3.0f);
				OffSet.y += Mathf.Cos(Mathf.PI * 2.0f / m_BulletTraceSize * i) * (m_BulletTraceRange * 3.0f);


				// At a yaw of 270 or more the z shift is subtracted instead of added.
				if (CameraParent.transform.eulerAngles.y >= 270.0f)
					OffSet.z -= Mathf.Sin(Mathf.Deg2Rad * CameraParent.transform.eulerAngles.y) * OffSet.x;
				else
					OffSet.z += Mathf.Sin(Mathf.Deg2Rad * CameraParent.transform.eulerAngles.y) * OffSet.x;

			}

            // Every trace starts at the muzzle position and ends at the offset target.
            GetComponent<GunEffect>().DrawBulletTrace(
                MUZZLE2.position,
				target + OffSet,
				ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item(),
				false);
        }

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

}
