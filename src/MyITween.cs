/*
 * Each time the object is enabled, fades its UISprite alpha from 0 to 1 over 1.5 seconds through
 * iTween, repeating by the chosen loop type.
 */
using UnityEngine;

public class MyITween : MonoBehaviour 
{
	public iTween.LoopType  loopType;
	public iTween.EaseType	easeType = iTween.EaseType.linear;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void ChangeAlpha(float alpha)
	{
		GetComponent<UISprite>().alpha	= 	alpha;
	}
	
	void OnEnable()
	{			
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1.5, "onupdate", "ChangeAlpha", "looptype", loopType.ToString()));
	}
}
