// Stand-in for the Unity engine: AssetBundle. The bundles' prefabs are engine assets that are not
// in the tree: a bundle file opens (a blank placeholder ships with the game), and an asset asked
// of it is what the host makes of that prefab (PlayerLoop.Assets), or null.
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
			Object asset = PlayerLoop.Assets == null ? null : PlayerLoop.Assets(name, type);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
		}
	}
}
