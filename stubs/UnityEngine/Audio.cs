// Stand-in for the Unity engine: AudioSource and AudioClip. No sound is made; a source plays its
// clip for the clip's length (scaled by pitch), frame by frame, and then stops unless it loops.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		float lengthValue;

		AudioClip() { }

		/// <summary>For the host: Unity loads clips from assets, which do not exist here.</summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			lengthValue = Math.Max(0f, length);
		}

		/// <summary>Seconds.</summary>
		public float length { get { return lengthValue; } }
	}

	/// <summary>
	/// Play starts the clip from the beginning, Stop ends it. A source whose object is inactive or
	/// that is disabled does not play, and stops when that happens; with playOnAwake it starts its clip
	/// whenever it becomes active and enabled. Assigning another clip stops the playing one.
	/// </summary>
	public class AudioSource : Behaviour, IBuiltinUpdate
	{
		AudioClip clipValue;
		float volumeValue = 1f;
		float pitchValue = 1f;
		bool loopValue;
		bool playOnAwakeValue = true;
		[NonSerialized] bool playing;
		[NonSerialized] float playTime;
		[NonSerialized] bool wasLive;

		public AudioSource()
		{
			BuiltinUpdate.Register(this);
		}

		public AudioClip clip
		{
			get { return clipValue; }
			set
			{
				if (!ReferenceEquals(value, clipValue))
				{
					playing = false;
					playTime = 0f;
				}
				clipValue = value;
			}
		}

		/// <summary>0 to 1.</summary>
		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = Mathf.Clamp01(value); }
		}

		/// <summary>Playback speed: at pitch 2 a clip lasts half its length.</summary>
		public float pitch
		{
			get { return pitchValue; }
			set { pitchValue = value; }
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

		public bool isPlaying
		{
			get
			{
				Sync();
				return playing;
			}
		}

		public void Play()
		{
			Sync();
			if (!Live())
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			if (clipValue == null) return;
			playing = true;
			playTime = 0f;
		}

		public void Stop()
		{
			Sync();
			playing = false;
			playTime = 0f;
		}

		bool Live()
		{
			return go != null && !destroyed && enabled && go.activeInHierarchy;
		}

		void IBuiltinUpdate.Sync()
		{
			Sync();
		}

		void Sync()
		{
			if (go == null) return;
			bool live = Live();
			if (live == wasLive) return;
			wasLive = live;
			if (live)
			{
				if (playOnAwakeValue && clipValue != null)
				{
					playing = true;
					playTime = 0f;
				}
			}
			else
			{
				playing = false;
				playTime = 0f;
			}
		}

		void IBuiltinUpdate.FrameUpdate(float deltaTime)
		{
			if (!playing) return;
			if (clipValue == null)
			{
				playing = false;
				return;
			}
			float length = clipValue.length;
			playTime += deltaTime * Math.Abs(pitchValue);
			if (playTime < length) return;
			if (loopValue && length > 0f)
			{
				playTime %= length;
				return;
			}
			playing = false;
			playTime = 0f;
		}
	}
}
