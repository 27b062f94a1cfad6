/*
 * Plays two meter effects started by public flags. _isFlick restarts the meter tween at double
 * scale with its start sound and is used up in one frame. _isFlickEnd runs a one-second sequence:
 * it hides the meter and plays the dissolve boxes, bubbles and end sound. The meter returns after
 * 0.2 seconds and the rest is cleared after 1 second. InitMeter puts every part back at rest.
 */
using UnityEngine;

public class VFX_MeterFlickAction : MonoBehaviour {
	
	public TweenPosition 				_Meter_ani;
	public TweenPosition 				_Dissolve_Box_L;
	public TweenPosition 				_Dissolve_Box_R;
	
	public AudioSource					_SoundGO_Meter_Start;
	public AudioSource					_SoundGO_Flick_end;
	public ParticleSystem				_Bubble_ParticleSystem;
	
	public bool			_isFlick;
	public bool 		_isFlickEnd;
	float 				_FTime;
	float 				_SFXvol;
	
	// Use this for initialization
	void Awake () 
	{
		InitMeter();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isFlick)
		{
			_isFlick	=	false;
			// Double scale holds only during the flick; the end sequence sets it back to 1.
			_Meter_ani.transform.localScale	=	new Vector3(2f, 2f, 2f);
			_Meter_ani.enabled = true;
			_Meter_ani.ResetToBeginning ();
			_Meter_ani.PlayForward();
			
			_SFXvol	=	SettingData.Instance().soundVolume;
			_SoundGO_Meter_Start.volume	=	_SFXvol;
			_SoundGO_Meter_Start.Stop ();
			_SoundGO_Meter_Start.Play ();
		}
	
		if (_isFlickEnd)
		{
			// A timer of 0 marks the first frame of the end sequence, since the timer is only
			// increased after this check.
			if(_FTime == 0)
			{
				_Meter_ani.gameObject.SetActive(false);
				_Meter_ani.transform.localScale = Vector3.one;
	            _Meter_ani.ResetToBeginning();
				
				
				_Dissolve_Box_L.gameObject.SetActive(true);
				_Dissolve_Box_R.gameObject.SetActive(true);
				
				_Dissolve_Box_L.enabled = true;
				_Dissolve_Box_R.enabled = true;

				_Dissolve_Box_L.ResetToBeginning();
				_Dissolve_Box_R.ResetToBeginning();
				
				_Dissolve_Box_L.PlayForward();
				_Dissolve_Box_R.PlayForward();
				
				// Stop and Clear before Play make the bubbles start again from empty, even if an
				// earlier burst is still showing.
				_Bubble_ParticleSystem.Stop();
				_Bubble_ParticleSystem.Clear ();
				_Bubble_ParticleSystem.Play ();
				
				_SFXvol	=	SettingData.Instance().soundVolume;
				_SoundGO_Flick_end.volume	=	_SFXvol;
				_SoundGO_Flick_end.Stop();
				_SoundGO_Flick_end.Play ();
			}
			
			_FTime	+=	Time.deltaTime;
			// The activeSelf check brings the meter back once, at its local origin, after 0.2
			// seconds.
			if (_FTime > 0.2f && !_Meter_ani.gameObject.activeSelf)
			{
				_Meter_ani.transform.localPosition = Vector3.zero;
				_Meter_ani.gameObject.SetActive(true);
			}
			
			// After one second the flag clears and the timer returns to 0, so setting _isFlickEnd
			// again runs the whole sequence anew.
			if (_FTime > 1f)
			{
				_FTime	=	0;
				_isFlickEnd = false;
				_Bubble_ParticleSystem.Stop();
				_Bubble_ParticleSystem.Clear ();
				_Dissolve_Box_L.gameObject.SetActive(false);
				_Dissolve_Box_R.gameObject.SetActive(false);

				_Dissolve_Box_L.ResetToBeginning();
				_Dissolve_Box_R.ResetToBeginning();
			}
		}
	}
	
	/// <summary>
	/// Called from Awake and open to other callers. It turns off the meter tween and turns off
	/// auto-play and looping on both sounds and the bubbles, so they play only when Update starts
	/// them.
	/// </summary>
	public void InitMeter()
	{
		_FTime								=	0;
		_isFlick							=	false;
		_isFlickEnd							=	false;
		_Meter_ani.enabled					=	false;
		_Meter_ani.ResetToBeginning ();
		_Meter_ani.transform.localPosition	=	Vector3.zero;
		_Meter_ani.transform.localScale		=	Vector3.one;
		_Dissolve_Box_L.enabled				= 	false;
		_Dissolve_Box_R.enabled 			= 	false;
		_Dissolve_Box_L.ResetToBeginning();
		_Dissolve_Box_R.ResetToBeginning();
		_Dissolve_Box_L.gameObject.SetActive(false);
		_Dissolve_Box_R.gameObject.SetActive(false);
		
		_SoundGO_Meter_Start.Stop();
		_SoundGO_Meter_Start.playOnAwake 	= false;
		_SoundGO_Meter_Start.loop			= false;
		_SoundGO_Flick_end.Stop();
		_SoundGO_Flick_end.playOnAwake 		= false;
		_SoundGO_Flick_end.loop				= false;
		_Bubble_ParticleSystem.Stop();		
		_Bubble_ParticleSystem.playOnAwake	= false;
		_Bubble_ParticleSystem.loop			= false;
		_Bubble_ParticleSystem.Clear ();
	}
}
