// Stand-in for the Unity engine, written for this project: copies what Unity serializes, for
// Instantiate and for the defaults of a new component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Serializer
	{
		// Public and [SerializeField] instance fields, those of base classes included; not
		// static, [NonSerialized] or readonly. References inside the copied hierarchy are mapped
		// to the copy's objects; a null list, array or [Serializable] object becomes an empty one.
		internal static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && IsSerialized(f.FieldType))
					{
						f.SetValue(target, Copy(f.FieldType, f.GetValue(source), map));
					}
				}
			}
		}

		private static bool IsList(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}

		private static bool IsSerialized(Type type)
		{
			if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
			{
				return true;
			}
			if (type.IsArray)
			{
				return IsSerialized(type.GetElementType());
			}
			if (IsList(type))
			{
				return IsSerialized(type.GetGenericArguments()[0]);
			}
			return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type);
		}

		private static object Copy(Type type, object value, Dictionary<object, object> map)
		{
			if (type.IsValueType || type == typeof(string))
			{
				return value;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				object mapped;
				return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
			}
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				Array from = (Array)value ?? Array.CreateInstance(element, 0);
				Array to = Array.CreateInstance(element, from.Length);
				for (int i = 0; i < from.Length; i++)
				{
					to.SetValue(Copy(element, from.GetValue(i), map), i);
				}
				return to;
			}
			if (IsList(type))
			{
				Type element = type.GetGenericArguments()[0];
				IList to = (IList)Activator.CreateInstance(type);
				if (value != null)
				{
					foreach (object item in (IList)value)
					{
						to.Add(item == null ? null : Copy(element, item, map));
					}
				}
				return to;
			}
			object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			if (value != null)
			{
				CopyFields(value, copy, map);
			}
			return copy;
		}
	}
}
