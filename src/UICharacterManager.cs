/*
 * Controls the 3D character models in the UI. Awake assigns fixed character types to children 01
 * and 02, and a ResultCharacter group holds the result-screen models and a reaper animation.
 * Character type N is addressed as child "0" + (N+1), so type 0 maps to 01 and type 1 to 02.
 * InitLight applies this view's lighting.
 */
using UnityEngine;

public class UICharacterManager : BaseBehaviour
{
    public Color m_DirectionalLightColor;
    public float m_DirectionalLightIntensity;
    public Vector3 m_DirectionalLightRotate;

    public Color m_AmbientLightColor;

    void Awake()
    {
        base.Awake();

        transform.Find("01").GetComponent<UI_Player>().SetCharacterType(AnimName.EPCCharacterType.Raymond);
        transform.Find("02").GetComponent<UI_Player>().SetCharacterType(AnimName.EPCCharacterType.Kali);
    }



    public void InitLight()
    {
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().color = m_DirectionalLightColor;
        ObjectManagerScript.DirectionalLight.GetComponent<Light>().intensity = m_DirectionalLightIntensity;
        ObjectManagerScript.DirectionalLight.transform.rotation = Quaternion.Euler(m_DirectionalLightRotate);
        RenderSettings.ambientLight = m_AmbientLightColor;
    }

    public void SetGameResultCharacter(int CharacterType, EWeaponName GunName)
    {
        transform.Find("ResultCharacter/01").gameObject.SetActive(false);
        transform.Find("ResultCharacter/02").gameObject.SetActive(false);

        // Only one result character is shown. Both are hidden first, then e.g. CharacterType 1
        // activates ResultCharacter/02 and attaches the gun, passing false to AttachGun.
        transform.Find("ResultCharacter/0" + (CharacterType + 1).ToString()).gameObject.SetActive(true);
        transform.Find("ResultCharacter/0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().AttachGun(GunName, false);
    } 

    public void SetResultAnim(int CharacterType, bool IsSuccess)
    {
        transform.Find("ResultCharacter/0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().SetResultAnim(CharacterType, IsSuccess);

        // The outcome picks which reaper clip, success or fail, plays on the same Animation.
        if (IsSuccess)
            transform.Find("ResultCharacter/GreamReaper").GetComponent<Animation>().Play("GrimReaper_Result_UI_Success_01");
		else
		{
            transform.Find("ResultCharacter/GreamReaper").GetComponent<Animation>().Play("GrimReaper_Result_UI_Fail_01");
		}
	}

    public string GetGrimReaperTexture()
    {
        // Returns the ToString of the texture the material gives for property id 0.
        return transform.Find("ResultCharacter/GreamReaper/grimpeaper").renderer.material.GetTexture(0).ToString();
    }

    /// <summary>
    /// Gun attach and detach calls act on menu models 01/02, not on the ResultCharacter copies.
    /// </summary>
    public void AttachGun(int CharacterType, EWeaponName GunName)
    {
        transform.Find("0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().AttachGun(GunName);
	}

    public void AttachGunBack(int CharacterType, EWeaponName GunName)
    {
        transform.Find("0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().AttachGunBack(GunName);
    }

    public void DetachGun(int CharacterType)
    {
        transform.Find("0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().DetachGun();
    }

    public void DetachGunBack(int CharacterType)
    {
        transform.Find("0" + (CharacterType + 1).ToString()).GetComponent<UI_Player>().DetachGunBack();
    }
}
