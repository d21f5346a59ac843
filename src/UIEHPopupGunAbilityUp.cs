/*
 * Shows one ability slot of one of the player's weapons: its current and next level, the gold
 * price of the next level, and how many materials are owned against how many are needed. From
 * there the player can ask the server for an upgrade or buy the missing materials. SetData fills
 * every label and stores the prices and counts in fields, which On_Upgrade, On_BuyNow and
 * BuyMaterials read later. Each request sets m_Request and opens a wait-loading popup.
 * Process_Packet hands the reply to a coroutine, which waits for that popup to close, applies the
 * result and clears m_Request. Initialize must run before SetData or the Set* currency methods,
 * because they restore label scales that Initialize captures.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEHPopupGunAbilityUp : UIEventHandler
{
	/// <summary>
	/// Zero-based ability slot on the weapon; SetData shows it to the player as Slot+1.
	/// </summary>
	private int m_Slot;
	
	/// <summary>
	/// Index of the weapon in the player's weapon list; SetData uses it for the lookup and
	/// On_Upgrade sends it to the server.
	/// </summary>
	private int m_WeaponIndex;
	
	/// <summary>
	/// True while an upgrade or buy request is outstanding, so repeated clicks send nothing.
	/// Process_Upgrade and Process_Buy clear it, and RequestComplete sets it to whatever flag the
	/// wait-loading popup passes back.
	/// </summary>
	private bool m_Request;
	
	/// <summary>
	/// The material purchase that SetData works out for the current slot, read later by On_BuyNow,
	/// BuyMaterials and On_Rollover. m_NowBuyCount is needed minus owned, so it is zero or negative
	/// once enough materials are owned.
	/// </summary>
	private EWeaponAbility m_NowBuyType;
	private int m_NowBuyStarCount;
	private int m_NowBuyPrice;
	private int m_NowBuyCount;	
	
	/// <summary>
	/// Gold price of the next ability level, set by SetData and checked by On_Upgrade. Only
	/// Initialize resets it to 0, so a SetData call that finds no weapon leaves the previous value
	/// in place.
	/// </summary>
	private int m_NeedGold;

	/// <summary>
	/// Base local scales of the water, gold and material-price labels, captured in Initialize so
	/// that a label shrunk for a long number can be put back to its normal size.
	/// </summary>
	private Vector3 m_CashScale;
	private Vector3 m_PointScale;
	private Vector3 m_PriceScale;
	
	protected override void Awake( )
	{
		base.Awake( );
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Resets the request and purchase state, then records the three base label scales before
	/// anything has shrunk them.
	/// </summary>
	public override void Initialize( )
	{
		base.Initialize();
		
		m_Slot = 0;
		
		m_WeaponIndex = 0;
		
		m_Request = false;
		
		m_NowBuyType = EWeaponAbility.E_None;
		m_NowBuyStarCount = 0;
		m_NowBuyPrice = 0;
		m_NowBuyCount = 0;
		m_NeedGold = 0;
		
		m_CashScale = transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
		m_PointScale = transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
		m_PriceScale = transform.Find("Base/Strong/BG_01/Button_On/Num_G").GetComponent<UILabel>().transform.localScale;
	}
	
	/// <summary>
	/// Hides the material tooltip on every open, so it only appears while On_Rollover is active.
	/// </summary>
	public override void Open()
	{
		transform.Find("Base/Strong/BG_01/ToolTip").gameObject.SetActive(false);
	}
	
	public override void Close( )
	{
	}
	
	public override void SetOpenDepth( int CurrentDepth )
	{
		// Lets the popup manager place this panel's draw depth above whatever is already open.
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	
	// Click 이벤트 처리 규칙 //////////////////////////////////////////
	public void On_Close()
	{
		// Plays the click sound before closing.
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick );
		
		ClosePopup( );
	}
	////////////////////////////////////////////////////////////////////
	private void ClosePopup( )
	{
		// Tells the popup manager first, then deactivates the object.
		m_PopupManger.ClosePopup( gameObject, true , false);
		
		gameObject.SetActive(false);
	}

	
	public void On_Upgrade()
	{
		// Ignored while a request is pending; m_Request is set only after the send succeeds.
		if( !m_Request )
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick );
			
			// If the player cannot afford m_NeedGold gold, the popup closes and nothing is sent to
			// the server.
			if( true != ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice( CommonDefine.ItemPriceTypeDef.GOLD, m_NeedGold ) )
			{
				ClosePopup();
				return;
			}
			
			CSDataProcessor.Instance( ).RequestGunAbilityUp( m_WeaponIndex, m_Slot );
			// RequestComplete is registered as the close callback, so the loading popup can reset
			// m_Request if the reply never arrives.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( 2, true, new UIEHPopupWaitLoading.delegatePopupClose( RequestComplete ) );
			m_Request = true;
		}	
	}
	
	public void SetData( int WeaponIndex , int Slot )
	{
		m_WeaponIndex = WeaponIndex;
		m_Slot = Slot;
		
		// Title text plus the one-based slot number; slot 0 is shown as 1.
		transform.Find("Base/Lable1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2125, 0) + " " + (Slot+1);
		
		MyWeaponList.MYWeaponInfo MyWeapon = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);		
		// If the weapon is not found, or the slot's ability value is 0 or less, every ability
		// widget keeps what it showed before and only the currency labels at the end are
		// refreshed.
		if( null != MyWeapon )
		{
			if( 0 < (int)MyWeapon.Ability[m_Slot] )
			{
				GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc( (int)MyWeapon.Ability[m_Slot] );
				transform.Find("Base/Ability01/Icon").GetComponent<UISprite>().spriteName = AbilityDesc.spriteName;
				
				// Hides all four grade labels, then shows the one at Type+1; Type 0 selects
				// Label_Grade_1, so Type is expected to be 0 to 3.
				transform.Find("Base/Base_Name/Label_Grade_1").gameObject.SetActive(false);
				transform.Find("Base/Base_Name/Label_Grade_2").gameObject.SetActive(false);
				transform.Find("Base/Base_Name/Label_Grade_3").gameObject.SetActive(false);
				transform.Find("Base/Base_Name/Label_Grade_4").gameObject.SetActive(false);
				
				transform.Find("Base/Base_Name/Label_Grade_"+(AbilityDesc.Type + 1)).gameObject.SetActive(true);

				transform.Find("Base/Base_Name/Label_01").GetComponent<UILabel>().text = MyWeapon.GetAbilityLv(m_Slot).ToString();

				transform.Find("Base/Base_Name/LV").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 25091 , 0 , MyWeapon._AbilityStarCount[m_Slot].ToString() );
				
				// Turns on one star per star point and hides the rest. With a star count of 2,
				// star01 and star02 show and star03 is hidden; any count of 3 or more shows all
				// three.
				for( int i=0; i<3; ++i )
				{
					if( MyWeapon._AbilityStarCount[m_Slot] > i )
					{
						transform.Find("Base/Ability01/Stars/star0"+(i+1)).gameObject.SetActive(true);
					}
					else
					{
						transform.Find("Base/Ability01/Stars/star0"+(i+1)).gameObject.SetActive(false);
					}
				}
				
				string Name = LocalizationTable.GetLocalizationText(11001 , AbilityDesc.Ability);
				
				string TextKey = string.Empty;
				float Value = 0.0f;
				int Type = 0;
				
				string TextKey2 = string.Empty;
				float Value2 = 0.0f;
				int Type2 = 0;
	            		
				// Asks for the display value and format type of the ability at its current level;
				// only TextKey/Value/Type are used here and the second set is discarded.
				ObjectManagerScript.GunListScript.GetUIAbility
				(
					MyWeapon.WeaponSN, 
					MyWeapon.Ability[m_Slot],
					MyWeapon.GetAbilityLv(m_Slot),
					out TextKey,
					out Value,
					out Type,
					out TextKey2,
					out Value2,
					out Type2
				);
                        		
				transform.Find("Base/Base_Name/Label_Font").gameObject.GetComponent<UILabel>().text = Name.ToString() + "\n" + LocalizationTable.GetLocalizationText(15001 , AbilityDesc.Ability);
				// Type picks the format: 0 gives "12.5%", 1 gives "+ 12.5", and 2 and 3 feed the
				// number into localized templates. Any other Type leaves the label unchanged.
				// "##0.#" keeps at most one decimal and drops a trailing zero, so 7.0 prints as
				// "7".
				if( 0 == Type )
				{
					transform.Find("Base/Base_Name/Label_02").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", Value ) + "%";
				}
				else if( 1 == Type )	
				{
					transform.Find("Base/Base_Name/Label_02").gameObject.GetComponent<UILabel>().text = "+ " + string.Format("{0:##0.#}", Value );
				}				
				else if( 2 == Type )	
				{
					transform.Find("Base/Base_Name/Label_02").gameObject.GetComponent<UILabel>().text =  LocalizationTable.GetLocalizationText( 25092 , 0 , string.Format("{0:##0.#}", Value ) );
				}
				else if( 3 == Type )	
				{
					transform.Find("Base/Base_Name/Label_02").gameObject.GetComponent<UILabel>().text =  LocalizationTable.GetLocalizationText( 25093 , 0 , string.Format("{0:##0.#}", Value ) );
				}				
								
				if( null != AbilityDesc )
				{
					transform.Find("Base/Base_Name/Label_Info").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 14001, AbilityDesc.Ability );			
				}
				else
				{
					transform.Find("Base/Base_Name/Label_Info").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
				
				// The Lim_Buy block shows the ability name with its current level and the level
				// after the upgrade (Lv+1).
				transform.Find("Base/Lim_Buy/Lim_1/Text_1").GetComponent<UILabel>().text = Name.ToString(); 
				transform.Find("Base/Lim_Buy/Lim_1/Num3").GetComponent<UILabel>().text = MyWeapon.GetAbilityLv(m_Slot).ToString(); 
				transform.Find("Base/Lim_Buy/Lim_1/Num33").GetComponent<UILabel>().text = (MyWeapon.GetAbilityLv(m_Slot)+1).ToString(); 
				
				// Same Type formatting as above, applied to the current-level value in the
				// comparison row.
				transform.Find("Base/Lim_Buy/Lim_2/Text_3").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(15001 , AbilityDesc.Ability); 
				if( 0 == Type )
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num3").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}", Value ) + "%";
				}
				else if( 1 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num3").gameObject.GetComponent<UILabel>().text = "+ " + string.Format("{0:##0.#}", Value );
				}				
				else if( 2 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num3").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 25092 , 0 , string.Format("{0:##0.#}", Value ) );
				}
				else if( 3 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num3").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 25093 , 0 , string.Format("{0:##0.#}", Value ) );
				}					

				// Second lookup at level+1 overwrites Value and Type, so Num33 shows the value
				// after the upgrade.
				ObjectManagerScript.GunListScript.GetUIAbility
				(
					MyWeapon.WeaponSN, 
					MyWeapon.Ability[m_Slot],
					MyWeapon.GetAbilityLv(m_Slot)+1,
					out TextKey,
					out Value,
					out Type,
					out TextKey2,
					out Value2,
					out Type2
				);
				if( 0 == Type )
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num33").gameObject.GetComponent<UILabel>().text =  string.Format("{0:##0.#}", Value ) + "%";
				}
				else if( 1 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num33").gameObject.GetComponent<UILabel>().text =  "+ " + string.Format("{0:##0.#}", Value );
				}
				else if( 2 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num33").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 25092 , 0 , string.Format("{0:##0.#}", Value ) );
				}
				else if( 3 == Type )	
				{
					transform.Find("Base/Lim_Buy/Lim_2/Num33").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText( 25093 , 0 , string.Format("{0:##0.#}", Value ) );
				}				

				// Same star rule as above, applied to the star row in the material box.
				for( int i=0; i<3; ++i )
				{
					if( MyWeapon._AbilityStarCount[m_Slot] > i )
					{
						transform.Find("Base/Strong/BG_01/Stars/star0"+(i+1)).gameObject.SetActive(true);
					}
					else
					{
						transform.Find("Base/Strong/BG_01/Stars/star0"+(i+1)).gameObject.SetActive(false);
					}
				}

				int AbilityLv = MyWeapon.GetAbilityLv(m_Slot);
				// Quality comes from the slot's ability grade. It sets both the gold price of the
				// next level and the material amounts and prices below.
				int Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility( MyWeapon.GetAbilityGrade( m_Slot ) , EWeaponAbility.E_None );				
				int StarCount = MyWeapon.GetAbilityStarCount( m_Slot );
				
				// The price depends on the current level, not the next one.
				m_NeedGold = DataManager.Instance().m_ServiceInfo.GetGunAbilityUpPrice(Quality, MyWeapon.GetAbilityLv(m_Slot) );
			
				transform.Find("Base/Lim_Buy/LabelNum").gameObject.GetComponent<UILabel>().text = m_NeedGold.ToString();
			
				transform.Find("Base/Strong/BG_01/Lim_Icon/Icon_Abil02").GetComponent<UISprite>().spriteName = AbilityDesc.spriteName;
			    
				transform.Find("Base/Strong/BG_01/Text_Name/Label_Name1").gameObject.SetActive(false);
				transform.Find("Base/Strong/BG_01/Text_Name/Label_Name2").gameObject.SetActive(false);
				transform.Find("Base/Strong/BG_01/Text_Name/Label_Name3").gameObject.SetActive(false);
				// Here the label suffix is AbilityDesc.Type itself, not Type+1 as for the grade
				// labels; Type 2 selects Label_Name2.
				transform.Find("Base/Strong/BG_01/Text_Name/Label_Name"+AbilityDesc.Type).gameObject.SetActive(true);
				
				transform.Find("Base/Strong/BG_01/Text_Name/Label_Name"+AbilityDesc.Type).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(11001 , AbilityDesc.Ability);
				
				// Owned materials are counted per ability type and star count. The required count
				// comes from quality and current level, and the unit price from quality and star
				// count.
				int AbilityMaterialCount = DataManager.Instance().m_MyWeaponList.GetAbilityMaterialCount( (EWeaponAbility)AbilityDesc.Ability , MyWeapon._AbilityStarCount[m_Slot]  );
				int AddNeedMaterialCount = DataManager.Instance().m_ServiceInfo.GetGunAbilityUpMaterial( Quality , AbilityLv );
				int NowBuyMaterialPrice  = DataManager.Instance().m_ServiceInfo.GetGunAbilityMaterialPrice( Quality , StarCount );
				
				m_NowBuyType = (EWeaponAbility)AbilityDesc.Ability;
				m_NowBuyStarCount = StarCount;
				m_NowBuyPrice = NowBuyMaterialPrice;
				// Shortfall that a purchase would cover; needing 5 and owning 3 gives 2.
				m_NowBuyCount = AddNeedMaterialCount - AbilityMaterialCount;
				
				transform.Find("Base/Strong/BG_01/mat_Text/Num").gameObject.GetComponent<UILabel>().text = "/" + AddNeedMaterialCount;
				
				// Moves the "/needed" label right by 12 units for each extra digit of the owned
				// count. length is floor(log10(count))+1, so 42 gives 2 and x becomes -59.17+12 =
				// -47.17, while 150 gives 3.
				Vector3 ChangeVec = new Vector3( -59.17278f , -18f , 0 );
				
				int length = (int)Mathf.Log10(AbilityMaterialCount)+1;
				
				ChangeVec.x += ( 12 * ( length-1 ) );
				
				transform.Find("Base/Strong/BG_01/mat_Text/Num").localPosition = ChangeVec;			
				
				// Enough materials: the counter is hidden and the upgrade button Button03_On is
				// enabled.
				if( AbilityMaterialCount >= AddNeedMaterialCount )
				{
					transform.Find("Base/Strong/BG_01/mat_Text").gameObject.SetActive(false);
					transform.Find("Base/Strong/BG_01/Button_Off").gameObject.SetActive(true);
					
					transform.Find("Base/Strong/Button03_Off").gameObject.SetActive(false);
					transform.Find("Base/Strong/Button03_On").gameObject.SetActive(true);
				}
				else
				{
					// Not enough: the owned count is shown with the red label, the buy button
					// shows the total cost of the shortfall, and the upgrade button is swapped for
					// its disabled variant.
					transform.Find("Base/Strong/BG_01/mat_Text").gameObject.SetActive(true);
					transform.Find("Base/Strong/BG_01/mat_Text/Num_G").gameObject.SetActive(false);
					transform.Find("Base/Strong/BG_01/mat_Text/Num_R").gameObject.SetActive(true);
					
					transform.Find("Base/Strong/BG_01/mat_Text/Num_R").gameObject.GetComponent<UILabel>().text = "" + AbilityMaterialCount;
					transform.Find("Base/Strong/BG_01/Button_Off").gameObject.SetActive(false);
					
					transform.Find("Base/Strong/BG_01/Button_On/Num_G").gameObject.GetComponent<UILabel>().text = "" + ( m_NowBuyCount * NowBuyMaterialPrice );
					
					transform.Find("Base/Strong/Button03_Off").gameObject.SetActive(true);
					transform.Find("Base/Strong/Button03_On").gameObject.SetActive(false);
										
					// Totals of four digits or more shrink to 70% of the base scale; 4 × 300 =
					// 1200 shrinks, 999 does not.
					if( (m_NowBuyCount * NowBuyMaterialPrice) > 999 )
					{
						Vector3 ChangeScale = m_PriceScale*0.7f;
						transform.Find("Base/Strong/BG_01/Button_On/Num_G").GetComponent<UILabel>().transform.localScale = ChangeScale;
					}
					else
					{
						transform.Find("Base/Strong/BG_01/Button_On/Num_G").GetComponent<UILabel>().transform.localScale = m_PriceScale;
					}										
				}				
			}
		}
		
		// Currency labels are refreshed without the delta animation, because AddShow is false.
		SetWater( m_DataManager.m_MyUserInfo.GetGameCash() , false );
		SetPoint( m_DataManager.m_MyUserInfo.GetGamePoint() , false );
		SetHeart( m_DataManager.m_MyUserInfo.GetHeartBoxCount() , false );
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
		// Runs as a coroutine so the reply can wait for the wait-loading popup to finish closing.
		StartCoroutine( Process_Packet2(packet) );
	}
	
	System.Collections.IEnumerator Process_Packet2(RecvPacket packet)
	{
		EPacketNum CommondNum = packet.GetPacketCommand();
		
		// Both replies close the loading popup and wait the delay it returns before applying the
		// result; any other command is ignored.
		if( CommondNum == EPacketNum.S2C_WEAPON_ABILITY_UPGRADE_RES )
		{
			float Delay = m_PopupManger.Close_WaitLoading( true );
			yield return new WaitForSeconds( Delay );
			
			Process_Upgrade( packet );
		}
		else if( CommondNum == EPacketNum.S2C_WEAPON_ABILITY_BUY_KIT_RES )
		{
			float Delay = m_PopupManger.Close_WaitLoading( true );
			yield return new WaitForSeconds( Delay );
			
			Process_Buy( packet );		
		}
	}
	
	void Process_Upgrade(RecvPacket packet)
	{
		// Fields are read in a fixed order (result, then on success: price type, new balance,
		// material count, slot, weapon, detail index), which must match the order the server
		// writes them.
		int Result = System.Int32.Parse( packet.Read() );
		
		if( 1 == Result )
		{
			int type 		= System.Int32.Parse( packet.Read() );
			int costValue 	= System.Int32.Parse( packet.Read() );
			int count 		= System.Int32.Parse( packet.Read() );				
			int SlotIndex 	= System.Int32.Parse( packet.Read() );
			int WeaponIndex = System.Int32.Parse( packet.Read() );
			int DetailIndex = System.Int32.Parse( packet.Read() );
			
			// One detail index is decoded into the ability type, star count and level to store for
			// the slot.
			EWeaponAbility AbilityType = MyWeaponList.MYWeaponInfo.GetAbilityFromAbilityMaterialDetailIndex( DetailIndex );
			int AbilityStarCount = MyWeaponList.MYWeaponInfo.GetStarCountFromAbilityMaterialDetailIndex( DetailIndex );
			int AbilityLv = MyWeaponList.MYWeaponInfo.GetLvFromAbilityMaterialDetailIndex( DetailIndex );
			
			// costValue is stored as the new balance, not subtracted: gold maps to the game point
			// and water to the game cash. The main screen's label is updated only if that screen
			// exists.
			if( CommonDefine.ItemPriceTypeDef.GOLD == type )					
			{
				DataManager.Instance().m_MyUserInfo.SetGamePoint(costValue);
				if( null != ObjectManagerScript.UIManagerScript.EventHandlerMainScript )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint( costValue );
				}
			}
			else if( CommonDefine.ItemPriceTypeDef.WATER == type )					
			{
				DataManager.Instance().m_MyUserInfo.SetGameCash(costValue);
				if( null != ObjectManagerScript.UIManagerScript.EventHandlerMainScript )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater( costValue );
				}
			}	
			
			DataManager.Instance().m_MyWeaponList.SetWeaponAbility
			(
				WeaponIndex,
				SlotIndex,
				AbilityType,
				AbilityLv,
				AbilityStarCount
			);
			
			// Overwrites the owned material count for this ability and star count with the
			// server's figure.
			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo( AbilityType , AbilityStarCount , count );
						
			// Plays the ability effect and refreshes the gun info popup, refreshes the weapon
			// select panel only while it is active, updates the main weapon area, and then closes
			// this popup.
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().ShowAbilityEffect();
			m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().SetGunInfo();
			
			if( null != ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select )
			{
				if( ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.activeSelf == true )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshWeaponInfo( WeaponIndex );
				}
			}
			
			m_EventHandlerMain.WeaponMiddleRefresh();	
			
			ClosePopup();
		}
		else if( -24 == Result )
		{
			// Result -24 gets its own message popup; other failure codes only re-enable requests.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002 , 0), LocalizationTable.GetLocalizationText( 25252 , 0 ) , null );
		}
		
		// Cleared for every result, so the buttons respond again whether the request succeeded or
		// failed.
		m_Request = false;					
	}
	
	private void On_BuyNow()
	{
		// Asks for confirmation, showing the total price m_NowBuyCount × m_NowBuyPrice; confirming
		// calls BuyMaterials.
		ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick );
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02
		(
			LocalizationTable.GetLocalizationText( 1002 , 0 ), 
			LocalizationTable.GetLocalizationText( 25253 , 0 , ""+(m_NowBuyCount*m_NowBuyPrice) ) , 
			new UIEHPopupBasic02.delegateResult( BuyMaterials ), null , "취소", "확인", false 
		);			
	}
	
	void BuyMaterials()
	{
		// Same guard-check-send pattern as On_Upgrade, but the price is checked in water.
		if( !m_Request )
		{
			
			if( true != ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice( CommonDefine.ItemPriceTypeDef.WATER, m_NowBuyCount * m_NowBuyPrice ) )
			{
				ClosePopup();
				return;
			}
			
			// The kit request uses the ability type, star count and quantity that SetData last
			// stored.
			CSDataProcessor.Instance().RequestGunAbilityKitBuy( (int)m_NowBuyType , m_NowBuyStarCount , m_NowBuyCount );
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading( 2, true, new UIEHPopupWaitLoading.delegatePopupClose( RequestComplete ) );
			m_Request = true;
		}		
	}
	
	void Process_Buy(RecvPacket packet)
	{
		// Read order: result, then on success price type, new balance, ability index, star count,
		// new material count.
		int Result = System.Int32.Parse( packet.Read() );
		
		if( 1 == Result )
		{
			int type 		= System.Int32.Parse( packet.Read() );
			int costValue 	= System.Int32.Parse( packet.Read() );
			int AbilityIndex= System.Int32.Parse( packet.Read() );				
			int StarCount 	= System.Int32.Parse( packet.Read() );
			int count 		= System.Int32.Parse( packet.Read() );
			
			if( CommonDefine.ItemPriceTypeDef.GOLD == type )					
			{
				DataManager.Instance().m_MyUserInfo.SetGamePoint(costValue);
				if( null != ObjectManagerScript.UIManagerScript.EventHandlerMainScript )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint( costValue );
				}
			}
			else if( CommonDefine.ItemPriceTypeDef.WATER == type )					
			{
				DataManager.Instance().m_MyUserInfo.SetGameCash(costValue);
				if( null != ObjectManagerScript.UIManagerScript.EventHandlerMainScript )
				{
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater( costValue );
				}
			}

			DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo( (EWeaponAbility)AbilityIndex , StarCount , count );
			
			// Rebuilds the whole popup from the updated counts, so the shortfall, price and button
			// states match the new material count.
			SetData( m_WeaponIndex , m_Slot );
		}
		
		m_Request = false;		
	}
	
	public void SetWater( int Water , bool AddShow = true )
	{
		// The old value is parsed from the label's current text, so the label must already hold an
		// integer; the delta is measured against what is shown, not against stored data.
		int OldWater = System.Int32.Parse( transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text );
		
		transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();

	    // Balances above 9999 shrink to 70% of the base scale so that five or more digits fit.
	    if( Water > 9999 )
		{
			Vector3 ChangeScale = m_CashScale*0.7f;
			
			transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = ChangeScale;
		}	
		else
		{
			transform.FindChild("Base/Goods/Water/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
		}
		
		if( true == AddShow )
		{
			// The delta keeps its sign: 1200 down to 1000 shows "-200", and an unchanged balance
			// shows "+0". The TweenAlpha is then restarted so the delta fades again.
			int ResultWater = Water - OldWater;
			
			if( ResultWater < 0 )
				transform.FindChild( "Base/Goods/Water/Button (BUTTON PLUS)/Label_Add" ).GetComponent<UILabel>().text = "" + ResultWater ;
			else
				transform.FindChild( "Base/Goods/Water/Button (BUTTON PLUS)/Label_Add" ).GetComponent<UILabel>().text = "+" + ResultWater ;

			UITweener.Begin<TweenAlpha>( transform.FindChild( "Base/Goods/Water/Button (BUTTON PLUS)/Label_Add" ).gameObject, transform.FindChild( "Base/Goods/Water/Button (BUTTON PLUS)/Label_Add" ).gameObject.GetComponent<TweenAlpha>().duration );
		}
		else
		{
			transform.FindChild( "Base/Goods/Water/Button (BUTTON PLUS)/Label_Add" ).GetComponent<UILabel>().text = string.Empty;
		}	
	}
	
	public void SetPoint( int Point , bool AddShow = true )
	{
		// Works like SetWater, but the threshold is 999999 and the shrink is to 90%.
		int OldPoint = System.Int32.Parse( transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
		
		transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();		
		
		if( Point > 999999 )
		{
			Vector3 ChangeScale = m_PointScale*0.9f;
			
			transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = ChangeScale;
		}	
		else
		{
			transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
		}
		
		if( true == AddShow )
		{
			int ResultGold = Point - OldPoint;
			
			if( ResultGold < 0 )
				transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "" + ResultGold;
			else
				transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + ResultGold;

			UITweener.Begin<TweenAlpha>( transform.FindChild( "Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add" ).gameObject, transform.FindChild( "Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add" ).gameObject.GetComponent<TweenAlpha>().duration );
		}	
		else
		{
			transform.FindChild("Base/Goods/Gold/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}
	
	public void SetHeart( int Heart , bool AddShow = true )
	{
		// Parses the old count from the label; Int32.Parse accepts the leading "+" that large
		// counts are given below.
		int OldHeart = System.Int32.Parse( transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text );
		
		// Counts above 999 are prefixed with "+", so 1500 shows "+1500"; this label is never
		// rescaled.
		if( Heart > 999 )
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
		else
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();

		if( true == AddShow )
		{
			int ResultHeart = Heart - OldHeart;
			
			if( ResultHeart < 0 )
				transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "" + ResultHeart;
			else
				transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + ResultHeart;

			UITweener.Begin<TweenAlpha>( transform.FindChild( "Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add" ).gameObject, transform.FindChild( "Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add" ).gameObject.GetComponent<TweenAlpha>().duration );
		}	
		else
		{
			transform.FindChild("Base/Goods/Heart/Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
		}
	}

	/// <summary>
	/// Close callback of the wait-loading popup; it sets the pending-request flag to the value the
	/// popup passes.
	/// </summary>
	private void RequestComplete(bool Flag)
	{
		m_Request = Flag;
	}
	
	
	private void On_Rollover()
	{
		// Shows the tooltip for the material type stored by SetData; before SetData, that type is
		// E_None.
		transform.Find("Base/Strong/BG_01/ToolTip").gameObject.SetActive(true);
		
		GunAbilityTable.AbilityDesc AbilityDesc = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc( (int)m_NowBuyType );
		transform.Find("Base/Strong/BG_01/ToolTip/TitleText2").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(12001,AbilityDesc.Ability);
	}
	
	private void On_Rollout()
	{
		// Hides the tooltip again when the pointer leaves.
		transform.Find("Base/Strong/BG_01/ToolTip").gameObject.SetActive(false);
	}
}
