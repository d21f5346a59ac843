/*
 * Fills one row of a mail list with a message text, an item icon with its count and a time label,
 * and sends a claim request for that mail when the row's button is used. The owning list calls
 * SetType before SetItemInfo, because both SetItemInfo and On_RecvItem branch on the stored type.
 * Type 0 reads a present mail. Otherwise, a message Type of 0 gives a row of fixed text, and any
 * other value reads a heart mail. For present mails, SetItemInfo also records whether the item is
 * a weapon, equipment or dog box, and On_RecvItem uses those flags to block the claim when the
 * matching inventory is full. Result_RecvItem closes the wait popup that On_RecvItem opened.
 */
using UnityEngine;

public class UIMessage : UIScrollItem 
{
	private UIMessageList m_ItemList;												
	private int m_Index;
	public struct MessageItemInfo
	{
		public int Type;
		public string MessageID;
		public double RemainTime;
		public bool IsInfinite;
	}
	/// <summary>
	/// Copy of the last data passed to SetItemInfo. On_RecvItem reads its MessageID and Type, so
	/// the row must be filled before its button is used.
	/// </summary>
	MessageItemInfo m_MessageInfo;
	private int m_Type;
	/// <summary>
	/// The three box flags are set only by SetItemInfo for present mails and are checked by
	/// On_RecvItem before a claim. They are reset to false on every SetItemInfo call.
	/// </summary>
	private bool m_WeaponBox = false;
	private bool m_EquipBox = false;
	private bool m_DogBox = false;

	/////////////////////////////////////////////////////////////////////////////////
	// private
	/////////////////////////////////////////////////////////////////////////////////


	/////////////////////////////////////////////////////////////////////////////////
	// public
	/////////////////////////////////////////////////////////////////////////////////	
	

	/////////////////////////////////////////////////////////////////////////////////
	// base
	/////////////////////////////////////////////////////////////////////////////////
	public void Awake()
	{
		// Forwards to the base class so its Awake setup still runs.
		base.Awake();
	}
	
	public override void Initialize()
	{
	}

	void Start()
	{
	}

	void Update()
	{
		base.Update();
	}
	/////////////////////////////////////////////////////////////////////////////////
	// End Function
	/////////////////////////////////////////////////////////////////////////////////

	public void SetItemList(UIMessageList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}

	public void SetType(int Type)
	{
		m_Type = Type;
	}

	/// <summary>
	/// Builds a display name for the mail's item. Non-event mails (IsEventType 0) look up the
	/// product by the main and sub type split from AppendData1, and use its ProductCode as the text
	/// key. Event mails use EventIdx as the key instead. A non-event mail whose product isn't found
	/// yields the literal "NoName".
	/// </summary>
	string GetMailContentsName(MyMailList.MailItemInfo Info)
	{
		// AppendData1 packs two types in decimal digits: for example, 1600035 gives MainType 16
		// and SubType 35.
		int MainType = Info.AppendData1 / 100000;
		int SubType = Info.AppendData1 % 100000;
		int Count = Info.AppendData2;

		int EventType = Info.IsEventType;
		int EventIdx = Info.EventIdx;

		if(EventType == 0)
		{
			ProductTable.ProductInfo Product = ObjectManagerScript.ProductTableScript.GetProductInfoByItemType( MainType, SubType );
			if( Product != null )
			{
				return LocalizationTable.GetLocalizationText( 25016, Product.ProductCode );			
			}
		}
		else
		{
			return LocalizationTable.GetLocalizationText( 30000, EventIdx );					
		}

		return "NoName";
	}

