/*
 * A pooled thrown item that tracks whether it is still airborne. Outside defence mode it calls
 * Destroy once the player's z position passes its own; Pickup plays the reward sound and then
 * calls Destroy.
 */
using UnityEngine;

public class Throw : PoolObject {
	protected bool m_throw = false;
	
	protected Vector3 m_velocity;
	protected Vector3 m_throwDir;
	protected float m_Gravity = -20.0f;
	
	GameObject m_Player;
	// Use this for initialization
	void Start () {
		
		m_throw = true;
		
		m_Player = ObjectManagerScript.Player;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if( m_throw ){
			if( gameObject.transform.position.y < 0.3f ){
				m_throw = false;
			}
		}
		if (DataManager.Instance ().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE) {
			return;		
		}
		if (m_Player.GetComponent<Player> ().GetPosition ().z > this.transform.position.z) {
			Destroy ();	
		}
	}
	 
	public void Wake()
	{
		m_throw = true;	
	}
	
	public void Pickup(){
		ObjectManagerScript.InGameRewardScript.PlaySound();
		Destroy();
	}
}
