/*
 * Plays a flick-success effect. Once enabled, the round bar and frame scale tweens play forward,
 * and the percentage group appears after _ActiveTimePercentageGrp seconds. SetFlickSucceDisable
 * rewinds the tweens, hides the group and zeroes the timer.
 */
using UnityEngine;

public class VFX_FlickSuccess : MonoBehaviour {
	
	public TweenScale	_SpriteRoundBarScale;
	public TweenScale	_SpriteRoundFrameScale;
	public GameObject	_PercentageGrp;
	float 				_FTime;
	public float 		_ActiveTimePercentageGrp;
	bool 				_isEnable;
	
    public UISprite sprite_round_bar;
    public UILabel label_Percentage_Value;
	// Use this for initialization
	void Awake () 
	{
		_FTime					=	0;
		_isEnable				=	false;
		_SpriteRoundBarScale.ResetToBeginning();
		_SpriteRoundFrameScale.ResetToBeginning();
		_PercentageGrp.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isEnable)
		{
			_FTime	+=	Time.deltaTime;
			_SpriteRoundBarScale.PlayForward();
			_SpriteRoundFrameScale.PlayForward();
		
			// With _ActiveTimePercentageGrp at 0.5, the group appears on the first frame after
			// half a second has passed since enable.
			if (_FTime > _ActiveTimePercentageGrp)
			{
				_PercentageGrp.SetActive(true);	
			}
		}
	}
	
	public void SetFlickSucceEnable()
	{
		_isEnable	=	true;
	}	
	
	/// <summary>
	/// Puts the effect back in its Awake state, so the next enable starts timing from zero.
	/// </summary>
	public void SetFlickSucceDisable()
	{
		_FTime		=	0;
		_isEnable	=	false;
		_SpriteRoundBarScale.ResetToBeginning();
		_SpriteRoundFrameScale.ResetToBeginning();
		_PercentageGrp.SetActive(false);
	}
}
