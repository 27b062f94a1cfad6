using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GameServerStandIn;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The host's part for a test, as the start program does it: a fresh engine, a
	/// folder of its own for the game's files, and the stand-in server on this machine.</summary>
	static class Host
	{
		static StandInServer server;

		/// <summary>The language a new start of the game has until it reads the saved one.</summary>
		static readonly int language = GlobalData.AppLanguage;

		/// <summary>The device's culture, which a test may change for its own run.</summary>
		static readonly CultureInfo culture = CultureInfo.CurrentCulture;

		/// <summary>Lines the game logged as errors or exceptions since Fresh.</summary>
		public static readonly List<string> Errors = new List<string>();

		static Host()
		{
			Application.logMessageReceived += (text, stack, type) =>
			{
				if (type == LogType.Error || type == LogType.Exception) Errors.Add(text + " " + stack);
			};
		}

		public static StandInServer Server
		{
			get
			{
				if (server == null)
				{
					server = new StandInServer(Path.Combine(Resources.RootPath, "Data", "ItemData"), null, Crypto.DefaultKey, 7);
					server.Start();
				}
				return server;
			}
		}

		public static void Fresh()
		{
			PlayerLoop.Reset();
			Debug.ToConsole = false;
			string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Application.persistentDataPath = dir;
			Server.Reset();
			GlobalData.AppLanguage = language;
			CultureInfo.CurrentCulture = culture;
			Server.Clock = Start.Program.GameClock();
			Start.Scenes.Install();
			Errors.Clear();
		}

		/// <summary>Runs frames until the condition holds or the game time runs out.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds = 30f)
		{
			PlayerLoop.Run(seconds, condition);
			return condition();
		}
	}
}
