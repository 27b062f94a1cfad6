/*
 * Fades the sprites in go_obj in turn: each alpha tween runs from 0 to 1 over 1.5 seconds, and
 * each starts 1.5 seconds after the one before it.
 */
using UnityEngine;

public class MyITweenArr : MonoBehaviour 
{
	public iTween.LoopType  loopType;
	public GameObject[] 	go_obj;
	
	bool		bEnable;
	
	public MyITweenArr()
	{
		
	}
		
	void ChangeAlpha(Vector2 alpha)
	{
		// The tweened Vector2 carries the array index in x and the alpha in y, so one callback
		// serves every sprite.
		int index	=	(int)alpha.x;
		go_obj[index].GetComponent<UISprite>().alpha	= 	alpha.y;
	}
	
	void OnEnable()
	{	
		iTween.Stop(gameObject);
		bEnable		=	true;
	}
	
	void OnDisable()
	{
		iTween.Stop(gameObject);
	}
	
	void Update() 
	{	
		// Tweens start on the first Update after OnEnable, once OnEnable has stopped any earlier
		// ones.
		if (bEnable)
		{
			bEnable		=	false;
			for (int i = 0; i < go_obj.Length; i++ )
			{
			    iTween.ValueTo(gameObject, iTween.Hash("from", new Vector2(i, 0), "to", new Vector2(i, 1), "time", 1.5, "onupdate", "ChangeAlpha", "looptype", loopType.ToString(), "delay", i*1.5f));			    
			}
		}
	}
}
