/*
 * Shows a weapon-change indicator whose white sprite fills from empty to full over the given time,
 * then hides. StartAnimation resets the fill to 0 and restarts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class CrossHairWeaponChange : MonoBehaviour {

    public GameObject m_Red;
    public GameObject m_White;

	// Use this for initialization
	void Start () 
    {
        // The red sprite starts hidden; nothing in this class shows it again.
        m_Red.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void StartAnimation(float ReloadTime)
    {
        StopCoroutine("StartAnimation_Cont");
        StopCoroutine("StartAnimation_Cont2");

        m_White.GetComponent<UIFilledSprite>().fillAmount = 0f;

        this.gameObject.SetActive(true);
        m_White.SetActive(true);
        this.transform.localPosition = Vector3.zero;

        StartCoroutine("StartAnimation_Cont", ReloadTime);
    }

    IEnumerator StartAnimation_Cont(float ReloadTime)
    {
        float Time_1 = ReloadTime;

        float ElpasedTime = 0f;

        this.gameObject.SetActive(true);

        while (true)
        {
            // Fill grows by 1/ReloadTime per second; for example, a 0.5 second time gives 2 per
            // second. After the time runs out, the fill is set to exactly 1.
            m_White.GetComponent<UIFilledSprite>().fillAmount += (1f / Time_1) * Time.deltaTime;

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        m_White.GetComponent<UIFilledSprite>().fillAmount = 1f;

        this.gameObject.SetActive(false);
    }
}
