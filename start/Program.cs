// The start program. Unity is the host that calls the game's scripts, and the scenes are not in
// the tree, so this does the host's part and no more: it runs the stand-in game server on this
// machine, creates the objects the game's scenes hold with their scripts, runs the engine
// stand-in's frame loop, prints what the game logs, and ends by itself after a bounded time of
// game time or when the game quits.
//   dotnet run --project start [-- --seconds N] [--fresh]
using System;
using System.IO;
using GameServerStandIn;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			float seconds = 60f;
			bool fresh = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--seconds" && i + 1 < args.Length) seconds = float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
				else if (args[i] == "--fresh") fresh = true;
			}

			string run = Path.Combine(Directory.GetCurrentDirectory(), ".run");
			if (fresh && Directory.Exists(run)) Directory.Delete(run, true);
			Application.persistentDataPath = Path.Combine(run, "persistent");

			// What the game logs goes to the console; a line that repeats every frame is shown once.
			Debug.ToConsole = false;
			System.Collections.Generic.Dictionary<string, int> seen = new System.Collections.Generic.Dictionary<string, int>();
			Application.logMessageReceived += (text, stack, type) =>
			{
				string key = type + text + stack;
				int n;
				seen.TryGetValue(key, out n);
				seen[key] = n + 1;
				if (n > 0) return;
				string line = type == LogType.Log ? text : type + ": " + text;
				if (type == LogType.Exception)
					foreach (string frame in stack.Split('\n'))
						if (!frame.Trim().StartsWith("at System.")) { line += Environment.NewLine + frame; break; }
				Console.WriteLine(line);
			};

			using (StandInServer server = new StandInServer(Path.Combine(Resources.RootPath, "Data", "ItemData"), Path.Combine(run, "server.json")))
			{
				server.Clock = GameClock();
				server.Start();
				Scenes.Install();
				Scenes.Load(0, "", false);
				Object.DontDestroyOnLoad(new GameObject("ScriptedPlayer").AddComponent<ScriptedPlayer>());
				int frames = PlayerLoop.Run(seconds);
				string scene = GameMain.Instance() != null ? GameMain.Instance().CurrentScene.ToString() : null;
				PlayerLoop.End();
				PlayerPrefs.Save();

				Console.WriteLine();
				Console.WriteLine("[host] ran " + frames + " frames, " + Time.time.ToString("0.0") + " s of game time" + (PlayerLoop.QuitRequested ? "; the game quit" : ""));
				Console.WriteLine("[host] levels loaded: " + string.Join(", ", Scenes.Loaded));
				if (scene != null) Console.WriteLine("[host] the game's scene: " + scene);
				Console.WriteLine("[host] server answered: " + string.Join(" ", server.Answered));
			}
			return 0;
		}

		/// <summary>The server's clock as the game's: the wall clock now, run on by the game's time
		/// (the game counts the energy refill in it from the server's last time).</summary>
		public static Func<long> GameClock()
		{
			long start = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - (long)(Time.time * 1000f);
			return () => start + (long)(Time.time * 1000f);
		}
	}
}
