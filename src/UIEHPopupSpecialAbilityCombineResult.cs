/*
 * Shows a result popup for one ability. Open looks up the ability in the gun ability table to set
 * the icon sprite and localized name, then lights up to three stars. Both close handlers play a
 * click sound, close through the popup manager and deactivate the object. Incoming packets start a
 * coroutine that ends at once.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupSpecialAbilityCombineResult : UIEventHandler  
{
	public GameObject m_NewObjectSlot;

	//----------------
	protected override void Awake()
	{
		base.Awake();
	}
	
	// ----------------
	void Start () 
	{
	
	}
	
	// ----------------
	void Update () 
	{
	}
	
	//----------------
	public override void Initialize()
	{
		base.Initialize();
	}
	
	//----------------
	public void Open(EWeaponAbility Type, int StarCount, int Count)
	{
		GunAbilityTable.AbilityDesc TempAbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)(Type));
		m_NewObjectSlot.transform.FindChild( "Icon_Abil" ).GetComponent<UISprite>().spriteName = TempAbilityDesc.spriteName;

		
		// Localization entry 11001 is filled with the ability value from the table.
		m_NewObjectSlot.transform.FindChild( "Label_Name" ).GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 11001, TempAbilityDesc.Ability );

		// Only three stars are handled, so StarCount 2 shows star01 and star02, values above 3
		// show all three, and 0 or less shows none.
		for (int i = 0; i < 3; ++i)
		{
			if (i < StarCount)
			{
				m_NewObjectSlot.transform.FindChild("Stars/star0" + (i+1)).gameObject.SetActive(true);
			}
			else
			{
				m_NewObjectSlot.transform.FindChild( "Stars/star0" + (i+1) ).gameObject.SetActive(false);
			}
		}
	}
	
	//----------------
	public override void Close()
	{
	}
	
	//----------------
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	
	//----------------
	public void SetIcon(int Type)
	{
	
	}
	
	//----------------
	public  void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
        // Both close handlers pass a third argument of false to ClosePopup, unlike the combine
        // popup.
        m_PopupManger.ClosePopup(this.gameObject, true, false);
		gameObject.SetActive(false);
	}
	//----------------
	public  void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
        m_PopupManger.ClosePopup(this.gameObject, true, false);
		gameObject.SetActive(false);
	}
	
	//----------------
	public  void On_Present()
	{
	
	}
	
	//----------------
	public  void On_Heart()
	{
	
	}

    public override void Process_Packet(RecvPacket packet)
    {
        // The packet is handed to a coroutine that currently ends without reading it.
        StartCoroutine(Process_Packet2(packet));
	}
	
	private IEnumerator Process_Packet2(RecvPacket packet)
	{
       
		yield break;
	}
}
