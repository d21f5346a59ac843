/*
 * Fades the color of the City material, loaded from Resources in Awake, to black and back.
 * ChangeLevelFadeout and ChangeLevelFadein each start their own fade and stop the other one, and
 * Update moves the active fade forward every frame. ChangeColor sets the color that fades start
 * from and end on.
 */
using UnityEngine;

public class MapChangeEffect : BaseBehaviour
{
	bool m_Fadeout;
	bool m_Fadein;

	float m_FadeTime;
	float m_FadeEndTime;

	Color m_CurrentColor;

    public Color m_CameraColor;
    public Color m_FogColor;
    public float m_FogStart;
    public float m_FogEnd;

    public Color m_DirectionalLightColor;
    public float m_DirectionalLightIntensity;
    public Vector3 m_DirectionalLightRotate;

    public Color m_AmbientLightColor;

	public bool m_ChangeConfig = true;


	Material TargetMaterial_City;

	public override void Initialize()
	{

	}

	void Awake()
	{
		base.Awake();

        TargetMaterial_City = (Material)Resources.Load("Materials/City", typeof(Material));
        m_CurrentColor = ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_City;
	}

	void Start () {
	
	}
	
	void Update () {
	
		if(m_Fadeout == true)
		{
			m_FadeTime += Time.deltaTime;

            // Color.Lerp clamps the ratio to 0..1, so the last frame lands exactly on black. With
            // a time of 2, the ratio is 0.25 after 0.5 s.
            TargetMaterial_City.color = Color.Lerp(m_CurrentColor, Color.black, m_FadeTime / m_FadeEndTime);

			if(m_FadeTime >= m_FadeEndTime)
			{
				m_Fadeout = false;
			}
		}

		if(m_Fadein == true)
		{
			m_FadeTime += Time.deltaTime;

            TargetMaterial_City.color = Color.Lerp(Color.black, m_CurrentColor, m_FadeTime / m_FadeEndTime);

			if(m_FadeTime >= m_FadeEndTime)
			{
				m_Fadein = false;
			}
		}

	}

	void OnDestroy()
	{
		// Puts the material back to m_CurrentColor, so being destroyed mid-fade or after SetBlack
		// does not leave it dark.
		Reset();
	}



	public void ChangeLevelFadein(float time)
	{
		m_Fadeout = false;
		m_Fadein = true;
		
		m_FadeTime = 0.0f;
		m_FadeEndTime = time;

	}

	public void ChangeLevelFadeout(float time)
	{
		m_Fadeout = true;
		m_Fadein = false;
		
		m_FadeTime = 0.0f;
		m_FadeEndTime = time;
	}

	public void ChangeColor(Color ChangingColor)
	{
		m_Fadeout = false;
		m_Fadein = false;

        TargetMaterial_City.color = ChangingColor;

		m_CurrentColor = ChangingColor;
	}

	public void Reset()
	{
        TargetMaterial_City.color = m_CurrentColor;
	}

	public void SetBlack()
	{
		TargetMaterial_City.color = Color.black;
	}


}
