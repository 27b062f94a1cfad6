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

		internal static void Advance(float dt)
		{
			deltaTime = dt;
			time += dt;
		}

		internal static void Reset()
		{
			deltaTime = 0f;
			time = 0f;
			levelLoadTime = 0f;
		}
	}
}
