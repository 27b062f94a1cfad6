/*
 * Plays a fish-on burst of three layered sprites, then turns itself off. Each enable stops old
 * tweens, resets the alphas to 1, 0.5 and 0.3 and the x and y scales to 0, and arms a one-shot.
 * The next Update fades each layer out and scales it to 2.2. About 1.5 s later the object
 * deactivates, and its OnDisable resets everything again.
 */
using UnityEngine;


public class iTween_TXT_FishOn : MonoBehaviour {

	public GameObject[]		_AlphaTarget;
	public GameObject[]		_TransformTarget;

	Vector3		_initValue = Vector3.zero;
	/// <summary>
	/// Starting alpha for each layer, read by index, so _AlphaTarget can hold no more than three
	/// entries.
	/// </summary>
	float[]		_AlphaEachValue = new float[]{ 1.0f, 0.5f, 0.3f };
	bool		_isOnEnable;
	float		fTime = 0f;

	void Start () {
	}

	void Update () {
		if(_isOnEnable) {
			_isOnEnable = false;

			// Each fade ends as its layer's scale ends: 0.3 + 0.36 = 0.66 s, 0.51 + 0.31 = 0.82 s
			// (scale 0.83 s) and 0.75 + 0.25 = 1.0 s.
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0.0f, 1.0f), "to", new Vector2(0.0f, 0.0f), "time", 0.36f, "delay", 0.3f, "onupdate", "ChangeAlpha", "easetype", "easeInQuad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1.0f, 0.5f), "to", new Vector2(1.0f, 0.0f), "time", 0.31f, "delay", 0.51f, "onupdate", "ChangeAlpha", "easetype", "easeInQuad"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2.0f, 0.3f), "to", new Vector2(2.0f, 0.0f), "time", 0.25f, "delay", 0.75f, "onupdate", "ChangeAlpha", "easetype", "easeInQuad"));
		
			iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x", 2.2f, "y", 2.2f, "time", 0.66f, "delay", 0, "easetype", "easeOutQuad"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 2.2f, "y", 2.2f, "time", 0.83f, "delay", 0, "easetype", "easeOutQuad"));
			iTween.ScaleTo(_TransformTarget[2], iTween.Hash("x", 2.2f, "y", 2.2f, "time", 1.0f, "delay", 0, "easetype", "easeOutQuad"));

			fTime = 0f;
		}

		// fTime counts from the Update that started the tweens, and the object turns itself off in
		// the first frame after the count passes 1.5 s.
		if (fTime > 1.5f)
			gameObject.SetActive (false);
		else
			fTime+= Time.deltaTime;
	}
	
	void OnEnable() {
		iTweenStop();
		TargetInitialization();
		_isOnEnable = true;
	}
	
	void OnDisable() {
		iTweenStop();
		TargetInitialization();
	}
	
	void ChangeAlpha(Vector2 _AlphaValue) {
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}
	
	void TargetInitialization () {
		for(int i = 0; i < _AlphaTarget.Length; ++i)
		{
			_AlphaTarget[i].GetComponent<UISprite>().alpha = _AlphaEachValue[i];
		}

		_initValue.Set(0.0f, 0.0f, 1.0f);
		_TransformTarget[0].transform.localScale = _initValue;
		_TransformTarget[1].transform.localScale = _initValue;
		_TransformTarget[2].transform.localScale = _initValue;
	}
	
	void iTweenStop() {
		iTween.Stop(gameObject);
		for(int i = 0; i < _TransformTarget.Length; ++i)
		{
			iTween.Stop(_TransformTarget[i]);
		}
	}
}
