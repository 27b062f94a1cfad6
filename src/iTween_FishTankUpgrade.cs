/*
 * Plays a fish-tank upgrade effect. On enable it shows the previous grade, flashes the glow
 * sprite, plays the grade tweens, and swaps to the current grade when the spark particles begin.
 * Grade indexes both _GradeIcon and _FishTank, and _CurGradeIndex records which entry is showing
 * so GradeChange can hide it. SetGrade only stores the value, which takes effect the next time the
 * object is enabled.
 */
using UnityEngine;

public class iTween_FishTankUpgrade : MonoBehaviour
{
	public enum Grades
	{
		E,
		D,
		C,
		B,
		A,
		S,
		SS
	}
	
	public GameObject _EFF_FishTank;
	public GameObject[] _FishTank;
	
	public GameObject[] _GradeIcon;
	
	public Grades Grade;
	public int _CurGradeIndex;
	
	public TweenAlpha _TweenAlpha_Grade;
	public TweenScale _TweenScale_Grade;
	
	public ParticleSystem _Spark_ParticleSystem;
	public float _Delay_Spark_ParticleSystem;
	
	[Range(0.0f, 1.0f)]
	public float _From;
	[Range(0.0f, 1.0f)]
	public float _To = 1;
	
	public float _Time_FishTank;
	
	public float _Delay_FishTank;
	
	public float _Hold_FishTank;
	
	private bool _isEnable;
	private bool _isGradeChange;
	
	private float _FTime;
	
	void Awake()
	{
		OnDisable();
		
		_Spark_ParticleSystem.playOnAwake = false;
		_Spark_ParticleSystem.loop = false;
		
		_CurGradeIndex = 0;
		
		for(int i = 0; i < _GradeIcon.Length; i++)
		{
			_GradeIcon[i].SetActive(false);
		}
		
		GradeChange((int)Grade);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isEnable)
		{
			// At grade E (0) there is no lower grade, so the current one is shown from the start.
			if((int)Grade == 0)
				GradeChange(0);
			else
				GradeChange((int)Grade-1);
			
			_isEnable = false;
			
			iTween.ValueTo(gameObject, iTween.Hash("from", _From, "to", _To, "time", _Time_FishTank, "delay", _Delay_FishTank, "onupdate", "ChangeAlphaFishTank"));
			// The fade-out waits for the fade-in plus the hold. For example, delay 0.2, time 0.3
			// and hold 0.5 fade in over 0.2–0.5 s and out over 1.0–1.3 s.
			iTween.ValueTo(gameObject, iTween.Hash("from", _To, "to", _From, "time", _Time_FishTank, "delay", _Delay_FishTank+_Time_FishTank+_Hold_FishTank, "onupdate", "ChangeAlphaFishTank"));
			
			_TweenAlpha_Grade.PlayForward();
			_TweenScale_Grade.PlayForward();
			
			_Spark_ParticleSystem.startDelay = _Delay_Spark_ParticleSystem;
			_Spark_ParticleSystem.Play();
		}
		
		if(_isGradeChange)
		{
			_FTime += Time.deltaTime;
			
			// The grade swap is timed to the spark's start delay, so the new tank appears as the
			// sparks begin.
			if(_FTime >= _Delay_Spark_ParticleSystem)
			{
				GradeChange((int)Grade);
				_isGradeChange = false;
				_FTime = 0;
			}
		}
	}
	
	void OnEnable() 
	{
		_isEnable = true;
		_isGradeChange = true;
	}

	void OnDisable() 
	{
		iTween.Stop(gameObject);
		
		_EFF_FishTank.GetComponent<UISprite>().alpha = 0.0f;
		_TweenAlpha_Grade.ResetToBeginning();
		_TweenScale_Grade.ResetToBeginning();
		_Spark_ParticleSystem.Clear();
		_Spark_ParticleSystem.Stop();
	}
	
	// 투명도 트위닝
	void ChangeAlphaFishTank(float _AlphaValue) 
	{
		_EFF_FishTank.GetComponent<UISprite>().alpha = _AlphaValue;
	}
	
	void GradeChange(int _curGrade)
	{
		_GradeIcon[_CurGradeIndex].SetActive(false);
		_GradeIcon[_curGrade].SetActive(true);
		
		_FishTank[_CurGradeIndex].SetActive(false);
		_FishTank[_curGrade].SetActive(true);
		
		Vector3 value = _FishTank[_curGrade].transform.localScale;
		
		// The glow is 1.7 times the shown tank's scale; for example, a tank at (1,1,1) gives
		// (1.7,1.7,1.7).
		_EFF_FishTank.transform.localScale = value*1.7f;
		
		_CurGradeIndex = _curGrade;
	}
	
	// 어항 레벨세팅
	public void SetGrade(int mGrade)
	{
		Grade = (Grades)mGrade;
	}
}
