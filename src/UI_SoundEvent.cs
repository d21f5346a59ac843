/*
 * Exposes parameterless public methods that each play one fixed UI sound through the sound manager
 * reached via ObjectManagerScript, covering item boxes, gun level-up steps, result stars and the
 * result bullet.
 */
using UnityEngine;

public class UI_SoundEvent : BaseBehaviour
{
    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Sound_BoxSpawn()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_itembox_spawn);
    }
    public void Sound_BoxOpen()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_itembox_open);
    }

    public void Sound_GunLevelup_Ready()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_ready);
    }
    public void Sound_GunLevelup_Crash()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_crash);
    }
    public void Sound_GunLevelup_Result()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_gunlevel_result);
    }

    /// <summary>
    /// All three star methods play the same star-open sound, so changing the sound in one of them
    /// does not change the others.
    /// </summary>
    public void Sound_Result_Star01()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_star_open);
    }

    public void Sound_Result_Star02()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_star_open);
    }

    public void Sound_Result_Star03()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_star_open);
    }

    public void Sound_Result_Bullet()
    {
        ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_result_bullet);
    }
}
