// Part of the SDK stand-ins: hands an SDK's answer to the game on the next frame, as the native
// plug-ins do, through a hidden object that the frame loop updates.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class PluginCallbacks : MonoBehaviour
{
	static PluginCallbacks s_Runner;
	List<Action> m_Pending = new List<Action>();

	public static void Post(Action callback)
	{
		if (s_Runner == null)
		{
			s_Runner = new GameObject("PluginCallbacks").AddComponent<PluginCallbacks>();
		}
		s_Runner.m_Pending.Add(callback);
	}

	void Update()
	{
		List<Action> due = m_Pending;
		m_Pending = new List<Action>();
		for (int i = 0; i < due.Count; i++)
		{
			due[i]();
		}
	}
}
