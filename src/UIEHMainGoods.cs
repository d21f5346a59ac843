/*
 * Shows the player's cash, point, heart and PVP ticket counts in a header bar, and opens a
 * purchase popup when one of them is tapped. Open reads the current values from m_DataManager's
 * user info and writes them without a change indicator. Later calls to the setters read the
 * previous number back from the label text, write the new number, and show the signed difference
 * in a Label_Add child that fades out with TweenAlpha. Awake captures the label scales that the
 * setters use when shrinking large numbers, so it must run before any setter. SetShowPVPTicket
 * swaps the heart counter for the ticket counter, and SetPVPTicketTime fills in the ticket's
 * refill countdown.
 */
using UnityEngine;

public class UIEHMainGoods : UIEventHandler 
{
	public GameObject UI_Cash;
	public GameObject UI_Point;
	public GameObject UI_Heart;
	public GameObject UI_PVPTicket;

	GameObject[] HeartList = new GameObject[6];

	private Vector3 m_CashScale;
	private Vector3 m_PointScale;

	protected override void  Awake()
	{
		base.Awake();

		// Large-number shrinking is always worked out from these captured scales, never from the
		// current scale, so repeated calls never shrink a label more than once.
		m_CashScale = UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;
		m_PointScale = UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale;

		// The ticket refill label is turned on but left blank until SetPVPTicketTime writes a
		// countdown into it.
		UI_PVPTicket.transform.FindChild("Refill Label").gameObject.SetActive(true);

		UI_PVPTicket.transform.FindChild("Refill Label").GetComponent<UILabel>().text = string.Empty;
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
		// AddShow is false because opening the panel is not a change in amount; this also clears
		// any leftover Label_Add text.
		SetWater(m_DataManager.m_MyUserInfo.GetGameCash(), false);
		SetPoint(m_DataManager.m_MyUserInfo.GetGamePoint(), false);
		SetHeart(m_DataManager.m_MyUserInfo.GetHeartBoxCount(), false);
		// Only the heart refill text is cleared here; whether it is shown is decided separately by
		// SetVisible.
		UI_Heart.transform.FindChild("Refill Label").GetComponent<UILabel>().text = string.Empty;
		
	}
	
	public override void Close()
	{

	}

