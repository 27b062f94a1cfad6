using UnityEngine;

/// <summary>
/// Restarts a particle system from the beginning each time this object is enabled.
/// </summary>
public class iTween_ParticleSystem : MonoBehaviour
{
	public ParticleSystem _ParticleSystem;
	
	private bool _isEnable;
	
	// Use this for initialization
	void Start () 
	{
		_ParticleSystem.Stop();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isEnable)
		{
			_isEnable = false;
			
			_ParticleSystem.Play();
		}
	}
	
	void OnEnable() 
	{
		_isEnable = true;
	
		// Rewinds to time zero now, and Play is deferred to the next Update.
		_ParticleSystem.Simulate(0,false,true);
	}
}
