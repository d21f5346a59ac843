/*
 * Separates a hold from a tap on a skill icon. On_Rollover starts a timer. Update shows the
 * tooltip once the press has lasted 0.5 s. On_Rollout hides the tooltip if it was shown, and
 * otherwise reports a click with SkillLevel and SkillType to the account-info popup.
 */
using UnityEngine;

public class UIAccountSkillDetailInfo : BaseBehaviour 
{
	public		int			SkillLevel;
	public		int			SkillType;
	
	public		bool		m_IsToolTip;
	
	float time;
	bool IsPress;
	
	// Use this for initialization
	void	Start()
	{
	}
	
	// Update is called once per frame
	void	Update ()
	{
		if( IsPress == true )
		{
			time += Time.deltaTime;
			if( time >= 0.5f )
			{
				// Once the threshold is passed, ShowToolTip(true) is called again on every frame
				// while the press lasts.
				ShowToolTip(true);	
			}
		}	
	}
	
	void	On_Rollover() {
		time = 0f;
		IsPress = true;
	}
	
	void	On_Rollout()
	{
		// The same 0.5 s threshold decides between a hold and a tap, and time is reset only on the
		// hold path.
		if (time >= 0.5f)
		{
			time = 0f;
			ShowToolTip(false);
		}
		else
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ClickAccountSkill(SkillLevel, SkillType);
		}
	
		IsPress = false;
	}
	
	public		void		ShowToolTip(bool Visible)
	{
		Transform Target = null;
		// The object's name decides which ancestor's position is checked: the parent for
		// "Staroppen", and the grandparent for the two skill icons.
		if( gameObject.name == "Staroppen" ) {
			Target = transform.parent;
		}else if( gameObject.name == "skill_Damege" || gameObject.name == "skill_Defence" ) {
			Target = transform.parent.parent;
		}
		
		int Sibling = 0;
		Vector3 Center = new Vector3(201.2f, 41.3f, 0.0f);
		// Sibling is 1 when the target is at or left of x = 201.2 and 2 otherwise. The popup
		// receives this value.
		if( Target.localPosition.x <= Center.x ) {
			Sibling = 1;
		}else {
			Sibling = 2;
		}
		
		if( Visible ) {
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ShowToolTip(true, SkillLevel, SkillType, transform, Sibling);
		}else if( !Visible )
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_AccountInfo.GetComponent<UIEHPopupAccountInfo>().ShowToolTip(false, SkillLevel, SkillType, null, Sibling);
		}
	}
}
