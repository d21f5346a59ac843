/*
 * Writes debug text to three UILabel objects: a running log, a right-side line and an FPS readout.
 * Each print method first checks GameConfig.m_UseDebugPrint on GameScript and returns when it is
 * off. The right and FPS labels, and the platform name written in Start, are also skipped on
 * handheld devices.
 */
using UnityEngine;

public class UITestEventHandler : BaseBehaviour
{

    public GameObject DebugLabel;
    public GameObject FPSLabel; // FPS
    public GameObject RightLabel;
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        if (GameScript.GetComponent<GameConfig>() != null && GameScript.GetComponent<GameConfig>().m_UseDebugPrint && SystemInfo.deviceType != DeviceType.Handheld)
        {
            DebugLabel.GetComponent<UILabel>().text = Application.platform.ToString();
        }
    }

	// Update is called once per frame
	void Update () {

	}

    // 로깅화면에 쌓인 문자 클리어
    public void ClearPrintMsg()
    {        
        DebugLabel.GetComponent<UILabel>().text = string.Empty;        
    }

    public void PrintMsg(string msg)
    {
        // Printing is blocked only when a GameConfig is found and its flag is false; with no
        // GameScript or no GameConfig the message is still printed.
        if (GameScript != null)
        {
            if (GameScript.GetComponent<GameConfig>() != null)
            {
                if (GameScript.GetComponent<GameConfig>().m_UseDebugPrint == false)
                {
                    return;
                }
            }
        }
        // Keeps the log short by wiping it before appending once it passes 100 characters: 98
        // characters plus a 10-character message gives 108 and is kept, and the next call clears
        // it first.
        if (DebugLabel.GetComponent<UILabel>().text.Length > 100)
            DebugLabel.GetComponent<UILabel>().text = string.Empty;

        DebugLabel.GetComponent<UILabel>().text += msg;
    }
    public void PrintRight(string msg)
    {
        if (GameScript != null)
        {
            if (GameScript.GetComponent<GameConfig>() != null)
            {
                if (GameScript.GetComponent<GameConfig>().m_UseDebugPrint == false)
                {
                    return;
                }
            }
        }
        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
            RightLabel.GetComponent<UILabel>().text = msg;
        }
    }
    /// <summary>
    /// FPS PRINT
    /// </summary>
    /// <param name="msg"></param>
    public void PrintFPS(string msg)
    {
        if(GameScript.GetComponent<GameConfig>() != null)
        {
            if (GameScript.GetComponent<GameConfig>().m_UseDebugPrint == false)
                return;
        }

        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
            FPSLabel.GetComponent<UILabel>().text = "FPS: " + msg;
        }
    }
}
