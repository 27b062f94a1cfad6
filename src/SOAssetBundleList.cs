/*
 * Pairs an asset name, default "name", with an object reference.
 */
using UnityEngine;

[System.Serializable]
public class SOAssetBundleList {
	public string AssetName;
	public Object AssetObject;

	public SOAssetBundleList() {
		AssetName = "name";
	}
}
