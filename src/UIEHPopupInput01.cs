/*
 * A text input popup that checks a nickname's length. Open hides the warning, writes localized
 * text into the input label and starts a blinking bar. On_Yes accepts 1 to 12 characters and
 * closes. Otherwise it shows the warning and sets m_Error, and Update watches that flag until the
 * field is selected again, then clears it and hides the warning.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupInput01 : UIEventHandler
{
	int m_Type = 0;

	bool m_Error;

	protected override void Awake ()
	{
		base.Awake ();
	}
	
	void Start ()
	{
			
	}
	
	void Update ()
	{
		// Polls every frame only while an error is pending, so the warning disappears as soon as
		// the player taps back into the field.
		if(m_Error == true)
		{
			if(transform.FindChild("Base/Input").gameObject.GetComponent<UIInput>().selected == true)
			{
				m_Error = false;
				OnInputChanged();	
			}
			
		}
	}
	
	public override void Initialize ()
	{
		base.Initialize ();
	}
	
	public override void Open ()
	{
		transform.FindChild("Base/LabelWarning").gameObject.SetActive(false);
		transform.FindChild("Base/Input/Label").gameObject.GetComponent<UILabel>().text =LocalizationTable.GetLocalizationText(25110);
		StartCoroutine(SetCursor());
		
		
	}
	
		
		
	
	public override void Close ()
	{
		
	}

	public void SetTitle(string Title)
	{
		transform.FindChild("Base/Label").GetComponent<UILabel>().text = Title;
	}
	
	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public void SetIcon(int Type)
	{
	}
	
	/// <summary>
	/// After a 0.5 second delay, this loops once per frame until the input is selected. Time
	/// accumulates, the label shows a bar once it passes 0.5 and is emptied once it passes 1, and
	/// then time restarts, giving a one-second blink. Only selection, or the object being disabled,
	/// stops it.
	/// </summary>
	IEnumerator SetCursor()
	{
		yield return new WaitForSeconds(0.5f);
		float time=0;
		while(true)
		{
			if(transform.FindChild("Base/Input").gameObject.GetComponent<UIInput>().selected == true)
			{
				break;
			}
			time+=Time.deltaTime;
			if(time>1)
			{
				transform.FindChild("Base/Input/Label").gameObject.GetComponent<UILabel>().text="";
				time=0;
			}
			else if(time>0.5f)
			{
				transform.FindChild("Base/Input/Label").gameObject.GetComponent<UILabel>().text="|";
			}
			yield return null;
		}
	}
	
	public void On_Close()
	{
		m_PopupManger.ClosePopup(this.gameObject, true);
		this.gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		string InputString;

		// The length check treats empty text and anything over 12 characters, e.g. 13, as an
		// error.
		InputString = transform.FindChild("Base/Input").gameObject.GetComponent<UIInput>().text;
		
		// 닉네임 검사
		if(InputString.Length <= 0 || InputString.Length > 12)
		{
			transform.FindChild("Base/LabelWarning").gameObject.SetActive(true);
			transform.FindChild("Base/LabelWarning").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25111);
			
			m_Error = true;
		}
		else
		{
			On_Close();
		}
	}

	public void OnSubmit(string inputstring)
	{
	}
	
	public void OnInputChanged()
	{
		transform.FindChild("Base/LabelWarning").gameObject.SetActive(false);
	}

	public override void Process_Packet(RecvPacket packet)
	{
	}
}
