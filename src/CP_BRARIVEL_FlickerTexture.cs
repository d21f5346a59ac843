/*
 * Tints every renderer under a chosen object by writing two shader colors, "_AddtionalColor" and
 * "_MainColor", into each renderer's material, to show hit, fire, lightning, frost-slow,
 * frost-pillar and unbeatable states. The StartFlicker methods raise a state flag and reset its
 * timer, and all of them except the frost-slow one paint that state's colors at once. Update runs
 * down the timed states. Once no hit, fire or lightning tint is active, Update holds the
 * frost-pillar tint, or blinks the frost-slow or unbeatable colors against the default, or else
 * restores the default colors. Start must run before any StartFlicker call, because it collects
 * the renderers and loads every duration and color from the shared game config.
 */
using UnityEngine;

public class CP_BRARIVEL_FlickerTexture : BaseBehaviour
{
	public GameObject m_RendererObject = null;
	/// <summary>
	/// Filled once in Start from the Renderer components under m_RendererObject, including the
	/// object itself, and stays null when m_RendererObject is unset.
	/// </summary>
	Renderer[] RendererList = null;

    /// <summary>
    /// Phase of the blink shared by the frost-slow and unbeatable branches: true means the effect
    /// colors are due to be replaced by the defaults once m_FlickerOnTime passes, and false means
    /// the reverse after m_FlickerOffTime.
    /// </summary>
    bool m_FlickerFlag = true;
    private bool m_IsUnbeatable = false;
    public Color m_UnbeatableColor;
    /// <summary>
    /// One blink clock shared by both blink branches, so at most one of them advances it in a
    /// frame; it is reset by Init and by StartFlicker_GunAbility_FrostSlowHit.
    /// </summary>
    float m_FlickerOnOffElapsedTime = 0.0f;
    float m_FlickerOnTime = 0.3f;
    float m_FlickerOffTime = 0.3f;

    /// <summary>
    /// Hit, fire and lightning exclude each other: each of their start methods clears the other
    /// two, so the newest one decides the tint and its own timer decides when the defaults return.
    /// </summary>
    bool m_IsPlay_Hit = false;
    bool m_IsPlay_GunAbility_Fire = false;
    bool m_IsPlay_GunAbility_Lightning = false;
	bool m_IsPlay_GunAbility_FrostSlowHit = false;
    bool m_IsPlay_GunAbility_FrostPillar = false;

    /// <summary>
    /// Durations in seconds; these inspector values are replaced in Start by the config, and
    /// m_Time_FrostSlowHit is replaced again on every frost-slow call.
    /// </summary>
    public float m_Time_Hit = 0.1f;
    public float m_Time_Fire = 0.1f;
    public float m_Time_Lightning = 0.1f;
    public float m_Time_FrostSlowHit = 0.1f;
    /// <summary>
    /// "_Addition" colors from the config, written to the "_AddtionalColor" shader property.
    /// </summary>
    public Color m_HitColor;
    public Color m_GunAbility_FireColor;
    public Color m_GunAbility_LightningColor;
    public Color m_GunAbility_FrostSlowHitColor;
    public Color m_GunAbility_FrostPillarColor;

    /// <summary>
    /// Colors from the config, written to the "_MainColor" shader property alongside the matching
    /// addition color above.
    /// </summary>
    public Color m_HitColor_MainColor;
    public Color m_UnbeatableColor_MainColor;
    public Color m_GunAbility_FireColor_MainColor;
    public Color m_GunAbility_LightningColor_MainColor;
    public Color m_GunAbility_FrostSlowHitColor_MainColor;
    public Color m_GunAbility_FrostPillarColor_MainColor;

	/// <summary>
	/// Per-effect clocks, each reset to zero by its start method and advanced only while its flag
	/// is set.
	/// </summary>
	float m_Time_Hit_Elapsed = 0.0f;
    float m_Time_Fire_Elapsed = 0.0f;
    float m_Time_Lightning_Elapsed = 0.0f;
	float m_Time_FrostSlowHit_Elapsed = 0.0f;

