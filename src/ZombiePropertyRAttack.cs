/*
 * Parses a slash-separated ranged-attack string into an attack type and a min/max range, in the
 * same way as the movement parser. SetInfo stores the string and picks a branch from the first
 * token. IsExistInfo checks whether the same string was already applied.
 */
using UnityEngine;
using System;

public class ZombiePropertyRAttack
{
    /// <summary>
    /// SetInfo only ever assigns Range, PC or Direct; the other values are never set here.
    /// </summary>
    public enum E_RangeAttackType
    {
        eRangeAttack_Range,
        eRangeAttack_PC,
        eRangeAttack_Direct,
        eRangeAttack,
        eRangeAttack_X_Range,
    };

    [NonSerialized]
    public E_RangeAttackType m_RAttackType;
    [NonSerialized]
    public float m_RAttackRangeMin;
    [NonSerialized]
    public float m_RAttackRangeMax;

    [NonSerialized]
    private string m_RAttackInfo;
    
    void Start()
    {
    }
    
    void Update()
    {
    }
    
    /// <summary>
    /// Exact, case-sensitive equality with the last string passed to SetInfo.
    /// </summary>
    public bool IsExistInfo( string RAttackInfo )
    {
        if ( m_RAttackInfo == RAttackInfo )
        {
            return true;
        }
        
        return false;
    }

    public void SetInfo( string RAttackInfo )
    {
        m_RAttackInfo = RAttackInfo;
    
        string[] tok = m_RAttackInfo.Split('/');
        if ( tok.Length > 0 )
        {
            if ( ( tok[0] == "r" ) || ( tok[0] == "R" ) )
            {
                m_RAttackType = E_RangeAttackType.eRangeAttack_Range;
                // Both numbers are required; a missing token throws IndexOutOfRangeException and
                // non-numeric text throws FormatException.
                m_RAttackRangeMin = float.Parse(tok[1]);
                m_RAttackRangeMax = float.Parse(tok[2]);
            }
            else if ( ( tok[0] == "p" ) || ( tok[0] == "P" ) )
            {
                m_RAttackType = E_RangeAttackType.eRangeAttack_PC;
                m_RAttackRangeMin = float.Parse(tok[1]);
                m_RAttackRangeMax = float.Parse(tok[2]);
            }
            else if ( ( tok[0] == "d" ) || ( tok[0] == "D" ) )
            {
                // "d/3" sets min = max = 3. A missing or non-numeric second token keeps Direct but
                // leaves the range fields as they were.
                m_RAttackType = E_RangeAttackType.eRangeAttack_Direct;
                if ( tok.Length > 1 )
                {
                    float spd = 0f;
                    if (float.TryParse(tok[1], out spd))
                    {
                        m_RAttackRangeMin = spd;
                        m_RAttackRangeMax = m_RAttackRangeMin;
                    }
                }
            }
        }
    }
}
