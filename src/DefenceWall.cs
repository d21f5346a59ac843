/*
 * A wall with hit points that reports its HP to the in-game UI and, each frame, checks the stage's
 * live thrown weapons for proximity. Start fixes the maximum HP and pushes it to the UI, ShowHPBar
 * places an HP bar above the wall and refreshes the UI value, and CheckThrowWeaponCollision lets
 * nearby weapons hit the wall before removing them from the stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefenceWall : BaseBehaviour 
{

    GameObject m_HPBar;
    public int m_WallNum = 1;

    public float m_WallHP = 100.0f;
    public float m_MaxWallHP = 100.0f;

    List<GameObject> m_CurrentLiveRAttackObjList = new List<GameObject>();
    
	void Start () 
    {
        // The maximum comes from the inspector's m_WallHP, so the 100 default of m_MaxWallHP is
        // overwritten here.
        m_MaxWallHP = m_WallHP;
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.HPBarManage_Force((int)m_WallHP, m_WallNum, true);

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetWallHP(m_WallNum, m_MaxWallHP, m_MaxWallHP);
	}

	void Update () {
        
        CheckThrowWeaponCollision();
	}

    public void ShowHPBar(float AfterDamage, bool IsUnbeatable = false)
    {
        if (m_HPBar == null)
        {
            m_HPBar = ObjectManagerScript.UIManagerScript.GetObjectHPBar();
        }
        else if (m_HPBar.GetComponent<HpUI>().m_Enable == false)
        {
        }

        if (m_HPBar)
        {
            Vector3 newPos = gameObject.transform.position;
            // The bar is raised by the wall's z scale. Its fill ratio uses m_WallHP, while
            // AfterDamage only goes to SetWallHP.
            newPos.y += gameObject.transform.localScale.z;

            m_HPBar.GetComponent<HpUI>().SetEnable(true, newPos, m_WallHP / m_MaxWallHP, Zombie.ZombieAttribute.NONE);
            m_HPBar.GetComponent<HpUI>().SetUnbeatable(IsUnbeatable);
        }

        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetWallHP(m_WallNum, m_MaxWallHP, AfterDamage);
    }

    void OnTriggerEnter(Collider Coll)
    {
    }

    void CheckThrowWeaponCollision()
    {
        m_CurrentLiveRAttackObjList = ObjectManagerScript.StageManagerScript_Defence.GetDefenceThrowWeapon();

        if (m_CurrentLiveRAttackObjList.Count <= 0)
        {
            return;
        }

        for (int Index = 0; Index < m_CurrentLiveRAttackObjList.Count; ++Index)
        {
            // A squared distance below 3 means within about 1.73 units; comparing squares avoids a
            // square root.
            if ((m_CurrentLiveRAttackObjList[Index].transform.position - this.transform.position).sqrMagnitude < 3.0f)
            {
                if (m_CurrentLiveRAttackObjList[Index].GetComponent<ThrowWeapon>() != null)
                {
                    m_CurrentLiveRAttackObjList[Index].GetComponent<ThrowWeapon>().HitDefenceWall(gameObject);
                }

                // The weapon is removed from the stage whether or not it had a ThrowWeapon
                // component to call.
                ObjectManagerScript.StageManagerScript_Defence.DeleteDefenceThrowWeapon(m_CurrentLiveRAttackObjList[Index]);
            }
        }
    }

}
