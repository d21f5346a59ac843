/*
 * Turns a slash-separated movement string into a move type plus numeric parameters, which other
 * code then reads from the public fields. SetInfo keeps the raw string, splits it on '/', and
 * picks a branch from the first token. Single-letter codes match upper or lower case, and "id"
 * matches only as written or as "ID". IsExistInfo later tests whether a given string is the one
 * last applied, and GetEscZone chooses between the one or two escape zones parsed from an escape
 * code. The class has no base type, so Unity never calls its empty Start and Update.
 */
using UnityEngine;
using System;

public class ZombiePropertyMAttack
{
    /// <summary>
    /// SetInfo can only produce Range, Homing_PC, Escape, EscapeMove, Homming_Surviver, Idle,
    /// IdleMove, Direct, InverseDirect, VMove, Away and AwayMove; it assigns none of the other
    /// values.
    /// </summary>
    public enum E_MoveType
    {
        eMove_Range,
        eMove_Homing_PC,
        eMove_Escape,
        eMove_EscapeMove,
        eMove_Homming_Surviver,
        eMove_Idle,
        eMove_IdleMove,
        eMove_Direct,
        eMove_InverseDirect,
        eMove_VMove,
		eMove_IntervalPreservation,//距離を保って 移動
		eMove_Away,					//散開
		eMove_AwayMove,				//散開して徐行
		eMove_None,
		eMove_Homing,
		eMove_Force,
		eMove_FreeFall,

    };

    /// <summary>
    /// Until a SetInfo call matches a known first token this stays at eMove_Range, the enum's zero
    /// value; an unknown first token changes no field except the stored string.
    /// </summary>
    [NonSerialized]
    public E_MoveType m_MoveType;
    /// <summary>
    /// For "r" and "p" this holds the second token. For "i", "d", "id" and "a" with a numeric
    /// second token, min and max both get that same number.
    /// </summary>
    [NonSerialized]
    public float m_MoveRangeMin;
    [NonSerialized]
    public float m_MoveRangeMax;

	/// <summary>
	/// Only the "a" branch writes this; it is reset to 0 and then taken from the third token if
	/// that parses.
	/// </summary>
	[NonSerialized]
	public float m_RaceBackMoveSpeed;

    [NonSerialized]
    public float m_VMoveDistance;

    /// <summary>
    /// The last string given to SetInfo, kept whole so IsExistInfo can compare against it; null
    /// until SetInfo is first called.
    /// </summary>
    [NonSerialized]
    private string m_MAttackInfo;

    // エスケープ先ゾーン番号
    [NonSerialized]
    public int m_EscapeZone = -1;
    // エスケープ先ゾーン番号２
    [NonSerialized]
    public int m_EscapeZone2 = -1;
    // ターゲットサバイバー搭乗ウェーブ
    [NonSerialized]
    public int m_SurvivorTargetWaveNum;
    // ターゲット搭乗サバイバーインデックス
    [NonSerialized]
    public int m_SurvivorTargetIndex;

    void Start()
    {
    }
    
    void Update()
    {
    }
    
    /// <summary>
    /// Exact, case-sensitive string equality with the stored string; MAttackTrigger is accepted but
    /// never read.
    /// </summary>
    public bool IsExistInfo( string MAttackInfo, string MAttackTrigger = "" )
    {
        if ( m_MAttackInfo == MAttackInfo)
        {
            return true;
        }
        
        return false;
    }

