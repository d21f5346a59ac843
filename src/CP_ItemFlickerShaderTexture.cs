/*
 * Swaps a mesh renderer's shared material between its original and a white flicker material that
 * is loaded once from Resources and held in a static field for every instance. While m_Enable is
 * true, Update alternates the two materials. FlickerOneTime instead shows the flicker material for
 * 0.2 s. OnDestroy puts the original back.
 */
using UnityEngine;
using System.Collections;

public class CP_ItemFlickerShaderTexture : MonoBehaviour
{
    /// <summary>
    /// Static, so the first instance's Start loads it and every later instance reuses that copy.
    /// </summary>
    private static Material m_ChangeMaterial = null;
    public bool m_Enable;
    public float m_White_Time = 0.1f;
    public float m_Origin_Time = 0.1f;
	private float m_ElapsedTime;
    private bool m_IsWhiteTime = true;
	private Material m_OriginMaterial;
	private Renderer m_Renderer;

	void Start ()
	{
		// The inspector value is overridden here, so another component must set m_Enable after
		// Start to begin flickering.
		m_Enable = false;

		m_Renderer = this.gameObject.GetComponent<MeshRenderer>();
        if(m_Renderer == null)
		{
	        m_Renderer = this.gameObject.GetComponentInChildren<MeshRenderer>();
		}
			
        m_OriginMaterial = m_Renderer.sharedMaterial;

        if (m_ChangeMaterial == null)
        {
            m_ChangeMaterial = (Material)GameObject.Instantiate(Resources.Load("Materials/Item_White_Flicker", typeof(Material)));
		}
	}

    void OnDestroy()
    {
        if (m_Renderer)
        {
            m_Renderer.sharedMaterial = m_OriginMaterial;
        }
    }
	
	void Update ()
	{
		if (m_Enable == true)
		{
			m_ElapsedTime += Time.deltaTime;

            // The phase starts true, so the first switch after m_White_Time shows the original,
            // and the flicker material appears m_Origin_Time later.
            if (m_IsWhiteTime == true)
            {
                if (m_ElapsedTime > m_White_Time)
                {
                    m_ElapsedTime = 0.0f;
                    m_IsWhiteTime = false;

                    m_Renderer.sharedMaterial = m_OriginMaterial;
                }
            }
            else
            {
                if (m_ElapsedTime > m_Origin_Time)
                {
                    m_ElapsedTime = 0.0f;
                    m_IsWhiteTime = true;

                    m_Renderer.sharedMaterial = m_ChangeMaterial;
                }
            }
        }
	}

	public void FlickerOneTime()
	{
		StartCoroutine("FlickerOneTime_Cont");
	}

	IEnumerator FlickerOneTime_Cont()
	{	
        m_Renderer.sharedMaterial = m_ChangeMaterial;
        yield return new WaitForSeconds(0.2f);
        
		m_Renderer.sharedMaterial = m_OriginMaterial;
	}
}
