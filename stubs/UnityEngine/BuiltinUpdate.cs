// Stand-in for the Unity engine: the per-frame update Unity gives its own time-based components
// (Animation, AudioSource, ParticleSystem), run from the frame loop's BuiltinFrame hook.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A built-in component that Unity advances every frame.</summary>
	internal interface IBuiltinUpdate
	{
		/// <summary>Catches up with the object's activity (what Unity does when it is activated or
		/// deactivated); called before every action or read, and every frame.</summary>
		void Sync();

		/// <summary>Advances the component by one frame of <paramref name="deltaTime"/> seconds.</summary>
		void FrameUpdate(float deltaTime);
	}

	/// <summary>Keeps the built-in components that exist and advances them once a frame, after the
	/// scripts' Update, as Unity evaluates animations.</summary>
	internal static class BuiltinUpdate
	{
		static readonly List<Component> components = new List<Component>();

		static BuiltinUpdate()
		{
			PlayerLoop.BuiltinFrame += Tick;
		}

		internal static void Register(Component c)
		{
			components.Add(c);
		}

		internal static void Clear()
		{
			components.Clear();
		}

		static void Tick(float deltaTime)
		{
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed) { components.Remove(c); continue; }
				if (c.go == null || c.go.destroyed) continue;
				IBuiltinUpdate u = (IBuiltinUpdate)c;
				try
				{
					u.Sync();
					u.FrameUpdate(deltaTime);
				}
				catch (System.Exception ex)
				{
					Debug.LogException(ex);
				}
			}
		}
	}
}
