/*
 * Turns item-reward records read from a server packet into ItemData entries and applies each
 * reward to the player's game state. Process_ItemInfo reads the leading type token and hands the
 * rest of the record to one per-type handler. Each handler must read its fields in the exact order
 * they were sent, since every packet.Read call consumes the next token. Every non-empty handler
 * appends one ItemData to m_GameItemList, and most also update DataManager's user, inventory,
 * weapon, equipment, dog, quest or service records and refresh main-screen UI. Callers read the
 * accumulated list through GetTotalCount and GetItemInfo, and Init empties it.
 */
using System.Globalization;

/// <summary>
/// Keeps one growing list of parsed rewards, so several item records can be parsed one after
/// another on the same instance, with each call appending to that list.
/// </summary>
public class ItemDataParsor : BaseObject {
    // Reward item types; those above the PVP treasure map carry a detail type.
    public enum ItemType { eItem_TreasureMapPVP_2 = CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET }
    /// <summary>
    /// One parsed reward. The meaning of Parameter01 to Parameter05 depends on Type and on where
    /// the entry came from. For gold, water, friend points and hearts from packets they hold two
    /// server values, and Parameter02 is the one written to the player record. For weapons,
    /// equipment and dogs they hold the index and serial number, and for stash materials the
    /// material type, a parameter and a count. Any parameter a handler doesn't fill is set to zero,
    /// and Name is empty except in entries from Process_SetRewardItemInfo.
    /// </summary>
    public struct ItemData {
        public int Type;

        public int Parameter01;

        public int Parameter02;

        public int Parameter03;

        public int Parameter04;

        public int Parameter05;

        /// <summary>
        /// Read as the last (or, for random boxes, the only) token after the type. It is zero for
        /// lamps parsed while the mail box popup is open and for entries built by
        /// Process_SetRewardItemInfo.
        /// </summary>
        public int AccuireType;

        public string Name;
    }

    /// <summary>
    /// Entries are appended in the order records are parsed, and no handler removes any. Only Init
    /// empties the list.
    /// </summary>
    public System.Collections.Generic.List<ItemDataParsor.ItemData> m_GameItemList;

    /// <summary>
    /// The list is created before Awake and Init run, so Init's Clear has a list to empty; keep
    /// this order.
    /// </summary>
    public ItemDataParsor() {
        this.m_GameItemList = new System.Collections.Generic.List<ItemDataParsor.ItemData>();
        this.Awake();
        this.Init();
    }

    public void Init() {
        this.m_GameItemList.Clear();
    }

    /// <summary>
    /// Drops the list instead of emptying it. Afterwards GetTotalCount, GetItemInfo, Init and every
    /// handler dereference null and throw NullReferenceException, since nothing in this class
    /// creates a new list again.
    /// </summary>
    public void Clear() {
        this.m_GameItemList = null;
    }

    public int GetTotalCount() {
        return this.m_GameItemList.Count;
    }

