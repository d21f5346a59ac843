/*
 * Fills a host mission event reward popup from the player's game info, showing either one reward
 * slot or two. Open calls SetItemInfo, which sets the localized title, picks the single or double
 * layout from the reward item count, and calls SetRewardInfo once per shown slot. SetRewardInfo
 * reads that slot's reward (type, index, count, name), chooses an icon by reward type, and fills
 * the name and count labels. Several box-type rewards also turn on the shared mail notice label.
 * Both buttons play a click sound and close the popup through the popup manager.
 */
using UnityEngine;

public class UIEHPopupMissionHostReward : UIEventHandler
{
	public UIEHPopupMissionHostReward()
	{
	}

	protected override void Awake()
	{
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
		base.Initialize();

	}

	public override void Open()
	{
		this.SetItemInfo();
	}

	public override void Close()
	{
	}

	/// <summary>
	/// Any reward count other than exactly 1, including 0, takes the two-slot layout and fills both
	/// slots with rewards 0 and 1.
	/// </summary>
	private void SetItemInfo()
	{
		this.transform.FindChild("Base/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1002, 0);

		// The mail notice is hidden before any slot is filled because SetRewardInfo can only turn
		// it on. Without this reset, a notice from an earlier opening would stay visible even when
		// no shown reward needs it.
		this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(false);

		if(DataManager.Instance().m_MyGameInfo.GetRewardItemCount() == 1)
		{
			this.transform.FindChild("Base/Item_Single").gameObject.SetActive(true);
			this.transform.FindChild("Base/Item_Double").gameObject.SetActive(false);
			this.SetRewardInfo(this.transform.FindChild("Base/Item_Single").gameObject, 0);
		}
		else
		{
			this.transform.FindChild("Base/Item_Single").gameObject.SetActive(false);
			this.transform.FindChild("Base/Item_Double").gameObject.SetActive(true);

			this.SetRewardInfo(this.transform.FindChild("Base/Item_Double/Item01").gameObject, 0);
			this.SetRewardInfo(this.transform.FindChild("Base/Item_Double/Item02").gameObject, 1);
		}
	}

	/// <summary>
	/// Index 0 reads the first host reward and 1 the second. Any other index leaves type, index and
	/// count at 0 and the name empty before the type checks below.
	/// </summary>
	private void SetRewardInfo(GameObject obj, int index)
	{
		string strGoldCount = string.Empty;

		int itemType = 0;
		int itemIndex = 0;
		int itemCount = 0;
		string tempName = string.Empty;
		bool spriteFix = false;
		if(index == 0)
		{
			DataManager.Instance().m_MyGameInfo.GetMissionHostEventReward(out itemType, out itemIndex, out itemCount, out tempName);
		}
		else if(index == 1)
		{
			DataManager.Instance().m_MyGameInfo.GetMissionHostEventReward2(out itemType, out itemIndex, out itemCount, out tempName);
		}

		// In-game shop items take their icon from the product list. If no product matches the type
		// and index, the slot's sprite keeps whatever it showed before.
		if(itemType == CommonDefine.ItemTypeDef.INGAME_ITEM)
		{
			//	인게임 상점 아이템
			ProductList.ProductInfo ProductData = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(itemType, itemIndex);

			if(ProductData != null)
			{
				obj.transform.FindChild("Item").GetComponent<UISprite>().spriteName = ProductData.IconName;
				obj.transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			// Every other type first picks an icon type, and the block after the chain turns it
			// into a sprite name. If no branch matches, the lookup is done with NONE.
			int ItemIconType = CommonDefine.ItemIconTypeDef.NONE;
			if(itemType == CommonDefine.ItemTypeDef.GOLD)
			{
				ItemIconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(itemCount);
			}
			else if(itemType == CommonDefine.ItemTypeDef.WATER)
			{
				strGoldCount = itemIndex.ToString();
				ItemIconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(itemCount);
			}
			else if(itemType == CommonDefine.ItemTypeDef.WEAPON)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
			}
			else if(itemType == CommonDefine.ItemTypeDef.WEAPON_BOX)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;

				// Box-type rewards turn on the popup-wide mail notice. With two slots, one such
				// reward in either slot is enough to show it.
				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.FRIEND_POINT)
			{
				strGoldCount = itemIndex.ToString();
				ItemIconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
			}
			else if(itemType == CommonDefine.ItemTypeDef.EQUIPMENT)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;

				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;

				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;

				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;

				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_HEART)
			{
				ItemIconType = CommonDefine.ItemIconTypeDef.HEART_MID01;

				this.transform.FindChild("Base/Label_Content_Mail").gameObject.SetActive(true);
			}
			else if(itemType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL)
			{
				// The material enum is offset by one from the item index, so item index 1 maps to
				// enum value 0. The sprite and the display name both come from that same material
				// entry.
				string iconTemp = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)(itemIndex-1)).spriteName;
				tempName = ObjectManagerScript.WeaponTranscendTableScript.GetMaterialInfo((CommonDefine.EWeaponMaterialType)(itemIndex-1)).Name;
				obj.transform.FindChild("Item").GetComponent<UISprite>().spriteName = iconTemp;
				// These icons get a fixed 76x76 size instead of their native size. spriteFix stops
				// the generic icon lookup below from overwriting them.
				obj.transform.FindChild("Item").GetComponent<UISprite>().width = 76;
				obj.transform.FindChild("Item").GetComponent<UISprite>().height = 76;

				spriteFix = true;
			}
			else if(itemType == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT)
			{
				GunAbilityTable.AbilityDesc ab_desc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc(itemIndex);
				// If no ability description exists for the index, spriteFix stays false, so the
				// slot falls back to the generic lookup with icon type NONE.
				if(ab_desc != null)
				{
					tempName = ab_desc.Name;
					obj.transform.FindChild("Item").GetComponent<UISprite>().spriteName = ab_desc.spriteName;
					obj.transform.FindChild("Item").GetComponent<UISprite>().width = 76;
					obj.transform.FindChild("Item").GetComponent<UISprite>().height = 76;

					spriteFix = true;
				}
			}

			if(!spriteFix)
			{
				obj.transform.FindChild("Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(ItemIconType);
				obj.transform.FindChild("Item").GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		// The name comes from the reward getter unless the material or ability branch replaced it
		// with the table name.
		obj.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = tempName;

		// The count is shown only above 1. For example, a count of 3 shows "3", while 1 or 0
		// leaves the label blank.
		if(itemCount > 1)
		{
			obj.transform.FindChild("Label_Count").gameObject.GetComponent<UILabel>().text = itemCount.ToString();
		}
		else
		{
			obj.transform.FindChild("Label_Count").gameObject.GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// On_Close and On_Yes behave the same: a click sound, then a close through the popup manager.
	/// </summary>
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, true);
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_PopupManger.ClosePopup(this.gameObject, true, true);
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}
}
