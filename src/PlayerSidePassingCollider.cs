/*
 * Trigger volumes on the player that react, according to this object's name, to what enters them.
 * The Passing_Left and Passing_Right colliders start the upper-body sway on PlayerLookAtCrossHair
 * when a zombie body or ranger knife enters. ProximityPass_1 registers a zombie, bomb, obstacle or
 * ThrowWeapon with the player while it is still outside the proximity bound, and ProximityPass_2
 * marks it as inside. Nothing happens in defence mode.
 */
using UnityEngine;

public class PlayerSidePassingCollider : BaseBehaviour
{
	/////////////////////////////////////////
    public PlayerSidePassingCollider()
    { // 생성자 입니다.
    }
    /////////////////////////////////////////
    void Start() {
		// Forced to be a trigger so that entries raise OnTriggerEnter instead of blocking
		// movement.
		collider.isTrigger = true;
	}
	/////////////////////////////////////////
	void Update() {
	}
	/////////////////////////////////////////
	void OnTriggerEnter(Collider other)
	{

        // 디펜스 모드에서는 피하기가 없다.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            return;
        }

		if(other.CompareTag("ZombieBody"))
		{
            if (name == "Collider_Passing_Left")
            {
                // The left side gives direction 1, which drives the sway toward -20; the right
                // side gives -1, which drives it toward +20.
                ObjectManagerScript.PlayerScript.m_PlayerLookAtCrossHair.SetUpperMoveDirection(1);
            }
            else if (name == "Collider_Passing_Right")
            {
                ObjectManagerScript.PlayerScript.m_PlayerLookAtCrossHair.SetUpperMoveDirection(-1);
            }
            else if (name == "Collider_ProximityPass_1")
			{
				// ZombieBody colliders whose root has no Zombie are ignored.
				if( other.transform.root.GetComponent<Zombie>() == null )
				{
					return;
				}
				
				// Registration happens only while the zombie's state is still outside the bound.
				if( other.transform.root.GetComponent<Zombie>().GetProximityPassState() == CommonStruct.ProximityPassType.OutProximityPassBound )
				{
					ObjectManagerScript.PlayerScript.SetProximityPass_Zombie( other );
				}
			}
			else if (name == "Collider_ProximityPass_2")
			{
				if( other.transform.root.GetComponent<Zombie>() == null )
				{
					return;
				}
				
				// Only zombies that are moving to a target, idle or threatening are marked inside;
				// others keep their state.
				if( other.transform.root.GetComponent<Zombie>().GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget || 
				    other.transform.root.GetComponent<Zombie>().GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_None || 
				    other.transform.root.GetComponent<Zombie>().GetActionZombie().GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Threat )
				{
					other.transform.root.GetComponent<Zombie>().SetProximityPassState( CommonStruct.ProximityPassType.InProximityPassBound );
				}
			}
			
		}
		else if(other.CompareTag("BombObject") || other.CompareTag("Obstacle"))
		{
			if (name == "Collider_ProximityPass_1")
			{
				// Bombs and obstacles use the StageObject state on the collider's root.
				if( other.transform.root.GetComponent<StageObject>().GetProximityPassState() == CommonStruct.ProximityPassType.OutProximityPassBound )
				{
					ObjectManagerScript.PlayerScript.SetProximityPass_Object( other );
				}
			}
			else if (name == "Collider_ProximityPass_2")
			{
				other.transform.root.GetComponent<StageObject>().SetProximityPassState( CommonStruct.ProximityPassType.InProximityPassBound );
			}
		}
		else if(other.CompareTag("ZombieRangerKnife"))     
		{
			if (name == "Collider_Passing_Left")
			{
				ObjectManagerScript.PlayerScript.m_PlayerLookAtCrossHair.SetUpperMoveDirection(1);
			}
			else if (name == "Collider_Passing_Right")
			{
				ObjectManagerScript.PlayerScript.m_PlayerLookAtCrossHair.SetUpperMoveDirection(-1);
			}
			
			// This is not chained with else, but a collider has only one name, so at most one
			// branch runs.
			if (name == "Collider_ProximityPass_1")
			{
				// Only knives whose root has no Zombie and whose own transform carries a
				// ThrowWeapon are handled.
				if( other.transform.root.GetComponent<Zombie>() == null )
				{
					if( other.transform.GetComponent<ThrowWeapon>() )
					{
						if( other.transform.GetComponent<ThrowWeapon>().GetProximityPassState() == CommonStruct.ProximityPassType.OutProximityPassBound )
						{
							ObjectManagerScript.PlayerScript.SetProximityPass_Throwing( other );
						}
					}
					
				}
			}
			else if (name == "Collider_ProximityPass_2")
			{
				if( other.transform.root.GetComponent<Zombie>() == null )
				{
					if( other.transform.GetComponent<ThrowWeapon>() )
					{
						other.transform.GetComponent<ThrowWeapon>().SetProximityPassState( CommonStruct.ProximityPassType.InProximityPassBound );
					}
				}
			}
		}
	}
}
