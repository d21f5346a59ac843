/*
 * Specialises the exploding object for a cylinder with normal and broken models. Detonation swaps
 * in the broken model, plays its blow animation and disables the collider. Update then counts down
 * that animation's length before calling DestroyAndRemoveFromStage. Bomb also reports the kill
 * score when the incoming damage will finish the object.
 */
using UnityEngine;


public class Gastong : BombObject
{
	GameObject Normal ;
	GameObject	Broken ;

	/// <summary>
	/// Seconds left of the blow animation. Zero or less means no countdown is running.
	/// </summary>
	float m_Length;

	public void Awake()
	{
		m_BoxCollier = gameObject.GetComponent<BoxCollider>();
		base.Awake();
	}

	// Use this for initialization
	public void Start ()
	{
		m_ObjectType = ObjectType.Gas;

		base.Start();
		Normal = transform.Find("Object_LPG_Normal").gameObject ;
		Normal.SetActive( true );
		Broken = transform.Find("Object_LPG_Broken").gameObject ;
		Broken.SetActive( false);

		m_L_EscapeList.Add( transform.FindChild("Animator/L_Escape").gameObject );
		m_R_EscapeList.Add( transform.FindChild("Animator/R_Escape").gameObject );
    }
	
    // Update is called once per frame
    private void Update()
    {
		base.Update();
		if( m_Length > 0f )
		{
			m_Length -= Time.deltaTime;
			
			if( m_Length < 0f )
			{
				// Removal happens on the frame the countdown first drops below zero.
				DestroyAndRemoveFromStage();
			}
		}
    }

	public override void Initialize()
	{
		base.Initialize();

		Normal = transform.Find("Object_LPG_Normal").gameObject ;
		Normal.SetActive( true );
		Broken = transform.Find("Object_LPG_Broken").gameObject ;
		Broken.SetActive( false);
		this.collider.enabled = true;
		m_CurrentHP = m_HP;
	}

	public override void Bomb( float damage, bool IsFrontBomb )	// 앞에서 날라오는 폭탄..
	{
		// 한방에 깨지면 안죽인게 되어 버리는 문제가 생겨서.
		if( m_CurrentHP > 0 && (m_CurrentHP -damage) <= 0 )
		{
			int score = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum,0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent() ) / 100.0f ));
			ObjectManagerScript.ScoreManagerScript.Kill( (int)m_ObjectType + 100, score);
		}
		base.Bomb( damage, IsFrontBomb );	
	}

	protected override void Destroy2()
	{
		base.Destroy2();
		Normal.SetActive( false );
		Broken.SetActive( true );
		Broken.animation.Play("Object_LPG_Blow");
		// The countdown uses the clip's length, so removal waits until the blow animation has
		// played through.
		m_Length = Broken.animation["Object_LPG_Blow"].length;
		this.collider.enabled = false;
	}
}
