/// <summary>
/// Game-wide constants and the small id groups shared by the UI, the tables and the server packets.
/// Groups that callers pass or compare as plain int are classes of const int; the others are enums.
/// </summary>
public static class CommonDefine
{
	// Level and grade limits; they size the table arrays.
	public const int MAX_ACCOUNT_Lv = 100;
	public const int MAX_CHARACTER_Lv = 60;
	public const int MAX_WEAPON_Lv = 30;
	public const int MAX_WEAPON_Grade = 6;
	public const int MAX_WEAPON_UPGRADE_GRADE = 5;
	public const int MAX_WEAPON_ABILITY_NUM = 17;
	public const int MAX_WEAPON_ABILITY_Lv = 5;
	public const int MAX_EQUIP_Grade = 5;
	public const int MAX_EQUIP_Lv = 30;
	public const int MAX_Dog_Default_Lv = 10;
	public const int MAX_Dog_Lv = 20;
	public const int MAX_GUNCOMPOSE_MATERIAL_COUNT = 3;

	// An object this far ahead of the player (along z) is respawned.
	public const float MAX_OBJECT_RESPAWN_DISTANCE = 30.0f;

	// In-game shop item codes.
	public const int InGameItem_Continue_Code = 1011;
	public const int InGameItem_Bat_Code = 1012;

	public enum EGameMode
	{
		GAME_MODE_NONE = 0,
		GAME_MODE_TUTORIAL,
		GAME_MODE_DEFENCE,
		GAME_MODE_MISSION,
		GAME_MODE_SURVIVAL,
		GAME_MODE_NEW_SURVIVAL,
		GAME_MODE_INFINITY,
		GAME_MODE_DUNGEON,
		GAME_MODE_PVP,
		GAME_MODE_1945_METALZOMBIE,
	}

	// Item kinds of products and rewards: 0 cash (water), 1 gold, 3 weapon, 4 equipment.
	public static class ItemTypeDef
	{
		public const int WATER = 0;
		public const int GOLD = 1;
		public const int FRIEND_POINT = 2;
		public const int WEAPON = 3;
		public const int EQUIPMENT = 4;
		public const int INGAME_ITEM = 5;
		public const int WEAPON_BOX = 6;
		public const int EQUIPMENT_BOX = 7;
		public const int HEART = 8;
		public const int EVENT_ITEM = 9;
		public const int RANDOM_BOX = 10;
		public const int RANDOM_BOX_EQUIPMENT = 11;
		public const int RANDOM_BOX_WEAPONBOX = 12;
		public const int RANDOM_BOX_WEAPONBOX_BEST = 13;
		public const int RANDOM_BOX_HEART = 14;
		public const int DOG = 15;
		public const int DOG_BOX = 16;
		public const int DOG_INVENTORY_EXT = 17;
		public const int CHARACTER = 18;
		public const int WEAPON_TRANSCEND_MATERIAL = 19;
		public const int WEAPON_TRANSCEND_MATERIAL_BOX_NORMAL = 20;
		public const int WEAPON_TRANSCEND_MATERIAL_BOX_HIGH = 21;
		public const int WEAPON_ABILITY_KIT = 22;
		public const int WEAPON_ABILITY_KTI_RARE3 = 23;
		public const int WEAPON_SPECIAL_ABILITY_MATERIAL = 24;
		public const int PVP_TREASURE_TICKET = 25;
		public const int AWAKEN_POSION = 26;
		public const int AWAKEN_POSION_BOX = 27;
		public const int ARCANE_PIECE = 28;
		public const int EXP_BOOST_LAMP = 29;
		public const int VIP_PACKAGE = 30;
		public const int VIP_BOOSTER = 31;
		public const int WEAPON_SLOT = 32;
		public const int WEAPON_INVENTORY_EXT = 33;
		public const int EQUIPMENT_INVENTORY_EXT = 34;
		public const int WEAPON_BOX_BEST = 35;
		public const int WEAPON_BOX_LIMIT_SALE = 36;
		public const int WEAPON_LEVEL_UPGRADE = 37;
		public const int EQUIPMENT_LEVEL_UPGRADE = 38;
		public const int WEAPON_COMPOSE = 39;
		public const int WEAPON_COMPOSE_SMG = 40;
		public const int WEAPON_COMPOSE_SMG_GOLD = 41;
		public const int WEAPON_COMPOSE_AR = 42;
		public const int WEAPON_COMPOSE_AR_GOLD = 43;
		public const int WEAPON_COMPOSE_SG = 44;
		public const int WEAPON_COMPOSE_SG_GOLD = 45;
		public const int WEAPON_COMPOSE_SR = 46;
		public const int WEAPON_COMPOSE_SR_GOLD = 47;
		public const int PACKAGE_ITEM = 48;
		public const int NEW_PACKAGE = 49;
		public const int BAND_ITEMS = 50;
	}

