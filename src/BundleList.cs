/*
 * Wraps a serializable list of AssetBundleInformation entries and passes adds, counts, indexed
 * reads and writes, and removals through to it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BundleList {
	public List<AssetBundleInformation> Bundles;

	public BundleList() {
		Bundles = new List<AssetBundleInformation>();
	}

	public void Add(AssetBundleInformation abi) {
		Bundles.Add(abi);
	}

	public int Count() {
		return Bundles.Count;
	}

	public void Clear() {
		Bundles.Clear();
	}

	/// <summary>
	/// Indexes straight into the list, so an index outside 0..Count-1 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public AssetBundleInformation Get(int val) {
		return Bundles[val];
	}

	public void Set(int val, AssetBundleInformation abi) {
		Bundles[val] = abi;
	}

	/// <summary>
	/// Each entry removes only its first match in Bundles, and entries that are not present are
	/// ignored.
	/// </summary>
	public void Remove(List<AssetBundleInformation> list) {
		for( int i = 0; i < list.Count; i++) {
			Bundles.Remove(list[i]);
		}
	}
}
