/*
 * Plays a flick-chance effect. Once enabled, the phone and exclamation scale tweens play forward,
 * the time limit bar group appears after _ActiveTimeLimitBar seconds and the sprite animation
 * starts after _PhoneDelay seconds. SetFlickChanceDisable returns every part to the state Awake
 * leaves it in.
 */
using UnityEngine;

public class VFX_FlickChance : MonoBehaviour 
{
	public UISpriteAnimation 		_SpriteAni;
	public TweenScale 	_PhoneTweenScale;
	public TweenScale	_ExclaTweenScale;
	public float 		_PhoneDelay			=	1f;
	public GameObject	_TimeLimitBarGrp;
	
	public UISprite			Sprite_timelimitbar;
	
	public float 		_ActiveTimeLimitBar;
	float 				_FTime;
	bool				_isEnable;
	
	// Use this for initialization
	void Awake ()
	{
		_FTime		=	0;
		_SpriteAni.enabled	=	false;
		_SpriteAni.Reset();
		_PhoneTweenScale.ResetToBeginning();
		_ExclaTweenScale.ResetToBeginning ();
		_TimeLimitBarGrp.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isEnable)
		{
			// The timer counts from the enable call and keeps running until disable; PlayForward
			// is called on every frame, not only once.
			_FTime	+=	Time.deltaTime;
			_PhoneTweenScale.PlayForward();
            _ExclaTweenScale.PlayForward();
			

			if (_FTime > _ActiveTimeLimitBar)
			{
				_TimeLimitBarGrp.SetActive(true);	
			}
			if (_FTime > _PhoneDelay)
			{
				_SpriteAni.enabled	=	true;
			}
		}
	}
	
	public void SetFlickChanceEnable()
	{
		_isEnable	=	true;
	}
	
	/// <summary>
	/// Mirrors Awake, so a later enable runs the whole sequence again from zero.
	/// </summary>
	public void SetFlickChanceDisable()
	{
		_FTime		=	0;
		_isEnable	=	false;
		_SpriteAni.enabled	=	false;
        _SpriteAni.Reset();
        _PhoneTweenScale.ResetToBeginning();
		_ExclaTweenScale.ResetToBeginning();
		_TimeLimitBarGrp.SetActive(false);
	}
}
