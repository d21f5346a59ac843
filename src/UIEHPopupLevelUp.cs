/*
 * Shows a level-up result for either the current character (type 1) or the account (type 2);
 * SetType has to be called before Open. Open calls SetData, which fills the name, level and stat
 * labels from the data manager and tables. SetData then starts Show, which plays the matching
 * MainField animation and waits for its length. Closing the popup tells the game-result screen to
 * continue through CheckNext.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupLevelUp : UIEventHandler
{
	/// <summary>
	/// Cached in Awake from Base/MainField; Show plays every clip on it.
	/// </summary>
	Animation Ani;
	
	/// <summary>
	/// 1 selects the character view and 2 the account view; any other value fills nothing, and Show
	/// plays nothing.
	/// </summary>
	int	m_Type = 0;
	
	/// <summary>
	/// Set by SetData before Show starts; Show uses it to choose between the grade-change clip and
	/// the plain clip.
	/// </summary>
	bool m_IconChange = false;
	
	//==============================================================================================
	// 시스템 함수
	//==============================================================================================
	protected override void Awake() 
	{
		base.Awake();
		
		Ani = transform.Find("Base/MainField").animation;
	}
	
	public override void Initialize()
	{	
		base.Initialize();
	}
	
	//==============================================================================================
	// Open Close 함수
	//==============================================================================================
	
	public override void Open()
	{
		SetData();
	}	
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	//==============================================================================================
	// UI 버튼 함수
	//==============================================================================================	
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		ClosePopup();
	}
	
	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, true);
		
		// After closing, the game-result popup is asked to move on; this needs a UIGameResult
		// component on Pop_GameResult.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
	}
	
	
	//==============================================================================================
	// Private 함수
	//==============================================================================================	
	void SetData()
	{				
		MyCharacterList.CharacterInfo Info = GameScript.GetDataManager().m_MyCharacterList.GetCurrentCharacterInfo();
		
		// The account branch is nested inside these checks too, so a missing character or table
		// entry skips both views, but Show still runs.
		if(Info != null)
		{
			CharacterTable.CharacterInfo TableInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(Info.CharacterType);
			
			if(TableInfo != null)
			{
				if(m_Type == 1)
				{
					transform.FindChild("Base/MainField/icons/CharaIcon/kali").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite(Info.CharacterType);
					transform.FindChild("Base/MainField/NameText/Label_CharName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, TableInfo.CharaterSN);
				    // AfterLevel shows level minus one and BeforeLevel shows the level. For
				    // Lv2.MyVar = 5 they read "… 4" and "… 5", and the HP labels below use
				    // GetHP(3) and GetHP(4).
				    transform.FindChild("Base/MainField/Levels/Label_AfterLevel").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + (Info.Lv2.MyVar-1).ToString();
					transform.FindChild("Base/MainField/Levels/Label_BeforeLevel").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + Info.Lv2.MyVar.ToString();
					
					transform.FindChild("Base/MainField/TextBox/CaracterText/Label_HPAfter").GetComponent<UILabel>().text = TableInfo.GetHP(Info.Lv2.MyVar-2).ToString();
					transform.FindChild("Base/MainField/TextBox/CaracterText/Label_HPBefore").GetComponent<UILabel>().text = TableInfo.GetHP(Info.Lv2.MyVar-1).ToString();
					
					UILabel LabelText02 = transform.Find("Base/MainField/TextBox/CaracterText/Label_Text02").GetComponent<UILabel>();
					LabelText02.text = LocalizationTable.GetLocalizationText(5380);
					Vector3 vecPosSprite = transform.Find("Base/MainField/TextBox/CaracterText/Sprite").localPosition;
					vecPosSprite.x = transform.Find("Base/MainField/TextBox/CaracterText/Label_Text02").localPosition.x;
					// Places the sprite left of the label: label x minus a quarter of its width
					// minus 15. A label at x = 100 with width 200 gives 100 − 50 − 15 = 35.
					vecPosSprite.x -= LabelText02.localSize.x/4.0f + 15.0f;
					transform.Find("Base/MainField/TextBox/CaracterText/Sprite").localPosition = vecPosSprite;
					
					ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability, false);
				}
				else if(m_Type == 2)
				{
					int AccountLV = DataManager.Instance().m_MyUserInfo.GetAccountLV();
					
					// At these levels the grade icon changes, so both the previous and the new
					// grade sprites are set and the change clip is chosen.
					if(AccountLV == 11 || AccountLV == 21 || AccountLV == 31 || AccountLV == 41 || AccountLV == 51)
					{
						m_IconChange = true;
						
						transform.Find("Base/MainField/icons/AccountIcon/icon").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetPrevAccountGradeSprite();
						
						transform.Find("Base/MainField/icons/AccountIcon_change/icon").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
						
					}
					else
					{
						m_IconChange = false;
						
						transform.Find("Base/MainField/icons/AccountIcon/icon").GetComponent<UISprite>().spriteName = DataManager.Instance().m_MyUserInfo.GetAccountGradeSprite();
					}
					
					transform.FindChild("Base/MainField/NameText/Label_Grade").GetComponent<UILabel>().text = DataManager.Instance().m_MyUserInfo.GetAccountGradeName();
					
					transform.FindChild("Base/MainField/Levels/Label_AfterLevel").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + (AccountLV-1).ToString();
				    transform.FindChild("Base/MainField/Levels/Label_BeforeLevel").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25019) + " " + AccountLV.ToString();
				    
					// The second text line is shown only on multiples of 5, such as 10 or 15.
					if(AccountLV%5 == 0)
					{
						transform.Find("Base/MainField/TextBox/AccountText/Label_Text02").gameObject.SetActive(true);
					}
					else
					{
						transform.Find("Base/MainField/TextBox/AccountText/Label_Text02").gameObject.SetActive(false);
					}
					
					UILabel LabelText01 = transform.Find("Base/MainField/TextBox/AccountText/Label_Text01").GetComponent<UILabel>();
					LabelText01.text = LocalizationTable.GetLocalizationText(5380);
					Vector3 vecPosSprite = transform.Find("Base/MainField/TextBox/AccountText/Sprite").localPosition;
					vecPosSprite.x = transform.Find("Base/MainField/TextBox/AccountText/Label_Text01").localPosition.x;
					vecPosSprite.x -= LabelText01.localSize.x/4.0f + 15.0f;
					transform.Find("Base/MainField/TextBox/AccountText/Sprite").localPosition = vecPosSprite;
					
					ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability, false);
				}
			}
		}		
		
		StartCoroutine(Show());
	}
	
	IEnumerator Show()
	{		
		if(m_Type == 1)
		{
			Ani.Play("ResultEffect_CHLevelup");
			
			// The clip length is read from its AnimationState so the coroutine ends when the clip
			// does; nothing runs after the wait.
			float time = Ani["ResultEffect_CHLevelup"].length;
			
			yield return new WaitForSeconds(time);
		}
		else if(m_Type == 2)
		{
			if(m_IconChange == true)
			{
				Ani.Play("ResultEffect_ACLevelupChange");
			
				float time = Ani["ResultEffect_ACLevelupChange"].length;
				
				yield return new WaitForSeconds(time);
			}
			else
			{
				Ani.Play("ResultEffect_ACLevelup");
			
				float time = Ani["ResultEffect_ACLevelup"].length;
				
				yield return new WaitForSeconds(time);
			}
		}
	}
}
