/*
 * Handles one account level's pair of skills, damage and defence. Start caches both skill objects
 * and copies the level. Each click handler records the chosen type, stops if the lock icon is
 * active, and plays a click sound. It then opens the skill-learn popup only while the "Unselected"
 * icon is active, passing the flag set through SetLearnSkill.
 */
using UnityEngine;

public class UIAccountSkillInfo : BaseBehaviour 
{
	public		int			m_Level;
	
	private		int			SelectSkillLevel;
	private		int			SelectSkillType;// 0 = BRARIVEL, 1 = DEF
	
	private		GameObject	DamageObj;
	private		GameObject	DefenceObj;
	
	private		bool		LearnSkill;
	
	// Use this for initialization
	void	Start()
	{
		DamageObj = transform.FindChild("SkillGroup/skill_Damege").gameObject;
		DefenceObj = transform.FindChild("SkillGroup/skill_Defence").gameObject;
		
		// The level is copied once here, so later changes to m_Level are not picked up.
		SelectSkillLevel = m_Level;
	}
	
	public	void	SetLearnSkill(bool b)
	{
		LearnSkill = b;	
	}
	
	public		void	ClickDamageSkill()
	{
		// The type is recorded before the lock check, so even a click on a locked skill changes
		// SelectSkillType.
		SelectSkillType = 0;
		if(DamageObj.transform.FindChild("icon/Lock").gameObject.active == true)
			return;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		// When the "Unselected" icon is inactive the click only plays the sound. The else branch
		// is empty.
		if( DamageObj.transform.FindChild("icon/Unselected").gameObject.active == true)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_AccountSkillLearn(gameObject, LearnSkill, SelectSkillLevel, SelectSkillType);
			
		}else if(DamageObj.transform.FindChild("icon/Unselected").gameObject.active == false)
		{
		
		}

	}
	
	public		void	ClickDefenceSkill()
	{
		
		SelectSkillType = 1;
		
		// A locked defence skill returns before any sound or popup.
		if(DefenceObj.transform.FindChild("icon/Lock").gameObject.active == true)
			return;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		if( DefenceObj.transform.FindChild("icon/Unselected").gameObject.active == true)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_AccountSkillLearn(gameObject, LearnSkill, SelectSkillLevel, SelectSkillType);

		}else if(DefenceObj.transform.FindChild("icon/Unselected").gameObject.active == false)
		{
			
		}
		
		
	}
}
