// Part of the Unity engine stand-in: Component, a part of a GameObject; forwards to its object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			// Once the component is destroyed, this still hands back its object. Unity throws a
			// MissingReferenceException instead.
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.m_Transform; }
		}

		internal override string GetName()
		{
			return m_GameObject != null ? m_GameObject.name : base.GetName();
		}

		internal override void SetName(string value)
		{
			if (m_GameObject != null)
				m_GameObject.name = value;
			else
				base.SetName(value);
		}

		// Unity 4's old shortcut to the object's active state.
		public bool active
		{
			get { return m_GameObject.active; }
			set { m_GameObject.active = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_GameObject.CompareTag(tag);
		}

		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		internal override void OnDestroyNow()
		{
			FrameLoop.DestroyComponent(this);
		}
	}
}
