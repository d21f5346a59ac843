/*
 * Runs a step-by-step tutorial overlay by switching named child objects of this UI object on and
 * off. Begin clears every step panel, stores the tutorial type in m_Mode, sets m_CurrentStep to -1
 * (inline or through a Begin* helper) and calls On_Next. On_Next advances the step and shows that
 * step's panels for the stored mode. Some steps also change other main-menu panels reached through
 * ObjectManagerScript. In each handled mode the last step saves a completion flag through
 * DataManager, then either deactivates this object or starts End, which deactivates and destroys
 * it after a short delay.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIEHMainTutorial : UIEventHandler
{
    /// <summary>
    /// Selects the tutorial sequence; Begin dispatches on it, and On_Next branches on the stored
    /// value at every step rather than on which helper started the run.
    /// </summary>
    public enum ETutorialType
    {
        ETutorialDefault,
        ETutorialCharacter,
        ETutorialWeapon,
        ETutorialHeart,
        ETutorialGunBook,
        ETutorialHeartGunBook,
        ETutorialEquipment,
        ETutorialEquipment2,
        ETutorialCharacterDohee,
        ETutorialCharacterShadow
    }

    /// <summary>
    /// Decides which branch of On_Next runs. Begin sets it and so does BeginFirst, but the other
    /// Begin* helpers do not, so they rely on Begin having set it first.
    /// </summary>
    private UIEHMainTutorial.ETutorialType m_Mode;
    /// <summary>
    /// Index of the step on screen. The helpers set it to -1, so the first On_Next call raises it
    /// to 0 and shows the opening step; each further call moves one step on.
    /// </summary>
    private int m_CurrentStep;
    /// <summary>
    /// Preview instance created at step 0 of the character tutorial, kept so step 2 can destroy it.
    /// </summary>
    private GameObject m_RTCharacter;

    // Constructors
    public UIEHMainTutorial() {}

    // Protected Member Functions

    protected override void Awake()
    {
        base.Awake();
    }

    // Private Member Functions

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();

        // Hides the popup frame and every numbered and Equip_ step panel so nothing shows until
        // Begin runs. Transform.Find returns null for a child it cannot find, so renaming any of
        // these children in the scene makes the .gameObject access throw.
        base.transform.Find("Popup_base").gameObject.SetActive(false);
        base.transform.Find("01").gameObject.SetActive(false);
        base.transform.Find("02").gameObject.SetActive(false);
        base.transform.Find("03").gameObject.SetActive(false);
        base.transform.Find("04").gameObject.SetActive(false);
        base.transform.Find("05").gameObject.SetActive(false);
        base.transform.Find("06").gameObject.SetActive(false);
        base.transform.Find("07").gameObject.SetActive(false);
        base.transform.Find("08").gameObject.SetActive(false);
        base.transform.Find("09").gameObject.SetActive(false);
        base.transform.Find("Equip_09").gameObject.SetActive(false);
        base.transform.Find("Equip_10").gameObject.SetActive(false);
        base.transform.Find("Equip_11").gameObject.SetActive(false);

        // Begin and its helpers set the step to -1 again before the first step, so this value is
        // not what the first On_Next call starts from.
        m_CurrentStep = 0;
    }

    public override void Open()
    {
    }

    public override void Close()
    {
    }

    public void Begin(UIEHMainTutorial.ETutorialType Type)
    {
        // Activates this object, shows only the popup frame, and hides every step panel and
        // GunInfo, so panels left on by an earlier run do not show through.
        base.gameObject.SetActive(true);
        base.transform.Find("Popup_base").gameObject.SetActive(true);
        base.transform.Find("01").gameObject.SetActive(false);
        base.transform.Find("02").gameObject.SetActive(false);
        base.transform.Find("03").gameObject.SetActive(false);
        base.transform.Find("04").gameObject.SetActive(false);
        base.transform.Find("05").gameObject.SetActive(false);
        base.transform.Find("06").gameObject.SetActive(false);
        base.transform.Find("07").gameObject.SetActive(false);
        base.transform.Find("08").gameObject.SetActive(false);
        base.transform.Find("09").gameObject.SetActive(false);
        base.transform.Find("Equip_09").gameObject.SetActive(false);
        base.transform.Find("Equip_10").gameObject.SetActive(false);
        base.transform.Find("Equip_11").gameObject.SetActive(false);
        base.transform.Find("GunInfo").gameObject.SetActive(false);
        base.transform.Find("Popup_base").gameObject.SetActive(true);

        // Must be stored before the dispatch below, because most Begin* helpers do not set m_Mode
        // and On_Next branches on it.
        m_Mode = Type;

        if (Type == UIEHMainTutorial.ETutorialType.ETutorialDefault)
        {
            this.BeginFirst();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialCharacter)
        {
            this.BeginCharacter();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialWeapon)
        {
            this.BeginWeapon();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialHeart)
        {
            this.BeginHeart();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialGunBook)
        {
            this.BeginGunBook();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialHeartGunBook)
        {
            this.BeginHeartAndGunBook();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialEquipment)
        {
            this.BeginEquipment();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialEquipment2)
        {
            // ETutorialEquipment2 reuses BeginEquipment; because m_Mode already holds
            // ETutorialEquipment2, On_Next follows the Equipment2 branch, which starts at Equip_10
            // rather than Equip_09.
            this.BeginEquipment();
        }
        else if (Type == UIEHMainTutorial.ETutorialType.ETutorialCharacterShadow)
        {
            // The shadow tutorial has no helper: the step is reset here and the popup frame is
            // hidden, so only panel 09 appears over the menu.
            m_CurrentStep = -1;

            base.transform.Find("Popup_base").gameObject.SetActive(false);

            this.On_Next();
        }
    }

    /// <summary>
    /// Starts the default tutorial. Unlike the other helpers it sets m_Mode itself, so it also
    /// gives the default sequence when called without Begin.
    /// </summary>
    public void BeginFirst()
    {
        m_CurrentStep = -1;
        m_Mode = UIEHMainTutorial.ETutorialType.ETutorialDefault;

        this.On_Next();
    }

    /// <summary>
    /// Resets the step and shows step 0 of whatever mode m_Mode holds; Begin has set it to the
    /// character type before calling here.
    /// </summary>
    public void BeginCharacter()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    /// <summary>
    /// Same shape as BeginCharacter: the sequence shown depends on m_Mode, not on which helper was
    /// called.
    /// </summary>
    public void BeginWeapon()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    public void BeginHeart()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    public void BeginGunBook()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    public void BeginHeartAndGunBook()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    /// <summary>
    /// Shared by ETutorialEquipment and ETutorialEquipment2; the stored m_Mode decides which of the
    /// two sequences runs.
    /// </summary>
    public void BeginEquipment()
    {
        m_CurrentStep = -1;

        this.On_Next();
    }

    /// <summary>
    /// Advances m_CurrentStep by one and applies the panel changes for that step in the stored
    /// mode; a step with no matching branch changes only the counter. Example: after
    /// Begin(ETutorialGunBook), the first call gives step 0 and shows panel 08 with Box17 and Gun
    /// List; the next call gives step 1, saves TutorialGunBook = 1 and starts End.
    /// </summary>
    private void On_Next()
    {
        m_CurrentStep++;

        // Default tutorial: steps 0 to 8 walk through panels 01, Equip_09, 02, 03, 04 and 05, and
        // step 8 ends the run.
        if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialDefault)
        {
            if (m_CurrentStep == 0)
            {
                base.transform.Find("01").gameObject.SetActive(true);

                // Hides the main character info panel behind step 0; step 1 shows it again.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().UI_MyCharacterInfo.SetActive(false);
            }
            else if (m_CurrentStep == 1)
            {
                base.transform.Find("01").gameObject.SetActive(false);
                base.transform.Find("Equip_09").gameObject.SetActive(true);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().UI_MyCharacterInfo.SetActive(true);
            }
            else if (m_CurrentStep == 2)
            {
                base.transform.Find("Equip_09").gameObject.SetActive(false);
                base.transform.Find("02").gameObject.SetActive(true);
                // Panel 02 has two sub-steps: here Box02 and the weapon info background show, and
                // step 3 swaps Box02 for Box03 and hides the background.
                base.transform.Find("02/Box02").gameObject.SetActive(true);
                base.transform.Find("02/Box03").gameObject.SetActive(false);
                base.transform.Find("02/MainWeaponInfo 01").gameObject.SetActive(true);
                base.transform.Find("02/MainWeaponInfo 02").gameObject.SetActive(true);
                base.transform.Find("02/MainWeaponInfoBG").gameObject.SetActive(true);

                // Hides the weapon part of the main info panel while panel 02 is shown; step 4
                // shows it again.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().ShowUI_Weapon(false);
            }
            else if (m_CurrentStep == 3)
            {
                base.transform.Find("02/Box02").gameObject.SetActive(false);
                base.transform.Find("02/Box03").gameObject.SetActive(true);
                base.transform.Find("02/MainWeaponInfo 01").gameObject.SetActive(true);
                base.transform.Find("02/MainWeaponInfo 02").gameObject.SetActive(true);
                base.transform.Find("02/MainWeaponInfoBG").gameObject.SetActive(false);
            }
            else if (m_CurrentStep == 4)
            {
                // Moving from 02 to 03 also restores the weapon UI hidden at step 2.
                base.transform.Find("02").gameObject.SetActive(false);
                base.transform.Find("03").gameObject.SetActive(true);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().ShowUI_Weapon(true);
            }
            else if (m_CurrentStep == 5)
            {
                base.transform.Find("03").gameObject.SetActive(false);
                base.transform.Find("04").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 6)
            {
                base.transform.Find("03").gameObject.SetActive(false);
                base.transform.Find("04").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 7)
            {
                base.transform.Find("04").gameObject.SetActive(false);
                base.transform.Find("05").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 8)
            {
                // End is started before the saves, but the saves still run in this same call
                // because the coroutine does nothing more until its 0.1 second wait is over.
                base.StartCoroutine(this.End());

                // Finishing the default tutorial also marks the equipment tutorial as done; Write
                // is called once, after both flags are set.
                DataManager.Instance().m_MyLocalData.m_Data.TutorialUI = 1;
                DataManager.Instance().m_MyLocalData.m_Data.TutorialEquipment = 1;
                DataManager.Instance().m_MyLocalData.Write();
            }
        }
        else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialCharacter)
        {
            // Character tutorial: step 0 shows panel 06 with Box07 and a rendered character
            // preview, step 1 switches to Box08 and removes the preview panel, and step 2 ends.
            if (m_CurrentStep == 0)
            {
                base.transform.Find("06").gameObject.SetActive(true);
                base.transform.Find("06/Box07").gameObject.SetActive(true);
                base.transform.Find("06/Box08").gameObject.SetActive(false);
                base.transform.Find("06/UICharacterItem").gameObject.SetActive(true);

                // Loads the render-texture character prefab from Resources and makes a copy of it
                // for the preview slot.
                GameObject go = Resources.Load("Prefabs/UI/RenderTexture/RTCharacter0", typeof(GameObject)) as GameObject;
                GameObject go2 = UnityEngine.Object.Instantiate(go) as GameObject;

                // Assigning transform.parent keeps the world transform, so the local values are
                // set afterwards: centred at x = 0, y = 0, at z = -1, with the prefab's own scale.
                go2.transform.parent = base.transform.Find("06/UICharacterItem/Character/RTCharacter");
                Vector3 pos = go2.transform.localPosition;
                pos.x = 0.0f;
                pos.y = 0.0f;
                pos.z = -1.0f;
                go2.transform.localPosition = pos;
                go2.transform.localScale = go.transform.localScale;
                // Sets the NGUI draw depth of the preview texture to 0.
                go2.GetComponent<UITexture>().depth = 0;

                m_RTCharacter = go2;
                // HideRaymond(true) on the character list at step 0 is undone with false at step
                // 1.
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().UI_CharacterList.GetComponent<CharacterSelect_ItemList>().HideRaymond(true);
            }
            else if (m_CurrentStep == 1)
            {
                base.transform.Find("06/Box07").gameObject.SetActive(false);
                base.transform.Find("06/Box08").gameObject.SetActive(true);
                base.transform.Find("06/UICharacterItem").gameObject.SetActive(false);

                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Character_Select.GetComponent<UIEHMainCharacter>().UI_CharacterList.GetComponent<CharacterSelect_ItemList>().HideRaymond(false);
            }
            else if (m_CurrentStep == 2)
            {
                base.StartCoroutine(this.End());

                DataManager.Instance().m_MyLocalData.m_Data.TutorialCharacter = 1;
                DataManager.Instance().m_MyLocalData.Write();

                // Removes the preview instance created at step 0.
                UnityEngine.Object.Destroy(m_RTCharacter);
            }
        }
        else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialWeapon)
            {
                // Weapon tutorial: steps 0 to 6 each show one of Box09 to Box15 in turn, with the
                // matching weapon elements, and step 7 ends.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("07").gameObject.SetActive(true);
                    base.transform.Find("07/Box09").gameObject.SetActive(true);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(true);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(true);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoLvup").gameObject.SetActive(false);
                    base.transform.Find("07/SpeAbility01").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoEquip").gameObject.SetActive(false);

                    // Hide(index, flag) calls on the weapon list come in pairs across steps: index
                    // 2 is set true here and false at step 1, index 0 true at step 2 and false at
                    // step 3, and index 1 true at step 3 and false at step 4; step 1 also passes
                    // false for index 1.
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(2, true);
                }
                else if (m_CurrentStep == 1)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(true);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(true);

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(1, false);
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(2, false);
                }
                else if (m_CurrentStep == 2)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(true);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(true);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(0, true);
                }
                else if (m_CurrentStep == 3)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(true);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(true);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(0, false);
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(1, true);
                }
                else if (m_CurrentStep == 4)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(true);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoLvup").gameObject.SetActive(true);
                    base.transform.Find("07/SpeAbility01").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoEquip").gameObject.SetActive(false);
                    // GunInfo is a direct child outside 07. It is shown from this step and hidden
                    // again at step 7, and Begin hides it at the start of every run.
                    base.transform.Find("GunInfo").gameObject.SetActive(true);

                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(1, false);
                }
                else if (m_CurrentStep == 5)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(true);
                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoLvup").gameObject.SetActive(false);
                    base.transform.Find("07/SpeAbility01").gameObject.SetActive(true);
                    base.transform.Find("07/GunInfoEquip").gameObject.SetActive(false);
                }
                else if (m_CurrentStep == 6)
                {
                    base.transform.Find("07/Box09").gameObject.SetActive(false);
                    base.transform.Find("07/Box10").gameObject.SetActive(false);
                    base.transform.Find("07/Box11").gameObject.SetActive(false);
                    base.transform.Find("07/Box12").gameObject.SetActive(false);
                    base.transform.Find("07/Box13").gameObject.SetActive(false);
                    base.transform.Find("07/Box14").gameObject.SetActive(false);
                    base.transform.Find("07/Box15").gameObject.SetActive(true);
                    base.transform.Find("07/UIWeaponEle0").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle1").gameObject.SetActive(false);
                    base.transform.Find("07/UIWeaponEle2").gameObject.SetActive(false);
                    base.transform.Find("07/Group Align").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoLvup").gameObject.SetActive(false);
                    base.transform.Find("07/SpeAbility01").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoEquip").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 7)
                {
                    // The last boxes and GunInfo are hidden in the same call that starts End, so
                    // they are already gone during the 0.1 second wait.
                    base.StartCoroutine(this.End());

                    base.transform.Find("07/Box15").gameObject.SetActive(false);
                    base.transform.Find("07/GunInfoEquip").gameObject.SetActive(false);
                    base.transform.Find("GunInfo").gameObject.SetActive(false);

                    DataManager.Instance().m_MyLocalData.m_Data.TutorialWeapon = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialHeart)
            {
                // Heart tutorial: step 0 shows panel 08 with Box16 and the HeartGift menu entry.
                if (m_CurrentStep == 0)
                {      
                    base.transform.Find("08").gameObject.SetActive(true);
                    base.transform.Find("08/Box16").gameObject.SetActive(true);
                    base.transform.Find("08/Box17").gameObject.SetActive(false);
                    base.transform.Find("08/Menu/HeartGift").gameObject.SetActive(true);
                    base.transform.Find("08/Menu/Gun List").gameObject.SetActive(false);
                }
                else if (m_CurrentStep == 1)
                {
                    // Here End is not started: the object is only deactivated, not destroyed, and
                    // the heart flag is saved.
                    base.gameObject.SetActive(false);

                    DataManager.Instance().m_MyLocalData.m_Data.TutorialHeart = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialGunBook)
            {
                // Gun book tutorial uses the same panel 08 with the other box and menu entry
                // shown.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("08").gameObject.SetActive(true);
                    base.transform.Find("08/Box16").gameObject.SetActive(false);
                    base.transform.Find("08/Box17").gameObject.SetActive(true);
                    base.transform.Find("08/Menu/HeartGift").gameObject.SetActive(false);
                    base.transform.Find("08/Menu/Gun List").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 1)
                {
                    base.StartCoroutine(this.End());

                    DataManager.Instance().m_MyLocalData.m_Data.TutorialGunBook = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialHeartGunBook)
            {
                // Combined tutorial: step 0 is the heart view, step 1 the gun book view, both on
                // panel 08, and step 2 saves both flags.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("08").gameObject.SetActive(true);
                    base.transform.Find("08/Box16").gameObject.SetActive(true);
                    base.transform.Find("08/Box17").gameObject.SetActive(false);
                    base.transform.Find("08/Menu/HeartGift").gameObject.SetActive(true);
                    base.transform.Find("08/Menu/Gun List").gameObject.SetActive(false);
                }
                else if (m_CurrentStep == 1)
                {
                    base.transform.Find("08").gameObject.SetActive(true);
                    base.transform.Find("08/Box16").gameObject.SetActive(false);
                    base.transform.Find("08/Box17").gameObject.SetActive(true);
                    base.transform.Find("08/Menu/HeartGift").gameObject.SetActive(false);
                    base.transform.Find("08/Menu/Gun List").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 2)
                {
                    base.StartCoroutine(this.End());

                    DataManager.Instance().m_MyLocalData.m_Data.TutorialHeart = 1;
                    DataManager.Instance().m_MyLocalData.m_Data.TutorialGunBook = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialEquipment)
            {
                // Equipment tutorial: Equip_09, then Equip_10, then Equip_11 with Box12 and then
                // Box13; step 4 ends.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("Equip_09").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 1)
                {
                    base.transform.Find("Equip_09").gameObject.SetActive(false);
                    base.transform.Find("Equip_10").gameObject.SetActive(true);

                    // Opens equipment selection in the main info panel as Equip_10 appears.
                    ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Middle.GetComponent<UIEHMainMiddle>().UI_Info.GetComponent<UIEHMainMiddleInfo>().On_SelectEquipment();
            }
                else if (m_CurrentStep == 2)
                {
                    base.transform.Find("Equip_10").gameObject.SetActive(false);
                    base.transform.Find("Equip_11").gameObject.SetActive(true);
                    base.transform.Find("Equip_11/Box12").gameObject.SetActive(true);
                    base.transform.Find("Equip_11/Box13").gameObject.SetActive(false);
            }
                else if (m_CurrentStep == 3)
                {
                    base.transform.Find("Equip_11/Box12").gameObject.SetActive(false);
                    base.transform.Find("Equip_11/Box13").gameObject.SetActive(true);
            }
                else if (m_CurrentStep == 4)
                {
                    base.StartCoroutine(this.End());

                    // Completing the full equipment tutorial sets the Equipment2 flag as well.
                    DataManager.Instance().m_MyLocalData.m_Data.TutorialEquipment = 1;
                    DataManager.Instance().m_MyLocalData.m_Data.TutorialEquipment2 = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialEquipment2)
            {
                // Shorter equipment sequence: the same as ETutorialEquipment from Equip_10 on, but
                // without Equip_09 or the On_SelectEquipment call, so each step index is one lower
                // and it ends at step 3.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("Equip_10").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 1)
                {
                    base.transform.Find("Equip_10").gameObject.SetActive(false);
                    base.transform.Find("Equip_11").gameObject.SetActive(true);
                    base.transform.Find("Equip_11/Box12").gameObject.SetActive(true);
                    base.transform.Find("Equip_11/Box13").gameObject.SetActive(false);
            }
                else if (m_CurrentStep == 2)
                {
                    base.transform.Find("Equip_11/Box12").gameObject.SetActive(false);
                    base.transform.Find("Equip_11/Box13").gameObject.SetActive(true);
            }
                else if (m_CurrentStep == 3)
                {
                    base.StartCoroutine(this.End());

                    DataManager.Instance().m_MyLocalData.m_Data.TutorialEquipment2 = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
            else if (m_Mode == UIEHMainTutorial.ETutorialType.ETutorialCharacterShadow)
            {
                // Shadow tutorial: panel 09 with Box01; step 1 deactivates the object without
                // destroying it and saves CharacterShadow.
                if (m_CurrentStep == 0)
                {
                    base.transform.Find("09").gameObject.SetActive(true);
                    base.transform.Find("09/Box01").gameObject.SetActive(true);
                }
                else if (m_CurrentStep == 1)
                {
                    base.gameObject.SetActive(false);

                    DataManager.Instance().m_MyLocalData.m_Data.CharacterShadow = 1;
                    DataManager.Instance().m_MyLocalData.Write();
                }
        }
    }

    /// <summary>
    /// Coroutine started at the end of most modes: after a 0.1 second wait it deactivates and
    /// destroys this tutorial object, then asks Unity to unload assets that are no longer
    /// referenced.
    /// </summary>
    private IEnumerator End()
    {
        yield return new WaitForSeconds(0.1f);

        base.gameObject.SetActive(false);

        UnityEngine.Object.Destroy(base.gameObject);

        Resources.UnloadUnusedAssets();
    }
}
