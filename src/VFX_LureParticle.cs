/*
 * Shows a set of lure particle objects chosen by mode each time the object is enabled. In battle
 * only the small smoke is active; otherwise the electric and large smoke effects are active and
 * the small smoke is off.
 */
using UnityEngine;

public class VFX_LureParticle : MonoBehaviour 
{
	public ParticleSystem 		_LureElectric_EFF;
	public ParticleSystem 		_LureSmoke_EFF;
	public ParticleSystem		_LureSmokeSmall_EFF;
	
	public bool 				_isBattle;
	
	// Use this for initialization
	void Start () {
		// OnEnable runs before Start, so calling it again here applies any _isBattle value set
		// between the two.
		OnEnable();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		if (_isBattle)
		{
			_LureElectric_EFF.gameObject.SetActive(false);
			_LureSmoke_EFF.gameObject.SetActive(false);
			_LureSmokeSmall_EFF.gameObject.SetActive(true);
		}
		else
		{
			_LureElectric_EFF.gameObject.SetActive(true);
			_LureSmoke_EFF.gameObject.SetActive(true);
			_LureSmokeSmall_EFF.gameObject.SetActive(false);
		}
	}
}
