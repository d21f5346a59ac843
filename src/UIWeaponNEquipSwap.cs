/*
 * Switches a screen between a weapon tab and an equipment tab. Each tab has an On/Off button child
 * pair, a list object and a sort button, and InitList, On_ClickWeapon and On_ClickEquip toggle all
 * three sets together so one tab shows at a time. Clicking a tab also toggles count objects on the
 * main weapon and equipment panels, reinitialises the chosen list, resets its detail view with
 * index -1 and clears the new flags of the other list through DataManager. SetNewAlarm keeps the
 * New badges and the character page alarm in step with the equipment new count.
 */
using UnityEngine;

public class UIWeaponNEquipSwap : BaseBehaviour
{
    private int m_CurrentSelectMenu;
    public GameObject WeaponButton;
    public GameObject EquipButton;
    public GameObject WeaponList;
    public GameObject EquipList;

    public GameObject WeaponArrayButton;
    public GameObject EquipArrayButton;
    // Use this for initialization
	void Start () {
        // Start puts the screen in its default weapon-tab state, and InitList can be called again
        // later to return to that state.
        InitList();
	}

    // Update is called once per frame
    void Update()
    {

    }

    public void InitList()
    {
        //버튼
        EquipButton.transform.FindChild("Equips_On").gameObject.SetActive(false);
        EquipButton.transform.FindChild("Equips_Off").gameObject.SetActive(true);
        WeaponButton.transform.FindChild("Weapon_On").gameObject.SetActive(true);
        WeaponButton.transform.FindChild("Weapon_Off").gameObject.SetActive(false);

        //목록
        WeaponList.SetActive(true);
        EquipList.SetActive(false);

        //정렬버튼
        WeaponArrayButton.SetActive(true);
        EquipArrayButton.SetActive(false);

        SetNewAlarm();
		
    }

    public void SetNewAlarm()
    {
        // The weapon badge is always hidden here; only the equipment badge depends on a count, and
        // it shows when DataManager reports at least one new equipment item.
        transform.Find("WeaponButton/New").gameObject.SetActive(false);

        if(DataManager.Instance().m_MyEquipmentList.GetNewCount() > 0)                
            transform.Find("EquipButton/New").gameObject.SetActive(true);
        else
            transform.Find("EquipButton/New").gameObject.SetActive(false);

        // The character page alarm is refreshed only when the UI manager and its main event
        // handler are both set; the badges above are updated either way.
        if(ObjectManagerScript.UIManagerScript != null && ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Top.GetComponent<UIEHMainTop>().UI_Menu.GetComponent<UIEHMainMenu>().SetCharacterPageNewAlarm();
        }
    }

    public void On_ClickEquip()
    {
        //버튼
        EquipButton.transform.FindChild("Equips_On").gameObject.SetActive(true);
        EquipButton.transform.FindChild("Equips_Off").gameObject.SetActive(false);
        WeaponButton.transform.FindChild("Weapon_On").gameObject.SetActive(false);
        WeaponButton.transform.FindChild("Weapon_Off").gameObject.SetActive(true);

        //목록
        WeaponList.SetActive(false);
        EquipList.SetActive(true);

        //정렬버튼
        WeaponArrayButton.SetActive(false);
        EquipArrayButton.SetActive(true);



        //버튼의 활성화/비활성화
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().m_WeaponCountObject.SetActive(false);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().m_WeaponCountObject.SetActive(true);
        
        //목록
        EquipList.GetComponent<EquipSelect_ItemList>().Initialize();

        //상세정보 
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().SetEquipInfo(-1);

        //New무기 클리어
        DataManager.Instance().m_MyWeaponList.ClearNew();
        // The weapon list's new flags were cleared on the line before, so the weapon panel list is
        // refreshed to reflect them once the equipment tab takes over.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().RefreshList();
    }

    public void On_ClickWeapon()
    {
        //버튼
        EquipButton.transform.FindChild("Equips_On").gameObject.SetActive(false);
        EquipButton.transform.FindChild("Equips_Off").gameObject.SetActive(true);
        WeaponButton.transform.FindChild("Weapon_On").gameObject.SetActive(true);
        WeaponButton.transform.FindChild("Weapon_Off").gameObject.SetActive(false);

        //목록
        WeaponList.SetActive(true);
        EquipList.SetActive(false);

        //정렬버튼
        WeaponArrayButton.SetActive(true);
        EquipArrayButton.SetActive(false);


        //버튼의 활성화/비활성화
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().m_WeaponCountObject.SetActive(true);
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().m_WeaponCountObject.SetActive(false);

        //목록
        WeaponList.GetComponent<WeaponSelect_ItemList>().Initialize();

        //상세정보
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().SetWeaponInfo(-1);

        //New장비 클리어
        DataManager.Instance().m_MyEquipmentList.ClearNew();
        // Mirrors On_ClickEquip: switching to weapons clears the equipment list's new flags, and
        // the equipment panel list is then refreshed to match.
        ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Equipment_Select.GetComponent<UIEHMainEquipment>().RefreshList();
    }


    public void Refresh()
    {
        // Hides every item in both lists, whichever tab is showing; it does not change which tab
        // is active.
        WeaponList.GetComponent<WeaponSelect_ItemList>().HideAll();
        EquipList.GetComponent<EquipSelect_ItemList>().HideAll();
    }
}
