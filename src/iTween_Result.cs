/*
 * Plays the result-screen sequence, with an extra part for a newly gained item. FirstAwake must
 * run first, because it fills the coin positions that TargetInitialization restores and picks the
 * background sprite. RF2OnEnable resets the targets and marks the next Update to start the tweens
 * with _isNew set; calling SetIsNew after it can turn the new-item part off. Update clears _isNew
 * once the sequence has started, and OnDisable stops tweens and resets targets so the screen can
 * be shown again.
 */
using UnityEngine;

public class iTween_Result : MonoBehaviour {
	
	public GameObject[] _CoinBucksTransformTarget;
	public GameObject[] _CoinBucksAlphaTarget;
	public GameObject[] _NewFishTransformTarget;
	public GameObject[] _NewFishAlphaTarget;
	public GameObject[] _AlphaTarget;
	public GameObject[] _TransformTarget;
	public AudioClip[] _SFXclip;
	
	
	private Vector3 _initValue = Vector3.zero;
	/// <summary>
	/// Start local positions for up to four coin/bucks transforms, indexed like
	/// _CoinBucksTransformTarget; all are zero until FirstAwake fills them.
	/// </summary>
	private Vector3[] _initCoinBucksPos = new Vector3[4];
	
	
	
	private bool _isOnEnable;
	
	private float _SFXvol;
	
	private bool _isNew;
	
	public UISprite Result_BG;

