/*
 * Shows the items that came out of an opened box, one or two at a time, from an ItemDataParsor.
 * The caller sets the list with SetItemList and the title variant with SetType before Open. Open
 * picks the title text from m_Type and calls SetItemInfo. SetItemInfo turns on the single or
 * double layout by item count, fills each slot's sprite and count label by item type, then starts
 * Show. Show plays a flash animation before revealing the content. Both buttons close the popup,
 * refresh an active friend box popup, and open the invite box popup with the same list when
 * m_IsWeapon is set.
 */
using static CommonDefine;
using UnityEngine;
using System.Collections;


public class UIEHPopupOpenBox2 : UIEventHandler
{
	/// <summary>
	/// Reference handed in by the caller; SetItemInfo reads it and the buttons pass it on to the
	/// invite box popup.
	/// </summary>
	private ItemDataParsor	m_ItemList;
	private bool			m_IsWeapon;
	/// <summary>
	/// Title variant checked in Open (0, 1, 2 or 4, 3); value 4 also moves a single transcend
	/// material into the Item_Lim layout.
	/// </summary>
	private int				m_Type;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// 초기화
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public void SetItemList(ItemDataParsor ItemList)
	{
		m_ItemList = ItemList;
	}

	public void SetType( int Type )
	{
		m_Type = Type;
	}

