/*
 * A ScriptableObject asset that keeps a BundleList, a save path, test and publish server
 * addresses, FTP connection fields, a fold flag, a test release version and a list of BundleSO
 * assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleListSO : ScriptableObject {
	public BundleList list = new BundleList();

	public string savePath;
	public string testServerIP;
	public string publishServerIP;

	public string ftpHost;
	public string ftpId;
	public string ftpPwd;
	public string ftpFolder;
	
	public bool fold = false;

	public int testReleaseGameVersion = 1;
	public List<BundleSO> bundleList = new List<BundleSO>();
}
