using System;

// One server reply: its command and its text tokens, read in order by Read().
// A reply line is the EPacketNum member name, then tab-separated tokens, each percent-encoded.
public class RecvPacket
{
	EPacketNum m_Command;
	string[] m_Tokens;
	int m_ReadIndex = 0;

	public RecvPacket(string Line)
	{
		string[] parts = Line.Split('\t');
		m_Command = (EPacketNum)Enum.Parse(typeof(EPacketNum), parts[0]);
		m_Tokens = new string[parts.Length - 1];
		for (int i = 1; i < parts.Length; i++)
		{
			m_Tokens[i - 1] = Uri.UnescapeDataString(parts[i]);
		}
	}

	public EPacketNum GetPacketCommand()
	{
		return m_Command;
	}

	// Returns the next token; the cursor is shared by every reader of this packet.
	public string Read()
	{
		return m_Tokens[m_ReadIndex++];
	}
}
