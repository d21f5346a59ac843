/*
 * Shows the player's cash, point and heart-box totals in up to three counter widgets. Open reads
 * all three from the user info held by the data manager and passes each to its setter, which
 * writes the number into the widget's "Button (BUTTON PLUS)/Label" label. A setter does nothing
 * when its widget is not assigned.
 */
using UnityEngine;

public class UIEHPopupGoods : UIEventHandler
{
    public GameObject UI_Cash;
    public GameObject UI_Point;
    public GameObject UI_Heart;

    /// <summary>
    /// Label scale captured the first time cash goes above 999, so each shrink is worked out from
    /// the unshrunk scale rather than from an already reduced one.
    /// </summary>
    Vector3 m_CashScale;

    GameObject[] HeartList = new GameObject[6];

    protected override void Awake()
    {
        base.Awake();
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
    }
    public override void Open()
    {
        SetCash(m_DataManager.m_MyUserInfo.GetGameCash());
        SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint());
        SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount());
    }
    public override void Close()
    {

    }

    public void OnClick_Btn_Cash()
    {

    }
    public void OnClick_Btn_Point()
    {

    }

    public void SetCash(int Cash)
    {
        if (UI_Cash)
        {
            UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Cash.ToString();
            // Four or more digits shrink the label to 70% of the cached scale; a cached scale of 1
            // gives 0.7 on every call, never 0.49.
            if (Cash > 999)
            {
                if (m_CashScale == Vector3.zero)
                {
                    m_CashScale = UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").localScale;
                }
                Vector3 Scale = m_CashScale * 0.7f;
                UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = Scale;
            }
        }
    }
    public void SetPoint(int Point)
    {
        if (UI_Point)
        {
            UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();
        }
    }
    public void SetHeart(int Heart)
    {
        if (UI_Heart)
        {
			// A count of -1 empties the label instead of showing a number.
			if (Heart == -1)
			{
				UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
	            UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
			}
        }
    }

    public override void Process_Packet(RecvPacket packet)
    {

    }
}
