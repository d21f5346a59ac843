/*
 * Keeps a health bar floating 0.2 units above a world position and fills it from a 0 to 1 health
 * fraction. SetEnable moves the bar to x = 10000, toggles it and starts SetEnable_Cont, which one
 * frame later sets m_Enable and picks the foreground sprite that matches the zombie attribute.
 * Update follows the target only once m_Enable is true, so until then the bar stays far to the
 * side. When the given health is 0 or less, coroutines are stopped and PoolObject's Destroy is
 * called.
 */
using UnityEngine;
using System.Collections;

public class DefHpUI : PoolObject {

    float m_EnableTime = 0;

    public float m_Time = 1.0f;

    Vector3 m_target;
    Camera mainCamera;
    Camera UICamera;

    public bool m_Enable = false;

    public bool m_IsSurvivalDieCheck = false;

    public GameObject m_UnbeatableObject = null;

    GameObject m_MyParentSurvivarObj = null;

    /// <summary>
    /// 초기화 함수
    /// </summary>
    public override void Initialize()
    {

    }

	// Use this for initialization
	void Start () {
        Vector3 temp = transform.localScale;
        temp.x = 1.0f;
        temp.y = 1.0f;
        temp.z = 1.0f;

        transform.localScale = temp;

        // The bar starts full; real values arrive through SetEnable.
        transform.Find("ProgressBar/Foreground").GetComponent<UISprite>().fillAmount = 1.0f;

        mainCamera = ObjectManagerScript.CameraMain;
        UICamera = ObjectManagerScript.CameraInGame;
	}
	
	// Update is called once per frame
	void Update () {
        if (m_Enable == true)
        {
            Vector3 worldPos = m_target;
            worldPos.y += 0.2f;

            // Projects the point through the main camera's viewport into the in-game UI camera's
            // space, then sets z to 0.
            Vector3 Pos = UICamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(worldPos));
            Pos.z = 0f;

            transform.position = Pos;
        }
	}

    public void Init()
    {
        
    }

    public void SetUnbeatable(bool IsUnbeatable)
    {
        if(IsUnbeatable == true)
        {
            // Depth 2 draws the unbeatable sprite over widgets of lower depth; -2 pushes it under
            // them.
            m_UnbeatableObject.GetComponent<UIFilledSprite>().depth = 2;
        }
        else
        {
            m_UnbeatableObject.GetComponent<UIFilledSprite>().depth = -2;
        }
    }

    public void SetParent(GameObject obj)
    {
        m_MyParentSurvivarObj = obj;
    }

    public void ExcapeSuccessSV()
    {
        StopAllCoroutines();
        Destroy();
    }

    public void SetEnable(bool Enable, Vector3 target, float HP, Zombie.ZombieAttribute Attribute = Zombie.ZombieAttribute.NONE)
    {
        if (HP <= 0.0f)
        {
            StopAllCoroutines();
            Destroy();
        }
        Vector3 Pos = this.gameObject.transform.position;
        // Moves the bar far along x before toggling it, so it does not show at its previous spot
        // before Update repositions it.
        Pos.x = 10000;
        this.gameObject.transform.position = Pos;
        this.gameObject.SetActive(Enable);
        //활성화 할때만
        if (Enable == true)
        {
            // m_EnableTime and m_target are set right away; m_Enable itself waits for the
            // coroutine.
            m_EnableTime = m_Time;
            m_target = target;
        }

        if (this.gameObject.active == true)
        {
            StopCoroutine("SetEnable_Cont");
            // The coroutine is started only on this branch because a coroutine cannot run on an
            // inactive object.
            StartCoroutine(SetEnable_Cont(Enable, target, HP, Attribute));
        }
        else
        {
            StopCoroutine("SetEnable_Cont");
        }

        
    }

    IEnumerator SetEnable_Cont(bool Enable, Vector3 target, float HP, Zombie.ZombieAttribute Attribute)
    {
        // Waits one frame, so m_Enable, and with it Update's tracking, turns on only after the
        // far-away placement has taken effect.
        yield return null;

        m_Enable = Enable;
        //활성화 할때만
        if (Enable == true)
        {
            m_EnableTime = m_Time;
            m_target = target;
            // Attribute picks one of three foreground sprites: POWER or NONE use Foreground,
            // SPIRIT uses Foreground04 and MACHINE uses Foreground03. Any other value leaves the
            // sprites as they were.
            if (Attribute == Zombie.ZombieAttribute.POWER || Attribute == Zombie.ZombieAttribute.NONE)
            {
                transform.Find("ProgressBar/Foreground").gameObject.SetActive(true);
                transform.Find("ProgressBar/Foreground03").gameObject.SetActive(false);
                transform.Find("ProgressBar/Foreground04").gameObject.SetActive(false);

                // HP goes straight into fillAmount, so it is a fraction; for example, 0.35 fills
                // about a third of the bar.
                transform.Find("ProgressBar/Foreground").GetComponent<UISprite>().fillAmount = HP;
            }
            else if (Attribute == Zombie.ZombieAttribute.SPIRIT)
            {
                transform.Find("ProgressBar/Foreground").gameObject.SetActive(false);
                transform.Find("ProgressBar/Foreground03").gameObject.SetActive(false);
                transform.Find("ProgressBar/Foreground04").gameObject.SetActive(true);

                transform.Find("ProgressBar/Foreground04").GetComponent<UISprite>().fillAmount = HP;
            }
            else if (Attribute == Zombie.ZombieAttribute.MACHINE)
            {
                transform.Find("ProgressBar/Foreground").gameObject.SetActive(false);
                transform.Find("ProgressBar/Foreground03").gameObject.SetActive(true);
                transform.Find("ProgressBar/Foreground04").gameObject.SetActive(false);

                transform.Find("ProgressBar/Foreground03").GetComponent<UISprite>().fillAmount = HP;
            }
        }
    }

    /// <summary>
    /// Returns m_Enable, which lags the four-argument SetEnable by one frame.
    /// </summary>
    public bool GetEnable()
    {
        return m_Enable;
    }

    /// <summary>
    /// Sets visibility and the flag at once, without touching the coroutine, the sprites or the
    /// position.
    /// </summary>
    public void SetEnable(bool Enable)
    {
        this.gameObject.SetActive(Enable);
        m_Enable = Enable;
    }
}
