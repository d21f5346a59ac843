/*
 * Serves as the base class for UI panels. Initialize caches the popup manager, main event handler
 * and data manager, while Open, Close and Process_Packet do nothing until a subclass overrides
 * them.
 */
using UnityEngine;

public class UIEventHandler : BaseBehaviour
{
	protected PopupManager			m_PopupManger;

	protected UIEventHandlerMain	m_EventHandlerMain;

	protected DataManager			m_DataManager;

	protected bool					m_LoadUI;

	protected virtual void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
	}

	public virtual void Initialize()
	{
		SetPopupManager();
		m_EventHandlerMain = ObjectManagerScript.UIManagerScript.EventHandlerMainScript;

		m_DataManager = GameScript.GetDataManager ();
	}

	public virtual void Open()
	{
	}

	public virtual void Close()
	{
	}

	public virtual void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
	}
	protected void ClosePopup ()
	{
		// m_PopupManger is set only by SetPopupManager, so Initialize must have run before this is
		// called.
		m_PopupManger.ClosePopup(gameObject, true,false);
		gameObject.SetActive (false);
	}

	public virtual void Process_Packet(RecvPacket packet)
	{
	}

	protected void SetPopupManager()
	{
		m_PopupManger = ObjectManagerScript.UIManagerScript.UIPopupManagerScript;
	}
}
