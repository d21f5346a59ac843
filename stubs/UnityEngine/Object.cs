// Part of the Unity engine stand-in: UnityEngine.Object, the base of every engine object
// (name, Instantiate, Destroy, Find, and the == null test that is true for a destroyed object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID = 1;

		internal int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public Object()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return m_Name;
		}

		internal virtual void SetName(string value)
		{
			m_Name = value;
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
				return false;
			return Compare(this, (Object)other);
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		static bool IsAlive(Object o)
		{
			return (object)o != null && !o.m_Destroyed;
		}

		static bool Compare(Object x, Object y)
		{
			if ((object)y == null)
				return !IsAlive(x);
			if ((object)x == null)
				return !IsAlive(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator ==(Object x, Object y)
		{
			return Compare(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !Compare(x, y);
		}

		public static implicit operator bool(Object exists)
		{
			return IsAlive(exists);
		}

		// Instantiate

		public static Object Instantiate(Object original)
		{
			if ((object)original == null)
				throw new ArgumentException("The thing you want to instantiate is null.");
			return ObjectCloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null)
				throw new ArgumentException("The thing you want to instantiate is null.");
			return ObjectCloner.Clone(original, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		// Destroy

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0.0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsAlive(obj))
				return;
			FrameLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		/// <summary>
		/// The allowDestroyingAssets flag is ignored in this stub, unlike Unity, which refuses with
		/// an error to destroy an asset while the flag is false.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!IsAlive(obj))
				return;
			FrameLoop.DestroyNow(obj);
		}

		// Find

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in FrameLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsAssignableFrom(typeof(GameObject)))
					found.Add(go);
				foreach (Component c in go.m_Components)
				{
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
						found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] found = FindObjectsOfType(typeof(T));
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
				result[i] = (T)found[i];
			return result;
		}

		// Destruction hook: GameObject and Component tear themselves down here.
		internal virtual void OnDestroyNow()
		{
			m_Destroyed = true;
		}

		// Copy of a plain engine object (material, mesh, asset ...): Unity gives the copy a new identity.
		internal virtual Object CloneObject()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = s_NextInstanceID++;
			copy.m_Destroyed = false;
			copy.m_Name = m_Name + "(Clone)";
			return copy;
		}
	}
}
