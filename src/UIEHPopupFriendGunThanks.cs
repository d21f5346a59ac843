/*
 * A popup whose close and yes buttons both dismiss it, let the game-result popup continue with
 * CheckNext, and send a NEW_RANK friend-point request with a count of 0. The thanks button only
 * dismisses it. SetContents checks the device type but sets nothing in either case.
 */
using UnityEngine;

public class UIEHPopupFriendGunThanks : UIEventHandler
{

	protected override void Awake()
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

	public override void Initialize()
	{
        base.Initialize();
	}

	public override void Open()
	{
        SetContents();

	}
	
	public override void Close()
	{
	}

	public void SetContents()
	{
		
		if(SystemInfo.deviceType == DeviceType.Handheld)
		{
		}
		else
		{
		}		
	}




    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject);
        gameObject.SetActive(false);

        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
        // The point request is sent after the result flow has been told to continue.
        CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RANK, 0);
    }

    public void On_Yes()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        
        m_PopupManger.ClosePopup(gameObject);
        gameObject.SetActive(false);
        
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameResult.GetComponent<UIGameResult>().CheckNext();
        CSDataProcessor.Instance().RequestAddFriendPoint(CommonDefine.EFriendPointType.EFriendPoint_NEW_RANK, 0);
    }

    public void On_Thanks()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        m_PopupManger.ClosePopup(gameObject);
        // Unlike close and yes, this button neither calls CheckNext nor sends a point request.
        gameObject.SetActive(false);

    }

    public override void Process_Packet(RecvPacket packet)
    {
    }
}
