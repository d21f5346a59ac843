/*
 * Displays a floating damage number over a world position for 0.5 seconds. SetEnable sets the
 * text, colour and a random sideways drift. Update then tracks the target through the main and
 * effect cameras, drifts and fades the label, and finally parks it inactive under DamageLabelSet.
 * Along the way it clears state on the target's Zombie component.
 */
using UnityEngine;

public class DamageUI : BaseBehaviour {

    float m_EnableTime = 0;

    Vector3 m_target;

    Camera mainCamera;
    Camera effectCamera;
    GameObject _2DEffect;
    GameObject TargetObject = null;
    float m_ElapsedTime = 0f;
    float m_RandomDirection = 0.0f;
    /// <summary>
    /// 초기화 함수
    /// </summary>
    public override void Initialize()
    {

    }

    // Use this for initialization
    void Start()
    {
        mainCamera = ObjectManagerScript.CameraMain;
        effectCamera = ObjectManagerScript.CameraEffect;
        _2DEffect = ObjectManagerScript._2DEffect;

        Vector3 Scale = gameObject.transform.localScale;
        // The 2.2 times enlargement happens once per instance, since Start runs only once.
        gameObject.transform.localScale = Scale * 2.2f;

        
    }

    // Update is called once per frame
    void Update()
    {
        m_ElapsedTime += Time.deltaTime;

        Vector3 worldPos = m_target;

        // Maps the world point into the main camera's viewport and back out through the effect
        // camera so the label lines up with the target on screen. The z coordinate is placed 1
        // unit beyond the _2DEffect object.
        Vector3 Pos = effectCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(worldPos));
        Pos.z = _2DEffect.transform.position.z + 1;
        // Drift grows with elapsed time: after 0.3 seconds the label is 0.3 units higher and
        // shifted sideways by 0.3 times the random direction.
        Pos.y += m_ElapsedTime;
        Pos.x += m_ElapsedTime * m_RandomDirection;
        transform.position = Pos;
        Pos.z = _2DEffect.transform.position.z + 1;

        transform.position = Pos;

        m_EnableTime -= Time.deltaTime;

        // Once 0.1 seconds of the 0.5 second life have passed, the target Zombie's
        // m_IsVisibleDamage flag is cleared.
        if (TargetObject != null && m_EnableTime <= 0.4f && TargetObject.GetComponent<Zombie>().m_IsVisibleDamage )
        {
            TargetObject.GetComponent<Zombie>().m_IsVisibleDamage = false;
        }

        if (m_EnableTime <= 0.2f)
        {
            // Fades linearly over the last 0.2 seconds; for example, 0.1 seconds left gives alpha
            // 0.5.
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1 * (m_EnableTime / 0.2f));
        }

        if (m_EnableTime < 0)
        {
            m_ElapsedTime = 0.0f;
            m_EnableTime = 0;
            // The label returns under the object found by the name DamageLabelSet, with local
            // position zero, before being hidden.
            gameObject.transform.parent = GameObject.Find("DamageLabelSet").transform;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.SetActive(false);
        }
    }

    public void SetEnable(bool Enable, Vector3 target, float Damage, Color Color)
    {
        gameObject.SetActive(Enable);
        if (Enable)
        {
            // The Zombie fields reset here belong to whatever object TargetObject holds at the
            // time of this call.
            if (TargetObject != null && TargetObject.GetComponent<Zombie>() )
            {
                TargetObject.GetComponent<Zombie>().m_IsShotGunHit = false;
                TargetObject.GetComponent<Zombie>().m_ShotGunHitCount = 0;
            }
            m_EnableTime = 0.5f;
            m_target = target;
            gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1);
            // Damage is truncated to an integer for display, so 12.9 shows as 12.
            gameObject.transform.FindChild("Label_HeadShotCount").GetComponent<UILabel>().text = ((int)Damage).ToString();

            gameObject.transform.FindChild("Label_HeadShotCount").GetComponent<UILabel>().color = Color;

            // Each label gets its own sideways direction between -0.5 and 0.5, used by Update's
            // drift.
            m_RandomDirection = Random.Range(-0.5f, 0.5f);
        }
    }
    public void SetTargetObject(GameObject TargetObj)
    {
        TargetObject = TargetObj;
    }
}
