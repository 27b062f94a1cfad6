/*
 * Fades a button group in 2.5 s after this object is enabled and hides it again on disable.
 * OnEnable only raises a flag, so the tween starts from Update. Start and OnDisable stop that
 * tween and return the target to hidden and transparent.
 */
using UnityEngine;

public class iTween_FishTankBtnDelay : MonoBehaviour
{
	private bool _isOnEnable;
	
	public GameObject _Target;
	
	// Use this for initialization
	void Start () 
	{
		iTween.Stop(gameObject);
    	TargetInitialization();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isOnEnable)
		{
			_isOnEnable = false;
			
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.16f, "delay", 2.5f, "onupdate", "ChangeAlpha_BtnGrp"));
		}
	}
	
	void OnEnable() 
	{
		_isOnEnable = true;
	}
	
	void OnDisable() 
	{
		iTween.Stop(gameObject);
    	TargetInitialization();
	}
	
	// 투명도 트위닝
	void ChangeAlpha_BtnGrp(float _AlphaValue) 
	{	
		_Target.SetActive(true);
		_Target.GetComponent<UIWidget>().alpha = _AlphaValue;
	}
	
	// 타겟들 초기화
	void TargetInitialization()
	{
		_Target.GetComponent<UIWidget>().alpha = 0.0f;
		_Target.SetActive(false);
	}
}
