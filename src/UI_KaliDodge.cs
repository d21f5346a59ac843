/*
 * Fades its object in over 0.15 seconds while sliding x from 0.7 to 0, holds it for one second,
 * then fades out while sliding to about -0.7 and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class UI_KaliDodge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartAnimation()
    {
        // Stopping the named coroutine first makes a repeat call restart the sequence rather than
        // overlap it.
        StopCoroutine("StartAnimation_Cont");

        Vector3 Pos = this.transform.localPosition;
        Pos.x = 2.0f;

        this.transform.localPosition = Pos;

        gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);
        StartCoroutine("StartAnimation_Cont");

    }
    IEnumerator StartAnimation_Cont()
    {
        float Duration = 0.15f;
        float ElpasedTime = 0.0f;
        float AlphaValue = 0.0f;
        float Pos_x = 0.7f;

        gameObject.SetActive(true);

        while (true)
        {
            // Each step is scaled by Time.deltaTime, so alpha gains 1 and x loses 0.7 over 0.15
            // seconds at any frame rate; the last frame can go slightly past these values before
            // the loop breaks.
            AlphaValue += (1.0f) / Duration * Time.deltaTime;
            Pos_x -= (0.7f) / Duration * Time.deltaTime;

            Vector3 Pos = this.transform.localPosition;
            Pos.x = Pos_x;
            this.transform.localPosition = Pos;

            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        yield return new WaitForSeconds(1.0f);

        ElpasedTime = 0.0f;
        while (true)
        {
            AlphaValue -= (1.0f) / Duration * Time.deltaTime;
            Pos_x -= (0.7f) / Duration * Time.deltaTime;

            Vector3 Pos = this.transform.localPosition;
            Pos.x = Pos_x;
            this.transform.localPosition = Pos;
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Duration)
                break;
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
