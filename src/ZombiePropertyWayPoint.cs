/*
 * Holds an editable array of WayPoint records. Each record gives a coordinate, sub-waypoints,
 * repeat and reverse settings for a behaviour pattern, and a ranged-attack choice. Nothing in this
 * class reads them, and Start and Update are empty.
 */
using UnityEngine;

public class ZombiePropertyWayPoint : BaseBehaviour
{
    public enum RAttackType
    {
        RAttack1 = 0,   // 遠距離攻撃 移動1
        RAttack2 = 1,   // 遠距離攻撃 移動2
        /// <summary>
        /// None is the third choice, after the two ranged-attack movement variants.
        /// </summary>
        None = 2
    }
    
    /// <summary>
    /// Marked Serializable so that the records' fields are serialized as elements of m_WayPoint.
    /// </summary>
    [System.Serializable]
    public class WayPoint
    {
        public int Z_Point;        // Z軸現在座標（移動向き用）
        public int X_Point;        // X軸現在座標（移動向き用）
        public int[] SubWayPoint;  // そのポイントでの細かいウェイ・ポイント
        public bool ZoneAuto;      // ゾーン自動割当(未使用)
        public bool Repeat;        // 行動パターン｜リピートさせる
        public int Repeat_EleNum;  // 最初にかえる行動パターン要素番号
        public int RepeatCount;    // 行動パターン｜リピートカウント  // 1 で最後の行動の前まで
        public bool Reverse;       // 行動パターン｜リバースさせる
        public int Reverse_EleNum; // 最初に帰る行動パターン要素番号
        public int ReverseCount;   // 行動パターン｜リバースカウント // 1 で後ろの行動の前まで
        public RAttackType m_RAttackType;
    }

    public WayPoint[] m_WayPoint;
    
    void Start()
    {
    }
    
    void Update()
    {
    }
    
}
