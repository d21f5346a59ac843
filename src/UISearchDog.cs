/*
 * Shows up to three dog slots side by side in one scroll row. SetItemInfo takes three slot codes:
 * a positive value is an owned dog index, -1 shows Empty, -2 shows Add Slot, and any value of -100
 * or below hides the slot. Other values show the slot with all of its parts hidden. Update treats
 * a press and release on this row's collider that moves less than 10 pixels as a tap, and picks
 * the slot by comparing the x position with the Line1 and Line2 screen positions. It also spins
 * the loading ring of any slot whose dog is searching. Tapping an Add Slot opens a purchase
 * confirmation for a dog inventory extension.
 */
using UnityEngine;

public class UISearchDog : UIScrollItem  
{
	UISearchDogList       m_ItemList;

	int m_Index;		
	
	/// <summary>
	/// Mode set through SetType. It is passed to the dog info popup, and in UI_SELECT mode it stops
	/// searching dogs from opening.
	/// </summary>
	CommonDefine.EDogInfoMode m_Type;
	/// <summary>
	/// Raw slot codes, using the same encoding as SetItemInfo's arguments.
	/// </summary>
	int m_DogIndex1;
	int m_DogIndex2;
	int m_DogIndex3;
	
	/// <summary>
	/// Set on a press only when the list panel is not blocked and the row is active, and cleared on
	/// every release. Only a press that started under those conditions can select a slot.
	/// </summary>
	bool m_OnRelease;
	Vector3 m_MousePos;
	
	GameObject Slot01;
	GameObject Slot02;
	GameObject Slot03;
	
	/// <summary>
	/// Screen-space x boundaries between slots 1 and 2 and between slots 2 and 3.
	/// </summary>
	Vector3 	m_CheckPos1;
	Vector3 	m_CheckPos2;
	
	/// <summary>
	/// True while the dog in that slot is searching. This drives the ring rotation and, in
	/// UI_SELECT mode, blocks selection.
	/// </summary>
	bool		m_IsSearchingNow1;
	bool		m_IsSearchingNow2;
	bool		m_IsSearchingNow3;
	
	/// <summary>
	/// Product code saved when the confirmation opens, so BuyDogInven looks up the same product
	/// again.
	/// </summary>
	int			m_InvenProductCode;
	
	/// <summary>
	/// Set when the purchase request is sent, and cleared by SetItemInfo and BuyRequestComplete.
	/// </summary>
	bool		m_BuyRequest;

	/// <summary>
	/// Reused every frame; only z is ever set.
	/// </summary>
	Vector3		rotate;
	
	GameObject	SearchCircle01;
	GameObject	SearchCircle02;
	GameObject	SearchCircle03;

	// Use this for initialization
	public void Awake () 
	{
		base.Awake();
		
		// Caches the slots and loading rings, and converts the Line1 and Line2 world positions to
		// screen positions through the popup UI camera.
		Slot01 = transform.Find("Slot01").gameObject;
		Slot02 = transform.Find("Slot02").gameObject;
		Slot03 = transform.Find("Slot03").gameObject;
		
		m_CheckPos1 = transform.Find("Line1").transform.position;
		m_CheckPos1 = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CheckPos1);
		
