/*
 * Shows a weekly PVP reward table with three tabs. Each On_Tab handler marks its tab button as
 * selected, stores the tab number in m_Tab and calls SetContents. SetContents reads six reward
 * rows and their rank bounds from the PVP info table for that tab and writes them into labels.
 * Open resets the tab highlights and then calls On_Tab1, so the first tab is filled on every open.
 * Both close buttons just hand the object back to the popup manager.
 */
using UnityEngine;

public class UIEHPopupPVPWeekReward : UIEventHandler
{
	/// <summary>
	/// Tab number 1 to 3 while contents are shown; SetContents passes m_Tab-1 to the table, so tab
	/// 1 reads table index 0.
	/// </summary>
	private int m_Tab;
	// Awake function of Unity Script
	protected override void Awake()
	{
		// base
		base.Awake();
	}
	void Start()
	{
	}
	void Update()
	{
	}
	public override void Initialize()
	{
		// Base
		base.Initialize();
	}
	
	public override void Open()
	{		
		transform.Find( "Base/Tab Button/Button01/Selected" ).gameObject.SetActive(true);
		transform.Find( "Base/Tab Button/Button02/Selected" ).gameObject.SetActive(false);
		transform.Find( "Base/Tab Button/Button03/Selected" ).gameObject.SetActive(false);
		m_Tab = 0;
		On_Tab1();
	}
	public override void Close()
	{
	}
	
	public void SetContents()
	{
		// Rows are numbered from 1, so the table is queried with i+1 and the labels are named
		// Label1 to Label6 and Price1 to Price6.
		for(int i = 0; i < 6; i++)
		{
			int Reward = ObjectManagerScript.PVPInfoTableScript.GetPVPWeekRewardInfo(m_Tab-1, i+1);
			
			transform.Find( "Base/Contents/Labels/Label" + (i+1).ToString() ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25133, 0, new string[] { Reward.ToString() });
			
			float Percent = ObjectManagerScript.PVPInfoTableScript.GetPVPWeekRewardRank(m_Tab-1, i+1);
			
			// The first row shows only its own rank value, while later rows show a range from the
			// previous row's value to their own. For example, values 1 and 5 for rows 1 and 2 give
			// "1~5%" on Price2. A Reward of -1 or a zero bound skips the write, leaving the price
			// label with whatever text it already had, such as text from another tab.
			if(i == 0)
			{
				if(Reward != -1 && Percent != 0)
				{
					transform.Find( "Base/Contents/Labels/Price" + (i+1).ToString() ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25134, 0, new string[] { Percent.ToString() });
				}
			}
			else
			{
				float MinPercent = ObjectManagerScript.PVPInfoTableScript.GetPVPWeekRewardRank(m_Tab-1, i);
				if(Reward != -1 && Percent != 0 && MinPercent != 0)
				{
					transform.Find( "Base/Contents/Labels/Price" + (i+1).ToString() ).GetComponent<UILabel>().text =  MinPercent.ToString() + "~" + Percent.ToString() + "%";
				}
			}
	
		}
		
		int ResetTime = DataManager.Instance().m_ServiceInfo.GetPVPRankResetTime();
		// Keeps the last two decimal digits of the reset time, so 1230 gives 30, and only that
		// part goes into the alarm text.
		int Minute = ResetTime % 100;				
		transform.Find( "Base/Contents/Label_Alarm" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25135, 0, new string[] { Minute.ToString() });
	}
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_PopupManger.ClosePopup(gameObject, true, true);
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_PopupManger.ClosePopup(gameObject, true, true);
	}
	
	public void On_Tab1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_Tab = 1;
		transform.Find( "Base/Tab Button/Button01/Selected" ).gameObject.SetActive(true);
		transform.Find( "Base/Tab Button/Button02/Selected" ).gameObject.SetActive(false);
		transform.Find( "Base/Tab Button/Button03/Selected" ).gameObject.SetActive(false);
		SetContents();
	}
	public void On_Tab2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_Tab = 2;
		transform.Find( "Base/Tab Button/Button01/Selected" ).gameObject.SetActive(false);
		transform.Find( "Base/Tab Button/Button02/Selected" ).gameObject.SetActive(true);
		transform.Find( "Base/Tab Button/Button03/Selected" ).gameObject.SetActive(false);
		SetContents();
	}
	public void On_Tab3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_Tab = 3;
		transform.Find( "Base/Tab Button/Button01/Selected" ).gameObject.SetActive(false);
		transform.Find( "Base/Tab Button/Button02/Selected" ).gameObject.SetActive(false);
		transform.Find( "Base/Tab Button/Button03/Selected" ).gameObject.SetActive(true);
		SetContents();
	}
}
