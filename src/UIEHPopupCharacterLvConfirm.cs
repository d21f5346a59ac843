/*
 * Confirmation popup for a character level-up purchase. The caller stores the level and price with
 * SetInfo and an OK callback with SetDelegate before the popup opens, because Open only reads the
 * stored values into the content and price labels. The close button just closes the popup. The Yes
 * button closes it and then runs the stored callback if there is one.
 */
using UnityEngine;


public class UIEHPopupCharacterLvConfirm : UIEventHandler 
{
    public delegate void delegateResult();
    private delegateResult okResult;

    /// <summary>
    /// Both values start at 0, so if SetInfo is not called before Open, both labels show 0.
    /// </summary>
    int m_Lv = 0;
    int m_Price = 0;

    //---------------------------------------
    //--생성자
	//---------------------------------------
	public UIEHPopupCharacterLvConfirm()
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
    //--Delegate 설정
    //---------------------------------------
    public void SetDelegate(delegateResult result)
    {
        okResult = result;
    }

    //---------------------------------------
    //--레벨, 가격 정보 설정
    //---------------------------------------
    public void SetInfo(int Lv, int Price)
    {
        m_Lv = Lv;
        m_Price = Price;
    }

    //---------------------------------------
    //--팝업 열기 콜백함수
    //---------------------------------------
    public override void Open()
    {
        // Localized text 25081 receives the level as its argument, and the price label gets the
        // plain integer text.
        transform.Find("Base/Label_Content").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25081, 0, m_Lv.ToString());
        transform.Find("Button_LevelUp/Label_Price").gameObject.GetComponent<UILabel>().text = m_Price.ToString();

    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {

    }

    //---------------------------------------
    //--버튼 집성 - 오른쪽 상단 '닫기' 버튼
    //---------------------------------------
    public void On_Close()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        m_PopupManger.ClosePopup(gameObject, true, true);
    }

    //---------------------------------------
    //--버튼 집성 - '구매' 버튼
    //---------------------------------------
    public void On_Yes()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        // The popup is closed before the callback runs, so any popup the callback opens comes
        // after this one has been dismissed.
        m_PopupManger.ClosePopup(gameObject, true, true);
        // With no delegate set, Yes behaves like the close button apart from the label it sits on.
        if (okResult != null)
        {
            okResult();
        }
    }
}
