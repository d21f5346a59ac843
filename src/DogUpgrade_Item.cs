/*
 * Shows one scroll row holding up to two of the player's dogs, one in the upper half ("Item01")
 * and one in the lower half ("Item02"), and lets the player toggle each one's selection for the
 * dog upgrade popup. DogUpgrade_ItemList fills the row through SetType, SetItemInfo and
 * SetItemList, and drives Update every frame. Update turns a short press and release on this
 * object into a click, and the click picks a half by comparing the pointer with a center line.
 * Selecting or deselecting asks the upgrade popup through SelectDog or UnSelectDog, and the popup
 * can call OnUnSelect to clear a half's visuals.
 */
using UnityEngine;

public class DogUpgrade_Item : UIScrollItem 
{
	/// <summary>
	/// Indexes into the player's dog list for the upper and lower half; any value below zero marks
	/// that half as empty, hides it and makes its click handler return at once.
	/// </summary>
	int m_DogIndex1;
	int m_DogIndex2;
	int m_Type;
    int m_Index;
    /// <summary>
    /// Owning list; its UIPanel depth is checked against the UI blocker before a press is accepted.
    /// </summary>
    DogUpgrade_ItemList m_ItemList;
    
    /// <summary>
    /// Selection state for each half, set only after the popup accepts SelectDog and cleared on
    /// deselect or OnUnSelect.
    /// </summary>
    bool m_Selected1;
    bool m_Selected2;

    GameObject m_Item01;
    GameObject m_Item02;

    /// <summary>
    /// Set on a press that passed the blocker check, with the press position stored in m_MousePos;
    /// a release counts as a click only while this is set.
    /// </summary>
    bool m_OnRelease;
    Vector3 m_MousePos;

    /// <summary>
    /// Center line position in screen space, so it can be compared directly with
    /// Input.mousePosition.
    /// </summary>
    Vector3 m_CenterCheckPos;

    /// <summary>
    /// Set by SetInfo when a dog is currently searching; its half then ignores clicks.
    /// </summary>
    bool m_SelectDisable1;
    bool m_SelectDisable2;
    
    /// <summary>
    /// While set, Update returns before any input handling; SetItemList clears it.
    /// </summary>
    bool m_Disable;
	
	// Use this for initialization
	void Awake () 
	{
        base.Awake();
        // Both halves stay hidden until SetItemInfo fills them.
        transform.Find("Item01").gameObject.SetActive(false);
        transform.Find("Item02").gameObject.SetActive(false);
	}
	
    public override void Initialize()
    { 
    	
    }
	// Use this for initialization
	void Start ()
	{
        m_CenterCheckPos = transform.Find("CenterLine").transform.position;
        // Converted once here through the popup UI camera, because the click test in Update works
        // in screen pixels.
        m_CenterCheckPos = ObjectManagerScript.CameraUIPopup.WorldToScreenPoint(m_CenterCheckPos);
	}

