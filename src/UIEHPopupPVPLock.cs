/*
 * Popup that shows one of two lock images, closes on its button and lets its caller set the panel
 * depth directly.
 */
using UnityEngine;

public class UIEHPopupPVPLock : UIEventHandler
{
    private void ClosePopup()
    {
        PopupManager popupManger = this.m_PopupManger;
        GameObject popup = base.gameObject;
        popupManger.ClosePopup(popup, true, false);
        base.gameObject.SetActive(false);
    }

    public override void Close()
    {
    }

    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        this.ClosePopup();
    }

    public override void Open()
    {
    }

    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Writes the given depth straight onto this object's UIPanel, which must be present on the
    /// same object.
    /// </summary>
    public override void SetOpenDepth(int CurrentDepth)
    {
        base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
    }

    /// <summary>
    /// True shows lock_Off and hides lock_On, and false does the reverse, so exactly one of the two
    /// images is visible after each call.
    /// </summary>
    public void SetData(bool bLock)
    {
        if (bLock)
        {
            base.transform.Find("Base/lock_Off").gameObject.SetActive(true);
            base.transform.Find("Base/lock_On").gameObject.SetActive(false);
        }
        else
        {
            base.transform.Find("Base/lock_Off").gameObject.SetActive(false);
            base.transform.Find("Base/lock_On").gameObject.SetActive(true);
        }
    }
}
