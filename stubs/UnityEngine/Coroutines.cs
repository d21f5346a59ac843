// Part of the Unity engine stand-in: runs coroutines, resuming each on what it yielded
// (null, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, a Coroutine, a nested IEnumerator, WWW).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		internal enum Phase { Update, EndOfFrame, FixedUpdate }

		static List<Coroutine> s_Running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (!owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_MethodName = methodName;
			c.m_Stack.Add(routine);
			s_Running.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack[c.m_Stack.Count - 1];
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(c);
					return;
				}
				if (c.m_Done)
					return;
				if (!moved)
				{
					c.m_Stack.RemoveAt(c.m_Stack.Count - 1);
					if (c.m_Stack.Count == 0)
					{
						Finish(c);
						return;
					}
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					c.m_Stack.Add(nested);
					continue;
				}
				c.m_Waiting = y;
				c.m_YieldFrame = Time.frameCount;
				WaitForSeconds wait = y as WaitForSeconds;
				if (wait != null)
					c.m_WaitUntil = Time.time + wait.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			c.m_Stack.Clear();
			c.m_Waiting = null;
		}

		static bool Ready(Coroutine c, Phase phase)
		{
			object y = c.m_Waiting;
			if (y is WaitForEndOfFrame)
				return phase == Phase.EndOfFrame;
			if (y is WaitForFixedUpdate)
				return phase == Phase.FixedUpdate;
			if (phase != Phase.Update || c.m_YieldFrame >= Time.frameCount)
				return false;
			if (y is WaitForSeconds)
				return Time.time >= c.m_WaitUntil;
			Coroutine other = y as Coroutine;
			if (other != null)
				return other.m_Done;
			WWW www = y as WWW;
			if (www != null)
				return www.isDone;
			// AsyncOperation always reports done in this stub, so a yielded operation resumes on
			// the next frame's Update. In Unity, the wait lasts until the operation finishes.
			AsyncOperation op = y as AsyncOperation;
			if (op != null)
				return op.isDone;
			return true;
		}

		// Resumes every coroutine whose wait is over at this point of the frame.
		internal static void Resume(Phase phase)
		{
			foreach (Coroutine c in s_Running.ToArray())
			{
				if (!c.m_Done && c.m_Owner.m_Destroyed)
					Finish(c);
				if (!c.m_Done && Ready(c, phase))
					Step(c);
			}
			s_Running.RemoveAll(c => c.m_Done);
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in s_Running)
			{
				if (c.m_Owner == owner && c.m_MethodName == methodName)
					Finish(c);
			}
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in s_Running)
			{
				if (c.m_Owner == owner && c.m_Stack.Count > 0 && c.m_Stack[0] == routine)
					Finish(c);
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Running)
			{
				if (c.m_Owner == owner)
					Finish(c);
			}
		}

		internal static void Clear()
		{
			foreach (Coroutine c in s_Running)
				Finish(c);
			s_Running.Clear();
		}
	}
}
