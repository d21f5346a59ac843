/*
 * Shows a combo count as up to two image digits, placed over a target or at a fixed upper-right
 * screen spot for sky zombies. SetEnable sets the digits and the position. StartAnimation then
 * runs a coroutine that holds the display for 1.2 seconds, floats it up while fading it out, and
 * deactivates it. The object hides itself at Start and is scaled by 2.2 once.
 */
using UnityEngine;
using System.Collections;

public class DieComboUI : BaseBehaviour {

    float m_EnableTime = 0;

    Vector3 m_TargetVector;

    Camera mainCamera;
    Camera effectCamera;
    GameObject _2DEffect;
    public GameObject m_ComboNumberObject_1;
    public GameObject m_ComboNumberObject_2;
    /// <summary>
    /// 초기화 함수
    /// </summary>
    public override void Initialize()
    {

    }

    // Use this for initialization
    void Start() {
        gameObject.SetActive(false);
        mainCamera = ObjectManagerScript.CameraMain;
        effectCamera = ObjectManagerScript.CameraEffect;
        _2DEffect = ObjectManagerScript._2DEffect;
        Vector3 Scale = gameObject.transform.localScale;
        gameObject.transform.localScale = Scale * 2.2f;
    }

    // Update is called once per frame
    void Update() {
    }

    public void SetEnable(bool Enable, Transform _Trans, int SkyComboCount, bool IsSkyZombie = false)
    {
        gameObject.SetActive(Enable);

        // Below 10, only the ones digit shows. From 10 on, the tens slot gets Count/10 and the
        // ones slot Count%10; for example, 27 gives 2 and 7.
        if (SkyComboCount < 10)
        {
            m_ComboNumberObject_1.SetActive(false);
            m_ComboNumberObject_2.GetComponent<CP_ImageNumber>().SetOneNumber(SkyComboCount);
        }
        else
        {
            m_ComboNumberObject_1.SetActive(true);
            m_ComboNumberObject_1.GetComponent<CP_ImageNumber>().SetOneNumber(SkyComboCount/10);
            m_ComboNumberObject_2.GetComponent<CP_ImageNumber>().SetOneNumber(SkyComboCount%10);
        }

        if (Enable)
        {
            m_EnableTime = 0.4f;
            m_TargetVector = _Trans.position;
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1);

            Vector3 target = m_TargetVector;
            // Uses the same main-to-effect camera viewport mapping as the damage numbers, placing
            // the combo over the target's screen position.
            Vector3 Pos = effectCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(target));

            if (IsSkyZombie == true)
            {
                // For sky zombies the target is ignored and a fixed viewport point is used
                // instead; viewport x 0.8, y 0.9 lies near the top-right corner.
                target.x = 0.8f;
                target.y = 0.9f;
                target.z = 0;
                Pos = effectCamera.ViewportToWorldPoint(target);
            }

            // The z coordinate is kept 1 unit beyond _2DEffect, as with the damage numbers.
            Pos.z = _2DEffect.transform.position.z + 1;

            transform.position = Pos;
        }
    }

    public void StartAnimation()
    {
        // Restarting cancels any pending hold or fade, so the 1.2 second hold starts over.
        StopCoroutine("StartAnimation_Cont");
        Vector3 Pos = Vector3.zero;
        Pos.x = this.transform.localPosition.x;
        Pos.y = this.transform.localPosition.y;
        Pos.z = this.transform.localPosition.z;
        this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1f);
        StartCoroutine("StartAnimation_Cont");
    }

    IEnumerator StartAnimation_Cont()
    {
        float Time_1 = 0.1f;

        float ElpasedTime = 0f;
        float AlphaValue = 1.0f;


        float Pos_y = this.transform.localPosition.y;

        this.gameObject.SetActive(true);
        // Holds at full alpha for 1.2 seconds before the fade begins.
        yield return new WaitForSeconds(1.2f);
        while (true)
        {
            AlphaValue -= (1f / Time_1) * Time.deltaTime;
            
            // Over the 0.1 second fade the label rises 0.6 local units (6 per second) while alpha
            // drops from 1 to about 0.
            Pos_y += (0.6f / Time_1) * Time.deltaTime;
            Vector3 Pos = this.transform.localPosition;
            Pos.y = Pos_y;
            this.transform.localPosition = Pos;
            this.gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);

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
