/*
 * Water splash effect that sits just behind the player at a fixed height and faces the camera. It
 * hides itself after one play of the blood_test clip, and Wake shows and restarts it.
 */
using UnityEngine;

public class water_pannel : BaseBehaviour {
	
	private float animTime;
	private float rotate;
	
	private Camera mainCamera;
	public float Scale = 1f;
	
	private bool Enable = false;
	
	// Use this for initialization
	public override void Initialize () 
	{
	}
	
	// Use this for initialization
	void Start () {
	
		animTime = gameObject.animation["blood_test"].length;
		rotate = Random.Range(0f,360f);
		
		mainCamera = ObjectManagerScript.CameraMain;
		
		// Stays hidden after setup until Wake is called.
		gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 pos = ObjectManagerScript.Player.transform.position;
		// Offset 0.2 toward negative z from the player, at height 1.2.
		pos.z += -0.2f;
		pos.y = 1.2f;
		gameObject.transform.position = pos;
		
		gameObject.transform.LookAt(mainCamera.transform.position);
		
		animTime -= Time.deltaTime;
		if(animTime < 0)
		{
			gameObject.SetActive(false);
		}
		
	}
	
	void LateUpdate()
	{
		Vector3 rot = transform.localEulerAngles;
		rot.z = rotate;
		transform.localEulerAngles = rot;
		
		
		Vector3 scale = transform.localScale;
		// The current local scale is multiplied by Scale in each LateUpdate.
		scale *= Scale;
		transform.localScale = scale;
	}
	
	public void Wake()
	{
		
		gameObject.SetActive(true);
		
		animTime = gameObject.animation["blood_test"].length;
		gameObject.animation.Play("blood_test");
		
		rotate = Random.Range(0f,360f);
	}
}