    /// <summary>
    /// Returns a copy, because ItemData is a struct, so changing the result leaves the list
    /// untouched. index must lie in 0 to GetTotalCount() - 1, otherwise the List indexer throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public ItemDataParsor.ItemData GetItemInfo(int index) {
        return this.m_GameItemList[index];
    }

    /// <summary>
    /// Returns true only when a branch returns straight after its handler. Random boxes and the
    /// experience lamp add their entry but still reach the final return false. An unknown type also
    /// returns false after consuming only the type token, which leaves the rest of that record
    /// unread in the packet. ShowChange is forwarded to the handlers that accept it, while hearts
    /// always get true.
    /// </summary>
    public bool Process_ItemInfo(RecvPacket packet, bool ShowChange = true) {
        // int.Parse throws FormatException on a non-numeric token and OverflowException outside
        // int range. No entry is added when that happens here.
        int itemType = int.Parse(packet.Read());
        if (itemType == CommonDefine.ItemTypeDef.GOLD) {
            this.Process_GOLD(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.WATER) {
            this.Process_WATER(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.FRIEND_POINT) {
            this.Process_FRIEND_POINT(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.INGAME_ITEM) {
            this.Process_INGAME_ITEM(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.WEAPON) {
            this.Process_WEAPON(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.WEAPON_BOX) {
            this.Process_WEAPON_BOX(packet);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.EQUIPMENT) {
            this.Process_EQUIPMENT(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.EQUIPMENT_BOX) {
            this.Process_EQUIPMENT_BOX(packet, ShowChange);
            return true;
        }
        if (itemType == CommonDefine.ItemTypeDef.EVENT_ITEM) {
            this.Process_EVENT_ITEM(packet);
            return true;
        }
        // All four random box codes share one entry shape. Only the acquire type follows the type
        // token, every parameter stays zero, and Type keeps the specific box code.
        if (itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT || itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX || itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST || itemType == CommonDefine.ItemTypeDef.RANDOM_BOX_HEART) {
            ItemDataParsor.ItemData itemData;
            itemData.Type = itemType;
            itemData.Parameter01 = 0;
            itemData.Parameter02 = 0;
            itemData.Parameter03 = 0;
            itemData.Parameter04 = 0;
            itemData.Parameter05 = 0;
            itemData.AccuireType = int.Parse(packet.Read());
            itemData.Name = string.Empty;
            this.m_GameItemList.Add(itemData);
        }
        else {
            if (itemType == CommonDefine.ItemTypeDef.DOG) {
                this.Process_DOG(packet, ShowChange);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL) {
                this.Process_WEAPON_TRANSCEND_MATERIAL(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT) {
                this.Process_WEAPON_AbilityKit(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET) {
                this.Process_PVP_TreasureTicket(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.WEAPON_SPECIAL_ABILITY_MATERIAL) {
                this.Process_BuyWeaponSpeicalAbilityMaterial(packet);
                return true;
            }
            // Both potion codes go to the same handler and read the same layout, and the entry is
            // always recorded as AWAKEN_POSION.
            if (itemType == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
                this.Process_AwakenPosion(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.AWAKEN_POSION_BOX) {
                this.Process_AwakenPosion(packet);
                return true;
            }
            // The rare kit shares the ability kit handler and its five-token layout, and its entry
            // is recorded as WEAPON_ABILITY_KIT.
            if (itemType == CommonDefine.ItemTypeDef.WEAPON_ABILITY_KTI_RARE3) {
                this.Process_WEAPON_AbilityKit(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.ARCANE_PIECE) {
                this.Process_Arcane_Piece(packet);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.HEART) {
                this.Process_Heart(packet, true);
                return true;
            }
            if (itemType == CommonDefine.ItemTypeDef.EXP_BOOST_LAMP) {
                this.Process_Lamp(packet);
            }
        }
        return false;
    }

    /// <summary>
    /// Reads two counts and then the acquire type. Parameter02 becomes the stored heart box count
    /// and the heart value in the main top bar. The entry is added before those two updates.
    /// </summary>
    private void Process_Heart(RecvPacket packet, bool ShowChange = true) {
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.HEART;
        itemData.Parameter01 = int.Parse(packet.Read());
        itemData.Parameter02 = int.Parse(packet.Read());
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        global::UnityEngine.GameObject.Find("Game").GetComponent<Game2>().GetDataManager().m_MyUserInfo.SetHeartBoxCount(itemData.Parameter02);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Goods.GetComponent<UIEHMainGoods>().SetHeart(itemData.Parameter02, true);
    }

    /// <summary>
    /// Parameter02 is written to the player's game point total. The main screen receives the same
    /// value only when ShowChange is set and the main event handler exists. Parameter01 is recorded
    /// in the entry but not applied here.
    /// </summary>
    public void Process_GOLD(RecvPacket packet, bool ShowChange = true) {
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.GOLD;
        itemData.Parameter01 = int.Parse(packet.Read());
        itemData.Parameter02 = int.Parse(packet.Read());
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_MyUserInfo.SetGamePoint(itemData.Parameter02);
        if (ShowChange && ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(itemData.Parameter02);
        }
    }

    /// <summary>
    /// Same three-token layout as gold, but Parameter02 goes to game cash and to the water display.
    /// </summary>
    public void Process_WATER(RecvPacket packet, bool ShowChange = true) {
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.WATER;
        itemData.Parameter01 = int.Parse(packet.Read());
        itemData.Parameter02 = int.Parse(packet.Read());
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_MyUserInfo.SetGameCash(itemData.Parameter02);
        if (ShowChange && ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(itemData.Parameter02);
        }
    }

    /// <summary>
    /// Parameter02 sets the stored friend point total, while Parameter01 is passed to the bottom
    /// panel's AddFriendPoint. With the bottom panel hidden, the stored total still changes but
    /// nothing is shown.
    /// </summary>
    public void Process_FRIEND_POINT(RecvPacket packet, bool ShowChange = true) {
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.FRIEND_POINT;
        itemData.Parameter01 = int.Parse(packet.Read());
        itemData.Parameter02 = int.Parse(packet.Read());
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_MyUserInfo.SetFriendPoint(itemData.Parameter02);
        // The implicit bool of a Unity object is false for both null and destroyed objects, so the
        // panel check only runs against a live handler.
        if (ShowChange && ObjectManagerScript.UIManagerScript.EventHandlerMainScript && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeSelf) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(itemData.Parameter01);
        }
    }

    /// <summary>
    /// Tokens arrive as item code, amount and acquire type. The inventory amount for that code is
    /// set first. The shop item list is rebuilt only when the item panel exists and is active, and
    /// the list entry is added last.
    /// </summary>
    public void Process_INGAME_ITEM(RecvPacket packet, bool ShowChange = true) {
        int itemCode = int.Parse(packet.Read());
        int amount = int.Parse(packet.Read());
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.INGAME_ITEM;
        itemData.Parameter01 = itemCode;
        itemData.Parameter02 = amount;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        DataManager.Instance().m_MyItemInentory.SetItemAmount(itemCode, amount);
        if (ShowChange && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item.activeSelf) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Item.GetComponent<UIEHMainItem>().SetShopItemList();
        }
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// How many tokens are read depends on UI state. With the mail box popup open, the record is an
    /// int followed by a double and the acquire type is set to zero without reading. Otherwise it
    /// is an int followed by the acquire type.
    /// </summary>
    public void Process_Lamp(RecvPacket packet) {
        bool mailBoxOpen = false;
        if (ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox != null && ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_MailBox.active) {
            mailBoxOpen = true;
        }
        int parameter = int.Parse(packet.Read());
        double parameter2 = 0.0;
        if (mailBoxOpen) {
            // InvariantCulture makes '.' the decimal separator whatever the device locale is.
            parameter2 = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
        }
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.EXP_BOOST_LAMP;
        itemData.Parameter01 = parameter;
        // The cast truncates toward zero, so 2.9 is stored as 2.
        itemData.Parameter02 = (int)parameter2;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        if (mailBoxOpen) {
            itemData.AccuireType = 0;
        }
        else {
            itemData.AccuireType = int.Parse(packet.Read());
        }
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// Reads thirteen tokens in order: index, serial, level, exp, three ability slots, get date,
    /// lock flag, three transcend values and finally the acquire type. It adds the weapon to the
    /// weapon list, re-sorts by date and raises the new-weapon alarm before recording the list
    /// entry.
    /// </summary>
    public void Process_WEAPON(RecvPacket packet, bool ShowChange = true) {
        MyWeaponList.MYWeaponInfo mYWeaponInfo = new MyWeaponList.MYWeaponInfo();
        mYWeaponInfo.WeaponIndex = int.Parse(packet.Read());
        mYWeaponInfo.WeaponSN = (EWeaponName)int.Parse(packet.Read());
        // The level is stored offset by a random value kept in WeaponLvCheckSum, and the int
        // overload of Random.Range excludes its upper bound, so the offset is 10 to 9999. The
        // level equals WeaponLv2 minus that checksum; for example, level 15 with checksum 420 is
        // stored as 435.
        mYWeaponInfo.WeaponLvCheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYWeaponInfo.WeaponLv2 = int.Parse(packet.Read()) + mYWeaponInfo.WeaponLvCheckSum;
        mYWeaponInfo.Exp = int.Parse(packet.Read());
        int starCount = 0;
        // A token of -1 locks the slot at level zero. Otherwise slot 0 packs stars in the
        // millions, the ability in the thousands and the level in the last three digits. For
        // 2012005: 2012005 / 1000000 = 2 stars, 2012005 % 100000 = 12005, 12005 / 1000 = ability
        // 12 and 12005 % 1000 = level 5.
        int abilitySlot0 = int.Parse(packet.Read());
        if (abilitySlot0 == -1) {
            mYWeaponInfo.Ability[0] = EWeaponAbility.E_Lock;
            mYWeaponInfo.SetAbilityLv(0, 0);
        }
        else {
            starCount = abilitySlot0 / 1000000;
            abilitySlot0 %= 100000;
            mYWeaponInfo.Ability[0] = (EWeaponAbility)(abilitySlot0 / 1000);
            // The star count is stored only when the decoded ability value is above zero.
            if ((int)mYWeaponInfo.Ability[0] > 0) {
                mYWeaponInfo._AbilityStarCount[0] = starCount;
            }
            mYWeaponInfo.SetAbilityLv(0, abilitySlot0 % 1000);
        }
        // Slots 1 and 2 use the same -1 lock and the same thousands/level split, but no star count
        // is taken from them.
        int abilitySlot1 = int.Parse(packet.Read());
        if (abilitySlot1 == -1) {
            mYWeaponInfo.Ability[1] = EWeaponAbility.E_Lock;
            mYWeaponInfo.SetAbilityLv(1, 0);
        }
        else {
            abilitySlot1 %= 100000;
            mYWeaponInfo.Ability[1] = (EWeaponAbility)(abilitySlot1 / 1000);
            mYWeaponInfo.SetAbilityLv(1, abilitySlot1 % 1000);
        }
        int abilitySlot2 = int.Parse(packet.Read());
        if (abilitySlot2 == -1) {
            mYWeaponInfo.Ability[2] = EWeaponAbility.E_Lock;
            mYWeaponInfo.SetAbilityLv(2, 0);
        }
        else {
            abilitySlot2 %= 100000;
            mYWeaponInfo.Ability[2] = (EWeaponAbility)(abilitySlot2 / 1000);
            mYWeaponInfo.SetAbilityLv(2, abilitySlot2 % 1000);
        }
        // The weapon get date is parsed as an int, while the dog handler parses its date as a
        // double.
        mYWeaponInfo.GetDate = int.Parse(packet.Read());
        mYWeaponInfo.IsNew = true;
        mYWeaponInfo.IsNew2 = true;
        // Only the value 1 locks. Any other value, 2 included, leaves the weapon unlocked.
        int lockFlag = int.Parse(packet.Read());
        if (lockFlag == 1) {
            mYWeaponInfo.IsLock = true;
        }
        else {
            mYWeaponInfo.IsLock = false;
        }
        mYWeaponInfo.transcendLv = int.Parse(packet.Read());
        mYWeaponInfo.transcendValue = int.Parse(packet.Read());
        mYWeaponInfo.transcendCount = int.Parse(packet.Read());
        // Both DataManager calls run before the acquire type is parsed. A bad final token
        // therefore leaves the weapon in the weapon list without a matching entry here.
        DataManager.Instance().m_MyWeaponList.AddHadWeaponInfo(mYWeaponInfo.WeaponSN);
        DataManager.Instance().m_MyWeaponList.AddMyWeaponInfo(mYWeaponInfo);
        DataManager.Instance().m_MyWeaponList.SortByDate(true);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetWeaponNewAlarm();
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.WEAPON;
        itemData.Parameter01 = mYWeaponInfo.WeaponIndex;
        itemData.Parameter02 = (int)mYWeaponInfo.WeaponSN;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        // WeaponRefresh depends on ShowChange, but the new-weapon alarm above is set either way.
        if (ShowChange) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.WeaponRefresh();
        }
    }

    /// <summary>
    /// Records only the box's parameter and acquire type and adds nothing to the weapon list. A
    /// mail list request is sent after the entry is added.
    /// </summary>
    public void Process_WEAPON_BOX(RecvPacket packet) {
        int parameter = int.Parse(packet.Read());
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.WEAPON_BOX;
        itemData.Parameter01 = parameter;
        itemData.Parameter02 = 0;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        CSDataProcessor.Instance().RequestMailList();
    }

    /// <summary>
    /// Token order is index, serial, level, exp, three packed abilities, get date, lock flag and
    /// acquire type. The level uses the same random checksum offset as weapons.
    /// </summary>
    public void Process_EQUIPMENT(RecvPacket packet, bool ShowChange = true) {
        MyEquipmentList.MYEquipmentInfo mYEquipmentInfo = new MyEquipmentList.MYEquipmentInfo();
        mYEquipmentInfo.EquipIndex = int.Parse(packet.Read());
        mYEquipmentInfo.EquipnSN = int.Parse(packet.Read());
        mYEquipmentInfo.EquipLvCheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYEquipmentInfo.EquipLv2 = int.Parse(packet.Read()) + mYEquipmentInfo.EquipLvCheckSum;
        mYEquipmentInfo.Exp = int.Parse(packet.Read());
        // All three abilities start as E_None, so a raw token of zero or below leaves that slot at
        // E_None with its value and checksum unset here.
        mYEquipmentInfo.Ability01 = EEquipmentAbility.E_None;
        mYEquipmentInfo.Ability02 = EEquipmentAbility.E_None;
        mYEquipmentInfo.Ability03 = EEquipmentAbility.E_None;
        int ability01 = int.Parse(packet.Read());
        int ability02 = int.Parse(packet.Read());
        int ability03 = int.Parse(packet.Read());
        // Each token packs the ability in the millions and a value scaled by 100 below that. For
        // example, 3001250 gives ability 3 and a remainder of 1250, which becomes 1250 / 100 = 12
        // (integer division) plus 50 * 0.01 = 12.5, and is stored plus its own random checksum.
        if (ability01 > 0) {
            mYEquipmentInfo.Ability01 = (EEquipmentAbility)(ability01 / 1000000);
            mYEquipmentInfo.AbilityValue01CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int scaledValue01 = ability01 % 1000000;
            mYEquipmentInfo.AbilityValue01 = scaledValue01 / 100 + scaledValue01 % 100 * 0.01f + mYEquipmentInfo.AbilityValue01CheckSum;
        }
        if (ability02 > 0) {
            mYEquipmentInfo.Ability02 = (EEquipmentAbility)(ability02 / 1000000);
            mYEquipmentInfo.AbilityValue02CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int scaledValue02 = ability02 % 1000000;
            mYEquipmentInfo.AbilityValue02 = scaledValue02 / 100 + scaledValue02 % 100 * 0.01f + mYEquipmentInfo.AbilityValue02CheckSum;
        }
        if (ability03 > 0) {
            mYEquipmentInfo.Ability03 = (EEquipmentAbility)(ability03 / 1000000);
            mYEquipmentInfo.AbilityValue03CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int scaledValue03 = ability03 % 1000000;
            mYEquipmentInfo.AbilityValue03 = scaledValue03 / 100 + scaledValue03 % 100 * 0.01f + mYEquipmentInfo.AbilityValue03CheckSum;
        }
        mYEquipmentInfo.GetDate = int.Parse(packet.Read());
        mYEquipmentInfo.IsNew = true;
        int lockFlag = int.Parse(packet.Read());
        if (lockFlag == 1) {
            mYEquipmentInfo.IsLock = true;
        }
        else {
            mYEquipmentInfo.IsLock = false;
        }
        // The list is re-sorted by date after each add, so positions in the equipment list can
        // shift.
        DataManager.Instance().m_MyEquipmentList.AddMyEquipmentInfo(mYEquipmentInfo);
        DataManager.Instance().m_MyEquipmentList.SortByDate(true);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.EQUIPMENT;
        itemData.Parameter01 = mYEquipmentInfo.EquipIndex;
        itemData.Parameter02 = mYEquipmentInfo.EquipnSN;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        if (ShowChange) {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EquipRefresh();
        }
    }

    /// <summary>
    /// Same two-token layout as the weapon box, followed by a mail list request.
    /// </summary>
    private void Process_EQUIPMENT_BOX(RecvPacket packet, bool ShowChange = true) {
        int parameter = int.Parse(packet.Read());
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.EQUIPMENT;
        itemData.Parameter01 = parameter;
        itemData.Parameter02 = 0;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        CSDataProcessor.Instance().RequestMailList();
    }

    /// <summary>
    /// Reads the quest type, the record and the acquire type. The record is passed to the quest
    /// list under that quest type before the entry is added.
    /// </summary>
    private void Process_EVENT_ITEM(RecvPacket packet) {
        int questType = int.Parse(packet.Read());
        int record = int.Parse(packet.Read());
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.EVENT_ITEM;
        itemData.Parameter01 = questType;
        itemData.Parameter02 = record;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        DataManager.Instance().m_MyQuestList.AddQuestEventRecord((MyQuestList.QuestType)questType, record);
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// Token order is index, serial, level, exp, three default abilities, three special abilities,
    /// get date, lock flag and acquire type. The level uses the same random checksum offset as
    /// weapons.
    /// </summary>
    private void Process_DOG(RecvPacket packet, bool ShowChange = true) {
        MyDogList.MYDogInfo mYDogInfo = new MyDogList.MYDogInfo();
        mYDogInfo.DogIndex = int.Parse(packet.Read());
        mYDogInfo.DogSN = int.Parse(packet.Read());
        mYDogInfo.LvCheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYDogInfo.Lv2 = int.Parse(packet.Read()) + mYDogInfo.LvCheckSum;
        int exp = int.Parse(packet.Read());
        int defaultAbility01 = int.Parse(packet.Read());
        int defaultAbility02 = int.Parse(packet.Read());
        int defaultAbility03 = int.Parse(packet.Read());
        int specialAbility01 = int.Parse(packet.Read());
        int specialAbility02 = int.Parse(packet.Read());
        int specialAbility03 = int.Parse(packet.Read());
        // Default ability values are not packed. Each is stored as the raw value plus its own
        // random checksum.
        mYDogInfo.DefaultAbilityValue01CheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYDogInfo.DefaultAbilityValue01 = defaultAbility01 + mYDogInfo.DefaultAbilityValue01CheckSum;
        mYDogInfo.DefaultAbilityValue02CheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYDogInfo.DefaultAbilityValue02 = defaultAbility02 + mYDogInfo.DefaultAbilityValue02CheckSum;
        mYDogInfo.DefaultAbilityValue03CheckSum = global::UnityEngine.Random.Range(10, 10000);
        mYDogInfo.DefaultAbilityValue03 = defaultAbility03 + mYDogInfo.DefaultAbilityValue03CheckSum;
        // Special abilities pack the ability in the millions and the value below. For example,
        // 4000150 gives ability 4 and value 150, stored as 150 plus a checksum. A token of zero or
        // below leaves that ability and value as the new MYDogInfo set them.
        if (specialAbility01 > 0) {
            mYDogInfo.SpecialAbility01 = (EDogAbility)(specialAbility01 / 1000000);
            mYDogInfo.SpecialAbilityValue01CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int specialValue01 = specialAbility01 % 1000000;
            mYDogInfo.SpecialAbilityValue01 = specialValue01 + mYDogInfo.SpecialAbilityValue01CheckSum;
        }
        if (specialAbility02 > 0) {
            mYDogInfo.SpecialAbility02 = (EDogAbility)(specialAbility02 / 1000000);
            mYDogInfo.SpecialAbilityValue02CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int specialValue02 = specialAbility02 % 1000000;
            mYDogInfo.SpecialAbilityValue02 = specialValue02 + mYDogInfo.SpecialAbilityValue02CheckSum;
        }
        if (specialAbility03 > 0) {
            mYDogInfo.SpecialAbility03 = (EDogAbility)(specialAbility03 / 1000000);
            mYDogInfo.SpecialAbilityValue03CheckSum = global::UnityEngine.Random.Range(10, 10000);
            int specialValue03 = specialAbility03 % 1000000;
            mYDogInfo.SpecialAbilityValue03 = specialValue03 + mYDogInfo.SpecialAbilityValue03CheckSum;
        }
        // InvariantCulture keeps '.' as the decimal separator regardless of the device locale.
        mYDogInfo.GetDate = double.Parse(packet.Read(), CultureInfo.InvariantCulture);
        int lockFlag = int.Parse(packet.Read());
        if (lockFlag == 1) {
            mYDogInfo.IsLock = true;
        }
        else {
            mYDogInfo.IsLock = false;
        }
        // The dog is added before the acquire type is parsed. Unlike weapons and equipment, the
        // dog list is not re-sorted here.
        DataManager.Instance().m_MyDogList.AddMyDogInfo(mYDogInfo);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.DOG;
        itemData.Parameter01 = mYDogInfo.DogIndex;
        itemData.Parameter02 = mYDogInfo.DogSN;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// Token order is piece type, piece info, amount and acquire type. pieceInfo goes only to the
    /// arcane record, while the entry keeps the amount in Parameter02.
    /// </summary>
    public void Process_Arcane_Piece(RecvPacket packet) {
        int pieceType = int.Parse(packet.Read());
        int pieceInfo = int.Parse(packet.Read());
        int amount = int.Parse(packet.Read());
        DataManager.Instance().m_MyArcaneInfo.SetArcanePiecInfo(pieceType, pieceInfo);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.ARCANE_PIECE;
        itemData.Parameter01 = pieceType;
        itemData.Parameter02 = amount;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// Token order is awaken type, a parameter, a count and acquire type. The count is stored under
    /// awakenType cast straight to the enum, but the stash new-flag index is awakenType - 1, so
    /// type 1 marks index 0. The flag is set after the entry is added.
    /// </summary>
    private void Process_AwakenPosion(RecvPacket packet) {
        int awakenType = int.Parse(packet.Read());
        int parameter = int.Parse(packet.Read());
        int count = int.Parse(packet.Read());
        DataManager.Instance().m_ServiceInfo.SetWeaponAwakenPosionInfo((CommonDefine.EWeaponAwakenType)awakenType, count);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.AWAKEN_POSION;
        itemData.Parameter01 = awakenType;
        itemData.Parameter02 = parameter;
        itemData.Parameter03 = count;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_ServiceInfo.SetStashNew(2, true, awakenType - 1);
    }

    /// <summary>
    /// The material type is treated as 1-based for the service info. Both the enum passed to
    /// SetWeaponMaterialInfo and the stash index use materialType - 1, so type 3 maps to enum value
    /// 2 and stash index 2, while Parameter01 keeps 3.
    /// </summary>
    private void Process_WEAPON_TRANSCEND_MATERIAL(RecvPacket packet) {
        int materialType = int.Parse(packet.Read());
        int parameter = int.Parse(packet.Read());
        int count = int.Parse(packet.Read());
        DataManager.Instance().m_ServiceInfo.SetWeaponMaterialInfo((CommonDefine.EWeaponMaterialType)(materialType - 1), count);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.WEAPON_TRANSCEND_MATERIAL;
        itemData.Parameter01 = materialType;
        itemData.Parameter02 = parameter;
        itemData.Parameter03 = count;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_ServiceInfo.SetStashNew(0, true, materialType - 1);
    }

    /// <summary>
    /// Token order is ability type, star count, parameter, count and acquire type. The stash
    /// new-flag index is (starCount - 1) * 17 + (abilityType - 1). For example, a two-star kit of
    /// ability 3 gives 1 * 17 + 2 = 19, and a star count or ability type of 0 gives a negative
    /// index.
    /// </summary>
    private void Process_WEAPON_AbilityKit(RecvPacket packet) {
        int abilityType = int.Parse(packet.Read());
        int starCount = int.Parse(packet.Read());
        int parameter = int.Parse(packet.Read());
        int count = int.Parse(packet.Read());
        DataManager.Instance().m_MyWeaponList.SetAbilityMaterialInfo((EWeaponAbility)abilityType, starCount, count);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.WEAPON_ABILITY_KIT;
        itemData.Parameter01 = abilityType;
        itemData.Parameter02 = starCount;
        itemData.Parameter03 = parameter;
        itemData.Parameter04 = count;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
        DataManager.Instance().m_ServiceInfo.SetStashNew(1, true, (starCount - 1) * 17 + (abilityType - 1));
    }

    private void Process_BuyWeaponSpeicalAbilityMaterial(RecvPacket packet) {
    }

    /// <summary>
    /// The second token is passed to SetRewardTicketCount and also kept as Parameter02. detailType
    /// is only recorded in the entry.
    /// </summary>
    private void Process_PVP_TreasureTicket(RecvPacket packet) {
        int detailType = int.Parse(packet.Read());
        int parameter = int.Parse(packet.Read());
        DataManager.Instance().m_MyPVPGameInfo.SetRewardTicketCount(parameter);
        ItemDataParsor.ItemData itemData;
        itemData.Type = CommonDefine.ItemTypeDef.PVP_TREASURE_TICKET;
        itemData.Parameter01 = detailType;
        itemData.Parameter02 = parameter;
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = int.Parse(packet.Read());
        itemData.Name = string.Empty;
        this.m_GameItemList.Add(itemData);
    }

    /// <summary>
    /// Builds an entry without reading a packet or touching DataManager or the UI. For gold, water
    /// and hearts, the amount goes into Parameter01 and Parameter02 is zero. Other types put the
    /// detail type in Parameter01 and the amount in Parameter02. For example, (GOLD, 7, 500, name)
    /// stores Parameter01 = 500 and drops the 7. AccuireType is always zero and ItemName is kept as
    /// given.
    /// </summary>
    public void Process_SetRewardItemInfo(int ItemType, int ItemDetailType, int ItemAmount, string ItemName) {
        ItemDataParsor.ItemData itemData;
        itemData.Type = ItemType;
        if (ItemType == CommonDefine.ItemTypeDef.GOLD || ItemType == CommonDefine.ItemTypeDef.WATER || ItemType == CommonDefine.ItemTypeDef.HEART) {
            itemData.Parameter01 = ItemAmount;
            itemData.Parameter02 = 0;
        }
        else {
            itemData.Parameter01 = ItemDetailType;
            itemData.Parameter02 = ItemAmount;
        }
        itemData.Parameter03 = 0;
        itemData.Parameter04 = 0;
        itemData.Parameter05 = 0;
        itemData.AccuireType = 0;
        itemData.Name = ItemName;
        this.m_GameItemList.Add(itemData);
    }
}
