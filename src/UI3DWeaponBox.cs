/*
 * Prepares three weapon boxes and three equip boxes. Init freezes each animation on its first
 * frame and applies this view's lighting to the shared directional light and ambient setting. Each
 * PlayAnim method plays one box's default clip. OnDisable hands the lighting back to the character
 * view when that view is still active.
 */
using UnityEngine;

public class UI3DWeaponBox : BaseBehaviour
{
	/// <summary>
	/// PlayAnim calls map to boxes as: 01 WeaponBox01, 02 WeaponBox02, 03 EquipBox01, 04
	/// EquipBox02, 05 EquipBox03, 06 WeaponBox03.
	/// </summary>
	public GameObject WeaponBox01;
	public GameObject WeaponBox02;
	public GameObject WeaponBox03;
	public GameObject EquipBox01;
	public GameObject EquipBox02;
	public GameObject EquipBox03;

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
        AnimationState WeaponBoxAnimState01 = WeaponBox01.animation[WeaponBox01.animation.clip.name];
        WeaponBoxAnimState01.time = 0.0f;
        WeaponBoxAnimState01.enabled = true;
        WeaponBox01.animation.Play(WeaponBoxAnimState01.name);
        WeaponBox01.animation.Sample();
        WeaponBox01.animation[WeaponBox01.animation.clip.name].enabled = false;

        AnimationState WeaponBoxAnimState02 = WeaponBox02.animation[WeaponBox02.animation.clip.name];
        WeaponBoxAnimState02.time = 0.0f;
        WeaponBoxAnimState02.enabled = true;
        WeaponBox02.animation.Play(WeaponBoxAnimState02.name);
        WeaponBox02.animation.Sample();
        WeaponBox02.animation[WeaponBox02.animation.clip.name].enabled = false;    

        AnimationState WeaponBoxAnimState03 = WeaponBox03.animation[WeaponBox03.animation.clip.name];
        WeaponBoxAnimState03.time = 0.0f;
        WeaponBoxAnimState03.enabled = true;
        WeaponBox03.animation.Play(WeaponBoxAnimState03.name);
        WeaponBox03.animation.Sample();
        WeaponBox03.animation[WeaponBox03.animation.clip.name].enabled = false;    

        AnimationState EquipBoxAnimState01 = EquipBox01.animation[EquipBox01.animation.clip.name];
        EquipBoxAnimState01.time = 0.0f;
        EquipBoxAnimState01.enabled = true;
        EquipBox01.animation.Play(EquipBoxAnimState01.name);
        EquipBox01.animation.Sample();
        EquipBox01.animation[EquipBox01.animation.clip.name].enabled = false;    
 
        AnimationState EquipBoxAnimState02 = EquipBox02.animation[EquipBox02.animation.clip.name];
        EquipBoxAnimState02.time = 0.0f;
        EquipBoxAnimState02.enabled = true;
        EquipBox02.animation.Play(EquipBoxAnimState02.name);
        EquipBox02.animation.Sample();
        EquipBox02.animation[EquipBox02.animation.clip.name].enabled = false;    

        AnimationState EquipBoxAnimState03 = EquipBox03.animation[EquipBox03.animation.clip.name];
        EquipBoxAnimState03.time = 0.0f;
        EquipBoxAnimState03.enabled = true;
        EquipBox03.animation.Play(EquipBoxAnimState03.name);
        EquipBox03.animation.Sample();
        EquipBox03.animation[EquipBox03.animation.clip.name].enabled = false;    

        // Light
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().color = m_DirectionalLightColor;
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().intensity = m_DirectionalLightIntensity;
        ObjectManagerScript.DirectionalLight.transform.rotation = Quaternion.Euler(m_DirectionalLightRotate);
        RenderSettings.ambientLight = m_AmbientLightColor;
    }

    public void PlayAnim01()
    {
        WeaponBox01.animation.Play();
    }

    public void PlayAnim02()
    {
        WeaponBox02.animation.Play();
    }

    public void PlayAnim03()
    {
        EquipBox01.animation.Play();
    }

    public void PlayAnim04()
    {
        EquipBox02.animation.Play();
    }

    public void PlayAnim05()
    {
        EquipBox03.animation.Play();
    }

    public void PlayAnim06()
    {
        WeaponBox03.animation.Play();
    }

    /// <summary>
    /// Restores the character manager's lighting when this view closes, since Init replaced the
    /// shared light settings.
    /// </summary>
    void OnDisable()
    {
        // If UI_3DCharacter is inactive, nothing is restored and the lighting from Init stays in
        // place.
        if(ObjectManagerScript.UIManagerScript.UI_3DCharacter != null && ObjectManagerScript.UIManagerScript.UI_3DCharacter.activeSelf == true)
        {
            ObjectManagerScript.UIManagerScript.UI_CharacterManagerScript.InitLight();
        }
    }
}