	void Start ()
	{
        // With no renderer object, RendererList stays null and the StartFlicker methods return
        // before touching it.
        if (m_RendererObject != null)
        {
            RendererList = m_RendererObject.GetComponentsInChildren<Renderer>();
        }

        // Config values overwrite the public fields, so values set on these fields before Start
        // are lost.
        m_Time_Hit = ObjectManagerScript.ConfigGameScript.m_Time_Hit;
        m_Time_Fire = ObjectManagerScript.ConfigGameScript.m_Time_Fire;
        m_Time_Lightning = ObjectManagerScript.ConfigGameScript.m_Time_Lightning;
        m_Time_FrostSlowHit = ObjectManagerScript.ConfigGameScript.m_Time_FrostSlowHit;

        m_FlickerOnTime = ObjectManagerScript.ConfigGameScript.m_FlickerOnTime;
        m_FlickerOffTime = ObjectManagerScript.ConfigGameScript.m_FlickerOffTime;

        m_HitColor = ObjectManagerScript.ConfigGameScript.m_HitColor_Addition;
        m_UnbeatableColor = ObjectManagerScript.ConfigGameScript.m_UnbeatableColor_Addition;
        m_GunAbility_FireColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FireColor_Addition;
        m_GunAbility_LightningColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_LightningColor_Addition;
        m_GunAbility_FrostSlowHitColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FrostSlowHitColor_Addition;
        m_GunAbility_FrostPillarColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FrostPillarColor_Addition;

        m_HitColor_MainColor = ObjectManagerScript.ConfigGameScript.m_HitColor_Main;
        m_UnbeatableColor_MainColor = ObjectManagerScript.ConfigGameScript.m_UnbeatableColor_Main;
        m_GunAbility_FireColor_MainColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FireColor_Main;
        m_GunAbility_LightningColor_MainColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_LightningColor_Main;
        m_GunAbility_FrostSlowHitColor_MainColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FrostSlowHitColor_Main;
        m_GunAbility_FrostPillarColor_MainColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FrostPillarColor_Main;

        m_FlickerOnOffElapsedTime = 0.0f;
	}

	void Update ()
	{
        // When the config turns shot flicker off, the whole update is skipped: every timer freezes
        // and the last painted colors stay on screen.
        if (ObjectManagerScript != null)
        {
            if (!ObjectManagerScript.ConfigGameScript.m_IsShotFlicker)
            {
                return;
            }
        }

		// Timers only clear their flags here and never repaint; for example m_Time_Hit of 0.1 s at
		// 60 frames per second runs out after about six frames, and the block below restores the
		// defaults on the same frame if no other tint is active.
		if (m_IsPlay_GunAbility_FrostSlowHit == true)
		{
			m_Time_FrostSlowHit_Elapsed += Time.deltaTime;

			if(m_Time_FrostSlowHit_Elapsed >= m_Time_FrostSlowHit)
			{
				m_IsPlay_GunAbility_FrostSlowHit = false;
			}
		}

        if (m_IsPlay_GunAbility_Lightning == true)
        {
            m_Time_Lightning_Elapsed += Time.deltaTime;

            if (m_Time_Lightning_Elapsed >= m_Time_Lightning)
            {
                m_IsPlay_GunAbility_Lightning = false;
            }
        }

        if (m_IsPlay_GunAbility_Fire == true)
        {
            m_Time_Fire_Elapsed += Time.deltaTime;

            if (m_Time_Fire_Elapsed >= m_Time_Fire)
            {
                m_IsPlay_GunAbility_Fire = false;
            }
        }

        if (m_IsPlay_Hit == true)
        {
            m_Time_Hit_Elapsed += Time.deltaTime;

            if (m_Time_Hit_Elapsed >= m_Time_Hit)
            {
                m_IsPlay_Hit = false;
            }
        }

        // While hit, fire or lightning is active nothing below repaints, so the tint painted by
        // its start method stays; otherwise frost pillar wins over frost slow, which wins over
        // unbeatable.
        if (m_IsPlay_Hit == false && m_IsPlay_GunAbility_Lightning == false && m_IsPlay_GunAbility_Fire == false)
        {
            if (m_IsPlay_GunAbility_FrostPillar == true || m_IsUnbeatable == true || m_IsPlay_GunAbility_FrostSlowHit == true)
            {
                // The frost-pillar tint is repainted every frame and has no timer; only Init
                // clears its flag.
                if (m_IsPlay_GunAbility_FrostPillar == true)
                {
                    for (int i = 0; i < RendererList.Length; ++i)
                    {
						if(RendererList[i].material)
						{
	                        RendererList[i].material.SetColor("_AddtionalColor", m_GunAbility_FrostPillarColor);
	                        RendererList[i].material.SetColor("_MainColor", m_GunAbility_FrostPillarColor_MainColor);
						}
                    }
                }
				else if (m_IsPlay_GunAbility_FrostSlowHit == true)
				{
					// With on and off times of 0.3 s each and the phase flag true, the defaults
					// appear at 0.3 s, the frost colors at 0.6 s, the defaults at 0.9 s, and so
					// on. Nothing paints during the first 0.3 s, so the colors already shown
					// remain.
					m_FlickerOnOffElapsedTime += Time.deltaTime;

					// The phase flag is not reset when a new frost slow starts, so a blink can
					// resume in the off phase left by the previous one.
					if (m_FlickerFlag == true)
					{
						if (m_FlickerOnOffElapsedTime >= m_FlickerOnTime)
						{
							m_FlickerFlag = false;
							m_FlickerOnOffElapsedTime = 0.0f;

							for(int i=0; i<RendererList.Length; ++i)
							{
								if(RendererList[i].material)
								{
									RendererList[i].material.SetColor("_AddtionalColor", Color.black);
									RendererList[i].material.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
								}
                            }
                        }
                    }
                    else
                    {
                        if (m_FlickerOnOffElapsedTime >= m_FlickerOffTime)
                        {
                            m_FlickerFlag = true;
                            m_FlickerOnOffElapsedTime = 0.0f;

                            for (int i = 0; i < RendererList.Length; ++i)
                            {
								if(RendererList[i].material)
								{
	                                RendererList[i].material.SetColor("_AddtionalColor", m_GunAbility_FrostSlowHitColor);
	                                RendererList[i].material.SetColor("_MainColor", m_GunAbility_FrostSlowHitColor_MainColor);
								}
                            }
                        }
                    }
                }
                else if (m_IsUnbeatable == true)
                {
                    // 깜빡
                    m_FlickerOnOffElapsedTime += Time.deltaTime;

                    // Same on/off cycle as frost slow, but using the unbeatable colors and sharing
                    // the same clock and phase flag.
                    if (m_FlickerFlag == true)
                    {
                        if (m_FlickerOnOffElapsedTime >= m_FlickerOnTime)
                        {
                            m_FlickerFlag = false;
                            m_FlickerOnOffElapsedTime = 0.0f;

							for(int i=0; i<RendererList.Length; ++i)
							{
								if(RendererList[i].material)
								{
									RendererList[i].material.SetColor("_AddtionalColor", Color.black);
									RendererList[i].material.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
								}
                            }
                        }
                    }
                    else
                    {
                        if (m_FlickerOnOffElapsedTime >= m_FlickerOffTime)
                        {
                            m_FlickerFlag = true;
                            m_FlickerOnOffElapsedTime = 0.0f;

                            for (int i = 0; i < RendererList.Length; ++i)
                            {
								if(RendererList[i].material)
								{
	                                RendererList[i].material.SetColor("_AddtionalColor", m_UnbeatableColor);
	                                RendererList[i].material.SetColor("_MainColor", m_UnbeatableColor_MainColor);
								}
                            }
                        }
                    }
                }
            }
            else
            {
                // Neutral state: black addition color and the config's default zombie main color,
                // written again on every frame that reaches here.
                if (RendererList != null)
                {
                    for (int i = 0; i < RendererList.Length; ++i)
                    {
						if(RendererList[i].material)
						{
	                        RendererList[i].material.SetColor("_AddtionalColor", Color.black);
	                        RendererList[i].material.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
						}
                    }
                }
            }
        }
	}