	public void FirstAwake(int mapIndex)
	{
		_initCoinBucksPos[0] = new Vector3(-34f, -42, 0);
		_initCoinBucksPos[1] = new Vector3(-13f, -33, 0);
		_initCoinBucksPos[2] = new Vector3(-21f, -46, 0);
		_initCoinBucksPos[3] = new Vector3(21f, -34, 0);
		
		// For example, mapIndex 3 gives "stage_back_03"; the 0 is literal, so 12 gives
		// "stage_back_012".
		Result_BG.spriteName = "stage_back_0" + mapIndex;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isOnEnable)
		{
			_isOnEnable = false;
			
			if(_isNew)
			{
				for(int i = 0; i < _CoinBucksAlphaTarget.Length; i++)
				{
					// All coin/bucks items fade in together over 0.63–0.83 s, after the new-item
					// sprites, which fade in over 0.43–0.66 s.
					iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", 0.2f, "delay", 0.63f, "onupdate", "ChangeCoinBucksAlpha"));
				}
				
				for(int i = 0; i < _NewFishAlphaTarget.Length; i++)
				{
					iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", 0.23f, "delay", 0.43f, "onupdate", "ChangeNewFishAlpha"));
				}
				
				iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(0,1), "to", new Vector2(0,0), "time", 0.23f, "delay", 0.56f, "onupdate", "ChangeAlpha"));
			}
			
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1,0), "to", new Vector2(1,1), "time", 0.1f, "delay", 0f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(1,1), "to", new Vector2(1,0), "time", 0.23f, "delay", 0.1f, "onupdate", "ChangeAlpha"));
			iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(2,0), "to", new Vector2(2,1), "time", 0.1f, "delay", 0f, "onupdate", "ChangeAlpha"));
			
			if(_isNew)
			{
				for(int i = 0; i < _CoinBucksTransformTarget.Length; i++)
				{
					// Each coin item moves from local y -150 back to the position
					// TargetInitialization gave it, over 0.63–0.83 s.
					iTween.MoveFrom(_CoinBucksTransformTarget[i], iTween.Hash("y", -150f, "time", 0.2f, "delay", 0.63f, "easetype", "easeOutBack", "islocal", true));
				}
				
				for(int i = 0; i < _NewFishTransformTarget.Length; i++)
				{
					iTween.ScaleTo(_NewFishTransformTarget[i], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.23f, "delay", 0.43f, "easetype", "easeOutBack", "islocal", true));
				}
				iTween.ScaleTo(_TransformTarget[0], iTween.Hash("x", 8f, "y", 8f, "time", 0.23f, "delay", 0.56f, "islocal", true));
			}
			
			// RotateBy counts in full turns, so z -1 makes one full turn every 10 s, repeating
			// until iTweenStop stops it.
			iTween.RotateBy(_TransformTarget[1], iTween.Hash("z", -1f, "time", 10f, "delay", 0, "islocal", true, "looptype", "loop", "easetype", "linear"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 2.82f, "y", 2.82f, "time", 0.1f, "delay", 0f, "islocal", true, "easetype", "easeOutQuad"));
			iTween.ScaleTo(_TransformTarget[1], iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.23f, "delay", 0.1f, "islocal", true, "easetype", "easeOutBack"));
			
			_SFXvol = SettingData.Instance().soundVolume;
			
			if(_isNew)
			{
				iTween.Stab(gameObject, iTween.Hash("delay", 0.46f, "audioclip", _SFXclip[1], "pitch", 1.0f, "volume", _SFXvol));
			}
			
			iTween.Stab(gameObject, iTween.Hash("delay", 0, "audioclip", _SFXclip[0], "pitch", 1.0f, "volume", _SFXvol));
			
			_isNew = false;
		}
	}
	
	/// <summary>
	/// This call forces _isNew to true, so SetIsNew(false) must come after it and before the next
	/// Update.
	/// </summary>
	public void RF2OnEnable()
	{
		TargetInitialization();
		_isOnEnable = true;
		_isNew = true;
	}
	
	void OnDisable() 
	{
		if(gameObject.GetComponent<iTween>() != null)
        	iTweenStop();
		
		TargetInitialization();
		
		if(audio != null)
			Destroy(audio);
	}
	
	// 투명도 트위닝
	void ChangeAlpha(Vector2 _AlphaValue) 
	{
		_AlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}
	
	// 코인bucks 트위닝
	void ChangeCoinBucksAlpha(Vector2 _AlphaValue) 
	{
		// Even indices 0 and 2 are sprites and odd indices 1 and 3 are labels; any other index is
		// ignored.
		switch((int)_AlphaValue.x)
		{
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
	
	// 생물정보 트위닝
	void ChangeNewFishAlpha(Vector2 _AlphaValue) 
	{	
		_NewFishAlphaTarget[(int)_AlphaValue.x].GetComponent<UISprite>().alpha = _AlphaValue.y;
	}
	
	// 타겟들 초기화
	void TargetInitialization()
	{
		//UI 투명값 초기셋팅
		for(int i = 0; i < _CoinBucksAlphaTarget.Length; i++)
		{	
			switch(i)
			{
				case 0:
				case 2:
					_CoinBucksAlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
					break;
					
				case 1:
				case 3:
					_CoinBucksAlphaTarget[i].GetComponent<UILabel>().alpha = 0.0f;;
					break;
			}
		}
		
		//UI 투명값 초기셋팅
		for(int i = 0; i < _NewFishAlphaTarget.Length; i++)
		{	
			_NewFishAlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
		}
		
		//UI 투명값 초기셋팅
		_AlphaTarget[0].GetComponent<UISprite>().alpha = 1.0f;
		// Alpha target 0 starts opaque and is the one that fades out when the item is new; all
		// others start hidden.
		for(int i = 1; i < _AlphaTarget.Length; i++)
		{	
			_AlphaTarget[i].GetComponent<UISprite>().alpha = 0.0f;
		}
		
		for(int i = 0; i < _CoinBucksTransformTarget.Length; i++)
		{
			// This loop needs at most four coin transforms, the length of _initCoinBucksPos.
			_CoinBucksTransformTarget[i].transform.localPosition = _initCoinBucksPos[i];
		}
		
		_initValue.Set( 3.26f, 3.26f, 3.26f);
		for(int i = 0; i < _NewFishTransformTarget.Length; i++)
		{
			_NewFishTransformTarget[i].transform.localScale = _initValue;
		}
		
		_TransformTarget[0].transform.localScale = Vector3.zero;
		_TransformTarget[0+1].transform.localScale = Vector3.zero;
		// Target 1's angle is reset so the looping spin restarts from zero each time.
		_TransformTarget[0+1].transform.localEulerAngles = Vector3.zero;
		
	}
	
	//iTween 중지
	void iTweenStop()
	{
		iTween.Stop(gameObject);
		
		for(int i = 0; i < _TransformTarget.Length; i++)
		{
			iTween.Stop(_TransformTarget[i]);
		}
	}
	
	
	public void SetIsNew(bool isNew)
	{
		_isNew = isNew;
	}
}
