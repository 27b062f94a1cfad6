// Stand-in for the Unity engine: Application. No scenes exist, so a level load is recorded and
// handed to the host (PlayerLoop.LevelLoaded), which builds what that scene holds.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		internal static int loadedLevelValue;
		internal static string loadedLevelNameValue = "";
		static string dataPath;

		/// <summary>A headless run reports itself as the macOS editor, the desktop platform the
		/// game's scripts test on ("OSXEditor is for testing"): neither the Android nor the iOS
		/// branches (native plugins, store) are taken.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.OSXEditor; } }
		public static bool isEditor { get { return true; } }
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return loadedLevelValue; } }
		public static string loadedLevelName { get { return loadedLevelNameValue; } }

		/// <summary>Where the game keeps its files; the host may point it elsewhere (tests use a temporary folder).</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
				return dataPath;
			}
			set
			{
				dataPath = value;
				Directory.CreateDirectory(value);
				PlayerPrefs.Reload();
			}
		}

		/// <summary>The files the game ships beside its build (src/StreamingAssets in the project).</summary>
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void LoadLevel(int index) { PlayerLoop.LoadLevel(index, "", false); }
		public static void LoadLevel(string name) { PlayerLoop.LoadLevel(-1, name, false); }
		public static AsyncOperation LoadLevelAsync(int index) { return PlayerLoop.LoadLevel(index, "", false); }
		public static void LoadLevelAdditive(string name) { PlayerLoop.LoadLevel(-1, name, true); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return PlayerLoop.LoadLevel(-1, name, true); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.QuitRequested = true;
		}

		/// <summary>No browser here: the URL is logged.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Every line the game logs, for the host and the tests.</summary>
		public static event LogCallback logMessageReceived;

		internal static void Logged(string message, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null) handler(message, stackTrace, type);
		}
	}

	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}
}