    /// <summary>
    /// Clears the five effect flags and the blink clock and paints the defaults at once instead of
    /// waiting for Update. m_IsUnbeatable, the phase flag and the per-effect clocks are left as
    /// they are.
    /// </summary>
    public void Init()
    {
        m_IsPlay_Hit = false;
        m_IsPlay_GunAbility_Fire = false;
        m_IsPlay_GunAbility_Lightning = false;
        m_IsPlay_GunAbility_FrostSlowHit = false;
        m_IsPlay_GunAbility_FrostPillar = false;
        m_FlickerOnOffElapsedTime = 0.0f;

        if (RendererList != null)
        {
            for (int i = 0; i < RendererList.Length; ++i)
            {
				if(RendererList[i].material)
				{
	                RendererList[i].material.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
	                RendererList[i].material.SetColor("_AddtionalColor", Color.black);
				}
            }
        }
    }

    /// <summary>
    /// Paints the hit colors immediately. Unlike the gun-ability starters, it has no footballer
    /// check, so it applies to every kind.
    /// </summary>
    public void StartFlicker_Hit()
    {
        if (m_RendererObject == null)
        {
            return;
        }

        m_IsPlay_Hit = true;
		m_Time_Hit_Elapsed = 0.0f;

        if (RendererList != null)
        {
            for (int i = 0; i < RendererList.Length; ++i)
            {
				Renderer DestMaterial_AddColor = RendererList[i];

				if(DestMaterial_AddColor != null)
				{
					if(null != DestMaterial_AddColor.material)
					{
	                    DestMaterial_AddColor.material.SetColor("_AddtionalColor", m_HitColor);
	                    DestMaterial_AddColor.material.SetColor("_MainColor", m_HitColor_MainColor);
					}
				}
            }
        }

        // If fire started at 0 s with 0.1 s and a hit arrives at 0.05 s, fire is dropped and the
        // defaults return at about 0.15 s, when the hit timer ends.
        m_IsPlay_GunAbility_Fire = false;
        m_IsPlay_GunAbility_Lightning = false;
    }

