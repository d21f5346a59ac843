/*
 * Blinks this object's renderer forever between the config fire colors, held for 0.06 s, and the
 * zombie default colors, held for 0.2 s, so one cycle lasts about 0.26 s. The loop runs as a
 * coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class CP_BRARIVEL_FlickerTexture_Bat : BaseBehaviour
{
	private Color m_GunAbility_FireColor;
	private Color m_GunAbility_FireColor_MainColor;
	
	void Start()
	{
		m_GunAbility_FireColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FireColor_Addition;
        m_GunAbility_FireColor_MainColor = ObjectManagerScript.ConfigGameScript.m_GunAbility_FireColor_Main;

		this.StartCoroutine("Flicking");
	}
	
	/// <summary>
	/// Started by name from Start, so renaming this method means changing that string too.
	/// </summary>
	IEnumerator Flicking()
	{
		while(true)
		{
			this.renderer.material.SetColor("_AddtionalColor", m_GunAbility_FireColor);
	        this.renderer.material.SetColor("_MainColor", m_GunAbility_FireColor_MainColor);
			yield return new WaitForSeconds(0.06f);

			this.renderer.material.SetColor("_AddtionalColor", Color.black);
			this.renderer.material.SetColor("_MainColor", ObjectManagerScript.ConfigGameScript.m_DefaultMainColor_Zombie);
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	void Update()
	{
	}
}