		m_CheckPos2 = transform.Find("Line2").gameObject.transform.position;
		m_CheckPos2 = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CheckPos2);
		
		m_IsSearchingNow1 = false;
		m_IsSearchingNow2 = false;
		m_IsSearchingNow3 = false;
		
		SearchCircle01 = transform.Find("Slot01/Dogs 01/State 01/Loading Ring").gameObject;
		SearchCircle02 = transform.Find("Slot02/Dogs 01/State 01/Loading Ring").gameObject;
		SearchCircle03 = transform.Find("Slot03/Dogs 01/State 01/Loading Ring").gameObject;
	}
	
	public override void Initialize ()
	{
	}

	void Start () 
	{
		// Repeats the Awake conversion so the boundaries use the line positions as they are at
		// Start.
		m_CheckPos1 = transform.Find("Line1").transform.position;
		m_CheckPos1 = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CheckPos1);
		
		m_CheckPos2 = transform.Find("Line2").gameObject.transform.position;
		m_CheckPos2 = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CheckPos2);
	}

	void Update()
	{
		base.Update();
		
		if(Input.GetMouseButtonDown(0))
		{
			// The press is ignored when IsBlocker returns true for the list panel's depth.
			if(ObjectManagerScript.UIManagerScript.IsBlocker(m_ItemList.GetComponent<UIPanel>().depth) == false)
			{
				if(this.gameObject.activeInHierarchy == true)
				{
					m_OnRelease = true;
					m_MousePos = Input.mousePosition;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(m_OnRelease == true)
			{
				RaycastHit rchInfo;
				// Casts a ray from the popup camera. The tap counts only if the collider hit
				// belongs to this row's own GameObject.
				Ray ray = ObjectManagerScript.CameraUIPopup.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray, out rchInfo);

				if(rchInfo.collider != null)
				{
					if(rchInfo.collider.gameObject == this.gameObject)
					{
						// Tap tolerance example: a press at (100,200) and release at (106,208) is
						// exactly 10 apart, which is not less than 10, so it is ignored. A release
						// at (103,204) is 5 apart and selects a slot.
						if( Vector3.Distance( m_MousePos , Input.mousePosition ) < 10)
						{
							// An x left of Line1 picks slot 1, an x left of Line2 picks slot 2,
							// and anything further right picks slot 3.
							if( Input.mousePosition.x < m_CheckPos1.x )
							{
								On_SelectSlot01();
							}
							else if( Input.mousePosition.x < m_CheckPos2.x )
							{
								On_SelectSlot02();
							}
							else
							{
								On_SelectSlot03();
							}
						}
					}
				}
			}
			
			// Cleared on every release, even when the tap missed this row.
			m_OnRelease = false;
		}
		
		// Spins at -420 degrees per second about z, scaled by frame time; at 60 fps that is -7
		// degrees per frame.
		rotate.z = -420 * Time.deltaTime;
		
		if(m_IsSearchingNow1)
		{
			SearchCircle01.gameObject.transform.Rotate(rotate);
		}
		
		if(m_IsSearchingNow2)
		{
			SearchCircle02.gameObject.transform.Rotate(rotate);
		}
		
		if(m_IsSearchingNow3)
		{
			SearchCircle03.gameObject.transform.Rotate(rotate);
		}
	}
	
	public void SetItemList(UISearchDogList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}
	
	public void SetType(int Type)
	{
		m_Type = (CommonDefine.EDogInfoMode)Type;
	}
	
	public void SetItemInfo(int Index1, int Index2, int Index3)
	{
		// Row objects are reused for different data, so the flags are reset here.
		// SetItemDetailInfo sets the searching flag again for each dog that is still searching.
		m_BuyRequest = false;
		
		m_IsSearchingNow1 = false;
		m_IsSearchingNow2 = false;
		m_IsSearchingNow3 = false;
		
		m_DogIndex1 = Index1;
		m_DogIndex2 = Index2;
		m_DogIndex3 = Index3;
		
		Slot01.SetActive(false);
		Slot02.SetActive(false);
		Slot03.SetActive(false);
		
		// -100 is the hide threshold: -99 and above fill the slot, while -100 and below leave it
		// inactive.
		if(Index1 > -100)
		{
			SetItemDetailInfo(Slot01, Index1);
		}
		
		if(Index2 > -100)
		{
			SetItemDetailInfo(Slot02, Index2);
		}
		
		if(Index3 > -100)
		{
			SetItemDetailInfo(Slot03, Index3);
		}
	}
	
	/// <summary>
	/// Activates the slot, hides Add Slot, Dogs 01 and Empty, then shows the one part that matches
	/// DogIndex.
	/// </summary>
	void SetItemDetailInfo(GameObject Item, int DogIndex)
	{
		Item.transform.gameObject.SetActive(true);
		
		Item.transform.Find("Add Slot").gameObject.SetActive(false);
		Item.transform.Find("Dogs 01").gameObject.SetActive(false);
		Item.transform.Find("Empty").gameObject.SetActive(false);
		
		if(DogIndex > 0)
		{
			Item.transform.Find("Dogs 01").gameObject.SetActive(true);
			
			// If either lookup fails, Dogs 01 stays visible with whatever contents it already had.
			MyDogList.MYDogInfo pMyDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfoByIndex(DogIndex);
			
			if(pMyDogInfo != null)
			{
				SearchDogTable.DogInfo	pDogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(pMyDogInfo.DogSN);
				
				if(pDogInfo != null)
				{
					Item.transform.Find("Dogs 01/Lv").gameObject.GetComponent<UILabel>().text = pMyDogInfo.GetDogLv().ToString();
					Item.transform.Find("Dogs 01/Dog Icon/Dog Icon").GetComponent<UISprite>().spriteName = pDogInfo.spriteName;
					Item.transform.Find("Dogs 01/Dog Icon/Dog Icon").GetComponent<UISprite>().MakePixelPerfect();
					
					// An ability of E_None hides its icon. If the ability description is not
					// found, the icon is left as it was.
					if(pMyDogInfo.GetSpecialAbility01() == EDogAbility.E_None)
					{
						Item.transform.Find("Dogs 01/Skill Icon01").gameObject.SetActive(false);
					}
					else
					{
						SearchDogTable.DogAbilityDesc pDesc = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)pMyDogInfo.GetSpecialAbility01());
						
						if(pDesc != null)
						{
							Item.transform.Find("Dogs 01/Skill Icon01").gameObject.SetActive(true);
							Item.transform.Find("Dogs 01/Skill Icon01").GetComponent<UISprite>().spriteName = pDesc.IconNameMini;
							Item.transform.Find("Dogs 01/Skill Icon01").GetComponent<UISprite>().MakePixelPerfect();
						}
					}
					
					if(pMyDogInfo.GetSpecialAbility02() == EDogAbility.E_None)
					{
						Item.transform.Find("Dogs 01/Skill Icon02").gameObject.SetActive(false);
					}
					else
					{
						SearchDogTable.DogAbilityDesc pDesc = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)pMyDogInfo.GetSpecialAbility02());
						
						if(pDesc != null)
						{
							Item.transform.Find("Dogs 01/Skill Icon02").gameObject.SetActive(true);
							Item.transform.Find("Dogs 01/Skill Icon02").GetComponent<UISprite>().spriteName = pDesc.IconNameMini;
							Item.transform.Find("Dogs 01/Skill Icon02").GetComponent<UISprite>().MakePixelPerfect();
						}
					}
					
					if(DataManager.Instance().m_MyDogSearchInfo.IsSeachingDog(DogIndex) == true)
					{
						Item.transform.Find("Dogs 01/State 01").gameObject.SetActive(true);
						
						// The slot is identified by object reference, so the matching searching
						// flag drives that slot's ring in Update.
						if(Slot01 == Item)
						{
							m_IsSearchingNow1 = true;
						}
						else if(Slot02 == Item)
						{
							m_IsSearchingNow2 = true;
						}
						else if(Slot03 == Item)
						{
							m_IsSearchingNow3 = true;
						}
					}
					else
					{
						Item.transform.Find("Dogs 01/State 01").gameObject.SetActive(false);
						
						if(Slot01 == Item)
						{
							m_IsSearchingNow1 = false;
						}
						else if(Slot02 == Item)
						{
							m_IsSearchingNow2 = false;
						}
						else if(Slot03 == Item)
						{
							m_IsSearchingNow3 = false;
						}
					}
				}
			}
		}
		else if(DogIndex == -1)
		{
			Item.transform.Find("Empty").gameObject.SetActive(true);
		}
		else if(DogIndex == -2)
		{
			Item.transform.Find("Add Slot").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// A searching dog in UI_SELECT mode does nothing. Any other positive code opens the info
	/// popup, -2 starts the purchase, and all other codes are ignored.
	/// </summary>
	void On_SelectSlot01()
	{
		if(m_DogIndex1 > 0)
		{
			if(m_Type == CommonDefine.EDogInfoMode.UI_SELECT && m_IsSearchingNow1 == true)
			{

			}
			else
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingDogInfo(m_Type, m_DogIndex1);
			}
		}
		else if(m_DogIndex1 == -2)
		{
			On_BuyInven();
		}
	}
	
	void On_SelectSlot02()
	{
		if(m_DogIndex2 > 0)
		{
			if(m_Type == CommonDefine.EDogInfoMode.UI_SELECT && m_IsSearchingNow2 == true)
			{
			}
			else
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingDogInfo(m_Type, m_DogIndex2);
			}
		}
		else if(m_DogIndex2 == -2)
		{
			On_BuyInven();
		}
	}
	
	void On_SelectSlot03()
	{
		if(m_DogIndex3 > 0)
		{
			if(m_Type == CommonDefine.EDogInfoMode.UI_SELECT && m_IsSearchingNow3 == true)
			{
			}
			else
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopSearchingDogInfo(m_Type, m_DogIndex3);
			}
		}
		else if(m_DogIndex3 == -2)
		{
			On_BuyInven();
		}
	}
	
	void On_BuyInven()
	{
		// Finds the dog inventory extension product and chooses the message text by price type.
		// Price types other than gold and water open no popup.
		ProductList.ProductInfo pProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(CommonDefine.ItemTypeDef.DOG_INVENTORY_EXT, 0);
		
		if(pProductInfo != null)
		{
			m_InvenProductCode = pProductInfo.ProductCode;
			
			if(pProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25294, 0, new string[] {pProductInfo.Amount.ToString(), pProductInfo.Price.ToString()}), BuyDogInven, null, "취소", "확인", false);
			}
			else if(pProductInfo.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic02(LocalizationTable.GetLocalizationText(1002, 0), LocalizationTable.GetLocalizationText(25295, 0, new string[] {pProductInfo.Amount.ToString(), pProductInfo.Price.ToString()}), BuyDogInven, null, "취소", "확인", false);
			}
		}
	}
	
	void BuyDogInven()
	{
		// Looks the product up again by its saved code. Nothing is sent if it is missing or
		// CheckPrice returns false.
		ProductList.ProductInfo pProductInfo = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(m_InvenProductCode);
		
		if(pProductInfo != null)
		{
			if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice(pProductInfo.PriceType, pProductInfo.Price) == false)
			{
				return;
			}
		}
		else
		{
			return;
		}
		
		m_BuyRequest = true;
		
		// Sends the extension request and then opens the wait-loading popup with
		// BuyRequestComplete as its callback.
		CSDataProcessor.Instance().RequestDogSearchDogInvenExt(m_InvenProductCode);
		
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, BuyRequestComplete);
	}
	
	/// <summary>
	/// Clears the request flag whether or not the request succeeded; Success is not read.
	/// </summary>
	public void BuyRequestComplete(bool Success)
	{
		m_BuyRequest = false;
	}
}