    /// <summary>
    /// Paints the fire colors immediately, clears hit and lightning, and restarts the fire timer.
    /// </summary>
    public void StartFlicker_GunAbility_Fire()
    {
        if (m_RendererObject == null)
        {
            return;
        }

        // Objects without a Zombie component are still tinted; only a Zombie of the footballer
        // kind is skipped.
        if (this.gameObject.GetComponent<Zombie>())
        {
            if (this.gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
            {
                return;
            }
        }

        this.m_IsPlay_GunAbility_Fire = true;
		this.m_Time_Fire_Elapsed = 0.0f;

        for (int i = 0; i < RendererList.Length; ++i)
        {
            Renderer DestMaterial_AddColor = RendererList[i];

			if(DestMaterial_AddColor != null)
			{
				if(null != DestMaterial_AddColor.material)
				{
                    DestMaterial_AddColor.material.SetColor("_AddtionalColor", m_GunAbility_FireColor);
                    DestMaterial_AddColor.material.SetColor("_MainColor", m_GunAbility_FireColor_MainColor);
				}
			}
        }

        m_IsPlay_Hit = false;
        m_IsPlay_GunAbility_Lightning = false;
    }

    /// <summary>
    /// Same flow as the fire starter, but with the lightning colors and timer.
    /// </summary>
    public void StartFlicker_GunAbility_Lightning()
    {
        if (m_RendererObject == null)
        {
            return;
        }

        if (this.gameObject.GetComponent<Zombie>())
        {
            if (this.gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
            {
                return;
            }
        }
		
        m_IsPlay_GunAbility_Lightning = true;
        m_Time_Lightning_Elapsed = 0.0f;

        if (RendererList != null)
        {
            for (int i = 0; i < RendererList.Length; ++i)
            {
				Renderer DestMaterial_AddColor = RendererList[i];

				if(DestMaterial_AddColor != null)
				{
					if(null != DestMaterial_AddColor.material)
					{
	                    DestMaterial_AddColor.material.SetColor("_AddtionalColor", m_GunAbility_LightningColor);
	                    DestMaterial_AddColor.material.SetColor("_MainColor", m_GunAbility_LightningColor_MainColor);
					}
				}
            }
        }

        m_IsPlay_Hit = false;
        m_IsPlay_GunAbility_Fire = false;
    }

	/// <summary>
	/// Sets the duration from RunningTime and restarts the blink clock but paints nothing; colors
	/// first change when Update's blink reaches a phase switch.
	/// </summary>
	public void StartFlicker_GunAbility_FrostSlowHit(float RunningTime)
	{
        if (m_RendererObject == null)
        {
            return;
        }

        if (this.gameObject.GetComponent<Zombie>())
        {
            if (this.gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
            {
                return;
            }
        }
		
		// For example, RunningTime 2 with 0.3 s phases and the flag on gives six color switches,
		// and the defaults are restored once the 2 s timer runs out.
		m_Time_FrostSlowHit = RunningTime;

		m_IsPlay_GunAbility_FrostSlowHit = true;
		m_Time_FrostSlowHit_Elapsed = 0.0f;
		m_FlickerOnOffElapsedTime = 0.0f;
	}

    /// <summary>
    /// Paints the frost-pillar colors at once, and Update keeps them on until Init clears the flag.
    /// </summary>
    public void StartFlicker_GunAbility_FrostPillar()
    {
        if (m_RendererObject == null)
        {
            return;
        }

        if (this.gameObject.GetComponent<Zombie>())
        {
            if (this.gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Footballer)
            {
                return;
            }
        }
		
		m_IsPlay_GunAbility_FrostPillar = true;

        for (int i = 0; i < RendererList.Length; ++i)
        {
			Renderer DestMaterial_AddColor = RendererList[i];

			if(DestMaterial_AddColor != null)
			{
				if(null != DestMaterial_AddColor.material)
				{
                    DestMaterial_AddColor.material.SetColor("_AddtionalColor", m_GunAbility_FrostPillarColor);
                    DestMaterial_AddColor.material.SetColor("_MainColor", m_GunAbility_FrostPillarColor_MainColor);
				}
			}
        }
	}

}
