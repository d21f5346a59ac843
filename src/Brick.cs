using UnityEngine;

/// <summary>
/// Thrown weapon using only the base ThrowWeapon behaviour.
/// </summary>
public class Brick : ThrowWeapon {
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
	}
}
