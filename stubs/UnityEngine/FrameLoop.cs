// Part of the Unity engine stand-in: the player's frame loop, which the host program and the tests call.
// It keeps every live object and drives the script life cycle, coroutines, timed destruction
// and Time, one fixed step (1/60 s) per frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameLoop
	{
		public const float FrameStep = 1.0f / 60.0f;

		class DestroyEntry
		{
			public Object m_Target;
			public float m_Time;
		}

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<DestroyEntry> s_Destroys = new List<DestroyEntry>();
		static Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();

		// Set by Application.Quit; the host stops running frames when it sees it.
		public static bool QuitRequested { get; internal set; }

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				RunFrame();
		}

		public static void RunFrame()
		{
			Time.BeginFrame(FrameStep);

			CallStarts();

			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time && Time.fixedDeltaTime > 0.0f)
			{
				Time.BeginFixedStep();
				foreach (MonoBehaviour b in s_Behaviours.ToArray())
				{
					if (IsRunning(b))
						Messages.Call(b, "FixedUpdate");
				}
				Coroutines.Resume(Coroutines.Phase.FixedUpdate);
				Time.EndFixedStep();
			}

			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_Started && IsEnabled(b))
					CallStart(b);
				if (IsRunning(b))
					Messages.Call(b, "Update");
			}

			Coroutines.Resume(Coroutines.Phase.Update);

			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (IsRunning(b))
					Messages.Call(b, "LateUpdate");
			}

			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			RunDestroys();
		}

		// Clears every object, call and coroutine and restarts Time (for tests).
		public static void Reset()
		{
			Coroutines.Clear();
			s_Destroys.Clear();
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			QuitRequested = false;
			Time.Reset();
		}

		static bool IsEnabled(MonoBehaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && b.m_GameObject.activeInHierarchy;
		}

		static bool IsRunning(MonoBehaviour b)
		{
			return b.m_Started && IsEnabled(b);
		}

		static void CallStarts()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_Started && IsEnabled(b))
					CallStart(b);
			}
		}

		static void CallStart(MonoBehaviour b)
		{
			b.m_Started = true;
			Messages.Call(b, "Start");
		}

		// Objects

		// Every live object, in the order of creation (not to be changed while it is walked).
		internal static List<GameObject> AllGameObjects()
		{
			return s_Objects;
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_TypesByName.TryGetValue(name, out found))
				return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t))
						found = t;
				}
				if (found != null)
					break;
			}
			s_TypesByName[name] = found;
			return found;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: '" + type.Name + "' can't be added");
				return null;
			}
			// Unlike Unity, no RequireComponent attribute is read here, so components that the new
			// type requires are not added along with it.
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(go, c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && go.activeInHierarchy)
				Activate(b);
			return c;
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
				s_Behaviours.Add(b);
		}

		// Awake on first activation, then OnEnable when enabled.
		static void Activate(MonoBehaviour b)
		{
			if (b.m_Destroyed || !b.m_GameObject.activeInHierarchy)
				return;
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Messages.Call(b, "Awake");
			}
			if (b.m_Enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
			{
				b.m_OnEnableCalled = true;
				Messages.Call(b, "OnEnable");
			}
		}

		static void Deactivate(MonoBehaviour b)
		{
			if (b.m_OnEnableCalled)
			{
				b.m_OnEnableCalled = false;
				Messages.Call(b, "OnDisable");
			}
		}

		// An object's active state in the hierarchy may have changed: run the life cycle on it and the
		// children whose own flags let the change through.
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive)
				return;
			List<GameObject> changed = new List<GameObject>();
			CollectChanged(go, changed);
			foreach (GameObject o in changed)
				ApplyActive(o, now);
		}

		static void CollectChanged(GameObject go, List<GameObject> result)
		{
			result.Add(go);
			foreach (Transform child in go.m_Transform.m_Children)
			{
				if (child.m_GameObject.m_ActiveSelf)
					CollectChanged(child.m_GameObject, result);
			}
		}

		static void ApplyActive(GameObject go, bool active)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed)
					continue;
				if (active)
					Activate(b);
				else
				{
					Deactivate(b);
					Coroutines.StopAll(b);
				}
			}
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour b = behaviour as MonoBehaviour;
			if (b == null || b.m_Destroyed || !b.m_Awoken || !b.m_GameObject.activeInHierarchy)
				return;
			if (b.m_Enabled)
				Activate(b);
			else
				Deactivate(b);
		}

		// Destruction

		internal static void ScheduleDestroy(Object obj, float t)
		{
			DestroyEntry e = new DestroyEntry();
			e.m_Target = obj;
			e.m_Time = Time.time + t;
			s_Destroys.Add(e);
		}

		static void RunDestroys()
		{
			foreach (DestroyEntry e in s_Destroys.ToArray())
			{
				if (e.m_Time <= Time.time)
				{
					s_Destroys.Remove(e);
					if (!e.m_Target.m_Destroyed)
						DestroyNow(e.m_Target);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			obj.OnDestroyNow();
		}

		// OnDisable on every enabled script of the object and its children, then OnDestroy on every
		// awoken one; then the objects are gone.
		internal static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			go.m_Transform.CollectObjects(all);
			foreach (GameObject o in all)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.m_Destroyed)
						Deactivate(b);
				}
			}
			foreach (GameObject o in all)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.m_Destroyed && b.m_Awoken)
						Messages.Call(b, "OnDestroy");
				}
			}
			if (go.m_Transform.m_Parent != null)
				go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
			go.m_Transform.m_Parent = null;
			foreach (GameObject o in all)
			{
				o.m_Destroyed = true;
				foreach (Component c in o.m_Components)
					Forget(c);
				s_Objects.Remove(o);
			}
		}

		internal static void DestroyComponent(Component c)
		{
			if (c is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
				return;
			}
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Deactivate(b);
				if (b.m_Awoken)
					Messages.Call(b, "OnDestroy");
			}
			c.m_GameObject.m_Components.Remove(c);
			Forget(c);
		}

		static void Forget(Component c)
		{
			c.m_Destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Coroutines.StopAll(b);
				s_Behaviours.Remove(b);
			}
		}

		// Application.Quit: OnApplicationQuit on every script, then the host stops.
		internal static void Quit()
		{
			// Unlike Unity, quitting here neither disables nor destroys any object, so no
			// OnDisable or OnDestroy follows OnApplicationQuit.
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_Destroyed)
					Messages.Call(b, "OnApplicationQuit");
			}
			QuitRequested = true;
		}
	}
}
