// Part of the Unity engine stand-in: MonoBehaviour, the base of the game's scripts. The frame loop
// calls its Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/OnDisable/OnDestroy by name.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;

		// Coroutines

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Messages.Invoke(this, methodName, value, true);
			IEnumerator routine = result as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Coroutines.Stop(this, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutines.Stop(this, routine);
		}

		public void StopAllCoroutines()
		{
			Coroutines.StopAll(this);
		}

		// Calls the method by name once the given seconds have passed.
		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeAfter(methodName, time));
		}

		IEnumerator InvokeAfter(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Messages.Invoke(this, methodName, null, false);
		}
	}
}
