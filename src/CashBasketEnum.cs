namespace Shop
{
	/// <summary>
	/// Shop categories: the tab PopupManager.Open_Buys starts on (UIEHPopupBuys: 3 weapons, 5 dogs).
	/// </summary>
	public static class CashBasketEnum
	{
		public static class ECASHCART_CATEGORY
		{
			public const int EGUN = 3;
			public const int EDOG = 5;
		}
	}
}