	public void SetItemInfo(MessageItemInfo MessageIndex)
	{
		// The flags are cleared before any branch runs. This stops a box flag from an earlier fill
		// of this object from carrying into On_RecvItem for a mail that isn't a box.
		m_MessageInfo = MessageIndex;
		m_WeaponBox = false;
		m_EquipBox = false;
		m_DogBox = false;
	
		if(m_Type == 0)
		{
			// int.Parse throws FormatException if MessageID isn't a decimal integer. A null result
			// from the lookup leaves every label and icon as it was.
			MyMailList.MailItemInfo PresentInfo = DataManager.Instance().m_MyMailList.GetMailPresentInfo(int.Parse(m_MessageInfo.MessageID));
			if(PresentInfo != null)
			{
				int MailItemMainType = PresentInfo.AppendData1 / 100000;
				int MailItemSubType = PresentInfo.AppendData1 % 100000;
				int MailItemCount = PresentInfo.AppendData2;

				string MailName = GetMailContentsName(PresentInfo);
				if(PresentInfo.EventIdx == 0 )	// 이벤트가 아니었다.
				{
					// Compares against a fixed Contents string. In that case, a WATER item with
					// count 1 gets its own message text, and any other item gets the shared one.
					if(PresentInfo.Contents == "일일 접속 보너스")
					{
						if(MailItemMainType == CommonDefine.ItemTypeDef.WATER && MailItemCount == 1)
						{
							transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(30000, 912);
						}
						else
						{
							transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(30000, 911);
						}
					}
					else if(MailItemMainType == 4)
					{
						// Main types 4, 162 and 21 pass a fixed localized name into the message
						// template instead of the name from GetMailContentsName.
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{LocalizationTable.GetLocalizationText(5055, 0)}) ;
					}
					else if(MailItemMainType == 162)
					{
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{LocalizationTable.GetLocalizationText(2125, 0)}) ;
					}
					else if(MailItemMainType == 21)
					{
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{LocalizationTable.GetLocalizationText(25048, 0)}) ;
					}
					else
					{
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{MailName}) ;						
					}
				}
				else
				{
					transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{MailName});
				}

				// Counts of 0 or 1 show no number, so only stacks above one are labelled.
				if(MailItemCount > 1)
				 	transform.Find("Item/Label_Count").gameObject.GetComponent<UILabel>().text = MailItemCount.ToString();
				else
				 	transform.Find("Item/Label_Count").gameObject.GetComponent<UILabel>().text = string.Empty;

				// INGAME_ITEM icons come from the product list. If no product matches, the sprite
				// is left unchanged.
				if(MailItemMainType == CommonDefine.ItemTypeDef.INGAME_ITEM)
				{
					ProductList.ProductInfo tempInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2( MailItemMainType, MailItemSubType);
					
					if(tempInfo != null)
					{
						transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = tempInfo.IconName;
						transform.FindChild("Item/Item").GetComponent<UISprite>().MakePixelPerfect();
					}

				}
				else
				{
					// NONE means no icon-table lookup. Branches that set spriteName directly keep
					// it at NONE, so the lookup below doesn't overwrite their sprite. Types
					// matched by no branch keep whatever sprite the object already had.
					int IconSubType = CommonDefine.ItemIconTypeDef.NONE;
					if(MailItemMainType == CommonDefine.ItemTypeDef.WATER)
					{
						// Water and gold pick an icon variant from the amount, through the shared
						// UI helper.
						IconSubType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(MailItemCount);
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.GOLD)
					{
						IconSubType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(MailItemCount);
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_BOX )
					{
						// All three weapon box types set the weapon flag, and the two plain kinds
						// share one icon.
						m_WeaponBox = true;
						IconSubType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_BOX_BEST )
					{
						m_WeaponBox = true;
						IconSubType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_BOX_LIMIT_SALE )
					{
						m_WeaponBox = true;
						IconSubType = CommonDefine.ItemIconTypeDef.WEAPON_BOX_LIMIT_SALE;
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.FRIEND_POINT)
					{
						IconSubType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
					}
					else if(MailItemMainType == CommonDefine.ItemTypeDef.EQUIPMENT || MailItemMainType == CommonDefine.ItemTypeDef.EQUIPMENT_BOX)
					{
						m_EquipBox = true;
						IconSubType = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.RANDOM_BOX )
					{
						IconSubType = CommonDefine.ItemIconTypeDef.RANDOM_BOX;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.DOG_BOX )
					{
						m_DogBox = true;
						IconSubType = CommonDefine.ItemIconTypeDef.DOG_BOX_BEST;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_NORMAL )
					{
						IconSubType = CommonDefine.ItemIconTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_NORMAL;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_HIGH )
					{
						IconSubType = CommonDefine.ItemIconTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_HIGH;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.AWAKEN_POSION )
					{
						// The sub type is cast to an awaken type, and its material info supplies
						// the sprite name directly.
						string spriteName2 = ObjectManagerScript.WeaponTranscendTableScript.GetAwakenMaterialInfo((CommonDefine.EWeaponAwakenType)MailItemSubType).spriteName2;
						transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = spriteName2;
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.AWAKEN_POSION_BOX )
					{
						transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = "box02";
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.EXP_BOOST_LAMP )
					{
						transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = "icon_soul";
					}
					else if( MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KTI_RARE3 )
					{
                        transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = "box02";
					}
					
					
					if(IconSubType != CommonDefine.ItemIconTypeDef.NONE)
					{
						transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo( IconSubType );
					}

					// Resizes the sprite to its native size before the scale overrides below,
					// which only some types apply.
					transform.FindChild("Item/Item").GetComponent<UISprite>().MakePixelPerfect();

					if(MailItemMainType == CommonDefine.ItemTypeDef.RANDOM_BOX || MailItemMainType == CommonDefine.ItemTypeDef.EQUIPMENT )
					{
						// RANDOM_BOX and EQUIPMENT are enlarged to 1.2. The transcend material
						// boxes and EXP_BOOST_LAMP are shrunk to 0.8 below.
						Vector3 vecScale = new Vector3(1.2f, 1.2f, 1.2f);
						transform.FindChild("Item/Item").localScale = vecScale;
					}
					
					if(MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_NORMAL 
					|| MailItemMainType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL_BOX_HIGH 
					|| MailItemMainType == CommonDefine.ItemTypeDef.EXP_BOOST_LAMP )
					{
						Vector3 vecScale = new Vector3(0.8f, 0.8f, 0.8f);
						transform.FindChild("Item/Item").localScale = vecScale;
					}

				}
				
				double Remain = m_MessageInfo.RemainTime;

				// Infinite mails show a fixed localized label and skip the countdown.
				if(m_MessageInfo.IsInfinite)
				{
					transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(5367, 0);
				}
				else
				{
					// The shown value is 604800 seconds (seven days) minus RemainTime. Above one
					// day (86400 s), it shows whole days plus one: RemainTime 100000 gives 504800,
					// 504800 / 86400 truncates to 5, and 6 is displayed.
					Remain = 604800.0d - Remain;

					if(Remain > 86400.0d)
					{
						int Hour = (int)(Remain / 86400.0d);
						
						transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25046, 0, new string[]{(Hour + 1).ToString()});
					}
					else
					{
						// At one day or less, the value is shown as HH:MM. For example, 4800 gives
						// 1 hour and 1200 / 60 = 20 minutes, so "01:20". Both parts are
						// zero-padded to two digits, and seconds are dropped.
						int Hour = (int)(Remain / 3600);
						string HourStr = Hour.ToString();
						if(Hour < 10)
						{
							HourStr = "0" + Hour.ToString();
						}
						
						int Min = (int)((Remain % 3600) / 60);
						string MinStr = Min.ToString();
						if(Min < 10)
						{
							MinStr = "0" + Min.ToString();
						}
						
						transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = HourStr + ":" + MinStr;
					}
				}
			}
		}
		else if(m_MessageInfo.Type == 0) // loop 타입 
		{
			// Reached when m_Type isn't 0 but the message's own Type is 0. The row gets fixed text
			// plus the message info's ToString, a heart icon and a "loop" time label, and nothing
			// is looked up.
			transform.Find("Msg").gameObject.GetComponent<UILabel>().text = "메시지다 " + MessageIndex.ToString();
			transform.FindChild("Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(ObjectManagerScript.UIManagerScript.GetUICommon().GetHeartIconType(1) );
			transform.FindChild("Item/Item").GetComponent<UISprite>().MakePixelPerfect();
			transform.Find("Item/Label_Count").gameObject.GetComponent<UILabel>().text = string.Empty;
			transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = "loop";
		}
		else
		{
			// Heart mails are fetched from the heart list by the same parsed ID. As with presents,
			// a null result leaves the row unchanged.
			MyMailList.MailItemInfo HeartInfo = DataManager.Instance().m_MyMailList.GetMailHeartInfo(int.Parse(m_MessageInfo.MessageID));
			if(HeartInfo != null)
			{
				string MailName = GetMailContentsName(HeartInfo);
				
				if(HeartInfo.EventIdx == 0)	// 이벤트가 아니었다.
				{
					if(HeartInfo.Contents == "일일 접속 보너스")
					{
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(30000, 911);
					}
					else
					{
						transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{MailName}) ;
					}
				}
				else
				{
					transform.Find("Msg").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25351, 1, new string[]{MailName});
				}
				
				int Count = HeartInfo.AppendData2;
				if(Count > 1)
					transform.Find("Item/Label_Count").gameObject.GetComponent<UILabel>().text = Count.ToString();
				else
					transform.Find("Item/Label_Count").gameObject.GetComponent<UILabel>().text = string.Empty;
				
				// Heart rows use the icon returned for a heart count of 1, whatever AppendData2
				// holds.
				transform.Find("Item/Item").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(ObjectManagerScript.UIManagerScript.GetUICommon().GetHeartIconType(1) );
				transform.Find("Item/Item").GetComponent<UISprite>().MakePixelPerfect();
				
				// Uses the same countdown as present mails but with no infinite case. The value is
				// 604800 minus RemainTime, shown as days plus one above 86400 and as HH:MM
				// otherwise.
				double Remain = m_MessageInfo.RemainTime;
				
				Remain = 604800.0d - Remain;
				
				if(Remain > 86400.0d)
				{
					int Hour = (int)(Remain / 86400.0d);
					
					transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25046, 0, new string[]{(Hour + 1).ToString()});
				}
				else
				{
					int Hour = (int)(Remain / 3600.0d);
					string HourStr = Hour.ToString();
					if(Hour < 10)
					{
						HourStr = "0" + Hour.ToString();
					}
					
					int Min = (int)((Remain % 3600.0d) / 60.0d);
					string MinStr = Min.ToString();
					if(Min < 10)
					{
						MinStr = "0" + Min.ToString();
					}
					
					transform.Find("Button Time/Label").gameObject.GetComponent<UILabel>().text = HourStr + ":" + MinStr;
				}
			}
		}
	}

	/// <summary>
	/// Plays the click sound first. For present mails, it then checks inventory space for each box
	/// flag set by SetItemInfo. If a matching inventory is at or over its maximum, a guide popup
	/// opens and no request is sent. Otherwise it requests the claim and opens a wait popup that
	/// Result_RecvItem closes.
	/// </summary>
	public void On_RecvItem()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		if(m_Type == 0)
		{
			if(m_WeaponBox)
			{
				// Being at capacity counts as full: for example, 50 weapons with a maximum of 50
				// blocks the claim.
				if(DataManager.Instance().m_MyWeaponList.GetInventoryWeaponCount() >= DataManager.Instance().m_MyWeaponList.GetMaxWeaponInvenCount() )						
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(3, null);
					return;
				}
			}
			
			if(m_EquipBox)
			{
				if(DataManager.Instance().m_MyEquipmentList.GetMyNonEquipedEquipmentCount() >= DataManager.Instance().m_MyEquipmentList.GetMaxEquipInvenCount() )	
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(6, null);
					return;
				}
			}
			
			if(m_DogBox)
			{
				if(DataManager.Instance().m_MyDogList.GetMyDogCount() >= DataManager.Instance().m_MyDogList.GetMaxInvenCount() )	
				{
					ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGuide01(7, null);
					return;
				}
			}
			
			// The wait popup opens right after the request call, and stays until Result_RecvItem
			// runs.
			CSDataProcessor.Instance().RequestRecvMailItem(CommonDefine.EMailType.PRESENT, int.Parse(m_MessageInfo.MessageID));
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(CommonDefine.EWaitLoadingType.SERVER_REQUEST, true,null);
		}
		else if(m_MessageInfo.Type == 0) // loop 일 경우 그냥 끝 
		{
		}
		else
		{
			// Heart rows are requested with the HEART mail type, by the same parsed ID.
			CSDataProcessor.Instance().RequestRecvMailItem(CommonDefine.EMailType.HEART, int.Parse(m_MessageInfo.MessageID));
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(CommonDefine.EWaitLoadingType.SERVER_REQUEST, true,null);
		}
	}

	public void Result_RecvItem(bool Success)
	{
		// Closes the wait popup whatever the result of the claim.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Close_WaitLoading(true);
	}
}
