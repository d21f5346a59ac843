/*
 * A Ranger-kind zombie that uses ActionZombieRanger and reloads its animation clips when it wakes.
 * InitAnim removes every current clip, adds each common group that has no same-named ranger group,
 * and then adds every ranger group. In each case it takes the defence or normal clip list
 * according to the game mode, and records clip names per group in m_AnimListInfo. Update calls
 * CheckSpawn every frame and runs the base update only while m_Enable is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieRanger : Zombie
{
    /**
	* 初期化
	*/
    public void Awake()
    {
        // Kind and action object are set before base.Awake and InitAnim run.
        m_Kind = EZombieKind.eZombieKind_Ranger;

        m_ActionZombie = new ActionZombieRanger(this.gameObject);

        base.Awake();

        InitAnim();
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    public override void Update()
    {
        // Runs before the enable check, so it happens even while the zombie is disabled.
        CheckSpawn();

        if (!m_Enable)
        {
            return;
        }

        base.Update();
    }

    /**
		* 死亡.
		*/
    override public void Die()
    {
        base.Die();
    }

    /**
     * このゾンビ種族のアニメーションをロードする
     */
    public void InitAnim()
    {
        m_AnimLoadComplete = true;

        List<string> nameList = new List<string>();
        // Names are copied out first so the animation states are not changed while they are being
        // enumerated.
        foreach (AnimationState state in animation)
        {
            nameList.Add(state.name);
        }
        for (int i = 0; i < nameList.Count; i++)
        {
            // Removes every collected name, with no check that a clip exists under that name.
            m_Animator.animation.RemoveClip(nameList[i]);
        }

        m_AnimListInfo = new List<AnimInfo>();
        // No null check here: if ZombieAnimManagerScirpt is null, this line throws a
        // NullReferenceException.
        ZombieAnimManager.AnimationClipInfo[] commonAnims = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
        ZombieAnimManager.AnimationClipInfo[] rangerAnims = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieRangerAnimation;

        //共通アニメーション
        for (int i = 0; i < commonAnims.Length; i++)
        {
            AnimInfo info = new AnimInfo();
            info.name2 = (int)commonAnims[i].name;
            info.aniList = new List<string>();

            //上書きされるアニメか
            bool overlap = false;
            // A common group is overridden by any ranger group with the same name, regardless of
            // game mode or object name. For example, with common [Walk, Die] and ranger [Walk],
            // only the common Die is added here.
            for (int j = 0; j < rangerAnims.Length; j++)
            {
                if (rangerAnims[j].name == commonAnims[i].name)
                {
                    overlap = true;
                    break;
                }
            }

            if (!overlap)
            {
                // Defence mode takes the Def_Animation clips; every other mode takes the animation
                // clips.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                {
                    for (int j = 0; j < commonAnims[i].Def_Animation.Length; j++)
                    {
                        m_Animator.animation.AddClip(commonAnims[i].Def_Animation[j], commonAnims[i].Def_Animation[j].name);
                        info.aniList.Add(commonAnims[i].Def_Animation[j].name);
                    }
                }
                else
                {
                    for (int j = 0; j < commonAnims[i].animation.Length; j++)
                    {
                        m_Animator.animation.AddClip(commonAnims[i].animation[j], commonAnims[i].animation[j].name);
                        info.aniList.Add(commonAnims[i].animation[j].name);
                    }
                }
                m_AnimListInfo.Add(info);
            }
        }

        //専用アニメーション
        for (int i = 0; i < rangerAnims.Length; i++)
        {
            // Every ranger group is added without conditions, so each group name appears once in
            // m_AnimListInfo: from the ranger set when it exists there, otherwise from the common
            // set.
            AnimInfo info = new AnimInfo();
            info.name2 = (int)rangerAnims[i].name;
            info.aniList = new List<string>();

            if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
            {
                for (int j = 0; j < rangerAnims[i].Def_Animation.Length; j++)
                {
                    m_Animator.animation.AddClip(rangerAnims[i].Def_Animation[j], rangerAnims[i].Def_Animation[j].name);
                    info.aniList.Add(rangerAnims[i].Def_Animation[j].name);
                }
            }
            else
            {
                for (int j = 0; j < rangerAnims[i].animation.Length; j++)
                {
                    m_Animator.animation.AddClip(rangerAnims[i].animation[j], rangerAnims[i].animation[j].name);
                    info.aniList.Add(rangerAnims[i].animation[j].name);
                }
            }

            m_AnimListInfo.Add(info);
        }
    }
}
