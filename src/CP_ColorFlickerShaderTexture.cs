/*
 * Flashes every child renderer between a highlight colour pair and its original colours by writing
 * the shader properties _MainColor and _AddtionalColor. Update runs one of two timed cycles, the
 * normal flicker with inspector colours or the last-fever flicker with colours from the game
 * config. The normal one wins when both are on, and the original colours are written once after
 * both stop. StartFlicker and StopLastFeverFlicker only flip flags, while StopFlicker and
 * StartLastFeverFlicker also write the default colours at once.
 */
using UnityEngine;

public class CP_ColorFlickerShaderTexture : BaseBehaviour {
	
	/// <summary>
	/// Seconds the highlight stays on and seconds the original colours stay on in each cycle; both
	/// modes share these.
	/// </summary>
	public	float	m_ColorTime;
	public	float	m_OriginTime;
	public	Color	m_Color_MainColor = Color.white;
	private Color	m_OriginalAddtionalColor = Color.black;
	private	Color	m_OriginalDefuseColor = Color.white;
	public	Color	m_Color_Addition;
	
	private bool	m_Enable;
	
	private bool	m_Enable_LastFever;
	private Color	m_Color_LastFever_MainColor = Color.white;
	private Color	m_Color_LastFever_Addition;
	
	/// <summary>
	/// Which half of the cycle is showing and how long it has lasted; both persist across mode
	/// switches, so a newly started mode continues the current phase.
	/// </summary>
	private	bool	m_IsColorTime;
	private float	m_ElapsedTime;
	
	private Renderer[]	RendererList;
	
	void Awake()
	{
		base.Awake();
	}
	
	private bool	m_IsStart;
	/// <summary>
	/// Colours come from the game config only when it exists; m_IsStart records that, and the
	/// one-time restore in Update waits for it. Renderers are cached once here, so children added
	/// later are not flickered by Update.
	/// </summary>
	void Start()
	{
		if( ObjectManagerScript.ConfigGameScript != null )
		{
			m_IsStart = true;
			m_OriginalDefuseColor	= ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie;
			
			// FeverMode in Boss
			m_Color_LastFever_Addition	= ObjectManagerScript.ConfigGameScript.m_Color_LastFever_Addition;
			m_Color_LastFever_MainColor	= ObjectManagerScript.ConfigGameScript.m_Color_LastFever_MainColor;
		}
		RendererList = gameObject.GetComponentsInChildren<Renderer>();
	}
	
	void OnDestroy()
	{
		StopFlicker();
		StopLastFeverFlicker();
	}
	
	/// <summary>
	/// Set after the idle restore has written the original colours, so that restore runs once;
	/// cleared on every frame in which either flicker runs.
	/// </summary>
	bool m_ChangeDefaultColor;
	// Update is called once per frame
	void Update () {
		if( m_Enable )
		{
			m_ChangeDefaultColor = false;
			// Time is reset to 0 rather than reduced, so overshoot is dropped: with m_OriginTime
			// 0.2 and m_ColorTime 0.1 the highlight comes on just after 0.2 s, goes off just after
			// 0.1 s more, and so on.
			m_ElapsedTime += Time.deltaTime;
			if( m_IsColorTime ) {
				if( m_ElapsedTime > m_ColorTime ) {
					m_ElapsedTime = 0;
					
					m_IsColorTime = false;
					
					for( int i=0; i<RendererList.Length; i++ )
					{
						Renderer	tmpRenderer = RendererList[i];
						
						// Reading material gives the renderer its own material instance, so the
						// sharedMaterial writes that follow land on that instance.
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
		} else if( !m_Enable && m_Enable_LastFever ) // LastFever Mode
		{
			m_ChangeDefaultColor = false;
			// Same cycle with the last-fever colours; it runs only while the normal flicker is
			// off.
			m_ElapsedTime += Time.deltaTime;
			if( m_IsColorTime ) {
				if( m_ElapsedTime > m_ColorTime ) {
					m_ElapsedTime = 0;
					
					m_IsColorTime = false;
					
					for( int i=0; i<RendererList.Length; i++ ) {
						Renderer	tmpRenderer = RendererList[i];
						
						if( tmpRenderer != null && tmpRenderer.material != null ) {
							tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_OriginalAddtionalColor );
							tmpRenderer.sharedMaterial.SetColor( "_MainColor", m_OriginalDefuseColor );
						}
					}
				}
			}
			else {
				if( m_ElapsedTime > m_OriginTime ) {
					m_ElapsedTime = 0;
					
					m_IsColorTime = true;
					for( int i=0; i<RendererList.Length; i++ ) {
						Renderer	tmpRenderer = RendererList[i];
						
						if( tmpRenderer != null && tmpRenderer.material != null )
						{
							tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_Color_LastFever_Addition );
							tmpRenderer.sharedMaterial.SetColor( "_MainColor", m_Color_LastFever_MainColor	);
						}
					}
				}
			}
		}
		else if( !m_Enable && !m_Enable_LastFever && m_IsStart && !m_ChangeDefaultColor ) {
			m_ChangeDefaultColor = true;
			for( int i=0; i<RendererList.Length; i++ ) {
				Renderer	tmpRenderer = RendererList[i];
						
				if( tmpRenderer != null && tmpRenderer.material != null ) {
					tmpRenderer.sharedMaterial.SetColor( "_AddtionalColor", m_OriginalAddtionalColor );
					tmpRenderer.sharedMaterial.SetColor( "_MainColor", m_OriginalDefuseColor );
				}
			}
		}
		
	}
	
	public void StartFlicker(){
		m_Enable = true;
	}
	
	/// <summary>
	/// Re-queries the children, so renderers added since Start are reset too, and writes the
	/// config's default main colour rather than the one cached in Start.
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
	
	public void StopLastFeverFlicker(){
		m_Enable_LastFever = false;
	}
	
	/// <summary>
	/// Resets the colours before the fever cycle begins; the elapsed time and the phase are not
	/// reset.
	/// </summary>
	public void StartLastFeverFlicker(){
		m_Enable_LastFever = true;
		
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
