// Stand-in for the Unity engine: the player's frame loop. Unity itself is the host that drives the
// scripts; here a host program (or a test) calls Step/Run. It sends the MonoBehaviour messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit), resumes
// coroutines, runs Invoke timers, destroys at the end of the frame, loads levels through the host's
// LevelLoaded hook and, when the player ends, destroys the scenes' objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Action> levelLoads = new List<Action>();

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static int frameCount;
		static float fixedTime;

		/// <summary>Unity's physics step: FixedUpdate runs this often in game time.</summary>
		const float FixedStep = 0.02f;

		/// <summary>The engine's own per-frame work on its built-in components (animations, audio,
		/// particles), run after the scripts' Update.</summary>
		internal static Action<float> BuiltinFrame;

		/// <summary>The host's part of a level load: Unity would read the scene file, the host builds
		/// what that scene holds. Arguments: level index (-1 when loaded by name), level name, additive.</summary>
		public static Action<int, string, bool> LevelLoaded;

		/// <summary>The host's part for the engine assets that are not in the tree (the prefabs of
		/// the asset bundle and of Resources): the asset of that name and type, or null.</summary>
		public static Func<string, Type, Object> Assets;

		/// <summary>The host's part when a game script is asked of a placeholder: it sets the
		/// script's Inspector references before the script wakes.</summary>
		public static Action<Component> WireScript;

		/// <summary>Set by Application.Quit: the player ends at the end of that frame.</summary>
		public static bool QuitRequested { get; internal set; }

		static bool ended;

		/// <summary>Frames per second of game time when Application.targetFrameRate is not set.</summary>
		public const int DefaultFrameRate = 30;

		internal static IEnumerable<GameObject> AllObjects()
		{
			return objects.Where(g => !g.destroyed).ToArray();
		}

		/// <summary>Bumped by every change a search can see (objects and components made,
		/// destroyed, switched on or off, moved); searches are kept until it moves.</summary>
		static int sceneVersion;
		static readonly Dictionary<Type, KeyValuePair<int, Object[]>> searches = new Dictionary<Type, KeyValuePair<int, Object[]>>();

		internal static void Changed()
		{
			sceneVersion++;
		}

		internal static IEnumerable<Object> FindObjects(Type type)
		{
			KeyValuePair<int, Object[]> found;
			if (searches.TryGetValue(type, out found) && found.Key == sceneVersion) return found.Value;
			List<Object> list = new List<Object>();
			foreach (GameObject g in objects)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) { list.Add(g); continue; }
				foreach (Component c in g.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			Object[] result = list.ToArray();
			searches[type] = new KeyValuePair<int, Object[]>(sceneVersion, result);
			return result;
		}

		internal static void Register(GameObject g)
		{
			Changed();
			objects.Add(g);
			foreach (Component c in g.components)
				if (c is MonoBehaviour mb) behaviours.Add(mb);
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Sends a lifecycle message; an exception is logged and the loop goes on, as in Unity.</summary>
		internal static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m == null) return;
			Call(mb, m, null);
		}

		static object Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator e && c is MonoBehaviour mb && m.ReturnType != typeof(void))
					StartCoroutine(mb, e);
				return r;
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
				return null;
			}
		}

		/// <summary>SendMessage to one component: a method with no parameter, or one that takes the value.</summary>
		internal static bool Send(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 1);
			if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
			{
				Call(c, m, new[] { value });
				return true;
			}
			m = FindMethod(c.GetType(), name, 0);
			if (m == null) return false;
			Call(c, m, null);
			return true;
		}

		// ---- activation ----

		internal static void Added(Component c)
		{
			Changed();
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			Refresh(mb);
		}

		internal static void RefreshTree(GameObject g)
		{
			Changed();
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && !b.destroyed) Refresh(b);
			foreach (Transform child in g.transform.childList.ToArray())
				RefreshTree(child.go);
		}

		/// <summary>Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's
		/// activity and its enabled flag.</summary>
		internal static void Refresh(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.destroyed) return;
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Message(mb, "Awake");
				if (mb.destroyed) return;
				active = mb.gameObject.activeInHierarchy;
			}
			bool shouldLive = active && mb.enabledSelf && mb.awoken;
			if (shouldLive == mb.live) return;
			mb.live = shouldLive;
			if (shouldLive)
			{
				Message(mb, "OnEnable");
			}
			else
			{
				Message(mb, "OnDisable");
				if (!mb.gameObject.activeInHierarchy) StopCoroutines(mb, null);
			}
		}

		/// <summary>What a scene load does with its objects: they all become active together, then
		/// their scripts wake (so one script's Awake can find the others).</summary>
		public static void Activate(IEnumerable<GameObject> roots)
		{
			List<GameObject> list = new List<GameObject>(roots);
			foreach (GameObject g in list) g.activeSelfFlag = true;
			foreach (GameObject g in list) RefreshTree(g);
		}

		/// <summary>A blank stand-in for a part of a scene or prefab that is not in the tree: any
		/// child asked of it by name or index, and any engine or UI component asked of it, is there
		/// (blank, and a placeholder in turn).</summary>
		public static GameObject Placeholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.placeholder = true;
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		public static void MakePlaceholder(GameObject go)
		{
			go.placeholder = true;
		}

		/// <summary>A prefab: an asset, not a scene object. Its scripts do not run and the Find
		/// functions do not see it; Instantiate makes scene objects of it.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject go = new GameObject(name, false);
			go.asset = true;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			Changed();
			GameObject g = obj as GameObject;
			if (g != null) { DestroyGameObject(g, true); return; }
			Component c = obj as Component;
			if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			if (c != null) { DestroyComponent(c); c.go.components.Remove(c); return; }
			obj.destroyed = true;
		}

		static void DestroyGameObject(GameObject g, bool detach)
		{
			foreach (Component c in g.components.ToArray())
				if (!(c is Transform)) DestroyComponent(c);
			foreach (Transform child in g.transform.childList.ToArray())
				DestroyGameObject(child.go, false);
			if (detach && g.transform.parentTransform != null)
				g.transform.parentTransform.childList.Remove(g.transform);
			g.transform.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.live) { mb.live = false; Message(mb, "OnDisable"); }
				if (mb.awoken) Message(mb, "OnDestroy");
				StopCoroutines(mb, null);
				invokes.RemoveAll(i => i.target == mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				coroutines.Remove(co);
				return;
			}
			co.waitFor = co.routine.Current;
			co.waitFrame = frameCount;
			if (co.waitFor is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner != owner) continue;
				if (methodName != null && co.methodName != methodName && !co.routine.GetType().Name.Contains("<" + methodName + ">")) continue;
				co.done = true;
				coroutines.Remove(co);
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.waitFrame >= frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeTime;
			if (w is WWW www) return www.isDone;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine other) return other.done;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				if (Ready(co, endOfFrame)) Advance(co);
			}
		}

		internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.time > Time.time) continue;
				invokes.Remove(e);
				if (e.target.destroyed) continue;
				MethodInfo m = FindMethod(e.target.GetType(), e.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
				else if (e.target.live) Call(e.target, m, null);
			}
		}

		// ---- levels ----

		internal static AsyncOperation LoadLevel(int index, string levelName, bool additive)
		{
			AsyncOperation op = new AsyncOperation { readyFrame = frameCount + 1 };
			levelLoads.Add(() =>
			{
				if (!additive)
				{
					foreach (GameObject g in AllObjects())
						if (g.transform.parentTransform == null && !g.keepOnLoad) DestroyGameObject(g, true);
					Application.loadedLevelValue = index;
					Application.loadedLevelNameValue = levelName;
					Time.levelLoadTime = Time.time;
				}
				if (LevelLoaded != null) LevelLoaded(index, levelName, additive);
			});
			return op;
		}

		// ---- the frame ----

		/// <summary>Runs one frame of <paramref name="deltaTime"/> seconds of game time.</summary>
		public static void Step(float deltaTime)
		{
			frameCount++;
			Time.Advance(deltaTime);
			Input.BeginFrame();

			MonoBehaviour[] live = LiveBehaviours();
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started || !mb.live || mb.destroyed) continue;
				mb.started = true;
				Message(mb, "Start");
			}
			for (fixedTime += deltaTime; fixedTime >= FixedStep; fixedTime -= FixedStep)
			{
				Time.Advance(FixedStep, false);
				foreach (MonoBehaviour mb in live)
					if (mb.started && mb.live && !mb.destroyed) Message(mb, "FixedUpdate");
				Time.Advance(deltaTime, false);
			}
			foreach (MonoBehaviour mb in live)
				if (mb.started && mb.live && !mb.destroyed) Message(mb, "Update");
			if (BuiltinFrame != null) BuiltinFrame(deltaTime);
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.started && mb.live && !mb.destroyed) Message(mb, "LateUpdate");
			RunCoroutines(true);

			foreach (KeyValuePair<float, Object> d in destroyQueue.ToArray())
			{
				if (d.Key > Time.time) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Value);
			}
			Action[] loads = levelLoads.ToArray();
			levelLoads.Clear();
			foreach (Action load in loads) load();
			if (QuitRequested) End();
		}

		/// <summary>The end of the player, when the game quits or the host stops the loop: the
		/// scripts are sent OnApplicationQuit, then every object of the scenes is destroyed.</summary>
		public static void End()
		{
			if (ended) return;
			ended = true;
			foreach (MonoBehaviour mb in LiveBehaviours()) Message(mb, "OnApplicationQuit");
			DestroyAll();
		}

		static void DestroyAll()
		{
			Changed();
			foreach (GameObject g in AllObjects())
				if (g.transform.parentTransform == null) DestroyGameObject(g, true);
		}

		static MonoBehaviour[] LiveBehaviours()
		{
			behaviours.RemoveAll(mb => mb.destroyed);
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in behaviours)
				if (mb.live) list.Add(mb);
			return list.ToArray();
		}

		/// <summary>Runs frames until <paramref name="seconds"/> of game time have passed, the game
		/// has quit, or <paramref name="until"/> holds. While an HTTP request is in flight the loop waits
		/// for it (up to 0.2 s of real time a frame). Returns the number of frames run.</summary>
		public static int Run(float seconds, Func<bool> until = null)
		{
			int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : DefaultFrameRate;
			float dt = 1f / rate;
			float end = Time.time + seconds;
			int frames = 0;
			while (Time.time < end && !ended && (until == null || !until()))
			{
				// The network answers in no game time: the loop waits for the requests in flight.
				if (WWW.InFlight > 0) System.Threading.SpinWait.SpinUntil(() => WWW.InFlight == 0, 200);
				Step(dt);
				frames++;
			}
			return frames;
		}

		/// <summary>Destroys every object and clears all state (between tests).</summary>
		public static void Reset()
		{
			DestroyAll();
			objects.Clear();
			behaviours.Clear();
			searches.Clear();
			BuiltinUpdate.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			levelLoads.Clear();
			QuitRequested = false;
			ended = false;
			fixedTime = 0f;
			Time.Reset();
			Application.loadedLevelValue = 0;
			Application.loadedLevelNameValue = "";
		}
	}
}
