/*
 * Plays a five-step mark sequence and then clears it. StartAnimation hides the marks and their
 * "02" children and launches StartAnimation_Cont, which drives everything else frame by frame.
 * Each mark in turn shrinks from scale 3 to 1 while fading in, then its "02" child grows from
 * about 1 to about 3 while fading out, followed by a pause before the next mark. Once all five
 * have appeared they fade out together, and the whole object deactivates itself. Every alpha
 * change goes through the CP_UI_Alpha component on the mark or child being animated.
 */
using UnityEngine;
using System.Collections;

public class BerserkerMark : MonoBehaviour {

    /// <summary>
    /// The five marks play strictly in order 1 to 5. Each needs a direct child named "02", and both
    /// the mark and that child need a CP_UI_Alpha component, or the lookups below throw a
    /// NullReferenceException.
    /// </summary>
    public GameObject m_Mark1;
    public GameObject m_Mark2;
    public GameObject m_Mark3;
    public GameObject m_Mark4;
    public GameObject m_Mark5;

    // Use this for initialization
    void Start () 
    {
        // Hides every "02" child at scene start so that only the animation sequence reveals them.
        m_Mark1.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark2.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark3.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark4.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark5.transform.FindChild("02").gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Restarts the sequence from mark 1 even if a run is in progress. A second call mid-run cuts
    /// the current run short and resets all marks.
    /// </summary>
    public void StartAnimation()
    {
        
        // Stopping by name works here because the coroutine is also started by its string name;
        // the name-based StopCoroutine only stops coroutines started that way.
        StopCoroutine("StartAnimation_Cont");

        // A run that was cut short can leave an "02" child or a mark visible, so both layers are
        // hidden again before restarting.
        m_Mark1.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark2.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark3.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark4.transform.FindChild("02").gameObject.SetActive(false);
        m_Mark5.transform.FindChild("02").gameObject.SetActive(false);

        // The object is activated before StartCoroutine because Unity cannot start a coroutine on
        // an inactive GameObject. The marks themselves stay hidden until their step comes.
        this.gameObject.SetActive(true);
        m_Mark1.SetActive(false);
        m_Mark2.SetActive(false);
        m_Mark3.SetActive(false);
        m_Mark4.SetActive(false);
        m_Mark5.SetActive(false);

        StartCoroutine("StartAnimation_Cont");
    }

    IEnumerator StartAnimation_Cont()
    {
        // The "02" children are looked up once here and reused for every step of the run.
        GameObject Mark1_2 = m_Mark1.transform.FindChild("02").gameObject;
        GameObject Mark2_2 = m_Mark2.transform.FindChild("02").gameObject;
        GameObject Mark3_2 = m_Mark3.transform.FindChild("02").gameObject;
        GameObject Mark4_2 = m_Mark4.transform.FindChild("02").gameObject;
        GameObject Mark5_2 = m_Mark5.transform.FindChild("02").gameObject;

        // Time_1 is the length of each shrink-in step and Time_2 the length of each burst-out
        // step, both 0.1 seconds. Time_1 is later reused as 0.2 seconds for the final group fade.
        float Time_1 = 0.1f;
        float Time_2 = 0.1f;

        float ElpasedTime = 0f;
        float AlphaValue = 0f;

        this.gameObject.SetActive(true);

        // One scale vector is shared by every step, so each step either resets it or inherits the
        // previous step's end value.
        Vector3 sca = Vector3.zero;
        sca.x = 3f;
        sca.y = 3f;
        sca.z = 3f;
        m_Mark1.transform.localScale = sca;
        m_Mark1.SetActive(true);
        m_Mark1.GetComponent<CP_UI_Alpha>().SetAlpha(0f);

        while (true)
        {
            // Scale falls by 2 over Time_1. At 60 fps, deltaTime is about 0.0167, so each frame
            // removes about 0.33, and six frames take the scale from 3 to about 1.
            sca.x -= (2f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            m_Mark1.transform.localScale = sca;

            // Alpha rises at 10 per second, reaching about 1 when the elapsed time reaches Time_1.
            AlphaValue += (1f / Time_1) * Time.deltaTime;
            m_Mark1.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            // The frame's change is applied before the time check. The loop therefore runs at
            // least one frame and ends on the first frame whose total time reaches Time_1.
            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        // The transform is snapped to exactly scale 1 because the per-frame steps rarely land on
        // it. AlphaValue is reset to 1 as the start of the burst fade-out; it is not applied to
        // the mark itself.
        m_Mark1.transform.localScale = Vector3.one;
        ElpasedTime = 0f;
        AlphaValue = 1f;

        // The child starts at scale 1 and full alpha. From the first frame on, its scale is
        // overwritten by sca, which continues from the shrink loop's last value (about 1, not the
        // snapped exact 1).
        Mark1_2.transform.localScale = Vector3.one;
        Mark1_2.SetActive(true);
        Mark1_2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            // Growth mirrors the shrink: plus 2 over Time_2, from about 1 back to about 3, while
            // alpha falls from 1 to about 0.
            sca.x += (2f / Time_2) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            Mark1_2.transform.localScale = sca;

            AlphaValue -= (1f / Time_2) * Time.deltaTime;
            Mark1_2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_2)
            {
                break;
            }

            yield return null;
        }
        // The child is hidden once its fade ends, and the 0.2 second pause below spaces the marks
        // apart.
        Mark1_2.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        // Mark 2 repeats the same two steps. ElpasedTime, AlphaValue and sca are reset here
        // because they still hold the end values of mark 1's burst.
        ElpasedTime = 0f;
        AlphaValue = 0f;

        sca.x = 3f;
        sca.y = 3f;
        sca.z = 3f;
        m_Mark2.transform.localScale = sca;
        m_Mark2.SetActive(true);
        m_Mark2.GetComponent<CP_UI_Alpha>().SetAlpha(0f);
        
        while (true)
        {
            sca.x -= (2f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            m_Mark2.transform.localScale = sca;

            AlphaValue += (1f / Time_1) * Time.deltaTime;
            m_Mark2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        m_Mark2.transform.localScale = Vector3.one;
        ElpasedTime = 0f;
        AlphaValue = 1f;
        
        Mark2_2.transform.localScale = Vector3.one;
        Mark2_2.SetActive(true);
        Mark2_2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            sca.x += (2f / Time_2) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            Mark2_2.transform.localScale = sca;

            AlphaValue -= (1f / Time_2) * Time.deltaTime;
            Mark2_2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_2)
            {
                break;
            }

            yield return null;
        }
        Mark2_2.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        ElpasedTime = 0f;
        AlphaValue = 0f;


        sca.x = 3f;
        sca.y = 3f;
        sca.z = 3f;
        m_Mark3.transform.localScale = sca;
        m_Mark3.SetActive(true);
        m_Mark3.GetComponent<CP_UI_Alpha>().SetAlpha(0f);
        while (true)
        {
            sca.x -= (2f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            m_Mark3.transform.localScale = sca;

            AlphaValue += (1f / Time_1) * Time.deltaTime;
            m_Mark3.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        m_Mark3.transform.localScale = Vector3.one;
        ElpasedTime = 0f;
        AlphaValue = 1f;
        
        Mark3_2.transform.localScale = Vector3.one;
        Mark3_2.SetActive(true);
        Mark3_2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            sca.x += (2f / Time_2) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            Mark3_2.transform.localScale = sca;

            AlphaValue -= (1f / Time_2) * Time.deltaTime;
            Mark3_2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_2)
            {
                break;
            }

            yield return null;
        }
        Mark3_2.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        ElpasedTime = 0f;
        AlphaValue = 0f;

        sca.x = 3f;
        sca.y = 3f;
        sca.z = 3f;
        m_Mark4.transform.localScale = sca;
        m_Mark4.SetActive(true);
        m_Mark4.GetComponent<CP_UI_Alpha>().SetAlpha(0f);
        while (true)
        {
            sca.x -= (2f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            m_Mark4.transform.localScale = sca;

            AlphaValue += (1f / Time_1) * Time.deltaTime;
            m_Mark4.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        m_Mark4.transform.localScale = Vector3.one;
        ElpasedTime = 0f;
        AlphaValue = 1f;
        
        Mark4_2.transform.localScale = Vector3.one;
        Mark4_2.SetActive(true);
        Mark4_2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            sca.x += (2f / Time_2) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            Mark4_2.transform.localScale = sca;

            AlphaValue -= (1f / Time_2) * Time.deltaTime;
            Mark4_2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_2)
            {
                break;
            }

            yield return null;
        }
        Mark4_2.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        ElpasedTime = 0f;
        AlphaValue = 0f;

        sca.x = 3f;
        sca.y = 3f;
        sca.z = 3f;
        m_Mark5.transform.localScale = sca;
        m_Mark5.SetActive(true);
        m_Mark5.GetComponent<CP_UI_Alpha>().SetAlpha(0f);
        while (true)
        {
            sca.x -= (2f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            m_Mark5.transform.localScale = sca;

            AlphaValue += (1f / Time_1) * Time.deltaTime;
            m_Mark5.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        m_Mark5.transform.localScale = Vector3.one;
        ElpasedTime = 0f;
        AlphaValue = 1f;

        Mark5_2.transform.localScale = Vector3.one;
        Mark5_2.SetActive(true);
        Mark5_2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            sca.x += (2f / Time_2) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            Mark5_2.transform.localScale = sca;

            AlphaValue -= (1f / Time_2) * Time.deltaTime;
            Mark5_2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_2)
            {
                break;
            }

            yield return null;
        }
        Mark5_2.SetActive(false);

        // A longer 0.3 second hold keeps all five marks visible before they fade together. A full
        // run is five 0.2 second mark animations, four 0.2 second pauses, this 0.3 second hold and
        // the 0.2 second fade, roughly 2.3 seconds.
        yield return new WaitForSeconds(0.3f);

        ElpasedTime = 0f;
        AlphaValue = 1f;
        

        // The final fade lasts 0.2 seconds, so alpha falls at 5 per second from 1 to about 0.
        Time_1 = 0.2f;
        sca.x = 1f;
        sca.y = 1f;
        sca.z = 1f;
        // All marks are forced back to scale 1 and full alpha so the group fade starts from one
        // uniform state.
        m_Mark1.transform.localScale = sca;
        m_Mark1.GetComponent<CP_UI_Alpha>().SetAlpha(1f);

        m_Mark2.transform.localScale = sca;
        m_Mark2.GetComponent<CP_UI_Alpha>().SetAlpha(1f);

        m_Mark3.transform.localScale = sca;
        m_Mark3.GetComponent<CP_UI_Alpha>().SetAlpha(1f);

        m_Mark4.transform.localScale = sca;
        m_Mark4.GetComponent<CP_UI_Alpha>().SetAlpha(1f);

        m_Mark5.transform.localScale = sca;
        m_Mark5.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        while (true)
        {
            // One shared alpha value drives all five marks, which keeps them in step as they fade.
            AlphaValue -= (1f / Time_1) * Time.deltaTime;

            m_Mark1.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            m_Mark2.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            m_Mark3.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            m_Mark4.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            m_Mark5.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }


        // The marks are hidden, then the object deactivates itself and stays inactive until
        // StartAnimation is called again.
        m_Mark1.SetActive(false);
        m_Mark2.SetActive(false);
        m_Mark3.SetActive(false);
        m_Mark4.SetActive(false);
        m_Mark5.SetActive(false);

        this.gameObject.SetActive(false);
    }
}
