/*
 * Resets two box animations to their first frame and applies this view's directional and ambient
 * lighting. PlayAnim01 and PlayAnim02 then play each box's default clip.
 */
using UnityEngine;

public class UI3DDogBox : BaseBehaviour
{
	public GameObject DogBox01;
	public GameObject DogBox02;

    public Color m_DirectionalLightColor;
    public float m_DirectionalLightIntensity;
    public Vector3 m_DirectionalLightRotate;

    public Color m_AmbientLightColor;

    // class methods
    void Awake()
    {
        base.Awake();
    }

	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update()
    {
	}

    public void Init()
    {
        // Box
        AnimationState DogBoxAnimState01 = DogBox01.animation[DogBox01.animation.clip.name];
        DogBoxAnimState01.time = 0.0f;
        DogBoxAnimState01.enabled = true;
        DogBox01.animation.Play(DogBoxAnimState01.name);
        DogBox01.animation.Sample();
        DogBox01.animation[DogBox01.animation.clip.name].enabled = false;

        AnimationState DogBoxAnimState02 = DogBox02.animation[DogBox02.animation.clip.name];
        DogBoxAnimState02.time = 0.0f;
        DogBoxAnimState02.enabled = true;
        DogBox02.animation.Play(DogBoxAnimState02.name);
        DogBox02.animation.Sample();
        DogBox02.animation[DogBox02.animation.clip.name].enabled = false; 

        // Light
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().color = m_DirectionalLightColor;
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().intensity = m_DirectionalLightIntensity;
        ObjectManagerScript.DirectionalLight.transform.rotation = Quaternion.Euler(m_DirectionalLightRotate);
        RenderSettings.ambientLight = m_AmbientLightColor;
    }

    public void PlayAnim01()
    {
        DogBox01.animation.Play();
    }

    public void PlayAnim02()
    {
        DogBox02.animation.Play();
    }
}
