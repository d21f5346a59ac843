/*
 * Shows two lucky bag offers from the product table and starts a purchase for the chosen one:
 * through PurchaseManager on handheld devices and through a test buy request elsewhere.
 * m_ProductCode is allocated in Initialize and filled in Open, so Initialize must run first.
 * m_Request blocks further buy presses while a test request is pending.
 */
using UnityEngine;

public class UIEHPopupLuckBag : UIEventHandler 
{
	int m_DeviceType;
	int[] m_ProductCode;
	bool m_Request;

	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
	    
	}


	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize () 
	{
		base.Initialize();

		m_DeviceType = 0;
		
		m_ProductCode = new int[2];
		
		m_Request = false;
	}

	public override void Open ()
	{
		// Table lookups made from Open use device type 1, replacing the 0 set in Initialize.
		m_DeviceType = 1;
		
		SetLuckBagInfo(transform.Find("Base/LuckyBag01").gameObject, 0);
		SetLuckBagInfo(transform.Find("Base/LuckyBag02").gameObject, 1);
	}

	public override void Close()
	{
		
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		ClosePopup ();
	}

	void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Stores the bag's product code at slot Index even when no product info exists for it. The
	/// name, description and price labels are written only when that info exists; the buy button
	/// then shows the dollar icon and the event price.
	/// </summary>
	void SetLuckBagInfo(GameObject Obj, int Index)
	{
		ProductTable.LuckBagEventInfo Info = ObjectManagerScript.ProductTableScript.GetLuckBagEventInfo(m_DeviceType, Index);
		
		m_ProductCode[Index] = Info.ProductCode;
		
		ProductTable.ProductInfo ProductCodeInfo = ObjectManagerScript.ProductTableScript.GetProductInfo(m_ProductCode[Index]);
		if (ProductCodeInfo != null)
		{
			Obj.transform.Find("Label_01").GetComponent<UILabel>().text = ProductCodeInfo.ProductName;
			Obj.transform.Find("Label_02").GetComponent<UILabel>().text = ProductCodeInfo.ProductComments;

			Obj.transform.Find("Button_Buy/Icon_Won").gameObject.SetActive(false);
			Obj.transform.Find("Button_Buy/Icon_Dollar").gameObject.SetActive(true);
			Obj.transform.Find("Button_Buy/Buy_Font").GetComponent<UILabel>().text = Info.Price.ToString();
		}
	}

	void On_Buy()
	{
		// Only the non-handheld path sets m_Request. The wait popup receives SetRequest as its
		// close callback, and the value it passes becomes the new flag, so true keeps both buy
		// buttons locked.
		if (!m_Request)
		{
            if (UnityEngine.SystemInfo.deviceType == DeviceType.Handheld)
            {
                GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(m_ProductCode[0]);
			}
			else
			{
                CSDataProcessor.Instance().RequestBuyWaterForTest(m_ProductCode[0]);
				
				SetRequest(true);
				
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequest));
			}
		}
	}
	
	void On_Buy2()
	{
		if (!m_Request)
		{
			if (UnityEngine.SystemInfo.deviceType == DeviceType.Handheld)
                GameObject.Find("Game").GetComponent<PurchaseManager>().PurchaseItem(m_ProductCode[1]);
			else
			{
                CSDataProcessor.Instance().RequestBuyWaterForTest(m_ProductCode[1]);

				SetRequest(true);
				
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(SetRequest));
			}
		}
	}

	public void SetRequest(bool Success)
	{
		m_Request = Success;
	}
}
