/*
 * Builds the hidden effect objects for a mission-clear display and plays them on request.
 * Initialize loads a bullet prefab and a sparkle prefab from Resources. It places one bullet and
 * three sparkle copies under the Camera/Effect child, each at a fixed local position, and
 * deactivates them. PlayBullet and PlayMissionClearStar then start these objects through their
 * PlaneEffectPoolUI component, so Initialize must run before either of them.
 */
using UnityEngine;

public class UIEffectManager : UIEventHandler {
	public GameObject MissionClearBullet;
	public GameObject MissionClearStar01;
	public GameObject MissionClearStar02;
	public GameObject MissionClearStar03;
	// Use this for initialization
	protected void Awake()
	{
		base.Awake();
	}
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 
	public override void Initialize()
	{
		base.Initialize();
		GameObject obj = Resources.Load("Prefabs/FX/FX_UI_Bullet") as GameObject;
		MissionClearBullet = Instantiate(obj) as GameObject;
		// Assigning transform.parent keeps the world transform, so scale and local position are
		// reset afterwards to place the effect relative to the Effect node.
		MissionClearBullet.transform.parent = gameObject.transform.Find("Camera/Effect").transform;
		MissionClearBullet.transform.localScale = Vector3.one;
		Vector3 newPos = Vector3.zero;
		newPos.y = 1.2f;
		MissionClearBullet.transform.localPosition = newPos;

		MissionClearBullet.SetActive(false);

		
		// The one sparkle prefab is instantiated three times; the copies share the height 0.76 and
		// step along x from -0.74 to -0.6 to -0.5.
		obj = Resources.Load("Prefabs/FX/FX_UI_Sparkle") as GameObject;
		MissionClearStar01 = Instantiate(obj) as GameObject;
		MissionClearStar01.transform.parent = gameObject.transform.Find("Camera/Effect").transform;
		MissionClearStar01.transform.localScale = Vector3.one;
		newPos = Vector3.zero;
		newPos.x = -0.74f;
		newPos.y = 0.76f;
		MissionClearStar01.transform.localPosition = newPos;
		MissionClearStar01.SetActive(false);
		MissionClearStar02 = Instantiate(obj) as GameObject;
		MissionClearStar02.transform.parent = gameObject.transform.Find("Camera/Effect").transform;
		MissionClearStar02.transform.localScale = Vector3.one;
		newPos = Vector3.zero;
		newPos.x = -0.6f;
		newPos.y = 0.76f;
		MissionClearStar02.transform.localPosition = newPos;
		MissionClearStar02.SetActive(false);
		MissionClearStar03 = Instantiate(obj) as GameObject;
		MissionClearStar03.transform.parent = gameObject.transform.Find("Camera/Effect").transform;
		MissionClearStar03.transform.localScale = Vector3.one;
		newPos = Vector3.zero;
		newPos.x = -0.5f;
		newPos.y = 0.76f;
		MissionClearStar03.transform.localPosition = newPos;
		MissionClearStar03.SetActive(false);
	}

	public void PlayBullet()
	{
		MissionClearBullet.GetComponent<PlaneEffectPoolUI>().Wake(gameObject.transform);
	}

	/// <summary>
	/// Star selects the first, second or third sparkle; any other value does nothing.
	/// </summary>
	public void PlayMissionClearStar(int Star, Transform trans)
	{
		if(Star == 1)
		{
			// Only x and y are taken from trans, so the star keeps its own z depth while moving
			// over the target.
			Vector3 newPos = MissionClearStar01.transform.position;
			newPos.x = trans.position.x;
			newPos.y = trans.position.y;
			MissionClearStar01.transform.position = newPos;
			MissionClearStar01.GetComponent<PlaneEffectPoolUI>().Wake(gameObject.transform);
		}
		else if(Star == 2)
		{
			Vector3 newPos = MissionClearStar02.transform.position;
			newPos.x = trans.position.x;
			newPos.y = trans.position.y;
			MissionClearStar02.transform.position = newPos;
			MissionClearStar02.GetComponent<PlaneEffectPoolUI>().Wake(gameObject.transform);
		}
		else if(Star == 3)
		{
			Vector3 newPos = MissionClearStar03.transform.position;
			newPos.x = trans.position.x;
			newPos.y = trans.position.y;
			MissionClearStar03.transform.position = newPos;
			MissionClearStar03.GetComponent<PlaneEffectPoolUI>().Wake(gameObject.transform);
		}
	}

	public void ClearMissionEffect()
	{
		// Only the bullet is deactivated here; the three stars are left as they are.
		MissionClearBullet.SetActive(false);
	}
}
