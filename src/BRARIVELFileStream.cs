using UnityEngine;
using System.IO;

/// <summary>
/// Line-based text file for local save data, kept under Application.persistentDataPath. Open a
/// file for reading or writing, read or write lines, then Close.
/// </summary>
public class BRARIVELFileStream
{
	private StreamReader m_Reader = null;
	private StreamWriter m_Writer = null;

	/// <summary>
	/// Read needs the file to exist; Write starts it over. Returns false when it can't be opened.
	/// </summary>
	public bool Open(string FileName, FileAccess Access)
	{
		Close();

		string FilePath = Path.Combine(Application.persistentDataPath, FileName);
		try
		{
			if (Access == FileAccess.Read)
			{
				if (!File.Exists(FilePath))
				{
					return false;
				}
				m_Reader = new StreamReader(FilePath);
			}
			else
			{
				m_Writer = new StreamWriter(FilePath, false);
			}
		}
		catch (IOException)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The next line, or null at the end of the file.
	/// </summary>
	public string ReadLine()
	{
		return m_Reader.ReadLine();
	}

	public void WriteLine(string Line)
	{
		m_Writer.WriteLine(Line);
	}

	public void Close()
	{
		if (m_Reader != null)
		{
			m_Reader.Close();
			m_Reader = null;
		}
		if (m_Writer != null)
		{
			m_Writer.Close();
			m_Writer = null;
		}
	}
}
