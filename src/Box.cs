/*
 * Implements a breakable obstacle that loses HP to direct hits and bomb hits and shows an HP bar
 * while damaged. When HP reaches zero, it hides its model, reports a level-scaled kill score,
 * plays its break animation and disables its colliders. Initialize restores HP and the model so
 * the object can be reused.
 */
using UnityEngine;

public class Box : Obstacle
{

	public void Awake()
	{
		m_BoxCollier = gameObject.GetComponent<BoxCollider>();
		base.Awake();
	}

	// Use this for initialization
	protected override void Start ()
	{
		m_ObjectType = ObjectType.Box;
		// HP is also set here, so the box starts full even before Initialize is called.
		m_CurrentHP = m_HP;
		base.Start();

		// Two escape points per side are looked up by fixed child names. If a child is missing,
		// the .gameObject access throws here.
		m_L_EscapeList.Add( transform.FindChild("L_Escape").gameObject );
		m_L_EscapeList.Add( transform.FindChild("L_Escape2").gameObject );
		m_R_EscapeList.Add( transform.FindChild("R_Escape").gameObject );
		m_R_EscapeList.Add( transform.FindChild("R_Escape2").gameObject );
    }

    // Update is called once per frame
    protected override void Update()
    {
		base.Update();
    }

	public override void Initialize()
	{
		base.Initialize();
		m_CurrentHP = m_HP;
		ResetObjectModeling();
	}

	public void		ResetObjectModeling()
	{
		m_ModelingObject.SetActive(true);
	}

	public override void Hit( float damage )			// 주연이의 공격에 닿였을때..
	{
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		m_CurrentHP -= damage;
		// On a direct hit, the HP bar shows only while the box survives; Hit_Bomb shows it
		// unconditionally.
		if(m_CurrentHP > 0f)
		{
			ShowHPBar();
		}
		if( m_CurrentHP <= 0 )
		{
			m_ModelingObject.SetActive(false);
			// The score scales by the level percentage at mapset 0 plus the loop percentage, then
			// truncates to int. For example, 200 points with 100 and 50 percent gives 300.
			int score = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) / 100.0f));
			// The kill is reported under the object type plus 100.
			ObjectManagerScript.ScoreManagerScript.Kill( (int)m_ObjectType + 100, score);
			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
			m_BoxCollier.enabled = false;
			CheckRewardItem();
			m_Shadow.SetActive(false);
			AllColliderEnable(false);
			ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
		}
	}

	public override void Hit_Bomb(float damage, bool IsFrontBomb)	// 뒤에서 주연이의 화염병이나. 화염방사기에 맞았을때..
	{
		if( m_CurrentHP <= 0 )
		{
			return ;
		}
		m_CurrentHP -= damage;
		ShowHPBar();
		if( m_CurrentHP <= 0 )
		{
			m_ModelingObject.SetActive(false);
			int score = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) / 100.0f));
			ObjectManagerScript.ScoreManagerScript.Kill( (int)m_ObjectType + 100, score);
			gameObject.GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
			m_BoxCollier.enabled = false;
			CheckRewardItem();
			m_Shadow.SetActive(false);
			// Unlike Hit, the bomb path plays no break sound.
			AllColliderEnable(false);
		}
	}

	public override void OnTriggerEnter(Collider other)
	{
		// Only zombie colliders whose JumpObstacle returns false reach the base handler. The
		// Zombie component is read from the collider's parent.
		if( other.CompareTag("Zombie") && ! other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().JumpObstacle() )
		{
			base.OnTriggerEnter( other );
		}
	}
}
