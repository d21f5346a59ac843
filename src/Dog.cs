/*
 * Drives a pet dog. Start registers each inspector clip with the CP_AnimationPlayer under its enum
 * name and loops the run clip. While side-following is on, LateUpdate places the dog one unit
 * along negative x from the player. The single-attack flag works as a lock that the dog styles
 * take and release.
 */
using UnityEngine;



public class Dog : Pet
{
	// Display unit of a dog ability (SearchDogTable.DogAbilityDesc.Unit).
	public enum EDogAbility { E_GatherGold = 1, E_FindHeart = 2, E_BattleTeam = 3 }
	public enum eDogAnimType
	{
		eStand,
		eRun,
	}
	
	[System.Serializable]
	public class DogAnimInfo
	{	public eDogAnimType ActionType;
		public AnimationClip animation;
	}


	//Store
	public DogAnimInfo[] m_AnimList;			// 개 애니메이션 리스트

	private bool m_StayPlayerSide = true;		// 개가 플레이어 옆에서 이동하는가
	private bool m_CurrentSingleAttackPlayState =false;




	public override void Start()
	{
		// Clips are keyed by the eDogAnimType member name, so renaming a member changes the key
		// that PlayAnimation_Basic must be given.
		for ( int i = 0; i < m_AnimList.Length; ++ i )
		{
			gameObject.GetComponent<CP_AnimationPlayer>().AddAnimationInfo( m_AnimList[i].ActionType.ToString(), m_AnimList[i].animation );
		}
		gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Basic( eDogAnimType.eRun.ToString(), WrapMode.Loop );

		base.Start();
	}

	public override void Update()	{}

	public override void LateUpdate()
	{
		base.LateUpdate();

		if(m_StayPlayerSide)
		{
			Vector3 Position = m_Player.transform.position;
			Position.x -=1.0f;
			transform.position = Position;
		}
	}
	public bool GetEnableSingleAttackPlayState()
	{
		if(m_CurrentSingleAttackPlayState)
			return false;
		return true;
	}
	public void SetSingleAttackPlayState(bool v)
	{
		m_CurrentSingleAttackPlayState =v;
	}
	public void SetStayPlayerSide(bool v)
	{
		m_StayPlayerSide = v;
	}
}
