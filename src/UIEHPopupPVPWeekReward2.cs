/*
 * Shows the player's weekly PVP reward results once and then discards them. Open calls
 * SetContents, which fills three row objects from DataManager's weekly reward entries 0 to 2, then
 * clears the reward flag and the stored entries. SetWeekRankInfo picks a layout for each row. A
 * positive grade shows the grade label and icon, the rank, and the amount on the first item slot.
 * A grade of 0 or below switches to the Label_Grade2 and Label_Rank2 objects and blanks every item
 * slot. Both buttons only close the popup.
 */
using UnityEngine;

public class UIEHPopupPVPWeekReward2 : UIEventHandler
{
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
		SetContents();
	}
	public override void Close()
	{
	}
	
	public void SetContents()
	{
		// All three rows must be read before the two calls below, since SetWeekRankInfo reads the
		// same stored entries that ClearWeekReward then empties.
		SetWeekRankInfo(transform.FindChild("Base/Level01").gameObject, 0);
		SetWeekRankInfo(transform.FindChild("Base/Level02").gameObject, 1);
		SetWeekRankInfo(transform.FindChild("Base/Level03").gameObject, 2);
		DataManager.Instance().m_MyPVPGameInfo.SetWeekReward( false );
		DataManager.Instance().m_MyPVPGameInfo.ClearWeekReward();
		
	}
	
	private void SetWeekRankInfo(GameObject obj, int Index)
	{
		MyPVPGameInfo.PVPWeekRewardInfo Info = DataManager.Instance().m_MyPVPGameInfo.GetWeekReward( Index );
		
		// Grade values 1 to 6 each map to a localized name and a sprite. A positive grade outside
		// that range still shows the grade label and icon, but keeps whatever text and sprite they
		// held before.
		if(Info.Grade > 0)
		{
			obj.transform.FindChild( "Label_Grade" ).gameObject.SetActive( true );
			obj.transform.FindChild( "Label_Rank" ).gameObject.SetActive( true );
			obj.transform.FindChild( "Label_Grade2" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Label_Rank2" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Icon_Grade" ).gameObject.SetActive( true );
			
			if(Info.Grade == 1)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25010, 0);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_master01";
			}
			else if(Info.Grade == 2)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 0);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_diamond";
			}
			else if(Info.Grade == 3)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 1);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_ruby";
			}
			else if(Info.Grade == 4)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 2);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_sapphire";
			}
			else if(Info.Grade == 5)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 3);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_goldstone";
			}
			else if(Info.Grade == 6)
			{
				obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25011, 4);
				obj.transform.FindChild( "Icon_Grade" ).GetComponent<UISprite>().spriteName = "icon_silverstone";
			}
			
			
			// A graded row uses only Item01, whose icon is shown with Info.Amount. Item02 and
			// Item03 are hidden and emptied so no counts linger from an earlier state of the row.
			obj.transform.FindChild( "Label_Day" ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25136, 0);

			obj.transform.FindChild( "Label_Rank" ).gameObject.GetComponent<UILabel>().text = Info.Rank.ToString();
			
			obj.transform.FindChild( "Item01/icon" ).gameObject.SetActive( true );
			
			obj.transform.FindChild( "Item01/Label_Count" ).gameObject.GetComponent<UILabel>().text = Info.Amount.ToString();
			
			obj.transform.FindChild( "Item02/icon" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Item02/Label_Count" ).gameObject.GetComponent<UILabel>().text = string.Empty;

			obj.transform.FindChild( "Item03/icon" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Item03/Label_Count" ).gameObject.GetComponent<UILabel>().text = string.Empty;
		
		}
		else
		{					
			// For an ungraded row the primary grade and rank labels get "-" but are deactivated a
			// few steps later. What the player sees comes from Label_Grade2 and Label_Rank2, whose
			// text is not set here.
			obj.transform.FindChild( "Label_Grade" ).GetComponent<UILabel>().text ="-";
			obj.transform.FindChild( "Icon_Grade" ).gameObject.SetActive( false );

			obj.transform.FindChild( "Label_Day" ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25136, 0);

			obj.transform.FindChild( "Label_Rank" ).gameObject.GetComponent<UILabel>().text ="-";
			
			obj.transform.FindChild( "Label_Grade" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Label_Rank" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Label_Grade2" ).gameObject.SetActive( true );
			obj.transform.FindChild( "Label_Rank2" ).gameObject.SetActive( true );
			
			obj.transform.FindChild( "Item01/icon" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Item01/Label_Count" ).gameObject.GetComponent<UILabel>().text = string.Empty;
			
			obj.transform.FindChild( "Item02/icon" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Item02/Label_Count" ).gameObject.GetComponent<UILabel>().text = string.Empty;
		
			obj.transform.FindChild( "Item03/icon" ).gameObject.SetActive( false );
			obj.transform.FindChild( "Item03/Label_Count" ).gameObject.GetComponent<UILabel>().text = string.Empty;
		}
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
	
	public override void Process_Packet( RecvPacket packet )
	{

	}
}
