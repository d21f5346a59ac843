/*
 * Detail popup opened from the account popup; it only plays a click sound on close and hands
 * itself back to the popup manager before deactivating.
 */
using UnityEngine;

public class UIEHPopupAccountInfoDetail : UIEventHandler {

    #region Awake, Start, Update

    protected override void Awake() {
        base.Awake();
    }

    void Start() {

    }

    void Update() {
    }

    #endregion

    #region Initialize, Open, Close, SetOpenDepth

    public override void Initialize() {
        base.Initialize();
    }

    public override void Open() {
    }

    public override void Close() {
    }

    #endregion

    public void On_Close() {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        
        ClosePopup();
    }

    /// <summary>
    /// Deactivates the object itself after telling the popup manager.
    /// </summary>
    void ClosePopup() {
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
    }
}
