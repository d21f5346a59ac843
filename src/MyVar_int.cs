/// <summary>
/// Holder of one int value (scores, counts, currencies), read and written through MyVar.
/// RemoveValue releases it when its owner goes away.
/// </summary>
public class MyVar_int
{
	private int m_Value = 0;

	public int MyVar
	{
		get { return m_Value; }
		set { m_Value = value; }
	}

	public void RemoveValue()
	{
		m_Value = 0;
	}
}
