/*
 * A scroll-list row that stores one ability value. Each of its three click handlers plays the
 * button-click sound and reports to the gun book popup's CurrentSelectAbility. The report carries
 * this row's game object, the stored ability and a slot number of 1, 2 or 3. Call
 * SetGunBookAbilityInfo before any click, or m_Type keeps its int default of 0.
 */
using UnityEngine;
using static CommonDefine;

public class UIGunBookAbilityItem : UIScrollItem
{
	private int m_Index;
	
	private UIQuestItemList	m_ItemList;
	private int m_AbilityGrade;
	
	private int m_Type;
	
	private bool	m_OnRelease;
	private Vector3 m_MousePos;
	
	void Start () {
	}	
	void Update () {
	
		base.Update();
	}
	
	/// <summary>
	/// Returns the value set by SetGunBookAbilityInfo, not m_Index from SetItemList.
	/// </summary>
	public int GetAbilityIndex()
	{
		return m_Type;
	}
	
	public void SetItemList(UIQuestItemList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}
	
	public void SetGunBookAbilityInfo(int Ability)
	{
		m_Type = Ability;
	}
	
	/// <summary>
	/// The three handlers differ only in the last argument, the slot number 1, 2 or 3 given to the
	/// popup.
	/// </summary>
	void On_Click1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunBook.GetComponent<UIEHPopupGunBook>().CurrentSelectAbility(gameObject, m_Type, 1);
	}
	
	void On_Click2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunBook.GetComponent<UIEHPopupGunBook>().CurrentSelectAbility(gameObject, m_Type, 2);
	}
	
	void On_Click3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GunBook.GetComponent<UIEHPopupGunBook>().CurrentSelectAbility(gameObject, m_Type, 3);
	}
}
