// Stand-in for the Unity engine: LayerMask.NameToLayer. The project's layer table (a project
// setting) is not in the tree, so the layers are numbered here: Unity's built-in ones as in Unity,
// the ones the game names from 8 on, and any other name gets the next free user layer.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		const int LastLayer = 31;

		static readonly Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "UI", 5 },
			{ "MapFish", 8 },
			{ "Item", 9 },
			{ "RFNGUI_front", 10 },
		};
		static int nextUserLayer = 11;

		/// <summary>The layer's number; the same name always gives the same number (-1 once all 32 are
		/// taken, as Unity answers for a name it does not have).</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (layerName == null) return -1;
			if (layers.TryGetValue(layerName, out layer)) return layer;
			if (nextUserLayer > LastLayer) return -1;
			layers[layerName] = nextUserLayer;
			return nextUserLayer++;
		}
	}
}