	// Update is called once per frame
	public void Update ()
	{
        if (m_Disable == true)
            return;
            
        base.Update();

        if (Input.GetMouseButtonDown(0))
        {
            // A press is ignored when a blocker sits over the list panel's depth or the row is
            // inactive in the hierarchy.
            if (ObjectManagerScript.UIManagerScript.IsBlocker(m_ItemList.GetComponent<UIPanel>().depth) == false)
            {
                if (gameObject.activeInHierarchy == true)
                {
                    m_OnRelease = true;
                    m_MousePos = Input.mousePosition;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) == true && m_OnRelease == true)
        {
            RaycastHit hitPoint;

            Ray Ray = ObjectManagerScript.CameraUIPopup.ScreenPointToRay(Input.mousePosition);

            // If the ray hits nothing, hitPoint keeps its default value with a null collider, so
            // the check below fails.
            Physics.Raycast(Ray, out hitPoint);

            if (hitPoint.collider != null && hitPoint.collider.gameObject == this.gameObject)
            {
                // Movements of 10 pixels or more count as a drag, not a click: a press at
                // (100,200) released at (106,208) moves exactly 10 and does nothing.
                if ((m_MousePos - Input.mousePosition).magnitude < 10)
                {
                    // Releases above the center line select the upper half, and all others select
                    // the lower half.
                    if (Input.mousePosition.y > m_CenterCheckPos.y)
                        On_ClickSelect01();
                    else
                        On_ClickSelect02();
                }
            }

            // Cleared whether or not the release hit this row, so the next click needs a fresh
            // press.
            m_OnRelease = false;
        }
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;	
	}	
	
    public void SetItemList(DogUpgrade_ItemList ItemList, int index)
    {
        m_ItemList = ItemList;
        m_Index = index;
        // Refilling a row through the list re-enables input that SetDisable turned off.
        m_Disable = false;
    }

    public void SetDisable()
    {
        m_Disable = true;
    }

    public int GetDogID1()
    {
        return m_DogIndex1;   
    }

    public int GetDogID2()
    {
        return m_DogIndex2;
    }

    void Init()
    {
        // Both halves and their "Dogs" children are switched back on before filling, because
        // SetItemInfo hides a half again when its index is empty.
        transform.Find("Item01").gameObject.SetActive(true);
        transform.Find("Item02").gameObject.SetActive(true);

        transform.Find("Item01").gameObject.SetActive(true);
        transform.Find("Item02").gameObject.SetActive(true);

        transform.Find("Item01").transform.Find("Dogs").gameObject.SetActive(true);
        transform.Find("Item02").transform.Find("Dogs").gameObject.SetActive(true);
    }

    public void SetItemInfo(int DogIndex1, int DogIndex2)
    {
        Init();

        m_DogIndex1 = DogIndex1;
        m_DogIndex2 = DogIndex2;
        
        // Pooled rows get reused for other dogs, so selection and disable flags from the previous
        // fill are reset here.
        m_Selected1 = false;
        m_Selected2 = false;
        m_SelectDisable1 = false;
        m_SelectDisable2 = false;

        m_Item01 = transform.Find("Item01").gameObject;
        m_Item02 = transform.Find("Item02").gameObject;

        // -1 (or any negative index) hides that half.
        if (DogIndex1 > -1)
        {
            transform.Find("Item01").gameObject.SetActive(true);
            SetInfo(transform.Find("Item01").gameObject, DogIndex1);
        }
        else
        {
            transform.Find("Item01").gameObject.SetActive(false);
        }

        if (DogIndex2 > -1)
        {
            transform.Find("Item02").gameObject.SetActive(true);
            SetInfo(transform.Find("Item02").gameObject, DogIndex2);
        }
        else
        {
            transform.Find("Item02").gameObject.SetActive(false);
        }
    }
        
    void SetInfo(GameObject Item, int DogIndex)
    {
        // Looks up the owned dog by index, then its table entry by serial number; if either lookup
        // returns null, nothing in this half is updated.
        MyDogList.MYDogInfo MyDogInfo = GameScript.GetDataManager().m_MyDogList.GetMyDogInfoByIndex(DogIndex);
        if (MyDogInfo != null)
        {
            SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(MyDogInfo.DogSN);

            if (DogInfo != null)
            {
                
                Item.transform.Find("Dogs/Labels/LabelQuality01").gameObject.SetActive(false);
                Item.transform.Find("Dogs/Labels/LabelQuality02").gameObject.SetActive(false);
                Item.transform.Find("Dogs/Labels/LabelQuality03").gameObject.SetActive(false);
                Item.transform.Find("Dogs/Labels/LabelQuality04").gameObject.SetActive(false);
                // Only the label for the dog's grade stays active: Grade 3 shows "LabelQuality03".
                // The grade must be 1 to 4 so that a matching child exists.
                Item.transform.Find("Dogs/Labels/LabelQuality0" + MyDogInfo.Grade.ToString()).gameObject.SetActive(true);
                Item.transform.Find("Dogs/Labels/LabelQuality0" + MyDogInfo.Grade.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = DogInfo.Name;
                Item.transform.Find("Dogs/Labels/Label_Lv").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText (2014, 0) + " " + MyDogInfo.GetDogLv().ToString();

                //Ability
                if (MyDogInfo.GetSpecialAbility01() == EDogAbility.E_None)
                {
                    Item.transform.Find("Dogs/Icon/01").gameObject.SetActive(false);
                }
                else
                {
                    SearchDogTable.DogAbilityDesc AbilityInfo = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)MyDogInfo.GetSpecialAbility01());
                    if (AbilityInfo != null)
                    {
                        Item.transform.Find("Dogs/Icon/01").gameObject.SetActive(true);
                        Item.transform.Find("Dogs/Icon/01").GetComponent<UISprite>().spriteName = AbilityInfo.IconNameMini;
                        Item.transform.Find("Dogs/Icon/01").GetComponent<UISprite>().MakePixelPerfect();
                    }
                }

                if (MyDogInfo.GetSpecialAbility02() == EDogAbility.E_None)
                {
                    Item.transform.Find("Dogs/Icon/02").gameObject.SetActive(false);
                }
                else
                {
                    SearchDogTable.DogAbilityDesc AbilityInfo = ObjectManagerScript.SearchDogTableScript.GetAbilityInfo((int)MyDogInfo.GetSpecialAbility02());
                    if (AbilityInfo != null)
                    {
                        Item.transform.Find("Dogs/Icon/02").gameObject.SetActive(true);
                        Item.transform.Find("Dogs/Icon/02").GetComponent<UISprite>().spriteName = AbilityInfo.IconNameMini;
                        Item.transform.Find("Dogs/Icon/02").GetComponent<UISprite>().MakePixelPerfect();
                    }
                }
                
                Item.transform.Find("Dogs/Dog Icon").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
                Item.transform.Find("Dogs/Dog Icon").GetComponent<UISprite>().MakePixelPerfect();

                // Starts every filled half in the plain selectable state before the searching
                // check below.
                Item.transform.Find("Selected").gameObject.SetActive(false);

                Item.transform.Find("State/SelectDisable").gameObject.SetActive(false);
                Item.transform.Find("State/Select").gameObject.SetActive(true);
                Item.transform.Find("State/Selected").gameObject.SetActive(false);
                
                bool SelectFalse = false;
                
                // A dog that is currently searching is shown as not selectable with a localized
                // note, and its half's disable flag is set by matching DogIndex against the stored
                // indexes.
                if (DataManager.Instance().m_MyDogSearchInfo.IsSeachingDog(DogIndex) == true)
                {
                    if (m_DogIndex1 == DogIndex)
                        m_SelectDisable1 = true;
                    else if (m_DogIndex2 == DogIndex)
                        m_SelectDisable2 = true;

                    SelectFalse = true;
                    Item.transform.Find("State/SelectDisable").gameObject.SetActive(true);
                    Item.transform.Find("State/Select").gameObject.SetActive(false);
                    Item.transform.Find("State/Selected").gameObject.SetActive(false);
                    Item.transform.Find("State/SelectDisable/Label_sub 01").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25024, 0);
                }
            }
        }
    }

    public void On_ClickSelect01()
    {
        // Empty and disabled halves return before the click sound plays.
        if (m_DogIndex1 < 0)
            return;

        if (m_SelectDisable1 == true)
            return;

        //Sound
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        // Toggles the selection. Deselecting always succeeds and notifies the popup.
        if (m_Selected1 == true)
        {
            m_Selected1 = false;
            transform.Find("Item01/State/Select").gameObject.SetActive(true);
            transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item01/State/Selected").gameObject.SetActive(false);
            transform.Find("Item01/Selected").gameObject.SetActive(false);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().UnSelectDog(gameObject, m_DogIndex1);
        }
        else
        {
            bool Select = false;
            // The popup decides whether the dog can join the selection; on false, the state and
            // visuals stay unselected.
            Select = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SelectDog(gameObject, m_DogIndex1);

            if (Select == true)
            {
                m_Selected1 = true;
                transform.Find("Item01/State/Select").gameObject.SetActive(false);
                transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
                transform.Find("Item01/State/Selected").gameObject.SetActive(true);
                transform.Find("Item01/Selected").gameObject.SetActive(true);
            }
        }
    }

    public void On_ClickSelect02()
    {
        // Same rules as On_ClickSelect01, applied to the lower half.
        if (m_DogIndex2 < 0)
            return;

        if (m_SelectDisable2 == true)
            return;

        //Sound
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        if (m_Selected2 == true)
        {
            m_Selected2 = false;
            transform.Find("Item02/State/Select").gameObject.SetActive(true);
            transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item02/State/Selected").gameObject.SetActive(false);
            transform.Find("Item02/Selected").gameObject.SetActive(false);
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().UnSelectDog(gameObject, m_DogIndex2);
        }
        else
        {
            bool Select = false;
            Select = ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_WeaponUpgrade.GetComponent<UIEHPopupDogUpgrade>().SelectDog(gameObject, m_DogIndex2);

            if (Select == true)
            {
                m_Selected2 = true;
                transform.Find("Item02/State/Select").gameObject.SetActive(false);
                transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);
                transform.Find("Item02/State/Selected").gameObject.SetActive(true);
                transform.Find("Item02/Selected").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Clears visuals without calling UnSelectDog, so it serves as a response to the popup rather
    /// than a new request. A DogIndex that does not match the upper half is treated as the lower
    /// half.
    /// </summary>
    public void OnUnSelect(int DogIndex)
    {
        if (m_DogIndex1 == DogIndex)
        {
            m_Selected1 = false;
            transform.Find("Item01/State/Select").gameObject.SetActive(true);
            transform.Find("Item01/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item01/State/Selected").gameObject.SetActive(false);
            transform.Find("Item01/Selected").gameObject.SetActive(false);
        }
        else
        {
            m_Selected2 = false;
            transform.Find("Item02/State/Select").gameObject.SetActive(true);
            transform.Find("Item02/State/SelectDisable").gameObject.SetActive(false);
            transform.Find("Item02/State/Selected").gameObject.SetActive(false);
            transform.Find("Item02/Selected").gameObject.SetActive(false);
        }
      
    }    
}
