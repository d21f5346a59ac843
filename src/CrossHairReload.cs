/*
 * Shows a reload indicator that spins m_RotateObject from 0 to -270 degrees about z over the
 * reload time, then hides itself. StartAnimation restarts the spin from zero on each call.
 */
using UnityEngine;
using System.Collections;

public class CrossHairReload : MonoBehaviour {

    public GameObject m_RotateObject;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void StartAnimation(float ReloadTime)
    {
        StopCoroutine("StartAnimation_Cont");

        this.gameObject.SetActive(true);
        this.transform.localPosition = Vector3.zero;

        StartCoroutine("StartAnimation_Cont", ReloadTime);
    }

    IEnumerator StartAnimation_Cont(float ReloadTime)
    {
        float Time_1 = ReloadTime;

        float ElpasedTime = 0f;

        this.gameObject.SetActive(true);

        Vector3 Rot = Vector3.zero;
        m_RotateObject.transform.localRotation = Quaternion.Euler(Vector3.zero);

        while (true)
        {
            // The spin rate is 270/ReloadTime degrees per second; for example, a 1.5 second reload
            // turns at 180 degrees per second.
            Rot.z -= (270f / Time_1) * Time.deltaTime;
            m_RotateObject.transform.localRotation = Quaternion.Euler(Rot);

            ElpasedTime += Time.deltaTime;
            if (ElpasedTime >= Time_1)
            {
                break;
            }

            yield return null;
        }

        this.gameObject.SetActive(false);
    }
}
