// Part of the Unity engine stand-in: Material, a named bag of shader properties. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		// Property ids are handed out in the order that the names are first set.
		static List<string> s_PropertyNames = new List<string>();
		Dictionary<string, object> m_Properties = new Dictionary<string, object>();
		internal Renderer m_Owner;

		public Material(Material source)
		{
			name = source.name;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return Get("_MainTex_Scale", Vector2.one); }
			set { Set("_MainTex_Scale", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return Get("_MainTex_Offset", Vector2.zero); }
			set { Set("_MainTex_Offset", value); }
		}

		T Get<T>(string propertyName, T missing)
		{
			object value;
			if (m_Properties.TryGetValue(propertyName, out value))
			{
				return (T)value;
			}
			return missing;
		}

		void Set(string propertyName, object value)
		{
			m_Properties[propertyName] = value;
			if (!s_PropertyNames.Contains(propertyName))
			{
				s_PropertyNames.Add(propertyName);
			}
		}

		// A property counts as present once it holds a value.
		public bool HasProperty(string propertyName)
		{
			return m_Properties.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color)
		{
			Set(propertyName, color);
		}

		public Color GetColor(string propertyName)
		{
			return Get(propertyName, new Color(0f, 0f, 0f, 0f));
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			Set(propertyName, texture);
		}

		public Texture GetTexture(string propertyName)
		{
			return Get<Texture>(propertyName, null);
		}

		public Texture GetTexture(int nameID)
		{
			// Ids here index the shared list of names in the order they were first set, so an id
			// from Unity's Shader.PropertyToID does not match them. An id outside the list gives
			// null.
			if (nameID < 0 || nameID >= s_PropertyNames.Count)
			{
				return null;
			}
			return GetTexture(s_PropertyNames[nameID]);
		}

		public void SetFloat(string propertyName, float value)
		{
			Set(propertyName, value);
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			Set(propertyName, vector);
		}
	}
}
