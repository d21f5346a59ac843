/*
 * Runs pooled stage obstacles that stay hidden until the player gets close, then appear, sometimes
 * falling from above, and remove themselves once the player has passed them. Initialize hides the
 * renderers and box collider and marks the object as created. Each Update compares the player's z
 * with the object's z (or its animated z) to decide when to reveal it. Drop objects also wait for
 * a distance or time trigger set through IsDropObject, then fall from y 10 to the ground. When the
 * player is more than 4 units ahead, Update may award a proximity-pass bonus and then removes the
 * object through DestroyAndRemoveFromStage. The class also picks escape-point lists for characters
 * avoiding the object, spawns kill-reward items from data stored by SetKillRewardItem, and in PVP
 * mode moves itself by the difference between the player speed and the map speed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class StageObject : PoolObject
{
    /// <summary>
    /// Update and Play_HitPlayerBody branch on these values. None and Redcone never earn the
    /// proximity-pass bonus.
    /// </summary>
    public enum ObjectType
    {
        None = 0,
        Drum,
        Barricade,
        Gas,
        Box,
        Car,
        Redcone,
        SteelFrame,
        ChargeBoost,
        SteelCabinet
    };

    public ObjectType m_ObjectType;
    public int m_ObjectID;
    public int m_DestroyScore;

    //오브젝트 콜라이더
    protected CommonStruct.ProximityPassType m_InProximityPassState = CommonStruct.ProximityPassType.None;
    /// <summary>
    /// AllColliderEnable toggles these. When the array is null it is skipped.
    /// </summary>
    protected Collider[] m_ColliderList;

    //오브젝트 그림자
    protected GameObject m_Shadow;
    /// <summary>
    /// Used as the shadow's local scale in SetShadow, which runs from Awake, so changing it after
    /// Awake has no effect.
    /// </summary>
    public Vector3 m_ShadowSize = new Vector3(1f, 1f, 1f);

    //오브젝트 렌더러
    private Renderer[] m_RenList;

    //오브젝트 생성 정보
    protected bool m_Created = false;
    /// <summary>
    /// This class never assigns it. SteelFrame fills it from its own BoxCollider in Awake before
    /// calling the base Awake.
    /// </summary>
    protected BoxCollider m_BoxCollier;
    public bool m_IsHittedObject;
    public int m_StageLevelNum;
    protected bool m_IsDropObject;
    /// <summary>
    /// True while the object is falling. The top of Update lowers the object each frame until it
    /// lands.
    /// </summary>
    private bool m_IsDropping;
    /// <summary>
    /// Z lead at which a triggered drop begins. A fired distance trigger sets it to 10000 so the
    /// drop starts at once.
    /// </summary>
    private float m_DropSpawnDistance;
    public int m_WaveNum;

    //타일 경로
    public int m_MapsetIndex;

    //타일 경로
    protected List<GameObject> m_L_EscapeList = new List<GameObject>();
    protected List<GameObject> m_R_EscapeList = new List<GameObject>();
    protected List<GameObject> m_Find_EscapeList = new List<GameObject>();

    //킬 보상 아이템
    private int[] ItemInfo = new int[4];

    //몬스터 드랍 트리거
    private string m_Trigger = string.Empty;
    private float m_Trigger_Dist = 0f;
    private float m_Trigger_Time = 0f;
    private bool m_TriggerComplete = false;

    //에니메이션
    private CP_AnimationPlayer AnimPlayer;

    /// <summary>
    /// Calls the base Awake first, then builds the shadow and caches the renderers. If the
    /// animation player is missing here, Initialize adds one later.
    /// </summary>
    public void Awake()
    {
        base.Awake();

        SetShadow();

        m_RenList = gameObject.GetComponentsInChildren<Renderer>();
 
        AnimPlayer = gameObject.GetComponent<CP_AnimationPlayer>();
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        if (m_IsDropping)
        {
            Vector3 newPos = transform.position;
            // Falls at 35 units per second, so a drop from y 10 lasts about 0.29 s. The landing
            // work below runs once, because m_IsDropping is cleared when y reaches 0.
            newPos.y -= (35.0f*Time.deltaTime);
            if (newPos.y <= 0.0f)
            {
                newPos.y = 0.0f;
                m_IsDropping = false;

                if (ObjectType.SteelFrame == m_ObjectType)
                {
                    gameObject.GetComponent<SteelFrame>().PlayDropEffect();
                }
                ObjectManagerScript.CameraMain.GetComponent<MainCamera>().transform.parent.animation.Play("ObjectBomb");
                ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_obj_woodbox);
            }
            transform.position = newPos;
        }

        // Position used for every distance check below. A zero result from the animation player
        // counts as no data, and the transform position is used instead.
        Vector3 AnimWorldPos = Vector3.zero;
        if (AnimPlayer)
        {
            AnimWorldPos = AnimPlayer.GetCurrentAnimWorldPosition();
            if (AnimWorldPos == Vector3.zero)
            {
                AnimWorldPos = transform.position;
            }
        }
        else
        {
            AnimWorldPos = transform.position;
        }


        // Example: for an object at z 100, a player at z 104.5 triggers removal, while a player at
        // z 104 does not.
        if (ObjectManagerScript.PlayerScript.GetPosition().z > (AnimWorldPos.z + 4.0f)) //플레이어가 지난 오브젝트
        {
            // The bonus needs a pass state inside the bound and a box collider that is still
            // enabled. Play_HitPlayerBody turns the collider off, so objects the player hit earn
            // nothing. The player must also be in its normal state.
            if (m_InProximityPassState == CommonStruct.ProximityPassType.InProximityPassBound && m_BoxCollier.enabled && ObjectManagerScript.PlayerScript.IsPlayerNormalState() && ObjectType.None != m_ObjectType && ObjectType.Redcone != m_ObjectType)
            {
                //관통 보너스
                ObjectManagerScript.PlayerScript.IncreaseProximityPass_M_Object(m_DestroyScore);
            }
            DestroyAndRemoveFromStage();
        }
        // The object is still hidden and waiting to be revealed.
        if (m_Created)
        {
            if (m_IsDropObject)
            {
                Vector3 vPos = transform.position;
                // The object's height is zeroed so a raised or falling object does not inflate the
                // distance.
                vPos.y = 0.0f;
                float dist = (ObjectManagerScript.Player.transform.position - vPos).magnitude;

                // A negative trigger distance never fires. Triggers other than D keep 0 here, but
                // m_TriggerComplete is already true for those.
                if ((m_Trigger_Dist >= 0.0f) && (dist <= m_Trigger_Dist))
                {
                    m_DropSpawnDistance = 10000.0f;
                    m_TriggerComplete = true;
                }

                // A time trigger counts down from when it was set and completes when it runs out.
                if (!m_TriggerComplete && (m_Trigger.StartsWith("t") || m_Trigger.StartsWith("T")))
                {
                    m_Trigger_Time -= Time.deltaTime;
                    if (m_Trigger_Time <= 0.0f)
                    {
                        m_TriggerComplete = true;
                    }
                }

                if (m_TriggerComplete)
                {
                    // Example: with the object at z 200 and a spawn distance of 50, the drop
                    // begins once the player's z passes 150.
                    if (ObjectManagerScript.PlayerScript.GetPosition().z > (AnimWorldPos.z - m_DropSpawnDistance))//다가오는 오브젝트
                    {
                        for (int i = 0; i < m_RenList.Length; i++)
                        {
                            Renderer ren = m_RenList[i];
                            if (ren != null)
                            {
                                ren.enabled = true;
                            }
                        }


                        if (m_BoxCollier)
                        {
                            m_BoxCollier.enabled = true;
                        }

                        // Shadows are shown only when m_IsLowFrameDevice is 1 or lower.
                        if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
                        {
                            m_Shadow.SetActive(true);
                        }

                        m_Created = false;

                        // Lifted to y 10 so that the falling branch at the top of Update carries
                        // it down to the ground.
                        Vector3 temp = gameObject.transform.position;
                        temp.y = 10.0f;
                        gameObject.transform.position = temp;

                        m_IsDropping = true;

                        if (AnimPlayer)
                        {
                            AnimPlayer.ResetAnimation();
                        }
                    }
                }

            }
            else if (ObjectManagerScript.PlayerScript.GetPosition().z > (AnimWorldPos.z - CommonDefine.MAX_OBJECT_RESPAWN_DISTANCE))//다가오는 오브젝트
            {
                for (int i = 0; i < m_RenList.Length; i++)
                {
                    Renderer ren = m_RenList[i];
                    if (ren != null)
                    {
                        ren.enabled = true;
                    }
                }


                if (m_BoxCollier)
                {
                    m_BoxCollier.enabled = true;
                }

                if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
                {
                    m_Shadow.SetActive(true);
                }

                m_Created = false;

                if (AnimPlayer)
                {
                    AnimPlayer.ResetAnimation();
                }

                // A Box also resets its model when it appears.
                if (m_ObjectType == ObjectType.Box)
                {
                    gameObject.GetComponent<Box>().ResetObjectModeling();
                }
            }
        }

        //현재 PVP에서는 Player 움직임 대신 맵이 움직이기 때문에
        //맵과 맵에 속한 아이템들을 맵이 움직이는 상대 방향으로 스스로 움직이게 처리핟.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
        {
            // Objects with id -1 and those carrying a Zombie component are skipped. Example:
            // player speed 20 and map speed 15 move the object +5 z per second.
            if (m_ObjectID != -1 && gameObject.GetComponent<Zombie>() == null)
            {
                Vector3 vNewPosition = transform.position;
                vNewPosition.z += ((ObjectManagerScript.PlayerScript.GetSpeed() - ObjectManagerScript.StageManagerScript_PVP.m_MapMovingSpeed) * Time.deltaTime);
                transform.position = vNewPosition;
            }
        }            
    }

    /// <summary>
    /// Called when a pooled object is reused. It clears m_IsDropObject, so IsDropObject must be
    /// called after Initialize for a drop to take effect. The trigger fields are not reset here.
    /// </summary>
    public virtual void Initialize()
    {
        m_IsDropping = false;
        m_IsDropObject = false;
        m_IsHittedObject = false;

        if (!AnimPlayer)
        {
            AnimPlayer = gameObject.AddComponent<CP_AnimationPlayer>();
        }

        m_Created = true;

        //오브젝트 렌더러 처리
        foreach (Renderer ren in m_RenList)
        {
            ren.enabled = false;
        }

        if (m_BoxCollier)
        {
            m_BoxCollier.enabled = false;
        }
    }

    public virtual void Hit(float damage)
    {
    }

    /// <summary>
    /// A Zombie-tagged collider is told to avoid this object through the Zombie on its parent. An
    /// IgnoreCollider contact only marks the object as hit.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Zombie"))
        {
            other.gameObject.transform.parent.gameObject.GetComponent<Zombie>().Avoid(gameObject); // Zombie.cs
        }
        else if (other.CompareTag("IgnoreCollider"))
        {
            m_IsHittedObject = true;
        }
    }

    /// <summary>
    /// 현재 플레이어의 좌,우측 이동 방향에 근거해서 우선적으로 피해야 하는 에스케이프 장소를 리턴해준다. (0:Left, 1:Right)
    /// </summary>
    public List<GameObject> GetEscapePoint(int MoveDir, Vector3 position)
    {
        // Returns the shared m_Find_EscapeList, which is cleared on every call, so a list held
        // from an earlier call changes too. An unrecognized MoveDir returns it empty.
        m_Find_EscapeList.Clear();

        float tile_size = 0.3f;

        float LeftMax = ObjectManagerScript.ConfigInputScript.m_MoveLeftMax;
        float RightMax = ObjectManagerScript.ConfigInputScript.m_MoveRightMax;

        // Picks the list on the same side as position. It switches sides when the object's edge
        // lies within tile_size of the lane limit. Example: with LeftMax -3 and the object at x
        // -2.5 with scale 1, the left edge -3 is below -2.7, so the right list is used.
        if (0 == MoveDir)
        {
            List<GameObject> tmpList;

            if (position.x < this.transform.position.x)
            {
                if ((this.transform.position.x - this.transform.localScale.x / 2) < LeftMax + tile_size)
                {
                    tmpList = m_R_EscapeList;
                }
                else
                {
                    tmpList = m_L_EscapeList;
                }
            }
            else
            {
                if ((this.transform.position.x + this.transform.localScale.x / 2) > RightMax - tile_size)
                {
                    tmpList = m_L_EscapeList;
                }
                else
                {
                    tmpList = m_R_EscapeList;
                }
            }


            for (int i = 0; i < tmpList.Count; i++)
            {
                m_Find_EscapeList.Add(tmpList[i]);
            }
        }
        else if (-1 == MoveDir)
        {
            for (int i = 0; i < m_R_EscapeList.Count; i++)
            {
                if (m_R_EscapeList[i].transform.position.z < position.z)
                {
                    m_Find_EscapeList.Add(m_R_EscapeList[i]);
                }
            }
            for (int i = 0; i < m_L_EscapeList.Count; i++)
            {
                if (m_L_EscapeList[i].transform.position.z < position.z)
                {
                    m_Find_EscapeList.Add(m_L_EscapeList[i]);
                }
            }
        }
        else if (1 == MoveDir)
        {
            for (int i = 0; i < m_L_EscapeList.Count; i++)
            {
                if (m_L_EscapeList[i].transform.position.z < position.z)
                {
                    m_Find_EscapeList.Add(m_L_EscapeList[i]);
                }
            }
            for (int i = 0; i < m_R_EscapeList.Count; i++)
            {
                if (m_R_EscapeList[i].transform.position.z < position.z)
                {
                    m_Find_EscapeList.Add(m_R_EscapeList[i]);
                }
            }
        }
        else if (-2 == MoveDir) // Normal Zombie
        {
            List<GameObject> tmpList;

            if (position.x < this.transform.position.x)
            {
                if ((this.transform.position.x - this.transform.localScale.x / 2) < LeftMax + tile_size)
                {
                    tmpList = m_R_EscapeList;
                }
                else
                {
                    tmpList = m_L_EscapeList;
                }
            }
            else
            {
                if ((this.transform.position.x + this.transform.localScale.x / 2) > RightMax - tile_size)
                {
                    tmpList = m_L_EscapeList;
                }
                else
                {
                    tmpList = m_R_EscapeList;
                }
            }


            for (int i = tmpList.Count - 1; i >= 0; i--)
            {
                m_Find_EscapeList.Add(tmpList[i]);
            }
        }

        return m_Find_EscapeList;
    }

    /// <summary>
    /// Subclasses can override this method. Hiding the shadow here matters because the reveal code
    /// turns it back on.
    /// </summary>
    public virtual void Clear()
    {
        m_Shadow.SetActive(false);
        Destroy();
    }

    /// <summary>
    /// Animation and pass state are reset before Clear so that a reused object starts fresh. The
    /// stage manager is told last.
    /// </summary>
    public void DestroyAndRemoveFromStage()
    {
        if (AnimPlayer)
        {
            AnimPlayer.ResetAnimation();
        }
        m_InProximityPassState = CommonStruct.ProximityPassType.None;
        Clear();

        ObjectManagerScript.StageManagerScript.DesrotyStageObject(gameObject);
    }

    public virtual void Bomb(float damage, bool IsFrontBomb)
    {
    }

    public virtual void Hit_Bomb(float damage, bool IsFrontBomb)
    {
    }

    private void OnTriggerStay(Collider other)
    {
    }

    public CommonStruct.ProximityPassType GetProximityPassState()
    {
        return (m_InProximityPassState);
    }

    public void SetProximityPassState(CommonStruct.ProximityPassType Type)
    {
        // While the player is not in its normal state, calls are ignored and the previous state
        // remains.
        if (ObjectManagerScript.PlayerScript.IsPlayerNormalState())
        {
            m_InProximityPassState = Type;
        }
    }

    //캐릭터에게 오브젝트가 맞았을 때
    public void Play_HitPlayerBody()
    {
        // Drum hands the hit to its OilDrum and Box plays Blow_Hit. Car and SteelCabinet play
        // nothing, and every other type plays Blow_Stumble. All colliders are then disabled.
        if (AnimPlayer)
        {
            if (ObjectType.Drum == m_ObjectType)
            {
                gameObject.GetComponent<OilDrum>().HitPlayer();
            }
            else
            {
                if (ObjectType.Box == m_ObjectType)
                {
                    AnimPlayer.PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Hit, WrapMode.Once);
                }
                else if (ObjectType.Car != m_ObjectType && ObjectType.SteelCabinet != m_ObjectType)
                {
                    AnimPlayer.PlayAnimation_Object(CP_AnimationPlayer.eObjectAnimType.Blow_Stumble, WrapMode.Once);
                }
            }
        }

        if (m_BoxCollier)
        {
            m_BoxCollier.enabled = false;
        }

        AllColliderEnable(false);
    }

    /// <summary>
    /// Only stores the data. CheckRewardItem spawns the items later.
    /// </summary>
    public void SetKillRewardItem(int ItemSize, int Item1, int Item2, int Item3)
    {
		//ItemSize
		ItemInfo[0] = ItemSize;
		//종류
		ItemInfo[1] = Item1;
        ItemInfo[2] = Item2;
        ItemInfo[3] = Item3;
    }

    public void CheckRewardItem()
    {
		//아이템 정보가 없으면 나가
        if (ItemInfo[0]==0)
        {
            return;
        }
	    int UseItem = 0;
		//아이템정보 에서
	    for (int i = 1; i < ItemInfo.Length; i++)
	    {
		    if (ItemInfo[i] != 0 && ItemInfo[i] != -1)
		    {
				//아이템 값 올        
			    UseItem++;
		    }
	    }

		//단일아이템
        if (ItemInfo[0] == 1)
        {
	        // Example: with UseItem 2, Range(0, 2) gives 0 or 1, which becomes slot 1 or slot 2.
	        int ranArr = UnityEngine.Random.Range(0, UseItem);
            ranArr++;
	        GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[ranArr], true, false, true);
            if (temp)
            {
                temp.transform.position = this.transform.position;
            }
		//2개아이뎀
        }
        else if (ItemInfo[0] == 2)
        {
            // With two items and one kind, the slot-1 item is spawned twice. With two kinds, one
            // of each is spawned.
            if (UseItem == 1)
            {
	            for (int i = 0; i < 2; i++)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
            }
            //더블팩이라면
            else if (UseItem == 2)
            {
	            for (int i = 0; i < 2; i++)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[i + 1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
            }
            else if (UseItem == 3)
            {
	            // With three kinds, one of the three pairs of slots is chosen uniformly.
	            int ranArr = UnityEngine.Random.Range(0, 3);
	            if (ranArr == 0)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
		            temp = ObjectManagerScript.GetItemObject(ItemInfo[2], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
	            else if (ranArr == 1)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
		            temp = ObjectManagerScript.GetItemObject(ItemInfo[3], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
	            else if (ranArr == 2)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[2], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
		            temp = ObjectManagerScript.GetItemObject(ItemInfo[3], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
            }

        }else if (ItemInfo[0] == 3)
        {
            // With three items: one kind gives three of slot 1, two kinds give two of slot 1 plus
            // one of slot 2, and three kinds give one of each. Combinations not handled here spawn
            // nothing. Every spawned item is placed at this object's position.
            if (UseItem == 1)
            {
	            for (int i = 0; i < 3; i++)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
            }
            else if (UseItem == 2)
            {
	            for (int i = 0; i < 2; i++)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
	            GameObject temp1 = ObjectManagerScript.GetItemObject(ItemInfo[2], true, false, true);
	            if (temp1)
	            {
		            temp1.transform.position = this.transform.position;
	            }
            }
            else if (UseItem == 3)
            {
	            for (int i = 0; i < 3; i++)
	            {
		            GameObject temp = ObjectManagerScript.GetItemObject(ItemInfo[i + 1], true, false, true);
		            if (temp)
		            {
			            temp.transform.position = this.transform.position;
		            }
	            }
            }
        }
    }

    //Shadow
    protected virtual void SetShadow()
    {
        // Loads the FX_CubeShadow prefab, attaches it to this object, and places it 0.03 above the
        // object's origin in local space.
        m_Shadow = Instantiate(Resources.Load("Prefabs/FX/FX_CubeShadow")) as GameObject;
        m_Shadow.transform.parent = gameObject.transform;

        Vector3 pos = gameObject.transform.position;
        pos.x = 0f;
        pos.y = 0.03f;
        pos.z = 0f;
        m_Shadow.transform.localPosition = pos;

        Vector3 scale = m_ShadowSize;
        m_Shadow.transform.localScale = scale;

    }

    /// <summary>
    /// Covers the box collider and every collider in m_ColliderList.
    /// </summary>
    public void AllColliderEnable(bool IsEnable)
    {
        if (m_BoxCollier)
        {
            m_BoxCollier.enabled = IsEnable;
        }

        if (m_ColliderList != null)
        {
            foreach (Collider jt in m_ColliderList)
            {
                jt.enabled = IsEnable;
            }
        }
    }
    //오브젝트 생성 정보
    public bool Enable
    {
        // True once Update has revealed the object.
        get
        {
            return !m_Created;
        }
    }

    public void SetStageLevelNum(int StageLevelNum)
    {
        m_StageLevelNum = StageLevelNum;
    }

    /// <summary>
    /// An IsDrop value of 1 marks a drop object. The trigger is a letter, a slash and a number.
    /// With no D or T trigger, the trigger counts as already complete and only the spawn distance
    /// applies. For D and T, Items[1] must hold a number that float.Parse can read.
    /// </summary>
    public void IsDropObject(int IsDrop, float SpawnDist, string Trigger)
    {
        m_DropSpawnDistance = SpawnDist;
        m_Trigger = Trigger;
        if (1 == IsDrop)
        {
            m_IsDropObject = true;
        }
        else
        {
            m_IsDropObject = false;
        }

        // Trigger, T/65 or D/10
        m_TriggerComplete = true;
        m_Trigger_Dist = 0f;
        m_Trigger_Time = 0f;
        string[] Items = Trigger.Split('/');
        if (Items.Length > 0)
        {
            if (Items[0] == "d" || Items[0] == "D")
            {
                m_TriggerComplete = false;
                m_Trigger_Dist = float.Parse(Items[1]);

            }
            else if (Items[0] == "t" || Items[0] == "T")
            {
                m_TriggerComplete = false;
                m_Trigger_Time = float.Parse(Items[1]);
            }

        }
    }

    public void SetWaveNum(int WaveNum)
    {
        m_WaveNum = WaveNum;
    }

    public void SetMapsetIndex(int MapsetIndex)
    {
        m_MapsetIndex = MapsetIndex;
    }
}
