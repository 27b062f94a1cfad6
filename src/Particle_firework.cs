/*
 * While enabled, replays a firework particle burst and its sound each time the sound clip's length
 * has passed. Each time, it moves the burst to a random local position within plus or minus _randX
 * and _randY.
 */
using UnityEngine;

public class Particle_firework : MonoBehaviour 
{
	public ParticleSystem   _Particle;
	public AudioSource  	_AudioSource;
	float					_FTime;
	public float 			_randX 		= 200f;
	public float 			_randY 		= 100f;
	Vector3					_RandomPos;
	bool					_isEnabel;
	
	// Use this for initialization
	void Start () {
		_Particle.playOnAwake 		= true;
		_Particle.loop				= false;
		_AudioSource.playOnAwake 	= true;
		_AudioSource.loop			= false;
		_FTime						= 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (_isEnabel)
        {
            _AudioSource.volume = SettingData.Instance().soundVolume;
            _FTime += Time.deltaTime;
            // With a 2-second clip the burst repeats about every 2 seconds; the timer drops back
            // to 0 rather than carrying over the extra time.
            if (_FTime > _AudioSource.clip.length)
            {
                _FTime = 0;
				_Particle.Stop();
                _RandomPos 	= new Vector3(Random.Range(-_randX, _randX), Random.Range(-_randY, _randY), 0);
                _Particle.transform.localPosition	= _RandomPos;
                _Particle.Play ();
				_AudioSource.Stop();
				_AudioSource.Play ();
            }
        }
	}
	
	void OnEnable()
	{
		_isEnabel 		=	true;
	}
	
	void OnDisable()
	{
		_isEnabel 		=	false;
		// Because the timer is reset here, re-enabling waits a full clip length before the next
		// replay.
		_FTime			=	0;
	}
}
