/*
 * Plays the fish-result screen as one scheduled run of iTween fades, scales, slides and sound
 * stabs. A caller runs RF2OnEnable, which clears the fish flags and arms a one-shot, then sets the
 * flags through the setters or the public fields before the next Update reads them once and
 * schedules its tweens with fixed delays. The ValueTo tweens pass a Vector2 of target index and
 * alpha to the Change*Alpha callbacks. TargetInitialization puts every target back to the pose the
 * tweens start from; FirstAwake and OnDisable both run it. Two tween completions call back into
 * RF2UI_Control.
 */
using UnityEngine;

public class iTween_Result_Fish : MonoBehaviour {

	public ParticleSystem	_ParticleSystem;
	public GameObject[]		_CoinBucksTransformTarget;
	public GameObject[]		_CoinBucksAlphaTarget;
	public GameObject[]		_NewFishTransformTarget;
	public GameObject[]		_NewFishAlphaTarget;
	public GameObject[]		_AlphaTarget;
	public GameObject[]		_TransformTarget;
	public AudioClip[]		_SFXclip;
	public GameObject		_Sound_GO;

	/// <summary>
	/// Scratch vector that TargetInitialization reuses for each pose it sets.
	/// </summary>
	Vector3		_initValue = Vector3.zero;
	/// <summary>
	/// One-shot flag: RF2OnEnable sets it and the next Update clears it, so the run is scheduled
	/// once per showing.
	/// </summary>
	bool		_isOnEnable;
	float		_SFXvol;
	/// <summary>
	/// Coin/bucks local positions saved by FirstAwake. TargetInitialization writes them back
	/// because MoveFrom jumps these objects to local y -150 and tweens them back, which leaves them
	/// displaced if the tween is stopped partway.
	/// </summary>
	Vector3[]	_initCoinBucksPos = new Vector3[4];
	/// <summary>
	/// Seconds taken off the late delays when there is no new-fish section. It stays at 1.4 unless
	/// Update sees _isNew and sets it to 0. For example, the button slide waits 3.9 - 1.4 = 2.5 s
	/// for a known fish and 3.9 s for a new one.
	/// </summary>
	float		_OffsetNotNew = 1.4f;

	public Texture2D cameraTexture;		// 흰색으로 만들것임. (┛◉Д◉)┛彡┻━┻
	bool _isfaded;
	/// <summary>
	/// The fade object from iTween. While it is null, FirstAwake runs its setup.
	/// </summary>
	GameObject mFadeCamera = null;

	/// <summary>
	/// Runs setup only while mFadeCamera is null, so later calls do nothing once the fade object
	/// exists. Coin positions must be saved before TargetInitialization, which writes them back.
	/// </summary>
	public void FirstAwake() {

		if (mFadeCamera == null) {
			// Save
			for (int i = 0; i < _CoinBucksTransformTarget.Length; ++i) {
				_initCoinBucksPos [i] = _CoinBucksTransformTarget [i].transform.localPosition;
			}

			// Creates the full-screen fade layer from the texture at depth 200. It is hidden again
			// below until a result screen needs it.
			mFadeCamera = iTween.CameraFadeAdd (cameraTexture, 200);
	        
			TargetInitialization();

			SetShowFaceCamera(false);
		}
	}

	/// <summary>
	/// Shows or hides the fade layer, looking it up by name if no reference is held. Any exception
	/// is swallowed, so a missing object is silently ignored.
	/// </summary>
	public void SetShowFaceCamera(bool bShow) {
		// 획득, 배틀 결과와 돌고기 획득 결과 화면에서 사용됨
		try {
			if (mFadeCamera == null) {
				mFadeCamera = GameObject.Find ("iTween Camera Fade");
			}

			if (mFadeCamera != null) {
				mFadeCamera.SetActive (bShow);
			}
		} catch {
		}
	}

	float mDelay = 2.3f;
	float mTime = 0.2f;

	/// <summary>
	/// Fades the layer to full amount over 0.2 s after a 2.3 s delay, so the fade ends at 2.5 s.
	/// </summary>
	public void WhiteOut() {
		iTween.CameraFadeTo (iTween.Hash ("delay", mDelay, "amount", 1.0f, "time", mTime));
	}


