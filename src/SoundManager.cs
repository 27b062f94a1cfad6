using UnityEngine;

/// <summary>
/// Effect sounds of the game, one clip per eSoundIndex. PlaySnd uses one channel (a new sound
/// replaces the one playing, and may loop); PlaySndOne plays on a second channel beside it.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public enum eSoundIndex
	{
		Bite,
		BlockCrazy,
		BoxBounce,
		CheckStemp,
		EnterPee,
		FishGuard,
		LureFall,
		LureShot,
		NewQuest,
		ReelChance,
		ReelRelease,
		ReelWind,
		Repair,
		Reward,
		RodCast,
		Upgrade,
	}

	private static SoundManager inst = null;
	public static SoundManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		}
		return inst;
	}

	public AudioClip[] sndClips;			// eSoundIndex 순서

	private AudioSource sndChannel;
	private AudioSource sndOneChannel;
	private eSoundIndex curSnd;
	private float sndVolume = 1f;

	void Awake()
	{
		sndChannel = gameObject.AddComponent<AudioSource>();
		sndChannel.playOnAwake = false;
		sndOneChannel = gameObject.AddComponent<AudioSource>();
		sndOneChannel.playOnAwake = false;
	}

	/// <summary>
	/// True while the PlaySnd channel is playing.
	/// </summary>
	public bool IsPlaySnd()
	{
		return sndChannel.isPlaying;
	}

	public void PlaySnd(eSoundIndex snd, bool loop = false)
	{
		curSnd = snd;
		sndChannel.clip = sndClips[(int)snd];
		sndChannel.loop = loop;
		sndChannel.volume = sndVolume;
		sndChannel.Play();
	}

	/// <summary>
	/// Plays a sound once at the given pitch, beside the PlaySnd channel.
	/// </summary>
	public void PlaySndOne(eSoundIndex snd, float pitch = 1f)
	{
		sndOneChannel.clip = sndClips[(int)snd];
		sndOneChannel.loop = false;
		sndOneChannel.pitch = pitch;
		sndOneChannel.volume = sndVolume;
		sndOneChannel.Play();
	}

	/// <summary>
	/// Effect volume 0..1 (SettingData.soundVolume), for the sounds playing and those to come.
	/// </summary>
	public void SetVolume(float volume)
	{
		sndVolume = volume;
		sndChannel.volume = volume;
		sndOneChannel.volume = volume;
	}

	public void StopSnd()
	{
		sndChannel.Stop();
		sndOneChannel.Stop();
	}

	/// <summary>
	/// Stops the reel's looping sound (winding or release) if that is what the PlaySnd channel
	/// holds.
	/// </summary>
	public void StopSnd_ReelWind()
	{
		if (curSnd == eSoundIndex.ReelWind || curSnd == eSoundIndex.ReelRelease)
			sndChannel.Stop();
	}
}
