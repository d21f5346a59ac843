// Weapons, equipment and characters, each from its reply or button handler: a gun ability attached
// and removed, the gun book, the equipment popup's sale and lock, a bought character, and the
// gun and armour inventories' category tabs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WeaponEquipCharacterTests : TestScene
{
	[Fact]
	public void GunAbility_AttachAndDetachRepliesChangeTheSlotOfTheirGun()
	{
		PopupManager popups = Lobby();
		MyWeaponList.MYWeaponInfo gun = new MyWeaponList.MYWeaponInfo();
		gun.WeaponIndex = 501;
		gun.Ability = new EWeaponAbility[] { EWeaponAbility.E_None, EWeaponAbility.E_Lock, EWeaponAbility.E_Lock };
		DataManager.Instance().m_MyWeaponList.m_WeaponList.Add(gun);
		GunInfo(popups);

		// Attach: material inventory number 7, gun 501, slot 0, a two-star level-3 head shot.
		popups.Pop_GunAbilityEquip = Shown<UIEHPopupGunAbilityEquip>("Pop_GunAbility_Equip", "Base/Label", "Base/Item_Single/ItemList/Empty_Labels",
			"Base/ToolTip/TitleText2", "Base/Item_Single/Tab Button/Button01/Selected", "Base/Item_Single/Tab Button/Button02/Selected",
			"Base/Item_Single/Tab Button/Button03/Selected");
		Process("S2C_WEAPON_ABILITY_ATTACH_RES", 1, 7, 501, 0, MyWeaponList.MYWeaponInfo.MakeAbilityMaterialDetailIndex(2, 0, (int)EWeaponAbility.E_HeadShot, 3));
		Assert.True(RunUntil(() => !popups.Pop_GunAbilityEquip.activeSelf));
		Assert.Equal(EWeaponAbility.E_HeadShot, gun.Ability[0]);
		Assert.Equal(2, gun.GetAbilityStarCount(0));
		Assert.Equal(3, gun.GetAbilityLv(0));

		// Detach: the fee paid in gold leaves 900, gun 501, slot 0 emptied.
		popups.Pop_GunAbilityDelete = Shown<UIEHPopupGunAbilityDelete>("Pop_GunAbility_Delete");
		Process("S2C_WEAPON_ABILITY_DETACH_RES", 1, CommonDefine.ItemPriceTypeDef.GOLD, 900, 501, 0, 0);
		Assert.True(RunUntil(() => !popups.Pop_GunAbilityDelete.activeSelf));
		Assert.Equal(EWeaponAbility.E_None, gun.Ability[0]);
		Assert.Equal(EWeaponAbility.E_Lock, gun.Ability[1]);
		Assert.Equal(900, DataManager.Instance().m_MyUserInfo.GetGamePoint());
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void GunBook_AsksForTheHaveListWhenOpenedAndShowsTheBonusesLeft()
	{
		PopupManager popups = Lobby();
		GameObject book = Popup<UIEHPopupGunBook>("Pop_GunBook", "Base/Category0/Bonus", "Base/Category1/Bonus", "Base/Category2/Bonus", "Base/Category3/Bonus");

		// A have-list reply: the bonuses of categories 0 (SMG) and 2 (shotgun) are there.
		Process("S2C_WEAPON_GUNBOOK_HAVE_LIST_RES", 2, 0, 2);
		// Opened, the book asks again; the stand-in refuses and the book shows what is stored.
		popups.Open_GunBook();
		Assert.True(RunUntil(() => Bonuses(book) == "1010"));

		// The reply to taking category 2's bonus (a heart box) takes it off the book.
		Process("S2C_WEAPON_GUNBOOK_BONUS_RES", 1, 2, CommonDefine.ItemTypeDef.RANDOM_BOX_HEART, 0);
		Assert.Equal("1000", Bonuses(book));
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void EquipInfo_ARefusedSaleLeavesItUsableAndALockedItemIsNotSold()
	{
		PopupManager popups = Lobby();
		GameObject error = MessagePopup();
		GameObject confirm = ConfirmPopup();
		LocalizationTable.LocalizationInfo text = new LocalizationTable.LocalizationInfo();
		text.Key = "25247_0";
		text.English = "Unlock it first.";
		LocalizationTable.m_LocalizationDictionaryList[text.Key] = text;
		MyEquipmentList.MYEquipmentInfo armour = new MyEquipmentList.MYEquipmentInfo();
		armour.EquipIndex = 55;
		armour.EquipnSN = 111;
		armour.Grade = 1;
		armour.EquipLv2 = 3 + armour.EquipLvCheckSum;
		DataManager.Instance().m_MyEquipmentList.m_EquipmentList.Add(armour);
		UIEHPopupEquipInfo info = EquipInfo();
		info.SetEquipIndex(0, -1, 55);

		// Sold and confirmed, the stand-in refuses: the error shows, the item stays, and the lock
		// button asks again.
		info.SendMessage("On_Sell02");
		confirm.GetComponent<UIEHPopupBasic02>().On_Yes();
		Assert.True(RunUntil(() => error.activeSelf));
		Assert.Contains(armour, DataManager.Instance().m_MyEquipmentList.m_EquipmentList);
		info.SendMessage("OnLockOnRight");
		Assert.True(confirm.activeSelf);
		confirm.GetComponent<UIEHPopupBasic02>().On_No();

		// The lock reply shows the lock, and a locked item is not offered for sale.
		Process("S2C_EQUIP_LOCK_RES", 1, 55, 1);
		Assert.True(RunUntil(() => armour.IsLock));
		Assert.True(info.m_Right.transform.Find("Lock Icon").gameObject.activeSelf);
		Assert.False(info.m_Right.transform.Find("Button/Lock on").gameObject.activeSelf);
		info.SendMessage("On_Sell02");
		LocalizationTable.m_LocalizationDictionaryList.Remove(text.Key);
		Assert.False(confirm.activeSelf);
		Assert.Equal("Unlock it first.", error.transform.Find("Base/Label_Content").GetComponent<UILabel>().text);
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void BoughtCharacter_TakesTheLevelAndExpOfTheReply()
	{
		Lobby();
		ObjectManager objects = Game.GetObjectManager();
		CharacterRows(2);
		objects.EquipmentTableScript = GameObject.Find("BRARIVELDataTable").AddComponent<EquipmentTable>();
		objects.EquipmentTableScript.m_EquipmentInfoList = new EquipmentTable.EquipmentInfo[0];
		UIEHMainCharacter page = CharacterPage();

		// The reply, handed to the page as the main handler hands it on: gold left 700; character 2
		// of account grade 3, generation 1, no ability, at level 4 with 250 exp; 9 hearts left in
		// the box; its gun 601 and armour 71.
		page.Process_Packet(new RecvPacket(Line("S2C_BUY_CHARACTER_RES", 1, CommonDefine.ItemPriceTypeDef.GOLD, 700, 2, 3, 1, 0, 4, 250, 0.0, 9, 601, 3, 100, 71, 111)));
		MyCharacterList characters = DataManager.Instance().m_MyCharacterList;
		Assert.True(RunUntil(() => characters.GetCharacterInfoByCharacterType(2) != null));
		MyCharacterList.CharacterInfo hunter = characters.GetCharacterInfoByCharacterType(2);
		Assert.Equal(4, hunter.Lv2.MyVar);
		Assert.Equal(130, hunter.HP2.MyVar);
		Assert.Equal(250, hunter.Exp.MyVar);
		Assert.Equal(0, hunter.HeartCount);
		Assert.Equal(601, hunter.WeaponIndex1);
		Assert.Equal(71, hunter.EquipIndex1);
		Assert.Equal(9, DataManager.Instance().m_MyUserInfo.GetHeartBoxCount());
		// The new character's heart timer asks for heart info: its reply is let in before the end.
		RunUntilAnswered();
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void Inventories_ACategoryTabListsOnlyThatCategoryAndMoreArmourRoomKeepsTheBuyEntry()
	{
		Lobby();
		// Unequipped guns 601 and 602 of category 0 and 603 of category 1, with room for five.
		MyWeaponList weapons = DataManager.Instance().m_MyWeaponList;
		weapons.SetMaxWeaponInvenCount(5);
		for (int i = 0; i < 3; i++)
		{
			MyWeaponList.MYWeaponInfo gun = new MyWeaponList.MYWeaponInfo();
			gun.WeaponIndex = 601 + i;
			gun.Category = i / 2;
			weapons.m_WeaponList.Add(gun);
		}
		UIEHMainWeaponSelect gunPage = Inventory<UIEHMainWeaponSelect>("arrayWeapon");
		gunPage.UI_WeaponList = ScrollList<WeaponList>(gunPage.gameObject, "List");
		gunPage.UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Initialize();
		gunPage.m_WeaponCountObject = Child(gunPage.gameObject, "Count");
		gunPage.m_WeaponCountObject.AddComponent<UILabel>();

		// The second category tab: its one gun, the empty slots and the buy entry.
		gunPage.SendMessage("On_SelectMenu03");
		Assert.Equal(new int[] { 603, -2, -2, -2, -2, -3 }, Entries(gunPage.UI_WeaponList, typeof(WeaponSelect_ItemList), "m_WeaponList"));
		Assert.Equal("1/5", gunPage.m_WeaponCountObject.GetComponent<UILabel>().text);

		// Armour 71 of category 0 and 72 of category 2, room for four; the third category tab.
		MyEquipmentList armours = DataManager.Instance().m_MyEquipmentList;
		armours.SetMaxEquipInvenCount(4);
		for (int i = 0; i < 2; i++)
		{
			MyEquipmentList.MYEquipmentInfo armour = new MyEquipmentList.MYEquipmentInfo();
			armour.EquipIndex = 71 + i;
			armour.Category = i * 2;
			armours.m_EquipmentList.Add(armour);
		}
		UIEventHandlerMain main = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript;
		main.Panel_Main_Character_Select = Inactive("CharacterSelect");
		UIEHMainEquipment armourPage = Inventory<UIEHMainEquipment>("arrayEquip");
		main.Panel_Main_Equipment_Select = armourPage.gameObject;
		armourPage.UI_EquipList = ScrollList<EquipList>(armourPage.gameObject, "List");
		armourPage.m_WeaponCountObject = Child(armourPage.gameObject, "Count");
		armourPage.m_WeaponCountObject.AddComponent<UILabel>();
		armourPage.SendMessage("On_SelectMenu04");
		Assert.Equal(new int[] { 72, -2, -2, -2, -3 }, Entries(armourPage.UI_EquipList, typeof(EquipSelect_ItemList), "m_Equip01List"));
		Assert.Equal("1/4", armourPage.m_WeaponCountObject.GetComponent<UILabel>().text);

		// Room bought for eight, paid in gold: the new empty slots come before the buy entry.
		Process("S2C_BUY_EQUIPMENT_INVEN_RES", 1, CommonDefine.ItemPriceTypeDef.GOLD, 300, 8);
		List<int> entries = Entries(armourPage.UI_EquipList, typeof(EquipSelect_ItemList), "m_Equip01List");
		Assert.True(RunUntil(() => entries.Count > 5));
		Assert.Equal(-3, entries[6]);
		Assert.Equal(new int[] { 72, -2, -2, -2, -2, -2 }, entries.GetRange(0, 6));
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	// An inventory page, awake and initialized, with the sort buttons its Awake and InitInfo find.
	static T Inventory<T>(string Sort) where T : UIEventHandler
	{
		GameObject root = Inactive(typeof(T).Name);
		Parts(root, "Rightside_Inventory/Array_Buttons/" + Sort);
		T page = root.AddComponent<T>();
		root.SetActive(true);
		page.Initialize();
		return page;
	}

	// The entries a page's list holds, in order: indexes, -2 for an empty slot, -3 for the buy entry.
	static List<int> Entries(GameObject List, Type ListType, string Field)
	{
		return (List<int>)ListType.GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(List.GetComponent(ListType));
	}

	// The two inventory lists; their rows are art, so they draw nothing.
	class WeaponList : WeaponSelect_ItemList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<UIScrollItem>("UIWeaponEle");
		}

		protected override void SetItemInfo(GameObject obj, int index)
		{
		}
	}

	class EquipList : EquipSelect_ItemList
	{
		protected override GameObject LoadItemPrefab()
		{
			return ListItem<UIScrollItem>("UIEquipSelectItem");
		}

		protected override void SetItemInfo(GameObject obj, int index)
		{
		}
	}

	// StartLobby, plus what these pages' replies touch on the way: an awake sound manager, the wait
	// popup, the main page's hidden middle panel, and its top bar awake, out of the sleeping UI
	// manager (gold and water counters at 0, no heart counter; the menu with its gun-list and
	// stash badges). The start-up's log without engine assets is cleared.
	PopupManager Lobby()
	{
		StartLobby();
		ObjectManager objects = Game.GetObjectManager();
		objects.SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		PopupManager popups = objects.UIManagerScript.UIPopupManagerScript;
		WaitPopup();

		UIEventHandlerMain main = objects.UIManagerScript.EventHandlerMainScript;
		main.Panel_Main_Middle = new GameObject("Middle");
		main.Panel_Main_Middle.SetActive(false);
		main.Panel_Main_Top = new GameObject("Top");
		main.Panel_Main_Top.SetActive(false);
		UIEHMainTop top = main.Panel_Main_Top.AddComponent<UIEHMainTop>();
		top.UI_Goods = Child(main.Panel_Main_Top, "Goods");
		UIEHMainGoods goods = top.UI_Goods.AddComponent<UIEHMainGoods>();
		goods.UI_Cash = Child(top.UI_Goods, "Cash");
		goods.UI_Point = Child(top.UI_Goods, "Point");
		foreach (GameObject counter in new GameObject[] { goods.UI_Cash, goods.UI_Point })
		{
			Parts(counter, "Button (BUTTON PLUS)/Label", "Button (BUTTON PLUS)/Label_Add");
			Child(counter, "Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "0";
			Child(counter, "Button (BUTTON PLUS)/Label_Add").AddComponent<TweenAlpha>();
		}
		goods.UI_PVPTicket = Child(top.UI_Goods, "Ticket");
		Child(goods.UI_PVPTicket, "Refill Label").AddComponent<UILabel>();
		top.UI_Menu = Child(main.Panel_Main_Top, "Menu");
		Child(top.UI_Menu, "Charge");
		UIEHMainMenu menu = top.UI_Menu.AddComponent<UIEHMainMenu>();
		menu.UI_BottomMenu = Child(top.UI_Menu, "Bottom");
		Parts(menu.UI_BottomMenu, "Gun List/Alam_red", "GunMaterial/Alam_red");
		main.Panel_Main_Top.SetActive(true);
		top.Initialize();
		Log.GetStringBuilder().Clear();
		return popups;
	}

	// The gun-info popup under the ability popups, as far as their replies refresh it with no gun
	// of its own: the labels and arrows SetGunInfo clears, the effect backdrop and the two
	// tutorial marks that its Open finds.
	void GunInfo(PopupManager Popups)
	{
		Popups.Pop_GunInfo = Shown<UIEHPopupGunInfo>("Pop_GunInfo", "Base/WeaponInfo/Info/Label/Attack/Arrow2", "Base/WeaponInfo/Info/Label/Level/Arrow2",
			"Base/WeaponInfo/Info/Label/Attack/Label_Ammo_Up", "Base/WeaponInfo/Info/Label/Level/Label_Level_Up", "Base/WeaponDetail01/01/Label_Ammo",
			"Base/WeaponDetail01/01/Arrow2", "Base/WeaponDetail01/01/Label_Ammo_Lock", "Base/WeaponDetail02/01/Label_Ammo_Up");
		UIEHPopupGunInfo info = Popups.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>();
		info.UI_BG = Child(Popups.Pop_GunInfo, "BG");
		info.UI_BG.AddComponent<TweenAlpha>();
		info.Touch = Child(Popups.Pop_GunInfo, "Touch");
		typeof(UIEHPopupGunInfo).GetField("TutorialMark_Compose", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(info, Child(Popups.Pop_GunInfo, "tutorial_mark/TT01"));
		typeof(UIEHPopupGunInfo).GetField("TutorialMark_Limit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(info, Child(Popups.Pop_GunInfo, "tutorial_mark/TT02"));
	}

	// The equipment popup as its prefab holds it, awake, shown and initialized: two item panels
	// with the buttons, labels, gauges and marks its Awake clears and its lock refresh sets.
	UIEHPopupEquipInfo EquipInfo()
	{
		PopupManager popups = Game.GetObjectManager().UIManagerScript.UIPopupManagerScript;
		GameObject popup = Child(popups.gameObject, "Pop_EquipmenInfo");
		popup.SetActive(false);
		popup.AddComponent<UIPanel>();
		UIEHPopupEquipInfo info = popup.AddComponent<UIEHPopupEquipInfo>();
		info.LeftTouch = Child(popup, "LeftTouch");
		info.RightTouch = Child(popup, "RightTouch");
		List<string> parts = new List<string> { "Button/Equip", "Button/LevelUp", "Button/LevelUpDis/Font", "Button/LevelUpDis/Font_Max", "Button/Relieve",
			"Button/Sell", "Button/Lock off", "Button/Lock on", "Selected", "Label_Name", "Lock Icon", "Detail01", "Info/Arrow 01", "Info/Arrow 02",
			"Info/Info/Label_Level", "Info/Info/Label_Ammo", "Info/Info/Label_Power", "Info/Upgrade", "Exp/Label_Support" };
		for (int i = 1; i <= 5; i++)
		{
			parts.Add("Info/Info/Stars/star0" + i);
			parts.Add("Info/LabelQuality0" + Math.Min(i, 4));
		}
		foreach (string side in new string[] { "Left", "Right" })
		{
			GameObject item = Child(popup, side);
			Parts(item, parts.ToArray());
			Child(item, "Exp/Guage02").AddComponent<UISprite>();
			Child(item, "Exp/Guage03").AddComponent<UISprite>();
			Child(item, "LvLock_Title").SetActive(false);
		}
		info.m_Left = Child(popup, "Left");
		info.m_Right = Child(popup, "Right");
		popups.Pop_EquipmenInfo = popup;
		popup.SetActive(true);
		info.Initialize();
		return info;
	}

	// The character page as far as the buy reply reaches: the centre profile's labels and the
	// info, gun and armour parts its Awake clears. The main handler's character page is a hidden
	// object, so RefreshCenterProfile leaves the profile alone: its render-texture characters are
	// engine assets.
	UIEHMainCharacter CharacterPage()
	{
		UIEventHandlerMain main = Game.GetObjectManager().UIManagerScript.EventHandlerMainScript;
		main.Panel_Main_Character_Select = new GameObject("CharacterSelect");
		main.Panel_Main_Character_Select.SetActive(false);
		GameObject root = new GameObject("Character");
		root.SetActive(false);
		UIEHMainCharacter page = root.AddComponent<UIEHMainCharacter>();
		page.CenterProfile = Child(root, "Center_Profile");
		Parts(page.CenterProfile, "CharacterDater/heart_bar", "CharacterDater/exp_bar/Exp_bar_fill", "CharacterDater/exp_bar/Label_percent", "nametag/Label_level",
			"nametag/Label_name", "nametag/Label_tag", "nametag/Cha_Grade/Begining");
		Parts(root, "Info/Item/Label_Level", "Info/Label_Name2", "Info/Label_Level", "Info/Label_Level2", "Info/Button_Buy/Buy_Font", "Info/Bg_Buy");
		for (int i = 1; i <= 3; i++)
		{
			string armour = "Ca_Info/Armor/MainArmor0" + i + "/Button/";
			Parts(root, armour + "Icon", armour + "LvLock", armour + "Label_Damage", armour + "Label_Level", armour + "Label_Damage_down");
			string gun = "Ca_Info/Weapon/MainWeapon0" + Math.Min(i, 2) + "/Button/";
			Parts(root, gun + "Weapon01_skill", gun + "Label_Limit", gun + "Label_Damage", gun + "Label_Level", gun + "Label_Damage_down");
			for (int j = 1; j <= 6; j++)
			{
				Parts(root, armour + "Star/star0" + j, gun + "Star/star0" + j, gun + "LabelQuality0" + Math.Min(j, 4));
			}
		}
		root.SetActive(true);
		page.Initialize();
		return page;
	}

	// A popup, initialized and shown as its manager's Open leaves it.
	GameObject Shown<T>(string Name, params string[] Paths) where T : UIEventHandler
	{
		GameObject popup = Popup<T>(Name, Paths);
		popup.GetComponent<T>().Initialize();
		popup.SetActive(true);
		return popup;
	}

	// The objects at Paths under Root, with a label on each button font and each whose name starts
	// with "Label".
	static void Parts(GameObject Root, params string[] Paths)
	{
		foreach (string path in Paths)
		{
			GameObject part = Child(Root, path);
			if ((part.name.StartsWith("Label") || part.name == "Font") && part.GetComponent<UILabel>() == null)
			{
				part.AddComponent<UILabel>();
			}
		}
	}

	// Which of the book's four categories show their bonus, as "1" or "0" each.
	static string Bonuses(GameObject Book)
	{
		string shown = string.Empty;
		for (int i = 0; i < 4; i++)
		{
			shown += Book.transform.Find("Base/Category" + i + "/Bonus").gameObject.activeSelf ? "1" : "0";
		}
		return shown;
	}
}
