/*
 * Drives a looping roulette spin sound through states that SetSpinStats sets. State 0 stops it, 1
 * starts it and raises pitch up to _maxPitch, 2 holds it and 3 lowers pitch back to _minPitch.
 */
using UnityEngine;

public class Roullette_rotation_snd : MonoBehaviour {


	#region SFX
    public AudioSource              _SFXsource;					// SFX Recycle source
    /// <summary>
    /// Left at 0, which matches the idle case in Update.
    /// </summary>
    public readonly int             _idle;
    public readonly int             _start                      = 1;
    public readonly int             _loop                       = 2;
    public readonly int             _end                        = 3;
	int 							_SpinStats;
	#endregion
	
	public float 					_PitchAdd					= 1f;
	public float 					_AdjustEndPitch				= 0.3f;
	public float 					_minPitch					= 0.5f;
	public float 					_maxPitch					= 1.5f;

    // Use this for initialization
    void Awake() 
	{
        // Replaces any source set in the inspector with the AudioSource on this same object.
        _SFXsource                  =   this.gameObject.GetComponent<AudioSource>();
        _SFXsource.Stop();
        _SFXsource.playOnAwake      =   false;
        _SFXsource.loop             =   true;
        _SFXsource.pitch			=	_minPitch;
		_SFXsource.volume			=	0f;
	}

    // Update is called once per frame
    void Update() 
	{		
		switch (_SpinStats)
		{
			case 0://	idle
				if (_SFXsource.isPlaying)
				{
					_SFXsource.Stop();
				}
				break;
			case 1://	start
				if(!_SFXsource.isPlaying)
				{
					// Volume is read from the settings only when playback starts, not while it
					// plays.
					_SFXsource.volume = SettingData.Instance().soundVolume;
					_SFXsource.Play();
				}
				
				// With _PitchAdd 1 and a start pitch of 0.5, reaching 1.5 takes about one second;
				// after that the state moves itself to loop.
				if (_SFXsource.pitch < _maxPitch)
				{
					_SFXsource.pitch	+= _PitchAdd * Time.deltaTime;
				}
				else if (_SFXsource.pitch >= _maxPitch)
				{
					_SFXsource.pitch	= _maxPitch;
					_SpinStats			= _loop;
				}
				break;
			case 2://	loop
				break;
			case 3://	end
				// The slowdown rate is _PitchAdd * _AdjustEndPitch, 0.3 per second by default, so
				// 1.5 down to 0.5 takes about 3.3 seconds. The sound keeps playing at _minPitch
				// until the state is set to 0.
				if (_SFXsource.pitch > _minPitch)
				{
					_SFXsource.pitch	-= (_PitchAdd * _AdjustEndPitch) * Time.deltaTime;
				}
				else if (_SFXsource.pitch <= _minPitch)
				{
					_SFXsource.pitch	= _minPitch;
				}
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Accepts any int; values outside 0 to 3 fall to the default case and leave the sound as it
	/// is.
	/// </summary>
	public void SetSpinStats(int _Stats)
	{
		#region	
			_SpinStats				=	_Stats;
		#endregion
	}
}
