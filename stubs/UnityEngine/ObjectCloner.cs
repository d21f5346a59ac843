// Part of the Unity engine stand-in: the copy that Object.Instantiate makes. A GameObject is copied
// with its children and components; a script's fields are copied as Unity serializes them (public or
// [SerializeField], not [NonSerialized]), serializable classes, arrays and lists by value, and
// references into the copied hierarchy point at the copies. Engine components copy all their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class ObjectCloner
	{
		const int MaxDepth = 7;
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).m_GameObject;
			if (source == null)
				return original.CloneObject();

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from != null && !(from is Transform))
					CopyFields(from, pair.Value, from.GetType(), map, 0);
			}
			copy.name = source.name + "(Clone)";
			copy.m_Transform.localScale = source.m_Transform.localScale;
			copy.m_Transform.localPosition = place ? position : source.m_Transform.position;
			copy.m_Transform.localRotation = place ? rotation : source.m_Transform.rotation;
			FrameLoop.ActiveChanged(copy, false);
			return map[original];
		}

		// New objects and components for the tree, with nothing run on them yet.
		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool active = source.m_ActiveSelf;
			GameObject go = new GameObject(source.name);
			go.m_ActiveSelf = false;
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			Transform t = go.m_Transform;
			map[source.m_Transform] = t;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			t.localPosition = source.m_Transform.localPosition;
			t.localRotation = source.m_Transform.localRotation;
			t.localScale = source.m_Transform.localScale;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				Behaviour b = c as Behaviour;
				if (b != null)
					((Behaviour)nc).m_Enabled = b.m_Enabled;
				FrameLoop.Attach(go, nc);
				map[c] = nc;
			}
			foreach (Transform child in source.m_Transform.m_Children)
				CopyTree(child.m_GameObject, t, map);
			go.m_ActiveSelf = active;
			return go;
		}

		static bool IsEngineType(Type t)
		{
			return t.Assembly == typeof(Object).Assembly;
		}

		// Copies the fields of each class from 'type' down to the engine's own base classes.
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral || (!engine && !IsSerialized(f)))
						continue;
					object value = f.GetValue(from);
					f.SetValue(to, engine ? Remap(value, map) : CopyValue(value, map, depth));
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsNotSerialized)
				return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
				return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string))
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableType(t.GetGenericArguments()[0]);
			if (IsEngineType(t))
				return t.IsValueType;
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || t.Namespace != null && t.Namespace.StartsWith("System"))
				return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped))
				return mapped;
			Array a = value as Array;
			if (a != null && a.Rank == 1)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			// A null field value stays null in the copy here, whereas Unity's serializer gives a
			// null field of a custom serializable class a new instance with default values in the
			// copy.
			if (value == null)
				return null;
			Type t = value.GetType();
			if (value is Object)
				return Remap(value, map);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || IsEngineType(t))
				return value;
			if (t.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map, depth));
				return copy;
			}
			if (depth >= MaxDepth)
				return t.IsValueType ? value : null;
			// The copy takes the value's runtime type, so a derived instance held in a field of a
			// base type stays derived here, while Unity serializes a plain serialized field by its
			// declared type and the copy holds only a base-type instance.
			object result = t.IsValueType ? RuntimeHelpers.GetObjectValue(value) : CreateInstance(t);
			CopyFields(value, result, t, map, depth + 1);
			return result;
		}

		static object CreateInstance(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(Object x, Object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(Object o)
			{
				return RuntimeHelpers.GetHashCode(o);
			}
		}
	}
}
