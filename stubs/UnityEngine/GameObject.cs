// Part of the Unity engine stand-in: GameObject (name, tag, layer, active state, components,
// Find by name and by path, messages by name).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal Transform m_Transform;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (register)
				FrameLoop.Register(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is taken as a tag here. Unity rejects a tag that is not defined in the
			// tag manager with an error.
			set { m_Tag = value; }
		}

		/// <summary>
		/// This stub has no range check. Unity allows only layers 0 to 31 and logs an error for any
		/// other value.
		/// </summary>
		public int layer { get; set; }

		// Active state

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				}
				return true;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			FrameLoop.ActiveChanged(this, wasActive);
		}

		public bool CompareTag(string tag)
		{
			// An undefined tag just compares unequal here, whereas Unity also logs an error for
			// it.
			return m_Tag == tag;
		}

		// Components

		public Component AddComponent(Type componentType)
		{
			return FrameLoop.AddComponent(this, componentType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = FrameLoop.FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					if (t.Name == type && !c.m_Destroyed)
						return c;
				}
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					found.Add(c);
			}
			return found.ToArray();
		}

		public T[] GetComponents<T>()
		{
			return Convert<T>(GetComponents(typeof(T)));
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component[] found = GetComponentsInChildren(type, includeInactive);
			return found.Length > 0 ? found[0] : null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T), false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<GameObject> all = new List<GameObject>();
			m_Transform.CollectObjects(all);
			List<Component> found = new List<Component>();
			foreach (GameObject go in all)
			{
				if (!includeInactive && !go.activeInHierarchy)
					continue;
				found.AddRange(go.GetComponents(type));
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Convert<T>(GetComponentsInChildren(typeof(T), false));
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy)
					continue;
				Component c = t.m_GameObject.GetComponent(type);
				if (c != null)
					return c;
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		static T[] Convert<T>(Component[] found)
		{
			T[] result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
				result[i] = (T)(object)found[i];
			return result;
		}

		// Unity 4 shortcuts to the first component of a kind

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// Animation is not played back: sampling a clip leaves the object as it is.
		public void SampleAnimation(AnimationClip animation, float time)
		{
		}

		// Messages

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = Messages.Send(this, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			List<GameObject> all = new List<GameObject>();
			m_Transform.CollectObjects(all);
			bool received = false;
			foreach (GameObject go in all)
				received |= Messages.Send(go, methodName, parameter);
			if (!received)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// Finding objects

		public static GameObject Find(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in FrameLoop.AllGameObjects())
				{
					if (go.name == name && go.activeInHierarchy)
						return go;
				}
				return null;
			}
			bool fromRoot = name.StartsWith("/");
			string path = fromRoot ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? null : path.Substring(slash + 1);
			foreach (GameObject go in FrameLoop.AllGameObjects())
			{
				if (go.name != first || (fromRoot && go.m_Transform.m_Parent != null))
					continue;
				Transform found = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
				if (found != null && found.m_GameObject.activeInHierarchy)
					return found.m_GameObject;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag finds nothing here. Unity throws a UnityException for it.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in FrameLoop.AllGameObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
					found.Add(go);
			}
			return found.ToArray();
		}

		internal override void OnDestroyNow()
		{
			FrameLoop.DestroyGameObject(this);
		}
	}
}
