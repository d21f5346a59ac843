/*
 * Revival dialog shown when the player can continue a run by paying. Open calls DisplayWindow,
 * which shows the current character's sprite, name and level, plus a price from RevivalCost for
 * the current revival count. On_Continue checks the player's cash against the mission table's
 * revival cost. If the cash is short, it opens a notice whose button leads to the exit path.
 * Otherwise it sends a revival request for the matching product code. When the response arrives,
 * Process_Packet2 applies the new cash, restores HP, sets the continue flags, raises the revival
 * count and closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Revival Confirm Dialog Script
/// </summary>

public class UIEHPopupContinuePlay : UIEventHandler
{
    //---------------------------------------
    //--생성자
    //---------------------------------------
    public UIEHPopupContinuePlay()
    {
    }

    void Awake()
    {
        base.Awake();
    }

	// Use this for initialization
	void Start() 
    {
	
	}
	
	// Update is called once per frame
	void Update() 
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
        DisplayWindow();
    }

    //---------------------------------------
    //--팝업 닫기 콜백함수
    //---------------------------------------
    public override void Close()
    {
	
    }

    //---------------------------------------
    //--안보이지만 버튼이 아래 화면에 있음
    //---------------------------------------
    void OnInvisible()
    {
    }

    //---------------------------------------
    //--닫기 버튼을 누르면 처리 함수
    //---------------------------------------
    void OnClose()
    {
        m_PopupManger.ClosePopup(gameObject, true, true);
    }

    /// <summary>
    /// Maps a revival count to a price tier: up to 2 costs 5, 3–4 costs 7, 5–6 costs 10, 7–8 costs
    /// 15, and anything above costs 20. For example, a count of 3 returns 7, and 0 or a negative
    /// count returns 5.
    /// </summary>
    int RevivalCost(int RevivalCount)
    {
        if (RevivalCount <= 2)
        {
            return 5;
        }
        else if (RevivalCount <= 4)
        {
            return 7;
        }
        else if (RevivalCount <= 6)
        {
            return 10;
        }
        else if (RevivalCount <= 8)
        {
            return 15;
        }
        else if (RevivalCount <= 10)
        {
            return 20;
        }
        else
        {
            return 20;
        }
    }

    ////////////////////////////////////////////////// Normal Function

    //---------------------------------------
    //--새로 불러내지는 창의 처리함수
    //---------------------------------------
    public void DisplayWindow()
    {
       MyCharacterList.CharacterInfo Info = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo();
       CharacterTable.CharacterInfo MyCharInfo = ObjectManagerScript.CharacterTableScript.GetCharacterInfoByCharacterSN(Info.CharacterType);
       // The node named raymond has its sprite replaced with the current character's sprite, so
       // this one node serves every character.
       transform.FindChild("Base/Label/Chara/raymond").GetComponent<UISprite>().spriteName = MyCharInfo.spriteName;
       transform.FindChild("Base/Label/Label_CharName").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(9001, MyCharInfo.CharaterSN);
       transform.FindChild("Base/Label/Label_01").GetComponent<UILabel>().text = Info.Lv2.MyVar.ToString();
       // The displayed price comes from RevivalCost, while the cash check in On_Continue uses the
       // mission table's cost, so the two must stay in step.
       transform.FindChild("Base/Price/Label_Price").GetComponent<UILabel>().text = RevivalCost(ObjectManagerScript.PlayerScript.GetRevivalCount()).ToString();
    }

    //---------------------------------------
    //--Continue 버튼 누르면 처리 함수
    //---------------------------------------
    void On_Continue()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

        int Cash = DataManager.Instance().m_MyUserInfo.GetGameCash();
        // Cash below the cost for the current revival count takes the insufficient-cash branch,
        // and nothing is sent to the server.
        if (Cash < ObjectManagerScript.MissionTableScript.GetCurrentRevivalCost(ObjectManagerScript.PlayerScript.GetRevivalCount()))
        {
            // The notice gets BtnEvent_Click_Exit as its button callback, so dismissing it ends
            // the continue attempt.
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupBasic01(LocalizationTable.GetLocalizationText(1002, 0),
                                                                                        LocalizationTable.GetLocalizationText(25242, 0), BtnEvent_Click_Exit, false);

        }
        else
        {
            int ProductCode = ObjectManagerScript.ProductTableScript.GetRevivalProductCode(ObjectManagerScript.PlayerScript.GetRevivalCount());
            // The product code also depends on the revival count. The server's reply comes back
            // through Process_Packet.
            CSDataProcessor.Instance().RequestRevivalUseWaterInfo(ProductCode);

        }
    }

    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    public override void Process_Packet(RecvPacket packet)
    {
        // The work runs as a coroutine so it can wait for the loading indicator to finish before
        // acting on the reply.
        StartCoroutine(Process_Packet2(packet));
    }

    //---------------------------------------
    //--Response 패킷 처리
    //---------------------------------------
    IEnumerator Process_Packet2(RecvPacket packet)
    {
        if (packet.GetPacketCommand() == EPacketNum.S2C_REVIVAL_USE_WATER_INFO_RES)
        {
            // Close_WaitLoading returns how long the loading indicator still needs, and the reply
            // is processed only after that time.
            float remainTime = m_PopupManger.Close_WaitLoading(true);
            yield return new WaitForSeconds(remainTime);

            if (Process_SetCash(packet) == false)
            {
                // On a failed result the error popup is already shown, so the player's state stays
                // untouched and this dialog stays open.
                yield break;
            }

            // The character's HP2 value is handed to the player as the HP to use when play
            // resumes.
            ObjectManagerScript.PlayerScript.SetNextCharacterHP(DataManager.Instance().m_MyCharacterList.GetCurrentCharacterInfo().HP2.MyVar);
            ObjectManagerScript.PlayerScript.SetContinuePlay(true);
            ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
            // The count rises only after a successful purchase, so the next revival is priced one
            // step further along the tiers.
            ObjectManagerScript.PlayerScript.AddRevivalCount();
            OnClose();
        }
    }

    //---------------------------------------
    //--캐시 설정
    //---------------------------------------
    bool Process_SetCash(RecvPacket packet)
    {
        // Cash is updated only when the result is 1; any other result shows the error, and the
        // caller then revives no one.
        int Result = int.Parse(packet.Read());
        if (Result == 1)
        {
            // The cash field is read only on success, so the packet is expected to hold the result
            // first and the cash second.
            int Cash = int.Parse(packet.Read());
            DataManager.Instance().m_MyUserInfo.SetGameCash(Cash);
        }
        else
        {
            ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopupError(Result);
        }
        return Result == 1;
    }

    //---------------------------------------
    //--Popup Exit 버튼이 눌려졌을때의 콜백함수
    //---------------------------------------
    public void BtnEvent_Click_Exit()
    {
        // 효과음 - 버튼 클릭
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
        // On the insufficient-cash exit, the revival count is reset to 1 before play ends.
        ObjectManagerScript.PlayerScript.SetRevivalCount(1);
        Event_Click_Exit();
    }

    public void Event_Click_Exit()
    {
        // Marks the continue decision as taken, with continue set to false, and then closes the
        // dialog.
        ObjectManagerScript.PlayerScript.SetContinuePlay(false);
        ObjectManagerScript.PlayerScript.SetAlreayCheckContinuePlay(true);
        OnClose();
    }
}
