/*
 * Pops up a gun number: the label is set, then the object grows while fading in, holds briefly,
 * and shrinks while fading out before deactivating itself. StartAnimation resets alpha and
 * position and restarts the single coroutine that drives the animation.
 */
using UnityEngine;
using System.Collections;

public class CrossHairGunNumber : MonoBehaviour {

    public GameObject TextNumber;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Calling this again mid-animation stops the running coroutine, so the new number starts over
    /// from alpha 0 at the local origin.
    /// </summary>
    public void StartAnimation(int GunNumber)
    {
        StopCoroutine("StartAnimation_Cont");

        TextNumber.GetComponent<UILabel>().text = GunNumber.ToString();

        this.gameObject.SetActive(true);
        this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0f);
        this.transform.localPosition = Vector3.zero;
        StartCoroutine("StartAnimation_Cont", GunNumber);
    }

    IEnumerator StartAnimation_Cont(int GunNumber)
    {
        float Time_1 = 0.2f;

        float ElpasedTime = 0f;
        float AlphaValue = 0f;

        Vector3 sca = Vector3.zero;
        // Scale starts at 0.002 and grows by 0.003 over Time_1 (0.015 per second), ending near
        // 0.005 as alpha reaches about 1.
        sca.x = 0.002f;
        sca.y = 0.002f;
        sca.z = 0.002f;
        this.transform.localScale = sca;
        this.gameObject.SetActive(true);

        while (true)
        {
            AlphaValue += (1f / Time_1) * Time.deltaTime;
            sca.x += (0.003f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            this.transform.localScale = sca;
            this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        // Holds at full alpha for 0.1 seconds; the reverse step then shrinks the scale back toward
        // 0.002.
        yield return new WaitForSeconds(0.1f);

        this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        AlphaValue = 1f;
        ElpasedTime = 0f;
        while (true)
        {
            AlphaValue -= (1f / Time_1) * Time.deltaTime;
            sca.x -= (0.003f / Time_1) * Time.deltaTime;
            sca.y = sca.x;
            sca.z = sca.x;
            this.transform.localScale = sca;
            this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }
            yield return null;
        }
        // Alpha is forced to 0 because the fade-out steps rarely end exactly on it.
        this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0f);

        this.gameObject.SetActive(false);
    } 
}
