// Stand-in for the Unity engine: what Object.Instantiate does. It copies a GameObject with its
// children and components; the copied components get their serialized fields (public or
// [SerializeField], arrays, lists and [Serializable] classes deep-copied) and references into the
// copied hierarchy point at the copies. Stand-in components of the engine and libraries copy all
// their fields, as the engine keeps their whole state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		const int MaxDepth = 7;

		internal static Object Clone(Object original)
		{
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null) return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(srcRoot, null, map);
			copy.name = srcRoot.name + "(Clone)";
			copy.transform.localPositionValue = srcRoot.transform.position;
			copy.transform.localRotationValue = srcRoot.transform.rotation;
			copy.transform.localScaleValue = srcRoot.transform.localScale;
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			Register(copy);
			PlayerLoop.RefreshTree(copy);
			return (Object)map[original];
		}

		/// <summary>What the engine's serializer gives a new script component: serialized fields
		/// that hold no value get an empty string, an empty array or list, or a new instance of
		/// their [Serializable] class (never null); references to engine objects stay null.</summary>
		internal static void InitSerializedFields(object target, int depth = 0)
		{
			if (depth >= MaxDepth) return;
			for (Type t = target.GetType(); t != null && t.Assembly != typeof(Cloner).Assembly && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					if (f.GetValue(target) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, "");
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
					else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& ft.GetConstructor(Type.EmptyTypes) != null && !typeof(IDictionary).IsAssignableFrom(ft))
					{
						object value = Activator.CreateInstance(ft);
						InitSerializedFields(value, depth + 1);
						f.SetValue(target, value);
					}
				}
			}
		}

		static Object CloneAsset(Object original)
		{
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyObjectFields(original, copy, original.GetType(), typeof(Object), new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0, true);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.activeSelfFlag = src.activeSelfFlag;
			dst.placeholder = src.placeholder;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPositionValue = src.transform.localPositionValue;
			dst.transform.localRotationValue = src.transform.localRotationValue;
			dst.transform.localScaleValue = src.transform.localScaleValue;
			if (parent != null)
			{
				dst.transform.parentTransform = parent;
				parent.childList.Add(dst.transform);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.go = dst;
				if (c is Behaviour b) ((Behaviour)d).enabledSelf = b.enabledSelf;
				dst.components.Add(d);
				map[c] = d;
			}
			foreach (Transform child in src.transform.childList)
				CopyTree(child.go, dst.transform, map);
			return dst;
		}

		static void Register(GameObject g)
		{
			PlayerLoop.Register(g);
			foreach (Transform child in g.transform.childList)
				Register(child.go);
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			Type stop = src is MonoBehaviour ? typeof(MonoBehaviour) : src is Behaviour ? typeof(Behaviour) : typeof(Component);
			CopyObjectFields(src, dst, src.GetType(), stop, map, 0, false);
		}

		static void CopyObjectFields(object src, object dst, Type type, Type stop, Dictionary<object, object> map, int depth, bool all)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
			{
				bool stubType = all || t.Assembly == typeof(Cloner).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!stubType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value;
					if (TryCopyValue(f.GetValue(src), f.FieldType, map, depth, stubType, out value))
						f.SetValue(dst, value);
				}
			}
		}

		static bool TryCopyValue(object value, Type declared, Dictionary<object, object> map, int depth, bool stubType, out object result)
		{
			result = value;
			if (value == null) return true;
			if (value is Object uo)
			{
				object mapped;
				if (map.TryGetValue(uo, out mapped)) result = mapped;
				return true;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || value is decimal) return true;
			if (depth >= MaxDepth) return stubType;
			if (value is Array arr)
			{
				Type elem = type.GetElementType();
				Array copy = Array.CreateInstance(elem, arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					object v;
					if (TryCopyValue(arr.GetValue(i), elem, map, depth + 1, stubType, out v)) copy.SetValue(v, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type elem = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object v;
					copy.Add(TryCopyValue(item, elem, map, depth + 1, stubType, out v) ? v : null);
				}
				result = copy;
				return true;
			}
			if (type.IsValueType)
				return type.IsSerializable || stubType || type.Assembly == typeof(Cloner).Assembly;
			if (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null && !(value is IDictionary))
			{
				object copy = Activator.CreateInstance(type, true);
				CopyObjectFields(value, copy, type, null, map, depth + 1, stubType);
				result = copy;
				return true;
			}
			return stubType;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