	void Start () {
	}
		
	public bool _isNew = false;
	public bool _isBig = false;
	public bool _isRare = false;
	public bool _isBoss = false;
	public bool _isQuest = false;
	public bool _isTournament = false;
	public bool _isDaily = false;

	/// <summary>
	/// The work runs in the first Update after RF2OnEnable, not in RF2OnEnable itself, so flags set
	/// after that call in the same frame are seen here.
	/// </summary>
	void Update () {
		if(_isOnEnable) {
			_isOnEnable = false;

			// Fades the layer back to clear over 0.466 s, once per showing.
			if(!_isfaded) {
				iTween.CameraFadeTo(0f, 0.466f);
				_isfaded = true;
			}

			_ParticleSystem.Play();

			if(_isNew) {	// new fish
				// Zeroing the offset pushes the shared late steps (background, banner, button,
				// last sound) to their full delays, which leaves room for the new-fish intro
				// between 2.666 and 2.933 s.
				_OffsetNotNew = 0f;
				for(int i = 0; i < _CoinBucksAlphaTarget.Length; ++i)
				{
					iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2((float)i, 0.0f), "to", new Vector2((float)i, 1.0f), "time", 0.2f, "delay", 2.866f, "onupdate", "ChangeCoinBucksAlpha"));
				}
				for(int i = 0; i < _NewFishAlphaTarget.Length; ++i)
				{
					iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2((float)i, 0.0f), "to", new Vector2((float)i, 1.0f), "time", 0.23f, "delay", 2.666f, "onupdate", "ChangeNewFishAlpha"));
				}

				// Alpha
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0.0f, 1.0f), "to", new Vector2(0.0f, 0.0f), "time", 0.23f, "delay", 2.8f - _OffsetNotNew, "onupdate", "ChangeAlpha"));
				// Together with the fade of target 0 just above, this fades target 5 in at 2.8 s,
				// swapping one element for the other.
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(5.0f, 0.0f), "to", new Vector2(5.0f, 1.0f), "time", 0.166f, "delay", 2.8f - _OffsetNotNew, "onupdate", "ChangeAlpha"));
			}
			
			// Alpha targets 1 and 2 appear for every fish. Target 1 fades in step with the scale
			// pop of transform target 1 below (0.566 s, 0.1 s), and target 2 in step with
			// transform target 3 (0.533 s, 0.133 s).
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1.0f, 0.0f), "to", new Vector2(1.0f, 1.0f), "time", 0.1f, "delay", 0.566f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2.0f, 0.0f), "to", new Vector2(2.0f, 1.0f), "time", 0.133f, "delay", 0.533f, "onupdate", "ChangeAlpha"));

			// Each badge fade matches a badge scale below at the same delay: 3 with 19
			// (tournament), 4 with 18 (quest), 6 with 10 (rare or boss), 7 with 9 (big) and 8 with
			// 20 (daily).
			if(_isTournament) {
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(3.0f, 0.0f), "to", new Vector2(3.0f, 1.0f), "time", 0.166f, "delay", 1.8f, "onupdate", "ChangeAlpha"));
			}
			if(_isQuest) {
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(4.0f, 0.0f), "to", new Vector2(4.0f, 1.0f), "time", 0.166f, "delay", 1.933f, "onupdate", "ChangeAlpha"));
			}
			if(_isRare || _isBoss) {
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(6.0f, 0.0f), "to", new Vector2(6.0f, 1.0f), "time", 0.166f, "delay", 2.066f, "onupdate", "ChangeAlpha"));
			}
			if(_isBig) {
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(7.0f, 0.0f), "to", new Vector2(7.0f, 1.0f), "time", 0.166f, "delay", 2.199f, "onupdate", "ChangeAlpha"));
			}
			if(_isDaily) {
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(8.0f, 0.0f), "to", new Vector2(8.0f, 1.0f), "time", 0.166f, "delay", 2.199f, "onupdate", "ChangeAlpha"));
			}

			if(_isNew) {	// new fish
				for (int i = 0; i < _CoinBucksTransformTarget.Length; ++i) {
					// Each coin/bucks object starts at local y -150 and eases back to its saved
					// position with a slight overshoot.
					iTween.MoveFrom(_CoinBucksTransformTarget[i], iTween.Hash("y", -150.0f, "time", 0.2f, "delay", 2.866f, "easetype", "easeOutBack", "islocal", true));
				}
				for (int i = 0; i < _NewFishTransformTarget.Length; ++i) {
					// Shrinks the new-fish art from the 3.26 scale set in TargetInitialization
					// down to 1.
					iTween.ScaleTo(_NewFishTransformTarget[i], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.23f, "delay", 2.666f, "easetype", "easeOutBack", "islocal", true));
				}

				// Background
				iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x", 8.0f, "y", 8.0f, "time", 0.23f, "delay", 2.8f - _OffsetNotNew, "islocal", true, "easetype", "linear"));
				// Target 11 spins without end from the first frame at one turn per 15 s. It keeps
				// the 1.8 scale from reset until it shrinks to 1 at 2.933 s.
				iTween.RotateBy(_TransformTarget[11], iTween.Hash("z", -1.0f, "time", 15.0f, "delay", 0.0f, "islocal", true, "looptype", "loop", "easetype", "linear"));
				iTween.ScaleTo(_TransformTarget[11], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.133f, "delay", 2.933f - _OffsetNotNew, "islocal", true, "easetype", "linear"));
			}

			// Targets 12 and 13 are hidden for every showing, and TargetInitialization also zeroes
			// their scale.
			_TransformTarget[12].gameObject.SetActive(false);
			_TransformTarget[13].gameObject.SetActive(false);

			// Target 1 loops one turn per 10 s. Its scale pops to 2.82 at 0.566 s, and the second
			// ScaleTo starts at 0.666 s, exactly when the first ends, to settle it at 1.
			iTween.RotateBy(_TransformTarget[1], iTween.Hash("z", -1.0f, "time", 10.0f, "delay", 0.0f, "islocal", true, "looptype", "loop", "easetype", "linear"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 2.82f, "y", 2.82f, "time", 0.1f, "delay", 0.566f, "islocal", true, "easetype", "linear"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.23f, "delay", 0.666f, "islocal", true, "easetype", "linear"));

			iTween.ScaleTo(_TransformTarget[3], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.133f, "delay", 0.533f, "islocal", true, "easetype", "linear"));

			iTween.RotateBy(_TransformTarget[4], iTween.Hash("x", -1.0f, "time", 10.0f, "delay", 0.0f, "islocal", true, "looptype", "loop", "easetype", "linear"));
			// Target 4 grows from the scale of 1 set at reset to 300 at 0.5 s. Its looping spin
			// runs on the x axis, starting from the 90° pitch set at reset.
			iTween.ScaleTo(_TransformTarget[4], iTween.Hash("x", 300.0f, "y", 300.0f, "z", 300.0f, "time", 0.3f, "delay", 0.5f, "islocal", true, "easetype", "easeOutBack"));

			// Targets 5-8 slide in from x 600 to 0, 0.066 s apart, with delays of 1.133, 1.199,
			// 1.265 and 1.331 s. Each passes its index to onMoveTargetEnd, which acts only on 8,
			// the last to arrive.
			for (int i = 5; i < 9; ++i) {
				iTween.MoveTo(_TransformTarget[i], iTween.Hash("x", 0.0f, "time", 0.333f, "delay", 0.733f + 0.4f + (0.066f * (i - 5)), "islocal", true, "easetype", "easeOutExpo", "oncomplete", "onMoveTargetEnd", "oncompleteparams", i, "oncompletetarget", this.gameObject));
			}

			// Badge icons shrink from 2.35 to 1 with an overshoot. Their x positions come from
			// SetIconPos, which this method does not call.
			if(_isTournament) {
				iTween.ScaleTo(_TransformTarget[19], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.433f, "delay", 1.8f, "islocal", true, "easetype", "easeOutBack"));
			}
			if(_isQuest) {
				iTween.ScaleTo(_TransformTarget[18], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.433f, "delay", 1.933f, "islocal", true, "easetype", "easeOutBack"));
			}
			if(_isRare || _isBoss) {
				iTween.ScaleTo(_TransformTarget[10], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.433f, "delay", 2.066f, "islocal", true, "easetype", "easeOutBack"));
			}
			if(_isBig) {
				iTween.ScaleTo(_TransformTarget[9], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.433f, "delay", 2.199f, "islocal", true, "easetype", "easeOutBack"));
			}
			if(_isDaily) {
				iTween.ScaleTo(_TransformTarget[20], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.433f, "delay", 2.199f, "islocal", true, "easetype", "easeOutBack"));
			}



			// Target 14 is turned back on if something hid it, then slides from x 920 to 0 at 3.5
			// s for a new fish or 2.1 s otherwise.
			if(!_TransformTarget[14].gameObject.activeSelf) {
				_TransformTarget[14].gameObject.SetActive(true);
			}
				
			iTween.MoveTo(_TransformTarget[14], iTween.Hash("x", 0.0f, "time", 0.733f, "delay", 3.5f - _OffsetNotNew, "islocal", true, "easetype", "easeInOutExpo"));

			// Targets 15 and 16 are hidden. Target 17 rises from y -670 to -510 at 3.9 or 2.5 s,
			// and its completion calls OnBtnMoveEnd.
			_TransformTarget[15].SetActive(false);
			_TransformTarget[16].gameObject.SetActive(false);
			iTween.MoveTo(_TransformTarget[17], iTween.Hash("y", -510.0f, "time", 0.333f, "delay", 3.9f - _OffsetNotNew, "islocal", true, "easetype", "easeOutBack", "oncomplete", "OnBtnMoveEnd", "oncompletetarget", this.gameObject));

			// The volume is read once per showing, so a change made while the run plays does not
			// reach its sounds.
			_SFXvol = SettingData.Instance().soundVolume;

			iTween.Stab(gameObject, iTween.Hash("delay", 0.633f, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol));

			if (_isBig || _isRare || _isBoss || _isTournament || _isQuest || _isDaily) {
				// This stab plays on _Sound_GO rather than on this object, and only when at least
				// one badge flag is set.
				iTween.Stab(_Sound_GO, iTween.Hash ("delay", 1.733f, "audioclip", _SFXclip [1], "pitch", 1.0f, "volume", _SFXvol));
			}

			if(_isNew) {		// new fish
				iTween.Stab(gameObject, iTween.Hash("delay", 2.7f - _OffsetNotNew, "audioclip", _SFXclip[2], "pitch", 1.0f, "volume", _SFXvol));
			}

			// The final sound plays at 3.8 s for a new fish or 2.4 s otherwise, just before the
			// button slide.
			iTween.Stab(gameObject, iTween.Hash("delay", 3.8f - _OffsetNotNew, "audioclip", _SFXclip[3], "pitch", 1.0f, "volume", _SFXvol));
		}
	}

	/// <summary>
	/// Must run before the flags are set, because it clears every flag, restores the 1.4 offset and
	/// arms the run for the next Update. Stopping the particles here lets the Play call in Update
	/// start them afresh.
	/// </summary>
	public void RF2OnEnable() {
		_isOnEnable = true;
		_isfaded = false;

		_ParticleSystem.Stop();

		_OffsetNotNew = 1.4f;
		_isNew = false;
		_isBig = false;
		_isRare = false;
		_isBoss = false;
		_isTournament = false;
		_isQuest = false;
		_isDaily = false;

		_TransformTarget[8].transform.FindChild("buffup_exp").gameObject.SetActive(false);		// Result Fish 의 버프 여부
	}

	// Object is turned off.
	void OnDisable () {
		// Tweens are stopped only when this object holds an iTween component. TargetInitialization
		// runs either way.
		if(gameObject.GetComponent<iTween>() != null) {
			iTweenStop();
		}

		TargetInitialization();
		try{
			// Clears the fade layer at once. Any exception is ignored.
			iTween.CameraFadeTo(0f, 0f);
		} catch {
		}

		_ParticleSystem.Stop();

		if(audio != null) {		// Result Fish 에서 포획보고(SFX) 소리 중첩으로 발생하는 문제
			Destroy(audio);
		}
	}

	/// <summary>
	/// Completion callback for targets 5-8, which receives the index from oncompleteparams. Only 8,
	/// the last of the four, sets the booster icon and hands off to RF2UI_Control.
	/// </summary>
	void onMoveTargetEnd(int val) {
		if(val == 8) {		// Result Fish 의 버프 여부
			if (Player.Instance().UseEXPBooster) {
				_TransformTarget[8].transform.FindChild("buffup_exp").gameObject.SetActive(true);
			} else {
				_TransformTarget[8].transform.FindChild("buffup_exp").gameObject.SetActive(false);
			}

			RF2UI_Control.instance().BattleResultTournament();		// Result Fish 에서 UI NGUI 연결
		}
	}

	void OnBtnMoveEnd() {
		RF2UI_Control.instance().EndResultButtonMove();				// Result Fish 에서 UI Control_button 연결
	}

	/// <summary>
	/// x picks the target and y is the alpha. The entry at Length - 4 holds a UITexture and the
	/// rest hold UISprites. With nine entries (8 is the highest index used), that is index 5, the
	/// element faded in for a new fish.
	/// </summary>
	void ChangeAlpha(Vector2 _AlphaValue) {
		if(_AlphaValue.x == (_AlphaTarget.Length - 4)) {
			_AlphaTarget[(int)_AlphaValue.x].GetComponent<UITexture>().alpha = _AlphaValue.y;
		}
		else {
			_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
		}
	}

	/// <summary>
	/// Even indices are sprites and odd ones are labels. Any index outside 0-3 is ignored.
	/// </summary>
	void ChangeCoinBucksAlpha(Vector2 _AlphaValue) {
		switch((int)_AlphaValue.x) {
		case 0:
		case 2:
			_CoinBucksAlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
			break;
		case 1:
		case 3:
			_CoinBucksAlphaTarget[(int)_AlphaValue.x].GetComponent<UILabel>().alpha = _AlphaValue.y;
			break;
		}
	}

	void ChangeNewFishAlpha(Vector2 _AlphaValue) {
		_NewFishAlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}

	/// <summary>
	/// Puts every target back to the pose the Update tweens start from, such as x 600 for targets
	/// 5-8, scale 3.26 for the new-fish art and 2.35 for the badges.
	/// </summary>
	void TargetInitialization () {
		// Simulating zero seconds with restart clears particles left from the last showing. Play
		// in Update then starts after the 0.666 s start delay.
		_ParticleSystem.Simulate(0f, false, true);
		_ParticleSystem.startDelay = 0.666f;

		for(int i = 0; i < _CoinBucksAlphaTarget.Length; ++i)
		{
			switch(i) {
			case 0:
			case 2:
				_CoinBucksAlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
				break;
			case 1:
			case 3:
			_CoinBucksAlphaTarget[i].GetComponent<UILabel>().alpha = 0.0f;
				break;
			}
		}

		for(int i = 0; i < _NewFishAlphaTarget.Length; ++i)
		{
			_NewFishAlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
		}

		// Alpha target 0 is the one faded out on a new fish, so it is set back to full; the loop
		// starts at 1.
		ChangeAlpha(new Vector2(0.0f, 1.0f));
		// Index Length - 4 is the UITexture, as in ChangeAlpha.
		for(int i = 1; i < _AlphaTarget.Length; ++i)
		{
			if(i == (_AlphaTarget.Length - 4)) {
				_AlphaTarget[i].GetComponent<UITexture>().alpha = 0.0f;
			}
			else {
				_AlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
			}
		}

		for(int i = 0; i < _CoinBucksTransformTarget.Length; ++i)
		{
			_CoinBucksTransformTarget[i].transform.localPosition = _initCoinBucksPos[i];
		}

		_initValue.Set(3.26f, 3.26f, 3.26f);
		for(int i = 0; i < _NewFishTransformTarget.Length; ++i)
		{
			_NewFishTransformTarget[i].transform.localScale = _initValue;
		}

		_TransformTarget[0].transform.localScale = Vector3.zero;

		_TransformTarget[1].transform.localScale = Vector3.zero;
		_TransformTarget[1].transform.localEulerAngles = Vector3.zero;

		_initValue.Set(0.0f, 210.0f, 3.26f);
		_TransformTarget[2].transform.localPosition = _initValue;

		_initValue.Set(2.68f, 2.68f, 1.0f);
		_TransformTarget[3].transform.localScale = _initValue;

		_TransformTarget[4].transform.localScale = Vector3.one;
		_initValue.Set(90.0f, 0.0f, 0.0f);
		_TransformTarget[4].transform.localEulerAngles = _initValue;

		_initValue.Set(600.0f, 0.0f, 0.0f);
		for(int i = 5; i < 9; ++i)
		{
			_TransformTarget[i].transform.localPosition = _initValue;
		}
		
		_initValue.Set(2.35f, 2.35f, 1.0f);
		_TransformTarget[9].transform.localScale = _initValue;
		_TransformTarget[10].transform.localScale = _initValue;
		_TransformTarget[18].transform.localScale = _initValue;
		_TransformTarget[19].transform.localScale = _initValue;
		_TransformTarget[20].transform.localScale = _initValue;

		_initValue.Set(1.8f, 1.8f, 1.0f);
		_TransformTarget[11].transform.localScale = _initValue;
		_TransformTarget[11].transform.localEulerAngles = Vector3.zero;
		_TransformTarget[12].transform.localScale = Vector3.zero;
		_TransformTarget[13].transform.localScale = Vector3.zero;

		_initValue.Set(920.0f, 0.0f, 0.0f);
		_TransformTarget[14].transform.localPosition = _initValue;

		_TransformTarget[15].transform.localScale = Vector3.zero;
		_TransformTarget[16].transform.localScale = Vector3.zero;
		_initValue.Set(0.0f, -670.0f, 0.0f);
		_TransformTarget[17].transform.localPosition = _initValue;

		_TransformTarget[8].transform.FindChild("buffup_exp").gameObject.SetActive(false);		// Result Fish 의 버프 여부
	}

	/// <summary>
	/// Stops the ValueTo and Stab tweens held on this object, then those on each transform target.
	/// </summary>
	void iTweenStop() {
		iTween.Stop(gameObject);
		for(int i = 0; i < _TransformTarget.Length; ++i)
		{
			iTween.Stop(_TransformTarget[i]);
		}
	}

	public void SetIsNew(bool isNew)
	{
		_isNew = isNew;
	}

	public void SetIsBig(bool isBig)
	{
		_isBig = isBig;
	}

	public void SetIsRare(bool isRare)
	{
		_isRare = isRare;
	}

	/// <summary>
	/// Lays the badge icons out in a row from target 19's position, in the order tournament (19),
	/// quest (18), rare/boss (10), big (9), daily (20). Each badge that is shown pushes the ones
	/// after it 24 to the right. For example, with only quest and big set, 18 sits at the start, 10
	/// and 9 at +24 and 20 at +48. It reads the flags, so call it after they are set.
	/// </summary>
	public void SetIconPos()
	{
		Vector3 iconPos = _TransformTarget[19].transform.localPosition;

		if(_isTournament) {
			iconPos.x += 24.0f;
		}
		_TransformTarget[18].transform.localPosition = iconPos;

		if(_isQuest) {
			int questKind = RF2UI_Control.instance().m_iIndeicateQKind;
			// The quest sprite name is built from the quest-kind number read from RF2UI_Control.
			_TransformTarget[18].GetComponent<UISprite>().spriteName = "con_q" + questKind;
			iconPos.x += 24.0f;
		}
		_TransformTarget[10].transform.localPosition = iconPos;

		if(_isRare || _isBoss) {
			if(_isRare) {
				_TransformTarget[10].GetComponent<UISprite>().spriteName = "con_rare";
			}
			else {
				_TransformTarget[10].GetComponent<UISprite>().spriteName = "con_boss";
			}
			iconPos.x += 24.0f;
		}
		_TransformTarget[9].transform.localPosition = iconPos;

		if(_isBig) {
			iconPos.x += 24.0f;
		}
		_TransformTarget[20].transform.localPosition = iconPos;
	}
}
