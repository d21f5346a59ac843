using UnityEngine;

/// <summary>
/// Holds wall count, wall HP and tile count as inspector values; it has no behaviour of its own.
/// </summary>
public class TempDefenceMapSetter : MonoBehaviour
{
    public int m_WallNum = 0;
    public int m_WallHP = 0;
    public int m_TileNum = 0;

    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
