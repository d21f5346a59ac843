/*
 * Flashes child renderers in power-shot colours using the same two-phase cycle as the normal
 * flicker, with on and off times and colours read from the game config in Start. It runs with no
 * end after StartFlicker, or for a fixed time after StartNarrowFlicker. In the fixed-time case the
 * phases shrink as the time runs out, and StopFlicker is called at zero to restore the default
 * colours.
 */
using UnityEngine;

public class CP_ColorFlickerShaderTexture_PowerShot : BaseBehaviour {
	
	private float	m_ColorTime;
	private float	m_OriginTime;
	private Color	m_Color_MainColor = Color.white;
	private Color	m_OriginalAddtionalColor = Color.black;
	private	Color	m_OriginalDefuseColor = Color.white;
	private	Color	m_Color_Addition;
	
	private bool	m_Enable;
	private float	m_NarrowRemainFlickerTime;	// 런타임용 또 파츠 성공한 보상으로 제공하기 위해 쓰이는 것.
	private bool	m_IsNarrowFlicker;
	
	private	bool	m_IsColorTime;
	private float	m_ElapsedTime;
	
	private Renderer[]	RendererList;
	
	void Awake()
	{
		base.Awake();
		m_OriginalDefuseColor = ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie;
	}
	
	void Start()
	{
		RendererList	= gameObject.GetComponentsInChildren<Renderer>();
		
		m_ColorTime					= ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_On;
		m_OriginTime				= ObjectManagerScript.ConfigGameScript.m_PowerShotCharacter_FlickerTime_Off;
		m_Color_Addition			= ObjectManagerScript.ConfigGameScript.m_GunAbility_PowerShotColor_Addition;
		m_Color_MainColor			= ObjectManagerScript.ConfigGameScript.m_GunAbility_PowerShotColor_Main;
	}
	
	void Update () {
		if( m_Enable )
		{
			if( m_IsNarrowFlicker )
			{
				// A narrow flicker ends on the first frame the countdown reaches zero; StopFlicker
				// restores the default colours and the rest of the frame is skipped.
				m_NarrowRemainFlickerTime -= Time.deltaTime;
				
				if( m_NarrowRemainFlickerTime <= 0 )
				{
					StopFlicker();
					return;
				}
			}
			
			if( m_IsNarrowFlicker )
			{
				// Each phase lasts a fifth of the remaining time, so the flashing speeds up: 1 s
				// left gives 0.2 s phases and 0.5 s left gives 0.1 s. These values overwrite the
				// config timings.
				m_ColorTime = m_NarrowRemainFlickerTime / 5.0f;
				m_OriginTime = m_ColorTime;
			}
			
			m_ElapsedTime += Time.deltaTime;
			if( m_IsColorTime ) {
				if( m_ElapsedTime > m_ColorTime ) {
					m_ElapsedTime = 0;
					
					m_IsColorTime = false;
					
					for( int i=0; i<RendererList.Length; i++ )
					{
						Renderer	tmpRenderer = RendererList[i];
						
						if( tmpRenderer != null && tmpRenderer.material != null ) {
							tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_OriginalAddtionalColor );
							tmpRenderer.sharedMaterial.SetColor( "_MainColor", m_OriginalDefuseColor );
						}
					}
				}
			} else {
				if( m_ElapsedTime > m_OriginTime ) {
					m_ElapsedTime = 0;
					
					m_IsColorTime = true;
					for( int i=0; i<RendererList.Length; i++ )
					{
						Renderer	tmpRenderer = RendererList[i];
						
						if( tmpRenderer != null && tmpRenderer.material != null ) {
							tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_Color_Addition );
							tmpRenderer.sharedMaterial.SetColor( "_MainColor", m_Color_MainColor	);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Resets the phase clock but not which phase is showing, then runs for FlickerTime seconds.
	/// </summary>
	public void StartNarrowFlicker( float FlickerTime )
	{
		m_IsNarrowFlicker = true;
		m_NarrowRemainFlickerTime = FlickerTime;
		m_Enable = true;
		m_ElapsedTime = 0;
	}
	
	public void StartFlicker(){
		m_Enable = true;
	}
	
	/// <summary>
	/// Re-queries the children and writes the config's default main colour and the original
	/// additional colour at once.
	/// </summary>
	public void StopFlicker(){
		m_Enable = false;
		
		Renderer[]	RendererList = gameObject.GetComponentsInChildren<Renderer>();
		foreach( Renderer tmpRenderer in RendererList )
		{
			if( tmpRenderer != null && tmpRenderer.material != null ) {
				tmpRenderer.sharedMaterial.SetColor( "_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie );
				tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_OriginalAddtionalColor );
			}
		}
	}
}
