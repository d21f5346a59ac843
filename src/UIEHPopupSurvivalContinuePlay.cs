/*
 * Picks the character a survival run continues with. Open hides every control, then DisplayWindow
 * picks a mode from the number of owned characters. With more than one, it lists the owned
 * characters other than the current one as buttons, and each character button switches the player
 * to that entry and uses its stored HP. With one or none, it draws a random non-current character
 * from the character table, and the Continue button applies that draw with the table's default HP.
 * Each button handler ends by setting the player's continue flags and closing the popup; declining
 * sets the continue flags to false but still marks the check as done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEHPopupSurvivalContinuePlay : UIEventHandler
{
	/// <summary>
	/// Owned characters other than the current one, rebuilt by DisplayWindow. The character button
	/// handlers read it by position, so button N uses entry N-1 and relies on DisplayWindow having
	/// filled it first.
	/// </summary>
	private List<MyCharacterList.CharacterInfo> m_CharacterList = new List<MyCharacterList.CharacterInfo>();
	public GameObject CharacterImage_1;
	public GameObject CharacterImage_2;
	public GameObject CharacterImage_3;
	public GameObject CharacterImage_4;
	public GameObject Btn_HasCharacter_Exit;
	public GameObject Btn_NoCharacter_Text;
	public GameObject Btn_NoCharacter_Continue;
	public GameObject Btn_NoCharacter_Exit;
	/// <summary>
	/// Set only in the random-character branch of DisplayWindow and read by
	/// BtnEvent_Click_NoCharacterContinue.
	/// </summary>
	private int m_NextCharacterSN;
	private int m_NextHP;
	public GameObject RemainTime;

	private void Awake()
	{
		base.Awake();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{
		// Everything starts hidden so that DisplayWindow only needs to turn on the controls of the
		// mode it picks.
		this.CharacterImage_1.SetActive(false);
		this.CharacterImage_2.SetActive(false);
		this.CharacterImage_3.SetActive(false);
		this.CharacterImage_4.SetActive(false);
		this.Btn_HasCharacter_Exit.SetActive(false);
		this.Btn_NoCharacter_Text.SetActive(false);
		this.Btn_NoCharacter_Continue.SetActive(false);
		this.Btn_NoCharacter_Exit.SetActive(false);
		this.RemainTime.SetActive(false);
		this.DisplayWindow();
	}

	public override void Close()
	{
	}

	private void OnClose()
	{
		// No click sound here; each public handler plays its own before reaching this.
		this.m_PopupManger.ClosePopup(base.gameObject, true, true);
	}

	public void DisplayWindow()
	{
		int characterCount = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterCount();
		bool showOwnedList = false;
		// If the player owns one character or none, there is nobody else to list, so the
		// random-draw mode is used instead.
		if (characterCount <= 1)
		{
			showOwnedList = false;
		}
		else
		{
			showOwnedList = true;
		}
		if (showOwnedList)
		{
			this.m_CharacterList.Clear();
			for (int index = 0; index < characterCount; ++index)
			{
				MyCharacterList.CharacterInfo characterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterInfo(index);
				// Skips empty entries and the character in use. The code treats the player's enum
				// value as the owned CharacterType plus one, so an owned type of 2 is skipped when
				// the player's value is 3.
				if (characterInfo != null && characterInfo.CharacterType + 1 != (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType)
				{
					this.m_CharacterList.Add(characterInfo);
				}
			}
			for (int index = 0; index < this.m_CharacterList.Count; ++index)
			{
				// Button paths use a 1-based suffix: entry 0 opens Button_Character01 and entry 2
				// opens Button_Character03. Only the buttons with a list entry are activated here.
				GameObject characterButton = base.transform.FindChild("Base/CharacterList/Grid/Button_Character0" + (index + 1).ToString()).gameObject;
				characterButton.SetActive(true);
				// The owned CharacterType is used as the table's SN. If the table has no row for
				// it, the button is still shown but its sprite and labels keep whatever they had.
				CharacterTable.CharacterInfo characterInfoByCharacterSn = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(this.m_CharacterList[index].CharacterType);
				if (characterInfoByCharacterSn != null)
				{
					characterButton.transform.FindChild("Character").GetComponent<UISprite>().spriteName = characterInfoByCharacterSn.spriteName;
					characterButton.transform.FindChild("Character").GetComponent<UISprite>().SetDimensions(64, 64);
					characterButton.transform.FindChild("Font_Level").GetComponent<UILabel>().text = "LV " + this.m_CharacterList[index].Lv2.MyVar;
					characterButton.transform.FindChild("Font_Name").GetComponent<UILabel>().text = characterInfoByCharacterSn.CharaterName;
				}
			}
			this.Btn_HasCharacter_Exit.SetActive(true);
			this.Btn_NoCharacter_Text.SetActive(false);
			this.Btn_NoCharacter_Continue.SetActive(false);
			this.Btn_NoCharacter_Exit.SetActive(false);
		}
		else
		{
			// With no character table there is nothing to draw from, so this is handled as a
			// decline, like the exit button but without its click sound.
			if (ObjectManagerScript.CharacterTableScript == null)
			{
				this.Event_Click_Exit();
				return;
			}
			int totalCount = ObjectManagerScript.CharacterTableScript.GetTotalCount();
			List<CharacterTable.CharacterInfo> characterInfoList = new List<CharacterTable.CharacterInfo>();
			for (int index = 0; index < totalCount; ++index)
			{
				CharacterTable.CharacterInfo tableCharacter = ObjectManagerScript.CharacterTableScript.GetCharacterInfo(index);
				// Uses the same plus-one offset as the owned list, this time comparing the table
				// SN with the player's current value.
				if (tableCharacter != null && tableCharacter.CharaterSN + 1 != (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType)
				{
					characterInfoList.Add(tableCharacter);
				}
			}
			// The integer overload of Random.Range excludes the upper bound, so four candidates
			// give an index from 0 to 3.
			int randomPick = UnityEngine.Random.Range(0, characterInfoList.Count);
			this.m_NextCharacterSN = characterInfoList[randomPick].CharaterSN;
			// The character is not owned, so the HP comes from the table's default instead of a
			// saved value.
			this.m_NextHP = characterInfoList[randomPick].GetDefaultHP();
			this.CharacterImage_1.SetActive(false);
			this.CharacterImage_2.SetActive(false);
			this.CharacterImage_3.SetActive(false);
			this.CharacterImage_4.SetActive(false);
			this.Btn_HasCharacter_Exit.SetActive(false);
			this.Btn_NoCharacter_Text.SetActive(true);
			this.Btn_NoCharacter_Continue.SetActive(true);
			this.Btn_NoCharacter_Exit.SetActive(true);
		}
	}

	/// <summary>
	/// Continues with list entry 0. It switches the player's type, looks up that character's saved
	/// HP, sets the continue flags and closes the popup.
	/// </summary>
	public void BtnEvent_Click_Character1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Maps CharacterType values 0 to 4 to player types. Any other value leaves the player's
		// type as it was.
		if (this.m_CharacterList[0].CharacterType == 0)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Raymond;
		}
		else if (this.m_CharacterList[0].CharacterType == 1)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Kali;
		}
		else if (this.m_CharacterList[0].CharacterType == 2)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.PsychoJohnny;
		}
		else if (this.m_CharacterList[0].CharacterType == 3)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Dohee;
		}
		else if (this.m_CharacterList[0].CharacterType == 4)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Shadow;
		}
		int characterCount = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterCount();
		// Finds the owned entry whose type equals the new enum value minus one, which is the entry
		// just chosen, and passes its saved HP on. If no entry matches, SetNextCharacterHP is not
		// called.
		for (int index = 0; index < characterCount; ++index)
		{
			MyCharacterList.CharacterInfo characterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterInfo(index);
			if (characterInfo.CharacterType == (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType - 1)
			{
				ObjectManagerScript.PlayerScript.SetNextCharacterHP(characterInfo.HP2.MyVar);
				break;
			}
		}
		// All three flags are set to true, which marks continue as accepted, used and checked.
		ObjectManagerScript.PlayerScript.SetContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}

	/// <summary>
	/// Same steps as BtnEvent_Click_Character1, but for list entry 1.
	/// </summary>
	public void BtnEvent_Click_Character2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (this.m_CharacterList[1].CharacterType == 0)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Raymond;
		}
		else if (this.m_CharacterList[1].CharacterType == 1)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Kali;
		}
		else if (this.m_CharacterList[1].CharacterType == 2)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.PsychoJohnny;
		}
		else if (this.m_CharacterList[1].CharacterType == 3)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Dohee;
		}
		else if (this.m_CharacterList[1].CharacterType == 4)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Shadow;
		}
		int characterCount = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterCount();
		for (int index = 0; index < characterCount; ++index)
		{
			MyCharacterList.CharacterInfo characterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterInfo(index);
			if (characterInfo.CharacterType == (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType - 1)
			{
				ObjectManagerScript.PlayerScript.SetNextCharacterHP(characterInfo.HP2.MyVar);
				break;
			}
		}
		ObjectManagerScript.PlayerScript.SetContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}

	/// <summary>
	/// Same steps as BtnEvent_Click_Character1, but for list entry 2.
	/// </summary>
	public void BtnEvent_Click_Character3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (this.m_CharacterList[2].CharacterType == 0)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Raymond;
		}
		else if (this.m_CharacterList[2].CharacterType == 1)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Kali;
		}
		else if (this.m_CharacterList[2].CharacterType == 2)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.PsychoJohnny;
		}
		else if (this.m_CharacterList[2].CharacterType == 3)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Dohee;
		}
		else if (this.m_CharacterList[2].CharacterType == 4)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Shadow;
		}
		int characterCount = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterCount();
		for (int index = 0; index < characterCount; ++index)
		{
			MyCharacterList.CharacterInfo characterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterInfo(index);
			if (characterInfo.CharacterType == (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType - 1)
			{
				ObjectManagerScript.PlayerScript.SetNextCharacterHP(characterInfo.HP2.MyVar);
				break;
			}
		}
		ObjectManagerScript.PlayerScript.SetContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}

	/// <summary>
	/// Same steps as BtnEvent_Click_Character1, but for list entry 3.
	/// </summary>
	public void BtnEvent_Click_Character4()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		if (this.m_CharacterList[3].CharacterType == 0)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Raymond;
		}
		else if (this.m_CharacterList[3].CharacterType == 1)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Kali;
		}
		else if (this.m_CharacterList[3].CharacterType == 2)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.PsychoJohnny;
		}
		else if (this.m_CharacterList[3].CharacterType == 3)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Dohee;
		}
		else if (this.m_CharacterList[3].CharacterType == 4)
		{
			ObjectManagerScript.PlayerScript.m_PlayerCharacterType = AnimName.EPCCharacterType.Shadow;
		}
		int characterCount = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterCount();
		for (int index = 0; index < characterCount; ++index)
		{
			MyCharacterList.CharacterInfo characterInfo = GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyCharacterList.GetCharacterInfo(index);
			if (characterInfo.CharacterType == (int)ObjectManagerScript.PlayerScript.m_PlayerCharacterType - 1)
			{
				ObjectManagerScript.PlayerScript.SetNextCharacterHP(characterInfo.HP2.MyVar);
				break;
			}
		}
		ObjectManagerScript.PlayerScript.SetContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}

	public void BtnEvent_Click_NoCharacterContinue()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Reverses the table offset: an SN of 0 becomes enum value 1.
		ObjectManagerScript.PlayerScript.m_PlayerCharacterType = (AnimName.EPCCharacterType)(this.m_NextCharacterSN + 1);
		ObjectManagerScript.PlayerScript.SetNextCharacterHP(this.m_NextHP);
		ObjectManagerScript.PlayerScript.SetContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(true);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}

	public void BtnEvent_Click_Exit()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.Event_Click_Exit();
	}

	/// <summary>
	/// Declines the continue: the continue and already-played flags are set to false, but the check
	/// flag is still set to true so the choice counts as made. DisplayWindow also calls this when
	/// the character table is missing.
	/// </summary>
	public void Event_Click_Exit()
	{
		ObjectManagerScript.PlayerScript.SetContinuePlay(false);
		ObjectManagerScript.PlayerScript.SetAlreadyPlayContinuePlay(false);
		ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
		this.OnClose();
	}
}
