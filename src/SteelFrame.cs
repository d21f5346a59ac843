/*
 * Runs a falling obstacle with the fixed SteelFrame type. It gets a random tilt on each Initialize
 * and owns a copy of its drop-effect object, which PlayDropEffect shows when StageObject.Update
 * sees it land. Zombies that can jump the frame do not avoid it.
 */
using System;
using UnityEngine;

public class SteelFrame : Obstacle
{
    public GameObject m_DropEffectObject;

    private bool m_IsPlayDestroyAnim;

    /// <summary>
    /// The box collider is fetched before the base Awake runs. The assigned prefab is replaced by a
    /// hidden instance of it, which OnDestroy destroys.
    /// </summary>
    public void Awake()
    {
        m_BoxCollier = gameObject.GetComponent<BoxCollider>();

        m_DropEffectObject = Instantiate(m_DropEffectObject) as GameObject;
        m_DropEffectObject.SetActive(false);

        base.Awake();
    }
    // Use this for initialization
    protected override void Start()
    {
        m_ObjectType = ObjectType.SteelFrame;
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    public override void Initialize()
    {
        Vector3 rot;
        // The integer Range overload gives -10 to 9 degrees on each axis.
        rot.x = UnityEngine.Random.Range(-10, 10);
        rot.y = UnityEngine.Random.Range(-10, 10);
        rot.z = UnityEngine.Random.Range(-10, 10);
        gameObject.transform.localRotation = Quaternion.Euler(rot);
        
        m_DropEffectObject.SetActive(false);

        // Turns back on the colliders that Play_HitPlayerBody disabled on the previous use.
        AllColliderEnable(true);

        gameObject.GetComponent<CP_AnimationPlayer>().ResetAnimation();
        m_IsPlayDestroyAnim = false;

        base.Initialize();
    }

    private void OnDestroy()
    {
        if (m_DropEffectObject != null)
        {
            Destroy(m_DropEffectObject);
        }
    }

    public override void Hit(float damage)
    {
    }


    /// <summary>
    /// Both effects play only when m_IsLowFrameDevice is 1 or lower. The effect object is placed at
    /// ground level, y 0.
    /// </summary>
    public void PlayDropEffect()
    {
        if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
        {
            ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Drop_SteelFrame, gameObject.transform.position, 0);
        }

        if (m_DropEffectObject != null)
        {
            if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
            {
                m_DropEffectObject.SetActive(true);
                Vector3 newPos = gameObject.transform.position;
                newPos.y = 0f;
                m_DropEffectObject.transform.position = newPos;
                m_DropEffectObject.animation.Play();
            }
        }
    }

    public override void OnTriggerEnter(Collider other)
    {
        // Only Zombie contacts are passed to the base, and only when JumpObstacle returns false.
        // Every other contact, including IgnoreCollider, is ignored, so m_IsHittedObject is never
        // set here.
        if (other.CompareTag("Zombie") && !other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().JumpObstacle())
        {
            base.OnTriggerEnter(other);
        }
    }
}
