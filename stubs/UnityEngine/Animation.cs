// Stand-in for the Unity engine: the legacy Animation component, AnimationState, AnimationClip,
// WrapMode and PlayMode. Nothing is sampled onto transforms; what is real is the timing: a playing
// state advances by its speed every frame, and a clip that does not loop stops (and rewinds) once
// its length has passed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		/// <summary>Use the clip's own wrap mode (a clip that does not say plays once).</summary>
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4,
	}

	public sealed class AnimationClip : Object
	{
		internal float lengthValue;
		internal float frameRate = 30f;
		internal WrapMode wrapMode = WrapMode.Default;

		AnimationClip() { }

		/// <summary>For the host: Unity loads clips from assets, which do not exist here.</summary>
		public AnimationClip(string name, float length, float frameRate = 30f, WrapMode wrapMode = WrapMode.Default)
		{
			this.name = name;
			lengthValue = Math.Max(0f, length);
			this.frameRate = frameRate > 0f ? frameRate : 30f;
			this.wrapMode = wrapMode;
		}

		/// <summary>Seconds.</summary>
		public float length { get { return lengthValue; } }
	}

	/// <summary>The playback of one clip in an Animation: enabled while it plays.</summary>
	public sealed class AnimationState
	{
		internal string name;
		internal AnimationClip clip;
		internal bool enabled;
		internal WrapMode wrapMode;
		float timeValue;
		float speedValue = 1f;

		internal AnimationState(string name, AnimationClip clip, WrapMode wrapMode)
		{
			this.name = name;
			this.clip = clip;
			this.wrapMode = wrapMode;
		}

		internal float length { get { return clip != null ? clip.length : 0f; } }

		public float speed
		{
			get { return speedValue; }
			set { speedValue = value; }
		}

		/// <summary>Seconds into the clip.</summary>
		public float time
		{
			get { return timeValue; }
			set { timeValue = value; }
		}

		/// <summary>The time as a fraction of the clip's length.</summary>
		public float normalizedTime
		{
			get { return length > 0f ? timeValue / length : 0f; }
			set { timeValue = value * length; }
		}

		internal void Stop()
		{
			enabled = false;
			timeValue = 0f;
		}

		internal void Advance(float deltaTime)
		{
			timeValue += deltaTime * speedValue;
			if (wrapMode == WrapMode.Loop) return;
			if ((speedValue > 0f && timeValue >= length) || (speedValue < 0f && timeValue <= 0f))
				Stop();
		}
	}

	/// <summary>
	/// Plays clips by name. Play stops the others (there is one layer) and does not rewind a state
	/// that is already playing; Stop rewinds. With playAutomatically the default clip plays whenever
	/// the object becomes active, and deactivating the object stops everything. A disabled component
	/// keeps its states but does not advance them.
	/// </summary>
	public class Animation : Behaviour, IBuiltinUpdate
	{
		[Serializable]
		sealed class Slot
		{
			public string name;
			public AnimationClip clip;
			[NonSerialized] public AnimationState state;
		}

		AnimationClip defaultClip;
		bool playAutomaticallyValue = true;
		WrapMode wrapModeValue = WrapMode.Default;
		List<Slot> slots = new List<Slot>();
		[NonSerialized] bool wasActive;

		public Animation()
		{
			BuiltinUpdate.Register(this);
		}

		/// <summary>The default clip, which Play() plays. Like the editor, which lists the default
		/// clip among the animations, setting it also adds a state of that clip's name.</summary>
		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && Find(value.name) == null)
					slots.Add(new Slot { name = value.name, clip = value });
			}
		}

		public bool playAutomatically
		{
			get { return playAutomaticallyValue; }
			set { playAutomaticallyValue = value; }
		}

		/// <summary>Applies to every state, present and future.</summary>
		public WrapMode wrapMode
		{
			get { return wrapModeValue; }
			set
			{
				wrapModeValue = value;
				foreach (Slot s in slots)
					if (s.state != null) s.state.wrapMode = value;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				Sync();
				Slot s = Find(name);
				return s != null ? State(s) : null;
			}
		}

		public bool isPlaying
		{
			get
			{
				Sync();
				foreach (Slot s in slots)
					if (s.state != null && s.state.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			Sync();
			Slot s = Find(name);
			return s != null && s.state != null && s.state.enabled;
		}

		/// <summary>Plays the default clip.</summary>
		public bool Play()
		{
			Sync();
			if (defaultClip == null) return false;
			return Play(defaultClip.name);
		}

		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			Sync();
			if (go == null || !go.activeInHierarchy) return false;
			Slot slot = Find(name);
			if (slot == null)
			{
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (Slot s in slots)
				if (s != slot && s.state != null && s.state.enabled) s.state.Stop();
			State(slot).enabled = true;
			return true;
		}

		/// <summary>Stops every state and rewinds it.</summary>
		public void Stop()
		{
			Sync();
			StopAll();
		}

		public void Rewind()
		{
			Sync();
			foreach (Slot s in slots)
				if (s.state != null) s.state.time = 0f;
		}

		/// <summary>Would pose the object at the states' current times; there is nothing to pose here.</summary>
		public void Sample()
		{
			Sync();
		}

		/// <summary>Adds (or replaces) the state <paramref name="newName"/> playing <paramref name="clip"/>.</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			Sync();
			if (clip == null)
			{
				Debug.LogError("AddClip: the clip is null.");
				return;
			}
			Slot slot = Find(newName);
			if (slot == null)
			{
				slots.Add(new Slot { name = newName, clip = clip });
				return;
			}
			slot.clip = clip;
			slot.state = null;
		}

		/// <summary>Adds (or replaces) the state <paramref name="newName"/> playing frames
		/// <paramref name="firstFrame"/> to <paramref name="lastFrame"/> of <paramref name="clip"/>.</summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
		{
			if (clip == null)
			{
				AddClip(null, newName);
				return;
			}
			float length = Math.Max(0, lastFrame - firstFrame) / clip.frameRate;
			AddClip(new AnimationClip(newName, length, clip.frameRate, clip.wrapMode), newName);
		}

		public AnimationClip GetClip(string name)
		{
			Slot s = Find(name);
			return s != null ? s.clip : null;
		}

		public void RemoveClip(string clipName)
		{
			Sync();
			slots.RemoveAll(s => s.name == clipName);
		}

		Slot Find(string name)
		{
			foreach (Slot s in slots)
				if (s.name == name) return s;
			return null;
		}

		AnimationState State(Slot s)
		{
			if (s.state == null)
				s.state = new AnimationState(s.name, s.clip, wrapModeValue != WrapMode.Default ? wrapModeValue : s.clip.wrapMode);
			return s.state;
		}

		void StopAll()
		{
			foreach (Slot s in slots)
				if (s.state != null) s.state.Stop();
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
			if (active)
			{
				if (playAutomaticallyValue && defaultClip != null) Play();
			}
			else
			{
				StopAll();
			}
		}

		void IBuiltinUpdate.FrameUpdate(float deltaTime)
		{
			if (!wasActive || !enabled) return;
			foreach (Slot s in slots.ToArray())
				if (s.state != null && s.state.enabled) s.state.Advance(deltaTime);
		}
	}
}
