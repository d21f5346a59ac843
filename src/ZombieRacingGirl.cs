/*
 * A Walker-kind zombie that rebuilds its animation clips when it wakes. InitAnim removes the clips
 * already on the object. It then adds each common clip group that no racing-girl-specific entry
 * overrides, and adds the specific groups. In defence mode the Def_ lists are used; otherwise the
 * normal lists are. Specific clips are chosen by matching the object's name against each entry's
 * ZombieObject name. Each group's clip names go into m_AnimListInfo under the group's name value.
 * Update runs CheckSpawn every frame but runs the base update only while m_Enable is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieRacingGirl : Zombie
{
    /// ゾンビ政策用
    public bool m_IsDeadSurvivorZombie = false;		// サバイバゾンビ化死亡フラグ

    /// サバイバゾンビ化データ用
    public Survivor.eSurvivorType SurvivorZombieType;	// サバイバゾンビ化種別

    /**
     * 初期化
     */
    public void Awake()
    {
        // Kind and action object are both in place before base.Awake and InitAnim run.
        m_Kind = EZombieKind.eZombieKind_Walker;

        m_ActionZombie = new ActionZombieWalker(this.gameObject);

        base.Awake();

        InitAnim();
    }
    /**
     * 初期化
     */
    public override void Start()
    {
        base.Start();
    }
    
    /**
     * Update is called once per frame
     */
    public override void Update()
    {
        // This runs even when disabled, ahead of the m_Enable check, so it is the only per-frame
        // work a disabled instance does.
        CheckSpawn();

        if (!m_Enable)
        {
            return;
        }

        base.Update();
    }

    void OnTriggerEnter(Collider other)
    {
        base.OnTriggerEnter(other);
    }

    /**
     * 死亡.
     */
    override public void Die()
    {
        base.Die();
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /**
     * このゾンビ種族のアニメーションをロードする
     */
    public void InitAnim()
    {
        // Set at the start and never cleared, so it is true even when the manager is null and no
        // clips get loaded.
        m_AnimLoadComplete = true;

        List<string> nameList = new List<string>();
        // Names are collected first and removed in a separate loop, so the animation states are
        // not changed while they are being enumerated.
        foreach (AnimationState state in animation)
        {
            nameList.Add(state.name);
        }
        for (int i = 0; i < nameList.Count; i++)
        {
            if (m_Animator.animation.GetClip(nameList[i]))
            {
                m_Animator.animation.RemoveClip(nameList[i]);
            }
        }


        m_AnimListInfo = new List<AnimInfo>();
        // Without the manager no clips are added, and m_AnimListInfo stays as the empty list
        // created above.
        if (ObjectManagerScript.ZombieAnimManagerScirpt != null)
        {
            ZombieAnimManager.AnimationClipInfo[] commonAnims = ObjectManagerScript.ZombieAnimManagerScirpt.ZombieCommonAnimation;
            ZombieAnimManager.AnimationMainClipInfo[] girlAnims = ObjectManagerScript.ZombieAnimManagerScirpt.GhostRacingGirlAnimation;

            //共通アニメーション
            for (int i = 0; i < commonAnims.Length; i++)
            {
                AnimInfo info = new AnimInfo();
                info.name2 = (int)commonAnims[i].name;
                info.aniList = new List<string>();

                //上書きされるアニメか
                bool overlap = false;
                // Looks for the first specific entry with the same group name. For it, overlap
                // becomes true if any list entry has a null ZombieObject or a ZombieObject name
                // that is a prefix of this object's name.
                for (int j = 0; j < girlAnims.Length; j++)
                {
                    if (girlAnims[j].name == commonAnims[i].name)
                    {
                        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                        {
                            //防衛

                            //種類特有
                            for (int k = 0; k < girlAnims[j].Def_AnimationList.Length; k++)
                            {
                                // An entry with a null ZombieObject is the generic replacement for
                                // every object, so reaching one means the common group is
                                // overridden.
                                if (girlAnims[j].Def_AnimationList[k].ZombieObject == null)
                                {
                                    overlap = true;
                                    break;
                                }

                                string removeName = girlAnims[j].Def_AnimationList[k].ZombieObject.name;
                                string myName = this.gameObject.name;
                                // The target name must be strictly shorter than this object's name
                                // and match its start. For example, "GirlA" matches an object
                                // named "GirlA_01", but an object named exactly "GirlA" does not
                                // match, because the lengths are equal.
                                if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                                {
                                    overlap = true;
                                    break;
                                }
                            }

                            //std共通
                            for (int k = 0; k < girlAnims[j].Def_AnimationList.Length; k++)
                            {
                                if (girlAnims[j].Def_AnimationList[k].ZombieObject == null)
                                {
                                    overlap = true;
                                    break;
                                }

                                string removeName = girlAnims[j].Def_AnimationList[k].ZombieObject.name;
                                string myName = this.gameObject.name;
                                if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                                {
                                    overlap = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //チャレンジ

                            //種類共通
                            for (int k = 0; k < girlAnims[j].CharacterAnimList.Length; k++)
                            {
                                if (girlAnims[j].CharacterAnimList[k].ZombieObject == null)
                                {
                                    overlap = true;
                                    break;
                                }

                                string removeName = girlAnims[j].CharacterAnimList[k].ZombieObject.name;
                                string myName = this.gameObject.name;
                                if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                                {
                                    overlap = true;
                                    break;
                                }
                            }

                            //種類特有
                            for (int k = 0; k < girlAnims[j].CharacterAnimList.Length; k++)
                            {
                                if (girlAnims[j].CharacterAnimList[k].ZombieObject == null)
                                {
                                    overlap = true;
                                    break;
                                }

                                string removeName = girlAnims[j].CharacterAnimList[k].ZombieObject.name;
                                string myName = this.gameObject.name;
                                if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                                {
                                    overlap = true;
                                    break;
                                }
                            }
                        }

                        // Only the first same-named specific entry is checked. If it has no null
                        // entry and no prefix match, overlap stays false and the common clips are
                        // used for this group.
                        break;
                    }
                }

                // Common clips are added only when not overridden. When a same-named specific
                // entry exists but did not override, the specific pass still adds a second
                // AnimInfo with the same name2, and that one has an empty clip list.
                if (!overlap)
                {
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

                    // Only groups whose clips were actually added get an entry in this branch.
                    m_AnimListInfo.Add(info);
                }
            }

            //専用アニメーション
            for (int i = 0; i < girlAnims.Length; i++)
            {
                // One AnimInfo is added for every specific group, even when no entry applies and
                // its clip list stays empty.
                AnimInfo info = new AnimInfo();
                info.name2 = (int)girlAnims[i].name;
                info.aniList = new List<string>();

                //上書きされるアニメか
                bool overlap2 = false;

                // The lookup has two passes. First it takes the first entry whose non-null
                // ZombieObject name is a prefix of this object's name. Only if none matches does
                // it fall back to the first entry with a null ZombieObject.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                {
                    //防衛

                    //種類特有
                    for (int j = 0; j < girlAnims[i].Def_AnimationList.Length; j++)
                    {
                        //ターゲットがnullのデータは飛ばす
                        if (!girlAnims[i].Def_AnimationList[j].ZombieObject) continue;

                        //種類と名前をチェック
                        string removeName = girlAnims[i].Def_AnimationList[j].ZombieObject.name;
                        string myName = this.gameObject.name;

                        // Uses the same strict-prefix test as the override check, so the clips
                        // chosen here agree with the common groups skipped above.
                        if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                        {
                            for (int k = 0; k < girlAnims[i].Def_AnimationList[j].animation.Length; k++)
                            {
                                m_Animator.animation.AddClip(girlAnims[i].Def_AnimationList[j].animation[k], girlAnims[i].Def_AnimationList[j].animation[k].name);
                                info.aniList.Add(girlAnims[i].Def_AnimationList[j].animation[k].name);
                            }
                            overlap2 = true;
                            break;
                        }
                    }
                    //std共通
                    if (!overlap2)
                    {
                        // Example: entries [null → clips A, "GirlB" → clips B]. An object named
                        // "GirlB_2" gets B from the first pass, and this fallback is skipped. An
                        // object named "GirlC_1" matches nothing and gets A here.
                        for (int j = 0; j < girlAnims[i].Def_AnimationList.Length; j++)
                        {
                            if (girlAnims[i].Def_AnimationList[j].ZombieObject == null)
                            {
                                for (int k = 0; k < girlAnims[i].Def_AnimationList[j].animation.Length; k++)
                                {
                                    m_Animator.animation.AddClip(girlAnims[i].Def_AnimationList[j].animation[k], girlAnims[i].Def_AnimationList[j].animation[k].name);
                                    info.aniList.Add(girlAnims[i].Def_AnimationList[j].animation[k].name);
                                }
                                // Only the first null-target entry is used; any later null-target
                                // entries are ignored.
                                break;
                            }

                            //nullでないデータはターゲット側で足している
                        }
                    }
                }
                else
                {
                    // The non-defence branch uses CharacterAnimList with the same two passes:
                    // prefix match first, then the first null-target entry.
                    for (int j = 0; j < girlAnims[i].CharacterAnimList.Length; j++)
                    {
                        //ターゲットがnullのデータは飛ばす
                        if (!girlAnims[i].CharacterAnimList[j].ZombieObject) continue;

                        //種類と名前をチェック
                        string removeName = girlAnims[i].CharacterAnimList[j].ZombieObject.name;
                        string myName = this.gameObject.name;
                        // Names must again be strictly shorter and match the start of this
                        // object's name; an object whose name equals the target name falls through
                        // to the fallback.
                        if (removeName.Length < myName.Length && removeName == myName.Substring(0, removeName.Length))
                        {
                            for (int k = 0; k < girlAnims[i].CharacterAnimList[j].animation.Length; k++)
                            {
                                m_Animator.animation.AddClip(girlAnims[i].CharacterAnimList[j].animation[k], girlAnims[i].CharacterAnimList[j].animation[k].name);
                                info.aniList.Add(girlAnims[i].CharacterAnimList[j].animation[k].name);
                            }
                            overlap2 = true;
                            break;
                        }
                    }

                    //種類共通
                    if (!overlap2)
                    {
                        for (int j = 0; j < girlAnims[i].CharacterAnimList.Length; j++)
                        {
                            if (girlAnims[i].CharacterAnimList[j].ZombieObject == null)
                            {
                                for (int k = 0; k < girlAnims[i].CharacterAnimList[j].animation.Length; k++)
                                {
                                    m_Animator.animation.AddClip(girlAnims[i].CharacterAnimList[j].animation[k], girlAnims[i].CharacterAnimList[j].animation[k].name);
                                    info.aniList.Add(girlAnims[i].CharacterAnimList[j].animation[k].name);
                                }
                                break;
                            }

                            //nullでないデータはターゲット側で足している
                        }
                    }
                }
                // Added after both passes, whichever pass supplied the clips.
                m_AnimListInfo.Add(info);
            }
        }
    }
}
