using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the registered TouchObjects and hands each frame's touches to them. The fishing screen's
/// StateManager calls Update once a frame; every object that registers does so on that screen.
/// </summary>
public static class TouchManager
{
	/// <summary>
	/// Height of the UI in its own units, the 640 x 960 layout the UI positions are given in
	/// (the reel sits at y -280 of it).
	/// </summary>
	private const float UI_HEIGHT = 960f;

	private static List<TouchObject> touchObjects = new List<TouchObject>();

	/// <summary>
	/// tag names the caller, for the log only.
	/// </summary>
	public static void AddObject(TouchObject obj, string tag = null)
	{
		if (tag != null)
			Debug.Log("TouchManager.AddObject " + tag);

		if (!touchObjects.Contains(obj))
			touchObjects.Add(obj);
	}

	public static void DeleteObject(TouchObject obj, string tag = null)
	{
		if (tag != null)
			Debug.Log("TouchManager.DeleteObject " + tag);

		touchObjects.Remove(obj);
	}

	/// <summary>
	/// Hands every touch of this frame to the registered objects, in the order they registered.
	/// An object may add or remove objects while it handles a touch; one removed is not called
	/// again this frame.
	/// </summary>
	public static void Update()
	{
		Touch[] touches = Input.touches;
		if (touches.Length == 0)
			return;

		TouchObject[] objects = touchObjects.ToArray();
		for (int i = 0; i < touches.Length; i++)
		{
			for (int j = 0; j < objects.Length; j++)
			{
				if (!touchObjects.Contains(objects[j]))
					continue;

				// An object destroyed with its scene without unregistering is dropped.
				if ((objects[j] as Object) == null)
				{
					touchObjects.Remove(objects[j]);
					continue;
				}

				switch (touches[i].phase)
				{
				case TouchPhase.Began:
					objects[j].TouchBegin(touches[i]);
					break;
				case TouchPhase.Moved:
				case TouchPhase.Stationary:
					objects[j].TouchMoved(touches[i]);
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					objects[j].TouchEnded(touches[i]);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Turns a screen position (pixels from the bottom left) into UI coordinates: origin at the
	/// screen centre, and with toUiSpace scaled from pixels to UI units.
	/// </summary>
	public static void TouchPoint(ref float x, ref float y, bool toUiSpace)
	{
		x -= Screen.width * 0.5f;
		y -= Screen.height * 0.5f;

		if (toUiSpace)
		{
			float scale = UI_HEIGHT / Screen.height;
			x *= scale;
			y *= scale;
		}
	}
}
