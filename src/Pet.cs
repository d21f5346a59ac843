/*
 * Base for pets: Start caches the player script from the object manager into m_Player for
 * subclasses.
 */
using UnityEngine;

public class Pet : BaseBehaviour 
{
	protected Player m_Player;


	public virtual void Start()
	{
		m_Player = ObjectManagerScript.PlayerScript;
	}

	public virtual void Update(){}
	public virtual void LateUpdate(){}





}
