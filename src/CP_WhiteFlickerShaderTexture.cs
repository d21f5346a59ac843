/*
 * Flashes a mesh by swapping its shared material between its original one and a white material
 * loaded from Resources once and kept in a static field for every instance. Start finds a
 * MeshRenderer and begins disabled. Update toggles materials on timers while m_Enable is set and
 * restores the original once it is cleared; OnDestroy restores it too.
 */
using UnityEngine;

public class CP_WhiteFlickerShaderTexture : MonoBehaviour {
	
	private static Material m_ChangeMaterial 	= null;

	public 	 bool 	m_Enable 					= false;
	private  float 	m_ElapsedTime 				= 0f;
	
	public  float 	m_White_Time 				= 0.1f;
	public  float 	m_Origin_Time 				= 0.1f;
	
	private bool  	m_IsWhiteTime 				= true;
	
	private Material 	m_OriginMaterial 		= null;
	private Renderer  	m_Renderer  			= null;
	
	void Start() {
		m_Enable 						= false;
		
		m_Renderer 						= gameObject.GetComponent<MeshRenderer>();
		
		// This falls back to the first MeshRenderer among the children; if there is none, reading
		// sharedMaterial below throws.
		if(m_Renderer == null){
			m_Renderer 					= gameObject.GetComponentInChildren<MeshRenderer>();
		}
		
		m_OriginMaterial 				= m_Renderer.sharedMaterial;
		
		// The white material is instantiated only when the static field is empty, so every
		// instance shares one copy.
		if(m_ChangeMaterial == null){
			m_ChangeMaterial 			= (Material)Instantiate(Resources.Load("Materials/Item_White_Flicker", typeof(Material)));
		}
	}
	
	void OnDestroy(){
		
		if(m_Renderer){
			m_Renderer.sharedMaterial 	= m_OriginMaterial;
		}
	}
	
	void Update () {
	
		if(m_Enable == true){
			m_ElapsedTime 					+= Time.deltaTime;
			
			// Enabling starts in the white phase, but the white material is only applied when an
			// original phase ends, so the original material shows until m_White_Time passes.
			if(m_IsWhiteTime == true){
				if(m_ElapsedTime > m_White_Time){
					m_ElapsedTime 			= 0f;
					m_IsWhiteTime 			= false;
					
					m_Renderer.sharedMaterial = m_OriginMaterial;
				}
			}
			else{
				if(m_ElapsedTime > m_Origin_Time){
					m_ElapsedTime 			= 0f;
					m_IsWhiteTime 			= true;

					m_Renderer.sharedMaterial = m_ChangeMaterial;
				}
			}
		}
		else if(m_Renderer != null && m_Renderer.sharedMaterial == m_ChangeMaterial){
			m_Renderer.sharedMaterial 		= m_OriginMaterial;
		}
	}
}
