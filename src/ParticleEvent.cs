/*
 * Restarts the assigned particle system from empty whenever this object is enabled.
 */
using UnityEngine;

public class ParticleEvent : MonoBehaviour {

	public ParticleSystem m_ParticleSystem;
	
	void OnEnable()
	{
		m_ParticleSystem.Clear();
		m_ParticleSystem.Play();
	}
}
