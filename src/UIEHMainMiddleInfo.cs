/*
 * Builds the main screen's weapon slot row and tracks which entry is highlighted. Open hides every
 * slot object and fills one per owned slot, then adds an empty slot and/or a buy-slot entry after
 * them. It records m_WeaponCount (owned slots) and m_WeaponSlotCount (owned plus extra entries),
 * which AddWeaponSlotInfo later advances after a purchase. Character, equipment and weapon clicks
 * each turn one "Button/Select" badge on and the others off. m_CurrentSelectWeaponSlot makes a
 * second click on the same slot open the gun info popup. ResetPosition scrolls the item list back
 * to the position saved in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIEHMainMiddleInfo : UIEventHandler
{
    public GameObject UI_MyCharacterInfo;
    public GameObject UI_EquipmentInfo;
    public GameObject[] UI_Weapon;
    private int m_WeaponCount;
    private int m_WeaponSlotCount; // m_WeaponCount + UI_Weapon_Buy(1개) + UI_Weapon_Empty(addcount)
    /// <summary>
    /// A value of -1 means no weapon slot is selected. SelectReset and the character and equipment
    /// handlers restore it, so the next click on any slot counts as a first click.
    /// </summary>
    private int m_CurrentSelectWeaponSlot = -1;

    public GameObject UI_ItemList;

    private Vector3 m_InitPos;
    private Vector4 m_ClipRange;

    protected override void Awake()
    {
        base.Awake();
        // The starting list position is captured once here so that ResetPosition can return to it.
        m_InitPos = UI_ItemList.transform.localPosition;
        m_ClipRange = UI_ItemList.GetComponent<UIPanel>().clipRange;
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
        // Every slot object is hidden first, so entries left from an earlier character or a larger
        // count do not stay visible.
        for (int i = 0; i < UI_Weapon.Length; i++)
        {
            UI_Weapon[i].SetActive(false);
        }

        int maxWeaponSlotCount = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();
        int nCount = 0;

        // UI_Weapon must hold at least maxWeaponSlotCount entries, plus two more when the count is
        // 1 or one more for a buy slot. Otherwise indexing throws.
        for (int i = 0; i < maxWeaponSlotCount; i++)
        {
            UI_Weapon[i].SetActive(true);
            UI_Weapon[i].GetComponent<UIMiddleWeaponInfo>().SetWeaponSlotInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), i);
            nCount++;
        }
        m_WeaponCount = nCount;

        // With 1 owned slot, slot 0 holds the weapon, slot 1 is empty, slot 2 is the buy entry,
        // and the total is 3. With 3 owned slots and a service maximum of 5, slots 0 to 2 are
        // weapons, slot 3 is the buy entry, and the total is 4. With 0 owned slots, neither branch
        // runs and m_WeaponSlotCount keeps its earlier value.
        if (m_WeaponCount == 1)
        {
            UI_Weapon[nCount].SetActive(true);
            UI_Weapon[nCount].GetComponent<UIMiddleWeaponInfo>().SetEmptyWeaponInfo(nCount);
            nCount++;
            UI_Weapon[nCount].SetActive(true);
            UI_Weapon[nCount].GetComponent<UIMiddleWeaponInfo>().SetBuySlotWeaponInfo(nCount);
            nCount++;
            m_WeaponSlotCount = m_WeaponCount + 2;  //+1은 슬롯 구매 하기 슬롯, +1은 EmptySlot
        }
        else if (m_WeaponCount >= 2)
        {
            if(m_WeaponCount < DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount())
            {
                UI_Weapon[nCount].SetActive(true);
                UI_Weapon[nCount].GetComponent<UIMiddleWeaponInfo>().SetBuySlotWeaponInfo(nCount);
                nCount++;
            }
           
            // This is set to m_WeaponCount + 1 even when the service maximum is reached and no buy
            // entry was shown.
            m_WeaponSlotCount = m_WeaponCount + 1;  //+1은 슬롯 구매 하기 슬롯
        }

        // Only badges on owned weapon slots are cleared, because the empty and buy entries are not
        // looped over. m_CurrentSelectWeaponSlot is left as it was.
        UI_MyCharacterInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);
        UI_EquipmentInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);

        for (int i = 0; i < m_WeaponCount; i++)
        {
            UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(false);
        }
    }

    public void SelectReset()
    {
        UI_MyCharacterInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);
        UI_EquipmentInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);

        for (int i = 0; i < m_WeaponCount; i++)
        {
            UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(false);
        }

        m_CurrentSelectWeaponSlot = -1;
    }

    public override void Close()
    {
        SelectReset();
    }

    

    public void On_CharacterSelectOpen()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_CurrentSelectWeaponSlot = -1;

        // The main handler is told before the badges change, and then only the character badge
        // stays highlighted.
        m_EventHandlerMain.Open_CharacterSelectOpen();

        //선택한 캐릭터 + 배지 없애기
        UI_MyCharacterInfo.transform.FindChild("Button/Select").gameObject.SetActive(true);
        UI_EquipmentInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);

        for (int i = 0; i < m_WeaponCount; i++)
        {
            UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(false);
        }
    }

    public void On_SelectEquipment()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_CurrentSelectWeaponSlot = -1;

        m_EventHandlerMain.On_SelectEquipment();

        //장비정보 선택 배지
        UI_MyCharacterInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);
        UI_EquipmentInfo.transform.FindChild("Button/Select").gameObject.SetActive(true);

        for (int i = 0; i < m_WeaponCount; i++)
        {
            UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This selects slot 0 and opens its gun info. If the current character has no gun in slot 0,
    /// it falls back to GetMyWeaponInfo(0). The Select badges are not updated here.
    /// </summary>
    public void WeaponInfoPopupOpen()
    {
        m_CurrentSelectWeaponSlot = 0;
        m_EventHandlerMain.Open_WeaponPopupOpen(0);

        MyWeaponList.MYWeaponInfo SlotInfo = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), 0);

        if (SlotInfo != null)
        {
            m_PopupManger.Open_GunInfo(SlotInfo.WeaponIndex, 0, 0);
        }
        else
        {
            SlotInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfo(0);
            if( SlotInfo != null )
            {
                m_PopupManger.Open_GunInfo(SlotInfo.WeaponIndex, 0, 0);
            }
        }
    }

    public void On_WeaponPopupOpen(int SlotNo)
    {
        int maxWeaponSlotCount = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();

        // Only owned slot indices pass this check, so clicks on the empty or buy entries return
        // silently without a sound.
        if (SlotNo < 0 || SlotNo >= maxWeaponSlotCount)
            return;

        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // A first click selects and highlights the slot, and a second click on the same slot opens
        // the gun info popup. For example, from -1, clicking slot 1 highlights it, clicking slot 1
        // again opens its info, and then clicking slot 2 moves the highlight.
        if (m_CurrentSelectWeaponSlot != SlotNo)
        {
            m_CurrentSelectWeaponSlot = SlotNo;
            m_EventHandlerMain.Open_WeaponPopupOpen(SlotNo);

            //장비정보 선택 배지
            UI_MyCharacterInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);
            UI_EquipmentInfo.transform.FindChild("Button/Select").gameObject.SetActive(false);

            for (int i = 0; i < m_WeaponCount; i++)
            {
                if (i == SlotNo)
                {
                    UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(true);
                }
                else
                {
                    UI_Weapon[i].transform.FindChild("Button/Select").gameObject.SetActive(false);
                }
            }
        }
        else if(m_CurrentSelectWeaponSlot == SlotNo) // 슬롯이 같으면 무기 정보 보여주기.
        {
            MyWeaponList.MYWeaponInfo info = DataManager.Instance().m_MyWeaponList.GetGunInfo(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterType(), SlotNo);
            if (info != null)
            {
                m_PopupManger.Open_GunInfo(info.WeaponIndex, 0, 0);
            }
        }
    }

    public void SetCharacterMiddleInfo()
    {
        UI_MyCharacterInfo.GetComponent<UIMiddleCharacterInfo>().SetCharacterInfo();
    }

    public void SetEquipMiddleInfo()
    {
        UI_EquipmentInfo.GetComponent<UIMiddleEquipInfo>().SetEquipmentInfo();
    }

    /// <summary>
    /// The slot is activated and refreshed for the given character type. The same bounds check as
    /// the click handler silently ignores indices that are not owned slots.
    /// </summary>
    public void SetWeaponMiddleInfo(int CharacterType, int SlotNo)
    {
        int maxWeaponSlotCount = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();

        if (SlotNo < 0 || SlotNo >= maxWeaponSlotCount)
            return;

        UI_Weapon[SlotNo].SetActive(true);
        UI_Weapon[SlotNo].GetComponent<UIMiddleWeaponInfo>().SetWeaponSlotInfo(CharacterType, SlotNo);
    }

    /// <summary>
    /// This refreshes only the first m_WeaponCount owned slots and does not change their active
    /// state.
    /// </summary>
    public void SetWeaponMiddleInfo(int CharacterType)
    {
        for (int i = 0; i < m_WeaponCount; i++)
        {
            UI_Weapon[i].GetComponent<UIMiddleWeaponInfo>().SetWeaponSlotInfo(CharacterType, i);
        }
    }

    public override void Process_Packet(RecvPacket packet)
    {
        StartCoroutine(Process_Packet2(packet));
    }

    IEnumerator Process_Packet2(RecvPacket packet)
    {
        yield break;
    }

    public void ResetPosition()
    {
        // TempV is how far the list has moved from its start. Subtracting it from clipOffset keeps
        // the clipped view aligned after the snap. For example, a start of (0,0) and a current
        // position of (0,-120) give TempV (0,120), so clipOffset.y drops by 120.
        Vector3 TempV = m_InitPos - UI_ItemList.transform.localPosition;
        UI_ItemList.transform.localPosition = m_InitPos;

        Vector2 TempV2 = UI_ItemList.GetComponent<UIPanel>().clipOffset;
        TempV2.x -= TempV.x;
        TempV2.y -= TempV.y;
        UI_ItemList.GetComponent<UIPanel>().clipOffset = TempV2;
    }

    /// <summary>
    /// Open must run first. Otherwise m_WeaponSlotCount - 1 can be -1. For example, from 2 owned
    /// slots, a total of 3 and a service maximum of 4, slot 2 turns from the buy entry into an
    /// empty slot, a buy entry appears at slot 3, and the total becomes 4. On the next call slot 3
    /// becomes empty and no buy entry is added.
    /// </summary>
    public void AddWeaponSlotInfo()
    {
        UI_Weapon[m_WeaponSlotCount - 1].GetComponent<UIMiddleWeaponInfo>().SetEmptyWeaponInfo(m_WeaponSlotCount - 1);

		m_WeaponCount++;

       if(m_WeaponSlotCount < DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount())
        {
            UI_Weapon[m_WeaponSlotCount].SetActive(true);
            UI_Weapon[m_WeaponSlotCount].GetComponent<UIMiddleWeaponInfo>().SetBuySlotWeaponInfo(m_WeaponSlotCount);
            m_WeaponSlotCount++;
        }        
    }

    public void ShowUI_Weapon(bool Enable)
    {
        int maxWeaponSlotCount = m_DataManager.m_MyWeaponList.GetMaxWeaponSlotCount();

        // Only the first maxWeaponSlotCount entries are toggled. The empty and buy entries after
        // them keep their current state.
        for (int i = 0; i < UI_Weapon.Length; i++)
        {
            if (i < maxWeaponSlotCount)
            {
                if (Enable == true)
                    UI_Weapon[i].SetActive(true);
                else
                    UI_Weapon[i].SetActive(false);
            }

        }
    }
}
