/*
 * General yes/no dialog that callers configure before showing: title, contents, the two button
 * captions, callbacks and whether the close icon is visible. Every button plays the click sound,
 * closes the popup through the manager and deactivates the GameObject. The No button then runs the
 * cancel callback, the Yes button runs the OK callback, and the close button runs neither.
 * Callbacks always run after the popup is hidden.
 */
using UnityEngine;


public class UIEHPopupCommonCheck : UIEventHandler
{
    public delegate void delegateResult();
    /// <summary>
    /// Both callbacks stay stored until they are replaced, so a reused popup keeps the previous
    /// caller's callbacks unless they are set again.
    /// </summary>
    private delegateResult okResult;
    private delegateResult cancelResult;

    //---------------------------------------
    //--생성자
	//---------------------------------------
	public UIEHPopupCommonCheck()
    {

    }
  
    protected override void Awake()
    {
        base.Awake();
    }

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

    //---------------------------------------
    //--팝업 초기화
    //---------------------------------------
    public override void Initialize()
    {
        base.Initialize();
    }

    //---------------------------------------
    //--팝업 열기 콜백함수
    //---------------------------------------
    public override void Open()
    {
    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {

    }

    //---------------------------------------
    //--Delegate 설정
    //---------------------------------------
    public void SetDelegate(delegateResult result)
    {
        // This overload replaces only the OK callback, so any cancel callback set earlier through
        // the two-argument overload still fires on No.
        okResult = result;
    }

    //---------------------------------------
    //--Title 설정
    //---------------------------------------
    public void SetTitle(string Title)
    {
        transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
    }

    //---------------------------------------
    //--Contents 설정
    //---------------------------------------
    public void SetContents(string Contents)
    {
        transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = Contents;
    }

    //---------------------------------------
    //--버튼 설정
    //---------------------------------------
    public void SetButtonMsg( string NoMsg, string YesMsg )
    {
        // NoMsg goes to Button01 and YesMsg to Button02.
        transform.FindChild("Button01/Font").GetComponent<UILabel>().text = NoMsg;
        transform.FindChild("Button02/Font").GetComponent<UILabel>().text = YesMsg;
    }

    //---------------------------------------
    //--Delegate 설정
    //---------------------------------------
    public void SetDelegate(delegateResult result, delegateResult result2)
    {
        // Both callbacks are overwritten, and passing null clears one so that button only closes
        // the popup.
        okResult = result;
        cancelResult = result2;
    }

    //---------------------------------------
    //--Type에 따른 아이콘 설정(현재 사용 안함)
    //---------------------------------------
    public void SetIcon(int Type)
    {
    }

    //---------------------------------------
    //--버튼 집성 - 오른쪽 상단 '닫기' 버튼
    //---------------------------------------
    public void On_Close()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        // The close icon runs no callback, so the caller gets neither the OK nor the cancel
        // result.
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
    }

    public void On_No()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        // The callback runs only after the GameObject is inactive, so it can safely open another
        // dialog.
        if (cancelResult != null)
        {
            cancelResult();
        }
    }

    //---------------------------------------
    //--버튼 집성 - '예' 버튼
    //---------------------------------------
    public void On_Yes()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, false);
        gameObject.SetActive(false);
        if (okResult != null)
        {
            okResult();
        }
    }


    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    public override void Process_Packet(RecvPacket packet)
    {
        
    }

    /// <summary>
    /// Passing true hides the close icon and false shows it. The setting persists, so callers that
    /// reuse the popup should set it every time.
    /// </summary>
    public void SetInvisibleClose( bool InvisibleClose)
    {
        if (InvisibleClose)
        {
            transform.FindChild("Base/Icon_Close").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("Base/Icon_Close").gameObject.SetActive(true);
        }
    }
}
