/*
 * Holds one asset bundle's name, URL and version, with defaults "name", "url" and 1, plus a
 * private fold flag read and written through GetFold and SetFold.
 */
using UnityEngine;

[System.Serializable]
public class AssetBundleInformation {
	public string name { set; get; }
	public string URL { set; get; }
	public int version { set; get; }

	private bool fold;

	public AssetBundleInformation() {
		name = "name";
		version = 1;
		URL = "url";

		fold = false;
	}

	public void SetFold(bool val) {
		fold = val;
	}

	public bool GetFold() {
		return fold;
	}

	public void Print() {
		Debug.Log("name = " + name + " version = " + version);
	}
}
