/*
 * Shows how many boxes the user's friend points are worth and how far the remaining points are
 * toward the next box. The invite and open-box buttons lead to further popups only when at least
 * one box is available. Open clears the labels and LoadUI fills them. SetFriendPointInfo stores
 * the box count that the button handlers check, and Refresh reruns it after points change.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupFriendBox : UIEventHandler
{
    /// <summary>
    /// Set by SetFriendPointInfo; the invite and box buttons show a message popup instead of acting
    /// when this is 0.
    /// </summary>
    private int m_EnableBoxCount;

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
        transform.FindChild("Base/Label_BoxCount").GetComponent<UILabel>().text = string.Empty;
        transform.FindChild("Base/Label_Content2").GetComponent<UILabel>().text = string.Empty;


		StartCoroutine(LoadUI());
	}

	IEnumerator LoadUI()
	{
        // The 0.1 second wait happens only on the first open; m_LoadUI then skips it on later
        // opens.
        if (m_LoadUI == false)
        {
            yield return new WaitForSeconds(0.1f);
            m_LoadUI = true;
        }


		SetFriendPointInfo();


		yield return null;
	}

	public override void Close()
	{
	}

	public void SetFriendPointInfo()
	{
		int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();
		// Every 100 points make one box, and the remainder drives the progress bar: 250 points
		// give 2 boxes and a 0.5 fill.
		int BoxCount = FriendPoint / 100;
		int CurrentPoint = FriendPoint % 100 ;

        m_EnableBoxCount = BoxCount;

        transform.FindChild("Base/Label_BoxCount").GetComponent<UILabel>().text = BoxCount.ToString();

        transform.FindChild("Base/Label_Content2").GetComponent<UILabel>().text =
            LocalizationTable.GetLocalizationText(5239, 0);

		transform.FindChild("Base/HelpPointPanel/Progress Bar/Foreground").gameObject.GetComponent<UISprite>().fillAmount = CurrentPoint /100f ;
	}



    public void On_Close()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        m_PopupManger.ClosePopup(gameObject);
        gameObject.SetActive(false);
    }

    public void On_Invite()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        // With no box available, a basic message popup is shown instead of the invite list.
        if (m_EnableBoxCount > 0)
        {
            m_PopupManger.Open_InviteSmall();
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(
                LocalizationTable.GetLocalizationText(1002, 0) ,
                LocalizationTable.GetLocalizationText(25250, 0) ,
                null, false);
        }
    }

    public void On_Box1()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

        if (m_EnableBoxCount > 0)
        {
            m_PopupManger.Open_OpenBox1(1);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(
                LocalizationTable.GetLocalizationText(1002, 0) ,
                LocalizationTable.GetLocalizationText(25250, 0) ,
                null, false);
        }
    }

    public override void Process_Packet(RecvPacket packet)
    {
    }


    /// <summary>
    /// Opens the box popup with argument 2 instead of the 1 used by On_Box1. The friend-list popup
    /// calls this on close when it was opened with type 0 and at least one invite was made.
    /// </summary>
    public void SetInviteComplete()
    {
        m_PopupManger.Open_OpenBox1(2);
    }

    public void Refresh()
    {
        SetFriendPointInfo();
    }

}
