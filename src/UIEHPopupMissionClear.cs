/*
 * Shows the reward from the last mission clear. Open takes the first item of the stored reward and
 * picks its icon and count text from the item type. If that item is a weapon, closing the popup
 * opens the invite-box popup for the same reward list.
 */
using UnityEngine;

public class UIEHPopupMissionClear : UIEventHandler {
	/// <summary>
	/// Set by Open when the first reward item is a weapon, and read by ClosePopup to decide whether
	/// to open the follow-up popup.
	/// </summary>
	bool	m_IsWeapon;
	//-------------------------------------------------------
	// PUBLIC METHODS.
	//-------------------------------------------------------

	////////////////////////////////////////////
	// default
	////////////////////////////////////////////
	protected override void Awake() {
		base.Awake ();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	////////////////////////////////////////////
	// 초기화
	////////////////////////////////////////////
	public override void Initialize() {
		base.Initialize ();
	}

	////////////////////////////////////////////
	// Open, Close
	////////////////////////////////////////////
	public override void Open(){
		m_IsWeapon = false;
		ItemDataParsor MailItemList = DataManager.Instance().m_MyGameResultManager.GetMissionClearReward();
		transform.Find("Base/Label_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25116);

		//! 메일 정보를 보관.[07/28/2015]
		ItemDataParsor.ItemData	MailItem = MailItemList.GetItemInfo (0);
		string tLabelInfo = string.Empty; 
		if(MailItem.Type == CommonDefine.ItemTypeDef.INGAME_ITEM)
		{
			// In-game items take their icon from the product table. If no product matches, the
			// sprite keeps whatever it showed before.
			ProductList.ProductInfo ProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(MailItem.Type , MailItem.Parameter01);
			if(ProductInfo!=null)
			{
				transform.FindChild("Base/Item/Item").GetComponent<UISprite>().spriteName = ProductInfo.IconName;
				transform.FindChild("Base/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			// Gold and water fill the count label and choose an icon sized by amount. Weapons and
			// weapon boxes use the mid weapon-box icon. Any other type falls back to NONE.
			int IconType = CommonDefine.ItemIconTypeDef.NONE;
			if(MailItem.Type == CommonDefine.ItemTypeDef.GOLD)
			{
				tLabelInfo = MailItem.Parameter01.ToString();				
				IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(MailItem.Parameter01);
			}
			else if(MailItem.Type == CommonDefine.ItemTypeDef.WATER)
			{
				tLabelInfo = MailItem.Parameter01.ToString();				
				IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(MailItem.Parameter01);
			}
			else if(MailItem.Type == CommonDefine.ItemTypeDef.WEAPON)
			{
				m_IsWeapon = true;
				IconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}
			else if (MailItem.Type == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				IconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}

			transform.FindChild("Base/Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(IconType);
			transform.FindChild("Base/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
		}

		// The count label stays empty for every type except gold and water.
		transform.Find("Base/Item/Label_Count").gameObject.GetComponent<UILabel>().text = tLabelInfo;
	}
	
	public override void Close() {
	}
	
	

	////////////////////////////////////////////
	// On_Close
	////////////////////////////////////////////
	public void On_Close(){
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		ClosePopup();
	}
	
	////////////////////////////////////////////
	// On_Yes
	////////////////////////////////////////////
	public void On_Yes(){
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick , false);			
		ClosePopup();
	}

	public void ClosePopup()
	{
		// The popup is closed before the weapon follow-up opens, so the two popups are never open
		// together.
		m_PopupManger.ClosePopup(gameObject, true, true);
		
		if(m_IsWeapon)
		{
			// The reward is fetched again from the game result manager rather than kept from Open.
			ItemDataParsor MailItemList = DataManager.Instance().m_MyGameResultManager.GetMissionClearReward();
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(MailItemList , 0);
		}
		else
		{
		}
	}
}
