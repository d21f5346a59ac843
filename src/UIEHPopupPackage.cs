/*
 * Shows one of three package panels and starts a purchase for it. SetType must be called before
 * Open, which reads m_Type to pick the panel. Type 1 also sets product 14003 and writes weapon
 * names into the starter slots, type 3 sets 14007, and type 2 keeps whatever product code was
 * already stored. On_Buy and On_Buy1 to On_Buy3 set or reuse m_ProductCode and open a confirmation
 * popup whose callback is BuyNewPackage. BuyNewPackage closes this popup and sends either a
 * package check or a direct buy request for that code.
 */
using UnityEngine;

public class UIEHPopupPackage : UIEventHandler
{
	/// <summary>
	/// Panels assigned in the Inspector. Open activates exactly one of them for types 1 to 3 and
	/// leaves all three as they were for any other type.
	/// </summary>
	public GameObject Package_Starter;
	public GameObject Package_SpiritHunter;
	public GameObject Package_Water;
	
	private int m_ProductCode;
	
	/// <summary>
	/// Panel selector set by SetType; it starts at 0, which matches no branch in Open.
	/// </summary>
	private int m_Type;
	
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
		if(m_Type == 1)
		{
			Package_Starter.SetActive(true);
			Package_SpiritHunter.SetActive(false);
			Package_Water.SetActive(false);
			m_ProductCode = 14003;
			
			
			
			// Each slot label is written only when the weapon list has an entry, so a missing
			// weapon leaves the slot's existing text.
			WeaponList.WeaponInfo Info01 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( EWeaponName.E_Gun_Czech61 );
			if( Info01 != null )
				Package_Starter.transform.Find( "contens/Items/Right/itemSlot01/GUnsLabels" ).GetComponent<UILabel>().text = Info01.Name;
			
			WeaponList.WeaponInfo Info02 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( EWeaponName.E_Gun_S55 );
			if( Info02 != null )
				Package_Starter.transform.Find( "contens/Items/Right/itemSlot02/GUnsLabels" ).GetComponent<UILabel>().text = Info02.Name;
			
			WeaponList.WeaponInfo Info03 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( EWeaponName.E_Gun_BB_Musket );
			if( Info03 != null )
				Package_Starter.transform.Find( "contens/Items/Right/itemSlot03/GUnsLabels" ).GetComponent<UILabel>().text = Info03.Name;
			
			WeaponList.WeaponInfo Info04 = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( EWeaponName.E_Gun_VSP_2 );
			if( Info04 != null )
				Package_Starter.transform.Find( "contens/Items/Right/itemSlot04/GUnsLabels" ).GetComponent<UILabel>().text = Info04.Name;
		}
		else if(m_Type == 2)
		{
			Package_Starter.SetActive(false);
			Package_SpiritHunter.SetActive(true);
			Package_Water.SetActive(false);
		}
		else if(m_Type == 3)
		{
			Package_Starter.SetActive(false);
			Package_SpiritHunter.SetActive(false);
			Package_Water.SetActive(true);
			m_ProductCode = 14007;
		}
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup();
	}

	/// <summary>
	/// Tells the popup manager first and deactivates afterwards. m_ProductCode stays on the
	/// component, so BuyNewPackage can still read it after calling this.
	/// </summary>
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive( false );
	}
	
	public void On_Buy()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Buys whatever code was last stored, for example 14003 after opening the starter panel or
		// 14007 after opening the water panel. On the type 2 panel the code comes from an earlier
		// Open or Buy call, or is 0 on a fresh component.
		string itemName = LocalizationTable.GetLocalizationText(25016, m_ProductCode);
		ProductTable.ProductInfo productInfo = ObjectManagerScript.ProductTableScript.GetProductInfo( m_ProductCode );

			
		// BuyNewPackage is passed as the yes delegate, so nothing is requested until the player
		// confirms.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002,0),		// title
		                                                                           LocalizationTable.GetLocalizationText(25153, 0, new string[] { itemName }),			// text
		                                                                           new UIEHPopupBasic02.delegateResult(BuyNewPackage),																		// yes fuction
		                                                                           null,																									// no function
		                                                                           "취소",																									// yes button text
		                                                                           "확인",																									// no button text
		                                                                           false);
		
	}
	
	public void On_Buy1()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		// Each of On_Buy1 to On_Buy3 overwrites m_ProductCode with its own fixed code, 14004 to
		// 14006, before asking for confirmation. A later On_Buy before the next Open therefore
		// reuses that code.
		m_ProductCode = 14004;
		
		string itemName = LocalizationTable.GetLocalizationText(25016, m_ProductCode);
		ProductTable.ProductInfo productInfo = ObjectManagerScript.ProductTableScript.GetProductInfo( m_ProductCode );
		
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002,0),		// title
		                                                                           LocalizationTable.GetLocalizationText(25153, 0, new string[] { itemName }),			// text
		                                                                           new UIEHPopupBasic02.delegateResult(BuyNewPackage),																		// yes fuction
		                                                                           null,																									// no function
		                                                                           "취소",																									// yes button text
		                                                                           "확인",																									// no button text
		                                                                           false);
	}
	
	public void On_Buy2()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_ProductCode = 14005;
		
		string itemName = LocalizationTable.GetLocalizationText(25016, m_ProductCode);
		ProductTable.ProductInfo productInfo = ObjectManagerScript.ProductTableScript.GetProductInfo( m_ProductCode );
		
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002,0),		// title
		                                                                           LocalizationTable.GetLocalizationText(25153, 0, new string[] { itemName }),			// text
		                                                                           new UIEHPopupBasic02.delegateResult(BuyNewPackage),																		// yes fuction
		                                                                           null,																									// no function
		                                                                           "취소",																									// yes button text
		                                                                           "확인",																									// no button text
		                                                                           false);
	}
	
	public void On_Buy3()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_ProductCode = 14006;
		
		string itemName = LocalizationTable.GetLocalizationText(25016, m_ProductCode);
		ProductTable.ProductInfo productInfo = ObjectManagerScript.ProductTableScript.GetProductInfo( m_ProductCode );
		
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002,0),		// title
		                                                                           LocalizationTable.GetLocalizationText(25153, 0, new string[] { itemName }),			// text
		                                                                           new UIEHPopupBasic02.delegateResult(BuyNewPackage),																		// yes fuction
		                                                                           null,																									// no function
		                                                                           "취소",																									// yes button text
		                                                                           "확인",																									// no button text
		                                                                           false);
	}
	
	private void BuyNewPackage()
	{						
		ClosePopup();

		
		// On handheld devices the wait overlay opens and then a check request is sent for the
		// stored code. On other devices the buy request goes out at once through
		// RequestBuyNewPackage.
		if( UnityEngine.SystemInfo.deviceType == UnityEngine.DeviceType.Handheld )
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( 2, true, null );
			CSDataProcessor.Instance().RequestCheckNewPackageItem( m_ProductCode );
		}
		else
		{
			RequestBuyNewPackage(m_ProductCode);
		}
	}
	
	/// <summary>
	/// Public, so a buy can also be started with an explicit code. It sends the request before
	/// showing the wait overlay, the reverse of the order on the handheld path above.
	/// </summary>
	public void RequestBuyNewPackage(int ProductCode)
	{
		CSDataProcessor.Instance().RequestBuyNewPackage(ProductCode);

		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( 2, true, null );
	}
}
