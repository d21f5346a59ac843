/*
 * Fills a popup with compose prices for four weapon slots at one grade, and turns the player's
 * choice into a product code. Callers set the category and grade first, because Open calls
 * SetContents, which reads both. The slot whose index equals m_Category is priced with the _GOLD
 * item type, and every other slot with the plain type. Picking a slot stores that product's code
 * and opens a decision popup whose confirmation calls StartCompose. The random button first goes
 * through a warning popup to SelectRandom, then to the same decision popup. StartCompose closes
 * this popup and hands m_ProductCode to the delegate given to SetDelegate.
 */
using UnityEngine;

public class UIEHPopupWeaponComposeSelect : UIEventHandler
{
	/// <summary>
	/// Callback signature used to hand the chosen product code to whoever registered through
	/// SetDelegate.
	/// </summary>
	public delegate void delegateResult(int ProductCode);

	/// <summary>
	/// Set by SetDelegate and read only by StartCompose. While it is null, a confirmed composition
	/// neither closes this popup nor reports a code.
	/// </summary>
	private UIEHPopupWeaponComposeSelect.delegateResult okResult;

	/// <summary>
	/// Grade passed as the second argument of every product lookup in this class. It stays 0 until
	/// SetGrade is called.
	/// </summary>
	private int m_Grade;

	/// <summary>
	/// Product code of the most recent successful selection. Each slot handler, On_Random and
	/// SelectRandom overwrite it, and StartCompose reports whatever value it holds at that moment.
	/// </summary>
	private int m_ProductCode;

	/// <summary>
	/// Slot index, 0 to 3, whose price uses the _GOLD item type. The default -1 matches no slot, so
	/// all four slots use the plain types. For example, 2 gives Gun03 WEAPON_COMPOSE_SG_GOLD, while
	/// Gun01, Gun02 and Gun04 use WEAPON_COMPOSE_SMG, WEAPON_COMPOSE_AR and WEAPON_COMPOSE_SR.
	/// </summary>
	private int m_Category = -1;

	public UIEHPopupWeaponComposeSelect()
	{
	}

	protected override void Awake()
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

	/// <summary>
	/// Refreshes every slot's price from the current category and grade each time the popup opens.
	/// SetCategory and SetGrade must therefore come before Open to take effect on screen.
	/// </summary>
	public override void Open()
	{
		this.SetContents();
	}

	public override void Close()
	{
	}

	public void SetDelegate(UIEHPopupWeaponComposeSelect.delegateResult result)
	{
		this.okResult = result;
	}

	/// <summary>
	/// Only stores the value. The displayed prices change on the next SetContents or Open, not
	/// here.
	/// </summary>
	public void SetCategory(int Category)
	{
		this.m_Category = Category;
	}

	public void SetGrade(int Grade)
	{
		this.m_Grade = Grade;
	}

