/*
 * Draws editor gizmo icons above the tile to show m_TileNum, raised by m_TimeNumCheckDist on y;
 * numbers below 10 use one icon, larger ones use a tens icon and a ones icon.
 */
using UnityEngine;

public class DefenceTile : MonoBehaviour {

    public int m_TileNum;
    public float m_TimeNumCheckDist = 5.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDrawGizmos()
    {
        Vector3 TilePos = this.transform.position;
        TilePos.y += m_TimeNumCheckDist;

        if (m_TileNum < 10)
        {
            Gizmos.DrawIcon(TilePos, "ingame_combo" + m_TileNum.ToString(), true);
        }
        else
        {
            // For 27, Tenth is 2 and One is 7, so icons "ingame_combo2" and "ingame_combo7" are
            // drawn 0.5 apart on x; for 123, Tenth is 12, giving "ingame_combo12".
            int Tenth = m_TileNum / 10;
            int One = m_TileNum % 10;

            Gizmos.DrawIcon(TilePos, "ingame_combo" + Tenth.ToString(), true);
            TilePos.x += 0.5f;
            Gizmos.DrawIcon(TilePos, "ingame_combo" + One.ToString(), true);
        }       
    }
}