	// 열릴 때
	public override void Open()
	{

		// Reset on every open so a previous showing can't trigger the invite box popup.
		m_IsWeapon = false;

		// Label_Content2 starts hidden and only type 3 turns it back on.
		transform.FindChild("Base/Label_Content2").gameObject.SetActive(false);
		// Shown by default, because type 4 may hide it for a single transcend material.
		transform.FindChild("Base/Label_Content").gameObject.SetActive(true);
		
		// Any m_Type outside 0 to 4 leaves the title label with whatever text it already had.
		if(m_Type == 0)
		{
			transform.FindChild("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25118);
		}
		else if(m_Type == 1)
		{
			transform.FindChild("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25119);
		}
		else if(m_Type == 2 || m_Type == 4)
		{
			transform.FindChild("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1003);
		}
		else if(m_Type == 3)
		{
			transform.FindChild("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25120);
			transform.FindChild("Base/Label_Content2").gameObject.SetActive(true);
		}

		// The title is set first because SetItemInfo may hide Label_Content again for type 4.
		SetItemInfo();
	}
	
	// 닫힐 때
	public override void Close()
	{
	}
	
	private void SetItemInfo()
	{
		// Only counts of 1 and 2 get a layout; any other count leaves the layout objects as they
		// were, but Show still runs.
		int TotalCount = m_ItemList.GetTotalCount();
		
		if(TotalCount == 1)
		{
			transform.FindChild("Base/Item_Single").gameObject.SetActive(true);
			transform.FindChild("Base/Item_Double").gameObject.SetActive(false);
			transform.FindChild("Base/Item_Lim").gameObject.SetActive(false);
			transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(false);
			
			ItemDataParsor.ItemData ItemData = m_ItemList.GetItemInfo(0);
			
			// Stays empty for types whose amount isn't shown, such as boxes, so the count label is
			// blanked.
			string CountString = string.Empty;
			
			int IconType = ItemIconTypeDef.NONE;
			
			// In-game items take their sprite from the product list. If that lookup returns null,
			// the sprite is left as it was and the count label is cleared.
			if (ItemData.Type == ItemTypeDef.INGAME_ITEM)
			{
				ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(ItemData.Type, ItemData.Parameter01);
				if (Info != null)
				{
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName = Info.IconName;
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			else
			{
				// SetSpriteName records whether a branch already chose a sprite; when it stays
				// false, the IconType lookup after the chain supplies one.
				bool SetSpriteName = false;
				string SetItemName = string.Empty;
				
				// 재화
				if (ItemData.Type == ItemTypeDef.GOLD)
				{
					CountString = ItemData.Parameter01.ToString();
					// The gold icon variant is chosen from the amount, so larger amounts can get a
					// different icon.
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(ItemData.Parameter01); 
				}
				else if (ItemData.Type == ItemTypeDef.WATER)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(ItemData.Parameter01);
				}
				// 하트
				else if ( ItemData.Type == ItemTypeDef.RANDOM_BOX_HEART || ItemData.Type == ItemTypeDef.HEART )
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ItemIconTypeDef.HEART_MID01;
				}
				// 일반 박스
				else if ( ItemData.Type == ItemTypeDef.WEAPON )
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 일반 박스
				else if (ItemData.Type == ItemTypeDef.WEAPON_BOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 우정 포인트
				else if (ItemData.Type == ItemTypeDef.FRIEND_POINT)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
					
				}
				else if ( ItemData.Type == ItemTypeDef.RANDOM_BOX_EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT_BOX )
				{
					IconType = ItemIconTypeDef.EQUIPBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_HEART)
				{
					IconType = ItemIconTypeDef.HEART_MID01;
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
				{
					// Parameter01 is one-based here: a value of 3 selects material enum value 2.
					string IconName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).spriteName;
					SetItemName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).Name;
					SetSpriteName = true;

					// Type 4 moves the material into Item_Lim, hides Item_Single and the content
					// label, and shows a name and count there instead.
					if ( m_Type == 4 )
					{
						transform.FindChild("Base/Item_Single").gameObject.SetActive(false);
						transform.FindChild("Base/Item_Double").gameObject.SetActive(false);
						transform.FindChild("Base/Item_Lim").gameObject.SetActive(true);
						
						transform.FindChild("Base/Label_Content").gameObject.SetActive(false);

						transform.FindChild("Base/Item_Lim/Item/Item").GetComponent<UISprite>().spriteName  = IconName;
						// Material sprites are forced to 76 by 76 instead of being sized by
						// MakePixelPerfect.
						transform.FindChild("Base/Item_Lim/Item/Item").GetComponent<UISprite>().width = 76;
						transform.FindChild("Base/Item_Lim/Item/Item").GetComponent<UISprite>().height = 76;
						
						string Name = LocalizationTable.GetLocalizationText(19001, ItemData.Parameter01 + 1);
						transform.FindChild("Base/Item_Lim/Label_Name").GetComponent<UILabel>().text		  = Name;
						
						// The count appears only when above 1. A count of 1 leaves the label
						// empty; a count of 5 shows "5".
						if ( ItemData.Parameter02 > 1 )
						{
							transform.Find("Base/Item_Lim/Item/Label_Count").GetComponent<UILabel>().text = ItemData.Parameter02.ToString();
						}
						else
						{
							transform.Find("Base/Item_Lim/Item/Label_Count").GetComponent<UILabel>().text = string.Empty;
						}
					}
					else
					{
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName  = IconName;
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().width = 76;
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().height = 76;
					}
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_ABILITY_KIT)
				{
					// If no ability entry is found, SetSpriteName stays false and the sprite comes
					// from the IconType fallback, which is still NONE.
					GunAbilityTable.AbilityDesc KitInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(ItemData.Parameter01);
					if (KitInfo != null)
					{
						SetItemName = KitInfo.Name;
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName  = KitInfo.spriteName;
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().width = 76;
						transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().height = 76;
						SetSpriteName = true;
					}
				}
				else if (ItemData.Type == ItemTypeDef.AWAKEN_POSION )
				{
					// Awaken types use Parameter01 directly as the enum value, without the minus
					// one used for materials, and show Parameter02 as the count.
					WeaponTranscendTable.AwakenMaterialInfo MaterialInfo = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((EWeaponAwakenType)(ItemData.Parameter01));
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName = MaterialInfo.spriteName2;
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
					CountString = ItemData.Parameter02.ToString();
					
					SetSpriteName = true;
				}
				else if (ItemData.Type == ItemTypeDef.AWAKEN_POSION_BOX)
				{
					WeaponTranscendTable.AwakenMaterialInfo MaterialInfo = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((EWeaponAwakenType)(ItemData.Parameter01));
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName = MaterialInfo.spriteName2;
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
					CountString = ItemData.Parameter02.ToString();
					SetSpriteName = true;
				}

				// Also covers any type matched by no branch, which looks up the NONE icon type.
				if ( SetSpriteName == false )
				{
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(IconType);
					transform.FindChild("Base/Item_Single/Item/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			
			// In the type 4 material case this writes to the hidden Item_Single label, while the
			// visible count was set on Item_Lim.
			transform.Find("Base/Item_Single/Item/Label_Count").gameObject.GetComponent<UILabel>().text = CountString;
		}
		else if(TotalCount == 2)
		{
			
			
			// Item_Lim and Label_Content_Mail are hidden in the two-item case, as in the single case.
			transform.FindChild("Base/Item_Single").gameObject.SetActive(false);
			transform.FindChild("Base/Item_Double").gameObject.SetActive(true);
			transform.FindChild("Base/Item_Lim").gameObject.SetActive(false);
			transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(false);
			
			// Both slots repeat the single-item type chain, but without the HEART, awaken and
			// Item_Lim branches. Those types fall through to the IconType fallback with NONE.
			ItemDataParsor.ItemData ItemData = m_ItemList.GetItemInfo(0);
			
			string CountString = string.Empty;
			int IconType = ItemIconTypeDef.NONE;
			
			if (ItemData.Type == ItemTypeDef.INGAME_ITEM)
			{
				ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(ItemData.Type, ItemData.Parameter01);
				if (Info != null)
				{
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().spriteName = Info.IconName;
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			else
			{
				bool SetSpriteName = false;
				string SetItemName = string.Empty;

				// 재화
				if (ItemData.Type == ItemTypeDef.GOLD)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(ItemData.Parameter01); 
				}
				else if (ItemData.Type == ItemTypeDef.WATER)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(ItemData.Parameter01);
				}
				// 일반 박스
				else if ( ItemData.Type == ItemTypeDef.WEAPON )
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 일반 박스
				else if (ItemData.Type == ItemTypeDef.WEAPON_BOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 우정 포인트
				else if (ItemData.Type == ItemTypeDef.FRIEND_POINT)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
					
				}
				else if ( ItemData.Type == ItemTypeDef.RANDOM_BOX_EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT_BOX )
				{
					IconType = ItemIconTypeDef.EQUIPBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_HEART)
				{
					IconType = ItemIconTypeDef.HEART_MID01;
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
				{
					string IconName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).spriteName;
					SetItemName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).Name;
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().spriteName  = IconName;
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().width = 76;
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().height = 76;
					SetSpriteName = true;
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_ABILITY_KIT)
				{
					GunAbilityTable.AbilityDesc KitInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(ItemData.Parameter01);
					if (KitInfo != null)
					{
						SetItemName = KitInfo.Name;
						transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().spriteName  = KitInfo.spriteName;
						transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().width = 76;
						transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().height = 76;
						SetSpriteName = true;
					}
				}

				if ( SetSpriteName == false )
				{
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(IconType);
					transform.FindChild("Base/Item_Double/Item01/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}

			transform.Find("Base/Item_Double/Item01/Label_Count").gameObject.GetComponent<UILabel>().text = CountString;
			
			// Resetting here keeps the first slot's count from showing on the second slot when the
			// second item's type sets no count.
			CountString = string.Empty;
			ItemData = m_ItemList.GetItemInfo(1);
			
			if (ItemData.Type == ItemTypeDef.INGAME_ITEM)
			{
				ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(ItemData.Type, ItemData.Parameter01);
				if (Info != null)
				{
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().spriteName = Info.IconName;
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			else
			{
				bool SetSpriteName = false;
				string SetItemName = string.Empty;
				// IconType is reset for the same reason, so the second slot can't reuse the first
				// slot's icon.
				IconType = ItemIconTypeDef.NONE;

				// 재화
				if (ItemData.Type == ItemTypeDef.GOLD)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(ItemData.Parameter01); 
				}
				else if (ItemData.Type == ItemTypeDef.WATER)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(ItemData.Parameter01);
				}
				// 일반 박스
				else if ( ItemData.Type == ItemTypeDef.WEAPON )
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 일반 박스
				else if (ItemData.Type == ItemTypeDef.WEAPON_BOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				// 우정 포인트
				else if (ItemData.Type == ItemTypeDef.FRIEND_POINT)
				{
					CountString = ItemData.Parameter01.ToString();
					IconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
					
				}
				else if ( ItemData.Type == ItemTypeDef.RANDOM_BOX_EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT || ItemData.Type == ItemTypeDef.EQUIPMENT_BOX )
				{
					IconType = ItemIconTypeDef.EQUIPBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
				{
					IconType = ItemIconTypeDef.WEAPONBOX_MID_BEST;
				}
				else if (ItemData.Type == ItemTypeDef.RANDOM_BOX_HEART)
				{
					IconType = ItemIconTypeDef.HEART_MID01;
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
				{
					string IconName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).spriteName;
					SetItemName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((EWeaponMaterialType)(ItemData.Parameter01 - 1)).Name;
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().spriteName  = IconName;
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().width = 76;
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().height = 76;
					SetSpriteName = true;
				}
				else if (ItemData.Type == ItemTypeDef.WEAPON_ABILITY_KIT)
				{
					GunAbilityTable.AbilityDesc KitInfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(ItemData.Parameter01);
					if (KitInfo != null)
					{
						SetItemName = KitInfo.Name;
						transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().spriteName  = KitInfo.spriteName;
						transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().width = 76;
						transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().height = 76;
						SetSpriteName = true;
					}
				}

				if ( SetSpriteName == false )
				{
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(IconType);
					transform.FindChild("Base/Item_Double/Item02/Item").GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			
			transform.Find("Base/Item_Double/Item02/Label_Count").gameObject.GetComponent<UILabel>().text = CountString;
		}
		
		// Started after the slots are filled so the content is ready when Base is shown again.
		StartCoroutine(Show());
	}
	
	#region [ 버튼 이벤트 ]
	
	// 닫기 버튼
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		
		m_PopupManger.ClosePopup(gameObject);
		
		// Only a friend box popup that exists and is active gets refreshed.
		if ( m_PopupManger.Pop_FriendBox != null && m_PopupManger.Pop_FriendBox.activeSelf == true )
		{
			m_PopupManger.Pop_FriendBox.GetComponent<UIEHPopupFriendBox>().Refresh();
		}

		// The invite box popup receives the same item list that was shown here.
		if(m_IsWeapon)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(m_ItemList, 0);
		}
	}
	
	// 예 버튼
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

		m_PopupManger.ClosePopup(gameObject);
		
		if ( m_PopupManger.Pop_FriendBox != null && m_PopupManger.Pop_FriendBox.activeSelf == true )
		{
			m_PopupManger.Pop_FriendBox.GetComponent<UIEHPopupFriendBox>().Refresh();
		}

		if(m_IsWeapon)
		{
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopInviteBoxOpen(m_ItemList, 0);
		}
	}
	
	#endregion
	
	#region [ 패킷 처리 ]
	
	/// <summary>
	/// This popup handles no packets; it only displays data given to it.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
	}
	
	#endregion
	
	#region [ Coroutine ]
	
	
	
	IEnumerator Show()
	{
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunability);
		// The white overlay is shown and the content hidden while the animation plays.
		transform.Find("BGWhiteFULL").gameObject.SetActive(true);
		transform.Find("Base").gameObject.SetActive(false);
		
		
		gameObject.animation.Play("CharacterLvUp");
		// Waiting for the clip's own length makes the content reappear exactly as the
		// CharacterLvUp clip ends.
		float time = gameObject.animation["CharacterLvUp"].length;
		yield return new WaitForSeconds(time);
		
		transform.Find("BGWhiteFULL").gameObject.SetActive(false);
		transform.Find("Base").gameObject.SetActive(true);
	}
	
	
	
	#endregion
}
