// Stand-in for the Unity engine: Resources reads the game's data files from the Resources folder
// beside the program (src/Resources in the project). Prefabs are engine assets that are not in the
// tree: asking for one gives what the host makes of it (PlayerLoop.Assets), or null.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };

		/// <summary>The folder Load reads; the host may point it elsewhere.</summary>
		public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				Object asset = PlayerLoop.Assets == null ? null : PlayerLoop.Assets(path, systemTypeInstance);
				return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
			}
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(RootPath, path + ext);
				if (File.Exists(file))
					return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { readyFrame = PlayerLoop.frameCount + 1 };
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this(new byte[0]) { }

		/// <summary>A text asset of the scene (the host's).</summary>
		public TextAsset(string text) : this(new System.Text.UTF8Encoding(false).GetBytes(text)) { }

		internal TextAsset(byte[] data)
		{
			this.data = data;
		}

		public string text { get { return new System.Text.UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }

		public override string ToString()
		{
			return text;
		}
	}
}
