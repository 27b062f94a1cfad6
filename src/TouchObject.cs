using UnityEngine;

/// <summary>
/// Receiver of the touches TouchManager hands out each frame, once registered with
/// TouchManager.AddObject.
/// </summary>
public interface TouchObject
{
	void TouchBegin(Touch touch);
	void TouchMoved(Touch touch);
	void TouchEnded(Touch touch);
}