	/// <summary>
	/// Runs the same block once per slot, Gun01 to Gun04 in order. Each block picks the item type
	/// from m_Category, looks up the product at m_Grade, writes its price into Button02/Label_Price
	/// and sets Button02/Icon/Icon to the currency sprite. The four if/else pairs are independent,
	/// so at most one slot takes its _GOLD branch and the rest take their plain branch.
	/// </summary>
	public void SetContents()
	{
		ProductList.ProductInfo productInfoByItemTypeNParam01;
		// Slot Gun01 corresponds to category index 0.
		if (this.m_Category == 0)
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SMG_GOLD, this.m_Grade);
			// A missing product leaves this slot's label and icon exactly as they were before;
			// nothing is cleared or hidden.
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun01/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				// The icon code defaults to NONE, so a price type other than GOLD or WATER still
				// gets a sprite name, from GetItemIconInfo(NONE).
				int sortCode = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun01/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode);
				// NGUI's MakePixelPerfect resizes the widget to the newly assigned sprite's native
				// size, rather than keeping the previous sprite's dimensions.
				base.transform.FindChild("Base/Gun01/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			// Any category other than 0, including the default -1, prices Gun01 with the plain
			// type.
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SMG, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun01/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode2 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode2 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode2 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun01/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode2);
				base.transform.FindChild("Base/Gun01/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		// Slot Gun02 corresponds to index 1. The check starts again from m_Category instead of
		// chaining on the previous slot, so every slot gets priced.
		if (this.m_Category == 1)
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_AR_GOLD, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun02/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode3 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode3 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode3 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun02/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode3);
				base.transform.FindChild("Base/Gun02/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_AR, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun02/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode4 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode4 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode4 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun02/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode4);
				base.transform.FindChild("Base/Gun02/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		// Slot Gun03 corresponds to index 2 and is priced the same way.
		if (this.m_Category == 2)
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SG_GOLD, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun03/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode5 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode5 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode5 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun03/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode5);
				base.transform.FindChild("Base/Gun03/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SG, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun03/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode6 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode6 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode6 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun03/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode6);
				base.transform.FindChild("Base/Gun03/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		// Slot Gun04 corresponds to index 3 and is the last slot filled. The random option gets no
		// price here; its product is looked up only when it is chosen.
		if (this.m_Category == 3)
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SR_GOLD, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun04/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode7 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode7 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode7 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun04/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode7);
				base.transform.FindChild("Base/Gun04/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		else
		{
			productInfoByItemTypeNParam01 = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SR, this.m_Grade);
			if (productInfoByItemTypeNParam01 != null)
			{
				base.transform.FindChild("Base/Gun04/Button02/Label_Price").GetComponent<UILabel>().text = productInfoByItemTypeNParam01.Price.ToString();
				int sortCode8 = CommonDefine.ItemIconTypeDef.NONE;
				if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.GOLD)
				{
					sortCode8 = CommonDefine.ItemIconTypeDef.GOLD;
				}
				else if (productInfoByItemTypeNParam01.PriceType == CommonDefine.ItemPriceTypeDef.WATER)
				{
					sortCode8 = CommonDefine.ItemIconTypeDef.WATER;
				}
				base.transform.FindChild("Base/Gun04/Button02/Icon/Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(sortCode8);
				base.transform.FindChild("Base/Gun04/Button02/Icon/Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// Dismisses the popup without reporting anything. The click sound is skipped when no sound
	/// manager exists, and the popup manager closes the popup before the object is deactivated.
	/// </summary>
	public void On_Close()
	{
		if (ObjectManagerScript.SoundManagerScript != null)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		}
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Behaves exactly like On_Close and does not call okResult. A product code reaches the caller
	/// only through StartCompose.
	/// </summary>
	public void On_Yes()
	{
		if (ObjectManagerScript.SoundManagerScript != null)
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		}
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Handles the Gun01 slot. The item-type choice mirrors SetContents, so the price sent to the
	/// decision popup matches the price shown on the button.
	/// </summary>
	private void On_SelectSMG()
	{
		ProductList.ProductInfo productInfo;
		if (this.m_Category == 0)
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SMG_GOLD, this.m_Grade);
		}
		else
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SMG, this.m_Grade);
		}
		if (productInfo != null)
		{
			// Stored before the decision popup opens, because StartCompose takes no arguments and
			// reads the code from this field.
			this.m_ProductCode = productInfo.ProductCode;
			// Passes slot index 0, the price type and the price cast to int, with StartCompose as
			// the confirmation callback. A null lookup opens nothing and leaves m_ProductCode
			// unchanged.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecision(0, 8, productInfo.PriceType, (int)productInfo.Price, new UIEHPopupWeaponComposeDecision.delegateResult(this.StartCompose));
		}
	}

	/// <summary>
	/// Same flow as On_SelectSMG for Gun02, using category index 1 and the AR item types.
	/// </summary>
	private void On_SelectAR()
	{
		ProductList.ProductInfo productInfo;
		if (this.m_Category == 1)
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_AR_GOLD, this.m_Grade);
		}
		else
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_AR, this.m_Grade);
		}
		if (productInfo != null)
		{
			this.m_ProductCode = productInfo.ProductCode;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecision(1, 8, productInfo.PriceType, (int)productInfo.Price, new UIEHPopupWeaponComposeDecision.delegateResult(this.StartCompose));
		}
	}

	/// <summary>
	/// Same flow as On_SelectSMG for Gun03, using category index 2 and the SG item types.
	/// </summary>
	private void On_SelectSG()
	{
		ProductList.ProductInfo productInfo;
		if (this.m_Category == 2)
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SG_GOLD, this.m_Grade);
		}
		else
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SG, this.m_Grade);
		}
		if (productInfo != null)
		{
			this.m_ProductCode = productInfo.ProductCode;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecision(2, 8, productInfo.PriceType, (int)productInfo.Price, new UIEHPopupWeaponComposeDecision.delegateResult(this.StartCompose));
		}
	}

	/// <summary>
	/// Same flow as On_SelectSMG for Gun04, using category index 3 and the SR item types.
	/// </summary>
	private void On_SelectSR()
	{
		ProductList.ProductInfo productInfo;
		if (this.m_Category == 3)
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SR_GOLD, this.m_Grade);
		}
		else
		{
			productInfo = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE_SR, this.m_Grade);
		}
		if (productInfo != null)
		{
			this.m_ProductCode = productInfo.ProductCode;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecision(3, 8, productInfo.PriceType, (int)productInfo.Price, new UIEHPopupWeaponComposeDecision.delegateResult(this.StartCompose));
		}
	}

	/// <summary>
	/// Handles the random option. It looks up the single WEAPON_COMPOSE item type, which has no
	/// _GOLD variant and ignores m_Category, and asks for a warning confirmation before the
	/// decision popup.
	/// </summary>
	private void On_Random()
	{
		ProductList.ProductInfo productInfoByItemTypeNParam = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE, this.m_Grade);
		if (productInfoByItemTypeNParam != null)
		{
			this.m_ProductCode = productInfoByItemTypeNParam.ProductCode;
			// The warning popup's callback takes no arguments, so it goes to SelectRandom, which
			// repeats the lookup itself.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecisionWarn(new UIEHPopupWeaponComposeWarn.delegateResult(this.SelectRandom));
		}
	}

	/// <summary>
	/// Second stage of the random path, reached when the warning is accepted. It repeats the
	/// WEAPON_COMPOSE lookup, resets m_ProductCode and opens the decision popup with slot index -1
	/// instead of 0 to 3.
	/// </summary>
	private void SelectRandom()
	{
		ProductList.ProductInfo productInfoByItemTypeNParam = DataManager.Instance().m_ProductList.GetProductInfoByItemTypeNParam01(CommonDefine.ItemTypeDef.WEAPON_COMPOSE, this.m_Grade);
		if (productInfoByItemTypeNParam != null)
		{
			this.m_ProductCode = productInfoByItemTypeNParam.ProductCode;
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeaponComposeDecision(-1, 8, productInfoByItemTypeNParam.PriceType, (int)productInfoByItemTypeNParam.Price, new UIEHPopupWeaponComposeDecision.delegateResult(this.StartCompose));
		}
	}

	/// <summary>
	/// Confirmation callback shared by all five choices. With a delegate present, it first closes
	/// and deactivates this popup and only then reports m_ProductCode, the code stored by the last
	/// selection that succeeded.
	/// </summary>
	private void StartCompose()
	{
		if (this.okResult != null)
		{
			this.m_PopupManger.ClosePopup(base.gameObject, true, false);
			base.gameObject.SetActive(false);
			this.okResult(this.m_ProductCode);
		}
	}

	/// <summary>
	/// Ignores every received packet; this popup does no network handling.
	/// </summary>
	public override void Process_Packet(RecvPacket packet)
	{
	}

	/// <summary>
	/// Passing true hides the Base/Icon_Close object and passing false shows it.
	/// </summary>
	public void SetInvisibleClose(bool InvisibleClose)
	{
		if (InvisibleClose)
		{
			base.transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
		}
		else
		{
			base.transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
		}
	}
}
