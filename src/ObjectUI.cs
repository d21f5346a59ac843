/*
 * Pooled UI marker that follows a world-space target and draws itself 1.6 units above it. When
 * m_Time is positive it starts hidden and hides itself again m_Time seconds after being shown.
 * SetEnable with a target restarts that countdown and sets what to follow, and Start caches the
 * cameras.
 */
using UnityEngine;

public class ObjectUI : PoolObject
{
    private float m_EnableTime;
    public float m_Time = 0.5f;
    private Transform m_target;
    private Camera mainCamera;
    private Camera UICamera;
    private Camera effectCamera;
    private GameObject _2DEffect;

    public Vector3 Scale;

	public override void Initialize()
	{
		
	}

    void Start()
    {
        if(m_Time > 0)
            gameObject.SetActive(false);

        mainCamera = ObjectManagerScript.CameraMain;
        UICamera = ObjectManagerScript.CameraInGame;
        effectCamera = ObjectManagerScript.CameraEffect;
        _2DEffect = ObjectManagerScript._2DEffect;
        
    }

    void Update()
    {
        Vector3 pos = m_target.position;
        pos.y += 1.6f;
        // Projects the point to viewport coordinates with the main camera, then back into world
        // space with the effect camera, so the marker tracks the target on that overlay.
        Vector3 viewPosition = effectCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(pos));
        viewPosition.z = 1.0f;
        transform.position = viewPosition;

        if (m_Time > 0)
        {
            m_EnableTime -= Time.deltaTime;

            if (m_EnableTime < 0)
                gameObject.SetActive(false);
        }
    }

    public void SetEnable(bool Enable, Transform target)
    {
        gameObject.SetActive(Enable);

        if (Enable)
        {
            m_EnableTime = m_Time;
            m_target = target;
        }
    }

    public void SetEnable(bool Enable)
    {
        gameObject.SetActive(Enable);
    }

	public new void Destroy()
	{
		base.Destroy();
	}
}
