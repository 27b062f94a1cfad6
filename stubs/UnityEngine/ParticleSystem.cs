// Stand-in for the Unity engine: ParticleSystem. No particles are made; what is kept is the
// playback: Play (after startDelay), Stop, pause by Simulate, and the end of a system that does not
// loop once its duration has passed. Play, Stop, Clear act on the child systems too, as in Unity.
using System;

namespace UnityEngine
{
	/// <summary>
	/// With playOnAwake the system plays whenever its object becomes active; deactivating the object
	/// stops it. Simulate fast-forwards (from the start when restart is set) and leaves it paused, and
	/// Play resumes a paused system.
	/// </summary>
	public class ParticleSystem : Component, IBuiltinUpdate
	{
		float startDelayValue;
		bool loopValue = true;
		bool playOnAwakeValue = true;
		/// <summary>Seconds one cycle of emission lasts (Unity's default; the asset would say).</summary>
		internal float duration = 5f;
		[NonSerialized] bool playing;
		[NonSerialized] bool paused;
		[NonSerialized] float elapsed;
		[NonSerialized] bool wasActive;

		public ParticleSystem()
		{
			BuiltinUpdate.Register(this);
		}

		/// <summary>Seconds between Play and the start of emission.</summary>
		public float startDelay
		{
			get { return startDelayValue; }
			set { startDelayValue = value; }
		}

		public bool loop
		{
			get { return loopValue; }
			set { loopValue = value; }
		}

		public bool playOnAwake
		{
			get { return playOnAwakeValue; }
			set { playOnAwakeValue = value; }
		}

		internal bool isPlaying { get { Sync(); return playing; } }
		internal bool isPaused { get { Sync(); return paused; } }

		/// <summary>Seconds of emission so far (the start delay not counted).</summary>
		internal float time { get { Sync(); return Math.Max(0f, elapsed - startDelayValue); } }

		public void Play()
		{
			foreach (ParticleSystem ps in Family(true)) ps.PlaySelf();
		}

		public void Stop()
		{
			foreach (ParticleSystem ps in Family(true)) ps.StopSelf();
		}

		/// <summary>Removes the live particles; there are none to remove here. Playback goes on.</summary>
		public void Clear()
		{
			foreach (ParticleSystem ps in Family(true)) ps.Sync();
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
			foreach (ParticleSystem ps in Family(withChildren)) ps.SimulateSelf(t, restart);
		}

		ParticleSystem[] Family(bool withChildren)
		{
			if (!withChildren || go == null) return new[] { this };
			return go.GetComponentsInChildren<ParticleSystem>(true);
		}

		void PlaySelf()
		{
			Sync();
			if (go == null || !go.activeInHierarchy) return;
			if (playing) return;
			if (!paused) elapsed = 0f;
			playing = true;
			paused = false;
		}

		void StopSelf()
		{
			Sync();
			playing = false;
			paused = false;
			elapsed = 0f;
		}

		void SimulateSelf(float t, bool restart)
		{
			Sync();
			if (restart) elapsed = 0f;
			elapsed += Math.Max(0f, t);
			if (!loopValue) elapsed = Math.Min(elapsed, startDelayValue + duration);
			playing = false;
			paused = true;
		}

		void IBuiltinUpdate.Sync()
		{
			Sync();
		}

		void Sync()
		{
			if (go == null) return;
			bool active = !destroyed && go.activeInHierarchy;
			if (active == wasActive) return;
			wasActive = active;
			playing = false;
			paused = false;
			elapsed = 0f;
			if (active && playOnAwakeValue) playing = true;
		}

		void IBuiltinUpdate.FrameUpdate(float deltaTime)
		{
			if (!playing) return;
			elapsed += deltaTime;
			if (!loopValue && elapsed >= startDelayValue + duration)
			{
				playing = false;
				elapsed = 0f;
			}
		}
	}
}
