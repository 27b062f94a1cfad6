/*
 * Implements the touch handlers, each of which does nothing.
 */
using UnityEngine;

public class MainTitleUI : MonoBehaviour, TouchObject
{
	public void TouchBegin(Touch touch)
	{

	}

	public void TouchMoved(Touch touch)
	{
		
	}
	
	public void TouchEnded(Touch touch)
	{

	}
}
