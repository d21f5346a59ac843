/*
 * Handles the close button of the event web popup: it plays a click sound, calls the event
 * manager's CloseEventWeb, then closes this popup.
 */
using UnityEngine;

public class UIEHPopupWebExitButton : UIEventHandler
{
	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void Initialize() {
		base.Initialize();
	}
	
	public override void Open() {

	}
	
	public override void Close() {
	}

    public void On_CloseEventWeb()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        
        // The event manager is told to close the event web before the popup object itself is
        // closed.
        ObjectManagerScript.EventManagerScript.CloseEventWeb();
        m_PopupManger.ClosePopup(gameObject, true, true);
    }

    public override void Process_Packet(RecvPacket packet) { }
}
