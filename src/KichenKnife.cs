using UnityEngine;

public class KichenKnife : ThrowWeapon { 
	// Use this for initialization
	protected void Start () {
	
		base.Start();
	}
	
	// Update is called once per frame
	protected void Update () {
		base.Update();
	}
	
	public override void Throw (GameObject ThrowEffect = null)
	{
		base.Throw(ThrowEffect);
		
		// Spin clip starts after the base throw has set up movement.
		animation.Play("kitchenknife_rotate");
	}
}