	/// <summary>
	/// Each tap handler plays the click sound and then opens the purchase popup for its own
	/// BUYS_TYPE; the four handlers differ only in that type.
	/// </summary>
	public void OnClick_Btn_Cash()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.Open_Buys(PopupManager.BUYS_TYPE.WATER);
	}

	public void OnClick_Btn_Point()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		m_PopupManger.Open_Buys(PopupManager.BUYS_TYPE.POINT);
	}

	public void OnClick_Btn_Heart()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);


		m_PopupManger.Open_Buys(PopupManager.BUYS_TYPE.HEART);
	}
	
	public void OnClick_Btn_Ticket()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		m_PopupManger.Open_Buys(PopupManager.BUYS_TYPE.TICKET);
	}

	/// <summary>
	/// The previous amount is taken by parsing the label's current text, not from stored data, so
	/// the label must hold plain integer text or int.Parse throws. Nothing happens if UI_Cash is
	/// unassigned.
	/// </summary>
	public void SetWater(int Water, bool AddShow = true)
	{
		if(UI_Cash)
		{
			int PrevWater = int.Parse(UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);


			UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Water.ToString();

			// Amounts above 9999 shrink the label to 70% of its captured scale: 12000 is shrunk,
			// while 9999 keeps the full scale.
			if(Water > 9999)
			{
				Vector3 NewScale = m_CashScale * 0.7f;
				UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = NewScale;
			}
			else
			{
				UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_CashScale;
			}
			
			
			if(AddShow)
			{
				// For example, if the label showed 500 and Water is 350, Add is -150 and ToString
				// already includes the minus sign; 650 gives "+150"; an unchanged amount leaves
				// the indicator blank.
				int Add = Water - PrevWater;

				if(Add < 0)
				{
					UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
				}
				else if(Add > 0)
				{
					UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
				}
				else
				{
					UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				}

				
				// Restarts the fade using the duration set on Label_Add's own TweenAlpha
				// component, so the tween replays on every call, even when the text is blank.
				UITweener.Begin<TweenAlpha>(UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject, 
				                            UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
				
			}
			else
			{

				// Clearing the indicator here stops an earlier difference from staying next to the
				// new value.
				UI_Cash.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;

			}
		}	
	}


	/// <summary>
	/// Works the same way as SetWater, but only amounts above 999999 are shrunk, to 90% of the
	/// captured point scale.
	/// </summary>
	public void SetPoint(int Point, bool AddShow = true)
	{
		if(UI_Point)
		{
			int PrevPoint = int.Parse(UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
			
			
			UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Point.ToString();

			if(Point > 999999)
			{
				Vector3 NewScale = m_PointScale * 0.9f;
				UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = NewScale;
			}
			else
			{
				UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
			}


			
			
			if(AddShow)
			{
				int Add = Point - PrevPoint;
				
				if(Add < 0)
				{
					UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
				}
				else if(Add > 0)
				{
					UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
				}
				else
				{
					UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				}
				
				
				UITweener.Begin<TweenAlpha>(UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject, 
				                            UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
				
			}
			else
			{
				
				UI_Point.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				
			}
		}	
	}

	/// <summary>
	/// Nothing is rescaled here. Instead, amounts above 999 are written with a leading "+", so 1200
	/// shows as "+1200". On the next call int.Parse still reads that text as 1200, because it
	/// accepts a leading sign by default.
	/// </summary>
	public void SetHeart(int Heart, bool AddShow = true)
	{
        if (UI_Heart)
        {

            int PrevHeart = int.Parse(UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);

            if (Heart > 999)
            {
                UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = "+" + Heart.ToString();
            }
            else
            {
                UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = Heart.ToString();
            }

            if (AddShow)
            {
                int Add = Heart - PrevHeart;

                if (Add < 0)
                {
                    UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
                }
                else if (Add > 0)
                {
                    UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
                }
                else
                {
                    UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
                }


                UITweener.Begin<TweenAlpha>(UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject,
				                            UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);

			}
			else
			{
				
				UI_Heart.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				
			}
		}
	}

	/// <summary>
	/// States 0 and 1 show the heart refill label; any other value hides it.
	/// </summary>
	public void SetState(int State)
	{
		if(State == 0 || State == 1)
		{
			SetVisible(true);
		}
		else
		{
			SetVisible(false);
		}
	}
	
	/// <summary>
	/// Only the Refill Label under UI_Heart is toggled; the heart counter itself stays as it is.
	/// </summary>
	public void SetVisible(bool Enable)
	{
		if(Enable)
		{
			UI_Heart.transform.FindChild("Refill Label").gameObject.SetActive(true);
		}
		else
		{
			UI_Heart.transform.FindChild("Refill Label").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// This handler does nothing with incoming packets.
	/// </summary>
	public override void  Process_Packet(RecvPacket packet)
	{
		
	}



	/// <summary>
	/// The heart and ticket counters share one slot, and this method activates one and deactivates
	/// the other. Showing tickets reloads the count from DataManager.Instance() without a change
	/// indicator.
	/// </summary>
	public void SetShowPVPTicket(bool Enable)
	{
		if(Enable)
		{
			UI_Heart.SetActive(false);
			UI_PVPTicket.SetActive(true);

            SetPVPTicket(DataManager.Instance().m_MyPVPGameInfo.GetTicketCount(), false);
		}
		else
		{
			UI_Heart.SetActive(true);
			UI_PVPTicket.SetActive(false);
		}
	}

	/// <summary>
	/// Follows the same pattern as SetPoint. The base scale is m_PointScale, the point label's
	/// captured scale, and it is reduced to 90% above 999999.
	/// </summary>
	public void SetPVPTicket(int TicketCount, bool AddShow = true)
	{
		if(UI_PVPTicket)
		{
			int PrevTicket = int.Parse(UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text);
			
			
			UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().text = TicketCount.ToString();

			if(TicketCount > 999999)
			{
				Vector3 NewScale = m_PointScale * 0.9f;
				UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = NewScale;
			}
			else
			{
				UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label").GetComponent<UILabel>().transform.localScale = m_PointScale;
			}

			
			
			if(AddShow)
			{
				int Add = TicketCount - PrevTicket;
				
				if(Add < 0)
				{
					UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = Add.ToString();
				}
				else if(Add > 0)
				{
					UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = "+" + Add.ToString();
				}
				else
				{
					UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				}
				
				
				UITweener.Begin<TweenAlpha>(UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject, 
				                            UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").gameObject.GetComponent<TweenAlpha>().duration);
				
			}
			else
			{
				
				UI_PVPTicket.transform.FindChild("Button (BUTTON PLUS)/Label_Add").GetComponent<UILabel>().text = string.Empty;
				
			}
		}
	}

	/// <summary>
	/// RemainTime is a number of seconds. A negative value clears the countdown text instead of
	/// formatting it.
	/// </summary>
	public void SetPVPTicketTime(int RemainTime)
	{
		if(UI_PVPTicket)
		{
			if(RemainTime < 0)
			{
				UI_PVPTicket.transform.FindChild("Refill Label").GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
				// For example, 125 gives Minute 2 and Second 5, shown as "02:05". Minutes are not
				// capped at 59, so 3725 shows as "62:05".
				int Minute = RemainTime / 60;
				int Second = RemainTime % 60;

				string MinuteStr = "";
				string SecondStr = "";

				MinuteStr = Minute.ToString();
				SecondStr = Second.ToString();

				if(Minute < 10)
				{
					MinuteStr = "0" + MinuteStr;
				}

				if(Second < 10)
				{
					SecondStr = "0" + SecondStr;
				}


				UI_PVPTicket.transform.FindChild("Refill Label").GetComponent<UILabel>().text = MinuteStr + ":" + SecondStr;


			}
		}
	}
}
