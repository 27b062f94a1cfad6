// The host's part: the scenes and prefabs are engine assets that are not in the tree. Where a
// scene's script holds an Inspector reference, the host hands it a blank placeholder object of the
// referenced type (named after the field), so the script's own code can run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Start
{
	public static class Placeholders
	{
		/// <summary>Gives every empty Inspector reference of the component (and of the [Serializable]
		/// groups it holds) a blank object, down to <paramref name="depth"/> levels of new scripts.</summary>
		public static void Fill(Component owner, int depth = 2)
		{
			FillObject(owner, owner.transform, depth, 0);
		}

		/// <summary>A scene object holding the scripts, their references filled before they wake.</summary>
		public static GameObject SceneObject(string name, params Type[] scripts)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type t in scripts) Fill(go.AddComponent(t));
			go.SetActive(true);
			return go;
		}

		static void FillObject(object target, Transform parent, int depth, int nesting)
		{
			if (nesting > 4) return;
			for (Type t = target.GetType(); t != null && t.Assembly.GetName().Name == "Game"; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					object value = f.GetValue(target);
					Type ft = f.FieldType;
					if (ft == typeof(GameObject))
					{
						if ((value as GameObject) == null) f.SetValue(target, Blank(f.Name, parent).gameObject);
					}
					else if (typeof(Component).IsAssignableFrom(ft))
					{
						if ((value as Component) != null || ft.IsAbstract || ft == typeof(Component)) continue;
						bool script = ft.Assembly.GetName().Name == "Game";
						if (script && depth <= 0) continue;
						Transform holder = Blank(f.Name, parent);
						// Unity sets a scene's references before its scripts wake: fill, then activate.
						holder.gameObject.SetActive(false);
						Component c = ft == typeof(Transform) ? holder : holder.gameObject.AddComponent(ft);
						f.SetValue(target, c);
						if (script) FillObject(c, holder, depth - 1, 0);
						holder.gameObject.SetActive(true);
					}
					else if (value != null && ft.IsClass && ft.IsSerializable && ft.Assembly.GetName().Name == "Game" && !(value is IEnumerable))
					{
						FillObject(value, parent, depth, nesting + 1);
					}
				}
			}
		}

		static Transform Blank(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go.transform;
		}
	}
}
