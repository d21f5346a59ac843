/*
 * An exploding drum that swaps its intact model for a broken one with a hit animation, then
 * removes itself from the stage once that animation's length has counted down. Bomb awards a score
 * only on the hit that takes HP from above zero to zero or below, then hands the damage to
 * BombObject. Destroy2 and HitPlayer both start the broken animation. Smashed zombies and
 * footballer zombies that touch the drum bomb it with 10000 damage.
 */
using UnityEngine;

public class OilDrum : BombObject
{
    GameObject Normal;
    GameObject Broken;

    /// <summary>
    /// Seconds left of the broken animation; zero means no countdown is running.
    /// </summary>
    float m_Length;

	// Use this for initialization
	void Start () {
        m_ObjectType = ObjectType.Drum;

		base.Start ();
        
        Normal = transform.Find("Object_Oildrum_Normal").gameObject;
        Normal.SetActive(true);
        Broken = transform.Find("Object_Oildrum_Broken").gameObject;
        Broken.SetActive(false);

        m_L_EscapeList.Add(transform.FindChild("L_Escape").gameObject);
        m_R_EscapeList.Add(transform.FindChild("R_Escape").gameObject);
    }

    // Update is called once per frame
    void Update () {
        base.Update();
        if(m_Length > 0.0f)
        {
            m_Length -= Time.deltaTime;
            // When the countdown drops below zero the drum is removed from the stage.
            if (m_Length < 0.0f)
            {
                DestroyAndRemoveFromStage();
            }
        }
	}

    public override void Initialize()
    {
        base.Initialize();
        Normal = transform.Find("Object_Oildrum_Normal").gameObject;
        Normal.SetActive(true);
        Broken = transform.Find("Object_Oildrum_Broken").gameObject;
        Broken.SetActive(false);

        collider.enabled = true;
        m_CurrentHP = m_HP;
        // Clears any countdown left from a previous use.
        m_Length = 0;
    }

    public override void Bomb(float damage, bool IsFrontBomb)
    {
        if (m_Created)
        {
            return;
        }
		// Scores only on the crossing hit: HP 50 with damage 60 scores, but a later hit when HP is
		// already at -10 does not.
		if (m_CurrentHP > 0 && (m_CurrentHP - damage) <= 0)
		{
            // The destroy score is scaled by the level and loop score percentages, e.g. 100 × (110
            // + 20) / 100 = 130, and is reported under the object type plus 100.
            int tempScore = (int)(m_DestroyScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum, 0).ZombieScorePercent + ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) / 100f));
            ObjectManagerScript.ScoreManagerScript.Kill((int)m_ObjectType + 100, tempScore);
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_oildrum);
        }

        base.Bomb(damage, IsFrontBomb);
    }
	
	public void HitPlayer()
	{
        Normal.SetActive(false);
        Broken.SetActive(true);

		transform.FindChild("Object_Oildrum_Broken").GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);

        // The countdown length is read from the animation just started, so Update removes the drum
        // when that animation ends.
        m_Length = transform.FindChild("Object_Oildrum_Broken").GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);

        collider.enabled = false;
    }

    protected override void Destroy2()
    {
		base.Destroy2();

        Normal.SetActive(false);
        Broken.SetActive(true);
        
		transform.FindChild("Object_Oildrum_Broken").GetComponent<CP_AnimationPlayer>().PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);

        m_Length = transform.FindChild("Object_Oildrum_Broken").GetComponent<CP_AnimationPlayer>().GetCurrentAnimTime(CP_AnimationPlayer.eAnimBodyLayer.Whole_Boby_Layer);
        
        collider.enabled = false;
    }

    protected override void SetShadow()
    {
        // Only the upward local offset of 0.03 takes effect, because every component of the copied
        // world position is overwritten.
        m_Shadow = Instantiate(Resources.Load("Prefabs/FX/FX_CircleShadow")) as GameObject;
        m_Shadow.transform.parent = gameObject.transform;
        Vector3 pos = gameObject.transform.position;
        pos.x = 0;
        pos.y = 0.03f;
        pos.z = 0;
        m_Shadow.transform.localPosition = pos;
    }

    protected void OnTriggerEnter(Collider other)
    {
		// The two checks are separate, so a single contact can reach Bomb twice; Bomb returns
		// early while m_Created is set.
		if(other.CompareTag("SmashedZombie"))
        {
            Bomb(10000.0f, true);
        }
		if(other.CompareTag("Zombie") && other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
        {
            Bomb(10000.0f, true);
        }
    }
}
