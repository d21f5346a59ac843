/// <summary>
/// Item product codes. The three packages of the server's package state, in its order, are the
/// three package groups of MyUserInfo.SetBuyPakage, each by its first product code.
/// </summary>
public class ItemInfo
{
	public static class ItemCode
	{
		public const int eItemCode_PACKAGE_BUFF = 14003;
		public const int eItemCode_PACKAGE_BOOST = 14004;
		public const int eItemCode_PACKAGE_DARKWINGSKIN = 14007;
	}
}
