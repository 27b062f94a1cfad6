/*
 * Fades a UIWidget and a particle system's tint together. On enable, one tween runs alpha from _To
 * to _From in 0.3 s, then another runs it from _From to _To over _Time, and the particles start
 * playing. ChangeAlpha applies each alpha to the widget and to the tint color recorded in Awake.
 * OnDisable stops tweens, sets alpha to _To, sets the tint to black and clears the particles.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]

public class iTween_UpgradeVFX_Alpha : MonoBehaviour {
	
	[Range(0f,1f)]
	public float _From;
	[Range(0f,1f)]
	public float _To;
	public float _Time;
	public float _Delay;
	
	private bool _isEnable;
	public ParticleSystem _ParticleSystem;
	private Color _ParticleInitColor;
	
	void Awake(){
		
		// Records the original tint once, so that scaling by alpha never compounds.
		_ParticleInitColor = _ParticleSystem.renderer.material.GetColor("_TintColor");
		
	}
	
	void Update () {
		
		if(_isEnable){
			
			_isEnable = false;
			
			// This tween starts 1 s before the main one. With _Delay 1.5 it runs from 0.5 s to 0.8
			// s, and the main tween starts at 1.5 s.
			iTween.ValueTo(gameObject,iTween.Hash("from", _To,
															"to", _From,
															"time",0.3f,
															"delay", _Delay - 1f,
															"onupdate", "ChangeAlpha"));
			
			iTween.ValueTo(gameObject,iTween.Hash("from", _From,
															"to", _To,
															"time",_Time,
															"delay", _Delay,
															"onupdate", "ChangeAlpha"));
			
			_ParticleSystem.Play();
			
		}
	}
	
	//-----------------------------------------------------------------------

	void OnEnable(){
		
		_isEnable = true;
		
	}
	
	//-----------------------------------------------------------------------

	void OnDisable(){
		
		iTween.Stop(gameObject);
		
		gameObject.GetComponent<UIWidget>().alpha = _To;
		
		_ParticleSystem.renderer.material.SetColor("_TintColor", Color.black);
		_ParticleSystem.Stop();
		_ParticleSystem.Clear();
		
	}
	
	//-----------------------------------------------------------------------

	void ChangeAlpha(float _AlphaValue){
		
		gameObject.GetComponent<UIWidget>().alpha = _AlphaValue;
		
		// Multiplies every channel of the color. For example, alpha 0.5 halves RGB and the tint's
		// own alpha.
		_ParticleSystem.renderer.material.SetColor("_TintColor", _ParticleInitColor * _AlphaValue);
		
	}
}
