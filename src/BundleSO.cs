/*
 * A ScriptableObject that describes one asset bundle: the assets it contains, its name, save
 * folder, versions and URLs. It builds per-platform output paths and a de-duplicated object array.
 * CanBuildAssetBundle checks the same two inputs that the path and list helpers rely on.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleSO : ScriptableObject {
	public List<SOAssetBundleList> AssetList = new List<SOAssetBundleList>();

	public string bundleName = "AssetBundle";

	public string savePath;
	public int version;
	public int lastBuildVersion;
	public string URL;

	public string testURL;
	public string testReleaseURL;

	public bool addedList;
	public bool fold;

	public BundleListSO listso;

	public string GetAndroidSavePath() {
		// An empty savePath gives null instead of a path. For example, savePath "Bundles" and
		// bundleName "AssetBundle" give "Bundles/AssetBundle-and.unity3d".
		if (savePath.Length == 0) return null;

		return savePath + "/" + bundleName + "-and.unity3d";
	}

	public string GetIosSavePath() {
		if (savePath.Length == 0) return null;

		return savePath + "/" + bundleName + "-ios.unity3d";
	}

	/// <summary>
	/// Returns null when AssetList is empty. Otherwise it returns each distinct AssetObject once,
	/// in the order it first appears.
	/// </summary>
	public Object[] SetObjectList() {
		if (AssetList.Count == 0) return null;

		List<Object> list = new List<Object>();
		foreach (SOAssetBundleList di in AssetList) {
			if (!list.Contains(di.AssetObject))
				list.Add(di.AssetObject);
		}
		return list.ToArray();
	}

	/// <summary>
	/// A build needs at least one asset entry and a non-empty save folder.
	/// </summary>
	public bool CanBuildAssetBundle() {
		if (AssetList.Count == 0) return false;
		if (savePath.Length == 0) return false;
		
		return true;
	}
}
