/*
 * Popup that shows two manual images in turn while open; Open starts the loop, and either button
 * closes the popup.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupBat : UIEventHandler
{
	public GameObject Manual01;
	public GameObject Manual02;

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}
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
		// Each Open starts another Show coroutine; none is stopped here.
		StartCoroutine( Show() );
	}
	
	public override void Close()
	{
	}
	
	IEnumerator Show()
	{
		Manual01.SetActive( true );
		Manual02.SetActive( false );

		// Manual01 shows for 0.5 seconds, then Manual02 for 1.0 seconds, repeating. The loop never
		// ends by itself and stops only when the coroutine is stopped or its object goes inactive.
		while( true )
		{
			yield return new WaitForSeconds(0.5f);

			Manual01.SetActive( false );
			Manual02.SetActive( true );
	
			yield return new WaitForSeconds(1.0f);

			Manual01.SetActive( true );
			Manual02.SetActive( false );
		}
	}
	
	// 닫기버튼
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		// Both buttons close with the same arguments.
		m_PopupManger.ClosePopup( gameObject, true, true );
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup( gameObject, true, true );
	}
	
	public override void Process_Packet(RecvPacket packet)
	{
	}
}
