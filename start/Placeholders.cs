// The host's part: the scenes and prefabs are engine assets that are not in the tree. The host
// builds a scene's objects with their scripts and wires them as the scene would: a script's
// reference to another script of the same scene points at it, and every other Inspector
// reference to an object or an engine or UI component gets a blank placeholder object (named
// after the field) so the script's own code can run. References to scripts the scene does not
// hold stay null, as they would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
	public static class Placeholders
	{

		/// <summary>Scripts the scenes reference as prefabs (templates the game copies with
		/// Instantiate): such a reference gets a blank prefab holding that script.</summary>
		static readonly HashSet<Type> prefabScripts = new HashSet<Type> { typeof(FishData), typeof(RodData), typeof(LineData), typeof(LureData), typeof(ItemData) };

		/// <summary>Builds one object per script (named after it; an engine component in the list
		/// joins the object of the script before it), wires them, then wakes them together as a
		/// loaded scene does. Returns the components by type.</summary>
		public static Dictionary<Type, Component> Scene(params Type[] scripts)
		{
			Dictionary<Type, Component> made = Build(null, scripts);
			List<GameObject> roots = new List<GameObject>();
			foreach (Component c in made.Values)
				if (!roots.Contains(c.gameObject)) roots.Add(c.gameObject);
			PlayerLoop.Activate(roots);
			return made;
		}

		/// <summary>A prefab of that name holding the scripts, wired as in Scene; it wakes when the
		/// game instantiates it.</summary>
		public static GameObject Prefab(string name, params Type[] scripts)
		{
			GameObject root = PlayerLoop.Prefab(name);
			Build(root.transform, scripts);
			return root;
		}

		static Dictionary<Type, Component> Build(Transform root, Type[] scripts)
		{
			Dictionary<Type, Component> made = new Dictionary<Type, Component>();
			GameObject last = null;
			foreach (Type t in scripts)
			{
				if (!IsScript(t) && last != null)
				{
					made[t] = last.AddComponent(t);
					continue;
				}
				last = new GameObject(t.Name);
				last.SetActive(false);
				if (root != null) last.transform.parent = root;
				made[t] = last.AddComponent(t);
			}
			foreach (Component c in made.Values) FillObject(c, c.transform, made, 0);
			if (root != null)
				foreach (Component c in made.Values) c.gameObject.SetActive(true);
			return made;
		}

		/// <summary>Wires a script a placeholder turned out to hold: references to scripts point at
		/// the ones loaded, the rest get blanks.</summary>
		public static void Wire(Component script)
		{
			FillObject(script, script.transform, null, 0);
		}

		static bool IsScript(Type t)
		{
			return t.Assembly.GetName().Name == "Game";
		}

		static void FillObject(object target, Transform parent, Dictionary<Type, Component> scene, int nesting)
		{
			if (nesting > 4) return;
			for (Type t = target.GetType(); t != null && IsScript(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					object value = f.GetValue(target);
					Type ft = f.FieldType;
					if (ft == typeof(GameObject))
					{
						// A screen, popup or group of the scene: shown when the game's code opens it.
						if ((value as GameObject) == null) f.SetValue(target, Hidden(f.Name, parent));
					}
					else if (typeof(Component).IsAssignableFrom(ft))
					{
						if ((value as Component) != null || ft.IsAbstract || ft == typeof(Component)) continue;
						if (IsScript(ft))
						{
							if (scene == null) f.SetValue(target, Object.FindObjectOfType(ft));
							else
								foreach (Component c in scene.Values)
									if (ft.IsInstanceOfType(c) && (object)c != target) { f.SetValue(target, c); break; }
							if (f.GetValue(target) == null && prefabScripts.Contains(ft))
								f.SetValue(target, PlayerLoop.Prefab(f.Name, ft).GetComponent(ft));
							continue;
						}
						f.SetValue(target, BlankComponent(ft, f.Name, parent));
					}
					else if (ft.IsArray && value != null && !IsScript(ft.GetElementType()) && (ft.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft.GetElementType())))
					{
						// The scene's list: as long as the scripts' fixed indices need (an empty
						// list the scripts only loop over stays empty); each empty entry gets a blank.
						Type et = ft.GetElementType();
						if (et.IsAbstract || et == typeof(Component)) continue;
						Array arr = (Array)value;
						if (arr.Length == 0) arr = Array.CreateInstance(et, SceneArrays.Length(t, f.Name));
						for (int i = 0; i < arr.Length; i++)
							if ((arr.GetValue(i) as Object) == null)
								arr.SetValue(et == typeof(GameObject) ? Hidden(f.Name + "_" + i, parent) : (object)BlankComponent(et, f.Name + "_" + i, parent), i);
						f.SetValue(target, arr);
					}
					else if (ft == typeof(AudioClip[]) && value != null && ((Array)value).Length == 0)
					{
						// The scene's sounds: as many short clips as the scripts' fixed indices need.
						AudioClip[] clips = new AudioClip[SceneArrays.Length(t, f.Name)];
						for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip(f.Name + i, 0.5f);
						f.SetValue(target, clips);
					}
					else if (ft == typeof(AudioClip) && (value as Object) == null)
					{
						// A single sound: one short clip.
						f.SetValue(target, new AudioClip(f.Name, 0.5f));
					}
					else if (ft.IsArray && ft.GetElementType().IsValueType && value != null && ((Array)value).Length == 0)
					{
						// A list of values the scene sets: as long as the scripts' fixed indices need.
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), SceneArrays.Length(t, f.Name)));
					}
					else if (value != null && ft.IsClass && ft.IsSerializable && IsScript(ft) && !(value is IEnumerable))
					{
						FillObject(value, parent, scene, nesting + 1);
					}
				}
			}
		}

		static Component BlankComponent(Type type, string name, Transform parent)
		{
			Transform holder = Blank(name, parent);
			if (typeof(UIRect).IsAssignableFrom(type)) holder.parent.gameObject.AddComponent<UIWidget>();
			return type == typeof(Transform) ? holder : holder.gameObject.AddComponent(type);
		}

		static GameObject Hidden(string name, Transform parent)
		{
			GameObject go = Blank(name, parent).gameObject;
			go.SetActive(false);
			return go;
		}

		/// <summary>A blank with a blank parent of its own (a label's button, a button's group), so
		/// that code reaching "x.transform.parent" stays inside the placeholder; a widget's holder is
		/// a widget too, so that its parent rect ("x.parent", NGUI's) is that holder.</summary>
		static Transform Blank(string name, Transform parent)
		{
			Transform holder = PlayerLoop.Placeholder(name + "_parent", parent).transform;
			return PlayerLoop.Placeholder(name, holder).transform;
		}
	}
}
