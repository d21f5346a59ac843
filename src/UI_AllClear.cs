/*
 * Plays a pop-in panel with a white flash. StartAnimation sets the Plus text by game mode, resets
 * scale, flash depth and alpha, and restarts the StartAnimation_Cont coroutine. The coroutine
 * shrinks and fades the panel in and bursts the white object outward while fading it. It can then
 * blink the panel, and finally squashes and fades it before moving it to z 10000.
 */
using UnityEngine;
using System.Collections;

public class UI_AllClear : MonoBehaviour {

    public GameObject m_WhiteObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartAnimation(bool IsBerserkerMode)
    {
        // The Plus text is hidden in PVP mode and shown in every other mode.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            transform.FindChild("TextSet/Plus").gameObject.SetActive(false);      
        }
        else
        {
            transform.FindChild("TextSet/Plus").gameObject.SetActive(true);
        }
        // Stopping by name first means a second call restarts the sequence instead of running two
        // copies at once.
        StopCoroutine("StartAnimation_Cont");

        Vector3 LScale = Vector3.zero;
        LScale.x = 0.01f;
        LScale.y = 0.01f;
        LScale.z = 0.004f;
        gameObject.transform.localScale = LScale;

        Vector3 Pos = m_WhiteObject.transform.localPosition;
        Pos.z = 10000.0f;
        m_WhiteObject.transform.localPosition = Pos;

        gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);

        StartCoroutine("StartAnimation_Cont", IsBerserkerMode);

       

    }
    IEnumerator StartAnimation_Cont(bool IsBerserkerMode)
    {
        Vector3 LScale = Vector3.zero;
        LScale.x = 0.013f;
        LScale.y = 0.013f;
        LScale.z = 0.0054171f;
        gameObject.transform.localScale = LScale;

        Vector3 Pos = m_WhiteObject.transform.localPosition;
        Pos.z = 10000.0f;
        m_WhiteObject.transform.localPosition = Pos;

        gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);

        float Duration = 0.1f;
        float ElpasedTime = 0.0f;
        float AlphaValue = 0.0f;

        while (true)
        {
            // Shrinks x and y by 0.008 over 0.1 seconds, so 0.013 falls to about 0.005 while alpha
            // rises from 0 to 1; the clamp below holds the scale at 0.005 once the shrink reaches
            // it.
            LScale.x -= 0.008f / Duration * Time.deltaTime;
            LScale.y -= 0.008f / Duration * Time.deltaTime;

            AlphaValue += (1.0f / Duration) * Time.deltaTime;
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            if (LScale.x < 0.005f)
            {
                LScale.x = 0.005f;
                LScale.y = 0.005f;
            }

            gameObject.transform.localScale = LScale;

            
            
            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        AlphaValue = 1.0f;
        ElpasedTime = 0.0f;


        // Brings the white object to z 0 for the flash and gives it a starting scale of 0.8.
        Pos = m_WhiteObject.transform.localPosition;
        Pos.z = 0.0f;
        m_WhiteObject.transform.localPosition = Pos;
        LScale.x = 0.8f;
        LScale.y = 0.8f;
        LScale.z = 1.0f;
        Duration = 0.2f;

        yield return new WaitForSeconds(0.08f);
        while (true)
        {
            // Subtracting a negative step grows the flash: 0.9 over 0.2 seconds is 4.5 per second,
            // taking the scale from 0.8 to about 1.7 while its alpha falls from 1 to 0.
            LScale.x -= (-0.90000004f) / Duration * Time.deltaTime;
            LScale.y -= (-0.90000004f) / Duration * Time.deltaTime;
            LScale.z = 1.0f;
            m_WhiteObject.transform.localScale = LScale;

            AlphaValue -= (1.0f) / Duration * Time.deltaTime;
            m_WhiteObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }
        LScale.x = 0.005f;
        LScale.y = 0.005f;
        LScale.z = 0.004f;
        AlphaValue = 1.0f;
        ElpasedTime = 0.0f;
        Duration = 0.08f;

        Pos = m_WhiteObject.transform.localPosition;
        Pos.z = 10000.0f;
        m_WhiteObject.transform.localPosition = Pos;


        // Waits 0.4 seconds; in berserker mode, five off/on blinks of 0.1 seconds each add one
        // more second.
        yield return new WaitForSeconds(2.0f / 5.0f);

        if (IsBerserkerMode == true)
        {
            for (int i = 0; i < 5; i++)
            {
                gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);
                yield return new WaitForSeconds(0.5f/5.0f);
                gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1);
                yield return new WaitForSeconds(0.5f/5.0f);
            }
        }
             

        

        while (true)
        {
            // Over 0.08 seconds x widens from 0.005 to about 0.01 while y drops to about 0 and
            // alpha fades from 1 to 0, squashing the panel flat.
            LScale.x += 0.005f / Duration * Time.deltaTime;
            LScale.y -= 0.005f / Duration * Time.deltaTime;
            gameObject.transform.localScale = LScale;

            AlphaValue -= (1.0f) / Duration * Time.deltaTime;
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            
            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }
        Pos = transform.position;
        Pos.z = 10000.0f;
        transform.position = Pos;
    }
}
