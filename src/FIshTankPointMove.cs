/*
 * Slides this object horizontally from an off-screen x to local x 0 with a quadratic ease-out.
 * SetMove picks the side to start from, or snaps straight to 0. Update then advances the tween
 * each frame while bMove is set.
 */
using UnityEngine;

public class FIshTankPointMove : MonoBehaviour {

	private bool bMove;
	private float _FTime;
	public  float _startPosX = 800f;
	public	float _PlayTime  = 0.3f;
	
	private Vector3 tmpVector  = new Vector3 (0, 0, 0);

	void Start () {
	}
	void Update () {
		if( bMove == true ){
			_FTime += Time.deltaTime;
			// The progress value runs from 0 to 1 over _PlayTime. For example, starting at -800
			// and halfway through, -800*0.5*(0.5-2)-800 gives -200.
			tmpVector.x = easeOutQuad (_startPosX, 0f, _FTime/ _PlayTime);
			// After the play time has passed, x is forced to exactly 0 and the timer resets.
			if (_FTime  > _PlayTime )
			{
				if (_FTime  > _PlayTime )
					tmpVector.x = 0f ;
				
				bMove = false;
				_FTime = 0;
			}
			gameObject.transform.localPosition =  tmpVector;
		}
	}

	float easeOutQuad (float start, float end, float value)
	{
		end -= start;
		return -end * value * (value - 2) + start;
	}

	public void SetMove( int dir ){
		switch( dir ){
			// 移動しない場合
			case 0:
				bMove        = false;
				tmpVector    = gameObject.transform.localPosition;
				tmpVector.x = 0f ;
				gameObject.transform.localPosition =  tmpVector;
				break;
			// 左から中央に移動
			case 1:
				bMove        = true;
				tmpVector    = gameObject.transform.localPosition;
				// The start x overwrites _startPosX, replacing any inspector value. A dir other
				// than 0, 1 or 2 does nothing.
				tmpVector.x = _startPosX = -800f;
				gameObject.transform.localPosition =  tmpVector;
				_FTime       = 0;
				break;
			// 右から中央に移動
			case 2:
				bMove        = true;
				tmpVector    = gameObject.transform.localPosition;
				tmpVector.x = _startPosX =  800f;
				gameObject.transform.localPosition =  tmpVector;
				_FTime       = 0;
				break;
		}
	}
}