    public void SetInfo( string MAttackInfo )
    {
        m_MAttackInfo = MAttackInfo;
    
        // Split always returns at least one element, so the length check below always passes; for
        // example "r/1.5/3" gives ["r","1.5","3"]. A null argument throws here.
        string[] tok = m_MAttackInfo.Split('/');
        if ( tok.Length > 0 )
        {
            // ランダム移動
            if ( ( tok[0] == "r" ) || ( tok[0] == "R" ) )
            {
                m_MoveType = E_MoveType.eMove_Range;
                // The "r" and "p" codes need both numbers: "r/2" throws IndexOutOfRangeException,
                // and non-numeric text throws FormatException. float.Parse follows the current
                // culture's decimal separator.
                m_MoveRangeMin = float.Parse(tok[1]);
                m_MoveRangeMax = float.Parse(tok[2]);
            }
            // 追撃
            else if ( ( tok[0] == "p" ) || ( tok[0] == "P" ) )
            {
                m_MoveType = E_MoveType.eMove_Homing_PC;
                m_MoveRangeMin = float.Parse(tok[1]);
                m_MoveRangeMax = float.Parse(tok[2]);
            }
            // エスケープ
            else if ((tok[0] == "e") || (tok[0] == "E"))
            {
                m_MoveType = E_MoveType.eMove_Escape;
                // The first zone is required. A third token adds a second zone, so "e/3/5" gives
                // zones 3 and 5, and GetEscZone then returns either one. m_EscapeZone2 is written
                // only when that third token is present.
                m_EscapeZone = int.Parse(tok[1]);
                // ゾーン番号が複数ある場合はランダムに移動する
                if (tok.Length > 2)
                    m_EscapeZone2 = int.Parse(tok[2]);
            }
            // エスケープしながら移動
            else if ((tok[0] == "m") || (tok[0] == "M"))
            {
                m_MoveType = E_MoveType.eMove_EscapeMove;
                m_EscapeZone = int.Parse(tok[1]);
                // ゾーン番号が複数ある場合はランダムに移動する
                if (tok.Length > 2)
                    m_EscapeZone2 = int.Parse(tok[2]);
            }
            // 移動しない
            else if ( ( tok[0] == "i" ) || ( tok[0] == "I" ) )
            {
                // Idle is the result unless a numeric second token follows: "i/2.5" gives IdleMove
                // with min = max = 2.5, while "i" or "i/x" stay Idle.
                m_MoveType = E_MoveType.eMove_Idle;
                if ( tok.Length > 1 )
                {
                    float spd = 0f;
                    if (float.TryParse(tok[1], out spd))
                    {
                        m_MoveType = E_MoveType.eMove_IdleMove;
                        m_MoveRangeMin = spd;
                        m_MoveRangeMax = m_MoveRangeMin;
                    }
                }
            }
            // サバイバーに向かって移動
            else if ( ( tok[0] == "s" ) || ( tok[0] == "S" ) )
            {
                // Both indexes are required integers; "s/2" throws IndexOutOfRangeException.
                m_MoveType = E_MoveType.eMove_Homming_Surviver;
                m_SurvivorTargetWaveNum = int.Parse( tok[1] );
                m_SurvivorTargetIndex = int.Parse( tok[2] );
            }
            // 直線移動
            else if ( ( tok[0] == "d" ) || ( tok[0] == "D" ) )
            {
                // Direct is chosen even without a valid speed, and in that case the range fields
                // keep their previous values.
                m_MoveType = E_MoveType.eMove_Direct;
                if ( tok.Length > 1 )
                {
                    float spd = 0f;
                    if (float.TryParse(tok[1], out spd))
                    {
                        m_MoveRangeMin = spd;
                        m_MoveRangeMax = m_MoveRangeMin;
                    }
                }
            }
            // 逆方向移動
            else if ( ( tok[0] == "id" ) || ( tok[0] == "ID" ) )
            {
                // The test is exact equality, so "id" never falls into the "i" branch above; that
                // makes the order of the branches unimportant here.
                m_MoveType = E_MoveType.eMove_InverseDirect;
                if ( tok.Length > 1 )
                {
                    float spd = 0f;
                    if (float.TryParse(tok[1], out spd))
                    {
                        m_MoveRangeMin = spd;
                        m_MoveRangeMax = m_MoveRangeMin;
                    }
                }
            }
            // 指定距離 垂直移動
            else if ( ( tok[0] == "v" ) || ( tok[0] == "V" ) )
            {
                m_MoveType = E_MoveType.eMove_VMove;
                // Reset first so that "v" or "v/abc" gives a distance of 0 and not a value left
                // from an earlier call.
                m_VMoveDistance = 0;
                if ( tok.Length > 1 )
                {
                    float spd = 0f;
                    if (float.TryParse(tok[1], out spd))
                    {
                        m_VMoveDistance = spd;
                    }
                }
            }
			// 散開 
			else if ( ( tok[0] == "a" ) || ( tok[0] == "A" ) )
			{
				// With "a/1.2/4" the type becomes AwayMove, min = max = 1.2, and
				// m_RaceBackMoveSpeed = 4. With "a//4" the empty second token fails TryParse, so
				// the type stays Away but the speed is still 4.
				m_MoveType = E_MoveType.eMove_Away;
				m_RaceBackMoveSpeed = 0;
				if ( tok.Length > 1 )
				{
					float spd = 0f;
					if (float.TryParse(tok[1], out spd))
					{
						m_MoveType = ZombiePropertyMAttack.E_MoveType.eMove_AwayMove;
						m_MoveRangeMin = spd;
						m_MoveRangeMax = m_MoveRangeMin;
					}
				}
				if ((tok.Length > 2) )
				{
					
					float spd = 0f;
					
					if (float.TryParse(tok[2], out spd))
					{
						m_RaceBackMoveSpeed = spd;	//散開スピード
					}
				}
			}
        }
    }

    /// <summary>
    /// Gives m_EscapeZone unless both zones are above -1; the -1 field defaults mean "not set", so
    /// this can return -1 before any escape code is parsed.
    /// </summary>
    public int GetEscZone()
    {
        if (m_EscapeZone > -1 && m_EscapeZone2 > -1)
        {
            // The int overload of Random.Range excludes its maximum, so this yields 0 or 1 and
            // each zone is picked about half the time.
            int val = UnityEngine.Random.Range(0, 2);
            if (val == 0)
                return m_EscapeZone;
            else
                return m_EscapeZone2;
        }
        else
            return m_EscapeZone;
    }
}
