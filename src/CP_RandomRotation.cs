/*
 * Sets this transform's local rotation when Start runs or when SetRandomRotation is called. In
 * defence mode it moves the object to local zero and, unless the first child is named "FX_WindFX",
 * resets rotation to none. In every other mode each Euler angle is drawn from its own min to max
 * range.
 */
using UnityEngine;

public class CP_RandomRotation : BaseBehaviour
{
	[SerializeField]
	public float	m_RandomRotate_X_Min;

	[SerializeField]
	public float	m_RandomRotate_X_Max;

	[SerializeField]
    public float    m_RandomRotate_Y_Min;

	[SerializeField]
    public float    m_RandomRotate_Y_Max;

	[SerializeField]
    public float    m_RandomRotate_Z_Min;

	[SerializeField]
    public float    m_RandomRotate_Z_Max;

    [SerializeField]
    public bool     m_IsHitBloodEffect;
	
	
	void Start ()
	{
        SetRandomRotation();
	}
	
	void Update ()
	{
		
	}

    public void SetRandomRotation()
    {
        Vector3 RandomRotate = Vector3.zero;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            transform.localPosition = Vector3.zero;

			// Reading child 0 requires at least one child; a wind effect child keeps its current
			// rotation.
			if(this.transform.GetChild(0).name == "FX_WindFX")
			{
					
			}
			else
			{
				this.transform.localRotation = Quaternion.Euler(RandomRotate);
			}
        }
        else
        {
            // Angles are in degrees; for example an X range of 0 to 360 allows any tilt about X.
            RandomRotate.x = Random.Range(m_RandomRotate_X_Min, m_RandomRotate_X_Max);
            RandomRotate.y = Random.Range(m_RandomRotate_Y_Min, m_RandomRotate_Y_Max);
            RandomRotate.z = Random.Range(m_RandomRotate_Z_Min, m_RandomRotate_Z_Max);

			this.transform.localRotation = Quaternion.Euler(RandomRotate);
        }
    }
}
