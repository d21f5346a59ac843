using System.Collections.Generic;

/// <summary>
/// Argument bag handed along with an action change: floats are written in order, then read back
/// in the same order after ReadBegin.
/// </summary>
public class MyData
{
	private List<float> m_DataList = new List<float>();
	private int m_ReadIndex = 0;

	public void WriteData(float Data)
	{
		m_DataList.Add(Data);
	}

	public void ReadBegin()
	{
		m_ReadIndex = 0;
	}

	public void ReadData(out float Data)
	{
		Data = m_DataList[m_ReadIndex];
		m_ReadIndex++;
	}
}
