/*
 * Shows the good text each time its object is enabled. OnEnable stops old tweens, resets the
 * targets and arms a one-shot. The next Update fades sprite 0 in over 0.4 s and straight back out
 * over 0.26 s, raises target 0 from y -182 to 0 and plays clip 0 at the saved volume. OnDisable
 * runs the same reset.
 */
using UnityEngine;


public class iTween_TXT_Good : MonoBehaviour {
	public GameObject[]		_AlphaTarget;
	public GameObject[]		_TransformTarget;
	public AudioClip[]		_SFXclip;
	
	Vector3		_initValue = Vector3.zero;
	/// <summary>
	/// One reset alpha per alpha target, read by index, so _AlphaTarget can hold no more entries
	/// than this array's one.
	/// </summary>
	float[]		_AlphaEachValue = new float[]{ 0.0f };
	bool		_isOnEnable;
	float		_SFXvol;
	
	void Start () {
	}
	
	void Update () {
		if(_isOnEnable) {
			_isOnEnable = false;
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0.0f, 0.0f), "to", new Vector2(0.0f, 1.0f), "time", 0.4f, "delay", 0.0f, "onupdate", "ChangeAlpha", "easetype", "easeOutQuad"));
			// The fade-out begins at 0.4 s, the moment the fade-in and the move both end, so the
			// text is fully visible only briefly.
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0.0f, 1.0f), "to", new Vector2(0.0f, 0.0f), "time", 0.26f, "delay", 0.4f, "onupdate", "ChangeAlpha", "easetype", "easeInQuad"));
			
			iTween.MoveTo(_TransformTarget[0], iTween.Hash("y", 0.0f, "time", 0.4f, "delay", 0, "easetype", "easeOutBack", "islocal", true));

			_SFXvol = SettingData.Instance().soundVolume;
			
			iTween.Stab(gameObject, iTween.Hash("delay", 0.0f, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol));
		}
	}
	
	void OnEnable() {
		iTweenStop();
		TargetInitialization();
		_isOnEnable = true;
	}
	
	void OnDisable() {
		iTweenStop();
		TargetInitialization();
		
		if(gameObject.GetComponent<AudioSource>() != null) {		// good Origin 에서 포획보고(SFX) 소리 중첩으로 발생하는 문제
			Destroy(gameObject.GetComponent<AudioSource>());
		}
	}
	
	void ChangeAlpha(Vector2 _AlphaValue) {
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}
	
	void TargetInitialization () {
		for(int i = 0; i < _AlphaTarget.Length; ++i)
		{
			_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
		}
		
		_initValue.Set(0.0f, -182.0f, 0.0f);
		_TransformTarget[0].transform.localPosition = _initValue;
	}
	
	void iTweenStop() {
		iTween.Stop(gameObject);
		for(int i = 0; i < _TransformTarget.Length; ++i)
		{
			iTween.Stop(_TransformTarget[i]);
		}
	}
}
