/*
 * Shows a short slide-and-fade effect: it fades in while moving x from 0.7 to 0, holds for one
 * second, fades out while moving on to about -0.7, then deactivates its object.
 */
using UnityEngine;
using System.Collections;

public class UI_Avoid : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartAnimation()
    {
		// A coroutine cannot start on an inactive object, so calls are ignored while it is
		// inactive in the hierarchy; because the coroutine ends by deactivating it, something else
		// has to reactivate it before the next call takes effect.
		if(!this.gameObject.activeInHierarchy)
			return;
		
        StopCoroutine("StartAnimation_Cont");

        Vector3 Pos =  this.transform.localPosition;
        // The x of 2.0 and zero alpha hold only until the coroutine's first frame, which sets x
        // from its own start of 0.7.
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
