// Stand-in for the Unity engine: GameObject (components, activation, tags, layers, messages by name).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool asset;
		internal bool placeholder;
		Transform tr;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (register) PlayerLoop.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = tr; t != null; t = t.parentTransform)
					if (!t.go.activeSelfFlag || t.go.asset) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			PlayerLoop.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Cloner.InitSerializedFields(c);
			c.go = this;
			components.Add(c);
			PlayerLoop.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			// Nothing matched: the result is null unless this object is a placeholder, in which
			// case Blank adds the component and returns it, whereas Unity returns null and never
			// adds one.
			return (T)(object)Blank(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return Blank(type);
		}

		/// <summary>On a placeholder, a component asked for is there: an engine or UI component
		/// blank, a game script as the host wires it (PlayerLoop.WireScript).</summary>
		Component Blank(Type type)
		{
			if (!placeholder || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type) || type == typeof(Component))
				return null;
			if (type.Assembly == typeof(GameObject).Assembly) return AddComponent(type);
			if (PlayerLoop.WireScript == null) return null;
			Component c = (Component)Activator.CreateInstance(type, true);
			Cloner.InitSerializedFields(c);
			c.go = this;
			components.Add(c);
			PlayerLoop.WireScript(c);
			PlayerLoop.Added(c);
			return c;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(tr, includeInactive, c => { if (c is T t) list.Add(t); });
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			Collect(tr, includeInactive, c => { if (type.IsInstanceOfType(c)) list.Add(c); });
			return list.ToArray();
		}

		static void Collect(Transform t, bool includeInactive, Action<Component> add)
		{
			if (!includeInactive && !t.go.activeInHierarchy) return;
			foreach (Component c in t.go.components)
				if (!c.destroyed) add(c);
			foreach (Transform child in t.childList.ToArray())
				Collect(child, includeInactive, add);
		}

		/// <summary>Calls the method of that name on every component of this object (the way NGUI and
		/// iTween reach their callbacks).</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					if (c.destroyed || !(c is MonoBehaviour)) continue;
					if (PlayerLoop.Send(c, methodName, value)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored and every object in the tree is sent
			// DontRequireReceiver, so nothing is logged when no component receives the message,
			// unlike Unity, which logs an error under RequireReceiver.
			SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in tr.childList.ToArray())
				child.go.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }

		/// <summary>Finds an active object by name, or by a path such as "Root/Child".</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in PlayerLoop.AllObjects())
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parentTransform;
					match = t != null && t.go.name == parts[i];
				}
				if (match && (!name.StartsWith("/") || t.parentTransform == null)) return g;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined simply matches nothing and gives null here, unlike Unity,
			// which throws for a tag missing from the project's tag list; FindGameObjectsWithTag
			// likewise gives an empty array.
			foreach (GameObject g in PlayerLoop.AllObjects())
				if (g.activeInHierarchy && g.tag == tag) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in PlayerLoop.AllObjects())
				if (g.activeInHierarchy && g.tag == tag) list.Add(g);
			return list.ToArray();
		}
	}
}
