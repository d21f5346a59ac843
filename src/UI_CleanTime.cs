/*
 * Drives a combo panel made of a title text, a running combo count and a final score.
 * StartAnimation resets the count and the accumulated score, hides the combo objects and fades the
 * title in. Each SetComboCount shows the current count as one or two digit images and replays a
 * short pop. When at least one combo was reported, EndAnimation shows the total score and slides
 * both combo objects off to the left while fading, then deactivates the title, both combo objects
 * and this object.
 */
using UnityEngine;
using System.Collections;

public class UI_CleanTime : MonoBehaviour {

    public GameObject m_CleanTimeText;
    public GameObject m_PreCombo;
    public GameObject m_AfterCombo;
    /// <summary>
    /// Holds the last count passed to SetComboCount; zero makes EndAnimation do nothing.
    /// </summary>
    int m_ComboCount = 0;
    /// <summary>
    /// Sum of every score passed since the last StartAnimation, shown by the end animation.
    /// </summary>
    int m_ComboScore = 0;


	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EndAnimation()
    {
        if (!this.gameObject.activeInHierarchy)
            return;

        StopCoroutine("EndAnimation_Cont");

        // With no combo reported, the panel is left as it is and no end sequence runs.
        if (m_ComboCount == 0)
        {
			return;
        }
        StartCoroutine("EndAnimation_Cont");
    }
    IEnumerator EndAnimation_Cont()
    {
        m_AfterCombo.SetActive(true);
        m_AfterCombo.GetComponent<CP_ImageNumber>().SetNumber(m_ComboScore);

        float Duration = 0.3f;
        float ElpasedTime = 0.0f;
        while (true)
        {
            Vector3 pos = m_PreCombo.transform.localPosition;
            // A step of 1000 units per second for 0.3 seconds moves both objects about 300 to the
            // left, from -440 to about -740; the second loop repeats this while fading.
            float DeltaX = (-300.0f) / Duration * Time.deltaTime;
            pos.x += DeltaX;
            m_PreCombo.transform.localPosition = pos;

            pos = m_AfterCombo.transform.localPosition;
            pos.x += DeltaX;
            m_AfterCombo.transform.localPosition = pos;

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        yield return new WaitForSeconds(1.0f);

        float AlphaValue = 1.0f;
        ElpasedTime = 0.0f;
        while (true)
        {
            Vector3 pos = m_PreCombo.transform.localPosition;
            float DeltaX = (-300.0f) / Duration * Time.deltaTime;
            pos.x += DeltaX;
            m_PreCombo.transform.localPosition = pos;

            pos = m_AfterCombo.transform.localPosition;
            pos.x += DeltaX;
            m_AfterCombo.transform.localPosition = pos;

            AlphaValue -= (1.0f) / Duration * Time.deltaTime;
            m_PreCombo.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
            m_AfterCombo.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        m_CleanTimeText.SetActive(false);
        m_PreCombo.SetActive(false);
        m_AfterCombo.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void SetComboCount(int Count, int Score)
    {
        m_ComboCount = Count;
        // Count replaces the previous value but Score is added, so calls with scores 100 and 50
        // leave 150 for the end animation.
        m_ComboScore += Score;

        m_PreCombo.SetActive(true);

        // A count of 7 hides the tens digit and shows 7; a count of 23 shows 2 in the tens slot
        // and 3 in the units slot.
        if (Count < 10)
        {
            m_PreCombo.transform.FindChild("ComboSet/Combo_1").gameObject.SetActive(false);

            m_PreCombo.transform.FindChild("ComboSet/Combo_2").GetComponent<CP_ImageNumber>().SetOneNumber(Count);
        }
        else
        {
            m_PreCombo.transform.FindChild("ComboSet/Combo_1").gameObject.SetActive(true);

            m_PreCombo.transform.FindChild("ComboSet/Combo_1").GetComponent<CP_ImageNumber>().SetOneNumber(Count / 10);
            m_PreCombo.transform.FindChild("ComboSet/Combo_2").GetComponent<CP_ImageNumber>().SetOneNumber(Count % 10);
        }
        // Restarting the pop on each update keeps a fast series of counts from stacking scale
        // changes.
        StopCoroutine("TextAnimation_Cont");
        StartCoroutine("TextAnimation_Cont");
    }

    public void StartAnimation()
    {
        StopCoroutine("EndAnimation_Cont");

        m_ComboCount = 0;
        m_ComboScore = 0;

        m_CleanTimeText.SetActive(true);
        m_PreCombo.SetActive(false);
        m_AfterCombo.SetActive(false);

        m_PreCombo.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
        m_AfterCombo.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);

        Vector3 Pos = m_PreCombo.transform.localPosition;
        // Both combo objects start at x -440, so the end animation's slides are measured from the
        // same place.
        Pos.x = -440;
        m_PreCombo.transform.localPosition = Pos;
        Pos = m_AfterCombo.transform.localPosition;
        Pos.x = -440;
        m_AfterCombo.transform.localPosition = Pos;

        StopCoroutine("StartAnimation_Cont");
        m_CleanTimeText.GetComponent<CP_UI_Alpha>().SetAlpha(0);
        StartCoroutine("StartAnimation_Cont");
    }
    IEnumerator StartAnimation_Cont()
    {
        m_CleanTimeText.GetComponent<CP_UI_Alpha>().SetAlpha(0);

        float Duration = 0.5f;
        float ElpasedTime = 0.0f;
        float AlphaValue = 0.0f;
        while (true)
        {
            AlphaValue += (1.0f) / Duration * Time.deltaTime;

            m_CleanTimeText.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }
    }

    IEnumerator TextAnimation_Cont()
    {
        GameObject TextObj;
		
		TextObj = m_PreCombo.transform.FindChild("ComboSet").gameObject;

        Vector3 Scale;
		Scale.x = 1.7f;
		Scale.y = 1.7f;
		Scale.z = 1.7f;
        TextObj.transform.localScale = Scale;

        float Duration = 0.1f;
        float ElpasedTime = 0.0f;

        while (true)
        {
            Vector3 pos = m_PreCombo.transform.localPosition;
            // Shrinks the scale by 0.7 over 0.1 seconds, from 1.7 to about 1.0, and the line after
            // the loop then sets it to exactly one.
            float DeltaX = (0.7f) / Duration * Time.deltaTime;
            Scale.x -= DeltaX;
            Scale.y -= DeltaX;
            Scale.z -= DeltaX;
            TextObj.transform.localScale = Scale;

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }
		
		TextObj.transform.localScale = Vector3.one;
    }
}
