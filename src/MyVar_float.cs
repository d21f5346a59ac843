/// <summary>
/// Holder of one float value (gun stats, ability values), read and written through MyVar.
/// RemoveValue releases it when its owner goes away.
/// </summary>
public class MyVar_float
{
	private float m_Value = 0.0f;

	public float MyVar
	{
		get { return m_Value; }
		set { m_Value = value; }
	}

	public void RemoveValue()
	{
		m_Value = 0.0f;
	}
}
