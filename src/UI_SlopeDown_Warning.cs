/*
 * Shows a warning that fades in, flickers with a repeating sound, and fades out. StartAnimation
 * resets state and starts StartAnimation_Cont, which drives the fade and starts and stops the
 * StartAnimation_Cont2 flicker loop. The flicker object's home position is captured once in Awake
 * and restored after each run.
 */
using UnityEngine;
using System.Collections;

public class UI_SlopeDown_Warning : BaseBehaviour {

    Vector3 OriginPos;
    public GameObject m_FlickerObject;
	// Use this for initialization
    void Awake()
    {
        base.Awake();

        // Captured before any flicker moves it, so every reset returns the object to the position
        // it has at Awake.
        OriginPos = m_FlickerObject.transform.localPosition;
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartAnimation()
    {
        StopCoroutine("StartAnimation_Cont");
        StopCoroutine("StartAnimation_Cont2");

        m_FlickerObject.transform.localPosition = OriginPos;

        gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);
        StartCoroutine("StartAnimation_Cont");
    }
    IEnumerator StartAnimation_Cont()
    {
        float Duration = 0.1f;
        float ElpasedTime = 0.0f;
        float AlphaValue = 0.0f;

        gameObject.SetActive(true);

        while (true)
        {
            // Rises by 0.8 over 0.1 seconds, then is pinned to 0.8 after the loop in case the last
            // frame went past it.
            AlphaValue += (0.8f) / Duration * Time.deltaTime;

            Vector3 Pos = this.transform.localPosition;
            this.transform.localPosition = Pos;

            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }
        gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0.8f);
        

        StopCoroutine("StartAnimation_Cont2");
        StartCoroutine("StartAnimation_Cont2");


        // The flicker keeps running through the 0.3 second hold and the 0.7 second fade from 0.8
        // to 0.
        yield return new WaitForSeconds(0.3f);

        ElpasedTime = 0.0f;
        AlphaValue = 0.8f;
        Duration = 0.7f;
        while (true)
        {
            AlphaValue -= (0.8f) / Duration * Time.deltaTime;

            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        StopCoroutine("StartAnimation_Cont2");
        m_FlickerObject.transform.localPosition = OriginPos;
        gameObject.SetActive(false);
    }

    IEnumerator StartAnimation_Cont2()
    {
        while (true)
        {
            // Each 0.2 second cycle shows the flicker object at its origin and plays the caution
            // sound, then shifts it 10000 down in y for 0.1 seconds; the loop runs until it is
            // stopped by name.
            m_FlickerObject.transform.localPosition = OriginPos;
            ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_caution_downhill);
            yield return new WaitForSeconds(0.1f);

            Vector3 aa = OriginPos;
            aa.y -= 10000.0f;
            m_FlickerObject.transform.localPosition = aa;

            yield return new WaitForSeconds(0.1f);
        }
    }

}
