// Part of the Unity engine stand-in: calls a script's methods by name (public or private, declared
// on the script's class or a base class), as Unity calls Update and SendMessage targets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				s_Cache[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
						list.Add(m);
				}
				if (list.Count > 0)
					break;
			}
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour target, string name)
		{
			return Methods(target.GetType(), name).Length > 0;
		}

		// Picks the overload that takes the value (or none), calls it, and logs an exception as Unity does.
		internal static object Invoke(MonoBehaviour target, string name, object value, bool passValue)
		{
			MethodInfo[] methods = Methods(target.GetType(), name);
			if (methods.Length == 0)
				return null;
			// With a value, the overload that takes it; without one (or if none takes it), the one with no parameters.
			MethodInfo best = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && passValue && value != null && ps[0].ParameterType.IsInstanceOfType(value))
				{
					best = m;
					break;
				}
				if (ps.Length == 0)
					best = m;
			}
			if (best == null && passValue && value == null)
				best = methods[0];
			if (best == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name);
				return null;
			}
			object[] args = null;
			if (best.GetParameters().Length == 1)
			{
				Type pt = best.GetParameters()[0].ParameterType;
				args = new object[] { value == null && pt.IsValueType ? Activator.CreateInstance(pt) : value };
			}
			try
			{
				return best.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		// A life cycle message: a method that returns IEnumerator (Start, OnEnable ...) runs as a coroutine.
		internal static void Call(MonoBehaviour target, string name)
		{
			if (!Has(target, name))
				return;
			IEnumerator routine = Invoke(target, name, null, false) as IEnumerator;
			if (routine != null && target.m_GameObject.activeInHierarchy)
				Coroutines.Start(target, routine, null);
		}

		// SendMessage to every script on an active object; true when one of them has the method.
		internal static bool Send(GameObject go, string name, object value)
		{
			if (go.m_Destroyed || !go.activeInHierarchy)
				return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed || !Has(b, name))
					continue;
				received = true;
				IEnumerator routine = Invoke(b, name, value, true) as IEnumerator;
				if (routine != null)
					Coroutines.Start(b, routine, null);
			}
			return received;
		}
	}
}