	// Price kinds: 0 water and 1 gold, as the skill price types.
	public static class ItemPriceTypeDef
	{
		public const int WATER = 0;
		public const int GOLD = 1;
		public const int CASH_DOLLAR = 2;
		public const int CASH_WON = 3;
	}

	public static class ItemIconTypeDef
	{
		public const int NONE = 0;
		public const int GOLD = 1;
		public const int WATER = 2;
		public const int DOLLAR = 3;
		public const int WON = 4;
		public const int GOLD_MID01 = 5;
		public const int WATER_MID01 = 6;
		public const int HEART_MID01 = 7;
		public const int FRIEND_POINT = 8;
		public const int WEAPONBOX = 9;
		public const int WEAPONBOX_MID = 10;
		public const int WEAPONBOX_MID_BEST = 11;
		public const int EQUIPBOX_MID_BEST = 12;
		public const int DOG_BOX_BEST = 13;
		public const int RANDOM_BOX = 14;
		public const int WEAPON_BOX_LIMIT_SALE = 15;
		public const int WEAPON_TRANSCEND_MATERIAL_BOX_NORMAL = 16;
		public const int WEAPON_TRANSCEND_MATERIAL_BOX_HIGH = 17;
	}

	public static class ItemDetailTypeDef
	{
		public const int VIP_BOOSTER_FREE = 0;
		public const int VIP_BOOSTER_LV1 = 1;
		public const int VIP_BOOSTER_LV2 = 2;
	}

	// Index into the 9 weapon material counts: grades 1-2 use Low_All, grades 3-4 Mid_*, grade 5
	// High_*, each ordered by gun category SMG, AR, SG, SR (GameServiceInfo.GetGunComposeMaterial).
	public enum EWeaponMaterialType
	{
		Low_All = 0,
		Mid_SMG,
		Mid_AR,
		Mid_SG,
		Mid_SR,
		High_SMG,
		High_AR,
		High_SG,
		High_SR,
	}

	// Awaken potion ids, cast from ints: gun category + 1, index 0..4 of the potion counts.
	public enum EWeaponAwakenType
	{
	}

	// Upgrade list modes; the transcend list is opened with 8 and the equipment lists with 4.
	public enum EUpgradeMode
	{
		UI_UPGRADE_WEAPON_LEVEL = 0,
		UI_UPGRADE_WEAPON_COMPOSE,
		UI_UPGRADE_WEAPON_SELL,
		UI_UPGRADE_WEAPON_SELECT,
		UI_UPGRADE_EQUIP_LEVEL,
		UI_UPGRADE_EQUIP_COMPOSE,
		UI_UPGRADE_EQUIP_SELL,
		UI_ARCANE_GRANT,
		UI_UPGRADE_WEAPON_TRANSCEND,
		UI_UPGRADE_DOG_LEVEL,
		UI_UPGRADE_DOG_SELL,
	}

	// Dog info modes; the search list is opened with 0 and the choose-dog list with 1.
	public enum EDogInfoMode
	{
		UI_DEFAULT = 0,
		UI_SELECT,
		UI_INFO,
		UI_LVUP,
		UI_LVFULL,
	}

	// Sent to the server as int.
	public enum EFriendPointType
	{
		EFriendPoint_SEND_HEART = 0,
		EFriendPoint_HELP_FIRE_THANKS,
		EFriendPoint_NEW_RANK,
		EFriendPoint_NEW_RECORD,
	}

	// Event type of a product event sent by the server.
	public enum CashEvent
	{
		FirstBuy = 1,
		EventBuy,
	}

	// Shortcut popup kinds (MaterialsInfo.SetType): 1 gold, 2 awaken potion, 3 weapon material.
	public enum EMaterialsType
	{
		Gold = 1,
		Catalyst = 2,
		UPGRADE = 2,
		Weaponkey = 3,
	}

