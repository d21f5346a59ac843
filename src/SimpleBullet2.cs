using UnityEngine;

/// <summary>
/// Pooled bullet that flies forward until its lifetime or remaining distance runs out.
/// </summary>
public class SimpleBullet2 : PoolObject 
{
	public float speed = 10f;
	public float lifeTime = 0.5f;
	public bool rotate = false;
	float spawnTime;
	Transform tr;
	
	public float dist = 100;
	
	private Player m_Player;
	
	// Use this for initialization
	void Start () 
	{
		m_Player = ObjectManagerScript.PlayerScript;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Player speed is added so bullets keep ahead of a moving player.
		float MoveSpeed = speed + m_Player.GetSpeed();
		
		float fTimeScale = Time.timeScale;
		if(fTimeScale == 0f)
			fTimeScale = 1f;
		
		// Dividing by timeScale makes flight ignore slow motion; zero is replaced by 1 to avoid
		// division by zero during pause.
		tr.position += tr.forward * MoveSpeed * (Time.deltaTime/fTimeScale);
		
		// Distance uses scaled time, unlike the position step above.
		dist -= MoveSpeed * Time.deltaTime;
		
		if (rotate)
		{
			Vector3 r = tr.localEulerAngles;
			r.z = Random.Range(0f,90f);
			tr.localEulerAngles = r;
		}
		if (Time.time > spawnTime + lifeTime || dist<0)
		{
			Destroy();
		}
	}
	
	void OnEnable()
	{
		//cache this transform
		tr = transform;
		
		//save the time at which the bullet was instantiated
		spawnTime = Time.time;
		
		dist = 100;//dist from muzzle to target
	}
	
	public void SetInit(Vector3 Pos, Vector3 Dir)
	{
		this.transform.rotation = Quaternion.LookRotation(Dir);
		
		Dir.Normalize();
		// Starts just ahead of Pos by the bullet's depth scale divided by 1000.
		this.transform.position = Pos + Dir * this.transform.localScale.z / 1000f;
	}
}
