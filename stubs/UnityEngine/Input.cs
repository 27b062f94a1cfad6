// Stand-in for the Unity engine: Input. There is no screen or keyboard; the host or a test feeds
// the touches and keys of the next frame with Feed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch[] pendingTouches = new Touch[0];
		static readonly List<KeyCode> pendingKeysUp = new List<KeyCode>();
		static Touch[] frameTouches = new Touch[0];
		static readonly List<KeyCode> frameKeysUp = new List<KeyCode>();

		/// <summary>Sets the touches (and released keys) the next frame sees.</summary>
		public static void Feed(Touch[] touches, params KeyCode[] keysUp)
		{
			pendingTouches = touches ?? new Touch[0];
			pendingKeysUp.AddRange(keysUp);
		}

		internal static void BeginFrame()
		{
			frameTouches = pendingTouches;
			pendingTouches = new Touch[0];
			frameKeysUp.Clear();
			frameKeysUp.AddRange(pendingKeysUp);
			pendingKeysUp.Clear();
		}

		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static bool GetKeyUp(KeyCode key) { return frameKeysUp.Contains(key); }

		/// <summary>The device lies still: gravity only.</summary>
		public static Vector3 acceleration { get; set; } = new Vector3(0f, -1f, 0f);
	}
}
