/*
 * Switches reel flick visuals on and off. SetFlickVagentte shows and plays, or hides and rewinds,
 * a vignette alpha tween. SetFlick shows the flick particles and sets the reel panel's shake value
 * to 6, or hides them and sets it to 0.
 */
using UnityEngine;

public class VFX_ReelFlickAction : MonoBehaviour {

	public GameObject					_Flick_particle_grp;
	public bool							_isFlickVignette;
	public bool							_isFlick;
	
	public TweenAlpha 					_FlickCamVignette_Sprite;
	
	public VFX_Shake					_Reel_Panel;
	
	// Use this for initialization
	void Awake () 
	{
		InitReelFlickAction();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetFlickVagentte(bool bFlickVignette)
	{
		_isFlickVignette	=	bFlickVignette;
		
		if (_isFlickVignette)
		{
			// The activeSelf checks mean a repeat call with the same value leaves the vignette and
			// its tween as they are.
			if (!_FlickCamVignette_Sprite.gameObject.activeSelf)
			{
				_FlickCamVignette_Sprite.gameObject.SetActive(true);
				_FlickCamVignette_Sprite.PlayForward();
			}
		}
		else
		{
			if (_FlickCamVignette_Sprite.gameObject.activeSelf)
			{		
				_FlickCamVignette_Sprite.gameObject.SetActive(false);
				// The tween is rewound after hiding, so the next show plays it from the start.
				_FlickCamVignette_Sprite.ResetToBeginning();
			}
		}
	}
	
	public void SetFlick(bool bFlick)
	{
		_isFlick	=	bFlick;
		if (_isFlick)
		{
			_Flick_particle_grp.SetActive(true);
			_Reel_Panel._ShakeValue	=	6f;
		}
		else
		{
			_Flick_particle_grp.SetActive(false);
			_Reel_Panel._ShakeValue	=	0f;
		}
	}
	
	/// <summary>
	/// Run from Awake; clears both flags, rewinds the vignette tween, hides the particles and sets
	/// the shake to 0.
	/// </summary>
	public void InitReelFlickAction()
	{
		_isFlickVignette				=	false;
		_isFlick						=	false;
		_FlickCamVignette_Sprite.ResetToBeginning();
		_Flick_particle_grp.SetActive(false);
		_Reel_Panel._ShakeValue			=	0f;
	}
}
