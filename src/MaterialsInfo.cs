/*
 * Stores a materials type and detail type on a UI element; a click plays the button sound and
 * opens the shortcuts popup for that material, with m_Type cast to the materials enum.
 */
using System;
using UnityEngine;

public class MaterialsInfo : BaseBehaviour
{
	public int m_Type;
	private int m_DetailType;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public void SetType(int Type, int DetailType = 0)
	{
		m_Type = Type;
		m_DetailType = DetailType;
	}
	
	void On_Click()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopShortcuts((CommonDefine.EMaterialsType)m_Type, m_DetailType);
	}
}
