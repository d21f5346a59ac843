// Part of the Unity engine stand-in: coroutine handles and the yield instructions the frame loop understands.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_MethodName;
		// Nested IEnumerators yielded directly run on this stack, innermost last.
		internal List<IEnumerator> m_Stack = new List<IEnumerator>();
		internal object m_Waiting;
		internal float m_WaitUntil;
		internal int m_YieldFrame;
		internal bool m_Done;

		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone
		{
			get { return true; }
		}
	}
}
