/*
 * Shows the VIP rewards currently held in the game service info. It writes a description line
 * chosen by the active booster type, then fills one prefab slot per reward with its icon and
 * amount, and then clears the stored rewards. SetItemDetaiInfo takes the icon from the product
 * list for in-game items, and otherwise from an icon type mapped from the reward item type.
 * SetType only decides what happens on close: type 0 may open the survival mission popup when a
 * round unlock notice is pending.
 */
using UnityEngine;

public class UIEHPopupVIPReward : UIEventHandler
{
    /// <summary>
    /// 0 allows the follow-up survival mission popup on close; other values skip it.
    /// </summary>
    int m_Type;

    protected override void Awake()
    {
        base.Awake();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
        SetRewardInfo();
    }

    public override void Close()
    {

    }
    public void SetType(int Type)
    {
        m_Type = Type;
    }
    public void SetRewardInfo()
    {
        // If the booster type matches none of the three constants, Label_Content keeps its
        // previous text.
        if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_FREE)
        {
            transform.FindChild("Base/Label_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25164);
        }
        else if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV1) 
        {
            transform.FindChild("Base/Label_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25165);
        }
        else if (DataManager.Instance().m_ServiceInfo.GetVIPBoostType() == CommonDefine.ItemDetailTypeDef.VIP_BOOSTER_LV2)
        {
            transform.FindChild("Base/Label_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25166);
        }
        // The count is read once into max before the loop. Slot names are built from the one-based
        // index, so reward 0 fills Itime_1/Itime01 and reward 2 fills Itime03. The prefab needs a
        // slot for each reward, because FindChild returns null for a missing child.
        for (int i = 0, max = DataManager.Instance().m_ServiceInfo.GetVIPRewardCount(); i < max; i++) 
        {  
            GameServiceInfo.VIPRewardInfo rewardInfo = DataManager.Instance().m_ServiceInfo.GetVIPRewardInfo(i);
            SetItemDetaiInfo(transform.FindChild("Base/Itime_1/Itime0" + (i + 1).ToString()).gameObject, rewardInfo.RewardVIPItemType, rewardInfo.RewardVIPItemDetailType, rewardInfo.RewardVIPAmount);
        }
        // Runs only after every reward has been read, so the loop above sees the full list before
        // it is cleared.
        DataManager.Instance().m_ServiceInfo.ClearVIPRewardInfo();
    }
    void SetItemDetaiInfo(GameObject Obj, int RewardItemType, int RewardItemDetailType, int RewardItemAmount)
    {
        // In-game items take their icon from the product list entry that matches both the type and
        // the detail type. When no entry is found the icon sprite is left unchanged, but the
        // amount is still written below.
        if (RewardItemType == CommonDefine.ItemTypeDef.INGAME_ITEM)
        {
            ProductList.ProductInfo product = DataManager.Instance().m_ProductList.GetProductInfoByItemType2(RewardItemType, RewardItemDetailType);
            if (product != null)
            {
                Obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = product.IconName;
                Obj.transform.FindChild("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
        }
        else
        {
            // Other types start from NONE and are mapped to an icon type. Gold and water pick a
            // variant from the amount, and any type not listed reaches GetItemIconInfo as NONE.
            int iconType = CommonDefine.ItemIconTypeDef.NONE;
            if (RewardItemType == CommonDefine.ItemTypeDef.GOLD) {
                iconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(RewardItemAmount);
            } else if (RewardItemType == CommonDefine.ItemTypeDef.WATER) {
                iconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(RewardItemAmount);
            } else if (RewardItemType == CommonDefine.ItemTypeDef.WEAPON) {
                iconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;  
            } else if (RewardItemType == CommonDefine.ItemTypeDef.WEAPON_BOX) {
                iconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
            } else if (RewardItemType == CommonDefine.ItemTypeDef.FRIEND_POINT) {
                iconType = ObjectManagerScript.UIManagerScript.GetUICommon().GetFriendPointIcon();
            } else if (RewardItemType == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT || RewardItemType == CommonDefine.ItemTypeDef.EQUIPMENT || RewardItemType == CommonDefine.ItemTypeDef.EQUIPMENT_BOX) {
                iconType = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
            }else if (RewardItemType == CommonDefine.ItemTypeDef.RANDOM_BOX_EQUIPMENT) {
                iconType = CommonDefine.ItemIconTypeDef.EQUIPBOX_MID_BEST;
            }else if (RewardItemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX) {
                iconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID;
            }else if (RewardItemType == CommonDefine.ItemTypeDef.RANDOM_BOX_WEAPONBOX_BEST) {
                iconType = CommonDefine.ItemIconTypeDef.WEAPONBOX_MID_BEST;
            }else if (RewardItemType == CommonDefine.ItemTypeDef.RANDOM_BOX_HEART|| RewardItemType == CommonDefine.ItemTypeDef.HEART) {
                iconType = CommonDefine.ItemIconTypeDef.HEART_MID01;
            }
            Obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo(iconType);
            // MakePixelPerfect resizes the sprite to the new sprite's native size, so icons of
            // different sizes are not stretched to the old one's dimensions.
            Obj.transform.FindChild("Icon").GetComponent<UISprite>().MakePixelPerfect();
        }
        Obj.transform.FindChild("Label_BoxCount").gameObject.GetComponent<UILabel>().text = RewardItemAmount.ToString();
    }
    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        // Both conditions are needed: a reward popup opened with a non-zero type never chains on,
        // even when an unlock notice is pending.
        if (m_Type == 0 && DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice() > 0)
        {
            m_PopupManger.Open_PopMissionToSurvival(1, 0);
        }
    }
    public override void Process_Packet(RecvPacket packet)
    {

    }
}
