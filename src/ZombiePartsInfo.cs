/*
 * Stores arrays of part prefabs per zombie family and returns the prefab for a given zombie kind,
 * body region and variant index. ZombieParts calls it to choose meshes when dressing a zombie.
 */
using UnityEngine;

public class ZombiePartsInfo : MonoBehaviour 
{
	[System.Serializable]
	public class PartsList
	{
		public GameObject[] Parts_Head;
		public GameObject[] Parts_Body;
		public GameObject[] Parts_Leg;
	}
	
	public PartsList m_WalkerPartsList;
	public PartsList m_RunnerPartsList;
	public PartsList m_RangerPartsList;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Walker and Shield kinds share m_WalkerPartsList; for example, Shield with the body part and
	/// Index 1 returns m_WalkerPartsList.Parts_Body[1]. Every other kind, and any Part value other
	/// than head, body or leg, yields null. Index must be within the chosen array, otherwise the
	/// lookup throws.
	/// </summary>
	public GameObject GetZombieParts(Zombie.EZombieKind Kind, int Part, int Index)
	{
		switch( Kind )
		{
		case Zombie.EZombieKind.eZombieKind_Walker:
		case Zombie.EZombieKind.eZombieKind_Shield:
			{
				if( Part == (int)Zombie.EZombieParts.eZombiePart_Head )
					return m_WalkerPartsList.Parts_Head[Index];
				
				if( Part == (int)Zombie.EZombieParts.eZombiePart_Body )
					return m_WalkerPartsList.Parts_Body[Index];
				
				if( Part == (int)Zombie.EZombieParts.eZombiePart_Leg )
					return m_WalkerPartsList.Parts_Leg[Index];
			}
			break;
			
		case Zombie.EZombieKind.eZombieKind_Runner:
		case Zombie.EZombieKind.eZombieKind_Footballer:
			{
				
			}
			break;
			
		case Zombie.EZombieKind.eZombieKind_Ranger:
			{
				
			}
			break;
		}
		
		return null;
	}
}
