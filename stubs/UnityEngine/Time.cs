// Stand-in for the Unity engine: Time, advanced by the frame loop (game time, not wall-clock time).
namespace UnityEngine
{
	public static class Time
	{
		internal static float levelLoadTime;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get { return PlayerLoop.frameCount; } }

		/// <summary>Starts a frame of dt seconds (or, with advance false, only sets deltaTime, as
		/// Unity does around FixedUpdate).</summary>
		internal static void Advance(float dt, bool advance = true)
		{
			deltaTime = dt;
			if (advance) time += dt;
		}

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			levelLoadTime = 0f;
		}
	}
}
