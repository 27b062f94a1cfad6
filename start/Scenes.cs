// The host's part: what each scene of the game holds. The scene files are engine assets that are
// not in the tree; Unity would load them, the host creates their objects with their scripts.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Start
{
	public static class Scenes
	{
		/// <summary>The levels loaded so far, in order, for the summary.</summary>
		public static readonly List<string> Loaded = new List<string>();

		public static void Load(int index, string name, bool additive)
		{
			string level = index >= 0 ? index.ToString() : name;
			Loaded.Add(level + (additive ? " (additive)" : ""));
			Debug.Log("[host] level " + level + " loaded" + (additive ? " additively" : ""));
			switch (level)
			{
				case "0":
					Placeholders.SceneObject("Logo", typeof(csLogo), typeof(StartUp));
					break;
				case "1":
					Placeholders.SceneObject("GameMain", typeof(GameMain));
					Placeholders.SceneObject("SceneMain", typeof(GlobalData), typeof(FileIO), typeof(SettingData));
					break;
				case "logo":
					Placeholders.SceneObject("Logo", typeof(LogoUI));
					break;
			}
		}
	}
}
