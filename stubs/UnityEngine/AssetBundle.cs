// Stand-in for the Unity engine: AssetBundle. The bundles' prefabs are engine assets that are not
// in the tree: a bundle file opens (a blank placeholder ships with the game), and each asset asked
// of it is missing, so it loads as null.
using System;
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		/// <summary>Opens the bundle file at path, or gives null when there is no such file.</summary>
		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			return new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
		}

		public Object Load(string name, Type type)
		{
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
		}
	}
}