	// Server error results; 1 is success, so no error uses it.
	public enum EErrorCode
	{
		ErrorCode_NONE = 0,
		ErrorCode_NOT_ENOUGH_POINT = 2,
		ErrorCode_NOT_ENOUGH_CASH,
		ErrorCode_NOT_ENOUGH_HEART,
		ErrorCode_NOT_ENOUGH_FRIENDPOINT,
		ErrorCode_NOT_ENOUGH_PORTION,
		ErrorCode_NOT_ENOUGH_PVPTICKET,
		ErrorCode_NOT_ENOUGH_WEAPONKIT,
		ErrorCode_NOT_ENOUGH_WEAPONMATERIAL,
		ErrorCode_NOT_ENOUGH_ABILITY_MATERIAL,
		ErrorCode_NOT_ENOUGH_WEAPONINVEN,
		ErrorCode_NOT_ENOUGH_EQUIPINVEN,
		ErrorCode_NOT_ENOUGH_DOGINVEN,
		ErrorCode_ALREADY_BUY,
		ErrorCode_ALREADY_COUPON_USE,
		ErrorCode_ALREADY_DELETE_MAIL,
		ErrorCode_DATABASE_CONNECT_FAIL,
		ErrorCode_DOG_SEARCH_ALREADY_COMPLETE,
		ErrorCode_GAME_DELETE_USER,
		ErrorCode_GAME_PLAYCOUNT_INVALLID,
		ErrorCode_GAME_START_INVALLID,
		ErrorCode_HOST_MISSION_START_FAIL,
		ErrorCode_INVALLID_COUPON,
		ErrorCode_USED_COUPON,
		ErrorCode_MAX_USED_COUPON,
		ErrorCode_INVITE_COUNT_FULL,
		ErrorCode_MISSION_CONDITION_FAIL_PREV,
		ErrorCode_MISSION_CONDITION_FAIL_STAR,
		ErrorCode_MISSION_CONDITION_FAIL_SURVIVALSCORE,
		ErrorCode_NO_MAIN_WEAPON,
		ErrorCode_NO_SURVIVAL_CONDITION,
		ErrorCode_PRODUCT_SALE_DATE_OVER,
		ErrorCode_WEAPON_INVEN_FULL,
		ErrorCode_WEAPON_INVEN_SYSTEM_MAX,
		ErrorCode_WEAPON_SLOT_FULL,
		ErrorCode_WEAPONBOX_DAY_BUYCOUNT_OVER,
	}

	// Wait-popup types (UIEHPopupWaitLoading): 2 waits for a server reply.
	public static class WaitLoadingType
	{
		public const int TYPE_REQUEST_SERVER = 2;
	}

	public static class EWaitLoadingType
	{
		public const int SERVER_REQUEST = 2;
	}

	public enum EWaitType
	{
		WaitTime = 2,
	}

	// First row of the cash list in the shop.
	public enum CashItemStartNum
	{
		CASH_ITEM_NUM = 0,
	}

	// Lanes: five per row, the middle one is 2.
	public enum Direction
	{
		LEFT = 0,
		CENTER = 2,
		MAX_LANE = 5,
	}

	// Equipment slot of a combined piece.
	public enum EADDProtectItemType
	{
		HELMET = 0,
		VEST,
		SUITE,
	}

	// Rows of the weapon sale result: [0] gold gained, [1..9] the 9 materials, then the refunded
	// skills at 9 + ability type; the result array has 25 entries.
	public enum EGunSellResultItem
	{
		Item_GunCoin = 0,
		Item_Gold = 1,
		Item_Gun1 = 2,
		Item_SpGun1 = 6,
		Item_SpGun2 = 7,
		Item_SpGun4 = 9,
	}

	public enum EGunSellResultItemMax
	{
		Max = 25,
	}

	// Row kinds of UIGunSellResult.SetItemInfo.
	public enum EGunSellResultType
	{
		GunCoin = 0,
		GunMaterial = 1,
		Gun = 2,
	}

	// The same types as the mailbox's receive-all requests.
	public static class EMailType
	{
		public const int PRESENT = 1;
		public const int HEART = 2;
	}

	// Guide popup page for a full weapon inventory.
	public static class eMyCharacterNotEnoughItemType
	{
		public const int WEAPON = 3;
	}

	// New-rank popup layouts.
	public static class ERankType
	{
		public const int RANK_TYPE_FRIEND = 0;
		public const int RANK_TYPE_CHAMP = 1;
	}

	public enum ETabType
	{
		INVITE = 0,
		REVIVAL,
	}

	// Ability kit grade, as the ability table's Type column.
	public enum EWeaponAbilityKitType
	{
		Low = 1,
		Middle,
		High,
	}

	// String table id for LocalizationTable.GetLocalizationText.
	public enum LocalStringTableDef
	{
		STRING_TABLE = 0,
	}

	public enum MapIndex
	{
		TEST_MAP = 0,
	}

	public enum MapsetType
	{
		NORMAL = 0,
	}

	// Shop "new" markers: 0 weapons, 1 gear, 2 other items.
	public enum NewPackType
	{
		WEAPON = 0,
		EQUIP,
		ETC,
		DOG,
	}

	// Product code of the level-up package.
	public enum PackageBuyNum
	{
		LEVEL_UP_PAKCAGE = 0,
	}

	public enum ProcessResult
	{
		Success = 1,
	}

	// Shop tabs (UIEHPopupBuys.m_CurrentType).
	public enum STORE_BUY_TYPE
	{
		WATER = 0,
		GOLD,
		HEART,
		WEAPON,
		EQUIP,
		DOG,
		ITEM,
		VIP,
	}

	public enum ZombieLevel
	{
		LEVEL_NORMAL = 0,
	}
}
